/*
 * Loads an asset bundle and its dependencies through ABMgr, then runs a callback.
 * LoadAssetBundlesManifest fetches the "AssetBundles" manifest into a static field shared by all
 * Load instances. BeginLoad reads that field to list dependencies, so the manifest load must
 * finish first. BeginLoad downloads the dependencies ABMgr does not yet hold, then the bundle
 * itself, and runs the callback only when the reported name equals the requested one.
 */
using Galsaro;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Load
{
    private string _abName;
    private UnityAction _loadAction;
    private static AssetBundleManifest _assetBundlesManifest;
    public Load(string abName, UnityAction callback)
    {
        _abName = abName;
        _loadAction = callback;
    }

    public static void LoadAssetBundlesManifest(UnityAction callback, bool bUI = false)
    {
        // A manifest that is already held calls back at once, without downloading.
        if (ABMgr.Instance.IsContainItem("AssetBundles"))
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        ABMgr.Instance.DownloadManifest("AssetBundles", (abName) =>
        {
            // Only a matching name with the item now present reads the manifest. Otherwise an
            // error is logged and the callback is never called.
            if ("AssetBundles" == abName && ABMgr.Instance.IsContainItem("AssetBundles"))
            {
                _assetBundlesManifest = ABMgr.Instance.GetItemChild("AssetBundles", "AssetBundleManifest") as AssetBundleManifest;
                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                Debug.LogError("[Load][LoadAssetBundlesManifest] ERROR");
            }
        }, bUI);
    }

    public void BeginLoad(bool bUI = false)
    {
        if (ABMgr.Instance.IsContainItem(_abName))
        {
            // _loadAction is invoked without a null check, so the constructor's callback must not
            // be null.
            _loadAction();
            return;
        }

        // While the manifest field is null, a bundle that is not already loaded is never
        // downloaded and _loadAction never runs.
        if (_assetBundlesManifest != null)
        {
            var dependDatas = _assetBundlesManifest.GetAllDependencies(_abName);
            if (dependDatas.Length == 0)
            {
                ABMgr.Instance.Download(_abName, (abName) =>
                {
                    if (abName == _abName)
                    {
                        _loadAction();
                    }
                }, bUI);
            }
            else
            {
                // Only missing dependencies are fetched: with dependencies [a, b, c] and b already
                // held, [a, c] are downloaded and then the bundle.
                List<string> undownloadDepends = new List<string>();
                foreach (var item in dependDatas)
                {
                    if (!ABMgr.Instance.IsContainItem(item))
                    {
                        undownloadDepends.Add(item);
                    }
                }
                if (undownloadDepends.Count > 0)
                {
                    ABMgr.Instance.Download(undownloadDepends, (isSuccess) =>
                    {
                        // The bundle itself is fetched only if the dependency batch reports
                        // success. On failure _loadAction is never called.
                        if (isSuccess)
                        {
                            ABMgr.Instance.Download(_abName, (abName) =>
                            {
                                if (abName == _abName)
                                {
                                    _loadAction();
                                }
                            }, bUI);
                        }
                    }, bUI);
                }
                else
                {
                    ABMgr.Instance.Download(_abName, (abName) =>
                    {
                        if (abName == _abName)
                        {
                            _loadAction();
                        }
                    }, bUI);
                }
            }
        }
    }
}
