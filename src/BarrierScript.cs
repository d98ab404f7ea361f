using UnityEngine;

public class BarrierScript : MonoBehaviour
{
    // Used to toggle if the bottom barrier is activated or not.
    public bool barrierActive;

    // Update is called once per frame
    void Update()
    {
        // Once the object is set inactive Update stops running, so this check cannot turn it back
        // on by itself.
        CheckBarrier(); // Constantly checks to see if the barrier needs to be active or not
    }

    private void CheckBarrier()
    {
        GameController game = FindObjectOfType<GameController>();
        GetComponent<MeshRenderer>().material.color = game.selectedColor; // Sets the barrier to the selected color

        if (barrierActive == true)
        {
            gameObject.SetActive(true);
        }
        else if (barrierActive == false)
        {
            gameObject.SetActive(false);
        }
    }
}
