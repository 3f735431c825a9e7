/*
 * Builds small world objects in an empty scene and checks how they act over frames: camera fit to
 * orientation, blinking, merging tile colliders, level limits, gizmo drawing, self-removing tiles
 * and fog colours. Gizmo output is read back as console text, so that test swaps Console.Out for a
 * StringWriter and restores it afterwards.
 */
using Console = System.Console;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void CameraFollowsTheOrientationOutsideTheEditor()
    {
        var fov = Scenes.Add<CameraFOV>("Camera", Host.Create("Rig"));
        var cam = fov.gameObject.AddComponent<Camera>();
        fov.transform.parent.gameObject.SetActive(true);
        Host.Step();
        // Portrait gives a field of view of 10 at height 44, and landscape gives 6.2 at height 48.
        Assert.Equal((10f, 44f), (cam.fieldOfView, fov.transform.localPosition.y));
        Screen.orientation = ScreenOrientation.LandscapeRight;
        Host.Step();
        Assert.Equal((6.2f, 48f), (cam.fieldOfView, fov.transform.localPosition.y));

        // In the editor the orientation is ignored, so the landscape values stay.
        Application.isEditor = true;
        Screen.orientation = ScreenOrientation.PortraitUpsideDown;
        Host.Step();
        Assert.Equal(6.2f, cam.fieldOfView);
    }

    [Fact]
    public void BlinkShowsOnTheNonNegativeHalfOfTheSine()
    {
        var blink = Scenes.Add<Blink>("Blink", Host.Create("UI"));
        blink.BlinkRenderer = Scenes.Add<Image>("Image", blink.gameObject);
        blink.transform.parent.gameObject.SetActive(true);
        // The image is still shown at 0.4 seconds and hidden by 0.5 seconds, once the sine has
        // turned negative.
        Host.Run(0.4f);
        Assert.True(blink.BlinkRenderer.enabled);
        Host.Run(0.1f);
        Assert.False(blink.BlinkRenderer.enabled);
    }

    [Fact]
    public void TileCollidersOfARowMergeIntoOneBoxPerRunBrokenByGapsAndArcTiles()
    {
        var root = Host.Create("Level");
        var combiner = root.AddComponent<ColliderCombiner>();
        (combiner.layerMask, combiner.RowTileCount, combiner.ColTileCount) = (1 << 8, 8, 2);
        var tiles = new Dictionary<string, GameObject>();
        // Row 0 has a gap at x 3 and an ARC tile at x 6, and row 1 has one tile, so the merged
        // runs end at the gap and at the arc.
        foreach (var (x, z) in new[] { (0, 0), (1, 0), (2, 0), (4, 0), (5, 0), (6, 0), (7, 0), (1, 1) })
        {
            var tile = tiles[$"{x},{z}"] = Host.Create("Tile", root);
            (tile.layer, tile.tag, tile.transform.position) = (8, x == 6 ? "ARC" : "Untagged", new Vector3(x, 0, z));
            tile.AddComponent<BoxCollider>();
        }
        root.SetActive(true);
        combiner.GenerateColliders();

        var boxes = tiles.Where(t => t.Value.GetComponent<BoxCollider>() != null)
            .Select(t => $"{t.Key}:{t.Value.GetComponent<BoxCollider>().size.x}/{t.Value.GetComponent<BoxCollider>().center.x}");
        // Tiles 0 to 2 merge into one box 3 wide, centred 1 to the right of the first tile, and 4
        // to 5 merge into one 2 wide at 0.5. The arc tile and tile 7 after it stay single, and
        // tiles that were merged in lose their own collider.
        Assert.Equal(new[] { "0,0:3/1", "4,0:2/0.5", "6,0:1/0", "7,0:1/0", "1,1:1/0" }, boxes);
        // A merged tile gets a kinematic Rigidbody, while the ARC tile gets none.
        Assert.True(tiles["4,0"].GetComponent<Rigidbody>().isKinematic);
        Assert.Null(tiles["6,0"].GetComponent<Rigidbody>());
    }

    [Fact]
    public void LevelLimitsFollowTheWidth()
    {
        var level = Host.Create("Level").AddComponent<LevelRoot>();
        level.Width = 10;
        level.CalculateLimits();
        // A width of 10 gives -20 and 16 for the level and -6 and 2 for the camera; narrowing the
        // level to 6 moves the camera's left limit out to -10.
        Assert.Equal((-20f, 16f, -6f, 2f), (level.LeftLimit, level.RightLimit, level.CamLeftLimit, level.CamRightLimit));
        level.Width = 6;
        level.CalculateLimits();
        Assert.Equal(-10f, level.CamLeftLimit);
    }

    [Fact]
    public void EmptyTilesVanishAndCollidersAreDrawnAsGizmos()
    {
        var root = Host.Create("Level");
        var empty = Scenes.Add<EmptyTile>("Empty", root);
        empty.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        Scenes.Add<GroundGizmos>("Ramp", root).gameObject.AddComponent<MeshCollider>().sharedMesh = new Mesh { name = "Ramp" };
        Scenes.Add<GroundGizmos>("Hidden", root).gameObject.AddComponent<BoxCollider>().enabled = false;
        foreach (var height in new[] { 3f, 1f })
            Scenes.Add<GroundGizmos>("Pole", root).gameObject.AddComponent<CapsuleCollider>().height = height;
        root.SetActive(true);

        var drawn = new StringWriter();
        var console = Console.Out;
        Console.SetOut(drawn);
        Host.DrawGizmos();
        Console.SetOut(console);
        var lines = drawn.ToString().Split('\n');
        Assert.Single(lines, l => l.StartsWith("Gizmo cube (0, 0, 0) size (2, 1, 1)"));
        Assert.Single(lines, l => l.StartsWith("Gizmo mesh Ramp"));
        // The two capsules give six spheres between them, and the first is drawn at the top of the
        // height-3 capsule.
        Assert.Equal(6, lines.Count(l => l.StartsWith("Gizmo sphere")));
        Assert.Contains("Gizmo sphere (0, 1, 0) radius 0.5", lines[2]);

        Host.Step();
        // An EmptyTile destroys itself within one frame.
        Assert.True(empty == null);
    }

    [Fact]
    public void FogColoursComeBackWhenTheObjectIsDestroyed()
    {
        var material = new Material();
        material.SetColor("_FogColor", Color.red);
        var fog = Scenes.Add<FogColoringObject>("Fog", Host.Create("Level"));
        fog.FogMaterials = new List<Material> { material };
        fog.transform.parent.gameObject.SetActive(true);
        Host.Step();
        // The colour set after start is replaced on destroy by the red recorded at start.
        material.SetColor("_FogColor", new Color(0, 0, 1));
        Object.Destroy(fog.gameObject);
        Host.Step();
        Assert.Equal(Color.red, material.GetColor("_FogColor"));
    }
}
