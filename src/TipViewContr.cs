/*
 * Shows a short text popup that destroys itself two seconds after Awake, whether or not its text
 * was ever set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipViewContr : MonoBehaviour
{
    UnityEngine.UI.Text tipContent;

 
    void Awake()
    {
        tipContent = transform.Find("Text").GetComponent<Text>();

        // Die is called by its name here, so renaming the method silently stops the timeout.
        Invoke("Die", 2f);
    }

    /// <summary>
    /// 设置文本信息
    /// </summary>
    /// <param name="content"></param>
    public void SetTipContent(string content)
    {
        if (tipContent)
        {
            tipContent.text = content;
        }

    }

    /// <summary>
    /// 死亡
    /// </summary>
    void Die()
    {
        GameObject.Destroy(this.gameObject);
    }
}
