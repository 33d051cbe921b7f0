/*
 * Shows and hides a target object by playing a sibling CydaLin Tweener forward or backward and
 * reacting to its end events. Public calls such as SetActive and ReStartPlay go through the
 * CurrentState setter, which sets the tweener's direction and enables it. The tweener later fires
 * onForwardToEnding or onBackToBeginning, which are subscribed in Start. Those handlers record the
 * state that was reached and may turn the target off, depending on wrapMode and the two activation
 * flags. The stored state also acts as a guard, so a repeated show or hide request is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CydaLin.Tween;

namespace OBRORIO.UI
{
    /// <summary>
    /// Drives a CydaLin Tweener to show and hide a target, reacting to its end callbacks according
    /// to wrapMode.
    /// </summary>
    [AddComponentMenu("OBRORIO/UI/Tweener/OBRORIO_UITweener")]
    public class OBRORIO_UITweener : MonoBehaviour {
        /// <summary>
        /// 动画包裹类型，分为PingPong,Loop,Clamp
        /// </summary>
        public enum WrapMode
        {
            PingPong,
            Loop,
            Clamp,
        }

        /// <summary>
        /// 播放状态，分为开始和结束
        /// </summary>
        public enum StateTweener
        {
            Start,
            End,
        }

        /// <summary>
        /// Only Clamp changes what happens at the forward end; PingPong and Loop leave the target
        /// as it is there.
        /// </summary>
        public WrapMode wrapMode = WrapMode.PingPong;

        /// <summary>
        /// Defaults to Start, the first enum member, so the object counts as hidden at first and an
        /// initial SetActive(false) does nothing.
        /// </summary>
        StateTweener currentState;

        /// <summary>
        /// 挂载的ugui的动画组件
        /// </summary>
        public CydaLin.Tween.Tweener UITweener;

        public GameObject activeTarget;

        /// <summary>
        /// When true, SetActive(true) turns the target on before forward play begins.
        /// </summary>
        public bool OnStartActive = true;

        /// <summary>
        /// When true, the target is turned off after backward play returns to the beginning, and in
        /// Clamp mode also after forward play ends.
        /// </summary>
        public bool OnEndUnActive = true;

        public StateTweener CurrentState
        {
            get
            {
                return currentState;
            }

            set
            {
                // The lazy lookup covers a setter call that arrives before Start has run.
                if (UITweener == null)
                {
                    UITweener = GetComponent<CydaLin.Tween.Tweener>();
                }
                // Enabling the tweener is what starts playback; the stored state picks the direction.
                currentState = value;
                // End maps to forward play: for example, SetActive(true) sets End, so isForward
                // becomes true, while Start plays backward.
                UITweener.isForward = value == StateTweener.End;
                UITweener.enabled = true;
            }
        }

        /// <summary>
        /// 默认缓存的播放对象
        /// </summary>
        public GameObject ActiveTarget
        {
            get
            {
                if (activeTarget == null)
                {
                    activeTarget = gameObject;
                }
                return activeTarget;
            }

            set
            {
                activeTarget = value;
            }
        }

        /// <summary>
        /// 开始前主动获取到动画组件
        /// </summary>
        void Start ()
        {
            UITweener = GetComponent<CydaLin.Tween.Tweener>();
            if (UITweener)
            {
                UITweener.onForwardToEnding += OnForwardToEnding;
                UITweener.onBackToBeginning += OnBackToBeginning;
            }

            if (ActiveTarget == null)
            {
                ActiveTarget = gameObject;
            }
        }

        private void Update()
        {
        }

        /// <summary>
        /// 结束状态时执行嵌套方法
        /// </summary>
        void OnForwardToEnding()
        {
            currentState = StateTweener.End;
            switch (wrapMode)
            {
                // PingPong and Loop return here, so the target stays visible after being shown.
                case WrapMode.PingPong:
                    return;
                case WrapMode.Loop:
                    return;
                // Clamp rewinds to time 0 facing forward, then falls through to the hide check
                // below.
                case WrapMode.Clamp:
                    ReStart();
                    break;
                default:
                    return;
            }
            if (OnEndUnActive && ActiveTarget)
            {
                ActiveTarget.SetActive(false);
            }
        }

        /// <summary>
        /// 开始状态时执行嵌套方法
        /// </summary>
        void OnBackToBeginning()
        {
            currentState = StateTweener.Start;
            if (OnEndUnActive && ActiveTarget)
            {
                ActiveTarget.SetActive(false);
            }
        }

        /// <summary>
        /// <para>激活物体脚本，用于显示或隐藏物体的方法</para>
        /// <para>true为物体的激活，会播放带有的动画</para>
        /// <para>false为物体的关闭，同样会播放动画，不过是Start或者逆向播放的动画</para>
        /// </summary>
        public void SetActive(bool _active)
        {
            if (_active)
            {
                // The target is already shown or showing, so a repeated show request does not
                // restart play.
                if (CurrentState == StateTweener.End)
                {
                    return;
                }
                if (OnStartActive && ActiveTarget)
                {
                    ActiveTarget.SetActive(true);
                }
                CurrentState = StateTweener.End;
            }
            else
            {
                if (CurrentState == StateTweener.Start)
                {
                    return;
                }
                // Backward play hides the target, but it is turned off only when play reaches the
                // beginning, in OnBackToBeginning.
                CurrentState = StateTweener.Start;
            }
        }

        /// <summary>
        /// 重置一次动画成开始方向
        /// </summary>
        public void ReStart()
        {
            if (UITweener)
            {
                UITweener.isForward = true;
                // This only rewinds; unlike the CurrentState setter, it neither enables the
                // tweener nor changes currentState.
                UITweener.normalizedTime = 0f;
            }
        }

        /// <summary>
        /// 重置并自动关闭物体
        /// </summary>
        public void ReStatUnActive()
        {
            if (UITweener)
            {
                UITweener.isForward = true;
                UITweener.normalizedTime = 0f;
                ActiveTarget.SetActive(false);
                // Writes the field rather than the property, so the tweener is not re-enabled or
                // turned backward.
                currentState = StateTweener.Start;
            }
        }

        /// <summary>
        /// 重新播放物体的动画组件(方法)
        /// </summary>
        public void ReStartPlay()
        {
            ReStart();
            // Forcing Start first clears the guard in SetActive, so the next call replays forward
            // from time 0 even when the state was End.
            CurrentState = StateTweener.Start;
            SetActive(true);
        }

        /// <summary>
        /// Clamp是自重置开始的方向的wrapmode,本方法是已经完成了Clamp与ReStat的(方法)
        /// </summary>
        public void Clamp_ReStartPlay()
        {
            /// <summary>
            /// 目前和Restat相同
            /// </summary>
            ReStartPlay();
        }
    }
}
