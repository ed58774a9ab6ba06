/*
 * Fires its Inspector-configured UnityEvent each time the object is enabled, so activating the
 * object sends the event. Disabling sends nothing.
 */
using DDay;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Способ посылки ивентов
/// </summary>
public class DD2TutorialEvent : MonoBehaviour
{
    [SerializeField]
    private UnityEvent unityEvent;

    private void OnEnable()
    {
        if (unityEvent != null)
        {
            unityEvent.Invoke();
        }
    }

    private void OnDisable()
    {
    }

}
