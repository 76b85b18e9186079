/*
 * Tests of the game's main menu, driven through the Play harness: each test starts a fresh launch
 * with seeded prefs, sends text commands, and then checks which objects are active, the saved
 * PlayerPrefs, static game fields and the printed log. A command such as "click object method arg"
 * calls a method on that object, while "press" goes through the on-screen button and "wait" and
 * "slide" advance time or move a slider. The helpers chain the usual path from menu to mission,
 * level, weapon selection and store. pay calls the purchase handler directly to play the part of a
 * completed store payment.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test opens its Play in a using block, because Dispose deletes the prefs file and asserts
/// that no game errors were logged; parallel runs are disabled because the tests share static state
/// such as Engine.log, GameManager and PlayerPrefs.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Expected target of the rate button on the default Android platform, matched against the
	/// printed "open url:" line.
	/// </summary>
	const string rate_link = "https://play.google.com/store/apps/details?id=com.example.strikegame";
	/// <summary>
	/// Expected target of both more-games buttons, and the value links.more_games_link1 keeps when
	/// its download fails.
	/// </summary>
	const string developer_link = "https://play.google.com/store/apps/developer?id=Example+Studio";

	/// <summary>
	/// Opens the first mission (index 0) and its level 1, ending on Weapon_Selection; callers seed
	/// first_time=1, so no language panel sits in front of the menu.
	/// </summary>
	static void to_weapon_selection(Play play)
	{
		play.run("click main_menu play_btn_presssed", "click main_menu mission_btn_pressed 0", "click main_menu level_btn_pressed 1");
	}

	/// <summary>
	/// next_pressed on Weapon_Selection opens store_panel, as the store test confirms.
	/// </summary>
	static void to_store(Play play)
	{
		to_weapon_selection(play);
		play.run("click Weapon_Selection next_pressed");
	}

	/// <summary>
	/// activeInHierarchy is false when the object or any parent is inactive, so an object under a
	/// hidden panel counts as not shown.
	/// </summary>
	static bool shown(Play play, string name)
	{
		return play.find(name).activeInHierarchy;
	}

	/// <summary>
	/// Skips the store dialog, which declines every request in these tests, and hands the purchase
	/// handler a completed product; the 0.1 wait advances the game before the caller checks labels
	/// and panels.
	/// </summary>
	static void pay(Play play, string product_id, ProductType type)
	{
		play.get<Purchaser>("ads_obj").ProcessPurchase(new PurchaseEventArgs(new Product(product_id, type)));
		play.run("wait 0.1");
	}

	[Fact]
	public void first_launch_asks_the_language_saves_the_defaults_and_a_relaunch_goes_to_the_menu()
	{
		using (Play play = new Play())
		{
			Assert.True(shown(play, "languages_panel"));
			Assert.False(shown(play, "main_menu_panel"));
			Assert.Equal(5, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal(2, PlayerPrefs.GetInt("air_strike_count"));
			Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));
			Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
			// The fallback 9 tells a stored 0 apart from a missing key, since GetInt returns 0 for
			// both otherwise; the same holds for rate_us_pressed.
			Assert.Equal(0, PlayerPrefs.GetInt("armour_equipped", 9));
			Assert.Equal(0, PlayerPrefs.GetInt("rate_us_pressed", 9));

			// Index 5 is both saved and copied into the static language_changer.language_number,
			// and the label check right after shows the menu text changes without a relaunch.
			play.run("click main_menu language_selection_panel 5");
			Assert.Equal(5, PlayerPrefs.GetInt("language_selected"));
			Assert.Equal(5, language_changer.language_number);
			Assert.False(shown(play, "languages_panel"));
			Assert.True(shown(play, "main_menu_panel"));
			Assert.Equal("بعلا", play.text("play_text"));

			// The relaunch reuses the same prefs file, so the saved language keeps the language
			// panel closed and the menu opens with adv_panel.
			play.relaunch();
			Assert.False(shown(play, "languages_panel"));
			Assert.True(shown(play, "main_menu_panel"));
			Assert.True(shown(play, "adv_panel"));
			Assert.Equal("تادادعإلا", play.text("settings_text"));
		}
	}

	[Fact]
	public void mission_and_level_buttons_set_the_level_and_the_backs_return()
	{
		// With 31 levels unlocked, only the first level of the second mission is open, so level 2
		// there is locked.
		using (Play play = new Play("first_time=1", "levels_unlocked=31"))
		{
			play.run("click main_menu play_btn_presssed");
			Assert.True(shown(play, "mission_selection_panel"));
			Assert.False(shown(play, "main_menu_panel"));

			play.run("press mission_btn_1");
			Assert.True(shown(play, "level_selection_panel"));
			Assert.True(shown(play, "level_btn_1"));
			Assert.True(shown(play, "level_btn_2_locked"));
			// "press" refuses a button that is not active, so it reports the hidden button instead
			// of calling it; "click" would bypass this.
			Assert.Contains("level_btn_2 is not on screen", play.run("press level_btn_2"));
			Assert.True(shown(play, "level_selection_panel"));

			play.run("press level_btn_1");
			// level_no is 30 × mission index + level: mission_btn_1 is index 1, so 30 × 1 + 1 =
			// 31.
			Assert.Equal(31, GameManager.level_no);
			Assert.True(shown(play, "Weapon_Selection"));
			Assert.False(shown(play, "level_selection_panel"));

			// Each back steps one panel: weapons to levels, levels to missions, missions to the
			// main menu, where adv_panel shows again.
			play.run("click Weapon_Selection back_pressed");
			Assert.True(shown(play, "level_selection_panel"));
			play.run("click main_menu back_of_level_selection_pressed");
			Assert.True(shown(play, "mission_selection_panel"));
			play.run("click main_menu back_of_mission_pressed");
			Assert.True(shown(play, "main_menu_panel"));
			Assert.True(shown(play, "adv_panel"));
			Assert.False(shown(play, "mission_selection_panel"));
		}
	}

	[Fact]
	public void missions_and_levels_unlock_thirty_levels_a_mission()
	{
		// 45 unlocked opens mission index 0 fully (30 levels), 45 − 30 = 15 levels of index 1, and
		// none of index 2, whose button stays locked.
		using (Play play = new Play("first_time=1", "levels_unlocked=45"))
		{
			play.run("click main_menu play_btn_presssed");
			Assert.True(shown(play, "mission_btn_1"));
			Assert.True(shown(play, "mission_btn_2_locked"));
			Assert.False(shown(play, "mission_btn_2"));

			play.run("click main_menu mission_btn_pressed 0");
			Assert.True(shown(play, "level_btn_30"));
			play.run("click main_menu back_of_level_selection_pressed", "click main_menu mission_btn_pressed 1");
			Assert.True(shown(play, "level_btn_15"));
			Assert.False(shown(play, "level_btn_15_locked"));
			Assert.True(shown(play, "level_btn_16_locked"));
			Assert.False(shown(play, "level_btn_16"));
			play.run("click main_menu back_of_level_selection_pressed", "click main_menu mission_btn_pressed 2");
			Assert.True(shown(play, "level_btn_1_locked"));
			Assert.False(shown(play, "level_btn_1"));
		}
	}

	[Fact]
	public void weapon_selection_cycles_the_guns_and_buys_one_with_coins()
	{
		// 2000 coins cover gun 2, whose price leaves 2000 − 1500 = 500.
		using (Play play = new Play("first_time=1", "total_coins=2000"))
		{
			to_weapon_selection(play);
			Assert.Equal("2000", play.text("weapon_coins"));
			Assert.True(shown(play, "gun_1_unlocked"));

			play.run("click Weapon_Selection next_weapon_btn_click");
			Assert.False(shown(play, "gun_1"));
			Assert.True(shown(play, "gun_2_locked"));

			// The argument names the price object; a paid buy marks weapons_unlocked_2, selects
			// gun 2 in weapon_sel_1 and debits the coins.
			play.run("click Weapon_Selection buy_weapon gun_2_price");
			Assert.Equal(1, PlayerPrefs.GetInt("weapons_unlocked_2"));
			Assert.Equal(2, PlayerPrefs.GetInt("weapon_sel_1"));
			Assert.Equal(500, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal("500", play.text("weapon_coins"));
			Assert.True(shown(play, "gun_2_unlocked"));

			// Three guns cycle: next from gun 3 wraps to gun 1, and prev from gun 1 wraps to gun
			// 3.
			play.run("click Weapon_Selection next_weapon_btn_click");
			Assert.True(shown(play, "gun_3_locked"));
			play.run("click Weapon_Selection next_weapon_btn_click");
			Assert.True(shown(play, "gun_1"));
			play.run("click Weapon_Selection prev_weapon_btn_click");
			Assert.True(shown(play, "gun_3"));
			Assert.False(shown(play, "gun_1"));

			// a saved weapon that is no gun falls back to the first
			PlayerPrefs.SetInt("weapon_sel_1", 0);
			// Re-entering through the level button re-reads weapon_sel_1, and the saved 0 shows
			// gun 1, from which next still reaches gun 2.
			play.run("click Weapon_Selection back_pressed", "click main_menu level_btn_pressed 1");
			Assert.True(shown(play, "gun_1"));
			play.run("click Weapon_Selection next_weapon_btn_click");
			Assert.True(shown(play, "gun_2"));
		}
	}

	[Fact]
	public void upgrading_a_weapon_spends_coins_fills_its_bar_and_hides_at_the_top()
	{
		// A stat's fill is level / 5 and its price is 100 × (level + 1): level 1 shows 0.2 and
		// 200, level 2 shows 0.4 and 300.
		using (Play play = new Play("first_time=1", "total_coins=1500"))
		{
			to_weapon_selection(play);
			Assert.Equal(0.2f, play.get<Image>("gun_1_damage_fill").fillAmount, 3);
			Assert.Equal("200", play.text("gun_1_damage_price"));

			play.run("click gun_1_damage upgrade_pressed");
			Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_damage"));
			Assert.Equal(1300, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal("1300", play.text("weapon_coins"));
			Assert.Equal(0.4f, play.get<Image>("gun_1_damage_fill").fillAmount, 3);
			Assert.Equal("300", play.text("gun_1_damage_price"));

			// Two zoom upgrades cost 200 + 300 = 500 (1300 → 800), and at level 3 the zoom upgrade
			// button hides.
			play.run("click gun_1_zoom upgrade_pressed", "click gun_1_zoom upgrade_pressed");
			Assert.Equal(3, PlayerPrefs.GetInt("weapon_1_zoom"));
			Assert.False(shown(play, "gun_1_zoom_upgrade"));
			Assert.Equal(800, PlayerPrefs.GetInt("total_coins"));

			// Clip size starts at level 3 with three blips lit; one upgrade lights the fourth and
			// prices the next step at 100 × (4 + 1) = 500.
			Assert.True(shown(play, "gun_1_clipsize_blip_3"));
			Assert.False(shown(play, "gun_1_clipsize_blip_4"));
			play.run("press gun_1_clipsize_upgrade");
			Assert.Equal(4, PlayerPrefs.GetInt("weapon_1_clipsize"));
			Assert.True(shown(play, "gun_1_clipsize_blip_4"));
			Assert.False(shown(play, "gun_1_clipsize_blip_5"));
			Assert.Equal("500", play.text("gun_1_clipsize_price"));
		}
	}

	[Fact]
	public void too_few_coins_show_the_popup_in_weapon_selection_and_the_coin_packs_in_the_store()
	{
		// 150 coins are below both gun 2's price and the 200 damage upgrade, so every buy here
		// fails.
		using (Play play = new Play("first_time=1", "total_coins=150"))
		{
			to_weapon_selection(play);
			play.run("click Weapon_Selection next_weapon_btn_click", "click Weapon_Selection buy_weapon gun_2_price");
			Assert.True(shown(play, "not_enough_coins"));
			Assert.Equal(0, PlayerPrefs.GetInt("weapons_unlocked_2"));
			Assert.True(shown(play, "gun_2_locked"));

			// After the wait and a gun change the popup is gone, so the failed upgrade can be seen
			// to raise it again.
			play.run("wait 2", "click Weapon_Selection prev_weapon_btn_click");
			Assert.False(shown(play, "not_enough_coins"));
			play.run("click gun_1_damage upgrade_pressed");
			Assert.True(shown(play, "not_enough_coins"));
			Assert.Equal(1, PlayerPrefs.GetInt("weapon_1_damage"));

			play.run("click Weapon_Selection next_pressed");
			// In the store, each pack the coins cannot cover opens the coin-pack panel instead,
			// and ok closes it; the counts below prove nothing was bought.
			foreach (string buy in new string[] { "buy_medic_pack medic_pack_btn", "buy_air_strike_pack air_strike_pack_btn", "buy_armour_pack armour_btn" })
			{
				play.run("click store_panel " + buy);
				Assert.True(shown(play, "nec_panel"));
				play.run("click nec_panel ok_pressed");
				Assert.False(shown(play, "nec_panel"));
			}
			Assert.Equal(150, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));
			Assert.Equal(2, PlayerPrefs.GetInt("air_strike_count"));
			Assert.Equal(0, PlayerPrefs.GetInt("armour_equipped"));
		}
	}

	[Fact]
	public void store_sells_medic_kits_air_strikes_and_armour_for_coins()
	{
		// A medic pack adds 2 kits for 200 (1500 → 1300); the air strike pack and the armour
		// together then take 1300 − 500 = 800.
		using (Play play = new Play("first_time=1", "total_coins=1500"))
		{
			to_store(play);
			Assert.True(shown(play, "store_panel"));
			Assert.Equal("1500", play.text("store_coins"));

			play.run("click store_panel buy_medic_pack medic_pack_btn");
			Assert.Equal(4, PlayerPrefs.GetInt("medic_pack_count"));
			Assert.Equal("4", play.text("medic_count"));
			Assert.Equal("1300", play.text("store_coins"));

			play.run("click store_panel buy_air_strike_pack air_strike_pack_btn");
			Assert.Equal(4, PlayerPrefs.GetInt("air_strike_count"));
			Assert.Equal("4", play.text("air_strike_count"));

			play.run("click store_panel buy_armour_pack armour_btn");
			Assert.Equal(0, PlayerPrefs.GetInt("armour_selected"));
			Assert.Equal(1, PlayerPrefs.GetInt("armour_equipped"));
			Assert.Equal(500, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal("500", play.text("store_coins"));

			// Reached from weapon selection, the store's back returns there; the header test shows
			// it returns elsewhere when opened from the header.
			play.run("click store_panel back_pressed");
			Assert.True(shown(play, "Weapon_Selection"));
			Assert.False(shown(play, "store_panel"));
		}
	}

	[Fact]
	public void store_play_loads_level_one_through_the_loading_panel()
	{
		// The scene name stays main_menu while the loading panel shows and changes only once the
		// wait lets the load run.
		using (Play play = new Play("first_time=1"))
		{
			to_store(play);
			play.run("click store_panel play_btn_pressed");
			Assert.True(shown(play, "loading_panel"));
			Assert.False(shown(play, "store_panel"));
			Assert.Equal("main_menu", Engine.scene_name);

			string printed = play.run("wait 1");
			Assert.Contains("scene: 1", printed);
			Assert.Equal("1", Engine.scene_name);
		}
	}

	[Fact]
	public void settings_toggle_music_and_sound_and_set_the_sensitivity()
	{
		// Music and Audio store "yes" for muted: music mutes only menu_music, while sound mutes
		// the Main Camera source.
		using (Play play = new Play("first_time=1"))
		{
			play.run("click main_menu setting_btn_pressed");
			Assert.True(shown(play, "setting_menu_panel"));
			Assert.False(shown(play, "main_menu_panel"));

			play.run("click main_menu music_clicked music_btn");
			Assert.Equal("yes", PlayerPrefs.GetString("Music"));
			Assert.True(GameManager1.isMusicMute);
			Assert.Equal("music_btn_off", play.get<Image>("music_btn").sprite.name);
			Assert.True(play.get<AudioSource>("menu_music").mute);
			Assert.False(play.get<AudioSource>("Main Camera").mute);

			play.run("click main_menu sound_clicked sound_btn");
			Assert.Equal("yes", PlayerPrefs.GetString("Audio"));
			Assert.Equal("sound_btn_off", play.get<Image>("sound_btn").sprite.name);
			Assert.True(play.get<AudioSource>("Main Camera").mute);

			play.run("click main_menu music_clicked music_btn");
			Assert.Equal("no", PlayerPrefs.GetString("Music"));
			Assert.Equal("music_btn_on", play.get<Image>("music_btn").sprite.name);
			Assert.False(play.get<AudioSource>("menu_music").mute);

			// A slider value of 0.8 becomes 1.6 both in the saved sen_value and in the static
			// MouseLook.sensitivity.
			play.run("slide sensitivity_slider 0.8");
			Assert.Equal(1.6f, PlayerPrefs.GetFloat("sen_value"), 3);
			Assert.Equal(1.6f, MouseLook.sensitivity, 3);

			play.run("click main_menu back_of_setting_pressed");
			Assert.True(shown(play, "main_menu_panel"));
			Assert.False(shown(play, "setting_menu_panel"));
		}
	}

	[Fact]
	public void a_coin_pack_declined_by_the_store_adds_nothing_and_a_paid_one_adds_coins_the_store_can_spend()
	{
		// The store declines the button's request, so coins stay at 100 and the panel stays open;
		// only pay's completed purchase adds the 500.
		using (Play play = new Play("first_time=1", "total_coins=100"))
		{
			to_store(play);
			play.run("click main_menu open_nec_panel");
			Assert.Equal("500", play.text("pack_1_coins"));

			string printed = play.run("click nec_panel buy_coins_pack_one");
			Assert.Contains("declined", printed);
			Assert.Equal(100, PlayerPrefs.GetInt("total_coins"));
			Assert.True(shown(play, "nec_panel"));

			pay(play, Purchaser.FIRST_COIN_PACK, ProductType.Consumable);
			Assert.Equal(600, PlayerPrefs.GetInt("total_coins"));
			Assert.Equal("600", play.text("store_coins"));
			Assert.False(shown(play, "nec_panel"));

			// Armour at 500 spends the bought coins: 600 − 500 = 100.
			play.run("click store_panel buy_armour_pack armour_btn");
			Assert.Equal(100, PlayerPrefs.GetInt("total_coins"));
		}
	}

	[Fact]
	public void every_paid_coin_pack_adds_its_own_count()
	{
		// The three arrays pair by index; the button suffixes are used as they stand. The running
		// total ends at 500 + 1200 + 3000 + 7500 + 20000 + 50000 = 82200.
		string[] buttons = { "one", "two", "three", "fourth", "fifth", "sixth" };
		string[] products = { Purchaser.FIRST_COIN_PACK, Purchaser.SECOND_COIN_PACK, Purchaser.THIRD_COIN_PACK, Purchaser.FOURTH_COIN_PACK, Purchaser.FIFTH_COIN_PACK, Purchaser.SIXTH_COIN_PACK };
		int[] counts = { 500, 1200, 3000, 7500, 20000, 50000 };
		using (Play play = new Play("first_time=1", "total_coins=0"))
		{
			to_store(play);
			int total = 0;
			for (int p = 0; p < 6; p++)
			{
				// The button alone is declined, so the total must not move until pay completes
				// that pack.
				play.run("click main_menu open_nec_panel", "click nec_panel buy_coins_pack_" + buttons[p]);
				Assert.Equal(total, PlayerPrefs.GetInt("total_coins"));
				pay(play, products[p], ProductType.Consumable);
				total += counts[p];
				Assert.Equal(total, PlayerPrefs.GetInt("total_coins"));
				Assert.Equal(total.ToString(), play.text("store_coins"));
				Assert.False(shown(play, "nec_panel"));
			}
		}
	}

	[Fact]
	public void remove_ads_declined_keeps_the_ads_and_paid_removes_the_banner_buttons_and_ads()
	{
		using (Play play = new Play("first_time=1"))
		{
			// The wait lets the banner setup at start finish before the purchase attempt.
			play.run("wait 0.5");
			string printed = play.run("click main_menu remove_ads");
			Assert.Contains("store: purchase of " + Purchaser.NO_ADS + " declined", printed);
			Assert.Equal(0, PlayerPrefs.GetInt("ads_removed"));
			Assert.True(shown(play, "remove_ads_btn"));
			Assert.Contains("ad: ", play.run("click main_menu show_ads"));

			// ProcessPurchase is called outside run, so its output never reaches run's return
			// value; the log is read from this index instead.
			int from = Engine.log.Count;
			pay(play, Purchaser.NO_ADS, ProductType.NonConsumable);
			Assert.Equal(1, PlayerPrefs.GetInt("ads_removed"));
			Assert.Contains("ad: admob banner hidden", string.Join("\n", Engine.log.GetRange(from, Engine.log.Count - from)));
			Assert.False(shown(play, "remove_ads_btn"));
			// After payment no path prints an ad: not show_ads, not exit, and not later waits.
			Assert.DoesNotContain("ad: ", play.run("click main_menu show_ads", "click main_menu exit", "click main_menu show_ads", "wait 1"));
		}
	}

	[Fact]
	public void link_buttons_open_the_store_privacy_and_facebook_pages()
	{
		using (Play play = new Play("first_time=1"))
		{
			// On the default Android platform open_link builds a store address from a package
			// name; the iPhone part below builds it from an app id.
			Assert.Contains("open url: " + rate_link, play.run("click main_menu rate_us_btn_pressed"));
			Assert.Contains("open url: " + developer_link, play.run("click main_menu more_game_pressed"));
			Assert.Contains("open url: " + developer_link, play.run("click main_menu open_more_games1"));
			Assert.Contains("open url: https://sites.google.com/view/examplestudio", play.run("click main_menu privacy_btn"));
			Assert.Contains("open url: https://web.facebook.com/ExampleStudio/", play.run("click main_menu fb_link"));
			Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.other", play.run("click adv_panel open_link com.example.other"));
			// Application.platform is static, so finally restores Android even when an assert
			// fails and leaves the platform for the tests after this one.
			try
			{
				Application.platform = RuntimePlatform.IPhonePlayer;
				Assert.Contains("open url: itms-apps://itunes.apple.com/app/id123", play.run("click adv_panel open_link 123"));
				// A links component created while the platform is iPhone, given a wait, makes the
				// rate button open the iOS store address.
				new GameObject("iphone_links").AddComponent<links>();
				Assert.Contains("open url: itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", play.run("wait 0.1", "click main_menu rate_us_btn_pressed"));
				// On other platforms open_link opens nothing.
				Application.platform = RuntimePlatform.OSXPlayer;
				Assert.DoesNotContain("open url", play.run("click adv_panel open_link 123"));
			}
			finally
			{
				Application.platform = RuntimePlatform.Android;
			}
		}
	}

	[Fact]
	public void share_opens_a_share_of_the_store_link()
	{
		using (Play play = new Play("first_time=1"))
		{
			// The share address carries the rate link percent-encoded as its u parameter.
			Assert.Contains("open url: https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.strikegame", play.run("click main_menu share_game"));
		}
	}

	[Fact]
	public void exit_shows_the_share_panel_with_an_ad_and_close_quits()
	{
		// Exit only shows the share panel with an interstitial; quitting waits for its close
		// button.
		using (Play play = new Play("first_time=1"))
		{
			string printed = play.run("click main_menu exit");
			Assert.True(shown(play, "share_panel"));
			Assert.Contains("ad: facebook interstitial", printed);
			Assert.False(Engine.quit_requested);

			Assert.Contains("quit", play.run("click main_menu close_main_menu_pressed"));
			Assert.True(Engine.quit_requested);
		}
	}

	[Fact]
	public void ads_show_in_the_three_orders_and_the_admob_banner_replaces_the_facebook_one()
	{
		// dev_release is set and saved as dev_rel = 1; within 0.5 s the first banner is removed
		// and the AdMob banner shown.
		using (Play play = new Play("first_time=1"))
		{
			Assert.True(read_date.dev_release);
			Assert.Equal(1, PlayerPrefs.GetInt("dev_rel"));
			string banners = play.run("wait 0.5");
			Assert.Contains("ad: facebook banner removed", banners);
			Assert.Contains("ad: admob banner shown", banners);

			// Each show_ads call takes the next network in a fixed rotation: Facebook, Unity
			// video, AdMob.
			Assert.Contains("ad: facebook interstitial (YOUR_FB_CPM_PLACEMENT)", play.run("click main_menu show_ads"));
			Assert.Contains("ad: unity video", play.run("click main_menu show_ads"));
			Assert.Contains("ad: admob interstitial (YOUR_ADMOB_INTERSTITIAL_ID)", play.run("click main_menu show_ads"));
			string chartboost = play.run("click ads_obj show_CB_ins");
			Assert.Contains("ad: chartboost interstitial", chartboost);
			Assert.DoesNotContain("rewarded video", chartboost);
		}
	}

	[Fact]
	public void an_ad_network_without_an_ad_passes_to_the_next_in_the_order()
	{
		// Two calls bring the rotation to its AdMob slot.
		using (Play play = new Play("first_time=1"))
		{
			play.run("click main_menu show_ads", "click main_menu show_ads");
			GoogleMobileAds.Api.InterstitialAd.no_fill = true;
			// the AdMob interstitial is shown, and the one it loads to follow finds none
			Assert.Contains("ad: admob interstitial", play.run("click main_menu show_ads"));
			GoogleMobileAds.Api.InterstitialAd.no_fill = false;
			// With the reload having found no ad, AdMob's next turn passes to the Unity video
			// instead.
			Assert.Contains("ad: facebook interstitial", play.run("click main_menu show_ads"));
			Assert.Contains("ad: unity video", play.run("click main_menu show_ads"));
			string passed = play.run("click main_menu show_ads");
			Assert.Contains("ad: unity video", passed);
			Assert.DoesNotContain("ad: admob interstitial", passed);
			// Once fill returns, three more calls reach AdMob again.
			Assert.Contains("ad: admob interstitial", play.run("click main_menu show_ads", "click main_menu show_ads", "click main_menu show_ads"));
		}
	}

	[Fact]
	public void header_opens_the_store_and_packs_from_any_panel_and_the_store_returns_there()
	{
		// Opened from the header, the store's back returns to the panel it was opened from rather
		// than to weapon selection.
		using (Play play = new Play("first_time=1"))
		{
			play.run("click main_menu open_store_panel");
			Assert.True(shown(play, "store_panel"));
			Assert.False(shown(play, "adv_panel"));
			play.run("click store_panel back_pressed");
			Assert.False(shown(play, "store_panel"));
			Assert.True(shown(play, "main_menu_panel"));
			Assert.False(shown(play, "Weapon_Selection"));

			play.run("click main_menu play_btn_presssed", "click main_menu open_store_panel", "click store_panel back_pressed");
			Assert.True(shown(play, "mission_selection_panel"));
			Assert.False(shown(play, "store_panel"));
			Assert.False(shown(play, "Weapon_Selection"));

			play.run("click main_menu open_nec_panel");
			Assert.True(shown(play, "nec_panel"));
			play.run("click nec_panel ok_pressed");
			Assert.False(shown(play, "nec_panel"));
			Assert.True(shown(play, "mission_selection_panel"));
		}
	}

	[Fact]
	public void a_failed_more_games_download_keeps_the_link()
	{
		using (Play play = new Play("first_time=1"))
		{
			// The wait lets the download attempt end; when it fails, links.more_games_link1 still
			// holds the developer link and the button keeps working.
			play.run("wait 3");
			Assert.Equal(developer_link, links.more_games_link1);
			Assert.Contains("open url: " + developer_link, play.run("click main_menu open_more_games1"));
		}
	}
}
