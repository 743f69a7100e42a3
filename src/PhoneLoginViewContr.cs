/*
 * Phone number and password login dialog. The confirm button stays disabled, with a grey text
 * outline, until both fields have text, and every field change re-checks this. The other buttons
 * swap this dialog for the register or password reset dialogs, or return to the login view.
 * Confirm closes the dialog, shows the login view and starts the phone login; on success the login
 * view is hidden and the home view opened.
 */
using Galsaro;
using UnityEngine;
using UnityEngine.UI;

public class PhoneLoginViewContr : MonoBehaviour
{
    private Button closeBtn;
    private Button registeredBtn;
    private Button retrievePasswordBtn;
    private Button SureBtn;
    private InputField phoneInput;
    private InputField passwordInput;
    private Outline _sureTextOutLine;

    void Start ()
    {
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        registeredBtn = transform.Find("BG/RegisteredBtn").GetComponent<Button>();
        retrievePasswordBtn = transform.Find("BG/RetrievePasswordBtn").GetComponent<Button>();
        retrievePasswordBtn = transform.Find("BG/RetrievePasswordBtn").GetComponent<Button>();
        SureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        phoneInput = transform.Find("BG/PhoneInput").GetComponent<InputField>();
        passwordInput = transform.Find("BG/PasswordInput").GetComponent<InputField>();

        phoneInput.onValueChanged.AddListener(OnValueChanged);
        passwordInput.onValueChanged.AddListener(OnValueChanged);
        closeBtn.onClick.AddListener(OnCloseBtn);
        registeredBtn.onClick.AddListener(OnRegisteredBtn);
        retrievePasswordBtn.onClick.AddListener(OnRetrievePasswordBtn);
        SureBtn.onClick.AddListener(OnSureBtn);
        _sureTextOutLine = SureBtn.GetComponentInChildren<Outline>();

        // Matches the empty start state, since OnValueChanged only runs once a field changes.
        SureBtn.interactable = false;
        if (_sureTextOutLine)
        {
            _sureTextOutLine.effectColor = new Color32(191, 191, 191, 255);
        }
    }

    /// <summary>
    /// The passed value is not used; both fields are read, so an edit in either one updates the
    /// same button state.
    /// </summary>
    private void OnValueChanged(string value)
    {
        if (string.IsNullOrEmpty(phoneInput.text) || string.IsNullOrEmpty(passwordInput.text))
        {
            SureBtn.interactable = false;
            if (_sureTextOutLine)
            {
                _sureTextOutLine.effectColor = new Color32(191, 191, 191, 255);
            }
        }
        else
        {
            SureBtn.interactable = true;
            if (_sureTextOutLine)
            {
                _sureTextOutLine.effectColor = new Color32(159, 95, 0, 255);
            }
        }
    }

    private void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("PhoneLoginView");
        ViewMgr.Instance.ShowDefView("LoginView");
    }

    private void OnRegisteredBtn()
    {
        ViewMgr.Instance.ShowView("PhoneRegisteredView");
        ViewMgr.Instance.CloseView("PhoneLoginView");
    }

    private void OnRetrievePasswordBtn()
    {
        ViewMgr.Instance.ShowView("PhoneRetrievePasswordView");
        ViewMgr.Instance.CloseView("PhoneLoginView");
    }

    private void OnSureBtn()
    {
        // The dialog is closed before the login result arrives, so whatever the result, the user
        // is back on the login view until the success callback moves on.
        ViewMgr.Instance.CloseView("PhoneLoginView");
        ViewMgr.Instance.ShowDefView("LoginView");
        LoginMgr.Instance.PhoneLogin(phoneInput.text, passwordInput.text, () =>
        {
            ViewMgr.Instance.Tip("登录成功", false);
            HideMe();
            ViewMgr.Instance.HideDefView("LoginView");
            ViewMgr.Instance.ShowView("HomeView");
            AppFrameStart.Instance.bShowLST = true;
        });
    }
    private void HideMe()
    {
        ViewMgr.Instance.CloseView("PhoneLoginView");
    }
}
