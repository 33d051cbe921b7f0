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
    }
}
