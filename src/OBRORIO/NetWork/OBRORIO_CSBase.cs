using System;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace OBRORIO.NetWork
{
    /// <summary>
    /// Static hooks raised by the network side and consumed by OBRORIO_SDK components. Being
    /// static, they outlive scenes, so every subscriber must remove its handlers when it goes away.
    /// </summary>
    public class OBRORIO_CSBase : OBRORIO_Service
    {
        public static Action OnOpen_BlankScreen;
        public static Action OnClose_BlankScreen;

        public static Action OnOpen_Screenshot;
        public static Action OnClose_Screenshot;

        #region 数据接收
        public static OBRORIO_Action OnSyncData;

        [Obsolete("请使用最新事件,OnSyncData")]
        public static Func<OBRORIO_Data, OBRORIO_Data> OnSync;
        #endregion

        #region 监控
        public static Action OnOpen_Monitor;
        public static Action OnClose_Monitor;

        [Obsolete("请使用最新事件,OnUpdate_Monitor")]
        public static Func<OBRORIO_Data, OBRORIO_Data> OnMonitorUpdate;
        #endregion

        /// <summary>
        /// Handlers share the reply by ref, so each handler sees and may replace what earlier
        /// handlers set.
        /// </summary>
        public static OBRORIO_Action OnReceiveData;

        public static Action<string> OnLoadScene;
        public static Action<SceneMode> OnChangeSceneMode;             

    }
}
