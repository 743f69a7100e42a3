/*
 * Reports page turns when a drag ends: a Scrollbar value at or below 0 calls nextAction, and at or
 * above 1 calls lastAction. A value in between, or no bar, does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectControl : MonoBehaviour, IEndDragHandler {

    //滑动到上一个页面
    public UnityAction lastAction;
    //滑动下一个页面
    public UnityAction nextAction;

	public Scrollbar bar;

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("-----------------------------ScrollRectControl OnEndDrag");
		if (bar) {
			Debug.Log ("--------------------------------------------bar.value is " + bar.value);
			if (bar.value <= 0) {
				if (nextAction != null) {
					nextAction ();
				}
			} else if (bar.value >= 1) {
				if (lastAction != null) {
					lastAction ();
				}
			}
		} 
    }
}
