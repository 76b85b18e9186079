/*
 * Shares the game's store link by opening a share address with it.
 */
using UnityEngine;

public class Share : MonoBehaviour {

	public void share_game () {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(links.rate_us_link));
	}
}
