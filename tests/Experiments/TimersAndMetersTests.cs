using System.Collections.Generic;
using Tests.Experiments;
using UnityEngine;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class TimersAndMetersTests
    {
        // phy_zenvano_101, carts through photogates: while a cart blocks a gate each physics step
        // adds half a fixed step; once it leaves, the shown time is the shutter width over the
        // cart's speed, and the seven-segment timer shows it as d.ddd.
        [Fact]
        public void GateTimeIsTheShutterWidthOverTheSpeed()
        {
            phy_zenvano_101 track = Rig.Controller<phy_zenvano_101>();
            track.left = new GameObject("cart1").transform;
            track.right = new GameObject("cart2").transform;
            track.leftJiGuang = new GameObject("gate1").transform;
            track.rightJiGuang = new GameObject("gate2").transform;
            track.rightJiGuang.position = new Vector3(1, 0, 0);
            track.right.position = new Vector3(5, 0, 0);
            track.leftText1 = new GameObject("t11").AddComponent<TextMesh>();
            track.v1Slider = Rig.Slider(-1, 1);
            track.v1Slider.value = -0.5f;
            track.zheGuangPian = 0.02f;
            track.go_Num_JiShi = new GameObject("timer");
            for (int d = 0; d < 4; d++)
            {
                Transform digit = Rig.Child(track.go_Num_JiShi.transform, "digit" + d);
                for (int s = 0; s < 7; s++) Rig.Child(digit, "segment" + s);
            }
            track.point1 = new GameObject("p1").transform;
            track.point2 = new GameObject("p2").transform;
            track.point3 = new GameObject("p3").transform;
            track.record_Numbers = new bool[10, 7];
            for (int n = 0; n < 10; n++) track.record_Numbers[n, n % 7] = true;
            track.isStart = true;

            track.left.position = new Vector3(0.005f, 0, 0);
            Rig.Call(track, "FixedUpdate");
            Assert.Equal(Time.fixedDeltaTime / 2, track.t11);

            track.left.position = new Vector3(0.5f, 0, 0);
            Rig.Call(track, "FixedUpdate");
            Assert.True(track.isRecordT11);
            Assert.Equal(string.Format("t11:{0:f4}s", 0.04f), track.leftText1.text);
            Assert.True(track.go_Num_JiShi.transform.GetChild(2).GetChild(4).gameObject.activeSelf);
            Assert.False(track.go_Num_JiShi.transform.GetChild(2).GetChild(0).gameObject.activeSelf);
            Assert.True(track.point1.gameObject.activeSelf);
            Assert.False(track.point2.gameObject.activeSelf);
        }

        // phy_zenvano_099, carts pushed apart through two photogates: while the left cart's
        // shutter is in its gate the timer shows the time so far (0.097 s as 0.097); once it is
        // through, the shutter width over the speed, recorded once.
        [Fact]
        public void GateTimerShowsTimesUnderASecondAndRecordsThePass()
        {
            phy_zenvano_099 lab = Rig.Controller<phy_zenvano_099>();
            foreach (var f in typeof(phy_zenvano_099).GetFields())
            {
                if (f.FieldType == typeof(Transform)) f.SetValue(lab, new GameObject(f.Name).transform);
                else if (f.FieldType == typeof(TextMesh)) f.SetValue(lab, new GameObject(f.Name).AddComponent<TextMesh>());
                else if (f.FieldType == typeof(UnityEngine.UI.Slider)) f.SetValue(lab, Rig.Slider(0.1f, 1f));
                else if (f.FieldType == typeof(Animator)) f.SetValue(lab, new GameObject(f.Name).AddComponent<Animator>());
            }
            Transform table = new GameObject("table").transform;
            for (int i = 0; i < 13; i++) Rig.Child(table);
            lab.biaoVRNoClickTop.SetParent(table);
            Rig.Set(lab, "vrcanvas", new GameObject("vrcanvas").AddComponent<WorldCanvasRaycast>().transform);
            lab.go_Num_JiShi = new GameObject("timer");
            for (int d = 0; d < 4; d++)
            {
                Transform digit = Rig.Child(lab.go_Num_JiShi.transform, "digit" + d);
                for (int s = 0; s < 7; s++) Rig.Child(digit, "segment" + s);
            }
            lab.record_Numbers = new bool[10, 7];
            for (int n = 0; n < 10; n++) lab.record_Numbers[n, n % 7] = true;
            CameraMain_S.IsChange = false;
            CameraMain_S.IsVR = false;
            Lab3D.mouseState = 0;
            lab.zheGuangPian = 0.02f;
            lab.v1min = -0.2f;
            lab.leftJiGuang.position = new Vector3(-0.3f, 0, 0);
            lab.rightJiGuang.position = new Vector3(0.3f, 0, 0);
            Transform timer = lab.go_Num_JiShi.transform;

            lab.left.position = new Vector3(-0.3094f, 0, 0);   // 0.0194 of the shutter in the gate
            Rig.Call(lab, "Update");
            Assert.True(timer.GetChild(2).GetChild(2).gameObject.activeSelf);   // 0.097: third digit 9
            Assert.False(timer.GetChild(2).GetChild(0).gameObject.activeSelf);
            Assert.True(lab.point1.gameObject.activeSelf);
            Assert.False(lab.recordLeft);

            lab.left.position = new Vector3(-0.5f, 0, 0);
            Rig.Call(lab, "Update");
            Assert.True(lab.recordLeft);
            Assert.True(timer.GetChild(1).GetChild(1).gameObject.activeSelf);   // 0.100: second digit 1
            Assert.False(timer.GetChild(1).GetChild(0).gameObject.activeSelf);
        }

        // phy_zenvano_104, the electroscope: a charged rod within 0.1 of the sphere deflects the
        // needle by (0.1 - distance) * 300 times its share of the full charge; near the plate
        // the x+y offset under 0.15 counts instead; the needle closes a fifth of the gap a frame.
        [Fact]
        public void ElectroscopeDeflectionGrowsAsTheChargedRodComesNear()
        {
            phy_zenvano_104 scope = Rig.Controller<phy_zenvano_104>();
            scope.go_Sphere = new GameObject("sphere").transform;
            scope.go_Cube = new GameObject("plate").transform;
            scope.go_Cube.position = new Vector3(1, 0, 0);
            scope.go_Bang = new GameObject("rod").transform;
            scope.bang = scope.go_Bang.gameObject.AddComponent<phy_zenvano_104_Bang>();
            scope.bang.maxValue = 10;
            scope.bang.value_FuDian = -5;
            scope.rotate_JingDianQi = new GameObject("needle").transform;
            scope.state = phy_zenvano_104.State.JingDian;

            scope.go_Bang.position = new Vector3(0.04f, 0, 0);
            Rig.Call(scope, "Update_CalculateValue");
            Assert.Equal(0.06f * 300 * 0.5f, scope.value, 3);

            scope.go_Bang.position = new Vector3(1.03f, 0.02f, 0);
            Rig.Call(scope, "Update_CalculateValue");
            Assert.Equal(0.1f * 300 * 0.5f, scope.value, 3);

            Rig.Call(scope, "Update_RotateValue");
            Assert.Equal(3f, scope.rotate_JingDianQi.localEulerAngles.z, 3);

            scope.go_Bang.position = new Vector3(3, 3, 0);
            Rig.Call(scope, "Update_CalculateValue");
            Assert.Equal(0f, scope.value);
        }

        // phy_zenvano_095, salt in the flame: the salt groups are stacked with widening gaps and
        // growing heights, and each black bar keeps the start spot and size it was laid out
        // with (AwakeState puts it back there) and a speed that grows with its index.
        [Fact]
        public void SaltGroupsAndBarsAreLaidOutAndReturnToTheirStart()
        {
            phy_zenvano_095 flame = Rig.Controller<phy_zenvano_095>();
            flame.ListGameObject = new List<GameObject>();
            flame.ListCubePerfabBlack = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                flame.ListGameObject.Add(new GameObject("salt" + i));
                flame.ListGameObject[i].AddComponent<CreateCubeCtrl>();
                GameObject bar = new GameObject("bar" + i);
                bar.AddComponent<MeshRenderer>();
                Rig.Child(bar.transform, "edge").gameObject.AddComponent<MeshRenderer>();
                bar.AddComponent<CubeMoveCtrl>();
                flame.ListCubePerfabBlack.Add(bar);
            }

            Rig.Call(flame, "Awake");

            Assert.Equal(0.0216f, flame.ListGameObject[2].transform.localPosition.y, 5);
            Assert.Equal(0.0014f, flame.ListGameObject[2].transform.localScale.y, 5);
            Assert.Same(flame.ListGameObject[1].GetComponent<CreateCubeCtrl>(), flame.ListCreateCubeCtrl[1]);
            CubeMoveCtrl bar2 = flame.ListCubeMoveCtrl[2];
            Assert.Equal(0.0005f, bar2.MoveStartPos.y, 6);
            Assert.Equal(0.000029f, bar2.MoveSpeed, 7);

            bar2.transform.localPosition = new Vector3(1, 1, 1);
            bar2.CurrRenderer.enabled = false;
            bar2.AwakeState();
            Assert.Equal(bar2.MoveStartPos, bar2.transform.localPosition);
            Assert.True(bar2.CurrRenderer.enabled);
        }
            // phy_zenvano_090, the bottle drained through its hole: with the water at 1.92 or more
        // the stopper comes out, and the drain time is the water above the hole (five scale units
        // a metre above 0.23) over the level's speed.
        [Fact]
        public void DrainTimeIsTheWaterAboveTheHoleOverTheSpeed()
        {
            phy_zenvano_090 bottle = Rig.Controller<phy_zenvano_090>();
            bottle.SLPwater = new GameObject("water");
            bottle.SLPwater.transform.localScale = new Vector3(1, 2, 1);
            bottle.WaterHole = new GameObject("hole");
            bottle.WaterHole.transform.position = new Vector3(0, 0.33f, 0);
            bottle.WaterHole.SetActive(false);
            bottle.MuSai = new GameObject("stopper");
            bottle.SCwater = new GameObject("jet");
            bottle.SCwater.transform.localScale = new Vector3(1, 1, 0);
            bottle.particleSystem = new GameObject("spray").AddComponent<ParticleSystem>();
            bottle.particlesystem = new GameObject("drops").AddComponent<ParticleSystem>();
            Rig.Set(bottle, "WaterChangeSpeed", 0.5f);

            bottle.MuSaiCtrl();

            Assert.Equal(3f, Rig.Get<float>(bottle, "NeedTime"), 4);
            Assert.True(bottle.DrawOffWater);
            Assert.False(bottle.MuSai.activeSelf);
            Assert.True(bottle.WaterHole.activeSelf);
            Assert.Equal(new Vector3(9, 2, 0), bottle.SCwater.transform.localScale);
        }
    }
}
