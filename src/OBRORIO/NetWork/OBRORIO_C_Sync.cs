/*
 * Answers the LoadData_Sync message on the client, and only after TimeSync seconds have passed
 * since Start. Each payload may carry server info, which is copied into ClientInfo and can load a
 * scene through the parent scene manager. It may also carry an SD_OBRORIO sub-payload, which is
 * handed to the OnSync and OnSyncData hooks; their output becomes the reply, and an empty reply is
 * returned as null.
 */
using UnityEngine;
using System.Collections;
using OBRORIO.UI;
using System;
namespace OBRORIO.NetWork
{
    public class OBRORIO_C_Sync : OBRORIO_Service
    {

        [Header("默认:等待到指定时间后开始同步数据!")]
        public float TimeSync;
        private OBRORIO_SceneManager obrorio_SceneManager;
        /// <summary>
        /// Stays false until WaitTimeInit finishes, and OBRORIO_access drops all input until then.
        /// </summary>
        private bool IsStartSync;
        private void Start()
        {
            StartCoroutine(WaitTimeInit());
            // SyncServer and ClientLoadScene load scenes through this parent manager.
            obrorio_SceneManager = OBRORIO_Kit.FindParent<OBRORIO_SceneManager>(this.gameObject);
            OBRORIO_Register(OBRORIO_ID.LoadData_Sync, this);
        }
        private IEnumerator WaitTimeInit()
        {
            yield return new WaitForSeconds(TimeSync);
            IsStartSync = true;

        }
        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            // Before the delay ends, the whole payload is ignored, including server info and any
            // scene change.
            if (!IsStartSync)
            {
                return null;
            }
            OBRORIO_Data obrorio_data = new OBRORIO_Data();
            if (_data != null)
            {
                if (_data.CheckData(OBRORIO_ID.LoadData_Sync_Info))
                {
                    SyncServer(_data.GetData<OBRORIO_Data>(OBRORIO_ID.LoadData_Sync_Info));
                }
                if (_data.CheckData(OBRORIO_ID.SD_OBRORIO))
                {
                    OBRORIO_Data syncData = _data.GetData<OBRORIO_Data>(OBRORIO_ID.SD_OBRORIO);
                    if (OBRORIO_CSBase.OnSync != null)
                    {
                        // OnSync's result replaces the empty reply and may be null, so the block
                        // below rebuilds it before it is passed by ref.
                        obrorio_data = OBRORIO_CSBase.OnSync.Invoke(syncData);
                    }
                }
                if (_data.CheckData(OBRORIO_ID.SD_OBRORIO))
                {
                    OBRORIO_Data receivedData = _data.GetData<OBRORIO_Data>(OBRORIO_ID.SD_OBRORIO);
                    if (obrorio_data == null)
                    {
                        obrorio_data = new OBRORIO_Data();
                    }
                    if (OBRORIO_CSBase.OnSyncData != null)
                    {
                        // OnSyncData gets the same sub-payload and can add to the reply or swap it
                        // for another object through ref.
                        OBRORIO_CSBase.OnSyncData.Invoke(receivedData, ref obrorio_data);
                    }
                }
            }
            // The reply is never null here: either it is the fresh object from the start or the
            // second block has rebuilt it.
            if (obrorio_data.CheckIsNull())
            {
                obrorio_data = null;
            }
            return obrorio_data;
        }
        /// <summary>
        /// Each field is applied only when its key is present, so keys that are absent leave the
        /// client's current values as they are.
        /// </summary>
        private void SyncServer(OBRORIO_Data serverInfo)
        {
            if (serverInfo.CheckData(OBRORIO_Protocol.Sync_IsBlankScreen))
            {
                OBRORIO_Client.ClientInfo.IsBlankScreen = serverInfo.GetBool(OBRORIO_Protocol.Sync_IsBlankScreen, true);
            }
            if (serverInfo.CheckData(OBRORIO_Protocol.Sync_IsScreenshot))
            {
                OBRORIO_Client.ClientInfo.IsScreenshot = serverInfo.GetBool(OBRORIO_Protocol.Sync_IsScreenshot, true);
            }
            // When the info carries no CurMMac, a client that was monitoring leaves monitor mode.
            if (serverInfo.CheckData(OBRORIO_Protocol.Sync_CurMMac))
            {
                OBRORIO_Client.ClientInfo.CurMMac = serverInfo.GetString(OBRORIO_Protocol.Sync_CurMMac, false);
            }
            else if (OBRORIO_Client.ClientInfo.IsMonitor)
            {
                OBRORIO_Client.ClientInfo.IsMonitor = false;
            }
            if (serverInfo.CheckData(OBRORIO_Protocol.Sync_SceneMode))
            {
                // The integer from the payload is cast straight to the SceneMode enum.
                OBRORIO_Client.ClientInfo.CurrentSceneMode = (SceneMode)serverInfo.GetInt(OBRORIO_Protocol.Sync_SceneMode);
            }
            // The teacher's scene is followed here.
            if (serverInfo.CheckData(OBRORIO_Protocol.Sync_Scene))
            {
                ClientLoadScene(serverInfo.GetString(OBRORIO_Protocol.Sync_Scene, false), serverInfo.GetInt(OBRORIO_Protocol.Sync_SameSceneLoadCount));
            }


        }
        /// <summary>
        /// The three checks are separate ifs rather than else-ifs, so one call can fire more than
        /// one load.
        /// </summary>
        private void ClientLoadScene(string _sceneName, int _sameSceneLoadCount)
        {
            //判断服务器加载的场景是否在本地中(可同步)
            if (OBRORIO_Kit.CheckCanLoadScene(_sceneName))
            {
                OBRORIO_Client.ClientInfo.IsMonitor = false;
                OBRORIO_Client.ClientInfo.SameSceneLoadCount = _sameSceneLoadCount;
                obrorio_SceneManager.OBRORIO_Load_Scene(_sceneName);
            }
            //判断服务器加载的和本地加载的是否为同一场景
            if (OBRORIO_Kit.CheckSameScene(_sceneName) && !OBRORIO_Client.ClientInfo.SameSceneLoadCount.Equals(_sameSceneLoadCount))
            {
                // Example: the local count is 2 and the server sends 3, so 3 is stored and the
                // scene reloads. With equal counts nothing happens.
                OBRORIO_Client.ClientInfo.SameSceneLoadCount = _sameSceneLoadCount;
                obrorio_SceneManager.OBRORIO_Load_Scene(_sceneName);
            }
            if (OBRORIO_Kit.CheckIsLoadLoading(_sceneName))
            {
                OBRORIO_Client.ClientInfo.IsMonitor = false;
                OBRORIO_Client.ClientInfo.SameSceneLoadCount = _sameSceneLoadCount;
                // When the check passes, the client loads the shared _Loading scene instead of the
                // named one.
                obrorio_SceneManager.OBRORIO_Load_Scene(OBRORIO_ID._Loading);
            }
        }

    }

}
