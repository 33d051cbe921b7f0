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

        // phy_zenvano_011, the force table: each force's guide line is the quadratic Bezier curve
        // through the spring's three control points, drawn with 21 points.
        [Fact]
        public void SpringGuideLineIsTheBezierCurveOfItsControlPoints()
        {
            phy_zenvano_011_TanHuang spring = Rig.Controller<phy_zenvano_011_TanHuang>();
            Vector3[] cp = Rig.Get<Vector3[]>(spring, "controlPoints");
            cp[0] = Vector3.zero; cp[1] = new Vector3(1, 2, 0); cp[2] = new Vector3(2, 0, 0);
            LineRenderer line = new GameObject("line").AddComponent<LineRenderer>();
            line.positionCount = 21;

            Rig.Call(spring, "Subline", line);

            Assert.Equal(Vector3.zero, line.GetPosition(0));
            Assert.Equal(new Vector3(1, 1, 0), line.GetPosition(10));   // (1-t)²p0 + 2t(1-t)p1 + t²p2 at t = ½
            Assert.Equal(new Vector3(2, 0, 0), line.GetPosition(20));
        }

        // phy_zenvano_014, the block rising in a moving tube: while a run is on and the block may
        // move, it gains 0.1 m/s each second for its first second, and the tube's collider is off.
        [Fact]
        public void RisingBlockGainsATenthPerSecondForItsFirstSecond()
        {
            phy_zenvano_014 lab = Rig.Controller<phy_zenvano_014>();
            lab.enabled = false;                      // its Start reads the scene
            phy_zenvano_014.instance = lab;
            lab.CoordinateSystem = new GameObject("axes").transform;
            lab.isStart = true;
            lab.blockCanMove = true;
            phy_zenvano_014_Glass glass = new GameObject("tube").AddComponent<phy_zenvano_014_Glass>();
            glass.enabled = false;
            phy_zenvano_014_Glass.instance = glass;
            glass.rigid = glass.gameObject.AddComponent<Rigidbody>();
            glass.boxCollider = glass.gameObject.AddComponent<BoxCollider>();
            phy_zenvano_014_Block block = new GameObject("block").AddComponent<phy_zenvano_014_Block>();
            block.gameObject.AddComponent<Rigidbody>();
            block.jiantouV = new GameObject("v").transform;
            block.jiantouF = new GameObject("f").transform;
            block.black = new GameObject("mark").transform;
            block.shiguan = new GameObject("tubeOrigin").transform;

            UnityEngine.StandIn.Engine.Run(10);

            Assert.Equal(0.02f, block.rigid.velocity.y, 4);
            Assert.False(glass.boxCollider.enabled);

            UnityEngine.StandIn.Engine.Run(50);
            Assert.Equal(0.1f, block.rigid.velocity.y, 2);   // stops growing after about 1 s
        }

        // phy_zenvano_060, drops counted into the cylinder: a drop 0.002 or bigger falls at its
        // own size; a smaller one grows by 0.2 a second from zero until it is, then falls.
        [Fact]
        public void DropFallsAtItsOwnSizeOnceBigEnough()
        {
            UnityEngine.StandIn.Engine.Reset();
            GameObject drop = new GameObject("drop");
            drop.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            Rigidbody body = drop.AddComponent<Rigidbody>();
            body.useGravity = false;
            drop.AddComponent<phy_zenvano_060_Xiaoshuidi>();
            GameObject small = new GameObject("small");
            small.transform.localScale = Vector3.zero;
            Rigidbody smallBody = small.AddComponent<Rigidbody>();
            smallBody.useGravity = false;
            small.AddComponent<phy_zenvano_060_Xiaoshuidi>();

            UnityEngine.StandIn.Engine.Run(2);
            Assert.Equal(0.01f, drop.transform.localScale.x);
            Assert.True(body.useGravity);
            Assert.False(smallBody.useGravity);

            UnityEngine.StandIn.Engine.Run(1);
            Assert.Equal(0.004f, small.transform.localScale.x, 5);   // 0.2 · 0.02 s
            Assert.True(smallBody.useGravity);
        }

        // phy_zenvano_061, the dropping pipette's evaporation replay: once the drop has dried,
        // the slider scrubs the stain texture from offset 1 down to -0.5 and the stain's radius
        // shrinks with it; the VR slider follows.
        [Fact]
        public void EvaporationReplayScrubsTheStainWithTheSlider()
        {
            phy_zenvano_061 lab = Rig.Controller<phy_zenvano_061>();
            lab.enabled = false;
            lab.isHuiFaComplete = true;
            lab.xiuMaterial = new Material(Shader.Find("Standard"));
            lab.yuan = new GameObject("stain").transform;
            lab.huiFaSlider = Rig.Slider(); lab.vrhuiFaSlider = Rig.Slider();

            Rig.Call(lab, "HuiFaSliderChange", 0.5f);

            Assert.Equal(0.25f, lab.xiuMaterial.mainTextureOffset.y, 5);
            Assert.Equal(0.005f, lab.yuan.localScale.x, 5);   // 0.01·(0.25 + 0.5)/1.5
            Assert.Equal(0.5f, lab.vrhuiFaSlider.value);
        }

        // phy_zenvano_047, the micrometer: each slider unit turns the thimble by 0.007052023
        // degrees and moves the spindle by 1e-8 along x (100000 units: 705.2 degrees, 1 mm of
        // the model); the VR slider follows; with the data controller's ClzOrRight set, one change is
        // swallowed and the flag cleared.
        [Fact]
        public void MicrometerTurnsAndAdvancesWithTheSlider()
        {
            phy_zenvano_047 gauge = Rig.Controller<phy_zenvano_047>();
            gauge.enabled = false;
            GameObject scene = new GameObject("scene");
            scene.SetActive(false);                   // the scene objects' Awake finds what is not here
            Instance047.instance = scene.AddComponent<Instance047>();
            Instance047.instance._dataCtrl = scene.AddComponent<DataCtrl>();
            CeLiangObjCtrl measured = Instance047.instance._ceLiangObjCtrl = scene.AddComponent<CeLiangObjCtrl>();
            measured.MetalObjCL = new GameObject("metal"); measured.MetalObjCL.SetActive(false);
            measured.CardObjCL = new GameObject("card"); measured.CardObjCL.SetActive(false);
            gauge.MoveObj = new GameObject("thimble");
            gauge.ObjCanvas = new GameObject("reading");
            gauge.Slider_LXCWQ = Rig.Slider(0, 2000000);
            gauge.Slider_LXCWQVR = Rig.Slider(0, 2000000);

            gauge.Slider_LXCWQ.value = 100000f;
            gauge.SliderValueChange();

            Assert.Equal(705.2023f - 720f + 360f, gauge.MoveObj.transform.localEulerAngles.z, 2);
            Assert.Equal(-0.001f, gauge.MoveObj.transform.localPosition.x, 6);
            Assert.Equal(100000f, gauge.DownValue);
            Assert.Equal(100000f, gauge.Slider_LXCWQVR.value);

            Instance047.instance._dataCtrl.ClzOrRight = true;
            Rig.Set(gauge, "BooSliderVRValueChange", false);
            gauge.Slider_LXCWQ.value = 150000f;
            gauge.SliderValueChange();
            Assert.Equal(-0.001f, gauge.MoveObj.transform.localPosition.x, 6);
            Assert.False(Instance047.instance._dataCtrl.ClzOrRight);
        }

        // phy_zenvano_021, acceleration against force and mass: the car's mass is its base plus
        // 0.05 for each hooked weight counted as in the car, set on its rigidbody and shown in
        // grams.
        [Fact]
        public void CarMassCountsTheWeightsInTheCar()
        {
            phy_zenvano_021 lab = Rig.Controller<phy_zenvano_021>();
            lab.enabled = false;
            GameObject scene = new GameObject("scene");
            scene.SetActive(false);                   // Instance021's Awake finds what is not here
            Instance021.instance = scene.AddComponent<Instance021>();
            Instance021.instance.ListGouMa = new System.Collections.Generic.List<GameObject>();
            foreach (bool inCar in new[] { true, false, true })
            {
                GameObject weight = new GameObject("weight");
                weight.SetActive(false);
                weight.AddComponent<GouMaMoveCtrl021>().GouMaInTheCar = inCar;
                Instance021.instance.ListGouMa.Add(weight);
            }
            Lab3D.languagesDic[Instance021.instance.TheCarMassText] = "m=";
            lab.CarRigid = new GameObject("car").AddComponent<Rigidbody>();
            Rig.Set(lab, "TheCarMassText", Rig.Text());
            Rig.Set(lab, "MidTextTheCarMass", Rig.Text());
            lab.TheCarMass = 0.25f;
            lab.MethordIsChange = true;

            lab.ForTheCarMessChange();

            Assert.Equal(0.35f, lab.CarRigid.mass, 5);
            Assert.Equal("350g", Rig.Get<Text>(lab, "TheCarMassText").text);
            Assert.Equal("m=350g", Rig.Get<Text>(lab, "MidTextTheCarMass").text);
        }
    }
}
