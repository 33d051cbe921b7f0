/*
 * Handles the server side of client logins and logouts through NetSDKManager. OnInit must run
 * first: it sets this machine's network ID, removes ServerUDP outside test mode, registers the
 * connect and disconnect callbacks, starts the SDK and loads permission data. Update pumps the SDK
 * once per frame, and OnDestroy stops its network thread. Each callback builds a client record
 * from the session's IP and MAC and merges it into ServerInfo. It then raises the matching server
 * event. A login also sends a reply carrying the client's data and the server's data.
 */
using Assets.MessageLib;
using Assets.NetService;
using OBRORIO;
using OBRORIO.Attribute;
using DALMEVIA.Jurisdiction;
using UnityEngine;

namespace OBRORIO.NetWork
{
    public class OBRORIO_S_Login : OBRORIO_OBRORIO
    {
        [OBRORIO_Label("UDPID:", false, false)]
        public string NetwordID;

        //Init

        public void OnInit()
        {
            // The field shown in the inspector and ServerUDP.myNetwordID both get the same value
            // from L_BuildPCMac.
            NetwordID= ServerUDP.myNetwordID = OBRORIO_Utility.L_BuildPCMac;
            if (!OBRORIO_Utility.L_IsTest)
            {
                // The ServerUDP component is kept only in test mode. Otherwise it is removed if
                // present.
                if (GetComponent<ServerUDP>())
                {
                    Destroy(GetComponent<ServerUDP>());
                }
            }
            NetSDKManager.RegistStudentConnect(OnClientLogin);
            NetSDKManager.RegistStudentDisConnect(On_ClientOffLine);
            NetSDKManager.init(1);
            // Test mode replaces whatever was loaded with a fixed one-value set. Outside test
            // mode, a null load falls back to a different fixed one-value set. Any non-null loaded
            // array is used as is.
            long[] data = JurisdictionOBRORIOTxT.LoadJurisdiction();
            if (OBRORIO_Utility.L_IsTest)
            {
                data = new long[] { 131071 };
            }
            else if (data == null)
            {
                data = new long[] { 455 };
            }
            JurisdictionManage.instans.Init(data);//权限
            Debug.Log("OBRORIO_S_Login-OnInit: Login Jurisdiction load success...");
        }
        /**
         * update
         */
        private void Update()
        {
            NetSDKManager.update();
        }
        /**
         * OnClientLogin.
         */
        void OnClientLogin(Message _msg)
        {
            StudentBean _bean = ((StudentSession)_msg.session).getStudent();
            string ip = _msg.session.getIpAddress();
            string mac = _msg.session.getMacAddress();
            OBRORIO_ClientInfo client = new OBRORIO_ClientInfo();
            client.Mac = mac;
            client.IP = ip;
            client.IsOnLine = true;
            // The record returned by ServerInfo replaces the temporary one. When it is null, the
            // login is only logged, and no event or reply follows.
            client = OBRORIO_Server.ServerInfo.UpdateTargetClient(client);
            if (client == null)
            {
                OBRORIO_OBRORIO.Log("OBRORIO_S_Login-OnClientLogin:  客户端(mac:" + mac + ")登陆.");
                return;
            }
            // Subscribers such as OBRORIO_S_LoginSync start their sync sending here, before the login
            // reply is sent.
            if (OBRORIO_Server.OnClientLogin != null)
            {
                OBRORIO_Server.OnClientLogin(client);
            }
            OBRORIO_Data data = new OBRORIO_Data(OBRORIO_Protocol.NW_LoginSync, client.Data);
            // The scene info is refreshed before ServerInfo.Data is read, so the reply holds the
            // current server state.
            OBRORIO_Server.ServerInfo.UpdateScene();
            data.SetData(OBRORIO_Protocol.NW_Server, OBRORIO_Server.ServerInfo.Data);
            Debug.Log("OBRORIO_S_Login-OnClientLogin: Data:" + client.Data.GetData());
            // The reply goes only to this client, on NW_Call_Login. It packs the client's data
            // under NW_LoginSync and the server's under NW_Server.
            OBRORIO_Server.SendToTargetClient(OBRORIO_Protocol.NW_Call_Login, client, data);
        }
        /**
         * On_ClientOffLine.
         */
        void On_ClientOffLine(Message _msg)
        {
            OBRORIO_ClientInfo client = null;
            string ip = _msg.session.getIpAddress();
            string mac = _msg.session.getMacAddress();
            client = new OBRORIO_ClientInfo();
            client.Mac = mac;
            client.IP = ip;
            client.IsOnLine = false;
            // The same merge as at login, but it marks the client offline. A logout sends no reply
            // and only raises OnClientOffLine.
            client = OBRORIO_Server.ServerInfo.UpdateTargetClient(client);
            if (client == null)
            {
                OBRORIO_OBRORIO.Log("OBRORIO_S_Login-OnClientLogin:  客户端(mac:" + mac + ")登出.");
                return;
            }
            if(OBRORIO_Server.OnClientOffLine != null)
            {
                OBRORIO_Server.OnClientOffLine(client);
            }
            Debug.Log("OBRORIO_S_Login-On_ClientOffLine: Data:" + client.Data.GetData());
        }
        /**
         * OnDestroy.
         */
        public void OnDestroy()
        {
            NetSDKManager.destroyNetworkThread();
            Debug.Log("OBRORIO_S_Login-OnDestroy: Destroy network thread.");
        }
    }
}
