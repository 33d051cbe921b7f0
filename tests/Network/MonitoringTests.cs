// Screen monitoring: the watched student's MonitoringManage sends its camera's frames over UDP to
// the teacher's port 15010, and the teacher's MonitoringServerData shows them. And the monitor
// updates: the watched student's C_Monitor sends its app's data and its pose, the teacher's
// S_Monitor hands the data to its listeners and moves its rig to the pose.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

        [Fact]
        public void WatchedStudentsDataAndPoseBothReachTheTeacher()
        {
            OBRORIO_Data heard = null;
            OBRORIO_C_Monitor monitor = null;
            OBRORIO.UI.OBRORIO_UIState state = LogIn(t =>
            {
                t.AddComponent<OBRORIO_S_Sync>();
                t.AddComponent<OBRORIO_S_Monitor>().IsOpenDefaultSync = true;
            }, s =>
            {
                CameraRig();
                s.AddComponent<OBRORIO_C_Sync>();
                monitor = s.AddComponent<OBRORIO_C_Monitor>();
                monitor.IsOpenDefaultSync = true;
                // Every axis of the pose, as the teacher (its axis flags off) takes every one.
                foreach (FieldInfo axis in typeof(OBRORIO_C_Monitor).GetFields()) if (axis.Name.StartsWith("MDefaultSet_")) axis.SetValue(monitor, true);
            });
            OBRORIO_Client.OnUpdate_Monitor = (ref OBRORIO_Data data) => data.SetFloat("Voltage", 1.5f);
            OBRORIO_Server.OnUpdate_Monitor = data => heard = data;
            // Both sides share this process's rig (L_VRMain): the teacher's handling of the
            // updates is held (its login's frame step hands on what arrived) while the student
            // sends with its head turned, then the head turns back and the updates are handed on.
            Transform head = OBRORIO_OBRORIO.L_VRMain.transform;
            try
            {
                state.CurSelectClient = OBRORIO_Server.ServerInfo.Cliens[2];
                state.IsUI_Monitor = true;
                Assert.True(RunUntil(() => heard != null));
                Object.FindObjectOfType<OBRORIO_S_Login>().enabled = Object.FindObjectOfType<OBRORIO_C_Login>().enabled = false;
                head.localEulerAngles = new Vector3(0f, 30f, 0f);
                RunUntil(() => false, 300);
                monitor.enabled = false;
                head.localEulerAngles = Vector3.zero;
                Object.FindObjectOfType<OBRORIO_S_Login>().enabled = Object.FindObjectOfType<OBRORIO_C_Login>().enabled = true;

                Assert.True(RunUntil(() => head.localEulerAngles.y > 29f));
                Assert.Equal("Student 2", heard.GetString(OBRORIO_Protocol.NW_Name));
                Assert.Equal(1.5f, heard.GetFloat("Voltage"));
            }
            finally
            {
                OBRORIO_Client.OnUpdate_Monitor = null;
                OBRORIO_Server.ServerInfo.IsMonitor = false;
                NetSDKManager.destroyNetworkThread();
            }
        }
    }
}
