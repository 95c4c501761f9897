/*
 * Checks player movement and the objects the player makes on input: walking, jumping, sliding on a
 * ramp, the heat wave, walls, ramps, waves, sines and pushing boxes. Input is driven through
 * Input.SetAxis, PressButton and PressKey, and positions are read after Run's 0.02-second steps.
 * Private layer masks are set through reflection, as the inspector would set them. Every case
 * starts from Scene.New, most of them through Walker, which puts a Player on ground of layer 8.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// whatIsGround is set to layer 8 only, the layer Scene.Player gives the ground.
    /// </summary>
    static (GameObject, Player) Walker()
    {
        Scene.New();
        var go = Scene.Player();
        var player = go.AddComponent<Player>();
        Scene.Field(player, "whatIsGround", (LayerMask)(1 << 8));
        return (go, player);
    }

    [Fact]
    public void WalkMovesAlongInputAndTurnsTowardIt()
    {
        var (go, _) = Walker();
        Input.SetAxis("Vertical", 1);
        // A vertical axis of 1 held for one second moves the player about 3 units along z, roughly
        // 3 units per second, still facing straight ahead.
        Scene.Run(1);
        Assert.InRange(go.transform.position.z, 2.9f, 3.1f);
        Assert.Equal(Quaternion.identity, go.transform.rotation);

        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Scene.Run(0.1f);
        // Turning toward +x is gradual: after 0.1 seconds forward.x is only 0.5 to 0.7, and 0.5
        // seconds later the player faces +x exactly.
        Assert.InRange(go.transform.forward.x, 0.5f, 0.7f);
        Scene.Run(0.5f);
        Assert.True(go.transform.forward == new Vector3(1, 0, 0));

        Input.SetAxis("Horizontal", 0);
        var (at, facing) = (go.transform.position, go.transform.rotation);
        // With both axes back at 0, the player neither drifts nor turns.
        Scene.Run(0.5f);
        Assert.Equal(at, go.transform.position);
        Assert.Equal(facing, go.transform.rotation);
    }

    [Fact]
    public void JumpRisesAndLandsAndNotAgainInTheAir()
    {
        var (go, _) = Walker();
        var body = go.GetComponent<Rigidbody>();
        // 0.1 seconds lets the player settle on the ground before the jump.
        Scene.Run(0.1f);
        Input.PressButton("Jump");
        Scene.Run(0.3f);
        // The jump carries the player forward as well as up: above y 1.2 and past z 1 after 0.3
        // seconds.
        Assert.True(go.transform.position.y > 1.2f);
        Assert.True(go.transform.position.z > 1);

        var rising = body.velocity.y;
        // A second Jump in the air adds no lift, so the vertical velocity is lower one frame
        // later.
        Input.PressButton("Jump");
        Scene.Run(0.02f);
        Assert.True(body.velocity.y < rising);

        Scene.Run(1.5f);
        // Once landed, the player rests at y 0.5 on top of the ground, having moved about 5 units
        // along z in total.
        Assert.InRange(go.transform.position.y, 0.49f, 0.51f);
        Assert.InRange(go.transform.position.z, 4.5f, 5.5f);
    }

    [Fact]
    public void SlidesAlongZOnARamp()
    {
        var (go, player) = Walker();
        // whatIsRamp is layer 9, the layer given to the long ramp under the player.
        Scene.Field(player, "whatIsRamp", (LayerMask)(1 << 9));
        var ramp = Scene.Box("Ramp", 0, -0.5f, 0);
        ramp.transform.localScale = new Vector3(4, 1, 100);
        ramp.layer = 9;
        Scene.Run(1);
        Assert.True(player.sliding);
        // One second on the ramp slides the player only 0.15 to 0.25 along z.
        Assert.InRange(go.transform.position.z, 0.15f, 0.25f);

        // The push follows game time, so a pause on the ramp stores none.
        Time.timeScale = 0;
        Scene.Run(1);
        Time.timeScale = 1;
        // After unpausing, one frame adds at most 0.01, so the paused frames built up no push.
        Scene.Run(0.02f);
        Assert.InRange(go.transform.position.z, 0.15f, 0.26f);
    }

    [Fact]
    public void HeatWaveSlowsPlayerAndSpeedsEnemyThenRestores()
    {
        Scene.New();
        var player = Scene.Player().AddComponent<Player>();
        var enemy = Scene.Make("Enemy", 0, 0.5f, 50).AddComponent<Enemy>();
        var heat = Scene.Make("Heat");
        // The heat wave takes its dust from a ParticleSystem on the same object.
        heat.AddComponent<HeatWaveEffect>().dust = heat.AddComponent<ParticleSystem>();

        // By 30.1 seconds the wave is on, with the player at 1 and the enemy at 6.
        Scene.Run(30.1f);
        Assert.Equal((1f, 6f), (player.MoveSpeed, enemy.moveSpeed));
        // Five seconds later both are back at 3 and 2. That holds through 44.9 seconds, and by
        // 45.3 the wave is on again.
        Scene.Run(5);
        Assert.Equal((3f, 2f), (player.MoveSpeed, enemy.moveSpeed));
        Scene.Run(9.8f);
        Assert.Equal((3f, 2f), (player.MoveSpeed, enemy.moveSpeed));
        Scene.Run(0.4f);
        Assert.Equal((1f, 6f), (player.MoveSpeed, enemy.moveSpeed));
    }

    [Fact]
    public void WallRisesInFrontOfThePlayerOneAtATime()
    {
        Scene.New();
        var wall = Scene.Template("Wall");
        wall.AddComponent<WallMove>();
        // Wall is placed on a Player at the origin, with an inactive Wall template that carries
        // WallMove.
        Scene.Make("Player", 0, 0, 0, "Player").AddComponent<Wall>().wall = wall;

        Input.PressButton("Fire1");
        Scene.Run(0.02f);
        var first = GameObject.Find("Wall(Clone)");
        // The wall appears 5 units ahead of the player and 2 below. It rises about 0.8 in the
        // first second and only about 0.8 more over the next two, so it slows as it goes.
        Assert.Equal(new Vector3(0, -2, 5), first.transform.position);
        Scene.Run(1);
        Assert.InRange(first.transform.position.y, -1.25f, -1.15f);
        Scene.Run(2);
        Assert.InRange(first.transform.position.y, -0.45f, -0.35f);

        // A second Fire1 while the first wall exists makes no new wall: with the first one hidden,
        // no clone is found. The first wall is removed within 5 more seconds.
        Input.PressButton("Fire1");
        Scene.Run(0.02f);
        first.SetActive(false);
        Assert.Null(GameObject.Find("Wall(Clone)"));
        Scene.Run(5);
        Assert.True(first == null);
    }

    [Fact]
    public void RampAppearsTiltedInFrontOneAtATimeUntilTheTimer()
    {
        Scene.New();
        Scene.Make("Ramper").AddComponent<Ramp>().ramp = Scene.Template("Ramp");
        Input.PressButton("Fire2");
        Scene.Run(0.02f);
        var ramp = GameObject.Find("Ramp(Clone)");
        // The ramp's scale and its -20 degree tilt about x are fixed, and it appears about 2.7 to
        // 3 units ahead on z.
        Assert.Equal(new Vector3(2.53f, 0.14f, 3.38f), ramp.transform.localScale);
        Assert.Equal(Quaternion.Euler(new Vector3(-20, 0, 0)), ramp.transform.rotation);
        Assert.InRange(ramp.transform.position.z, 2.7f, 3);

        // As with the wall, a second Fire2 makes nothing while the first ramp exists, and the
        // first ramp is removed within 5 seconds.
        Input.PressButton("Fire2");
        Scene.Run(0.02f);
        ramp.SetActive(false);
        Assert.Null(GameObject.Find("Ramp(Clone)"));
        Scene.Run(5);
        Assert.True(ramp == null);
    }

    [Fact]
    public void WaveAppearsBesideSpawnForFiveSecondsAndVMakesWaves()
    {
        Scene.New();
        var maker = Scene.Make("Waver");
        var wave = maker.AddComponent<Wave>();
        wave.wave = Scene.Template("Wave");
        wave.spawn = Scene.Make("Spawn", 1, 0, 0);
        Input.PressButton("Fire2");
        Scene.Run(0.02f);
        var made = GameObject.Find("Wave(Clone)");
        // The wave appears 5 units along +x from the spawn at x 1, turned 90 degrees about z, and
        // is gone after 5.1 seconds.
        Assert.Equal(new Vector3(6, 0, 0), made.transform.position);
        Assert.Equal(Quaternion.Euler(new Vector3(0, 0, 90)), made.transform.rotation);
        Scene.Run(5.1f);
        Assert.True(made == null);

        // GenerateSine uses the same spawn point, and V makes a Sine copy exactly at it. Unlike
        // the wall and ramp, a second V makes another copy while the first still exists.
        var sine = maker.AddComponent<GenerateSine>();
        sine.waves = Scene.Template("Sine");
        sine.spawnPoint = wave.spawn;
        Input.PressKey(KeyCode.V);
        Scene.Run(0.02f);
        var first = GameObject.Find("Sine(Clone)");
        Assert.Equal(new Vector3(1, 0, 0), first.transform.position);
        first.SetActive(false);
        Input.PressKey(KeyCode.V);
        Scene.Run(0.02f);
        Assert.NotNull(GameObject.Find("Sine(Clone)"));
    }

    [Fact]
    public void PushBoxPushesATouchedBoxAlongX()
    {
        Scene.New();
        // PushBox on the player box pushes the touching PushBox-tagged box at x 1. Gravity is off,
        // so only the push moves it past x 1.01 within a second.
        Scene.Box("Player", 0, 0, 0, "Player").AddComponent<PushBox>();
        var box = Scene.Box("Box", 1, 0, 0, "PushBox");
        box.AddComponent<Rigidbody>().useGravity = false;
        Scene.Run(1);
        Assert.True(box.transform.position.x > 1.01f);
    }
}
