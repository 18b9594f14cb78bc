// Stand-in for DOTween's shortcut extensions (DG.Tweening): each sets the end value at once and gives a tween that
// completes on the next frame; the tween's target is the object the shortcut is called on.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            // Unlike DOTween, which animates over duration seconds, this stub sets the end value
            // at once and ignores duration. The same holds for every shortcut here.
            target.localPosition = endValue;
            return new Tweener(target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            var p = target.localPosition;
            return target.DOLocalMove(new Vector3(endValue, p.y, p.z), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            var p = target.localPosition;
            return target.DOLocalMove(new Vector3(p.x, endValue, p.z), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            target.localScale = endValue;
            return new Tweener(target);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            target.anchoredPosition = new Vector2(endValue, target.anchoredPosition.y);
            return new Tweener(target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            target.anchoredPosition = new Vector2(target.anchoredPosition.x, endValue);
            return new Tweener(target);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            target.color = endValue;
            return new Tweener(target);
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            target.text = endValue;
            return new Tweener(target);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return Tween.Kill(target, complete);
        }
    }
}
