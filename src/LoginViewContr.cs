/*
 * Runs the login screen. Awake switches the game state to login and sets the flag that makes
 * HomeViewContr refresh user data. Start wires the buttons, fills the version label, picks which
 * panel to show and unloads all views. The audit state shows only the enter button; otherwise an
 * empty token or the demo flag shows the demo panel, else the login panel. WeChat and guest login
 * run the app update check first and then show HomeView.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class LoginViewContr : MonoBehaviour {

    #region UI
    private Text versionText;
    private Transform demoTrans;
    private Transform loginTrans;

    private Button demoBtn;
    private Button loginBtn;
    private Button weChatBtn;
    private Button phoneBtn;
    private Button guestBtn;
    private Button closeBtn;

    private Button enterBtn;
    #endregion

    private UserDataConfig _userdata;
    private string _version = string.Empty;

    #region Unity
    private void Awake()
    {
        GameStateMgr.Instance.GameLogin();
        // Set on every entry to the login screen; HomeViewContr.SetUserData refreshes user data
        // once while it is true, then clears it.
        AppFrameStart.Instance.bUpdateAssetBundle = true;
    }

    private void Start () {
        versionText = transform.Find("Version").GetComponent<Text>();
        demoTrans = transform.Find("Demo");
        loginTrans = transform.Find("Login");

        demoBtn = transform.Find("Demo/DemoBtn").GetComponent<Button>();
        loginBtn = transform.Find("Demo/LoginBtn").GetComponent<Button>();

        weChatBtn = transform.Find("Login/WeChatBtn").GetComponent<Button>();
        phoneBtn = transform.Find("Login/PhoneBtn").GetComponent<Button>();
        guestBtn = transform.Find("Login/GuestBtn").GetComponent<Button>();
        closeBtn = transform.Find("Login/CloseBtn").GetComponent<Button>();

        enterBtn = transform.Find("EnterBtn").GetComponent<Button>();

        demoBtn.onClick.AddListener(OnDemoBtn);
        loginBtn.onClick.AddListener(OnLoginBtn);
        weChatBtn.onClick.AddListener(OnWeChatBtn);
        phoneBtn.onClick.AddListener(OnPhoneBtn);
        guestBtn.onClick.AddListener(OnGuestBtn);
        closeBtn.onClick.AddListener(OnCloseBtn);

        enterBtn.onClick.AddListener(OnEnterBtn);
        Init();
        ViewMgr.Instance.UnloadAllViews();
    }

    #endregion

    /// <summary>
    /// Only stores the value; the label is written by Init from Application.version, which also
    /// replaces _version.
    /// </summary>
    public void GetAppVersion(string version)
    {
        _version = version;
    }

    private void Init()
    {
        _version = Application.version;
        versionText.text = "版本号V" + _version;

        if (_userdata==null) {
            _userdata = AppDataMgr.Instance.UserData;
        }

        if (_userdata.versionState == "audit")
        {
            demoTrans.gameObject.SetActive(false);
            closeBtn.gameObject.SetActive(false);
            loginTrans.gameObject.SetActive(false);
            enterBtn.gameObject.SetActive(true);
        }
        else
        {
            enterBtn.gameObject.SetActive(false);

            //token为空-出现demo页
            if (string.IsNullOrEmpty(_userdata.token) || ViewMgr.Instance.bDemo)
            {
                // Reached when the token is empty or bDemo is set, as after returning from the
                // demo; a saved token with bDemo false takes the else branch, showing the login
                // panel with close hidden.
                demoTrans.gameObject.SetActive(true);
                loginTrans.gameObject.SetActive(false);
            }else {
                demoTrans.gameObject.SetActive(false);
                closeBtn.gameObject.SetActive(false);
                loginTrans.gameObject.SetActive(true);
            }

        }
    }

    private void OnEnterBtn()
    {
        // Audit login shows HomeView before hiding LoginView, the reverse of the order in
        // ShowHomeView.
        LoginMgr.Instance.AuditLogin(
            ()=> {
            ViewMgr.Instance.ShowView("HomeView");
            ViewMgr.Instance.HideDefView("LoginView");
        });
    }

    /// <summary>
    /// Close goes from the login panel back to the demo panel; OnLoginBtn does the reverse.
    /// </summary>
    private void OnCloseBtn()
    {
        demoTrans.gameObject.SetActive(true);
        loginTrans.gameObject.SetActive(false);
    }

    private void OnDemoBtn()
    {
        // Demo mode is flagged before the AR scene loads; Init reads the flag to show the demo
        // panel, and HomeViewContr.OnPlayBtn clears it.
        ViewMgr.Instance.bDemo = true;
        SceneMgr.Instance.LoadSceneByName("AR");
    }

    private void OnLoginBtn()
    {
        demoTrans.gameObject.SetActive(false);
        loginTrans.gameObject.SetActive(true);
    }

    private void OnWeChatBtn()
    {
        {
            // The WeChat login call runs only inside the update check's callback, so login waits
            // for that check to finish.
            AppFrameStart.Instance.CheckAppUpdate(false,delegate {
                LoginMgr.Instance.WeChatLogin(delegate {
                    ShowHomeView();               
                });
            });
        }
    }

    private void OnPhoneBtn()
    {
        {
            ViewMgr.Instance.ShowView("PhoneLoginView");
        }
    }

    private void OnGuestBtn()
    {
        AppFrameStart.Instance.CheckAppUpdate(false, delegate{
            LoginMgr.Instance.GuestLogin(delegate {
                ShowHomeView();
                // The guest flag is set and saved after HomeView is shown, inside the login
                // callback.
                AppDataMgr.Instance.UserData.bGuest = true;
                AppDataMgr.Instance.SaveUserData();
            });
        });
    }

    private void ShowHomeView()
    {
        ViewMgr.Instance.HideDefView("LoginView");
        ViewMgr.Instance.ShowView("HomeView");
        AppFrameStart.Instance.bShowLST = true;
    }
}
