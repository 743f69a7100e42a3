/*
 * Runs a confirm dialog with a message, a confirm button and a close button that can be hidden.
 * Child lookups happen in Awake, so callers can set the text, the button state and the callbacks
 * right after instantiating it. Either button runs its callback, if one was set, and then destroys
 * the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class TipAndCallViesContr : MonoBehaviour
{
    Button closeBtn;
    Button sureBtn;
    UnityEngine.UI.Text tipContent;

    UnityEngine.Events.UnityAction _sureCall = null;
    UnityEngine.Events.UnityAction _closeCall = null;

    /// <summary>
    /// The callbacks are write-only; if one stays null, its button just closes the dialog.
    /// </summary>
    public UnityEngine.Events.UnityAction SureCall { set { _sureCall = value; } }
    public UnityEngine.Events.UnityAction CloseCall { set { _closeCall = value; } }

    void Awake()
    {
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);

        sureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        sureBtn.onClick.AddListener(OnSureBtn);

        tipContent = transform.Find("BG/Content").GetComponent<Text>();
    }

    public void SetTipContent(string content)
    {
        tipContent.text = content;
    }

    public void SetCloseBtnActive(bool b)
    {
        closeBtn.gameObject.SetActive(b);
    }

    void OnCloseBtn()
    {
        if (_closeCall != null)
        {
            _closeCall();
        }
        GameObject.Destroy(this.gameObject);
    }

    void OnSureBtn()
    {
        if (_sureCall != null)
        {
            _sureCall();
        }
        GameObject.Destroy(this.gameObject);
    }
}
