/*
 * Lists the articles of one board fetched from the server, lets the user tick articles into a play
 * queue, and plays each queued article's pages in turn as background audio with a picture, title
 * and lyrics. Update is the engine: while playback is wanted and the background audio has stopped,
 * it takes the next page of the current article, or asks SetArticleInfo for the next queued
 * article, and PlayRhymesOrStory loads that page. Playback is steered through shared flags and
 * indices: _bAllow blocks Update while a page's audio loads, and the play, previous, next and list
 * handlers work by stopping audio or rewinding indices for Update to act on. Downloads go through
 * UseResource, which caches them by URL until the view is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Google.Protobuf.Collections;
using Priravel;
using XMessage;
using Galsaro;

/// <summary>
/// 童谣儿歌
/// </summary>
public class RhymesAndStoryViewContr : MonoBehaviour {
	/// <summary>
	/// 视图类型
	/// </summary>
	public enum RhymesOrStory
	{
		Rhymes,
		Story
	}
	public RhymesOrStory viewType;
	// Ui资源
	private Text titleText;
	private RawImage rawImage;
	private Button backBtn;
	private Button listBtn;
	private Button lastBtn;
	private Button playBtn;
	private Image playIcon;
	private Button nextBtn;
	private Toggle soundToggle;
	private GameObject lyricsObj;
	private Text lyricsText;
	private Animator listAnimr;
	private GameObject rhymesParent;
	private GameObject scrollItem;
	private Transform loadSliderBG;
	private Slider loadAudioSlider;

	// 其他
	private bool _bListBtnOn;
	/// <summary>
	/// True while the user wants playback; Update only advances pages while it is set, so clearing
	/// it pauses the queue as well as the audio.
	/// </summary>
	private bool _bAudioPlaying;
	private RepeatedField<ArticleInfoMsg> _articleInfoMsgFileds;
	// 资源
	private AudioClip _articleAudio;
	private Texture _articleTexture;
	private ArticleInfoMsg _currentPlayInfo;
	private ArticlePageMsg _currentPage;
	/// <summary>
	/// Both point one past the article and the page in play, because each is incremented as soon as
	/// its item is taken.
	/// </summary>
	private int _currentPlayIndex, _pageListIndex;
	private Dictionary<string, WWW> _resourceDic = new Dictionary<string, WWW>();
	// 栏目
	private string _boardID;

	// 设置数据
	private AppSettingsConfig _appSet;

	/// <summary>
	/// Counts list button clicks so the first click only opens the list.
	/// </summary>
	private int _onNum;
	/// <summary>
	/// False from the moment a page starts loading until its audio arrives or fails, so Update
	/// doesn't start a second page meanwhile.
	/// </summary>
	private bool _bAllow = true;
	/// <summary>
	/// Positions in _articleInfoMsgFileds in the order they were ticked, which is the play order.
	/// </summary>
	private List<int> _selectArticleIndex = new List<int>();
	/// <summary>
	/// Lets SetArticleInfo take only one article per call; Update sets it again on each pass it
	/// makes while an article is current.
	/// </summary>
	private bool _bSetArticleInfo = true;
	/// <summary>
	/// 加载中的资源
	/// </summary>
	private WWW loadWWW;

	#region
	private void Start(){
		_appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
		// 停止主场背景音乐
		AudioMgr.Instance.StopBG ();
		titleText = transform.Find ("ViewBG/BG/Title").GetComponent<Text> ();
		rawImage = transform.Find ("ViewBG/BG/CenterLayout/Photo/RawImage").GetComponent<RawImage> ();
		backBtn = transform.Find ("BackBtn").GetComponent<Button> ();
		backBtn.onClick.AddListener (OnBackBtn);
		listBtn = transform.Find ("RhymesList/ListBG/ListBtn").GetComponent<Button> ();
		listBtn.onClick.AddListener (OnListBtn);
		lastBtn = transform.Find ("ViewBG/BG/CenterLayout/Photo/Background/BtnLayout/LastBtn").GetComponent<Button> ();
		lastBtn.onClick.AddListener (OnLastBtn);
		playBtn = transform.Find ("ViewBG/BG/CenterLayout/Photo/Background/BtnLayout/PlayBtn").GetComponent<Button> ();
		playBtn.onClick.AddListener (OnPlayBtn);
		playIcon = playBtn.transform.Find ("Icon").GetComponent<Image> ();
		nextBtn = transform.Find ("ViewBG/BG/CenterLayout/Photo/Background/BtnLayout/NextBtn").GetComponent<Button> ();
		nextBtn.onClick.AddListener (OnNextBtn);
		soundToggle = transform.Find ("ViewBG/BG/CenterLayout/Photo/Background/SoundToggle").GetComponent<Toggle> ();
		// On means muted; it is set before the listener is added, so startup doesn't save the
		// settings.
		soundToggle.isOn = _appSet.musicVolume > 0 ? false : true;
		soundToggle.onValueChanged.AddListener (OnSoundToggle);
		loadSliderBG = transform.Find ("ViewBG/BG/CenterLayout/Photo/LoadSliderBG");
		loadAudioSlider = loadSliderBG.Find ("Slider").GetComponent<Slider> ();
		loadSliderBG.gameObject.SetActive (false);
		lyricsObj = transform.Find ("ViewBG/BG/CenterLayout/Lyrics").gameObject;
		lyricsText = lyricsObj.transform.Find ("LyricsBG/Scroll View/Viewport/Content/LyricsText").GetComponent<Text> ();

		listAnimr = transform.Find ("RhymesList/ListBG").GetComponent<Animator> ();
		rhymesParent = transform.Find ("RhymesList/ListBG/Scroll View/Viewport/Content").gameObject;
		scrollItem = transform.Find ("RhymesList/ListBG/Scroll View/Viewport/Item").gameObject;
		if (scrollItem) {
			scrollItem.SetActive (false);
		}

		if (viewType == RhymesOrStory.Story) {
			lastBtn.gameObject.SetActive (false);
			nextBtn.gameObject.SetActive (false);
			lyricsObj.SetActive (false);
			// The board ID is the skin number times ten plus 2 for stories or 1 for rhymes: skin 3
			// gives "32" or "31".
			_boardID = (GlobalData.Instance.GetCurrentSkinToInt()*10 + 2).ToString ();
		} else {
			_boardID = (GlobalData.Instance.GetCurrentSkinToInt()*10 + 1).ToString ();
		}

		// 获取童谣儿歌列表
		GetRhymesList();
	}

	private void Update(){
		if (_bAllow) {
			// Runs only when playback is wanted and the background audio has stopped, whether the
			// clip ended or a handler stopped it.
			if (_bAudioPlaying && !AudioMgr.Instance.IsPlayingBG ()) {
				if (_currentPlayInfo != null) {
					Debug.Log (_pageListIndex + "----------------------------------" + _currentPlayInfo.PageList.Count);
					_bSetArticleInfo = true;
					// Takes the next page while the current article has one; with its pages used
					// up, SetArticleInfo moves to the next queued article.
					if (_currentPlayInfo.PageList.Count > 0 && _pageListIndex < _currentPlayInfo.PageList.Count) {
						_bAllow = false;
						_currentPage = _currentPlayInfo.PageList[_pageListIndex];
						_pageListIndex++;
						PlayRhymesOrStory ();
					} else {
						SetArticleInfo ();
					}
				} else {
					SetArticleInfo ();
				}
			}
		}
	}

	/// <summary>
	/// When the queue is exhausted it clears _bAudioPlaying and resets the icon, which stops Update
	/// until the play button is pressed again.
	/// </summary>
	private void SetArticleInfo(){
		if(_bSetArticleInfo){
			Debug.Log(_currentPlayIndex +"------------------------------ _selectArticleIndex.Count " + _selectArticleIndex.Count);
			if (_selectArticleIndex.Count > 0 && _currentPlayIndex < _selectArticleIndex.Count) {
				_bSetArticleInfo = false;
				_currentPlayInfo = _articleInfoMsgFileds [_selectArticleIndex[_currentPlayIndex]];
				_currentPlayIndex++;
				_pageListIndex = 0;
			} else {
				_bAudioPlaying = false;
				SetPlayBtnState ();
			}
		}
	}
	#endregion

	/// <summary>
	/// 播放童谣
	/// </summary>
	private void PlayRhymesOrStory(){
		string url = _currentPage.AudioUrl;
		string imgUrl = _currentPage.ImgUrl;
		Debug.Log (url + "----------------------------------------" + imgUrl);
		// 设置图片
		UseResource(imgUrl, (WWW www)=>{
			_articleTexture = www.texture;
			rawImage.texture = _articleTexture;
		});
		// 播放音频
		UseResource(url, (WWW www)=>{
			_articleAudio = www.audioClip;
			// Played without looping, since Update relies on the background audio stopping on its
			// own to move to the next page.
			AudioMgr.Instance.PlayBG(_articleAudio, false);
			// Paused while the clip loaded: it waits, paused, for the play button.
			if (!_bAudioPlaying) {
				AudioMgr.Instance.PauseBG ();
			}
			// Paging resumes once the clip arrives; on error LoadResource sets this again.
			_bAllow = true;
		}, true);

		titleText.text = "正在播放：" + _currentPage.Title;
		// A page with no words keeps the lyrics of the page before.
		if (!string.IsNullOrEmpty (_currentPage.Words)) {
			lyricsText.text = _currentPage.Words;
		}
	}

	#region 向服务器发送网络请求
	/// <summary>
	/// 向服务器发送获取文章列表的请求
	/// </summary>
	private void GetRhymesList(){
		NetPacket packet = new NetPacket (PacketType.ArticleListMsg);
		ArticleListMsg msg = new ArticleListMsg ();
		msg.BoardID = _boardID;
		// Only the first page of up to 20 articles is requested.
		msg.Page = "1";
		msg.PageSize = "20";
		packet.Proto = msg;
		SendMgr.Instance.Send(packet, typeof(ArticleListMsg),new ArticleListMsgHandler (), (object data)=> {
			ArticleListMsg serverList = data as ArticleListMsg;
			// Nothing is built if the reply isn't an ArticleListMsg or the item template is gone.
			if (serverList == null || !scrollItem) {
				return;
			}
			_articleInfoMsgFileds = serverList.ArticleList;
			for (int i = 0; i < _articleInfoMsgFileds.Count; i++) {
				ArticleInfoMsg msgItem = _articleInfoMsgFileds [i];
				GameObject listItem = UnityTools.AddChild (rhymesParent, scrollItem);
				// The index suffix is read back by OnArticleToggle to find the article.
				listItem.name = "ArticleItem_" + i;
				SetscrollItem (listItem.transform, msgItem);
			}
		});
	}

	private void SetscrollItem(Transform trans, ArticleInfoMsg data){
		Text title = trans.Find ("Title").GetComponent<Text> ();
		title.text = data.Title;
		Toggle toggle = trans.Find ("Toggle").GetComponent<Toggle> ();
		// 触发事件
		EventTrigger trigger2 = toggle.GetComponent<EventTrigger>();
		if (trigger2 == null)
		{
			trigger2 = toggle.gameObject.AddComponent<EventTrigger>();
		}

		// Clicks are caught by an extra PointerClick entry rather than the toggle's value event;
		// OnArticleToggle then reads isOn.
		EventTrigger.Entry pointerClick = new EventTrigger.Entry();
		pointerClick.eventID = EventTriggerType.PointerClick;
		pointerClick.callback = new EventTrigger.TriggerEvent();
		UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(OnArticleToggle);
		pointerClick.callback.AddListener(callback);
		trigger2.triggers.Add(pointerClick);

		trans.gameObject.SetActive (true);
		LoadNetPhotoCompt netImg = trans.Find ("RawImage").GetComponent<LoadNetPhotoCompt> ();
		netImg.SetImgURL (data.ThumbImg);
	}

	#endregion

	#region UI事件响应
	private void OnPlayBtn(){
		// Flipping this flag is what resumes or halts Update's paging, not only the audio.
		_bAudioPlaying = !_bAudioPlaying;
		// 声音状态
		if (_bAudioPlaying) {
			if (_articleAudio) {
				AudioMgr.Instance.UnPauseBG ();
			}
			// 顺序播放时播完最后一个自动从第一个开始播
			if(!AudioMgr.Instance.IsPlayingBG () && _selectArticleIndex.Count > 0 && _currentPlayIndex > _selectArticleIndex.Count - 1){
				_currentPlayIndex = 0;
				_pageListIndex = 0;
				_currentPlayInfo = null;
				_bSetArticleInfo = true;
			}
		} else {
			if (AudioMgr.Instance.IsPlayingBG ()) {
				AudioMgr.Instance.PauseBG ();
			}
		}

		SetPlayBtnState ();
	}

	private void SetPlayBtnState(){
		// 按钮状态
		if (_bAudioPlaying) {
			playIcon.sprite = Resources.Load<Sprite> ("Images/Icons/pause_icon");
			playIcon.SetNativeSize ();
		} else {
			playIcon.sprite = Resources.Load<Sprite> ("Images/Icons/play_icon");
			playIcon.rectTransform.sizeDelta = new Vector2 (45, 45);
		}
	}

	private void OnLastBtn(){
		// Ignored while the list is open or before any page has played.
		if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null) {
			return;
		}
		if (_selectArticleIndex.Count > 0) {
			// Indices point one past the item in play, so stepping back is minus 2: on page index
			// 2 _pageListIndex is 3, becomes 1, and stopping the audio makes Update play page
			// index 1. On an article's first page it steps back to the previous queued article
			// instead.
			if (_pageListIndex - 2 > -1) {
				_pageListIndex -= 2;
				_bAudioPlaying = true;
				AudioMgr.Instance.StopBG ();
			} else if(_currentPlayIndex - 2 > -1){
				_currentPlayIndex -= 2;
				_pageListIndex = 0;
				_currentPlayInfo = null;
				_bSetArticleInfo = true;
				AudioMgr.Instance.StopBG ();
			}
		} 
	}

	private void OnNextBtn(){
		if (_bListBtnOn || _currentPlayInfo == null || _currentPage == null) {
			return;
		}
		if (_selectArticleIndex.Count > 0) {
			// _pageListIndex already names the next page, so stopping the audio is enough for
			// Update to play it; at the last page the article is cleared so SetArticleInfo takes
			// the next one.
			if (_pageListIndex < _currentPlayInfo.PageList.Count) {
				_bAudioPlaying = true;
				AudioMgr.Instance.StopBG ();
			} else if(_currentPlayIndex < _selectArticleIndex.Count){
				_pageListIndex = 0;
				_currentPlayInfo = null;
				_bSetArticleInfo = true;
				AudioMgr.Instance.StopBG ();
			}
		} 
	}

	private void OnSoundToggle(bool value){
		if (_appSet == null) {
			_appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
		}
		// On mutes (volume 0), off restores volume 1; the setting is saved each time.
		if (value) {
			_appSet.musicVolume = 0;
		} else {
			_appSet.musicVolume = 1;
		}
		AudioMgr.Instance.MusicVol = _appSet.musicVolume;
		// 记录数据
		AppDataMgr.Instance.SaveData (typeof(AppSettingsConfig), null);
	}

	/// <summary>
	/// After the first click, opening the list pauses playback and closing it resumes it:
	/// _bAudioPlaying is set to the list state and OnPlayBtn then inverts it.
	/// </summary>
	private void OnListBtn(){
		// 播放动画
		if (listAnimr) {
			listAnimr.SetTrigger ("tChange");
			_bListBtnOn = !_bListBtnOn;
		}

		if (_onNum > 0) {
			_bAudioPlaying = _bListBtnOn;
			OnPlayBtn ();
		}
		_onNum++;
	}

	private void OnBackBtn(){
		ViewMgr.Instance.ShowView ("StorysEntranceView");
		ViewMgr.Instance.CloseView ("RhymesView");
		ViewMgr.Instance.CloseView ("StorysView");
		// Stops the article audio and restarts the looping "Home" music.
		AudioMgr.Instance.StopBG ();
		AudioMgr.Instance.PlayBG ("Home", true);
	}

	private void OnArticleToggle(BaseEventData data){
		GameObject obj = data.selectedObject;
		// 判断要播放的文章
		string name = obj.transform.parent.name;
		// "ArticleItem_7" gives 7, the article's position in _articleInfoMsgFileds.
		string indexS = name.Substring (name.LastIndexOf ('_') + 1);
		int index = System.Convert.ToInt32 (indexS);
		// 增加或移除索引
		Toggle toggle = obj.GetComponent<Toggle> ();
		if (toggle) {
			if (toggle.isOn) {
				if (!_selectArticleIndex.Contains (index)) {
					_selectArticleIndex.Add (index);
				}
			} else {
				if (_selectArticleIndex.Contains(index)) {
					// An article before the play position takes it one back with the later ones.
					if (_selectArticleIndex.IndexOf (index) < _currentPlayIndex) {
						_currentPlayIndex--;
					}
					_selectArticleIndex.Remove (index);
				}
			}

		}
	}
	#endregion

	#region 资源管理
	/// <summary>
	/// 获取资源
	/// </summary>
	/// <param name="url">资源路径</param>
	/// <param name="endCall">加载完成后的回调函数</param>
	/// <param name="bShowSlider">是否显示加载进度条，音频传true</param>
	private void UseResource(string url, UnityAction<WWW> endCall, bool bShowSlider = false){
		// 如果已经下载过则直接返回资源
		if (_resourceDic.ContainsKey (url)) {
			if (endCall != null) {
				endCall (_resourceDic [url]);
			}
		} else {// 重新下载资源
			StartCoroutine (LoadResource (url, endCall, bShowSlider));
		}
	}

	/// <summary>
	/// 下载资源协程
	/// </summary>
	/// <returns>The resource.</returns>
	/// <param name="url">URL.</param>
	/// <param name="endCall">End call.</param>
	private IEnumerator LoadResource(string url, UnityAction<WWW> endCall, bool bShowSlider){
		WWW www = new WWW (url);
		// Kept in a field so ShowLoadSlider can read the progress of the latest download.
		loadWWW = www;
		if (bShowSlider) {
			// Polls progress at once and then every half second until the download ends.
			InvokeRepeating ("ShowLoadSlider", 0.0f, 0.5f);
		}
		yield return www;
		if (bShowSlider) {
			// Stops the repeating ShowLoadSlider call and hides the slider, whether the download
			// succeeded or failed.
			CancelInvoke ();
			loadSliderBG.gameObject.SetActive (false);
		}
		if (www.error != null) {
			Debug.LogError ("error:" + www.error);
			www.Dispose ();
			// A page's audio that fails lets the next page come.
			if (bShowSlider) {
				_bAllow = true;
			}
		} else {
			if (endCall != null) {
				// Only successful downloads with a callback are cached; a failed one is disposed
				// and not kept, so a later request downloads it again.
				if (!_resourceDic.ContainsKey (url) || _resourceDic [url] == null) {
					_resourceDic [url] = www;
				}
				endCall (www);
			}
		}
	}

	private void OnDestroy(){
		// The downloads kept for reuse are released with the view.
		foreach (WWW www in _resourceDic.Values) {
			www.Dispose ();
		}
	}

	private void ShowLoadSlider(){
		// 显示进度条
		if (!loadSliderBG.gameObject.activeSelf) {
			loadSliderBG.gameObject.SetActive (true);
		}
		Debug.Log ("-------------------------------" + "www.progress is " + loadWWW.progress);
		loadAudioSlider.value = loadWWW.progress;
	}
	#endregion

}
