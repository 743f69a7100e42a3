/*
 * Registers one handler for error messages on the business connection. It logs every error and
 * maps known codes to tips. Token-failure and barcode errors are queued through
 * OtherThreadCallMgr, other known codes show a tip directly, and unknown codes or 999 are only
 * logged. InitSendCallbackMgr must run before any error reply can be handled.
 */
using UnityEngine;
using Galsaro;
using Priravel;

public class SendErrorMgr : Singleton<SendErrorMgr> {

    /// <summary>
    /// Codes are compared as strings, so the reply's ErrorCode must match exactly, with no padding
    /// or numeric conversion.
    /// </summary>
    private const string serverError = "999";
    private const string tokenFail_103 = "10302";
    private const string tokenFail_104 = "10402";
    private const string tokenFail_105 = "10502";
    private const string tokenFail_106 = "10602";
    private const string tokenFail_201 = "20102";
    private const string tokenFail_301 = "30102";
    private const string tokenFail_601 = "60102";
    private const string tokenFail_602 = "60202";
    private const string tokenFail_701 = "70102";
    private const string missingParameters = "10101";
    private const string usermiss = "10102";
    private const string addOptionError = "20105";
    private const string barcodeFail = "20103";
    private const string addScoreFail = "60103";
    private const string dataModifyFail = "10403";
    private const string accountNotWechat = "70103";
    private const string invalidUNID = "70105";
    private const string unactiveSkin = "70107";

    public void InitSendCallbackMgr()
    {
        // Reading packetHandlerManager connects to the business server if that has not happened
        // yet.
        SendMgr.Instance.packetHandlerManager.RegisterHandler(typeof(XMessage.ErrorMsg), new ErrorMsgHandler(), delegate (object obj)
        {
            XMessage.ErrorMsg retProto = obj as XMessage.ErrorMsg;
            Debug.LogError(string.Format("网络错误:\nErrorCode:{0}\nErrorMsg:{1}", retProto.ErrorCode, retProto.ErrorMessage));
            // A server error is only logged; nothing is shown to the user.
            if (retProto.ErrorCode == serverError)//服务器错误
            {

            }
            else if (retProto.ErrorCode == tokenFail_103 || retProto.ErrorCode == tokenFail_104 || retProto.ErrorCode == tokenFail_105 ||
                retProto.ErrorCode == tokenFail_106 || retProto.ErrorCode == tokenFail_201 || retProto.ErrorCode == tokenFail_301 ||
                retProto.ErrorCode == tokenFail_601 || retProto.ErrorCode == tokenFail_602 || retProto.ErrorCode == tokenFail_701)//token失效，登录信息失效
            {
                // Queued to run on the next OtherThreadCallMgr update; after the tip is confirmed,
                // all views are hidden and the login view is shown.
                OtherThreadCallMgr.Instance.AddNoneReferenceFunc(delegate () {
                    ViewMgr.Instance.TipAndCall("登录信息失效，请重新登录哦！O(∩_∩)O", delegate () {
                        ViewMgr.Instance.HideAllDefView();
                        ViewMgr.Instance.ShowDefView("LoginView");
                    }, false, null, false);
                });
            }
            else if (retProto.ErrorCode == barcodeFail)//条形码已经被扫描过
            {
                // Queued the same way; the confirm action does nothing further.
                OtherThreadCallMgr.Instance.AddNoneReferenceFunc(delegate () {
                    ViewMgr.Instance.TipAndCall("条形码已经被扫描过啦，不能重复使用哦", delegate () {

                    }, false, null, false);
                });
            }
            else if (retProto.ErrorCode == usermiss)//用户不存在
            {
                // Unlike the two branches above, this and the following tips are called directly
                // from the handler without going through the queue.
                ViewMgr.Instance.Tip("用户不存在");
            }
            else if (retProto.ErrorCode == addScoreFail)//积分获取失败
            {
                ViewMgr.Instance.Tip("积分获取失败");
            }
            else if (retProto.ErrorCode == dataModifyFail)//修改失败
            {
                ViewMgr.Instance.Tip("修改失败，请稍后再试");
            }
            else if (retProto.ErrorCode == invalidUNID)//游客账号不存在
            {
                ViewMgr.Instance.Tip("游客账号不存在");
            }
            else if (retProto.ErrorCode == unactiveSkin)//游客账号积分为0
            {
                // The tip names the current skin, converted from its number by GlobalData.
                ViewMgr.Instance.Tip(string.Format("啊~游客账号没有{0}积分", GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt())));
            }
        });
    }
}
