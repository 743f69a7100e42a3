/*
 * Runs a screen that lists one board's articles and plays them page by page through AudioMgr's
 * background channel. Each page has an image, an audio clip and words, and the user can like,
 * unlike and delete articles. Three tabs point _articleInfoMsgFileds at the server list (fetched
 * in pages and appended to _allArticles), at AppDataMgr's local list or at its like list; both the
 * rows and the playback index are positions in that list. Update is the playback loop: when audio
 * should play and the channel is idle, it hands the next page to PlayStory or moves to another
 * article, and it prefetches later pages of the current article. UseResource and LoadResource look
 * for each URL in a small in-memory cache, then in a saved file, then on the network, and store
 * network downloads through AppDataMgr.
 */
using Priravel;
using Galsaro;
using Google.Protobuf.Collections;
using Google.Protobuf;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XMessage;

public class RhymesViewContr : MonoBehaviour
{
    /// <summary>
    /// The numeric values matter: Start combines (int)type with the skin number as skin*10+value to
    /// build the board ID that keys every server and local list.
    /// </summary>
    public enum RhymesOrSinology
    {
        Rhymes = 1,
        Sinology = 4,
    }

    /// <summary>
    /// Sprites that SetPlayBtnState puts on the play button: the play icon while paused, the pause
    /// icon while playing.
    /// </summary>
    public Sprite m_playIcon;
    public Sprite m_pauseIcon;
    //到达onDrag边缘回调
    public ScrollRectControl m_ScrollRectControl;

    RawImage rawImage;
    Transform loadSliderBG;
    GameObject speech;
    Text SpeechText;
    Text tipText;
    Button coverBtn;
    GameObject fullScreenObj;
    Text titleText;
    Text speechTitleText;
    Toggle soundToggle;
    Button lastStoryBtn;
    Button playBtn;
    Image playIcon;
    Button nextStoryBtn;
    Toggle LoopPlayToggle;
    Text loopText;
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
    /// Finished downloads keyed by the URL actually loaded; LoadResource keeps at most six,
    /// dropping the oldest first, and OnDestroy disposes what is left.
    /// </summary>
    Dictionary<string, WWW> _resourceDic = new Dictionary<string, WWW>();
    //是否允许播放
    bool _bAllow = true;
    //播放状态
    bool _bAudioPlaying = false;
    //是否循环播放
    bool _isloop = true;
    /// <summary>
    /// Each list below holds article Hashtables with Title, ThumbImg and PageList, where PageList
    /// is an ArrayList of page Hashtables with ImgUrl, AudioUrl and Words.
    /// </summary>
    ArrayList _allArticles;
    ArrayList _localAriticles;
    ArrayList _likeAriticles;
    /// <summary>
    /// The list shown and played, which is one of the three lists above, or null before a tab fills
    /// it; PlayStory and OnItemUnlikeBtn compare references with them to tell which tab is active.
    /// </summary>
    ArrayList _articleInfoMsgFileds;
    AudioClip _articleAudio;
    Texture2D _articleTexture;
    /// <summary>
    /// _currentPage stays null until a first page has been handed to PlayStory, and the previous
    /// and next buttons check it.
    /// </summary>
    Hashtable _currentPlayInfo;
    Hashtable _currentPage;
    //当前播放文章索引
    int _currentPlayIndex;
    /// <summary>
    /// Index of the next page to start, not of the one playing: Update reads
    /// pageArray[_pageListIndex] and then increments, so while page 0 plays it already holds 1.
    /// </summary>
    int _pageListIndex;
    string _boardID;
    AppSettingsConfig _appSet;
    /// <summary>
    /// True while the list panel is open, starting true; play, previous and next do nothing and
    /// prefetching waits until it closes.
    /// </summary>
    bool _bListBtnOn = true;
    /// <summary>
    /// Seconds left before Update may hide the full-screen controls; handlers reset it to 3.
    /// </summary>
    float _hideFullScreenObjTime;
    //标记正在下载的索引
    int _downloadIndex;
    GameObject btnLayout;
    /// <summary>
    /// Rows in the same order as _articleInfoMsgFileds, so a row's position here is its article's
    /// index; the click handlers use IndexOf on it.
    /// </summary>
    List<Transform> _showListItemTranss = new List<Transform>();
    //当前页
    int allCurPage = 1;
    /// <summary>
    /// Total page count the server reported for the all list; AllNextPage stops asking once
    /// allCurPage reaches it.
    /// </summary>
    int allMaxPage;
    //子项是否显示删除按钮
    bool bShowItemDeleteBtn;
    //子项是否显示喜欢按钮
    bool bShowItemLikeBtn;

    //外部回调函数传值关键字
    int _onNum;

    public RhymesOrSinology type = RhymesOrSinology.Rhymes;

    void Start()
    {
        _appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        // Clears the background channel, which the articles' audio uses from here on.
        AudioMgr.Instance.StopBG();

        rawImage = transform.Find("BG/RawImage").GetComponent<RawImage>();
        loadSliderBG = transform.Find("FullScreenBG/LoadSliderBG");
        tipText = loadSliderBG.Find("TipText").GetComponent<Text>();
        loadSliderBG.gameObject.SetActive(false);

        // The two layouts keep the speech panel at different paths, and only Rhymes has titleText,
        // which starts hidden.
        if (type == RhymesOrSinology.Sinology)
        {
            speech = transform.Find("Speech").gameObject;
            SpeechText = transform.Find("Speech/BG/SpeechText/Viewport/Content/Text").GetComponent<Text>();
            speechTitleText = transform.Find("Speech/BG/SpeechText/Viewport/Content/Title").GetComponent<Text>();
        }
        else
        {
            speech = transform.Find("SpeechBG").gameObject;
            SpeechText = transform.Find("SpeechBG/SpeechText/Viewport/Content/Text").GetComponent<Text>();
            speechTitleText = transform.Find("SpeechBG/Title/Text").GetComponent<Text>();
            titleText = transform.Find("FullScreenBG/Title").GetComponent<Text>();
            titleText.gameObject.SetActive(false);
        }
        speech.SetActive(false);

        coverBtn = transform.Find("BG/CoverBtn").GetComponent<Button>();
        coverBtn.onClick.AddListener(OnCoverBtn);

        fullScreenObj = transform.Find("FullScreenBG").gameObject;
        soundToggle = transform.Find("FullScreenBG/Background/BtnLayout/SoundToggle").GetComponent<Toggle>();
        // isOn is set before the listener is added, so opening the view neither raises
        // OnSoundToggle nor saves settings; on means muted.
        soundToggle.isOn = _appSet.musicVolume > 0 ? false : true;
        soundToggle.onValueChanged.AddListener(OnSoundToggle);

        lastStoryBtn = transform.Find("FullScreenBG/Background/BtnLayout/LastStoryBtn").GetComponent<Button>();
        lastStoryBtn.onClick.AddListener(OnLastStoryBtn);
        playBtn = transform.Find("FullScreenBG/Background/BtnLayout/PlayBtn").GetComponent<Button>();
        playBtn.onClick.AddListener(OnPlayBtn);
        playIcon = playBtn.transform.Find("Icon").GetComponent<Image>();
        nextStoryBtn = transform.Find("FullScreenBG/Background/BtnLayout/NextStoryBtn").GetComponent<Button>();
        nextStoryBtn.onClick.AddListener(OnNextStoryBtn);
        LoopPlayToggle = transform.Find("FullScreenBG/Background/BtnLayout/LoopPlayToggle").GetComponent<Toggle>();
        LoopPlayToggle.onValueChanged.AddListener(OnLoopPlayToggle);
        loopText = LoopPlayToggle.transform.Find("Background/Text").GetComponent<Text>();
        backBtn = transform.Find("FullScreenBG/BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);

        closeListBtn = transform.Find("RhymesList/ListBG/ListBtn").GetComponent<Button>();
        closeListBtn.onClick.AddListener(OnCloseListBtn);
        openListBtn = transform.Find("OpenListBtn").GetComponent<Button>();
        openListBtn.onClick.AddListener(OnOpenListBtn);
        listAnimr = transform.Find("RhymesList/ListBG").GetComponent<Animator>();

        storysParent = transform.Find("RhymesList/ListBG/Scroll View/Viewport/Content").gameObject;
        scrollItem = transform.Find("RhymesList/ListBG/Scroll View/Viewport/Item").gameObject;
        // The template row is hidden so only the copies made by SetScrollList show.
        if (scrollItem)
        {
            scrollItem.SetActive(false);
        }

        tabsTrans = transform.Find("RhymesList/ListBG/Tabs");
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

        tipNoStorys = transform.Find("RhymesList/ListBG/Scroll View/TipNoStorys").gameObject;
        tipNoStorys.SetActive(false);

        // The cast to the enum only serves ToString: a defined value gives its name and any other
        // gives the number. With type Rhymes (1), skin 0 gives 1 and so "Rhymes", while skin 2
        // gives 21 and so "21".
        _boardID = ((RhymesOrSinology)(GlobalData.Instance.GetCurrentSkinToInt() * 10 + (int)type)).ToString();

        // The list is first filled from local downloads; setting allToggle.isOn below raises
        // OnAllToggle if the toggle was off.
        OnDownloadedToggle(true);
        btnLayout = transform.Find("FullScreenBG/Background/").gameObject;
        btnLayout.SetActive(false);

        allToggle.isOn = true;
    }

    /// <summary>
    /// Advances playback by at most one step per frame (start one page, switch article or request
    /// one prefetch) and runs the auto-hide timer.
    /// </summary>
    void Update()
    {

        if (_currentPlayInfo != null)
        {
            btnLayout.SetActive(true);
            ArrayList pageArray = _currentPlayInfo["PageList"] as ArrayList;

            if (_bAllow)
            {
                if (_bAudioPlaying)
                {
                    // A page starts only when the channel is idle, meaning the previous page's
                    // clip has ended or none has started.
                    if (!AudioMgr.Instance.IsPlayingBG())
                    {
                        //播放文章的某一部分
                        if (pageArray.Count > 0 && _pageListIndex < pageArray.Count)
                        {
                            // _bAllow stays false until PlayStory's load callback has put the clip
                            // on the channel, so the idle frames in between start no further
                            // pages.
                            _bAllow = false;
                            _currentPage = pageArray[_pageListIndex] as Hashtable;
                            ++_pageListIndex;
                            PlayStory();

                        }
                        //单曲循环
                        else if (_isloop && _articleInfoMsgFileds != null)
                        {
                            // With _isloop the list is walked and wraps: with 3 articles, index 2
                            // becomes 3 and then 0, and the new article's page 0 starts on a later
                            // frame through the branch above.
                            _pageListIndex = 0;
                            _downloadIndex = 0;
                            ++_currentPlayIndex;
                            if (_currentPlayIndex >= _articleInfoMsgFileds.Count)
                            {
                                _currentPlayIndex = 0;
                            }
                            _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
                        }
                        //不循环
                        else
                        {
                            // Without _isloop the page index returns to 0 while playback stays on,
                            // so the next frame starts the same article again from its first page.
                            _pageListIndex = 0;
                            _bAllow = true;
                        }
                    }
                }
            } //end if _bAllow

            //下一个缓存
            if (_bNet)
            {
                // Prefetching needs a clip playing and _bNet set by a network load, and waits
                // until onceWWW, the latest download LoadResource started, has finished.
                if (AudioMgr.Instance.IsPlayingBG())
                {
                    //等待播放完才去缓存
                    if (onceWWW == null || onceWWW.isDone)
                    {
                        //另板块按钮状态（点开，预先加载的资源将会取消加载）
                        if (!_bListBtnOn && _downloadIndex < pageArray.Count)
                        {
                            // _downloadIndex starts at the page now playing. A page already in
                            // _resourceDic only advances the index, a saved page is read from
                            // disk, and any other page is downloaded and saved, so later pages are
                            // ready before Update asks for them.
                            Hashtable page = pageArray[_downloadIndex] as Hashtable;
                            UseResource<AudioClip>(page["AudioUrl"] as string, delegate (WWW www2)
                            {
                                ++_downloadIndex;
                            });
                        }
                    }
                }
            }
        }

        else
        {
            btnLayout.SetActive(false);
        }

        //隐藏全屏等操作按钮
        if (!_bListBtnOn && AudioMgr.Instance.IsPlayingBG() && _hideFullScreenObjTime < 0)
        {
            // The timer only counts down in the else branch, so the controls hide once it has gone
            // negative while audio plays with the list closed; each handler that resets it to 3
            // delays the hide.
            SetFullScreenObjActive(false);
        }
        else
        {
            _hideFullScreenObjTime -= Time.deltaTime;
        }
    }

    void OnLoopPlayToggle(bool value)
    {
        // The toggle value is inverted: on sets _isloop false, which Update treats as replaying
        // the current article, and off sets it true, which steps through the list.
        _isloop = !value;
        //单曲循环
        if (_isloop)
        {
            loopText.text = "单曲循环";
        }
        else //列表循环
        {
            loopText.text = "列表循环";
        }
    }

    #region 选择列表
    //播放文章
    void PlayStory()
    {
        //添加最近列表
        if (_articleInfoMsgFileds == _allArticles)
        {
            // Only articles played from the all tab are added to the board's local list.
            AppDataMgr.Instance.AddLocalArticles(_currentPlayInfo, _boardID);
        }

        string audioUrl = _currentPage["AudioUrl"] as string;
        string imgUrl = _currentPage["ImgUrl"] as string;

        // The slider is shown while the audio loads. The callback runs at once for a cached clip,
        // or after the load, and fills the speech panel and starts the clip.
        UseResource<AudioClip>(audioUrl, delegate (WWW www2)
        {
            speech.SetActive(true);
            SpeechText.text = _currentPage["Words"] as string;
            // Concatenating with "" turns a missing Title into an empty string rather than null.
            speechTitleText.text = "" + _currentPlayInfo["Title"];

            _articleAudio = www2.audioClip;
            AudioMgr.Instance.PlayBG(_articleAudio, false);
            // Paused while the clip loaded: it waits, paused, for the play button.
            if (!_bAudioPlaying)
            {
                AudioMgr.Instance.PauseBG();
            }
            // Update may start another page only now that this clip is on the channel.
            _bAllow = true;
            loadSliderBG.gameObject.SetActive(false);
            Resources.UnloadUnusedAssets();

        }, true);
    }

    //当前网络状态下
    bool _bNet;
    /// <summary>
    /// The download whose progress ShowLoadSlider reports; only loads with the slider set it.
    /// </summary>
    WWW loadWWW;
    /// <summary>
    /// The latest download LoadResource started; Update waits on it before prefetching, and a
    /// failed load clears it.
    /// </summary>
    WWW onceWWW;

    //获取所有文章
    void GetAllStorysList(UnityAction callback = null)
    {
        // Asks for page allCurPage (up to 100 articles) of the board's list and appends the reply
        // to _allArticles, which OnAllToggle creates first, so pages accumulate rather than
        // replace.
        NetPacket packet = new NetPacket(PacketType.ArticleListMsg);
        ArticleListMsg p = new ArticleListMsg();
        p.BoardID = _boardID;
        p.Page = allCurPage.ToString();
        p.PageSize = "100";
        packet.Proto = p;
        SendMgr.Instance.Send(packet, typeof(ArticleListMsg), new ArticleListMsgHandler(), delegate (System.Object data)
        {
            ArticleListMsg result = data as ArticleListMsg;
            // Nothing happens if the reply is missing or the template row no longer exists, for
            // example after the view was destroyed.
            if (result == null || !scrollItem)
                return;

            allMaxPage = Convert.ToInt32(result.PageCount);

            RepeatedField<ArticleInfoMsg> _msgFileds = result.ArticleList;
            // An empty page leaves the list unredrawn and the callback is not called.
            if (_msgFileds.Count > 0)
            {
                for (int i = 0; i < _msgFileds.Count; ++i)
                {
                    ArticleInfoMsg info = _msgFileds[i];
                    Hashtable table = new Hashtable();
                    table.Add("Title", info.Title);
                    table.Add("ThumbImg", info.ThumbImg);
                    ArrayList pageList = new ArrayList();
                    table.Add("PageList", pageList);
                    RepeatedField<ArticlePageMsg> _pageMsgFileds = info.PageList;
                    // PageList is added as the same ArrayList object, so the pages filled in below
                    // appear in the stored table.
                    _allArticles.Add(table);

                    for (int j = 0; j < _pageMsgFileds.Count; ++j)
                    {
                        ArticlePageMsg pageMsg = _pageMsgFileds[j];
                        Hashtable pageTable = new Hashtable();
                        pageTable.Add("ImgUrl", pageMsg.ImgUrl);
                        pageTable.Add("AudioUrl", pageMsg.AudioUrl);
                        pageTable.Add("Words", pageMsg.Words);
                        pageList.Add(pageTable);
                    }
                }
                // Makes the all list the shown one and redraws it with the new page included.
                _articleInfoMsgFileds = _allArticles;
                SetScrollList();
                if (callback != null)
                {
                    callback();
                }
            }
        });
    }

    //获取已下载
    void GetDownloadedStorysList()
    {
        _localAriticles = AppDataMgr.Instance.GetLocalArticles(_boardID);
    }

    //获取喜欢列表
    void GetLikesStorysList()
    {
        _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);
    }

    //全部下一页
    //是否重新获取所有数值
    bool bReDone = true;
    /// <summary>
    /// Scroll-edge callback of the all tab: it loads the next server page unless ReGetAllStory is
    /// running or the device is offline. With allMaxPage 3, allCurPage 2 becomes 3 and is fetched,
    /// and at 3 a tip is shown instead.
    /// </summary>
    void AllNextPage()
    {
        if (!bReDone)
            return;
        if (NetworksStateMgr.Instance.CurrentNetState() != NetState.NONET)
        {
            if (allCurPage >= allMaxPage)
            {
                ViewMgr.Instance.Tip("已经到底了哦！");
            }
            else
            {
                allCurPage++;
                GetAllStorysList();
            }
        }
    }

    //全部list toggle
    void OnAllToggle(bool value)
    {
        if (m_ScrollRectControl != null)
        {
            // Only the all tab pages on reaching the scroll edge; the other two tabs clear this
            // callback.
            m_ScrollRectControl.nextAction = AllNextPage;
        }
        allSelText.SetActive(value);

        if (value)
        {
            tipNoStorys.SetActive(false);
            bShowItemDeleteBtn = false;
            // SetScrollList sets bShowItemLikeBtn again for every row from the stored likes, so
            // only the delete flag shapes the rows.
            bShowItemLikeBtn = true;
            // A missing or empty all list is rebuilt from page allCurPage; otherwise the articles
            // already fetched are shown without a new request.
            if (_allArticles == null || _allArticles.Count == 0)
            {
                _allArticles = new ArrayList();
                if (NetworksStateMgr.Instance.CurrentNetState() == NetState.NONET)
                {
                    var tip = tipNoStorys.GetComponentInChildren<Text>(true);
                    tip.text = "没有网络，呜呜~";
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
    //局部重新获取allStory
    void ReGetAllStory()
    {
        // Fetches four pages in a row from allCurPage, each request sent from the previous page's
        // callback, and blocks AllNextPage meanwhile. From page 1 it loads 1 to 4 and leaves
        // allCurPage at 4; bReDone turns true once the fourth request is sent, not when it
        // answers.
        bReDone = false;
        GetAllStorysList(delegate ()
        {
            allCurPage = allCurPage + 1;
            GetAllStorysList(delegate ()
            {
                allCurPage = allCurPage + 1;
                GetAllStorysList(delegate ()
                {
                    allCurPage = allCurPage + 1;
                    GetAllStorysList();
                    bReDone = true;
                });
            });
        });

    }

    //已下载list toggle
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

            // The local list is read from AppDataMgr only when missing or empty; a list already
            // held is reused as it is.
            if (_localAriticles == null || _localAriticles.Count == 0)
            {
                GetDownloadedStorysList();
            }
            if (_localAriticles == null || _localAriticles.Count == 0)
            {
                var tip = tipNoStorys.GetComponentInChildren<Text>(true);
                string tipInfo = type == RhymesOrSinology.Sinology ? "还没有下载国学篇章哦" : "还没有下载童谣哦";
                tip.text = tipInfo;
                tipNoStorys.SetActive(true);

            }
            else
            {
                _articleInfoMsgFileds = _localAriticles;
                SetScrollList();
            }
        }
    }

    //喜欢list toggle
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
            bShowItemLikeBtn = false;

            if (_likeAriticles == null || _likeAriticles.Count == 0)
            {
                GetLikesStorysList();
            }

            if (_likeAriticles == null || _likeAriticles.Count == 0)
            {
                var tip = tipNoStorys.GetComponentInChildren<Text>(true);
                string tipInfo = type == RhymesOrSinology.Sinology ? "还没有收藏国学篇章哦" : "还没有收藏童谣哦";
                tip.text = tipInfo;
                tipNoStorys.SetActive(true);
            }
            else
            {
                _articleInfoMsgFileds = _likeAriticles;
                SetScrollList();
            }
        }
    }

    //List
    void SetScrollList()
    {
        // Rows are reused by the name ArticleItem_i and created from the template only when
        // missing; rebuilding _showListItemTranss in list order keeps each row's position equal to
        // its article's index.
        _showListItemTranss.Clear();
        for (int i = 0; i < _articleInfoMsgFileds.Count; ++i)
        {
            Hashtable _itemInfo = _articleInfoMsgFileds[i] as Hashtable;

            Transform itemObj = storysParent.transform.Find("ArticleItem_" + i);
            if (!itemObj)
            {
                itemObj = (UnityTools.AddChild(storysParent, scrollItem)).transform;
                itemObj.name = "ArticleItem_" + i;
            }
            //是否喜爱
            bShowItemLikeBtn = !AppDataMgr.Instance.IsLikeArticle(_itemInfo, _boardID);
            SetScrollItem(itemObj, _itemInfo);
            _showListItemTranss.Add(itemObj);
        }
        // Rows past the end are hidden for reuse, not destroyed: showing 4 articles after 10 hides
        // ArticleItem_4 to ArticleItem_9.
        for (int i = _articleInfoMsgFileds.Count; i < storysParent.transform.childCount; ++i)
        {
            Transform itemObj = storysParent.transform.Find("ArticleItem_" + i);
            itemObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills one row and rebinds its buttons. Listeners are cleared first, so a reused row runs
    /// each handler once per click rather than once per fill. All rows share the same handlers,
    /// which find their row through the selected object.
    /// </summary>
    void SetScrollItem(Transform trans, Hashtable data)
    {
        Text title = trans.Find("Title").GetComponent<Text>();
        title.text = data["Title"] as string;
        Button btn = trans.GetComponent<Button>();
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(OnItemClick);

        Button deleteBtn = trans.Find("DeleteBtn").GetComponent<Button>();
        deleteBtn.onClick.RemoveAllListeners();
        deleteBtn.onClick.AddListener(OnItemDeleteBtn);
        // The delete button shows only on the downloaded tab, the one tab that sets
        // bShowItemDeleteBtn.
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
        LoadNetPhotoCompt thumbPhoto = trans.Find("RawImage").GetComponent<LoadNetPhotoCompt>();
        thumbPhoto.SetImgURL(data["ThumbImg"] as string);
    }

    void OnItemDeleteBtn()
    {
        // The button sits directly under its row, so its parent is the row, and the row's position
        // in _showListItemTranss is its article's index.
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        Transform _itemTrans = clickObj.transform.parent;
        int _itemIndex = _showListItemTranss.IndexOf(_itemTrans);

        // The table is taken before the confirmation, and the dialog callback uses the one
        // captured here.
        Hashtable _itemInfo = _articleInfoMsgFileds[_itemIndex] as Hashtable;

        const string tipString = "真的要删除{0}吗？";
        // The prompt's second line is drawn at size 44 through rich text.
        ViewMgr.Instance.TipAndCall(string.Format(tipString + "<size=" + 44 + ">\n（删除之后，下次播放需要重新下载）</size>", _itemInfo["Title"]), delegate ()
          {
              AppDataMgr.Instance.RemoveLocalArticles(_itemInfo, _boardID);
              // The row leaves the shown list with its article, so the later rows still match.
              _showListItemTranss.Remove(_itemTrans);
              clickObj.transform.parent.gameObject.SetActive(false);
          });
    }

    void OnItemUnlikeBtn()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        Transform _itemTrans = clickObj.transform.parent;
        int _itemIndex = _showListItemTranss.IndexOf(_itemTrans);
        Hashtable _itemInfo = _articleInfoMsgFileds[_itemIndex] as Hashtable;
        // The like is removed in storage first; _likeAriticles is loaded if still null before the
        // tab check.
        AppDataMgr.Instance.RemoveLikeArticles(_itemInfo, _boardID);
        if (_likeAriticles == null)
        {
            _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);

        }

        //如果是喜欢
        if (_articleInfoMsgFileds == _likeAriticles)
        {
            // On the like tab the row disappears with the like and leaves _showListItemTranss, so
            // later rows keep their indices; on other tabs the row stays and shows the like button
            // again.
            clickObj.transform.parent.gameObject.SetActive(false);
            _showListItemTranss.Remove(_itemTrans);
        }
        else
        {
            clickObj.SetActive(false);
            GameObject likeBtnObj = clickObj.transform.parent.Find("LikeBtn").gameObject;
            likeBtnObj.SetActive(true);
        }
    }

    void OnItemLikeBtn()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        string itemName = clickObj.transform.parent.name;
        // The index comes from the row name here, not from _showListItemTranss: "ArticleItem_7"
        // gives 7, the position SetScrollList gave that row.
        string indexString = itemName.Substring(itemName.LastIndexOf('_') + 1);
        int index = Convert.ToInt32(indexString);
        Hashtable _itemInfo = _articleInfoMsgFileds[index] as Hashtable;
        AppDataMgr.Instance.AddLikeArticles(_itemInfo, _boardID);
        if (_likeAriticles == null)
        {
            _likeAriticles = AppDataMgr.Instance.GetLikeArticles(_boardID);
        }

        clickObj.SetActive(false);
        GameObject unlikeBtnObj = clickObj.transform.parent.Find("UnlikeBtn").gameObject;
        unlikeBtnObj.SetActive(true);
    }

    void OnItemClick()
    {
        GameObject clickObj = EventSystem.current.currentSelectedGameObject;
        // The row itself is the button, so the selected object is the row.
        Transform itemTrans = clickObj.transform;
        _currentPlayIndex = _showListItemTranss.IndexOf(itemTrans);
        _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
        _pageListIndex = 0;
        _downloadIndex = 0;
        // Stopping the channel lets OnPlayBtn below find it idle and restart from page 0.
        AudioMgr.Instance.StopBG();

        // The list must close first because OnPlayBtn returns while it is open, and _bAudioPlaying
        // is cleared so that OnPlayBtn's flip turns playback on.
        OnCloseListBtn();
        _bAudioPlaying = false;
        OnPlayBtn();
    }
    #endregion

    #region Music
    void OnCoverBtn()
    {
        // A tap on the picture restarts the hide timer, and while audio plays with the list closed
        // it shows or hides the controls.
        _hideFullScreenObjTime = 3.0f;
        if (!_bListBtnOn && AudioMgr.Instance.IsPlayingBG())
        {
            fullScreenObj.SetActive(!fullScreenObj.activeSelf);
        }
    }

    //设置全屏操作的隐藏状态,false为隐藏
    void SetFullScreenObjActive(bool bActive)
    {
        if (fullScreenObj.activeSelf != bActive)
            fullScreenObj.SetActive(bActive);
    }


    void OnPlayBtn()
    {
        // Ignored while the list is open or before an article is chosen; otherwise it flips
        // between playing and paused.
        if (_bListBtnOn)
            return;
        if (_currentPlayInfo == null)
            return;

        _bAudioPlaying = !_bAudioPlaying;
        if (_bAudioPlaying)
        {
            // A clip from an earlier page is resumed if one exists; if the channel is still idle
            // afterwards, playback restarts from page 0 of the current article through Update.
            if (_articleAudio)
            {
                AudioMgr.Instance.UnPauseBG();
            }
            if (!AudioMgr.Instance.IsPlayingBG())
            {
                //随机点击
                _pageListIndex = 0;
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

        _hideFullScreenObjTime = 3.0f;
    }

    void SetPlayBtnState()
    {
        if (_bAudioPlaying)
        {
            playIcon.sprite = m_pauseIcon;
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
        if (_bListBtnOn)
            return;

        // Needs a page already started (_currentPage set) as well as a chosen article.
        if (_currentPlayInfo == null || _currentPage == null)
            return;

        //上一个文章
        if (_articleInfoMsgFileds.Count > 0)
        {
            //添加播放优化规则，下载过的优先播放
            if (_currentPlayIndex - 1 > -1)
            {
                // Stepping back resets both page indices and stops the channel, so Update starts
                // page 0 of the previous article on a later frame; there is no wrap at the first
                // article.
                _pageListIndex = 0;
                _downloadIndex = 0;
                --_currentPlayIndex;
                _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
                _bAudioPlaying = true;
                SetPlayBtnState();
            }
            else
            {
                string tipInfo = type == RhymesOrSinology.Sinology ? "已经是第一个篇章了哦" : "已经是第一个童谣了哦";
                ViewMgr.Instance.Tip(tipInfo);
            }
        }
        // After either branch the state is playing, the icon shows pause and the hide timer
        // restarts.
        _hideFullScreenObjTime = 3.0f;
        _bAudioPlaying = true;
        SetPlayBtnState();
    }

    void OnNextStoryBtn()
    {
        if (_bListBtnOn)
            return;

        if (_currentPlayInfo == null || _currentPage == null)
            return;

        //下一个文章
        if (_articleInfoMsgFileds.Count > 0)
        {
            // Unlike the list loop in Update, this stops at the last article: with 5 articles,
            // index 4 gets the tip.
            if (_currentPlayIndex + 1 < _articleInfoMsgFileds.Count)
            {
                _pageListIndex = 0;
                _downloadIndex = 0;
                ++_currentPlayIndex;
                _currentPlayInfo = _articleInfoMsgFileds[_currentPlayIndex] as Hashtable;
                _bAllow = true;
                AudioMgr.Instance.StopBG();
                _bAudioPlaying = true;
                SetPlayBtnState();
            }
            else
            {
                string tipInfo = type == RhymesOrSinology.Sinology ? "已经是最后一个篇章了哦" : "已经是最后一个童谣了哦";
                ViewMgr.Instance.Tip(tipInfo);
            }

        }
        _hideFullScreenObjTime = 3.0f;
        _bAudioPlaying = true;
        SetPlayBtnState();
    }

    void OnSoundToggle(bool value)
    {
        // Settings are loaded here if Start has not done so yet.
        if (_appSet == null)
        {
            _appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        }
        // On mutes with volume 0 and off restores 1; the value goes to AudioMgr and is saved at
        // once.
        if (value)
        {
            _appSet.musicVolume = 0;
        }
        else
        {
            _appSet.musicVolume = 1;
        }
        AudioMgr.Instance.MusicVol = _appSet.musicVolume;
        AppDataMgr.Instance.SaveData(typeof(AppSettingsConfig));
    }
    #endregion

    /// <summary>
    /// Flips the list state with the same animator trigger that OnOpenListBtn and OnCloseListBtn
    /// use, but without their state checks.
    /// </summary>
    void OnListBtn()
    {
        if (listAnimr)
        {
            listAnimr.SetTrigger("tChange");
            //所控制的动画顺序和代码的顺序不同
            _bListBtnOn = !_bListBtnOn;

            _hideFullScreenObjTime = 3.0f;
        }
    }
    void OnOpenListBtn()
    {
        // Both directions share one trigger, so it fires only on a real change; this keeps
        // _bListBtnOn in step with the animation, and the controls are shown again.
        if (listAnimr && !_bListBtnOn)
        {
            SetFullScreenObjActive(true);
            listAnimr.SetTrigger("tChange");
            _bListBtnOn = true;
        }
    }
    void OnCloseListBtn()
    {
        if (listAnimr && _bListBtnOn)
        {
            SetFullScreenObjActive(true);
            listAnimr.SetTrigger("tChange");
            _bListBtnOn = false;
        }
    }

    void OnBackBtn()
    {
        // Both view names are closed so either variant of this view leaves, and the article audio
        // is replaced by the Home background.
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("RhymesView");
        ViewMgr.Instance.CloseView("SinologyView");
        AudioMgr.Instance.StopBG();
        AudioMgr.Instance.PlayBG("Home", true);
    }

    #region 加载资源
    void UseResource<T>(string url, UnityAction<WWW> endCall, bool bShowSlider = false)
    {
        // Looks first in _resourceDic, then for a saved file from AppDataMgr, then on the network.
        // A cache hit calls endCall before this method returns; the other paths call it later from
        // LoadResource, and not at all if the load fails.
        if (_resourceDic.ContainsKey(url))
        {
            if (endCall != null)
            {
                endCall(_resourceDic[url]);
            }
        }
        else
        {
            string path = AppDataMgr.Instance.GetStoryData(url);
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                //ios为：file:///   android为：file://
                path = "file://" + path;
                StartCoroutine(LoadResource<T>(path, endCall, bShowSlider));
            }
            else
            {
                // The network load starts from the callback given to CurrentNetState, with bSave
                // set so the download is stored; _bNet then enables Update's prefetching, and T
                // only reaches SaveStoryData.
                _onNum = NetworksStateMgr.Instance.CurrentNetState(true, true,
                    delegate (int state)
                    {
                        StartCoroutine(LoadResource<T>(url, endCall, bShowSlider, true));
                        _bNet = true;
                    });

                // The returned state also clears _bNet when offline.
                if (_onNum == NetState.NONET)
                    _bNet = false;
            }
        }
    }
    IEnumerator LoadResource<T>(string url, UnityAction<WWW> endCall, bool bShowSlider, bool bSave = false)
    {
        WWW www = new WWW(url);
        // onceWWW tracks the latest download with or without the slider, for Update's prefetch
        // gate.
        onceWWW = www;
        if (bShowSlider)
        {
            loadWWW = www;
            // ShowLoadSlider runs now and every half second until CancelInvoke below, which stops
            // every Invoke on this component.
            InvokeRepeating("ShowLoadSlider", 0, 0.5f);
        }

        yield return www;

        if (bShowSlider)
        {
            CancelInvoke();
            loadSliderBG.gameObject.SetActive(false);
        }

        // On error no callback runs. A page's audio that fails stops the playback, and the play
        // button starts the article again; a failed prefetch moves on to the next page.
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
                _bAudioPlaying = false;
                SetPlayBtnState();
            }
            else
            {
                ++_downloadIndex;
            }
            yield break;
        }
        // A URL that already has a live cache entry keeps the older download, though endCall still
        // gets this one.
        if (!_resourceDic.ContainsKey(url) || _resourceDic[url] == null)
        {
            // More than 5 means 6, so the first key is dropped before adding and the cache never
            // holds more than 6.
            if (_resourceDic.Count > 5)
            {
                //remove
                List<string> keys = new List<string>(_resourceDic.Keys);
                WWW delWWW = _resourceDic[keys[0]];
                delWWW.Dispose();
                _resourceDic.Remove(keys[0]);
                // A copy keeps the order of arrival, so the next entry goes last and not into the freed slot.
                _resourceDic = new Dictionary<string, WWW>(_resourceDic);
            }
            _resourceDic[url] = www;
        }

        if (endCall != null)
        {
            endCall(www);
        }

        // Only network loads are saved, after endCall has used the download.
        if (bSave)
        {
            AppDataMgr.Instance.SaveStoryData<T>(www);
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
        // Shows the tracked download's progress as a truncated whole percent: 0.473 gives 47%.
        if (loadWWW == null)
        {
            loadSliderBG.gameObject.SetActive(false);
            return;
        }
        if (!loadSliderBG.gameObject.activeSelf)
        {
            loadSliderBG.gameObject.SetActive(true);
        }
        tipText.text = (int)(loadWWW.progress * 100) + "%";
    }
    #endregion
}
