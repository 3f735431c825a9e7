using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarouselTests : SceneTest
{
    // A row of three items 300 apart, the first at the centre of a UI camera that looks along z.
    private static T[] Row<T>(CarouselUIManager<T> row, System.Action<T, GameObject> setShadow) where T : MonoBehaviour, new()
    {
        row.UiCam = Scenes.Add<Camera>("UiCam", row.transform.parent.gameObject);
        row.UiCam.transform.position = new Vector3(0, 0, -100);
        var items = new T[3];
        for (int i = 0; i < 3; i++)
        {
            var item = Host.Create("Item" + i, row.gameObject);
            (item.transform.localPosition, item.layer) = (new Vector3(300 * i, 0, 0), 5);
            item.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
            item.AddComponent<ContinuosRotation>();
            item.AddComponent<AudioSource>().clip = new AudioClip();
            item.AddComponent<MeshRenderer>();
            items[i] = item.AddComponent<T>();
            setShadow(items[i], Host.Create("Shadow", item));
        }
        row.transform.parent.gameObject.SetActive(true);
        Host.Step();
        return items;
    }

    private static void Drag(float x)
    {
        (Input.buttonHeld, Input.mousePosition) = (true, Vector3.zero);
        Host.Step();
        Input.mousePosition = new Vector3(x, 0, 0);
        Host.Step();
        Input.buttonHeld = false;
    }

    private static void Tap(Transform item)
    {
        (Input.buttonHeld, Input.mousePosition) = (true, item.position);
        Host.Step();
        Input.buttonHeld = false;
        Host.Step();
    }

    [Fact]
    public void IdleCharacterShowsTheCurrentOrARandomDearerCharacter()
    {
        Scenes.Services();
        var root = Host.Create("Home");
        var idle = Scenes.CharacterAdButton("Idle", root).GetComponentInChildren<CharacterIdleItem>();
        var random = Scenes.CharacterAdButton("Random", root).GetComponentInChildren<CharacterIdleItem>();
        random.IsRandom = true;
        var characters = PlayerCharacter.Instance.Characters;
        characters[1].DropAudio = new AudioClip();
        root.SetActive(true);
        string Shown(CharacterIdleItem item) => item.Character.GetComponent<MeshFilter>().mesh.name + "/" + item.Character.GetComponent<MeshRenderer>().material.name;

        Assert.Equal("Ball/Start", Shown(idle));
        Assert.Contains(Shown(random), new[] { "Block/Cube", "Star/Start" });
        idle.SetCharacter(characters[1]);
        Assert.Equal("Block/Cube", Shown(idle));
        Assert.Same(characters[1].DropAudio, idle.GetComponent<AudioSource>().clip);
        PlayerCharacter.Instance.Current = 2;
        idle.SetCurrentCharacter();
        Assert.Equal("Star/Start", Shown(idle));
    }

    [Fact]
    public void CharacterCarouselActivatesTheCentreItemSnapsAndSqueezesOnTap()
    {
        Scenes.Services();
        var manager = Scenes.Add<CharacterUIManager>("Row", Host.Create("CharacterSelect"));
        manager.CubeMaterial = new Material();
        PlayerCharacter.Instance.Characters[2].IsOpened = true;
        var items = Row(manager, (item, shadow) => item.ShadowSmall = shadow);
        Assert.Equal(new Vector3(220, 220, 220), items[0].transform.localScale);

        Drag(-560);
        Assert.True(manager.Scrolling);
        Assert.Equal(new Vector3(40, 35, 0), items[2].transform.position);
        Assert.True(items[2].GetComponent<ContinuosRotation>().enabled);
        Assert.False(items[0].GetComponent<ContinuosRotation>().enabled);
        Assert.Equal(new Vector3(120, 120, 120), items[0].transform.localScale);
        Assert.Equal(2, PlayerCharacter.Instance.Current);

        Host.Run(0.5f);
        float centred = items[2].transform.position.x;
        Assert.InRange(centred, -8f, 0f);
        Host.Run(0.5f);
        Assert.Equal(centred, items[2].transform.position.x);

        Tap(items[2].transform);
        Assert.True(items[2].GetComponent<AudioSource>().isPlaying);
        Host.Run(0.1f);
        Assert.True(items[2].transform.localScale.x < 220);
        Host.Run(0.4f);
        Assert.Equal(220, items[2].transform.localScale.x);

        items[1].Unlock();
        Assert.Same(manager.CubeMaterial, items[1].GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void TapsSqueezeOnlyTheActiveOpenedCharacter()
    {
        Scenes.Services();
        var items = Row(Scenes.Add<CharacterUIManager>("Row", Host.Create("CharacterSelect")), (item, shadow) => item.ShadowSmall = shadow);
        Drag(20);
        Host.Run(1f);
        Drag(-300);
        Host.Run(1f);
        Tap(items[0].transform);
        Tap(items[1].transform);
        Assert.DoesNotContain(items, i => i.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, PlayerCharacter.Instance.Current);
    }

    [Fact]
    public void LevelCarouselPutsThePlayerOnTheCentreItemsCheckpoint()
    {
        var player = Scenes.Level();
        var path = Object.FindObjectOfType<PathGenerator>();
        path.Checkpoints = new List<Checkpoint>();
        for (int z = 0; z < 3; z++)
        {
            path.Checkpoints.Add(Host.Create("Checkpoint", path.gameObject).AddComponent<Checkpoint>());
            path.Checkpoints[z].transform.position = new Vector3(0, 0, 50 * z);
        }
        var manager = Scenes.Add<LevelSelectUIManager>("Row", Host.Create("LevelSelect"));
        var items = Row(manager, (item, shadow) => item.ShadowSmall = shadow);
        Assert.Same(path.Checkpoints[1], items[1].checkpoint);

        Drag(-250);
        Assert.Equal(1, path.CurrentCheckpoint);
        Assert.Equal(new Vector3(0, 0, 50), player.transform.position);
        Assert.Equal(new Vector3(50, 35, 0), items[1].transform.position);
        Host.Run(1f);
        Assert.InRange(items[1].transform.position.x, -8f, 0f);
    }
}
