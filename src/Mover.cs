/*
 * Moves or spins this object according to type, chosen in the inspector. Type 0 falls with random
 * sideways drift and spin, type 1 falls straight at 8 units per second, type 2 spins only while
 * the level elevator is moving, and type 3 moves at the speeds set in the inspector.
 */
using UnityEngine;

public class Mover : MonoBehaviour {


    LevelElevatorScript elevator;
    public float speedX;
    public float speedY;
    public float rotateX;
    public float rotateZ;

    public int type;

    void Start () {
        elevator = FindObjectOfType<LevelElevatorScript>();

        if (type == 0)        {
            speedX = Random.Range(-2f,2f);
            speedY = Random.Range(-3f,-8f);
            rotateX = Random.Range(-60f,60f);
        }
        else if (type == 1) {
            speedX = 0f;
            speedY = -8f;
        }
        else if (type == 2) {
            rotateX = 300f;
        }
        else if (type == 3) {

        } 
    }
	
	// Update is called once per frame
	void Update () {

        if (type == 0)
        {
            // Velocity is reset to the chosen speeds every frame, which overrides whatever physics
            // changed since the last frame.
            GetComponent<Rigidbody2D>().velocity = new Vector2(speedX, speedY);

            transform.Rotate(Vector3.forward * rotateX * Time.deltaTime);
        }
        else if(type == 1)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(speedX, speedY);

            // Start never sets rotateZ, so type 1 spins only at the inspector value, and not at
            // all when that value is zero.
            transform.Rotate(Vector3.down * rotateZ * Time.deltaTime);
        }
        else if (type == 2)
        {
            if (elevator.movetoNextLevel)
            {
                transform.Rotate(Vector3.forward * rotateX * Time.deltaTime);
                
            }
        }
        else if (type == 3)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(speedX, speedY);
        }
    }
}
