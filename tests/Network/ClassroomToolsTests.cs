// The classroom's own tools: the saved settings, the scene playlist, the permission mask, the
// demo timer, the event listener, the fade overlay and the lesson record.
using System;
using System.IO;
using System.Linq;
using DALMEVIA.Jurisdiction;
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.UI;
using OBRORIO.User;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class ClassroomToolsTests
    {
        [Fact]
        public void ConfigSavesItsEntriesAndReadsThemBack()
        {
            OBRORIO_Config.Inl.StartSave();
            OBRORIO_Config.Inl.AddInfo("Volume", "3");
            OBRORIO_Config.Inl.AddInfo("Name:Ann");
            Assert.Equal(3, OBRORIO_Config.Inl.GetInfo_Int32("Volume"));
            OBRORIO_Config.Inl.EndSave();

            // The save ships as the resource OBRORIO_Data/save that LoadSave reads.
            string saved = File.ReadAllText(Path.Combine(OBRORIO_Utility.L_PathConfig, "save.txt"));
            UnityEngine.StandIn.Assets.Add("OBRORIO_Data/save", new TextAsset(saved));
            try
            {
                Assert.True(OBRORIO_Config.Inl.LoadSave());
                Assert.Equal(3, OBRORIO_Config.Inl.GetInfo_Int32("Volume"));
                Assert.True(OBRORIO_Config.Inl.CheckProperty("Name"));
                Assert.Equal("Ann", OBRORIO_Config.Inl.GetInfo_String("Name"));
                Assert.False(OBRORIO_Config.Inl.CheckProperty("Speed"));
            }
            finally
            {
                UnityEngine.StandIn.Assets.Clear();
                OBRORIO_Config.Inl.OBRORIO_Destroy();
            }
        }

        [Fact]
        public void ConfigReplacesTheEarlierSave()
        {
            OBRORIO_Config.Inl.StartSave();
            OBRORIO_Config.Inl.AddInfo("Volume", "3");
            OBRORIO_Config.Inl.EndSave();
            OBRORIO_Config.Inl.StartSave();
            OBRORIO_Config.Inl.AddInfo("Volume", "4");
            OBRORIO_Config.Inl.EndSave();

            // Only the second save, at the name the delete before each save removes.
            Assert.Equal("Volume:4\r\n" + Environment.NewLine,
                File.ReadAllText(Path.Combine(OBRORIO_Utility.L_PathConfig, "save.txt")));
        }

        [Fact]
        public void TeacherPlaysTheScenesOfThePlaylistInTurn()
        {
            Reset();
            OBRORIO_Utility.L_UseType = OBRORIO_Utility.UserType.Server;
            var go = new GameObject("Scenes");
            go.AddComponent<OBRORIO.DalsaLia>().Scenes = new[] { "phy_zenvano_001", "phy_zenvano_002" };
            var scenes = go.AddComponent<OBRORIO_SceneManager>();
            Engine.Frame();
            scenes.OBRORIO_LoadScenesReset();

            scenes.OBRORIO_LoadScenes();
            Assert.Equal("phy_zenvano_001", OBRORIO_Server.ServerInfo.CurrentScene);
            scenes.OBRORIO_LoadScenes();
            scenes.OBRORIO_LoadScenes();
            Assert.Equal("phy_zenvano_001", OBRORIO_SceneManager.CurScene);
            scenes.OBRORIO_Load_Scene("phy_zenvano_001");
            Assert.Equal(1, OBRORIO_Server.ServerInfo.SameSceneLoadCount);
        }

        [Fact]
        public void TeachersPermissionsComeFromTheRoster()
        {
            string roster = Path.Combine(Path.GetTempPath(), "obrorio-roster-" + Path.GetRandomFileName() + ".xml");
            File.Copy(XMLInterface.path, roster);
            string shipped = XMLInterface.path;
            XMLInterface.path = roster;
            XMLInterface.Reload();
            try
            {
                // Monitoring (id 4) and screenshots (id 5) only.
                JurisdictionOBRORIOTxT.SaveJurisdiction(new long[] { (1L << 3) | (1L << 4) });
                XMLInterface.Reload();
                Reset();
                StartIEM(OBRORIO_Utility.UserType.Server);
                Assert.True(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JianKong));
                Assert.True(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.JieTu));
                Assert.False(JurisdictionManage.instans.IsJurisdiction(JurisdictionData.HeiPing));
            }
            finally
            {
                Assets.NetService.NetSDKManager.destroyNetworkThread();
                XMLInterface.path = shipped;
                XMLInterface.Reload();
                File.Delete(roster);
            }
        }

        [Fact]
        public void DemoTimerEndsTheLessonAfterItsDuration()
        {
            Reset();
            OBRORIO_Utility.L_UseType = OBRORIO_Utility.UserType.PlayerMode;
            var go = new GameObject("Marketing");
            UnityEngine.Object.DontDestroyOnLoad(go);
            var timer = go.AddComponent<OBRORIO_TimerEvent>();
            timer.AutoReStart = true;
            timer.enabled = false;
            go.AddComponent<OBRORIO_MarketingMode>();
            Engine.Frame();
            float saved = Engine.DeltaTime;
            Engine.DeltaTime = 1f;
            try
            {
                SceneManager.LoadScene("phy_zenvano_001");
                Engine.Run((int)OBRORIO_Utility.L_MarketingDuration - 10);
                Assert.Equal("phy_zenvano_001", SceneManager.GetActiveScene().name);
                Engine.Run(20);
                Assert.Equal(OBRORIO_ID._TobeContinue, SceneManager.GetActiveScene().name);
            }
            finally
            {
                Engine.DeltaTime = saved;
            }
        }

        [Fact]
        public void EventListenerCallsTheHandlerOfTheEventsName()
        {
            int got = 0;
            Action<int> handler = n => got = n;
            OBRORIO_EventListener.OBRORIO_AddEventListener("LessonScore", handler);
            OBRORIO_EventListener.OBRORIO_TriggerEvent("LessonScore", 5);
            Assert.Equal(5, got);
            OBRORIO_EventListener.OBRORIO_TriggerEvent("LessonScore", "five");
            Assert.Equal(5, got);
            OBRORIO_EventListener.OBRORIO_RemoveEventListener("LessonScore", handler);
            OBRORIO_EventListener.OBRORIO_TriggerEvent("LessonScore", 7);
            Assert.Equal(5, got);
        }

        [Fact]
        public void TheFadeOverlayClosesAndRunsItsCallback()
        {
            Reset();
            new GameObject("Blink").AddComponent<OBRORIO_Blink>();
            bool closed = false;
            OBRORIO_Blink.CloseEye(0.1f, () => closed = true);
            Engine.Run(20);
            Assert.True(closed);
        }

        [Fact]
        public void LessonRecordWritesItsFileOnQuit()
        {
            Reset();
            string dir = Path.Combine(Path.GetTempPath(), "obrorio-save-" + Path.GetRandomFileName());
            string estimate = OBRORIO_Path.Save_EstimatePath, quitInfo = OBRORIO_Path.Save_QuitInfoPath;
            OBRORIO_Path.Save_EstimatePath = Path.Combine(dir, "OBRORIO_Eva(Readable).csv");
            OBRORIO_Path.Save_QuitInfoPath = Path.Combine(dir, "OBRORIO_QuitType.cs");
            try
            {
                var panel = new GameObject("Record");
                panel.SetActive(false);
                panel.AddComponent<OBRORIO_UIRecord>().ImmediatelyQuit();
                string record = Directory.GetFiles(dir).Single(f => Path.GetFileName(f).StartsWith("OBRORIO_Eva(Readable).csv"));
                Assert.Contains("\"" + OBRORIO_Path.Save_QuitType + "\":" + (int)OBRORIO_UIRecord.QuitType.ImmediatelyQuit, File.ReadAllText(record));
                Assert.True(Engine.QuitRequested);
            }
            finally
            {
                OBRORIO_Path.Save_EstimatePath = estimate;
                OBRORIO_Path.Save_QuitInfoPath = quitInfo;
                Directory.Delete(dir, true);
                Reset();
            }
        }
    }
}
