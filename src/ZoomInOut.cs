/*
 * Makes a GUITexture act as a touch button that steps the shared static Gun.IndexZoom by one, kept
 * within 0 to 3. A touch starting on the button shows the active image, and lifting it there
 * restores the plain image and applies the step.
 */
using UnityEngine;

public class ZoomInOut : MonoBehaviour {

	public GUITexture guiBtn;
	public Texture2D imgActive;
	public Texture2D imgSimple;

	public enum ButtonType{
		zoomIn,
		zoomOut,
	};
	public ButtonType btnType ;

	void Start () {
		guiBtn.texture = imgSimple;
	}

	void Update () {
		foreach (Touch touch in Input.touches) { 
			if(guiBtn.HitTest(touch.position)){
				if(touch.phase == TouchPhase.Began){
					guiBtn.texture = imgActive;
				}
				if(touch.phase==TouchPhase.Ended)
				{
					guiBtn.texture = imgSimple;
					ButtonPressedAction();
				}
			}
		}
	}
	void ButtonPressedAction(){
		switch(btnType){
		case ButtonType.zoomIn:
		
			// At 3 the value stays unchanged, so repeated zoom-in presses never go past 3.
			if(Gun.IndexZoom<3)
				Gun.IndexZoom++;
			else
				Gun.IndexZoom = Gun.IndexZoom;
			break;
		case ButtonType.zoomOut:

			if(Gun.IndexZoom>0)
				Gun.IndexZoom--;
			else
				Gun.IndexZoom = Gun.IndexZoom;
			break;
		}
	}
}
