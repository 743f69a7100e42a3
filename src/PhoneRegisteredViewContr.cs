/*
 * Registers an account by phone number in two steps through Ane calls with country code 86. The
 * code button requests a verification code, and confirm submits the entered code; each call passes
 * this object's name and the name of the method here meant to get the JSON result, getVCodeResult
 * or registered. When the code check passes, registered sends a RegisteredMsg packet with phone
 * and password, and the server reply closes this dialog and shows the login view. The confirm
 * button is enabled only while the phone, password and code fields all have text.
 */
using System.Collections;
using Galsaro;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PhoneRegisteredViewContr : MonoBehaviour
{
    private Button closeBtn;
    private Button getVCodeBtn;
    private Button SureBtn;
    private InputField phoneInput;
    private InputField passwordInput;
    private InputField vCodeInput;
    /// <summary>
    /// Number the code was requested for; kept so the code is submitted with that number even if
    /// the field is edited afterwards.
    /// </summary>
    private string phone;
    private Outline _sureTextOutLine;

    void Start()
    {
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        getVCodeBtn = transform.Find("BG/getVCode").GetComponent<Button>();
        SureBtn = transform.Find("BG/SureBtn").GetComponent<Button>();
        phoneInput = transform.Find("BG/PhoneInput").GetComponent<InputField>();
        passwordInput = transform.Find("BG/PasswordInput").GetComponent<InputField>();
        vCodeInput = transform.Find("BG/vCode").GetComponent<InputField>();

        phoneInput.onValueChanged.AddListener(OnValueChanged);
        passwordInput.onValueChanged.AddListener(OnValueChanged);
        vCodeInput.onValueChanged.AddListener(OnValueChanged);
        closeBtn.onClick.AddListener(OnCloseBtn);
        getVCodeBtn.onClick.AddListener(OnGetVCodeBtn);
        SureBtn.onClick.AddListener(OnSureBtn);
        _sureTextOutLine = SureBtn.GetComponentInChildren<Outline>();

        SureBtn.interactable = false;
        if (_sureTextOutLine)
        {
            _sureTextOutLine.effectColor = new Color32(191, 191, 191, 255);
        }
    }

    private void OnValueChanged(string value)
    {
        if (string.IsNullOrEmpty(phoneInput.text) || string.IsNullOrEmpty(passwordInput.text) || string.IsNullOrEmpty(vCodeInput.text))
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
        ViewMgr.Instance.CloseView("PhoneRegisteredView");
        ViewMgr.Instance.ShowDefView("LoginView");
    }
    private void OnGetVCodeBtn()
    {
        if (!string.IsNullOrEmpty(phoneInput.text))
        {
            phone = phoneInput.text;
            // The object name and the method name are passed as strings, so renaming
            // getVCodeResult or this GameObject must be matched here.
            Ane.getVerificationCode(this.gameObject.name, "getVCodeResult", "86", phone);
        }
        else
        {
            Debug.Log("--------------------------------------- " + "手机号码不能为空");
            ViewMgr.Instance.Tip("手机号码不能为空", false);
        }

    }
    void logResult(string result)
    {
        Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ " + result);
    }
    void getVCodeResult(string result)
    {
        Debug.Log("--------------------------------------- " + result);
        Hashtable resultHt = MiniJSON.jsonDecode(result) as Hashtable;
        // type 1 marks the reply to a code request and any other type is ignored here; a present
        // error key means sending failed.
        if (Convert.ToInt32(resultHt["type"]) == 1)
        {
            if (resultHt["error"] != null)
            {
                Debug.Log("@@@@@@@@@@@@@-----------" + resultHt["error"]);
                ViewMgr.Instance.Tip("发送失败，请稍后再试", false);
            }
            else
            {
                Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@0000000000******************" + "发送成功");
                ViewMgr.Instance.Tip("发送成功，请注意查看", false);
            }

        }

    }

    private void OnSureBtn()
    {
        // If no code was requested in this session, the current field text is used instead.
        if (phone == null)
        {
            phone = phoneInput.text;
        }
        if (phone == null)
        {
            Debug.Log("---------------------------------------" + "手机号码不能为空 ");
            ViewMgr.Instance.Tip("手机号码不能为空", false);
            return;
        }
        if (passwordInput.text == null)
        {
            Debug.Log("---------------------------------------" + "密码不能为空 ");
            ViewMgr.Instance.Tip("密码不能为空", false);
            return;
        }
        if (vCodeInput.text == null)
        {
            Debug.Log("---------------------------------------" + "验证不能为空 ");
            ViewMgr.Instance.Tip("验证码不能为空", false);
            return;
        }
        // The check result is meant for the method named by the second argument, registered.
        Ane.submitVerificationCode(this.gameObject.name, "registered", "86", phone, vCodeInput.text);
    }
    void registered(string result)
    {
        Debug.Log("--------------@@@@@@@@@@@@@@@---------" + result);
        Hashtable resultHt = MiniJSON.jsonDecode(result) as Hashtable;
        // type 2 marks the reply to a code check; on error only a log line is written and the user
        // sees no tip.
        if (Convert.ToInt32(resultHt["type"]) == 2)
        {
            if (resultHt["error"] != null)
            {
                Debug.Log("@@@@@@@@@@@@@-----------" + resultHt["error"]);
                return;
            }
            Debug.Log("验证成功");
            ViewMgr.Instance.Tip("验证成功", false);
            Priravel.NetPacket packet = new Priravel.NetPacket(Priravel.PacketType.RegisteredMsg);
            XMessage.LoginMsg proto = new XMessage.LoginMsg()
            {
                LoginType = Enum.GetName(typeof(GlobalData.LoginType), GlobalData.LoginType.mobile),
                Mobile = phone,
                Password = passwordInput.text,
            };
            packet.Proto = proto;
            SendMgr.Instance.Send(packet, typeof(XMessage.LoginMsg), new Priravel.RegisteredMsgHandler(), (obj) =>
            {
                XMessage.LoginMsg info = obj as XMessage.LoginMsg;
                ViewMgr.Instance.Tip("注册成功", false);
                ViewMgr.Instance.CloseView("PhoneRegisteredView");
                ViewMgr.Instance.ShowDefView("LoginView");
            });
        }
    }
}
