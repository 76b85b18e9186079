/*
 * For the mission chosen in the main menu, reads the saved unlocked-level count whenever the panel
 * is enabled and turns on either the unlocked or the locked object for each level slot.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour
{
	private int mission_selected;
	private int levels_unlocked = 1;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	
	private void OnEnable ()
	{
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		mission_selected = main_menu_1.mission_no;
		int level_number;
		// With 30 levels per mission and 35 levels unlocked, 35/30 is 1: mission 1 gets 5 open
		// slots, mission 2 gets 0, and mission 0 gets 35, which opens every slot.
		if(levels_unlocked/mission_sel_locking.levels_in_mission==mission_selected)
		{
			level_number=levels_unlocked % mission_sel_locking.levels_in_mission;
		}else if(levels_unlocked/mission_sel_locking.levels_in_mission < mission_selected)
		{
			level_number=0;
		}else{
			level_number=levels_unlocked;
		}
		// Slots are indexed 1 through levels_in_mission, so both arrays need at least
		// levels_in_mission + 1 entries.
		for (int i=1; i<=mission_sel_locking.levels_in_mission; i++) {
			if(i<=level_number){
				unlocked_levels[i].SetActive(true);
			}else{
				unlocked_levels[i].SetActive(false);
			}
			if(i>level_number){
				locked_levels[i].SetActive(true);
			}else{
				locked_levels[i].SetActive(false);
			}
		}
		Camera.main.SendMessage("Click");
	}
}
