/*
 * Unity component that tracks a three-level pause state, ordered Playing < Pause < Lock, beside
 * the two flags mPaused and mLocked. The Try methods check those flags, update them and then
 * assign Status, whose setter steps through the levels one at a time. At each transition it calls
 * the exit hook of the old level, then a step hook for each level it crosses, and finally the
 * enter hook of the new level. Subclasses react by overriding the empty virtual hooks, and Report
 * sends the lesson name, scene name and a status number as JSON through a socket client singleton.
 */
using Baidu.VR;
using LitJson;
using UnityEngine;

namespace Baidu.VR
{
    /// <summary>
    /// 暂停控制器
    /// </summary>
    public class IVRXPause : MonoBehaviour
    {
        /// <summary>
        /// 当前状态
        /// </summary>
        private PauseStatus _status;
        /// <summary>
        /// Holds the value Status had before its latest change; it is written before any hook runs,
        /// so hooks can read where a transition started.
        /// </summary>
        protected PauseStatus _lastStatus;
        public PauseStatus Status
        {
            get => _status;
            // Assigning the current value does nothing. Otherwise the setter calls OnStatusExit,
            // walks the levels, then calls OnStatusEnter once on the final level.
            private set
            {
                if (value == _status)
                {
                    return;
                }

                _lastStatus = _status;

                OnStatusExit(_status);

                if ((int)value > (int)_status)
                {
                    // Going up, _status is advanced before each step hook, so the hook sees the
                    // new level. Playing to Lock: k=1 sets Pause and calls OnStatusUpToPause; k=2
                    // sets Lock and calls OnStatusUpToLock.
                    for (int k = (int)_status + 1; k <= (int)(value); ++k)
                    {
                        _status = (PauseStatus)k;
                        OnStatusUpTo(k);
                    }
                }
                else
                {
                    // Going down, each hook runs before _status drops, so it still sees the level
                    // being left. Lock to Playing: j=2 calls OnStatueDownFromLock, then Pause; j=1
                    // calls OnStatusDownFromPause, then Playing.
                    for (int j = (int)_status; j > (int)(value); --j)
                    {
                        OnStatusDownFrom(j);
                        _status = (PauseStatus)(j - 1);
                    }
                }

                OnStatusEnter(_status);
            }
        }
        /// <summary>
        /// 暂停锁
        /// </summary>
        public bool mPaused { get; private set; }
        /// <summary>
        /// Only TryLock sets this and only TryUnlock clears it; while it is true, TryPause and
        /// TryResume return false.
        /// </summary>
        public bool mLocked { get; private set; }
        /// <summary>
        /// 尝试暂停
        /// </summary>
        public bool TryPause()
        {
            if (mLocked)
            {
                return false;
            }
            else if (mPaused)
            {
                return false;
            }
            else
            {
                mPaused = true;
            }
            Status = PauseStatus.Pause;
            return true;
        }
        /// <summary>
        /// 尝试继续
        /// </summary>
        public bool TryResume()
        {
            if (mLocked)
            {
                return false;
            }
            else if (!mPaused)
            {
                return false;
            }
            // Status changes before mPaused is cleared, so hooks run during a resume still see
            // mPaused as true.
            Status = PauseStatus.Playing;
            mPaused = false;
            return true;
        }
        public bool TryLock()
        {
            if (mLocked)
            {
                return false;
            }
            else
            {
                // Locking is allowed from Playing or Pause; from Pause the walk crosses only the
                // Lock level.
                mPaused = true;
                mLocked = true;
            }
            Status = PauseStatus.Lock;
            return true;
        }
        public bool TryUnlock()
        {
            if (mLocked)
            {
                mPaused = false;
            }
            else
            {
                return false;
            }

            // During these hooks mPaused is already false, while mLocked stays true until Status
            // is back at Playing.
            Status = PauseStatus.Playing;
            mLocked = false;
            return true;
        }
        public enum SolveStartPlayerResult
        {
            None,
            Lock,
            UnLock,
            Keep
        }
        /// <summary>
        /// The base version always returns None.
        /// </summary>
        public virtual SolveStartPlayerResult OnStartPlay(VRXTarget target)
        {
            return SolveStartPlayerResult.None;
        }
        private void OnStatusUpTo(int status)
        {
            switch (status)
            {
                case (int)PauseStatus.Pause:
                    OnStatusUpToPause();
                    break;
                case (int)PauseStatus.Lock:
                    OnStatusUpToLock();
                    break;
                default:
                    break;
            }
        }
        private void OnStatusDownFrom(int status)
        {
            switch (status)
            {
                case (int)PauseStatus.Pause:
                    OnStatusDownFromPause();
                    break;
                case (int)PauseStatus.Lock:
                    OnStatueDownFromLock();
                    break;
                default:
                    break;
            }
        }
        private void OnStatusEnter(PauseStatus status)
        {
            switch (status)
            {
                case PauseStatus.Playing:
                    OnPlayingEnter();
                    break;
                case PauseStatus.Pause:
                    OnPauseEnter();
                    break;
                case PauseStatus.Lock:
                    OnLockEnter();
                    break;
                default:
                    break;
            }
        }
        private void OnStatusExit(PauseStatus status)
        {
            switch (status)
            {
                case PauseStatus.Playing:
                    OnPlayingExit();
                    break;
                case PauseStatus.Pause:
                    OnPauseExit();
                    break;
                case PauseStatus.Lock:
                    OnLockExit();
                    break;
                default:
                    break;
            }
        }

        protected void Report(int status)
        {
            // Keys built with nameof are the member names themselves, such as "lessonName",
            // "GetCurSceneName" and "status"; values are read when Report is called.
            JsonData jsonData = new JsonData
            {
                ["REPORT_KEY"] = "REPORT_VALUE",
                [nameof(Singleton2<SocketClient>.Instance.lessonName)] = Singleton2<SocketClient>.Instance.lessonName,
                [nameof(Singleton2<SceneSwitch>.Instance.GetCurSceneName)] = Singleton2<SceneSwitch>.Instance.GetCurSceneName(),
                [nameof(status)] = status,
            };

            string jsonStr = jsonData.ToJson();

            Singleton<SocketClientSingleton>.Instance.reportStatus(jsonStr);
        }

        /// <summary>
        /// All hooks below are empty here and run only from the Status setter.
        /// </summary>
        protected virtual void OnPauseEnter()
        {

        }
        protected virtual void OnPlayingEnter()
        {

        }
        protected virtual void OnLockEnter()
        {

        }
        protected virtual void OnPauseExit()
        {

        }
        protected virtual void OnPlayingExit()
        {

        }
        protected virtual void OnLockExit()
        {

        }
        protected virtual void OnStatusUpToPause()
        {

        }
        protected virtual void OnStatusUpToLock()
        {

        }
        protected virtual void OnStatusDownFromPause()
        {

        }
        protected virtual void OnStatueDownFromLock()
        {

        }
        public enum PauseStatus
        {
            Playing,
            Pause,
            Lock,
        }
    }
}
