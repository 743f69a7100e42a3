/*
 * Drives the user profile panel. Start binds the buttons and text fields by child path, and then
 * InitUserInfo fills them from AppDataMgr's user data and from GlobalData's score and head image.
 * Most buttons just open another view through ViewMgr. Sharing is a two-step exchange: a server
 * check decides whether the native WeChat share may run, and the native side then reports back by
 * calling WechatURLShareCallBack by name on this object. That callback tells the server about the
 * share and, once the user data has been reloaded, refreshes both this panel and HomeView.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Galsaro;
using Priravel;
using System;

public class UserViewContr : MonoBehaviour
{
    LoadNetPhotoCompt headImage;
    Text nameText;
    Text scoreText;
    Text idText;

    Button headBtn;
    Button closeBtn;
    Button scoreBtn;
    Button afterBtn;
    Button helpBtn;
    Button shareBtn;
    Button getScoreBtn;
    Button logoutBtn;

    /// <summary>
    /// The placeholder gets the current skin number minus one, so skin 3 yields share_02.html.
    /// </summary>
    string appURLFormat = "http://share.example/share/share_0{0}.html";

    UserDataConfig _userdata = null;
    // Use this for initialization
    void Start()
    {
        closeBtn = transform.Find("BG/Title/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);

        headBtn = transform.Find("BG/HeadBG/HeadMask").GetComponent<Button>();
        headBtn.onClick.AddListener(OnHeadBtn);

        Transform headImageTran = transform.Find("BG/HeadBG/HeadMask/RawImage");
        // An existing LoadNetPhotoCompt is reused, or one is added, so the prefab works with or
        // without it.
        headImage = headImageTran.GetComponent<LoadNetPhotoCompt>();
        if (headImage == null)
        {
            headImage = headImageTran.gameObject.AddComponent<LoadNetPhotoCompt>();
        }

        nameText = transform.Find("BG/HeadBG/NameBG/NameText").GetComponent<Text>();
        scoreText = transform.Find("BG/HeadBG/ScoreBG/ScoreText").GetComponent<Text>();
        idText = transform.Find("BG/HeadBG/IDBG/IDText").GetComponent<Text>();

        scoreBtn = transform.Find("BG/HeadBG/ScoreRuleBtn").GetComponent<Button>();
        scoreBtn.onClick.AddListener(OnScoreBtn);

        afterBtn = transform.Find("BG/Bottom/AfterBtn").GetComponent<Button>();
        afterBtn.onClick.AddListener(OnAfterBtn);

        helpBtn = transform.Find("BG/Bottom/HelpBtn").GetComponent<Button>();
        helpBtn.onClick.AddListener(OnHelpBtn);

        shareBtn = transform.Find("BG/Bottom/ShareBtn").GetComponent<Button>();
        shareBtn.onClick.AddListener(OnShareBtn);

        getScoreBtn = transform.Find("BG/Bottom/GetScoreBtn").GetComponent<Button>();
        getScoreBtn.onClick.AddListener(OnGetScoreBtn);

        logoutBtn = transform.Find("BG/Bottom/LogoutBtn").GetComponent<Button>();
        logoutBtn.onClick.AddListener(OnLogoutBtn);

        InitUserInfo();
    }

    /// <summary>
    /// Lets outside code reload the panel after the user data changes, by running InitUserInfo
    /// again.
    /// </summary>
    public void ResUserInfo()
    {
        InitUserInfo();
    }

    void InitUserInfo()
    {
        // The share handlers later read the token from this cached reference, so InitUserInfo must
        // run before any share request.
        _userdata = AppDataMgr.Instance.UserData;

        nameText.text = _userdata.nickName;
        idText.text = _userdata.gameID;

        int score = GlobalData.Instance.GetCurrentScore();
        // A negative score, such as -1, is shown as 0; any other value is shown as it is.
        scoreText.text = score > -1 ? score + "" : "0";

        // A head sprite cached in GlobalData takes precedence; only when there is none is the
        // image loaded from the user's headImage URL.
        Sprite headSp = GlobalData.Instance.GetHeadImage();
        if (headSp)
        {
            headImage.SetRawImage(headSp);
        }
        else
        {
            string url = _userdata.headImage;
            headImage.SetImgURL(url);
        }

        // Only the exact string "wechat" shows the share, score-transfer and logout buttons. Any
        // other login type hides them, so a refresh also resets them.
        if (_userdata.loginType == "wechat")
        {
            shareBtn.gameObject.SetActive(true);
            getScoreBtn.gameObject.SetActive(true);
            logoutBtn.gameObject.SetActive(true);
        }
        else
        {
            shareBtn.gameObject.SetActive(false);
            getScoreBtn.gameObject.SetActive(false);
            logoutBtn.gameObject.SetActive(false);
        }
    }

    void OnHeadBtn()
    {
        ViewMgr.Instance.ShowView("ModifyUserDataView");
    }

    void OnScoreBtn()
    {
        ViewMgr.Instance.ShowView("ScoreRuleView");
    }

    void OnAfterBtn()
    {
        ViewMgr.Instance.ShowView("AfterView");
    }

    void OnHelpBtn()
    {
        ViewMgr.Instance.ShowView("HelpView");
    }

    void OnShareBtn()
    {
        // With no network the tap does nothing, and no tip is shown.
        if (NetworksStateMgr.Instance.CurrentNetState() != NetState.NONET)
        {
            NetPacket requestPacket = new NetPacket(PacketType.IsShareMsg);
            XMessage.IsShareMsg req = new XMessage.IsShareMsg();
            req.Token = _userdata.token;
            req.OptionsType = 4;
            req.ModelID = GlobalData.Instance.GetCurrentSkinToInt();
            requestPacket.Proto = req;

            SendMgr.Instance.Send(requestPacket, req.GetType(), new IsShareMsgHandler(),
                (object data) =>
                {
                    XMessage.IsShareMsg msg = data as XMessage.IsShareMsg;
                    // Status 1 lets the native share run; any other status shows the daily-limit
                    // tip instead.
                    if (msg.Status == 1)
                    {
                        // The object name and the callback method name tell the native side where
                        // to send its result, so neither this GameObject's name nor
                        // WechatURLShareCallBack may change.
                        Ane.urlWxShare("我在萌伴小学堂，一起来玩吧！", string.Format(appURLFormat, GlobalData.Instance.GetCurrentSkinToInt() - 1), "100.png", "1", this.name, "WechatURLShareCallBack");
                    }
                    else
                    {
                        ViewMgr.Instance.Tip("今天你已经分享了很多了，明天再分享吧O(∩_∩)O");
                    }
                }
                );
        }
    }

    void WechatURLShareCallBack(string jsondata)
    {
        // The native side sends a JSON string. Type 1 counts as a finished share; any other type
        // goes to the error branch.
        Hashtable jobj = MiniJSON.jsonDecode(jsondata) as Hashtable;
        int type = Convert.ToInt32(jobj["type"]);
        if (type == 1)
        {
            NetPacket requestPacket = new NetPacket(PacketType.ShareMsg);
            XMessage.ShareMsg req = new XMessage.ShareMsg();
            req.Token = _userdata.token;
            req.OptionsType = 4;    //1是微信用户登录授权分享， 2游戏邀请 3游戏简介页好评分享 4积分分享
            req.ModelID = GlobalData.Instance.GetCurrentSkinToInt();
            requestPacket.Proto = req;


            SendMgr.Instance.Send(requestPacket, req.GetType(), new ShareMsgHandler(),
                (object data) =>
                {
                    XMessage.ShareMsg msg = data as XMessage.ShareMsg;
                    // The user data is reloaded before the tip is shown and InitUserInfo runs, so
                    // the panel shows the updated score.
                    AppDataMgr.Instance.RefreshUserData(() =>
                    {
                        string tip = "分享成功";
                        // Options holds the points granted; a value of 0 keeps the plain success
                        // text.
                        if (msg.Options != 0)
                        {
                            tip = string.Format("分享成功啦！获得了{0}个积分~一天可以分享1次哦！去关注{1}微信公众号兑换礼品吧！", msg.Options, GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt()));
                        }

                        ViewMgr.Instance.TipAndCall(tip, null, false);

                        InitUserInfo();

                        // HomeView shows the same user info, so it is refreshed too whenever
                        // ViewMgr returns its transform.
                        Transform homeTran = ViewMgr.Instance.GetViewTransByName("HomeView");
                        if (homeTran)
                        {
                            HomeViewContr hc = homeTran.gameObject.GetComponent<HomeViewContr>();
                            hc.ResUserInfo();
                        }
                    });
                }
                );
        }
        else
        {
            string error = Convert.ToString(jobj["error"]);
            // A default message is used when the native side sends no error text.
            if (string.IsNullOrEmpty(error))
            {
                error = "分享失败，再试一试吧";
            }
            ViewMgr.Instance.Tip(error);
        }
    }

    void OnGetScoreBtn()
    {
        ViewMgr.Instance.ShowView("ScoreTransferView");
    }

    void OnLogoutBtn()
    {
        // The logout runs only inside the confirm callback. Afterward all default views are hidden
        // and LoginView is shown as a default view.
        ViewMgr.Instance.TipAndCall("真的要注销当前的微信用户吗？\n（注销之后再次登录需要重新授权）", () =>
        {
            LoginMgr.Instance.WeChatLogout();

            ViewMgr.Instance.HideAllDefView();
            ViewMgr.Instance.ShowDefView("LoginView");
        }, true);
    }

    void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("UserView");
    }
}
