// Finding the teacher in test mode: the teacher's ServerUDP announces itself over UDP, the
// student's ClientUDP hears it and raises MyEvent with the teacher's address, and the student's
// login connects there; everything on loopback, on a free port. A teacher that starts announcing
// only after the student's first wait is found on its next try. A student that heard the teacher
// closes its socket before it listens again.
using System.Net;
using System.Net.Sockets;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class DiscoveryTests
    {
        static int FreeUdpPort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StudentFindsTheTeacherByItsAnnouncementAndLogsIn(bool teacherStartsLate)
        {
            Reset();
            Engine.RealTime = true;
            OBRORIO_Utility.L_IsTest = true;
            int port = FreeUdpPort();
            ServerUDP.LocalPort = 0;
            ServerUDP.BroadcastPort = port;
            ClientUDP.HelloPort = port;
            NetSDKManager.mac = StudentMac;
            string heard = null;
            ClientUDP.MyDelegate onHeard = ip => heard = ip;
            ClientUDP.MyEvent += onHeard;
            try
            {
                TeacherUI();
                GameObject teacher = StartIEM(OBRORIO_Utility.UserType.Server);
                Assert.True(RunUntil(() => OBRORIO_Server.ServerInfo.Cliens != null && OBRORIO_Server.ServerInfo.Cliens.Count == 3));
                StartIEM(OBRORIO_Utility.UserType.Client);
                Object.FindObjectOfType<OBRORIO_C_Login>().gameObject.AddComponent<ClientUDP>();
                Engine.Frame();
                // The student's first wait is 2 s; it closes and listens again 2 s later.
                if (teacherStartsLate) RunUntil(() => false, 2500);
                teacher.GetComponentInChildren<OBRORIO_S_Login>().gameObject.AddComponent<ServerUDP>();

                Assert.True(RunUntil(() => OBRORIO_Client.ClientInfo.ClientName == "Student 2"));
                Assert.Equal("127.0.0.1", heard);
                Assert.Null(Object.FindObjectOfType<ClientUDP>());
            }
            finally
            {
                ClientUDP.MyEvent -= onHeard;
                foreach (ServerUDP s in Object.FindObjectsOfType<ServerUDP>()) Object.Destroy(s);
                foreach (ClientUDP c in Object.FindObjectsOfType<ClientUDP>()) Object.Destroy(c);
                Engine.Frame();
                Engine.RealTime = false;
                NetSDKManager.destroyNetworkThread();
                Reset();
            }
        }

        [Fact]
        public void StudentClosesItsSocketBeforeListeningAgain()
        {
            Reset();
            Engine.RealTime = true;
            int port = FreeUdpPort();
            ClientUDP.HelloPort = port;
            var field = typeof(ClientUDP).GetField("myUDP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var student = new GameObject("Student").AddComponent<ClientUDP>();
            try
            {
                Engine.Frame();
                var first = (UdpClient)field.GetValue(student);
                byte[] hello = System.Text.Encoding.ASCII.GetBytes("Server:127.0.0.1");
                using (var teacher = new UdpClient())
                    teacher.Send(hello, hello.Length, "127.0.0.1", port);
                // Heard, it listens again 2 s later on a new socket.
                Assert.True(RunUntil(() => field.GetValue(student) != first));
                Assert.Null(first.Client);
            }
            finally
            {
                Object.Destroy(student);
                Engine.Frame();
                Engine.RealTime = false;
                Reset();
            }
        }
    }
}
