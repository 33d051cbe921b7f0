using Tests.Experiments;
using UnityEngine;
using Xunit;

namespace Tests.Experiments2
{
    [Collection("Unity")]
    public class HeatAndMatterTests
    {
        // phy_zenvano_063, Brownian motion under the microscope: the temperature slider's low
        // setting halves how far and how much the particles jitter, the high one gives the full
        // amount; both sliders follow.
        [Fact]
        public void ColdWaterHalvesTheParticlesJitter()
        {
            float length = phy_zenvano_063_Ball.offsetLength, rot = phy_zenvano_063_Ball.offsetRot;
            phy_zenvano_063 scope = Rig.Controller<phy_zenvano_063>();
            scope.slider_WenDu = Rig.Slider(0, 1); scope.slider_WenDuVR = Rig.Slider(0, 1);
            scope.offsetLength = 3; scope.offsetRot = 120;
            try
            {
                scope.slider_WenDu.value = 0;
                scope.UI_ChooseWenDu();
                Assert.Equal(1.5f, phy_zenvano_063_Ball.offsetLength);
                Assert.Equal(60f, phy_zenvano_063_Ball.offsetRot);

                scope.slider_WenDuVR.value = 1;
                scope.UI_ChooseWenDuVR();
                Assert.Equal(3f, phy_zenvano_063_Ball.offsetLength);
                Assert.Equal(1f, scope.slider_WenDu.value);
            }
            finally
            {
                phy_zenvano_063_Ball.offsetLength = length;
                phy_zenvano_063_Ball.offsetRot = rot;
            }
        }
    }
}
