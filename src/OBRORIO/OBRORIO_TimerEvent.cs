/*
 * Runs frame-driven countdowns on a Unity component: either a single wait that fires the OnEndTime
 * event, or a sequence of TimeAction steps, each fired after its own delay. Every countdown is a
 * coroutine that moves by DeltaTime once per end of frame and stops counting while the component
 * is disabled. The sequence overloads share IsRun as a lock, so only one sequence runs until it
 * finishes or Reset clears the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.Networking;

namespace OBRORIO
{
    [AddComponentMenu("OBRORIO/Tools/OBRORIO_TimerEvent")]
    public class OBRORIO_TimerEvent : MonoBehaviour
    {

        /// <summary>
        /// 计时类型
        /// </summary>
        public TimeType TimeMode;
        /// <summary>
        /// The per-frame time step, chosen by TimeMode through OBRORIO_Kit; every countdown here
        /// advances by this amount.
        /// </summary>
        public float DeltaTime { get { return OBRORIO_Kit.DeltaTime(TimeMode); } }

        /// <summary>
        /// 是否自动重启
        /// </summary>
        public bool AutoReStart = false;
        /// <summary>
        /// 是否在运行
        /// </summary>
        public bool IsRun = false;
        /// <summary>
        /// 等待指定时间后触发事件(单位:秒)
        /// </summary>
        [Tooltip("等待指定时间后触发事件(单位:秒)")]
        public float time;
        /// <summary>
        /// 时间到达触发事件
        /// </summary>
        public UnityEvent OnEndTime;
        /// <summary>
        /// With AutoReStart set, each enable begins a new countdown of time from the full duration.
        /// </summary>
        public void OnEnable()
        {
            if (AutoReStart)
                StartTimer();
        }

        /// <summary>
        /// The single-countdown overloads neither read nor set IsRun, so repeated calls run several
        /// countdowns side by side, and each one invokes OnEndTime.
        /// </summary>
        public void StartTimer()
        {
            StartCoroutine(WaitTime(time));
        }
        public void StartTimer(float _time)
        {
            time = _time;

            StartCoroutine(WaitTime(time));
        }
        IEnumerator WaitTime(float _time)
        {

            // Counts down a local copy. Disabling the component ends the loop early, and the check
            // below then skips OnEndTime. Example: time 1 at 0.02 s per frame fires after about 50
            // frames.
            while (_time > 0 && this.enabled)
            {
                _time -= DeltaTime;
                yield return new WaitForEndOfFrame();
            }
            if (this.enabled)
            {
                OnEndTime.Invoke();
            }
        }
        /// <summary>
        /// 伪协程函数
        /// </summary>
        /// <param name="_startTime">开启时间</param>
        /// <param name="_ation">
        /// 伪协程结束后执行函数
        /// </param>
        /// <param name="_endActiveObj">计时器生命周期是否等于物体激活表现</param>
        /// <returns>是否成功开启定时器</returns>
        public bool StartTimer(float _startTime, Action _ation, bool _endActiveObj = false)
        {
            // A sequence that is already running makes this call return false instead of queuing
            // it.
            if (IsRun) return false;
            IsRun = true;
            // Activated first because Unity cannot start a coroutine on an inactive GameObject.
            gameObject.SetActive(true);

            StartCoroutine(WaitTime(_endActiveObj, new TimeAction(_startTime, _ation)));

            return true;
        }
        /// <summary>
        /// 伪协程函数
        /// </summary>
        /// <param name="_startTime">开启时间</param>
        /// <param name="_startAtion">
        /// 伪协程开始后执行函数
        /// </param>
        /// <param name="_endTime">结束时间</param>
        /// <param name="_endAction">
        /// 伪协程结束后执行函数
        /// </param>
        /// <param name="_endActiveObj">计时器生命周期是否等于物体激活表现</param>
        /// <returns>是否成功开启定时器</returns>
        public bool StartTimer(float _startTime, Action _startAtion, float _endTime, Action _endAction, bool _endActiveObj = false)
        {
            if (IsRun) return false;
            IsRun = true;
            gameObject.SetActive(true);

            StartCoroutine(WaitTime(_endActiveObj, new TimeAction(_startTime, _startAtion), new TimeAction(_endTime, _endAction)));

            return true;
        }
        /// <summary>
        /// 伪协程函数
        /// </summary>
        /// <param name="_startTime">开启时间</param>
        /// <param name="_startAtion">
        /// 伪协程开始后执行函数
        /// </param> 
        /// <param name="_afterTime">开启时间</param>
        /// <param name="_afteration">
        /// 伪协程开始后执行函数
        /// </param>
        /// <param name="_endTime">结束时间</param>
        /// <param name="_endAction">
        /// 伪协程结束后执行函数
        /// </param>
        /// <param name="_endActiveObj">计时器生命周期是否等于物体激活表现</param>
        /// <returns>是否成功开启定时器</returns>
        public bool StartTimer(float _startTime, Action _startAtion, float _afterTime, Action _afteration, float _endTime, Action _endAction, bool _endActiveObj = false)
        {
            if (IsRun) return false;
            IsRun = true;
            gameObject.SetActive(true);


            StartCoroutine(WaitTime(_endActiveObj, new TimeAction(_startTime, _startAtion), new TimeAction(_afterTime, _afteration), new TimeAction(_endTime, _endAction)));

            return true;
        }

        /// <summary>
        /// 伪协程
        /// </summary>
        /// <param name="_endActiveObj">计时器生命周期是否等于物体激活表现</param>
        /// <param name="_time">（时间，事件）集合</param>
        /// <returns>是否成功开启计时器</returns>
        public bool StartTimer(bool _endActiveObj, params TimeAction[] _time)
        {
            if (IsRun) return false;
            IsRun = true;
            gameObject.SetActive(true);

            StartCoroutine(WaitTime(_endActiveObj, _time));

            return true;
        }
        /// <summary>
        /// 伪协程
        /// </summary>
        /// <param name="_time">（时间，事件）集合</param>
        /// <returns>是否成功开启计时器</returns>
        public bool StartTimer(params TimeAction[] _time)
        {
            if (IsRun) return false;
            IsRun = true;
            gameObject.SetActive(true);

            StartCoroutine(WaitTime(false, _time));

            return true;
        }
        /// <summary>
        /// Each step's Time is measured from when the previous step fired, not from the start.
        /// Example: steps (1, a) and (2, b) call a after about 1 s and b about 2 s later.
        /// </summary>
        IEnumerator WaitTime(bool _endActiveObj, params TimeAction[] _time)
        {
            int _timeCount = 0;
            while (IsRun && _timeCount < _time.Length)
            {
                float _startTiem = _time[_timeCount].Time;
                // Elapsed time is local to each outer pass, so an interrupted step restarts from
                // zero once the component is enabled again.
                float _starttime = 0;

                while (_starttime < _startTiem)
                {
                    // While disabled, the step is neither fired nor advanced, and the outer loop
                    // keeps yielding frames until the component is enabled or IsRun is cleared.
                    if (!this.enabled) break;
                    _starttime += DeltaTime;
                    yield return new WaitForEndOfFrame();
                }
                if (this.enabled)
                {
                    if (_time[_timeCount].Call != null)
                        _time[_timeCount].Call();
                    _starttime = 0;
                    _timeCount++;
                }
                yield return new WaitForEndOfFrame();
            }
            // After the last step, one more frame passes before the object's active state becomes
            // _endActiveObj and IsRun is released.
            if (this.enabled)
            {
                yield return new WaitForEndOfFrame();

                gameObject.SetActive(_endActiveObj);
                IsRun = false;
            }
        }
        public void SetActiveObj(bool _active)
        {
            gameObject.SetActive(_active);
        }
        /// <summary>
        /// Clears the run lock and stops every coroutine on this component, single countdowns
        /// included, so no pending step or OnEndTime fires.
        /// </summary>
        public void Reset()
        {
            IsRun = false;
            StopAllCoroutines();
        }

    }
}// namespace OBRORIO
