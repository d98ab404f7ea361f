using UnityEngine;

public class CheckCoinVisibility : MonoBehaviour
{
    Coin coin;
    // Start is called before the first frame update
    void Start()
    {
        coin = FindObjectOfType<Coin>();
    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnTriggerStay2D(Collider2D collision)
    {

        GameObject objectCollided = collision.gameObject;

        // The coin inside the area is the one marked visible.
        if (objectCollided.GetComponent<Coin>())
        {
            objectCollided.GetComponent<Coin>().withinCamera = true;
        }

    }

}
