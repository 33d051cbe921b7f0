using System;
using System.IO;
using System.Linq;
using System.Text;
using LicenceServer;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Links
{
    /// <summary>
    /// The licence clients against a licence server that always refuses: none of them may set
    /// Lab3D's unlock flags.
    /// </summary>
    [Collection("Unity")]
    public class LicenceClientTests : IDisposable
    {
        readonly RefusingLicenceServer server = new RefusingLicenceServer();

        public LicenceClientTests()
        {
            Engine.Reset();
            Lab3D.isUnlocked = false;
            Lab3D.isNetPassed = false;
        }

        public void Dispose()
        {
            server.Dispose();
            Lab3D.isUnlocked = false;
            Lab3D.isNetPassed = false;
        }

        /// <summary>Waits until the client's receiving thread, told to stop, has ended.</summary>
        static void Stopped(object client)
        {
            var thread = (System.Threading.Thread)client.GetType().GetField("connectThread", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(client);
            Assert.True(thread.Join(5000));
        }

        void AssertLocked()
        {
            Assert.False(Lab3D.isUnlocked);
            Assert.False(Lab3D.isNetPassed);
        }

        [Fact]
        public void TcpClient_SIsRefused()
        {
            var go = new GameObject("TcpClient");
            var client = go.AddComponent<TcpClient_S>();
            client.strIP = "127.0.0.1";
            client.strPort = server.Port.ToString();
            Assert.True(Loop.Until(() => client.iState == 1));
            Assert.True(client.bSocketConnected);
            Loop.Until(() => false, 300);
            AssertLocked();
            UnityEngine.Object.DestroyImmediate(go);
            Stopped(client);
        }

        [Fact]
        public void TcpClientForXWAndroid_SIsRefused()
        {
            var go = new GameObject("TcpClientForXWAndroid");
            var client = go.AddComponent<TcpClientForXWAndroid_S>();
            client.strIP = "127.0.0.1";
            client.strPort = server.Port.ToString();
            client.InitSocket();
            Assert.True(Loop.Until(() => client.iState == 1));
            AssertLocked();
            Assert.False(client.isModuleOpened);
            go.SendMessage("OnApplicationQuit");
            Stopped(client);
        }

        [Fact]
        public void TheSerialNumberDialogsActivationIsRefused()
        {
            var tcp = new GameObject("SNUserTCPClient");
            tcp.SetActive(false);
            var sn = tcp.AddComponent<_SN_TCPClient_S>();
            sn.strIP = "127.0.0.1";
            sn.strPort = server.Port.ToString();

            var dialog = new GameObject("SNUserSetting").AddComponent<_SN_User_Setting_S>();
            dialog.gmeSNUserTCPClient = tcp;
            dialog.inputField_SN = new GameObject("SN", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            dialog.inputField_Email = new GameObject("Email", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            dialog.inputField_UserName = new GameObject("User", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            dialog.inputField_UnitName = new GameObject("Unit", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            dialog.inputField_SN.text = "ABCD1234EFGH5678";
            dialog.inputField_Email.text = "teacher@school.example";
            dialog.inputField_UserName.text = "Li";
            dialog.inputField_UnitName.text = "No. 1 School";

            dialog.OnButtonOKClick();
            Assert.True(tcp.activeSelf);
            Assert.True(Loop.Until(() => sn.iState == 2));
            Assert.Equal(RefusingLicenceServer.Refusal, Lab3D.strDebug);
            Assert.True(Loop.Until(() => server.Received.Count > 0));
            var sent = Encoding.UTF8.GetString(server.Received.SelectMany(b => b).ToArray());
            Assert.Contains("ABCD1234EFGH5678;teacher@school.example;Li;No. 1 School", sent);
            AssertLocked();
        }

        [Fact]
        public void SNClient_SLocksAsTheLicenceClientsUnlock()
        {
            var pw = Encoding.UTF8.GetBytes("pw");
            var plain = Encoding.UTF8.GetBytes("ABCD1234EFGH5678;teacher@school.example");
            var data = (byte[])plain.Clone();
            SNClient_S.BytesLock(data, data.Length, pw, pw.Length);
            Assert.NotEqual(plain, data);
            TcpClient_S.BytesUNLock(data, data.Length, pw, pw.Length);
            Assert.Equal(plain, data);
            TcpClient_S.BytesLock(data, data.Length, pw, pw.Length);
            SNClient_S.BytesUNLock(data, data.Length, pw, pw.Length);
            Assert.Equal(plain, data);

            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes("0123456789abcdef"));
            string sealedText = SNClient_S.DESEncrypt("ABCD1234EFGH5678", key);
            Assert.NotEqual("ABCD1234EFGH5678", sealedText);
            Assert.Equal("ABCD1234EFGH5678", SNClient_S.DESDecrypt(sealedText, key));
            AssertLocked();
        }

        [Fact]
        public void TheAddressPanelsNewPortIsRefusedAlsoAfterTheReload()
        {
            // Mono's My Documents is $HOME as the process began: Tests.runsettings points it into
            // the temp folder, so the panel's save never reaches the real home.
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Assert.StartsWith(Path.GetTempPath(), documents);
            Directory.CreateDirectory(documents);

            var tcp = new GameObject("TcpClient");
            var client = tcp.AddComponent<TcpClient_S>();
            client.strIP = "127.0.0.1";
            client.strPort = "1";
            var panel = new GameObject("IPPortSetting").AddComponent<_IP_Port_Setting_S>();
            panel.gmeTcpClient = tcp;
            panel.InputFieldIP = new GameObject("IP", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            panel.InputFieldPort = new GameObject("Port", typeof(RectTransform)).AddComponent<UnityEngine.UI.InputField>();
            Engine.Run(1);
            Stopped(client); // Start's try at the inspector's port 1, refused, ends first.
            Assert.Equal("127.0.0.1", panel.InputFieldIP.text);
            Assert.Equal("1", panel.InputFieldPort.text);

            panel.InputFieldPort.text = server.Port.ToString();
            panel.OnButtonOKClick();
            Assert.Equal(server.Port.ToString(), client.strPort);
            Assert.True(Loop.Until(() => client.iState == 1));
            Assert.Equal(1, server.Connections);
            Loop.Until(() => false, 300);
            AssertLocked();

            // The reload destroys the client; the scene's new one, made with the inspector's
            // port, wakes with the saved one and connects as it starts.
            Assert.True(Loop.Until(() => tcp == null));
            Stopped(client);
            tcp = new GameObject("TcpClient");
            tcp.SetActive(false);
            client = tcp.AddComponent<TcpClient_S>();
            client.strPort = "1";
            tcp.SetActive(true);
            Assert.Equal(server.Port.ToString(), client.strPort);
            Assert.True(Loop.Until(() => server.Connections == 2));
            Loop.Until(() => false, 300);
            AssertLocked();
            UnityEngine.Object.DestroyImmediate(tcp);
            Stopped(client);
        }
    }
}
