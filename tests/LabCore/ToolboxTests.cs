using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>
    /// The labs' toolboxes (LoadOpticsQJX, LoadElectricsQJX, LoadNewtonQJX into Lab3D.labQJX) as the labs load them,
    /// and an item taken out of the toolbox with the mouse (CameraMain_S).
    /// </summary>
    [Collection("Unity")]
    public class ToolboxTests
    {
        [Fact]
        public void OpticsLabFillsItsToolboxOnWaking()
        {
            Engine.Reset();
            Lab3D.labQJX.buttons.Clear();
            new GameObject("RunOptics").AddComponent<RunOptics_S>();

            Assert.Equal(43, Lab3D.labQJX.buttons.Count);
            LabQJX.QJXButton lens = Lab3D.labQJX.buttons[0];
            Assert.Equal("btnLens_1", lens.gmeObjBtnName);
            Assert.Equal(Lab3D.ResPath_OpticsButtons + "btnLen_1", lens.prefabBtnName);
            Assert.Equal(Lab3D.ResPath_Objects + "Lens_1", lens.gmeObjPrefabName);
            Assert.Equal(100, lens.Count);
            Assert.Equal(43, Lab3D.labQJX.buttons.Select(b => b.translateControl).Distinct().Count());
        }

        [Fact]
        public void ElectricsLabRebuildsItsToolboxAndKeepsItWhenCreationIsOff()
        {
            Engine.Reset();
            Lab3D.labQJX.buttons.Clear();
            Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton());
            new GameObject("GmeObjLayerForCreateElecWire");
            GameObject scene = new GameObject("Electrics");
            scene.AddComponent<RunElectrics_S>();

            Assert.Equal(67, Lab3D.labQJX.buttons.Count);                    // rebuilt, not appended
            LabQJX.QJXButton first = Lab3D.labQJX.buttons[0];
            Assert.StartsWith(Lab3D.ResPath_ElectricsButtons + "\\", first.prefabBtnName);
            Assert.StartsWith(Lab3D.ResPath_ElectricsObjects + "\\", first.gmeObjPrefabName);
            Assert.Equal(1, first.type);
            Assert.Equal(-1, Lab3D.labQJX.buttons[5].type);

            GameObject off = new GameObject("Electrics2");
            off.SetActive(false);
            RunElectrics_S run = off.AddComponent<RunElectrics_S>();
            run.CanCreateDevice = false;
            Lab3D.labQJX.buttons.RemoveAt(0);
            off.SetActive(true);
            Assert.Equal(66, Lab3D.labQJX.buttons.Count);
        }

        [Fact]
        public void NewtonLabRebuildsItsToolboxOfTwoPanels()
        {
            Engine.Reset();
            Lab3D.labQJX.buttons.Clear();
            Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton());
            GameObject scene = new GameObject("Newton");
            scene.SetActive(false);
            RunNewton_S run = scene.AddComponent<RunNewton_S>();
            // Its first Update loads the toolbox behind the trial date check: the load itself is called here.
            typeof(RunNewton_S).GetMethod("LoadNewtonQJX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(run, null);

            Assert.Equal(38, Lab3D.labQJX.buttons.Count);                    // rebuilt, not appended
            LabQJX.QJXButton first = Lab3D.labQJX.buttons[0];
            Assert.Equal(Lab3D.ResPath_NewtonButtons + "/GenericMotor_HandleIsStraight_C145_P6_2BD1AAB9_QJX_Spec", first.prefabBtnName);
            Assert.Equal(Lab3D.ResPath_NewtonObjects + "/Genetic Motor soldier_QJX", first.gmeObjPrefabName);
            Assert.Equal("Torque_QJX", first.subPanelQJX);
            Assert.Equal(1, first.type);
            Assert.Equal(-1, Lab3D.labQJX.buttons[3].type);
            LabQJX.QJXButton bench = Lab3D.labQJX.buttons.Single(b => b.gmeObjBtnName == "Bench_QJX");
            Assert.Equal("Bench_QJX_Default", bench.gmeObjPrefabName);        // the second panel's objects keep their bare names
            Assert.Equal("Key_QJX", bench.subPanelQJX);
            Assert.Equal(10, Lab3D.labQJX.buttons.Count(b => b.subPanelQJX == "Key_QJX"));
        }

        [Fact]
        public void AnItemDraggedOutOfTheToolboxMakesItsObjectWhereItIsDroppedOnTheDesk()
        {
            CameraMain_S camera = CameraControlTests.MainCamera();     // at (0, 1, -2), level; the desk at y = 0
            Camera cam = camera.GetComponent<Camera>();
            UnityEngine.StandIn.Assets.Add("Objects/Ball", new GameObject("Ball"));
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
            GameObject row = new GameObject("PanelQJX", typeof(RectTransform));
            row.transform.SetParent(canvas.transform);
            GameObject btn = new GameObject("btnBall0", typeof(RectTransform));
            btn.transform.SetParent(row.transform);
            btn.GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 80f);
            btn.transform.position = new Vector3(100f, 60f, 0f);       // a screen-space canvas: world units are pixels
            Lab3D.labQJX.buttons.Clear();
            Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton { gmeObjBtnName = "btnBall0", gmeObjPrefabName = "Objects/Ball", Count = 3,
                anchoredPosition = btn.GetComponent<RectTransform>().anchoredPosition });
            camera.gmePanelQJXButtons = row;
            // The canvas the lifted button moves on: no file of the sources sets it.
            typeof(CameraMain_S).GetField("gmeCanvas", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, canvas);

            InputDevice.MousePosition = new Vector3(110f, 70f, 0f);    // on the button
            Engine.Run(1);
            InputDevice.Press(KeyCode.Mouse0);
            camera.OnPanelQJXButtonsMouseDown();                       // as the toolbox hands its press on
            Engine.Run(1);
            InputDevice.MousePosition = new Vector3(960f, 300f, 0f);   // out over the desk
            Engine.Run(1);
            Assert.Equal(new Vector3(950f, 290f, 0f), btn.transform.position);

            InputDevice.Release(KeyCode.Mouse0);
            Engine.Run(1);
            Transform ball = GameObject.Find("Ball(Clone)").transform;
            Vector3 seen = cam.WorldToScreenPoint(ball.position);
            Assert.Equal(0f, ball.position.y, 4);                      // on the desk, under the mouse
            Assert.Equal(960f, seen.x, 2);
            Assert.Equal(300f, seen.y, 2);
            Assert.Equal(2, Lab3D.labQJX.buttons[0].Count);
            Assert.Same(row.transform, btn.transform.parent);          // the button back in its row
            Assert.Equal(new Vector2(100f, 60f), (Vector2)btn.transform.position);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
