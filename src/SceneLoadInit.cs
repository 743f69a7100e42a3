/*
 * On start, hides the default views and shows the scene-load view. In demo mode the view is a
 * prefab loaded from Resources and attached under this object; otherwise ViewMgr shows it.
 */
using UnityEngine;
using Galsaro;

public class SceneLoadInit : MonoBehaviour {

    void Start()
    {
        ViewMgr.Instance.HideAllDefView();
        if (ViewMgr.Instance.bDemo)
        {
            // Resolves to "Views/test/SceneLoadView".
            string s = string.Format("Views/{0}/{1}", "test", "SceneLoadView");
            var _object = Resources.Load(s) as GameObject;
            GameObject go = UnityTools.AddChild(this.gameObject, _object);
            go.SetActive(true);
        }
        else
        {
            ViewMgr.Instance.ShowView("SceneLoadView");
        }
    }
}
