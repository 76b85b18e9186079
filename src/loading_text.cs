/*
 * Runs a loading screen with two parts. A label cycles through LOADING dots every eighth frame. A
 * coroutine loads a scene asynchronously with activation held back, showing the percentage and bar
 * fill. Once progress reaches 0.9, the coroutine holds at 99% for fifteen more frames and then
 * lets the scene activate. Both entry points go through the same coroutine, and the second one
 * reloads the active scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading_text : MonoBehaviour {
	public Text loading_string;
	public GameObject[] objs; 
	public Text percentage_loaded;
	public Image loading_bar;	
	private int changer;
	private int looper;
	private bool loaded;
	private bool next_pressed;
	private int counter;
	void Start () {
	
	}
	void OnEnable(){
		loaded = false;
		if (objs.Length > 0) {
			foreach(GameObject obj in objs){
				if(obj!=null){
				obj.SetActive(false);
				}
			}
		}
	}

	void Update () {
		looper++;
		// With a step every 8 frames and three label states, the dots pattern repeats every 24
		// frames.
		if (looper >= 8) {
			looper=0;
			changer++;
			assign_string();
		}
	
	}

	public void start_loading(string scene_name){
		StartCoroutine (AsynchronousLoad (scene_name));
	}

	public void start_loading_loaded(){
		string scene_name = SceneManager.GetActiveScene ().name;
		StartCoroutine (AsynchronousLoad (scene_name));
	}

	IEnumerator AsynchronousLoad(string scene) {
		yield return null;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		ao.allowSceneActivation = false;
		
		// The loop ends once loaded is set, which happens in the same pass that allows activation.
		while (!ao.isDone && !loaded) {			
			// Unity reports 0.9 when loading is finished but activation is withheld, so dividing
			// by 0.9 maps that to 100; a raw progress of 0.45 shows as 50%.
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			loading_bar.fillAmount=ao.progress;
			
			float progress_float= progress * 100;
			int percentage=(int)progress_float;
			// While at 0.9 the bar sits at 0.98 and counter grows by one per frame; at 15 the bar
			// fills and the scene is allowed to activate.
			if(ao.progress==0.9f){
				if(counter>=15){
					loaded=true;
					percentage_loaded.text="Done";
					loading_bar.fillAmount=1;
					ao.allowSceneActivation = true;
				}else{
				loading_bar.fillAmount=0.98f;
				counter++;
				percentage_loaded.text="99%";}
			}else{
				percentage_loaded.text=percentage.ToString()+"%";}
			
			yield return null;
		}
	}

	public void onlick_next_pressed(){
		if (loaded) {
			next_pressed=true;		
		}
	}

	public void assign_string(){
		if (!loaded) {
			// changer % 3 selects the label: 0 gives three dots, 1 gives one, 2 gives two.
			if (changer % 3 == 0) {
				loading_string.text="LOADING ...";
			} else
				if (changer % 3 == 1) {
					loading_string.text="LOADING .";}
				else 
				{loading_string.text="LOADING ..";}
		}else{
			loading_string.text="Wait! Loading Completed";
		}
	}
}
