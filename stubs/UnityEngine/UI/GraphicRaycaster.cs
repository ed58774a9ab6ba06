// Stand-in for Unity's UI.GraphicRaycaster (Unity is not here): a raycaster component that keeps enabled only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GraphicRaycaster : BaseRaycaster
    {
    }
}
