/*
 * Sets two renderers' texture offsets each frame to offset times each layer's speed, so with the
 * default speeds an offset of 10 gives 0.2 for the background and 0.6 for the foreground.
 */
using UnityEngine;

public class ParallaxScroll : MonoBehaviour
{
    public Renderer background;
    public Renderer foreground;
    public float offset;


    public float backgroundSpeed = 0.02f;
    public float foregroundSpeed = 0.06f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float backSpeed = offset * backgroundSpeed;
        float forSpeed = offset * foregroundSpeed;


        background.material.mainTextureOffset = new Vector2(backSpeed, 0);
        foreground.material.mainTextureOffset = new Vector2(forSpeed, 0);
    }
}
