/*
 * Sets up the AR scene root: Awake stores this component as the static instance and adds animator,
 * music and touch manager components to its object. Start then shows the AR interface, and
 * LateUpdate raises RootEventHandler once per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ARRoot : MonoBehaviour
{
    public delegate void RootUpdate();
    public event RootUpdate RootEventHandler;

    private static ARRoot _instance;

    public static ARRoot Instance
    {
        get { return _instance; }
    }
    private ARRoot() { }
    void Awake()
    {
        // Each Awake overwrites the instance, so the most recently woken ARRoot is the one
        // Instance returns.
        _instance = this;
        gameObject.AddComponent<GlobalAnimatorManager>();
        gameObject.AddComponent<GlobalMusicContro>();
        gameObject.AddComponent<ar_touch_manager>();
    }

    void Start()
    {
        if (ViewMgr.Instance.bDemo)
        {
            Transform camerCanvas = GameObject.Find("Canvas").transform;
            GameObject obj = Instantiate(Resources.Load<GameObject>("ARUI"));
            obj.transform.SetParent(camerCanvas, false);
        }
        else
        {
            ViewMgr.Instance.ShowView("ARUIView");
        }
    }

    void LateUpdate()
    {
        // The null check skips the call when nothing has subscribed; LateUpdate runs after every
        // Update of the frame.
        if (RootEventHandler != null)
        {
            RootEventHandler();
        }
    }
}
