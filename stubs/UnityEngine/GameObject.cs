// Stand-in for Unity's GameObject: components, activity, tags and Unity's lookup rules.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        Scene _scene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        /// <summary>A new object; inScene false makes an asset or a copy that Instantiate places itself.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new Transform { gameObjectRaw = this });
            if (inScene) { _scene = Engine.ActiveScene; Engine.roots.Add(this); Engine.Awaken(this); }
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is taken as a tag here, and CompareTag only compares strings; Unity throws
        /// when a tag not defined in the project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfRaw; } }
        public bool activeInHierarchy
        {
            get { return activeSelfRaw && !destroyed && (transform.parent == null ? scene.IsValid() : transform.parent.gameObject.activeInHierarchy); }
        }
        public Scene scene
        {
            get { return transform.parent == null ? _scene : transform.root.gameObject._scene; }
            internal set { _scene = value; }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value) return;
            bool was = activeInHierarchy;
            activeSelfRaw = value;
            if (!was && activeInHierarchy) Engine.Awaken(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        internal Transform ReplaceTransform(Type type)
        {
            var t = (Transform)Activator.CreateInstance(type, true);
            t.gameObjectRaw = this;
            t.CopyPose(transform);
            transform.MoveTo(t);
            components[0] = t;
            return t;
        }

        internal Component AddComponentRaw(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return type == transform.GetType() ? transform : ReplaceTransform(type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRaw = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in r.types)
                    if (GetComponent(need) == null) AddComponent(need);
            Component c = AddComponentRaw(type);
            if (scene.IsValid()) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return transform.Walk().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                received |= Engine.CallMessage(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only a named object with a bare Transform is made here; Unity's primitive also gets a
        /// mesh filter, a renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }

        /// <summary>Unity's rule: the last name of the path on an active object, its parents matching the names before it.</summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != parts[i]) break;
                }
                if (i < 0 && (!rooted || t.parent == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }
}
