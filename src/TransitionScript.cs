/*
 * Fades a black Image clear when a scene starts and back to black when the scene should end, then
 * loads another scene. The fade-in runs for fadeInTime seconds after load. The fade-out starts
 * after fadeOutTime seconds when AutoFade is set, or as soon as triggerTransition is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionScript : MonoBehaviour
{
    public float fadeInTime;
    public float fadeOutTime;
    public bool AutoFade;
    public int transitionType;
    public bool transitionOut;
    public bool transitionIn;
    public bool triggerTransition;
    private Color currentColor = Color.black;
    private Image transPanel;
    private LevelManager levelManager;

    public string targetLevel;

	void Start ()
    {
        transPanel = GetComponent<Image>();
        levelManager = FindObjectOfType<LevelManager>();
	}
	
	void Update ()
    {
		// The fade-in holds during the first fadeInTime seconds unless triggerTransition overrides
		// it below.
		if(Time.timeSinceLevelLoad < fadeInTime)
        {
            transitionIn = true;
            transitionOut = false;
        }

        else if(AutoFade && (Time.timeSinceLevelLoad > fadeOutTime))
        {
            transitionOut = true;
            transitionIn = false;
        }

        if(triggerTransition == true)
        {
            transitionOut = true;
            transitionIn = false;
        }

        if(transitionIn)
        {
            // Alpha changes by deltaTime / fadeInTime each frame, so the full change takes
            // fadeInTime seconds: at 0.5 s and 60 fps, that is about 0.033 per frame.
            float fadeinLerp = Time.deltaTime / fadeInTime;
            // Alpha is held to 0..1, so that a later fade-out starts from a clear panel.
            currentColor.a = Mathf.Clamp(currentColor.a - fadeinLerp, 0f, 1f);

            transPanel.color = currentColor;
        }

        else if(transitionOut)
        {
            float fadeoutLerp = Time.deltaTime / fadeOutTime;
            currentColor.a = Mathf.Clamp(currentColor.a + fadeoutLerp, 0f, 1f);

            transPanel.color = currentColor;
        }

        else
        {
            // With neither direction active the panel deactivates itself, which also stops this
            // Update.
            gameObject.SetActive(false);
        }

        if(transitionOut == true && currentColor.a >= 1)
        {
            Debug.Log("Transition out has completed and alpha is 1");
            Invoke("MoveAlong", 3f);
        }
	}

    public void MoveAlong()
    {
        // An empty targetLevel calls LoadNextLevel; any other value loads the scene with that
        // name.
        if (targetLevel == string.Empty)
        {
            levelManager.LoadNextLevel();
        }
        else
        {
            levelManager.Loadlevel(targetLevel);
        }
    }
}
