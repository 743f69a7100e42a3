/*
 * Settings panel that binds three volume sliders to the stored AppSettingsConfig and passes each
 * change on to AudioMgr. Start reads the stored volumes into the sliders before attaching
 * listeners, then wires the close, clear-cache and feedback buttons. Volume changes live only in
 * the config object while the panel is open; this panel writes them out through SaveData when its
 * close button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class SettingViewContr : MonoBehaviour {

    private Button closeBtn;            //关闭按钮
    private Button clearCacheBtn;       //清空缓存按钮
    private Button feedbackBtn;         //反馈按钮

    private Slider soundSlider;         //音效
    private Slider buttonSlider;        //按键
    private Slider musicSlider;         //音乐

    private AppSettingsConfig _appSet;      //音频设置

	void Start () {
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        clearCacheBtn = transform.Find("BG/ClearCacheBtn").GetComponent<Button>();
        feedbackBtn = transform.Find("BG/FeedbackBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtn);
        clearCacheBtn.onClick.AddListener(OnClearCacheBtn);
        feedbackBtn.onClick.AddListener(OnFeedbackBtn);


        //调节音频
        _appSet = AppDataMgr.Instance.GetDataObj<AppSettingsConfig>() as AppSettingsConfig;
        soundSlider = transform.Find("BG/SliderBG/SoundText/Slider").GetComponent<Slider>();
        buttonSlider = transform.Find("BG/SliderBG/ButtonText/Slider").GetComponent<Slider>();
        musicSlider = transform.Find("BG/SliderBG/MusicText/Slider").GetComponent<Slider>();
        // The slider values are set before the onValueChanged listeners are added, so these
        // assignments do not call the handlers or write back to AudioMgr.
        soundSlider.value = _appSet.soundVolume;
        buttonSlider.value = _appSet.buttonVolume;
        musicSlider.value = _appSet.musicVolume;

        soundSlider.onValueChanged.AddListener(OnSoundSlider);
        buttonSlider.onValueChanged.AddListener(OnButtonSlider);
        musicSlider.onValueChanged.AddListener(OnMusicSlider);
    }
    #region 音频
    /// <summary>
    /// Each handler stores the value in the shared config object and then hands the same value to
    /// AudioMgr, so the new volume takes effect at once while saving waits for the close button.
    /// </summary>
    private void OnSoundSlider(float value)
    {
        _appSet.soundVolume = value;
        AudioMgr.Instance.SoundVol = _appSet.soundVolume;
    }

    private void OnButtonSlider(float value)
    {
        _appSet.buttonVolume = value;
        AudioMgr.Instance.ButtonVol = _appSet.buttonVolume;
    }

    private void OnMusicSlider(float value)
    {
        _appSet.musicVolume = value;
        AudioMgr.Instance.MusicVol = _appSet.musicVolume;
    }
    #endregion

    private void OnCloseBtn()
    {
        // One save call writes all three volumes together, just before the view is closed.
        AppDataMgr.Instance.SaveData(typeof(AppSettingsConfig), null);
        ViewMgr.Instance.CloseView("SettingView");
    }

    private void OnClearCacheBtn()
    {
        // Clearing the cache is handled by a separate view; this button only opens it.
        ViewMgr.Instance.ShowView("ClearCacheView");
    }

    private void OnFeedbackBtn()
    {
    }
}
