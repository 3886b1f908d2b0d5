// Stand-in for the Unity engine: cameras, renderers and art assets (no drawing; blank assets keep their settings).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float Near = 0.3f;
        float? aspectSet;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }
        public float aspect { get { return aspectSet ?? (float)Width / Height; } set { aspectSet = value; } }
        public void ResetAspect() { aspectSet = null; }
        int Width { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        int Height { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public static Camera main { get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
        public static Camera mainCamera { get { return main; } }
        public static Camera[] allCameras
        {
            get { return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
        }

        // Perspective projection: half height of the view at distance z is tan(fov/2) * z.
        float HalfHeight(float z) { return (float)Math.Tan(fieldOfView * Math.PI / 360.0) * z; }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hh = HalfHeight(local.z);
            if (hh == 0) return new Vector3(Width / 2f, Height / 2f, local.z);
            return new Vector3((local.x / (hh * aspect) + 1) / 2 * Width, (local.y / hh + 1) / 2 * Height, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float hh = HalfHeight(position.z);
            var local = new Vector3((position.x / Width * 2 - 1) * hh * aspect, (position.y / Height * 2 - 1) * hh, position.z);
            return transform.position + transform.rotation * local;
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, Near));
            return new Ray(near, near - transform.position);
        }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material material
        {
            // The getter hands back the shared material itself, so changes reach every renderer
            // using it; Unity's material getter first makes a copy for this renderer.
            get { if (sharedMaterial == null) sharedMaterial = new Material { name = name }; return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] materials { get { return (Material[])mats.Clone(); } set { mats = (Material[])(value ?? new Material[0]).Clone(); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Material : Object
    {
        [NonSerialized] readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal Material() { }
        public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
        public Texture mainTexture { get { object t; return values.TryGetValue("_MainTex", out t) ? (Texture)t : null; } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get; set; }
    }
    public class Texture : Object
    {
        /// <summary>
        /// Every texture here reports 2 by 2 unless it is a RenderTexture; Unity gives a texture's
        /// real size.
        /// </summary>
        internal int width = 2, height = 2;
    }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
    }
    public class AudioClip : Object { }
    // No sound comes out here: a source keeps the names of the clips it played.
    public class AudioSource : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public void PlayOneShot(AudioClip clip) { played.Add(clip.name); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1280 by 720 here; Unity reports the size of the actual window or
        /// display.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class QualitySettings
    {
        // Nothing is drawn, so there is no quality to change.
        public static void SetQualityLevel(int index) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Blit copies nothing here; Unity draws source into dest through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class GUI
    {
        // Immediate-mode GUI is not drawn, so nothing is ever clicked.
        public static bool Button(Rect position, string text) { return false; }
    }

    public static class Profiler
    {
        // The stand-in cannot measure an object's native memory: it reports none.
        public static int GetRuntimeMemorySize(Object o) { return 0; }
    }
}
