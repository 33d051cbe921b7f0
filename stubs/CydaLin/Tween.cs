// Stand-in for CydaLin's tween component (CydaLin.Tween.Tweener), which no registry serves: while
// enabled it runs its normalized time forward (or back) with the frame loop, over `duration`
// seconds, and reports reaching the end or the beginning. It moves nothing itself.
using System;
using UnityEngine;

namespace CydaLin.Tween
{
    public class Tweener : MonoBehaviour
    {
        public float duration = 1f;
        public bool isForward = true;
        public float normalizedTime;
        public event Action onForwardToEnding;
        public event Action onBackToBeginning;

        void Update()
        {
            float step = duration > 0f ? Time.deltaTime / duration : 1f;
            if (isForward)
            {
                normalizedTime = Mathf.Min(1f, normalizedTime + step);
                if (normalizedTime < 1f) return;
                enabled = false;
                if (onForwardToEnding != null) onForwardToEnding();
            }
            else
            {
                normalizedTime = Mathf.Max(0f, normalizedTime - step);
                if (normalizedTime > 0f) return;
                enabled = false;
                if (onBackToBeginning != null) onBackToBeginning();
            }
        }
    }
}
