// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy, local and world values,
// anchors and sizes. Every GameObject of the stand-in carries a RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentValue;
        protected Vector3 localPositionValue;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return this.parentValue; }
            set { this.SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            this.SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, this.parentValue))
            {
                return;
            }
            Vector3 world = this.position;
            if (this.parentValue != null)
            {
                this.parentValue.children.Remove(this);
            }
            else
            {
                Engine.Roots.Remove(this.gameObject);
            }
            this.parentValue = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                Engine.Roots.Add(this.gameObject);
            }
            // Only the world position is restored; world rotation and scale are not, unlike Unity,
            // whose SetParent with worldPositionStays keeps all three.
            if (worldPositionStays)
            {
                this.position = world;
            }
            Engine.RefreshTree(this.gameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentValue != null)
                {
                    t = t.parentValue;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list, so reparenting children inside a foreach still
            // visits each one; Unity's enumerator walks the live list by index and can skip them.
            return new List<Transform>(this.children).GetEnumerator();
        }

        /// <summary>Finds a child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, since only a parent's child list is reordered;
            // Unity also orders root objects among the scene's roots.
            if (this.parentValue != null)
            {
                List<Transform> list = this.parentValue.children;
                list.Remove(this);
                list.Insert(Mathf.Clamp(index, 0, list.Count), this);
            }
        }

        public void SetAsFirstSibling()
        {
            this.SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            this.SetSiblingIndex(int.MaxValue);
        }

        public virtual Vector3 localPosition
        {
            get { return this.localPositionValue; }
            set { this.localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return this.localRotationValue; }
            set { this.localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return this.localScaleValue; }
            set { this.localScaleValue = value; }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(this.localPosition, this.localRotationValue, this.localScaleValue);
                return this.parentValue != null ? this.parentValue.localToWorldMatrix * local : local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return this.localToWorldMatrix.inverse; }
        }

        public Vector3 position
        {
            get { return this.parentValue != null ? this.parentValue.localToWorldMatrix.MultiplyPoint(this.localPosition) : this.localPosition; }
            set { this.localPosition = this.parentValue != null ? this.parentValue.worldToLocalMatrix.MultiplyPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return this.parentValue != null ? this.parentValue.rotation * this.localRotationValue : this.localRotationValue; }
            set { this.localRotationValue = this.parentValue != null ? Quaternion.Inverse(this.parentValue.rotation) * value : value; }
        }

        public Vector3 eulerAngles
        {
            get { return this.rotation.eulerAngles; }
            set { this.rotation = Quaternion.Euler(value); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return this.localToWorldMatrix.MultiplyPoint(point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return this.worldToLocalMatrix.MultiplyPoint(point);
        }
    }

    public sealed class RectTransform : Transform
    {
        private Vector2 anchoredPositionValue;
        private Vector2 sizeDeltaValue = new Vector2(100f, 100f);
        private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        private Vector2 pivotValue = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        private Rect ParentRect
        {
            get { return this.parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); }
        }

        /// <summary>The point in the parent the anchored position is measured from.</summary>
        private Vector2 AnchorReference
        {
            get
            {
                Rect p = this.ParentRect;
                Vector2 at = new Vector2(Mathf.Lerp(this.anchorMinValue.x, this.anchorMaxValue.x, this.pivotValue.x),
                                 Mathf.Lerp(this.anchorMinValue.y, this.anchorMaxValue.y, this.pivotValue.y));
                return p.position + Vector2.Scale(p.size, at);
            }
        }

        public override Vector3 localPosition
        {
            get
            {
                Vector2 at = this.AnchorReference + this.anchoredPositionValue;
                return new Vector3(at.x, at.y, this.localPositionValue.z);
            }
            set
            {
                this.localPositionValue = value;
                this.anchoredPositionValue = (Vector2)value - this.AnchorReference;
            }
        }

        public Vector2 anchoredPosition
        {
            get { return this.anchoredPositionValue; }
            set { this.anchoredPositionValue = value; }
        }

        public Vector2 sizeDelta
        {
            get { return this.sizeDeltaValue; }
            set { this.sizeDeltaValue = value; }
        }

        public Vector2 anchorMin
        {
            get { return this.anchorMinValue; }
            set { this.anchorMinValue = value; }
        }

        public Vector2 anchorMax
        {
            get { return this.anchorMaxValue; }
            set { this.anchorMaxValue = value; }
        }

        public Vector2 pivot
        {
            get { return this.pivotValue; }
            set { this.pivotValue = value; }
        }

        public Vector2 offsetMin
        {
            get { return this.anchoredPositionValue - Vector2.Scale(this.sizeDeltaValue, this.pivotValue); }
            set
            {
                Vector2 max = this.offsetMax;
                this.sizeDeltaValue = max - value;
                this.anchoredPositionValue = value + Vector2.Scale(this.sizeDeltaValue, this.pivotValue);
            }
        }

        public Vector2 offsetMax
        {
            get { return this.offsetMin + this.sizeDeltaValue; }
            set
            {
                Vector2 min = this.offsetMin;
                this.sizeDeltaValue = value - min;
                this.anchoredPositionValue = min + Vector2.Scale(this.sizeDeltaValue, this.pivotValue);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(this.ParentRect.size, this.anchorMaxValue - this.anchorMinValue) + this.sizeDeltaValue;
                Vector2 min = -Vector2.Scale(size, this.pivotValue);
                return new Rect(min.x, min.y, size.x, size.y);
            }
        }
    }
}
