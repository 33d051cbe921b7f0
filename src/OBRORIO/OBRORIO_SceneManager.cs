/*
 * Tracks which scene should load next and routes each load request through an optional transition
 * effect. OBRORIO_Load_Scene calls the load callback, stores the name in the static CurScene,
 * updates server or client state for the running role, and then, if IsEffect is set, passes the
 * name and Duration to the Eye or GLEye component chosen by EffectType. Start and OnLevelWasLoaded
 * resolve Effect for that type, so the effect calls depend on one of them having run.
 * OBRORIO_LoadScenes takes the next name from DalsaLia for server and standalone play.
 * OBRORIO_Load_TargetScene and OBRORIO_Load_LoadingScene load a scene directly and skip the one
 * already active.
 */
using System;
using OBRORIO;
using OBRORIO.Effect;
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;

namespace OBRORIO
{
    [AddComponentMenu("OBRORIO/LoadScene/OBRORIO_SceneManager")]
    public class OBRORIO_SceneManager : OBRORIO_OBRORIO
    {
        #region # public enum OBRORIO_LoadEffectType

        /// <summary>
        /// Scene Load시 Effect 타입을 정해준다.
        /// </summary>
        public enum OBRORIO_LoadEffectType
        {
            /// <summary>
            /// 없음
            /// </summary>
            NONE,
            /// <summary>
            /// EYE Effect
            /// </summary>
            Eye,
            /// <summary>
            /// GLEye Effect
            /// </summary>
            GLEye
        }

        #endregion

        #region # Variables
        /// <summary>
        /// Static so it survives scene changes. The loading component reads it to pick the scene to
        /// load asynchronously and sets it back to empty on activation, so empty means no load is
        /// pending.
        /// </summary>
        public static string CurScene = string.Empty;
        /// <summary>
        /// Set to true by the loading component when it allows activation; nothing in this class
        /// sets it back to false.
        /// </summary>
        public static bool IsLoadFinish;
        [HideInInspector]
        public bool IsEffect;  // Effect 사용 여부
        [HideInInspector]
        public OBRORIO_LoadEffectType EffectType;
        /// <summary>
        /// Typed as the base class. It holds whichever component matches EffectType and is cast to
        /// that concrete type before use. With NONE it keeps whatever the inspector assigned.
        /// </summary>
        public OBRORIO_EffectBase Effect;
        /// <summary>
        /// Passed unchanged, with CurScene, to the effect's OBRORIO_LoadScene.
        /// </summary>
        public float Duration;

        #endregion
        #region # Unity Events Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start()
        {
            // Searches only this GameObject, with no scene-wide fallback as in OnLevelWasLoaded,
            // so Effect is null if the component sits on another object.
            switch (EffectType)
            {
                case OBRORIO_LoadEffectType.NONE:
                    break;
                case OBRORIO_LoadEffectType.Eye:
                    Effect = gameObject.GetComponent<OBRORIO_Effect_Eye>();
                    break;
                case OBRORIO_LoadEffectType.GLEye:
                    Effect = gameObject.GetComponent<OBRORIO_Effect_GLEye>();
                    break;
                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnLevelWasLoaded(int level)
        {
            // Called by Unity after a scene load. It looks on this GameObject first, then anywhere
            // in the loaded scene; FindObjectOfType returns null when no such component exists.
            switch (EffectType)
            {
                case OBRORIO_LoadEffectType.NONE:
                    break;
                case OBRORIO_LoadEffectType.Eye:
                    Effect = gameObject.GetComponent<OBRORIO_Effect_Eye>();

                    // Unity's overloaded == also treats a destroyed component as null, so a stale
                    // reference still triggers the scene-wide search.
                    if (Effect == null)
                    {
                        Effect = FindObjectOfType<OBRORIO_Effect_Eye>();
                    }
                    break;
                case OBRORIO_LoadEffectType.GLEye:
                    Effect = gameObject.GetComponent<OBRORIO_Effect_GLEye>();

                    if (Effect == null)
                    {
                        Effect = FindObjectOfType<OBRORIO_Effect_GLEye>();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region # Util Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OBRORIO_Load_Scene(string _sceneName)
        {
            // A throwing callback is logged and swallowed, so the bookkeeping and effect below
            // still run.
            try
            {
                if (OBRORIO_CSBase.OnLoadScene != null) { OBRORIO_CSBase.OnLoadScene(_sceneName); }
            }
            catch (Exception e) { Debug.Log(e.ToString()); }



            // Set before the role-specific branch and the effect, both of which read it.
            CurScene = _sceneName;

            switch (OBRORIO_Utility.L_UseType)
            {
                case OBRORIO_Utility.UserType.Server:
                    // Counts repeated loads of the same scene. With CurrentScene "A", loading "A"
                    // raises the count from 0 to 1 and another "A" raises it to 2. Loading "B"
                    // then sets it to 0.
                    if (OBRORIO_Server.ServerInfo.CurrentScene.Equals(CurScene))
                        OBRORIO_Server.ServerInfo.SameSceneLoadCount++;
                    else
                        OBRORIO_Server.ServerInfo.SameSceneLoadCount = 0;

                    OBRORIO_Server.ServerInfo.CurrentScene = CurScene;
                    // IsMonitor is cleared on every load for both the server and client roles.
                    OBRORIO_Server.ServerInfo.IsMonitor = false;

                    break;
                case OBRORIO_Utility.UserType.Client:
                    OBRORIO_Client.ClientInfo.IsMonitor = false;

                    break;
                // Standalone play keeps no network state, so only CurScene and the effect apply.
                case OBRORIO_Utility.UserType.PlayerMode:

                    break;
                default:
                    break;
            }

            // This method makes no SceneManager call itself. When IsEffect is false or no effect
            // resolves, a load only updates CurScene and role state.
            OBRORIO_LoadScene_Effect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OBRORIO_LoadScene_Effect()
        {
            // A false IsEffect skips every effect, whatever EffectType holds.
            if (IsEffect)
            {
                switch (EffectType)
                {
                    case OBRORIO_LoadEffectType.NONE:
                        break;
                    case OBRORIO_LoadEffectType.Eye:
                        OBRORIO_LoadScene_EffectEye();
                        break;
                    case OBRORIO_LoadEffectType.GLEye:
                        OBRORIO_LoadScene_EffectGLEye();
                        break;
                    default:
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OBRORIO_LoadScene_EffectEye()
        {
            // Logs and returns. CurScene stays set even though no effect runs.
            if (this.Effect == null)
            {
                Debug.Log("Effect_Eye가 셋팅되어 있지 않습니다.");
                return;
            }

            // The cast assumes Effect holds a OBRORIO_Effect_Eye, which Start and
            // OnLevelWasLoaded provide when EffectType is Eye.
            OBRORIO_Effect_Eye _eye = (OBRORIO_Effect_Eye)this.Effect;
            _eye.OBRORIO_LoadScene(CurScene, Duration);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OBRORIO_LoadScene_EffectGLEye()
        {
            if (this.Effect == null)
            {
                Debug.Log("Effect_Eye가 셋팅되어 있지 않습니다.");
                return;
            }

            // The cast assumes Effect holds a OBRORIO_Effect_GLEye, which matches EffectType
            // GLEye.
            OBRORIO_Effect_GLEye _eye = (OBRORIO_Effect_GLEye)this.Effect;
            _eye.OBRORIO_LoadScene(CurScene, Duration);
        }


        /// <summary>
        /// 타겟 씬으로 이동 (ex:Intro, .. etc)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OBRORIO_Load_TargetScene(string _sceneName)
        {
            // Calling with the active scene's name does nothing, so the current scene is never
            // reloaded.
            Scene s = SceneManager.GetActiveScene();

            if (s.name.Equals(_sceneName))
            {
            }
            else
            {
                SceneManager.LoadScene(_sceneName);
            }
        }

        /// <summary>
        /// OBRORIO_Loading 씬으로 이동
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OBRORIO_Load_LoadingScene()
        {
            Scene s = SceneManager.GetActiveScene();
            // OBRORIO_ID._Loading is used as the loading scene's name, with the same rule of
            // skipping the reload when it is already active.
            if (s.name.Equals(OBRORIO_ID._Loading))
            {

            }
            else
            {
                SceneManager.LoadScene(OBRORIO_ID._Loading);
            }
        }


        /// <summary>
        /// 정해진 시퀸스에 따른 씬 로드
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OBRORIO_LoadScenes()
        {
            // The client role loads nothing here, so CurScene keeps its previous value and that
            // value is still logged below.
            switch (OBRORIO_Utility.L_UseType)
            {

                case OBRORIO_Utility.UserType.Server:
                    {
                        // The server and standalone play both take the next scene from
                        // DalsaLia.
                        OBRORIO_Load_Scene(DalsaLia.GetNextScene());
                    }
                    break;

                case OBRORIO_Utility.UserType.Client:

                    break;

                case OBRORIO_Utility.UserType.PlayerMode:
                    {
                        OBRORIO_Load_Scene(DalsaLia.GetNextScene());
                    }
                    break;

                default:
                    break;
            }

            Debug.Log(CurScene);
        }

        /// <summary>
        /// DalsaLia에 등록된 씬들을 다 사용했다면 씬 루틴을 리셋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OBRORIO_LoadScenesReset()
        {
            // OBRORIO_LoadScenes never calls this, so the caller decides when to reset the
            // sequence.
            DalsaLia.Reset();
        }
        #endregion
    }
}
