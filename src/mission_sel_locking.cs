/*
 * Unlocks mission buttons from the saved unlocked-level count, and holds the levels-per-mission
 * size that the menu and level selection also use.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour
{
	public static int levels_in_mission=30;
	private int levels_unlocked = 1;
	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;
	
	private void OnEnable ()
	{
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		// 31 levels unlocked gives 30/30 = 1, which opens missions 0 and 1; the loop covers three
		// missions.
		int missions_unlocked=(levels_unlocked-1)/levels_in_mission;
		for (int i=0; i<3; i++) {
			if(i<=missions_unlocked){
				mission_unlocked[i].SetActive(true);
				mission_locked[i].SetActive(false);
			}else{
				mission_unlocked[i].SetActive(false);
				mission_locked[i].SetActive(true);
			}
			Camera.main.SendMessage("Click");
		}
	}
}
