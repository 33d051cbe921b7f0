/*
 * Streams sync data to each client for a while after it logs in. Start subscribes to
 * OBRORIO_Server.OnClientLogin, and OnDestroy unsubscribes. Each login starts its own coroutine.
 * Every LoginSync_SendRate seconds of unscaled time, the coroutine lets OnLoginSync subscribers
 * fill a data object by ref. It then sends that object to the client's "OBRORIO_C_LoginSync"
 * service. This stops once LoginSync_Duration has passed or the client goes offline.
 */
using OBRORIO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace OBRORIO.NetWork
{
    public class OBRORIO_S_LoginSync : MonoBehaviour
    {
        bool IsLoginSync = true;
        float timer;//更新时间
        float time;//记录时间
        float interval;//记录时间间隔

        public OBRORIO_S_LoginSync()
        {

        }
        /**
         * Start.
         */
        private void Start()
        {
            OBRORIO_Server.OnClientLogin += OnClientLoginSync;
        }
        /**
         * OnDestroy.
         */
        private void OnDestroy()
        {
            OBRORIO_Server.OnClientLogin -= OnClientLoginSync;
        }
        /**
         * Update.
         */
        private void Update()
        {
        }
        /**
         * OnClientLoginSync.
         */
        void OnClientLoginSync(OBRORIO_ClientInfo _info)
        {
            StartCoroutine(OnSendLoginSync(_info));
        }
        /**
         * OnSendLoginSync.
         */
        IEnumerator OnSendLoginSync(OBRORIO_ClientInfo _info)
        {
            // Each run keeps its own time, timer and interval, so overlapping logins
            // do not reset one another's timing.
            float time = Time.unscaledTime;
            float timer = 0;
            float interval;
            if (_info == null)
            {
                yield break;
            }
            // The loop condition reads this stored record's IsOnLine after each pass, so at least
            // one frame always runs.
            OBRORIO_ClientInfo client = OBRORIO_Server.ServerInfo.FindClient(_info.ID);
            do
            {
                yield return new WaitForEndOfFrame();
                // With LoginSync_Duration 5, the coroutine ends on the first frame more than 5
                // seconds after the login.
                interval = Time.unscaledTime - time;
                if (interval > OBRORIO_Server.LoginSync_Duration)
                {
                    yield break;
                }
                // Overshoot is dropped on reset. With SendRate 0.5 and 0.3-second frames, timer
                // reads 0.3 and then 0.6, so sends come every 0.6 seconds.
                timer += Time.unscaledDeltaTime;
                if (timer >= OBRORIO_Server.LoginSync_SendRate)
                {
                    // A fresh object is used for each send. With no subscribers, an empty one is
                    // still sent.
                    OBRORIO_Data sendData = new OBRORIO_Data();
                    if (OBRORIO_Server.OnLoginSync != null)
                    {
                        OBRORIO_Server.OnLoginSync(ref sendData);
                    }
                    OBRORIO_Server.SendToTargetClient("OBRORIO_C_LoginSync", _info, sendData);
                    timer = 0;
                }
            }
            while (client.IsOnLine);
        }
    }
}
