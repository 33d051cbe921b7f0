/*
 * Wraps an eye-style fade effect found under the main camera and uses it to move between scenes.
 * Start and OnLevelWasLoaded fetch the effect object, the open and close methods pass through to
 * its FadeIn and FadeOut calls, and OBRORIO_LoadScene records the target in CurrentScene. It then
 * closes the eye, and a fade callback loads either the loading scene or the target. The callbacks
 * read CurrentScene, so it must be set before any fade starts.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using OBRORIO.Effect.Eye;


namespace OBRORIO
{
    public class OBRORIO_Effect_Eye : OBRORIO.Effect.OBRORIO_EffectBase
    {
        [Header("默认自动获取摄像机下的EffectEye!")]
        public OBRORIO_Eye Effect_Eye;



        /// <summary>
        /// 当前场景名
        /// </summary>
        private string CurrentScene;

        private void Start()
        {
            if (Effect_Eye == null)
            {
                // The lookup only runs when nothing was assigned in the Inspector.
                Effect_Eye = OBRORIO_OBRORIO.L_MainCamera.transform.Find(OBRORIO_ID._EffectEye).GetComponent<OBRORIO_Eye>();
            }
        }

        private void Update()
        {

        }

        public void OnLevelWasLoaded(int level)
        {
            // Unlike Start, this repeats the lookup after every level load and replaces any
            // existing reference.
            Effect_Eye = OBRORIO_OBRORIO.L_MainCamera.transform.Find(OBRORIO_ID._EffectEye).GetComponent<OBRORIO_Eye>();
        }

        /// <summary>
        /// 关
        /// </summary>
        public void Eye_Close(Action _CallBack, float _duration = 2f)
        {
            Effect_Eye.FadeOut(_CallBack, _duration);
        }

        /// <summary>
        /// 开
        /// </summary>
        public void Eye_Open(Action _callBack, float _duration = 2f)
        {
            Effect_Eye.FadeIn(_callBack, _duration);
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="_event">事件</param>
        /// <param name="_isWaitEffect">等待特效</param>
        /// <param name="_duration">持续时间</param>
        public void Eye_Close_Event(Action _event = null, bool _isWaitEffect = false, float _duration = 2f)
        {
            // With the flag set, the fade goes through FadeOut; otherwise it goes through
            // FadeOut_NoWait. Both receive the same event and duration.
            if (_isWaitEffect)
            {
                Effect_Eye.FadeOut(_event, _duration);
            }
            else
            {
                Effect_Eye.FadeOut_NoWait(_event, _duration);
            }
        }

        /// <summary>
        /// 开启事件
        /// </summary>
        public void Eye_Open_Event(float _duration, bool _isWaitEffect, Action _event)
        {
            if (_isWaitEffect)
            {

                Effect_Eye.FadeIn(_event, _duration);
                return;
            }
            else
            {

                Effect_Eye.FadeIn_NoWait(_event, _duration);
                return;
            }
        }

        /// <summary>
        /// IEL加载场景
        /// </summary>
        public void OBRORIO_LoadScene(string _sceneName, float _duration)
        {
            // Stored first because LoadScene_Call runs later as a fade callback and reads this
            // field to know where to go.
            CurrentScene = _sceneName;

            // If L_UseType matches none of the three branches, only CurrentScene is updated and no
            // fade or load happens.
            if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Server)
            {
                Eye_Close_LoadTargetScene(_duration);
            }
            else if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Client)
            {
                // Only a client heading for its configured start scene takes the fade-then-loading
                // path. Every other client target uses the same path as Server and PlayerMode.
                if (CurrentScene == OBRORIO_Client.ClientInfo.StartScene)
                {
                    Eye_Close_LoadLoading(_duration);
                }
                else
                {
                    Eye_Close_LoadTargetScene(_duration);
                }
            }
            else if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.PlayerMode)
            {
                Eye_Close_LoadTargetScene(_duration);
            }
        }

        /// <summary>
        /// 加载目标场景
        /// </summary>
        private void Eye_Close_LoadTargetScene(float _duration)
        {
            // Passing false selects FadeOut_NoWait.
            Eye_Close_Event(LoadScene_Call, false, _duration);
        }

        /// <summary>
        /// 加载场景-回调
        /// </summary>
        private void LoadScene_Call()
        {
            // One callback serves two steps, chosen by the active scene. Going from scene A to B,
            // the first call from A loads the loading scene. A later call made while the loading
            // scene is active loads B.
            if (SceneManager.GetActiveScene().name.Equals(OBRORIO_ID._Loading))
            {
                Scene _curScene = SceneManager.GetActiveScene();
                if (_curScene.name.Equals(OBRORIO_ID._Loading))
                {
                    SceneManager.LoadScene(CurrentScene);

                    // The flag is set right after LoadScene is requested.
                    OBRORIO_SceneManager.IsLoadFinish = true;
                }
            }
            else
            {
                SceneManager.LoadScene(OBRORIO_ID._Loading);
            }
        }

        /// <summary>
        /// 先加载Loading 再去加载目标场景
        /// </summary>
        private void Eye_Close_LoadLoading(float _duration)
        {
            Scene _curscene = SceneManager.GetActiveScene();
            // If the loading scene is already active, nothing fades or loads.
            if (!_curscene.name.Equals(OBRORIO_ID._Loading))
            {
                Effect_Eye.FadeOut(LoadLoading_Call, _duration);
            }
        }

        /// <summary>
        /// 加载Loading场景-回调
        /// </summary>
        private void LoadLoading_Call()
        {
            // CurScene is cleared before the loading scene is requested.
            OBRORIO_SceneManager.CurScene = string.Empty;
            SceneManager.LoadScene(OBRORIO_ID._Loading);
        }
        
    }
}
