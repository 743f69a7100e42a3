/*
 * Runs the full-screen viewer of a photo album. It pages through PhotoAlbum's list of image paths,
 * decoding each file into one reusable screen-sized texture on this object's RawImage. It can
 * delete the current photo from disk, from the album's list and dictionary, and through an Android
 * plugin. It also slides two toolbars back into place on a tap and away again three seconds later.
 * Sharing runs as a server check, then a native share whose result comes back to ShareCallBack,
 * then a score request. Start wires buttons found by tag and name, and the first Update builds the
 * toolbar tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.IO;
using XMessage;
using Priravel;
public class fanye : MonoBehaviour
{
    private static fanye _instance;
    /// <summary>
    /// Filled lazily from AppDataMgr the first time a share is attempted.
    /// </summary>
    private UserDataConfig _userdata;
    #region 数据
    public static fanye GetInstance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Filled in Start by tag lookups; the objects are then told apart by name.
    /// </summary>
    GameObject[] m_Objs;
    GameObject[] m_Panels;

    GameObject m_Tuichu;
    CanvasGroup m_DeleteHintCanvasGroup;

    RectTransform m_UpTool;
    RectTransform m_DownTool;

    RawImage m_BigPicture;
    /// <summary>
    /// Built once in Update and not auto-killed, so each can be replayed forward and backward any
    /// number of times.
    /// </summary>
    Tweener panelTweenerUP;
    Tweener panelTweenerDown;

    Button Up;
    Button Down;
    Button ShowTool;
    Button delete;
    Button quxiao;
    Button shanchu;
    Button CloseBigPicture;
    Button SharePicture;

    /// <summary>
    /// Index into PhotoAlbum.GetPathList of the picture on screen; -1 after the last picture is
    /// deleted. Other code sets it through GetCurrentIndex.
    /// </summary>
    private int n_CurrentIndex = -1;
    private string c_CurrentID;

    /// <summary>
    /// Seconds left before the toolbars move away again; reset to 3 on every open.
    /// </summary>
    private float f_ToolsTime = 3f;

    private bool b_Init = true;
    private bool b_Tools = false;
    private bool b_Tishi = false;
    private bool b_TiShiNetWork = false;
    private bool b_TiShiShareSuccess;
    private bool b_TishiShareResult;

    /// <summary>
    /// One texture is reused for every picture; LoadImage replaces its pixels and resizes it to the
    /// decoded image.
    /// </summary>
    Texture2D showpicture;
    #endregion
    private fanye() { }
    public string  GetCurrentID
    {
        get { return c_CurrentID; }
        set { c_CurrentID = value; }
    }
    public int GetCurrentIndex
    {
        get { return n_CurrentIndex; }
        set { n_CurrentIndex = value; }
    }
    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        //截图屏幕大小
        showpicture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        m_Objs = GameObject.FindGameObjectsWithTag("VELRETRAButton");
        m_Panels = GameObject.FindGameObjectsWithTag("VELRETRAGameObject");

        // This object's own Button reopens the toolbars, and its RawImage shows the picture.
        ShowTool = this.GetComponent<Button>();
        ShowTool.onClick.AddListener(OpenTool_OnClick);

        m_BigPicture = this.GetComponent<RawImage>();

        if (m_Objs != null)
        {
            foreach (GameObject obj in m_Objs)
            {
                if (obj.name == "Up")
                {
                    Up = obj.GetComponent<Button>();
                    Up.onClick.AddListener(Up_Onclick);
                }

                else if (obj.name == "Down")
                {
                    Down = obj.GetComponent<Button>();
                    Down.onClick.AddListener(Down_OnClick);
                }

                else if (obj.name == "delete")
                {
                    delete = obj.GetComponent<Button>();
                    delete.onClick.AddListener(DeleteHint);
                }

                else if (obj.name == "quxiao")
                {
                    quxiao = obj.GetComponent<Button>();
                    quxiao.onClick.AddListener(quxiaoDeleteHint);

                }
                else if (obj.name == "shanchu")
                {
                    // Listeners run in the order they were added, so DeletePicture runs before
                    // quxiaoDeleteHint.
                    shanchu = obj.GetComponent<Button>();
                    shanchu.onClick.AddListener(DeletePicture);
                    shanchu.onClick.AddListener(quxiaoDeleteHint);
                }
                else if (obj.name == "CloseBigPicture")
                {
                    CloseBigPicture = obj.GetComponent<Button>();
                    // The album's instance is read here during Start, so PhotoAlbum must already
                    // have set it by then.
                    CloseBigPicture.onClick.AddListener(PhotoAlbum.GetInstance.CloseBigPicture);
                }

                else if (obj.name == "share")
                {
                    SharePicture = obj.GetComponent<Button>();
                    SharePicture.onClick.AddListener(SharePicture_OnClick);
                }

            }
        }

        if (m_Panels != null)
        {
            foreach (GameObject obj in m_Panels)
            {
                if (obj.name == "UpTool")
                {
                    m_UpTool = obj.GetComponent<RectTransform>();

                }
                else if (obj.name == "DownTool")
                {
                    m_DownTool = obj.GetComponent<RectTransform>();
                }
                else if (obj.name =="tuichu")
                {
                    m_Tuichu = obj;
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The tweens start from the toolbar positions on the first frame. UpTool moves 170 units
        // higher and DownTool 160 units lower, over 0.3 s with linear easing, and both stay paused
        // at their start.
        if (b_Init)
        {
            if (m_UpTool != null)
            {
                panelTweenerUP = m_UpTool.DOLocalMoveY(m_UpTool.localPosition.y + 170f, 0.3f);
                panelTweenerUP.SetAutoKill(false).SetEase(Ease.Linear).Pause().SetLoops(1);
            }

            if (m_DownTool != null)
            {
                panelTweenerDown = m_DownTool.DOLocalMoveY(m_DownTool.localPosition.y - 160f, 0.3f);
                panelTweenerDown.SetAutoKill(false).SetEase(Ease.Linear).Pause().SetLoops(1);
            }

            b_Init = false;


        }

        // Countdown after OpenTool_OnClick: at 60 fps about 180 frames pass before
        // CloseTool_OnClick runs and the timer is re-armed.
        if (b_Tools)
        {
            f_ToolsTime -= Time.deltaTime;
            if (f_ToolsTime <= 0)
            {
                CloseTool_OnClick();
                f_ToolsTime = 3f;
                b_Tools = false;
            }

        }

    }

    public void Up_Onclick()
    {
        // Wraps backward: with 5 paths, index 0 becomes -1 and then 4.
        n_CurrentIndex -= 1;


        if (n_CurrentIndex == -1)
        {
            n_CurrentIndex = PhotoAlbum.GetInstance.GetPathList.Count - 1;

        }


        // Reads the file synchronously, then decodes it into the shared texture.
        showpicture.LoadImage(File.ReadAllBytes(PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex]));
        m_BigPicture.texture = showpicture;

    }
    //向下
    public void Down_OnClick()
    {
        // Wraps forward: with 5 paths, index 4 becomes 5, equal to Count, and then 0.
        n_CurrentIndex += 1;


        if (n_CurrentIndex == PhotoAlbum.GetInstance.GetPathList.Count)
        {
            n_CurrentIndex = 0;

        }



        showpicture.LoadImage(File.ReadAllBytes(PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex]));
        m_BigPicture.texture = showpicture;

    }

    public void DeleteHint()
    {
        // Opens a confirmation tip with DeletePicture on confirm and quxiaoDeleteHint on cancel.
        // Album raycasts are blocked and the tuichu object is hidden meanwhile, so only the tip
        // takes input.
        ViewMgr.Instance.TipAndCall("真的不要这些照片了吗？",DeletePicture,true,quxiaoDeleteHint,false);
        PhotoAlbum.GetInstance.GetbigCanvasGroup.blocksRaycasts = false;
        m_Tuichu.SetActive(false);
    }

    public void quxiaoDeleteHint()
    {
        // Undoes exactly what DeleteHint changed.
        PhotoAlbum.GetInstance.GetbigCanvasGroup.blocksRaycasts = true;
        m_Tuichu.SetActive(true);
    }

    public void DeletePicture()
    {
        string path = PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex];
        // When the path has no thumbnail entry, nothing is deleted and only the input state below
        // is restored.
        if (PhotoAlbum.GetInstance.GetPath_OBJ_DIC.ContainsKey(path))
        {
            GameObject obj;
            PhotoAlbum.GetInstance.GetPath_OBJ_DIC.TryGetValue(path, out obj);
            File.Delete(path);

            GameObject.Destroy(obj);

            // Hands the same path to the Android class's static "rm" method after the file itself
            // is gone.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ane.ImageToGallery"))
            {
                jc.CallStatic("rm", path);
            }


            PhotoAlbum.GetInstance.GetPath_OBJ_DIC.Remove(path);
            // Each branch shows the next picture before RemoveAt, so index arithmetic is done
            // before the list shifts.
            if (n_CurrentIndex == PhotoAlbum.GetInstance.GetPathList.Count - 1)
            {
                // Sole picture (Count 1, index 0): the list is cleared, the texture dropped, the
                // index reset to -1 and the viewer closed.
                if (n_CurrentIndex == 0)
                {
                    PhotoAlbum.GetInstance.GetPathList.Clear();
                    m_BigPicture.texture = null;
                    n_CurrentIndex = -1;
                    PhotoAlbum.GetInstance.CloseBigPicture();

                }
                else
                {
                    // Last of several, e.g. Count 3 and index 2: path 1 is shown, then entry 2 is
                    // removed.
                    n_CurrentIndex = n_CurrentIndex - 1;
                    showpicture.LoadImage(File.ReadAllBytes(PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex]));
                    m_BigPicture.texture = showpicture;
                    PhotoAlbum.GetInstance.GetPathList.RemoveAt(n_CurrentIndex + 1);
                }

            }
            else
            {
                // Otherwise, e.g. Count 3 and index 1: path 2 is shown and entry 1 removed. The
                // shown picture moves down to index 1, so the index needs no change.
                showpicture.LoadImage(File.ReadAllBytes(PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex + 1]));
                m_BigPicture.texture = showpicture;
                PhotoAlbum.GetInstance.GetPathList.RemoveAt(n_CurrentIndex);
            }

        }
        // Runs in every case, including a path absent from the dictionary.
        m_Tuichu.SetActive(true);
        PhotoAlbum.GetInstance.GetbigCanvasGroup.blocksRaycasts = true;

    }
    public void CloseTool_OnClick()
    {
        // DOPlayForward on a target plays every tween with that target, here the paused ones from
        // Update. It moves the toolbars away from their starting positions.
        m_UpTool.DOPlayForward();
        m_DownTool.DOPlayForward();
    }
    public void OpenTool_OnClick()
    {
        // Playing backward returns the toolbars to their starting positions. Repeated taps restart
        // the 3-second countdown.
        m_UpTool.DOPlayBackwards();
        m_DownTool.DOPlayBackwards();
        f_ToolsTime = 3f;
        b_Tools = true;
    }

    public void SharePicture_OnClick()
    {
        
        int stateNet = NetworksStateMgr.Instance.CurrentNetState(false, false, null);
        if (stateNet == NetState.NONET)
        {
            ViewMgr.Instance.TipAndCall("网络不稳定，快快检查一下你的网络哦(>_<)~", null);
        }
        else
        {
            if (_userdata == null)
            {
                _userdata = AppDataMgr.Instance.UserData;
            }

            // Asks the server whether a share is still allowed today, using the token, options
            // type 3 and the current skin ID.
            NetPacket packet = new NetPacket(PacketType.IsShareMsg);
            IsShareMsg wsm = new IsShareMsg();
            wsm.Token = _userdata.token;
            wsm.OptionsType = 3;
            wsm.ModelID = GlobalData.Instance.GetCurrentSkinToInt();
            packet.Proto = wsm;
            SendMgr.Instance.Send(packet, typeof(IsShareMsg), new IsShareMsgHandler(), (data) =>
            {
                IsShareMsg msg = data as IsShareMsg;
                if (msg.Status == 1)
                {
                    // n_CurrentIndex is read when the reply arrives, not when the button was
                    // pressed. Passing this object's name and "ShareCallBack" names the public
                    // method below as the receiver.
                    Ane.photoWxShare(PhotoAlbum.GetInstance.GetPathList[n_CurrentIndex], "1",this.gameObject.name, "ShareCallBack");
                }
                else
                {
                    ViewMgr.Instance.Tip("今日图片分享次数已达到上限", false);
                }
            });
        }

    }

    public void ShareCallBack(object data)
    {
        string dataStr = System.Convert.ToString(data);
        // The native result is a JSON object; a "type" of 1 counts as success.
        var dataHash = MiniJSON.jsonDecode(dataStr) as Hashtable;
        // A missing "type" converts to 0 and takes the failure path.
        int type = System.Convert.ToInt32(dataHash["type"]);
        if (type == 1) // 成功的
        {
            ShareScore();
        }
        else
        {
            // A missing "error" converts to an empty string, so the default message is shown.
            string error = System.Convert.ToString(dataHash["error"]);
            if (string.IsNullOrEmpty(error))
            {
                error = "分享失败，再试一试吧~";
            }
            ViewMgr.Instance.Tip(error, false);
        }

    }
    public void ShareScore()
    {
        int stateNet = NetworksStateMgr.Instance.CurrentNetState(false, false, null);
        if (stateNet == NetState.NONET)
        {
            // Passes ShareScore itself as the confirm action, so the user can retry the score
            // request.
            ViewMgr.Instance.TipAndCall("没有网络获取积分，是否再次获取", ShareScore, true);
        }
        else
        {
            NetPacket packet = new NetPacket(PacketType.ShareMsg);
            ShareMsg ws = new ShareMsg();
            ws.Token = AppDataMgr.Instance.UserData.token;
            ws.ModelID = GlobalData.Instance.GetCurrentSkinToInt();
            ws.OptionsType = 3;
            packet.Proto = ws;

            SendMgr.Instance.Send(packet, typeof(ShareMsg), new ShareMsgHandler(), (obj) =>
            {
                XMessage.ShareMsg msg = obj as XMessage.ShareMsg;
                int data = msg.Options;
                int optionType = msg.OptionsType;
                // Only replies whose OptionsType is 3 are handled; any other reply is ignored.
                if (optionType == 3)
                {
                    // A positive Options value is the points earned. User data is refreshed and a
                    // message shown only for the "wechat" and "visitors" login types.
                    if (data > 0)
                    {
                        UserDataConfig userdata = AppDataMgr.Instance.UserData;
                        if (userdata.loginType == "wechat")
                        {
                            AppDataMgr.Instance.RefreshUserData(null);
                            ViewMgr.Instance.TipAndCall("分享成功啦！获得了" + data + "积分~ 一天可以分享2次哦。去关注" + GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt()) + " 微信公众号兑换礼品吧！");
                        }
                        else if (userdata.loginType == "visitors")
                        {
                            AppDataMgr.Instance.RefreshUserData(null);
                            ViewMgr.Instance.TipAndCall("分享成功啦！获得了" + data + "积分~ 一天可以分享2次哦。去关注" + GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt()) + " 微信公众号兑换礼品吧！");
                        }
                    }
                    else if (data == 0)
                    {
                        AppDataMgr.Instance.RefreshUserData(null);
                        ViewMgr.Instance.TipAndCall("一天可以分享2 次哦。去关注 " + GlobalData.Instance.SkinNum2Name(GlobalData.Instance.GetCurrentSkinToInt()) + "微信公众号兑换礼品吧！");
                    }
                    else
                    {
                        // A negative Options value offers the same retry as the no-network case.
                        ViewMgr.Instance.TipAndCall("没有网络无法获取积分，是否再次获取", ShareScore, true);
                    }
                }
            });
        }
    }

    void OnGUI()
    {
    }



    public void UpdateEX()
    {

    }


}
