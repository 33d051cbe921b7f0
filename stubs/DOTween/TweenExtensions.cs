// Stand-in for DOTween's TweenExtensions and TweenSettingsExtensions (DG.Tweening): the control
// and settings calls the scripts make on a tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.isPlaying && (!t.isBackwards && !t.isComplete || t.isBackwards && t.position > 0))
                t.isPlaying = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            t.isBackwards = false;
            t.Play();
        }

        public static void PlayBackwards(this Tween t)
        {
            t.isBackwards = true;
            t.isComplete = false;
            t.Play();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return new DelayedCallTween(delay, callback, ignoreTimeScale);
        }
    }
}
