/*
 * Shows the zoom level as ten times game_data's zoom with an X suffix, so a zoom of 4 reads 40X,
 * and opens the more-games links from UI buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class test : MonoBehaviour {
    public Text zoom_level_text;
    // Use this for initialization
    void Start() {

        zoom_level_text.text = (game_data.Instance.zoom * 10).ToString() + "X";
    }

    public void onlick_more_games() {
        Application.OpenURL(links.more_games_link);
    }

    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);
    }

}
