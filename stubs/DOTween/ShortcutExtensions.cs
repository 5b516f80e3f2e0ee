// Stand-in for DOTween: the Transform shortcuts DOScale, DOLocalMoveY, DOLocalRotate and DORotate
// (RotateMode.Fast takes the shortest way to the end angles; LocalAxisAdd turns by the given angles), and
// DOKill, which kills a component's tweens.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = Vector3.zero, end = new Vector3(endValue, endValue, endValue);
            return TweenManager.Add(duration, target, () => start = target.localScale,
                e => target.localScale = start + (end - start) * e);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return TweenManager.Add(duration, target, () => start = target.localPosition.y, e =>
            {
                Vector3 p = target.localPosition;
                p.y = start + (endValue - start) * e;
                if (snapping) p.y = Mathf.Round(p.y);
                target.localPosition = p;
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, true, endValue, duration, mode);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, false, endValue, duration, mode);
        }

        static Tweener Rotate(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion startRot = Quaternion.identity;
            Vector3 start = Vector3.zero, change = Vector3.zero;
            return TweenManager.Add(duration, target, () =>
            {
                startRot = local ? target.localRotation : target.rotation;
                start = startRot.eulerAngles;
                change = mode == RotateMode.LocalAxisAdd ? endValue
                    : new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
            }, e =>
            {
                Quaternion q = mode == RotateMode.LocalAxisAdd ? startRot * Quaternion.Euler(change * e) : Quaternion.Euler(start + change * e);
                if (local) target.localRotation = q; else target.rotation = q;
            });
        }

        /// <summary>Kills every tween whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            // Unlike DOTween, whose DOKill takes an optional complete flag, this stub has no such
            // argument and never completes the tweens it kills, so their end values and OnComplete
            // callbacks are skipped.
            return TweenManager.Kill(target);
        }

        static float Shortest(float delta)
        {
            delta %= 360f;
            return delta > 180f ? delta - 360f : delta < -180f ? delta + 360f : delta;
        }
    }
}
