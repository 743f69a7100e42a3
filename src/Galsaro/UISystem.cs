using UnityEngine;

namespace Galsaro
{
    /// <summary>
    /// The UI root: one persistent object "UIRoot" with a Canvas, under which views and windows live.
    /// </summary>
    public class UISystem : Singleton<UISystem>
    {
        private GameObject mRoot;

        public GameObject GetRootNode()
        {
            if (mRoot == null)
            {
                mRoot = new GameObject("UIRoot", typeof(RectTransform), typeof(Canvas));
                Object.DontDestroyOnLoad(mRoot);
            }
            return mRoot;
        }
    }
}
