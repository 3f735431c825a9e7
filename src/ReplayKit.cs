using UnityEngine;

/// <summary>
/// Screen recording, where the device offers it.
/// </summary>
public class ReplayKit : MonoBehaviour
{
    public static ReplayKit Instance;

    public bool IsAvailable
    {
        get { return ScreenRecorder.Available; }
    }

    void Awake()
    {
        Instance = this;
    }
}
