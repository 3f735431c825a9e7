using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in has one scene and static state: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, a fresh save folder and signed-out services, and leaves none behind.
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.Clear();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid());
        SignInService.SignedIn = AdsService.Initialized = AdsService.AdReady = ScreenRecorder.Available = false;
        SignInService.Ranks.Clear();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Host.Clear();
        if (Directory.Exists(Application.persistentDataPath))
            Directory.Delete(Application.persistentDataPath, true);
    }

    // The services and scene 1 running, then the end screen shown over them with this save.
    protected static KeyCountUI ShowKeys(SaveGame save)
    {
        Scenes.Services();
        Host.Step();
        SaveGame.Instance = save;
        Scenes.Level();
        return Scenes.EndScreen().GetComponentInChildren<KeyCountUI>();
    }

    protected static void Reshow(MonoBehaviour screen)
    {
        screen.gameObject.SetActive(false);
        screen.gameObject.SetActive(true);
    }
}
