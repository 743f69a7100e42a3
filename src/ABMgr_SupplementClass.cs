/*
 * Helper types for ABMgr. LoadedAssetBundle pairs a bundle name with its loaded AssetBundle.
 * DownloadingSameObjEvent gathers the callbacks of every caller waiting on one name and invokes
 * them together. WWWLoad wraps the WWW request that ABMgr.Update polls for errors, completion and
 * progress.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class LoadedAssetBundle {
	public string _name;
	public AssetBundle _assetBundle;
	public int _referencedCount;

	public LoadedAssetBundle(string name , AssetBundle assetBundle){
		_name = name;
		_assetBundle = assetBundle;
		// Starts at one; nothing in this class changes it afterwards.
		_referencedCount = 1;
	}

	public string Name{
		get{
			return _name;
		}
	}

	public AssetBundle AssetBundle{
		get{
			return _assetBundle;
		}
	}

	public int ReferencedCount{
		get{
			return _referencedCount;
		}
	}
}

public class  DownloadingSameObjEvent {
	public event UnityAction<string> _event;
	public  List<UnityAction<string>> _actions = new List<UnityAction<string>> ();
	public void AddListener(UnityAction<string> action){
		_event += action;
	}

	/// <summary>
	/// Passes the bundle name to every subscribed callback in subscription order. Nothing happens
	/// when there are no subscribers.
	/// </summary>
	public void Invoke(string abName){
		if (_event != null) {
			_event (abName);
		}
	}

	public void RemoveAllListeners(){
		foreach (UnityAction<string> action in _actions) {
			_event -= action;
		}
	}

}

public partial class ABMgr{

	public struct WWWLoad{
		string _abName;
		WWW _www;
		bool _canUseCache;

		public WWW WWW{
			get{
				return _www;
			}
		}
		public string ABName{
			get{
				return _abName;
			}
		}
		/// <summary>
		/// Returns the bundle only once the WWW is done; before that it logs and returns null.
		/// </summary>
		public AssetBundle AssetBundle{
			get{
				if (WWW.isDone) {
					return WWW.assetBundle;
				}
				Debug.Log ("[WWWLoad] [AssetBundle] WWW is null");
				return null;
			}
		}
		public void SetData(bool canUseCache , string url , string abName , int version ){
			init ();
			_canUseCache = canUseCache;
			_abName = abName;
			_www = getWWW (url , version);
		}

		/// <summary>
		/// With canUseCache, the request goes through Unity's cache, keyed by url and version.
		/// Otherwise a plain WWW is opened and version is not used.
		/// </summary>
		WWW getWWW(string url , int version){
			if (_canUseCache) {
				return WWW.LoadFromCacheOrDownload (url , version);
			}
			return new WWW (url);
		}

		void init(){
			_www = null;
			_canUseCache = false;
		}

		/// <summary>
		/// Gets the progress of this instance.
		/// </summary>
		/// <returns>The progress.</returns>
		public float GetProgress(){
			return _www == null ? 0 : _www.progress;
		}
	}
}
