/*
 * Base MonoBehaviour that attaches its virtual no-op hooks to the static events of OBRORIO_CSBase,
 * so that network commands reach any instance that ran this Awake through whichever hooks a
 * subclass overrides. OnDestroy detaches the same handlers unless OnDontDestroyAction has cleared
 * IsDestroyAction first. Log and LogError only forward to OBRORIO_Log.
 */
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace OBRORIO.SDK
{
    /// <summary>
    /// Base component that turns teacher commands into virtual hooks. Subclasses override the hooks
    /// instead of subscribing to OBRORIO_CSBase themselves.
    /// </summary>
    public class OBRORIO_SDK : MonoBehaviour
    {

        /// <summary>
        /// Read only in OnDestroy. When false, the handlers added in Awake stay on the static
        /// events after this object is gone.
        /// </summary>
        protected bool IsDestroyAction = true;

        /// <summary>
        /// A subclass that overrides this must call base.Awake, or none of the hooks below are
        /// attached.
        /// </summary>
        protected virtual void Awake()
        {   
            OBRORIO_CSBase.OnOpen_BlankScreen += OnOpen_BlankScreen;
            OBRORIO_CSBase.OnClose_BlankScreen += OnClose_BlankScreen;

            OBRORIO_CSBase.OnOpen_Screenshot += OnOpen_Screenshot;
            OBRORIO_CSBase.OnClose_Screenshot += OnClose_Screenshot;

            // The monitor events map to hooks with different names, OnMonitorEnter and
            // OnMonitorExit.
            OBRORIO_CSBase.OnOpen_Monitor += OnMonitorEnter;
            OBRORIO_CSBase.OnClose_Monitor += OnMonitorExit;

            OBRORIO_CSBase.OnReceiveData += OnReceiveData;
            OBRORIO_CSBase.OnLoadScene += OnLoadScene;

            OBRORIO_CSBase.OnChangeSceneMode += OnChangeSceneMode;

        }

        /// <summary>
        /// Removes exactly the handlers Awake added. Overriding without calling base leaves them
        /// subscribed.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (!IsDestroyAction) return;

            OBRORIO_CSBase.OnOpen_BlankScreen -= OnOpen_BlankScreen;
            OBRORIO_CSBase.OnClose_BlankScreen -= OnClose_BlankScreen;

            OBRORIO_CSBase.OnOpen_Screenshot -= OnOpen_Screenshot;
            OBRORIO_CSBase.OnClose_Screenshot -= OnClose_Screenshot;

            OBRORIO_CSBase.OnOpen_Monitor -= OnMonitorEnter;
            OBRORIO_CSBase.OnClose_Monitor -= OnMonitorExit;

            OBRORIO_CSBase.OnReceiveData -= OnReceiveData;
            OBRORIO_CSBase.OnLoadScene -= OnLoadScene;

            OBRORIO_CSBase.OnChangeSceneMode -= OnChangeSceneMode;

        }

        /// <summary>
        /// Has effect only if called before OnDestroy runs.
        /// </summary>
        public void OnDontDestroyAction()
        {
            IsDestroyAction = false;
        }

        #region 事件
        protected virtual void OnOpen_BlankScreen() { }

        protected virtual void OnClose_BlankScreen() { }


        protected virtual void OnOpen_Screenshot() { }

        protected virtual void OnClose_Screenshot() { }
        #endregion

        #region 监控        
        protected virtual void OnMonitorEnter() { }
        protected virtual void OnMonitorExit() { }
        #endregion

        #region 数据交互

        /// <summary>
        /// OBRORIO_Client.OBRORIO_access returns whatever ends up in _setData as the reply, stamped
        /// with the client's id and name. An empty _setData becomes a null reply.
        /// </summary>
        protected virtual void OnReceiveData(OBRORIO_Data _getData, ref OBRORIO_Data _setData)
        {
        }
        #endregion
        #region 场景切换

        protected virtual void OnLoadScene(string _loadTargetSceneName)
        {
        }
        #endregion
        #region 场景模式切换

        protected virtual void OnChangeSceneMode(SceneMode _newSceneMode)
        {
        }
        #endregion

        public static void Log(string _info)
        {
            OBRORIO_Log.Log(_info);
        }

        public static void LogError(string _info)
        {
            OBRORIO_Log.LogError(_info);
        }

    }
}
