/*
 * Keeps every loaded AssetBundle in a table keyed by its name, and tracks the loads still in
 * progress. The Download and DownloadManifest overloads build a URL and pass a WWWLoad to request.
 * request calls back at once if the bundle is already loaded. Otherwise it adds the callback to a
 * per-name event and stores the load only if none is pending for that name. Update must run every
 * frame: it polls the pending loads, moves finished bundles into the table, and then fires their
 * callbacks. Failed loads are dropped, and their callbacks never run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Galsaro;

//负责管理项目中所有AssetBundle的加载、卸载等
public partial class ABMgr:Singleton<ABMgr> {
	/// <summary>
	/// Callbacks waiting on a pending load, keyed by bundle name. request fills this, and Update
	/// clears an entry once that load succeeds or fails.
	/// </summary>
	Dictionary<string , DownloadingSameObjEvent> _downloadingEventDic;
	/// <summary>
	/// Finished bundles, keyed by the same name given to Download. Every load path checks this
	/// table first.
	/// </summary>
	Dictionary<string , LoadedAssetBundle> _assetBundleDic;
	/// <summary>
	/// Loads in flight, with at most one per name. Update polls these.
	/// </summary>
	Dictionary<string , WWWLoad> _downloadingWWWDic;
	/// <summary>
	/// Scratch lists that Update refills each frame. Entries cannot be removed from
	/// _downloadingWWWDic while it is being enumerated.
	/// </summary>
	List<string> _downloadFaildNeedRemoveList;
	List<string> _downloadSuccessdNeedRemoveList;

	/// <summary>
	/// Holds the progress of whichever pending load Update read last. It keeps its old value once
	/// nothing is pending.
	/// </summary>
	private float _currentLoadProgress;

    public ABMgr(){
		Init ();
	}

    public void Init(){

		Debug.Log ("ABMgr Init()");

		_downloadFaildNeedRemoveList = new List<string> ();
		_downloadSuccessdNeedRemoveList = new List<string> ();
		_assetBundleDic = new Dictionary<string, LoadedAssetBundle> ();
		_downloadingWWWDic = new Dictionary<string, WWWLoad> ();
		_downloadingEventDic = new Dictionary<string, DownloadingSameObjEvent> ();
	}

    /// <summary>
    /// Disposes pending requests and unloads every bundle without destroying objects already loaded
    /// from them. Init then replaces all containers, so pending callbacks are dropped without being
    /// called.
    /// </summary>
    public void Reset(){
		foreach (WWWLoad load in _downloadingWWWDic.Values) {
			load.WWW.Dispose ();
		}
		FreeAllAssets ();
		Init ();
	}

	public void DownloadManifest(string abName , UnityAction<string> callback , bool bUI = false){
		string url = string.Format ("{0}{1}{2}", 
			"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.Instance.GetCurrentSkin()),
			abName,
			string.Empty);
		//demo 发布使用
		if (ViewMgr.Instance.bDemo) {
			url = string.Format ("{0}{1}{2}", 
				GlobalData.Instance.ABDownloadPath+"android/",
				abName,
				string.Empty);
		}

		if (bUI) {
			url = string.Format ("{0}{1}{2}", 
				"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.SkinType.ui),
				abName,
				string.Empty);
		}

		// The version is passed on, but with canUseCache false getWWW opens a plain WWW and
		// ignores it.
		int version = GlobalData.Instance.AssetBundleVersion;
		// SetData creates the WWW here, so the request starts before request checks for a loaded
		// or pending copy.
		WWWLoad load = new WWWLoad ();
		load.SetData (false, url, abName , version );
		request (load, abName , callback);
	}

	public void Download(string abName , UnityAction<string> callback , bool bUI = false){
		//JALNETIA/android/JALNETIASearchSample/Story/article_img/3/images_3.unity3d
		string url = string.Format ("{0}{1}{2}", 
			"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.Instance.GetCurrentSkin()),
			abName,
			string.Empty);
		//demo 发布使用
		if (ViewMgr.Instance.bDemo) {
			url = string.Format ("{0}{1}{2}", 
				GlobalData.Instance.ABDownloadPath+"android/",
				abName,
				string.Empty);
		}

		if (bUI) {
			url = string.Format ("{0}{1}{2}", 
				"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.SkinType.ui),
				abName,
				string.Empty);
		}

		int version = GlobalData.Instance.AssetBundleVersion;
		WWWLoad load = new WWWLoad ();
		load.SetData (false, url, abName , version );
		request (load, abName , callback);
	}

	/// <summary>
	/// Copies the array into a list and uses the list overload with bUI left false.
	/// </summary>
	public void Download(string[] abNameArr , UnityAction<bool> callback){
		List<string> abNameList = new List<string> ();
		foreach (string abName in abNameArr) {
			abNameList.Add (abName);
		}
		Download (abNameList, callback);
	}

	/// <summary>
	/// callback only ever receives true, once every name in the list is in _assetBundleDic. An
	/// empty list, a repeated name, or any failed load leaves it uncalled.
	/// </summary>
	public void Download(List<string> abNameList , UnityAction<bool> callback , bool bUI = false){
		List<string> successList = new List<string> ();
		//一个AB加载成功后的one by one完成回调
		UnityAction<string> onePartLoadCompleted = delegate(string abNameTemp) {
			if (_assetBundleDic.ContainsKey (abNameTemp) && !successList.Contains (abNameTemp)) {
				successList.Add (abNameTemp);
				if (successList.Count == abNameList.Count && callback != null) {
					callback (true);
				}
			}
		};

		foreach (string abName in abNameList) {
			// Names already loaded are counted synchronously. If all of them are, callback fires
			// before Download returns.
			if (_assetBundleDic.ContainsKey (abName) && !successList.Contains (abName)) {
				onePartLoadCompleted (abName);
			} else {
				string url = string.Format ("{0}{1}{2}", 
					"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.Instance.GetCurrentSkin()),
					abName,
					string.Empty);
				//demo 发布使用
				if (ViewMgr.Instance.bDemo) {
					url = string.Format ("{0}{1}{2}", 
						GlobalData.Instance.ABDownloadPath+"android/",
						abName,
						string.Empty);
				}

				if (bUI) {
					url = string.Format ("{0}{1}{2}", 
						"file://" + HUtility.Instance.GetAssetBundlePath(GlobalData.SkinType.ui),
						abName,
						string.Empty);
				}

				int version = GlobalData.Instance.AssetBundleVersion;
				WWWLoad load = new WWWLoad ();
				load.SetData (false, url, abName , version );
				request (load, abName , onePartLoadCompleted);
			}
		}

	}

	/// <summary>
	/// Returns the name to the callback at once if the bundle is loaded. Otherwise it subscribes
	/// the callback and queues the load.
	/// </summary>
	void request(WWWLoad load , string abName ,UnityAction<string> downloadingSameObjAction){

		if (_assetBundleDic.ContainsKey (abName)) {
			Debug.Log (abName + " has downloaded.");
			if (downloadingSameObjAction != null) {
				downloadingSameObjAction (abName);
			}
			return;
		}
		if(!_downloadingEventDic.ContainsKey(abName)){
			DownloadingSameObjEvent action = new DownloadingSameObjEvent ();
			_downloadingEventDic.Add (abName, action);
		}
		// The callback is added even when a load is already pending, so every caller waiting on
		// the same name is notified.
		_downloadingEventDic [abName].AddListener(downloadingSameObjAction);
		// A duplicate request keeps only its listener; its own WWWLoad is not stored.
		if (_downloadingWWWDic.ContainsKey (abName)) {
			Debug.Log (abName + " is downloading.");
			return;
		} 
		_downloadingWWWDic.Add (abName, load);
	}

	public bool IsContainItem(string item){
		return _assetBundleDic.ContainsKey (item);
	}

	public AssetBundle GetItem(string item){
		if (IsContainItem (item)) {
			return _assetBundleDic [item].AssetBundle;
		}
		return null;
	}

	/// <summary>
	/// Unlike GetItem, the dictionary indexer throws KeyNotFoundException for a name that is not
	/// loaded.
	/// </summary>
	public Object GetItemChild(string item , string name){
		return _assetBundleDic [item].AssetBundle.LoadAsset (name);
	}

	public void FreeAssets(string[] items){
		foreach (string i in items) {
			FreeAsset (i);
		}
	}

	public void FreeAssets(List<string> items){
		FreeAssets (items.ToArray());
	}

	/// <summary>
	/// Keys are copied first because FreeAsset removes entries from _assetBundleDic.
	/// </summary>
	public void FreeAllAssets(bool unloadAllLoadedObjects = false){
		List<string> items = new List<string> ();
		foreach (KeyValuePair<string, LoadedAssetBundle>kv in _assetBundleDic) {
			items.Add (kv.Key);
		}

		foreach (string item in items) {
			FreeAsset (item, unloadAllLoadedObjects);
		}
	}

	public void FreeAsset(string item , bool unloadAllLoadedObjects = false){
		if (!IsContainItem (item)) {
			return;
		}
		// Unload(false) keeps objects already loaded from the bundle; true destroys them as well.
		_assetBundleDic [item].AssetBundle.Unload (unloadAllLoadedObjects);
		_assetBundleDic.Remove (item);

		Debug.Log ("[Asset Bundle]Free asset : " + item +
			" \n CurrentItemDicCount : " +  GetItemDicCount ());
	}

	public int GetItemDicCount(){
		return _assetBundleDic.Count;
	}
		
	public void Update(){
		_downloadFaildNeedRemoveList.Clear ();
		_downloadSuccessdNeedRemoveList.Clear ();
		foreach (KeyValuePair<string, WWWLoad> kv in _downloadingWWWDic) {
			WWWLoad load = kv.Value;
			// The error is checked before isDone, so a failed request is never stored as a loaded
			// bundle.
			if (load.WWW.error != null) {
				Debug.LogError (load.WWW.error);
				_downloadFaildNeedRemoveList.Add (kv.Key);
			} else {
				if (load.WWW.isDone) {
					Debug.Log ("[ABMgr][Downloaded] : " + kv.Key + " isDone");
					LoadedAssetBundle loadedAB = new LoadedAssetBundle (kv.Key, load.AssetBundle);
					// If a name is already in the table, the existing entry is kept and the new
					// wrapper is discarded.
					if (!_assetBundleDic.ContainsKey (kv.Key)) {
						_assetBundleDic.Add (kv.Key, loadedAB);
					}
					_downloadSuccessdNeedRemoveList.Add (kv.Key);
				}

				_currentLoadProgress = load.GetProgress ();
			}
		}

		// Both lists are processed after the loop ends, so callbacks may queue new loads without
		// altering the dictionary mid-enumeration.
		DownloadFaild ();
		DownloadSuccess ();
	}
	public float CurrentLoadProgress{
		get{
			return _currentLoadProgress;
		}
	}
		
	/// <summary>
	/// Removes a failed load together with its listeners without invoking them.
	/// </summary>
	void DownloadFaild(){
		foreach (string item in _downloadFaildNeedRemoveList) {
			WWWLoad load = _downloadingWWWDic [item];
			_downloadingWWWDic.Remove (item);
			_downloadingEventDic.Remove (item);
			load.WWW.Dispose ();
		}
	}

	void DownloadSuccess(){
		foreach (string item in _downloadSuccessdNeedRemoveList) {
			WWWLoad load = _downloadingWWWDic [item];
			// Listeners run before the pending entry is removed. A listener that requests the same
			// name finds it loaded and is called back at once.
			if (_downloadingEventDic.ContainsKey (item)) {
				_downloadingEventDic [item].Invoke (item);
				_downloadingEventDic [item].RemoveAllListeners ();
				_downloadingEventDic.Remove (item);
			}
			_downloadingWWWDic.Remove (item);
			load.WWW.Dispose ();
		}
	}
}
