// Stand-in for the Unity engine: cameras, renderers and art assets (no drawing; blank assets keep their settings).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? aspectSet;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public float aspect { get { return aspectSet ?? (float)pixelWidth / pixelHeight; } set { aspectSet = value; } }
        public void ResetAspect() { aspectSet = null; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        public static Camera mainCamera { get { return main; } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras
        {
            get { return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        // Half extents of the view at distance z from the camera.
        void Half(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * z;
            hw = hh * aspect;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hw, hh;
            Half(local.z, out hw, out hh);
            if (hh == 0) return new Vector3(pixelWidth / 2f, pixelHeight / 2f, local.z);
            return new Vector3((local.x / hw + 1) / 2 * pixelWidth, (local.y / hh + 1) / 2 * pixelHeight, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float hw, hh;
            Half(position.z, out hw, out hh);
            var local = new Vector3((position.x / pixelWidth * 2 - 1) * hw, (position.y / pixelHeight * 2 - 1) * hh, position.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return ScreenToWorldPoint(new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z)); }
        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z); }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.forward : (near - transform.position).normalized);
        }
        public Ray ViewportPointToRay(Vector3 position) { return ScreenPointToRay(ViewportToScreenPoint(position)); }
        public void Render() { }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material material
        {
            get { if (sharedMaterial == null) sharedMaterial = new Material((Shader)null) { name = name }; return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])(value ?? new Material[0]).Clone(); } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public class MeshFilter : Component { public Mesh mesh { get; set; } public Mesh sharedMesh { get; set; } }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var kv in source.values) values[kv.Key] = kv.Value; name = source.name; }
        Material() { }
        public Shader shader { get; set; }
        T Get<T>(string n, T fallback) { object v; return values.TryGetValue(n, out v) ? (T)v : fallback; }
        public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetColor(string propertyName, Color value) { values[propertyName] = value; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetVector(string propertyName, Vector4 value) { values[propertyName] = value; }
        public bool HasProperty(string propertyName) { return values.ContainsKey(propertyName); }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex_ST_offset", Vector2.zero); } set { values["_MainTex_ST_offset"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex_ST_scale", new Vector2(1, 1)); } set { values["_MainTex_ST_scale"] = value; } }
    }
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
    }
    public class Texture2D : Texture
    {
        Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public void Apply() { }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }
        public int depth { get; set; }
        public bool Create() { return true; }
        public void Release() { }
    }
    public class Mesh : Object { }
    public class Sprite : Object { }
    public class Font : Object { }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }
    // Play state only: no sound comes out.
    public class AudioSource : Behaviour, ITick
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; time = 0f; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        void ITick.Tick(float dt)
        {
            if (!isPlaying || !enabled) return;
            time += dt * pitch;
            if (time >= clip.length) { if (loop && clip.length > 0) time %= clip.length; else Stop(); }
        }
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 3;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(names.Length - 1, index)); }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class GUI
    {
        // Immediate-mode GUI is not drawn, so nothing is ever clicked.
        public static bool Button(Rect position, string text) { return false; }
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
    }

    public static class Profiler
    {
        // The bytes of managed state this stand-in cannot measure: it reports none.
        public static int GetRuntimeMemorySize(Object o) { return 0; }
    }
}
