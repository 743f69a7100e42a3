/*
 * Runs a story player view: a tabbed list of stories (all from the server, downloaded, liked) and
 * a full-screen player that shows each page's image while that page's audio plays. Each story is a
 * Hashtable holding Title, ThumbImg and a PageList of Hashtables with ImgUrl and AudioUrl, and
 * _articleInfoMsgFileds points at whichever tab's list is shown, with list rows matched to it by
 * index. Buttons mostly set flags and indices (_bAudioPlaying, _bAllow, _pageListIndex), and
 * Update turns them into playback by calling PlayStory once the background audio channel falls
 * silent. Every image or clip goes through UseResource, which tries an in-memory cache, then a
 * local file, then the network, while Update prefetches later pages during playback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using XMessage;
using Galsaro;
using UnityEngine.SceneManagement;
using Google.Protobuf.Collections;
using Priravel;
using System.IO;
using System;

public class StoryViewContr : MonoBehaviour
{

    public Sprite m_playIcon;
    public Sprite m_pauseIcon;
    /// <summary>
    /// Its nextAction is set to AllNextPage on the All tab and cleared on the other two tabs, so
    /// further server pages are requested only while the server list is shown.
    /// </summary>
    public ScrollRectControl m_ScrollRectControl;

    RawImage rawImage;
    Transform loadSliderBG;
    Text tipText;
    Button coverBtn;

    GameObject defHideObjs;
    GameObject otherObjs;
    Text titleText;
    Toggle soundToggle;
    Button lastStoryBtn;
    Button lastPageBtn;
    Button playBtn;
    Image playIcon;
    /// <summary>
    /// Playback wanted by the user, not audio actually sounding: it stays true between pages and
    /// while a page loads, and Update only advances pages while it is true.
    /// </summary>
    bool _bAudioPlaying = false;
    Button nextPageBtn;
    Button nextStoryBtn;
    Toggle autoPlayToggle;
    Text autoText;
    Button backBtn;
    Button closeListBtn;
    Button openListBtn;

    Animator listAnimr;
    GameObject storysParent;
    GameObject scrollItem;

    Transform tabsTrans;
    Toggle allToggle;
    GameObject allSelText;
    Toggle downloadedToggle;
    GameObject localSelText;
    Toggle likesToggle;
    GameObject likeSelText;
    GameObject tipNoStorys;

    /// <summary>
    /// Grows as server pages arrive: each response appends its stories, so page 2's stories follow
    /// page 1's.
    /// </summary>
    ArrayList _allArticles;
    ArrayList _localAriticles;
    ArrayList _likeAriticles;
    /// <summary>
    /// Holds the same list object as one of the three tab lists, so reference comparisons elsewhere
    /// tell which tab is shown; row i of the scroll list displays entry i.
    /// </summary>
    ArrayList _articleInfoMsgFileds;
    AudioClip _articleAudio;
    Texture2D _articleTexture;
    /// <summary>
    /// Null until a story is clicked; the play, page and story buttons return early while it is
    /// null.
    /// </summary>
    Hashtable _currentPlayInfo;
    /// <summary>
    /// Set by Update when a page is started, so the page and story buttons ignore clicks until the
    /// first page of a story has begun.
    /// </summary>
    Hashtable _currentPage;
    int _currentPlayIndex;
    /// <summary>
    /// Index of the next page to start, not the one playing: PlayStory increments it once the
    /// page's audio begins, so with page 2 playing it holds 3.
    /// </summary>
    int _pageListIndex;
    /// <summary>
    /// Built from the current skin as skin * 10 + 2, so skin 3 gives "32"; it scopes the server
    /// request and the local and liked lists.
    /// </summary>
    string _boardID;

    AppSettingsConfig _appSet;
    /// <summary>
    /// Finished downloads keyed by URL, reused by UseResource without loading again and trimmed by
    /// LoadResource.
    /// </summary>
    Dictionary<string, WWW> _resourceDic = new Dictionary<string, WWW>();
    /// <summary>
    /// Seconds left before the player controls hide; buttons reset it to 3 and Update counts it
    /// down.
    /// </summary>
    float _hideFullScreenObjTime;
    /// <summary>
    /// Next page the background prefetch in Update will fetch; it only moves forward and is reset
    /// to 0 when a story changes.
    /// </summary>
    int _downloadIndex;
    /// <summary>
    /// PageCount from the latest list response; AllNextPage stops requesting once allCurPage
    /// reaches it.
    /// </summary>
    int allMaxPage;
    bool bShowItemDeleteBtn;
    bool bShowItemLikeBtn;
    int _onNum;

    void Start()
    {
        // Read before the sound toggle is set up, because the toggle's starting state comes from
        // musicVolume.
        _appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;

        // The background audio channel is where story pages play, so whatever was playing on it
        // before this view is stopped.
        AudioMgr.Instance.StopBG();

        rawImage = transform.Find("BG/RawImage").GetComponent<RawImage>();
        loadSliderBG = transform.Find("BG/LoadSliderBG");
        tipText = loadSliderBG.Find("TipText").GetComponent<Text>();
        loadSliderBG.gameObject.SetActive(false);

        coverBtn = transform.Find("BG/CoverBtn").GetComponent<Button>();
        coverBtn.onClick.AddListener(OnCoverBtn);

        defHideObjs = transform.Find("FullScreenBG/DefHideObjs").gameObject;
        otherObjs = transform.Find("FullScreenBG/OtherObjs").gameObject;
        titleText = transform.Find("FullScreenBG/DefHideObjs/Title").GetComponent<Text>();
        titleText.gameObject.SetActive(false);
        soundToggle = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/SoundToggle").GetComponent<Toggle>();
        // isOn means muted, so a volume of 0 shows the toggle on; it is set before the listener is
        // added, so nothing is saved here.
        soundToggle.isOn = _appSet.musicVolume > 0 ? false : true;
        soundToggle.onValueChanged.AddListener(OnSoundToggle);
        lastStoryBtn = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/LastStoryBtn").GetComponent<Button>();
        lastStoryBtn.onClick.AddListener(OnLastStoryBtn);
        lastPageBtn = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/LastPageBtn").GetComponent<Button>();
        lastPageBtn.onClick.AddListener(OnLastPageBtn);
        playBtn = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/PlayBtn").GetComponent<Button>();
        playBtn.onClick.AddListener(OnPlayBtn);
        playIcon = playBtn.transform.Find("Icon").GetComponent<Image>();
        nextPageBtn = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/NextPageBtn").GetComponent<Button>();
        nextPageBtn.onClick.AddListener(OnNextPageBtn);
        nextStoryBtn = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/NextStoryBtn").GetComponent<Button>();
        nextStoryBtn.onClick.AddListener(OnNextStoryBtn);
        autoPlayToggle = transform.Find("FullScreenBG/DefHideObjs/Background/BtnLayout/AutoPlayToggle").GetComponent<Toggle>();
        autoPlayToggle.onValueChanged.AddListener(OnAutoPlayToggle);
        autoText = autoPlayToggle.transform.Find("Background/Text").GetComponent<Text>();

        backBtn = transform.Find("FullScreenBG/OtherObjs/BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);

        closeListBtn = transform.Find("FullScreenBG/RhymesList/ListBG/ListBtn").GetComponent<Button>();
        closeListBtn.onClick.AddListener(OnCloseListBtn);
        openListBtn = transform.Find("FullScreenBG/OtherObjs/OpenListBtn").GetComponent<Button>();
        openListBtn.onClick.AddListener(OnOpenListBtn);

        listAnimr = transform.Find("FullScreenBG/RhymesList/ListBG").GetComponent<Animator>();
        storysParent = transform.Find("FullScreenBG/RhymesList/ListBG/Scroll View/Viewport/Content").gameObject;
        scrollItem = transform.Find("FullScreenBG/RhymesList/ListBG/Scroll View/Viewport/Item").gameObject;
        // The item is only a template copied by SetScrollList, so it stays hidden itself.
        if (scrollItem)
        {
            scrollItem.SetActive(false);
        }

        tabsTrans = transform.Find("FullScreenBG/RhymesList/ListBG/Tabs");
        allToggle = tabsTrans.Find("AllToggle").GetComponent<Toggle>();
        allToggle.onValueChanged.AddListener(OnAllToggle);
        allSelText = allToggle.transform.Find("Text").gameObject;
        allSelText.SetActive(false);
        downloadedToggle = tabsTrans.Find("DownloadedToggle").GetComponent<Toggle>();
        downloadedToggle.onValueChanged.AddListener(OnDownloadedToggle);
        localSelText = downloadedToggle.transform.Find("Text").gameObject;
        likesToggle = tabsTrans.Find("LikesToggle").GetComponent<Toggle>();
        likesToggle.onValueChanged.AddListener(OnLikeToggle);
        likeSelText = likesToggle.transform.Find("Text").gameObject;
        likeSelText.SetActive(false);
        tipNoStorys = transform.Find("FullScreenBG/RhymesList/ListBG/Scroll View/TipNoStorys").gameObject;
        tipNoStorys.SetActive(false);

        _boardID = (GlobalData.Instance.GetCurrentSkinToInt() * 10 + 2) + string.Empty;

        // The downloaded tab is filled first; setting allToggle.isOn afterwards raises OnAllToggle
        // when it changes the toggle's value, and the All tab then replaces what the scroll list
        // shows.
        OnDownloadedToggle(true);
        defHideObjs.SetActive(false);
        allToggle.isOn = true;
    }

    void Update()
    {
        if (_currentPlayInfo != null)
        {
            ArrayList pageList = _currentPlayInfo["PageList"] as ArrayList;
            // Starts a page only when playback is wanted, the gate is open and the channel is
            // silent, that is when the previous clip ended or a button stopped it.
            if (_bAllow && _bAudioPlaying && !AudioMgr.Instance.IsPlayingBG())
            {
                SetPlayBtnState();
                // Past the last page the story is finished: _bAudioPlaying drops, and the play
                // button shows the play icon again.
                if (pageList.Count > 0 && _pageListIndex < pageList.Count)
                {
                    // Closing the gate first keeps later frames from starting the same page again
                    // while its image and clip are still loading.
                    _bAllow = false;
                    _currentPage = pageList[_pageListIndex] as Hashtable;
                    PlayStory();
                }
                else
                {
                    _bAudioPlaying = false;
                    SetPlayBtnState();
                }
            }

            // Prefetching runs only after a network load has succeeded and while a page is
            // sounding, so it never competes with the page being started.
            if (_bNet && AudioMgr.Instance.IsPlayingBG())
            {
                // onceWWW is the latest request started, so waiting for it allows one prefetch
                // download at a time.
                if (onceWWW == null || onceWWW.isDone)
                {
                    // No prefetch while the list is open; each page's image is fetched and then
                    // its audio, and only then does _downloadIndex move on.
                    if (!_bListBtnOn && _downloadIndex < pageList.Count)
                    {
                        Hashtable page = pageList[_downloadIndex] as Hashtable;
                        UseResource<Texture2D>(page["ImgUrl"] as string, (WWW www) =>
                        {
                            UseResource<AudioClip>(page["AudioUrl"] as string, (WWW www2) =>
                            {
                                _downloadIndex++;
                            }, false);
                        }, false);
                    }
                }
            }
        }

        // The controls hide once the timer has run below zero while a page sounds with the list
        // closed; in every other state the timer keeps counting down.
        if (!_bListBtnOn && AudioMgr.Instance.IsPlayingBG() && _hideFullScreenObjTime < 0)
        {
            SetFullScreenObjActive(false);
        }
        else
        {
            _hideFullScreenObjTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Gate that lets Update start the next page; PlayStory closes it while loading and reopens it
    /// afterwards only when auto-play is off.
    /// </summary>
    bool _bAllow = true;
    #region AutoPlayBtn
    void OnAutoPlayToggle(bool value)
    {
        // With the toggle on the gate stays shut after each page starts, so pages do not advance
        // by themselves; the page, story and play buttons open it again.
        _bAllow = !value;

        if (_bAllow)
        {
            autoText.text = "手动播放";
        }
        else
        {
            autoText.text = "自动播放";
        }
    }
    #endregion

    void PlayStory()
    {
        // A story played from the All tab is recorded in the local list for this board, which the
        // downloaded tab reads.
        if (_articleInfoMsgFileds == _allArticles)
        {
            AppDataMgr.Instance.AddLocalArticles(_currentPlayInfo, _boardID);
        }

        string audioURL = _currentPage["AudioUrl"] as string;
        string imageURL = _currentPage["ImgUrl"] as string;
        // The image loads first and the audio only inside its callback, both with the progress
        // slider; a URL already cached runs its callback at once, inside this call.
        UseResource<Texture2D>(imageURL, (WWW www) =>
        {
            _articleTexture = www.texture;
            rawImage.texture = _articleTexture;
            // Clearing loadWWW makes the next ShowLoadSlider tick hide the slider until the audio
            // load sets it again.
            loadWWW = null;

            UseResource<AudioClip>(audioURL, (WWW www2) =>
            {
                _articleAudio = www2.audioClip;
                AudioMgr.Instance.PlayBG(_articleAudio, false);
                // Paused while the clip loaded: it waits, paused, for the play button.
                if (!_bAudioPlaying)
                {
                    AudioMgr.Instance.PauseBG();
                }
                if (!autoPlayToggle.isOn)
                {
                    // Reopening the gate lets Update start the next page as soon as this clip
                    // ends.
                    _bAllow = true;
                }
                loadSliderBG.gameObject.SetActive(false);
                // Frees textures and clips no longer referenced now that this page's image and
                // clip have replaced the previous page's.
                Resources.UnloadUnusedAssets();
                // Incremented only after the clip has started, so the page buttons treat
                // _pageListIndex as one past the page in view.
                _pageListIndex++;
            }, true);
        }, true);

        // The title appears at once, before either download completes.
        titleText.text = "正在播放：" + _currentPlayInfo["Title"];
        titleText.gameObject.SetActive(true);
    }

    #region 数据获取
    void GetAllStorysList(UnityAction callback = null)
    {
        NetPacket packet = new NetPacket(PacketType.ArticleListMsg);
        ArticleListMsg proto = new ArticleListMsg();
        proto.BoardID = _boardID;
        // allCurPage counts server pages from 1, and each request asks for up to 100 stories.
        proto.Page = allCurPage.ToString();
        proto.PageSize = "100";
        packet.Proto = proto;
        SendMgr.Instance.Send(packet, typeof(ArticleListMsg),
            new ArticleListMsgHandler(), new Callback<object>((dataResult) =>
        {
            ArticleListMsg result = dataResult as ArticleListMsg;
            // A null response is ignored, and so is a late one after the template item is gone
            // with the view.
            if (result == null || !scrollItem)
            {
                return;
            }
            allMaxPage = Convert.ToInt32(result.PageCount);
            RepeatedField<ArticleInfoMsg> infoMsgList = result.ArticleList;
            if (infoMsgList.Count > 0)
            {
                for (int i = 0; i < infoMsgList.Count; i++)
                {
                    ArticleInfoMsg infoMsg = infoMsgList[i];
                    Hashtable hashtable = new Hashtable();
                    hashtable.Add("Title", infoMsg.Title);
                    hashtable.Add("ThumbImg", infoMsg.ThumbImg);
                    ArrayList arrayList = new ArrayList();
                    // The page list is added before it is filled; it is the same object, so the
                    // pages added below still appear in the story.
                    hashtable.Add("PageList", arrayList);
                    RepeatedField<ArticlePageMsg> pageMsgs = infoMsg.PageList;
                    _allArticles.Add(hashtable);
                    for (int j = 0; j < pageMsgs.Count; j++)
                    {
                        ArticlePageMsg pageMsg = pageMsgs[j];
                        Hashtable pageHashtable = new Hashtable();
                        pageHashtable.Add("ImgUrl", pageMsg.ImgUrl);
                        pageHashtable.Add("AudioUrl", pageMsg.AudioUrl);
                        arrayList.Add(pageHashtable);
                    }
                }
                _articleInfoMsgFileds = _allArticles;
                SetScrollList();
                // The callback, the list switch and the redraw happen only when the response held
                // at least one story.
                if (callback != null)
                    callback();
            }
        })
        );
    }

    void GetDownloadedStorysList()
    {
        _localAriticles = AppDataMgr.Instance.GetLocalArticles(_boardID);
    }

    void GetLikesStorysList()
    {
        _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);
    }

    void AllNextPage()
    {
        // While bReDone is false, scroll paging requests are ignored.
        if (!bReDone)
            return;

        if (NetworksStateMgr.Instance.CurrentNetState() != NetState.NONET)
        {
            // With allMaxPage 3 and allCurPage 3 the user only gets the end-of-list tip, and no
            // request is sent.
            if (allCurPage >= allMaxPage)
            {
                ViewMgr.Instance.Tip("已经到底了哦！");
                return;
            }

            allCurPage++;
            GetAllStorysList();
        }
    }
    #endregion

    #region TabsBtn
    void OnAllToggle(bool value)
    {
        if (m_ScrollRectControl != null)
        {
            m_ScrollRectControl.nextAction = AllNextPage;
        }

        allSelText.SetActive(value);

        if (value)
        {
            tipNoStorys.SetActive(false);
            bShowItemDeleteBtn = false;
            bShowItemLikeBtn = true;
            // Only the first visit, or one after an empty result, asks the server; later visits
            // redraw from the stories already held.
            if (_allArticles == null || _allArticles.Count == 0)
            {
                _allArticles = new ArrayList();
                if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)
                {
                    // Offline on first visit the tip shows a no-network message and the list stays
                    // empty.
                    Text tipNoStorysText = tipNoStorys.GetComponentInChildren<Text>(true);
                    tipNoStorysText.text = "没有网络，呜呜~";
                    tipNoStorys.SetActive(true);
                }
                else
                {
                    GetAllStorysList();
                }
            }
            else
            {
                _articleInfoMsgFileds = _allArticles;
                SetScrollList();
            }
        }
    }

    void ReGetAllStory()
    {
        bReDone = false;
        GetAllStorysList(() =>
        {
            allCurPage++;
            GetAllStorysList(() =>
            {
                allCurPage++;
                GetAllStorysList(() =>
                {
                    allCurPage++;
                    GetAllStorysList();
                    bReDone = true;
                });
            });
        });
    }

    void OnDownloadedToggle(bool value)
    {
        if (m_ScrollRectControl != null)
        {
            m_ScrollRectControl.nextAction = null;
        }

        localSelText.SetActive(value);

        if (value)
        {
            tipNoStorys.SetActive(false);
            bShowItemDeleteBtn = true;
            bShowItemLikeBtn = true;
            // The local list is read again only while the held copy is null or empty.
            if (_localAriticles == null || _localAriticles.Count == 0)
            {
                GetDownloadedStorysList();
            }

            if (_localAriticles == null || _localAriticles.Count == 0)
            {
                Text tipNoStorysText = tipNoStorys.GetComponentInChildren<Text>(true);
                tipNoStorysText.text = "还没有下载故事哦";
                tipNoStorys.SetActive(true);
            }
            else
            {
                _articleInfoMsgFileds = _localAriticles;
                SetScrollList();
            }
        }
    }

    void OnLikeToggle(bool value)
    {
        if (m_ScrollRectControl != null)
        {
            m_ScrollRectControl.nextAction = null;
        }

        likeSelText.SetActive(value);
        if (value)
        {
            tipNoStorys.SetActive(false);
            bShowItemDeleteBtn = false;
            // The like flag set here is recomputed for each row by SetScrollList from the stored
            // likes.
            bShowItemLikeBtn = false;
            if (_likeAriticles == null || _likeAriticles.Count == 0)
            {
                GetLikesStorysList();
            }

            if (_likeAriticles == null || _likeAriticles.Count == 0)
            {
                Text tipNoStorysText = tipNoStorys.GetComponentInChildren<Text>(true);
                tipNoStorysText.text = "还没有收藏故事哦";
                tipNoStorys.SetActive(true);
            }
            else
            {
                _articleInfoMsgFileds = _likeAriticles;
                SetScrollList();
            }
        }
    }
    #endregion

    #region ScrollList
    int allCurPage = 1;
    /// <summary>
    /// Paging gate checked by AllNextPage.
    /// </summary>
    bool bReDone = true;
    /// <summary>
    /// True while the story list is open; it starts true, and play and navigation buttons do
    /// nothing while it is true.
    /// </summary>
    bool _bListBtnOn = true;
    /// <summary>
    /// Row transforms in display order, so a clicked row's position in this list is its index in
    /// _articleInfoMsgFileds.
    /// </summary>
    List<Transform> _showListItemTranss = new List<Transform>();
    void SetScrollList()
    {
        _showListItemTranss.Clear();
        for (int i = 0; i < _articleInfoMsgFileds.Count; i++)
        {
            Hashtable infoMsg = _articleInfoMsgFileds[i] as Hashtable;
            // Rows are reused by name, so switching tabs copies the template only when a list is
            // longer than any shown before.
            Transform childTrans = storysParent.transform.Find("ArticleItem_" + i);
            if (!childTrans)
            {
                GameObject childGO = storysParent.AddChild(scrollItem);
                childTrans = childGO.transform;
                childTrans.name = "ArticleItem_" + i;
            }

            // Each row shows the like button unless the story is already liked, and the unlike
            // button otherwise.
            bShowItemLikeBtn = !AppDataMgr.Instance.IsLikeArticle(infoMsg, _boardID);
            SetScrollItem(childTrans, infoMsg);
            _showListItemTranss.Add(childTrans);
        }

        // Rows beyond the current list's length stay in the hierarchy but are hidden, ready for
        // reuse.
        for (int i = _articleInfoMsgFileds.Count; i < storysParent.transform.childCount; i++)
        {
            Transform tempTrans = storysParent.transform.Find("ArticleItem_" + i);
            tempTrans.gameObject.SetActive(false);
        }
    }

    void SetScrollItem(Transform trans, Hashtable data)
    {
        Text title = trans.Find("Title").GetComponent<Text>();
        title.text = data["Title"] as string;
        Button itemBtn = trans.GetComponent<Button>();
        // Listeners are cleared first because rows are reused; without it each redraw would add
        // another handler to the same button.
        itemBtn.onClick.RemoveAllListeners();
        itemBtn.onClick.AddListener(OnItemClick);
        Button deleteBtn = trans.Find("DeleteBtn").GetComponent<Button>();
        deleteBtn.onClick.RemoveAllListeners();
        deleteBtn.onClick.AddListener(OnItemDeleteBtn);
        deleteBtn.gameObject.SetActive(bShowItemDeleteBtn);

        Button likeBtn = trans.Find("LikeBtn").GetComponent<Button>();
        likeBtn.onClick.RemoveAllListeners();
        likeBtn.onClick.AddListener(OnItemLikeBtn);
        likeBtn.gameObject.SetActive(bShowItemLikeBtn);

        Button unlikeBtn = trans.Find("UnlikeBtn").GetComponent<Button>();
        unlikeBtn.onClick.RemoveAllListeners();
        unlikeBtn.onClick.AddListener(OnItemUnlikeBtn);
        unlikeBtn.gameObject.SetActive(!bShowItemLikeBtn);

        trans.gameObject.SetActive(true);
        LoadNetPhotoCompt photoControl = trans.Find("RawImage").GetComponent<LoadNetPhotoCompt>();
        photoControl.SetImgURL(data["ThumbImg"] as string);
    }

    void OnItemDeleteBtn()
    {
        // The clicked button is the selected object, and its parent is the row, whose position
        // gives the story.
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        Transform clickTrans = clickObj.transform.parent;
        int index = _showListItemTranss.IndexOf(clickTrans);
        Hashtable _itemInfo = _articleInfoMsgFileds[index] as Hashtable;
        // The story leaves local storage only after the user confirms; the row is then hidden.
        ViewMgr.Instance.TipAndCall(string.Format("你确定要删除{0}故事吗？<size=44>\n（删除之后，下一次播放需要重新下载）</size>", _itemInfo["Title"]), () =>
        {
            AppDataMgr.Instance.RemoveLocalArticles(_itemInfo, _boardID);
            _showListItemTranss.Remove(clickTrans);
            clickObj.transform.parent.gameObject.SetActive(false);
        });
    }

    void OnItemUnlikeBtn()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        Transform clickTrans = clickObj.transform.parent;
        int index = _showListItemTranss.IndexOf(clickTrans);
        Hashtable _itemInfo = _articleInfoMsgFileds[index] as Hashtable;
        AppDataMgr.Instance.RemoveLikeArticles(_itemInfo, _boardID);

        if (_likeAriticles == null)
        {
            _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);
        }

        // On the liked tab an unliked story disappears from view; on other tabs only the button
        // swaps back to like.
        if (_articleInfoMsgFileds == _likeAriticles)
        {
            clickObj.transform.parent.gameObject.SetActive(false);
            _showListItemTranss.Remove(clickTrans);
        }
        else
        {
            clickObj.SetActive(false);
            GameObject likeBtn = clickObj.transform.parent.Find("LikeBtn").gameObject;
            likeBtn.SetActive(true);
        }
    }

    void OnItemLikeBtn()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        Transform clickTrans = clickObj.transform.parent;
        int index = _showListItemTranss.IndexOf(clickTrans);
        Hashtable _itemInfo = _articleInfoMsgFileds[index] as Hashtable;
        AppDataMgr.Instance.AddLikeArticles(_itemInfo, _boardID);

        // Loads the liked list if it has not been read yet.
        if (_likeAriticles == null)
        {
            _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);
        }

        clickObj.SetActive(false);
        GameObject unlikeBtn = clickObj.transform.parent.Find("UnlikeBtn").gameObject;
        unlikeBtn.SetActive(true);
    }

    void OnItemClick()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        // The item button sits on the row itself, so the selected object is the row and not its
        // parent.
        Transform clickTrans = clickObj.transform;
        int index = _showListItemTranss.IndexOf(clickTrans);
        _currentPlayIndex = index;
        _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
        _pageListIndex = 0;
        _downloadIndex = 0;
        AudioMgr.Instance.StopBG();
        // The list is closed before OnPlayBtn because OnPlayBtn ignores clicks while the list is
        // open.
        OnCloseListBtn();
        // Setting false first means OnPlayBtn's toggle turns playback on, and Update then starts
        // page 0.
        _bAudioPlaying = false;
        OnPlayBtn();
    }
    #endregion

    #region ControlPanelBtn
    void OnCoverBtn()
    {
        _hideFullScreenObjTime = 3;
        if (!_bListBtnOn)
        {
            // A tap on the background shows or hides the controls while the list is closed.
            otherObjs.SetActive(!otherObjs.activeSelf);
            // The play controls follow only once a story is chosen or audio sounds, and otherwise
            // stay hidden.
            if (AudioMgr.Instance.IsPlayingBG() || _currentPlayInfo != null)
            {
                //如果不是全隐藏状态，要显示其他按钮
                defHideObjs.SetActive(otherObjs.activeSelf);
            }
            else
            {
                //是全隐藏状态时
                defHideObjs.SetActive(false);

            }
        }
    }

    void SetFullScreenObjActive(bool bActive)
    {
        // Only a change is applied, so Update calling it each frame costs nothing once the
        // controls are hidden.
        if (otherObjs.activeSelf != bActive)
        {
            otherObjs.SetActive(bActive);
            defHideObjs.SetActive(bActive);
        }
    }

    void OnPlayBtn()
    {
        if (_bListBtnOn || _currentPlayInfo == null)
            return;

        _bAudioPlaying = !_bAudioPlaying;
        if (_bAudioPlaying)
        {
            // A clip loaded earlier is resumed; otherwise Update starts the page once the gate
            // opens.
            if (_articleAudio)
            {
                AudioMgr.Instance.UnPauseBG();
            }
            ArrayList pageList = _currentPlayInfo["PageList"] as ArrayList;
            // After the last page has played and nothing sounds, play restarts the story from page
            // 0.
            if (_pageListIndex >= pageList.Count && !AudioMgr.Instance.IsPlayingBG())
            {
                _pageListIndex = 0;
                _bAllow = true;
            }
            else
            {
                _bAllow = true;
            }
        }
        else
        {
            if (AudioMgr.Instance.IsPlayingBG())
            {
                AudioMgr.Instance.PauseBG();
            }
        }
        SetPlayBtnState();

        _hideFullScreenObjTime = 3;
    }

    void SetPlayBtnState()
    {
        if (_bAudioPlaying)
        {
            playIcon.sprite = m_pauseIcon;
            // Each icon may have a different size, so the image takes the size of its new sprite.
            playIcon.SetNativeSize();
        }
        else
        {
            playIcon.sprite = m_playIcon;
            playIcon.SetNativeSize();
        }
    }

    void OnLastStoryBtn()
    {
        if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null)
            return;

        if (_articleInfoMsgFileds.Count > 0)
        {
            // Moving back from story 0 shows the first-story tip instead.
            if (_currentPlayIndex - 1 > -1)
            {
                _pageListIndex = 0;
                _downloadIndex = 0;
                _currentPlayIndex--;
                _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
                // Stopping the audio with playback on lets Update start page 0 of the new story
                // next frame.
                _bAudioPlaying = true;
                SetPlayBtnState();
            }
            else
            {
                ViewMgr.Instance.Tip("已经是第一个故事了哦");
            }
        }
        _hideFullScreenObjTime = 3;
    }

    void OnNextStoryBtn()
    {
        if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null)
            return;

        if (_articleInfoMsgFileds.Count > 0)
        {
            if (_currentPlayIndex + 1 < _articleInfoMsgFileds.Count)
            {
                _pageListIndex = 0;
                _downloadIndex = 0;
                _currentPlayIndex++;
                _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
                _bAudioPlaying = true;
                SetPlayBtnState();
            }
            else
            {
                ViewMgr.Instance.Tip("已经是最后一个故事了哦");
            }
        }
        _hideFullScreenObjTime = 3;
    }

    void OnLastPageBtn()
    {
        if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null)
            return;

        if (_articleInfoMsgFileds.Count > 0)
        {
            // With page 2 in view _pageListIndex is 3, and 3 - 2 = 1 is the page before it; while
            // the first page plays the index is 1 and the tip shows instead.
            if ((_pageListIndex - 2) > -1)
            {
                _pageListIndex -= 2;
                _bAudioPlaying = true;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
            }
            else
            {
                ViewMgr.Instance.Tip("已经是第一页了哦");
            }
        }
        _hideFullScreenObjTime = 3;
    }

    void OnNextPageBtn()
    {
        if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null)
            return;

        if (_articleInfoMsgFileds.Count > 0)
        {
            ArrayList pageList = _currentPlayInfo["PageList"] as ArrayList;
            // _pageListIndex already points at the next page, so stopping the clip lets Update
            // start it; at the end the tip shows instead.
            if (_pageListIndex < pageList.Count)
            {
                _bAudioPlaying = true;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
            }
            else
            {
                ViewMgr.Instance.Tip("已经是最后一页了哦");
            }
        }
        _hideFullScreenObjTime = 3;
    }

    void OnSoundToggle(bool value)
    {
        if (_appSet == null)
        {
            _appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        }

        if (value)
        {
            // Muting stores volume 0, unmuting stores 1, and the setting is saved each time.
            _appSet.musicVolume = 0;
        }
        else
        {
            _appSet.musicVolume = 1.0f;
        }
        AudioMgr.Instance.MusicVol = _appSet.musicVolume;
        AppDataMgr.Instance.SaveData(typeof(AppSettingsConfig));
    }

    #region ListBtn
    void OnListBtn()
    {
        if (listAnimr)
        {
            listAnimr.SetTrigger("tChange");
            _bListBtnOn = !_bListBtnOn;
            _hideFullScreenObjTime = 3;
        }
    }

    void OnOpenListBtn()
    {
        // The animator trigger toggles the list, so the guard fires it only when the list is
        // closed and keeps _bListBtnOn matching what is shown.
        if (listAnimr && !_bListBtnOn)
        {
            listAnimr.SetTrigger("tChange");
            _bListBtnOn = true;
        }
    }

    void OnCloseListBtn()
    {
        if (listAnimr && _bListBtnOn)
        {
            listAnimr.SetTrigger("tChange");
            _bListBtnOn = false;
        }
    }
    #endregion

    void OnBackBtn()
    {
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("StorysView");
        // The story audio shares the background channel with the home music, so it is stopped
        // before the home music starts.
        AudioMgr.Instance.StopBG();
        AudioMgr.Instance.PlayBG("Home", true);
    }
    #endregion

    #region 故事资源下载
    void UseResource<T>(string url, UnityAction<WWW> endCall, bool bShowSlider = false)
    {
        // A cached download is handed straight to the callback, inside this call.
        if (_resourceDic.ContainsKey(url))
        {
            if (endCall != null)
            {
                endCall(_resourceDic[url]);
            }
        }
        else
        {
            // AppDataMgr maps the URL to a local path; an existing file is loaded from disk and is
            // not saved again.
            string localURL = AppDataMgr.Instance.GetStoryData(url);

            Debug.Log(localURL + "------------------------------local File at " + File.Exists(localURL));
            if (!string.IsNullOrEmpty(localURL) && File.Exists(localURL))
            {
                localURL = "file://" + localURL;
                StartCoroutine(LoadResource<T>(localURL, endCall, bShowSlider));
            }
            else
            {
                // The network load runs inside the callback passed to NetworksStateMgr, and a load
                // started there sets _bNet, which lets Update prefetch.
                int netState = NetworksStateMgr.Instance.CurrentNetState(!AudioMgr.Instance.IsPlayingBG(), true, new UnityAction<int>((state) =>
                {
                    StartCoroutine(LoadResource<T>(url, endCall, bShowSlider, true));
                    _bNet = true;
                }));

                // Offline, a failed resource of the current page rewinds _pageListIndex to that
                // page and toggles play, so the next press of play retries the same page.
                if (netState == NetState.NONET)
                {
                    _bNet = false;
                    string imageURL = _currentPage["ImgUrl"] as string;
                    string audioURL = _currentPage["AudioUrl"] as string;
                    if (url == imageURL || url == audioURL)
                    {
                        ArrayList pageList = _currentPlayInfo["PageList"] as ArrayList;
                        _pageListIndex = pageList.IndexOf(_currentPage);
                        OnPlayBtn();
                    }
                }
            }
        }
    }

    WWW loadWWW;
    WWW onceWWW;
    bool _bNet;
    /// <summary>
    /// Loads one resource with WWW and records it in onceWWW, which Update uses to allow only one
    /// prefetch request at a time. Only network loads (bSave true) are written to local storage
    /// afterwards. If the request fails, endCall is never invoked: a failed page of the playback
    /// stops it, and a failed prefetch moves on to the next page.
    /// </summary>
    IEnumerator LoadResource<T>(string url, UnityAction<WWW> endCall, bool bShowSlider, bool bSave = false)
    {
        WWW www = new WWW(url);
        // Each new request replaces onceWWW, including those of the playback, so Update's prefetch
        // also waits for them.
        onceWWW = www;
        if (bShowSlider)
        {
            loadWWW = www;
            // The slider updates every half second from the start of the request until it ends.
            InvokeRepeating("ShowLoadSlider", 0, .5f);
        }
        yield return www;

        if (bShowSlider)
        {
            // CancelInvoke without arguments stops every pending Invoke on this component, and
            // ShowLoadSlider is the only one started here.
            CancelInvoke();
            loadSliderBG.gameObject.SetActive(false);
        }

        if (www.error != null)
        {
            Debug.LogError("error:" + www.error);
            www.Dispose();
            if (onceWWW == www)
            {
                onceWWW = null;
            }
            if (bShowSlider)
            {
                // A page of the playback: playback stops, and the play button asks for the page again.
                _bAudioPlaying = false;
                SetPlayBtnState();
            }
            else
            {
                // A prefetch: the page is left for the playback to load, and the prefetch goes on.
                _downloadIndex++;
            }
        }
        else
        {
            // A URL already cached keeps its first download; the new one is still passed to
            // endCall.
            if (!_resourceDic.ContainsKey(url) || _resourceDic[url] == null)
            {
                // With six entries held the oldest key is dropped before adding, so the cache
                // never holds more than six downloads.
                if (_resourceDic.Count > 5)
                {
                    List<string> keysList = new List<string>(_resourceDic.Keys);
                    WWW delWWW = _resourceDic[keysList[0]];
                    delWWW.Dispose();
                    _resourceDic.Remove(keysList[0]);
                    // A copy keeps the order of arrival, so the next entry goes last and not into the freed slot.
                    _resourceDic = new Dictionary<string, WWW>(_resourceDic);
                    // Clearing onceWWW lets Update start its next prefetch without checking this
                    // request.
                    onceWWW = null;
                }
                _resourceDic[url] = www;
            }

            if (endCall != null)
            {
                // The callback runs before the data is saved locally.
                endCall(www);
            }

            if (bSave)
            {
                AppDataMgr.Instance.SaveStoryData<T>(www);
            }
        }
    }

    void OnDestroy()
    {
        // The downloads kept for reuse are released with the view.
        foreach (WWW www in _resourceDic.Values)
        {
            www.Dispose();
        }
    }

    void ShowLoadSlider()
    {
        // With no page download in progress the slider hides.
        if (loadWWW == null)
        {
            loadSliderBG.gameObject.SetActive(false);
        }
        else
        {
            if (!loadSliderBG.gameObject.activeSelf)
            {
                loadSliderBG.gameObject.SetActive(true);
            }
            // Progress is truncated to a whole percent: 0.437 shows "43%".
            tipText.text = (int)(loadWWW.progress * 100) + "%";
        }
    }
    #endregion
}
