using System.Collections.Generic;
using System.Reflection;
using Baidu.VR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class VRXTests
    {
        [Fact]
        public void TheHostsLimitListDecidesWhichStepsArePlayable()
        {
            Engine.Reset();     // the singletons of an earlier test go with their objects
            // The link to the host, not started (no host here): only its notifications are used.
            var link = new GameObject("SocketClient").AddComponent<SocketClient>();
            link.enabled = false;
            var vrx = new GameObject("VRX").AddComponent<VRX>();
            var heard = new List<VRXNotify>();
            vrx.AddListener((type, id) => heard.Add(type));
            Engine.Run(1);

            Assert.True(vrx.CheckLimitList("phy_zenvano_030", 1, 1));   // no list yet: all open

            link.ActionNotify(VRXAction.SetLimitList, "", "{\"lessonName\":\"L1\",\"mode\":1,\"limitList\":[{\"sceneName\":\"phy_zenvano_012\",\"steps\":[{\"stepName\":\"a\",\"currentStep\":2,\"subStep\":1}]}]}");
            Engine.Run(2);

            Assert.Contains(VRXNotify.SetLimitList, heard);
            Assert.True(vrx.CheckLimitList("phy_zenvano_012"));
            Assert.False(vrx.CheckLimitList("phy_zenvano_030"));
            Assert.True(vrx.CheckLimitList("phy_zenvano_012", 2, 1));
            Assert.False(vrx.CheckLimitList("phy_zenvano_012", 2, 2));
            Assert.True(vrx.InLimitList("phy_zenvano_012", 2, 1));
            Assert.False(vrx.InLimitList("phy_zenvano_030", 2, 1));

            link.ActionNotify(VRXAction.Pause, "", "");
            link.ActionNotify(VRXAction.Resume, "", "");
            Engine.Run(3);
            Assert.Equal(new[] { VRXNotify.SetLimitList, VRXNotify.Pause, VRXNotify.Resume }, heard.ToArray());
        }

        [Fact]
        public void TheHostsStartPlayTakesTheLessonToItsTargetSceneAndStepBeforeTheNextMessage()
        {
            List<string> savedScenes = Engine.BuildScenes;
            Engine.BuildScenes = new List<string> { "Home", "phy_zenvano_012", "phy_zenvano_030" };
            FieldInfo cache = typeof(SceneSwitch).GetField("_sceneNameInBuildSetting", BindingFlags.Static | BindingFlags.NonPublic);
            cache.SetValue(null, null);
            try
            {
                Engine.Reset();
                var link = new GameObject("SocketClient").AddComponent<SocketClient>();
                link.enabled = false;
                var vrx = new GameObject("VRX").AddComponent<VRX>();
                var switcher = new GameObject("SceneSwitch").AddComponent<SceneSwitch>();
                foreach (Component c in new Component[] { link, vrx, switcher })
                    Object.DontDestroyOnLoad(c.gameObject);
                var heard = new List<VRXNotify>();
                vrx.AddListener((type, id) => heard.Add(type));
                Engine.Run(1);

                link.ActionNotify(VRXAction.StartPlay, "", "{\"lessonName\":\"L1\",\"studentName\":\"S\",\"mode\":0,\"target\":{\"sceneName\":\"phy_zenvano_012\"}}");
                link.ActionNotify(VRXAction.Pause, "", "");
                Engine.Run(2);
                Assert.True(switcher.Switching);
                Assert.DoesNotContain(VRXNotify.Pause, heard);     // waits for the switch
                Assert.True(Engine.RunUntil(() => heard.Contains(VRXNotify.Pause), 100));
                Assert.Equal("phy_zenvano_012", SceneManager.GetActiveScene().name);

                link.ActionNotify(VRXAction.StartPlay, "", "{\"lessonName\":\"L1\",\"mode\":0,\"target\":{\"sceneName\":\"phy_zenvano_030\",\"step\":{\"stepName\":\"b\",\"currentStep\":3,\"subStep\":2}}}");
                Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "phy_zenvano_030", 100));
                Assert.Equal(3, PlayerPrefs.GetInt("CurStep"));
                Assert.Equal(2, PlayerPrefs.GetInt("CurSubStep"));
            }
            finally
            {
                Engine.BuildScenes = savedScenes;
                cache.SetValue(null, null);
                Engine.Reset();
                foreach (string key in new[] { "CurStep", "CurSubStep", "LockSceneId", "LockTaskMode" })
                    PlayerPrefs.DeleteKey(key);
            }
        }
    }
}
