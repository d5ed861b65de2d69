// Stand-in for UnityEngine.Transform (Unity is on no registry): the hierarchy, and position and
// rotation kept local to the parent.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        /// <summary>
        /// localScale plays no part in position here, while in Unity a parent's scale also
        /// stretches the child's local position.
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// Moves along the transform's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        /// <summary>
        /// Keeps the world position and rotation, as Unity does.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 keptPosition = position;
            Quaternion keptRotation = rotation;
            Detach();
            Attach(newParent);
            position = keptPosition;
            rotation = keptRotation;
        }

        internal void Attach(Transform newParent)
        {
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
            }
        }

        internal void Detach()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = null;
        }

        internal override Object Clone()
        {
            var copy = (Transform)base.Clone();
            copy._parent = null;
            copy._children = new List<Transform>();
            return copy;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(_children).GetEnumerator();
        }
    }
}
