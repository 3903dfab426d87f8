// Stand-in for the Unity engine (UnityEngine): rendering, physics, audio and animation types; they hold what the code sets and draw, simulate or play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        /// <summary>
        /// An unknown name still gives a new shader here, unlike Unity, which returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name }; return s; }
        public static int PropertyToID(string name) { if (!ids.TryGetValue(name, out var i)) ids[name] = i = ids.Count + 1; return i; }
        internal static string NameOf(int id) { foreach (var kv in ids) if (kv.Value == id) return kv.Key; return "#" + id; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        // A copy of a missing material (Resources.Load gave none) is a blank material.
        public Material(Material source) { if (source == null) return; shader = source.shader; name = source.name; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
        public Material(string contents) { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        /// <summary>
        /// "_Color" and "_MainTex" count as present whatever the shader, unlike Unity, which
        /// answers from the shader's own properties.
        /// </summary>
        public bool HasProperty(string name) => props.ContainsKey(name) || name == "_Color" || name == "_MainTex";
        public bool HasProperty(int id) => HasProperty(Shader.NameOf(id));
        T Get<T>(string n, T d) => props.TryGetValue(n, out var v) && v is T t ? t : d;
        public Color GetColor(string n) => Get(n, Color.white);
        public Color GetColor(int id) => GetColor(Shader.NameOf(id));
        public void SetColor(string n, Color c) => props[n] = c;
        public void SetColor(int id, Color c) => SetColor(Shader.NameOf(id), c);
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public Texture GetTexture(int id) => GetTexture(Shader.NameOf(id));
        public void SetTexture(string n, Texture t) => props[n] = t;
        public void SetTexture(int id, Texture t) => SetTexture(Shader.NameOf(id), t);
        public float GetFloat(string n) => Get(n, 0f);
        public void SetFloat(string n, float f) => props[n] = f;
        public void SetFloat(int id, float f) => SetFloat(Shader.NameOf(id), f);
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.ARGB32;
        public Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(width * height, 0)]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "black" };
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4) { name = "white" }; t.SetPixels(Fill(16, Color.white)); return t; } }
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }
        /// <summary>
        /// An array whose length differs from width times height is silently ignored here, where
        /// Unity reports an error.
        /// </summary>
        public void SetPixels(Color[] colors) { if (colors.Length == pixels.Length) pixels = (Color[])colors.Clone(); }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        /// <summary>
        /// Out-of-range coordinates are always clamped, whatever wrapMode says; Unity repeats them
        /// when the wrap mode is Repeat.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels.Length == 0 ? Color.clear : pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y); float fx = x - x0, fy = y - y0;
            return Color.Lerp(Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx), fy);
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        // Reads only the size from a PNG header; pixels are not decoded.
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is recognised, so JPG gives false here, while Unity also loads JPG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
            return true;
        }
        /// <summary>
        /// Every texture encodes to the same eight signature bytes with no image data, unlike
        /// Unity, which encodes the pixels.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 };
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public bool Create() => true;
        public void Release() { }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any camera found counts as main here, unlike Unity, which takes an enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        public int cullingMask = -1;
        public float depth, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5;
        public float fov { get => fieldOfView; set => fieldOfView = value; }
        public float near { get => nearClipPlane; set => nearClipPlane = value; }
        public float far { get => farClipPlane; set => farClipPlane = value; }
        public bool orthographic;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderTexture targetTexture;
        public Matrix4x4 projectionMatrix = Matrix4x4.identity;
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public float aspect => (float)Screen.width / Screen.height;
        public void Render() { }

        // A simple projection: orthographic by orthographicSize, else perspective by fieldOfView, looking down +z.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = transform.InverseTransformPoint(p);
            // projectionMatrix is not used; Unity projects through the camera's projection matrix,
            // so a custom matrix changes its result but not this one.
            float h = orthographic ? orthographicSize : Math.Max(l.z, 1e-4f) * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(0.5f + l.x / (2 * h * aspect), 0.5f + l.y / (2 * h), l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { var r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var v = ScreenToViewportPoint(p);
            float h = orthographic ? orthographicSize : Math.Max(v.z, 1e-4f) * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z));
        }
    }

    public class Renderer : Component
    {
        Material[] mats = { null };
        public bool enabled = true;
        /// <summary>
        /// material and sharedMaterial are the same object here, unlike Unity, where reading
        /// material gives the renderer its own copy.
        /// </summary>
        public Material material { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => mats; set => mats = value ?? new Material[0]; }
        public Material[] sharedMaterials { get => mats; set => materials = value; }
        /// <summary>
        /// A box at the position sized by lossyScale, not the mesh's world bounds as in Unity;
        /// Collider.bounds is built the same way.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Bounds bounds;
        /// <summary>
        /// Fills zero vectors, unlike Unity, which computes normals from the triangles.
        /// </summary>
        public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
        public void RecalculateBounds() { }
        public void MarkDynamic() { }
        /// <summary>
        /// normals and colors are kept here, while Unity's Clear drops all vertex data.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Gives the shared mesh itself, unlike Unity, which duplicates the shared mesh on first
        /// access.
        /// </summary>
        public Mesh mesh { get => sharedMesh ?? (sharedMesh = new Mesh()); set => sharedMesh = value; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; public Vector3 extents { get => size * 0.5f; set => size = value * 2; } }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
    }

    public struct RaycastHit { public Collider collider; public Vector3 point, normal; public float distance; public Transform transform => collider?.transform; }

    // No physics here: nothing is hit.
    public static class Physics
    {
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance) => new RaycastHit[0];
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance, int layerMask) => new RaycastHit[0];
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance) => new RaycastHit[0];
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask) => new RaycastHit[0];
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { hit = default; return false; }
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera) => new Plane[6];
        /// <summary>
        /// Every box passes, so nothing is culled, unlike Unity, which tests the bounds against the
        /// frustum planes.
        /// </summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) => true;
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

    public class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
        public bool isReadyToPlay => true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true, ignoreListenerVolume;
        public float volume = 1, pitch = 1, time;
        public int timeSamples, priority = 128;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause even after a non-looping clip ends, unlike
        /// Unity, where it turns false; the delay overload plays at once.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Play(ulong delay) => Play();
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length = 1, frameRate = 30;
        public WrapMode wrapMode;
    }

    // Holds its clips and which one plays; a clip "plays" for its length in game time unless it loops; queued clips follow it.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        readonly Queue<string> queued = new Queue<string>();
        string playing; float playStart;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : clip != null && clip.name == name ? clip : null;
        public bool Play() => Play(clip?.name);
        public bool Play(string animation)
        {
            if (animation == null) return false;
            Ensure(animation);
            queued.Clear(); playing = animation; playStart = Time.time;
            return true;
        }
        void Ensure(string n) { if (GetClip(n) == null) clips[n] = new AnimationClip { name = n }; }
        /// <summary>
        /// Switches at once with no fade, dropping any queued clips.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers)
        {
            if (queue == QueueMode.PlayNow || !isPlaying) Play(animation); else queued.Enqueue(animation);
        }
        public void Stop() { playing = null; queued.Clear(); }
        public bool IsPlaying(string name) => isPlaying && playing == name;
        bool Runs(string n)
        {
            var c = GetClip(n);
            var wm = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
            return wm == WrapMode.Loop || wm == WrapMode.PingPong || wm == WrapMode.ClampForever || Time.time - playStart < c.length;
        }
        public bool isPlaying
        {
            get
            {
                // Queued clips move on only when isPlaying is read (IsPlaying(name) reads it too),
                // not each frame as in Unity.
                while (playing != null && !Runs(playing) && queued.Count > 0) { playStart += GetClip(playing).length; playing = queued.Dequeue(); Ensure(playing); }
                return playing != null && Runs(playing);
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        /// <summary>
        /// A trigger stays set and reads true through GetBool, unlike Unity, where a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        string state;
        public void Play(string stateName) => state = stateName;
        // The state last played; the controller asset that would move it on is art that isn't here.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        // A name matches with or without its layer ("Base Layer.Fly" or "Fly").
        public bool IsName(string name) => state != null && name != null && (state == name || state.EndsWith("." + name) || name.EndsWith("." + state));
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool loop, playOnAwake = true;
        public float duration = 5, startDelay, playbackSpeed = 1;
        /// <summary>
        /// A non-looping system keeps isPlaying true after its duration until Stop, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
        public void Simulate(float t) { }
    }

    public class Projector : Behaviour
    {
        public Material material;
        public float nearClipPlane, farClipPlane, fieldOfView, orthographicSize, aspectRatio;
        public bool orthographic;
        public int ignoreLayers;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static FogMode fogMode { get; set; }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public class RectOffset { public int left, right, top, bottom; public RectOffset() { } public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; } }
    public class GUIStyle { public RectOffset padding = new RectOffset(), margin = new RectOffset(); public int fontSize; public bool wordWrap; }

    // Immediate-mode debug GUI: nothing is drawn and no button is ever pressed.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static void Box(Rect r, string text) { }
        public static void Box(Rect r, string text, GUIStyle style) { }
        public static bool Button(Rect r, string text) => false;
        public static bool Button(Rect r, string text, GUIStyle style) => false;
        public static void DrawTexture(Rect r, Texture t) { }
        public static void BeginGroup(Rect r) { }
        public static void BeginGroup(Rect r, GUIStyle style) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) => scrollPosition;
        public static void EndScrollView() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static uint usedHeapSize => (uint)GC.GetTotalMemory(false);
        public static uint GetMonoHeapSize() => (uint)GC.GetTotalMemory(false);
        public static uint GetMonoUsedSize() => (uint)GC.GetTotalMemory(false);
        /// <summary>
        /// Always 0, unlike Unity, which reports the object's memory use.
        /// </summary>
        public static int GetRuntimeMemorySize(Object o) => 0;
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    // No on-screen keyboard here: one opened is done at once with the text it was given.
    public class TouchScreenKeyboard
    {
        public string text { get; set; }
        public bool done => true;
        public bool active { get; set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
            => new TouchScreenKeyboard { text = text };
    }
}
