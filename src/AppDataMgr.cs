/*
 * Loads the app's JSON-backed config objects at startup and writes them back when they change.
 * Init maps each name in _fileNames to the type named that name plus "Config", reads its data
 * file, and stores the instance by type. GetDataObj and SaveData then look up and persist those
 * same instances. The rest layers user and story operations on top: a server refresh of the user
 * profile, a URL-to-local-file media cache, and per-type lists of cached and liked articles. Each
 * change to these is saved at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Galsaro;
using Priravel;
using UnityEngine.Events;

public class AppDataMgr : Singleton<AppDataMgr>{
	const string _suffix = "Config";
	string[] _fileNames = {"UserData","AppSettings","StoryData"};
	Dictionary<Type , ConfigsBaseClass> _dataDic = new Dictionary<Type , ConfigsBaseClass>();

	public void Init(){
		//把配置文件读出来,序列化成类(User,settings,storycache)，app启动时调用
		string jsonStr = string.Empty;
		// A name with no matching type is skipped silently. Calling Init a second time throws,
		// because Dictionary.Add rejects a key that already exists.
		foreach(string fileName in _fileNames){
			Type type = Type.GetType(fileName + _suffix);
			if(type != null){
				jsonStr = string.Empty;
				HUtility.Instance.ReadDataFile(fileName, out jsonStr);
				ConfigsBaseClass dataConfig = Activator.CreateInstance(type) as ConfigsBaseClass;
				dataConfig.init(jsonStr);
				_dataDic.Add(type,dataConfig);
			}
		}
	}

	/// <summary>
	/// Returns null for a type that Init did not register, so callers must cast the result and
	/// check it.
	/// </summary>
	public object GetDataObj<T>(){
		object dataObj = null;
		if(_dataDic.ContainsKey(typeof(T))){
			dataObj = _dataDic[typeof(T)];
		}
		return dataObj;
	}

	/// <summary>
	/// The file name is the type name without "Config", so UserDataConfig is written to "UserData".
	/// When data is null, the stored instance's own toJson output is written instead. Returns false
	/// for an unregistered type.
	/// </summary>
	public bool SaveData(Type type , object data = null){
		if(_dataDic.ContainsKey(type)){
			string fileName = type.Name.Replace(_suffix,string.Empty);
			string fileStrAfterEncode = MiniJSON.jsonEncode(data);
			if(data == null){
				fileStrAfterEncode = _dataDic[type].toJson();
			}
			HUtility.Instance.WriteDataFile(fileName, fileStrAfterEncode);
			return true;
		}
		return false;
	}

	public bool DeleteUserData(){
		return HUtility.Instance.DeleteDataFile(HUtility.Instance.GetUserConfigPath(_fileNames[0]));
	}

	public bool SaveUserData(){
		return SaveData (typeof(UserDataConfig));
	}

	UserDataConfig _userdata;
	public UserDataConfig UserData{
		get{
			// Caches on first success. While the config is missing, the getter returns null and
			// tries the lookup again on the next read.
			if (_userdata == null) {
				_userdata =  AppDataMgr.Instance.GetDataObj<UserDataConfig> () as UserDataConfig;
			}
			return _userdata;
		}
	}
		
	/// <summary>
	/// result is returned right after Send. It is true only if the reply handler ran with a reply
	/// before Send returned, so callback is the dependable signal. callback runs even when the
	/// reply is null.
	/// </summary>
	public bool RefreshUserData(UnityAction callback = null){
		bool result = false;
		NetPacket packet = new NetPacket (PacketType.SearchUserInfoMsg);
		XMessage.UserInfoMsg proto = new XMessage.UserInfoMsg ();
		proto.Token = UserData.token;
		proto.NowModelID = GlobalData.Instance.GetCurrentSkinToInt ();
		packet.Proto = proto;

		SendMgr.Instance.Send (packet, typeof(XMessage.UserInfoMsg), new SearchUserInfoMsgHandler (), delegate(object arg) {
			XMessage.UserInfoMsg recv = arg as XMessage.UserInfoMsg;
			if (recv != null) {
				string userToken = string.Empty;
				int userModelID = 0;
				string userHeadImg = string.Empty;
				int userSex = 0;


				// An empty token in the reply still overwrites the stored token with an empty
				// string.
				if(!string.IsNullOrEmpty(recv.Token)){
					userToken = recv.Token;
				}
				userModelID = recv.NowModelID;
				userHeadImg = recv.HeadImg;
				userSex = recv.Sex;

				//将在线信息保存到本地
				AppDataMgr.Instance.UserData.token = userToken;
				AppDataMgr.Instance.UserData.nowModelID = userModelID;
				AppDataMgr.Instance.UserData.headImage = userHeadImg;
				AppDataMgr.Instance.UserData.sex = userSex;
				AppDataMgr.Instance.UserData.nickName = recv.NickName;
				AppDataMgr.Instance.UserData.gameID = recv.GameID;
				
				// Tables are keyed by the model ID as a string, the same key GlobalData looks up
				// for the current skin. For example, ModelID 7 with 120 points becomes "7" mapped
				// to "120". An empty list in the reply keeps the old table.
				if(recv.UserPoints.Count > 0){
					Hashtable pointsTable = new Hashtable();
					foreach(XMessage.UserPointsMsg score in recv.UserPoints){
						pointsTable[score.ModelID.ToString()] = score.Points.ToString();
					}
					AppDataMgr.Instance.UserData.UserPoints = pointsTable;
				}
						
				if(recv.UserHeadimg.Count > 0){
					Hashtable headimgTable = new Hashtable();
					foreach(XMessage.UserHeadimgMsg imgInfo in recv.UserHeadimg){
						headimgTable[imgInfo.ModelID.ToString()] = imgInfo.Headimg;
					}
					AppDataMgr.Instance.UserData.UserHeadimg = headimgTable;
				}
						
				result = true;
			}
			if(callback != null){
				callback();
			}
		});
		return result;
	}

	#region StoryData
	/// <summary>
	/// The file name is the text after the last '/' or else the last '\', so ".../img/a.png" gives
	/// "a.png". A URL with neither is not saved.
	/// </summary>
	public void SaveStoryData<T>(WWW www){
		string url = www.url;
		string saveDataPath = string.Empty;

		//取最后的文件名ab文件类型s以.unity3d结尾,assetbnalde 文件类型是.ab 以及json文件.json结尾
		int lastIndex = url.LastIndexOf("/");
		string fileName = null;

		if(lastIndex == -1){
			lastIndex = url.LastIndexOf("\\");
		}
		if(lastIndex == -1){
			return;
		}

		fileName = url.Substring(lastIndex+1);

		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		// The && short-circuits, so an already cached URL is not written again. A failed write
		// leaves the cache and the config unchanged.
		if(!storyCache.urlToLocalPath.ContainsKey(url) && 
			HUtility.Instance.SaveMultimediaData<T>(fileName ,www.bytes , out saveDataPath)){
			storyCache.urlToLocalPath.Add(url , saveDataPath);
			SaveData(typeof(StoryDataConfig));
		}

	}

	bool RemoveStoryData(string url){
		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		Hashtable urlToLocalPath = storyCache.urlToLocalPath;
		// A page without this link has nothing to remove.
		if(url == null){
			return false;
		}
		// The Hashtable indexer yields null for a URL that was never cached. The mapping is still
		// removed and the config saved, and the result is false.
		string path = urlToLocalPath[url] as string;
		urlToLocalPath.Remove(url);
		SaveData(typeof(StoryDataConfig));
		// Returns true only when a path was recorded and deleting that file succeeded.
		if(!string.IsNullOrEmpty(path) && HUtility.Instance.DeleteDataFile(path)){
			return true;
		}
		return false;
	}

	public string GetStoryData(string url){
		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		Hashtable urlToLocalPath = storyCache.urlToLocalPath;
		// Returns null when the URL has no local copy.
		return urlToLocalPath[url] as string;
	}

	/// <summary>
	/// 更新故事本地缓存 1.更新 2.删除 3.添加(也就是按照fileList更新缓存)
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="type">Type.</param>
	public void AddLocalArticles(Hashtable info , string type){
		if(info != null){
			StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

			Hashtable articleCache =  storyCache.articleCache;
            ArrayList typeInfos = articleCache[type] as ArrayList;
			if(typeInfos == null){
                typeInfos = new ArrayList();
				articleCache.Add(type, typeInfos);
			}

		        string title1;
		        string title2;
			
			// Articles are matched by their "Title" value. If a stored article already has that
			// title, the method returns without adding or saving.
			for(int i = 0;i < typeInfos.Count;i++){
				Hashtable cacheInfo = typeInfos[i] as Hashtable;
				title1 = info["Title"] as string;
				title2 = cacheInfo["Title"] as string;
				if(title1 == title2){
					return;
				}
			}

			typeInfos.Add(info);

			SaveData(typeof(StoryDataConfig));
		}

	}

	public void RemoveLocalArticles(Hashtable info , string type){
		if(info != null){
			StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

			Hashtable articleCache =  storyCache.articleCache;
            ArrayList typeInfos = articleCache[type] as ArrayList;
			// ArrayList.Contains compares with Equals, which for a Hashtable is reference
			// identity, so info must be the very instance stored earlier.
			if(typeInfos != null && typeInfos.Contains(info)){
				Hashtable story;
                ArrayList pageInfoList = info["PageList"] as ArrayList;
				// Deletes each page's cached image and audio before the article itself is removed.
				// info must contain a "PageList".
				for(int i = 0;i < pageInfoList.Count;i++){
					story = pageInfoList[i] as Hashtable;
					RemoveStoryData (story ["ImgUrl"] as string);
					RemoveStoryData (story ["AudioUrl"] as string);
				}
				typeInfos.Remove(info);
				SaveData(typeof(StoryDataConfig));
			}
		}
	}

	public ArrayList GetLocalArticles(string type){
		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		Hashtable articleCache =  storyCache.articleCache;
        ArrayList typeInfos = articleCache[type] as ArrayList;
		return typeInfos;
	}

	/// <summary>
	/// 更新最新收藏的本地缓存
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="type">Type.</param>
	public void AddLikeArticles(Hashtable info , string type){
		if(info != null){
			StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

			Hashtable articleLike =  storyCache.articleLike;
            ArrayList typeInfos = articleLike[type] as ArrayList;
			if(typeInfos == null){
                typeInfos = new ArrayList();
				articleLike.Add(type, typeInfos);
			}

			// Matches by instance here, while RemoveLikeArticles and IsLikeArticle match by
			// "Title".
			if(!typeInfos.Contains(info)){
				typeInfos.Add(info);
				SaveData(typeof(StoryDataConfig));
			}
		}
	}

	public void RemoveLikeArticles(Hashtable info , string type){
		if(info != null){
			StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

			Hashtable articleLike =  storyCache.articleLike;
            ArrayList typeInfos = articleLike[type] as ArrayList;
			if(typeInfos != null){
                string title1;
                string title2;
				// Every entry with the same title is removed, and the config is saved after each
				// removal. The i-- keeps the index on the element that moves up into the removed
				// slot.
				for(int i = 0;i < typeInfos.Count;i++){
					Hashtable cacheInfo = typeInfos[i] as Hashtable;
					title1 = info["Title"] as string;
					title2 = cacheInfo["Title"] as string;
					if(title1 == title2){
						typeInfos.Remove(cacheInfo);
						SaveData(typeof(StoryDataConfig));
						i--;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns null when nothing has been liked for that type.
	/// </summary>
	public ArrayList GetLikeArticles(string type){
		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		Hashtable articleLike =  storyCache.articleLike;
        ArrayList typeInfos = articleLike[type] as ArrayList;
		return typeInfos;
	}

	public bool IsLikeArticle(Hashtable info , string type){
		bool result = false;
		StoryDataConfig storyCache = this.GetDataObj<StoryDataConfig>() as StoryDataConfig;

		Hashtable articleLike =  storyCache.articleLike;
		ArrayList typeInfos = articleLike[type] as ArrayList;
		if(typeInfos != null){
            string title1;
            string title2;
			// The loop keeps scanning after a match; the result is true if any stored title equals
			// info's.
			for(int i = 0;i < typeInfos.Count;i++){
				Hashtable cacheInfo = typeInfos[i] as Hashtable;
				title1 = info["Title"] as string;
				title2 = cacheInfo["Title"] as string;
				if(title1 == title2){
					result = true;
				}
			}
		}

		return result;
	}
	#endregion
}
