// Finding the teacher: ServerUDP announces itself over UDP, ClientUDP hears the announcement and
// raises MyEvent with the teacher's address; everything on loopback, on a free port.
using System.Net;
using System.Net.Sockets;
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

        [Fact]
        public void StudentHearsTheTeachersAnnouncement()
        {
            Reset();
            Engine.RealTime = true;
            int port = FreeUdpPort();
            ServerUDP.LocalPort = 0;
            ServerUDP.BroadcastPort = port;
            ClientUDP.HelloPort = port;
            string heard = null;
            ClientUDP.MyDelegate onHeard = ip => heard = ip;
            ClientUDP.MyEvent += onHeard;
            var student = new GameObject("Student").AddComponent<ClientUDP>();
            Engine.Frame();
            var teacher = new GameObject("Teacher").AddComponent<ServerUDP>();
            try
            {
                Assert.True(RunUntil(() => heard != null));
                Assert.Equal("127.0.0.1", heard);
            }
            finally
            {
                ClientUDP.MyEvent -= onHeard;
                Object.Destroy(student.gameObject);
                Object.Destroy(teacher.gameObject);
                Engine.Frame();
                Engine.RealTime = false;
            }
        }
    }
}
