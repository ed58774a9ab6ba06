// Stand-in for Unity's UI.MaskableGraphic (Unity is not here): a Graphic that keeps state only.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
