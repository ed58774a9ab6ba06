// Stand-in for Unity's AnimatorStateInfo (Unity is not here): the state's hash and normalized time.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_FullPathHash;
        private readonly float m_NormalizedTime;

        public AnimatorStateInfo(int fullPathHash, float normalizedTime)
        {
            m_FullPathHash = fullPathHash;
            m_NormalizedTime = normalizedTime;
        }

        public int fullPathHash
        {
            get { return m_FullPathHash; }
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }
    }
}
