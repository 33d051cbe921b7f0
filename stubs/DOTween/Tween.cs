// Stand-in for DOTween (Demigiant, namespace DG.Tweening): a small working replacement holding
// only what the scripts call. Tweens advance with the Unity stand-in's frame loop (see
// DOTweenComponent), start from the target's value when they first run, ease (Linear, or
// DOTween's default OutQuad), play forward and backwards, pause, and fire OnComplete when they
// reach their end going forward; auto-killed tweens are dropped then.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public abstract class Tween
    {
        internal float duration;
        internal float position;
        internal bool autoKill = true;
        internal bool isPlaying = true;
        internal bool isBackwards;
        internal bool isComplete;
        internal bool started;
        internal bool active = true;
        internal bool ignoreTimeScale;
        internal Ease easeType = Ease.OutQuad;
        internal object target;
        internal TweenCallback onComplete;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        // Reads the start value from the target, once, when the tween first runs.
        internal virtual void Startup() { }

        // Sets the target at the eased fraction (0 at the start, 1 at the end).
        internal virtual void Apply(float eased) { }

        internal virtual void Completed() { onComplete?.Invoke(); }

        internal float Eased()
        {
            float t = duration <= 0 ? 1f : Math.Max(0f, Math.Min(1f, position / duration));
            switch (easeType)
            {
                case Ease.Linear: return t;
                default: return -t * (t - 2f);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    // A DOTween sequence; the scripts only name the type.
    public sealed class Sequence : Tween
    {
        internal Sequence() { }
    }

    // A tween between two values read and written through a getter and a setter.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T> endFromStart;
        readonly Func<T, T, T> changeOf;
        readonly Func<T, T, float, T> lerp;
        T startValue;
        T change;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, Func<T, T> endFromStart,
            Func<T, T, T> changeOf, Func<T, T, float, T> lerp, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endFromStart = endFromStart;
            this.changeOf = changeOf;
            this.lerp = lerp;
            this.duration = duration;
        }

        internal override void Startup()
        {
            startValue = getter();
            change = changeOf(startValue, endFromStart(startValue));
        }

        internal override void Apply(float eased)
        {
            setter(lerp(startValue, change, eased));
        }
    }

    // DOVirtual.DelayedCall: waits its delay, then calls back.
    internal sealed class DelayedCallTween : Tween
    {
        readonly TweenCallback callback;

        internal DelayedCallTween(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            duration = delay;
            easeType = Ease.Linear;
            this.callback = callback;
            this.ignoreTimeScale = ignoreTimeScale;
        }

        internal override void Completed()
        {
            callback?.Invoke();
            base.Completed();
        }
    }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (DOTweenComponent.Ensure()) tweens.Clear();
            tweens.Add(t);
        }

        internal static void Kill(Tween t)
        {
            t.active = false;
            t.isPlaying = false;
            tweens.Remove(t);
        }

        // One frame: each playing tween moves on by the frame's time.
        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.isPlaying) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    Kill(t);
                    continue;
                }
                float dt = t.ignoreTimeScale ? unscaledDeltaTime : deltaTime;
                if (!t.started)
                {
                    t.started = true;
                    t.Startup();
                }
                t.position += t.isBackwards ? -dt : dt;
                if (t.position >= t.duration && !t.isBackwards)
                {
                    t.position = t.duration;
                    t.Apply(t.Eased());
                    t.isPlaying = false;
                    t.isComplete = true;
                    t.Completed();
                    if (t.autoKill) Kill(t);
                }
                else if (t.position <= 0 && t.isBackwards)
                {
                    t.position = 0;
                    t.Apply(t.Eased());
                    t.isPlaying = false;
                }
                else
                {
                    t.Apply(t.Eased());
                }
            }
        }
    }
}
