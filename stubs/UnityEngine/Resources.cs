// Stand-in for the Unity engine: Resources.Load (TextAssets from 002_Protocol/Resources, placeholders for the rest) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".xml", ".txt", ".bytes" };

        static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string key = path + "|" + type.FullName;
            Object o;
            if (loaded.TryGetValue(key, out o) && o) return o;
            return loaded[key] = Find(path, type);
        }

        static Object Find(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = textExtensions.Select(e => Path.Combine(Folder, path + e)).FirstOrDefault(File.Exists);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            // A sound kept as a blank file of its name: a blank clip.
            if ((type == typeof(Object) || type == typeof(AudioClip)) && File.Exists(Path.Combine(Folder, path + ".ogg"))) return new AudioClip { name = name };
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A prefab whose content is not here: an asset placeholder, filled when instantiated.
                var prefab = new GameObject(name, true) { placeholder = true };
                if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                return type.IsAbstract ? prefab.GetComponent(type) : prefab.AddComponent(type);
            }
            // Missing art (textures, audio, materials...): a blank object of the type asked for.
            if (type.IsAbstract) return null;
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return WWW.Decode(data); } }
        public override string ToString() { return text; }
    }
}
