/*
 * Pause menu settings. Start shows the saved music, effects and cloud save flags, treating a
 * missing key as on, and only then lets the toggle handlers act. Each handler reads the stored
 * flag, applies its opposite, updates the image or tick and text, and saves the flipped value. The
 * cloud controls are used only when ICloudTick is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : MonoBehaviour
{


    public Image MusicImage;
    public Image EffectsImage;

    public Text MusicText;
    public Text EffectsText;

    public GameObject ICloudTick;
    public Text ICloudText;
    public Text CloudHeaderText;

    public Color OnColor;
    public Color OffColor;

    public GameObject ReplayKitButton;
    public GameObject GoogleSavedGamesButton;

    /// <summary>
    /// False until Start finishes, so toggle handlers called earlier change nothing.
    /// </summary>
    bool MakeChanges;

    void Start()
    {
        if (ReplayKitButton != null)
        {
            ReplayKitButton.SetActive(ReplayKit.Instance.IsAvailable);
        }

        if (GoogleSavedGamesButton != null)
        {
            GoogleSavedGamesButton.SetActive(true);
        }


        bool value = GameDataController.Exists("EffectsOn") ? GameDataController.Load<bool>("EffectsOn") : true;
        EffectsImage.color = value ? OnColor : OffColor;
        EffectsText.text = value ? "ON" : "OFF";

        value = GameDataController.Exists("MusicOn") ? GameDataController.Load<bool>("MusicOn") : true;
        MusicImage.color = value ? OnColor : OffColor;
        MusicText.text = value ? "ON" : "OFF";

        if (ICloudTick != null)
        {
            // ICloudText and CloudHeaderText are set together with the tick.
            value = GameDataController.Exists("ICloudOn") ? GameDataController.Load<bool>("ICloudOn") : true;
            ICloudTick.SetActive(value);

            ICloudText.text = value ? "ON" : "OFF";
            CloudHeaderText.text = "Cloud Save";
        }

        MakeChanges = true;
    }


    public void SetMusic()
    {
        
        if (!MakeChanges) return;

        bool value = GameDataController.Exists("MusicOn") ? GameDataController.Load<bool>("MusicOn") : true;

        // Volume follows the flipped flag: music stored on sets volume 0, shows OFF and saves
        // false.
        UIController.Instance.SetMusicVolume(value ? 0 : 1);
        MusicImage.color = !value ? OnColor : OffColor;
        MusicText.text = !value ? "ON" : "OFF";

        GameDataController.Save<bool>(!value, "MusicOn");
    }

    public void SetEffects()
    {
        if (!MakeChanges) return;

        bool value = GameDataController.Exists("EffectsOn") ? GameDataController.Load<bool>("EffectsOn") : true;
        UIController.Instance.SetEffectsVolume(value ? 0 : 1);
        EffectsImage.color = !value ? OnColor : OffColor;
        EffectsText.text = !value ? "ON" : "OFF";

        GameDataController.Save<bool>(!value, "EffectsOn");
    }

    public void SetICloud()
    {
        if (!MakeChanges) return;

        bool value = GameDataController.Exists("ICloudOn") ? GameDataController.Load<bool>("ICloudOn") : true;

        ICloudTick.SetActive(!value);
        ICloudText.text = !value ? "ON" : "OFF";
        
        GameDataController.Save<bool>(!value, "ICloudOn");
        // The cloud choice is saved locally and also passed to GPSSaveGame.
        GPSSaveGame.Instance.SetICloud( !value );
    }


    public void OpenSavedGames()
    {
        SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.ShowSavedGamesUI("Saved Games", 1, true, true);
    }
}
