/*
 * Sets a Text's string or an Image's sprite from per-language arrays, using a saved language
 * number that every instance shares. It applies the choice on Start, on each enable and when
 * change_runtime is called, and passes text for index 5 through ArabicFixer.Fix. Awake caches
 * whichever of the two components is present.
 */
using UnityEngine;
using ArabicSupport;

public class language_changer : MonoBehaviour {

	public string[] texts;

	public Sprite[] textures;

	private UnityEngine.UI.Image my_image;

	private UnityEngine.UI.Text my_text;

	/// <summary>
	/// Static, so one change applies to every instance; every texts and textures array needs an
	/// entry at this index.
	/// </summary>
	public static int language_number = 0;



	// Use this for initialization
	void Awake () {

		if(!PlayerPrefs.HasKey("language_selected"))
		{
			// On first run the language defaults to 1, not 0.
			PlayerPrefs.SetInt("language_selected", 1);
		}

		language_number = PlayerPrefs.GetInt("language_selected");
        
		if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			my_image = gameObject.GetComponent<UnityEngine.UI.Image>();

		

		if(gameObject.GetComponent<UnityEngine.UI.Text>() != null)
			my_text = gameObject.GetComponent<UnityEngine.UI.Text>();
	}

	void OnEnable () {

		if(my_text != null)
		{
			my_text.text = texts[language_number];
			// Index 5 text is passed through ArabicFixer.Fix before display, replacing the raw
			// string set just above.
			if(language_number == 5)
			{
				my_text.text =  ArabicFixer.Fix(texts[language_number]);
			}

		}

		if(my_image != null)
		{
			my_image.sprite =  textures[language_number];
		}

	}

	void Start () {

		if(my_text != null)
		{
			my_text.text = texts[language_number];
			if(language_number == 5)
			{
				my_text.text =  ArabicFixer.Fix(texts[language_number]);
			}

		}
		
		if(my_image != null)
		{
			my_image.sprite =  textures[language_number];
		}
		
	}

	public void change_runtime () {

		if(my_text != null)
		{
			my_text.text = texts[language_number];
			if(language_number == 5)
			{
				my_text.text =  ArabicFixer.Fix(texts[language_number]);
			}

		}
		
		if(my_image != null)
		{
			my_image.sprite =  textures[language_number];
		}
	}
}
