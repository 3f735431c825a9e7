/*
 * Builds each scene the way Unity loads one. Host.Create makes a parentless root inactive, then
 * the children and components go under it and their fields are set. Only the final SetActive(true)
 * on the root wakes them, so every Awake and OnEnable sees fully wired fields. Program calls
 * Services, Splash, Level and EndScreen in turn; scripts such as CharacterUIManager reach
 * PlayerCharacter through its static Instance, which Services provides.
 */
using System.Collections.Generic;
using Ricimi;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's scenes hold, built as Unity would load them: objects made inactive, fields wired as
/// the inspector has them, then woken. The tests build their scenes here too.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// With a parent, the new object is a child that follows the parent's activation; with a null
    /// parent it becomes a fresh inactive root.
    /// </summary>
    public static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Host.Create(name, parent).AddComponent<T>();
    }

    // The services that stay from the splash scene on: sign-in, progress, characters, ads, recording.
    public static GameObject Services()
    {
        var root = Host.Create("Services");
        Add<GameCenter>("GameCenter", root);
        Add<GPSSaveGame>("GPSSaveGame", root);
        Add<UnityAdsIntegration>("Ads", root);
        Add<ReplayKit>("ReplayKit", root);
        // The list order is the index order, since PlayerCharacter.Current and the character
        // carousel's items both index into it. Only Ball starts opened, so GetLockedCharacters
        // returns Block and Star.
        Add<PlayerCharacter>("PlayerCharacter", root).Characters = new List<PlayerCharacter.Character>
        {
            new PlayerCharacter.Character { Name = "Ball", Id = 0, KeyPrize = 0, IsOpened = true, CharacterMesh = new Mesh { name = "Ball" } },
            new PlayerCharacter.Character { Name = "Block", Id = 1, KeyPrize = 3, CharacterMesh = new Mesh { name = "Block" } },
            new PlayerCharacter.Character { Name = "Star", Id = 2, KeyPrize = 5, CharacterMesh = new Mesh { name = "Star" } },
        };
        // Waking GPSSaveGame here loads SaveGame.Instance from the save file when one exists, so
        // Program seeds that file before this call.
        root.SetActive(true);
        return root;
    }

    public static Splash Splash()
    {
        var root = Host.Create("Splash");
        var splash = root.AddComponent<Splash>();
        root.SetActive(true);
        return splash;
    }

    // Scene 1: the ball on the path with the follow camera, a multiplier and a slow-mo pickup ahead.
    public static Player Level()
    {
        var root = Host.Create("Level");
        var ui = Add<UIController>("UI", root);
        ui.CounterText = Add<Text>("Counter", root);
        ui.HSCounterText = Add<Text>("Highscore", root);
        ui.CounterText.text = ui.HSCounterText.text = "0";
        ui.Music = Add<AudioSource>("Music", root);
        ui.Effects = new[] { Add<AudioSource>("Effects", root) };

        var player = Add<Player>("Ball", root);
        player.gameObject.tag = "Player";
        // Host.Triggers reports an overlap only when one of the two colliders is a trigger; the
        // ball's collider is solid and the pickups' are triggers.
        player.gameObject.AddComponent<BoxCollider>();
        var path = Add<PathGenerator>("Path", root);
        path.Player = player;
        // With one checkpoint, SetOnCheckpoint accepts index 0 only.
        path.Checkpoints = new List<Checkpoint> { Add<Checkpoint>("Checkpoint 0", root) };

        var cam = Add<Follow>("CameraRig", root).gameObject;
        // The camera is a child of the rig, so CameraShake's local offsets move it relative to the
        // rig's position.
        cam = Host.Create("Main Camera", cam);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFOV>();
        cam.AddComponent<CameraShake>();
        // RenderShareImage.GetTexture returns null unless a Camera sits on its own object.
        Add<RenderShareImage>("ShareCamera", root).gameObject.AddComponent<Camera>();

        // At the default Speed of 5 per second the ball covers 5 units of z each second, so it
        // meets the multiplier at z 5 before the slow-mo at z 10 within Program's 3 s run.
        var multiplier = Pickup<Multiplier>(root, 5);
        multiplier.Gfx = Host.Create("Gfx", multiplier.gameObject);
        multiplier.pickUpAnimator = Add<Animator>("Animator", root);
        var slowMo = Pickup<SlowMo>(root, 10);
        slowMo.Gfx = Host.Create("Gfx", slowMo.gameObject);
        slowMo.pickupAnimator = Add<Animator>("Animator", root);
        // Player.Awake runs here and keeps Speed 5 as startSpeed, which SlowDown uses as its base
        // when fromStartSpeed is true.
        root.SetActive(true);
        return player;
    }

    private static T Pickup<T>(GameObject root, float z) where T : MonoBehaviour, new()
    {
        var pickup = Add<T>(typeof(T).Name, root);
        pickup.transform.position = new Vector3(0, 0, z);
        pickup.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        pickup.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "Pickup" };
        return pickup;
    }

    // The end screen popup with its key count, shown when a run ends.
    public static Endscreen EndScreen()
    {
        var root = Host.Create("Endscreen");
        // Popup.Close destroys this root, taking the whole end screen with it.
        root.AddComponent<Popup>();
        var end = root.AddComponent<Endscreen>();
        end.CounterText = Add<Text>("Score", root);
        end.HSCounterText = Add<Text>("Highscore", root);
        end.RankText = Add<Text>("RankText", Host.Create("Rank", root));
        end.NewHighScore = Host.Create("NewHighScore", root);
        end.Logo = Host.Create("Logo", root);
        // ShareImage has its own parent, and Program reads that parent's active state as whether
        // the share picture is shown.
        end.ShareImage = Add<RawImage>("ShareImage", Host.Create("Share", root));
        end.ReplayKitButton = Host.Create("ReplayKitButton", root);

        // The KeyCountUI fields point at siblings under the root, not at children of Keys.
        var keys = Add<KeyCountUI>("Keys", root);
        keys.KeyCountText = Add<Text>("KeyCount", root);
        keys.ProgressText = Add<Text>("Progress", root);
        keys.ProgressImage = Add<Image>("ProgressBar", root);
        keys.GotKeyEffect = Add<Animator>("GotKey", root);
        keys.GotKeyEffect.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "GotKey" };
        keys.AdButton = Host.Create("AdButton", root);
        keys.ResetButton = Host.Create("ResetButton", root);
        keys.HomeButton = Host.Create("HomeButton", root);
        keys.RateButton = Host.Create("RateButton", root);
        keys.RandomVideoAdButton = Host.Create("RandomVideoAdButton", root);
        keys.CharacterAdButtonPorttrait = CharacterAdButton("CharacterAdPortrait", root);
        keys.CharacterAdButtonLandscape = CharacterAdButton("CharacterAdLandscape", root);
        keys.UseKeys = Add<UseKeysEffect>("UseKeys", root);
        keys.UseKeys.AmountText = Add<Text>("Amount", keys.UseKeys.gameObject);
        // UseKeys is made inactive before the root wakes, so it stays asleep at the next line,
        // because Host.Activate skips children that are inactive themselves; it wakes only when
        // UseKeysEffect.Show activates it.
        keys.UseKeys.gameObject.SetActive(false);
        root.SetActive(true);
        return end;
    }

    public static GameObject CharacterAdButton(string name, GameObject parent)
    {
        // Each button gets an idle item with its own Character child holding the mesh filter and
        // renderer, plus a separate cube material.
        var button = Host.Create(name, parent);
        var idle = Add<CharacterIdleItem>("Idle", button);
        idle.gameObject.AddComponent<AudioSource>();
        idle.Character = Host.Create("Character", idle.gameObject);
        idle.Character.AddComponent<MeshFilter>();
        idle.Character.AddComponent<MeshRenderer>().material = new Material { name = "Start" };
        idle.CubeMaterial = new Material { name = "Cube" };
        return button;
    }
}
