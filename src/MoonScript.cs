/*
 * Finds the scene's Paddle and starts its ending through PaddleEnding.
 */
using UnityEngine;

public class MoonScript : MonoBehaviour
{
    public void TriggerPaddleAnimation()
    {
        Paddle paddle = FindObjectOfType<Paddle>();
        paddle.PaddleEnding();
    }
}
