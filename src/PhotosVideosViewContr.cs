/*
 * Entry screen with a back button and photo and video entry buttons; each navigation opens the
 * target view and then closes this one.
 */
using Galsaro;
using UnityEngine;
using UnityEngine.UI;

public class PhotosVideosViewContr : MonoBehaviour
{

    private Button backBtn;
    private Button photosEntranceBtn;
    private Button videosEntranceBtn;

    void Start()
    {

        backBtn = transform.Find("BackBtn").GetComponent<Button>();
        photosEntranceBtn = transform.Find("BG/Photos/EntranceBtn").GetComponent<Button>();
        videosEntranceBtn = transform.Find("BG/Videos/EntranceBtn").GetComponent<Button>();

        backBtn.onClick.AddListener(OnBackBtn);
        photosEntranceBtn.onClick.AddListener(OnPhotosEntranceBtn);
        videosEntranceBtn.onClick.AddListener(OnVideosEntranceBtn);
    }

    private void OnVideosEntranceBtn()
    {
    }

    private void OnPhotosEntranceBtn()
    {
        ViewMgr.Instance.ShowView("PhotoAlbumView");
        ViewMgr.Instance.CloseView("PhotosVideosView");
    }

    private void OnBackBtn()
    {
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("PhotosVideosView");
    }
}
