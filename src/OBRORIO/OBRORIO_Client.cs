using Assets.NetService;
using OBRORIO.NetWork;

namespace OBRORIO
{
    /// <summary>
    /// Student-side endpoint. It registers under "SendStudent", the teacher's default channel, so
    /// that teacher data reaches OBRORIO_access, and the reply it returns is sent back.
    /// </summary>
    public class OBRORIO_Client : OBRORIO_CSBase
    {
        #region 事件监听
        public static System.Action OnClientOffLine;
        public static System.Action OnClientLogin;

        [System.Obsolete("请使用最新事件:OnReceiveData")]
        public static System.Func<OBRORIO_Data, OBRORIO_Data> OnServerData;

        [System.Obsolete("请使用最新事件:OnOpen_Monitor")]
        public static System.Action<OBRORIO_Data> OnMonitorEnter;

        [System.Obsolete("请使用最新事件:OnClose_Monitor")]
        public static System.Action<OBRORIO_Data> OnMonitorExit;

        public static OBRORIO_Action_Set OnUpdate_Monitor;

        public static System.Action<OBRORIO_Data> OnLoginSync;
        #endregion

        // The obfuscator's label helper (hidden strings; see stubs/Obfuscator).
        public static readonly JLSGUbWRWlHBPFk832.LabelTypeHelper instance = new JLSGUbWRWlHBPFk832.LabelTypeHelper();

        [UnityEngine.Header("发送数据的频率<默认0.0f/秒>:")]
        public float sendRate;

        //登录客户端有关信息
        static OBRORIO_ClientInfo clientInfo = new OBRORIO_ClientInfo();        


        /// <summary>
        /// 同步频率<max/S>
        /// </summary>
        public static float SendRate
        {
            // This property is write-only. The value is stored in OBRORIO_C_Monitor, and Awake
            // later overwrites it with the inspector's sendRate.
            set { OBRORIO_C_Monitor.SendRate = value; }
        }

        public static OBRORIO_ClientInfo ClientInfo
        {
            get
            {
                // If ClientInfo was set to null, the next read creates and initialises a new
                // instance, so callers never get null.
                if (clientInfo == null)
                {
                    clientInfo = new OBRORIO_ClientInfo();
                    clientInfo.OnInit();
                }
                return clientInfo;
            }
            set { clientInfo = value; }
        }

        void Awake()
        {
            OBRORIO_Register("SendStudent", this);
            // This runs on Awake, so any SendRate assigned before this object wakes is replaced by
            // the inspector value (default 0).
            OBRORIO_C_Monitor.SendRate = sendRate;
           
        }

        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            // The legacy OnServerData hook runs first. If it returns null, the reply falls back to
            // an empty object, so OnReceiveData handlers always get a non-null reply to fill by
            // ref.
            OBRORIO_Data _setData = new OBRORIO_Data();
            if (OnServerData != null) _setData = OnServerData(_data);
            if (_setData == null) _setData = new OBRORIO_Data();
            if (OnReceiveData != null)
                OnReceiveData(_data, ref _setData);
            // An empty reply becomes null, so nothing is sent back. A non-empty reply gets the
            // student's id and name written last, which overwrites any values a handler set under
            // those keys.
            if (!_setData.CheckIsNull())
            {
                _setData.SetInt(OBRORIO_Protocol.NW_ID, ClientInfo.ID);
                _setData.SetString(OBRORIO_Protocol.NW_Name, ClientInfo.ClientName);
            }
            else _setData = null;
            return _setData;
        }

        /// <summary>
        /// 给Server端回复Client<教师端发送Call>
        /// </summary>
        /// <param name="_Protocol"></param>
        /// <param name="_data">设置的参数</param>
        /// <param name="_callback">回调函数获取Server响应数据</param>
        public static void SendToServer(string _Protocol, OBRORIO_Data _data, System.Action<OBRORIO_Data> _callback)
        {
            // If _data is null, nothing is sent and _callback is never called.
            if (_data != null)
            {
                _data.SetInt(OBRORIO_Protocol.NW_ID, ClientInfo.ID);
                _data.SetString(OBRORIO_Protocol.NW_Name, ClientInfo.ClientName);
                NetSDKManager.SendToTeacherCall(_Protocol, _data.GetData(), delegate(Assets.MessageLib.Message _msg)
                {
                    // The callback fires only when the teacher sent a reply (as OBRORIO_Server tests it).
                    if (_callback != null && _msg.parameter)
                        _callback(new OBRORIO_Data(_msg.parameter));
                });
            }
        }

        /// <summary>
        /// 发送Client数据<教师端发送Let>
        /// </summary>
        /// <param name="_Protocol"></param>
        /// <param name="_data">设置的参数</param>
        public static void SendToServer(string _Protocol, OBRORIO_Data _data)
        {
            if (null != _data)
            {
                // This overwrites any NW_ID or NW_Name already in _data. The caller's object is
                // modified, not a copy.
                _data.SetInt(OBRORIO_Protocol.NW_ID, ClientInfo.ID);
                _data.SetString(OBRORIO_Protocol.NW_Name, ClientInfo.ClientName);
                NetSDKManager.SendToTeacherLet(_Protocol, _data.GetData());
               
            }
        }
        /// <summary>
        /// 给Server端回复Client<学生端发送call>
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_callback"></param>
        public static void SendToServer(OBRORIO_Data _data, System.Action<OBRORIO_Data> _callback)
        {
            if (_data != null)
            {
                _data.SetInt(OBRORIO_Protocol.NW_ID, ClientInfo.ID);
                _data.SetString(OBRORIO_Protocol.NW_Name, ClientInfo.ClientName);
                // Without a protocol argument, the fixed channel name "OBRORIO_Protocol" is used.
                NetSDKManager.SendToTeacherCall("OBRORIO_Protocol", _data.GetData(), delegate(Assets.MessageLib.Message _msg)
                {
                    if (_callback != null && _msg.parameter)
                        _callback(new OBRORIO_Data(_msg.parameter));
                });
            }
        }

        /// <summary>
        /// 发送Client数据<学生端发送let>
        /// </summary>
        /// <param name="_data"></param>
        public static void SendToServer(OBRORIO_Data _data)
        {
            if (null != _data)
            {
                _data.SetInt(OBRORIO_Protocol.NW_ID, ClientInfo.ID);
                _data.SetString(OBRORIO_Protocol.NW_Name, ClientInfo.ClientName);
                NetSDKManager.SendToTeacherLet("OBRORIO_Protocol", _data.GetData());
            }
        }                

    }
}
