/*
 * Each time this object is enabled, it asks the camera shaker to shake, if a main camera and
 * shaker exist.
 */
using UnityEngine;

public class CallCameraShake : MonoBehaviour
{
    public Vector3 shake = new Vector3(0.2f, 0.2f, 0);
    public float shakeTime = 0.3f;

    void OnEnable()
    {
        if (Camera.main != null && CameraShake.Instance != null)
        {
            CameraShake.Instance.StartShake(shakeTime, shake);
        }
    }
}
