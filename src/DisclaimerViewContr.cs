/*
 * Closes its own view when the optional, inspector-assigned close button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class DisclaimerViewContr : MonoBehaviour {

    public Button closeBtn;

    private void Start()
    {
        if (closeBtn)
        {
            closeBtn.onClick.AddListener(OnCloseBtn);
        }       
    }

    private void OnCloseBtn()
    {
        // Drops the (Clone) suffix Unity adds to instantiated objects, so CloseView gets the
        // prefab's name.
        ViewMgr.Instance.CloseView(gameObject.name.Replace("(Clone)",string.Empty));
    }
}
