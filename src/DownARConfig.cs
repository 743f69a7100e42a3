/*
 * Copies a skin-specific set of default AR configuration files from the app's bundled streaming
 * assets into persistent storage, and reports whether a downloaded AR config set exists there. The
 * component registers itself as the shared instance in Awake and runs the copy coroutine from
 * Start. When that coroutine finishes it sets b_AllowCloneUser, and Update then runs the load a
 * second time, only once, passing the public action callback, provided the view manager's bDemo
 * flag is false. Folder suffixes come from GetSkinName, and the clone folder is refilled only when
 * one of its seven expected files is missing.
 */
using System.Collections;
using System.Collections.Generic;
using Galsaro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
/// 下载AR配置文件   多个识别
/// </summary>
public class DownARConfig : MonoBehaviour {

    private DownARConfig() { }

    /// <summary>
    /// Set in Awake, so it holds the most recently woken component and is null before any Awake has
    /// run.
    /// </summary>
    private static DownARConfig _instance = null;
    public static DownARConfig Instance
    {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// Callback that Update hands to the deferred load; CopyStart invokes it after the clone check
    /// and copy, and a null value means nothing is called.
    /// </summary>
    public UnityAction action = null;

    /// <summary>
    /// Set before the deferred load starts, so that load runs at most once even though Update runs
    /// every frame.
    /// </summary>
    private bool b_OneDetection = false;
    /// <summary>
    /// Raised when any clone file is missing and cleared at the end of CopyStart, so each run
    /// checks the files afresh.
    /// </summary>
    private bool b_IsClone = false;
    /// <summary>
    /// Stays false until the first CopyStart completes, which keeps Update from starting a second
    /// load while the first is still copying.
    /// </summary>
    private bool b_AllowCloneUser = false;

    /// <summary>
    /// Shared by CopyStart, IsHave_ARPermissionConfig and CopyPermissionFile; the first two refresh
    /// it from GetSkinName before building paths.
    /// </summary>
    private string Postfix = "Test";
    //得到AR配置文件的名字(.dat .xml)的名字
    private List<string> m_NETARConfigPath = new List<string>();
    //得到本地AR克隆文件的名字
    private List<string> m_LocalARClonePath = new List<string>();

    private static Dictionary<string, int> df = new Dictionary<string, int>();

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start () {
      
        StartCoroutine(CopyStart());
    }

    // Update is called once per frame
    void Update () {

        // The deferred load waits for the first copy and for demo mode to be off.
        if (!b_OneDetection && !ViewMgr.Instance.bDemo && b_AllowCloneUser)
        {
            b_OneDetection = true;
            LoadAllARConfig(action);
        }

    }
    /// <summary>
    /// 加载AR配置文件
    /// </summary>
    /// <param name="callback"></param>
    public void LoadAllARConfig(UnityAction callback=null)
    {
        // The callback does not fire synchronously: CopyStart yields at least one frame before it
        // reaches the callback.
        StartCoroutine(CopyStart(callback));
    }

    /// <summary>
    /// 复制基本库
    /// </summary>
    /// <returns></returns>
    IEnumerator CopyStart(UnityAction callback=null)
    {
        // For example, a current skin of "coach" gives "Coach", so the folders used are
        // AssetBundles/ARConfig_Coach and DefaultARConfigClone_Coach.
        Postfix = GetSkinName();
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/AssetBundles"))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/AssetBundles");
        }
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + Postfix))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/AssetBundles/ARConfig_" + Postfix);
        }
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix);
        }
        // Waits one frame after the folders are created, before the files are checked.
        yield return null;
        // This may start a separate coroutine that copies only PermissionListName.json, running
        // alongside this one.
        IsHave_ARPermissionConfig();
        // If even one of the seven files is missing, all seven are downloaded and rewritten below.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/KaYun.dat") ||
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/KaYun.xml")  ||
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_CNConfig.json") ||
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/CN_StrConfig.json")||
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_ENConfig.json")||
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_EffectConfig.json")|| 
            !System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/PermissionListName.json"))
        {
            b_IsClone = true;
        }

        if (b_IsClone)
        {
            string path = null;
            // Each branch builds a URL to the bundled streaming assets: inside the APK on Android,
            // the Raw folder on iOS, and the streaming assets path elsewhere.
            if (Application.platform == RuntimePlatform.Android)
            {
                path = "jar:file://" + Application.dataPath + "!/assets/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                path = "file://" + Application.dataPath + "/Raw/";
            }
            else
            {
                path = "file://" + Application.streamingAssetsPath + "/";
            }
          

            // The seven requests are awaited one after another, so every file is loaded before any
            // is written.
            WWW wwwdat = new WWW(path + "DefaultARConfig_" + Postfix + "/KaYun.dat");
            yield return wwwdat;

            WWW wwwxml = new WWW(path + "DefaultARConfig_" + Postfix + "/KaYun.xml");
            yield return wwwxml;

            WWW wwwStr_CN = new WWW(path + "DefaultARConfig_" + Postfix + "/Str_CNConfig.json");
            yield return wwwStr_CN;

            WWW wwwCN_Str = new WWW(path + "DefaultARConfig_" + Postfix + "/CN_StrConfig.json");
            yield return wwwCN_Str;

            WWW wwwStr_EN = new WWW(path + "DefaultARConfig_" + Postfix + "/Str_ENConfig.json");
            yield return wwwStr_EN;

            WWW wwwStr_Effect = new WWW(path + "DefaultARConfig_" + Postfix + "/Str_EffectConfig.json");
            yield return wwwStr_Effect;

            WWW wwwPermissionListName = new WWW(path + "DefaultARConfig_" + Postfix + "/PermissionListName.json");
            yield return wwwPermissionListName;

            string tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/KaYun.dat";
            // File.Create overwrites an existing file, so a partial earlier copy is replaced by
            // the bundled bytes.
            System.IO.FileStream sw = System.IO.File.Create(tarPath);
            sw.Write(wwwdat.bytes, 0, wwwdat.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/KaYun.xml";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwxml.bytes, 0, wwwxml.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/CN_StrConfig.json";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwCN_Str.bytes, 0, wwwCN_Str.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_CNConfig.json";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwStr_CN.bytes, 0, wwwStr_CN.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_ENConfig.json";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwStr_EN.bytes, 0, wwwStr_EN.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/Str_EffectConfig.json";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwStr_Effect.bytes, 0, wwwStr_Effect.bytes.Length);
            sw.Close();

            tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/PermissionListName.json";
            sw = System.IO.File.Create(tarPath);
            sw.Write(wwwPermissionListName.bytes, 0, wwwPermissionListName.bytes.Length);
            sw.Close();
            // Yields one more frame after all writes, before the flags change and the callback
            // runs.
            yield return null;
        }
        b_IsClone = false;
        // This enables Update's one-time deferred load; it is set even when nothing was copied.
        b_AllowCloneUser = true;
        if (callback!=null)
        {
            callback();
        }
    }
    /// <summary>
    /// 是否有ar配置文件
    /// </summary>
    /// <returns></returns>
    public bool IsHave_ARConfig()
    {
        // Checks the downloaded set under AssetBundles/ARConfig_<skin>, not the clone folder, and
        // needs six files, since PermissionListName.json is not required; it returns true only if
        // all six exist.
        string SkinName = GetSkinName();
        if (!System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/KaYun.dat") ||
            !System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/KaYun.xml") ||
            !System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/Str_CNConfig.json")||
            !System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/CN_StrConfig.json")||
            !System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/Str_ENConfig.json")||
            !System.IO.File.Exists(Application.persistentDataPath + "/AssetBundles/ARConfig_" + SkinName + "/Str_EffectConfig.json"))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查有无ar配置UI文件  若没有则复制过去
    /// </summary>
    public void IsHave_ARPermissionConfig()
    {
        // Refreshes the shared suffix so that CopyPermissionFile builds its paths for the current
        // skin.
        Postfix = GetSkinName();
        if (!System.IO.File.Exists(Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/PermissionListName.json"))
        {
            StartCoroutine(CopyPermissionFile());
        }
    }
    /// <summary>
    /// 复制ar配置文件到手机
    /// </summary>
    /// <returns></returns>
    IEnumerator CopyPermissionFile()
    {
        // Loads the single file straight from the streaming assets path, waits for it, then writes
        // its bytes into the clone folder.
        WWW wwwPermissionListName = new WWW(Application.streamingAssetsPath + "/DefaultARConfig_" + Postfix + "/PermissionListName.json");
        yield return wwwPermissionListName;
        string tarPath = Application.persistentDataPath + "/DefaultARConfigClone_" + Postfix + "/PermissionListName.json";
        System.IO.FileStream sw = System.IO.File.Create(tarPath);
        sw.Write(wwwPermissionListName.bytes, 0, wwwPermissionListName.bytes.Length);
        sw.Close();
    }

    /// <summary>
    /// 检查当前的皮肤
    /// </summary>
    /// <returns></returns>
    public string GetSkinName()
    {
        // A null or empty skin name from GlobalData becomes "test", which maps to "Test" below.
        string SkinName = string.IsNullOrEmpty(GlobalData.Instance.GetCurrentSkinName()) ? "test" : GlobalData.Instance.GetCurrentSkinName();
        // Matching is case-sensitive: "coach" becomes "Coach", while "Coach" or any unlisted name
        // falls to the default, "Test".
        switch (SkinName)
        {
            case "test":
                SkinName = "Test";
                break;
            case "capable":
                SkinName = "Capable";
                break;
            case "cappp":
                SkinName = "Cappp";
                break;
            case "clothe":
                SkinName = "Clothe";
                break;
            case "coach":
                SkinName = "Coach";
                break;
            case "instead":
                SkinName = "Instead";
                break;
            case "kacc":
                SkinName = "Kacc";
                break;
            default:
                SkinName = "Test";
                break;
        }
        return SkinName;
    }
}
