// Stand-in for DOTween's TweenSettingsExtensions (DOTween is not here): keeps the ease set on a tween.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }
    }
}
