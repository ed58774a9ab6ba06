// Stand-in for DOTween's ShortcutExtensions (DOTween is not here): the local moves reach their end value at once.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            Vector3 position = target.localPosition;
            position.x = snapping ? Mathf.Round(endValue) : endValue;
            target.localPosition = position;
            return new Tweener();
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            Vector3 position = target.localPosition;
            position.y = snapping ? Mathf.Round(endValue) : endValue;
            target.localPosition = position;
            return new Tweener();
        }
    }
}
