/*
 * Shows and hides child windows by name and keeps a stack of those shown in the container, with
 * the top last. A window shown with hidePrevious replaces the current top, and the pair is
 * remembered so HideWnd can bring the replaced one back. Windows deactivated or destroyed
 * elsewhere are pruned before the stack is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class wqWindowManager : MonoBehaviour
    {
        /// <summary>
        /// Ordered bottom to top; a window appears at most once because ShowWnd removes it before
        /// re-adding it.
        /// </summary>
        private readonly List<wqWindowCustomClip> shownWindows = new List<wqWindowCustomClip>();
        /// <summary>
        /// Maps each window to the window it hid when shown with hidePrevious.
        /// </summary>
        private readonly Dictionary<wqWindowCustomClip, wqWindowCustomClip> replacedWindows = new Dictionary<wqWindowCustomClip, wqWindowCustomClip>();

        private void Awake()
        {
            // Without includeInactive, only windows on active objects are returned, so every
            // window that starts active is turned off and inactive ones are left alone.
            foreach (wqWindowCustomClip wnd in GetComponentsInChildren<wqWindowCustomClip>())
            {
                if (wnd.gameObject.activeSelf && !shownWindows.Contains(wnd))
                {
                    wnd.gameObject.SetActive(false);
                }
            }
        }

        public void ShowWnd(string name, bool animate = true, bool hidePrevious = false, bool inContainer = true)
        {
            // If no child has this name, transform.Find returns null and the GetComponent call
            // throws.
            wqWindowCustomClip wnd = FindWnd(name);
            if (hidePrevious)
            {
                wqWindowCustomClip previous = TopWnd();
                if (previous != null && previous != wnd)
                {
                    shownWindows.Remove(previous);
                    previous.PlayHide();
                    replacedWindows[wnd] = previous;
                }
            }

            // Removing first moves an already shown window to the top. With inContainer false, the
            // window is shown but kept off the stack, so TopWnd and isContainersEmpty ignore it.
            shownWindows.Remove(wnd);
            if (inContainer)
            {
                shownWindows.Add(wnd);
            }
            wnd.PlayShow();
        }

        public void ChangeWndTo(string name, bool animateHide = true, bool animateShow = true, bool inContainer = true)
        {
            StartCoroutine(ChangingWndTo(name, animateShow, inContainer));
        }

        private IEnumerator ChangingWndTo(string name, bool animateShow, bool inContainer)
        {
            // Waits one frame, then shows with hidePrevious set, so the new window always replaces
            // the top.
            yield return null;
            ShowWnd(name, animateShow, true, inContainer);
        }

        public void HideWnd(wqWindowCustomClip wnd, bool animate = true, bool showPrevious = false)
        {
            shownWindows.Remove(wnd);
            if (wnd.gameObject.activeSelf)
            {
                wnd.PlayHide();
            }

            wqWindowCustomClip previous;
            // The link is dropped whether or not the previous window is shown again, so it can be
            // restored only once.
            if (replacedWindows.TryGetValue(wnd, out previous))
            {
                replacedWindows.Remove(wnd);
                if (showPrevious && previous != null)
                {
                    shownWindows.Remove(previous);
                    shownWindows.Add(previous);
                    previous.PlayShow();
                }
            }
        }

        public void HideWnd(string name, bool animate = true)
        {
            // This overload never restores the replaced window.
            HideWnd(FindWnd(name), animate, false);
        }

        public void HideAll(bool animate = false)
        {
            RemoveHiddenWnds();
            // Stack and links are cleared before hiding, using a snapshot hidden from the top
            // down. The second pass then catches active windows that were never on the stack.
            wqWindowCustomClip[] shown = shownWindows.ToArray();
            shownWindows.Clear();
            replacedWindows.Clear();

            for (int i = shown.Length - 1; i >= 0; i--)
            {
                if (shown[i] != null && shown[i].gameObject.activeSelf)
                {
                    shown[i].PlayHide();
                }
            }

            foreach (wqWindowCustomClip wnd in GetComponentsInChildren<wqWindowCustomClip>())
            {
                if (wnd.gameObject.activeSelf)
                {
                    wnd.PlayHide();
                }
            }
        }

        public bool isContainersEmpty()
        {
            RemoveHiddenWnds();
            return shownWindows.Count == 0;
        }

        private wqWindowCustomClip TopWnd()
        {
            RemoveHiddenWnds();
            return shownWindows.Count > 0 ? shownWindows[shownWindows.Count - 1] : null;
        }

        private void RemoveHiddenWnds()
        {
            // The null test also catches destroyed windows through Unity's equality. Example: with
            // A then B shown and B turned off elsewhere, TopWnd returns A.
            shownWindows.RemoveAll(wnd => wnd == null || !wnd.gameObject.activeSelf);
        }

        private wqWindowCustomClip FindWnd(string name)
        {
            return transform.Find(name).GetComponent<wqWindowCustomClip>();
        }
    }
}
