// Stand-in for UnityEngine.YieldInstruction and the waits a coroutine yields (Unity is not here); Engine resumes the coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_ReadyFrame;
        internal double m_ResumeTime;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> m_Completed;
        internal float m_Progress;
        internal bool m_IsDone;

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_Progress; }
        }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone)
                {
                    value?.Invoke(this);
                }
                else
                {
                    m_Completed += value;
                }
            }
            remove
            {
                m_Completed -= value;
            }
        }

        internal void Complete()
        {
            m_Progress = 1f;
            m_IsDone = true;
            Action<AsyncOperation> handlers = m_Completed;
            m_Completed = null;
            handlers?.Invoke(this);
        }
    }
}
