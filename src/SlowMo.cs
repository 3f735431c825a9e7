/*
 * A pickup that, on the first player entry, slows the player through SlowDown, plays its sound and
 * pickup animation, and hides its graphics 0.4 seconds later. Reset rearms it and shows the
 * graphics again.
 */
using UnityEngine;

public class SlowMo : MonoBehaviour
{
    public GameObject Gfx;
    public float SpeedingValue = 0.5f;

    bool activated;
    float timer;

    public Animator pickupAnimator;

    void Update()
    {
        if (activated && timer < 0.4f)
        {
            timer += Time.deltaTime;

            // The timer stops at 0.4, so Gfx is hidden only once per activation.
            if (timer >= 0.4f)
            {
                Gfx.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!activated && other.gameObject.CompareTag("Player"))
        {
            activated = true;

			other.GetComponent<Player>().SlowDown(SpeedingValue, false);

			GetComponent<AudioSource>().Play();

            pickupAnimator.Play("CheckpointReached", -1, 0.0f);

         }
    }

    public void Reset()
    {
        if (activated)
        {
            activated = false;
            Gfx.SetActive(true);
            timer = 0f;
        }
    }
}
