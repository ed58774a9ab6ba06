// Stand-in for UnityEngine.MonoBehaviour (Unity is not here): the base of scripts, with coroutines; its messages are called by Engine.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this)
            {
                routine.m_Done = true;
            }
        }

        public void StopAllCoroutines()
        {
            Engine.StopAllCoroutines(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
