using OBRORIO;
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_C_LoginSync : OBRORIO_Service
    {
        public OBRORIO_C_LoginSync()
        {

        }
        /**
         * Start.
         */
        private void Start()
        {
            // The service registers under the same name the server sends to, so incoming sync data
            // reaches OBRORIO_access.
            OBRORIO_Register("OBRORIO_C_LoginSync",this);
        }
        /**************************************************************/
        //Message
        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            // With no handler attached, the received data is dropped.
            if(OBRORIO_Client.OnLoginSync != null)
            {
                OBRORIO_Client.OnLoginSync(_data);
            }
            return null;
        }
    }
}
