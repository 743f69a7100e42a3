// Stand-in for Unity's other components the app uses: RectTransform, Canvas, CanvasGroup, Camera,
// AudioSource (no sound: play state, time, volume, loop, mute), Animator with StateMachineBehaviour
// and animation events, ParticleSystem, GUI, and Texture2D's pixel calls (no pixels).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 sizeDelta { get; set; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
        public bool interactable { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
    }

    public class AudioSource : Behaviour
    {
        float _started = -1, _pausedAt = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get { return _started >= 0 && _pausedAt < 0 && (loop || clip != null && Time.time - _started < clip.length); } }
        public float time { get { return _started < 0 ? 0 : (_pausedAt >= 0 ? _pausedAt : Time.time) - _started; } }
        public void Play() { _started = Time.time; _pausedAt = -1; }
        public void Stop() { _started = -1; _pausedAt = -1; }
        public void Pause() { if (isPlaying) _pausedAt = Time.time; }
        public void UnPause() { if (_pausedAt >= 0) { _started += Time.time - _pausedAt; _pausedAt = -1; } }
    }

    public struct AnimatorStateInfo
    {
        readonly string _name;
        internal AnimatorStateInfo(string name) { _name = name; }
        public bool IsName(string name) { return _name == name; }
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>
    /// Layout fields: states, one "Trigger StateMachineBehaviour" an entry, the behaviour on the state
    /// that the trigger leads to, whose OnStateExit runs when that state ends (stateLength seconds later);
    /// events, one "seconds Method" an entry, the animation events of the clip that plays when the
    /// animator starts, sent to the object's scripts in order.
    /// </summary>
    public class Animator : Behaviour
    {
        public List<string> states = new List<string>();
        public List<string> events = new List<string>();
        public float stateLength = 0.25f;
        readonly List<(float at, Action act)> pending = new List<(float, Action)>();

        void OnEnable()
        {
            foreach (string e in events)
            {
                string[] w = e.Split(' ');
                pending.Add((Time.time + float.Parse(w[0], System.Globalization.CultureInfo.InvariantCulture), () => gameObject.SendMessage(w[1])));
            }
        }

        void Update()
        {
            foreach (var p in pending.Where(p => p.at <= Time.time).OrderBy(p => p.at).ToList())
            {
                pending.Remove(p);
                p.act();
            }
        }

        public void SetTrigger(string name)
        {
            foreach (string s in states.Where(s => s.Split(' ')[0] == name))
            {
                var b = (StateMachineBehaviour)Activator.CreateInstance(Layout.FindType(s.Split(' ')[1]));
                pending.Add((Time.time + stateLength, () => b.OnStateExit(this, new AnimatorStateInfo(name), 0)));
            }
        }
    }

    public class ParticleSystem : Behaviour
    {
        public Color startColor { get; set; } = Color.white;
        public float duration { get; set; } = 1f;
        public void Play() { }
    }

    public enum TextureFormat { RGB24 = 3, ATC_RGB4 = 35 }

    public class UnityException : Exception { }

    /// <summary>The Android Java bridge: there is no Java here, so a static call only logs.</summary>
    public class AndroidJavaClass : IDisposable
    {
        readonly string _name;
        public AndroidJavaClass(string className) { _name = className; }
        public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + _name + "." + methodName + " (no Java here)"); }
        public void Dispose() { }
    }

    public static class GUI
    {
        /// <summary>The label of the GUI button the host pressed for this frame.</summary>
        public static string Pressed;
        public static bool Button(Rect position, string text) { return Pressed == text; }
    }
}
