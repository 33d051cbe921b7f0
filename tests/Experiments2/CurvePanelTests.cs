using Tests.Experiments;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments2
{
    [Collection("Unity")]
    public class CurvePanelTests
    {
        static GameObject ButtonObject(string name)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<Button>();
            return go;
        }

        // phy_zenvano_075's curve panel: one button toggles pause and resume (its label names the
        // next action), stop ends a recording or a pause and hands the record button back.
        [Fact]
        public void PauseTogglesTheRecordingAndStopEndsIt()
        {
            var panel = Rig.Controller<phy_zenvano_075_PanelCurveObject_S>();
            panel.labObjCurve = new LabObjectCurve();
            panel.gmeButtonRecord = ButtonObject("record");
            panel.gmeButtonPause = ButtonObject("pause");
            panel.gmeButtonStop = ButtonObject("stop");
            panel.gmeButtonSetting = ButtonObject("setting");
            panel.textButtonPause = Rig.Text();
            panel.labObjCurve.iRecordState = LabProgram._RECORD_STATE.RECODING;

            panel.OnButtonPauseClick();
            Assert.Equal(LabProgram._RECORD_STATE.PAUSED, panel.labObjCurve.iRecordState);
            Assert.Equal("继续按钮", panel.textButtonPause.text);

            panel.OnButtonPauseClick();
            Assert.Equal(LabProgram._RECORD_STATE.RECODING, panel.labObjCurve.iRecordState);
            Assert.Equal("暂停按钮", panel.textButtonPause.text);

            panel.OnButtonStopClick();
            Assert.Equal(LabProgram._RECORD_STATE.STOPED, panel.labObjCurve.iRecordState);
            Assert.True(panel.gmeButtonRecord.GetComponent<Button>().interactable);
            Assert.False(panel.gmeButtonPause.GetComponent<Button>().interactable);

            panel.OnButtonPauseClick();
            Assert.Equal(LabProgram._RECORD_STATE.STOPED, panel.labObjCurve.iRecordState);
        }
            // phy_zenvano_065, Boyle's law: of the table's six rows, every filled one (x above 0)
        // counts as good data, while the next row to measure is the first empty one.
        [Fact]
        public void GoodRowsAreCountedAndTheNextRowIsTheFirstGap()
        {
            phy_zenvano_065 lab = Rig.Controller<phy_zenvano_065>();
            GameObject chart = new GameObject("chart");
            chart.SetActive(false);
            phy_zenvano_065_DataSetting.instance = chart.AddComponent<phy_zenvano_065_DataSetting>();
            phy_zenvano_065_DataSetting.instance.panelSetting = chart.AddComponent<_PanelCurveObject_S>();
            LabObjectCurve table = phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve = new LabObjectCurve();
            table.curves = new System.Collections.Generic.List<LabObjectCurve.Curve> { new LabObjectCurve.Curve() };
            table.curves[0].curveDatas = new System.Collections.Generic.List<LabObjectCurve.Curve.CurveData>();
            foreach (float x in new[] { 1.2f, 1.5f, -10000f, 2.0f, -10000f, -10000f })
                table.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData { fDataX = x });

            lab.UpdateGoodData();
            lab.UpdateCeLiangNum();

            Assert.Equal(3, lab.goodData);
            Assert.Equal(2, lab.ceLiangNum);
        }
    }
}
