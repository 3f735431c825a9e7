using UnityEngine;

/// <summary>
/// Loads the player's progress at start and saves it on the device and, while cloud save is on and the
/// player is signed in, to the saved games.
/// </summary>
public class GPSSaveGame : MonoBehaviour
{
    public const string SAVE_NAME = "SaveGame";

    public static GPSSaveGame Instance;

    private bool cloudOn;

    void Awake()
    {
        Instance = this;
        SaveGame.Instance = GameDataController.Exists(SAVE_NAME) ? GameDataController.Load<SaveGame>(SAVE_NAME) : new SaveGame();
        // Cloud save is on until the pause screen turns it off.
        cloudOn = !GameDataController.Exists("ICloudOn") || GameDataController.Load<bool>("ICloudOn");
    }

    public void SaveNow()
    {
        GameDataController.Save<SaveGame>(SaveGame.Instance, SAVE_NAME);

        if (cloudOn && GameCenter.Instance != null && GameCenter.Instance.LoggedIn)
        {
            SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.SaveSnapshot(JsonUtility.ToJson(SaveGame.Instance));
        }
    }

    public void SetICloud(bool on)
    {
        cloudOn = on;
    }
}
