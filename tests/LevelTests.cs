using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void EnablingACallerShakesTheCameraThenItRestsAgain()
    {
        Scenes.Level();
        Host.Step();
        var cam = Camera.main.transform;
        var rest = cam.localPosition;
        Scenes.Add<CallCameraShake>("Hit", Host.Create("Effects")).transform.parent.gameObject.SetActive(true);
        Host.Step();
        Assert.NotEqual(rest, cam.localPosition);
        Assert.InRange((cam.localPosition - rest).x, -0.2f, 0.2f);
        Host.Run(0.3f);
        Assert.Equal(rest, cam.localPosition);
    }

    [Fact]
    public void CameraRigTrailsTheBallAndCatchesUpWhenSpedUp()
    {
        var ball = Scenes.Level().transform;
        var rig = Object.FindObjectOfType<Follow>();
        Object.FindObjectOfType<SlowMo>().gameObject.SetActive(false);
        Host.Run(1f);
        float gap = ball.position.z - rig.transform.position.z;
        Assert.InRange(gap, 1f, 4f);
        Assert.Equal(ball.position.x, rig.transform.position.x);

        rig.SpeedUp();
        Host.Run(0.2f);
        Assert.InRange(ball.position.z - rig.transform.position.z, 0f, gap / 2);
        Host.Run(6f);
        Assert.True(ball.position.z - rig.transform.position.z > gap);
    }

    [Fact]
    public void SwitchingDirectionEasesTheEmissionColourAndPlaysTheSide()
    {
        var root = Host.Create("Ball");
        var effect = root.AddComponent<DirectionSwitchEffect>();
        effect.PlayerRenderer = root.AddComponent<MeshRenderer>();
        effect.PlayerRenderer.material = new Material();
        effect.PlayerRenderer.material.SetColor("_EmissionColor", new Color(0, 0, 0));
        effect.audioS = root.AddComponent<AudioSource>();
        (effect.LeftSound, effect.RightSound) = (new AudioClip(), new AudioClip());
        (effect.TargetColor, effect.DropColor, effect.LerpSpeed) = (Color.red, new Color(0, 0, 1), 5);
        root.SetActive(true);
        Host.Step();
        Color Emission() => effect.PlayerRenderer.material.GetColor("_EmissionColor");

        effect.Swap();
        Host.Run(2f);
        Assert.Equal(1, Emission().r, 2);
        Assert.Same(effect.LeftSound, effect.audioS.oneShot);
        effect.Swap();
        Host.Run(2f);
        Assert.Equal(0, Emission().r, 2);
        Assert.Same(effect.RightSound, effect.audioS.oneShot);
        effect.Drop();
        Host.Run(3f);
        Assert.Equal(1, Emission().b, 2);
        effect.Reset();
        Host.Step();
        Assert.Equal(new Color(0, 0, 0), Emission());
    }

    [Fact]
    public void MultiplierPickupGivesTheMultiplierAndHidesItsGraphic()
    {
        var player = Scenes.Level();
        var pickup = Object.FindObjectOfType<Multiplier>();
        Host.Run(0.84f);
        Assert.Equal(2, player.ScoreMultiplier);
        Assert.True(pickup.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("CheckpointReached", pickup.pickUpAnimator.state);
        Assert.True(pickup.Gfx.activeSelf);
        Host.Run(0.3f);
        Assert.False(pickup.Gfx.activeSelf);
        pickup.Reset();
        Assert.True(pickup.Gfx.activeSelf);
    }

    [Fact]
    public void SlowMoPickupSlowsTheBallAndHidesItsGraphic()
    {
        var player = Scenes.Level();
        var pickup = Object.FindObjectOfType<SlowMo>();
        Host.Run(1.84f);
        Assert.Equal(2.5f, player.Speed);
        Assert.True(pickup.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("CheckpointReached", pickup.pickupAnimator.state);
        Host.Run(0.34f);
        Assert.True(pickup.Gfx.activeSelf);
        Host.Run(0.1f);
        Assert.False(pickup.Gfx.activeSelf);
        pickup.Reset();
        Assert.True(pickup.Gfx.activeSelf);
    }

    [Fact]
    public void TeleportTargetTakenOnlyByThePlayer()
    {
        var player = Scenes.Level();
        var target = Scenes.Add<TeleportTarget>("Target", Host.Create("Teleport"));
        target.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        target.transform.position = new Vector3(3, 0, 0);
        target.Gfx = Host.Create("Gfx", target.gameObject);
        var other = Host.Create("Crate", target.transform.parent.gameObject);
        other.AddComponent<BoxCollider>().transform.position = new Vector3(3, 0, 0);
        target.transform.parent.gameObject.SetActive(true);
        Host.Run(0.5f);
        Assert.True(target.Gfx.activeSelf);

        player.transform.position = new Vector3(3, 0, 0);
        Host.Run(0.32f);
        Assert.False(target.Gfx.activeSelf);
        target.Reset();
        Assert.True(target.Gfx.activeSelf);
    }

    [Fact]
    public void EnemyStartsItsAnimationThenMovesInItsDirection()
    {
        var root = Host.Create("EnemyTile");
        var details = root.AddComponent<EnemyDetails>();
        details.anim = root.AddComponent<Animator>();
        details.EnemyRenderer = root.AddComponent<MeshRenderer>();
        details.AnimationPivot = Host.Create("Pivot", root).transform;
        details.enemy = Scenes.Add<Enemy>("Enemy", details.AnimationPivot.gameObject);
        details.animClips = new[] { new AnimationClip { name = "Down" }, new AnimationClip { name = "Up" }, new AnimationClip { name = "Right" }, new AnimationClip { name = "Left" } };
        details.startPositions = new[] { Vector3.zero, Vector3.zero, new Vector3(-2, 0, 0), Vector3.zero };
        details.pivotPositions = new[] { Vector3.zero, Vector3.zero, new Vector3(0, 1, 0), Vector3.zero };
        details.SetDetails("2;3.5");
        Assert.Equal("2;3.5", details.GetDetails());
        root.SetActive(true);

        Host.Run(0.46f);
        Assert.Equal("Right", details.anim.state);
        Assert.True(details.EnemyRenderer.enabled);
        Assert.Equal(new Vector3(-2, 1, 0), details.enemy.transform.position);
        Host.Run(1.04f);
        Assert.Equal(1.5f, details.enemy.transform.position.x, 0.1f);

        details.enemy.transform.parent = null;
        details.Reset();
        Assert.Same(details.AnimationPivot, details.enemy.transform.parent);
        Assert.False(details.enemy.gameObject.activeSelf || details.EnemyRenderer.enabled);
        Assert.Equal("Default", details.anim.state);
    }
}
