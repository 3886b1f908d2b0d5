// Stand-in for the Unity player (the host's part): the scene table, the first scene, frames, and typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Player
{
    public class Player
    {
        /// Each scene to the behaviours at its root, by class name (a class not in the build yet is
        /// left out and said so). The message box sits in every scene, the AudioManager (kept across
        /// scenes) in the first; windows (the server choice, the main menu's RushMainMenu, the race
        /// HUD) come from the window manager; KartManager makes itself and lives across scenes.
        public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
        {
            { "track_init", new[] { "InitScene", "BackgroundWorker", "MessageBox", "AudioManager" } },
            { "track_resource_load", new[] { "ResourceLoadScene", "BackgroundWorker", "MessageBox" } },
            { "track_mainmenu", new[] { "MenuScene", "top_bar", "BroadCast", "BackgroundWorker", "MessageBox" } },
            { "track_game", new[] { "LevelLoad", "BackgroundWorker", "MessageBox" } },
            { "track_forest", new[] { "CameraController", "LevelTrace", "BackgroundWorker", "MessageBox" } },
            { "track_desert", new[] { "CameraController", "LevelTrace", "BackgroundWorker", "MessageBox" } },
            { "track_town", new[] { "CameraController", "LevelTrace", "BackgroundWorker", "MessageBox" } },
        };

        readonly TextWriter output;

        public Player(TextWriter output) { this.output = output; }

        /// Registers the scenes and loads the first; frames run at the wall clock's pace, so the
        /// servers' replies arrive while they run.
        public void Load()
        {
            var game = typeof(SelriRex.AbstrProtocol).Assembly;
            foreach (var scene in Scenes)
            {
                var types = scene.Value.Select(n => game.GetType(n)).Where(t => t != null).ToArray();
                foreach (string n in scene.Value.Where(n => game.GetType(n) == null)) Console.Error.WriteLine(scene.Key + ": " + n + " is not in the build yet");
                // A track's scene (its art is not here) films the race with its CameraController's camera, the main one;
                // its LevelTrace keeps the PVE level's statistics and calls the result screen.
                Engine.RegisterScene(scene.Key, () =>
                {
                    foreach (Type t in types)
                    {
                        var go = new GameObject(t.Name);
                        go.AddComponent(t);
                        if (t.Name == "CameraController") { go.tag = "MainCamera"; go.AddComponent<Camera>(); }
                    }
                });
            }
            Engine.RealTime = true;
            Engine.QuitRequested = false;
            Engine.LoadScene("track_init");
            Engine.Step();
        }

        /// Runs one command; false once the player should stop.
        public bool Run(string command)
        {
            string[] w = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            string arg = w.Length > 1 ? w[1].Trim() : "";
            switch (w[0])
            {
                case "screen": output.Write(Screen()); break;
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "quit": Application.Quit(); break;
                case "click":
                    if (!UICamera.Click(Find(arg))) output.WriteLine("cannot click " + arg);
                    Engine.Step();
                    break;
                case "press":
                    // A finger held on (down) or lifted from (up) a widget: the pointer button and the widget's press.
                    int at = arg.LastIndexOf(' ');
                    bool held = arg.Substring(at + 1) != "up";
                    Input.SetMouseButton(0, held);
                    if (!UICamera.Press(Find(arg.Substring(0, at)), held)) output.WriteLine("cannot press " + arg);
                    Engine.Step();
                    break;
                case "type":
                    int cut = arg.LastIndexOf(' ');
                    UIInput input = Find(cut < 0 ? arg : arg.Substring(0, cut))?.GetComponents<UIInput>().FirstOrDefault();
                    if (input == null) output.WriteLine("no input at " + arg); else input.value = arg.Substring(cut + 1);
                    Engine.Step();
                    break;
                case "key":
                    string[] k = arg.Split(' ');
                    Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), k[0], true), k.Length < 2 || k[1] == "down");
                    Engine.Step();
                    break;
                default: output.WriteLine("unknown command: " + w[0]); break;
            }
            return !Engine.QuitRequested;
        }

        /// Every active object that holds a widget: its path, then what it shows.
        public string Screen()
        {
            var lines = new List<string>();
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            {
                var shows = new List<string>();
                foreach (UILabel l in go.GetComponents<UILabel>()) shows.Add("label \"" + l.text.Replace("\n", "\\n") + "\"");
                foreach (UISprite s in go.GetComponents<UISprite>()) shows.Add("sprite " + s.spriteName);
                foreach (UIToggle t in go.GetComponents<UIToggle>()) shows.Add("toggle " + t.value);
                foreach (UIProgressBar p in go.GetComponents<UIProgressBar>()) shows.Add("slider " + p.value.ToString(CultureInfo.InvariantCulture));
                foreach (UIInput i in go.GetComponents<UIInput>()) shows.Add("input \"" + i.value + "\"");
                foreach (UIButtonColor b in go.GetComponents<UIButtonColor>()) shows.Add(b.isEnabled ? "button" : "button disabled");
                foreach (UIImageButton b in go.GetComponents<UIImageButton>()) shows.Add(b.isEnabled ? "button" : "button disabled");
                if (shows.Count == 0 && go.GetComponents<UIEventListener>().Any(e => e.onClick != null || e.onPress != null)) shows.Add("button");
                if (shows.Count > 0 || go.GetComponents<UIWidget>().Length > 0) lines.Add(PathOf(go.transform) + "  " + string.Join("  ", shows));
            }
            lines.Sort(StringComparer.Ordinal);
            return string.Concat(lines.Select(l => l + "\n"));
        }

        // A path is the names from the root, "a/b/c"; a name that several siblings share gets "[i]".
        static IEnumerable<Transform> Roots() { return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null); }
        // A placeholder's group around a field's object (a holder) is looked through, as Find does.
        static IEnumerable<Transform> Children(Transform t)
        {
            return t == null ? Roots() : t.Cast<Transform>().Where(c => c.gameObject.activeSelf).SelectMany(c => Placeholders.IsHolder(c.gameObject) ? Children(c) : new[] { c });
        }
        static Transform Parent(Transform t) { Transform p = t.parent; while (p != null && Placeholders.IsHolder(p.gameObject)) p = p.parent; return p; }

        static string PathOf(Transform t)
        {
            var same = Children(Parent(t)).Where(c => c.name == t.name).ToList();
            string name = same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
            return Parent(t) == null ? name : PathOf(Parent(t)) + "/" + name;
        }

        public static GameObject Find(string path)
        {
            Transform at = null;
            foreach (string part in path.Split('/'))
            {
                int open = part.EndsWith("]") ? part.LastIndexOf('[') : -1;
                string name = open < 0 ? part : part.Substring(0, open);
                int index = open < 0 ? 0 : int.Parse(part.Substring(open + 1, part.Length - open - 2));
                at = Children(at).Where(c => c.name == name).Skip(index).FirstOrDefault();
                if (at == null) return null;
            }
            return at.gameObject;
        }
    }
}
