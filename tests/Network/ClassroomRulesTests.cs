// Rules and error paths the classroom jobs rest on: what a message keeps on the wire, logins of
// machines not on the roster, the blank screen's precedence, and a bad permission word.
using System;
using System.IO;
using Assets.NetService;
using OBRORIO;
using OBRORIO.NetWork;
using UnityEngine;
using Xunit;
using static Tests.Network.ClassroomRig;

namespace Tests.Network
{
    [Collection("Unity")]
    public class ClassroomRulesTests
    {
        [Fact]
        public void DataKeepsArraysAcrossTheWireAndRefusesMissingOrBadEntries()
        {
            var sent = new OBRORIO_Data();
            sent.SetVector3("Path", new[] { new Vector3(1, 2, 3), new Vector3(-0.5f, 0, 9) });
            sent.SetInt("Scores", new[] { 4, 5 });
            sent.SetString("Names", new[] { "a\"b", "c" });
            var got = new OBRORIO_Data(new JSONObject(sent.GetData().ToString()));

            Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(-0.5f, 0, 9) }, got.GetVector3Array("Path"));
            Assert.Equal(new[] { 4, 5 }, got.Get_IntArray("Scores"));
            Assert.Equal(new[] { "a\"b", "c" }, got.Get_StringArray("Names"));
            Assert.Throws<ArgumentOutOfRangeException>(() => got.GetInt("Missing"));
            var bad = new OBRORIO_Data(new JSONObject("{\"Scores\":{\"0\":4,\"BitArrayLnegth\":2}}"));
            Assert.Throws<ArgumentOutOfRangeException>(() => bad.Get_IntArray("Scores"));
        }

        [Fact]
        public void MachineNotOnTheRosterGetsNoLoginReply()
        {
            Reset();
            NetSDKManager.mac = "02-00-00-00-00-99";
            TeacherUI();
            StartIEM(OBRORIO_Utility.UserType.Server);
            Assert.True(RunUntil(() => OBRORIO_Server.ServerInfo.Cliens != null && OBRORIO_Server.ServerInfo.Cliens.Count == 3));
            bool online = false;
            StartIEM(OBRORIO_Utility.UserType.Client);
            OBRORIO_Client.OnClientLogin += () => online = true;
            try
            {
                Assert.True(RunUntil(() => online));
                RunUntil(() => false, 300);
                Assert.Equal(0, OBRORIO_Server.ServerInfo.OnLineCount);
                Assert.Null(OBRORIO_Client.ClientInfo.ClientName);
            }
            finally
            {
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void BlankScreenEndsMonitoringAndPausesTheTeachersTime()
        {
            Reset();
            StartIEM(OBRORIO_Utility.UserType.Server).AddComponent<OBRORIO_S_BlankScreen>();
            UnityEngine.StandIn.Engine.Frame();
            try
            {
                OBRORIO_Server.ServerInfo.IsScreenshot = true;
                OBRORIO_Server.ServerInfo.IsBlankScreen = true;
                Assert.False(OBRORIO_Server.ServerInfo.IsScreenshot);
                Assert.Equal(0f, Time.timeScale);
                // No screenshot mode while the screen is blank.
                OBRORIO_Server.ServerInfo.IsScreenshot = true;
                Assert.False(OBRORIO_Server.ServerInfo.IsScreenshot);
                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                OBRORIO_Server.ServerInfo.IsBlankScreen = false;
                Time.timeScale = 1f;
                NetSDKManager.destroyNetworkThread();
            }
        }

        [Fact]
        public void BadPermissionWordStopsTheLoad()
        {
            string roster = Path.Combine(Path.GetTempPath(), "obrorio-roster-" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(roster, File.ReadAllText(XMLInterface.path).Replace("<Jurisdiction Key=\"10\">455</Jurisdiction>", "<Jurisdiction Key=\"10\">455,x</Jurisdiction>"));
            string shipped = XMLInterface.path;
            XMLInterface.path = roster;
            XMLInterface.Reload();
            try
            {
                Assert.Throws<FormatException>(() => JurisdictionOBRORIOTxT.LoadJurisdiction());
            }
            finally
            {
                XMLInterface.path = shipped;
                XMLInterface.Reload();
                File.Delete(roster);
            }
        }
    }
}
