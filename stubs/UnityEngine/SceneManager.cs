// Stand-in for UnityEngine.SceneManagement: scenes are built by the host from its scene layouts;
// a load takes effect at the end of the frame, as in Unity.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int _handle;
        internal Scene(string name, int handle) { this.name = name; _handle = handle; }
        public string name { get; }
        public bool IsValid() { return _handle != 0 || name != null; }
        public static bool operator ==(Scene a, Scene b) { return a._handle == b._handle && a.name == b.name; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return _handle; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, AsyncOperation op)> pending = new List<(string, AsyncOperation)>();

        public static Scene GetActiveScene() { return Engine.ActiveScene; }
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, op));
            return op;
        }

        internal static void FinishLoads()
        {
            var now = new List<(string, AsyncOperation)>(pending);
            pending.Clear();
            foreach (var (name, op) in now)
            {
                Engine.LoadScene(name);
                op.finished = true;
            }
        }
    }
}
