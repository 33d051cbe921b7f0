// Screen monitoring: the watched student's MonitoringManage sends its camera's frames over UDP to
// the teacher's port 15010, and the teacher's MonitoringServerData shows them.
using System.Net;
using System.Net.Sockets;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class MonitoringTests
    {
        [Fact]
        public void WatchedStudentsFramesAreShownToTheTeacher()
        {
            MonitoringServerData view = null;
            OBRORIO.UI.OBRORIO_UIState state = LogIn(t =>
            {
                t.AddComponent<OBRORIO_S_Sync>();
                view = new GameObject("MonitorView").AddComponent<MonitoringServerData>();
            }, s =>
            {
                CameraRig();
                s.AddComponent<OBRORIO_C_Sync>();
                s.AddComponent<MonitoringManage>();
            });
            // The student's login object, found by its (hidden) name.
            OBRORIO_C_Login login = Object.FindObjectOfType<OBRORIO_C_Login>();
            login.gameObject.name = OBRORIO_Client.instance.LabelTypeDecrypt(130348);
            using (var teacherPort = new UdpClient(new IPEndPoint(IPAddress.Loopback, 15010)))
            {
                teacherPort.Client.ReceiveTimeout = 5000;
                try
                {
                    // The teacher watches the student.
                    state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                    state.IsUI_Monitor = true;
                    Assert.True(RunUntil(() => Object.FindObjectOfType<MonitoringData>() != null && Object.FindObjectOfType<MonitoringData>().isStart));

                    // The camera renders the next frame.
                    RunUntil(() => teacherPort.Available > 0);
                    IPEndPoint from = null;
                    byte[] frame = teacherPort.Receive(ref from);

                    view.AddImage(frame);
                    RunUntil(() => false, 100);
                    Assert.Equal(MonitoringConfig.width, view.GetComponent<RawImage>().texture.width);
                    Assert.True(view.GetComponent<RawImage>().enabled);
                }
                finally
                {
                    OBRORIO_Server.ServerInfo.IsMonitor = false;
                    NetSDKManager.destroyNetworkThread();
                }
            }
        }
    }
}
