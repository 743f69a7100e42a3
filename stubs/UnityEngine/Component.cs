// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the script life cycle, coroutines,
// Invoke and SendMessage, driven by Engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectRaw;
        public GameObject gameObject { get { return gameObjectRaw; } }
        public Transform transform { get { return gameObjectRaw.transform; } }
        public override string name { get { return gameObjectRaw.name; } set { gameObjectRaw.name = value; } }
        public string tag { get { return gameObjectRaw.tag; } set { gameObjectRaw.tag = value; } }
        /// <summary>
        /// A plain string comparison, so a tag that is not defined simply gives false here, while
        /// Unity logs an error for an undefined tag.
        /// </summary>
        public bool CompareTag(string t) { return gameObjectRaw.tag == t; }
        public T GetComponent<T>() { return gameObjectRaw.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObjectRaw.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObjectRaw.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObjectRaw.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObjectRaw.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObjectRaw.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectRaw.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObjectRaw.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { gameObjectRaw.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectRaw.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectRaw.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        [NonSerialized] internal bool awoken, started, onEnabled;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.SetEnabledState(this, value);
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObjectRaw.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Invocation> invokes = new List<Invocation>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Resume(Coroutine.Phase.Now);
            return c;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }
        public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.root == routine && c.Stop()); }
        public void StopCoroutine(Coroutine routine) { if (routine != null && coroutines.Remove(routine)) routine.Stop(); }
        public void StopAllCoroutines() { coroutines.ForEach(c => c.Stop()); coroutines.Clear(); }

        public void Invoke(string methodName, float time) { invokes.Add(new Invocation(methodName, Time.time + time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation(methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
        public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }
    }

    internal sealed class Invocation
    {
        public readonly string method;
        public float due;
        public readonly float repeat;
        public Invocation(string method, float due, float repeat) { this.method = method; this.due = due; this.repeat = repeat; }
    }
}
