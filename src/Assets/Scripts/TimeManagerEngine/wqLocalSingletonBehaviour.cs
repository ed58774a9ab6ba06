using UnityEngine;

namespace TimeManagerEngine
{
    public class wqLocalSingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T I
        {
            get
            {
                if (instance == null)
                {
                    // If the search finds nothing, the previous reference is kept.
                    instance = FindObjectOfType<T>() ?? instance;
                }
                return instance;
            }
        }

        public static T Instance
        {
            get { return I; }
        }

        public static bool Inited
        {
            get { return instance != null; }
        }

        protected virtual void Awake()
        {
            instance = this as T;
            DoAwake();
        }

        protected virtual void OnDestroy()
        {
            DoDestroy();
        }

        public virtual void DoAwake()
        {
        }

        public virtual void DoDestroy()
        {
        }
    }
}
