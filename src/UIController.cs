using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The in-game UI: the run's score texts, the music and sound effect volumes, pausing and going home.
/// </summary>
public class UIController : MonoBehaviour
{
    public static UIController Instance;

    public Text CounterText;
    public Text HSCounterText;
    public bool GotHighscore;

    public AudioSource Music;
    public AudioSource[] Effects;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The pause screen saves these switches; both are on until it does.
        SetMusicVolume(!GameDataController.Exists("MusicOn") || GameDataController.Load<bool>("MusicOn") ? 1 : 0);
        SetEffectsVolume(!GameDataController.Exists("EffectsOn") || GameDataController.Load<bool>("EffectsOn") ? 1 : 0);
    }

    public void SetMusicVolume(int volume)
    {
        Music.volume = volume;
    }

    public void SetEffectsVolume(int volume)
    {
        foreach (var effect in Effects)
        {
            effect.volume = volume;
        }
    }

    // Lets the game run again; a run that goes on keeps its score, a new one starts from 0.
    public void UnPause(bool keepScore)
    {
        Time.timeScale = 1f;
        if (!keepScore)
        {
            CounterText.text = "0";
        }
    }

    public void GoHome()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
}
