// Stand-in for DOTween's hidden DOTweenComponent (DG.Tweening): a MonoBehaviour on a
// DontDestroyOnLoad GameObject, made with the first tween, whose Update moves every tween on by
// the frame's time, as DOTween's own component does. When the stand-in engine has been reset
// (a new run), a new component is made and the old run's tweens are dropped.
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;

        // Makes the component when there is none in the running engine; true when it was made.
        internal static bool Ensure()
        {
            if (instance != null) return false;
            GameObject go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
            return true;
        }

        void Update()
        {
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
