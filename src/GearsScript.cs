using UnityEngine;

public class GearsScript : MonoBehaviour
{
    private LevelElevatorScript elevator;
    private ParticleSystem sparks;
    private Animator gearBox;

    // Start is called before the first frame update
    void Start()
    {
        elevator = FindObjectOfType<LevelElevatorScript>();
        sparks = GetComponentInChildren<ParticleSystem>();
        gearBox = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starts the "release" animation state and the sparks; EngageBrake reverses both.
    /// </summary>
    public void ReleaseBrake()
    {
        gearBox.Play("release");
        sparks.Play();
    }
    public void EngageBrake()
    {
        gearBox.Play("brake");
        sparks.Stop();
    }


}
