using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>The home menu's run button (_CanvasHomeTongBu_S.OnButtonRunDown): the demo opens only its labs, and loads them.</summary>
    [Collection("Unity")]
    public class HomeCanvasTests
    {
        static _CanvasHomeTongBu_S Home(string scene)
        {
            Engine.Reset();
            Phy_Zenvano_Labs.init();
            Phy_Zenvano_Labs.currentScene = scene;
            Lab3D.languagesDic["#195870"] = "Loading ";      // the progress text's (hidden) key
            GameObject home = new GameObject("CanvasHome");
            home.SetActive(false);
            _CanvasHomeTongBu_S script = home.AddComponent<_CanvasHomeTongBu_S>();
            GameObject bar = new GameObject("Progress");
            script.slidrValue = new GameObject("Slider").AddComponent<Slider>();
            script.slidrValue.transform.SetParent(bar.transform);
            script.textValue = new GameObject("Percent").AddComponent<Text>();
            home.SetActive(true);
            return script;
        }

        [Fact]
        public void LabOutsideTheDemoDoesNotRun()
        {
            _CanvasHomeTongBu_S home = Home("phy_zenvano_001");   // not in the demo
            home.slidrValue.gameObject.SetActive(false);
            home.OnButtonRunDown();
            Engine.Run(5);

            Assert.False(home.slidrValue.gameObject.activeSelf);  // no loading started
            Assert.NotEqual("phy_zenvano_001", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void DemoLabLoadsItsSceneWithTheBarFull()
        {
            _CanvasHomeTongBu_S home = Home("phy_zenvano_002");   // a demo lab
            GameObject bar = home.slidrValue.transform.parent.gameObject;
            Object.DontDestroyOnLoad(bar);
            bar.SetActive(false);
            CasualCustomCameraController.enable = true;
            home.OnButtonRunDown();
            Engine.Run(30);

            Assert.Equal("phy_zenvano_002", SceneManager.GetActiveScene().name);
            Assert.True(home == null);                                // the menu's scene is gone
            Assert.True(bar.activeSelf);                              // demo labs show the bar
            Assert.True(bar.GetComponentInChildren<Slider>().value >= 1f);
            Assert.False(CasualCustomCameraController.enable);       // and keep the free camera off
            CasualCustomCameraController.enable = true;
        }
    }
}
