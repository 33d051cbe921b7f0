using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Experiments
{
    // Experiments outside the twenty that BeforeStart opens: their tables and controls.
    [Collection("Unity")]
    public class TablesTests
    {
        // phy_zenvano_009, Hooke's law: recording n hung weights writes the force 0.5·n and the
        // stretch of the hung spring (1 per weight for the original, 1.6 for the clone); the
        // length cell (15 + n, or 10 + 1.6·n) is written only with the ruler at its exact height.
        [Fact]
        public void SpringTableRecordsForceAndStretchPerWeight()
        {
            phy_zenvano_009_BiaoGeData table = Rig.Controller<phy_zenvano_009_BiaoGeData>();
            table.enabled = false;
            table.panelBody = new GameObject("table").transform;
            for (int row = 0; row < 6; row++)
            {
                Transform r = Rig.Child(table.panelBody, "row" + row);
                for (int col = 0; col < 8; col++)
                    Rig.Child(Rig.Child(r, "C" + col), "field").gameObject.AddComponent<InputField>();
            }
            phy_zenvano_009_BiaoGeData.l0Text = new GameObject("l0").AddComponent<InputField>().transform;
            phy_zenvano_009_BiaoGeData.mydata = new phy_zenvano_009_BiaoGeData.myData[3][];
            for (int s = 0; s < 3; s++)
            {
                phy_zenvano_009_BiaoGeData.mydata[s] = new phy_zenvano_009_BiaoGeData.myData[7];
                for (int i = 0; i < 7; i++) phy_zenvano_009_BiaoGeData.mydata[s][i] = new phy_zenvano_009_BiaoGeData.myData();
            }
            phy_zenvano_009_BiaoGeData.dataNum = 2;   // the third series: no curve to redraw
            phy_zenvano_009 lab = new GameObject("lab").AddComponent<phy_zenvano_009>();
            lab.enabled = false;
            phy_zenvano_009.instance = lab;
            lab.gangchi = new GameObject("ruler").transform;
            lab.gangchi.position = new Vector3(0, 0.3984f, 0);
            phy_zenvano_009_HangUp hook = new GameObject("hook").AddComponent<phy_zenvano_009_HangUp>();
            hook.enabled = false;
            phy_zenvano_009_HangUp.instance = hook;
            hook.hangTra = new GameObject("GouMa(2002)").transform;
            string Cell(int row, int n) => table.panelBody.GetChild(row).GetChild(n + 1).GetChild(0).GetComponent<InputField>().text;

            phy_zenvano_009_GouMa.hangGouMaNum = 2;
            table.OnClickRecordButton();
            Assert.Equal("1", Cell(3, 2));
            Assert.Equal("17", Cell(4, 2));
            Assert.Equal("2", Cell(5, 2));
            Assert.Equal(1f, phy_zenvano_009_BiaoGeData.mydata[2][2].F);
            Assert.Equal(2f, phy_zenvano_009_BiaoGeData.mydata[2][2].x);

            hook.hangTra.name = "GouMa(2002)(Clone)";      // the clone's ruler height is not met
            phy_zenvano_009_GouMa.hangGouMaNum = 3;
            table.OnClickRecordButton();
            Assert.Equal("1.5", Cell(3, 3));
            Assert.Equal("", Cell(4, 3));
            Assert.Equal((1.6f * 3).ToString(), Cell(5, 3));
            Assert.Equal(1.6f * 3, phy_zenvano_009_BiaoGeData.mydata[2][3].x);
        }

        // phy_zenvano_022, the ticker tape: each dot can be hit within 0.004 either side, or half
        // the gap to its neighbour where the first ten dots crowd (closer than 0.008 behind);
        // past the tenth dot the width is fixed; the first dot reaches halfway to the second.
        [Fact]
        public void TapeDotsGetHitRangesThatDoNotOverlapWhereCrowded()
        {
            phy_zenvano_022 tape = Rig.Controller<phy_zenvano_022>();
            tape.enabled = false;
            float[] xs = { 0f, 0.01f, 0.016f, 0.03f, 0.04f, 0.05f, 0.06f, 0.07f, 0.08f, 0.09f, 0.10f, 0.11f };
            tape.PointList = new System.Collections.Generic.List<GameObject>();
            foreach (float x in xs)
            {
                GameObject dot = new GameObject("dot");
                dot.transform.position = new Vector3(x, 0, 0);
                dot.AddComponent<PointIndexCtrl>().enabled = false;
                tape.PointList.Add(dot);
            }
            PointIndexCtrl Dot(int i) => tape.PointList[i].GetComponent<PointIndexCtrl>();

            tape.RefreshPointMinAndMax(1f);

            Assert.Equal(-0.004f, Dot(0).Min, 5);
            Assert.Equal(0.005f, Dot(0).Max, 5);
            Assert.Equal(0.006f, Dot(1).Min, 5);
            Assert.Equal(0.014f, Dot(1).Max, 5);
            Assert.Equal(0.013f, Dot(2).Min, 5);      // 0.006 behind: half the gap
            Assert.Equal(0.020f, Dot(2).Max, 5);
            Assert.Equal(0.106f, Dot(11).Min, 5);
            Assert.Equal(0.114f, Dot(11).Max, 5);
        }

        // phy_zenvano_001, the ticker timer: its switch slider starts the timer (switch pushed to
        // -0.11, lamp lit red) once a tape with dots is mounted, and a second move stops it
        // (switch back to -0.084, lamp dark).
        [Fact]
        public void TimerSwitchStartsWithATapeAndStopsOnTheNextMove()
        {
            phy_zenvano_001 timer = Rig.Controller<phy_zenvano_001>();
            timer.enabled = false;
            timer.startSlider = Rig.Slider(); timer.vrstartSlider = Rig.Slider();
            GameObject button = new GameObject("switch");
            button.SetActive(false);                  // TCControler registers itself in Awake
            timer.startButtonTCControl = button.AddComponent<TCControler>();
            timer.startButton = button.transform;
            timer.startLight = new GameObject("lamp").AddComponent<Light>();
            timer.startLight.gameObject.SetActive(false);
            timer.lightMat = new Material(Shader.Find("Standard"));
            timer.dotTra = new GameObject("dots").transform;
            Rig.Child(timer.dotTra, "dot");

            timer.startSlider.value = 1f;
            timer.StartSliderValueChange(1f);
            Assert.True(timer.isStart);
            Assert.Equal(-0.11f, timer.startButtonTCControl.localPosition.x, 5);
            Assert.True(timer.startLight.gameObject.activeSelf);
            Assert.Equal(new Color(1f, 0f, 0f), timer.lightMat.GetColor("_EmissionColor"));

            timer.StartSliderValueChange(0f);
            Assert.False(timer.isStart);
            Assert.Equal(0f, timer.vrstartSlider.value);
            Assert.Equal(-0.084f, timer.startButtonTCControl.localPosition.x, 5);
            Assert.False(timer.startLight.gameObject.activeSelf);
        }

        // phy_zenvano_003, the ticker tape: with two dots picked (labelled 0 and 1, two dots
        // apart), the one-click pick goes on at that spacing until ten dots are chosen.
        [Fact]
        public void OneClickPickKeepsTheSpacingOfTheFirstTwoDots()
        {
            phy_zenvano_003 lab = Rig.Controller<phy_zenvano_003>();
            lab.red = new Material(Shader.Find("Standard"));
            lab.points = new System.Collections.Generic.List<GameObject>();
            for (int i = 0; i < 50; i++)
            {
                GameObject dot = new GameObject("dot" + i);
                dot.AddComponent<MeshRenderer>();
                dot.AddComponent<phy_zenvano_003_Point>().enabled = false;
                Rig.Child(dot.transform, "label").gameObject.AddComponent<TextMesh>().text = "";
                lab.points.Add(dot);
            }
            lab.points[3].transform.GetChild(0).GetComponent<TextMesh>().text = "0";
            lab.points[5].transform.GetChild(0).GetComponent<TextMesh>().text = "1";
            lab.chosePoints = new System.Collections.Generic.List<GameObject> { lab.points[3], lab.points[5] };
            lab.putNums = new System.Collections.Generic.List<int> { 3, 5 };
            lab.isNext = true;

            lab.OnQudianButtonClick();

            Assert.Equal(new[] { 3, 5, 7, 9, 11, 13, 15, 17, 19, 21 }, lab.putNums);
            Assert.Equal("9", lab.points[21].transform.GetChild(0).GetComponent<TextMesh>().text);
        }

        // phy_zenvano_003's table: a measured distance (cut to four decimals) is shown with its
        // four decimals, so the speed worked out again from the cells is the measured one.
        [Fact]
        public void MeasuredDistanceKeepsItsDecimalsAndTheSpeedFollowsIt()
        {
            phy_zenvano_003 lab = Rig.Controller<phy_zenvano_003>();
            phy_zenvano_003.instance = lab;
            lab.celiangDistances = new System.Collections.Generic.List<float> { 0.0246f };
            lab.celiangTimes = new System.Collections.Generic.List<float> { 0.08f };
            lab.celiangSpeed = new System.Collections.Generic.List<float> { 0.0246f / 0.08f };
            lab.timesTable = new System.Collections.Generic.List<float> { 0.08f };
            lab.isMakePoint = true;
            lab.isdepend = true;
            GameObject chart = new GameObject("chart");
            chart.SetActive(false);
            var curves = chart.AddComponent<phy_zenvano_003_QuxianSetting>();
            phy_zenvano_003_QuxianSetting.instance = curves;
            curves.panelSetting = chart.AddComponent<phy_zenvano_003_PanelCurveObject_S>();
            phy_zenvano_003_PanelCurveObject_S.instance = curves.panelSetting;
            curves.panelSetting.labObjCurve = new LabObjectCurve();
            curves.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
            curves.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            GameObject tableObject = new GameObject("table");
            tableObject.SetActive(false);
            var table = tableObject.AddComponent<phy_zenvano_003_BiaoGeData>();
            table.BiaoGeTra = Table003("实验表格上");
            table.BiaoGeTra1 = Table003("数据表格ShangCanKaoNum");

            Rig.Call(table, "Update");

            Transform rows = table.BiaoGeTra.GetChild(2).GetChild(0).GetChild(0);
            Assert.Equal("0.0246", rows.GetChild(1).GetChild(0).GetChild(0).GetComponent<InputField>().text);
            Assert.Equal("0.31", rows.GetChild(3).GetChild(0).GetChild(0).GetComponent<InputField>().text);
            Assert.Equal(0.0246f / 0.08f, curves.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataY, 4);
        }

        // 003's tables as its BiaoGeData reaches them: child 2/0/0 holds the columns, each with ten
        // rows of an input field.
        static Transform Table003(string name)
        {
            Transform table = new GameObject(name).transform;
            Rig.Child(table); Rig.Child(table);
            Transform columns = Rig.Child(Rig.Child(Rig.Child(table)));
            for (int c = 0; c < 4; c++)
            {
                Transform column = Rig.Child(columns);
                for (int r = 0; r < 10; r++) Rig.Child(Rig.Child(column)).gameObject.AddComponent<InputField>();
            }
            return table;
        }

        // phy_zenvano_003: the reset puts the 2 g weights back at their start, so the next run
        // is pulled by the hook weight alone.
        [Fact]
        public void ResetTakesTheWeightsOffTheHook()
        {
            phy_zenvano_003 lab = Rig.Controller<phy_zenvano_003>();
            lab.enabled = false;
            foreach (var f in typeof(phy_zenvano_003).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                if (f.FieldType == typeof(GameObject)) f.SetValue(lab, new GameObject(f.Name, typeof(BoxCollider)));
                else if (f.FieldType == typeof(Transform)) f.SetValue(lab, new GameObject(f.Name).transform);
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                    f.SetValue(lab, System.Activator.CreateInstance(f.FieldType));
            }
            lab.car.AddComponent<Rigidbody>();
            lab.car.AddComponent<phy_zenvano_003_SmallCar>().gunluan = new GameObject("gunluan");
            lab.qudian.AddComponent<SplinePathMeshBuilder>();
            for (int i = 0; i < 5; i++) lab.cishiCurrentPositions.Add(new GameObject("start" + i).transform);
            phy_zenvano_003_QuxianSetting.instance = new GameObject("curves").AddComponent<phy_zenvano_003_QuxianSetting>();
            GameObject chart = new GameObject("chart");
            var panel = CurvePanelTests.Panel<phy_zenvano_003_PanelCurveObject_S>(chart);
            chart.SetActive(true);
            panel.labObjCurve.fScaleX = panel.labObjCurve.fScaleY = 1f;
            panel.labObjCurve.fScalePixelX = panel.labObjCurve.fScalePixelY = 20f;
            panel.isNihes[0] = true;
            var weight = new GameObject("2g", typeof(BoxCollider)).AddComponent<phy_zenvano_003_GouMa2g>();
            Rig.Call(weight, "Start");
            phy_zenvano_003_GouMa2g.gouMaInTuoPan.Add(lab.cishi01.transform);
            phy_zenvano_003_GouMa2g.gouMaNum = 1;
            lab.cishiNums.Add(lab.cishi01);

            lab.OnBackButtonClick();

            Assert.Empty(lab.cishiNums);
            Assert.Equal(0, phy_zenvano_003_GouMa2g.gouMaNum);
        }

        // phy_zenvano_001's table: with the two green dots five intervals apart, the time typed as
        // it reads, 0.1, is taken for the row (no error prompt).
        [Fact]
        public void TimeOfFiveIntervalsTypedAsItReadsIsTaken()
        {
            phy_zenvano_001 timer = Rig.Controller<phy_zenvano_001>();
            timer.enabled = false;
            phy_zenvano_001.instance = timer;
            timer.isChooseCeLiangDian = true;
            timer.weiZhiDianNum = 3;
            timer.time = new float[6];
            timer.distance = new float[6];
            timer.dotTra = new GameObject("dots").transform;
            for (int i = 0; i < 8; i++)
            {
                phy_zenvano_001_Dot dot = Rig.Child(timer.dotTra, "dot").gameObject.AddComponent<phy_zenvano_001_Dot>();
                dot.enabled = false;
                dot.isGreen = i == 1 || i == 6;
            }
            phy_zenvano_001_Dot.greenDotNum = 2;
            Transform row = Rig.Child(Rig.Child(new GameObject("table").transform, "panelBody2"), "2");
            InputField field = Rig.Child(row, "time").gameObject.AddComponent<InputField>();
            phy_zenvano_001_InputField input = field.gameObject.AddComponent<phy_zenvano_001_InputField>();
            input.enabled = false;

            field.text = "0.1";
            input.OnEndEdit(field.text);

            Assert.Equal(0.1f, timer.time[2]);
            Assert.Equal("0.1", field.text);
        }

        // phy_zenvano_036: of the table's points, a deleted one (x below 0) is not counted, and
        // a point whose x repeats an earlier one is not good data; the next reading goes to the
        // first empty slot, not to the count of filled slots (a filled row).
        [Fact]
        public void GoodDataSkipsDeletedAndRepeatedPoints()
        {
            phy_zenvano_036 lab = Rig.Controller<phy_zenvano_036>();
            lab.enabled = false;
            GameObject chart = new GameObject("chart");
            chart.SetActive(false);
            phy_zenvano_036_DataSetting.instance = chart.AddComponent<phy_zenvano_036_DataSetting>();
            phy_zenvano_036_DataSetting.instance.panelSetting = chart.AddComponent<_PanelCurveObject_S>();
            LabObjectCurve curve = phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve = new LabObjectCurve();
            curve.curves.Add(new LabObjectCurve.Curve());
            foreach (float x in new[] { 0.1f, -10000f, 0.2f, 0.1f, 0f, -10000f })
                curve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData { fDataX = x });
            lab.maxData = 6;

            lab.UpdateGoodData();
            lab.UpdateCeLiangNum();

            Assert.Equal(3, lab.goodData);      // 0.1, 0.2 and 0
            Assert.Equal(1, lab.ceLiangNum);    // the first deleted slot
        }

        // phy_zenvano_033: adding a table row adds a chart point parked off the chart (-10000);
        // the points already plotted keep their readings.
        [Fact]
        public void AddedRowParksItsNewPointAndKeepsTheLastReading()
        {
            phy_zenvano_033_Button buttons = Rig.Controller<phy_zenvano_033_Button>();
            buttons.enabled = false;
            phy_zenvano_033 lab = new GameObject("lab").AddComponent<phy_zenvano_033>();
            lab.enabled = false;
            phy_zenvano_033.instance = lab;
            GameObject chart = new GameObject("chart");
            chart.SetActive(false);
            phy_zenvano_033_TableDate.instance = chart.AddComponent<phy_zenvano_033_TableDate>();
            phy_zenvano_033_TableDate.instance.panelSetting = chart.AddComponent<phy_zenvano_033_PanelCurveObject_S>();
            LabObjectCurve curve = phy_zenvano_033_TableDate.instance.panelSetting.labObjCurve = new LabObjectCurve();
            curve.curves.Add(new LabObjectCurve.Curve());
            for (int i = 0; i < 3; i++)
            {
                curve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData { fDataX = i + 1, fDataY = 2 * (i + 1) });
                lab.resistance.Add(2 * (i + 1)); lab.lengths.Add(1); lab.areas.Add(1); lab.impurity.Add(i + 1); lab.proportions.Add(1);
            }
            buttons.biaoge = new GameObject("table");
            Rig.Child(buttons.biaoge.transform); Rig.Child(buttons.biaoge.transform);
            new GameObject("rows", typeof(RectTransform)).transform.SetParent(Rig.Child(Rig.Child(buttons.biaoge.transform)));
            buttons.lines = new GameObject("row");
            Rig.Child(Rig.Child(buttons.lines.transform)).gameObject.AddComponent<InputField>();

            buttons.OnAddDataClick();

            Assert.Equal(4, curve.curves[0].curveDatas.Count);
            Assert.Equal(3f, curve.curves[0].curveDatas[2].fDataX);
            Assert.Equal(6f, curve.curves[0].curveDatas[2].fDataY);
            Assert.Equal(-10000f, curve.curves[0].curveDatas[3].fDataX);
            Assert.Equal(-10000f, curve.curves[0].curveDatas[3].fDataY);
            Assert.Equal(4, lab.impurity.Count);
        }

        // phy_zenvano_001's curve panel: a table curve's points are placed at
        // data·(pixels per unit)/scale + centre, a negative point is made but hidden, and a line
        // joins consecutive good points (as many as the experiment counts), as long as the gap.
        [Fact]
        public void TablePointsArePlacedByScaleAndJoinedWhileGood()
        {
            phy_zenvano_001 lab = Rig.Controller<phy_zenvano_001>();
            lab.enabled = false;
            phy_zenvano_001.instance = lab;
            lab.goodData = 2;
            CameraMain_S.IsChange = false;           // the desktop view: no rescale from the settings
            GameObject panelObject = new GameObject("panel");
            panelObject.SetActive(false);             // its Awake and Start build the scene's panel
            phy_zenvano_001_PanelCurveObject_S panel = panelObject.AddComponent<phy_zenvano_001_PanelCurveObject_S>();
            panel.labObjCurve = new LabObjectCurve { fScalePixelX = 20, fScaleX = 0.5f, fScalePixelY = 10, fScaleY = 2 };
            panel.centerX = -80; panel.centerY = -40;
            panel.gmePanelBody = new GameObject("body", typeof(RectTransform));
            GameObject Prefab(string name) { GameObject g = new GameObject(name, typeof(RectTransform)); g.AddComponent<Image>(); return g; }
            panel.gmePanelBaseDot = Prefab("dot");
            panel.gmePanelBaseLine = Prefab("line");
            LabObjectCurve.Curve curve = new LabObjectCurve.Curve { strDataSourceType = "表格", strShowName = "v", isShow = true };
            foreach (Vector2 p in new[] { new Vector2(1, 4), new Vector2(2, 10), new Vector2(-1, -1) })
                curve.curveDatas.Add(new LabObjectCurve.Curve.CurveData { fDataX = p.x, fDataY = p.y });
            panel.labObjCurve.curves.Add(curve);
            GameObject setting = new GameObject("setting");
            setting.SetActive(false);
            phy_zenvano_001_QuXianSetting.instance = setting.AddComponent<phy_zenvano_001_QuXianSetting>();
            phy_zenvano_001_QuXianSetting.instance.panelBody = new GameObject("table").transform;
            Rig.Child(Rig.Child(phy_zenvano_001_QuXianSetting.instance.panelBody)); Rig.Child(phy_zenvano_001_QuXianSetting.instance.panelBody);

            panel.ReFreshCurveTable();

            Transform body = panel.gmePanelBody.transform;
            RectTransform first = (RectTransform)body.GetChild(0);
            Assert.Equal("_Table_v_0", first.name);
            Assert.Equal(new Vector2(1 * 20 / 0.5f - 80, 4 * 10 / 2f - 40), first.anchoredPosition);
            Assert.True(first.gameObject.activeSelf);
            RectTransform line = (RectTransform)body.GetChild(2);
            Assert.Equal(new Vector2(Mathf.Sqrt(40 * 40 + 30 * 30), 1.3f), line.sizeDelta);
            Assert.False(body.GetChild(3).gameObject.activeSelf);   // the negative point
            Assert.Equal(4, body.childCount);                         // no line to it
        }
    }
}
