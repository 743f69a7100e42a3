/*
 * Records the target scene name and callback, hides the default views, and loads the intermediate
 * "LoadScene". The target and callback stay readable through the two getters and are replaced on
 * every call.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Galsaro;

public class SceneMgr : Singleton<SceneMgr>
{
    public string CurSceneName
    {
        get { return _curSceneName; }
    }

    public UnityAction CurSceneCallback
    {
        get { return _curSceneCallback; }
    }
    private UnityAction _curSceneCallback;
    private string _curSceneName = string.Empty;

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="name">场景名称</param>
    /// <param name="callback">场景加载回调</param>
    public void LoadSceneByName(string name, UnityAction callback = null)
    {
        // Overwritten on each call, so only the most recent request is kept.
        _curSceneName = name;
        _curSceneCallback = callback;
        ViewMgr.Instance.HideAllDefView();
        SceneManager.LoadScene("LoadScene");
    }
}
