using System.Linq;
using Tests.Experiments;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    [Collection("Unity")]
    public class CurvePanelTests
    {
        // A curve panel as its prefab holds it: every object field a UI object (rect and image),
        // every text field a text, the dot and line prototypes inactive under the panel.
        internal static T Panel<T>(GameObject go) where T : MonoBehaviour
        {
            go.SetActive(false);
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
            T panel = go.AddComponent<T>();
            foreach (var f in typeof(T).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(Text)) continue;
                GameObject part = new GameObject(f.Name, typeof(RectTransform));
                part.transform.SetParent(go.transform);
                if (f.FieldType == typeof(Text)) { f.SetValue(panel, part.AddComponent<Text>()); continue; }
                part.AddComponent<Image>();
                f.SetValue(panel, part);
            }
            return panel;
        }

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
        // The Newton lab's curve panel (no electrics run loop in the scene): each sample taken
        // while the lab runs is stamped with the time since recording began, a frame apart.
        [Fact]
        public void ANewtonLabCurveStampsEachSampleWithItsTime()
        {
            RunNewton_S run = Tests.LabCore.NewtonRunTests.NewtonScene();
            var panel = Panel<_PanelCurveObject_S>(new GameObject("chart"));
            foreach (GameObject b in new[] { panel.gmeButtonRecord, panel.gmeButtonPause, panel.gmeButtonStop, panel.gmeButtonSetting }) b.AddComponent<Button>();
            panel.gameObject.SetActive(true);
            panel.labObjCurve.name = "LabObjectCurve1";                                       // the name and axes a lab gives it
            panel.labObjCurve.fScaleX = panel.labObjCurve.fScaleY = 1f;
            panel.labObjCurve.fScalePixelX = panel.labObjCurve.fScalePixelY = 20f;
            panel.labObjCurve.curves.Add(new LabObjectCurve.Curve { strDataSourceType = "时间", strNameX = "时间", strNameY = "时间", strDrawType = LabObjectCurve.Curve.DRAW_LINES, isShow = true });
            Engine.Run(2);

            run.RunNewton();
            panel.OnButtonRecordClick();
            Engine.Run(5);

            var points = panel.labObjCurve.curves[0].curveDatas;
            Assert.Equal(5, points.Count);
            for (int i = 0; i < 5; i++) Assert.Equal((i + 1) * Time.deltaTime, points[i].fTime, 4);
        }

        // phy_zenvano_013's curve panel: each sample of a recording is stamped with the time since
        // the recording began, a frame apart, and the clear button takes the drawn curve away
        // with its data.
        [Fact]
        public void Lab013CurveStampsSamplesWithTheirTimeAndClearTakesTheDrawingAway()
        {
            Engine.Reset();
            GameObject labObject = new GameObject("lab013");
            labObject.SetActive(false);
            phy_zenvano_013.instance = labObject.AddComponent<phy_zenvano_013>();
            var panel = Panel<phy_zenvano_013_PanelCurveObject_S>(new GameObject("chart"));
            foreach (GameObject b in new[] { panel.gmeButtonRecord, panel.gmeButtonPause, panel.gmeButtonStop, panel.gmeButtonSetting }) b.AddComponent<Button>();
            panel.gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
            panel.gameObject.SetActive(true);
            panel.labObjCurve.fScaleX = panel.labObjCurve.fScaleY = 1f;
            panel.labObjCurve.fScalePixelX = panel.labObjCurve.fScalePixelY = 20f;
            panel.labObjCurve.curves.Add(new LabObjectCurve.Curve { strDataSourceType = "理论曲线", strNameX = "时间", strNameY = "时间", strDrawType = "点线", strShowName = "t", isShow = true });
            Engine.Run(2);

            panel.OnButtonRecordClick();
            Engine.Run(5);

            var points = panel.labObjCurve.curves[0].curveDatas;
            Assert.Equal(5, points.Count);
            for (int i = 0; i < 5; i++) Assert.Equal((i + 1) * Time.deltaTime, points[i].fTime, 4);
            Transform body = panel.gmePanelBody.transform;
            Assert.Contains(body.Cast<Transform>(), c => c.name.StartsWith("BL"));

            panel.OnButtonStopClick();
            panel.OnButtonClearClick();
            Assert.Empty(points);
            Assert.DoesNotContain(body.Cast<Transform>(), c => c.name.StartsWith("BL"));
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

        // phy_zenvano_065's chart, set up by its data setting and started.
        static _PanelCurveObject_S BoyleChart()
        {
            Lab3D.languagesDic["密度符号"] = "ρ";
            GameObject chart = new GameObject("chart");
            var panel = Panel<_PanelCurveObject_S>(chart);
            panel.gmePanelBaseDot.SetActive(false);
            panel.gmePanelBaseLine.SetActive(false);
            var setting = chart.AddComponent<phy_zenvano_065_DataSetting>();
            setting.panelSetting = panel;
            chart.SetActive(true);

            Rig.Call(setting, "Start");
            panel.Start();
            return panel;
        }

        // phy_zenvano_065: a reading into the one gap left in a full table fills that row, and the
        // next row to measure stops at the table's end.
        [Fact]
        public void AReadingIntoTheLastGapStopsAtTheTableEnd()
        {
            phy_zenvano_065 lab = Rig.Controller<phy_zenvano_065>();
            var panel = BoyleChart();
            var rows = panel.labObjCurve.curves[0].curveDatas;
            rows.Clear();
            foreach (float x in new[] { 1.2f, 1.5f, -10000f, 2.0f, 2.5f, 3.0f })
                rows.Add(new LabObjectCurve.Curve.CurveData { fDataX = x, fDataY = 1f });
            lab.biaoPanelBody = new GameObject("table").transform;
            for (int c = 0; c < 7; c++)
            {
                Transform column = Rig.Child(lab.biaoPanelBody);
                for (int r = 0; r < 7; r++) Rig.Child(Rig.Child(column)).gameObject.AddComponent<InputField>();
            }
            lab.isPV = true;
            lab.v = 0.5f;
            lab.p = 2f;
            lab.UpdateCeLiangNum();

            lab.OnClickBiaoRecordButton();

            Assert.Equal(1f, rows[2].fDataX);
            Assert.Equal("1.00", lab.biaoPanelBody.GetChild(3).GetChild(3).GetChild(0).GetComponent<InputField>().text);
            Assert.Equal(6, lab.ceLiangNum);
        }
            // phy_zenvano_065's chart: 301 points of p = 2 / V from V = 1 to 4, drawn by its panel's
        // table pass at data * pixels-per-unit / units-per-tick from the origin, and joined by
        // lines from the second point on.
        [Fact]
        public void BoyleCurveIsDrawnAtItsScaledPoints()
        {
            var panel = BoyleChart();
            panel.ReFreshCurveTable();

            Transform body = panel.gmePanelBody.transform;
            Transform dot = body.Find("曲线_ρ-_100");
            Assert.NotNull(dot);
            Vector2 at = dot.GetComponent<RectTransform>().anchoredPosition;
            Assert.Equal(2 * 30f - 65f, at.x, 3);
            Assert.Equal(1 * 20f / 0.5f - 40f, at.y, 3);
            int dots = 0, lines = 0;
            for (int i = 0; i < body.childCount; i++)
            {
                if (body.GetChild(i).name.StartsWith("曲线_")) dots++;
                if (body.GetChild(i).name.StartsWith("节线_")) lines++;
            }
            Assert.Equal(301, dots);
            Assert.Equal(300, lines);

            // The refresh button redraws the table curve and then the recorded ones; the second
            // pass leaves the table curve's points drawn.
            panel.OnButtonRefreshClick();
            Assert.NotNull(body.Find("曲线_ρ-_100"));
            Assert.NotNull(body.Find("节线_ρ-_300"));
        }
            // phy_zenvano_066, the period against the hanging point: the y axis doubles its units a
        // tick while a count lies above three ticks and halves them (not below 5) while all five
        // lie below two (once an update); the five counts become the points, joined by its panel's lines.
        [Fact]
        public void CountsRescaleTheAxisAndBecomeThePoints()
        {
            Lab3D.languagesDic["挂点"] = "x";
            Lab3D.languagesDic["周期"] = "T";
            phy_zenvano_066 lab = Rig.Controller<phy_zenvano_066>();
            GameObject chart = new GameObject("chart");
            var panel = Panel<phy_zenvano_079_PanelCurveObject_S>(chart);
            panel.gmePanelBaseDot.SetActive(false);
            panel.gmePanelBaseLine.SetActive(false);
            panel.gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
            var setting = chart.AddComponent<phy_zenvano_066_DataSetting>();
            setting.panelSetting = panel;
            chart.SetActive(true);
            Rig.Call(setting, "Start");
            panel.Start();

            lab.data = new[] { 3, 10, 40, 7, 1 };
            lab.UpdateData();
            Assert.Equal(5, lab.goodData);
            Assert.Equal(20f, panel.labObjCurve.fScaleY);
            Assert.Equal(40f, panel.labObjCurve.curves[0].curveDatas[2].fDataY);
            Assert.Equal(4f, panel.labObjCurve.curves[0].curveDatas[4].fDataX);
            Assert.NotNull(panel.gmePanelBody.transform.Find("DataMarkLineBL_T:_4"));

            lab.data = new[] { 1, 2, 0, 3, 1 };
            lab.UpdateData();
            Assert.Equal(10f, panel.labObjCurve.fScaleY);
            lab.UpdateData();
            Assert.Equal(5f, panel.labObjCurve.fScaleY);
            lab.UpdateData();
            Assert.Equal(5f, panel.labObjCurve.fScaleY);
        }
            // phy_zenvano_079, the time down a slope against its length: each measured pair becomes a
        // point (L + 1, t), and its panel fits y = k·√x with k the mean of t / √(L + 1) over the
        // pairs, drawn as 1000 segments from the origin through the points.
        [Fact]
        public void SlopeTimesArePlottedAndFittedByTheSquareRootOfTheLength()
        {
            foreach (string key in new[] { "radicalidentifier", "time", "curvedevice" }) Lab3D.languagesDic[key] = key;
            phy_zenvano_079 lab = Rig.Controller<phy_zenvano_079>();
            phy_zenvano_079.instance = lab;
            lab.lengths = new System.Collections.Generic.List<float> { 3, 8 };
            lab.timeTs = new System.Collections.Generic.List<float> { 1, 1.5f };
            lab.choseLine = true;
            lab.isNihe = true;
            lab.isRefushLine = true;
            phy_zenvano_079_TableData.instance = new GameObject("table").AddComponent<phy_zenvano_079_TableData>();
            phy_zenvano_079_TableData.instance.num = 2;
            GameObject chart = new GameObject("chart");
            var panel = Panel<phy_zenvano_079_PanelCurveObject_S>(chart);
            panel.gmePanelBaseDot.SetActive(false);
            panel.gmePanelBaseLine.SetActive(false);
            var setting = chart.AddComponent<phy_zenvano_079_DataSetting>();
            setting.panelSetting = panel;
            chart.SetActive(true);
            Rig.Call(setting, "Start");
            panel.Start();

            Rig.Call(setting, "Update");

            Assert.False(lab.isRefushLine);
            Transform body = panel.gmePanelBody.transform;
            Vector2 Pixel(float x, float y) => new Vector2(x * 20 / 10f - 100, y * 20 / 0.5f - 60);
            Assert.Equal(Pixel(4, 1), body.Find("DataMarkDot_curvedevice_0").GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(Pixel(9, 1.5f), body.Find("DataMarkDot_curvedevice_1").GetComponent<RectTransform>().anchoredPosition);
            Vector2 from = Pixel(8, 0.5f * Mathf.Sqrt(8)), to = Pixel(9, 0.5f * 3);
            Vector2 mid = body.Find("DataMarkLine_curvedevice_8").GetComponent<RectTransform>().anchoredPosition;
            Assert.Equal((from.x + to.x) / 2, mid.x, 3);
            Assert.Equal((from.y + to.y) / 2, mid.y, 3);
            Assert.NotNull(body.Find("DataMarkLine_curvedevice_999"));
        }
    

        // The chart windows (the lab's own and 003, 009, 010, 025, 032, 033, 079, 097): a press on the window marks the mouse as
        // taken in the frame of the press, whether or not a physics step falls in that frame
        // (frames of 0.005 s against physics steps of 0.02 s).
        [Theory]
        [InlineData(typeof(_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_003_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_009_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_010_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_025_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_032_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_033_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_079_PanelShow_S))]
        [InlineData(typeof(phy_zenvano_097_PanelShow_S))]
        public void APressOnTheWindowIsTakenInItsOwnFrame(System.Type type)
        {
            Engine.Reset();
            float saved = Engine.DeltaTime;
            Engine.DeltaTime = 0.005f;
            try
            {
                GameObject window = new GameObject("window");
                window.AddComponent<RectTransform>().sizeDelta = new Vector2(400f, 300f);
                window.transform.position = new Vector3(600f, 400f, 0f);
                window.AddComponent(type);
                InputDevice.MousePosition = new Vector3(650f, 420f, 0f);
                Engine.Run(2);
                for (int press = 0; press < 4; press++)
                {
                    Lab3D.isMouseCtrlButton = false;
                    InputDevice.Press(KeyCode.Mouse0);
                    Engine.Run(1);
                    Assert.True(Lab3D.isMouseCtrlButton, "press " + press + " at frame " + Time.frameCount);
                    InputDevice.Release(KeyCode.Mouse0);
                    Engine.Run(2);
                }
            }
            finally
            {
                Engine.DeltaTime = saved;
                Lab3D.isMouseCtrlButton = false;
                InputDevice.Clear();
            }
        }

        // phy_zenvano_097's chart window: dragged past its maximum size, the window stops at it and
        // its far edges stay where they were (right edge for the left edge, bottom for the top).
        [Fact]
        public void AWindowDraggedPastItsMaximumKeepsItsFarEdges()
        {
            Engine.Reset();
            GameObject go = new GameObject("window");
            go.AddComponent<RectTransform>().sizeDelta = new Vector2(400f, 300f);
            go.transform.position = new Vector3(600f, 400f, 0f);
            var window = go.AddComponent<phy_zenvano_097_PanelShow_S>();
            window.fMinWidth = 200f; window.fMinHeight = 200f; window.fMaxWidth = 500f; window.fMaxHeight = 350f;
            try
            {
                InputDevice.MousePosition = new Vector3(400f, 550f, 0f);
                window.PanelSizeControlDown();
                InputDevice.MousePosition = new Vector3(200f, 750f, 0f);
                window.PanelSizeControlLeftDrag();
                Assert.Equal(500f, go.GetComponent<RectTransform>().rect.width);
                Assert.Equal(800f, go.transform.position.x + 250f, 3);
                window.PanelSizeControlTopDrag();
                Assert.Equal(350f, go.GetComponent<RectTransform>().rect.height);
                Assert.Equal(250f, go.transform.position.y - 175f, 3);
            }
            finally
            {
                InputDevice.Clear();
            }
        }
    }
}
