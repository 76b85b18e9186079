/*
 * Sets the static read_date.dev_release flag that can_enable reads. The flag comes from a saved
 * dev_rel preference or from comparing today's UTC date with the expected_* fields. Once the
 * comparison passes, dev_rel is saved as 1, so the flag stays true on later launches without
 * comparing again.
 */
using UnityEngine;
using System;

public class read_date : MonoBehaviour {

	public static bool dev_release=false;
	int date=0;
	int month=0;
	int year=0; 

	public int expected_date=28;
	public int expected_month=5;
	public int expected_year=2016;

	public GUIStyle text_style;
	void Awake () {
		if(!PlayerPrefs.HasKey("dev_rel")){
			PlayerPrefs.SetInt("dev_rel",0);
		}
		if(PlayerPrefs.GetInt("dev_rel")==0){
			date=int.Parse(System.DateTime.UtcNow.ToString("dd"));
			month=int.Parse(System.DateTime.UtcNow.ToString("MM"));
			year=int.Parse(System.DateTime.UtcNow.ToString("yyyy"));
			compare_to_release();
		}else{
			dev_release=true;
		}
	}


	public void compare_to_release(){
		bool is_dev_rel=false;
		// The year is checked first, then the month alone, and finally all three fields together.
		if(year>expected_year){
		is_dev_rel=true;
		}else{
			if(month>expected_month){
				is_dev_rel=true;	
			}else{
				if(date>=expected_date && month>=expected_month && year>=expected_year){
					is_dev_rel=true;
				}
			}
		}

		if(is_dev_rel){
			dev_release=true;
				PlayerPrefs.SetInt("dev_rel",1);
		}else{
			dev_release=false;
		}

	}

}
