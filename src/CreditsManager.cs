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
        // Each frame moves the text one step above this object's position, not its own, so the
        // offset does not accumulate unless this object moves.
        creditBox = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, 0.0f);
        credits.transform.position = creditBox;
    }


}
