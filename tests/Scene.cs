using System.Reflection;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// The engine has one world, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds objects in code as a scene would, and steps frames as the engine does.
static class Scene
{
    // Ends the last play, so each test starts from an empty world, and presses play.
    public static void New()
    {
        EditorApplication.isPlaying = false;
        EditorApplication.isPlaying = true;
    }

    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    // An object with a box collider.
    public static GameObject Box(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool trigger = false)
    {
        var g = Make(name, x, y, z, tag);
        g.AddComponent<Collider>().isTrigger = trigger;
        return g;
    }

    // A prefab: inactive, so it gets no messages until it is copied.
    public static GameObject Template(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    // A player with Rigidbody, collider and Animator, standing on ground of layer 8.
    public static GameObject Player(float z = 0)
    {
        var ground = Box("Ground", 0, -0.5f, 0);
        ground.transform.localScale = new Vector3(100, 1, 100);
        ground.layer = 8;
        var player = Box("Player", 0, 0.5f, z, "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        return player;
    }

    // The MainCamera's blur, which PlayerHealth and Health set.
    public static BlurOptimized Blur() => Make("Main Camera", 0, 50, 0, "MainCamera").AddComponent<BlurOptimized>();

    public static Slider Slider() => Make("Slider").AddComponent<Slider>();

    public static void Run(float seconds)
    {
        for (var t = 0.01f; t < seconds; t += 0.02f)
            EditorApplication.Step();
    }

    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    // Private fields, read and set as the engine's inspector does.
    public static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

    public static void Field(object o, string name, object value) => o.GetType().GetField(name, Any).SetValue(o, value);
}
