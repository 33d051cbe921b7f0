using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Msg;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.StandIn;
using VRClassServer;
using VRClient;
using Xunit;

namespace Tests.Links
{
    [Collection("Unity")]
    public class HeadsetClientTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly ClassServer server = new ClassServer();
        readonly List<string> log = new List<string>();
        VRClientProxy proxy;

        public HeadsetClientTests()
        {
            Engine.Reset();
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string message, string stackTrace, LogType type)
        {
            lock (log) log.Add(message);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            if (proxy != null) UnityEngine.Object.DestroyImmediate(proxy.gameObject);
            typeof(VRClientNetProxy).GetField("_instance", Any).SetValue(null, null);
            server.Dispose();
        }

        /// <summary>
        /// What VRClientProxy.WakeUpClientNetProxy does once Lab3D's gate is open (the gate stays
        /// shut here), with the server address of the setting, 127.0.0.1, in place of the built-in
        /// one; the proxy's own callbacks take the answers.
        /// </summary>
        VRClientProxy StartHeadset(string deviceId)
        {
            proxy = new GameObject("VRClient").AddComponent<VRClientProxy>();
            proxy.mClient = new ClientUnit();
            typeof(VRClientProxy).GetField("mDeviceId", Any).SetValue(proxy, deviceId);
            typeof(VRClientProxy).GetProperty("ServerIp").SetValue(proxy, "127.0.0.1");
            var net = VRClientNetProxy.Instance;
            net.ConnectedCallback = (Action<bool>)Delegate.CreateDelegate(typeof(Action<bool>), proxy, "OnConnectCallback");
            net.FastLoginCallback = (Action<NetUserInfo, string>)Delegate.CreateDelegate(typeof(Action<NetUserInfo, string>), proxy, "OnFastLoginCallback");
            proxy.mNetProxyStatus = VRClientProxy.NetProxyStatus.Connecting;
            net.Wakeup(false, deviceId, "127.0.0.1", server.Port);
            return proxy;
        }

        /// <summary>The proxy's Update behind the gate: the network is ticked every frame.</summary>
        static bool Tick(Func<bool> until) => Loop.Until(() => { VRClientNetProxy.Instance.Tick(); return until(); });

        ClassroomPeer Teacher()
        {
            var teacher = new ClassroomPeer(server.Port);
            teacher.Send(NetMessageId.ClientLoginReqID, new ClientLoginReq { DeviceId = "teacher", UserType = (uint)NetUserType.Teacher });
            teacher.Receive<ServerLoginAck>(NetMessageId.ServerLoginAckID);
            return teacher;
        }

        [Fact]
        public void LogsInThenTakesAQuizQuestionAndSendsTheAnswerToTheTeacher()
        {
            new GameObject("Quiz").AddComponent<QuestionManager>();
            using (var teacher = Teacher())
            {
                StartHeadset("headset-1");
                Assert.True(Tick(() => proxy.mNetProxyStatus == VRClientProxy.NetProxyStatus.Connected));
                Assert.Equal(2, proxy.mClient.ClientNetUserId);

                var question = new QuestionItem { Quid = 5, Title = "g?", OptionA = "9.8", OptionB = "10", OptionC = "1", OptionD = "0", RightOption = 1 };
                var common = new CommonMsg { type = (int)CommonMsgType.QuestionRequestAnswer_T2S, content = JsonConvert.SerializeObject(question) };
                teacher.Send(NetMessageId.SdkCommonMsgID, new SdkCommonMsg { msgType = (int)SdkCommonMsgType.SCMT_BROADCAST_TO_ALL, Content = JsonConvert.SerializeObject(common) });
                Assert.True(Tick(() => { lock (log) return log.Any(l => l.StartsWith("Question 5: g?")); }));

                QuestionUtil.SendAnswerResultRequest(5, 1);
                var answer = teacher.Receive<SdkCommonMsg>(NetMessageId.SdkCommonMsgID);
                Assert.Equal(2, answer.netUserId);
                var back = JsonConvert.DeserializeObject<CommonMsg>(answer.Content);
                Assert.Equal((int)CommonMsgType.QuestionAnswerResult_S2T, back.type);
                Assert.Equal(1, JsonConvert.DeserializeObject<Dictionary<long, int>>(back.content)[5]);
            }
        }

        [Fact]
        public void TheUserStateVideoRequestAndCameraOffsetReachTheirListeners()
        {
            server.VideoDevice = "headset-1";
            server.VideoQuality = 3;
            var capture = new List<KeyValuePair<bool, int>>();
            var offsets = new List<Vector3[]>();
            VRClientNetProxy.Instance.RegisterVideoStreamCaptureListener((on, q) => capture.Add(new KeyValuePair<bool, int>(on, q)));
            VRClientNetProxy.Instance.RegisterVideoStreamRotAndPosListener((rot, pos) => offsets.Add(new[] { rot, pos }));
            using (var teacher = Teacher())
            {
                StartHeadset("headset-1");
                Assert.True(Tick(() => capture.Count == 1));
                Assert.Equal(new KeyValuePair<bool, int>(true, 3), capture[0]);

                teacher.Send(NetMessageId.RequestVideoStreamID, new RequestVideoStream { deviceId = "headset-2", Quality = 60 });
                teacher.Send(NetMessageId.RequestVideoStreamID, new RequestVideoStream { deviceId = "headset-1", Quality = 60 });
                teacher.Send(NetMessageId.RequestVideoCameraRotAndPosID, new RequestVideoCameraRotAndPos { deviceId = "headset-2", rotateOffsetY = 45f });
                teacher.Send(NetMessageId.RequestVideoCameraRotAndPosID, new RequestVideoCameraRotAndPos { deviceId = "headset-1", rotateOffsetY = 90f, posOffsetX = 1.5f });
                Assert.True(Tick(() => capture.Count == 3 && offsets.Count == 1));
                Assert.Equal(new KeyValuePair<bool, int>(false, 60), capture[1]);
                Assert.Equal(new KeyValuePair<bool, int>(true, 60), capture[2]);
                Assert.Equal(new Vector3(0f, 90f, 0f), offsets[0][0]);
                Assert.Equal(new Vector3(1.5f, 0f, 0f), offsets[0][1]);
            }
        }

        [Fact]
        public void TheTeachersHeadsetOffWordPausesTheLessonAndOnResumesIt()
        {
            var quiz = new GameObject("Quiz").AddComponent<QuestionManager>();
            var ui = new GameObject("UI", typeof(RectTransform), typeof(Canvas)).AddComponent<UIManager>();
            ui.PauseView = new GameObject("PauseView");
            ui.PauseView.SetActive(false);
            using (var teacher = Teacher())
            {
                StartHeadset("headset-1");
                Assert.True(Tick(() => proxy.mNetProxyStatus == VRClientProxy.NetProxyStatus.Connected));

                // The payload says whether the headset is worn.
                var off = new CommonMsg { type = (int)CommonMsgType.PickOffHeadSet_S2T, content = "false" };
                teacher.Send(NetMessageId.SdkCommonMsgID, new SdkCommonMsg { msgType = (int)SdkCommonMsgType.SCMT_BROADCAST_TO_ALL, Content = JsonConvert.SerializeObject(off) });
                Assert.True(Tick(() => ui.PauseView.activeSelf));
                Assert.Equal(0f, Time.timeScale);

                var on = new CommonMsg { type = (int)CommonMsgType.PickOffHeadSet_S2T, content = "true" };
                teacher.Send(NetMessageId.SdkCommonMsgID, new SdkCommonMsg { msgType = (int)SdkCommonMsgType.SCMT_BROADCAST_TO_ALL, Content = JsonConvert.SerializeObject(on) });
                Assert.True(Tick(() => !ui.PauseView.activeSelf));
                Assert.Equal(1f, Time.timeScale);

                VRContentUtil.SendPickOffHeadsetRequest("true");
                var sent = JsonConvert.DeserializeObject<CommonMsg>(teacher.Receive<SdkCommonMsg>(NetMessageId.SdkCommonMsgID).Content);
                Assert.Equal((int)CommonMsgType.PickOffHeadSet_T2S, sent.type);
            }
        }

        [Fact]
        public void AMessageRegisteredBeforeTheNetworkIsUpIsReceivedOnceItIs()
        {
            var heard = new List<BatteryInfo>();
            VRClientNetProxy.Instance.RegisterNetMessage<BatteryInfo>((uint)NetMessageId.ServerSyncBatteryToTeacherID, null, m => heard.Add((BatteryInfo)m));
            // A second registration of the id before the network is up is dropped.
            VRClientNetProxy.Instance.RegisterNetMessage<BatteryInfo>((uint)NetMessageId.ServerSyncBatteryToTeacherID, null, m => heard.Add(null));
            using (var teacher = Teacher())
            {
                StartHeadset("headset-1");
                Assert.True(Tick(() => proxy.mNetProxyStatus == VRClientProxy.NetProxyStatus.Connected));
                teacher.Send(NetMessageId.ServerSyncBatteryToTeacherID, new BatteryInfo { UserId = 9, Capacity = 80 });
                Assert.True(Tick(() => heard.Count == 1));
                Assert.Equal(80u, heard[0].Capacity);
            }
        }

        [Fact]
        public void TheHeadsetClientStaysOfflineWhileTheLabIsLocked()
        {
            Lab3D.isUnlocked = false;
            Lab3D.isNetPassed = false;
            proxy = new GameObject("VRClient").AddComponent<VRClientProxy>();
            proxy.mClient = new ClientUnit();
            Loop.Until(() => false, 300);
            // Not even the first wake-up runs behind the gate.
            Assert.Equal(VRClientProxy.NetProxyStatus.Init, proxy.mNetProxyStatus);
        }

        [Fact]
        public void TheQuestionBankIsSavedThroughDataStorageAndReadBackAlsoAfterAnEdit()
        {
            string folder = Path.Combine(Path.GetTempPath(), "links-quiz-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            QuestionUtil.QuestionFilePath = folder;
            var bank = (QuestionSetList)typeof(QuestionUtil).GetField("mQuestionSetList", Any).GetValue(null);
            bank.QuestionSets = null;

            QuestionUtil.ReadOldQuestionSetList();
            Assert.True(QuestionUtil.AddQuestionSet("mechanics"));
            Assert.True(QuestionUtil.AddQuestion("mechanics", "What is g?", "9.8", "10", "1", "0", 1));
            Assert.False(QuestionUtil.AddQuestion("mechanics", "What is g?", "a", "b", "c", "d", 2));
            string file = Path.Combine(folder, QuestionUtil.QUESTION_FILE_NAME + ".json");
            Assert.Contains("What is g?", File.ReadAllText(file));

            // A new run reads the bank back from that file.
            bank.QuestionSets = null;
            var read = QuestionUtil.ReadOldQuestionSetList();
            var set = read.QuestionSets["mechanics".GetHashCode()];
            Assert.Equal("9.8", set.QuestionItems["What is g?".GetHashCode()].OptionA);

            // An edited question is read back under its new title alone.
            QuestionUtil.ModifyQuestion("mechanics", "What is g?", "What is g on the Moon?", "1.6", "10", "1", "0", 0);
            bank.QuestionSets = null;
            var items = QuestionUtil.ReadOldQuestionSetList().QuestionSets["mechanics".GetHashCode()].QuestionItems;
            Assert.False(items.ContainsKey("What is g?".GetHashCode()));
            Assert.Equal("1.6", items["What is g on the Moon?".GetHashCode()].OptionA);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AVideoFrameGoesByUdpToPort32123OfTheServer()
        {
            using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 32123)))
            {
                proxy = new GameObject("VRClient").AddComponent<VRClientProxy>();
                proxy.mClient = new ClientUnit();
                typeof(VRClientProxy).GetProperty("ServerIp").SetValue(proxy, "127.0.0.1");
                var frame = Enumerable.Range(0, 2000).Select(i => (byte)i).ToArray();
                // The first call makes the UDP client, the next sends.
                VideoUdp.VideoUtility.SendVideoFrame(frame);
                Assert.True(VideoUdp.VideoUtility.SendVideoFrame(frame));
                receiver.Client.ReceiveTimeout = 5000;
                var from = new IPEndPoint(IPAddress.Any, 0);
                Assert.Equal(frame, receiver.Receive(ref from));
            }
        }
    }
}
