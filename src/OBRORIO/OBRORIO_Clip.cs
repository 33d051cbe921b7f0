/*
 * Binds to one animator state by StateName and turns that state's enter, update and exit
 * notifications, passed to its overrides, into UnityEvents, ignoring any state that CheckClip
 * rejects. On enter it stores the state info, resets LoopCount and starts two coroutines: one
 * fires ClipEnd after the state's length, and the other polls each end of frame and fires each
 * time event once per loop. StateInfo is the shared state: OnAlipUpdate refreshes it, and the
 * polling coroutine and CurrentSchedule read it. It also raises optional UnityEvents for the
 * MonoBehaviour lifecycle messages whose MonoEventType flags are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace OBRORIO
{
    /// <summary>
    /// 动画编辑器动画帧事件
    /// </summary>
    [AddComponentMenu("OBRORIO/Action/OBRORIO_Clip")]
    public class OBRORIO_Clip : OBRORIO_ClipBase
    {
        //动画名
        public string StateName;
        /// <summary>
        /// 动画状态信息
        /// </summary>
        public AnimatorStateInfo StateInfo;
        /// <summary>
        /// 总时间
        /// </summary>
        public float LenghtTime;
        public UnityEvent ClipEnter;//动画进入
        public UnityEvent ClipExit;//动画退出
        public UnityEvent ClipEnd;//动画结束
        /// <summary>
        /// Set from StateInfo.loop on each enter and false before the first enter; it decides
        /// whether the time-event coroutine stops after one pass.
        /// </summary>
        private bool isLoop;
        public bool IsLoop { get { return isLoop; } }//是否是轮播动画
        /// <summary>
        /// Number of loops the time-event coroutine has already handled; it is reset to 0 on enter
        /// and compared with the whole part of normalizedTime.
        /// </summary>
        public int LoopCount = 0;//轮播次数
        public int Layer;//动画层

        public bool IsUpdate;//是否更新

        [HideInInspector]
        public UnityEvent ClipOnUpdate;//动画更新

        //当前动画进度
        private float schedule;

        /// <summary>
        /// 当前播放进度
        /// </summary>
        public float CurrentSchedule
        {
            get
            {
                // The whole part of normalizedTime counts finished loops, so only the fraction is
                // returned; for example, 2.3 gives count 2 and a result of 0.3.
                int count = (int)StateInfo.normalizedTime;
                return StateInfo.normalizedTime - count;
            }
        }

        /// <summary>
        /// 当前播放帧
        /// </summary>
        public float CurrentFrame
        {
            // The fraction times the length in seconds times 60 assumes 60 frames per second; for
            // example, 0.5 of a 2-second state gives frame 60.
            get { return CurrentSchedule * StateInfo.length * 60; }
        }

        public ClipEventType ClipType;//动画事件类型
        public MonoEventType MEventType;//MonoBehaviour事件类型
        /// <summary>
        /// 时间帧事件
        /// </summary>
        public ClipTimeEvent[] Events;//时间事件


        /// <summary>
        /// 每个动画时间事件
        /// </summary>
        [System.Serializable]
        public struct ClipTimeEvent
        {
            /// <summary>
            /// 时间事件
            /// </summary>
            public float ClipTime;
            /// <summary>
            /// ClipTime is in the units of LenghtTime (60 × speed × length); for example, with a
            /// length of 2 and a speed of 1, LenghtTime is 120 and a ClipTime of 30 fires a quarter
            /// of the way through.
            /// </summary>
            public UnityEvent OnTimeEvent;
            [HideInInspector]
            public bool EventFinish;
        }
        public UnityEvent On_Awake;//On_Awake是否启用
        public UnityEvent On_Start;//Start是否启用
        public UnityEvent On_Enable;//OnEnable是否启用
        public UnityEvent On_Disable;//OnDisable是否启用
        public UnityEvent On_Destroy;//OnDestory是否启用
        /// <summary>
        /// 动画事件类型
        /// </summary>
        [System.Flags]
        public enum ClipEventType
        {
            Clip_Enter = 1 << 0,//动画进入
            Clip_Update = 1 << 1,//动画更新
            Clip_End = 1 << 2,//动画结束
            Clip_TimeEvent = 1 << 3,//动画时间事件
            Clip_Exit = 1 << 4,//动画退出
        }

        /// <summary>
        /// MonoBehaviour事件类型
        /// </summary>
        [System.Flags]
        public enum MonoEventType
        {
            OnAwake = 1 << 0,//OnAwake
            OnStart = 1 << 1,//OnStart
            OnEnable = 1 << 2,//OnEnable
            OnDisable = 1 << 3,//OnDisable
            OnDestroy = 1 << 4,//OnDestroy
        }

        private void Awake()
        {
            if (Ator == null)
                Ator = GetComponent<Animator>();
            // A default state info makes CurrentSchedule read 0 until the first matching enter.
            StateInfo = new AnimatorStateInfo();
            if ((MEventType & MonoEventType.OnAwake) != 0)
                On_Awake.Invoke();
        }

        private void Start()
        {
            if ((MEventType & MonoEventType.OnStart) != 0)
                On_Start.Invoke();
        }

        private void OnEnable()
        {
            if ((MEventType & MonoEventType.OnEnable) != 0)
                On_Enable.Invoke();
        }

        private void OnDisable()
        {
            if ((MEventType & MonoEventType.OnDisable) != 0)
                On_Disable.Invoke();
        }

        private void Update()
        {

        }

        /// <summary>
        /// 判断是否是该动画
        /// </summary>
        /// <param name="_stateInFo"></param>
        /// <returns></returns>
        public bool CheckClip(AnimatorStateInfo _stateInFo) { if (_stateInFo.IsName(StateName)){return true;}return false; }

        /// <summary>
        /// 进入动画
        /// </summary>
        /// <param name="_stateInFo"></param>
        public override void OnClipEnter( AnimatorStateInfo _stateInFo)
        {
            if(CheckClip(_stateInFo))
            {
                StateInfo = _stateInFo;
                LoopCount = 0;
                ClipEnter.Invoke();
                //动画总时间
                LenghtTime = StateInfo.speed*60*StateInfo.length;
                // StartCoroutine runs ClipTargetTimeEvent up to its first yield right away, so
                // isLoop is assigned below before the polling loop reads IsLoop.
                StartCoroutine(OnAlipEnd());
                StartCoroutine(ClipTargetTimeEvent(Layer));
                isLoop = StateInfo.loop;
            }
        }

        /// <summary>
        /// 动画更新
        /// </summary>
        /// <param name="_stateInFo"></param>
        public override void OnAlipUpdate( AnimatorStateInfo _stateInFo)
        {
            // Stored only for this state, so StateInfo and CurrentSchedule follow this clip.
            if (CheckClip(_stateInFo))
                StateInfo = _stateInFo;
            // ClipOnUpdate fires only when IsUpdate is set and the state matches.
            if (IsUpdate)
            {
                if (CheckClip(_stateInFo))
                {
                    ClipOnUpdate.Invoke();
                }
            }
        }

        /// <summary>
        /// 离开动画
        /// </summary>
        /// <param name="_stateInFo"></param>
        public override void OnAlipExit( AnimatorStateInfo _stateInFo)
        {
            if(CheckClip(_stateInFo))
            {               
                StateInfo = _stateInFo;
                ClipExit.Invoke();
            }
        }

        /// <summary>
        /// 动画主体
        /// </summary>
        /// <returns></returns>
        IEnumerator OnAlipEnd()
        {
            //动画结束
            yield return new WaitForSeconds(StateInfo.length);
            // This fires after StateInfo.length seconds of scaled game time, not adjusted for the
            // state's speed.
            ClipEnd.Invoke();
        }

        /// <summary>
        /// 动画时间事件
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        IEnumerator ClipTargetTimeEvent(int layer)
        {
            //动画总时间
            LenghtTime = StateInfo.speed * 60 * StateInfo.length;
            yield return new WaitForEndOfFrame();
            // Each pass reads StateInfo as last stored by OnAlipUpdate.
            while (Events != null)
            {
                int minutes = (int)StateInfo.normalizedTime;
                schedule = StateInfo.normalizedTime - minutes;
                // A non-looping state stops polling once normalizedTime reaches 1; for example,
                // minutes 1 with LoopCount 0 breaks.
                if (!IsLoop && minutes - LoopCount >= 1)
                {
                    break;
                }
                //当前动画每轮播完一次
                if (minutes - LoopCount == 1)
                {
                    ResetEvent();
                    LoopCount += 1;
                }
                // Converts the fraction into LenghtTime units so that it can be compared with
                // ClipTime.
                schedule = schedule * LenghtTime;
                for (var i = 0; i < Events.Length; i++)
                {
                    // An event fires on the first polled frame at or past its time, once per loop.
                    if(schedule >= Events[i].ClipTime && !Events[i].EventFinish)
                    {
                        Events[i].OnTimeEvent.Invoke();
                        Events[i].EventFinish = true;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// 重置事件
        /// </summary>
        public void ResetEvent()
        {
            for (var i = 0; i < Events.Length; i++)
            {
                Events[i].EventFinish = false;
            }
        }

        /// <summary>
        /// 继续
        /// </summary>
        public void RePlayStateClip()
        {
            // Restarts the state at normalized time 0 on Layer, then PlayClip() restores the speed
            // saved by PauseClip, and the flags are cleared so the time events fire again.
            PlayClip(StateName, Layer, 0);
            PlayClip();
            ResetEvent();
        }

        private void OnDestroy()
        {
            if ((MEventType & MonoEventType.OnDestroy) != 0)
                On_Destroy.Invoke();
        }

    }
}
