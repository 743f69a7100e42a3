/*
 * Plays a video into a RawImage and drives its on-screen controls. Start finds the child controls
 * by name, points the MediaPlayerCtrl at the RawImage's object and hooks the buttons and sliders.
 * Update polls the player once a second to move the progress bar and show the time left, except
 * while the pointer is held on the bar, which the two EventTrigger entries set and clear. Moving
 * the bar seeks the player, but never past the position already played. The play button toggles
 * pause, and the back button swaps this view for the activation view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Priravel;
using XMessage;
using Galsaro;

/// <summary>
/// 播放媒体（古事小子）
/// </summary>
public class PlayMediaViewContr : MonoBehaviour {
	private MediaPlayerCtrl vedioManager;
	private RawImage targetImage;
	private Button backBtn;
	private Button playBtn;
	private Slider progressBar;
	private Slider volumeBar;
	private Text progressText, volumeText;

	/// <summary>
	/// Set between pointer down and pointer up on the progress bar; while it is set, Update leaves
	/// the bar alone so the periodic refresh doesn't move the handle under the finger.
	/// </summary>
	private bool _bProgressDown;
	private float _delSecond;

	private void Start(){
		vedioManager = transform.Find ("VedioManager").GetComponent<MediaPlayerCtrl> ();
		targetImage = transform.Find ("TargetImage").GetComponent<RawImage> ();
		vedioManager.m_TargetMaterial = targetImage.gameObject;
		vedioManager.m_objResize = targetImage.gameObject;

		backBtn = transform.Find ("BackBtn").GetComponent<Button> ();
		playBtn = transform.Find ("PlayBtn").GetComponent<Button> ();
		progressBar = transform.Find ("ProgressBar").GetComponent<Slider> ();
		progressText = progressBar.transform.Find ("BarText").GetComponent<Text> ();
		volumeBar = transform.Find ("VolumeBar").GetComponent<Slider> ();
		volumeText = volumeBar.transform.Find ("BarText").GetComponent<Text> ();

		backBtn.onClick.AddListener (OnBackBtn);
		playBtn.onClick.AddListener (OnPlayBtn);
		progressBar.onValueChanged.AddListener (ChangeProgressBar);

		// An EventTrigger already on the bar is reused, otherwise one is added; its two entries
		// only raise and clear _bProgressDown.
		EventTrigger trigger = progressBar.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = progressBar.gameObject.AddComponent<EventTrigger>();
		}

		EventTrigger.Entry down = new EventTrigger.Entry();
		down.eventID = EventTriggerType.PointerDown;
		down.callback = new EventTrigger.TriggerEvent();
		UnityAction<BaseEventData> callback1 = new UnityAction<BaseEventData>(OnPointDownProgressBar);
		down.callback.AddListener(callback1);
		trigger.triggers.Add(down);

		EventTrigger.Entry upEnt = new EventTrigger.Entry();
		upEnt.eventID = EventTriggerType.PointerUp;
		upEnt.callback = new EventTrigger.TriggerEvent();
		UnityAction<BaseEventData> callback2 = new UnityAction<BaseEventData>(OnPointUpProgressBar);
		upEnt.callback.AddListener(callback2);
		trigger.triggers.Add(upEnt);

		volumeBar.onValueChanged.AddListener (ChangeVlumeBar);
	}

	private void Update(){
		if (!_bProgressDown) {
			_delSecond += Time.deltaTime;
			// The bar and the time left are refreshed once a second.
			if (_delSecond >= 1) {
				_delSecond = 0;
				progressBar.value = (float)vedioManager.GetSeekPosition () / vedioManager.GetDuration ();
				SetProgressText ();
			}
		}
	}

	#region 控件相直接关内容
	private void SetVlumeText(){
	}

	/// <summary>
	/// Shows remaining time, not elapsed time, without zero padding: a duration of 3,725,000 at
	/// position 0 gives leftTime 3725, so second 5, minute 62 % 60 = 2, hour 1, shown as "1:2:5".
	/// </summary>
	private void SetProgressText(){
		long leftTime = (vedioManager.GetDuration () - vedioManager.GetSeekPosition ())/1000;
		int second = (int)(leftTime) % 60;
		int minute = (int)(leftTime / 60) % 60;
		int houre = (int)(leftTime) / 3600;
		progressText.text =  houre + ":" + minute+ ":" + second ;
	}
	#endregion

	private void ChangeVlumeBar(float value){
		
	}

	#region
	private void OnPointDownProgressBar(BaseEventData data){
		_bProgressDown = true;
	}
	private void OnPointUpProgressBar(BaseEventData data){
		_bProgressDown = false;
	}
	/// <summary>
	/// The value is clamped to the played fraction and written back to the bar, so the player only
	/// seeks backwards: with 40,000 of 100,000 played, a drag to 0.7 becomes 0.4 and SeekTo(40000);
	/// while GetDuration is 0 nothing happens.
	/// </summary>
	private void ChangeProgressBar(float value){
		if (vedioManager.GetDuration () != 0) {
			float valueG = (float)vedioManager.GetSeekPosition () / vedioManager.GetDuration();
			if (value > valueG) {
				value = valueG;
			}
			vedioManager.SeekTo ((int)(value * vedioManager.GetDuration()));
			progressBar.value = value;
			SetProgressText ();
		}
	}
	#endregion

	/// <summary>
	/// Only PLAYING and PAUSED are toggled; in any other player state the button does nothing.
	/// </summary>
	private void OnPlayBtn(){
		if (vedioManager.GetCurrentState () == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING) {
			vedioManager.Pause ();
		} else if (vedioManager.GetCurrentState () == MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED) {
			vedioManager.Play ();
		}
	}

	private void OnBackBtn(){
		ViewMgr.Instance.CloseView ("PlayMediaView");
		ViewMgr.Instance.ShowView ("ActivationView");
	}
}
