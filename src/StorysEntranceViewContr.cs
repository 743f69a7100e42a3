/*
 * Wires the story entrance screen's back, rhymes and story buttons so that each one opens its
 * target view through ViewMgr and then closes this entrance view.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;

public class StorysEntranceViewContr : MonoBehaviour
{

    Button backBtn = null;
    Button rhymesBtn = null;
    Button storyBtn = null;
    // Use this for initialization
    void Start()
    {
        // The paths are relative to this object, so the prefab must keep BackBtn at its root and
        // the other two buttons under BG, or Start throws.
        backBtn = transform.Find("BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBackBtn);

        rhymesBtn = transform.Find("BG/RhymesBtn").GetComponent<Button>();
        rhymesBtn.onClick.AddListener(OnRhymesBtn);

        storyBtn = transform.Find("BG/StoryBtn").GetComponent<Button>();
        storyBtn.onClick.AddListener(OnStoryBtn);

    }

    void OnStoryBtn()
    {
        ViewMgr.Instance.ShowView("StorysView");
        ViewMgr.Instance.CloseView("StorysEntranceView");
    }

    void OnRhymesBtn()
    {
        ViewMgr.Instance.ShowView("RhymesView");
        ViewMgr.Instance.CloseView("StorysEntranceView");
    }

    void OnBackBtn()
    {
        ViewMgr.Instance.ShowView("HomeView");
        ViewMgr.Instance.CloseView("StorysEntranceView");
    }
}
