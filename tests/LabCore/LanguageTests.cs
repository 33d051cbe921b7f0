using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The lab's language tables (Lab3D.LoadLanguages): tab-separated text assets, first table wins.</summary>
    [Collection("Unity")]
    public class LanguageTests
    {
        static void Tables(string scene)
        {
            Engine.Reset();
            UnityEngine.StandIn.Assets.Clear();
            Lab3D.languageStr = string.Empty;
            UnityEngine.StandIn.Assets.Add("Languages_Base/Base_Title", new TextAsset("Run\tRun base\r\nStop\tStop\r\n"));
            UnityEngine.StandIn.Assets.Add("SCPhyExps/Database", new TextAsset("Run\tRun database\r\nMass\tMass\r\n\r\n"));
            UnityEngine.StandIn.Assets.Add("Languages/" + scene, new TextAsset("Mass\tMass of the cart\r\nSpring\tSpring constant"));
        }

        [Fact]
        public void SceneTableAddsToTheBaseTablesAndTheFirstKeyWins()
        {
            Tables("phy_zenvano_011");
            Lab3D.LoadLanguages("phy_zenvano_011");

            Assert.Equal("Run base", Lab3D.languagesDic["Run"]);
            Assert.Equal("Mass", Lab3D.languagesDic["Mass"]);
            Assert.Equal("Spring constant", Lab3D.languagesDic["Spring"]);
            Assert.Equal(4, Lab3D.languagesDic.Count);
        }

        [Fact]
        public void BasicSceneReadsOnlyTheBaseTablesAndMissingTablesAreSkipped()
        {
            Tables("BasicScene");
            Lab3D.LoadLanguages("BasicScene");
            Assert.False(Lab3D.languagesDic.ContainsKey("Spring"));
            Assert.Equal(3, Lab3D.languagesDic.Count);

            Tables("phy_zenvano_011");
            Lab3D.LoadLanguages("phy_zenvano_012");            // no table of its own
            Assert.Equal(3, Lab3D.languagesDic.Count);

            Lab3D.languageStr = "_EN";                           // tables of another language: none here
            Lab3D.LoadLanguages("phy_zenvano_011");
            Assert.Empty(Lab3D.languagesDic);
            Lab3D.languageStr = string.Empty;
        }
    }
}
