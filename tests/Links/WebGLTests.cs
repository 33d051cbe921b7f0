using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveTec;
using LabPlatform;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Tests.Experiments.Rig;

namespace Tests.Links
{
    [Collection("Unity")]
    public class WebGLTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly LabPlatformServer server = new LabPlatformServer();
        readonly List<string> log = new List<string>();

        public WebGLTests()
        {
            Engine.Reset();
            WebGL_Mgr.instance = null;
            Lab3D.isUnlocked = false;
            Lab3D.isDogFound = false;
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string message, string stackTrace, LogType type) => log.Add(message);

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            WebGL_Mgr.instance = null;
            Lab3D.isUnlocked = false;
            Lab3D.isDogFound = false;
            server.Dispose();
        }

        /// <summary>
        /// The manager as its scene holds it: its UI, the page's configuration (the lab
        /// platform's services at the stand-in's address), the lab and user, and the token.
        /// </summary>
        WebGL_Mgr Manager(string labModel)
        {
            var go = new GameObject("WebGL_Mgr");
            go.SetActive(false);
            var mgr = go.AddComponent<WebGL_Mgr>();
            Set(mgr, "canvas_WebGL", new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler)));
            Set(mgr, "panel_Mask", new GameObject("Mask", typeof(RectTransform), typeof(Image)));
            Set(mgr, "panel_Download", new GameObject("Download"));
            Set(mgr, "slider_Progress", new GameObject("Progress", typeof(RectTransform)).AddComponent<Slider>());
            Set(mgr, "panel_Message", new GameObject("Message"));
            Set(mgr, "text_Message", new GameObject("MessageText", typeof(RectTransform)).AddComponent<Text>());
            Set(mgr, "text_Log", new GameObject("LogText", typeof(RectTransform)).AddComponent<Text>());
            Set(mgr, "panel_Prompts", new GameObject("Prompts"));
            Set(mgr, "panel_Pool", new GameObject("Pool"));
            var config = Get<Configuration>(mgr, "config");
            config.url_Key = server.Url("key");
            config.url_Download = server.Url("download");
            config.url_Upload = server.Url("upload");
            var model = typeof(WebGL_Mgr).GetField("labModel", Any);
            model.SetValue(mgr, Enum.Parse(model.FieldType, labModel));
            Set(mgr, "syID", new SyID { userID = 7, syID = 3 });
            Set(mgr, "token", "T0K3N");
            go.SetActive(true);
            return mgr;
        }

        [Fact]
        public void TheKeyServiceIsAskedOverHttpAndTheKeyCheckStaysInForce()
        {
            var mgr = Manager("Discovery");
            mgr.StartCoroutine("Ct_GetKey_Discovery");
            Assert.True(Loop.Until(() => server.Requests.Count == 1));
            Loop.Until(() => false, 200);
            Assert.Equal("GET /key?sy_ID=3&user_ID=7&isStudy=0 T0K3N", server.Requests[0]);

            // A key the page did not make fails the check: nothing is downloaded or unlocked.
            Set(mgr, "strWebReturn", "forged");
            Set(mgr, "strReady", "forged");
            Set(mgr, "titleNameKey", "0123456789abcdef");
            typeof(WebGL_Mgr).GetMethod("CheckKey", Any).Invoke(mgr, null);
            Loop.Until(() => false, 200);
            Assert.Equal("效验失败！", Get<Text>(mgr, "text_Message").text);
            Assert.Single(server.Requests);
            Assert.False(mgr.IsReady_WebGL);
            Assert.False(Lab3D.isUnlocked);
        }

        [Fact]
        public void BehindTheKeyCheckTheSavedLabRecordIsDownloadedAndTheSceneEntered()
        {
            var mgr = Manager("Discovery");
            string posted = null;
            var record = new SyModel { userID = 7, syID = 3, syDataBytes = new byte[] { 1, 2, 3 } };
            mgr.StartCoroutine(new HttpTool().PostWebData(server.Url("upload"), "T0K3N", JsonUtility.ToJson(record), s => posted = s));
            Assert.True(Loop.Until(() => posted != null));
            Assert.Equal("success", JsonUtility.FromJson<RetMes<SyID>>(posted).msg);

            bool loaded = false;
            mgr.Evt_LoadLabData += () => loaded = true;
            mgr.StartCoroutine("Ct_HttpDownload");
            Assert.True(Loop.Until(() => loaded));
            Assert.Equal(new byte[] { 1, 2, 3 }, mgr.SyData);
            Assert.Equal("GET /download?sy_ID=3&user_ID=7 T0K3N", server.Requests[1]);
            Assert.True(Loop.Until(() => log.Contains("Application.ExternalCall: EnterScene(success)")));
        }
    }
}
