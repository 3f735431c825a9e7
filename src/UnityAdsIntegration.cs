using UnityEngine;

/// <summary>
/// Starts the ads service and tells whether an ad can be shown.
/// </summary>
public class UnityAdsIntegration : MonoBehaviour
{
    public static UnityAdsIntegration Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AdsService.Initialize();
    }

    public bool IsAdReadyAndInitialized()
    {
        return AdsService.Initialized && AdsService.AdReady;
    }
}
