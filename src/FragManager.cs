/*
 * Shows a coin's damage sprites and breaks it apart: Coin calls LoadSprites with its hit count to
 * swap the sprite, and SpawnFragments on the breaking hit to play the break sound and throw two
 * fragment copies sideways.
 */
using UnityEngine;

public class FragManager : MonoBehaviour
{
    public Sprite[] hitSprites;
    private SpriteRenderer _spriteRenderer;
    private GameObject debrisParent;
    public GameObject rightFragment;
    public GameObject leftFragment;
    public AudioClip breaking;
    public int currentFrame;

    // Use this for initialization
    void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();

        // Reuses a scene-wide Debris object by name or creates one.
        debrisParent = GameObject.Find("Debris");

        if (!debrisParent)
        {
            debrisParent = new GameObject("Debris");
        }

        // Start shows the undamaged sprite at index 0.
        LoadSprites(0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    private void CheckStatus()
    {

    }

    private void PlayAnimation()
    {

    }

    public void LoadSprites(int index) // Shows the sprite matching the number of hits taken.
    {
        currentFrame = index;
        Debug.Log(index);

        // Index 0 is assigned without a check; for other indices an empty slot logs an error and
        // leaves the current sprite.
        if (index == 0)
        {
            _spriteRenderer.sprite = hitSprites[0];
        }
        else if (hitSprites[index])
        {
            _spriteRenderer.sprite = hitSprites[index];
        }
        else
        {
            Debug.LogError("Coin sprite missing");
        }
    }

    public void SpawnFragments(string whichCoin)
    {
        AudioSource.PlayClipAtPoint(breaking, transform.position);
        GameObject left = Instantiate(leftFragment, gameObject.transform.position, Quaternion.identity);
        GameObject right = Instantiate(rightFragment, gameObject.transform.position, Quaternion.identity);
        // Fragments leave at 0.6 units per second, left and right.
        left.GetComponent<Rigidbody2D>().velocity = new Vector2(-0.6f, 0f);
        right.GetComponent<Rigidbody2D>().velocity = new Vector2(0.6f, 0f);
    }
}
