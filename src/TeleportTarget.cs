/*
 * Hides its graphics 0.3 seconds after the player first enters its trigger. Later entries are
 * ignored until Reset rearms it, shows Gfx again and clears the timer.
 */
using UnityEngine;

public class TeleportTarget : MonoBehaviour
{
    public GameObject Gfx;

    bool activated;
    float timer;

    void Update()
    {
        if (activated && timer < 0.3f)
        {
            timer += Time.deltaTime;

            if (timer >= 0.3f)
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
