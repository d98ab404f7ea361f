using UnityEngine;

// A class used to make sure everything has proper accessability to how the game is handling gamepad/controller inputs.

public class GamePadManager : MonoBehaviour
{

    /// <summary>
    /// Single instance kept across scenes in the same way as GameController.
    /// </summary>
    private static GamePadManager gamePadManager;

    private int Xbox_360_Controller;
    private int Xbox_One_Controller;
    private int PS4_Controller;
    private int Generic_GamePad;
    public bool noGamepad;
    public int controlType;
    //mouse = 0, keyboard = 1, gamepad = 2;

    public string DetectedGamepad;

    void Awake() ///Awake is called even if this script component is disabled.
    {
        //If this object doesn't exist
        if (gamePadManager == null)
        {
            //since we're programmed to destroy this object, this should only occur once.
            //DontDestroyOnLoad prevents objects from being destroyed when a scene loads.
            DontDestroyOnLoad(this.gameObject);
            //Make gc a static reference to this object.
            gamePadManager = this;
        }
        else if (gamePadManager != null && gamePadManager != this)
        {
            //Destroy this object if another Gamecontroller exists
            Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Control type comes from PlayerPrefs: 0 mouse, 1 keyboard, 2 gamepad.
        controlType = PlayerPrefsManager.GetControlType();
    }

    // Update is called once per frame
    void Update()
    {
        CheckForGamePad();

        // noGamepad is cleared while a pad is seen and set again once none is.
        if (Xbox_360_Controller == 1)
        {
            noGamepad = false;
        }
        else if (Xbox_One_Controller == 1)
        {
            noGamepad = false;
        }
        else if (PS4_Controller == 1)
        {
            noGamepad = false;
        }
        else if (Generic_GamePad == 1)
        {
            noGamepad = false;
        }
        else
        {
            noGamepad = true;
            Debug.Log("No Gamepad Detected");
        }

    }

    private void CheckForGamePad()
    {
        // Unplugged pads can remain in this list as empty names, which leave the flags as they are;
        // with no named pad in the list, no flag is set.
        string[] joystickNames = Input.GetJoystickNames();
        Generic_GamePad = 0;
        Xbox_360_Controller = 0;
        Xbox_One_Controller = 0;
        PS4_Controller = 0;
        for (int i = 0; i < joystickNames.Length; ++i)
        {
            DetectedGamepad = joystickNames[i]; // easy to remember way of setting the controller being checked.

            // Pads are recognised by the length of their reported name: 19 as PS4, 33 as Xbox One,
            // 51 as Xbox 360, any other non-empty length as generic.
            print(joystickNames[i].Length); // checks string of gamepad being used, known ones are below - PS4 is 19, XB1 is 33, 360 is 51.
                                   //If controller is PS4

            if (joystickNames[i].Length == 19)
            {
                print("PS4 Controller Detected");
                PS4_Controller = 1;
                Xbox_360_Controller = 0;
                Xbox_One_Controller = 0;
                Generic_GamePad = 0;
            }
            if (joystickNames[i].Length == 33)
            {
                print("Xbox One Controller Detected");
                Xbox_One_Controller = 1;
                Xbox_360_Controller = 0;
                PS4_Controller = 0;
                Generic_GamePad = 0;
            }
            if (joystickNames[i].Length == 51)
            {
                print("Xbox 360 Controller Detected");
                Xbox_360_Controller = 1;
                Xbox_One_Controller = 0;
                PS4_Controller = 0;
                Generic_GamePad = 0;
            }
            if (joystickNames[i].Length != 0 && joystickNames[i].Length != 19 && joystickNames[i].Length != 33 && joystickNames[i].Length != 51)
            {
                print("Generic Controller Detected");
                Generic_GamePad = 1;
                Xbox_360_Controller = 0;
                Xbox_One_Controller = 0;
                PS4_Controller = 0;
            }
        }
    }
}
