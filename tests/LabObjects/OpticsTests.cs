using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabObjects
{
    /// <summary>
    /// The imaging bench (_ChengXiangGuangJuZuo_S): candle, convex lens of focal length 10.5 cm and
    /// screen on a rail. The candle's image on the screen is sharpest (its flame most opaque) where
    /// the thin lens equation 1/u + 1/v = 1/f puts it, and there is none with the candle inside f.
    /// </summary>
    [Collection("Unity")]
    public class OpticsTests
    {
        _ChengXiangGuangJuZuo_S bench;
        Material flame;

        public OpticsTests()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            Lab3D.tranCtrls.Clear();
            GameObject camera = new GameObject("TestCamera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            GameObject go = new GameObject("ChengXiangGuangJuZuo");
            go.SetActive(false);
            // The prefab's parts, found in Awake by the start of their names (so each comes before
            // the longer names it is a start of).
            foreach (string part in new[] { "FanDaBiaoJi", "WeiTiao", "GuiDao_1", "GuiDao_2", "LaZhu", "RayStar", "ZhuTai",
                "ZhuFire", "S_1", "S_2", "MoShaBoLi", "MoShaBoLiZuo", "GuangPing", "Ping_", "GuangPingZuo", "HuoMiao",
                "TuTouJing", "TuTouJingZuo", "JiaoDianShuaiXueJi_L_", "Sphere1", "Sphere2" })
            {
                ElectricsRig.Child(go, part);
            }
            foreach (string layer in new[] { "HuoMiaoPlan", "YuanPianHuoMiao", "YuanPianHuoMiao_" })
            {
                ElectricsRig.MeshChild(go, layer);
            }
            bench = go.AddComponent<_ChengXiangGuangJuZuo_S>();
            go.SetActive(true);
            ElectricsRig.ThrowScriptErrors();
            flame = go.transform.Find("HuoMiaoPlan").GetComponent<MeshRenderer>().material;
        }

        /// <summary>Candle at 0, lens at u cm and screen v cm past the lens, then the image is redrawn.</summary>
        void Place(float u, float v)
        {
            const float offset = 0.0015f;  // the bench subtracts this from the candle-lens distance
            bench.LaZhu.transform.localPosition = Vector3.zero;
            bench.TuTouJing.transform.localPosition = new Vector3(u / 100f + offset, 0f, 0f);
            bench.GuangPing.transform.localPosition = new Vector3((u + v) / 100f + offset, 0f, 0f);
            bench.SettingGuangPing();
            ElectricsRig.ThrowScriptErrors();
        }

        bool ImageShown => bench.transform.Find("HuoMiao").gameObject.activeSelf;

        [Fact]
        public void BenchRegistersInAwake()
        {
            Assert.Single(Lab3D.labObjs);
            Assert.StartsWith("M_ChengXiangGuangPingZuo_", Lab3D.labObjs[0].name);
            // Candle, lens, screen and ground glass and the four stands each slide along the rail.
            Assert.Equal(8, Lab3D.tranCtrls.Count);
            Assert.All(Lab3D.tranCtrls, tc => Assert.Equal(3, tc.type));
        }

        [Theory]
        [InlineData(15f)]   // image beyond 2f, at 35 cm
        [InlineData(30f)]   // image between f and 2f, at 16.2 cm
        public void TheImageIsSharpestWhereTheLensEquationPutsIt(float u)
        {
            float v = 10.5f * u / (u - 10.5f);
            Place(u, v);
            Assert.True(ImageShown);
            float sharp = flame.color.a;
            Assert.Equal(30f / 255f, sharp, 3);

            Place(u, v + 4f);
            Assert.True(flame.color.a < sharp - 0.01f);
            Place(u, v - 4f);
            Assert.True(flame.color.a < sharp - 0.01f);
        }

        [Fact]
        public void PanelsPositionAndMarkerEditsMoveTheBenchOnApply()
        {
            Lab3D.propertySets.Clear();
            string rule = Lab3D.strNumberRule;
            Lab3D.strNumberRule = "#0.000";                         // the lab's number format, as a saved lab sets it
            bench.SendMessage("SetPropertyPanel");
            Lab3D.strNumberRule = rule;
            Assert.False(Lab3D.propertySets[2].bProperty);           // the markers, hidden
            Lab3D.propertySets[2].bProperty = true;
            Lab3D.propertySets[9].dProperty = 0.4;                  // x
            Lab3D.propertySets[14].dProperty = 90;                  // turned about y

            bench.SendMessage("ApplyPropertyPanel");

            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(0.4f, bench.transform.position.x, 4);
            Assert.Equal(90f, bench.transform.eulerAngles.y, 3);
            Assert.True(bench.transform.Find("S_1").gameObject.activeSelf);
        }

        [Fact]
        public void SwitchingTheViewToOrthographicLocksTheBenchInPlace()
        {
            Assert.Equal(2, Lab3D.labObjs[0].limitPXType);          // free in the perspective view
            Camera.main.orthographic = true;
            Engine.Run(1);                                          // Update; the rig has no lamp for LateUpdate
            Assert.Equal(0, Lab3D.labObjs[0].limitPXType);
        }

        /// <summary>A laser ray (_GuangXian_S) that meets nothing is drawn the full 1000 long.</summary>
        [Fact]
        public void ALaserRayThatMeetsNothingIsDrawnItsFullLength()
        {
            bench.gameObject.SetActive(false);                      // the rig has no lamp for its LateUpdate
            GameObject arrow = new GameObject("JianTou");            // the arrow prefab Start loads
            arrow.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            UnityEngine.StandIn.Assets.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22970), arrow);
            GameObject ray = ElectricsRig.MeshChild(new GameObject("JiGuangBi"), "GuangXian");
            ray.SetActive(false);
            _GuangXian_S beam = ray.AddComponent<_GuangXian_S>();
            beam.scale = 0.01f;
            ray.SetActive(true);
            Engine.Run(2);
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(new Vector3(0.01f, 0.01f, 1000f), ray.transform.localScale);
        }

        /// <summary>A light source (_FGuangYuan_S) keeps the shape it was placed with once Start resets it.</summary>
        [Fact]
        public void ALightSourceKeepsItsYAndZScaleWhenStartResetsIt()
        {
            bench.gameObject.SetActive(false);                      // the rig has no lamp for its LateUpdate
            GameObject go = new GameObject("FGuangYuan");
            go.transform.localScale = new Vector3(0.1f, 0.2f, 0.3f);
            go.AddComponent<_FGuangYuan_S>();
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(new Vector3(0.1f, 0.2f, 0.3f), go.transform.localScale);
        }

        [Fact]
        public void NoImageWithTheCandleInsideTheFocalLength()
        {
            Place(8f, 20f);
            Assert.False(ImageShown);
        }

        [Fact]
        public void AProtractorKeepsItsWidthAndHeightWhenItsDataIsPrepared()
        {
            GameObject go = new GameObject("LiangJiaoQi");
            go.transform.localScale = new Vector3(1f, 2f, 3f);
            go.AddComponent<_LiangJiaoQi_S>();
            string rule = Lab3D.strNumberRule;
            Lab3D.strNumberRule = "#0.000";                         // the lab's number format, as a saved lab sets it
            go.SendMessage("SetPropertyPanel");
            Lab3D.strNumberRule = rule;
            go.SendMessage("ApplyPropertyPanel");                   // the property form's OK prepares the data again
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(new Vector3(1f, 2f, 3f), go.transform.localScale);
        }
    }

    /// <summary>
    /// The convex-lens bench (_TuTouJing_Guangjuzuo_S) sorts the candle's distance from the lens
    /// into bands of the focal length: inside it the real flame goes and the virtual one shows.
    /// </summary>
    [Collection("Unity")]
    public class ConvexLensBenchTests
    {
        static string Key(int n) => JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(n);

        [Fact]
        public void ACandleInsideTheFocalLengthShowsTheVirtualFlame()
        {
            Engine.Reset();
            Lab3D.tranCtrls.Clear();
            new GameObject(Key(31870));                                  // the bench's panel and ruler
            new GameObject(Key(31898));
            foreach (int text in new[] { 31930, 31950, 31976, 31998 })
            {
                new GameObject(Key(text)).AddComponent<UnityEngine.UI.Text>();
            }
            GameObject go = new GameObject("TuTouJingGuangJuZuo");
            go.SetActive(false);
            var bench = go.AddComponent<_TuTouJing_Guangjuzuo_S>();
            foreach (FieldInfo f in typeof(_TuTouJing_Guangjuzuo_S).GetFields())
            {
                if (f.FieldType == typeof(GameObject)) f.SetValue(bench, ElectricsRig.Child(go, f.Name));
            }
            bench.HuoMiaoMat = new Material(Shader.Find("Standard"));
            bench.HuoMiaoShade = new Material(Shader.Find("Standard"));
            bench.TextureCam = ElectricsRig.Child(go, "TextureCam").AddComponent<Camera>();
            go.SetActive(true);
            bench.TuTouJin.transform.localPosition = new Vector3(0.08f, 0f, 0f);   // 8 cm from the candle
            bench.GuangPing.transform.localPosition = new Vector3(0.3f, 0f, 0f);

            Engine.Run(1);

            ElectricsRig.ThrowScriptErrors();
            Assert.False(bench.HuoMiao.activeSelf);
            Assert.True(bench.XuHuoMiao.activeSelf);
        }
    }

    /// <summary>
    /// The ideal lenses (convex _TuTouJing_LX_S, concave _AoTouJing_LX_S) let their four focal
    /// spheres be dragged; letting go of the controller's trigger or the mouse stops the drag of the
    /// sphere that was held and keeps the focal length it was dragged to.
    /// </summary>
    [Collection("Unity")]
    public class IdealLensTests
    {
        [Theory]
        [InlineData("JiaoDianSphere_2_0", 0.3f)]   // at twice the focal length
        [InlineData("JiaoDianSphere_1", -0.15f)]   // the focal point on the other side
        public void ReleasingTheTriggerStopsTheDragOfTheHeldSphere(string name, float x)
        {
            GameObject held = HoldAndRelease<_TuTouJing_LX_S>(name, x, false, "ZhuZhou", "TuTouJing/GuangXin", "LiXiangTuTouJing");
            Assert.False(held.GetComponent<TCControler>().enabled);
            Assert.Equal(0.15f, Lab3D.labObjs[0].floatDates[0], 5);
        }

        [Theory]
        [InlineData("JiaoDianSphere_0", 0.15f, false)]
        [InlineData("JiaoDianSphere_2_0", 0.3f, false)]
        [InlineData("JiaoDianSphere_1", -0.15f, false)]
        [InlineData("JiaoDianSphere_2_0", 0.3f, true)]
        [InlineData("JiaoDianSphere_1", -0.15f, true)]
        [InlineData("JiaoDianSphere_2_1", -0.3f, true)]
        public void ReleasingTheConcaveLensHeldSphereStopsItsDragAndKeepsItsFocalLength(string name, float x, bool mouse)
        {
            GameObject held = HoldAndRelease<_AoTouJing_LX_S>(name, x, mouse, "LX_WB_DianBlock_JiaoZhou", "LX_TG_GuangXin", "LX_ST_DieRBlock_AoTouJing");
            Assert.False(held.GetComponent<TCControler>().enabled);
            Assert.Equal(0.15f, Lab3D.labObjs[0].floatDates[0], 5);
        }

        // Builds the lens with its parts and four spheres, then presses the trigger (or the mouse)
        // on the named sphere, drags it to x and lets go; gives back that sphere.
        static GameObject HoldAndRelease<T>(string name, float x, bool mouse, params string[] parts) where T : MonoBehaviour
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            new GameObject("TestCamera").AddComponent<Camera>().tag = "MainCamera";
            GameObject go = new GameObject("IdealLens");
            go.SetActive(false);
            foreach (string part in parts)
            {
                ElectricsRig.Child(go, part);
            }
            foreach (string sphere in new[] { "JiaoDianSphere_0", "JiaoDianSphere_1", "JiaoDianSphere_2_0", "JiaoDianSphere_2_1" })
            {
                ElectricsRig.Child(go, sphere).AddComponent<TCControler>();
            }
            go.AddComponent<T>();
            go.SetActive(true);
            GameObject held = go.transform.Find(name).gameObject;

            if (mouse)
            {
                Engine.Run(1);                                      // Start
                held.tag = "Player";                                // a marker its TCControler lets move
                ForRay.Obj_ForPlayercontroller = held;
                InputDevice.Press(KeyCode.Mouse0);
                Engine.Run(1);
                held.transform.localPosition = new Vector3(x, 0f, 0f);
                InputDevice.Release(KeyCode.Mouse0);
                Engine.Run(1);
                ForRay.Obj_ForPlayercontroller = null;
            }
            else
            {
                ShowLine.UseObj = held;
                ShowLine.TriggerPressedThisFrame = true;
                go.SendMessage("LateUpdate");
                ShowLine.TriggerPressedThisFrame = false;
                held.transform.localPosition = new Vector3(x, 0f, 0f);
                ShowLine.TriggerReleasedThisFrame = true;
                go.SendMessage("LateUpdate");
                ShowLine.TriggerReleasedThisFrame = false;
                ShowLine.UseObj = null;
            }

            ElectricsRig.ThrowScriptErrors();
            return held;
        }
    }

    /// <summary>
    /// The prism of the optical bench (_GuangJuZuo_S.CountZheSheLv) refracts the lamp's ray into the
    /// glass by Snell's law, each colour by its own index, which spreads the spectrum. The stand-in's
    /// Physics finds no second face, so the trace ends there and reports no screen point.
    /// </summary>
    [Collection("Unity")]
    public class DispersionTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void RayEntersThePrismBentTowardTheNormalByEachColoursIndex()
        {
            GameObject go = new GameObject("GuangJuZuo");
            go.SetActive(false);                                   // the part set up here only
            var bench = go.AddComponent<_GuangJuZuo_S>();
            GameObject slit = new GameObject("ZhaiFenTou");         // the lamp's slit, 30 degrees off the face's normal
            slit.transform.position = new Vector3(-Mathf.Cos(30 * Mathf.Deg2Rad), 0f, Mathf.Sin(30 * Mathf.Deg2Rad));
            Vector3 normal = new Vector3(-1f, 0f, 0f);             // the prism face at the origin, facing the lamp
            typeof(_GuangJuZuo_S).GetField("ZhaiFenTou", Any).SetValue(bench, slit);
            typeof(_GuangJuZuo_S).GetField("Deng_ray", Any).SetValue(bench, new Ray(slit.transform.position, -slit.transform.position));
            typeof(_GuangJuZuo_S).GetField("Deng_hit", Any).SetValue(bench, new RaycastHit { point = Vector3.zero, normal = normal });

            foreach (float n in new[] { 1.28f, 1.34f })            // red, purple
            {
                Assert.Equal(new Vector3(1000, 1000, 1000), bench.CountZheSheLv(Vector3.zero, n));
                Ray inGlass = (Ray)typeof(_GuangJuZuo_S).GetField("ray", Any).GetValue(bench);
                Assert.Equal(Mathf.Asin(0.5f / n) * Mathf.Rad2Deg, Vector3.Angle(inGlass.direction, -normal), 2);
                Assert.True(inGlass.direction.z < 0f);              // on across the normal, away from the lamp's side
                Assert.True(Vector3.Distance(Vector3.zero, inGlass.origin) < 0.001f);
            }
        }
    }
}
