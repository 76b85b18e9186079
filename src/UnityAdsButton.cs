/*
 * On every OnGUI pass, draws a button whose label shows whether the default Unity Ads placement is
 * ready, and shows that placement when the button is pressed.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsButton : MonoBehaviour
{

    //This is an example script to show a very simple method of playing
    //a rewarded ad when a button is clicked.

    void OnGUI()
    {
        Rect buttonRect = new Rect(10, 10, 150, 50);
        string buttonText = Advertisement.IsReady() ? "Show Ad" : "Waiting...";

        if (GUI.Button(buttonRect, buttonText))
        {
            Advertisement.Show();
        }
    }
		
}
