/*
 * Runs the AR viewing screen. Start finds its UI objects by name, hides every hint panel, builds
 * paused tweens and subscribes EXUpdate to ARRoot.Instance.RootEventHandler, so EXUpdate serves as
 * the per-tick loop. Button handlers and speech results mostly just set boolean flags. EXUpdate
 * then shows the matching hint for a fixed time, counted with Time.deltaTime, and afterwards
 * restores the mic or the call button. A called model is loaded from Resources in demo mode, or
 * otherwise from two asset bundles under the current skin. It is parented to LostCard and tagged
 * "LostCard", and its bundles are recorded in m_ModelDic so DestroyModel can remove them together.
 * Quitting unloads the models and the atlas, writes the permission list and loads the AppHome
 * scene.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;
using DG.Tweening;
using UnityEngine.EventSystems;
using LitJson;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Vuforia;
using Application = UnityEngine.Application;
using Image = UnityEngine.UI.Image;

/// <summary>
/// Awake stores each new instance in _instance, so GetInstance returns the most recently awakened
/// component.
/// </summary>
public class ARViewContr : MonoBehaviour {

	static ARViewContr _instance = null;
	private bool b_CameraDirBack = true;
	/// <summary>
	/// Filled in Start from every object tagged "VELRETRAGameObject" and used only for the name
	/// lookup there.
	/// </summary>
	private GameObject[] m_VELRETRAGameObjact;
	/// <summary>
	/// Starts as the ARCamera transform and is replaced if a tagged object named "LostCard" exists;
	/// called models are parented to it.
	/// </summary>
	private Transform LostCard;
	private GameObject ArViewCamera;
	[SerializeField]
	private int n_ChineseOREnglish;
	[SerializeField]
	private float n_TiShi;
	[SerializeField]
	private float n_zhaohuanTiShi;
	/// <summary>
	/// Set from outside through GetStartCreatAtlas. EXUpdate clears it only after the atlas bundle
	/// loads.
	/// </summary>
	private bool b_StartCreatAtlas = false;
	[SerializeField]
	private bool b_ChineseOREnglish_TYPE = false;
	[SerializeField]
	private bool b_CallModelButton = false;
	[SerializeField]
	private bool b_TiShi_xiangce = false;
	[SerializeField]
	private bool b_TiShi_shipin = false;
	[SerializeField]
	private bool b_yuyinzhaohuan = false;
	[SerializeField]
	private bool b_NoPermissions = false;
	[SerializeField]
	private bool b_NoSpeakCallModel = false;
	[SerializeField]
	private bool b_NotAllowCallModel = false;
	[SerializeField]
	private bool b_ShiWanNoPermissionsCallModel = false;
	[SerializeField]
	private bool b_ShiWanNoPermissions = false;
	[SerializeField]
	private bool b_NetWorkHint = false;
	[SerializeField]
	private bool b_CallModel_TYPE = false;

	private RectTransform panel;
	/// <summary>
	/// Created paused and with SetAutoKill(false), so the DOPlayForward and DOPlayBackwards
	/// shortcuts on panel can replay it in both directions.
	/// </summary>
	private Tweener panelTweener;
	/// <summary>
	/// True while the panel sits at its start position, so the next click moves it 166 units right.
	/// </summary>
	private bool b_PanelOut = true;
	private GameObject arrowsImg;

	private GameObject chineseIMG;
	private GameObject englishIMG;
	private GameObject chineseorenglishIMG;
	private GameObject QuiteButton;
	private GameObject QuiteCallModelObj;
	private GameObject TiShi;
	private GameObject yuyinshibieshibai;
	private GameObject NoPermissions;
	private GameObject NoSpeakCallModel;
	private GameObject ShiWanNoPermissions;
	private GameObject NetWorkHint;
	private GameObject m_InstanceGO;

    private GameObject m_GridContent;
	private GameObject m_Atlas_Head;
	private GameObject Atlas_Head_Button;
	private GameObject m_Scroll;
    private GameObject m_AtlasPrefab;
    /// <summary>
    /// Sprites from the atlas bundle, keyed by sprite name. Filled in EXUpdate and cleared in
    /// DestoryAtlas.
    /// </summary>
    private Dictionary<string, Sprite> m_AtlasDic = new Dictionary<string, Sprite>();
    /// <summary>
    /// Tile images in grid order: permitted models first, in permission-list order, then the greyed
    /// rest. WritePermissions indexes into this order.
    /// </summary>
    private List<Image> m_AtlasList = new List<Image>();

    /// <summary>
    /// Moves the scroll 2300 units left over 1 second with OutQuint easing. AtlasCome_OnClick plays
    /// it forward or backward.
    /// </summary>
    private Tweener m_AtlasTW;
    /// <summary>
    /// Kept so DestoryAtlas can unload the atlas bundle.
    /// </summary>
    private AssetBundle m_AtlasAB;
    [SerializeField]
	private bool b_AtlasOnClick = true;
	[SerializeField]
	private Text RECVideoCountdownText;
	[SerializeField]
	private Text ShowModelName;
	[SerializeField]
	private Text TishiText;
	[SerializeField]
	private Slider SliderREC;
	private AudiosDataModel m_AudiosDataModel;
	private GameObject CallModelButton;
	private GameObject maike;
	private Transform m_MainCamera;
	private Canvas canvas;
	private UserDataConfig _userdata;
	private GameObject m_AuditInfo;
	private Button m_MuteButton;
	private GameObject m_MuteButton_On;
	private GameObject m_MuteButton_Off;
	public bool b_mute =false;
    /// <summary>
    /// Bundles of the current called model, stored under the model name and under the name plus
    /// "_". DestroyModel unloads and clears them.
    /// </summary>
    private Dictionary<string, AssetBundle> m_ModelDic = new Dictionary<string, AssetBundle>();

    public int Get_n_ChineseOREnglis {get{ return n_ChineseOREnglish;}}
	public static GameObject EffectOnFound;
	public static GameObject EffectOnLost;
	public static ARViewContr GetInstance{get{return _instance;}}
	private string tempxianshi="默认";
	public bool GetCameraDirBack {get { return b_CameraDirBack;}}

	public bool GetStartCreatAtlas { get { return b_StartCreatAtlas; } set { b_StartCreatAtlas = value; }}
    public bool GetShiWanNoPermissions { get { return b_ShiWanNoPermissions; } set { b_ShiWanNoPermissions = value; } }
    public Dictionary<string, AssetBundle> GetModelDic { get { return m_ModelDic; } set { m_ModelDic = value; } }
    private GameObject shiwanlaohu;
    private bool b_Init;
    private ObjectTracker m_tracker;
    /// <summary>
    /// Runs before any Start in the scene, so other components can use GetInstance from their
    /// Start. It also caps the frame rate at 30.
    /// </summary>
    void Awake(){
        
        _instance = this;
        Application.targetFrameRate = 30;
    }
	// Use this for initialization
	void Start () {
        // Hidden on entering call mode and shown again by QuiteCallModel.
        shiwanlaohu = GameObject.Find("shiwanlaohu");
        LostCard = GameObject.Find("ARCamera").transform;
		m_VELRETRAGameObjact = GameObject.FindGameObjectsWithTag("VELRETRAGameObject");
		// UI references are found by object name among "VELRETRAGameObject"-tagged objects. Renaming
		// any of them in the scene leaves its field unset.
		foreach (var item in m_VELRETRAGameObjact) {
			switch (item.name) {
                case "AuditInfo":
                    m_AuditInfo = item;
                    break;
                case "ARView":
				panel = item.GetComponent<RectTransform>();
				break;
			case "ARViewCamera":
				ArViewCamera = item;
				break;
			case "arrowsImg":
				arrowsImg = item;
				break;
			case "english_chinese":
				chineseorenglishIMG = item;
				break;
			case "english":
				englishIMG = item;
				break;
			case "chinese":
				chineseIMG = item;
				break;
			case "RECVideoCountdownText":
				RECVideoCountdownText = item.GetComponent<Text>();
				break;
			case "SliderREC":
				SliderREC = item.GetComponent<Slider>();
				break;
			case "NameText":
				ShowModelName = item.GetComponent<Text>();
				break;
			case "QuiteButtonImage":
				QuiteButton = item;
				break;
			case "QuiteCallModel":
				QuiteCallModelObj = item;
				break;
			case "CallModelButton":
				CallModelButton = item;
				break;
			case "maike":
				maike = item;
				break;
			case "TiShiText":
				TishiText = item.GetComponent<Text>();
				break;
			case "TiShi":
				TiShi = item;
				break;
			case "yuyinshibieshibai":
				yuyinshibieshibai = item;
				break;
			case "NoPermissions":
				NoPermissions = item;
				break;
			case "NoSpeakCallModel":
				NoSpeakCallModel = item;
				break;
			case "ShiWanNoPermissions":
				ShiWanNoPermissions = item;
				break;
			case "NetWorkHint":
				NetWorkHint = item;
				break;
			case "LostCard":
				LostCard = item.transform;
				break;
			case "MuteButton":
				m_MuteButton = item.GetComponent<Button>();
				break;
			case "MuteButton_On":
				m_MuteButton_On = item;
				break;
			case "MuteButton_Off":
				m_MuteButton_Off = item;
				break;
                case "GridContent":
                    m_GridContent=item;
                    break;
            case "Atlas_Head_Button":
                    Atlas_Head_Button = item;
                    // The atlas button is wired here, when it is found in the lookup.
                    Atlas_Head_Button.GetComponent<Button>().onClick.AddListener(AtlasCome_OnClick);
                    break;
			case "Atlas_Head":
				m_Atlas_Head = item;
				break;
			case "Scroll":
				m_Scroll = item;
                    // The scroll starts invisible through alpha 0 while its Image is set to opaque
                    // white.
                    m_Scroll.GetComponent<CanvasGroup>().alpha = 0;
                    m_Scroll.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    break;
			default:
				break;
			}
		}
        if (GameObject.FindGameObjectWithTag("MainCamera") != null) {
			m_MainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		}
		// Both branches point a screen-space-camera canvas at ArViewCamera; only the canvas
		// object's name differs. QuiteARContorller_OnClick switches it back to overlay.
		if (ViewMgr.Instance.bDemo){
			canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.worldCamera = ArViewCamera.GetComponent<Camera>();
		}else {
			canvas = GameObject.Find("UIRoot").GetComponent<Canvas> ();
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.worldCamera = ArViewCamera.GetComponent<Camera>();
		}
		// From here on, these found objects are used without a null check, unlike panel, SliderREC
		// and the language images, so they must exist in the scene.
		RECVideoCountdownText.gameObject.SetActive(false);
		AudioMgr.Instance.StopBG();
		maike.SetActive(false);
		TiShi.SetActive(false);
		yuyinshibieshibai.SetActive(false);
		NoPermissions.SetActive(false);
		NoSpeakCallModel.SetActive(false);
		ShiWanNoPermissions.SetActive(false);
		NetWorkHint.SetActive(false);
		if (panel != null) {
			// Moves the panel 166 units right over 0.3 s, linear. It is paused at creation so only
			// PanelCome_OnClick plays it.
			panelTweener = panel.DOLocalMoveX(panel.localPosition.x + 166, 0.3f);
			panelTweener.SetAutoKill(false);
			panelTweener.SetEase(Ease.Linear);
			panelTweener.Pause();
			panelTweener.SetLoops(1);
		}
		if (SliderREC != null) {
			SliderREC.gameObject.SetActive(false);
		}
		// Shows the combined language image, which is the state ChineseOREnglish_OnClick treats as
		// 0.
		if (englishIMG != null && chineseIMG != null && chineseorenglishIMG != null) {
			chineseorenglishIMG.SetActive(true);
			chineseIMG.SetActive(false);
			englishIMG.SetActive(false);
		}
		RECVideoCountdownText.text = null;
		ShowModelName.text = null;
		if (QuiteCallModelObj != null) {
			QuiteCallModelObj.SetActive(false);
		}
		if (CallModelButton != null) {
			CallModelButton.SetActive(false);
		}
		m_MuteButton.onClick.AddListener(Mute_OnClick);
		m_MuteButton_Off.SetActive(false);
		CameraDevice.Instance.SetFlashTorchMode(false);
        m_tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        // From here on EXUpdate runs whenever ARRoot raises RootEventHandler.
        ARRoot.Instance.RootEventHandler += EXUpdate;
		// Stored statically. AddEffect instantiates EffectOnLost in every case.
		EffectOnFound = Resources.Load<GameObject>("Effect_OnFound");
		EffectOnLost = Resources.Load<GameObject>("Effect_OnLost");
        if (m_Scroll != null)
        {
            m_AtlasTW = m_Scroll.transform.DOLocalMoveX(m_Scroll.transform.localPosition.x - 2300, 1f);
            m_AtlasTW.SetAutoKill(false).Pause().SetEase(Ease.OutQuint);
            // b_AtlasOnClick starts true, so this call plays the slide forward and flips the flag;
            // the user's first click then plays it back. The call also sets alpha to 1, so alpha
            // is put back to 0 just after.
            AtlasCome_OnClick();
            m_Scroll.GetComponent<CanvasGroup>().alpha = 0;
        }
        else {
            Debug.Log("等于null");
        }
	}

    /// <summary>
    /// Triggers one autofocus, waits 1 second, then switches to continuous autofocus.
    /// </summary>
    private IEnumerator CameraFocusMode()
    {
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        yield return new WaitForSeconds(1.0f);
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }
	void EXUpdate (){
        Gesture gesture = EasyTouch.current;
        // A double tap restarts the focus sequence.
        if (gesture.type ==EasyTouch.EvtType.On_DoubleTap) {
            StartCoroutine(CameraFocusMode());
        }
        // Runs at most once while the header exists. Demo mode just removes the header; otherwise
        // the atlas bundle is loaded.
        if (b_StartCreatAtlas&&m_Atlas_Head != null)
        {
            if (ViewMgr.Instance.bDemo)
            {
                Destroy(m_Atlas_Head);
            }
            else
            {
                string baseFilePath = string.Empty;
                // Example: skin "abc" gives <persistentDataPath>/AssetBundles/abc/atlas_abc.
                baseFilePath = Application.persistentDataPath + "/" + "AssetBundles" + "/" + GlobalData.Instance.GetCurrentSkinName() + "/" + "atlas_" + GlobalData.Instance.GetCurrentSkinName();
                if (File.Exists(baseFilePath))
                {
                    m_AtlasAB = AssetBundle.LoadFromFile(baseFilePath);
                    Sprite[] sprites = m_AtlasAB.LoadAllAssets<Sprite>();
                    foreach (Sprite item in sprites)
                    {
                        m_AtlasDic.Add(item.name, item);
                        // The sprite named after the skin plus "_Atlas" becomes the header image
                        // at native size.
                        if (item.name == GlobalData.Instance.GetCurrentSkinName() + "_Atlas")
                        {
                            m_Atlas_Head.GetComponent<Image>().sprite = item;
                            m_Atlas_Head.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                            m_Atlas_Head.GetComponent<Image>().SetNativeSize();
                        }
                    }
                    StartCoroutine(CreatAtlasPrefabs());
                    b_StartCreatAtlas = false;
                }
                else
                {
                    // A missing file removes the header and sets it to null, which ends the outer
                    // condition, so no further load is tried.
                    Destroy(m_Atlas_Head);
                    m_Atlas_Head = null;
                }
            }
        }
        // First-tick setup: the audit info object is removed unless versionState is "audit".
        if (!b_Init) {
			if (_userdata==null) {
				_userdata = AppDataMgr.Instance.UserData;
			}
			if (_userdata.versionState !="audit"&& m_AuditInfo!=null) {
				Destroy(m_AuditInfo);
			}
			b_Init = true;
		}
		// The two save hints share TiShi, TishiText and n_TiShi. Each hint stays up for 1 second,
		// then clears its flag.
		if (b_TiShi_xiangce) {
			TiShi.SetActive(true);
			n_TiShi+=Time.deltaTime;
			if (n_TiShi<1) {
				TishiText.text = "照片保存到系统相册啦！";
			}else {
				n_TiShi = 0.0f;
				b_TiShi_xiangce = false;
				TiShi.SetActive(false);
			}
		}
		if (b_TiShi_shipin) {
			TiShi.SetActive(true);
			n_TiShi+=Time.deltaTime;
			if (n_TiShi<1) {
				TishiText.text = "已经保存到视频中心哦";
			}else{
				n_TiShi = 0.0f;
				b_TiShi_shipin = false;
				TiShi.SetActive(false);
			}
		}
		// A language click is only flagged; the decide voice plays on the next tick.
		if (b_ChineseOREnglish_TYPE) {
			 GlobalMusicContro.Instance.PlayDecideVoice();	
			b_ChineseOREnglish_TYPE = false;
		}
		// Mic hidden and the failure panel shown for 1.5 s. Afterwards the mic returns only in
		// call mode, and speech is started again for InstanceModel.
		if (b_yuyinzhaohuan) {
			maike.SetActive(false);
			yuyinshibieshibai.SetActive(true);
			n_zhaohuanTiShi += Time.deltaTime;
			if (n_zhaohuanTiShi>=1.5f) {
				yuyinshibieshibai.SetActive(false);
				n_zhaohuanTiShi = 0.0f;
				if (b_CallModel_TYPE) {
					maike.SetActive(true);
				}
				Ane.startSpeech(this.gameObject.name,"InstanceModel");
				b_yuyinzhaohuan = false;
			}
		}
		if (b_NoPermissions) {
			maike.SetActive(false);
			NoPermissions.SetActive(true);
			n_zhaohuanTiShi += Time.deltaTime;
			if (n_zhaohuanTiShi>=1.5f) {
				NoPermissions.SetActive(false);
				n_zhaohuanTiShi = 0.0f;
				if (b_CallModel_TYPE) {
					maike.SetActive(true);
				}
				Ane.startSpeech(this.gameObject.name,"InstanceModel");
				b_NoPermissions = false;
			}
		}
		// Unlike the other hints, this one ends with the call button shown, calls blocked by
		// b_NotAllowCallModel, and speech stopped.
		if (b_NoSpeakCallModel) {
			maike.SetActive(false);
			NoSpeakCallModel.SetActive(true);
			n_zhaohuanTiShi += Time.deltaTime;
			if (n_zhaohuanTiShi>=1.5f) {
				n_zhaohuanTiShi = 0.0f;
				NoSpeakCallModel.SetActive(false);
				if (b_CallModel_TYPE) {
					CallModelButton.SetActive(true);
				}
				b_NoSpeakCallModel = false;
				b_NotAllowCallModel = true;
				Ane.stopSpeech();
			}
		}
		if (b_ShiWanNoPermissionsCallModel) {
			maike.SetActive(false);
			ShiWanNoPermissions.SetActive(true);
			n_zhaohuanTiShi += Time.deltaTime;
			if (n_zhaohuanTiShi>=1.5f) {
				ShiWanNoPermissions.SetActive(false);
				n_zhaohuanTiShi = 0.0f;
				if (b_CallModel_TYPE) {
					maike.SetActive(true);
				}
				Ane.startSpeech(this.gameObject.name,"InstanceModel");
				b_ShiWanNoPermissionsCallModel = false;
			}
		}

		// The tracker is stopped on every tick while this flag is set and restarted once 2 seconds
		// have passed.
		if (b_ShiWanNoPermissions)
        {
            n_zhaohuanTiShi += Time.deltaTime;
            ShiWanNoPermissions.SetActive(true);
            m_tracker.Stop();   
            if (n_zhaohuanTiShi >= 2.0f)
            {
                ShiWanNoPermissions.SetActive(false);
                n_zhaohuanTiShi = 0.0f;
                b_ShiWanNoPermissions = false;
                m_tracker.Start();
            }
        }
        // No speech restart here: after 1.5 s only the call button comes back, and only in call
        // mode.
        if (b_NetWorkHint) {
			NetWorkHint.SetActive(true);
			n_zhaohuanTiShi += Time.deltaTime;
			if (n_zhaohuanTiShi>=1.5f) {
				NetWorkHint.SetActive(false);
				n_zhaohuanTiShi = 0.0f;
				b_NetWorkHint = false;
				if (b_CallModel_TYPE) {
					CallModelButton.SetActive(true);
				}
			}
		}
	}
    /// <summary>
    /// Alpha is forced to 1 on every call, then the slide direction alternates with b_AtlasOnClick.
    /// </summary>
    public void AtlasCome_OnClick()
    {
        m_Scroll.GetComponent<CanvasGroup>().alpha =1;
        if (b_AtlasOnClick)
        {
            m_AtlasTW.PlayForward();
            b_AtlasOnClick = false;
        }
        else
        {
            m_AtlasTW.PlayBackwards();
            b_AtlasOnClick = true;
        }
    }
    /// <summary>
    /// Builds the atlas grid in two passes. First, one tile per permitted name that has a sprite,
    /// yielding a frame after each name. Second, tiles for the remaining sprites, tinted grey
    /// (100,100,100), all in one frame.
    /// </summary>
    private IEnumerator CreatAtlasPrefabs()
    {
        m_AtlasPrefab =Resources.Load<GameObject> ("Atlas");
        // Yielding a plain object makes the coroutine resume on the next frame.
        yield return m_AtlasPrefab;
        foreach (string item in LoadARConfig.Instance.GetPermissionsName)
        {
            Sprite tempSp;
            m_AtlasDic.TryGetValue(item, out tempSp);
            if (tempSp != null)
            {
                Transform tempAtlasTra = Instantiate(m_AtlasPrefab).transform;
                Image tempimage = tempAtlasTra.GetChild(0).GetComponent<Image>();
				tempimage.sprite = tempSp;
                m_AtlasList.Add(tempimage);
                tempAtlasTra.SetParent(m_GridContent.transform, false);                
            }
            yield return null;
        }
        foreach (string item in m_AtlasDic.Keys)
        {
            Sprite tempSp;
            m_AtlasDic.TryGetValue(item, out tempSp);
            // Permitted names were placed in the first pass, and the six listed names never get a
            // tile.
            if (LoadARConfig.Instance.GetPermissionsName.Contains(item) == false && item != "capable_Atlas"&&item!="cappp_Atlas"&&item!="clothe_Atlas"&&item!="coach_Atlas"&&item!="instead_Atlas"&&item!="kacc_Atlas")
            {
                Transform tempAtlasTra = Instantiate(m_AtlasPrefab).transform;
                Image tempimage = tempAtlasTra.GetChild(0).GetComponent<Image>();
                tempimage.sprite = tempSp;
                tempimage.color = new Color32(100, 100, 100, 255);
                m_AtlasList.Add(tempimage);
                tempAtlasTra.SetParent(m_GridContent.transform, false);
            }
        }
    }
	/// <summary>
	/// Flips b_mute and the Off icon, then calls MuteOrPlayAllVoice on every click, whichever way
	/// the flag went.
	/// </summary>
	public void Mute_OnClick(){
		if (b_mute==false) {
			m_MuteButton_Off.SetActive(true);
			b_mute = true;
		}else{
			m_MuteButton_Off.SetActive(false);
			b_mute = false;
		}
        GlobalMusicContro.Instance.MuteOrPlayAllVoice();
	}
	/// <summary>
	/// Changes the label only if both the Chinese and the English configs have the name; otherwise
	/// the text is left as it was. Example: "A" and "B" give "&lt;size=102&gt;A\nB&lt;/size&gt;".
	/// </summary>
	public void ShowName(string ModelName){
		if (LoadARConfig.Instance.GetStr_CNConfig.ContainsKey(ModelName)&&LoadARConfig.Instance.GetStr_ENConfig.ContainsKey(ModelName)) {
			string strcn = string.Empty;
			string stren = string.Empty;
			LoadARConfig.Instance.GetStr_CNConfig.TryGetValue(ModelName,out strcn);
			LoadARConfig.Instance.GetStr_ENConfig.TryGetValue(ModelName,out stren);
			ShowModelName.text = "<size=102>"+strcn+"\n"+stren+"</size>";
		}
	}
	public void CloseName(){
		ShowModelName.text = null;
	}
	/// <summary>
	/// Plays voice 4 only if an object tagged "FoundCard" or, failing that, "LostCard" exists.
	/// </summary>
	public void tongyao_OnClick(){
		GameObject card = null;
		card = GameObject.FindGameObjectWithTag("FoundCard");
		if (card == null) {
			card = GameObject.FindGameObjectWithTag ("LostCard");
		}
		if (card != null) {
			GlobalMusicContro.Instance.PlayVoice(4);
		}
	}
	/// <summary>
	/// Enters call mode once. It stops voices, deactivates the tracking data set, swaps quit and
	/// call buttons, allows calls again and removes any called model.
	/// </summary>
	public void CallModels_OnClick(){
		if (b_CallModelButton == false) {
			GlobalMusicContro.Instance.StopAllVoice();
			b_CallModelButton = true;
			if (LoadARConfig.Instance.GetDataSet!=null) {
				m_tracker.DeactivateDataSet(LoadARConfig.Instance.GetDataSet);
			}
			if (QuiteButton!=null) {
				QuiteButton.SetActive(false);
			}
			if (QuiteCallModelObj!=null) {
				QuiteCallModelObj.SetActive(true);
			}
			if (CallModelButton!=null) {
				CallModelButton.SetActive(true);
			}
			b_NotAllowCallModel = false;
            DestroyModel();
            if (shiwanlaohu!=null)
            {
                shiwanlaohu.SetActive(false);
            }
		}
	}
	/// <summary>
	/// Mic press. Without a network it only raises the network hint. Otherwise it stops voices,
	/// removes the previous model, allows calls and starts speech for InstanceModel.
	/// </summary>
	public void OnPointerDown(){
		b_CallModel_TYPE = true;
		int state = NetworksStateMgr.Instance.CurrentNetState();
		if (state==NetState.NONET) {
			maike.SetActive(false);
			b_NetWorkHint = true;
			CallModelButton.SetActive(false);
		}else {
			GlobalMusicContro.Instance.StopAllVoice();
			maike.SetActive(true);
			DestroyModel();
			b_NotAllowCallModel = false;
			Ane.startSpeech(this.gameObject.name,"InstanceModel");
			CallModelButton.SetActive(false);

		}
	}
	/// <summary>
	/// Acts only when some object is tagged "LostCard". It destroys every such object, then unloads
	/// each recorded bundle with true, which also destroys assets loaded from it, and clears
	/// m_ModelDic.
	/// </summary>
	private void DestroyModel(){
		if (GameObject.FindGameObjectWithTag("LostCard")!=null) {
			GameObject[] DestroyObj;
			DestroyObj = GameObject.FindGameObjectsWithTag ("LostCard");
			foreach (var item in DestroyObj) {
				Destroy (item);
			}
			foreach (var item in m_ModelDic) {
				if (item.Value!=null) {
					item.Value.Unload(true);
				}
			}
			 m_ModelDic.Clear();
		}
	}
    /// <summary>
    /// Holds the model name from the latest GetCN_StrConfig lookup.
    /// </summary>
    private string s_callname;
    /// <summary>
    /// Handles a result string. "-1" raises the network hint, null or empty raises the no-speech
    /// hint, and any other string is mapped to a model name through GetCN_StrConfig.
    /// </summary>
    public void InstanceModel(string str){
		if (b_NotAllowCallModel) {
			return;
		}
		if (ViewMgr.Instance.bDemo) {
			bool b_ContainsKey = false;
			if (str=="-1") {
				maike.SetActive(false);
				b_NetWorkHint = true;
				CallModelButton.SetActive(false);
			}else if (str ==string.Empty||str==null) {
				b_NoSpeakCallModel = true;
			}else {
				b_ContainsKey = LoadARConfig.Instance.GetCN_StrConfig.TryGetValue(str, out s_callname);
				// Demo mode only lets "laohu" through; any other match gets the demo no-permission
				// hint.
				if ( b_ContainsKey==true&&s_callname == "laohu") {
					InstanceModelCallBack( s_callname);
				}
				else if (b_ContainsKey == true&&s_callname !="laohu")
				{
                        b_ShiWanNoPermissionsCallModel = true;
                }
					else{
						b_yuyinzhaohuan = true;
				}

			}
		}else {
			bool b_ContainsKey = false;
			if (str=="-1") {
				maike.SetActive(false);
				b_NetWorkHint = true;
				CallModelButton.SetActive(false);
			}else if (str ==string.Empty||str==null) {
				b_NoSpeakCallModel = true;
			}else {
				b_ContainsKey = LoadARConfig.Instance.GetCN_StrConfig.TryGetValue(str, out s_callname);
				if ( b_ContainsKey==true) {
					bool b_HaveKey=true;
					// Non-demo: a matched name is loaded only if it is in the permission list.
					if (!LoadARConfig.Instance.GetPermissionsName.Contains (s_callname)) {
						b_NoPermissions = true;
						b_HaveKey = false;
					}
					if (b_HaveKey) {
						InstanceModelCallBack (s_callname);
					}
				}else {
					b_yuyinzhaohuan= true;
				}
			}
		}
	}
	/// <summary>
	/// Checks the permission list again, because this method is public and may be called directly.
	/// It then resets the main camera rotation and loads the model.
	/// </summary>
	public void InstanceModelCallBack( string s_callnametemp ){
		bool b_HaveKey = true;
		if(!LoadARConfig.Instance.GetPermissionsName.Contains (s_callnametemp))
        {
			b_NoPermissions = true;
			b_HaveKey = false;
		}
		if( b_HaveKey ){
			Camera.main.transform.eulerAngles = new Vector3(0,0,0);
            if (ViewMgr.Instance.bDemo)
            {
                DestroyModel();
                // Demo mode always loads the "laohu" prefab and clips "laohu_0" to "laohu_4", but
                // names the instance after the argument.
                m_InstanceGO = Instantiate(Resources.Load<GameObject>("laohu"));
                GlobalMusicContro.Instance.ac_0 = Resources.Load<AudioClip>("laohu_0");
                GlobalMusicContro.Instance.ac_1 = Resources.Load<AudioClip>("laohu_1");
                GlobalMusicContro.Instance.ac_2 = Resources.Load<AudioClip>("laohu_2");
                GlobalMusicContro.Instance.ac_3 = Resources.Load<AudioClip>("laohu_3");
                GlobalMusicContro.Instance.ac_4 = Resources.Load<AudioClip>("laohu_4");
                m_InstanceGO.name = s_callnametemp;
                // The tag lets DestroyModel find this instance later.
                m_InstanceGO.tag = "LostCard";
                Transform m_InstanceTra = m_InstanceGO.transform;
                m_InstanceTra.parent = LostCard;
                // The model sits 3 units ahead of LostCard and 0.5 units down, turned 220 degrees
                // about y, at unit scale.
                m_InstanceTra.localPosition = new Vector3(0, -0.5f, 3f);
                m_InstanceTra.localEulerAngles = new Vector3(0, 220f, 0);
                m_InstanceTra.localScale = new Vector3(1, 1, 1);
                AddEffect(m_InstanceTra, s_callnametemp);
            }
            else
            {
                DestroyModel();
                
                string baseFilePath = string.Empty;
                // Example: skin "abc" and model "laohu" load
                // <persistentDataPath>/AssetBundles/abc/laohu for the model and .../abc/laohu_ for
                // audio.
                baseFilePath = Application.persistentDataPath + "/" + "AssetBundles" + "/" + GlobalData.Instance.GetCurrentSkinName() + "/" + s_callnametemp;
                abModel = AssetBundle.LoadFromFile(baseFilePath);
                abMusic = AssetBundle.LoadFromFile(baseFilePath + "_");
                // Without both bundles and the model in the first, no model comes and nothing stays loaded.
                GameObject model = abModel != null && abMusic != null ? abModel.LoadAsset<GameObject>(s_callnametemp) : null;
                if (model == null)
                {
                    if (abModel != null) abModel.Unload(true);
                    if (abMusic != null) abMusic.Unload(true);
                    CallModelButton.SetActive(true);
                    maike.SetActive(false);
                    return;
                }
                // Dictionary.Add throws if the key is already present, so this relies on
                // DestroyModel above having emptied m_ModelDic.
                ARViewContr.GetInstance.GetModelDic.Add(s_callnametemp, abModel);
                ARViewContr.GetInstance.GetModelDic.Add(s_callnametemp + "_", abMusic); 
                m_InstanceGO = Instantiate(model);
                m_InstanceGO.name = s_callnametemp;
                m_InstanceGO.tag = "LostCard";
                Transform m_InstanceTra = m_InstanceGO.transform;
                m_InstanceTra.parent = LostCard;
                m_InstanceTra.localPosition = new Vector3(0, -0.5f, 3f);
                m_InstanceTra.localEulerAngles = new Vector3(0, 220f, 0);
                m_InstanceTra.localScale = new Vector3(1, 1, 1);
                AddEffect(m_InstanceTra, s_callnametemp);
                // Clips are looked up as name_0 to name_4; LoadAsset returns null for a name the
                // bundle lacks.
                GlobalMusicContro.Instance.ac_0 = abMusic.LoadAsset<AudioClip>(s_callnametemp + "_0");
                GlobalMusicContro.Instance.ac_1 = abMusic.LoadAsset<AudioClip>(s_callnametemp + "_1");
                GlobalMusicContro.Instance.ac_2 = abMusic.LoadAsset<AudioClip>(s_callnametemp + "_2");
                GlobalMusicContro.Instance.ac_3 = abMusic.LoadAsset<AudioClip>(s_callnametemp + "_3");
                GlobalMusicContro.Instance.ac_4 = abMusic.LoadAsset<AudioClip>(s_callnametemp + "_4");
            }
            // After a load, the call button is shown again and the mic hidden.
            CallModelButton.SetActive(true);
			maike.SetActive(false);
		}
	}
	/// <summary>
	/// Undoes CallModels_OnClick. It reactivates the data set, hides every hint panel and stops
	/// speech. It also sets b_NotAllowCallModel, so InstanceModel ignores results until call mode
	/// or a mic press clears it.
	/// </summary>
	public void QuiteCallModel(){
		maike.SetActive(false);
		DestroyModel();
		if (LoadARConfig.Instance.GetDataSet!=null) {
			m_tracker.ActivateDataSet(LoadARConfig.Instance.GetDataSet);
		}
		if (QuiteCallModelObj!=null) {
			QuiteCallModelObj.SetActive(false);
		}
		if (CallModelButton!=null) {
			CallModelButton.SetActive(false);
		}
		if (QuiteButton!=null) {
			QuiteButton.SetActive(true);
		}
		b_CallModelButton = false;
		b_NotAllowCallModel = true;
		NoPermissions.SetActive(false);
		NoSpeakCallModel.SetActive(false);
		ShiWanNoPermissions.SetActive(false);
		NetWorkHint.SetActive(false);
		Ane.stopSpeech();
		b_CallModel_TYPE = false;
        if (shiwanlaohu!=null)
        {
            shiwanlaohu.SetActive(true);
        }
        GlobalMusicContro.Instance.StopAllVoice();
	}
	/// <summary>
	/// The arrow turns 180 degrees while the panel is out and back to 0 when it returns.
	/// </summary>
	public void PanelCome_OnClick() {
		if (panel != null)
		{
			if (b_PanelOut)
			{
				panel.DOPlayForward();
				arrowsImg.transform.localEulerAngles = new Vector3(0, 180f, 0);
				b_PanelOut = false;
			}
			else
			{
				panel.DOPlayBackwards();
				arrowsImg.transform.localEulerAngles = new Vector3(0, 0, 0);
				b_PanelOut = true;
			}
		}
	}
	/// <summary>
	/// ArViewCamera renders the canvas, so turning it off removes the UI from the frame. HideARView
	/// turns it back on at the end of the frame.
	/// </summary>
	public void Screenshot_OnClick(){
		if (ArViewCamera!=null) {
			AudioSource m_Audio = GetComponent<AudioSource>();
			m_Audio.Play();
			ArViewCamera.SetActive(false);
            ScreenshotManager.SaveScreenshot("KY", "TalvoLixMyScreenshots", "jpg");
			StartCoroutine (HideARView ());
		
		}
	}
	/// <summary>
	/// Brings the UI camera back after the frame and starts the photo-saved hint.
	/// </summary>
	IEnumerator HideARView(){
		yield return new WaitForEndOfFrame();
		if (ArViewCamera!=null) {
			ArViewCamera.SetActive(true);
			TiShi.SetActive(true);
			b_TiShi_xiangce = true;
		}
		yield return null;
	}
	IEnumerator Screenshot_IENUM(){
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, true);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
		tex.Apply();
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		FileInfo fileinfo = new FileInfo("sutest1.png");
		shifou = fileinfo.Exists;
		string test = string.Empty;
		test = fileinfo.DirectoryName;
	}
	AssetBundle abModel;
	AssetBundle abMusic;
	bool shifou = false;
	void OnReturned () { }
	/// <summary>
	/// Switching lenses needs stop, deinit, init with the new direction, then start.
	/// GetCameraDirBack exposes which lens is active.
	/// </summary>
	public void CameraDirection_OnClick(){
		if(b_CameraDirBack){
			CameraDevice.Instance.Stop();
			CameraDevice.Instance.Deinit();
			CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
			CameraDevice.Instance.Start();
			b_CameraDirBack = false;
		}else {
			CameraDevice.Instance.Stop();
			CameraDevice.Instance.Deinit();
			CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_BACK);
			CameraDevice.Instance.Start();
			b_CameraDirBack = true;
		}
	}
	IEnumerator shuaxin(){
		yield return new WaitForEndOfFrame();
		Camera.main.transform.localEulerAngles = new Vector3(0, 0, 180);
	}
	/// <summary>
	/// Each click moves to the next state and flags EXUpdate to play the decide voice.
	/// </summary>
	public void ChineseOREnglish_OnClick(){
		if (n_ChineseOREnglish ==0) {
			chineseorenglishIMG.SetActive(false);
			chineseIMG.SetActive(true);
			englishIMG.SetActive(false);
			n_ChineseOREnglish = 1;
			b_ChineseOREnglish_TYPE = true;
		}else if(n_ChineseOREnglish==1){
			chineseorenglishIMG.SetActive(false);
			chineseIMG.SetActive(false);
			englishIMG.SetActive(true);
			n_ChineseOREnglish = 2;
			b_ChineseOREnglish_TYPE = true;
		}else{
			chineseorenglishIMG.SetActive(true);
			chineseIMG.SetActive(false);
			englishIMG.SetActive(false);
			n_ChineseOREnglish = 0;
			b_ChineseOREnglish_TYPE = true;

		}
	}
    static Dictionary<string, int> dd;

	/// <summary>
	/// Non-demo mode writes the permission list as JSON to
	/// &lt;persistentDataPath&gt;/DefaultARConfigClone_&lt;skin&gt;/PermissionListName.json.
	/// StreamWriter overwrites the file, and the folder must already exist. Given a name with an
	/// atlas sprite, the method also updates the grid tiles.
	/// </summary>
	public void WritePermissions(string MoldeName=null){
		string permiss = JsonMapper.ToJson(LoadARConfig.Instance.GetPermissionsName);
		if (ViewMgr.Instance.bDemo) {
		
		}else {
			string defaultARConfig="DefaultARConfigClone_"+DownARConfig.Instance.GetSkinName();
			if (!string.IsNullOrEmpty(permiss)) {

				StreamWriter sw = new StreamWriter (Application.persistentDataPath + "/" + defaultARConfig + "/PermissionListName.json");
				sw.Write (permiss);
				sw.Close ();
			}
		}
        if (MoldeName != null)
        {
            Sprite tempSp;
            m_AtlasDic.TryGetValue(MoldeName, out tempSp);
            if (tempSp != null)
            {
                Sprite tempOldSprite;
                // Example: 5 permitted names put the sprite in tile 3; fewer than 2 names clamp to
                // tile 0.
                int count = LoadARConfig.Instance.GetPermissionsName.Count-2;
                if (count<0)
                {
                    count = 0;
                }
                tempOldSprite = m_AtlasList[count].sprite;
                m_AtlasList[count].sprite = tempSp;
                m_AtlasList[count].color = new Color32(255, 255, 255, 255);
                Debug.Log("数量为m_AtlasList.Count：" + m_AtlasList.Count);
                Debug.Log("数量为Index：" + count);
                // Scans from the end for the first tile with the same sprite name. If that is the
                // target tile, nothing else changes; otherwise that tile takes the target's old
                // sprite, so the two trade places.
                for (int i = m_AtlasList.Count-1; i >= 0; i--)
                {
                    if (m_AtlasList[i].sprite.name==tempSp.name)
                    {
                        Debug.Log("数量为I：" + i);
                        if (i==count)
                        {
                            break;
                        }
                        m_AtlasList[i].sprite = tempOldSprite;
                        Debug.Log("数量为I：" + i);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 退出ARView界面
    /// </summary>
	public void QuiteARContorller_OnClick() {
        // Removes the atlas in non-demo mode if its header still exists, stops tracking, voices
        // and models, and restores overlay mode.
        if (ViewMgr.Instance.bDemo==false)
        {
            if(m_Atlas_Head != null)
            {
                DestoryAtlas();
            }
        }
        ObjectTracker tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        tracker.Stop();
        GlobalMusicContro.Instance.StopAllVoice();
		DestroyModel();
		// DestroyModel clears bundles only when a "LostCard" object exists; this loop unloads
		// whatever is still recorded.
		foreach (var item in m_ModelDic) {
			if ( item.Value!=null) {
				item.Value.Unload(true);
			}
		}
		canvas.renderMode = RenderMode.ScreenSpaceOverlay ;
		WritePermissions();
		AudioMgr.Instance.PlayBG("Home", true);
        // LoadScene finishes on a later frame, so the lines after it still run in this scene.
        SceneManager.LoadScene("AppHome"); 
		if (ViewMgr.Instance.bDemo) {
			ViewMgr.Instance.changeSceneShow="LoginView";
		}else {
			ViewMgr.Instance.changeSceneShow="HomeView";
		}
		Resources.UnloadUnusedAssets();
		StartCoroutine(shanchu());
	}
	/// <summary>
	/// Closes "ARUIView" after the frame ends.
	/// </summary>
	IEnumerator shanchu(){
		yield return new WaitForEndOfFrame();
        ViewMgr.Instance.CloseView("ARUIView");
    }
	/// <summary>
	/// Only models listed in GetEffectPermission get an effect: "Blue" gives white, "Green" gives
	/// green, any other value magenta. SetParent with false keeps the effect's local transform
	/// relative to the model.
	/// </summary>
	private void AddEffect(Transform ObjTra, string ModelName )
	{
		string strColor = string.Empty;
		GameObject obj = null;
		if (LoadARConfig.Instance.GetEffectPermission.ContainsKey(ModelName))
		{
			LoadARConfig.Instance.GetEffectPermission.TryGetValue(ModelName, out strColor);

			if (strColor == "Blue")
			{
				obj = GameObject.Instantiate(EffectOnLost);
				obj.AddComponent<AutoDestroy>().SetParameters(Color.white);
			}
			else if (strColor == "Green")
			{
				obj = GameObject.Instantiate(EffectOnLost);
				obj.AddComponent<AutoDestroy>().SetParameters(Color.green);
			}
			else
			{
				obj = GameObject.Instantiate(EffectOnLost);
				obj.AddComponent<AutoDestroy>().SetParameters(Color.magenta);
			}
		}
		if (obj != null)
		{
			obj.transform.SetParent(ObjTra, false);
		}
	}
    /// <summary>
    /// Hides the scroll, forgets sprites and tile references, removes the header and unloads the
    /// atlas bundle with true. The tiles stay in the grid.
    /// </summary>
    private void  DestoryAtlas()
    {
        m_Scroll.GetComponent<CanvasGroup>().alpha =0;
        m_AtlasDic.Clear();
        m_AtlasList.Clear();
        Destroy(m_Atlas_Head);        
        m_AtlasAB.Unload(true);
    }
}
