// Stand-in for Unity's UI.Button (Unity is not here): Click() calls what is wired to onClick, as a pointer click would.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public bool Click()
        {
            if (!interactable || !enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }
            onClick.Invoke();
            return true;
        }
    }
}
