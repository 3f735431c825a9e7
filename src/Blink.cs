/*
 * Shows the image only while sin(time × BlinkInterval) is non-negative; at 7, each phase lasts
 * about 0.45 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour
{
    public Image BlinkRenderer;
    public float BlinkInterval = 7f;

    void FixedUpdate()
    {
        BlinkRenderer.enabled = Mathf.Sin(Time.time * BlinkInterval) >= 0;
    }

}
