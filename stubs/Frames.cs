// Stand-in for the game engine's frame loop, time, input, scene loads and console: the host presses
// play with EditorApplication.isPlaying and runs frames with EditorApplication.Step. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEditor
{
    public static class EditorApplication
    {
        static bool playing;

        // Ending play removes every object and puts time and input back.
        public static bool isPlaying
        {
            get => playing;
            set
            {
                if (!value)
                {
                    GameObject.RemoveAll();
                    Time.now = Time.frame = 0;
                    Time.timeScale = 1;
                    Input.Release();
                    Application.loadedLevelName = null;
                    Application.loadedLevel = 0;
                    Application.loading = false;
                }
                playing = value;
            }
        }

        // One frame of 0.02 s times Time.timeScale.
        public static void Step()
        {
            if (!playing)
                return;
            // Update and FixedUpdate both see this same deltaTime, whereas in the engine Update's
            // deltaTime follows real frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.frame++;
            Input.NextFrame();
            foreach (var s in Scripts().Where(s => !s.awoken))
            {
                s.awoken = true;
                s.Call("Awake");
            }
            foreach (var s in Scripts().Where(s => !s.started && s.enabled))
            {
                s.started = true;
                s.Call("Start");
            }
            // FixedUpdate runs exactly once per Step here, just before physics; the engine may run
            // it zero or several times in a frame.
            foreach (var s in Scripts().Where(s => s.started && s.enabled))
                s.Call("FixedUpdate");
            Physics.Simulate();
            foreach (var s in Scripts().Where(s => s.started && s.enabled))
                s.Call("Update");
            MonoBehaviour.RunRoutines();
            UnityEngine.Object.DestroyDue();
            if (Application.loading)
            {
                Application.loading = false;
                GameObject.RemoveAll();
            }
        }

        static List<MonoBehaviour> Scripts() => GameObject.Active().SelectMany(g => g.Scripts()).ToList();
    }
}

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static int frame;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { P, V }

    // Axes hold what the host set; a press counts for the one Step after it.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        static HashSet<object> pressed = new(), down = new();

        /// <summary>
        /// The set value comes back at once, whereas the engine smooths keyboard axes toward it and
        /// only GetAxisRaw skips that smoothing.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressButton(string buttonName) => pressed.Add(buttonName);
        public static void PressKey(KeyCode key) => pressed.Add(key);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new();
        }

        internal static void Release()
        {
            axes.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    // No scene files exist: a load is recorded and every object goes at the end of the frame.
    public static class Application
    {
        internal static bool loading;
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loading = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.loadedLevel = sceneBuildIndex;
            Application.loading = true;
        }
    }
}
