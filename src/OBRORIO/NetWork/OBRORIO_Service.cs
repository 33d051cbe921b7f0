using Assets.MessageLib;
using Assets.NetService;

// <summary>
// 新建类,继承IEL_service,并注册协议到管道
// </summary>

namespace OBRORIO.NetWork
{
    /// <summary>
    /// Base class for protocol handlers: a subclass registers itself for a protocol name and
    /// overrides OBRORIO_access.
    /// </summary>
    public class OBRORIO_Service : OBRORIO_OBRORIO, ServiceCall
    {
        protected void OBRORIO_Register(string _protocol, OBRORIO_Service obj)
        {
            NetSDKManager.registCall(_protocol, obj);
        }

        public JSONObject access(Message msg)
        {
            // Wraps the raw message parameters so that handlers work only with OBRORIO_Data.
            OBRORIO_Data data = new OBRORIO_Data(msg.parameter);
            OBRORIO_Data _back = OBRORIO_access(data);
            if (_back != null)
                return _back.GetData();
            else return null;
        }

        /// <summary>
        /// The default returns null, which access turns into no reply.
        /// </summary>
        protected virtual OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            return null;
        }
    }
}
