/*
 * On start, downloads a platform-specific page in a coroutine. If the request succeeds, the page's
 * body text becomes links.more_games_link1; on error the existing link is kept.
 */
using UnityEngine;
using System.Collections;

public class remote_more_games : MonoBehaviour {

    private string serverUrl ="https://www.studio.example/moreapps.html";
    
    void Start () {
		// Platforms other than Android and iPhone keep the field's initial URL.
		if(Application.platform== RuntimePlatform.Android)
		{
    serverUrl="https://www.studio.example/moreapps.html";
		}
		else if(Application.platform== RuntimePlatform.IPhonePlayer)
		{
			serverUrl="https://www.studio.example/itunes_link_1.html";
		}
        MoreApps();
    }
	// Update is called once per frame
	void Update () {
	
	}
	void MoreApps()
	{
		WWW www= new WWW(serverUrl);
        StartCoroutine(WaitForRequest(www));
	}
    private IEnumerator WaitForRequest(WWW www)
    {
		yield return www;
        if(www.error==null)
        {
            links.more_games_link1 = www.text;
        }

    }
    
    void OnDestroy()
    {
        StopCoroutine("WaitForRequest");
    }
}
