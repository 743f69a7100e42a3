using System.Collections.Generic;
using UnityEngine;

namespace Galsaro
{
    /// <summary>
    /// Windows by name, from the table in data/uiwindow.txt (name = Resources layout). A shown
    /// window is a copy of its layout under the UI root; hiding destroys it.
    /// </summary>
    public class WindowManager : Singleton<WindowManager>
    {
        private Dictionary<string, GameObject> mWindows = new Dictionary<string, GameObject>();

        public void ShowWindow(string name)
        {
            if (IsWindowLoad(name))
            {
                mWindows[name].SetActive(true);
                return;
            }
            string path = FrameworkSetup.Instance.GetValue(FrameworkSetup.WindowFile, name);
            GameObject prefab = path == null ? null : Resources.Load(path) as GameObject;
            if (prefab == null)
            {
                LoggerSystem.Instance.Error("WindowManager    no window " + name);
                return;
            }
            mWindows[name] = UnityTools.AddChild(UISystem.Instance.GetRootNode(), prefab);
        }

        public void HideWindow(string name)
        {
            if (IsWindowLoad(name))
            {
                Object.Destroy(mWindows[name]);
            }
            mWindows.Remove(name);
        }

        public void HideAllWindow()
        {
            foreach (string name in new List<string>(mWindows.Keys))
            {
                HideWindow(name);
            }
        }

        public bool IsWindowVisible(string name)
        {
            return IsWindowLoad(name) && mWindows[name].activeInHierarchy;
        }

        /// <summary>
        /// A window destroyed from outside (the UI root cleared) is no longer loaded.
        /// </summary>
        public bool IsWindowLoad(string name)
        {
            GameObject window;
            return mWindows.TryGetValue(name, out window) && window != null;
        }
    }
}
