using UnityEngine;

public class Coin : MonoBehaviour
{
    // Handling Hits
    public int maxHits = 0; // for the various coins that require * x hits to destroy
    public int timesHit = 0;
    public int scoreValue; // score added when the coin is destroyed
    public int ofLevel;
    public int currentLevel;
    private Ball ball;
    private LevelManager levelManager;
    /// <summary>
    /// Static, so all coins share one counter; each coin's Start resets it to the first level's
    /// count.
    /// </summary>
    public static int coinCount;
    public int itemChance;
    public int rareItemChance;

    public GameObject Dust;
    public Color dustColor;
    public GameObject bronze_Coin;
    public GameObject silver_Coin;
    public GameObject gold_Coin;
    public GameObject blue_Coin;
    public GameObject gpu_Power;


    // Sprite and Debris Handling
    public string coinObj; // name of the coin, passed to the frag manager when spawning debris
    private FragManager fragManager; // Handles the sprites
    private ScoreAnimator scoreAnimator; // updates the score
    public bool isUnbreakable; // Sets if a coin can be broken or not

    public bool withinCamera; // Used for determining if a coin is visible, for the sparkly trail
    public AudioClip crack;
    public AudioClip dullCrack;
    private LevelElevatorScript elevator;

    // Use this for initialization
    void Start()
    {
        ball = FindObjectOfType<Ball>();
        levelManager = FindObjectOfType<LevelManager>();
        fragManager = GetComponentInChildren<FragManager>();
        scoreAnimator = FindObjectOfType<ScoreAnimator>();
        elevator = FindObjectOfType<LevelElevatorScript>();

        coinObj = this.name; // This coin's name for sprite management / how the frag manager pulls sprites
        currentLevel = levelManager.level; // This level's  name 
        coinCount = levelManager.countPerLevel[0]; // how many coins are in this level for level management
        // Hits restart at zero so that the hit sprite and the hit count begin in step.
        timesHit = 0; // Set Hits so that the last coin in the array can be broken successfully

        if (isUnbreakable == false)
        {
            Debug.Log("Coin count is: " + coinCount);
        }


    }

    // Update is called once per frame
    void Update()
    {
        currentLevel = levelManager.level;
        // Both rolls are redrawn every frame, so the drop is decided by the values from the frame
        // the coin breaks.
        itemChance = Random.Range(0, 10);
        rareItemChance = Random.Range(0, 20);

        if (ball.hashPower == true)
        {
            // With pass-through power every coin becomes a trigger, so the ball passes through
            // instead of bouncing and hits come through OnTriggerEnter2D.
            GetComponent<CircleCollider2D>().isTrigger = true;
        }
        else if (ball.hashPower == false)
        {
            GetComponent<CircleCollider2D>().isTrigger = false;
        }

    }

    void OnCollisionEnter2D(Collision2D coll) // When the ball hits the coin in any way, handle it.
    {
        if (isUnbreakable == false)
        {
            AudioSource.PlayClipAtPoint(crack, transform.position);
            HandleHits();
        }

        else if (isUnbreakable == true)
        {
            AudioSource.PlayClipAtPoint(dullCrack, transform.position);
        }
    }


    void OnTriggerEnter2D(Collider2D coll) // When the ball hits the coin in any way, handle it.
    {

        GameObject objectCollided = coll.gameObject;

        // Trigger hits count only from the object named "ball", whereas collision hits count any
        // colliding object.
        if (isUnbreakable == false && objectCollided.name == "ball")
        {
            AudioSource.PlayClipAtPoint(crack, transform.position);
            HandleHits();
        }
        else if (isUnbreakable == true && objectCollided.name == "ball")
        {
            AudioSource.PlayClipAtPoint(dullCrack, transform.position);
        }

        if (Input.GetKeyDown(KeyCode.P) && !isUnbreakable)
        {
            HandleHits();
        }
    }


    private void HandleHits() // Frag Coin handling
    {
        if (ball)
        {
            timesHit++; // This counts how many times the coin collides with the ball
        }

        // A coin with maxHits of 0 or 1 breaks on its first hit.
        if (timesHit >= maxHits) // if the coin has enough hits to break it:
        {   // Destroy the coin
            coinCount--;
            Debug.Log("Coin count is: " + coinCount);
            levelManager.CoinDestroyed(); // turn the coin off for all instances in which a coin is destroyed
            fragManager.SpawnFragments(coinObj);
            Instantiate(Dust, transform.position, Quaternion.identity);
            scoreAnimator.AddScore(scoreValue); // add to the current score when the coin is destroyed
            SpawnItem();
            Destroy(gameObject);
        }
        else
        {
            // After n hits the sprite at index n is shown (index 0 is the undamaged sprite), so
            // hitSprites needs maxHits entries.
            fragManager.LoadSprites(timesHit); // load the array where we last left off in hits.
        }
    }

    private void SpawnItem()
    {
        // itemChance is 0-9, so each of bronze, silver and gold drops one time in ten.
        if (itemChance == 4)
        {
            Instantiate(bronze_Coin, transform.position, Quaternion.identity);
        }
        else if (itemChance == 6)
        {
            Instantiate(silver_Coin, transform.position, Quaternion.identity);
        }
        else if (itemChance == 8)
        {
            Instantiate(gold_Coin, transform.position, Quaternion.identity);
        }
        // rareItemChance is 0-19, so the blue coin and the power-up each drop one time in twenty,
        // independent of the common roll.
        if (rareItemChance == 10)
        {
            Instantiate(blue_Coin, transform.position, Quaternion.identity);
        }
        else if (rareItemChance == 15)
        {
            Instantiate(gpu_Power, transform.position, Quaternion.identity);
        }
    }

    public void SetCount() // Method to tell manager how many coins are in each level.
    {

        // countPerLevel is read at level-1, so levels 1-8 map to indices 0-7.
        if (levelManager.level <= 8) // Because this index count is 0 - 8. // this counts how many coins are in each level to be able to complete it via levelManager
        {
            coinCount = levelManager.countPerLevel[levelManager.level - 1];
            Debug.Log("Current Level: " + levelManager.level + " - Index loaded: " + System.Array.IndexOf(levelManager.countPerLevel, currentLevel) + " - " + levelManager.countPerLevel[currentLevel]);
            ball.resetBall = true;
            // The next floor loads three seconds later, giving the ball time to return to the
            // paddle.
            elevator.Invoke("LoadNextFloor", 3f);
        }

        else if (levelManager.level == 9)
        {
            ball.resetBall = true;
            scoreAnimator.Invoke("GameWon", 2f);
            if (isUnbreakable)
            {
                GetComponent<Animator>().Play("Coin_Scale");
            }
        }
    }

    public void RemoveCoin()
    {
        if (isUnbreakable)
        {
            gameObject.SetActive(false);
        }
    }


    private void SimulateWin()
    {
        levelManager.LoadNextLevel();
    }

}
