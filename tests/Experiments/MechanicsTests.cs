using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class MechanicsTests
    {
        // phy_zenvano_004, the vacuum tube: vessel 1 shows the slider times one atmosphere
        // (101.325 kPa), vessel 2 twice that; the twin sliders follow.
        [Fact]
        public void VacuumTubePressureIsTheSliderTimesOneAtmosphere()
        {
            phy_zenvano_004 tube = Rig.Controller<phy_zenvano_004>();
            tube.airCoeSlider1 = Rig.Slider(); tube.vrairCoeSlider1 = Rig.Slider();
            tube.airCoeSlider2 = Rig.Slider(); tube.vrairCoeSlider2 = Rig.Slider();
            tube.airCoeText1 = Rig.Text(); tube.vrairCoeText1 = Rig.Text();
            tube.airCoeText2 = Rig.Text(); tube.vrairCoeText2 = Rig.Text();

            Rig.Call(tube, "DontMove1", 0.5f);
            Rig.Call(tube, "DontMove2", 0.5f);

            Assert.Equal("气压：" + (0.5f * 101.325f), tube.airCoeText1.text);
            Assert.Equal("气压：" + (0.5f * 2 * 101.325f), tube.vrairCoeText2.text);
            Assert.Equal(0.5f, tube.vrairCoeSlider1.value);
            Assert.Equal(0.5f, tube.vrairCoeSlider2.value);
        }

        // phy_zenvano_006, the ball on a rough track: the slider gives dynamic friction 0..0.05
        // and picks one of five track meshes, one per band of 0.2.
        [Fact]
        public void TrackFrictionIsAFifthOfTheSliderTimesATenthAndPicksTheMesh()
        {
            phy_zenvano_006 track = Rig.Controller<phy_zenvano_006>();
            track.frictionSlider = Rig.Slider(); track.vrfrictionSlider = Rig.Slider();
            track.frictionPhysicMaterial = new PhysicMaterial();
            track.skin = new GameObject("track").AddComponent<SkinnedMeshRenderer>();
            track.mesh0 = new Mesh(); track.mesh1 = new Mesh(); track.mesh2 = new Mesh(); track.mesh3 = new Mesh(); track.mesh4 = new Mesh();
            track.isDroping = true;

            track.ChangeFriction(0.6f);
            Assert.Equal(0.03f, track.frictionPhysicMaterial.dynamicFriction, 5);
            Assert.Same(track.mesh3, track.skin.sharedMesh);
            Assert.Equal(0.6f, track.vrfrictionSlider.value);

            track.ChangeFriction(0.1f);
            Assert.Same(track.mesh0, track.skin.sharedMesh);
        }

        // phy_zenvano_017, the flash photo of a thrown ball: the count of highlighted marks runs
        // over both the flash balls and the landing dots.
        [Fact]
        public void HighlightCountRunsOverFlashBallsAndDots()
        {
            phy_zenvano_017 throwLab = Rig.Controller<phy_zenvano_017>();
            throwLab.flashTra = new GameObject("flash").transform;
            throwLab.DotTra = new GameObject("dots").transform;
            bool[] balls = { true, false, true };
            foreach (bool lit in balls)
                Rig.Child(throwLab.flashTra).gameObject.AddComponent<phy_zenvano_017_VirtualBall>().isgaoliang = lit;
            Rig.Child(throwLab.DotTra).gameObject.AddComponent<phy_zenvano_017_BlackDot>().isgaoliang = true;
            phy_zenvano_017_VirtualBall.gaoliangNum = 9;

            throwLab.UpdateZenvanoLiangNum();

            Assert.Equal(3, phy_zenvano_017_VirtualBall.gaoliangNum);
        }
    }
}
