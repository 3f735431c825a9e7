/*
 * Drives the menu screens through scene builders and the host clock, checking what each screen
 * shows, what it saves and when. Each test gets a fresh scene, save folder and signed-out services
 * from SceneTest. Most tests start from ShowKeys, which runs the services, steps once, installs
 * the given save and opens the end screen over scene 1. They then advance time with Host.Run or
 * Host.Step so timed and per-frame logic can act. Reshow turns a screen off and on so that its
 * enable-time logic runs again with the changed save.
 */
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void SplashLoadsSceneOneAndSignsInOnTheFirstStartOnly()
    {
        Scenes.Services();
        Scenes.Splash();
        // The splash has to wait somewhere between 1.4 and 1.6 seconds before it loads scene 1; -1
        // means no scene has been loaded yet.
        Host.Run(1.4f);
        Assert.Equal(-1, SceneManager.lastLoaded);
        Host.Run(0.2f);
        Assert.Equal(1, SceneManager.lastLoaded);
        Assert.True(GameCenter.Instance.LoggedIn);

        // A second splash in the same session must not sign in again, even after a full 2 seconds.
        GameCenter.Instance.Disconnect();
        Scenes.Splash();
        Host.Run(2f);
        Assert.False(GameCenter.Instance.LoggedIn);
    }

    [Fact]
    public void StorageSavesLoadsChecksAndDeletesByName()
    {
        // Save, Exists, Load and Delete all address the file by the same name inside the per-test
        // save folder.
        GameDataController.Save(new SaveGame { Keys = 3 }, "Progress");
        Assert.True(GameDataController.Exists("Progress"));
        Assert.Equal(3, GameDataController.Load<SaveGame>("Progress").Keys);
        GameDataController.Delete("Progress");
        Assert.False(GameDataController.Exists("Progress"));
    }

    [Fact]
    public void EndScreenShowsTheRunAndSavesTheGame()
    {
        SignInService.SignedIn = ScreenRecorder.Available = true;
        SignInService.Ranks["Highscore"] = 3;
        var end = ShowKeys(new SaveGame { Keys = 2 }).GetComponentInParent<Endscreen>();
        // The counter and highscore flag are set after the screen opens, so the Host.Step is what
        // lets the end screen read them.
        UIController.Instance.CounterText.text = "12";
        UIController.Instance.GotHighscore = true;
        Host.Step();

        Assert.Equal("12", end.CounterText.text);
        Assert.Equal("0", end.HSCounterText.text);
        Assert.True(end.NewHighScore.activeSelf);
        Assert.Equal("#3", end.RankText.text);
        // The replay button appears because ScreenRecorder.Available was set, and the rank reads
        // "#3" because the service returned 3 while signed in.
        Assert.True(end.ReplayKitButton.activeSelf);
        Assert.NotNull(end.ShareImage.texture);
        Assert.True(end.ShareImage.transform.parent.gameObject.activeSelf);
        // Opening the end screen stores the save both locally under SAVE_NAME and as a JSON cloud
        // snapshot that holds the same key count.
        Assert.Equal(2, GameDataController.Load<SaveGame>(GPSSaveGame.SAVE_NAME).Keys);
        Assert.Contains("\"Keys\":2", Singleton<GooglePlaySavedGamesManager>.Instance.LastSnapshot);
        // Switching to landscape hides the logo on the next frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Host.Step();
        Assert.False(end.Logo.activeSelf);
    }

    [Fact]
    public void RankComesFromTheServiceOrTheSavedRankElseIsHiddenAndDotsWaitForIt()
    {
        var end = ShowKeys(new SaveGame()).GetComponentInParent<Endscreen>();
        Host.Step();
        // With no sign-in and no stored rank, the rank box stays hidden, but its text still cycles
        // through one, two and three dots and back to one, about every 0.82 seconds.
        Assert.False(end.RankText.transform.parent.gameObject.activeSelf);
        foreach (var dots in new[] { ".", "..", "...", "." })
        {
            Host.Run(0.82f);
            Assert.Equal(dots, end.RankText.text);
        }

        SignInService.SignedIn = true;
        end = Scenes.EndScreen();
        Host.Run(1f);
        // Signed in but with no rank from the service, the text reads "N/A".
        Assert.Equal("N/A", end.RankText.text);

        // Showing rank 5 once while signed in stores it, so a later signed-out end screen still
        // shows "#5".
        SignInService.Ranks["Highscore"] = 5;
        Scenes.EndScreen();
        Host.Step();
        SignInService.SignedIn = false;
        end = Scenes.EndScreen();
        Host.Run(1f);
        Assert.Equal("#5", end.RankText.text);
    }

    [Fact]
    public void ConnectButtonSignsInAndOutAndSaysWhichItWillDo()
    {
        Scenes.Services();
        var button = Scenes.Add<GPGSConnectButton>("Connect", Host.Create("Pause"));
        button.connectText = Scenes.Add<Text>("Label", button.gameObject);
        button.transform.parent.gameObject.SetActive(true);
        foreach (var (signedIn, label) in new[] { (false, "CONNECT"), (true, "DISCONNECT"), (false, "CONNECT") })
        {
            // Clicks only when the sign-in state has to change; the label always names the next
            // action, CONNECT when signed out and DISCONNECT when signed in.
            if (signedIn != GameCenter.Instance.LoggedIn)
                button.ConnectGameCenter();
            Host.Step();
            Assert.Equal(signedIn, GameCenter.Instance.LoggedIn);
            Assert.Equal(label, button.connectText.text);
        }
    }

    [Fact]
    public void ShowingTheKeysTurnsPointsIntoKeys()
    {
        var keys = ShowKeys(new SaveGame { KeyCounterPoints = 200 });
        // 200 points give 3 keys and leave 20 points toward the next one, which is shown as
        // "20/120".
        Assert.Equal(3, SaveGame.Instance.Keys);
        Assert.Equal(3, SaveGame.Instance.KeysAvailable);
        Assert.Equal(20, SaveGame.Instance.KeyCounterPoints);
        Assert.Equal("GetKey", keys.GotKeyEffect.state);
        Assert.True(keys.ResetButton.activeSelf && keys.HomeButton.activeSelf);

        // The count and progress texts only update after the count-up animation, which takes about
        // 1.3 seconds.
        Host.Run(1.3f);
        Assert.Equal("3", keys.KeyCountText.text);
        Assert.Equal("20/120", keys.ProgressText.text);
        // The bar fills 20/120 of its 0.87 usable range, about 0.145.
        Assert.Equal(20f / 120 * 0.87f, keys.ProgressImage.fillAmount, 4);
    }

    [Fact]
    public void AdButtonsOfferTheCharacterAdThenTheVideoAdThenThePointsAd()
    {
        AdsService.AdReady = true;
        var keys = ShowKeys(new SaveGame { KeyCounterPoints = 14 });
        // With 14 points and no keys available, the video ad is offered instead of the points ad.
        Assert.True(keys.RandomVideoAdButton.activeSelf);
        Assert.False(keys.AdButton.activeSelf);

        SaveGame.Instance.KeysAvailable = 20;
        Reshow(keys);
        // With 20 keys available, the points ad takes the place of the video ad.
        Assert.False(keys.RandomVideoAdButton.activeSelf);
        Assert.True(keys.AdButton.activeSelf);

        SaveGame.Instance.KeyCounterPoints = 13;
        Reshow(keys);
        // At 13 points the points ad is hidden, and the character ad stays hidden while keys are
        // still available.
        Assert.False(keys.AdButton.activeSelf);
        Assert.False(keys.CharacterAdButtonPorttrait.activeSelf);

        SaveGame.Instance.KeysAvailable = 0;
        Reshow(keys);
        // With no keys, the character ad shows in its portrait form only, and the video ad stays
        // hidden.
        Assert.True(keys.CharacterAdButtonPorttrait.activeSelf);
        Assert.False(keys.CharacterAdButtonLandscape.activeSelf);
        Assert.False(keys.RandomVideoAdButton.activeSelf);
    }

    [Fact]
    public void CharacterAdOffersALockedCharacterNeverTheSameTwiceRunning()
    {
        AdsService.AdReady = true;
        var keys = ShowKeys(new SaveGame());
        var offered = new List<int>();
        for (int i = 0; i < 6; i++)
        {
            keys.CharacterAdButtonPorttrait.SetActive(false);
            // Each call stores the offered character index under "CADID"; it is never 0 and never
            // repeats the previous offer.
            keys.ShowCharacterAdButton();
            Assert.True(keys.CharacterAdButtonPorttrait.activeSelf);
            offered.Add(GameDataController.Load<int>("CADID"));
            Assert.NotEqual(0, offered[i]);
            Assert.True(i == 0 || offered[i] != offered[i - 1]);
        }
        var shown = keys.CharacterAdButtonPorttrait.GetComponentInChildren<CharacterIdleItem>().Character;
        // The idle model in the button uses the mesh of the last offered character.
        Assert.Equal(PlayerCharacter.Instance.Characters[offered[5]].Name, shown.GetComponent<MeshFilter>().mesh.name);

        // HideAdButton hides the button after a delay of between 1.2 and 1.3 seconds.
        keys.HideAdButton();
        Host.Run(1.2f);
        Assert.True(keys.CharacterAdButtonPorttrait.activeSelf);
        Host.Run(0.1f);
        Assert.False(keys.CharacterAdButtonPorttrait.activeSelf);
    }

    [Fact]
    public void ResetAndHomeCloseThePopupAndGoBackToTheFirstCheckpoint()
    {
        var keys = ShowKeys(new SaveGame());
        var end = keys.GetComponentInParent<Endscreen>();
        var player = Object.FindObjectOfType<Player>();
        Host.Run(1f);
        // A zero time scale and a nonzero counter stand for a paused run, so the test can check
        // that Reset clears both.
        Time.timeScale = 0;
        UIController.Instance.CounterText.text = "9";

        keys.Reset();
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", UIController.Instance.CounterText.text);
        Host.Step();
        // The popup is destroyed by the next frame; == null is used because Unity's equality
        // reports destroyed objects as null.
        Assert.True(end == null);

        keys = Scenes.EndScreen().GetComponentInChildren<KeyCountUI>();
        Host.Run(1f);
        keys.Home();
        Host.Step();
        // Home loads scene 1 and the end screen is gone after the next frame.
        Assert.Equal(1, SceneManager.lastLoaded);
        Assert.Null(Object.FindObjectOfType<Endscreen>());
    }

    [Fact]
    public void RateButtonOpensTheStoreAndHidesAndKeysUsedAreShown()
    {
        var keys = ShowKeys(new SaveGame { KeysAvailable = 4 });
        keys.RateButton.SetActive(true);
        keys.RateOpen();
        Assert.Equal("market://details?id=com.galdeto.roller", Application.openedURL);
        // RateOpen opens the store page at once and hides the rate button after between 0.9 and
        // 1.1 seconds.
        Host.Run(0.9f);
        Assert.True(keys.RateButton.activeSelf);
        Host.Run(0.2f);
        Assert.False(keys.RateButton.activeSelf);

        keys.HideResetButton();
        Assert.False(keys.ResetButton.activeSelf || keys.HomeButton.activeSelf);
        // Refresh(-2) shows the keys-used badge with "-2", while the count text shows the 4
        // available keys.
        keys.Refresh(-2);
        Host.Step();
        Assert.True(keys.UseKeys.gameObject.activeSelf);
        Assert.Equal("-2", keys.UseKeys.AmountText.text);
        Assert.Equal("4", keys.KeyCountText.text);
        keys.MakeEffect(0);
        Assert.Equal("GetKey", keys.GotKeyEffect.state);
    }

    [Fact]
    public void RateButtonShowsOnlyAfterEightRunsWithKeysUsedUntilClicked()
    {
        // With 5 keys used nothing is counted yet; from 6 on, each showing adds one to the stored
        // run count.
        var keys = ShowKeys(new SaveGame { KeysUsed = 5 });
        Assert.False(GameDataController.Exists("RCount"));
        SaveGame.Instance.KeysUsed = 6;
        for (int run = 1; run <= 8; run++)
        {
            Reshow(keys);
            Assert.False(keys.RateButton.activeSelf);
            Assert.Equal(run, GameDataController.Load<int>("RCount"));
        }
        // After eight runs the button appears at random, so up to 20 more showings are tried;
        // showing it resets the count to 0.
        for (int i = 0; i < 20 && !keys.RateButton.activeSelf; i++)
            Reshow(keys);
        Assert.True(keys.RateButton.activeSelf);
        Assert.Equal(0, GameDataController.Load<int>("RCount"));

        keys.RateOpen();
        // Once rated, the button never comes back and the count stays at 0.
        Reshow(keys);
        Assert.False(keys.RateButton.activeSelf);
        Assert.Equal(0, GameDataController.Load<int>("RCount"));
    }

    [Fact]
    public void NotificationStaysHiddenAfterItsSecondClose()
    {
        var box = Scenes.Add<NotifyBox>("Notify", Host.Create("UI"));
        box.transform.parent.gameObject.SetActive(true);
        box.CloseNotification();
        box.gameObject.SetActive(true);
        Assert.True(box.gameObject.activeSelf);
        // After the second close, reactivating the box makes it turn itself off again.
        box.CloseNotification();
        box.gameObject.SetActive(true);
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void PauseScreenSavesAndAppliesItsSwitches()
    {
        // Effects are stored as off before the services start, so they begin muted while music and
        // cloud default to on.
        GameDataController.Save(false, "EffectsOn");
        Scenes.Services();
        Scenes.Level();
        var root = Host.Create("Pause");
        var pause = root.AddComponent<PauseScreen>();
        pause.MusicImage = Scenes.Add<Image>("Music", root);
        pause.EffectsImage = Scenes.Add<Image>("Effects", root);
        pause.MusicText = Scenes.Add<Text>("MusicText", root);
        pause.EffectsText = Scenes.Add<Text>("EffectsText", root);
        pause.ICloudTick = Host.Create("Tick", root);
        pause.ICloudText = Scenes.Add<Text>("CloudText", root);
        pause.CloudHeaderText = Scenes.Add<Text>("CloudHeader", root);
        pause.OnColor = new Color(0, 1, 0);
        root.SetActive(true);
        Host.Step();
        Assert.Equal(("ON", "OFF", "ON"), (pause.MusicText.text, pause.EffectsText.text, pause.ICloudText.text));
        Assert.Equal(0, UIController.Instance.Effects[0].volume);

        // Each setter flips its switch, updates the text and volume, stores the new value and
        // colours the image with OnColor when on.
        pause.SetMusic();
        pause.SetEffects();
        pause.SetICloud();
        Assert.Equal(("OFF", "ON", "OFF"), (pause.MusicText.text, pause.EffectsText.text, pause.ICloudText.text));
        Assert.Equal((0f, 1f), (UIController.Instance.Music.volume, UIController.Instance.Effects[0].volume));
        Assert.Equal(new Color(0, 1, 0), pause.EffectsImage.color);
        Assert.False(pause.ICloudTick.activeSelf);
        Assert.False(GameDataController.Load<bool>("MusicOn"));

        SignInService.SignedIn = true;
        GPSSaveGame.Instance.SaveNow();
        // With the cloud switch now off, SaveNow sends no snapshot even while signed in.
        Assert.Null(Singleton<GooglePlaySavedGamesManager>.Instance.LastSnapshot);
        pause.OpenSavedGames();
        Assert.StartsWith("Saved Games", Singleton<GooglePlaySavedGamesManager>.Instance.ShownRequest);
    }
}
