// Stand-in for DOTween's hidden DOTweenComponent (DG.Tweening): a MonoBehaviour on a
// DontDestroyOnLoad GameObject, made with the first tween, whose Update moves every tween on by
// the frame's time, as DOTween's own component does.
using UnityEngine;

namespace DG.Tweening
{
    public sealed class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;

        internal static void Ensure()
        {
            if (instance != null) return;
            GameObject go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
        }

        void Update()
        {
            TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
