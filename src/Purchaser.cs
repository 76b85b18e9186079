/*
 * Sells coin packs and an ad-removal unlock through Unity Purchasing, and applies each completed
 * purchase to saved player state. Start begins store setup, and OnInitialized keeps the controller
 * and extension provider in static fields, so all Purchaser instances share one initialized store.
 * The public buy methods pass a product ID to BuyProductID, which starts an asynchronous purchase.
 * The store later calls ProcessPurchase, which adds coins to the PlayerPrefs total or records ad
 * removal, then refreshes the displays. get_values_of_coins has to run before a coin purchase is
 * processed, because ProcessPurchase reads the per-pack coin amounts from the array it loads.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
	private int[] coins_count;
	private GameObject gameobject_to_call_back;

	/// <summary>
	/// Static, so the initialized store is shared by every instance and Start skips setup once it
	/// is set.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	void Start ()
	{
		if (m_StoreController == null) {
			InitializePurchasing ();
		}
	}

	/// <summary>
	/// Registers seven product IDs (six consumable coin packs and one non-consumable ad removal)
	/// and starts initialization. The result arrives later in OnInitialized or OnInitializeFailed,
	/// so IsInitialized stays false until then.
	/// </summary>
	public void InitializePurchasing ()
	{
		if (IsInitialized ()) {
			return;
		}

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		builder.AddProduct (FIRST_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (SECOND_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (THIRD_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (FOURTH_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (FIFTH_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (SIXTH_COIN_PACK, ProductType.Consumable);
		builder.AddProduct (NO_ADS, ProductType.NonConsumable);

		UnityPurchasing.Initialize (this, builder);
	}

	private bool IsInitialized ()
	{
		// OnInitialized sets both references together, so either one being null means
		// initialization has not finished or has failed.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void buy_cash_pack_1 ()
	{
		BuyProductID (FIRST_COIN_PACK);
	}

	public void buy_cash_pack_2 ()
	{
		BuyProductID (SECOND_COIN_PACK);
	}

	public void buy_cash_pack_3 ()
	{
		BuyProductID (THIRD_COIN_PACK);
	}

	public void buy_cash_pack_4 ()
	{
		BuyProductID (FOURTH_COIN_PACK);
	}

	public void buy_cash_pack_5 ()
	{
		BuyProductID (FIFTH_COIN_PACK);
	}

	public void buy_cash_pack_6 ()
	{
		BuyProductID (SIXTH_COIN_PACK);
	}

	public void buy_remove_ads ()
	{
		BuyProductID (NO_ADS);
	}

	/// <summary>
	/// Logs and returns when the store is not ready or the ID is unknown or unavailable. On success
	/// this only starts the purchase; the outcome comes back through ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	void BuyProductID (string productId)
	{
		if (IsInitialized ()) {
			Product product = m_StoreController.products.WithID (productId);

			if (product != null && product.availableToPurchase) {
				Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase (product);
			} else {
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		} else {
			Debug.Log ("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases ()
	{
		if (!IsInitialized ()) {
			Debug.Log ("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore is attempted only on Apple players. Restored transactions are delivered again
		// through ProcessPurchase, and this callback only reports whether the restore request
		// itself succeeded.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
			Debug.Log ("RestorePurchases started ...");

			IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();
			apple.RestoreTransactions ((result) => {
				Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		} else {
			Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Pack N adds coins_count[N-1] to the saved total, and a missing key reads as 0. For example,
	/// a stored total of 100 with coins_count[0] of 50 saves 150 after the first pack. Returning
	/// Complete tells the store the purchase is finished, and that includes unrecognized products.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		if (String.Equals (args.purchasedProduct.definition.id, FIRST_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [0];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, SECOND_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [1];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, THIRD_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [2];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, FOURTH_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [3];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, FIFTH_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [4];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, SIXTH_COIN_PACK, StringComparison.Ordinal)) {
			int total_coins = PlayerPrefs.GetInt ("total_coins");
			total_coins += coins_count [5];
			PlayerPrefs.SetInt ("total_coins", total_coins);
			show_gui_values ();
		} else if (String.Equals (args.purchasedProduct.definition.id, NO_ADS, StringComparison.Ordinal)) {
			// Persists the unlock, sets the runtime flag, sends hide_banner to this object's
			// components and disables every can_enable object in the scene.
			PlayerPrefs.SetInt ("ads_removed", 1);
			ads_calling.ads_removed = true;
			gameObject.SendMessage ("hide_banner");
			disable_our_ads ();
		} else {
			Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	/// <summary>
	/// Calls show on every show_values component in the scene, then sends ok_pressed to the
	/// registered callback object if one is set.
	/// </summary>
	public void show_gui_values ()
	{
		show_values[] value_displays = FindObjectsOfType (typeof(show_values)) as show_values[];
		foreach (show_values value_display in value_displays) {
			value_display.show ();
		}

		if (gameobject_to_call_back != null) {
			gameobject_to_call_back.SendMessage ("ok_pressed");
		}
	}

	public void disable_our_ads ()
	{
		can_enable[] ad_objects = FindObjectsOfType (typeof(can_enable)) as can_enable[];
		foreach (can_enable ad_object in ad_objects) {
			ad_object.disable_obj ();
		}
	}

	public void get_values_of_coins ()
	{
		// Loads the per-pack coin amounts from the nec_selection component on the object tagged
		// nec.
		coins_count = GameObject.FindGameObjectWithTag ("nec").GetComponent<nec_selection> ().coins_count;
	}

	public void get_callback_gameobject (GameObject callback_obj)
	{
		// A null argument is ignored, so the previous callback target stays in place.
		if (callback_obj != null) {
			gameobject_to_call_back = callback_obj;
		}
	}

	 /// <summary>
	 /// Store product IDs, which ProcessPurchase compares ordinally against the purchased product's
	 /// ID.
	 /// </summary>
	 public static string FIRST_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack1";
	public static string SECOND_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack2";
	public static string THIRD_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack3";
	public static string FOURTH_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack4";
	public static string FIFTH_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack5";
	public static string SIXTH_COIN_PACK = "com.lanreto.critical.strike.assault.mission_coinspack6";
	public static string NO_ADS = "com.lanreto.critical.strike.assault.mission_remove_ads";
}
