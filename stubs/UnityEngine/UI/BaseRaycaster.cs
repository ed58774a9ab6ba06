// Stand-in for Unity's EventSystems.BaseRaycaster (Unity is not here): the base of UI raycasters; casts nothing.
namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
    }
}
