/*
 * Fades the screen to black ("eye close") or back ("eye open"), and moves between scenes through a
 * loading scene. Eye_Close and Eye_Open check the user type and the blank-screen flag: they either
 * run the callback at once or start WaitAndBlack. WaitAndBlack asks DA_CameraManager for the fade
 * once per frame until the request is taken, then runs the callback and updates the static
 * IsOpenEye. OBRORIO_LoadScene stores the target in CurrentScene and closes the eyes with
 * LoadScene_Call or LoadLoading_Call as the callback. CallLoadScene marks that a scene-load fade
 * is pending.
 */
using System;
using System.Collections;
using OBRORIO.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBRORIO.Effect
{
    /// <summary>
    /// Eye_Open(); 애니메이션 양안 개방<para/>
    /// Eye_Close(); 애니메이션 양안 닫기<para/>
    /// OBRORIO_LoadScene(_sceneName); OBRORIO 씬 넘기기
    /// </summary>
    public class OBRORIO_Effect_GLEye : OBRORIO_EffectBase
    {
        /// <summary>
        /// Taken from the main camera in Start, and fetched again on every level load so it points
        /// at the current camera's component.
        /// </summary>
        private DA_GLEye cb;
        private string CurrentScene;
        /// <summary>
        /// Static, so it is shared by every instance; WaitAndBlack's callback sets it to the
        /// opposite of toBlack.
        /// </summary>
        public static bool IsOpenEye = true;                   // 눈 떠진 상태
        /// <summary>
        /// True from Eye_Close_LoadTargetScene until LoadScene_Call ends. While it is set,
        /// Eye_Close and Eye_Open start a fade without calling StopAllCoroutines first.
        /// </summary>
        private bool CallLoadScene = false;

        private void Start()
        {
            if (cb == null)
            {
                cb = OBRORIO_OBRORIO.L_MainCamera.GetComponent<DA_GLEye>();
            }
        }

        public void OnLevelWasLoaded(int level)
        {
            cb = OBRORIO_OBRORIO.L_MainCamera.GetComponent<DA_GLEye>();
        }

        #region 0

        /// <summary>
        /// Returns true on every path that does not throw. Server with a blank screen runs the
        /// callback at once and skips the fade. Client with a blank screen fades only if the eye is
        /// not already closed. PlayerMode, and non-blank screens, fall through to a normal fade.
        /// </summary>
        public bool Eye_Close(Action _callBack, float _duration = 2f)
        {
            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UserType.Server:
                    if (OBRORIO_Server.ServerInfo.IsBlankScreen)
                    {
                        if (_callBack != null)
                        {
                            _callBack();
                        }
                        return true;
                    }
                    break;
                case OBRORIO_Utility.UserType.Client:

                    bool _isBlankScreen = OBRORIO_Client.ClientInfo.IsBlankScreen;

                    if (_isBlankScreen)
                    {
                        if (DA_GLEye.ins.GetEyeType != EyeType.close)
                        {
                            // Cancels any fade still retrying so that only this request reaches
                            // SetBlackScreen.
                            StopAllCoroutines();
                            StartCoroutine(WaitAndBlack(_callBack, true, _duration));
                            return true;
                        }

                        if (_callBack != null)
                        {
                            _callBack();
                        }
                        return true;
                    }
                    break;
                case OBRORIO_Utility.UserType.PlayerMode:
                    break;
                default:
                    // Any user type outside the three handled values throws.
                    throw new ArgumentOutOfRangeException();
            }

            // A scene load is pending, so the running coroutines are kept.
            if (CallLoadScene)
            {
                StartCoroutine(WaitAndBlack(_callBack, true, _duration));
                return true;
            }

            StopAllCoroutines();
            StartCoroutine(WaitAndBlack(_callBack, true, _duration));
            return true;
        }

        /// <summary>
        /// SetBlackScreen is called again each frame for as long as it returns false. In the
        /// callback the user action runs first, so IsOpenEye still holds its old value there.
        /// Example: toBlack = true leaves IsOpenEye false afterwards.
        /// </summary>
        IEnumerator WaitAndBlack(Action _callBack, bool toBlack, float _duration)
        {
            while (!DA_CameraManager.Inl.SetBlackScreen(() =>
            {
                if (_callBack != null)
                {
                    _callBack();
                }
                IsOpenEye = !toBlack;
            }, toBlack, _duration))
            {
                yield return new WaitForEndOfFrame();
            }
        }

        IEnumerator GL_Eye_Close_Call(Action _callBack, float _duration)
        {
            while (DA_GLEye.ins.GetEyeType == EyeType.run)
            {
                yield return new WaitForEndOfFrame();
            }

            if (DA_GLEye.ins.GetEyeType == EyeType.close)
            {
                yield break;
            }

            cb.UpdateTime = _duration;

            if (_callBack != null)
            {
                cb.AddEvent(_callBack);
            }

            cb.CloseEye();
            IsOpenEye = false;
        }

        #endregion

        #region 1

        /// <summary>
        /// Unlike Eye_Close, a server gets no blank-screen shortcut here. Only a client with a
        /// blank screen skips the fade and runs the callback directly.
        /// </summary>
        public bool Eye_Open(Action _callBack, float _duration = 2f)
        {
            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UserType.Server:

                    break;
                case OBRORIO_Utility.UserType.Client:

                    bool _isBlankScreen = OBRORIO_Client.ClientInfo.IsBlankScreen;

                    if (!_isBlankScreen)
                    {
                        break;
                    }

                    if (_callBack != null)
                    {
                        _callBack();
                    }

                    return true;

                case OBRORIO_Utility.UserType.PlayerMode:

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (CallLoadScene)
            {
                StartCoroutine(WaitAndBlack(_callBack, false, _duration));
                return true;
            }

            StopAllCoroutines();
            StartCoroutine(WaitAndBlack(_callBack, false, _duration));
            return true;
        }

        IEnumerator GL_Eye_Open_Call(Action _callBack, float _duration)
        {
            while (DA_GLEye.ins.GetEyeType == EyeType.run)
            {
                yield return new WaitForEndOfFrame();
            }

            if (DA_GLEye.ins.GetEyeType == EyeType.open)
            {
                yield break;
            }

            if (_callBack != null)
            {
                cb.AddEvent(_callBack);
            }

            cb.UpdateTime = _duration;
            cb.OpenEye();
            IsOpenEye = true;
        }

        #endregion

        #region 2

        /// <summary>
        /// CurrentScene is stored before the fade because LoadScene_Call reads it once the screen
        /// is black. A client asking for its start scene goes through Eye_Close_LoadLoading.
        /// </summary>
        public void OBRORIO_LoadScene(string _sceneName, float _duration = .5f)
        {
            CurrentScene = _sceneName;

            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UserType.Client:
                    if (CurrentScene == OBRORIO_Client.ClientInfo.StartScene)
                    {
                        Eye_Close_LoadLoading(_duration);
                    }
                    else
                    {
                        Eye_Close_LoadTargetScene(_duration);
                    }
                    break;
                case OBRORIO_Utility.UserType.Server:
                    Eye_Close_LoadTargetScene(_duration);
                    break;
                case OBRORIO_Utility.UserType.PlayerMode:
                    Eye_Close_LoadTargetScene(_duration);
                    break;
            }
        }

        private void Eye_Close_LoadTargetScene(float _duration)
        {
            // Set before Eye_Close so that this close does not stop other coroutines.
            CallLoadScene = true;
            Eye_Close(LoadScene_Call, _duration);
        }

        /// <summary>
        /// Works in two steps. If the active scene is not the loading scene, it loads the loading
        /// scene. If it is the loading scene, it loads CurrentScene and sets IsLoadFinish.
        /// </summary>
        private void LoadScene_Call()
        {
            Scene Activescene = SceneManager.GetActiveScene();

            if (Activescene.name.Equals(OBRORIO_ID._Loading))
            {
                if (SceneManager.GetActiveScene().name.Equals(OBRORIO_ID._Loading))
                {
                    SceneManager.LoadScene(CurrentScene);
                    OBRORIO_SceneManager.IsLoadFinish = true;
                }
            }
            else
            {
                SceneManager.LoadScene(OBRORIO_ID._Loading);
            }

            // SceneManager.LoadScene finishes on a later frame, so this line still runs in the old
            // scene. Clearing the flag lets the next Eye_Close stop coroutines again.
            CallLoadScene = false;
        }

        /// <summary>
        /// 현재 -> 로딩
        /// </summary>
        /// <param name="_duration"></param>
        private void Eye_Close_LoadLoading(float _duration)
        {
            Scene Activescene = SceneManager.GetActiveScene();

            // Does nothing when the loading scene is already active, so the callback is not set
            // up.
            if (!Activescene.name.Equals(OBRORIO_ID._Loading))
            {
                Eye_Close(LoadLoading_Call, _duration);
            }
        }

        private void LoadLoading_Call()
        {
            // CurScene is emptied before the switch to the loading scene.
            OBRORIO_SceneManager.CurScene = string.Empty;
            SceneManager.LoadScene(OBRORIO_ID._Loading);
        }

        #endregion
    }
}
