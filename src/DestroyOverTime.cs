using UnityEngine;

public class DestroyOverTime : MonoBehaviour
{
    public float delay;
    // Use this for initialization
    void Start()
    {
        // The object removes itself delay seconds after it starts.
        Destroy(gameObject, delay);
    }

    // Update is called once per frame
    void Update()
    {

    }


}
