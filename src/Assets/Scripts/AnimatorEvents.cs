/*
 * Relays four panel phases (start and end of opening, start and end of closing) from public
 * no-argument methods, callable as animation events, to UnityEvents wired in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimatorEvents : MonoBehaviour
{
    [SerializeField] private UnityEvent m_OnStartOpen;
    [SerializeField] private UnityEvent m_OnEndOpen;
    [SerializeField] private UnityEvent m_OnStartClose;
    [SerializeField] private UnityEvent m_OnEndClose;
    
    public void PanelStartOpenEvent()
    {
        m_OnStartOpen.Invoke();
    }

    public void PanelEndOpenEvent()
    {
        m_OnEndOpen.Invoke();
    }

    public void PanelStartCloseEvent()
    {
        m_OnStartClose.Invoke();
    }

    public void PanelEndCloseEvent()
    {
        m_OnEndClose.Invoke();
    }
}
