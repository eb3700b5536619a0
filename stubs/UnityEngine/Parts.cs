// Stand-in for Unity's engine: the parts the scripts use. They draw nothing, play nothing and
// simulate no physics; they keep what the scripts set so that the start program can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared;
        public Material material => shared ??= new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var value) ? value : default;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    // A blank placeholder: only its name.
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Component
    {
        public string played;
        public void Play(string clip) => played = clip;
    }

    public class Light : Component { public float intensity; }

    public class Camera : Component { public float fieldOfView = 60; }

    public class Rigidbody : Component { public Vector3 velocity; }

    // A box of this size around its object's position.
    public class Collider : Component { public Vector3 size = new Vector3(1, 1, 1); }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin;
        public static void Label(Rect position, string text, string style) => Engine.labels.Add(text);
    }
}
