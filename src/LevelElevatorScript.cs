/*
 * Lifts this object straight up one 10-unit floor at a time. Update holds x and z at their
 * starting values and sets y to currentPosition each frame. LoadNextFloor raises the target by 10
 * and starts a climb at 2 units per second with the gears' brake released. The brake is engaged
 * again once the height reaches the target.
 */
using UnityEngine;

public class LevelElevatorScript : MonoBehaviour {

    public float defaultValueY =10f;
    public LevelManager levelManager;
    GearsScript gears;

    public float maxValueY;
    public float currentPosition;
    float xConstraint;
    float zConstraint;
    public bool movetoNextLevel;
    public bool inProgress;

    // Use this for initialization
    void Start () {
        levelManager = FindObjectOfType<LevelManager>();
        gears = FindObjectOfType<GearsScript>();       

        // The target starts at defaultValueY, so with the default of 10 the first LoadNextFloor
        // aims for 20.
        maxValueY = defaultValueY;
        movetoNextLevel = false;
        currentPosition = transform.position.y;
        xConstraint = transform.position.x;
        zConstraint = transform.position.z;

	}
	
	// Update is called once per frame
	void Update () {

        transform.position = new Vector3(xConstraint, currentPosition, zConstraint);

        if (movetoNextLevel)
        {
            
           
            if (transform.position.y < maxValueY)
            {
                gears.ReleaseBrake();
                inProgress = true;
                // The step is added after the height check, so the last frame of a climb can carry
                // the height past maxValueY by up to one frame's step.
                currentPosition += 2f * Time.deltaTime;
            }
            else if (transform.position.y >= maxValueY) {
                gears.EngageBrake();
                inProgress = false;
                movetoNextLevel = false;

            }            
        }
    }
    public void updateMaxY() {
        maxValueY += 10f;
    }
    public void LoadNextFloor()
    {
        movetoNextLevel = true;
        updateMaxY();  
   
    }
   

}
