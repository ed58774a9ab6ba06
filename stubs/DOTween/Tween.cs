// Stand-in for DOTween's Tween (DOTween is not here): a tween that has already reached its end.
namespace DG.Tweening
{
    public abstract class Tween
    {
        public Ease ease = Ease.Unset;

        public bool IsPlaying()
        {
            return false;
        }
    }
}
