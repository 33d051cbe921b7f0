using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>
    /// The camera controls of CameraMain_S, run by its own Update in the frame loop from the mouse
    /// and keys (the stand-in's InputDevice): the orbit round the look-at point, the move along the
    /// camera's own axes, the drag of a picked object, the kept view (position, aim, field of view)
    /// restored on the first update and by the reset, and the display modes' camera order.
    /// </summary>
    [Collection("Unity")]
    public class CameraControlTests
    {
        static readonly Vector3 Target = new Vector3(0f, 1f, 0f);

        /// <summary>The lab's main camera at (0, 1, -2), looking at the lab's look-at point.</summary>
        internal static CameraMain_S MainCamera()
        {
            Engine.Reset();
            Lab3D.Init();
            CameraMain_S.Is3D = false;
            CameraMain_S.IsVR = false;
            GameObject go = new GameObject("CameraMain");
            go.AddComponent<Camera>();
            CameraMain_S camera = go.AddComponent<CameraMain_S>();
            go.transform.position = new Vector3(0f, 1f, -2f);
            go.transform.LookAt(Target);
            Lab3D.labScene.lookAtPositionNow1 = Target;
            Engine.Run(1);
            return camera;
        }

        internal static void AssertNear(Vector3 expected, Vector3 actual) =>
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, $"expected {expected}, got {actual}");

        [Fact]
        public void DraggingTheMouseTurnsTheCameraRoundTheLookAtPointAndAimsAtIt()
        {
            CameraMain_S camera = MainCamera();
            Transform t = camera.transform;
            InputDevice.MousePosition = new Vector3(960f, 540f, 0f);
            Engine.Run(1);

            InputDevice.Press(KeyCode.Mouse0);
            Engine.Run(2);                                // held still: the camera stays
            AssertNear(new Vector3(0f, 1f, -2f), t.position);

            InputDevice.MousePosition = new Vector3(1010f, 540f, 0f);
            Engine.Run(2);                                // 50 px right: 0.2 x 50 x 1.8 = 18 degrees about up, once
            float a = 18f * Mathf.Deg2Rad;
            AssertNear(new Vector3(-2f * Mathf.Sin(a), 1f, -2f * Mathf.Cos(a)), t.position);
            AssertNear((Target - t.position).normalized, t.forward);

            InputDevice.Release(KeyCode.Mouse0);          // moved without the button: no turn
            Engine.Run(1);
            InputDevice.MousePosition = new Vector3(1500f, 540f, 0f);
            Engine.Run(1);
            AssertNear(new Vector3(-2f * Mathf.Sin(a), 1f, -2f * Mathf.Cos(a)), t.position);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ResetPutsTheCameraBackAtTheScenesInitialView()
        {
            CameraMain_S camera = MainCamera();
            Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 2f, -3f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);
            Lab3D.labScene.initfieldOfView1 = 40f;
            camera.transform.position = new Vector3(1f, 1f, 1f);

            camera.OnCameraInit();
            Engine.Run(1);

            AssertNear(new Vector3(0f, 2f, -3f), camera.transform.position);
            AssertNear((new Vector3(0f, 0.5f, 0f) - camera.transform.position).normalized, camera.transform.forward);
            Assert.Equal(40f, camera.GetComponent<Camera>().fieldOfView);
            Assert.False(Lab3D.isCameraInit);

            camera.GetComponent<Camera>().orthographic = true;          // the 2D view keeps the place its switch gave
            camera.transform.position = new Vector3(0f, 0.8f, -0.9f);
            camera.OnCameraInit();
            Engine.Run(1);
            AssertNear(new Vector3(0f, 0.8f, -0.9f), camera.transform.position);
        }

        [Fact]
        public void ArrowKeysMoveTheCameraAlongItsOwnAxesKeepingItsAim()
        {
            CameraMain_S camera = MainCamera();
            Transform t = camera.transform;
            Quaternion aim = t.rotation;

            InputDevice.Press(KeyCode.RightArrow);        // right along the camera's x
            InputDevice.Press(KeyCode.UpArrow);           // forward along its z
            Engine.Run(10);                               // 0.01 a frame
            AssertNear(new Vector3(0.1f, 1f, -1.9f), t.position);
            Assert.Equal(aim, t.rotation);

            InputDevice.Release(KeyCode.RightArrow);
            InputDevice.Release(KeyCode.UpArrow);
            InputDevice.Press(KeyCode.LeftArrow);
            InputDevice.Press(KeyCode.DownArrow);
            Engine.Run(10);                               // and back
            AssertNear(new Vector3(0f, 1f, -2f), t.position);

            InputDevice.Release(KeyCode.LeftArrow);       // let go: the camera stops
            InputDevice.Release(KeyCode.DownArrow);
            Engine.Run(2);
            AssertNear(new Vector3(0f, 1f, -2f), t.position);
            Assert.Equal(aim, t.rotation);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheLeftButtonHeldOnAPickedObjectDragsItUnderTheMouse()
        {
            CameraMain_S camera = MainCamera();
            Camera cam = camera.GetComponent<Camera>();
            GameObject ball = new GameObject("Ball");
            ball.transform.position = Target;             // 2 m ahead, in the middle of the view
            Vector3 mouse = (Vector2)cam.WorldToScreenPoint(Target);
            InputDevice.MousePosition = mouse;
            Engine.Run(1);

            camera.hitObjByMouse = ball;                  // picked (the stand-in's rays hit nothing)
            InputDevice.Press(KeyCode.Mouse0);
            Engine.Run(1);
            InputDevice.MousePosition = mouse + new Vector3(100f, -100f, 0f);
            Engine.Run(1);
            AssertNear(cam.ScreenToWorldPoint(mouse + new Vector3(100f, -100f, 2f)), ball.transform.position);
            AssertNear(new Vector3(0f, 1f, -2f), camera.transform.position);   // no orbit meanwhile

            InputDevice.Release(KeyCode.Mouse0);          // let go: it stays where it was left
            Engine.Run(1);
            Vector3 left = ball.transform.position;
            InputDevice.MousePosition = mouse;
            Engine.Run(1);
            AssertNear(left, ball.transform.position);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheKeptViewIsRestoredOnTheFirstUpdateWithItsFieldOfView()
        {
            Engine.Reset();
            Lab3D.Init();
            string scene = SceneManager.GetActiveScene().name;
            Phy_Zenvano_Labs.currentScene = scene;
            PlayerPrefs.SetString("CameraLastRotation_" + scene, "1,2,3,0,0.5,0,45");
            try
            {
                GameObject go = new GameObject("CameraMain");
                Camera cam = go.AddComponent<Camera>();
                CameraMain_S camera = go.AddComponent<CameraMain_S>();
                camera.isFirstUpdate = true;               // as the scene's start leaves it
                Engine.Run(1);

                Assert.False(camera.isFirstUpdate);
                AssertNear(new Vector3(1f, 2f, 3f), go.transform.position);
                AssertNear(new Vector3(0f, 0.5f, 0f), Lab3D.labScene.lookAtPositionNow1);
                AssertNear((new Vector3(-1f, -1.5f, -3f)).normalized, go.transform.forward);
                Assert.Equal(45f, cam.fieldOfView);
                Assert.Equal(Vector3.Distance(new Vector3(1f, 2f, 3f), new Vector3(0f, 0.5f, 0f)), Lab3D.labScene.cameraDistance31, 4);
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                PlayerPrefs.DeleteKey("CameraLastRotation_" + scene);
                Phy_Zenvano_Labs.currentScene = string.Empty;
            }
        }

        [Fact]
        public void DisplayModesSetTheCameraOrderOrAreRefusedWithoutTheirScreens()
        {
            CameraMain_S camera = MainCamera();
            Camera cam = camera.GetComponent<Camera>();
            string typeOf3D = Lab3D.typeOf3D;
            try
            {
                cam.depth = -1f;
                Cursor.visible = false;
                camera.ChangeLEDShow("IPTNLab-IPTN3D");    // desktop: the main camera draws last
                Assert.Equal(2f, cam.depth);
                Assert.True(Cursor.visible);

                Lab3D.showModel = "IPTNLab-IPTN3D";        // asked again on the desktop: nothing to do
                camera.UpdateShowModel();
                Assert.Equal(2f, cam.depth);

                Lab3D.typeOf3D = "DoubleScreen";            // stereo on two screens, one present
                Lab3D.showModel = "IPTNLab-ZspaceLab";
                camera.UpdateShowModel();
                Assert.False(CameraMain_S.Is3D);
                Assert.Equal(2f, cam.depth);

                Lab3D.typeOf3D = "IPTN3D";                  // this type keeps the camera order
                camera.ChangeLEDShow("IPTNLab-ZspaceLab");
                Assert.Equal(2f, cam.depth);
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                Lab3D.typeOf3D = typeOf3D;
                Cursor.visible = true;
            }
        }
    }
}
