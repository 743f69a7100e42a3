/*
 * Wires the start button on the Page_05 guide page to show the LoginView default view and then
 * close the guide pages view.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePagesViewContr : MonoBehaviour {

    private Button startBtn;

    private void Start()
    {
        startBtn = transform.Find("Scroll View/Viewport/Content/Page_05/StartBtn").GetComponent<Button>();
        startBtn.onClick.AddListener(OnStartBtn);
    }

    // 开始体验
    private void OnStartBtn()
    {
        ViewMgr.Instance.ShowDefView("LoginView");
        ViewMgr.Instance.CloseView("GuidePagesView");
    }
}
