/*
 * Scrolls a texture by moving the main texture offset of a MeshRenderer's or an Image's material,
 * horizontally, vertically or both. It stops updating while the renderer is off screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scroller : MonoBehaviour
{
    public float horizontalSpeed;
    public float verticalSpeed;
    public MeshRenderer meshScroller;
    public Image imageScroller;

    public bool vertical;
    public bool horizontal;

    public bool isMeshRenderer;
    public bool isImage;

    void Start()
    {
        // isMeshRenderer takes priority: when both flags are set, only the MeshRenderer is fetched
        // and Update clears isImage.
        if(isMeshRenderer)
        {
            meshScroller = GetComponent<MeshRenderer>();
        }

        else if(isImage)
        {
            imageScroller = GetComponent<Image>();
        }
    }

    void Update()
    {
        if(horizontal && !vertical)
        {
            // The offset comes from Time.time rather than a running sum. After an off-screen pause
            // the texture therefore jumps to where it would have been had it kept scrolling.
            float offset = Time.time * horizontalSpeed;

            if (isMeshRenderer)
            {
                isImage = false;
                meshScroller.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }

            else if (isImage)
            {
                isMeshRenderer = false;
                imageScroller.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
            }
        }


        if(vertical && !horizontal)
        {
            float offset = Time.time * verticalSpeed;
            if (isMeshRenderer)
            {
                isImage = false;
                meshScroller.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
            }

            else if (isImage)
            {
                isMeshRenderer = false;
                imageScroller.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
            }
        }
        else if (vertical && horizontal)
        {
            // With both axes on, each axis uses its own speed and the texture drifts diagonally;
            // with neither on, nothing changes.
            float offsetHorizontal = Time.time * horizontalSpeed;
            float offsetVertical = Time.time * verticalSpeed;

            if (isMeshRenderer)
            {
                isImage = false;
                meshScroller.material.SetTextureOffset("_MainTex", new Vector2(offsetHorizontal, offsetVertical));
            }

            else if (isImage)
            {
                isMeshRenderer = false;
                imageScroller.material.SetTextureOffset("_MainTex", new Vector2(offsetHorizontal, offsetVertical));
            }
        }
    }

    private void OnBecameVisible()
    {
        enabled = true;
    }

    private void OnBecameInvisible()
    {
        enabled = false;
    }
}
