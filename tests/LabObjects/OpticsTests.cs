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
        public void NoImageWithTheCandleInsideTheFocalLength()
        {
            Place(8f, 20f);
            Assert.False(ImageShown);
        }
    }
}
