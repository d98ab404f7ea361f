/*
 * When a collider carrying a Ball enters this object's trigger, it calls InitializeDestroy on the
 * Paddle found at start. Any other object is ignored.
 */
using UnityEngine;

public class LoseCollider : MonoBehaviour {

    Paddle paddle;

    void Start () {
        paddle = FindObjectOfType<Paddle>();
    }
	
    void OnTriggerEnter2D(Collider2D trigger)
    { 
        Ball ball = trigger.gameObject.GetComponent<Ball>();

        if (ball)
        {
            paddle.InitializeDestroy();      
            
        }        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
