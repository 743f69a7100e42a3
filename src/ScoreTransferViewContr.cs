/*
 * Confirmation dialog for moving guest points into the WeChat account named by the user's
 * nickname. Start finds and wires the close, tip and confirm buttons, then Init fills the prompt.
 * Confirming first checks connectivity, then sends a TransferMsg built from the stored token, the
 * current skin number and the device identifier. The reply triggers a user-data refresh, and the
 * refresh callback updates the home and user views if they are open, shows the success message and
 * closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using Priravel;
using XMessage;

public class ScoreTransferViewContr : MonoBehaviour
{
    private Button closeBtn;
    private Button tipBtn;
    private Button sureBtn;
    private Text contentText;

    private UserDataConfig _userdata;
    /// <summary>
    /// The single placeholder receives the nickname; Init turns a null or empty nickname into an
    /// empty string.
    /// </summary>
    private string tipFormat = "真的要把游客积分转到{0}微信账号吗？";
    /// <summary>
    /// {0} is filled from the reply's Options field, {1} from the nickname and {2} from the name
    /// SkinNum2Name gives for the current skin.
    /// </summary>
    private string successTipFormat = "本次游客积分共{0}分，已成功转入{1}的微信账号，请注意查收哦！关注{2}公众号即可兑换积分礼品！";

    void Start()
    {
        closeBtn = transform.Find("BG/Title/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);
        tipBtn = transform.Find("BG/Title/TipBtn").GetComponent<Button>();
        tipBtn.onClick.AddListener(OnTipBtn);
        sureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        sureBtn.onClick.AddListener(OnSureBtn);
        contentText = transform.Find("BG/ContentText").GetComponent<Text>();
        Init();
    }

    private void Init()
    {
        _userdata = AppDataMgr.Instance.UserData;
        int score = GlobalData.Instance.GetCurrentScore();
        string nickName = string.IsNullOrEmpty(_userdata.nickName) ? string.Empty : _userdata.nickName;
        contentText.text = string.Format(tipFormat, nickName);
    }

    private void OnSureBtn()
    {
        // The offline check runs before any packet is built; when offline the dialog shows a tip
        // and closes without sending anything.
        if (NetworksStateMgr.Instance.CurrentNetState(false, false, null) == (int)NetworkReachability.NotReachable)
        {
            ViewMgr.Instance.Tip("网络不存在，快快检查一下你的网络哦(>_<)~", false);
            OnCloseBtn();
            return;
        }

        NetPacket np = new NetPacket(PacketType.TransferMsg);
        TransferMsg msg = new TransferMsg();
        msg.Token = _userdata.token;
        // The skin number is sent as its decimal string, e.g. skin 3 becomes "3".
        msg.ModelId = GlobalData.Instance.GetCurrentSkinToInt().ToString();
        msg.Unique = SystemInfo.deviceUniqueIdentifier;
        np.Proto = msg;
        SendMgr.Instance.Send(np, msg.GetType(), new TransferMsgHandler(), (ret) => 
        {
            TransferMsg retMsg = ret as TransferMsg;
            // Updating the open views, the success tip and closing are all placed in the callback
            // given to RefreshUserData, not run directly in the send reply.
            AppDataMgr.Instance.RefreshUserData(() =>
            {
                // Each view is updated only when GetViewTransByName returns a transform for it, so
                // a view that isn't open is skipped.
                Transform tran = ViewMgr.Instance.GetViewTransByName("HomeView");
                if (tran)
                {
                    HomeViewContr hvc = tran.gameObject.GetComponent<HomeViewContr>();
                    hvc.ResUserInfo();
                }
                tran = ViewMgr.Instance.GetViewTransByName("UserView");
                if (tran)
                {
                    UserViewContr uvc = tran.gameObject.GetComponent<UserViewContr>();
                    uvc.ResUserInfo();
                }
                ViewMgr.Instance.TipAndCall(string.Format(successTipFormat, retMsg.Options, _userdata.nickName,
                    GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt())), null, false, null, false);
                // Closing comes last, after the success tip has been shown.
                OnCloseBtn();
            });
        });
    }

    private void OnTipBtn()
    {
        ViewMgr.Instance.ShowView("ScoreTransferTipsView");
    }

    private void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("ScoreTransferView");
    }
}
