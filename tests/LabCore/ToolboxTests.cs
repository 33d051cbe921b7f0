using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Tests.LabObjects;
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
            // Its Update loads the toolbox once a project is chosen: the load itself is called here.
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
        public void ASpringTakenOutOfTheNewtonToolboxIsMadeOnTheDeskAndItsPropertyFormOpensOnIt()
        {
            // The lab's scene under its names: the main canvas (renamed "CanvasMain_S" as it starts), the camera
            // "CameraMain" (Camera.main, which the spring asks) and the UI canvas "Canvas" (screen space: world units
            // are pixels) holding the toolbox panel.
            _CanvasMain_S main = MainCanvasTests.StartedCanvas();
            main.gameObject.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
            main.gmePanelModuleButtons = new GameObject("PanelModuleButtons");
            GameObject cameraObject = GameObject.Find("CameraMain");
            cameraObject.tag = "MainCamera";
            cameraObject.transform.position = new Vector3(0f, 1f, -2f);                 // level; the desk at y = 0
            cameraObject.transform.LookAt(new Vector3(0f, 1f, 0f));
            GameObject canvas = GameObject.Find("Canvas");
            canvas.transform.position = new Vector3(960f, 540f, 0f);
            canvas.AddComponent<Canvas_S>().gmeButtonTime = new GameObject("ButtonTime");
            GameObject panel = new GameObject("PanelQJX", typeof(RectTransform));
            panel.SetActive(false);
            panel.transform.SetParent(canvas.transform, false);
            GameObject row = new GameObject("Viewport", typeof(RectTransform));
            row.transform.SetParent(panel.transform, false);
            row.GetComponent<RectTransform>().sizeDelta = new Vector2(1800f, 100f);
            ElectricsRig.Child(panel, "Scrollbar").AddComponent<Scrollbar>();
            foreach (string tab in new[] { "PanelQiJianXiang_Yuan", "PanelQiJianXiang_Zu", "PanelQiJianXiang_Jian" })
                ElectricsRig.Child(panel, tab).AddComponent<Button>();
            _PanelQiJianXiang_S toolbox = panel.AddComponent<_PanelQiJianXiang_S>();
            panel.SetActive(true);
            RunNewton_S run = new GameObject("Newton").AddComponent<RunNewton_S>();
            // The button and object prefabs, under the names the toolbox's load gives them.
            typeof(RunNewton_S).GetMethod("LoadNewtonQJX", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(run, null);
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            GameObject buttonPrefab = new GameObject("Button", typeof(RectTransform));
            buttonPrefab.transform.SetParent(prefabs.transform);
            buttonPrefab.GetComponent<RectTransform>().sizeDelta = new Vector2(40f, 40f);
            foreach (LabQJX.QJXButton b in Lab3D.labQJX.buttons)
                UnityEngine.StandIn.Assets.Add(b.prefabBtnName, buttonPrefab);
            // The toolbox's names do not tell: the first button makes the spring.
            UnityEngine.StandIn.Assets.Add(Lab3D.labQJX.buttons[0].gmeObjPrefabName, MotionTests.Spring(Vector3.zero, prefabs).gameObject);
            PropertyPanelTests.SpringForm(prefabs);

            Lab3D.isUnlocked = true;                                                    // behind the licence check
            Engine.Run(1);                                                              // the lab's first frame: the toolbox hidden
            Assert.False(panel.activeSelf);
            NewtonCommon.iNewState = 1;                                                 // a project chosen
            Engine.Run(1);
            Assert.Empty(Engine.Exceptions);
            Assert.Equal(2, NewtonCommon.iNewState);
            Assert.True(panel.activeSelf);
            Assert.Equal(10, Lab3D.labQJX.buttons.Count(b => b.subPanelQJX == "Key_QJX"));    // the tab not shown, never built
            LabQJX.QJXButton springButton = Lab3D.labQJX.buttons[0];
            GameObject button = GameObject.Find(springButton.gmeObjBtnName);

            InputDevice.MousePosition = button.transform.position;                     // on the button
            Engine.Run(1);
            InputDevice.Press(KeyCode.Mouse0);
            toolbox.OnPanelQJXButtonsMouseDown();
            Engine.Run(1);
            InputDevice.MousePosition = new Vector3(960f, 300f, 0f);                    // out over the desk
            Engine.Run(1);
            Assert.Equal(new Vector3(960f, 300f, 0f), button.transform.position);
            InputDevice.Release(KeyCode.Mouse0);
            Engine.Run(2);

            Assert.Empty(Engine.Exceptions);
            _TanHuang_S spring = Object.FindObjectOfType<_TanHuang_S>();
            Assert.Equal(0f, spring.transform.position.y, 4);                           // on the desk
            Assert.Equal(99, springButton.Count);
            Assert.Same(row.transform, button.transform.parent);                        // the button back in its row
            _CommonPropertySetting_S form = canvas.GetComponentInChildren<_CommonPropertySetting_S>();
            Assert.Same(spring.labObj, form.labObj);
            Assert.Equal(Lab3D.propertySets.Count, form.gmeContent.transform.childCount);
        }
    }
}
