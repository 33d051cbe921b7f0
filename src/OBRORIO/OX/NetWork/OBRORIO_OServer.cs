/*
 * Mirrors the client relay on the server side. While at least one client is online, Update
 * broadcasts the manager's data to clients under OX_Sync every SendRate seconds. OBRORIO_access
 * stores monitor updates received from clients when monitor power is granted.
 */
namespace OBRORIO.OX.NetWork
{
    using OBRORIO.NetWork;
    using UnityEngine;

    public class OBRORIO_OServer : OBRORIO_Service
    {
        #region - Value -

        private float timer;
        public float SendRate;

        #endregion

        #region - Func -

        private void Awake()
        {
            OBRORIO_Register(OBRORIO_Protocol.OX_MonitorUpdata, this);
        }

        private void Update()
        {
            if (OBRORIO_Server.ServerInfo.OnLineCount >= 1)
            {
                // Unscaled time keeps the send interval tied to real time even when Time.timeScale
                // is changed or set to zero.
                timer += Time.unscaledDeltaTime;

                if (timer > SendRate && OBRORIO_OXManager.CheckPower(FuncRange.OnSync))
                {
                    OBRORIO_Data data = OBRORIO_OXManager.GetData();

                    if (data.Lenght > 0)
                    {
                        OBRORIO_Server.SendToClients(OBRORIO_Protocol.OX_Sync, data);
                    }
                    timer = 0;
                }
            }
        }

        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            if (OBRORIO_OXManager.CheckPower(FuncRange.OnMonitor))
            {
                OBRORIO_OXManager.SetData(_data);
            }
            return base.OBRORIO_access(_data);
        }

        #endregion
    }
}
