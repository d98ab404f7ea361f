/*
 * Drives the player's paddle each frame. It re-applies the selected sprite and the difficulty
 * scale, lets keys 1 to 3 switch between mouse, keyboard and pad control, then moves the paddle by
 * that control or, in autoplay, by following the ball. Control is withheld while the elevator
 * moves to the next level and while animationInProgress is set. Separate public steps handle
 * blowing up and spending a life (InitializeDestroy, DestroyPaddle), coming back (RestorePaddle,
 * BackInPlay) and the win sequence that ends by loading the win scene.
 */
using UnityEngine;

public class Paddle : MonoBehaviour
{
    public bool autoPlay;
    public bool inControl = true;
    public bool animationInProgress;
    public bool moveToCenter;

    /// <summary>
    /// The x range in world units that every movement mode clamps to; mouse movement narrows or
    /// widens it by clampOffset.
    /// </summary>
    private float minX = 1.2f;
    private float maxX = 12.2f;
    private float currentLerpTime;
    private float lerpTime = 1;

    public Sprite[] player = new Sprite[8];

    private ParticleSystem explosion;
    private AudioSource paddleExplode;

    private Ball ball;
    private LevelElevatorScript elevator;
    private GamePadManager gamePad;
    private ScoreAnimator scoreAnimator;
    private GameController game;
    private Animator paddleAnim;
    public GameObject reflection;
    public GameObject wonPaddle;
    
    /// <summary>
    /// Per-difficulty scales; only x differs, so a harder setting gives a narrower paddle.
    /// </summary>
    private Vector3 p_easy = new Vector3(0.7f, .5140102f, .5140102f);
    private Vector3 p_normal = new Vector3(0.5140102f, 0.5140102f, .5140102f);
    private Vector3 p_masochist = new Vector3(0.2f, 0.5140102f, 0.5140102f);
    /// <summary>
    /// Set by DifficultySettings, added to minX and subtracted from maxX for the mouse. The wide
    /// easy paddle stops 0.21 short of each edge, and the narrow hardest one may go 0.6 further.
    /// </summary>
    private float clampOffset;

    private void Start()
    {
        // Later frames use these references directly, so each object must exist in the scene when
        // Start runs.
        ball = FindObjectOfType<Ball>();
        elevator = FindObjectOfType<LevelElevatorScript>();
        scoreAnimator = FindObjectOfType<ScoreAnimator>();
        gamePad = FindObjectOfType<GamePadManager>();
        game = FindObjectOfType<GameController>();
        explosion = GetComponent<ParticleSystem>();
        paddleExplode = GetComponent<AudioSource>();
        paddleAnim = GetComponent<Animator>();
    }

    private void Update()
    {
        // Both run every frame, so a change to the selected paddle or difficulty in GameController
        // shows at once.
        CheckPaddleSprite();
        DifficultySettings();

        // The values 0, 1 and 2 mean mouse, keyboard and pad, the same values CheckControlType and
        // FixedUpdate branch on.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            gamePad.controlType = 0;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            gamePad.controlType = 1;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            gamePad.controlType = 2;
        }

        if (!autoPlay)
        {
            CheckControlType();
        }
        else
        {
            AutoPlay();
        }

        // While the elevator moves, control is withheld and the ball is flagged for reset. Once
        // the elevator stops, control returns unless a blow-up or rebuild has set
        // animationInProgress.
        if(elevator.movetoNextLevel)
        {
            inControl = false;
            if(!ball.resetBall)
            {
                ball.resetBall = true;
            }
        }
        else if(!elevator.movetoNextLevel && !animationInProgress)
        {
            inControl = true;
        }

        // Set by ScoreAnimator.GameWon. It eases x toward 6.75 with t = elapsed / lerpTime, so
        // after one second t is 1 and x lands on 6.75.
        if(moveToCenter == true)
        {
            float position = 6.75f;
            currentLerpTime += Time.deltaTime;
            if (currentLerpTime > lerpTime)
            {
                currentLerpTime = lerpTime;
            }

            float t = currentLerpTime / lerpTime;
            if(transform.position.y != position)
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, position, t), transform.position.y, 0f);
        }
    }

    /// <summary>
    /// Maps difficultySetting 1 to 4 to a scale and a clamp offset; 2 and 3 give the same result,
    /// and any other value leaves the last settings in place.
    /// </summary>
    void DifficultySettings()
    {
        if(game.difficultySetting == 1)
        {
            transform.localScale = p_easy;
            clampOffset = .21f;
        }
        else if(game.difficultySetting == 2)
        {
            transform.localScale = p_normal;
            clampOffset = 0;
        }
        else if (game.difficultySetting == 3)
        {
            transform.localScale = p_normal;
            clampOffset = 0;
        }
        else if (game.difficultySetting == 4)
        {
            transform.localScale = p_masochist;
            clampOffset = -.6f;
        }
    }

    void CheckPaddleSprite()
    {
        // selectedPaddle must be a valid index into player; the paddle, its reflection and the
        // won-paddle copy all show the same sprite.
        GetComponent<SpriteRenderer>().sprite = player[game.selectedPaddle];
        reflection.GetComponentInChildren<SpriteRenderer>().sprite = player[game.selectedPaddle];
        wonPaddle.GetComponentInChildren<SpriteRenderer>().sprite = player[game.selectedPaddle];
    }

    /// <summary>
    /// Keyboard and gamepad moves also run here, so they happen in both Update and FixedUpdate.
    /// The pad's velocity is cleared first, so it lasts only while the pad moves the paddle.
    /// </summary>
    private void FixedUpdate()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        if(!autoPlay)
        {
            if (gamePad.controlType == 1)
            {
                MoveWithKeyboard();
            }
            else if (gamePad.controlType == 2)
            {
                MoveWithPad();
            }
        }
    }

    private void CheckControlType()
    {
        if (gamePad.controlType == 0)
        {
            MoveWithMouse();
        }
        else if (gamePad.controlType == 1)
        {
            MoveWithKeyboard();
        }
        else if (gamePad.controlType == 2)
        {
            MoveWithPad();
        }
    }

    private void MoveWithMouse()
    {
        if (inControl)
        {
            Vector3 paddlePosition = new Vector3(0.5f, transform.position.y, 0f);

            // Maps screen x to world units 0 to 13.34. A cursor at half the screen width gives
            // 6.67, which the clamp holds to 1.2 to 12.2 on normal or 1.41 to 11.99 on easy.
            float mousePosInBlocks = Input.mousePosition.x / Screen.width * 13.34f;

            paddlePosition.x = Mathf.Clamp(mousePosInBlocks, minX + clampOffset, maxX - clampOffset);

            transform.position = paddlePosition;
        }
    }

    private void MoveWithKeyboard()
    {
        if (inControl)
        {
            // The clamp runs before the step, so a held arrow can carry the paddle one step past
            // minX or maxX until the next call pulls it back.
            float paddlePosX = Mathf.Clamp(transform.position.x, minX, maxX);

            transform.position = new Vector3(paddlePosX, transform.position.y, transform.position.z);

            float moveSpeed = 10f;
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // Left wins when both arrows are held.
                transform.position += Vector3.left * moveSpeed * Time.deltaTime;
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                transform.position += Vector3.right * moveSpeed * Time.deltaTime;
            }
        }
    }

    private void MoveWithPad()
    {
        if (inControl)
        {
            float paddlePosX = Mathf.Clamp(transform.position.x, minX, maxX);

            transform.position = new Vector3(paddlePosX, transform.position.y, transform.position.z);

            // GetAxis returns -1 to 1, so the pad moves the paddle at up to 15 units per second.
            float inputForce = Input.GetAxis("Horizontal");
            float moveSpeed = 15f;
            // Moves through the Rigidbody2D velocity rather than the transform; FixedUpdate clears
            // it when the pad or the control is gone.
            GetComponent<Rigidbody2D>().velocity = new Vector2(inputForce * moveSpeed, 0f);
        }
    }

    private void AutoPlay()
    {
        if (inControl)
        {
            Vector3 paddlePosition = new Vector3(0.5f, transform.position.y, 0f);

            // Copies the ball's x, clamped to minX and maxX without the difficulty offset.
            paddlePosition.x = Mathf.Clamp(ball.transform.position.x, minX, maxX);

            transform.position = paddlePosition;
        }
    }

    public void InitializeDestroy()
    {
        // animationInProgress keeps Update from handing control back while the blow-up plays, and
        // the zeroed velocity stops any pad push at once.
        paddleAnim.Play("p_blowup");
        inControl = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        animationInProgress = true;
    }

    public void DestroyPaddle()
    {
        explosion.Play();
        paddleExplode.Play();
        
        // With 1 life left, lives drops to 0 and RestorePaddle runs 2 s later, where it takes its
        // zero-lives branch. A loss that happens at 0 lives ends the game instead.
        if (scoreAnimator.lives > 0)
        {
                scoreAnimator.lives-=1;
                scoreAnimator.UpdateLives();
                Invoke("RestorePaddle", 2f);
        }
        else if(scoreAnimator.lives == 0)
        {
                scoreAnimator.GameEnded();
        }
    }

    public void RestorePaddle()
    {
        // lives has already been lowered by DestroyPaddle. At 0, the rebuild waits for the Hodl
        // animation and then 4 s more through HodlRestore.
        if(scoreAnimator.lives > 0)
        {
            paddleAnim.Play("p_rebuild");
        }

        if(scoreAnimator.lives == 0)
        {
            scoreAnimator.Hodl();
            Invoke("HodlRestore", 4f);
        }
    }

    private void HodlRestore()
    {
        paddleAnim.Play("p_rebuild");
    }

    public void BackInPlay()
    { 
        Debug.Log("BackInPlay invoked");
        inControl = true;
        ball.hasStarted = false;
        animationInProgress = false;
    }

    public void PaddleEnding()
    {
        // Control stays off for the win animation; TriggerEndText then shows the win text and
        // EndGame loads the win scene 3.3 s later.
        paddleAnim.Play("p_won");
        inControl = false;
    }

    public void TriggerEndText()
    {
        scoreAnimator.eventAnim.Play("game_won_appears");
        Invoke("EndGame", 3.3f);
    }

    public void EndGame()
    {
        LevelManager manager = FindObjectOfType<LevelManager>();
        manager.Loadlevel("03b Win");
    }
}
