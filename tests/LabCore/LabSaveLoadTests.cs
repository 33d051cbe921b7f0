using System;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Tests.LabObjects;
using LabObject = Lab3D.LabObject;

namespace Tests.LabCore
{
    /// <summary>Saving a lab to its file and loading it back (RunOptics_S, RunElectrics_S; LabObject.Save/Load).</summary>
    [Collection("Unity")]
    public class LabSaveLoadTests
    {
        static string TempFile(string name) => Path.Combine(Path.GetTempPath(), "lab-" + Guid.NewGuid().ToString("N") + name);

        static void ResetLab()
        {
            Engine.Reset();
            Lab3D.Init();
            Lab3D.labQJX.buttons.Clear();
            Lab3D.isLoading = false;
            Lab3D.labScene = new LabScene();                       // a fresh lab's scene
            LabProgram.Init();
            MessageBox();
        }

        /// <summary>The message box the labs report to (Lab3D.ShowMessageBox reuses "_MessageBox").</summary>
        internal static _MessageBox_S MessageBox()
        {
            GameObject box = new GameObject("_MessageBox");
            _MessageBox_S script = box.AddComponent<_MessageBox_S>();
            script.gmeTitle = new GameObject("Title");
            script.gmeTitle.AddComponent<Text>();
            script.gmeMessage = new GameObject("Message");
            script.gmeMessage.AddComponent<Text>();
            return script;
        }

        internal static string Message() => GameObject.Find("_MessageBox").GetComponent<_MessageBox_S>().gmeMessage.GetComponent<Text>().text;

        /// <summary>The optics scene's objects that RunOptics_S finds by name.</summary>
        static RunOptics_S OpticsScene()
        {
            ResetLab();
            new GameObject("gmeQJX");
            GameObject canvas = new GameObject("_CanvasMain");
            canvas.AddComponent<RectTransform>();
            _CanvasMain_S main = canvas.AddComponent<_CanvasMain_S>();
            main.gmeButtonLight = new GameObject("ButtonLight");
            main.gmeButtonLight.AddComponent<Toggle>();
            new GameObject("CamMain");
            new GameObject("CAMERA_OBJECT_NAME").transform.position = new Vector3(4f, 1f, -2f);
            RunOptics_S run = new GameObject("RunOptics").AddComponent<RunOptics_S>();
            Engine.Run(1);
            return run;
        }

        static LabObjectOptics Lens(string name, Vector3 at, double focus)
        {
            var lens = new LabObjectOptics();
            lens.name = name;
            lens.parentName = string.Empty;
            lens.prefabName = string.Empty;
            lens.type = "Lens";
            lens.guid = Guid.NewGuid().ToString();
            lens.gmeObj = new GameObject(name);
            lens.gmeObj.transform.position = at;
            lens.dLength0 = focus;
            lens.optFloatDates.Add((float)focus * 2);
            return lens;
        }

        [Fact]
        public void OpticsLayoutSavedIsTheLayoutLoaded()
        {
            RunOptics_S run = OpticsScene();
            Lab3D.currentSceneName = "optics";
            Lab3D.currentSceneTitleName = "Two lenses";
            Lab3D.labObjs.Add(Lens("Lens_1", new Vector3(1f, 2f, 3f), 0.25));
            Lab3D.labObjs.Add(Lens("Lens_2", new Vector3(-1f, 0.5f, 0f), 0.1));
            Lab3D.ObjNameNO = 9;
            OpticCommon.ControlState = "Hand";
            string file = TempFile(".xml");

            Assert.True(run.SaveToFileKernel(file), Message());
            Lab3D.currentSceneTitleName = "changed";
            OpticCommon.CamMainPos_X = 0f;
            Assert.True(run.LoadFromFileKernel(file), Message());

            Assert.Equal("Two lenses", Lab3D.currentSceneTitleName);
            Assert.Equal(9, Lab3D.ObjNameNO);
            Assert.Equal(4f, OpticCommon.CamMainPos_X);          // the camera as saved
            Assert.Equal(new Vector3(4f, 1f, -2f), GameObject.Find("CamMain").transform.position);
            Assert.Equal("Hand", Lab3D.strTransFormControlType);  // the control mode as saved
            Assert.Equal(2, Lab3D.labObjs.Count);
            var first = Assert.IsType<LabObjectOptics>(Lab3D.labObjs[0]);
            var second = Assert.IsType<LabObjectOptics>(Lab3D.labObjs[1]);
            Assert.Equal("Lens_1", first.name);
            Assert.Equal(new Vector3(1f, 2f, 3f), first.position0);
            Assert.Equal(0.25, first.dLength0);
            Assert.Equal(new[] { 0.5f }, first.optFloatDates);
            Assert.Equal("Lens_2", second.name);
            Assert.Equal(0.1, second.dLength0);
            Assert.Equal(file, RunOptics_S.strCurrentFileName);
        }

        [Fact]
        public void OpticsFileOfAnotherKindIsRefusedAndTheLabKept()
        {
            RunOptics_S run = OpticsScene();
            Lab3D.labObjs.Add(Lens("Lens_1", Vector3.zero, 0.25));
            string file = TempFile(".lab");

            Assert.False(run.SaveToFileKernel(file));
            Assert.False(File.Exists(file));
            Assert.Equal("请指定文件名!", Message());
            File.WriteAllText(file, "x");
            Assert.False(run.LoadFromFileKernel(file));
            Assert.Single(Lab3D.labObjs);
            Assert.False(run.LoadFromFileKernel(TempFile(".xml")));   // no such file
            Assert.Single(Lab3D.labObjs);
        }

        /// <summary>The electrics scene's objects that RunElectrics_S saves from and loads into.</summary>
        static RunElectrics_S ElectricsScene()
        {
            ResetLab();
            ElectricsCommon.discoveryNotes.Init();                 // as a cleared lab has them
            new GameObject("GmeObjLayerForCreateElecWire");
            new GameObject("GmeCanvasMain").AddComponent<RectTransform>();
            new GameObject(GameDefine.gmeObjNameForAllObjs);
            new GameObject("#3804").AddComponent<RectTransform>();  // the canvas the loader looks up (hidden name)
            new GameObject("#32218").AddComponent<Canvas_S>();     // the time button's canvas (hidden name)
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            RunElectrics_S run = new GameObject(Lab3D.sceneInfoObjName).AddComponent<RunElectrics_S>();
            Engine.Run(1);
            return run;
        }

        static LabObject Record(string name, Vector3 at, float value)
        {
            var labObj = new LabObject();
            labObj.name = name;
            labObj.parentName = string.Empty;
            labObj.prefabName = string.Empty;
            labObj.type = "Resistor";
            labObj.guid = Guid.NewGuid().ToString();
            labObj.gmeObj = new GameObject(name);
            labObj.gmeObj.transform.position = at;
            labObj.floatDates.Add(value);
            labObj.strDates.Add("R" + name);
            return labObj;
        }

        [Fact]
        public void ElectricsLayoutSavedIsTheLayoutLoaded()
        {
            RunElectrics_S run = ElectricsScene();
            Lab3D.currentSceneTitleName = "Ohm's law";
            ElectricsCommon.fWidthWire = 4f;
            Lab3D.labObjs.Add(Record("R1", new Vector3(0.5f, 0f, 1f), 10f));
            Lab3D.labObjs.Add(Record("R2", new Vector3(-0.5f, 0f, 1f), 20f));
            Lab3D.ObjNameNO = 3;
            string file = TempFile(".tle");

            Assert.True(run.SaveToFileKernel(file), Message());
            // The loader takes files whose name ends with its (hidden) extension string.
            string loadable = file + "#10518";
            File.Copy(file, loadable);
            Lab3D.currentSceneTitleName = "changed";
            ElectricsCommon.fWidthWire = 1f;
            Assert.True(run.LoadFromFileKernel(loadable), Message());

            Assert.Equal("Ohm's law", Lab3D.currentSceneTitleName);
            Assert.Equal(4f, ElectricsCommon.fWidthWire);
            Assert.Equal(3, Lab3D.ObjNameNO);
            Assert.Equal(2, Lab3D.labObjs.Count);
            Assert.Equal("R1", Lab3D.labObjs[0].name);
            Assert.Equal(new Vector3(0.5f, 0f, 1f), Lab3D.labObjs[0].position0);
            Assert.Equal(new[] { 10f }, Lab3D.labObjs[0].floatDates);
            Assert.Equal(new[] { "RR2" }, Lab3D.labObjs[1].strDates);
            Assert.Equal(loadable, Lab3D.strCurrentFileName);
        }

        [Fact]
        public void CircuitSavedWithItsWiresCarriesItsCurrentAgainWhenLoaded()
        {
            RunElectrics_S run = ElectricsScene();
            Lab3D.ObjNameNO = 1;                                   // as a cleared electrics lab counts
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            string devices = Lab3D.ResPath_ElectricsObjects + Lab3D.sStr;
            CircuitDiagramTests.Prefab<_DianYuan_GanDianChi_1D5V_1_S>(prefabs, devices + "DianYuan_GanDianChi_1D5V_1_S", "DianYuan_GanDianChi_1D5V_1_S", 2);
            CircuitDiagramTests.Prefab<_DianZu_DingZhi_S>(prefabs, devices + "DianZu_DingZhi_S", "DianZu_DingZhi_S", 2);
            UnityEngine.StandIn.Assets.Add(Lab3D.ResPath_ElectricsObjects + "Electricswire/Prefabs/Wire", ElectricsRig.WireParts(ElectricsRig.Child(prefabs, "Wire")).gameObject);
            var cell = ElectricsRig.Cell(3f, 0f);
            var resistor = ElectricsRig.Resistor(6f);
            ElectricsRig.Wire(cell, 0, resistor, 0);
            ElectricsRig.Wire(resistor, 1, cell, 1).wireColor = Color.green;
            Engine.Run(5);
            Assert.Equal(0.5f, Math.Abs(resistor.cells[0].i), 3);
            string file = TempFile(".tle");

            Assert.True(run.SaveToFileKernel(file), Message());
            File.Copy(file, file + "#10518");                      // the loader's (hidden) extension
            Assert.True(run.LoadFromFileKernel(file + "#10518"), Message());
            Engine.Run(5);

            ElectricsRig.ThrowScriptErrors();
            var loaded = UnityEngine.Object.FindObjectOfType<_DianZu_DingZhi_S>();
            Assert.NotSame(resistor, loaded);
            Assert.Equal(0.5f, Math.Abs(loaded.cells[0].i), 3);   // 3 V / 6 ohm through both wires
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<_Wire_S>(), w => w.wireColor == Color.green);
            Assert.True(run.SaveToFileKernel(file), Message());     // the loaded lab saves again
        }

        [Fact]
        public void ElectricsFileNamedWronglyIsRefused()
        {
            RunElectrics_S run = ElectricsScene();
            string file = TempFile(".txt");
            Assert.False(run.SaveToFileKernel(file));
            Assert.False(File.Exists(file));
            File.WriteAllText(file, "x");
            Lab3D.labObjs.Add(Record("R1", Vector3.zero, 1f));
            Assert.False(run.LoadFromFileKernel(file));
            Assert.Single(Lab3D.labObjs);                           // the lab is kept
        }

        [Fact]
        public void ElectricsFileOfANewerFormatIsNotLoaded()
        {
            RunElectrics_S run = ElectricsScene();
            string file = TempFile(".tle#10518");                  // the loader's (hidden) extension
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write("header");
                writer.Write(4);                                    // format version 4
            }
            Assert.False(run.LoadFromFileKernel(file));
            Assert.False(Lab3D.isLoading);
        }

        /// <summary>The Newton scene's objects that RunNewton_S saves from and loads into; its canvas is
        /// the one its first (unlocked) Update would find, set here as the scene holds it.</summary>
        static RunNewton_S NewtonScene()
        {
            ResetLab();
            NewtonCommon.Init();
            NewtonCommon.discoveryNotes.Init();                    // as a cleared lab has them
            GameObject canvas = new GameObject("Canvas Main Version1");
            canvas.AddComponent<RectTransform>();
            canvas.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            new GameObject("Scietific Exps Canvas");
            new GameObject("Canvas");
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameObject coordinate = new GameObject("Coordinate");
            coordinate.SetActive(false);
            _Coordinate_S grid = coordinate.AddComponent<_Coordinate_S>();
            grid.gmeXZ = new GameObject("XZ");
            grid.gmeXLine = new GameObject("XLine");
            grid.gmeXLine.transform.SetParent(grid.gmeXZ.transform);
            grid.gmeZLine = new GameObject("ZLine");
            grid.gmeAxisX = new GameObject("AxisX");
            grid.gmeAxisY = new GameObject("AxisY");
            grid.gmeAxisZ = new GameObject("AxisZ");
            grid.gmeCube = new GameObject("Cube");
            coordinate.SetActive(true);
            NewtonCommon.gmeCoordinate = coordinate;
            RunNewton_S run = new GameObject("RunNewton").AddComponent<RunNewton_S>();
            typeof(RunNewton_S).GetField("gmeCanvasMain", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(run, canvas);
            return run;
        }

        static LabObjectNewton Ball(string name, double mass, double vx)
        {
            var ball = new LabObjectNewton();
            ball.name = name;
            ball.parentName = ball.prefabName = ball.type = string.Empty;
            ball.strSubType = ball.strWeiYiType = ball.strSuDuType = ball.strTrackType = "Ball";
            ball.strAlbedo = ball.strNormalMap = ball.strHeightMap = ball.strLink1 = ball.strLink2 = string.Empty;
            ball.gmeObj = new GameObject(name);
            ball.dMass0 = mass;
            ball.vx0 = vx;
            ball.isModifyCollision = true;
            ball.dNewtonDatas0.Add(mass * 2);
            return ball;
        }

        [Fact]
        public void NewtonLayoutSavedIsTheLayoutLoaded()
        {
            RunNewton_S run = NewtonScene();
            Lab3D.currentSceneTitleName = "Collision";
            NewtonCommon.vctG = new Vector3(0f, -9.8f, 0f);
            NewtonCommon.dVectorDataFMin = 0.5;
            Lab3D.labObjs.Add(Ball("Ball_1", 2.0, 3.0));
            Lab3D.labObjs.Add(Ball("Ball_2", 0.5, -1.0));
            Lab3D.labObjs[1].gmeObj.transform.position = new Vector3(1f, 0f, 2f);
            Lab3D.labObjs.Add(Record("Ruler", new Vector3(0f, 1f, 0f), 7f));
            Lab3D.ObjNameNO = 4;
            string file = TempFile(".lab");

            Assert.True(run.SaveToFileKernel(file), Message());
            Lab3D.currentSceneTitleName = "changed";
            NewtonCommon.Init();
            Assert.True(run.LoadFromFileKernel(file), Message());

            Assert.Equal("Collision", Lab3D.currentSceneTitleName);
            Assert.Equal(new Vector3(0f, -9.8f, 0f), NewtonCommon.vctG);
            Assert.Equal(0.5, NewtonCommon.dVectorDataFMin);
            Assert.Equal(4, Lab3D.ObjNameNO);
            Assert.Equal(3, Lab3D.labObjs.Count);
            var first = Assert.IsType<LabObjectNewton>(Lab3D.labObjs[0]);
            var second = Assert.IsType<LabObjectNewton>(Lab3D.labObjs[1]);
            Assert.Equal("Ball_1", first.name);
            Assert.Equal(2.0, first.dMass0);
            Assert.Equal(3.0, first.vx0);
            Assert.True(first.isModifyCollision);
            Assert.Equal(new[] { 4.0 }, first.dNewtonDatas0);
            Assert.Equal(-1.0, second.vx0);
            Assert.Equal(new Vector3(1f, 0f, 2f), second.position0);
            Assert.Equal("Ruler", Lab3D.labObjs[2].name);
            Assert.Equal(new[] { 7f }, Lab3D.labObjs[2].floatDates);
            Assert.Equal(file, Lab3D.strCurrentFileName);
        }

        [Fact]
        public void NewtonBallWithAForceArrowSavesAndLoadsWithIt()
        {
            RunNewton_S run = NewtonScene();
            LabObjectNewton ball = Ball("Ball_1", 1.0, 0.0);
            ball.vectorNewtons.Add(new LabObjectNewton.VectorNewton { strType = "G", isVector = true });   // as the settings panel adds it
            Lab3D.labObjs.Add(ball);
            string file = TempFile(".lab");

            Assert.True(run.SaveToFileKernel(file), Message());
            Assert.True(run.LoadFromFileKernel(file), Message());

            var loaded = Assert.IsType<LabObjectNewton>(Assert.Single(Lab3D.labObjs));
            Assert.Equal("G", Assert.Single(loaded.vectorNewtons).strType);
        }

        [Fact]
        public void NewtonFileMustBeALabFile()
        {
            ResetLab();
            RunNewton_S run = new GameObject("RunNewton").AddComponent<RunNewton_S>();
            string file = TempFile(".txt");

            Assert.False(run.SaveToFileKernel(file));
            Assert.False(File.Exists(file));
            Assert.Equal("保存失败![2833000] \n", Message());
            Assert.False(run.SaveToFileKernel(string.Empty));
        }
    }
}
