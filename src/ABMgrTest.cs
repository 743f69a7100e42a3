/*
 * Demonstrates loading asset bundles through Load and ABMgr. Start loads the manifest first; its
 * callback loads the "laohu" bundle, instantiates its asset, frees assets and then loads the same
 * bundle again through testCreate. LoadGOS is the general path: it stores an ABInfo array and a
 * callback, and LoadABS loads the bundles one after another by passing itself as each Load's
 * completion callback. LoadObjs then collects one asset per entry into _gols and invokes the
 * callback. ABMgr.Instance.Update is pumped every frame from Update.
 */
using System.Collections.Generic;
using Galsaro;
using LitJson;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// AB包的使用方法
/// </summary>
public class ABMgrTest : MonoBehaviour
{

    ABInfo[] _infos;//打包要加载出来的文件的名称和从中取得资源名称

    int _loadIndex = 0;//加载文件

    UnityAction _loadGOSCallback;

    /// <summary>
    /// Maps asset names to the objects taken from the bundles by LoadObjs; they are stored as
    /// returned and are not instantiated here.
    /// </summary>
    Dictionary<string, GameObject> _gols = new Dictionary<string, GameObject>();


    void Start()
    {
        //先加载主包
        Load.LoadAssetBundlesManifest(LoadAssetBundlesManifestCallback, false);

    }


    void Update()
    {
        // ABMgr gets its per-frame update from this component.
        ABMgr.Instance.Update();
    }

    //加载到主包
    void LoadAssetBundlesManifestCallback()
    {
        //加载主包之后才可以加载其他包
        Load load = new Load("laohu", laohuCallback);
        load.BeginLoad(false);
    }


    void laohuCallback()
    {
        if (!ABMgr.Instance.IsContainItem("laohu"))
        {
            return;
        }
        //第二个参数，是包中需要实例化的资源的名称。
        GameObject cube = ABMgr.Instance.GetItemChild("laohu", "laohu") as GameObject;
        Instantiate(cube);

        ABMgr.Instance.FreeAllAssets(false);

        // Logs whether ABMgr still reports the bundle after FreeAllAssets(false).
        Debug.Log("-----------------------------------------------------------" + ABMgr.Instance.IsContainItem("laohu"));

        testCreate();
    }


    void testCreate()
    {
        Debug.Log("-----------------------------------------------------------" + ABMgr.Instance.IsContainItem("AssetBundles"));

        Load load = new Load("laohu", () =>
        {
            if (!ABMgr.Instance.IsContainItem("laohu"))
            {
                return;
            }
            //第二个参数，是包中需要实例化的资源的名称。
            GameObject cube = ABMgr.Instance.GetItemChild("laohu", "laohu") as GameObject;
            Instantiate(cube);

            ABMgr.Instance.FreeAllAssets(false);

        });

        load.BeginLoad(false);
    }



    //=========================================

    void boxCallback()
    {
        if (!ABMgr.Instance.IsContainItem("box"))
        {
            return;
        }
        //第二个参数，是包中需要实例化的资源的名称。
        GameObject cube = ABMgr.Instance.GetItemChild("box", "box") as GameObject;
        Instantiate(cube);
    }





    //项目实际当中应用
    //为文件再封装的
    public void LoadGOS(ABInfo[] infos, UnityAction callback)
    {
        _infos = infos;
        _loadGOSCallback = callback;
        LoadABS();
    }

    void LoadABS()
    {
        // Each load's callback re-enters this method. For three infos, loads start at indexes 0, 1
        // and 2, each from the previous load's callback; the fourth call finds _loadIndex == 3,
        // resets it and collects the objects.
        if (_loadIndex < _infos.Length)
        {
            ABInfo info = _infos[_loadIndex];
            Load _load = new Load(info.abName, LoadABS);
            // The index is advanced before BeginLoad, so a callback that runs inside BeginLoad
            // already sees the next index.
            _loadIndex++;
            _load.BeginLoad(false);
        }
        else
        {
            _loadIndex = 0;
            LoadObjs();
        }
    }


    void LoadObjs()
    {
        foreach (ABInfo info in _infos)
        {
            if (!ABMgr.Instance.IsContainItem(info.abName))
            {
                Debug.Log("================这个AssetBound没加载" + info.abName);
                // A bundle that is not held stops the whole collection, and the callback is then
                // not invoked; entries already stored in _gols stay.
                return;
            }
            //第二个参数，是包中需要实例化的资源的名称。
            GameObject cube = ABMgr.Instance.GetItemChild(info.abName, info.asName) as GameObject;
            // Keyed by asset name: a later LoadGOS call, or another info with the same asset name,
            // replaces the entry.
            _gols[info.asName] = cube;
        }
        if (_loadGOSCallback != null)
        {
            _loadGOSCallback();//所有的资源加载完毕，继续执行代码
        }
    }

}

/// <summary>
/// A bundle to load and the asset to take from it.
/// </summary>
public class ABInfo
{
    public string abName;
    public string asName;
}
