/*
 * Relays OX manager data between this client and the server. While this client is a monitor,
 * Update sends the manager's data to the server every SendRate seconds. OBRORIO_access writes data
 * received under OX_Sync into the manager when sync power is granted.
 */
namespace OBRORIO.OX.NetWork
{
    using OBRORIO.NetWork;
    using UnityEngine;

    public class OBRORIO_OClient : OBRORIO_Service
    {
        #region - Value -

        private float timer;
        public float SendRate;

        #endregion

        #region - Func -

        private void Awake()
        {
            OBRORIO_Register(OBRORIO_Protocol.OX_Sync, this);
        }

        private void Update()
        {
            if (OBRORIO_Client.ClientInfo.IsMonitor)
            {
                timer += Time.unscaledDeltaTime;

                if (timer > SendRate && OBRORIO_OXManager.CheckPower(FuncRange.OnMonitor))
                {
                    OBRORIO_Data data = OBRORIO_OXManager.GetData();

                    if (data != null)
                    {
                        if (data.Lenght > 0)
                        {
                            OBRORIO_Client.SendToServer(OBRORIO_Protocol.OX_MonitorUpdata, data);
                        }
                    }
                    // The timer is reset even when data is null or empty, so the next attempt
                    // waits another full SendRate.
                    timer = 0;
                }
            }
        }

        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            if (OBRORIO_OXManager.CheckPower(FuncRange.OnSync))
            {
                OBRORIO_OXManager.SetData(_data);
            }
            return base.OBRORIO_access(_data);
        }

        #endregion
    }
}
