// Stand-in for Unity's EventSystems.UIBehaviour (Unity is not here): the base of UI components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
