using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Spine
{
    // The loading code behind the trial date check, called directly: the gate is never opened.
    [Collection("Unity")]
    public class BeforeStartLoadingTests
    {
        static BeforeStart NewBeforeStart()
        {
            Engine.Reset();
            return new GameObject("BeforeStart").AddComponent<BeforeStart>();
        }

        [Fact]
        public void AListedIdOpensItsSceneWithTheBaselinePhysics()
        {
            BeforeStart beforeStart = NewBeforeStart();
            Physics.sleepThreshold = 1f;

            beforeStart.Partial_LoadLabScene("phy_zenvano_027");
            Engine.Run(1);

            Assert.Equal("phy_zenvano_027", SceneManager.GetActiveScene().name);
            Assert.Equal(0.0001f, Physics.bounceThreshold);
            Assert.Equal(0.005f, Physics.sleepThreshold);
            Assert.Equal(0.01f, Physics.defaultContactOffset);
            Assert.Equal(3, Physics.defaultSolverIterations);
        }

        [Fact]
        public void AnUnlistedIdFallsBackToTheHomeSceneButKeepsItsPhysicsCase()
        {
            BeforeStart beforeStart = NewBeforeStart();

            beforeStart.Partial_LoadLabScene("phy_zenvano_098");
            Engine.Run(1);

            Assert.Equal("Scene_Main", SceneManager.GetActiveScene().name);
            Assert.Equal(0f, Physics.bounceThreshold);
            Assert.Equal(0f, Physics.sleepThreshold);
            Assert.Equal(1e-11f, Physics.defaultContactOffset);
            Assert.Equal(7, Physics.defaultSolverIterations);
        }

        [Fact]
        public void ACaseSetsOnlyItsOwnValuesAndTheRestStay()
        {
            BeforeStart beforeStart = NewBeforeStart();
            Physics.sleepThreshold = 0.3f;
            Physics.defaultSolverIterations = 11;

            beforeStart.Partial_LoadLabScene("phy_zenvano_017");
            Engine.Run(1);

            Assert.Equal("phy_zenvano_017", SceneManager.GetActiveScene().name);
            Assert.Equal(0.0001f, Physics.defaultContactOffset);
            Assert.Equal(0.3f, Physics.sleepThreshold);
            Assert.Equal(11, Physics.defaultSolverIterations);
        }

        [Fact]
        public void LoadingResetsTheLabButAskingForTheActiveSceneDoesNothing()
        {
            BeforeStart beforeStart = NewBeforeStart();
            beforeStart.Partial_LoadLabScene("phy_zenvano_027");
            Engine.Run(1);

            Lab3D.labObjs.Add(new Lab3D.LabObject { name = "kept" });
            beforeStart.Partial_LoadLabScene("phy_zenvano_027");
            Engine.Run(1);
            Assert.Single(Lab3D.labObjs);

            beforeStart.Partial_LoadLabScene("phy_zenvano_030");
            Assert.Empty(Lab3D.labObjs);
            Assert.Equal("12未命名", Lab3D.currentSceneNotesName);
        }
    }

    // The first scene as the start builds it: past the trial date, the notice opens and no scene does.
    [Collection("Unity")]
    public class BeforeStartTrialTests
    {
        [Fact]
        public void PastTheTrialDateTheNoticeOpensAndNoSceneDoes()
        {
            Engine.Reset();
            string first = SceneManager.GetActiveScene().name;
            Program.BuildFirstScene();

            Engine.RunFor(2f);

            Assert.Equal(first, SceneManager.GetActiveScene().name);
            Assert.Empty(Engine.Exceptions);
            _MessageBox_S notice = GameObject.Find("_CanvasModal/_MessageBox_Close").GetComponent<_MessageBox_S>();
            Assert.Equal("实验时间到期", notice.gmeTitle.GetComponent<Text>().text);
            Assert.Equal("已超过试用期限，敬请购买正版", notice.gmeMessage.GetComponent<Text>().text);
        }
    }
}
