// Stand-in for Unity's UI controls: Selectable, Button, Toggle and ToggleGroup, InputField, Slider,
// Scrollbar and ScrollRect, with their events; the Player's commands act on them as a finger does.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>Whether a tap reaches it: active, enabled, interactable, and no CanvasGroup above blocking.</summary>
        public bool IsInteractable()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && (!g.interactable || !g.blocksRaycasts)) return false;
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public ToggleGroup group
        {
            get { return m_Group; }
            set { m_Group = value; if (m_IsOn && value != null) value.TurnedOn(this); }
        }
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                if (!value && m_Group != null && !m_Group.allowSwitchOff && m_Group.OnlyOn(this)) return;
                m_IsOn = value;
                if (value && m_Group != null) m_Group.TurnedOn(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        public bool allowSwitchOff { get; set; }
        Toggle[] Members() { return Object.FindObjectsOfType<Toggle>(); }
        internal bool OnlyOn(Toggle t) { return Array.TrueForAll(Members(), o => o == t || o.group != this || !o.isOn); }
        internal void TurnedOn(Toggle on)
        {
            foreach (Toggle t in Members())
                if (t != on && t.group == this && t.isOn) { t.group = null; t.isOn = false; t.group = this; }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [SerializeField] string m_Text = "";
        public Graphic placeholder { get; set; }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get { return m_Value; }
            set
            {
                value = Math.Clamp(value, minValue, maxValue);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value
        {
            get { return m_Value; }
            set
            {
                value = Math.Clamp(value, 0f, 1f);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public Vector2 velocity { get; set; }
        protected RectTransform viewRect { get { return viewport ?? (RectTransform)transform; } }
        public float horizontalNormalizedPosition
        {
            // With no horizontal scrollbar the position is a fixed 0 and writes are dropped. Unity
            // computes it from the content's position against the viewport.
            get { return horizontalScrollbar != null ? horizontalScrollbar.value : 0f; }
            set { if (horizontalScrollbar != null) horizontalScrollbar.value = value; }
        }
        public float verticalNormalizedPosition
        {
            // With no vertical scrollbar this is a fixed 1 and writes are dropped, unlike Unity,
            // which derives it from the content's position.
            get { return verticalScrollbar != null ? verticalScrollbar.value : 1f; }
            set { if (verticalScrollbar != null) verticalScrollbar.value = value; }
        }

        protected virtual void Awake() { }
        protected virtual void Start() { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        /// <summary>Moves the content with the finger; the bars follow over a page-sized view.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content != null) content.anchoredPosition += eventData.delta;
            // For a view 400 wide, a drag of +100 in x lowers horizontalNormalizedPosition by
            // 0.25, and the scrollbar clamps the result. Unity scales by how far the content
            // extends past the view and adds inertia; neither happens here.
            float w = Math.Max(1f, viewRect.sizeDelta.x), h = Math.Max(1f, viewRect.sizeDelta.y);
            horizontalNormalizedPosition -= eventData.delta.x / w;
            verticalNormalizedPosition -= eventData.delta.y / h;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
