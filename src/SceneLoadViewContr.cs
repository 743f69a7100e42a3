using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Galsaro;

/// <summary>
/// Loading-screen view: loads the scene named by SceneMgr.CurSceneName asynchronously, shows its
/// progress, runs SceneMgr.CurSceneCallback once the scene is loaded, then closes itself.
/// </summary>
public class SceneLoadViewContr : MonoBehaviour
{
    /// <summary>
    /// 进度条
    /// </summary>
    private Slider _loadSlider;
    /// <summary>
    /// /异步
    /// </summary>
    private AsyncOperation _async;
    /// <summary>
    /// 进度
    /// </summary>
    private float _paogress;
    /// <summary>
    /// 渐变时间
    /// </summary>
    private float _changeTime;
    

    void Start()
    {
        _loadSlider = transform.Find("LoadSlider").GetComponent<Slider>();
        StartCoroutine(Load());
    }

    void Update()
    {
        _changeTime += Time.deltaTime;
        // The slider is refreshed at most every 0.2 s. Unity reports async load progress only up
        // to 0.9 until activation, so the bar is set to 1 only after the load finishes.
        if (_changeTime > 0.2f && _async != null)
        {
            _changeTime = 0.0f;
            //进度条赋值
           _paogress = (int)(_async.progress * 100);
            Debug.Log("加载进度-------------------------"+_paogress);
            _loadSlider.value = _async.progress;
        }
        
    }


    IEnumerator Load()
    {
        _async = SceneManager.LoadSceneAsync(SceneMgr.Instance.CurSceneName);
        yield return _async;
        _loadSlider.value = 1;
        if (SceneMgr.Instance.CurSceneCallback != null)
        {
            SceneMgr.Instance.CurSceneCallback.Invoke();
        }
        // The view closes only after the yield returns, that is, once the scene load operation has
        // completed.
        ViewMgr.Instance.CloseView("SceneLoadView");
    }
}
