using UnityEngine;

/// <summary>
/// Turns its object steadily around the up axis while enabled.
/// </summary>
public class ContinuosRotation : MonoBehaviour
{
    public float DegreesPerSecond = 90f;

    void Update()
    {
        transform.localRotation = transform.localRotation * Quaternion.Euler(0, DegreesPerSecond * Time.deltaTime, 0);
    }
}
