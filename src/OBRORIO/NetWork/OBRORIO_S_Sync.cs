/*
 * Broadcasts sync data from the server to every client. While at least one client is online, it
 * adds up unscaled time and sends once the total passes SendRate. A send can also happen at once
 * through OnPromptlySync. Each send asks the OnSync and OnSyncData hooks for a payload with null
 * input, wraps it with the current server info under LoadData_Sync, and passes client replies to
 * OnSync_Call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace OBRORIO.NetWork
{
    /// <summary>
    /// 服务端速写
    /// </summary>
    public class OBRORIO_S_Sync : OBRORIO_OBRORIO
    {
        private float timer;

        private void Start()
        {
            OBRORIO_Server.OnPromptlySync += SendAllSync;

        }
        private void Update()
        {
            // When nobody is online the timer stops but keeps its value, so a client that connects
            // later can trigger a send almost at once.
            if (OBRORIO_Server.ServerInfo.OnLineCount >= 1)
            {
                // Unscaled time keeps the send rate steady even when Time.timeScale slows or
                // pauses the game.
                timer += Time.unscaledDeltaTime;
            }
            else
            {
                return;
            }
            if (timer > OBRORIO_Server.SendRate)
            {
                SendAllSync();
                // Resetting to 0 throws away any overshoot. With SendRate 0.1 and a timer of 0.13,
                // the next send still waits a full 0.1 seconds.
                timer = 0;
            }
            else
            {
                return;

            }
        }
        private void SendAllSync()
        {
            OBRORIO_Data obrorio_data;
            if (OBRORIO_Server.ServerInfo.OnLineCount >= 1)
            {
                obrorio_data = new OBRORIO_Data();
                if (OBRORIO_CSBase.OnSync != null)
                {
                    obrorio_data = OBRORIO_CSBase.OnSync.Invoke(null);
                }
                if (obrorio_data == null)
                {
                    obrorio_data = new OBRORIO_Data();
                }
                if (OBRORIO_CSBase.OnSyncData != null)
                {
                    OBRORIO_CSBase.OnSyncData.Invoke(null, ref obrorio_data);
                }
            }
            else
            {
                return;
            }
            // An empty payload is sent as null, so SendSync leaves out SD_OBRORIO while still
            // sending the server info.
            if (obrorio_data.CheckIsNull())
            {
                obrorio_data = null;
            }
            SendSync(obrorio_data);

        }

        /// <summary>
        /// Unity calls this after a scene loads, and it refreshes the server's scene info so the
        /// next send carries it.
        /// </summary>
        public void OnLevelWasLoaded(int level)
        {
            if (OBRORIO_Kit.CheckScene())
            {
                OBRORIO_Server.ServerInfo.UpdateScene();
            }

        }
        private void SendSync(OBRORIO_Data _data)
        {
            OBRORIO_Data obrorio_data = new OBRORIO_Data();
            if (_data != null)
            {
                obrorio_data.SetData(OBRORIO_ID.SD_OBRORIO, _data);
            }
            // Server info is attached to every send, even when there is no SD_OBRORIO payload.
            obrorio_data.SetData(OBRORIO_ID.LoadData_Sync_Info, OBRORIO_Server.ServerInfo.Data);
            OBRORIO_Server.SendToClients(OBRORIO_ID.LoadData_Sync, obrorio_data, SendSync_Call);
        }
        /// <summary>
        /// 发送回掉
        /// </summary>
        /// <param name="_data"></param>
        private void SendSync_Call(OBRORIO_Data _data)
        {
            // Empty replies never reach OnSync_Call.
            if (_data.CheckIsNull())
            {
                return;
            }
            if (OBRORIO_Server.OnSync_Call != null)
            {
                OBRORIO_Server.OnSync_Call(_data);
            }
        }


        private void OnDestroy()
        {
            // Unsubscribing from the static event stops it from calling this destroyed component.
            OBRORIO_Server.OnPromptlySync -= SendAllSync;
        }


    }
}
