/*
 * Keeps the slider and MouseLook.sensitivity in step with the saved sen_value, which is stored at
 * twice the slider's scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class sensitivity_value : MonoBehaviour
{
	public Slider sen_slider;
	void OnEnable ()
	{
		set_value ();
	}

	void Start ()
	{
		set_value ();		
	}

	public void on_slider_change ()
	{
		// A slider value of 0.25 saves 0.5; the clamp keeps the saved value within 0.1 to 2.
		float value = sen_slider.value*2;
		value = Mathf.Clamp (value, 0.1f, 2f);
		PlayerPrefs.SetFloat ("sen_value", value);
		set_value ();
	}

	public void set_value ()
	{
		float value;
		// On first use it saves 1 and places the slider at 0.5, giving a sensitivity of 1.
		if (!PlayerPrefs.HasKey ("sen_value")) {
			PlayerPrefs.SetFloat ("sen_value", 1);
			value = 0.5f;
		} else {
			value = PlayerPrefs.GetFloat ("sen_value");
			value = value/2;
		}
		sen_slider.value = value;
		MouseLook.sensitivity = value*2;
	}

}
