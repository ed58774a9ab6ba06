// Stand-in for UnityEngine.Transform (Unity is not here): parent and children, local position, scale and angles; position follows the parents (no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Vector3 m_LocalScale = Vector3.one;
        private Vector3 m_LocalEulerAngles = Vector3.zero;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_LocalScale;
                for (Transform p = m_Parent; p != null; p = p.m_Parent)
                {
                    s = new Vector3(s.x * p.m_LocalScale.x, s.y * p.m_LocalScale.y, s.z * p.m_LocalScale.z);
                }
                return s;
            }
        }

        public Vector3 position
        {
            get
            {
                if (m_Parent == null)
                {
                    return localPosition;
                }
                Vector3 p = m_Parent.position;
                Vector3 s = m_Parent.lossyScale;
                Vector3 l = localPosition;
                return new Vector3(p.x + l.x * s.x, p.y + l.y * s.y, p.z + l.z * s.z);
            }
            set
            {
                if (m_Parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 p = m_Parent.position;
                Vector3 s = m_Parent.lossyScale;
                localPosition = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
            }
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent)
            {
                return;
            }
            for (Transform t = parent; t != null; t = t.m_Parent)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot make a transform a child of itself or of its own children: " + name);
                    return;
                }
            }
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            bool wasActive = m_GameObject.activeInHierarchy;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
                m_LocalScale = new Vector3(Divide(worldScale.x, ps.x), Divide(worldScale.y, ps.y), Divide(worldScale.z, ps.z));
            }
            bool nowActive = m_GameObject.activeInHierarchy;
            if (wasActive != nowActive)
            {
                Engine.ActivationChanged(m_GameObject, nowActive);
            }
        }

        public Transform GetChild(int index)
        {
            // Here an index out of range throws the list's ArgumentOutOfRangeException. Unity
            // throws its own exception for a child out of bounds.
            return m_Children[index];
        }

        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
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

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        internal virtual void CopyFrom(Transform source)
        {
            m_LocalPosition = source.m_LocalPosition;
            m_LocalScale = source.m_LocalScale;
            m_LocalEulerAngles = source.m_LocalEulerAngles;
        }
    }
}
