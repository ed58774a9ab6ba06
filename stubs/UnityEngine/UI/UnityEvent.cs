// Stand-in for Unity's UnityEvent (Unity is not here): keeps its listeners and calls them in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        private List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Listeners.Add(call);
        }

        internal override UnityEventBase Copy()
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.m_Listeners = new List<UnityAction>(m_Listeners);
            return copy;
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Listeners.ToArray())
            {
                if (call != null)
                {
                    call();
                }
            }
        }
    }
}
