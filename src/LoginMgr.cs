/*
 * Signs a user in through one of four entry points: audit, guest, phone or WeChat. Each entry
 * point resets the shared per-attempt fields, stores the caller's callback and login type, and
 * then either goes offline or contacts the server. The offline route is taken only when there is
 * no network and the stored user data permits it; it skips the server and goes straight to the
 * skin-activation check. The WeChat route first obtains, validates or refreshes OAuth tokens over
 * HTTP and fetches the profile before sending the login packet. The server reply saves the token
 * and refreshes user data, and ActivationSkin invokes the stored callback only at the very end.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using Galsaro;
using Priravel;
using XMessage;

/// <summary>
/// Holds one login attempt at a time. Every entry point overwrites the callback and credentials, so
/// a second call before the first finishes replaces the callback that the first attempt's async
/// chain will invoke.
/// </summary>
public class LoginMgr : Singleton<LoginMgr>
{

    /// <summary>
    /// Fetched lazily from AppDataMgr, so every method that reads it checks for null first or runs
    /// after ResetInfo.
    /// </summary>
    private UserDataConfig _userdata;
    private UnityAction _loginCallBack;
    /// <summary>
    /// Sent to the server as the enum's name. The persisted loginType is later compared against
    /// those names, such as "visitors" and "wechat".
    /// </summary>
    private GlobalData.LoginType _loginType;
    /// <summary>
    /// These five fields are cleared at the start of every attempt, and SendLoginMessage copies
    /// only the non-empty ones into the packet.
    /// </summary>
    private string _openID = string.Empty;
    private string _unionID = string.Empty;
    private string _mobile = string.Empty;
    private string _password = string.Empty;
    private string _unique = string.Empty;
    /// <summary>
    /// These fixed endpoints are always passed through WeChatApi, which may swap the host while
    /// keeping the path.
    /// </summary>
    string accessTokenURL = "https://api.weixin.qq.com/sns/oauth2/access_token";
    string refreshTokenURL = "https://api.weixin.qq.com/sns/oauth2/refresh_token";
    string authTokenURL = "https://api.weixin.qq.com/sns/auth";
    string userinfoURL = "https://api.weixin.qq.com/sns/userinfo";

    /// <summary>
    /// The WeChat API at the server side's address that config/config.txt gives, else the fixed one.
    /// </summary>
    string WeChatApi(string url)
    {
        // An empty or missing "http" value keeps the fixed endpoint unchanged.
        string http = FrameworkSetup.Instance.GetValue(FrameworkSetup.ConfigFile, "http");
        // Example: a configured value H with userinfoURL gives H + "/sns/userinfo", because only
        // the path of the fixed URL is kept.
        return string.IsNullOrEmpty(http) ? url : http + new Uri(url).AbsolutePath;
    }

    /// <summary>
    /// 重置变量
    /// </summary>
    private void ResetInfo()
    {
        // Only loads the user data if it has not been cached; the data is not reloaded on later
        // attempts.
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }
        // The previous attempt's callback is dropped here, so a stale chain that finishes later
        // invokes whatever callback is current at that moment.
        _loginCallBack = null;
        _openID = string.Empty;
        _unionID = string.Empty;
        _mobile = string.Empty;
        _password = string.Empty;
        _unique = string.Empty;
    }

    public void AuditLogin(UnityAction callback)
    {
        ResetInfo();
        _loginCallBack = callback;
        // Audit login reuses the visitors type and differs from GuestLogin only in its unique
        // value and offline rule.
        _loginType = GlobalData.LoginType.visitors;
        // A constant instead of the device identifier, so every audit login sends the same Unique
        // value.
        _unique = "appstoreABCDEFG";
        // With no network, offline play is allowed only when the stored versionState is "audit".
        // Otherwise a tip is shown and the callback is never invoked.
        if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)//无网络
        {
            if (_userdata.versionState == "audit")//审核状态
            {
                OfflineState();
            }
            else
            {
                ViewMgr.Instance.TipAndCall("首次进入需要网络", null, false, null, true);
                return;
            }
        }
        else
        {
            SendLoginMessage();
        }
    }

    /// <summary>
    /// 游客登录
    /// </summary>
    /// <param name="callback"></param>
    public void GuestLogin(UnityAction callback)
    {
        ResetInfo();
        _loginCallBack = callback;
        _loginType = GlobalData.LoginType.visitors;
        // The device identifier ties the guest account to this device.
        _unique = SystemInfo.deviceUniqueIdentifier;
        if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)//无网络
        {
            // Blocks switching account types while offline. The stored loginType is the enum name
            // written by a previous successful server login.
            if (_userdata.loginType == "wechat")
            {
                ViewMgr.Instance.TipAndCall("当前没有网络~上次登录是微信，脱机游戏也请使用微信登录哦(>_<)", null, false, null, true);
                return;
            }
            // bGuest is set only after a successful guest login on the server, so a device that
            // never logged in as a guest online cannot play offline.
            if (_userdata.bGuest)
            {
                OfflineState();
            }
            else
            {
                ViewMgr.Instance.Tip("没有游客登入记录，打开网络再试一下吧O(∩_∩)O");
            }
        }
        else
        {
            SendLoginMessage();
        }
    }

    /// <summary>
    /// 手机号登入
    /// </summary>
    public void PhoneLogin(string mobile, string password, UnityAction callback)
    {
        ResetInfo();
        _loginCallBack = callback;
        _loginType = GlobalData.LoginType.mobile;
        _mobile = mobile;
        _password = password;
        if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)//无网络
        {
            // Unlike guest and WeChat login, going offline here does not check any stored record
            // of a previous phone login.
            OfflineState();
        }
        else
        {
            SendLoginMessage();
        }
    }

    /// <summary>
    /// 微信登录
    /// </summary>
    /// <param name="callback"></param>
    public void WeChatLogin(UnityAction callback)
    {
        ResetInfo();
        _loginCallBack = callback;
        _loginType = GlobalData.LoginType.wechat;
        if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)//无网络
        {
            // Mirror of the check in GuestLogin: the stored type "visitors" blocks an offline
            // WeChat login.
            if (_userdata.loginType == "visitors")
            {
                ViewMgr.Instance.TipAndCall("当前没有网络~上次登录是游客，脱机游戏也请使用游客登录哦(>_<)", null, false, null, true);
                return;
            }
            // A stored openid is the only evidence of a previous WeChat login. WeChatLogout and
            // ReSetWXLoginInfo clear it.
            if (!string.IsNullOrEmpty(_userdata.wx_openid))
            {
                OfflineState();
            }
            else
            {
                ViewMgr.Instance.Tip("没有微信登入记录，打开网络再试一下吧O(∩_∩)O");
            }
        }
        else
        {
            // Online, the WeChat route reaches SendLoginMessage only after the token and profile
            // requests succeed in SetWechatLoginInfo.
            SetWechatLoginInfo();
        }
    }

    /// <summary>
    /// 退出微信登录
    /// </summary>
    public void WeChatLogout()
    {
        // Logging out clears only the stored tokens and openid and persists them, so the next
        // WeChatLogin runs a full authorization. Nickname and head image are left in place.
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }
        _userdata.wx_access_token = string.Empty;
        _userdata.wx_refresh_token = string.Empty;
        _userdata.wx_openid = string.Empty;
        AppDataMgr.Instance.SaveUserData();
    }

    /// <summary>
    /// 设置微信登录信息
    /// </summary>
    private void SetWechatLoginInfo()
    {
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }
        string appid = AppFrameStart.Instance.m_WechatAppID;
        string secret = AppFrameStart.Instance.m_WechatAppSecret;
        // Local copies are captured by the closures below, so later changes to _userdata do not
        // affect the token checked or refreshed in this attempt.
        string wx_access_token = _userdata.wx_access_token;
        string wx_refresh_token = _userdata.wx_refresh_token;
        string wx_openid = _userdata.wx_openid;

        Dictionary<string, object> dic = new Dictionary<string, object>();
        // If any one of the three stored values is missing, the code skips validation and refresh
        // and runs a full authorization.
        if (string.IsNullOrEmpty(wx_access_token) || string.IsNullOrEmpty(wx_refresh_token) || string.IsNullOrEmpty(wx_openid))
        {
            // GetAccessToken already handles error responses itself. This callback runs only with
            // a response that has no errcode.
            GetAccessToken(appid, secret, delegate (object data)
            {
                string jsondata = Convert.ToString(data);
                object dataObj = MiniJSON.jsonDecode(jsondata);
                if (dataObj is Hashtable)
                {
                    Hashtable dataDic = dataObj as Hashtable;
                    if (dataDic.ContainsKey("errcode"))
                    {
                        int errcode = Convert.ToInt32(dataDic["errcode"]);
                        string errmsg = Convert.ToString(dataDic["errmsg"]);
                        ViewMgr.Instance.Tip("[微信错误]" + errcode + ":" + errmsg);
                        ReSetWXLoginInfo();
                    }
                    else
                    {
                        int expires_in = Convert.ToInt32(dataDic["expires_in"]);
                        _userdata.wx_access_token = Convert.ToString(dataDic["access_token"]);
                        _userdata.wx_refresh_token = Convert.ToString(dataDic["refresh_token"]);
                        _userdata.wx_openid = Convert.ToString(dataDic["openid"]);
                        string scope = Convert.ToString(dataDic["scope"]);
                        // The tokens are persisted before the profile request, so they survive
                        // even if that request fails.
                        AppDataMgr.Instance.SaveUserData();
                        GetUserinfo(_userdata.wx_access_token, _userdata.wx_openid, GetUserinfoCallBack);
                    }
                }
            });
        }
        else
        {
            // Order of attempts: validate the stored token; if it is valid, fetch the profile; if
            // not, refresh it; if the refresh fails, fall back to full authorization.
            CheckAccessToken(wx_access_token, wx_openid, delegate (bool bok)
            {
                if (bok)
                {
                    GetUserinfo(wx_access_token, wx_openid, GetUserinfoCallBack);
                }
                else
                {
                    RefreshToken(wx_refresh_token, appid, delegate (object rdata)
                    {
                        string jsonData = Convert.ToString(rdata);
                        Hashtable dataDic = MiniJSON.jsonDecode(jsonData) as Hashtable;
                        // A missing errcode key yields null, and Convert.ToInt32(null) is 0, so a
                        // normal refresh response without errcode counts as success.
                        int errcode = Convert.ToInt32(dataDic["errcode"]);

                        if (errcode == 0)
                        {
                            _userdata.wx_access_token = Convert.ToString(dataDic["access_token"]);
                            _userdata.wx_refresh_token = Convert.ToString(dataDic["refresh_token"]);
                            _userdata.wx_openid = Convert.ToString(dataDic["openid"]);
                            AppDataMgr.Instance.SaveUserData();
                            GetUserinfo(_userdata.wx_access_token, _userdata.wx_openid, GetUserinfoCallBack);
                        }
                        else
                        {
                            // This fallback uses the same handling as the first-time branch above:
                            // on error it clears the tokens, otherwise it saves them and fetches
                            // the profile.
                            GetAccessToken(appid, secret, delegate (object data)
                            {
                                jsonData = Convert.ToString(data);
                                object dataObj = MiniJSON.jsonDecode(jsonData);
                                if (dataObj is Hashtable)
                                {
                                    dataDic = dataObj as Hashtable;
                                    if (dataDic.ContainsKey("errcode"))
                                    {
                                        errcode = Convert.ToInt32(dataDic["errcode"]);
                                        string errmsg = Convert.ToString(dataDic["errmsg"]);
                                        ViewMgr.Instance.Tip("[微信错误]" + errcode + ":" + errmsg);
                                        ReSetWXLoginInfo();
                                    }
                                    else
                                    {
                                        int expires_in = Convert.ToInt32(dataDic["expires_in"]);
                                        _userdata.wx_access_token = Convert.ToString(dataDic["access_token"]);
                                        _userdata.wx_refresh_token = Convert.ToString(dataDic["refresh_token"]);
                                        _userdata.wx_openid = Convert.ToString(dataDic["openid"]);
                                        AppDataMgr.Instance.SaveUserData();
                                        GetUserinfo(_userdata.wx_access_token, _userdata.wx_openid, GetUserinfoCallBack);
                                    }
                                }
                            });
                        }
                    });
                }
            });
        }
    }

    /// <summary>
    /// 获取用户信息回调
    /// </summary>
    /// <param name="data"></param>
    private void GetUserinfoCallBack(object data)
    {
        // On success, fills _openID and _unionID and the persisted profile, then sends the login
        // packet. On a WeChat error, clears the stored tokens so the next attempt reauthorizes
        // from scratch.
        string jsonData = Convert.ToString(data);
        object dataObj = MiniJSON.jsonDecode(jsonData);
        if (dataObj is Hashtable)
        {
            Hashtable dataDic = dataObj as Hashtable;
            if (dataDic.ContainsKey("errcode"))
            {
                int errcode = Convert.ToInt32(dataDic["errcode"]);
                string errmsg = Convert.ToString(dataDic["errmsg"]);
                ViewMgr.Instance.Tip("[微信错误]" + errcode + ":" + errmsg);
                ReSetWXLoginInfo();
            }
            else
            {
                string openid = Convert.ToString(dataDic["openid"]);
                string nickname = Convert.ToString(dataDic["nickname"]);
                int sex = Convert.ToInt32(dataDic["sex"]);
                string headimgurl = Convert.ToString(dataDic["headimgurl"]);
                string unionid = Convert.ToString(dataDic["unionid"]);
                // These are the only places _openID and _unionID get set, and they are what
                // SendLoginMessage sends for a WeChat login.
                _openID = openid;
                _unionID = unionid;
                if (_userdata == null)
                {
                    _userdata = AppDataMgr.Instance.UserData;
                }
                _userdata.nickName = nickname;
                _userdata.wx_openid = openid;
                _userdata.wx_unionID = _unionID;
                _userdata.headImage = headimgurl;
                AppDataMgr.Instance.SaveUserData();
                SendLoginMessage();
            }
        }
    }

    /// <summary>
    /// 获取用户信息
    /// </summary>
    /// <param name="access_token"></param>
    /// <param name="openid"></param>
    /// <param name="callback"></param>
    public void GetUserinfo(string access_token, string openid, UnityAction<object> callback)
    {
        // The token and openid go as request parameters of a GET. The raw text response is handed
        // to the callback undecoded.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("access_token", access_token);
        dic.Add("openid", openid);
        HttpHelper.Request(WeChatApi(userinfoURL), MethodTypeInfo.GET, dic, delegate (object data)
        {
            if (callback != null)
            {
                callback.Invoke(data);
            }
        }, ResponseTypeInfo.TEXT);
    }

    /// <summary>
    /// 获取AccessToken
    /// </summary>
    /// <param name="appid"></param>
    /// <param name="secret"></param>
    /// <param name="callback"></param>
    public void GetAccessToken(string appid, string secret, UnityAction<object> callback)
    {
        // Asks the platform side for WeChat authorization. The result arrives as a JSON string,
        // and only a "type" of 1 with a code continues to the token exchange.
        AppFrameStart.Instance.WXSendAuth(delegate (string jsondata)
        {
            object dataObj = MiniJSON.jsonDecode(jsondata);
            if (dataObj is Hashtable)
            {
                Hashtable dataDic = dataObj as Hashtable;
                int typeInt = Convert.ToInt32(dataDic["type"]);
                if (typeInt == 1)
                {
                    string code = Convert.ToString(dataDic["code"]);
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("appid", appid);
                    dic.Add("secret", secret);
                    dic.Add("code", code);
                    // Exchanges the authorization code for access and refresh tokens.
                    dic.Add("grant_type", "authorization_code");
                    HttpHelper.Request(WeChatApi(accessTokenURL), MethodTypeInfo.GET, dic, delegate (object data)
                    {
                        string jsonData = Convert.ToString(data);
                        dataObj = MiniJSON.jsonDecode(jsonData);
                        if (dataObj is Hashtable)
                        {
                            dataDic = dataObj as Hashtable;
                            // On an error, the tokens are cleared and the callback is not invoked,
                            // so the login chain stops here and _loginCallBack never runs.
                            if (dataDic.ContainsKey("errcode"))
                            {
                                int errcode = Convert.ToInt32(dataDic["errcode"]);
                                string errmsg = Convert.ToString(dataDic["errmsg"]);
                                ViewMgr.Instance.Tip("[微信错误]" + errcode + ":" + errmsg);
                                ReSetWXLoginInfo();
                            }
                            else
                            {
                                if (callback != null)
                                {
                                    // The caller receives the raw text and decodes it again.
                                    callback.Invoke(data);
                                }
                            }
                        }
                    }, ResponseTypeInfo.TEXT);
                }
                else
                {
                    // A refused or failed authorization only shows a tip. The stored tokens are
                    // left untouched and the callback is not invoked.
                    ViewMgr.Instance.Tip("微信授权失败了，请重新登录授权一下哦");
                }
            }
        });
    }

    /// <summary>
    /// 刷新微信token
    /// </summary>
    /// <param name="wx_refresh_token"></param>
    /// <param name="wx_appid"></param>
    /// <param name="callback"></param>
    private void RefreshToken(string wx_refresh_token, string wx_appid, UnityAction<object> callback)
    {
        // The refresh request sends the app id and refresh token but not the app secret.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("appid", wx_appid);
        dic.Add("grant_type", "refresh_token");
        dic.Add("refresh_token", wx_refresh_token);

        HttpHelper.Request(WeChatApi(refreshTokenURL), MethodTypeInfo.GET, dic, delegate (object data)
        {
            if (callback != null)
            {
                callback.Invoke(data);
            }
        }, ResponseTypeInfo.TEXT);
    }

    /// <summary>
    /// 检查微信token
    /// </summary>
    /// <param name="wx_access_token"></param>
    /// <param name="wx_openid"></param>
    /// <param name="callback"></param>
    public void CheckAccessToken(string wx_access_token, string wx_openid, UnityAction<bool> callback)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("access_token", wx_access_token);
        dic.Add("openid", wx_openid);

        HttpHelper.Request(WeChatApi(authTokenURL), MethodTypeInfo.GET, dic, delegate(object data)
        {
            string jsonData = Convert.ToString(data);
            object dataObj = MiniJSON.jsonDecode(jsonData);
            if (dataObj is Hashtable)
            {
                Hashtable dataDic = dataObj as Hashtable;
                // A response without errcode converts to 0, so a reply that lacks the key reports
                // the token as valid.
                int errcode = Convert.ToInt32(dataDic["errcode"]);
                string errmsg = Convert.ToString(dataDic["errmsg"]);
                if (callback != null)
                {
                    callback.Invoke(errcode == 0);
                }
            }
        }, ResponseTypeInfo.TEXT);
    }

    /// <summary>
    /// 重置微信获取保存信息
    /// </summary>
    private void ReSetWXLoginInfo()
    {
        // Relies on _userdata being already loaded; each caller reaches this after ResetInfo or
        // SetWechatLoginInfo has set it.
        _userdata.wx_access_token = string.Empty;
        _userdata.wx_refresh_token = string.Empty;
        _userdata.wx_openid = string.Empty;
        AppDataMgr.Instance.SaveUserData();
    }

    /// <summary>
    /// 发送登录协议
    /// </summary>
    private void SendLoginMessage()
    {
        // Only non-empty credentials are copied in. For example, a guest login carries just Unique
        // and LoginType, and a WeChat login carries OpenID, UnionID and LoginType.
        NetPacket packet = new NetPacket(PacketType.LoginMsg);
        LoginMsg proto = new LoginMsg();
        if (!string.IsNullOrEmpty(_openID))
        {
            proto.OpenID = _openID;
        }
        if (!string.IsNullOrEmpty(_unionID))
        {
            proto.UnionID = _unionID;
        }
        if (!string.IsNullOrEmpty(_mobile))
        {
            proto.Mobile = _mobile;
        }
        if (!string.IsNullOrEmpty(_password))
        {
            proto.Password = _password;
        }
        if (!string.IsNullOrEmpty(_unique))
        {
            proto.Unique = _unique;
        }
        // For example, GlobalData.LoginType.visitors becomes "visitors", which is the string later
        // stored and compared by the offline checks.
        proto.LoginType = _loginType.ToString();
        packet.Proto = proto;

        // A fresh handler and callback are registered on every send.
        SendMgr.Instance.Send(packet, typeof(LoginMsg), new LoginMsgHandler(), delegate (object obj)
        {
            LoginMsg _proto = obj as LoginMsg;
            if (_userdata == null)
            {
                _userdata = AppDataMgr.Instance.UserData;
            }
            _userdata.token = _proto.Token;
            // The login type is taken from the sent message, not from the reply.
            _userdata.loginType = proto.LoginType;
            // bGuest is only ever set here, never cleared, so a single successful guest login
            // keeps offline guest play available.
            if (_userdata.loginType == GlobalData.LoginType.visitors.ToString())
            {
                _userdata.bGuest = true;//标记有过游客登入记录
            }
            AppDataMgr.Instance.SaveUserData();
            // Continues to the server-side refresh of user data, then to ActivationSkin.
            SetUserData();
        });
    }

    /// <summary>
    /// 离线状态
    /// </summary>
    private void OfflineState()
    {
        // Offline, activation uses only the skins already saved in the user data.
        ActivationSkin();
    }

    /// <summary>
    /// 设置用户信息
    /// </summary>
    private void SetUserData()
    {
        // ActivationSkin runs only once the refresh reports completion.
        AppDataMgr.Instance.RefreshUserData(delegate ()
        {
            Debug.Log("-------------------------------------用户信息保存成功");
            ActivationSkin();
        });
    }
    /// <summary>
    /// 激活应用
    /// </summary>
    public void ActivationSkin()
    {
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }
        ArrayList activeArr = _userdata.activeSkins;
        if (activeArr.Count <= 0)
        {
            // With no active skin, the user is offered a barcode scan. The login callback runs
            // only after a successful activation.
            ViewMgr.Instance.TipAndCall("还未激活，试一试扫描条形码激活应用？\n（关闭后将返回登录界面哦）", delegate ()
            {
                // 0 is NetState.NONET. The scanner is not opened without a network.
                if (NetworksStateMgr.Instance.CurrentNetState() == 0)
                {
                    ViewMgr.Instance.Tip("网络不存在，快快检查一下你的网络哦(>_<)~");
                    return;
                }
                // The scanned text is sent as a serial number along with the session token from
                // the login reply.
                EasyCodeScannerMgr.Instance.InitEasyCodeScanner(delegate (string skinCode)
                {
                    NetPacket packetActive = new NetPacket(PacketType.SerialnoMsg);
                    SerialnoMsg protoActive = new SerialnoMsg();
                    protoActive.Token = AppDataMgr.Instance.UserData.token;
                    protoActive.SerialNo = skinCode;
                    packetActive.Proto = protoActive;

                     SendMgr.Instance.Send(packetActive, typeof(SerialnoMsg), new SerialnoMsgHandler(), delegate (object data)
                     {
                         SerialnoMsg retProto = data as SerialnoMsg;
                         // Stored as a double to stay consistent with the Contains lookup. The new
                         // skin becomes current before the asset check and user-data refresh,
                         // which lead to the login callback.
                         AppDataMgr.Instance.UserData.activeSkins.Add(Convert.ToDouble(retProto.ModelId));
                         AppDataMgr.Instance.SaveUserData();
                         GlobalData.Instance.SetCurrentSkin(Convert.ToInt32(retProto.ModelId));
                         AppFrameStart.Instance.CheckUIAssetsUpdate(delegate() {
                             AppDataMgr.Instance.RefreshUserData(delegate () {
                                 if (_loginCallBack != null)
                                 {
                                     _loginCallBack.Invoke();
                                 }
                             });
                         });
                     });
                });
                // Opens the scanner after the callback above has been set up by
                // InitEasyCodeScanner.
                EasyCodeScannerMgr.Instance.OpenScan();
            }, true, null, true);
        }
        else
        {
            // If the current skin is not among the active ones, the first active skin takes its
            // place. For example, active [2.0, 5.0] with current 3 switches to skin 2.
            int curSkinId = GlobalData.Instance.GetCurrentSkinToInt();
            if (!activeArr.Contains(Convert.ToDouble(curSkinId)))
            {
                GlobalData.Instance.SetCurrentSkin(Convert.ToInt32(activeArr[0]));
            }
            // With a valid skin, the login callback runs once the UI asset check completes.
            AppFrameStart.Instance.CheckUIAssetsUpdate(delegate () {
                if (_loginCallBack != null)
                {
                    _loginCallBack.Invoke();
                }
            });
        }
    }
}
