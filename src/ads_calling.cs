/*
 * Chooses which ad network's show method runs next. start_ad steps through three fixed orders,
 * copies the chosen one into selected_formation and sends its first method name with SendMessage.
 * Each network component that has no ad calls rotate_ads, which sends the next name until the list
 * runs out. Rewarded video goes to whichever of the chartboost_implementation or unity_ads_calling
 * components reports ready, and InGameGUI credits the coins.
 */
using UnityEngine;

public class ads_calling : MonoBehaviour {

	private static int rotate_number;
    private int ads_called;
    private InGameGUI ingameGUI_script;


    private int ads_started_with;

    private int total_ads_network=2;
	private string[] selected_formation;
	private int start_ad_formation_counter;

	/// <summary>
	/// Entries are method names sent with SendMessage, so the receiving components must define them
	/// with exactly these spellings.
	/// </summary>
	private string[] formation_1 = new string[]{ "show_fb_cpm_ins", "ShowInterstitial", "show_untiy_ad", "show_fb_fill_ins", "show_CB_ins", "show_admob_house_ins"};
	private string[] formation_2 = new string[]{ "show_untiy_ad", "show_fb_cpm_ins", "ShowInterstitial", "show_fb_fill_ins", "show_CB_ins", "show_admob_house_ins"};
	private string[] formation_3 = new string[]{ "ShowInterstitial","show_untiy_ad", "show_fb_cpm_ins", "show_fb_fill_ins", "show_CB_ins", "show_admob_house_ins"};
    private int max_formations = 3;

    
    private int ad_counter;
    private string debugging_text=string.Empty;
    //for chart boost and unity ads
    private chartboost_implementation CB_script;
    private unity_ads_calling unity_script;


	// Use this for initialization
	void Start () {
        ads_called = 0;

		// Sized from formation_1; assign_formation also loops over formation_1.Length, so all
		// three orders must stay the same length.
		selected_formation = new string[formation_1.Length];

		CB_script = gameObject.GetComponent<chartboost_implementation>();

		unity_script = gameObject.GetComponent<unity_ads_calling>();
	}

	void start_ad()
	{
        if (ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        debugging_text = "start has been called";

        // Cycles 1, 2, 3, 1: from 3 the increment gives 4, which is above max_formations and wraps
        // to 1; the clamp keeps the first call at 1.
        start_ad_formation_counter++;
		start_ad_formation_counter=Mathf.Clamp(start_ad_formation_counter,1,100);
		if(start_ad_formation_counter>max_formations) start_ad_formation_counter=1;
		assign_formation(start_ad_formation_counter);
	}

	
	
	public void rotate_ads()
	{
        if (ads_removed || (PlayerPrefs.GetInt("ads_removed") == 1))
        {
            return;
        }
        // Index 0 was already sent by assign_formation, so the first rotation sends index 1. When
        // the counter reaches 6 it resets to 0 and nothing more is sent until the next start_ad.
        ad_counter++;
        if (ad_counter < selected_formation.Length) 
		{
            debugging_text = "call send successful   " + selected_formation[ad_counter]+"  "+ad_counter.ToString();
		        gameObject.SendMessage(selected_formation[ad_counter]);
        }
        else
		{
            ad_counter = 0;
            debugging_text = "done  ";
        }
    }
	
	
	
	/// <summary>
	/// Chooses the order from start_ad_formation_counter, not from id; any other value keeps
	/// whichever order was copied last.
	/// </summary>
	public void assign_formation(int id)
	{
		switch(start_ad_formation_counter)
		{
		    case 1:
			for (int i=0;i<formation_1.Length;i++) 
			{
				selected_formation[i]=formation_1[i];
			}
			break;

			case 2:
			for (int i=0;i<formation_1.Length;i++) 
			{
				selected_formation[i]=formation_2[i];
			}
			break;

			case 3:
			for (int i=0;i<formation_1.Length;i++) 
			{
				selected_formation[i]=formation_3[i];
			}
			break;
		}
        ad_counter=0;
		gameObject.SendMessage(selected_formation[ad_counter]);
        debugging_text = "call send successful   " + selected_formation[ad_counter];
    }


	/// public methods
	
	public bool is_reward_avail()
	{
		bool is_available=false;
		// The chartboost_implementation component is asked first, the same order show_reward uses.
		if(CB_script.is_reward_avail())
		{
			is_available=true;
		}
		else if(unity_script.is_ad_available())
		{
			is_available=true;
		}
		else
		{
			is_available=false;
		}

		return is_available;

	}
	
	/// <summary>
	/// Does nothing when neither source is ready.
	/// </summary>
	public void show_reward()
	{
		if(CB_script.is_reward_avail())
		{
			CB_script.show_CB_reward_video();
		}
		else if(unity_script.is_ad_available())
		{
			unity_script.show_ad();
		}
	}

	public void ad_the_reward()
	{
		// Looked up on every reward rather than cached, so it finds whatever InGameGUI exists at
		// that moment; if there is none, no coins are added.
		ingameGUI_script = FindObjectOfType(typeof(InGameGUI)) as InGameGUI;
		if(ingameGUI_script != null)
		{
			ingameGUI_script.reward_video_add_coins();
		}
	}
    /// <summary>
    /// Static, so one assignment applies to every ad script for the rest of the session; they also
    /// check the saved preference.
    /// </summary>
    public static bool ads_removed = false;
}
