using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class SceneSwitchTests
    {
        [Fact]
        public void ASwitchFadesOutLoadsTheSceneAndFadesBackIn()
        {
            List<string> savedScenes = Engine.BuildScenes;
            Engine.BuildScenes = new List<string> { "Home", "phy_zenvano_012" };
            typeof(SceneSwitch).GetField("_sceneNameInBuildSetting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            try
            {
                Engine.Reset();
                var rig = new GameObject("SceneSwitch");
                Object.DontDestroyOnLoad(rig);
                rig.AddComponent<Baidu.VR.SocketClient>().enabled = false;   // the host link, not started (no host here)
                var switcher = rig.AddComponent<SceneSwitch>();
                var listener = rig.AddComponent<SceneSwitchListener>();
                listener.SwitchTime = 0.2f;
                switcher.mSceneSwitch = listener;
                Engine.Run(1);

                Assert.False(switcher.SwitchScene("phy_zenvano_999"));   // not in the build settings
                Assert.True(switcher.SwitchScene("phy_zenvano_012"));
                Assert.False(switcher.SwitchScene("Home"));              // one switch at a time
                Engine.Run(5);
                Assert.True(switcher.Switching);
                Assert.NotEqual("phy_zenvano_012", SceneManager.GetActiveScene().name);   // still fading out

                Assert.True(Engine.RunUntil(() => !switcher.Switching, 200));
                Assert.Equal("phy_zenvano_012", SceneManager.GetActiveScene().name);
                Assert.True(Time.time >= 0.4f);
            }
            finally
            {
                Engine.BuildScenes = savedScenes;
                typeof(SceneSwitch).GetField("_sceneNameInBuildSetting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
        }
    }
}
