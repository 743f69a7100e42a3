/*
 * Download progress view that exposes its latest instance through a static property so download
 * code can push progress and status text to it. The SetDownloadInfo overloads only store values;
 * Update copies them to the slider and label at most every 0.1 seconds, so frequent calls cost
 * just field writes. The int overload builds the text from a status code, and code 3 hides this
 * view and the AR assets download view instead.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class SoueceDownloadViewContr : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake to the most recently awakened instance; null before any instance has
    /// awoken.
    /// </summary>
    public static SoueceDownloadViewContr Instance { get { return _instance; } }
    private static SoueceDownloadViewContr _instance = null;

    private Slider _loadSlider;
    private Text _loadText;

    private float _progress;
    private float _changeTime;

    private string _textTipFormat = "资源下载中...{0}%";
    private string _unpacking = "资源下载完毕，解压中...";
    private string _tipStr = string.Empty;

    void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        _loadSlider = transform.Find("LoadSlider").GetComponent<Slider>();
        _loadText = transform.Find("LoadSlider/TipText").GetComponent<Text>();
    }

    void Update()
    {
        _changeTime += Time.deltaTime;
        // The UI refresh is throttled: the timer accumulates frame time, and the slider and text
        // are written once it passes 0.1 s, then it restarts from zero.
        if (_changeTime > 0.1f)
        {
            _changeTime = 0.0f;
            _loadSlider.value = _progress;
            _loadText.text = _tipStr;
        }
    }

    /// <summary>
    /// 显示下载进度
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="tipStr"></param>
    public void SetDownloadInfo(float progress, string tipStr)
    {
        _progress = progress;
        _tipStr = tipStr;
    }

    /// <summary>
    /// 显示下载进度
    /// </summary>
    /// <param name="type"></param>
    /// <param name="progress"></param>
    public void SetDownloadInfo(int type, float progress)
    {
        _progress = progress;
        if (type == 1)
        {
            // Type 1 shows the percentage truncated to an integer, e.g. progress 0.457 gives
            // "45%".
            _tipStr = string.Format(_textTipFormat, (int)(_progress * 100));
        }
        else if (type == 2)
        {
            _tipStr = _unpacking;
        }
        else if (type == 3)
        {
            // Type 3 stores the progress but leaves the text unchanged and hides both download
            // views by name.
            ViewMgr.Instance.HideDefView("SoueceDownloadView");
            ViewMgr.Instance.HideDefView("ARAssetsDownloadView");
        }
    }
}
