/*
 * Back button handling for the photos screen: it opens the photos and videos view, then closes
 * this one.
 */
using Galsaro;
using UnityEngine;
using UnityEngine.UI;

public class PhotosViewContr : MonoBehaviour
{
    private Button backBtn;

    void Start()
    {
        backBtn = transform.Find("BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);
    }
    private void OnBackBtn()
    {
        ViewMgr.Instance.ShowView("PhotosVideosView");
        ViewMgr.Instance.CloseView("PhotosView");
    }
}
