// Stand-ins for the game engine's animation, particles, resources, inspector attributes, UI and
// event system: they keep the values they are given and draw nothing. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, object> values = new();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
    }

    public class ParticleSystem : Component
    {
        public void Clear(bool withChildren = true) { }
    }

    public class Sprite : Object { }

    public static class Resources
    {
        // A T named after the file when Resources/PATH.png lies beside the program.
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Sprite overrideSprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
