/*
 * Drives a camera each frame. On request it writes the current look-at point, camera position and
 * field of view to a text file. On its first frame it restores a saved view from a comma-separated
 * string and honours a reset flag. It then moves or orbits the camera from the speeds that
 * UpdateMouseAndKeys sets. Lab3D.labScene is shared state, and its lookAtPositionNow1 is both the
 * orbit centre and the aim point.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;
using DG.Tweening;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// Runs once per frame. Saving, the one-time restore, the reset and movement are checked in
    /// that order, and the first two end their frame early only in the restore case.
    /// </summary>
    void Update()
    {
        Scene scene1 = SceneManager.GetActiveScene();

        // While isMengTaiQi is set, the frame ends before any saving, restoring or movement.
        if (isMengTaiQi)
        {
            return;
        }

        if (isRun)
        {
            StreamWriter m;
            // The file name includes the scene name, and the file is overwritten each time. It
            // gets seven lines in order: look-at x, y, z, then camera position x, y, z, then field
            // of view.
            m = new StreamWriter(Application.dataPath + "/../rotation_" + scene1.name + "_3cd_sec_xybl_hou_Mouse.txt");
            m.WriteLine(Lab3D.labScene.lookAtPositionNow1.x);
            m.WriteLine(Lab3D.labScene.lookAtPositionNow1.y);
            m.WriteLine(Lab3D.labScene.lookAtPositionNow1.z);
            m.WriteLine(transform.position.x);
            m.WriteLine(transform.position.y);
            m.WriteLine(transform.position.z);
            m.WriteLine(GetComponent<Camera>().fieldOfView);
            m.Flush();
            m.Close();

            // Clearing the flag means each request writes the file once.
            isRun = false;
        }
        if (isFirstUpdate)
        {
            string curCameraLastRotation = DrawDynamicLines3D.GetCurCameraLastRotation();
            if (!string.Empty.Equals(Phy_Zenvano_Labs.currentScene))
            {
                if (curCameraLastRotation != string.Empty)
                {
                    float tmpX = 0, tmpY = 0, tmpZ = 0;
                    // The string is read as seven comma-separated numbers; each step parses the
                    // text before the first comma and keeps the rest. For "1,2,3,4,5,6,60" the
                    // position becomes (1,2,3), the look-at point (4,5,6) and the field of view
                    // 60. With fewer than six commas IndexOf returns -1 and Substring throws.
                    tmpX = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    tmpY = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    tmpZ = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    Lab3D.labScene.initCameraPosition1 = new Vector3(tmpX, tmpY, tmpZ);
                    tmpX = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    tmpY = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    tmpZ = float.Parse(curCameraLastRotation.Substring(0, curCameraLastRotation.IndexOf(","))); curCameraLastRotation = curCameraLastRotation.Substring(curCameraLastRotation.IndexOf(",") + 1, curCameraLastRotation.Length - curCameraLastRotation.IndexOf(",") - 1);
                    Lab3D.labScene.initLookAtPosition1 = new Vector3(tmpX, tmpY, tmpZ);
                    Lab3D.labScene.initfieldOfView1 = float.Parse(curCameraLastRotation);
                    // Applies the initial values just set to this camera.
                    Lab3D.labScene.iniTCamrea(GetComponent<Camera>(), 1);
                }
            }
            // This is cleared even when nothing was restored, so the restore is tried on the first
            // frame only.
            isFirstUpdate = false;
            return;
        }
        // The reset (Lab3D.isCameraInit) puts the camera back at the scene's initial view; the 2D
        // view (orthographic) is placed by the switch that raised the flag (SetTo2DCoordinate).
        if (Lab3D.isCameraInit)
        {
            Lab3D.isCameraInit = false;
            if (!GetComponent<Camera>().orthographic)
            {
                Lab3D.labScene.iniTCamrea(GetComponent<Camera>(), 1);
            }
        }

        // The mouse and the keys set this frame's speeds (CameraMain_S.Input.cs).
        UpdateMouseAndKeys();

        // Speeds within 0.0001 of zero are snapped to exactly zero so tiny residues do not count
        // as movement.
        if (Mathf.Abs(speedFrontArrow) < 0.0001f)
        {
            speedFrontArrow = 0;
        }
        if (Mathf.Abs(speedLeftArrow) < 0.0001f)
        {
            speedLeftArrow = 0;
        }

        if (Mathf.Abs(speedFrontArrow) > 0.0001f || Mathf.Abs(speedLeftArrow) > 0.0001f)
        {
            step_FY = 0.1f;
            // Moves along the camera's own axes, with left speed on local x and front speed on
            // local z. Orbiting is skipped on these frames.
            transform.Translate(new Vector3(
                speedLeftArrow, 0, speedFrontArrow), Space.Self);
            Lab3D.mouseX = tmpMouseX; Lab3D.mouseY = tmpMouseY;
        }
        else
        {
            // With no movement, the camera orbits the look-at point around world up by speed_SP
            // degrees, scaled by 1.0 under OpenVR and 1.8 otherwise. For example, a speed_SP of 2
            // gives 3.6 degrees a frame.
            if (XRSettings.loadedDeviceName.Equals("OpenVR"))
            {
                transform.RotateAround(Lab3D.labScene.lookAtPositionNow1, Vector3.up, speed_SP * 1.0f);
            }
            else
            {
                transform.RotateAround(Lab3D.labScene.lookAtPositionNow1, Vector3.up, speed_SP * 1.8f);
            }
        }


        // When all five speeds are below 0.001 the frame ends here, so the height clamp and the
        // re-aim are skipped even after a translation.
        if (Mathf.Abs(speed_FY) < 0.001f
            && Mathf.Abs(speed_SP) < 0.001f
            && Mathf.Abs(speed_AUP) < 0.001f
            && Mathf.Abs(speed_ALP) < 0.001f && Mathf.Abs(speed_SF) < 0.001f)
        {
            return;
        }
        if (XRSettings.loadedDeviceName.Equals("OpenVR"))
        {
            // Under OpenVR the camera is kept no lower than minCameraPosition1.y, and x and z are
            // unchanged.
            if (transform.position.y < Lab3D.labScene.minCameraPosition1.y)
            {
                transform.position = new Vector3(transform.position.x, Lab3D.labScene.minCameraPosition1.y, transform.position.z);
            }
        }

        // Re-aims at the look-at point so the camera keeps facing it after orbiting or moving.
        transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
    }
}
