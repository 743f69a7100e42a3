/*
 * Lets the user change nickname and head picture and sends the change to the server. Start looks
 * up the UI children and wires the buttons, then Init fills the nickname placeholder and builds
 * one toggle per head sprite of the current skin, pre-selecting the stored head. Toggle clicks
 * keep _curHeadIndex as a 1-based position in _headsList. OnSureBtn sends only the fields the user
 * set, and on reply it reloads user data, updates the home and user views if they are open, and
 * closes this view.
 */
using System.Collections.Generic;
using Galsaro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ModifyUserDataViewContr : MonoBehaviour
{
    private InputField nameInput;
    private GameObject headParent;
    private GameObject headTemp;
    private Button closeBtn;
    private Button sureBtn;

    private UserDataConfig _userdata;
    private GameObject _curHead = null;
    private List<GameObject> _headsList = new List<GameObject>();
    /// <summary>
    /// 1-based position of the chosen head in _headsList; 0 or less means no head is sent.
    /// </summary>
    private int _curHeadIndex = -1;

    void Start()
    {
        closeBtn = transform.Find("BG/Title/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);
        nameInput = transform.Find("BG/NickName/InputField").GetComponent<InputField>();
        headParent = transform.Find("BG/Scroll View/Viewport/Content").gameObject;
        headTemp = transform.Find("BG/Head").gameObject;
        sureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        sureBtn.onClick.AddListener(OnSureBtn);

        // Init runs after the lookups above because it reads nameInput and fills headParent.
        Init();
    }

    private void Init()
    {
        _userdata = AppDataMgr.Instance.UserData;
        Text nameText = nameInput.transform.Find("Placeholder").GetComponent<Text>(); 
        // The current nickname goes into the placeholder, not the text, so an untouched field
        // stays empty and the name is not resent.
        if (nameText && !string.IsNullOrEmpty(_userdata.nickName))
        {
            nameText.text = _userdata.nickName;
        }

        List<Sprite> sprList = UserHeadPhoto.Instance.GetHeadSprites(GlobalData.Instance.GetCurrentSkinName());
        // Set before the loop so AddHeadToView can pre-select the matching item as each one is
        // built.
        _curHeadIndex = GlobalData.Instance.GetHeadIndex();

        foreach (var sprite in sprList)
        {
            AddHeadToView(sprite);
        }
    }

    private void AddHeadToView(Sprite headSpr)
    {
        GameObject item = Galsaro.UnityTools.AddChild(headParent, headTemp);
        RawImage img = item.GetComponentInChildren<RawImage>();
        img.texture = headSpr.texture;
        Toggle tog = item.GetComponent<Toggle>();
        // The listener ignores val and runs on both on and off; it reads the selected object at
        // click time, when _headsList already holds every item.
        tog.onValueChanged.AddListener(val =>
        {
            _curHead = EventSystem.current.currentSelectedGameObject;
            // IndexOf is 0-based, so the third head gives 2 + 1 = 3; an object not in the list
            // gives -1 + 1 = 0, which OnSureBtn treats as no head.
            _curHeadIndex = _headsList.IndexOf(_curHead) + 1;
        });
        item.SetActive(true);
        _headsList.Add(item);

        // Right after Add, Count equals this item's 1-based position: with a stored index of 3,
        // the third item added is switched on.
        if (_headsList.Count == _curHeadIndex)
        {
            tog.isOn = true;
        }
    }

    private void OnSureBtn()
    {
        // With no network nothing is sent and the view stays open.
        if (NetworksStateMgr.Instance.CurrentNetState(true, false, null) != NetState.NONET)
        {
            Priravel.NetPacket packet = new Priravel.NetPacket(Priravel.PacketType.ChangeUserInfoMsg);
            XMessage.UserInfoMsg proto = new XMessage.UserInfoMsg();
            proto.Token = _userdata.token;
            if (!string.IsNullOrEmpty(nameInput.text))
            {
                proto.NickName = nameInput.text;
            }
            // Head and current skin are sent together, and only when a head has been chosen.
            if (_curHeadIndex > 0)
            {
                proto.NowModelID = GlobalData.Instance.GetCurrentSkinToInt();
                proto.HeadImg = _curHeadIndex.ToString();
            }
            packet.Proto = proto;
            SendMgr.Instance.Send(packet, proto.GetType(), new Priravel.ChangeUserInfoMsgHandler(), (data) =>
            {
                XMessage.UserInfoMsg proto1 = data as XMessage.UserInfoMsg;
                // The views are refreshed only after user data is reloaded, so they read the new
                // values.
                AppDataMgr.Instance.RefreshUserData(delegate ()
                {
                    Transform trans = ViewMgr.Instance.GetViewTransByName("HomeView");
                    if (trans)
                    {
                        HomeViewContr view = trans.gameObject.GetComponent<HomeViewContr>();
                        view.ResUserInfo();
                    }

                    trans = ViewMgr.Instance.GetViewTransByName("UserView");
                    if (trans)
                    {
                        UserViewContr view = trans.gameObject.GetComponent<UserViewContr>();
                        view.ResUserInfo();
                    }

                    ViewMgr.Instance.Tip("修改成功啦O(∩_∩)O", false);
                    OnCloseBtn();
               });
            });
        }
    }

    private void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("ModifyUserDataView");
    }
}
