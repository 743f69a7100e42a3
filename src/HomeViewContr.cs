/*
 * Drives the home screen. Awake enters the game state and starts the app update check, whose
 * callback refreshes user data online. Start looks up the header, side menu and center buttons and
 * draws the score and head image. A counter shared by Start and the refresh callback makes Update
 * redraw once both have run. Center buttons swap to content views. Entering AR or the skin view is
 * refused while an ARAssetsDownloadView exists; otherwise AR configs and assets are loaded before
 * the AR scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using UnityEngine.SceneManagement;

public class HomeViewContr : MonoBehaviour {

    #region UI
    private GameObject headObj;
    private LoadNetPhotoCompt headImage;
    private Button headBtn;//头像按钮
    private Text idText;
    private Text scoreText;
    private Button otherBtn;
    private Animator otherAnimr;
    private Animator otherIconAnimr;


    private Button desclaimerBtn;
    private Button updateBtn;
    private Button photoBtn;
    private Button skinBtn;
    private Button settingBtn;

    private Button playBtn;
    private Button storyBtn;
    private Button rhymeBtn;
    private Button sinologyBtn;

    private Button backBtn;
    #endregion

    private UserDataConfig _userdata;
    private Transform _arAssetsDownloadView;

    /// <summary>
    /// Counts finished setup steps: Start adds one and the RefreshUserData callback adds one, and
    /// Update acts when it equals 2.
    /// </summary>
    private byte bSet;
    private bool bTestDownload;


    /// <summary>
    /// Runs before Start, so the update check begins before any UI fields are filled; SetUserData
    /// touches only data and manager state, not those fields.
    /// </summary>
    private void Awake()
    {
        GameStateMgr.Instance.GameEnter();
        AppFrameStart.Instance.CheckAppUpdate(false,delegate {
            SetUserData();
        });

    }

    // Use this for initialization
    void Start () {
       
        _arAssetsDownloadView = ViewMgr.Instance.GetViewTransByName("ARAssetsDownloadView");
        if (_arAssetsDownloadView)
        {
            // Places the download view right after this view among its siblings, so it draws on
            // top of the home screen.
            _arAssetsDownloadView.SetSiblingIndex(transform.GetSiblingIndex()+1);
        }

        headObj = transform.Find("Head").gameObject;
        idText = transform.Find("Head/IDText").GetComponent<Text>();

        backBtn = transform.Find("BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);
        scoreText = transform.Find("Head/ScoreBG/Text").GetComponent<Text>();
        headBtn = transform.Find("Head/HeadBtn").GetComponent<Button>();
        headBtn.onClick.AddListener(OnHeadBtn);

        headImage = headBtn.GetComponentInChildren<LoadNetPhotoCompt>();

        otherBtn = transform.Find("Other/OtherBtn").GetComponent<Button>();
        otherBtn.onClick.AddListener(OnOtherBtn);
        otherAnimr = transform.Find("Other/Mask/BG").GetComponent<Animator>();
        otherIconAnimr = transform.Find("Other/OtherIcon").GetComponent<Animator>();
        photoBtn = transform.Find("Other/Mask/BG/PhotoBtn").GetComponent<Button>();
        photoBtn.onClick.AddListener(OnPhotoBtn);
        photoBtn.gameObject.SetActive(false); 
        updateBtn = transform.Find("Other/Mask/BG/UpdateBtn").GetComponent<Button>();
        updateBtn.onClick.AddListener(OnUpdateBtn);

        skinBtn = transform.Find("Other/Mask/BG/SkinBtn").GetComponent<Button>();
        skinBtn.onClick.AddListener(OnSkinBtn);

        settingBtn = transform.Find("Other/Mask/BG/SettingBtn").GetComponent<Button>();
        settingBtn.onClick.AddListener(OnSettingBtn);

        playBtn = transform.Find("Center/PlayBtn").GetComponent<Button>();
        playBtn.onClick.AddListener(OnPlayBtn);

        storyBtn = transform.Find("Center/StoryBtn").GetComponent<Button>();
        storyBtn.onClick.AddListener(OnStoryBtn);

        rhymeBtn = transform.Find("Center/RhymeBtn").GetComponent<Button>();
        rhymeBtn.onClick.AddListener(OnRhymeBtn);

        sinologyBtn = transform.Find("Center/SinologyBtn").GetComponent<Button>();
        sinologyBtn.onClick.AddListener(OnSinologyBtn);
        // First of the two increments Update waits for; the second comes from the RefreshUserData
        // callback in SetUserData.
        bSet++;
        SetUserInfo();
        AppFrameStart.Instance.LoginSuccessTip();
    }   


    void Update()
    {
        // bSet ^ 2 is zero only when bSet is exactly 2. Example: Start sets 1, the refresh
        // callback sets 2, and the next frame redraws and resets to 0, so the redraw happens once.
        if ((bSet ^ 0x2) == 0) {
            bSet = 0;
            SetUserInfo();
        }
    }

    private void OnDestroy()
    {
        AppFrameStart.Instance.ResetARAssetsDownloadCallBack();
    }

    //重新获取个人主页
    public void ResUserInfo()
    {
        SetUserInfo();
    }

    public void SetUserData()
    {
        // Acts only while bUpdateAssetBundle is set (LoginViewContr.Awake sets it true); the
        // callback clears it, so the refresh and UI asset check run once per visit to the login
        // screen.
        if (AppFrameStart.Instance.bUpdateAssetBundle)
        {
            // With no network nothing is refreshed and bSet stays at 1, so Update does not redraw
            // and the info drawn by Start remains.
            if (NetworksStateMgr.Instance.CurrentNetState(false,false,null) != NetState.NONET)
            {
                AppDataMgr.Instance.RefreshUserData(()=> {
                    bSet++;
                    Debug.Log("-------------------------------------用户信息保存成功,检查资源更新");
                    AppFrameStart.Instance.bUpdateAssetBundle = false;
                    AppFrameStart.Instance.CheckUIAssetsUpdate();
                });
            }
            else 
            {
                Debug.Log("----------------------------------------------网络不通，进入离线模式");
            }
        }
    }

    //显示用户信息
    private void SetUserInfo()
    {
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }

        // In the audit version state the whole header, score and head image included, is hidden
        // instead of filled.
        if (_userdata.versionState == "audit")
        {
            headObj.SetActive(false);
        }
        else
        {
            int score = GlobalData.Instance.GetCurrentScore();
            // Negative scores show as 0: -1 gives "0", 35 gives "35".
            scoreText.text = score > -1 ? score + string.Empty : "0";

            Sprite headSprite = GlobalData.Instance.GetHeadImage(); 
            // A head sprite already held by GlobalData is used first; otherwise the URL from user
            // data goes to the image component.
            if (headSprite)
            {
                headImage.SetRawImage(headSprite);
            }
            else
            {
                string url = _userdata.headImage;
                headImage.SetImgURL(url);
            }
        }

    }

    #region callback
    private void OnBackBtn()
    {

        if (_userdata==null) {
            _userdata = AppDataMgr.Instance.UserData;
        }

        // The confirmation text differs for audit mode (back to the start page) and normal mode
        // (back to login); both confirm paths hide all default views and show LoginView.
        string str = "要返回登录界面吗？";
        if (_userdata.versionState == "audit") {
            str = "要返回初始页吗？";
        }
        ViewMgr.Instance.TipAndCall(str,
            ()=> { ViewMgr.Instance.HideAllDefView();ViewMgr.Instance.ShowDefView("LoginView"); });
    }

    //国学
    private void OnSinologyBtn()
    {
        ViewMgr.Instance.ShowView("SinologyView");
        ViewMgr.Instance.CloseView("HomeView");
    }

    //童谣
    private void OnRhymeBtn()
    {
        ViewMgr.Instance.ShowView("RhymesView");
        ViewMgr.Instance.CloseView("HomeView");
    }

    //故事
    private void OnStoryBtn()
    {
        ViewMgr.Instance.ShowView("StorysView");
        ViewMgr.Instance.CloseView("HomeView");
    }

    //开始AR冒险
    private void OnPlayBtn()
    {
        // In the editor the AR scene loads directly, skipping the config and asset steps used on
        // devices.
        if (Application.isEditor)
        {
            ViewMgr.Instance.bDemo = false;
            SceneMgr.Instance.LoadSceneByName("AR");
            ViewMgr.Instance.HideView("HomeView");
        }
        else
        {
            // The reference from Start may be null, so the view is looked up again; while it
            // exists, AR entry is refused with a tip.
            if (!_arAssetsDownloadView)
            {
                _arAssetsDownloadView = ViewMgr.Instance.GetViewTransByName("ARAssetsDownloadView");
            }

            if (_arAssetsDownloadView)
            {
                ViewMgr.Instance.Tip("AR资源下载中，请稍等");
            }
            else
            {
                // Loads all AR configs, then checks AR asset updates, and only in that second
                // callback clears demo mode, loads the AR scene and hides HomeView.
                DownARConfig.Instance.LoadAllARConfig(delegate {
                    AppFrameStart.Instance.CheckARAssetsUpdate(()=>{
                        ViewMgr.Instance.bDemo = false;
                        SceneMgr.Instance.LoadSceneByName("AR");
                        ViewMgr.Instance.HideView("HomeView");
                    });
                });
            }
        }


    }

    //设置
    private void OnSettingBtn()
    {
        ViewMgr.Instance.ShowView("SettingView");
    }

    //检查更新
    private void OnUpdateBtn()
    {
        AppFrameStart.Instance.CheckAppUpdate(true);
    }

    //家长须知
    private void OnDesclaimerBtn()
    {
        ViewMgr.Instance.ShowView("DisclaimerView");
    }

    //更多___
    private void OnOtherBtn()
    {
        // Triggers the menu slide and icon animations; each animator is optional.
        if (otherAnimr) {
            otherAnimr.SetTrigger("tChange");
        }
        if (otherIconAnimr) {
            otherIconAnimr.SetTrigger("tIcon");
        }
    }

    //皮肤
    private void OnSkinBtn()
    {
        // Same download guard as OnPlayBtn: the skin view is refused while an ARAssetsDownloadView
        // exists.
        if (!_arAssetsDownloadView) {
            _arAssetsDownloadView=ViewMgr.Instance.GetViewTransByName("ARAssetsDownloadView");
        }

        if (_arAssetsDownloadView)
        {
            ViewMgr.Instance.Tip("AR资源下载中，暂时无法进入皮肤界面");
        }
        else
        {
            ViewMgr.Instance.ShowView("SkinView");
            ViewMgr.Instance.CloseView("HomeView");
        }
    }

    //相册
    private void OnPhotoBtn()
    {
        ViewMgr.Instance.ShowView("PhotoAlbumView");
        ViewMgr.Instance.CloseView("HomeView");
    }

    //用户信息
    private void OnHeadBtn()
    {
        ViewMgr.Instance.ShowView("UserView");
    }
    #endregion callback
}
