// Stand-in for the Unity engine: rendering, audio, physics and animation components and assets. They keep
// their state only; nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class TextAsset : Object { public string text { get; set; } = ""; }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class Collision { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

        public Material() { }
        public Material(Material source)
        {
            if (ReferenceEquals(source, null)) return;
            name = source.name; mainTexture = source.mainTexture;
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
            foreach (var kv in source.offsets) offsets[kv.Key] = kv.Value;
            foreach (var kv in source.scales) scales[kv.Key] = kv.Value;
        }

        public Texture mainTexture { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return Get(offsets, "_MainTex", Vector2.zero); } set { offsets["_MainTex"] = value; } }
        public Vector2 mainTextureScale { get { return Get(scales, "_MainTex", Vector2.one); } set { scales["_MainTex"] = value; } }
        /// <summary>An unset colour reads as opaque white.</summary>
        public Color GetColor(string propertyName) { return Get(colors, propertyName, Color.white); }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(offsets, propertyName, Vector2.zero); }

        static T Get<T>(Dictionary<string, T> d, string key, T fallback) { T v; return d.TryGetValue(key, out v) ? v : fallback; }
    }

    public class Renderer : Component
    {
        Material _material;
        bool instanced;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return _material; } set { _material = value; instanced = false; } }
        /// <summary>Like Unity, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced) { _material = new Material(_material); instanced = true; }
                return _material;
            }
            set { _material = value; instanced = true; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { public Mesh mesh { get; set; } }
    public class TextMesh : Component { public string text { get; set; } = ""; }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even with no clip or with a clip that does not loop;
        /// Unity clears it when playback ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { public static bool pause { get; set; } }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector3 force) { }
    }
    public class ConstantForce : Behaviour
    {
        public Vector3 force { get; set; }
        public Vector3 relativeTorque { get; set; }
    }

    public class AnimationState { public float speed { get; set; } = 1f; }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying { get; private set; }
        public AnimationState this[string name]
        {
            // An unknown name creates, stores and returns a new state here; Unity returns null for
            // a name that has no clip.
            get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
        }
        /// <summary>
        /// Both overloads always return true and set isPlaying for good; Unity returns false when
        /// there is no clip to play and clears isPlaying when the animation ends.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { isPlaying = true; return true; }
    }

    /// <summary>An orthographic camera looking along its forward axis: screen pixels map linearly to the
    /// world, orthographicSize being half the visible height.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// pixelRect, pixelWidth and pixelHeight always cover the whole screen and ignore rect; in
        /// Unity they follow the camera's viewport rect.
        /// </summary>
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
        public float pixelWidth { get { return Screen.width; } }
        public float pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (var go in Engine.SceneObjects())
                    if (go.tag == "MainCamera" && go.activeSelf)
                    {
                        var c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float u = UnitsPerPixel;
            var local = new Vector3((p.x - Screen.width / 2f) * u, (p.y - Screen.height / 2f) * u, p.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = 2f * orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward);
        }
    }
}
