/*
 * Drives the ball: it rides on the paddle at a fixed offset until launch input from the active
 * control type starts it, then each hit while started plays a pitched sound and adds a small
 * random nudge. Every frame it also reapplies the chosen sprite, trail colour, power-up particles
 * and difficulty scale, and it switches hashPower off five seconds after it was turned on. While
 * resetBall is set, the ball glides back to returntarget until it reaches it or touches the
 * paddle, and either way it is held on the paddle again.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Texture defaultTrail;
    public Texture tintableTrail;

    /// <summary>
    /// Indexed by game.selectedBall every frame, so it needs an entry for every value that field
    /// can take.
    /// </summary>
    public Sprite[] balls = new Sprite[8];

    private Paddle paddle;
    private GamePadManager gamePad;
    private GameController game;
    /// <summary>
    /// Offset from paddle to ball, taken once in Start from the scene layout; the ball is held at
    /// paddle position plus this offset until launch.
    /// </summary>
    private Vector3 paddleToBallVector;
    public bool hasStarted;
    public bool resetBall;
    public GameObject returntarget;
    /// <summary>
    /// Seconds hashPower stays on once set; hashtimer only counts while it is on, as it is zeroed
    /// every frame it is off.
    /// </summary>
    private float hashTime = 5.0f;
    public bool hashPower;
    private float hashtimer;

    /// <summary>
    /// Lerp fraction used per frame in ResetBall: 0.1 moves the ball a tenth of the remaining gap
    /// each frame.
    /// </summary>
    public float time;

    public float vectorX;
    public float vectorY;



    private AudioSource ballAudio;
    private float defaultPitch;
    public float pitchOffset;

    /// <summary>
    /// Scales chosen by DifficultySettings; settings 2 and 3 both use b_normal.
    /// </summary>
    private Vector3 b_easy = new Vector3(0.8f, 0.8f, 1);
    private Vector3 b_normal = new Vector3(0.8f, 0.8f, 1);
    private Vector3 b_masochist = new Vector3(0.45f, 0.45f, 1);


    private void Start()
    {


        paddle = FindObjectOfType<Paddle>();
        gamePad = FindObjectOfType<GamePadManager>();
        game = FindObjectOfType<GameController>();
        ballAudio = GetComponent<AudioSource>();
        defaultPitch = ballAudio.pitch;

        paddleToBallVector = this.transform.position - paddle.transform.position;
    }

    private void Update()
    {
        // The refreshes and CheckLaunch run first, so a launch this frame sets hasStarted before
        // the paddle lock below is checked.
        CheckBallSprites();
        CheckColorSetting();
        CheckPowerUp();
        DifficultySettings();
        CheckLaunch();

        vectorX = transform.position.x + paddleToBallVector.x;
        vectorY = transform.position.y + paddleToBallVector.y;

        if (!hasStarted)
        { //lock the ball to the paddle
            // Overwrites the physics position every frame, so the launch velocity only moves the
            // ball once hasStarted skips this.
            this.transform.position = paddle.transform.position + paddleToBallVector;
        }

        // Example: hashPower set at t=0 gives hashtimer 5.02 about 5 s later, the flag drops, and
        // the next check zeroes the timer.
        hashtimer += Time.deltaTime;
        if (hashtimer > hashTime)
        {
            hashPower = false;
        }

        if (hashPower == false)
        {
            hashtimer = 0;
        }

        // Runs every frame until ResetBall arrives or a paddle hit clears the flag.
        if (resetBall == true)
        {
            ResetBall();
        }


    }

    private void CheckColorSetting()
    {
        // Both lookups happen every frame; _TintColor is only set in colour-change mode, where the
        // tintable texture is used.
        UnlockablesScript unlockables = FindObjectOfType<UnlockablesScript>();
        TrailRenderer renderer = GetComponentInChildren<TrailRenderer>();

        if (unlockables.colorChangeMode == true)
        {
            renderer.startColor = game.selectedColor;
            renderer.material.SetTexture("_MainTex", tintableTrail);
            renderer.material.SetColor("_TintColor", game.selectedColor);
        }
        else if (unlockables.colorChangeMode == false)
        {
            renderer.startColor = game.defaultColor;
            renderer.material.SetTexture("_MainTex", defaultTrail);
        }
    }

    private void CheckPowerUp()
    {
        if (hashPower == true)
        {
            // Play and Stop are called every frame to match hashPower.
            gameObject.GetComponent<ParticleSystem>().Play();
        }
        else
        {
            gameObject.GetComponent<ParticleSystem>().Stop();
        }
    }

    private void CheckBallSprites()
    {

        gameObject.GetComponent<SpriteRenderer>().sprite = balls[game.selectedBall];

    }

    /// <summary>
    /// Launch input is read from the active control type only: 0 mouse, 1 keyboard, 2 gamepad.
    /// It is read each frame, as a press lasts one frame.
    /// </summary>
    private void CheckLaunch()
    {
        //launch the ball
        if (gamePad.controlType == 0)
        {
            if (Input.GetMouseButtonDown(0) && paddle.inControl == true)

            {
                Debug.Log("Mouse Button Clicked, launch ball");
                hasStarted = true;
                // Each control type launches with the same velocity, 2 across and 10 up.
                GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 10f);
            }
        }
        if (gamePad.controlType == 1)
        {
            if (Input.GetKeyDown(KeyCode.Space) && paddle.inControl == true)
            {
                Debug.Log("Space Button pressed, launch ball");
                hasStarted = true;
                GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 10f);
            }
        }
        if (gamePad.controlType == 2)
        {
            if (Input.GetButtonDown("Fire1") && paddle.inControl == true)
            {
                Debug.Log("GamePad Button pressed, launch ball");
                hasStarted = true;
                GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 10f);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Each component is random in 0 to 0.2, so every hit while started pushes the velocity
        // slightly up and to the right.
        Vector2 thwack = new Vector2(Random.Range(0f, 0.2f), Random.Range(0f, 0.2f));
        GameObject objectCollided = coll.gameObject; // this line checks the name of the boundary that the ball collides with when no coins are in play.
        if (hasStarted == true)
        {
            // The struck object's name picks the pitch relative to the Start value: left -0.1, top
            // +0.2, right +0.1, anything else unchanged.
            if (objectCollided.name == "Left Barrier")
            {
                ballAudio.pitch = defaultPitch - 0.1f;
                ballAudio.Play();
                GetComponent<Rigidbody2D>().velocity += thwack;
            }
            else if (objectCollided.name == "Top Barrier")
            {
                ballAudio.pitch = defaultPitch + 0.2f;
                ballAudio.Play();
                GetComponent<Rigidbody2D>().velocity += thwack;
            }
            else if (objectCollided.name == "Right Barrier")
            {
                ballAudio.pitch = defaultPitch + 0.1f;
                ballAudio.Play();
                GetComponent<Rigidbody2D>().velocity += thwack;
            }
            else
            {
                ballAudio.pitch = defaultPitch;
                ballAudio.Play();
                GetComponent<Rigidbody2D>().velocity += thwack;
            }
        }

        // During a reset, touching the paddle ends it at once, putting the ball back under the
        // Update lock.
        if (resetBall == true && objectCollided.name == "paddle")
        {
            hasStarted = false;
            resetBall = false;

        }


    }


    private void ResetBall()
    {
        // Each frame covers fraction time of the remaining gap on x and y with z set to 0; with
        // time 0.5 from x 4 to 0 it goes 2, 1, 0.5 and so on, and Unity's Vector3 equality
        // tolerates a tiny difference, so the gap eventually counts as arrived.
        if (transform.position != returntarget.transform.position)
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, returntarget.transform.position.x, time), Mathf.Lerp(transform.position.y, returntarget.transform.position.y, time), 0);

        }
        else if (transform.position == returntarget.transform.position)
        {

            resetBall = false;
            hasStarted = false;
        }
    }

    private void DifficultySettings() // Updates Ball size depending on which difficulty is selected in the option menu.
    {
        // Exact float compares against 1 to 4; any other value leaves the current scale in place.
        if (game.difficultySetting == 1.0f)
        {
            transform.localScale = b_easy;
        }
        else if (game.difficultySetting == 2.0f)
        {
            transform.localScale = b_normal;
        }
        else if (game.difficultySetting == 3.0f)
        {
            transform.localScale = b_normal;
        }
        else if (game.difficultySetting == 4.0f)
        {
            transform.localScale = b_masochist;
        }
    }
}
