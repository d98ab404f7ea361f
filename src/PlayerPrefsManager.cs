/*
 * Static get and set helpers over Unity's PlayerPrefs for volume, difficulty, control type,
 * paddle, ball and the red, green and blue parts of a color. Each setter writes only when the
 * value is in range; otherwise it logs an error and keeps the stored value. Getters read straight
 * from PlayerPrefs, which returns 0 for a key never written.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
    /// <summary>
    /// Keys under which the values are stored; renaming one leaves earlier saved values unread.
    /// </summary>
    private const string MASTER_VOLUME_KEY = "master_volume";
    private const string DIFFICULTY_KEY = "difficulty";
    private const string CONTROL_TYPE_KEY = "control_type";
    private const string PADDLE_KEY = "paddle_selected";
    private const string BALL_KEY = "ball_selected";
    private const string COLOR_R_KEY = "color_red_setting";
    private const string COLOR_G_KEY = "color_green_setting";
    private const string COLOR_B_KEY = "color_blue_setting";

    //COLORS VALUE RANGE: (0, 1)

    public static void SetMasterVolume(float volume)
    {
        // Bounds are inclusive, so both 0 and 1 are stored.
        if(volume >= 0f && volume <= 1f)
        {
            PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, volume); 
        }
        else
        {
            Debug.LogError("Master volume out of range");
        }
    }

    public static float GetMasterVolume()
    {
        return PlayerPrefs.GetFloat(MASTER_VOLUME_KEY);
    }

    public static void SetDifficulty(float difficulty)
    {
        // Difficulty is kept as a float from 1 to 4, so a value such as 2.5 also passes this
        // check.
        if(difficulty >= 1f && difficulty <= 4f)
        {
            PlayerPrefs.SetFloat(DIFFICULTY_KEY, difficulty);
        }
        else
        {
            Debug.LogError("Difficulty out of range");
        }
    }

    public static float GetDifficulty()
    {
        return PlayerPrefs.GetFloat(DIFFICULTY_KEY);
    }

    public static int GetControlType()
    {
        return PlayerPrefs.GetInt(CONTROL_TYPE_KEY);
    }

    public static void SetControlType(int control)
    {

        // 0 to 2 are the same control values that Paddle branches on: mouse, keyboard and pad.
        if (control >= 0 && control <= 2)
        {
            PlayerPrefs.SetInt(CONTROL_TYPE_KEY, control);
        }
        else
        {
            Debug.LogError("Control Type out of range");
        }
    }

    public static void SetPaddle(int paddle)
    {
        // Accepts 0 through 8 inclusive, which is nine values.
        if(paddle >= 0 && paddle <= 8)
        {
            PlayerPrefs.SetInt(PADDLE_KEY, paddle);
        }
        else
        {
            Debug.LogError("Paddle out of range");
        }
    }

    public static int GetPaddle()
    {
        return PlayerPrefs.GetInt(PADDLE_KEY);
    }

    public static void SetBall(int ball)
    {
        if(ball >= 0 && ball <= 8)
        {
            PlayerPrefs.SetInt(BALL_KEY, ball);
        }
        else
        {
            Debug.LogError("Ball out of range");
        }
    }

    public static int GetBall()
    {
        return PlayerPrefs.GetInt(BALL_KEY);
    }

    public static void SetColorRed(float value)
    {
        // Each color part is stored on its own key, on the 0 to 1 scale of Unity's Color channels.
        if (value >= 0 && value <= 1)
            PlayerPrefs.SetFloat(COLOR_R_KEY, value);
        else
            Debug.LogError("Color out of range");
    }

    public static float GetRedSetting()
    {
        return PlayerPrefs.GetFloat(COLOR_R_KEY);
    }

    public static void SetColorGreen(float value)
    {
        if (value >= 0 && value <= 1)
            PlayerPrefs.SetFloat(COLOR_G_KEY, value);
        else
            Debug.LogError("Color out of range");
    }

    public static float GetGreenSetting()
    {
        return PlayerPrefs.GetFloat(COLOR_G_KEY);
    }

    public static void SetColorBlue(float value)
    {
        if (value >= 0 && value <= 1)
            PlayerPrefs.SetFloat(COLOR_B_KEY, value);
        else
            Debug.LogError("Color out of range");
    }

    public static float GetBlueSetting()
    {
        return PlayerPrefs.GetFloat(COLOR_B_KEY);
    }

}
