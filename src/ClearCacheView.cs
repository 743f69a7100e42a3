using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using System.Collections;
using System.IO;

/// <summary>
/// Cache-clearing dialog with photo, video and audio toggles and the sizes of the photo and audio
/// caches (video has no cache folder); sure clears the checked caches.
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
        photoSize = transform.Find("BG/ToggleBG/PhotoCache/Size").GetComponent<Text>();
        audioSize = transform.Find("BG/ToggleBG/AudioCache/Size").GetComponent<Text>();
        photoSize.text = CacheSize(HUtility.Instance.GetLocalTexturePath());
        audioSize.text = CacheSize(HUtility.Instance.GetLocalAudioPath());
    }

    private void OnSureBtn()
    {
        if (photoToggle.isOn)
        {
            ClearCache(HUtility.Instance.GetLocalTexturePath());
        }
        if (audioToggle.isOn)
        {
            ClearCache(HUtility.Instance.GetLocalAudioPath());
        }
        InitCacheSize();
    }

    /// <summary>
    /// The size of a cache folder's files, in KB.
    /// </summary>
    private string CacheSize(string folder)
    {
        long bytes = 0;
        foreach (string file in Directory.GetFiles(folder))
        {
            bytes += new FileInfo(file).Length;
        }
        return (bytes / 1024f).ToString("0.0") + "KB";
    }

    /// <summary>
    /// Deletes a cache folder's files and forgets them in the story cache, so a later read downloads
    /// them again.
    /// </summary>
    private void ClearCache(string folder)
    {
        foreach (string file in Directory.GetFiles(folder))
        {
            File.Delete(file);
        }
        Hashtable urlToLocalPath = (AppDataMgr.Instance.GetDataObj<StoryDataConfig>() as StoryDataConfig).urlToLocalPath;
        foreach (object url in new ArrayList(urlToLocalPath.Keys))
        {
            if (!File.Exists(urlToLocalPath[url] as string))
            {
                urlToLocalPath.Remove(url);
            }
        }
        AppDataMgr.Instance.SaveData(typeof(StoryDataConfig));
    }

    private void OnCloseBtn()
    {
        // Closes by this fixed view name, so the prefab has to be registered under
        // "ClearCacheView".
        ViewMgr.Instance.CloseView("ClearCacheView");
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
