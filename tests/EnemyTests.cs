/*
 * Drives Enemy, Spawner, Throwing, FireBallDie, Sunray and SunrayLauncher inside worlds built with
 * Scene, then reads positions, flags and object lifetimes after stepping frames. Every case starts
 * from Scene.New, either directly or through Chaser or Thrower. Timings follow Run, which counts
 * in 0.02-second steps. Ranges are used wherever motion builds up over many frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Puts a Player-tagged object at the origin and an Enemy z units away at the same height, so
    /// the chase runs straight along -z. Death later turns the capsule collider into a trigger.
    /// </summary>
    static Enemy Chaser(float z)
    {
        Scene.New();
        Scene.Make("Player", 0, 0.5f, 0, "Player");
        var enemy = Scene.Make("Enemy", 0, 0.5f, z);
        enemy.AddComponent<CapsuleCollider>();
        return enemy.AddComponent<Enemy>();
    }

    [Fact]
    public void ChasesThePlayerAndStopsCloseBy()
    {
        var enemy = Chaser(10);
        // Run(1) is 50 steps. Going from z 10 to about 8 means the enemy covers roughly 2 units
        // per second.
        Scene.Run(1);
        Assert.InRange(enemy.transform.position.z, 7.9f, 8.1f);
        Assert.False(enemy.close);
        // At that pace, four more seconds would carry it past the player. The 1.9 to 2.05 range
        // shows it halts about 2 units short and sets close.
        Scene.Run(4);
        Assert.InRange(enemy.transform.position.z, 1.9f, 2.05f);
        Assert.True(enemy.close);
    }

    [Fact]
    public void ThreeHitsKillItOnceAndItStopsChasing()
    {
        var enemy = Chaser(10);
        // One frame lets the enemy start before any damage is dealt.
        Scene.Run(0.02f);
        enemy.takeDamage(1);
        enemy.takeDamage(1);
        Assert.False(enemy.dead);
        // The third single hit kills it. The fourth hit checks that health stays at 0 once dead.
        enemy.takeDamage(1);
        Assert.True(enemy.dead);
        Assert.True(enemy.GetComponent<CapsuleCollider>().isTrigger);
        enemy.takeDamage(1);
        Assert.Equal(0, enemy.currentHealth);
        // Recording the position and then running a second shows that a dead enemy no longer
        // moves.
        var at = enemy.transform.position;
        Scene.Run(1);
        Assert.Equal(at, enemy.transform.position);
    }

    [Fact]
    public void SinkingLeavesAPickUpAndRemovesItAfterThreeSeconds()
    {
        var enemy = Chaser(10);
        enemy.gameObject.AddComponent<Rigidbody>();
        // The pick-up is an inactive template, so the dropped copy is found by its "(Clone)" name.
        enemy.HealthPickUp = Scene.Template("PickUp");
        Scene.Run(0.02f);
        enemy.takeDamage(3);
        enemy.StartSinking();
        // The copy appears exactly where the enemy stood when it began to sink.
        Assert.Equal(enemy.transform.position, GameObject.Find("PickUp(Clone)").transform.position);
        var y = enemy.transform.position.y;
        Scene.Run(1);
        // A drop of about 2.5 in one second is a sinking rate of roughly 2.5 units per second.
        Assert.InRange(enemy.transform.position.y, y - 2.55f, y - 2.45f);
        // This brings the time since StartSinking to 3.1 seconds, past the three-second mark, so
        // the enemy is destroyed and compares equal to null.
        Scene.Run(2.1f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void PlayerEnteringTheSpawnerMakesTwoEnemiesAtItsPoint()
    {
        Scene.New();
        var player = Scene.Box("Player", 0, 0.5f, -20, "Player");
        var template = Scene.Template("Enemy");
        template.AddComponent<Enemy>();
        // Eight spawners share one spot, each with a child Point at (5, 0, 5). At two enemies
        // each, that gives 16.
        var spawners = new Spawner[8];
        for (var i = 0; i < spawners.Length; i++)
        {
            spawners[i] = Scene.Box("Spawner", trigger: true).AddComponent<Spawner>();
            Scene.Make("Point", 5, 0, 5).transform.SetParent(spawners[i].transform);
            spawners[i].enemies = template;
        }
        Scene.Run(0.02f);
        // Moving the player from z -20 to the origin enters every spawner's trigger in the same
        // frame.
        player.transform.position = Vector3.zero;
        Scene.Run(0.02f);
        // Each spawner removes itself after firing, so none can fire a second time.
        Assert.All(spawners, s => Assert.True(s == null));
        var count = 0;
        // GameObject.Find only returns active objects, so deactivating each clone once it is
        // checked lets the loop count every clone exactly once.
        for (GameObject e; (e = GameObject.Find("Enemy(Clone)")) != null; count++)
        {
            Assert.Equal(new Vector3(5, 0, 5), e.transform.position);
            e.SetActive(false);
        }
        Assert.Equal(16, count);
    }

    [Fact]
    public void ThrowsEveryFiveSecondsOntoTheTargetAndRemovesTheProjectile()
    {
        var thrower = Thrower(8);
        // No fireball exists at 5.4 seconds but one does at 5.6, so the first throw happens at
        // about the five-second mark.
        Scene.Run(5.4f);
        Assert.Null(GameObject.Find("Fireball(Clone)"));
        Scene.Run(0.2f);
        var proj = GameObject.Find("Fireball(Clone)");
        // The fireball starts just in front of the thrower at the origin, heading for the target
        // on +z.
        Assert.InRange(proj.transform.position.z, 0.01f, 1);
        Scene.Run(0.6f);
        // Going higher than y 1 shows the throw arcs instead of flying flat.
        Assert.True(proj.transform.position.y > 1);
        Scene.Run(0.8f);
        // About 1.6 seconds after it appears, the fireball is at the target 8 units away.
        Assert.True(Vector3.Distance(proj.transform.position, thrower.Target.position) < 0.5f);
        // The fireball appeared between 5.4 and 5.6 seconds and is gone between 16.7 and 17.1, so
        // it lives for a little over eleven seconds.
        Scene.Run(9.7f);
        Assert.True(proj != null);
        Scene.Run(0.4f);
        Assert.True(proj == null);

        // A target between 10 and 15 units away is hit too.
        thrower = Thrower(12);
        // At 7.4 seconds the first throw has launched and had about two seconds of flight, the
        // same as with the nearer target.
        Scene.Run(7.4f);
        Assert.True(Vector3.Distance(GameObject.Find("Fireball(Clone)").transform.position, thrower.Target.position) < 0.5f);
    }

    /// <summary>
    /// Builds a thrower at the origin, a target on the +z axis and an inactive Fireball template to
    /// copy.
    /// </summary>
    static Throwing Thrower(float targetZ)
    {
        Scene.New();
        var thrower = Scene.Make("Thrower").AddComponent<Throwing>();
        thrower.Target = Scene.Make("Target", 0, 0, targetZ).transform;
        thrower.projectile = Scene.Template("Fireball");
        return thrower;
    }

    [Fact]
    public void FireballBreaksOnThePlayerOrLayerSixOnly()
    {
        Scene.New();
        var ball = Scene.Box("Fireball", 0, 0, 0, "Fireball");
        ball.AddComponent<FireBallDie>();
        // An untagged box on the default layer touches the ball for 0.1 seconds without breaking
        // it.
        Scene.Box("Rock", 1, 0, 0);
        Scene.Run(0.1f);
        Assert.True(ball != null);
        // Setting layer 6 after the box is created is enough: the next frame's contact destroys
        // the ball.
        Scene.Box("Wall", -1, 0, 0).layer = 6;
        Scene.Run(0.02f);
        Assert.True(ball == null);

        // A second ball, high above the first, touches only the Player box one unit above it.
        ball = Scene.Box("Fireball", 0, 10, 0, "Fireball");
        ball.AddComponent<FireBallDie>();
        Scene.Box("Player", 0, 11, 0, "Player");
        Scene.Run(0.02f);
        Assert.True(ball == null);
    }

    [Fact]
    public void SunrayEveryTenSecondsTravelsTowardThePlayer()
    {
        Scene.New();
        // The player is 10 units along +z from the launcher, so rays should move along z with x
        // staying 0.
        Scene.Make("Player", 0, 0, 10, "Player");
        var ray = Scene.Template("SunRay");
        ray.AddComponent<Sunray>();
        Scene.Make("Launcher").AddComponent<SunrayLauncher>().SunRay = ray;
        // This is 501 steps, just past the first ten-second launch.
        Scene.Run(10.02f);
        var first = GameObject.Find("SunRay(Clone)");
        Scene.Run(0.1f);
        // The ray covers roughly 0.2 units in 0.1 seconds, about 2 units per second.
        Assert.InRange(first.transform.position.z, 0.15f, 0.25f);
        Assert.Equal(0, first.transform.position.x);
        // Ten more seconds remove the first ray, while the next ten-second launch has made
        // another.
        Scene.Run(10);
        Assert.True(first == null);
        Assert.NotNull(GameObject.Find("SunRay(Clone)"));

        // Console output is captured for one frame so the collider's printed text can be checked.
        // The original writer is restored before the assertion, which may throw.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // The trigger and an untagged box overlap at y 50, away from the player and the rays.
        Scene.Box("Collider", 0, 50, 0, trigger: true).AddComponent<SunrayCollider>();
        Scene.Box("Thing", 0, 50, 0);
        Scene.Run(0.02f);
        Console.SetOut(console);
        Assert.Contains("yo", output.ToString());
    }
}
