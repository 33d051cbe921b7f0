/*
 * Ties a marketing-mode time limit to scene loading. The OBRORIO_TimerEvent gets
 * L_MarketingDuration and, when it expires, loads the to-be-continue scene. After each scene load,
 * the timer component is enabled or disabled according to marketing mode, the active scene and the
 * user type. Enabling it lets its OnEnable restart the countdown when AutoReStart is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace OBRORIO.User
{
    public class OBRORIO_MarketingMode : MonoBehaviour
    {
        public OBRORIO_TimerEvent TimerEvent;

        string StartSceneName;
        public OBRORIO.Effect.OBRORIO_Effect_GLEye eye;
        void Start()
        {
            if (TimerEvent == null)
                TimerEvent = GetComponent<OBRORIO_TimerEvent>();

            // The object tagged OBRORIO_ID.Tag_IEM may be absent, in which case eye keeps its
            // assigned value.
            GameObject _IEM = GameObject.FindGameObjectWithTag(OBRORIO_ID.Tag_IEM);

            if (_IEM)
            {
                eye = _IEM.GetComponent<OBRORIO.Effect.OBRORIO_Effect_GLEye>();
            }

            if (TimerEvent)
            {
                TimerEvent.time = OBRORIO_Utility.L_MarketingDuration;
                TimerEvent.OnEndTime.AddListener(OBRORIO_Load_TobeContinue);
            }

            // Only Client and Server set a start scene. In PlayerMode and any other type,
            // StartSceneName stays null, and the name comparison below then counts as a mismatch.
            OBRORIO_Utility.UserType _userType = OBRORIO_Utility.L_UseType;
            switch (_userType)
            {
                case OBRORIO_Utility.UserType.Client:
                    StartSceneName = OBRORIO_Client.ClientInfo.StartScene;
                    break;
                case OBRORIO_Utility.UserType.Server:
                    StartSceneName = OBRORIO_Server.ServerInfo.StartScene;
                    break;
                case OBRORIO_Utility.UserType.PlayerMode:

                    break;
                default:

                    break;
            }
        }

        void Update()
        {

        }

        /// <summary>
        /// Unity calls this after each scene load. The blocks run in order, and later ones
        /// overwrite earlier ones: the to-be-continue scene disables the timer, but in PlayerMode
        /// with marketing mode on, the last block enables it again.
        /// </summary>
        public void OnLevelWasLoaded(int level)
        {
            Scene _activeScene = SceneManager.GetActiveScene();

            UnityEngine.SceneManagement.Scene _scene1;
            UnityEngine.SceneManagement.Scene _scene2;

            // The loading scene and the start scene leave the timer unchanged; any other scene
            // enables it only in marketing mode.
            if (!_activeScene.name.Equals(OBRORIO_ID._Loading))
            {
                Scene _startScene = SceneManager.GetActiveScene();
                if (!_startScene.name.Equals(StartSceneName))
                {
                    if (OBRORIO_Utility.L_IsMarketingMode)
                    {
                        if (TimerEvent)
                        {
                            TimerEvent.enabled = true;
                        }
                    }
                    else
                    {
                        if (TimerEvent)
                        {
                            TimerEvent.enabled = false;
                        }
                    }
                }
            }

            _scene1 = SceneManager.GetActiveScene();
            if (_scene1.name.Equals(OBRORIO_ID._TobeContinue))
            {
                if (TimerEvent)
                {
                    TimerEvent.enabled = false;
                }
            }

            if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.PlayerMode)
            {
                _scene2 = SceneManager.GetActiveScene();
                if (!_scene2.name.Equals(OBRORIO_ID._Loading))
                {
                    if (OBRORIO_Utility.L_IsMarketingMode)
                    {
                        if (TimerEvent)
                        {
                            TimerEvent.enabled = true;
                        }
                    }
                    else
                    {
                        if (TimerEvent)
                        {
                            TimerEvent.enabled = false;
                        }
                    }
                }
            }
        }

        public void OBRORIO_Load_TobeContinue()
        {
            Scene _activeScene = SceneManager.GetActiveScene();
            // Skips the load when the to-be-continue scene is already active, so a timer expiring
            // there does not reload it.
            if (_activeScene.name.Equals(OBRORIO_ID._TobeContinue))
            {}
            else
            {
                LoadScene();
            }
        }
        void LoadScene()
        {
            SceneManager.LoadScene(OBRORIO_ID._TobeContinue);
        }
    }
}
