/*
 * Wires the activation screen's buttons, found by child path under this object, to view changes,
 * an AR scene load and a two-step asset bundle load that ends by spawning a monster object.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using UnityEngine.SceneManagement;

public class ActivationViewContr : MonoBehaviour {

    private Button freeTiralBtn;
    private Button inputKeyBtn;
    private Button loadABTestBtn;
    private Button playMovieBtn;
    private Button arBtn;

    private void Start()
    {
        freeTiralBtn = transform.Find("FreeTrialBtn").GetComponent<Button>();
        inputKeyBtn = transform.Find("InputKeyBtn").GetComponent<Button>();

        freeTiralBtn.onClick.AddListener(OnFreeTiralBtn);
        inputKeyBtn.onClick.AddListener(OnInputKeyBtn);

        loadABTestBtn = transform.Find("LoadABTestBtn").GetComponent<Button>();
        loadABTestBtn.onClick.AddListener(OnLoadABTestBtn);

        playMovieBtn = transform.Find("PlayMovieBtn").GetComponent<Button>();
        playMovieBtn.onClick.AddListener(OnPlayMovieBtn);

        arBtn = transform.Find("ARBtn").GetComponent<Button>();
        // The AR button loads the AR scene and then removes the children of the UI root node
        // returned by UISystem.
        arBtn.onClick.AddListener(delegate {
            SceneManager.LoadScene("AR");
            Galsaro.UnityTools.RemoveChild(UISystem.Instance.GetRootNode());
        });
    }

    private void OnPlayMovieBtn()
    {
        ViewMgr.Instance.CloseView("ActivationView");
        ViewMgr.Instance.ShowView("PlayMediaView");
    }

    private void OnLoadABTestBtn()
    {
        // Loading runs in two callback steps: the manifest first, then the monster bundle in
        // LoadAssetBundlesManifestCallback.
        Load.LoadAssetBundlesManifest(LoadAssetBundlesManifestCallback);
    }

    private void OnFreeTiralBtn()
    {

    }

    private void OnInputKeyBtn()
    {
        ViewMgr.Instance.ShowView("InputKeyView");
    }

    #region LoadAssets
    private void LoadAssetBundlesManifestCallback()
    {
        Load ld = new Load("monster", MonsterLoadCallback);
        ld.BeginLoad();
    }

    private void MonsterLoadCallback()
    {
        // If ABMgr holds no monster item once loading ends, nothing is spawned.
        if (!ABMgr.Instance.IsContainItem("monster"))
        {
            return;
        }

        GameObject item = ABMgr.Instance.GetItemChild("monster", "monster") as GameObject;
        Instantiate(item);
    }

    #endregion
}
