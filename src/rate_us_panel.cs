/*
 * Rating prompt panel. A static flag is raised while the panel is shown, and each button lowers it
 * and hides the panel, except the main menu's close button, which quits the game; the in-game rate
 * button also stores rate_us_pressed as 1 in PlayerPrefs.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {
    public static bool is_rate_us = false;

    void OnEnable() {
        is_rate_us = true;
    }

    public void rate_us_pressed() {
        Application.OpenURL(links.rate_us_link);
        is_rate_us = false;
        this.gameObject.SetActive(false);
    }

    public void rate_us_ingame_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        is_rate_us = false;
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        this.gameObject.SetActive(false);
    }

    public void close_ingame_pressed() {
        is_rate_us = false;
        this.gameObject.SetActive(false);
    }

    public void close_main_menu_pressed() {
        Application.Quit();
    }
}
