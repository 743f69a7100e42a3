/*
 * Turns a ScrollRect into a paged horizontal guide. Start shifts the content left by half the
 * width a photo of photoPixels' aspect ratio takes at the screen height, and reads the page width
 * from the first child's LayoutElement. Drag start and end record the pointer in view-local
 * coordinates. On release, CheckScrollTargetPos turns a long enough horizontal drag into a
 * one-page step, clamps the page, updates the indicator toggles and starts a repeating tween that
 * eases the content to that page. A new drag stops the tween.
 */
using System.Collections.Generic;
using Galsaro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuidePagesCompt : ScrollRect
{
    //屏幕的屏数
    [SerializeField]
    [HideInInspector]
    public int maxPage = 4;

    //图片宽高
    [SerializeField]
    [HideInInspector]
    public Vector2 photoPixels = new Vector2(1920, 1080);

    [SerializeField]
    [HideInInspector]
    public Vector2 screenPixels = new Vector2(1920, 1080);

    [SerializeField]
    [HideInInspector]
    public Transform pagePointsParent;

    //是否显示分场景点
    [SerializeField]
    [HideInInspector]
    public bool showPagePoints = true;

    private float _preferredWidth;

    private int _currentPage;

    //点列表
    private List<Transform> pagePointsList = new List<Transform>();

    Vector2 _offsetV2 = Vector2.zero;

    Vector2 _targetScrollPos = Vector2.zero;

    bool _dragging;

    Vector2 _pointerStartLocalCursor = Vector2.zero;

    Vector2 _dragOffsetPos = Vector2.zero;

    protected override void Start()
    {
        base.Start();

        // With the default 1920x1080 photo and screen sizes, photoScale is about 1.78, scaleWidth
        // is 1920 and the content starts at x = -960.
        float photoScale = photoPixels.x / photoPixels.y;

        float scaleWidth = screenPixels.y * photoScale;

        float offset = scaleWidth / 2;

        _offsetV2 = new Vector2(-offset, 0);

        content.anchoredPosition = _offsetV2;

        Transform item = content.transform.GetChild(0);

        if (item != null)
        {
            LayoutElement item_layout = item.GetComponent<LayoutElement>();

            // The preferred width of the first page is used as the distance between pages when
            // computing the target position.
            _preferredWidth = item_layout.preferredWidth;
        }


        if (showPagePoints)
        {
            InitPagePoints();
        }
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);

        _pointerStartLocalCursor = Vector2.zero;

        // Both ends of the drag are converted into viewRect's local space, so their difference is
        // a local-space distance.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out _pointerStartLocalCursor);

        _dragging = true;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

        Vector2 pointerCursor = Vector2.zero;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerCursor);

        _dragOffsetPos = pointerCursor - _pointerStartLocalCursor;

        CheckScrollTargetPos();

        _dragging = false;
    }

    void CheckScrollTargetPos()
    {
        int direct = 0;
        // A drag longer than a fifth of screenPixels.x (384 by default) moves one page. For an
        // offset of (-500, 0) the normalized x is -1, so the page goes up by one; a rightward drag
        // goes back. A mostly vertical drag can round to 0, and a short drag leaves the page
        // unchanged and just snaps back.
        if (Mathf.Abs(_dragOffsetPos.x) > screenPixels.x / 5)
        {
            direct = Mathf.RoundToInt(_dragOffsetPos.normalized.x);

            _currentPage -= direct;
        }

        if (_currentPage > maxPage - 1)
        {
            _currentPage = maxPage - 1;
        }
        else if (_currentPage < 0)
        {
            _currentPage = 0;
        }

        if (showPagePoints)
        {
            SetPagePoint();
        }
        // Velocity is cleared so ScrollRect inertia does not keep moving the content against the
        // tween.
        velocity = Vector2.zero;
        // Page 2 with a page width of 1920 and the default offset gives x = -3840 - 960 = -4800.
        _targetScrollPos = new Vector2(-_currentPage * _preferredWidth, 0) + _offsetV2;


        //tween dir
        InvokeRepeating("ContentTweenToTargetPos", 0f, 0.015f);
    }

    void ContentTweenToTargetPos()
    {
        if (_dragging)
        {
            // CancelInvoke with no argument stops every Invoke on this component, including this
            // tween.
            CancelInvoke();
            return;
        }

        Vector2 dir = _targetScrollPos - content.anchoredPosition;

        // At a 0.015 s repeat rate, each tick covers 15% of the remaining distance; within 20
        // units the content snaps exactly to the target and the tween stops.
        if (Mathf.Abs(dir.x) > 20)
        {
            content.anchoredPosition += dir * 0.15f;
        }
        else
        {
            content.anchoredPosition = _targetScrollPos;

            CancelInvoke();
        }
    }



    //初始化分场景标志点
    private void InitPagePoints()
    {
        // The parent and the template are found by name among the direct children of this object.
        pagePointsParent = this.transform.Find("PagePoints");
        Transform pagePointsItem = this.transform.Find("Point");

        // Creates maxPage indicators named Point_1 to Point_maxPage; the first iteration clones
        // the template, and each later one clones the previous clone.
        for (int i = 1; i <= maxPage; i++)
        {
            //生成一个分场景标志点
            pagePointsItem = Instantiate(pagePointsItem);
            pagePointsItem.SetParent(pagePointsParent);
            pagePointsItem.name = "Point_" + i;
            pagePointsItem.localScale = Vector3.one;
            pagePointsList.Add(pagePointsItem);
            // Clones are activated explicitly, so the template itself can stay inactive.
            pagePointsItem.gameObject.SetActive(true);
        }

        //设置分场景点状态
        SetPagePoint();
    }


    //设置分场景点状态
    private void SetPagePoint()
    {
        int count = pagePointsList.Count;
        for (int i = 0; i < count; ++i)
        {
            Transform pagePointTrans = pagePointsList[i];
            if (pagePointTrans != null)
            {
                Toggle toggle = pagePointTrans.GetComponent<Toggle>();
                if (toggle != null)
                {
                    // Only the toggle whose index equals _currentPage is on; indicators are
                    // indexed from 0, like pages.
                    if (i == _currentPage)
                        toggle.isOn = true;
                    else
                        toggle.isOn = false;
                }
            }
        }
    }
}
