// Stand-in for DOTween's Ease (DOTween is not here): the easing names a tween may carry.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad
    }
}
