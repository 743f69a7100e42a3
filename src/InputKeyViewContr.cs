/*
 * Looks up the key input field and two buttons under this object; close closes InputKeyView and
 * sure only writes a debug log line.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class InputKeyViewContr : MonoBehaviour {

    private InputField keyInput;
    private Button closeBtn;
    private Button sureBtn;

    // Use this for initialization
    void Start () {
        // Paths are relative to this transform; if a child is renamed, Find returns null and
        // GetComponent throws.
        keyInput = transform.Find("KeyInput").GetComponent<InputField>();
        closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
        sureBtn = transform.Find("SureBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtn);
        sureBtn.onClick.AddListener(OnSureBtn);
        
	}

    private void OnCloseBtn()
    {
        ViewMgr.Instance.CloseView("InputKeyView");
    }

    private void OnSureBtn()
    {
        Debug.Log("---------------------------------------input key received");
    }
}
