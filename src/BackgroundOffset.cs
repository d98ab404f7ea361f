/*
 * Keeps the object at its starting x and z and, while the elevator's movetoNextLevel flag is set,
 * lowers its y by offsetAmount units per second.
 */
using UnityEngine;

public class BackgroundOffset : MonoBehaviour
{
    public float offsetAmount;
    private float xConstraint;
    private float currentPosition;
    private float zConstraint;

    private LevelElevatorScript elevator;

    private void Start()
    {
        elevator = FindObjectOfType<LevelElevatorScript>();

        currentPosition = this.transform.position.y;
        xConstraint = this.transform.position.x;
        zConstraint = this.transform.position.z;
    }

    private void Update()
    {
        // Position is written before the step below, so each frame shows the y worked out the
        // frame before, and x and z are reset every frame.
        this.transform.position = new Vector3(xConstraint, currentPosition, zConstraint);
        if (elevator.movetoNextLevel)
        {
            currentPosition -= offsetAmount * Time.deltaTime;
        }
    }
}
