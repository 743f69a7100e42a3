// Stand-in for UnityEngine.EventSystems: the current selection, pointer data, the drag handler
// interfaces and EventTrigger, which the Player's taps and drags go through.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; set; }
    }

    public class BaseEventData
    {
        public GameObject selectedObject { get { return EventSystem.current.currentSelectedGameObject; } }
    }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Camera pressEventCamera { get { return null; } }
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public enum EventTriggerType { PointerDown = 2, PointerUp = 3, PointerClick = 4 }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers { get; set; } = new List<Entry>();

        /// <summary>Runs the entries for the event, as the event system does for a pointer.</summary>
        public void Fire(EventTriggerType type, BaseEventData data)
        {
            foreach (Entry e in triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(data);
        }
    }
}
