// Stand-in for the Unity engine: GameObject (components, activation, tags, lookup, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;   // DontDestroyOnLoad
        internal bool isAsset;      // a prefab from Resources: outside the scene, gets no messages
        internal bool placeholder;  // stands for scene or prefab content that is not here
        internal bool holder;       // a placeholder's group around a field's object, left out of names and paths
        Transform trans;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            trans = new Transform();
            Attach(trans);
            Engine.Register(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && !isAsset && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in trans.SelfAndDescendants().ToList()) t.gameObject.SetActive(state);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return trans;
            // Through ConcreteType, asking for Collider adds a BoxCollider and asking for Renderer
            // adds a MeshRenderer; Unity refuses to add an abstract component type.
            Component c = (Component)Activator.CreateInstance(ConcreteType(componentType), true);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        // What a placeholder adds for an abstract type asked of it.
        internal static Type ConcreteType(Type t)
        {
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            // An abstract stand-in (a plugin's base class, e.g. a tween): its first concrete kind by name.
            if (t.IsAbstract && !t.IsInterface && Cloner.IsStandIn(t))
                return t.Assembly.GetTypes().Where(s => s.IsSubclassOf(t) && !s.IsAbstract).OrderBy(s => s.Name).FirstOrDefault() ?? t;
            return t;
        }
        internal bool CanAdd(Type t)
        {
            t = ConcreteType(t);
            return placeholder && !destroyed && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            // A placeholder's group (holder) is not in the prefab: its owner answers for what it holds.
            if (holder && trans.parent != null && trans.parent.gameObject.components.Any(type.IsInstanceOfType)) return trans.parent.gameObject.GetComponent(type);
            // On a placeholder this creates and returns a component that was not there, whereas
            // Unity's GetComponent never adds one and gives null.
            return CanAdd(type) ? Placeholders.Add(this, type) : null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public Component GetComponentInChildren(Type type)
        {
            foreach (Transform t in trans.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            return CanAdd(type) ? Placeholders.Add(this, type) : null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return trans.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components).Where(type.IsInstanceOfType).ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component GetComponentInParent(Type type)
        {
            // Components on inactive objects are returned here too, unlike Unity's
            // GetComponentInParent, which skips inactive GameObjects unless includeInactive is
            // passed.
            for (Transform t = trans; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in Engine.SceneObjects().Where(g => g.trans.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    Transform t = parts.Length == 1 ? root.trans : root.trans.FindExisting(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string is accepted here, and one that is not defined gives an empty array;
            // Unity throws for a tag not defined in the Tag Manager.
            return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
