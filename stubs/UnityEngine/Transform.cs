// Stand-in for Unity's Transform: the hierarchy, Find by path, sibling order and the local and
// world pose (no rendering uses it; the app's code reads and moves it).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position;
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            if (p == null) { gameObject.scene = _parent != null ? _parent.gameObject.scene : gameObject.scene; Engine.roots.Add(gameObject); }
            else p.children.Add(this);
            _parent = p;
            if (worldPositionStays) position = pos;
            if (!was && gameObject.activeInHierarchy) Engine.Awaken(gameObject);
            else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
        }

        /// <summary>Puts another transform in this one's place (a RectTransform replacing the default one).</summary>
        internal void MoveTo(Transform other)
        {
            other._parent = _parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = other;
            foreach (Transform c in children) { c._parent = other; other.children.Add(c); }
            children.Clear();
        }
        internal void CopyPose(Transform from)
        {
            localPosition = from.localPosition; localEulerAngles = from.localEulerAngles; localScale = from.localScale;
        }

        /// <summary>This transform and all below it, depth first.</summary>
        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform t in c.Walk()) yield return t;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.TrimEnd('/').Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        public int GetSiblingIndex() { return _parent == null ? Engine.roots.IndexOf(gameObject) : _parent.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // A root's sibling order cannot be changed in this stub: the call returns without
            // moving it, whereas Unity reorders root objects within the scene.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(System.Math.Min(index, _parent.children.Count), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public Vector3 localEulerAngles { get; set; }
        /// <summary>Rotation and scale are kept but not composed: nothing here renders.</summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
        public Vector3 position
        {
            // World position here adds up the ancestors' local positions only and ignores their
            // rotation and scale. Unity composes the full parent transform.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }
    }
}
