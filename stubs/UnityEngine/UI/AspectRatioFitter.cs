// Stand-in for Unity's UI.AspectRatioFitter (Unity is not here): keeps the aspect ratio.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class AspectRatioFitter : UIBehaviour
    {
        public float aspectRatio = 1f;
    }
}
