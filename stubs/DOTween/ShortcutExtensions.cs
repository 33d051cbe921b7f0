// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): the Transform tweens the scripts start.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }

        static Tweener Move(Transform target, System.Func<Vector3> getter, System.Action<Vector3> setter,
            System.Func<Vector3, Vector3> endFromStart, float duration, bool snapping)
        {
            return new ValueTweener<Vector3>(target, getter, v => setter(Snap(v, snapping)), endFromStart,
                (start, end) => end - start, (start, change, t) => start + change * t, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z),
                s => new Vector3(endValue, s.y, s.z), duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, s => endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z),
                s => new Vector3(s.x, endValue, s.z), duration, snapping);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, v.z),
                s => new Vector3(s.x, s.y, endValue), duration, snapping);
        }

        // DOTween's RotateMode.Fast: each Euler angle turns the short way (at most 180 degrees).
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v),
                s => endValue, (start, end) => new Vector3(Shortest(end.x - start.x), Shortest(end.y - start.y), Shortest(end.z - start.z)),
                (start, change, t) => start + change * t, duration);
        }

        static float Shortest(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            else if (angle < -180f) angle += 360f;
            return angle;
        }
    }
}
