/*
 * Holds app-wide settings. These include the SkinType enum and a skin-number-to-display-name
 * table, the current skin stored in AppSettingsConfig, and the server host and ports, each read
 * from a config file with a coded default. The current skin's number is also the key that picks
 * this user's score and avatar index out of the user data tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Galsaro;

public class GlobalData : Singleton<GlobalData> {
	// 节目配置
	Dictionary<int , string> _skinNum2Name;  //节目配置

	// 端口配置
    int _checkPort = 8100;

    // 服务器配置
    string _server = "203.0.113.10";
    int _port = 8889;

	public GlobalData(){
		_skinNum2Name = new Dictionary<int, string>();
		_skinNum2Name.Add (2, "卡比布");
		_skinNum2Name.Add (3, "咔布");
		_skinNum2Name.Add (4, "卡氏");
		_skinNum2Name.Add (5, "佧奇");
		_skinNum2Name.Add (6, "婴之道");
		_skinNum2Name.Add (7, "JALNETIA");

        // Set once, at construction. ABMgr's demo URLs append "android/" to this folder.
        _ABDownloadPath = HUtility.Instance.GetStreamingAssetsPath("assetbundles/");
	}
		

	public void SetCurrentSkin(int skinNum){

		// Enum.GetName returns null for a number SkinType does not declare. An unknown number then
		// leaves the stored theme, the settings file and the view as they were. For example, 7
		// gives "jalnetia" and 8 gives null.
		string currentSkin = Enum.GetName (typeof(SkinType), skinNum);
		// Enum.GetName returns null for a number SkinType does not declare. An unknown number then
		// leaves the stored skin, the settings file and the view as they were.
		if(!string.IsNullOrEmpty(currentSkin)){
			(AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig).currentSkin = currentSkin;
			AppDataMgr.Instance.SaveData (typeof(AppSettingsConfig));

            ViewMgr.Instance.CurrentSkin = currentSkin;
		}
	}

	public SkinType GetCurrentSkin(){
		// Enum.Parse throws when the stored name is empty or not a SkinType member. The name
		// "jalnetia" parses to 7.
		return (SkinType) Enum.Parse (typeof(SkinType), GetCurrentSkinName());
	}

	public int GetCurrentSkinToInt(){
		return (int)Enum.Parse (typeof(SkinType), GetCurrentSkinName());
	}
		
	//名字，方便加载模型  
	public string GetCurrentSkinName(){
		string currentSkin = string.Empty;
		// Returns an empty string when AppSettingsConfig is not loaded.
		if(AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() == null){
			return currentSkin;
		}
		currentSkin = (AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig).currentSkin;
		return currentSkin;
	}

	//名字，方便页面显示  
	public string SkinNum2Name(int skinNum){
		string skinName = string.Empty;
		// TryGetValue sets skinName to null on a miss, so an unlisted number such as 1 returns
		// null, not an empty string.
		_skinNum2Name.TryGetValue (skinNum, out skinName);
		return skinName;
	}

	public int GetCurrentScore(){
		// Stays -1 when the user has no points stored for the current skin's number.
		int score = -1;

		Hashtable datas = AppDataMgr.Instance.UserData.UserPoints;
		int enumSkinNum = GetCurrentSkinToInt ();

		if (datas.ContainsKey (enumSkinNum.ToString ())) {
			score = Convert.ToInt32(datas[enumSkinNum.ToString ()]);
		}

		return score;
	}

	public int GetHeadIndex(){
		int _index = -1;

		Hashtable datas = AppDataMgr.Instance.UserData.UserHeadimg;
		int enumSkinNum = GetCurrentSkinToInt ();

		// Also -1 when the stored value is empty.
		if (datas.ContainsKey (enumSkinNum.ToString ()) && !string.IsNullOrEmpty (Convert.ToString (datas[enumSkinNum.ToString ()]))) {
			_index = Convert.ToInt32(datas[enumSkinNum.ToString ()]);
		}

		return _index;
	}

	public Sprite GetHeadImage(){
		Sprite headSprite = null;

		Hashtable datas = AppDataMgr.Instance.UserData.UserHeadimg;
		int enumSkinNum = GetCurrentSkinToInt ();

		if (datas.ContainsKey (enumSkinNum.ToString ())) {
			object skinHeadImgIndex = datas[enumSkinNum.ToString ()];
			if (skinHeadImgIndex == null || string.IsNullOrEmpty ((string)skinHeadImgIndex)) {
				return null;
			}
			// The stored index is one-based. A stored "3" selects the sprite at list position 2.
			int headSpriteIndex = Convert.ToInt32((string)skinHeadImgIndex);
			headSprite = UserHeadPhoto.Instance.GetHeadSprite (GetCurrentSkinName(),headSpriteIndex - 1);
		}

		return headSprite;
	}

	//html5 login
	public enum LoginType{
		visitors, //游客
		wechat, //微信登陆
		mobile, //手机登陆
	}

	public enum SkinType{
		test = 1,//test
		capable = 2,//卡比布
		cappp = 3,//咔布
		clothe = 4,//卡氏
		coach = 5,//佧奇
		instead = 6,//婴之道
		jalnetia = 7 , //JALNETIA
		ui = 110,
	}

	string _ABDownloadPath;
    public string ABDownloadPath{
		get{
			return _ABDownloadPath;
		}
	}

	public int CheckPort{
        get{
            // int.Parse throws FormatException if the configured value is not a whole number.
            return int.Parse(Setting("checkPort", _checkPort.ToString()));
        }
    }

    public string Server{
        get{
            return Setting("server", _server);
        }
    }

    public int Port{
        get
        {
            return int.Parse(Setting("port", _port.ToString()));
        }
    }

    // The value that config/config.txt gives, or the code's default where it has none.
    string Setting(string key, string fallback){
        return FrameworkSetup.Instance.GetValue(FrameworkSetup.ConfigFile, key) ?? fallback;
    }

    int _assetBundleVersion;
    public int AssetBundleVersion{
        get{
            return _assetBundleVersion;
        }
    }
}
