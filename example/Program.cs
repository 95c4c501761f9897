// The engine's part: builds one level in code, as a scene file would, and plays it with the
// stand-in in stubs/.
using System;
using System.IO;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

static class Program
{
    /// <summary>
    /// A unit box whose centre sits at height y, so the default 0.5 rests it on the ground's top
    /// face at 0 (ground centre -0.5, height 1). The Collider is left off where a caller adds its
    /// own collider or needs none.
    /// </summary>
    static GameObject Make(string name, float z, float y = 0.5f, string tag = "Untagged", bool collider = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(0, y, z);
        if (collider)
            g.AddComponent<Collider>();
        return g;
    }

    /// <summary>
    /// Inactive, so Step runs none of its scripts and Find skips it; it serves as a template held
    /// in a script's field.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static void Main()
    {
        var ground = Make("Ground", 20, -0.5f);
        ground.transform.localScale = new Vector3(10, 1, 60);
        // Layer 8 is the bit 1 << 8 = 256 that the player's whatIsGround mask selects below.
        ground.layer = 8;

        var player = Make("Player", 0, tag: "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        var walker = player.AddComponent<Player>();
        // Set as the inspector does: the ground's layer.
        typeof(Player).GetField("whatIsGround", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(walker, (LayerMask)(1 << 8));
        var playerHealth = player.AddComponent<PlayerHealth>();
        var health = player.AddComponent<Health>();
        player.AddComponent<Pickup>();
        var wall = Prefab("Wall");
        wall.AddComponent<WallMove>();
        player.AddComponent<Wall>().wall = wall;

        Make("Main Camera", -10, 5, "MainCamera", false).AddComponent<BlurOptimized>();
        playerHealth.healthSlider = Make("Health Slider", 0, 0, collider: false).AddComponent<Slider>();
        health.slider = Make("Water Slider", 0, 0, collider: false).AddComponent<Slider>();
        var meter = Make("Water Meter", 0, 0, collider: false);
        meter.AddComponent<WaterMeter>();
        // Parented so that the image is found among the meter's children.
        Make("Water Image", 0, 0, collider: false).AddComponent<Image>().transform.SetParent(meter.transform);

        // Built without the plain box so that the CapsuleCollider is its only collider.
        var enemy = Make("Enemy", -10, collider: false);
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<Rigidbody>();
        var pickUp = Prefab("HealthPickUp");
        pickUp.AddComponent<HealthPickUp>();
        enemy.AddComponent<Enemy>().HealthPickUp = pickUp;

        var water = Make("Water", 16, tag: "Water");
        var bottle = Make("Bottle", 20);
        bottle.GetComponent<Collider>().isTrigger = true;
        bottle.AddComponent<Bottle>();
        Make("Win Area", 32).AddComponent<WinArea>();

        // The scripts' own logging (WaterMeter prints every frame) is left out.
        var output = Console.Out;
        Console.SetOut(TextWriter.Null);
        EditorApplication.isPlaying = true;
        // Held for the whole run, since axes keep their value until play ends.
        Input.SetAxis("Vertical", 1);
        // At 0.02 s a frame, 1000 frames make 20 s of game time; the run also ends once LoadLevel
        // has recorded a level name.
        for (int frame = 1; frame <= 1000 && Application.loadedLevelName == null; frame++)
        {
            // A press counts only for the single Step that follows, so each button is down for one
            // frame.
            if (frame == 75)
                Input.PressButton("Jump");
            if (frame == 250)
                Input.PressButton("Fire1");
            EditorApplication.Step();
            // Every 50 frames is one game second. The null test follows engine equality, so the
            // report stops once the player is destroyed.
            if (frame % 50 == 0 && player != null)
            {
                var built = GameObject.Find("Wall(Clone)");
                output.WriteLine($"{Time.time:F0} s: player at {player.transform.position}, PlayerHealth {PlayerHealth.currentHealth:F2}, " +
                    $"Health {health.health:F2}, water {(water == null ? "taken" : "there")}, bottle {(bottle == null ? "taken" : "there")}" +
                    (built == null ? "" : $", wall at {built.transform.position}"));
            }
        }
        // Prints "nothing" when no level name was recorded.
        output.WriteLine($"Loaded: {Application.loadedLevelName ?? "nothing"}");
        EditorApplication.isPlaying = false;
    }
}
