/*
 * Switches between two content panels with a pair of toggles and closes itself with the close
 * button. Start shows the More panel first, and each toggle handler acts only when its own toggle
 * turns on, hiding the other panel.
 */
using Galsaro;
using UnityEngine;
using UnityEngine.UI;

public class MoreAfterViewContr : MonoBehaviour
{
    private Button closeBtn;
    private Toggle moreToggle;
    private Toggle afterToggle;
    private GameObject moreObj;
    private GameObject afterObj;

    void Start ()
    {
        closeBtn = transform.Find("BG/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtn);
        moreObj = transform.Find("BG/ContentBG/MoreContent").gameObject;
        afterObj = transform.Find("BG/ContentBG/AfterContent").gameObject;
        moreToggle = transform.Find("BG/ToggleGroup/More").GetComponent<Toggle>();
        afterToggle = transform.Find("BG/ToggleGroup/After").GetComponent<Toggle>();
        moreToggle.onValueChanged.AddListener(OnMoreToggle);
        afterToggle.onValueChanged.AddListener(OnAfterToggle);
        moreObj.SetActive(true);
        afterObj.SetActive(false);
    }

    private void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("AfterView");
    }
    
    private void OnMoreToggle(bool bOn)
    {
        // The off event is ignored; the toggle that turns on at the same moment does the swap.
        if (bOn)
        {
            moreObj.SetActive(true);
            afterObj.SetActive(false);
        }
    }

    private void OnAfterToggle(bool bOn)
    {
        if (bOn)
        {
            moreObj.SetActive(false);
            afterObj.SetActive(true);
        }
    }
}
