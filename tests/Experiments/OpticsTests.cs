using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class OpticsTests
    {
        // phy_zenvano_092, double-slit interference: the fringe spacing is the colour's wavelength
        // times a constant of the slit in place (the first slit and filter found), 0 without one;
        // the rail's scale is the wavelength over the slit distance.
        [Fact]
        public void FringeSpacingAndScaleFollowTheSlitAndTheFilter()
        {
            phy_zenvano_092 lab = Rig.Controller<phy_zenvano_092>();
            GameObject Off(string name) { GameObject g = new GameObject(name); g.SetActive(false); return g; }
            lab.Obj_ShuangFeng20mm = Off("s20"); lab.Obj_ShuangFeng25mm = Off("s25"); lab.Obj_ShuangFeng30mm = Off("s30");
            lab.Obj_LvSePianHong = Off("red"); lab.Obj_LvSePianLv = Off("green"); lab.Obj_LvSePianLan = Off("blue");
            Rig.Set(lab, "BoChangRed", 0.7f);
            Rig.Set(lab, "BoChangGreen", 0.55f);

            Assert.Equal(0f, (float)Rig.Call(lab, "ReturnJianJu"));

            lab.Obj_ShuangFeng25mm.SetActive(true);
            lab.Obj_LvSePianLv.SetActive(true);
            Assert.Equal(2828f * 0.55f, (float)Rig.Call(lab, "ReturnJianJu"), 3);
            Assert.Equal(0.55f / 0.25f, (float)Rig.Call(lab, "ReturnScaleX"), 5);

            lab.Obj_LvSePianHong.SetActive(true);
            Assert.Equal(2828f * 0.7f, (float)Rig.Call(lab, "ReturnJianJu"), 3);
        }

        // phy_zenvano_092's table: after the slit is changed with the table shown, a completed
        // pair of red readings gives the wavelength from the slit's D, L and the fringe spacing.
        [Fact]
        public void ChangedSlitStillGivesTheWavelength()
        {
            Engine.Reset();
            GameObject obj = new GameObject("Object");
            phy_zenvano_092 lab = obj.AddComponent<phy_zenvano_092>();
            DataCtrl092 data = obj.AddComponent<DataCtrl092>();
            new GameObject("Instance").AddComponent<Instance092>();
            GameObject Off(string name) { GameObject g = new GameObject(name); g.SetActive(false); return g; }
            lab.Obj_ShuangFeng20mm = new GameObject("s20"); lab.Obj_ShuangFeng25mm = Off("s25"); lab.Obj_ShuangFeng30mm = Off("s30");
            lab.Obj_LvSePianHong = new GameObject("red"); lab.Obj_LvSePianLv = Off("green"); lab.Obj_LvSePianLan = Off("blue");
            foreach (System.Reflection.FieldInfo f in typeof(DataCtrl092).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                if (f.FieldType == typeof(InputField)) f.SetValue(data, new GameObject(f.Name).AddComponent<InputField>());

            data.ChangeSizeAndClearTable(true);
            data.IF_JuLiL.text = "700";
            Rig.Get<InputField>(data, "IF_RedOne").text = "1.200";
            Rig.Get<InputField>(data, "IF_RedTwo").text = "4.800";
            data.RecordIndexOne = 2;
            data.RecordIndexTwo = 6;
            data.OnEndExitX();

            Assert.Equal("0.900", Rig.Get<InputField>(data, "IF_RedThree").text);
            Assert.Equal("257.143", Rig.Get<InputField>(data, "IF_RedFour").text);
        }

        // phy_zenvano_088, refraction in a half-round glass block: the slider moves the block's
        // refractive index by a hundredth of each change (the block and its inner part alike),
        // and the VR slider follows; each slider goes on from where the other left it.
        [Fact]
        public void RefractiveIndexMovesByAHundredthOfTheSliderChange()
        {
            phy_zenvano_088 lab = Rig.Controller<phy_zenvano_088>();
            lab.enabled = false;
            Lab3D.languagesDic["6"] = "n";
            Lab3D.languagesDic["7"] = "=";
            lab._BanYuanBoliZhuan = new GameObject("block");
            lab._BanYuanBoliZhuan.AddComponent<ZheSheLv_S>().N = 1.5f;
            Rig.Child(lab._BanYuanBoliZhuan.transform).gameObject.AddComponent<ZheSheLv_S>().N = 1.5f;
            Slider slider = Rig.Slider(0, 100), vr = Rig.Slider(0, 100);
            Rig.Set(lab, "ZSL_slider", slider);
            Rig.Set(lab, "ZSL_sliderVR", vr);
            Rig.Set(lab, "ZSL_text", Rig.Text());
            Rig.Set(lab, "ZSL_textVR", Rig.Text());
            Rig.Set(lab, "ZSL_Value", 20f);

            slider.value = 50f;
            lab.SliderValueChange();

            Assert.Equal(1.8f, lab._BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N, 4);
            Assert.Equal(1.8f, lab._BanYuanBoliZhuan.transform.GetChild(0).GetComponent<ZheSheLv_S>().N, 4);
            Assert.Equal(50f, vr.value);
            Assert.Equal("n=1.800", Rig.Get<Text>(lab, "ZSL_text").text);

            // Released, then the VR slider moves on from where the desktop one left it.
            Rig.Set(lab, "BooSliderValueChange", false);
            vr.value = 60f;
            lab.SliderValueChangeVR();
            Assert.Equal(1.9f, lab._BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N, 4);
        }
    }
}
