using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabObjects
{
    /// <summary>
    /// The motion a moving object computes: its engine (_MovingObject.EngineA) sums the forces on
    /// it and steps its position and velocity, one fixed step at a time as RunNewton_S drives it.
    /// </summary>
    [Collection("Unity")]
    public class MotionTests
    {
        internal static _MovingObject Ball(bool newScene = true)
        {
            if (newScene)
            {
                Engine.Reset();
                Lab3D.labObjs.Clear();
                NewtonCommon.labObjNewtons.Clear();
                Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
            }
            NewtonCommon.isG = true;
            NewtonCommon.vctG = new Vector3(0, -10, 0);
            NewtonCommon.dFixedDeltaTime = 0.001;
            NewtonCommon.dTimeScale = 1;
            NewtonCommon.dScale = 1;

            GameObject go = new GameObject("_MovingObject_Ball");
            go.SetActive(false);
            go.AddComponent<Rigidbody>();
            _MovingObject ball = go.AddComponent<_MovingObject>();
            ball.gmeBody = ElectricsRig.MeshChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26696));
            ElectricsRig.Child(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36106)).AddComponent<Light>();
            ball.gme3DText = ElectricsRig.Child(go, "Text");
            ball.gme3DText.AddComponent<TextMesh>();
            // The rope and rod forces' display slots, sized in the prefab.
            ball.vctF_SZGGL = new Vector3[10];
            ball.iType_F_SZGGL = new int[10];
            ball.strName_F_SZGGL = new string[10];
            go.SetActive(true);
            LabObjectNewton labObj = ball.labObj;
            labObj.name = go.name;
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();

            labObj.dMass = labObj.dMass0 = 1;                 // (the stopped lab copies the start values on each frame)
            labObj.isEnableTranslation_X = labObj.isEnableTranslation_Y = labObj.isEnableTranslation_Z = true;
            NewtonCommon.labObjNewtons.Add(labObj);
            return ball;
        }

        /// <summary>The lab's main camera (CameraMain_S), which the rope and spring objects look up.</summary>
        internal static void MainCamera()
        {
            GameObject camera = new GameObject("TestCamera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraMain_S>();
        }

        /// <summary>A spring object (_TanHuang_S) at the given place, as its prefab holds it; under an inactive holder, the prefab.</summary>
        internal static _TanHuang_S Spring(Vector3 at, GameObject holder = null)
        {
            GameObject go = new GameObject("TanHuang");
            go.SetActive(false);
            if (holder != null) go.transform.SetParent(holder.transform);
            go.transform.position = at;
            var spring = go.AddComponent<_TanHuang_S>();
            spring.gmeSpring = ElectricsRig.Child(go, "Spring");        // the coil, drawn as a line
            spring.gmeSpring.AddComponent<LineRenderer>();
            spring.gmeCube = ElectricsRig.MeshChild(go, "Cube");
            spring.gmeCollider = ElectricsRig.Child(go, "Collider");
            go.SetActive(true);
            return spring;
        }

        /// <summary>A field region (a box of 2 m) with the corner handles its prefab has.</summary>
        static T Region<T>() where T : _CubeArea_S
        {
            GameObject region = new GameObject("Region");
            region.SetActive(false);
            foreach (string corner in new[] { "CornerMid", "Corner_LBB_XY", "Corner_RTB_XY", "Corner_RBB_YZ", "Corner_RTF_YZ",
                "Corner_LTB_XZ", "Corner_RTF_XZ", "Corner_LBB_XY_OtherSide", "Corner_RTB_XY_OtherSide",
                "Corner_RBB_YZ_OtherSide", "Corner_RTF_YZ_OtherSide", "Corner_LTB_XZ_OtherSide", "Corner_RTF_XZ_OtherSide" })
            {
                ElectricsRig.MeshChild(region, corner);
            }
            region.transform.Find("CornerMid").localScale = new Vector3(2, 2, 2);
            T field = region.AddComponent<T>();
            region.SetActive(true);
            ElectricsRig.ThrowScriptErrors();
            return field;
        }

        /// <summary>
        /// A box region with its prefab's edges and panels (one child each, set in its inspector
        /// fields), before its Start, and the main camera its handles are sized by.
        /// </summary>
        static T DrawnRegion<T>() where T : _CubeArea_S
        {
            if (Camera.main == null)
            {
                GameObject camera = new GameObject("Camera");
                camera.tag = "MainCamera";
                camera.AddComponent<Camera>();
            }
            T field = Region<T>();
            foreach (var slot in typeof(T).GetFields())
            {
                if (slot.GetValue(field) != null) continue;
                if (slot.FieldType == typeof(GameObject))
                {
                    slot.SetValue(field, slot.Name.StartsWith("gmeEdge")                        // the edges are lines
                        ? ElectricsRig.Child(field.gameObject, slot.Name).AddComponent<LineRenderer>().gameObject
                        : ElectricsRig.MeshChild(field.gameObject, slot.Name));
                }
                else if (slot.FieldType == typeof(LineRenderer))
                {
                    slot.SetValue(field, ElectricsRig.Child(field.gameObject, slot.Name).AddComponent<LineRenderer>());
                }
            }
            return field;
        }

        /// <summary>
        /// A shaped field region (triangle, arc): its prefab's edges (lines), test faces (meshes of
        /// four-vertex panels) and other parts, one child each, set in its inspector fields.
        /// </summary>
        static T ShapedRegion<T>() where T : MonoBehaviour
        {
            GameObject region = new GameObject("Region");
            region.SetActive(false);
            T field = region.AddComponent<T>();
            foreach (var slot in typeof(T).GetFields())
            {
                if (slot.GetValue(field) != null) continue;
                if (slot.FieldType == typeof(GameObject))
                {
                    slot.SetValue(field, ElectricsRig.MeshChild(region, slot.Name));
                }
                else if (slot.FieldType == typeof(LineRenderer))
                {
                    slot.SetValue(field, ElectricsRig.Child(region, slot.Name).AddComponent<LineRenderer>());
                }
                else if (slot.FieldType == typeof(MeshFilter))
                {
                    var mesh = ElectricsRig.MeshChild(region, slot.Name).AddComponent<MeshFilter>();
                    mesh.mesh.vertices = new Vector3[24];
                    slot.SetValue(field, mesh);
                }
            }
            region.SetActive(true);
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();
            return field;
        }

        /// <summary>One fixed step: RunNewton_S keeps the last state, then the object's engine runs.</summary>
        static void Step(_MovingObject ball, int steps)
        {
            LabObjectNewton a = ball.labObj;
            for (int i = 0; i < steps; i++)
            {
                a.x_old = a.x; a.y_old = a.y; a.z_old = a.z;
                a.vx_old = a.vx; a.vy_old = a.vy; a.vz_old = a.vz;
                ball.EngineA(0);
            }
        }

        [Fact]
        public void TextNoteShowsAVariableThatIsNotANumberAsItIs()
        {
            _MovingObject ball = Ball();
            var note = new LabProgram.BL { name = "note", strValue = "abc" };
            var speed = new LabProgram.BL { name = "speed", strValue = "2" };
            LabProgram.BLs.Add(note);
            LabProgram.BLs.Add(speed);
            try
            {
                ball.labObj.textNoteShow.strText = "##note## ##speed##";
                ball.ShowTextNotes();
                Assert.Equal("abc " + 2f.ToString(Lab3D.strNumberRule), ball.textMesh.text);
            }
            finally
            {
                LabProgram.BLs.Remove(note);
                LabProgram.BLs.Remove(speed);
            }
        }

        [Fact]
        public void BallFallsUnderGravityAndHangsStillOnASpringStretchedByItsWeight()
        {
            _MovingObject ball = Ball();
            Step(ball, 1000);                                   // one second
            Assert.Equal(-10.0, ball.labObj.vy, 3);
            Assert.Equal(-5.0, ball.labObj.y, 3);
            Assert.Equal(0.0, ball.labObj.x, 6);

            ball = Ball();
            var spring = new LabObjectNewton();
            spring.name = "_TanHuang_Spring";
            spring.iNewtonType = 501;                          // from the ball to a fixed point
            spring.y = 1;
            spring.strDates.Add(ball.labObj.name);
            spring.intDates.Add(0);
            spring.dNewtonDatas.AddRange(new List<double> { 20, 0.5, 0, 0 });  // k, rest length, -, damping
            spring.dNewtonVector.Add(Vector3.zero);
            NewtonCommon.labObjNewtons.Add(spring);

            Step(ball, 500);                                    // k·0.5 m = 10 N = m·g
            Assert.Equal(0.0, ball.labObj.y, 4);
            Assert.Equal(0.0, ball.labObj.vy, 4);

            spring.dNewtonDatas[0] = 40;                        // twice as stiff: it pulls the ball up
            Step(ball, 10);
            Assert.True(ball.labObj.vy > 0);
        }
        [Fact]
        public void RopeObjectTiedWhileStoppedTakesItsLengthAndSwingsTheBallOnIt()
        {
            _MovingObject ball = Ball();
            ball.transform.position = new Vector3(2, 1, 0);             // placed level with the rope's point, 2 m off
            ball.labObj.x = ball.labObj.x0 = 2;
            ball.labObj.y = ball.labObj.y0 = 1;
            MainCamera();
            GameObject go = new GameObject("SHENGZI_TYPE1_PREFIX");       // a rope from a fixed point, as its prefab
            go.SetActive(false);
            go.transform.position = new Vector3(0, 1, 0);
            var rope = go.AddComponent<_ShengZi_S>();
            rope.gmeLine = ElectricsRig.Child(go, "Line");
            rope.gmeLine.AddComponent<LineRenderer>();
            for (int i = 0; i < 60; i++)
            {
                ElectricsRig.Child(rope.gmeLine, "Collider" + i);
            }
            rope.tFLineColliders = new Transform[60];
            rope.gmeCube = ElectricsRig.MeshChild(go, "Cube");
            rope.gmeCollider = ElectricsRig.Child(go, "Collider");
            rope.gmeColliderB = ElectricsRig.Child(go, "ColliderB");
            rope.gmeColliderC = ElectricsRig.Child(go, "ColliderC");
            go.SetActive(true);
            rope.labObj.strDates[0] = ball.labObj.name;                 // its end tied to the ball, as its panel does it
            rope.labObjOther1 = ball.labObj;
            Engine.Run(2);
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(601, rope.labObj.iNewtonType);
            Assert.Equal(2.0, rope.labObj.dNewtonDatas[0], 4);         // tied taut
            NewtonCommon.labObjNewtons.Add(rope.labObj);

            for (int i = 0; i < 10; i++)
            {
                Step(ball, 50);
                double x = ball.labObj.x, y = ball.labObj.y - 1;
                Assert.InRange(System.Math.Sqrt(x * x + y * y), 1.98, 2.02);   // on the circle of the rope
            }
            Assert.True(ball.labObj.y < 0);                            // swung down
        }

        [Fact]
        public void RopeBetweenTwoObjectsPulledTautIsDrawnStraightAtTheirDistanceWhateverTheScale()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            NewtonCommon.dScale = 2;                                    // 2 m of the lab to a scene unit
            MainCamera();
            GameObject go = new GameObject("SHENGZI_TYPE2_PREFIX");       // a rope between two objects, as its prefab
            go.SetActive(false);
            var rope = go.AddComponent<_ShengZi_S>();
            rope.gmeLine = ElectricsRig.Child(go, "Line");
            rope.gmeLine.AddComponent<LineRenderer>();
            for (int i = 0; i < 60; i++)
            {
                ElectricsRig.Child(rope.gmeLine, "Collider" + i);
            }
            rope.tFLineColliders = new Transform[60];
            rope.gmeCollider = ElectricsRig.Child(go, "Collider");
            rope.gmeColliderB = ElectricsRig.Child(go, "ColliderB");
            rope.gmeColliderC = ElectricsRig.Child(go, "ColliderC");
            go.SetActive(true);
            Engine.Run(1);
            Lab3D.iPlayStation = LabNewton.PlayStation.Runing;
            rope.labObjOther1 = new LabObjectNewton { gmeObj = new GameObject("A") };
            rope.labObjOther2 = new LabObjectNewton { gmeObj = new GameObject("B") };
            rope.labObjOther2.gmeObj.transform.position = new Vector3(1, 0, 0);   // 2 m apart
            rope.labObjOther2.x = 2;
            rope.labObj.dNewtonDatas[0] = 1.9;                          // pulled a little past its length
            Engine.Run(1);
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
            NewtonCommon.dScale = 1;

            ElectricsRig.ThrowScriptErrors();
            LineRenderer line = rope.gmeLine.GetComponent<LineRenderer>();
            Assert.Equal(2, line.positionCount);                       // straight
            Assert.Equal(new Vector3(0, 0, 0.5f), line.GetPosition(1)); // half the distance in scene units
        }

        [Fact]
        public void RodHoldsTheBallAboveItsPivotWhereARopeWouldLetItFall()
        {
            _MovingObject ball = Ball();
            var rod = new LabObjectNewton();
            rod.name = "_GangXingGan_Rod";
            rod.iNewtonType = 701;                             // a rod from the ball to a fixed point
            rod.y = -1;                                        // the pivot, one metre below the ball
            rod.strDates.Add(ball.labObj.name);
            rod.dNewtonDatas.Add(1.0);                         // its length
            NewtonCommon.labObjNewtons.Add(rod);

            Step(ball, 1000);
            Assert.InRange(ball.labObj.y, -0.01, 0.01);

            rod.iNewtonType = 601;                             // the same as a rope
            Step(ball, 300);
            Assert.True(ball.labObj.y < -0.4);
        }

        [Fact]
        public void AProgramMovesARodAlongXAndReadsItsNewPositionBack()
        {
            Ball();                                            // a stopped lab at scale 1
            MainCamera();
            LabProgram.BLs.Clear();
            GameObject go = new GameObject("_GangXingGan");
            go.SetActive(false);
            var rod = go.AddComponent<_GangXingGan_S>();
            rod.gmeCube = ElectricsRig.MeshChild(go, "Cube");
            rod.gmeLine = ElectricsRig.Child(go, "Line");
            rod.gmeLine.AddComponent<LineRenderer>();
            rod.gmeLineCylinder = ElectricsRig.MeshChild(go, "Line/Cylinder");
            go.SetActive(true);
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();

            LabProgram.strValue_tmp = "0.25";
            rod.WriteBLToObj("位置X");                             // as the program's write hands it the part after "_"
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();
            Assert.Equal(0.25, rod.labObj.x0, 6);
            Assert.Equal(0.25f, rod.transform.position.x, 5);
            Assert.Equal("0.25", LabProgram.BLs[LabProgram.NameToIndex(rod.labObj.showName + "_位置X")].strValue);
        }

        [Fact]
        public void ForceByUserPushesItsBodyOnlyWhileItsTimeWindowLasts()
        {
            _MovingObject ball = Ball();
            NewtonCommon.isG = false;
            MainCamera();
            var force = new GameObject("ForceByUser").AddComponent<_ForceByUser_S>();
            ElectricsRig.ThrowScriptErrors();
            LabObjectNewton user = force.labObj;
            Assert.Equal(200, user.iNewtonType);
            user.strDates[0] = ball.labObj.name;               // applied to the ball
            user.dNewtonDatas[0] = 1;                          // from 1 s to 2 s
            user.dNewtonDatas[1] = 2;
            user.dNewtonVector[1] = new Vector3(2, 0, 0);      // 2 N along x
            NewtonCommon.labObjNewtons.Add(user);

            NewtonCommon.dNewtonTimeNow = 0.5;
            Step(ball, 100);
            Assert.Equal(0.0, ball.labObj.vx, 9);
            NewtonCommon.dNewtonTimeNow = 1.5;
            Step(ball, 100);                                   // F t / m = 2 N * 0.1 s / 1 kg
            Assert.Equal(0.2, ball.labObj.vx, 4);
            NewtonCommon.dNewtonTimeNow = 2;                   // the end is not in the window
            Step(ball, 100);
            Assert.Equal(0.2, ball.labObj.vx, 4);
        }

        [Fact]
        public void CurvedTrackIsBuiltOfShortSegmentsAlongItsArc()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
            NewtonCommon.dScale = 1;
            GameObject go = new GameObject("GuiDaoYuanHu");
            go.SetActive(false);
            var track = go.AddComponent<_GuiDaoYuanHu_S>();
            track.rigidBody = go.AddComponent<Rigidbody>();
            track.gmeChilds = ElectricsRig.Child(go, "Childs");
            track.gmeColliderMain = ElectricsRig.Child(go, "ColliderMain");
            track.gmeColliderMain.AddComponent<BoxCollider>().material = new PhysicMaterial();
            track.gmeColliderSide = ElectricsRig.Child(go, "ColliderSide");
            track.gmeShowMain = ElectricsRig.MeshChild(go, "ShowMain");
            track.gmeShowSide = ElectricsRig.MeshChild(go, "ShowSide");
            track.gmePlayer = ElectricsRig.Child(go, "Player");
            go.SetActive(true);
            LabObjectNewton labObj = track.labObj;
            labObj.dNewtonDatas0[0] = 1;                       // inner radius 1 m
            labObj.dNewtonDatas0[1] = 0.1;                     // 0.1 m more to the outer edge
            labObj.dNewtonDatas0[2] = 0.2;                     // 0.2 m wide
            labObj.dNewtonDatas0[9] = 90;                      // a quarter circle
            Engine.Run(1);
            ElectricsRig.ThrowScriptErrors();

            int players = 0;
            foreach (Transform piece in track.gmeChilds.transform)
            {
                if (piece.name != "player") continue;
                players++;
                Assert.InRange(piece.localScale.x, 0.01f, 0.5f);  // each a short piece of the 1.1 m radius arc
            }
            Assert.True(players > 5);
        }

        [Fact]
        public void SpringObjectHangsTheBallAtItsRestLengthPlusItsWeightOverK()
        {
            _MovingObject ball = Ball();
            MainCamera();
            var spring = Spring(new Vector3(0, 1, 0));                  // the spring from a fixed point
            spring.labObj.strDates[0] = ball.labObj.name;              // its end hooked on the ball, as its panel does it
            spring.labObjOther1 = ball.labObj;
            Engine.Run(2);
            ElectricsRig.ThrowScriptErrors();
            NewtonCommon.labObjNewtons.Add(spring.labObj);

            ball.labObj.y = 1 - 2 - 1;                                  // k 10 N/m, rest length 2 m, m g = 10 N
            Step(ball, 500);
            Assert.Equal(-2.0, ball.labObj.y, 4);
            Assert.Equal(0.0, ball.labObj.vy, 4);
        }

        [Fact]
        public void SpringBetweenTwoBallsPullsThemTogetherAlikeAndAPushOnlySpringDoesNot()
        {
            _MovingObject left = Ball();
            _MovingObject right = Ball(newScene: false);
            NewtonCommon.isG = false;
            right.labObj.name = right.gameObject.name = "_MovingObject_Ball2";
            right.labObj.x = 2;
            var spring = new LabObjectNewton();
            spring.name = "_TanHuang_Spring";
            spring.iNewtonType = 502;                          // between two bodies
            spring.strDates.AddRange(new[] { left.labObj.name, right.labObj.name });
            spring.intDates.Add(0);
            spring.dNewtonDatas.AddRange(new List<double> { 10, 1, 0, 0 });   // k, rest length: stretched by 1 m
            spring.dNewtonVector.AddRange(new[] { Vector3.zero, Vector3.zero });
            NewtonCommon.labObjNewtons.Add(spring);

            for (int i = 0; i < 10; i++)
            {
                Step(left, 1);
                Step(right, 1);
            }
            Assert.Equal(0.1, left.labObj.vx, 3);              // k x t / m = 10 N * 0.01 s / 1 kg
            Assert.Equal(-left.labObj.vx, right.labObj.vx, 4);

            spring.intDates[0] = 2;                            // pushes only
            Step(left, 10);
            Assert.Equal(0.1, left.labObj.vx, 3);
        }

        [Fact]
        public void ChargeInsideAnElectricFieldRegionIsPushedAlongTheFieldAndNotOutsideIt()
        {
            _MovingObject ball = Ball();
            NewtonCommon.isG = false;
            ball.labObj.dE = 0.5;                               // charge

            _AreaObj_DianChang_S field = Region<_AreaObj_DianChang_S>();
            Assert.Equal(801, field.labObj.iNewtonType);
            NewtonCommon.labObjNewtons.Add(field.labObj);       // as the run collects the scene's objects

            Step(ball, 100);                                    // E = (10, 0, 0) in the 2 m box
            Assert.Equal(0.5 * 10 * 0.1, ball.labObj.vx, 4);    // q·E·t / m
            Assert.Equal(0.0, ball.labObj.vy, 6);

            ball.labObj.x = 5;                                  // out of the box
            ball.labObj.vx = 0;
            Step(ball, 100);
            Assert.Equal(0.0, ball.labObj.vx, 6);
        }
        [Fact]
        public void TwoElectricFieldRegionsRedrawTheirArrowsTogetherOnTheirFirstFrame()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            NewtonCommon.labObjNewtons.Clear();
            NewtonCommon.dScale = 1;
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
            for (int n = 0; n < 2; n++)
            {
                var field = DrawnRegion<_AreaObj_DianChang_S>();
                field.gmeArrows = new System.Collections.Generic.List<GameObject>();
                NewtonCommon.labObjNewtons.Add(field.labObj);
            }

            Engine.Run(2);                                      // each redraw asks the other to redraw
            Assert.Empty(Engine.Exceptions);
        }
        [Fact]
        public void DampingRegionsPanelEditsTheShrinkCoefficientItsProgramVariableNames()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            LabProgram.BLs.Clear();
            Lab3D.propertySets.Clear();
            NewtonCommon.dScale = 1;
            var region = DrawnRegion<_AreaObj_ZuNiJieZhi_S>();
            Engine.Run(1);
            string rule = Lab3D.strNumberRule;
            Lab3D.strNumberRule = "#0.000";                         // the lab's number format, as a saved lab sets it
            region.SendMessage("SetPropertyPanel");
            Lab3D.strNumberRule = rule;
            Lab3D.propertySets.Find(p => p.strName == "收缩系数:").dProperty = 5;
            region.SendMessage("ApplyPropertyPanel");

            Assert.Empty(Engine.Exceptions);
            Assert.Equal(5, region.labObj.dNewtonDatas[1]);     // the slot "_收缩系数" reads and writes
            Assert.Equal(0.1, region.labObj.dNewtonDatas[0]);
        }
        [Fact]
        public void DampingRegionTakesBackTheSwitchValueItsProgramVariableHolds()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            LabProgram.BLs.Clear();
            var region = DrawnRegion<_AreaObj_ZuNiJieZhi_S>();
            Engine.Run(1);
            region.labObj.isVisible = false;
            Engine.Run(1);                                          // the variable follows the object

            LabProgram.strValue_tmp = LabProgram.BLs.Find(b => b.name == region.labObj.showName + "_是否可见").strValue;
            region.WriteBLToObj("是否可见");                         // a program writes the value back as it reads it

            Assert.Empty(Engine.Exceptions);
            Assert.False(region.labObj.isVisible);
        }
        [Fact]
        public void FieldRegionShowsItsHandlesWhileItIsPicked()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            GameObject camera = new GameObject("Camera");                       // the handles are sized by it
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            var field = Region<_CubeArea_S>();
            var record = new Lab3D.LabObject();                                 // the region's lab object, as its subclasses add it
            record.gmeObj = field.gameObject;
            record.isMouseOperateEnable = true;
            Lab3D.labObjs.Add(record);
            field.gameObject.layer = LayerMask.NameToLayer("IgnoreRaycast");   // as a picked object is
            Engine.Run(2);

            Assert.Empty(Engine.Exceptions);
            Assert.True(field.gme_Corner_LBB_XY.activeSelf);
        }
        [Fact]
        public void RopeCatchesTheFallingBallAtItsLength()
        {
            _MovingObject ball = Ball();
            var rope = new LabObjectNewton();
            rope.name = "_ShengZi_Rope";
            rope.iNewtonType = 601;                            // a rope from the ball to a fixed point
            rope.y = 1;
            rope.strDates.Add(ball.labObj.name);
            rope.dNewtonDatas.Add(1.5);                        // its length
            NewtonCommon.labObjNewtons.Add(rope);

            Step(ball, 200);                                    // slack: free fall
            Assert.Equal(-2.0, ball.labObj.vy, 2);

            Step(ball, 2000);                                   // taut after 0.5 m of fall
            Assert.InRange(ball.labObj.y, -0.52, -0.48);        // hangs at the rope's length below the point
            Assert.InRange(ball.labObj.vy, -0.1, 0.1);
        }
        [Fact]
        public void ChargeIsPushedInsideATriangularFieldRegionButNotBesideItsSlantedSide()
        {
            _MovingObject ball = Ball();
            NewtonCommon.isG = false;
            ball.labObj.dE = 0.5;
            var field = ShapedRegion<_Triangle_DianChang_S>();   // base 8 m, 45 degree base angles, E = (10, 0, 0)
            Assert.Equal(802, field.labObj.iNewtonType);
            NewtonCommon.labObjNewtons.Add(field.labObj);

            Step(ball, 100);                                    // at its centroid
            Assert.Equal(0.5, ball.labObj.vx, 4);

            ball.labObj.x = 3; ball.labObj.y = 0.9;             // inside its box, above the right side
            ball.labObj.vx = 0;
            Step(ball, 100);
            Assert.Equal(0.0, ball.labObj.vx, 6);
        }

        [Fact]
        public void MovingChargeIsTurnedInsideAnArcFieldRegionOnlyWithinItsRadiiAndAngles()
        {
            _MovingObject ball = Ball();
            NewtonCommon.isG = false;
            Lab3D.iPlayStation = LabNewton.PlayStation.Runing;
            ball.labObj.dE = 0.5;
            var field = ShapedRegion<_Arc_CiChang_S>();          // radii 1 to 3 m, 30 to 150 degrees, B = (0, 0, 10)
            Assert.Equal(903, field.labObj.iNewtonType);
            NewtonCommon.labObjNewtons.Add(field.labObj);

            foreach (var at in new[] { new Vector2(0, 2), new Vector2(0, -2), new Vector2(0, 0.5f), new Vector2(2.5f, 0.5f) })
            {
                ball.labObj.x = at.x; ball.labObj.y = at.y;
                ball.labObj.vx = 1; ball.labObj.vy = 0;
                Step(ball, 10);
                Assert.Equal(at == new Vector2(0, 2) ? 0.05 : 0.0, ball.labObj.vy, 3);   // q v B t / m, inside only
            }
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;
        }

        [Fact]
        public void MovingChargeInAMagneticFieldRegionTurnsOnACircle()
        {
            _MovingObject ball = Ball();
            NewtonCommon.isG = false;
            Lab3D.iPlayStation = LabNewton.PlayStation.Runing;
            ball.labObj.dE = 0.5;
            ball.labObj.vx = 1;                                 // B = (0, 0, 10): r = m v / (q B) = 0.2 m
            var field = Region<_AreaObj_CiChang_S>();
            Assert.Equal(901, field.labObj.iNewtonType);
            NewtonCommon.labObjNewtons.Add(field.labObj);

            Step(ball, 50);
            Assert.True(ball.labObj.vy > 0);                    // q (B x v), as the lab's left-handed axes give it, points up
            Step(ball, 578);                                    // half a turn: pi r / v = 0.628 s
            Lab3D.iPlayStation = LabNewton.PlayStation.Stop;

            Assert.Equal(-1.0, ball.labObj.vx, 1);              // going back the other way
            Assert.Equal(1.0, System.Math.Sqrt(ball.labObj.vx * ball.labObj.vx + ball.labObj.vy * ball.labObj.vy), 1);
            Assert.Equal(0.4, ball.labObj.y, 1);                // a diameter above where it started
        }

        [Fact]
        public void PointChargePushesALikeChargeAwayAndPullsAnOppositeOneByCoulombsLaw()
        {
            foreach (double sign in new[] { 1.0, -1.0 })
            {
                _MovingObject ball = Ball();
                NewtonCommon.isG = false;
                ball.labObj.dE = sign * 1e-5;

                GameObject chargeObj = new GameObject("DianDianHe");
                chargeObj.transform.position = new Vector3(1, 0, 0);
                chargeObj.SetActive(false);
                _DianDianHe_S charge = chargeObj.AddComponent<_DianDianHe_S>();
                chargeObj.SetActive(true);
                ElectricsRig.ThrowScriptErrors();
                LabObjectNewton q = charge.labObj;
                Assert.Equal(1100, q.iNewtonType);
                Assert.Equal(1.0, q.x0, 6);
                q.x = q.x0;                                     // as a run starts it
                q.dNewtonDatas[0] = 1e-5;
                NewtonCommon.labObjNewtons.Add(q);

                Step(ball, 10);                                 // F = k q Q / r^2 = 0.9 N for 0.01 s
                Assert.Equal(-sign * 0.9 * 0.01, ball.labObj.vx, 5);
                Assert.Equal(0.0, ball.labObj.vy, 9);
            }
        }
    }
}
