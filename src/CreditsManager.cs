using UnityEngine;
using UnityEngine.UI;

public class CreditsManager : MonoBehaviour
{
    public Text credits;

    private Vector3 creditBox;

    public float speed;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Each frame moves the text one step above its own position.
        creditBox = new Vector3(credits.transform.position.x, credits.transform.position.y + speed * Time.deltaTime, 0.0f);
        credits.transform.position = creditBox;
    }


}
