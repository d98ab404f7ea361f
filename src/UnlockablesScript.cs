/*
 * Keeps one instance alive across scene loads and destroys any duplicate. It holds the unlock
 * flags; Start sets flags 0 and 8 to true and copies flag 16 into colorChangeMode.
 */
using UnityEngine;

public class UnlockablesScript : MonoBehaviour
{
    public static UnlockablesScript unlockables;

    public bool[] unlocks = new bool[18];

    public bool colorChangeMode;

    private void Awake()
    {
        if(unlockables == null)
        {
            DontDestroyOnLoad(gameObject);
            unlockables = this;
        }
        else if(unlockables != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        unlocks[0] = true;
        unlocks[8] = true;
        colorChangeMode = unlocks[16];
    }

    private void Update()
    {

    }
}
