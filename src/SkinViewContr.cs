/*
 * Skin selection screen that maps six fixed child items to skin numbers 2 to 7 by their list
 * position. InitSkinItems marks each item as owned or not from activeSkins and rewires every
 * button: owned skins switch the app skin after an asset update check, unowned ones offer a
 * barcode scan. A successful scan sends the code to the server, reports the skin and points
 * gained, adds the new skin number to activeSkins and redraws the items. The bBack flag blocks the
 * back button while a skin switch is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Galsaro;
using Priravel;
using XMessage;

public class SkinViewContr : MonoBehaviour
{
    private Button backBtn;
    private Button scanBtn;

    private UserDataConfig _userdata;

    private bool isInitSkinItems = false;

    //皮肤列表
    private List<Transform> _skinItems = new List<Transform>();

    //未开放的皮肤
    private List<int> _unOpenSkins = new List<int>() { };

    /// <summary>
    /// Set true when a skin switch starts and cleared by the last callback given to
    /// CheckUIAssetsUpdate; while true, OnBackBtn does nothing.
    /// </summary>
    private bool bBack = false;

    void Start()
    {
        backBtn = transform.Find("BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);

        scanBtn = transform.Find("ScanBtn").GetComponent<Button>();
        scanBtn.onClick.AddListener(OnScanBtn);

        Transform skin1 = transform.Find("ViewBG/BG/Layout/Capable");
        Transform skin2 = transform.Find("ViewBG/BG/Layout/Cappp");
        Transform skin3 = transform.Find("ViewBG/BG/Layout/Clothe");
        Transform skin4 = transform.Find("ViewBG/BG/Layout/Coach");
        Transform skin5 = transform.Find("ViewBG/BG/Layout/Instead");
        Transform skin6 = transform.Find("ViewBG/BG/Layout/Kacc");

        // Insertion order defines the skin numbers: index 0 (Capable) is skin 2 and index 5 (Kacc)
        // is skin 7, so reordering these lines changes which item means which skin.
        _skinItems.Add(skin1); _skinItems.Add(skin2); _skinItems.Add(skin3);
        _skinItems.Add(skin4); _skinItems.Add(skin5); _skinItems.Add(skin6);

        _userdata = AppDataMgr.Instance.UserData;
        // In the "audit" version state the scan button is hidden.
        if (_userdata.versionState == "audit")
        {
            scanBtn.gameObject.SetActive(false);
        }
        InitSkinItems();
    }


    private void InitSkinItems()
    {

        int curr = GlobalData.Instance.GetCurrentSkinToInt();
        // Fetched again if still unset, since the lookups below dereference it.
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.UserData;
        }
        ArrayList actives = _userdata.activeSkins;

        for (int i = 0; i < _skinItems.Count; i++)
        {
            Transform skin = _skinItems[i];
            Button btn = skin.GetComponent<Button>();
            Transform skinBG = skin.Find("SkinBG");
            Transform skinCorner = skin.Find("SkinBG/Side");
            // activeSkins holds numbers as doubles, and a boxed int never equals a boxed double,
            // so the skin number is converted first; e.g. index 1 checks for 3.0.
            if (actives.Contains(Convert.ToDouble(i + 2)))
            {
                skinBG.gameObject.SetActive(true);
                // For owned skins other than the current one the corner marker is hidden; for the
                // current skin its state is left as it is.
                if (curr != (i + 2))
                {
                    skinCorner.gameObject.SetActive(false);
                }

                // Listeners are cleared first because InitSkinItems runs again after each new skin
                // is scanned, and handlers would otherwise pile up on the same button.
                btn.onClick.RemoveAllListeners();

                if (_unOpenSkins.Contains(i + 2))
                {
                    btn.onClick.AddListener(() => { ViewMgr.Instance.Tip("该系列暂未开放哦O(∩_∩)O", false); });
                }
                else
                {
                    btn.onClick.AddListener(() =>
                    {
                        // The skin number comes from the clicked object, not the loop variable:
                        // its index in _skinItems plus 2. If the selected object is not one of the
                        // items, IndexOf gives -1, skinNum is 1 and the error tip is shown.
                        int skinNum = _skinItems.IndexOf(EventSystem.current.currentSelectedGameObject.transform) + 2;
                        if (skinNum >= 2)
                        {
                            if (GlobalData.Instance.GetCurrentSkinToInt() == skinNum)
                            {
                                ViewMgr.Instance.Tip("已是当前皮肤哦O(∩_∩)O", false);
                                return;
                            }
                            // Set before the asynchronous asset check so the back button is
                            // ignored until that check ends.
                            bBack = true;
                            // The first callback closes this view, unloads all views, stores the
                            // new skin and reopens HomeView; the last callback clears bBack so
                            // going back works again.
                            AppFrameStart.Instance.CheckUIAssetsUpdate(() =>
                            {
                                ViewMgr.Instance.CloseView("SkinView");
                                ViewMgr.Instance.UnloadAllViews();
                                GlobalData.Instance.SetCurrentSkin(skinNum);
                                ViewMgr.Instance.ShowView("HomeView");
                            }, skinNum, true, () => { bBack = false; });
                        }
                        else
                        {
                            ViewMgr.Instance.Tip("主题编号错误！", false);
                        }

                    });
                }
            }
            else
            {
                skinBG.gameObject.SetActive(false);
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    // Pressing "OK" on this tip runs the same scan flow as the scan button.
                    ViewMgr.Instance.TipAndCall("还没这个皮肤，点击“确定”扫描条形码去获取这个系列的皮肤吧！", () => { OnScanBtn(); }, true, null, false);
                });
            }
        }
    }

    private void OnScanBtn()
    {
        // When there is no network the scan is simply not started.
        if (NetworksStateMgr.Instance.CurrentNetState(true, false, null) == (int)NetworkReachability.NotReachable)
        {
            return;
        }

        // Falls back to GetDataObj when _userdata has not been set yet.
        if (_userdata == null)
        {
            _userdata = AppDataMgr.Instance.GetDataObj<UserDataConfig>() as UserDataConfig;
        }

        // The callback is registered before OpenScan starts the scanner, and receives the scanned
        // code.
        EasyCodeScannerMgr.Instance.InitEasyCodeScanner((skinCode) =>
        {
            NetPacket np = new NetPacket(PacketType.SerialnoMsg);
            SerialnoMsg msg = new SerialnoMsg();
            msg.Token = _userdata.token;
            msg.SerialNo = skinCode;
            np.Proto = msg;
            SendMgr.Instance.Send(np, typeof(SerialnoMsg), new SerialnoMsgHandler(), (data) =>
            {
                SerialnoMsg retMsg = data as SerialnoMsg;

                // Both messages name the skin from ModelId and the points from Mark; WeChat users
                // are told to follow the account, others to log in with WeChat.
                if (_userdata.loginType == "wechat")
                {
                    ViewMgr.Instance.TipAndCall(string.Format("恭喜！你有{0}皮肤啦！还获得了{1}个积分！关注{0}公众号就可以兑换奖品哦O(∩_∩)O",
                        GlobalData.Instance.SkinNum2Name(Convert.ToInt32(retMsg.ModelId)), retMsg.Mark), null, false, null, false);
                }
                else
                {
                    ViewMgr.Instance.TipAndCall(string.Format("恭喜！你有{0}皮肤啦！还获得了{1}个积分！使用微信登陆就可以兑换奖品哦O(∩_∩)O",
                        GlobalData.Instance.SkinNum2Name(Convert.ToInt32(retMsg.ModelId)), retMsg.Mark), null, false, null, false);
                }

                ArrayList actives = _userdata.activeSkins;
                // ModelId is converted to double to match activeSkins; the list is updated and
                // redrawn only for a new skin, e.g. ModelId "4" adds 4.0 and unlocks the third
                // item.
                double num = Convert.ToDouble(retMsg.ModelId);
                if (!actives.Contains(num))
                {
                    actives.Add(num);
                    InitSkinItems();
                }
                // The user data is refreshed whether or not the skin was new.
                AppDataMgr.Instance.RefreshUserData(null);
            });
        });

        EasyCodeScannerMgr.Instance.OpenScan();
    }

    private void OnBackBtn()
    {
        // Ignored while a skin switch is in progress.
        if (bBack)
        {
            return;
        }
        // HomeView is shown before this view is closed.
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("SkinView");
    }
}
