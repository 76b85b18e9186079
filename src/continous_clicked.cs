/*
 * A UI Button that fires on every frame it is held, not once per click, by calling shoot_pressed
 * on the FPSInputController of the object tagged Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class continous_clicked : Button {


    public FPSInputController input_controller_script;
    
	// Use this for initialization
	void Start () {

        // Without a tagged player, the script stays null and each held frame only logs a message.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            input_controller_script = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
        }
        else
        {
            Debug.Log("Player object is not found");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
        // IsPressed stays true for every frame the pointer remains down.
        if(IsPressed())
        {
            on_press();
        }
	
	}

    public void on_press()
    {
        if (input_controller_script != null)
        {
            input_controller_script.shoot_pressed();
        }
        else
        {
            Debug.Log("FPSInputController.cs is not found on player");
        }
    }
}
