/*
 * Puts a Button on cooldown after each click: OnBtn disables it, tints the child Text and starts a
 * once-per-second CoolingInvoke that shows the remaining seconds. ResetText restores
 * interactivity, colour and the saved label once the count drops below 1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button冷却计时CD组件
/// </summary>
public class ButtonCoolTimeCompt : MonoBehaviour
{
    public Text m_textComp;
    Button _btnComp;
    int _coolingTime;
    public int m_coolingTime = 60;

    string _defaultTextStr = string.Empty;
    string _coolingFormat = "{0}秒";

    void Start()
    {
        _btnComp = this.GetComponent<Button>();
        m_textComp = this.GetComponentInChildren<Text>();

        _btnComp.onClick.AddListener(OnBtn);
    }


    void OnBtn()
    {
        _btnComp.interactable = false;//默认按钮不可点击

        _coolingTime = m_coolingTime;

        InvokeRepeating("CoolingInvoke", 0, 1);//事件函数调入，时间函数超过规定时间帧就会自动调用

        if (m_textComp)
        {
            // Saved at click time so ResetText can put back the label that the countdown
            // overwrites.
            _defaultTextStr = m_textComp.text;
            m_textComp.color = new Color32(255, 123, 123, 255);
        }
    }

    void CoolingInvoke()
    {
        // With m_coolingTime 3, the ticks at 0, 1 and 2 seconds show 3, 2 and 1, and the fourth
        // tick resets; a cooldown of 0 resets on the first tick.
        if (_coolingTime < 1)
        {
            ResetText();
        }
        else if (m_textComp)
        {
            m_textComp.text = string.Format(_coolingFormat, _coolingTime);
        }
        _coolingTime--;
    }

    void ResetText()
    {
        CancelInvoke("CoolingInvoke");
        _btnComp.interactable = true;

        if (m_textComp)
        {
            m_textComp.color = Color.white;
            m_textComp.text = _defaultTextStr;
        }
    }
}
