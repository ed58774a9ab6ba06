using UnityEngine;

namespace TimeManagerEngine
{
    public class wqGlobalSingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T I
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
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
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }

            instance = this as T;
            DontDestroyOnLoad(gameObject);
            DoAwake();
        }

        protected virtual void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
                DoDestroy();
            }
        }

        public virtual void DoAwake()
        {
        }

        public virtual void DoDestroy()
        {
        }
    }
}
