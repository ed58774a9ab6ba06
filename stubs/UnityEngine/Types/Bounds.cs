// Stand-in for Unity's Bounds (Unity is not here): a centre and a size.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Size;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Size = size;
        }

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public Vector3 extents
        {
            get { return m_Size * 0.5f; }
        }
    }
}
