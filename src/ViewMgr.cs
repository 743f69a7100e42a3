/*
 * Manages UI views as a process-wide singleton along two paths: skin-independent default windows
 * named "test_<view>", shown through WindowManager, and skin views instantiated from asset-bundle
 * prefabs. The first ShowView call, made while _viewDic is empty, loads every name in _viewsName
 * from the current skin's bundle, sometimes after a UI asset update check. During that load it
 * shows a progress window, then calls ShowView again to instantiate the requested view. Live
 * instances are tracked in _showViewDic, one per name. CloseView plays an "Out" animation when it
 * finds an Animator, HideView destroys the instance, and UnloadAllViews closes everything and
 * frees the skin bundle.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Galsaro;

public class ViewMgr : Singleton<ViewMgr>
{
    /// <summary>
    /// When set, ChangeScnene shows changeSceneShow as a default window instead of a skin view;
    /// ChangeScnene resets both fields after one use.
    /// </summary>
    public bool bDemo = false;
    public string changeSceneShow = string.Empty;
    /// <summary>
    /// Builds window names from skin and view: skin "test" with view "HomeView" gives
    /// "test_HomeView".
    /// </summary>
    private string _viewNameFormat = "{0}_{1}";
    /// <summary>
    /// Read once when the singleton is first created; a later skin change takes effect only through
    /// the CurrentSkin setter.
    /// </summary>
    private string _currentSkin = GlobalData.Instance.GetCurrentSkinName();
    public string CurrentSkin
    {
        get
        {
            return _currentSkin;
        }
        set
        {
            _currentSkin = value;
        }
    }
    private WindowManager wm = WindowManager.Instance;
    #region private
    /// <summary>
    /// View prefab names that LoadViews fetches from the skin bundle. A name missing from the
    /// bundle gets no _viewDic entry, so ShowView or Tip with that name then throws from the
    /// dictionary indexer.
    /// </summary>
    string[] _viewsName = new string[] { "AfterView", "ARUIView", "ClearCacheView", 
                                            "DisclaimerView", "HelpView", "HomeView", "ModifyUserDataView",
                                            "PhotoAlbumView", "RhymesView", "SceneLoadView", "ScoreRuleView","ScoreTransferTipsView",
                                            "ScoreTransferView", "SettingView", "SinologyView", "SkinView",
                                            "SoueceDownloadView", "StorysView", "TipAndCallView", "TipView", "UserView",
                                            "PhoneLoginView", "PhoneRegisteredView", "PhoneRetrievePasswordView",
                                            "PhotosVideosView", "PhotosView", "StorysEntranceView", "ActivationView", "PlayMediaView", "InputKeyView" };
    /// <summary>
    /// Prefab templates by view name, filled by LoadViews. An empty dictionary is what makes
    /// ShowView start the first load.
    /// </summary>
    Dictionary<string, GameObject> _viewDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Live instances by view name, at most one per name. Entries may point at objects Unity has
    /// already destroyed, which CloseView and HideView check for.
    /// </summary>
    Dictionary<string, GameObject> _showViewDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Shows the pending changeSceneShow view, if there is one, then clears it and bDemo so that a
    /// second call does nothing.
    /// </summary>
    public void ChangeScnene()
    {
        if (!string.IsNullOrEmpty(changeSceneShow))
        {
            if (bDemo)
            {
                ShowDefView(changeSceneShow);
            }
            else
            {
                ShowView(changeSceneShow);
            }

            changeSceneShow = string.Empty;
            bDemo = false;
        }
    }
    public bool IsViewVisible(string name)
    {
        // Uses the current skin as the prefix, unlike ShowDefView and HideDefView, which always
        // use "test".
        name = string.Format(_viewNameFormat, _currentSkin, name);
        return wm.IsWindowVisible(name);
    }
    public bool IsViewLoad(string name)
    {
        name = string.Format(_viewNameFormat, _currentSkin, name);
        return wm.IsWindowLoad(name);
    }
    public void ShowDefView(string name)
    {
        // Default windows ignore the skin: "SoueceDownloadView" becomes "test_SoueceDownloadView".
        name = string.Format(_viewNameFormat, "test", name);
        wm.ShowWindow(name);
    }
    public void HideDefView(string name)
    {
        name = string.Format(_viewNameFormat, "test", name);
        wm.HideWindow(name);
    }
    public void HideAllDefView()
    {
        wm.HideAllWindow();
        // Besides hiding WindowManager windows, clears the UI root's children through UnityTools;
        // LoadViews calls this before showing its first skin view.
        UnityTools.RemoveChild(UISystem.Instance.GetRootNode());
    }
    //根据名称获取加载的窗口Transform
    public Transform GetViewTransByName(string viewName)
    {
        var uiRoot = UISystem.Instance.GetRootNode().transform;
        // Transform.Find without a slash checks direct children only, looking for viewName plus
        // "(Clone)", the suffix Unity gives instantiated copies.
        return uiRoot.Find(viewName + "(Clone)");
    }
    public void Tip(string content, bool bDemoTip = false)
    {
        string tipPath = "Views/TipView";
        // In the login state the tip prefab is loaded from Resources. In any other state it must
        // already be in _viewDic, whose indexer throws if LoadViews has not stored it.
        if (GameStateMgr.Instance.CurrentGameState == GameStateMgr.GameState.login)
        {
            GameObject tipViewGo = Resources.Load(tipPath) as GameObject;
            if (tipViewGo)
            {
                var contr = tipViewGo.GetComponent<TipViewContr>();
                // The controller is checked on the prefab first; the controller on the new
                // instance is then fetched and receives the content.
                if (contr)
                {
                    contr = UnityTools.AddChild(UISystem.Instance.GetRootNode(), tipViewGo).GetComponent<TipViewContr>();
                    contr.SetTipContent(content);
                }
            }
        }
        else
        {
            var go = _viewDic["TipView"];
            if (go)
            {
                var contr = go.GetComponent<TipViewContr>();
                if (contr)
                {
                    contr = UnityTools.AddChild(UISystem.Instance.GetRootNode(), go).GetComponent<TipViewContr>();
                    contr.SetTipContent(content);
                }
            }
        }
    }
    public void TipAndCall(string content, UnityAction sureCall = null, bool showCloseBtn = true, UnityAction closeCall = null, bool bDemoTip = false)
    {
        string tipPath = "Views/TipAndCallView";
        // Uses the same two prefab sources as Tip; the sure and close callbacks and the
        // close-button flag go to the new instance, and null callbacks are passed through as they
        // are.
        if (GameStateMgr.Instance.CurrentGameState == GameStateMgr.GameState.login)
        {
            GameObject tipViewGo = Resources.Load(tipPath) as GameObject;
            if (tipViewGo)
            {
                var contr = tipViewGo.GetComponent<TipAndCallViesContr>();
                if (contr)
                {
                    contr = UnityTools.AddChild(UISystem.Instance.GetRootNode(), tipViewGo).GetComponent<TipAndCallViesContr>();
                    contr.SetTipContent(content);
                    contr.SureCall = sureCall;
                    contr.CloseCall = closeCall;
                    contr.SetCloseBtnActive(showCloseBtn);
                }
            }
        }
        else
        {
            var go = _viewDic["TipAndCallView"];
            if (go)
            {
                var contr = go.GetComponent<TipAndCallViesContr>();
                if (contr)
                {
                    contr = UnityTools.AddChild(UISystem.Instance.GetRootNode(), go).GetComponent<TipAndCallViesContr>();
                    contr.SetTipContent(content);
                    contr.SureCall = sureCall;
                    contr.CloseCall = closeCall;
                    contr.SetCloseBtnActive(showCloseBtn);
                }
            }
        }
    }

    public void ShowAuditView()
    {
        // The audit view is added to the UI root without being tracked in _showViewDic, so
        // CloseView and HideView do not act on it.
        string AuditPath = "Views/AuditView";
        GameObject auditViewGo = Resources.Load(AuditPath) as GameObject;
        if (auditViewGo)
        {
            UnityTools.AddChild(UISystem.Instance.GetRootNode(), auditViewGo);
        }
    }
    

    //释放所有窗口并卸载所有资源
    public void UnloadAllViews()
    {
        // Keys are copied first because CloseView can remove entries from _showViewDic during the
        // loop; Clear then drops any entries that CloseView left, such as animated ones.
        List<string> cacheViewList = new List<string>(_showViewDic.Keys);
        foreach (var viewName in cacheViewList)
        {
            CloseView(viewName);
        }
        _showViewDic.Clear();

        cacheViewList = new List<string>(_viewDic.Keys);
        foreach (var viewName in cacheViewList)
        {
            _viewDic[viewName] = null;
        }
        _viewDic.Clear();

        // Frees the current skin's bundle assets; with _viewDic now empty, the next ShowView loads
        // everything again.
        ABMgr.Instance.FreeAsset(_currentSkin, true);
    }
    //显示视图
    public void ShowView(string name)
    {
        // An empty _viewDic means no skin prefabs are loaded, so this branch loads them and
        // LoadViews calls ShowView again afterwards.
        if (_viewDic.Count == 0)
        {
            AppSettingsConfig appcnfg = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
            // The skin UI version is looked up with the current skin number as a string key; skin
            // 2 reads key "2".
            string LocalSkinVersion = appcnfg.skinUIVersions[GlobalData.Instance.GetCurrentSkinToInt() + string.Empty] as string;
            // When offline with version "1.*", no skin load is attempted and the default LoginView
            // is shown, ignoring name.
            if (NetworksStateMgr.Instance.CurrentNetState() == (int)NetworksStateMgr.NetType.NotReachable && LocalSkinVersion == "1.*")
            {
                ShowDefView("LoginView");
                return;
            }
            //第一次加载
            if (Application.isEditor)
            {
                // In the editor, and when offline with any other version, prefabs load from the
                // bundle without an update check. Otherwise LoadViews runs inside the
                // CheckUIAssetsUpdate callback.
                LoadViews(name);
            }
            else if (NetworksStateMgr.Instance.CurrentNetState() == (int)NetworksStateMgr.NetType.NotReachable && LocalSkinVersion != "1.*")
            {
                LoadViews(name);
            }
            else
            {
                AppFrameStart.Instance.CheckUIAssetsUpdate(() =>
                {
                    LoadViews(name);
                });
            }
        }
        else
        {
            // Throws if name was not among the loaded prefabs; otherwise every call adds a fresh
            // instance under the UI root.
            GameObject go = _viewDic[name];
            GameObject showGO = UnityTools.AddChild(UISystem.Instance.GetRootNode(), go);

            if (!_showViewDic.ContainsKey(name))
            {
                _showViewDic.Add(name, showGO);
            }
            else
            {
                // Showing the same name again destroys the earlier instance, if it is still alive,
                // so only the newest instance is tracked.
                GameObject oldGO = _showViewDic[name];
                if (oldGO)
                {
                    GameObject.Destroy(oldGO);
                }
                _showViewDic[name] = showGO;
            }

        }
    }
    //关闭视图
    public void CloseView(string name)
    {
        if (_showViewDic.ContainsKey(name))
        {
            GameObject go = _showViewDic[name];
            // Unity reports a destroyed object as false, so the code searches the UI root for the
            // live instance by its clone name. If none exists, the stale entry is removed.
            if (!go)
            {
                Transform trans = GetViewTransByName(name);
                if (!trans)
                {
                    _showViewDic.Remove(name);
                    return;
                }
                else
                {
                    go = trans.gameObject;
                }
            }
            var animator = go.GetComponent<Animator>();
            //找不到Animator是因为之前版本BG作为一个窗口根节点挂载在Prefab上.
            if (!animator)
            {
                // Only a direct child named "BG" is checked for the fallback Animator.
                var BG = go.transform.FindChild("BG");
                if (BG)
                {
                    animator = BG.GetComponent<Animator>();
                }
            }
            //如果找到了Animator,就执行动画,否则直接关闭窗口
            if (animator)
            {
                // The entry stays in _showViewDic here; only the no-Animator path removes it at
                // once, through HideView.
                animator.SetTrigger("Out");
            }
            else
            {
                HideView(name);
            }

        }
    }
    //隐藏视图
    public void HideView(string name)
    {
        // Unknown names are ignored; a tracked entry is removed even if its object was already
        // destroyed.
        if (_showViewDic.ContainsKey(name))
        {
            GameObject go = _showViewDic[name];

            if (go)
            {
                GameObject.Destroy(go);
            }

            _showViewDic.Remove(name);
        }

    }
    //隐藏所有视图
    public void HideAllView()
    {
        // Keys are copied because HideView removes each entry, and changing a Dictionary while
        // enumerating it throws.
        List<string> cacheViewList = new List<string>(_showViewDic.Keys);
        foreach (var viewName in cacheViewList)
        {
            HideView(viewName);
        }
    }
    //让进度条跑起来
    IEnumerator LoadCoroutine()
    {
        while (true)
        {
            // Polls every 0.01 seconds; a progress of 0.456 shows "45%" because the int cast
            // truncates.
            yield return new WaitForSeconds(0.01f);
            SoueceDownloadViewContr view = SoueceDownloadViewContr.Instance;
            float progress = ABMgr.Instance.CurrentLoadProgress;
            if (view)
            {
                view.SetDownloadInfo(progress, string.Format("资源加载中…{0}%", (int)(progress * 100)));
            }
            else
            {
                // Ends once the download view instance is gone, for example after HideDefView;
                // LoadViews also stops the coroutine explicitly.
                break;
            }
        }
    }
    //加载资源
    private void LoadViews(string firstName)
    {
        GameObject go;
        ShowDefView("SoueceDownloadView");
        //绑定一个MonoBehaviour的GameObject
        GameObject global = GameObject.Find("GlobalObject");
        MonoBehaviour mono = global.GetComponent<MonoBehaviour>();
        Coroutine loadCoroutine = mono.StartCoroutine(LoadCoroutine());
        // Loads the bundle manifest first, then the current skin's bundle; the inner callback runs
        // once that load completes.
        Load.LoadAssetBundlesManifest(() =>
        {
            Load loader = new Load(_currentSkin, () =>
            {
                foreach (var item in _viewsName)
                {
                    // Names the bundle lacks, and assets that are not GameObjects, get no entry in
                    // _viewDic.
                    go = ABMgr.Instance.GetItemChild(_currentSkin, item) as GameObject;
                    if (go != null)
                    {
                        _viewDic[item] = go;
                    }

                    mono.StopCoroutine(loadCoroutine);
                    HideDefView("SoueceDownloadView");
                }
                // Clears default windows and the UI root before ShowView, which takes the
                // cached-prefab branch provided at least one view was stored.
                HideAllDefView();
                ShowView(firstName);
            });
            loader.BeginLoad();
        });
    }
    #endregion
}
