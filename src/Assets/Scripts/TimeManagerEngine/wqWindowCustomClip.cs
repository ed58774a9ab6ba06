/*
 * The base for windows that wqWindowManager shows and hides, with four hooks for subclasses to
 * override. PlayShow activates the object and then runs both show hooks back to back. PlayHide
 * runs OnStartHide while the object is still active and OnFinishHide after it is deactivated.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class wqWindowCustomClip : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnStartShow()
        {
        }

        protected virtual void OnFinishShow()
        {
        }

        protected virtual void OnStartHide()
        {
        }

        protected virtual void OnFinishHide()
        {
        }

        internal void PlayShow()
        {
            gameObject.SetActive(true);
            OnStartShow();
            OnFinishShow();
        }

        internal void PlayHide()
        {
            OnStartHide();
            gameObject.SetActive(false);
            OnFinishHide();
        }
    }
}
