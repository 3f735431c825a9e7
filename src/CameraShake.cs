/*
 * Moves its object by a random offset within plus or minus amount on each axis every frame until
 * the time runs out, then puts it back at rest.
 */
using UnityEngine;

/// <summary>
/// Shakes the camera around its rest position for a while.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance;

    private Vector3 restPosition;
    private Vector3 amount;
    private float timeLeft;

    void Awake()
    {
        Instance = this;
    }

    public void StartShake(float time, Vector3 shakeAmount)
    {
        // Rest is captured only when no shake is running, so a new StartShake during a shake keeps
        // the true rest position, not a shaken one.
        if (timeLeft <= 0)
            restPosition = transform.localPosition;
        timeLeft = time;
        amount = shakeAmount;
    }

    void Update()
    {
        if (timeLeft <= 0)
            return;

        timeLeft -= Time.deltaTime;
        transform.localPosition = timeLeft <= 0 ? restPosition : restPosition + new Vector3(
            Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
    }
}
