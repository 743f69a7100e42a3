// Stand-in for Unity's UnityEngine.Object: names, Unity's "destroyed equals null" rule,
// Instantiate (a copy of a hierarchy with its references remapped), Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        internal bool destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }
        public int GetInstanceID() { return _id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override int GetHashCode() { return _id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.scene = Engine.DontDestroyScene;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject> finds nothing here,
            // while Unity returns the active GameObjects.
            return Engine.AllObjects().SelectMany(g => g.activeInHierarchy ? g.GetComponents<Component>() : new Component[0])
                .OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Unity makes a new copy of such an asset, a ScriptableObject or a texture; here the
            // same instance comes back.
            if (source == null) return original; // assets (textures, clips) are shared, as no copy is needed
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c) CopyFields(c, pair.Value, map);
            copy.scene = Engine.ActiveScene;
            if (parent == null) Engine.roots.Add(copy);
            else copy.transform.SetParent(parent, false);
            Engine.Awaken(copy);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfRaw = source.activeSelf;
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component nc = c is Transform ? go.ReplaceTransform(c.GetType()) : go.AddComponentRaw(c.GetType());
                map[c] = nc;
            }
            Transform src = source.transform, dst = go.transform;
            dst.CopyPose(src);
            foreach (Transform child in src.children)
                CloneTree(child.gameObject, map).transform.SetParent(dst, false);
            return go;
        }

        /// <summary>Copies the serialized state of a component, as Unity's Instantiate does.</summary>
        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.DeclaringType.Namespace?.StartsWith("UnityEngine") == true;
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (map.TryGetValue(v, out object done)) return done;
            Type t = v.GetType();
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in l) nl.Add(CopyValue(e, map));
                return nl;
            }
            if (t.IsValueType || !t.IsDefined(typeof(SerializableAttribute), false) || (t.Namespace ?? "").StartsWith("System")) return v;
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            // Fields that share one instance keep sharing its copy here, and cycles are kept;
            // Unity's serializer gives each field its own copy.
            map[v] = copy;
            for (Type b = t; b != null; b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, typeof(Delegate).IsAssignableFrom(f.FieldType) ? null : CopyValue(f.GetValue(v), map));
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public readonly Type[] types; public RequireComponent(Type type) { types = new[] { type }; } }
}
