using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>
    /// The camera controls of CameraMain_S, run by its own Update in the frame loop: the orbit
    /// round the look-at point, the pan along the camera's own axes, the kept view (position, aim,
    /// field of view) restored on the first update, and the display modes' camera order.
    /// </summary>
    [Collection("Unity")]
    public class CameraControlTests
    {
        static readonly Vector3 Target = new Vector3(0f, 1f, 0f);

        /// <summary>The lab's main camera at (0, 1, -2), looking at the lab's look-at point.</summary>
        static CameraMain_S MainCamera()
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

        // The speeds the mouse and arrow handling leave for Update; no file of the scripts sets
        // them, so the test puts them where that handling would.
        static void SetSpeed(CameraMain_S camera, string field, float value) =>
            typeof(CameraMain_S).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, value);

        static void AssertNear(Vector3 expected, Vector3 actual) =>
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, $"expected {expected}, got {actual}");

        [Fact]
        public void OrbitTurnsTheCameraRoundTheLookAtPointAndAimsAtIt()
        {
            CameraMain_S camera = MainCamera();
            Transform t = camera.transform;

            Engine.Run(2);                                // no speed: the camera stays
            AssertNear(new Vector3(0f, 1f, -2f), t.position);

            SetSpeed(camera, "speed_SP", 10f);            // 1.8 x 10 = 18 degrees a frame about up
            Engine.Run(2);
            float a = 36f * Mathf.Deg2Rad;
            AssertNear(new Vector3(-2f * Mathf.Sin(a), 1f, -2f * Mathf.Cos(a)), t.position);
            AssertNear((Target - t.position).normalized, t.forward);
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
        }

        [Fact]
        public void PanMovesAlongTheCameraAxesAndHoldsTheOrbit()
        {
            CameraMain_S camera = MainCamera();
            Transform t = camera.transform;
            Quaternion aim = t.rotation;

            SetSpeed(camera, "speedLeftArrow", 0.3f);     // right along the camera's x
            SetSpeed(camera, "speedFrontArrow", 0.4f);    // forward along its z
            Engine.Run(1);
            AssertNear(new Vector3(0.3f, 1f, -1.6f), t.position);
            Assert.Equal(aim, t.rotation);                 // no orbit speed: the aim is kept

            SetSpeed(camera, "speed_SP", 10f);            // panning holds the orbit, re-aims only
            Engine.Run(1);
            AssertNear(new Vector3(0.6f, 1f, -1.2f), t.position);
            AssertNear((Target - t.position).normalized, t.forward);

            SetSpeed(camera, "speedLeftArrow", 0.00005f); // a leftover speed counts as stopped
            SetSpeed(camera, "speedFrontArrow", 0f);
            Vector3 before = t.position;
            Engine.Run(1);
            float r = new Vector2(before.x, before.z).magnitude;
            Assert.Equal(r, new Vector2(t.position.x, t.position.z).magnitude, 4);
            Assert.NotEqual(before, t.position);          // orbiting again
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
