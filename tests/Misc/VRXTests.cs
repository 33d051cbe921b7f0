using System.Collections.Generic;
using Baidu.VR;
using UnityEngine;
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
            Engine.Reset();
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
    }
}
