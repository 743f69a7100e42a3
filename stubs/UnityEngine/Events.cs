// Stand-in for UnityEngine.Events: delegates, and events with runtime listeners and the persistent
// listeners that a layout wires (Unity's inspector wiring).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        [Serializable]
        sealed class PersistentCall
        {
            public Object target;
            public MethodInfo method;
            public bool fixedArg;
            public object arg;
        }
        readonly List<PersistentCall> persistent = new List<PersistentCall>();

        internal void AddPersistentListener(Object target, MethodInfo method, bool fixedArg, object arg)
        {
            persistent.Add(new PersistentCall { target = target, method = method, fixedArg = fixedArg, arg = arg });
        }

        /// <summary>Calls the persistent listeners, with their own argument or the event's.</summary>
        protected void InvokePersistent(object[] eventArgs)
        {
            foreach (PersistentCall p in persistent.ToArray())
            {
                if (p.target == null) continue;
                object[] args = p.fixedArg ? new[] { p.arg } : p.method.GetParameters().Length == eventArgs.Length ? eventArgs : new object[0];
                try { p.method.Invoke(p.target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void RemoveListener(UnityAction call) { calls -= call; }
        public void RemoveAllListeners() { calls = null; }
        public void Invoke()
        {
            InvokePersistent(new object[0]);
            foreach (UnityAction a in calls?.GetInvocationList() ?? new Delegate[0])
                try { a(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void RemoveListener(UnityAction<T0> call) { calls -= call; }
        public void RemoveAllListeners() { calls = null; }
        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (UnityAction<T0> a in calls?.GetInvocationList() ?? new Delegate[0])
                try { a(arg0); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
