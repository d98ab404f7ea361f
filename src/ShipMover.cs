/*
 * Swings the ship along an arc between startPos and endPos and back, but only while LevelManager
 * reports level 6. The arc's center is recomputed every frame.
 */
using UnityEngine;

public class ShipMover : MonoBehaviour
{
    public Transform startPos;
    public Transform endPos;
    public float travelTime;
    public float speed;

    private bool isActive;
    private float startTime;
    private Vector3 centerPoint;
    private Vector3 startRelCenter;
    private Vector3 endRelCenter;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void CheckLevel()
    {
        GetCenter(Vector3.up);
        LevelManager level = FindObjectOfType<LevelManager>();
        // At level 6 the ship moves and below it stops; above 6, isActive keeps its last value.
        if (level.level == 6)
        {
            isActive = true;
        }
        else if(level.level < 6)
        {
            isActive = false;
        }
    }

    void Update()
    {
        CheckLevel();
        if (isActive == true)
        {
            // PingPong keeps i between 0 and travelTime / speed, and Slerp's t is i × speed, which
            // Slerp clamps to 0 to 1. startTime resets when t reaches 1, at endPos.
            float i = Mathf.PingPong(Time.time - startTime, travelTime / speed);
            transform.position = Vector3.Slerp(startRelCenter, endRelCenter, i * speed);
            transform.position += centerPoint;
            if (i >= 1 / speed)
            {
                startTime = Time.time;
            }
        }
    }

    public void GetCenter(Vector3 direction)
    {
        // The center sits one direction vector below the midpoint, so slerping between the two
        // offsets from it bends the path into an arc.
        centerPoint = (startPos.position + endPos.position) * 0.5f;
        centerPoint -= direction;
        startRelCenter = startPos.position - centerPoint;
        endRelCenter = endPos.position - centerPoint;
    }
}
