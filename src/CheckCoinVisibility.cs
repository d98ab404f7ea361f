using UnityEngine;

public class CheckCoinVisibility : MonoBehaviour
{
    Coin coin;
    // Start is called before the first frame update
    void Start()
    {
        // Holds only the first Coin found, so any coin entering the area marks that one coin as
        // visible.
        coin = FindObjectOfType<Coin>();
    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnTriggerStay2D(Collider2D collision)
    {

        GameObject objectCollided = collision.gameObject;

        // Any object carrying a Coin counts, not only the cached one.
        if (objectCollided.GetComponent<Coin>())
        {
            coin.withinCamera = true;
        }

    }

}
