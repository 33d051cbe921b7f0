/*
 * Starts the client's network session and handles the server's login reply. When
 * OBRORIO_Utility.L_IsTest is set, OnInit waits for a server address delivered through
 * ClientUDP.MyEvent. Otherwise it takes the address from ServerIP or the XML config and connects
 * at once. Both paths register the connect and disconnect callbacks before NetSDKManager.init(2).
 * Update pumps NetSDKManager every frame, OBRORIO_access, registered under NW_Call_Login, stores
 * the login sync data and raises OnClientLogin, and OnDestroy shuts down the network thread.
 */
using Assets.MessageLib;
using Assets.NetService;
using OBRORIO.Attribute;
using UnityEngine;

namespace OBRORIO.NetWork
{
    /// <summary>
    /// <para>新建类,继承IEL_service,并注册协议到管道 </para>
    /// <para> 在初始化方法中,实现IEL_access方法.(如果我们需要同服务器交换什么数据)</para>
    /// </summary>
    public class OBRORIO_C_Login : OBRORIO_Service
    {
        [OBRORIO_Label("UDPID:")]
        public string Netword;

        [OBRORIO_Label("服务端IP:")]
        public string ServerIP;

        public void OnInit( )
        {
            if(OBRORIO_Utility.L_IsTest)
            {
                Netword = OBRORIO_Utility.L_BuildPCMac;
                ClientUDP.myNetwordID = Netword;
                ClientUDP.MyEvent += OnTestStartClient;
            }
            else
            {
                // Without a test build the UDP discovery component is removed, so no address event
                // can start a second connection; the test path removes it only after its address
                // arrives.
                if (GetComponent<ClientUDP>( ))
                    Destroy(GetComponent<ClientUDP>( ));
                OnStartClient();
            }
            // Registration runs on both paths; in the non-test path it comes after the connection
            // has already been started.
            OBRORIO_Register(OBRORIO_Protocol.NW_Call_Login, this);
        }

        private void OnStartClient( )
        {
            // A non-empty ServerIP from the inspector wins; only null or empty falls back to the
            // XML setting.
            if (string.IsNullOrEmpty(ServerIP))
            {
                //接受不到ip
                ServerIP = XMLInterface.ins( ).SServerIP( );
                Debug.Log("接受不到ip");
            }
            NetSDKManager.ip = ServerIP;
            NetSDKManager.RegistMyselfConnect(OnClientOnLine);
            NetSDKManager.RegistMyselfDisConnect(OnClientOffLine);
            NetSDKManager.init(2);
            Debug.Log("执行StarClient");
        }

        private void OnTestStartClient(string _ip)
        {
            //被赋予IP
            ServerIP = _ip;
            NetSDKManager.ip = ServerIP;
            NetSDKManager.RegistMyselfConnect(OnClientOnLine);
            NetSDKManager.RegistMyselfDisConnect(OnClientOffLine);
            NetSDKManager.init(2);
            if (GetComponent<ClientUDP>())
                Destroy(GetComponent<ClientUDP>( ));
            Debug.Log("执行OnTestStartClient" + ServerIP);
            Debug.Log("执行StarClient");
        }

        private void Update( )
        {
            NetSDKManager.update( );
        }

        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            OBRORIO_Data _back = null, _Data = null;
            if (_data.CheckData(OBRORIO_Protocol.NW_LoginSync))
            {
                _back = _data.GetData(OBRORIO_Protocol.NW_LoginSync);
                // ClientInfo.Data is replaced only when the reply carries login sync data;
                // otherwise the "ThisClient:" log below uses the previous value.
                OBRORIO_Client.ClientInfo.Data = _back;
            }
            if (_data.CheckData(OBRORIO_Protocol.NW_Server))
            {
                _Data = _data.GetData(OBRORIO_Protocol.NW_Server);
            }
            // OnClientLogin is raised both here, per login reply, and in OnClientOnLine on
            // connect, so one login can reach subscribers twice.
            if (OBRORIO_Client.OnClientLogin != null)
            {
                OBRORIO_Client.OnClientLogin( );
            }

            // _Data stays null when the reply has no NW_Server block and is passed to the
            // constructor that way.
            OBRORIO_ServerInfo _ServerInfo = new OBRORIO_ServerInfo(_Data);
            Debug.Log("ThisClient:" + OBRORIO_Client.ClientInfo.Data.GetData());
            if (_ServerInfo != null)
            {
                Debug.Log("Server:" + _ServerInfo.Data.GetData());
            }
            // Returning null makes the base access method send no JSON reply.
            return null;
        }
        /// <summary>
        /// udp被服务端断开连接后,请求连接失败后
        /// 用户重新连接上udp后,触发sdk的 RegistMyselfConnect 事件,可能没信息收到
        /// </summary>
        /// <param name="_msg"></param>
        private void OnClientOffLine(Message _msg)
        {
            Debug.Log( "你已经掉线,准备重连!" );
            // The monitor flag is cleared before OnClientOffLine runs, so listeners already see
            // the offline state.
            OBRORIO_Client.ClientInfo.IsMonitor = false;
            if (OBRORIO_Client.OnClientOffLine != null)
            {
                OBRORIO_Client.OnClientOffLine();
            }
        }
        /// <summary>
        /// 当client登录上监听后.
        /// </summary>
        /// <param name="_msg"></param>
        private void OnClientOnLine(Message _msg)
        {
            if (OBRORIO_Client.OnClientLogin != null)
            {
                OBRORIO_Client.OnClientLogin( );
            }
            Debug.Log( "你已经上线,欢迎登录!" );
        }

        public void OnDestroy( )
        {
            NetSDKManager.destroyNetworkThread( );
            // Error_1006 goes to both the Unity console and IEM_Log.
            Debug.Log(OBRORIO_ID.Error_1006);
            IEM_Log.ins( ).Log(OBRORIO_ID.Error_1006);
        }
    }
}
