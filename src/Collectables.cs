/*
 * Pickup dropped into play: when the paddle enters its trigger, a currency pickup adds its money
 * and score, and one with itemType 1 adds score and turns on the ball's hashPower, then the object
 * is destroyed.
 */
using UnityEngine;

public class Collectables : MonoBehaviour
{
    public int scoreValue;
    public int moneyValue;
    public int itemType;
    public bool isCurrency;
    /// <summary>
    /// Set before Destroy so a second trigger in the same frame, or the itemType check after a
    /// currency pickup, cannot collect it again.
    /// </summary>
    private bool collected;

    private GameObject spawnedParent;
    private ScoreAnimator scoreAnimator;

    // Start is called before the first frame update
    void Start()
    {
        scoreAnimator = FindObjectOfType<ScoreAnimator>();

        // Finds the scene-wide _Collectables object by name, creating it if none exists yet.
        spawnedParent = GameObject.Find("_Collectables");

        if (!spawnedParent)
        {
            spawnedParent = new GameObject("_Collectables");
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coll) // When the paddle touches the item, collect it.
    {
        Paddle paddle = coll.gameObject.GetComponent<Paddle>();

        if (paddle && isCurrency && !collected)
        {
            Debug.Log("Collected " + this.name);
            scoreAnimator.AddMoney(moneyValue);
            scoreAnimator.AddScore(scoreValue);
            collected = true;
            Destroy(gameObject);
        }

        if (itemType == 1 && (paddle && !collected))
        {
            Ball ball = FindObjectOfType<Ball>();
            Debug.Log("Collected " + this.name);
            scoreAnimator.AddScore(scoreValue);
            collected = true;
            ball.hashPower = true;
            Destroy(gameObject);
        }

    }
}
