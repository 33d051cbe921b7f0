using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Baidu.VR;
using BaiduVRHost;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Links
{
    [Collection("Unity")]
    public class HostLinkTests : IDisposable
    {
        readonly HostProgram host = new HostProgram();
        readonly string root = Path.Combine(Path.GetTempPath(), "links-host-" + Guid.NewGuid().ToString("N"));
        readonly string savedRoot = Application.DataRoot;

        public HostLinkTests()
        {
            Engine.Reset();
            // A new run: the link's config not read yet, no link object yet.
            typeof(ConfigLoader).GetProperty("ConfigLoaded").SetValue(null, false);
            typeof(Singleton<SocketClientSingleton>).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Application.DataRoot = root;
            SocketClientSingleton.exitFlag = false;
            // The setting that points the link at the host stand-in.
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, ConfigLoader.FileName),
                "{\"SocketIp\":\"127.0.0.1\",\"SocketPort\":" + host.Port + "}");
        }

        Client client;

        Client StartClient()
        {
            new GameObject("Loom").AddComponent<Loom>();
            client = new GameObject("SocketClient").AddComponent<Client>();
            client.SocketConnectingTryTime = 3;
            return client;
        }

        public void Dispose()
        {
            if (client != null) UnityEngine.Object.DestroyImmediate(client.gameObject);
            SocketClientSingleton.Instance.closeSocket();
            SocketClientSingleton.exitFlag = false;
            host.Dispose();
            Application.DataRoot = savedRoot;
            Directory.Delete(root, true);
            Engine.Reset();     // the singletons the host's actions reached (VRX's limit list) go with their objects
        }

        /// <summary>
        /// The link is started once a run (its config is read once, the socket client is one
        /// object for the run), so one test walks it from start to the host's exit command.
        /// </summary>
        [Fact]
        public void TheHostLinkSaysItIsConnectedPassesTheHostsActionsOnReportsBackAndQuitsOnExit()
        {
            StartClient();
            var heard = new List<string[]>();
            client.AddListener((action, json, data) => heard.Add(new[] { action, json, data }));

            Assert.True(Loop.Until(() => host.Received.Count == 1));
            var connected = LitJson.JsonMapper.ToObject(host.Received[0]);
            Assert.Equal("connected", connected["command"].ToString());
            // The lesson is named by the running program (Client's package name).
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().ProcessName, connected["productId"].ToString());
            Assert.Equal(VRXAction.SocketClientStarted, heard[0][0]);

            host.Send("{\"action\":\"" + VRXAction.SetVolume + "\",\"data\":{\"volume\":0.5}}");
            Assert.True(Loop.Until(() => heard.Count == 2));
            Assert.Equal(VRXAction.SetVolume, heard[1][0]);
            Assert.Equal(0.5, (double)LitJson.JsonMapper.ToObject(heard[1][2])["volume"]);

            SocketClientSingleton.Instance.reportStatus("{\"type\":\"isPauseApp\",\"state\":2}");
            Assert.True(Loop.Until(() => host.Received.Count == 2));
            Assert.Equal("{\"type\":\"isPauseApp\",\"state\":2}", host.Received[1]);

            host.Send("{\"command\":\"mesg\"}");
            Assert.True(Loop.Until(() => Engine.QuitRequested));
            Assert.Equal("exit", heard[2][0]);
        }

        [Fact]
        public void MessagesLongerThanOneLengthByteOrOneReadBlockArriveWhole()
        {
            StartClient();
            var heard = new List<string[]>();
            client.AddListener((action, json, data) => heard.Add(new[] { action, json, data }));
            Assert.True(Loop.Until(() => host.Received.Count == 1));

            // 70,000 characters: a length over 65,535 and many 1,024-byte reads.
            string text = new string('x', 70000);
            host.Send("{\"action\":\"" + VRXAction.ExtraData + "\",\"data\":{\"text\":\"" + text + "\"}}");
            Assert.True(Loop.Until(() => heard.Count == 2));
            Assert.Equal(text, LitJson.JsonMapper.ToObject(heard[1][2])["text"].ToString());

            string report = "{\"lesson\":\"" + new string('y', 300) + "\"}";
            SocketClientSingleton.Instance.reportStatus(report);
            Assert.True(Loop.Until(() => host.Received.Count == 2));
            Assert.Equal(report, host.Received[1]);
        }
    }
}
