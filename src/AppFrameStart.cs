/*
 * Bootstraps the app and then serves as its long-lived controller for updates, quitting and WeChat
 * login. On Start it copies three startup data files from streaming assets into persistent storage
 * through coroutines. Update waits until every copy has succeeded and bCGEnd is true, then runs
 * Init once: logging and asset root setup, loading the AppHome scene, audio volumes, and finally
 * Enter, which asks the server for its state and chooses LoginView or HomeView from saved user
 * data. Public check methods compare skin UI bundles, AR assets and the app version with the
 * server, and hand downloads to the native Ane downloader. The downloader reports progress as JSON
 * to methods named by string on this GameObject. Download state lives in shared fields (skin
 * index, version, URL, retry count, completion callback), so a second check started before the
 * first finishes overwrites them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Galsaro;
using XMessage;
using Priravel;

/// <summary>
/// Singleton component kept across scene loads; Instance holds the last object that ran Awake.
/// </summary>
public class AppFrameStart : MonoBehaviour {
    public string m_WechatAppID;
    public string m_WechatAppSecret;

    /// <summary>
    /// App启动数据文件
    /// </summary>
    string[] _dataFile = { "config/config.txt", "data/dictionary.txt" , "data/uiwindow.txt"};
    /// <summary>
    /// app版本号
    /// </summary>
    string _version = string.Empty;
    /// <summary>
    /// 加载app启动文件数
    /// </summary>
    int _loadDataNum = 0;

    /// <summary>
    /// True while Escape may open the quit dialog; cleared while the dialog is up and set again by
    /// its close action.
    /// </summary>
    bool _bShowQuit = true;

    UserDataConfig _userdata;
    /// <summary>
    /// Filled in Init; read there for the three audio volumes.
    /// </summary>
    AppSettingsConfig _appSetting;

    /// <summary>
    /// Set at the end of Enter, before the server state reply has arrived.
    /// </summary>
    [HideInInspector]
    public bool bEnter = false;
    /// <summary>
    /// Init waits for this flag as well as the file copies; this class never sets it to true
    /// itself.
    /// </summary>
    [HideInInspector]
    public bool bCGEnd = false;
    [HideInInspector]
    public bool bUpdateAssetBundle = true;

    static AppFrameStart _instance = null;
    public static AppFrameStart Instance {
        get { return _instance; }
    }

    /// <summary>
    /// 设置app运行设置
    /// </summary>
    protected void Awake(){
        // Set in Awake so that Instance is already non-null when other components run their Start.
        _instance = this;

    }
    /// <summary>
    /// Stores the reported version for iOSAppVersion, which returns an empty string until this has
    /// been called.
    /// </summary>
    public void GetAppVersion(string version) {
        UnityEngine.Debug.Log("-----------------------------------------iOS获取应用版本号成功：" + version);
        _version = version;
    }
    public string iOSAppVersion {
        get { return _version; }
    }
    protected void Start(){
        // Keeps this object alive when Init loads AppHome, so its coroutines, callbacks and Update
        // loop keep running.
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // AppDataMgr must be initialised before any GetDataObj call here or in Init.
        AppDataMgr.Instance.Init();
        AppSettingsConfig appsetting = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        // Only logs the current skin; Start continues even when the settings object is missing.
        if (appsetting != null) {
            Debug.Log("------------------------------- current skin name is " + appsetting.currentSkin);
        }
        //检查启动文件
        CheckDataFile();
    }
    bool _bQuit;
    protected void Update(){
        // Runs every frame, before the framework ticks, so Escape is checked even while startup
        // files are still loading.
        AppQuit();

        Priravel.Priravel.Instance.Tick(Time.deltaTime);

        ABMgr.Instance.Update();

        OtherThreadCallMgr.Instance.Update();

        // With three startup files, each successful copy raises _loadDataNum by one; at 3 with
        // bCGEnd set, the count resets to 0 so Init runs exactly once. If any copy fails, the
        // count stays below 3 and Init never runs.
        if (_loadDataNum >= _dataFile.Length && bCGEnd) {
            _loadDataNum = 0;
            // Stops every coroutine still running on this component before setup begins.
            StopAllCoroutines();
            Init();
        }
    }
    protected void OnDestroy(){
        Priravel.Priravel.Instance.Destroy();
    }

    /// <summary>
    /// 设置日志与资源根目录
    /// </summary>
    private void SetUpWithUnity() {
        // Passed to Priravel's Init as its setup callback, so it runs during framework
        // initialisation.
        LoggerSystem.Instance.SetConsoleLogger(new Galsaro.Logger(new Callback<string>(Debug.Log)));
        // In the editor, assets are read straight from streaming assets; on a device they come
        // from persistentDataPath, where CheckDataFile puts the startup copies.
        if (Application.isEditor) {
            LoggerSystem.Instance.SetFileLogPath(Application.temporaryCachePath);
            FrameworkSetup.Instance.SetStreamAssetsRootDir(Application.streamingAssetsPath);
        } else {
            LoggerSystem.Instance.SetFileLogPath(Application.temporaryCachePath);
            FrameworkSetup.Instance.SetStreamAssetsRootDir(Application.persistentDataPath);
        }
    }

    /// <summary>
    /// 拷贝启动文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    IEnumerator CopyDataFile(string filePath){
        string des = HUtility.Instance.GetPersistentDataPath(filePath);
        string src = HUtility.Instance.GetStreamingAssetsPath(filePath);
        // WWW reads streaming assets because on some platforms, such as Android, they sit inside
        // the package and File APIs cannot open them.
        WWW w = new WWW(src);
        yield return w;

        // Writes only on success; a failed read is logged and not counted.
        if (string.IsNullOrEmpty(w.error)){
			if (w.isDone){
                // The target folder (for example config/ or data/) must already exist under the
                // persistent path, or File.CreateText throws and the coroutine stops without
                // counting.
                StreamWriter sw = File.CreateText(des);
                sw.Write(w.text);
                sw.Close();
                // Rewrites the same file as UTF-8, so the file's final content comes from this
                // call.
                File.WriteAllText(des, w.text, System.Text.Encoding.UTF8);
                // Update counts these increments to know when all startup files are ready.
                _loadDataNum++;
            }
		}else{
            // Without an increment for this file, Update's check never reaches the file count.
            Debug.LogError(w.error);
        }
	}

    /// <summary>
    /// 检查启动文件是否存在,不存在则拷贝
    /// </summary>
    private void CheckDataFile(){
        // All copies start at once as separate coroutines; their finishing order does not matter,
        // because only the total count is checked.
        for (int i = 0; i < _dataFile.Length; ++i){
            // 重写 拷贝配置文件
            string pertpath = _dataFile[i];
            if (File.Exists(Application.persistentDataPath + "/" + pertpath)){
                // Deleting first means every launch refreshes the persistent copies from the
                // packaged versions.
                File.Delete(Application.persistentDataPath + "/" + pertpath);
            }
            StartCoroutine(CopyDataFile(pertpath));
        }
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void Init() {
        // Logs the Mono runtime's display name through a private static method; skipped when the
        // type or method is not found.
        Type t = Type.GetType("Mono.Runtime");
        if (t != null) {
            System.Reflection.MethodInfo displayName = t.GetMethod("GetDisplayName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (displayName != null) {
                Debug.Log(displayName.Invoke(null, null));
            }
        }
        // SetUpWithUnity is handed over here, so the log paths and the asset root are configured
        // inside Priravel's init.
        Priravel.Priravel.Instance.Init(SetUpWithUnity);
        SendErrorMgr.Instance.InitSendCallbackMgr();
        // The scene change leaves this object in place because of DontDestroyOnLoad in Start.
        SceneManager.LoadScene("AppHome");

        // Empties the UI root so no views from before the scene load stay on screen.
        UnityTools.RemoveChild(UISystem.Instance.GetRootNode());

        // Must return a settings object; a null here throws on the volume lines below.
        _appSetting = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;

        AudioMgr.Instance.MusicVol = _appSetting.musicVolume;
        AudioMgr.Instance.ButtonVol = _appSetting.buttonVolume;
        AudioMgr.Instance.SoundVol = _appSetting.soundVolume;


        Enter();
    }

    private void Enter(){
        // Adds a DownARConfig component to this persistent object.
        gameObject.AddComponent<DownARConfig>();

        AudioMgr.Instance.PlayBG("Home", true);

        GameStateMgr.Instance.GameLogin();
        // Cached for the server callback and ShowLoginOrHomeView, which both dereference it.
        _userdata = AppDataMgr.Instance.GetDataObj<UserDataConfig>() as UserDataConfig;

        //开启界面
        ViewMgr.Instance.ShowAuditView();
        // The callback runs when offline or when the server reply is not type 1; it stores "other"
        // as the version state before choosing the first view.
        CheckServerState(() => {
            _userdata.versionState = "other";
            AppDataMgr.Instance.SaveUserData();

            ShowLoginOrHomeView();
        });

        // Set right away, while the server check may still be pending.
        bEnter = true;
    }

    /// <summary>
    /// 检查服务器是否关闭
    /// </summary>
    public void CheckServerState(UnityAction callback) {
        // Offline skips the server entirely and runs the callback, so startup can still reach a
        // view.
        if (NetworksStateMgr.Instance.CurrentNetState(false) == NetState.NONET) {
            if (callback != null) {
                callback();
            }
            return;
        }
        NetPacket nPacket = new NetPacket(PacketType.ServiceMsg);
        ServiceMsg nMessage = new ServiceMsg();
        nPacket.Proto = nMessage;
        // The callback receives the reply as an object and treats it as a ServiceMsg.
        SendMgr.Instance.CheckSend(nPacket, nMessage.GetType(), new ServiceMsgHandler(), (object data) => {
            ServiceMsg nResultMessage = data as ServiceMsg;
            Debug.Log("---------------------------------------------------检查服务器状态 " + nResultMessage.Type);
            // Type 1 shows the server's message and quits on confirm; the callback is never run in
            // this branch.
            if (nResultMessage.Type == 1) {
                ViewMgr.Instance.TipAndCall(nResultMessage.Msg, () => {
                    Application.Quit();
                }, false);
            } else {
                if (callback != null) {
                    callback();
                }
            }
        });
    }

    /// <summary>
    /// 初始化以后 显示登陆界面 或者 主页
    /// </summary>
    private void ShowLoginOrHomeView() {
        // An empty login type or "visitors" always leads to LoginView, plus an app update check
        // when online.
        if (string.IsNullOrEmpty(_userdata.loginType) || _userdata.loginType == "visitors") {
            ViewMgr.Instance.ShowDefView("LoginView");
            if (NetworksStateMgr.Instance.CurrentNetState(false) != NetState.NONET) {
                //app更新
                CheckAppUpdate();
            }
        } else {
            if (_userdata == null) {
                _userdata = AppDataMgr.Instance.UserData;
            }
            ArrayList activeSkins = _userdata.activeSkins;
            string wx_access_token = _userdata.wx_access_token;
            string wx_refresh_token = _userdata.wx_refresh_token;
            string wx_openid = _userdata.wx_openid;
            // HomeView needs at least one active skin and all three WeChat values; for example, an
            // empty refresh token sends the user back to LoginView.
            if (activeSkins.Count <= 0 || string.IsNullOrEmpty(wx_access_token) || string.IsNullOrEmpty(wx_refresh_token) ||
                string.IsNullOrEmpty(wx_openid)) {
                ViewMgr.Instance.ShowDefView("LoginView");
            } else {
                ViewMgr.Instance.ShowView("HomeView");
            }
        }

        // The audit view shown in Enter is destroyed once a real view has been chosen.
        Transform view = ViewMgr.Instance.GetViewTransByName("AuditView");
        if (view) {
            Destroy(view.gameObject);
        }
    }
    /// <summary>
    /// Confirming while still offline shows this same dialog again; once online, it checks the
    /// version state and then picks the first view. Closing the dialog quits.
    /// </summary>
    private void CheckVersionUnNetTip() {
        ViewMgr.Instance.TipAndCall("检查应用版本需要网络\n（请打开网络再试）", () => {
            Debug.Log("--------------------------------------------------" + NetworksStateMgr.Instance.CurrentNetState(false));
            if (NetworksStateMgr.Instance.CurrentNetState(false) == NetState.NONET) {
                CheckVersionUnNetTip();
            } else {
                CheckVersionState(() => {
                    ShowLoginOrHomeView();
                });
            }
        }, true, () => {
            Application.Quit();
        }, false);
    }
    /// <summary>
    /// 检查应用状态以更改版本状态
    /// </summary>
    private void CheckVersionState(UnityAction callback) {
        // Sends the build's Application.version so the server can report the status of that
        // version.
        NetPacket nPacket = new NetPacket(PacketType.AppStoreMsg);
        AppStoreMsg nMessage = new AppStoreMsg();
        nMessage.Version = Application.version;
        nPacket.Proto = nMessage;
        SendMgr.Instance.Send(nPacket, nMessage.GetType(), new AppStoreMsgHandler(), (object data) => {
            AppStoreMsg nResultMessage = data as AppStoreMsg;
            // Status 1 stores "audit"; every other value stores "other".
            if (nResultMessage.Status == 1) {
                _userdata.versionState = "audit";
            } else {
                _userdata.versionState = "other";
            }
            Debug.Log("-------------------------------------_userdata.versionState is " + _userdata.versionState);
            // Saved before the callback runs, so the next view reads the stored state.
            AppDataMgr.Instance.SaveUserData();

            if (callback != null) {
                callback();
            }
        });
    }
    /// <summary>
    /// 冷却退出时间
    /// </summary>
    private void ResetQuitTime(){
        // Clearing _bShowQuit disables the Escape dialog until something sets it to true again.
        _bQuit = false;
        _bShowQuit = false;
    }

    public void CheckUIAssetsUpdate(UnityAction callback = null,int skinIndex = -1,
        bool showTip = true, UnityAction skinViewCall = null) {
        // Each new check restarts the offline retry count used by the download error dialogs.
        reNum = 0;
        abUpdataCallBack = callback;
        // Settings are loaded once and then shared with the download callbacks, which write new
        // versions into them.
        if (setConfig == null) {
            setConfig = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        }
        updateSkinIndex = skinIndex;
        // -1 means the currently selected skin.
        if (updateSkinIndex == -1) {
            updateSkinIndex = GlobalData.Instance.GetCurrentSkinToInt();
        }
        string skinName = Enum.GetName(typeof(GlobalData.SkinType), updateSkinIndex);
        // Versions are keyed by the skin index as a string, for example skin 2 uses key "2"; a
        // missing key gives null, which throws on the next line.
        string abVersion = setConfig.skinUIVersions["" + updateSkinIndex] as string;
        // Parses the major version before the first dot: "3.1" gives 3 and "1.*" gives 1. A
        // version with no dot makes Substring throw.
        int osVersion = Convert.ToInt32(abVersion.Substring(0, abVersion.IndexOf(".")));
        // "1.*" passes this gate; something like "1.5" (major 1, not "1.*") shows the tip and
        // returns without running the callback; "2.0" passes.
        if (abVersion != "1.*" && osVersion < 2) {
            ViewMgr.Instance.TipAndCall("资源需要更新，请打开网络后再试", null, true);
            return;
        }
        if (NetworksStateMgr.Instance.CurrentNetState(false) == NetState.NONET) {
            // Offline with a version other than "1.*" continues with the bundles already there;
            // "1.*" cannot continue without a download.
            if (abVersion != "1.*") {
                if (abUpdataCallBack != null) {
                    abUpdataCallBack();
                }
            } else {
                ViewMgr.Instance.TipAndCall("资源需要更新，请打开网络后再试", null, true);
            }
            return;
        }
        NetPacket nPacket = new NetPacket(PacketType.VersionMsg);
        VersionMsg nMessage = new VersionMsg();
        // Sends the skin enum name and version joined by an underscore; the platform type is
        // always "android".
        nMessage.Version = skinName+"_"+abVersion;
        nMessage.Type = "android";
        nPacket.Proto = nMessage;
        SendMgr.Instance.Send(nPacket, typeof(VersionMsg), new VersionMsgHandler(), (object data) => {
            VersionMsg nResultMessage = data as VersionMsg;
            // An empty URL means nothing to download, so the caller's callback runs.
            if (string.IsNullOrEmpty(nResultMessage.Url)) {
                if (abUpdataCallBack != null) {
                    abUpdataCallBack();
                }
                return;
            }

            // In the editor a non-empty URL leads to nothing further, and the callback is not run.
            if (!Application.isEditor) {
                if (showTip) {
                    // A "1.*" version gets the first-grant text; any other version gets the update
                    // text; {0} is the skin's display name.
                    string tip = "恭喜！你获得{0}系列的使用授权啦！保持设备网络畅通哦！点击“确定”按钮就可体验精彩内容啦！";
                    if (abVersion != "1.*") {
                        tip = "{0}系列资源有更新，点击“确定”按钮更新到最新版本吧！";
                    }
                    // The download starts only on confirm; skinViewCall is passed as the dialog's
                    // close action.
                    ViewMgr.Instance.TipAndCall(string.Format(tip, GlobalData.Instance.SkinNum2Name(updateSkinIndex)), () => {
                        downVersion = nResultMessage.Version;
                        NetworksStateMgr.Instance.CurrentNetState(true, true, (int value) => {
                            downURL = nResultMessage.Url;
                            // Takes the last path segment, for example ".../ui/skin.zip" gives
                            // "skin.zip"; a URL with no slash yields the whole URL.
                            string fileName = nResultMessage.Url.Substring(nResultMessage.Url.LastIndexOf("/") + 1);
                            // The native side reports back to this GameObject by name through the
                            // method named "DownloadBundleCallBack", so renaming either breaks
                            // progress reporting.
                            Ane.statrDownloader(nResultMessage.Url, fileName, HUtility.Instance.GetAssetBundleRootPath(),"1", transform.name, "DownloadBundleCallBack");
                            ViewMgr.Instance.ShowDefView("SoueceDownloadView");
                        });
                    }, true, skinViewCall);
                } else {
                    downVersion = nResultMessage.Version;
                    NetworksStateMgr.Instance.CurrentNetState(true, true, (int value) => {
                        downURL = nResultMessage.Url;
                        string fileName = nResultMessage.Url.Substring(nResultMessage.Url.LastIndexOf("/") + 1);
                        Ane.statrDownloader(nResultMessage.Url, fileName, HUtility.Instance.GetAssetBundleRootPath(),"1", transform.name, "DownloadBundleCallBack");
                        ViewMgr.Instance.ShowDefView("SoueceDownloadView");
                    });
                }
            }
        });
    }

    public void CheckARAssetsUpdate(UnityAction callback = null, int skinIndex = -1, bool showTip=true) {
        reNum = 0;
        abUpdataCallBack = callback;
        if (setConfig == null) {
            setConfig = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        }
        updateSkinIndex = skinIndex;
        if (updateSkinIndex == -1) {
            updateSkinIndex = GlobalData.Instance.GetCurrentSkinToInt();
        }
        string skinName = Enum.GetName(typeof(GlobalData.SkinType), updateSkinIndex);
        string abVersion = setConfig.ARSourceVersions["" + updateSkinIndex] as string;
        // The bundle version counts too: either version not "1.*" means content is already
        // installed.
        string oldVersion = setConfig.skinABVersions["" + updateSkinIndex] as string;
        // Unlike the UI check, this one has no major-version gate; offline continues whenever some
        // AR or bundle content is installed.
        if (NetworksStateMgr.Instance.CurrentNetState(false) == NetState.NONET) {

            if (oldVersion != "1.*" || abVersion != "1.*") {
                if (abUpdataCallBack != null) {
                    abUpdataCallBack();
                }
            } else {
                ViewMgr.Instance.TipAndCall("资源需要更新，请打开网络后再试", null, true);
            }

            return;
        }
        NetPacket nPacket = new NetPacket(PacketType.ARVersionMsg);
        VersionMsg nMessage = new VersionMsg();
        nMessage.Version = skinName + "_" + abVersion;
        nMessage.Type = "android";
        nPacket.Proto = nMessage;
        SendMgr.Instance.Send(nPacket, typeof(VersionMsg), new ARVersionMsgHandler(), (object data) => {
            VersionMsg nResultMessage = data as VersionMsg;
            if (string.IsNullOrEmpty(nResultMessage.Url)) {
                if (abUpdataCallBack != null) {
                    abUpdataCallBack();
                }
                return;
            }

            if (!Application.isEditor) {
                if (showTip) {
                    string tip = "首次进入“启智乐园”之前，需要下载模块资源，请保持网络畅通，点击“确定”按钮就可以开始下载啦！";
                    // Closing the dialog runs the callback only when content already exists; on a
                    // first download, closing leaves the callback unrun.
                    bool bColseCall = false;
                    if (oldVersion != "1.*" || abVersion != "1.*") {
                        tip = "“启智乐园”里有精彩的新内容了，点击“确定”按钮，保持网络畅通进行资源更新。点击“x”则取消更新直接进入，不过就体验不了新的精彩内容了哦！";
                        bColseCall = true;
                    }
                    ViewMgr.Instance.TipAndCall(tip, () => {
                        downVersion = nResultMessage.Version;
                        NetworksStateMgr.Instance.CurrentNetState(true, true, (int value) => {
                            downURL = nResultMessage.Url;
                            string fileName = nResultMessage.Url.Substring(nResultMessage.Url.LastIndexOf("/") + 1);
                            // Progress for this download goes to DownloadARAssetsCallBack instead
                            // of the UI bundle handler.
                            Ane.statrDownloader(nResultMessage.Url, fileName, HUtility.Instance.GetAssetBundleRootPath(), "1", transform.name, "DownloadARAssetsCallBack");
                            ViewMgr.Instance.ShowDefView("ARAssetsDownloadView");
                        });
                    }, true, delegate () {
                        if (bColseCall) {
                            if (abUpdataCallBack != null) {
                                abUpdataCallBack();
                            }
                        }
                    });
                } else {
                    downVersion = nResultMessage.Version;
                    NetworksStateMgr.Instance.CurrentNetState(true, true, (int value) => {
                        downURL = nResultMessage.Url;
                        string fileName = nResultMessage.Url.Substring(nResultMessage.Url.LastIndexOf("/") + 1);
                        Ane.statrDownloader(nResultMessage.Url, fileName, HUtility.Instance.GetAssetBundleRootPath(), "1", transform.name, "DownloadARAssetsCallBack");
                        ViewMgr.Instance.ShowDefView("ARAssetsDownloadView");
                    });
                }
            }
        });
    }

    public void ResetARAssetsDownloadCallBack() {
        // The field is shared by both update paths, so this also clears a pending UI bundle
        // callback; a later re-check then finishes without calling anything.
        abUpdataCallBack = null;
    }

    private void DownloadBundleCallBack(string jsonStr) {
        // The JSON carries type, fileLen and done, matching DownloadBundleCallBackStruct.
        DownloadBundleCallBackStruct callback = JsonUtility.FromJson<DownloadBundleCallBackStruct>(jsonStr);
        // Type 3 records the downloaded version, saves settings, resets ABMgr, then re-checks
        // without a prompt. An empty URL in the reply runs the callback; otherwise the next update
        // downloads.
        if (callback.type == 3) {
            if (setConfig.skinUIVersions.Contains("" + updateSkinIndex)) {
                setConfig.skinUIVersions["" + updateSkinIndex] = downVersion;
            } else {
                setConfig.skinUIVersions.Add("" + updateSkinIndex, downVersion);
            }
            AppDataMgr.Instance.SaveData(setConfig.GetType());
            ABMgr.Instance.Reset();
            CheckUIAssetsUpdate(abUpdataCallBack, updateSkinIndex, false);
        } else if (callback.type == -1) {
            reNum = 0;
            DownloadABPackageUnnetCall();
            return;
        }
        // For example, done 512 of fileLen 2048 gives 0.25; a fileLen of 0 gives a non-finite
        // float instead of an exception. This also runs after type 3.
        float p = callback.done / (float)callback.fileLen;
        SoueceDownloadViewContr.Instance.SetDownloadInfo(callback.type, p);
    }

    private void DownloadARAssetsCallBack(string jsonStr) {
        DownloadBundleCallBackStruct callback = JsonUtility.FromJson<DownloadBundleCallBackStruct>(jsonStr);
        if (callback.type == 3) {
            // Same steps as the UI handler, but the version goes into ARSourceVersions and ABMgr
            // is not reset.
            if (setConfig.ARSourceVersions.Contains("" + updateSkinIndex)) {
                setConfig.ARSourceVersions["" + updateSkinIndex] = downVersion;
            } else {
                setConfig.ARSourceVersions.Add("" + updateSkinIndex, downVersion);
            }
            AppDataMgr.Instance.SaveData(setConfig.GetType());
            CheckARAssetsUpdate(abUpdataCallBack, updateSkinIndex, false);
        } else if (callback.type == -1) {
            reNum = 0;
            DownloadARAssetsUnnetCall();
            return;
        }
        // Progress from AR downloads is also sent to SoueceDownloadViewContr.
        float p = callback.done / (float)callback.fileLen;
        SoueceDownloadViewContr.Instance.SetDownloadInfo(callback.type, p);
    }

    /// <summary>
    /// 下载ab更新出错回调
    /// </summary>
    private void DownloadABPackageUnnetCall() {
        // Confirming while online restarts the download from the saved downURL.
        ViewMgr.Instance.TipAndCall("网络连接中断，请连接网络后点击确定按钮继续下载\n(点击关闭按钮返回登录界面)", () => {
            if (NetworksStateMgr.Instance.CurrentNetState(false) != NetState.NONET) {
                string fileName = downURL.Substring(downURL.LastIndexOf("/") + 1);
                Ane.statrDownloader(downURL, fileName, HUtility.Instance.GetAssetBundleRootPath(), "1", transform.name, "DownloadBundleCallBack");
            } else {
                // Each offline confirm shows the dialog again and raises reNum; after three
                // re-shows, the fourth offline confirm gives up and returns to LoginView.
                if (reNum < 3) {
                    DownloadABPackageUnnetCall();
                    reNum++;
                } else {
                    //App内存在ab文件，直接进入
                    ViewMgr.Instance.HideAllDefView();
                    ViewMgr.Instance.ShowDefView("LoginView");
                }
            }
        }, true, () => {
            // Closing cancels the retry flow and goes back to the login screen.
            ViewMgr.Instance.HideDefView("SoueceDownloadView");
            ViewMgr.Instance.ShowDefView("LoginView");
        });
    }

    /// <summary>
    /// 下载AR资源更新出错回调
    /// </summary>
    private void DownloadARAssetsUnnetCall() {
        ViewMgr.Instance.TipAndCall("网络连接中断，请连接网络后点击确定按钮继续下载", () => {
            if (NetworksStateMgr.Instance.CurrentNetState(false) != NetState.NONET) {
                string fileName = downURL.Substring(downURL.LastIndexOf("/") + 1);
                Ane.statrDownloader(downURL, fileName, HUtility.Instance.GetAssetBundleRootPath(), "1", transform.name, "DownloadARAssetsCallBack");
            } else {
                // Same retry limit as the bundle path, but giving up only hides the AR download
                // view.
                if (reNum < 3) {
                    DownloadARAssetsUnnetCall();
                    reNum++;
                } else {
                    //App内存在ar资源文件，直接进入
                    ViewMgr.Instance.HideDefView("ARAssetsDownloadView");
                }
            }
        }, true, ()=> {
            ViewMgr.Instance.HideDefView("ARAssetsDownloadView");
        });
    }

    /// <summary>
    /// app退出
    /// </summary>
    protected void AppQuit() {
        // Called each frame from Update; the flag stops a second dialog from opening while one is
        // showing.
        if (_bShowQuit) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                _bShowQuit = false;
                ViewMgr.Instance.TipAndCall("真的要退出程序，不和我玩了吗？",() => {
                    // Before quitting, the AR view's WritePermissions is called with null when
                    // that view exists.
                    if(ARViewContr.GetInstance!=null){
                        ARViewContr.GetInstance.WritePermissions(null);
                    }
                    Application.Quit();
                }, true, delegate () {
                    // Cancel re-enables the Escape dialog.
                    _bShowQuit = true;
                });
            }
        }
    }

    /// <summary>
    /// 资源更新回调
    /// </summary>
    UnityAction abUpdataCallBack;

    /// <summary>
    /// Set by the check methods and read by the download callbacks to know which settings key to
    /// update.
    /// </summary>
    int updateSkinIndex = 0;

    /// <summary>
    /// Loaded lazily by the check methods; the download handlers assume it is already set.
    /// </summary>
    AppSettingsConfig setConfig;

    /// <summary>
    /// Counts offline re-shows of the download error dialogs; reset by each check and on type -1.
    /// </summary>
    int reNum = 0;

    /// <summary>
    /// Version the server offered; saved into settings only when the download reports type 3.
    /// </summary>
    string downVersion = string.Empty;

    /// <summary>
    /// Kept so the error dialogs can restart the same download.
    /// </summary>
    string downURL = string.Empty;

    /// <summary>
    /// 检查app更新
    /// </summary>
    public void CheckAppUpdate(bool bTip = false, UnityAction callback = null) {
        // The editor never checks and just runs the callback.
        if (Application.isEditor) {
            if (callback != null) {
                callback();
            }
            return;
        }
        if (NetworksStateMgr.Instance.CurrentNetState(false) != NetState.NONET) {
            NetPacket nPacket = new NetPacket(PacketType.AppVersionMsg);
            AppVersionMsg nMessage = new AppVersionMsg();
            nMessage.Version = Application.version;
            nMessage.Type = "android";
            nPacket.Proto = nMessage;
            Debug.Log("-----------------CheckAppUpdate proto is " + nMessage.Version);
            SendMgr.Instance.Send(nPacket, nMessage.GetType(), new AppVersionMsgHandler(), (object data) => {
                Debug.Log("--------------------------------------------------检查应用版本");
                AppVersionMsg msg = data as AppVersionMsg;
                // An empty URL means up to date; "latest version" is shown only when bTip is true.
                if (string.IsNullOrEmpty(msg.Url)) {
                    if (bTip) {
                        ViewMgr.Instance.Tip("已经是最新版本啦O(∩_∩)O", false);
                    }
                    if (callback != null) {
                        callback();
                    }
                } else if (msg.Renew == 2) {
                    ViewMgr.Instance.TipAndCall("报告~有新的版本！更新下载吧，新版本好像更好玩哦！\n(若暂不更新，请在断网环境下进入)", () => {
                        Application.OpenURL(msg.Url);
                        //iOS退到后台，关闭app
                        StartCoroutine(QuitAfterFixedUpdate());

                    }, false);
                } else if (bTip) {
                    // With bTip, an optional update opens a prompt; without it, the update is
                    // skipped and the callback runs.
                    AppUpdateTip(msg.Url);
                } else if (callback != null) {
                    callback();
                }
            });
        } else {
            // Offline with bTip shows a failure tip and never runs the callback.
            if (bTip) {
                ViewMgr.Instance.TipAndCall("唉~获取更新信息失败，快快检查一下你的网络吧~", null, false);
            } else {
                if (callback != null) {
                    callback();
                }
            }
        }
    }
    IEnumerator QuitAfterFixedUpdate() {
        // Waits one fixed update after OpenURL before calling Quit.
        yield return new WaitForFixedUpdate();
        Application.Quit();
    }

    private void AppUpdateTip(string url) {
        // A state value of 1 picks the prompt about data cost; both confirm actions open the URL
        // and quit.
        if(NetworksStateMgr.Instance.CurrentNetState(false)==1) {
            ViewMgr.Instance.TipAndCall("更新需要消耗数据流量\n您确定现在更新吗？", () => {
                Application.OpenURL(url);
                Application.Quit();
            },true);
        } else {
            ViewMgr.Instance.TipAndCall("报告~有新的版本！更新下载吧，新版本好像更好玩哦！", () => {
                Application.OpenURL(url);
                Application.Quit();
            }, true);
        }
    }

    /// <summary>
    /// Held until the native login reply arrives at AneWechatLoginCallback.
    /// </summary>
    UnityAction<string> wx_SendAuthCall;
    public void WXSendAuth(UnityAction<string> callback)
    {
        wx_SendAuthCall = callback;
        // The native call gets this object's name and the callback method name; false shows an
        // install tip, and the stored callback stays unused.
        bool isCanLogin= Ane.wxSendAuth(transform.name, "AneWechatLoginCallback");
        if (!isCanLogin)
        {
            ViewMgr.Instance.TipAndCall("请安装微信后再试哦O(∩_∩)O", null, false);
        }
    }

    /// <summary>
    /// 微信登陆成功后的回调
    /// </summary>
    public void AneWechatLoginCallback(string jsondata)
    {
        // Empty data shows a failure tip and never calls the stored callback.
        if (string.IsNullOrEmpty(jsondata)) {
            ViewMgr.Instance.Tip("微信授权失败了，请重新登录授权一下哦O(∩_∩)O", false);
            return;
        }

        if (wx_SendAuthCall != null) {
            wx_SendAuthCall(jsondata);
        }
    }

    /// <summary>
    /// One-shot: shows the tip only if bShowLST was set, then clears it, so a second call is
    /// silent.
    /// </summary>
    public void LoginSuccessTip() {
        if (bShowLST) {
            ViewMgr.Instance.Tip("登录成功啦！", false);
        }
        bShowLST = false;
    }
    [HideInInspector]
    public bool bShowLST;
}

/// <summary>
/// Calls ViewMgr's scene-change handling as soon as this component wakes in a scene.
/// </summary>
public class ChangeSceneShowView : MonoBehaviour {
    void Awake() {
        ViewMgr.Instance.ChangeScnene();
    }
}
/// <summary>
/// JsonUtility fills these fields by name from the downloader's JSON; type 3 means done, -1 means
/// error, and other values are passed to the progress view.
/// </summary>
public class DownloadBundleCallBackStruct {
    public int type;
    public long fileLen;
    public long done;
}
