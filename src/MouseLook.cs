/*
 * Drives a camera in two phases from FixedUpdate. First it eases the yaw toward a start angle
 * taken from the env object, under wide temporary limits. Then, on mobile, it turns with touch
 * drags plus a small smoothed random drift. Start saves the real limits and widens them, and the
 * intro phase restores them once the start angle is reached. Nothing moves while the InGameGUI
 * Mode is not 0.
 */
using UnityEngine;

// MouseLook rotates the transform based on the touch delta.
// Minimum and Maximum values can be used to constrain the possible rotation
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;	
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	/// <summary>
	/// Smoothed angles that are applied to the rotation; each step they close one third of the gap
	/// to the temp targets.
	/// </summary>
	float rotationY = 0F;
	float rotationX = 0F;

	/// <summary>
	/// Target angles written by the intro phase and by touch drags; in the touch phase they are
	/// clamped to the saved limits at the end of each step.
	/// </summary>
	public float rotationXtemp = 0F;
	public float rotationYtemp = 0F;

	/// <summary>
	/// Low-pass filtered random drift that is added to every touch step.
	/// </summary>
	float noisedeltaX = 0f;
	float noisedeltaY = 0f;
	public float noiseX = 0.1f;
	public float noiseY = 0.1f;
	
	/// <summary>
	/// False during the intro swing; once true, touch control runs and the intro never repeats.
	/// </summary>
	bool is_intro_over = false;
	
	float start_x_rot_value;
	
	public static float sensitivity = 1f;
	
	/// <summary>
	/// Real limits saved in Start, restored after the intro and used to clamp the temp targets.
	/// </summary>
	float x_max_limit;
	float x_min_limit;
	
	float y_min_limit;
	float y_max_limit;
	
	InGameGUI gui_script;
	
	array_start_pos start_positions_script;
	
	void Awake () {
	is_intro_over = false;
	start_x_rot_value = 35f;
	}
	
	void Start() {

	if(GameObject.FindGameObjectWithTag("env")!=null)
	{
	// rot_x_limits packs the yaw settings: y is the minimum, x is the maximum and z is the start
	// yaw.
	start_positions_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos>();
	minimumX = start_positions_script.rot_x_limits.y;
	maximumX = start_positions_script.rot_x_limits.x;
	start_x_rot_value = start_positions_script.rot_x_limits.z;
		}
		// Save the configured limits, then widen them so the intro swing is not cut short; without
		// an env object the inspector values are saved instead.
		x_min_limit = minimumX;
		x_max_limit = maximumX;
		y_min_limit = minimumY;
		y_max_limit = maximumY;
	
		minimumX = -360F;
		maximumX = 360F;
		minimumY = 0F;
		maximumY = 40F;
	
	gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI>();
	}
	
	//joystick slider control related
	public GameObject slider_obj;
	public GUITexture slider_tex;
	private int slider_finger_id = -1;
	
	void FixedUpdate () {
	
	if(gui_script.Mode != 0)
	{return;}
	
	if(is_intro_over == false)
	{
		// At 300 degrees per second and a 0.02 s step, the target moves 6 degrees per step, so it
		// goes from 0 to 35 in six steps; MoveTowards lands exactly on the target, and the
		// equality check below relies on that.
		rotationXtemp = Mathf.MoveTowards(rotationXtemp,start_x_rot_value,300 * Time.deltaTime);
	rotationX += (rotationXtemp - rotationX)/3 * Time.timeScale;
	rotationY += (rotationYtemp - rotationY)/3 * Time.timeScale;
	rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(rotationY,rotationX, 0) ), 20 * Time.deltaTime);
		
		// Ends the intro and restores the saved limits; the return below skips the temp clamp for
		// this step.
		if(rotationXtemp == start_x_rot_value) {
		is_intro_over = true;
		minimumX = x_min_limit;
		maximumX = x_max_limit;
		minimumY = y_min_limit;
		maximumY = y_max_limit;
		}
	return;
	
	} else
	{
		//touch rotate control
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved)
			{

				if(slider_obj.activeInHierarchy)	
				{
				// Touches on the slider texture are left to the slider, so the camera does not
				// turn; this early return also skips the clamp at the end.
				if(slider_tex.HitTest(Input.GetTouch(0).position) == true) {
					return;
				}
				}
			
					
			if(axes == RotationAxes.MouseXAndY)
			{
				
				// Sensitivity follows the field of view: at 60 degrees it is 60/850, about 0.07
				// degrees per pixel, so a zoomed-in view turns more slowly.
				float fov_sensitivity = Camera.main.fieldOfView;
			
				fov_sensitivity/=850;
				
				sensitivityX = fov_sensitivity;
				sensitivityY = fov_sensitivity;
				
			// Random.Range with ints yields -10 to 9, so the raw drift is at most twice the noise
			// value, scaled by the cosine of time; moving one hundredth of the way toward it each
			// step smooths it.
			noisedeltaX += (Mathf.Cos(Time.time)*Random.Range(-10,10)/5f*noiseX - noisedeltaX)/100 * Time.timeScale;
			noisedeltaY += (Mathf.Sin(Time.time)*Random.Range(-10,10)/5f*noiseY - noisedeltaY)/100 * Time.timeScale;
			
			// The touch moves deltaPosition per frame; its speed times this step's time turns each
			// fixed step by its share, so a drag turns the same whatever the frame rate.
			rotationXtemp += Input.GetTouch(0).deltaPosition.x / Input.GetTouch(0).deltaTime * Time.deltaTime * sensitivityX * sensitivity + noisedeltaX;
			rotationYtemp += Input.GetTouch(0).deltaPosition.y / Input.GetTouch(0).deltaTime * Time.deltaTime * sensitivityY * sensitivity + noisedeltaY;
			
			rotationX += (rotationXtemp - rotationX)/3 * Time.timeScale;
			rotationY += (rotationYtemp - rotationY)/3 * Time.timeScale;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		
			// Pitch is applied as -rotationY here, and the lerp rate of 9 per second is slower
			// than the intro's 20.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0) ), 9 * Time.deltaTime);
			
			}
		
			
			

			
			}
		}
		
		
	}
	
	
		// Keeps the drag targets inside the saved limits, so that dragging past a limit does not
		// build up slack that must be undone before the camera moves back.
		if(rotationXtemp < x_min_limit) {rotationXtemp = x_min_limit;}
		else if(rotationXtemp > x_max_limit) {rotationXtemp = x_max_limit;}
		
		if(rotationYtemp > y_max_limit) {rotationYtemp = y_max_limit;}
		else if(rotationYtemp < y_min_limit) {rotationYtemp = y_min_limit;}
	
	}
}
