using UnityEngine;
using UnityEngine.UI;
using Galsaro;

/// <summary>
/// Cache-clearing dialog with photo, video and audio toggles and a size label for each; only
/// closing the dialog has any effect.
/// </summary>
public class ClearCacheView : MonoBehaviour {

    #region UI
    private Button closeBtn;
    private Button sureBtn;
    private Toggle photoToggle;
    private Toggle videoToggle;
    private Toggle audioToggle;
    private Text photoSize;
    private Text videoSize;
    private Text audioSize;
    #endregion

    // Use this for initialization
    void Start () {
        // Every path below is looked up under "BG", so a renamed node makes Find return null and
        // the GetComponent call that follows throws.
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);

        sureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        sureBtn.onClick.AddListener(OnSureBtn);

        photoToggle = transform.Find("BG/ToggleBG/PhotoCache/Toggle").GetComponent<Toggle>();
        photoToggle.onValueChanged.AddListener(OnPhotoToggleChange);

        videoToggle = transform.Find("BG/ToggleBG/VideoCache/Toggle").GetComponent<Toggle>();
        videoToggle.onValueChanged.AddListener(OnVideoToggleChange);

        audioToggle = transform.Find("BG/ToggleBG/AudioCache/Toggle").GetComponent<Toggle>();
        audioToggle.onValueChanged.AddListener(OnAudioToggleChange);

        InitCacheSize();
    }

    private void InitCacheSize()
    {

    }

    private void OnSureBtn()
    {

    }

    private void OnCloseBtn()
    {
        // Closes by this fixed view name, so the prefab has to be registered under
        // "ClearCacheView".
        Singleton<ViewMgr>.Instance.CloseView("ClearCacheView");
    }

    private void OnPhotoToggleChange(bool value)
    {

    }

    private void OnVideoToggleChange(bool value)
    {

    }

    private void OnAudioToggleChange(bool value)
    {

    }
}
