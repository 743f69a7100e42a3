// Stand-in for Unity's coroutines and yield instructions: yield null, WaitForSeconds,
// WaitForEndOfFrame, WaitForFixedUpdate, WWW and AsyncOperation, and nested coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool finished;
        public bool isDone { get { return finished; } }
        /// <summary>
        /// Only 0 or 1 here, while Unity reports intermediate values as an operation runs, such as
        /// a scene load that waits for activation.
        /// </summary>
        public float progress { get { return finished ? 1f : 0f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Now, Fixed, Frame, EndOfFrame }

        internal readonly IEnumerator root;
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        Phase wakePhase;
        Func<bool> waiting;
        int yieldFrame;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal bool Stop() { finished = true; return true; }

        /// <summary>Runs the coroutine on when this phase of the frame is the one it waits for.</summary>
        internal void Resume(Phase phase)
        {
            if (finished || phase != Phase.Now && (phase != wakePhase || phase == Phase.Frame && Time.frameCount <= yieldFrame)) return;
            if (waiting != null && waiting()) return;
            waiting = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); finished = true; break; }
                if (finished) return;
                if (!more) { stack.Pop(); continue; }
                if (Wait(top.Current)) return;
            }
            finished = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Sets what the coroutine waits for; false when it goes straight on (a nested enumerator).</summary>
        bool Wait(object y)
        {
            wakePhase = Phase.Frame;
            yieldFrame = Time.frameCount;
            switch (y)
            {
                case WaitForSeconds s:
                    float until = Time.time + s.seconds;
                    waiting = () => Time.time < until;
                    return true;
                case WaitForEndOfFrame _: wakePhase = Phase.EndOfFrame; return true;
                // The engine resumes this once a frame, in the phase after FixedUpdate, whereas
                // Unity follows the fixed timestep and can run zero or several fixed steps in one
                // frame.
                case WaitForFixedUpdate _: wakePhase = Phase.Fixed; return true;
                case Coroutine c: waiting = () => !c.finished; return true;
                case AsyncOperation op: waiting = () => !op.isDone; return true;
                case CustomYieldInstruction cy: waiting = () => cy.keepWaiting; return true;
                case IEnumerator e: stack.Push(e); return false;
                default: return true;
            }
        }
    }
}
