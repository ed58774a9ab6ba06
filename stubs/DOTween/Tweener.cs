// Stand-in for DOTween's Tweener (DOTween is not here): a finished tween of one value.
namespace DG.Tweening
{
    public class Tweener : Tween
    {
    }
}
