/*
 * Drives an intro sequence of UI tweens with DOTween. Start builds paused tweens for a large title
 * image, a small title image, a cloud and a background, and plays only the background fade at
 * once. The public OnClick methods play the others forward. When the cloud scale tween completes
 * it sets the shared AppFrameStart flag bCGEnd, and Update destroys this object on any frame where
 * that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CG_Control : MonoBehaviour {
    public GameObject m_BigFontObj;
    public GameObject m_SmallFontObj;

    public GameObject m_CloudObj;  
    public GameObject m_BackGround;

    Tweener m_BigFontTW;
    Tweener m_BigFontA_TW;

    Tweener m_SmallFontTW;

    Tweener m_CloudTW;

    Tweener m_BackGroundTW;
    void Start()
    {
        // Tweens are built paused so that a later PlayForward starts them, and SetAutoKill kills
        // each one once it completes.
        m_BigFontTW = m_BigFontObj.transform.DOScale(new Vector3(1.15f, 1.15f,1.15f), 0.75f).SetAutoKill().Pause().SetEase(Ease.OutCubic);
        m_BigFontA_TW = m_BigFontObj.GetComponent<Image>().DOFade(1f, 1).SetAutoKill().Pause();
        m_SmallFontTW = m_SmallFontObj.GetComponent<Image>().DOFade(1f, 1).SetAutoKill().Pause();

        m_CloudTW = m_CloudObj.transform.DOScale(new Vector3(1f,1f, 1f), 0.4f).SetAutoKill().Pause().SetEase(Ease.OutBounce);
        m_CloudTW.OnComplete(NextScence_OnClick);

        m_BackGroundTW = m_BackGround.GetComponent<Image>().DOFade(1, 1.5f).SetAutoKill().Pause().SetEase(Ease.InCubic);
        m_BackGroundTW.PlayForward();
    }

    void Update()
    {
        if (AppFrameStart.Instance != null && AppFrameStart.Instance.bCGEnd)
        {
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// CG前切图动画
    /// </summary>
    public void CGAction_Before_OnClick()
    {
        m_BigFontTW.PlayForward();
        m_BigFontA_TW.PlayForward(); 
    }


    /// <summary>
    /// 切图动画2
    /// </summary>
    public void CGAction_After_OnClick()
    {
        m_SmallFontTW.PlayForward();
    }
    /// <summary>
    /// CG中动态切图
    /// </summary>

    public void ChangeCloudScale_OnClick()
    {
        m_CloudTW.PlayForward();
    }

    public void NextScence_OnClick()
    {
        AppFrameStart.Instance.bCGEnd = true;
    }
}
