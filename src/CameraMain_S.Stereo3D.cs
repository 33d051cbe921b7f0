/*
 * Switches the view between a plain UI-camera setup and a stereo setup that renders to two render
 * textures. N3D keeps a single view: it hides four layers from the main camera and hands the
 * canvases to a UI camera that moves with it. All3DChange instead builds left and right eye
 * cameras beside gmeCameraMain, each with an overlay camera. It then moves the canvases into world
 * space in front of the viewer and points them at a UI camera whose left and right children draw
 * into the same two textures. Both methods rely on the partial class's canvas and camera fields.
 */
using DG.Tweening;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// gmeCanvas is used without a null check, so it must be assigned before this runs;
    /// gme_CanvasMain may be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] private void N3D()
    {
        GameObject UI3DCameraObj = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208502)), Vector3.zero, Quaternion.identity);
        // The main camera draws every layer except these four. The canvases are then moved onto
        // the layer from AiVF0Wc6T(207284), so only the new UI camera shows them.
        cameraMain.cullingMask = ~((1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207298)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207322)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207350))));
        if (gme_CanvasMain != null)
        {
            gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            gme_CanvasMain.GetComponent<Canvas>().worldCamera = UI3DCameraObj.GetComponent<Camera>();
            gme_CanvasMain.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284));
        }
        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        gmeCanvas.GetComponent<Canvas>().worldCamera = UI3DCameraObj.GetComponent<Camera>();
        gmeCanvas.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284));
        // A zero local position and identity rotation under cameraMain keep the UI camera aligned
        // with the main camera as it moves.
        UI3DCameraObj.transform.parent = cameraMain.transform;
        UI3DCameraObj.transform.localPosition = Vector3.zero;
        UI3DCameraObj.transform.localRotation = Quaternion.identity;
        Cursor.visible = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public void All3DChange(string Num)
    {
        // Returns if either eye camera already exists, so repeated calls do not stack extra
        // cameras, textures and canvas changes.
        if (L_Cam != null || R_Cam != null)
        {
            return;
        }

        Mouse3D = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192234)), Vector3.zero, Quaternion.identity);

        L_Cam = new GameObject();
        ((UnityEngine.Object)L_Cam).name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(158096);
        L_Cam.AddComponent<Camera>();
        L_E = L_Cam.GetComponent<Camera>();
        L_E.transform.parent = gmeCameraMain.transform;
        // Each eye sits EyeDis * ChangeLR from the parent's centre along its local x axis. For
        // example, EyeDis 0.03 and ChangeLR 1 put this camera at x = -0.03 and the right one at
        // +0.03; a negative ChangeLR swaps the sides.
        L_Cam.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Cam.transform.localRotation = Quaternion.identity;
        // The left eye renders into the texture loaded from AiVF0Wc6T(207682), which the L_UI
        // child below also targets. The right eye and R_UI likewise share AiVF0Wc6T(207726).
        L_E.targetTexture = (RenderTexture)Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207682));
        L_E.cullingMask = ~((1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207298)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207322)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207350))));
        L_E.nearClipPlane = 0.01f;
        // Copying the main camera's field of view keeps the eye images framed like the non-stereo
        // view.
        L_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        L_E.depth = 1;

        // The clone copies L_Cam's Camera, including its target texture, field of view and near
        // plane. Only the settings changed below differ.
        L_Mouse = UnityEngine.Object.Instantiate<GameObject>(L_Cam);
        L_Mouse.transform.parent = gmeCameraMain.transform;
        L_Mouse.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Mouse.transform.localRotation = Quaternion.identity;
        // Clearing depth only keeps the eye image already in the texture. Depth 3, above the eye
        // camera's 1, makes this overlay draw afterwards, showing just the layer from
        // AiVF0Wc6T(207284) on top.
        L_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        L_Mouse.GetComponent<Camera>().cullingMask = (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284)));
        L_Mouse.GetComponent<Camera>().depth = (float)3;

        R_Cam = new GameObject();
        ((UnityEngine.Object)R_Cam).name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(158114);
        R_Cam.AddComponent<Camera>();
        R_E = R_Cam.GetComponent<Camera>();
        R_Cam.transform.parent = gmeCameraMain.transform;
        R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Cam.transform.localRotation = Quaternion.identity;
        R_E.targetTexture = (RenderTexture)Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207726));
        R_E.cullingMask = ~((1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207298)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207322)))
            | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207350))));
        R_E.nearClipPlane = 0.01f;
        R_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        R_E.depth = 1;

        R_Mouse = UnityEngine.Object.Instantiate<GameObject>(R_Cam);
        R_Mouse.transform.parent = gmeCameraMain.transform;
        R_Mouse.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Mouse.transform.localRotation = Quaternion.identity;
        R_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        R_Mouse.GetComponent<Camera>().cullingMask = (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207284)));
        R_Mouse.GetComponent<Camera>().depth = (float)3;

        // Num chooses which of two prefabs becomes RendCame; any value other than
        // AiVF0Wc6T(152636) gets the first. RendCame is placed at (100, 100, 0).
        if (Num != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(152636))
        {
            RendCame = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208544)), new Vector3(100, 100, 0), Quaternion.identity);
        }
        else
        {
            RendCame = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208582)), new Vector3(100, 100, 0), Quaternion.identity);
        }
        if (Num == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6540))
        {
            // targetDisplay is zero-based, so 1 sends RendCame's output to the second display.
            RendCame.GetComponent<Camera>().targetDisplay = 1;
        }

        gme_CanvasMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193472));
        if (gme_CanvasMain != null)
        {
            // The same world-space pose and scale are given to every canvas handled here, so they
            // overlap in one plane. gmeCanvasHomeTongBu is set slightly further back, at z 0.59.
            gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gme_CanvasMain.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207322));
            gme_CanvasMain.transform.position = new Vector3(0, 0.781f, 0.584f);
            gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
            gme_CanvasMain.GetComponent<RectTransform>().sizeDelta = canvasScale;
        }

        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gmeCanvas.transform.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(124416);
        gmeCanvas.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207322));
        gmeCanvas.transform.position = new Vector3(0, 0.781f, 0.584f);
        gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
        gmeCanvas.GetComponent<RectTransform>().sizeDelta = canvasScale;
        // LefeLow is the canvas's lower-left corner in world units, measured as half the rect size
        // times the scale from the canvas position. For a 1920 x 1080 rect at scale 0.0035, that
        // is (0 - 3.36, 0.781 - 1.89, 0.584) = (-3.36, -1.109, 0.584).
        LefeLow = gmeCanvas.transform.position +
            new Vector3(
                -gmeCanvas.GetComponent<RectTransform>().rect.width / 2 * gmeCanvas.transform.localScale.x,
                -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y,
                0);

        // A new UI camera is created only when no object with this name is found; otherwise the
        // existing Cl_UICamera value is used.
        if (GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207596)) == null)
        {
            // The camera is set back by half the canvas height divided by tan 30°. A 60-degree
            // vertical view from there just spans the canvas height. With a half height of 1.89,
            // that is 1.89 / 0.577 ≈ 3.27, so z ≈ 0.584 - 3.27 = -2.69.
            Cl_UICamera = (GameObject)Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207630)), gmeCanvas.transform.position + new Vector3(0, 0, -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y / Mathf.Tan(30 * Mathf.Deg2Rad)), Quaternion.identity);
        }
        if (Num == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6546))
        {
            // For this Num value the UI camera's depth drops to 0.
            Cl_UICamera.GetComponent<Camera>().depth = 0f;
        }
        if (gme_CanvasMain != null)
        {
            gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
        }
        gmeCanvas.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();

        // Finds the two named children of the UI camera and points them at the same textures as
        // the eye cameras, so the world-space UI is drawn into each eye's image.
        foreach (Transform r in Cl_UICamera.transform)
        {
            if (r.transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207670))
            {
                L_UI = r.gameObject;
                L_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207682));
            }
            else if (r.transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207714))
            {
                R_UI = r.gameObject;
                R_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207726));
            }
        }
        L_UI.SetActive(true);
        R_UI.SetActive(true);

        gmeCanvasHomeTongBu = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(207114));
        if (gmeCanvasHomeTongBu != null)
        {
            // The position check makes this block run only while the canvas is not yet at its
            // stereo pose. It also hides gme_CanvasMain in that case. Unity's Vector3 inequality
            // compares approximately, so tiny float drift does not retrigger it.
            if (gmeCanvasHomeTongBu.transform.position != new Vector3(0, 0.781f, 0.59f))
            {
                gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
                gmeCanvasHomeTongBu.transform.position = new Vector3(0, 0.781f, 0.59f);
                gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
                if (gme_CanvasMain != null)
                {
                    gme_CanvasMain.SetActive(false);
                }
            }
        }

        // The bool cast uses UnityEngine.Object's conversion, which is false for a null or
        // destroyed CanvasTB.
        if ((bool)TiShiCtrl.instance.CanvasTB)
        {
            TiShiCtrl.instance.CanvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            TiShiCtrl.instance.CanvasTB.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
            TiShiCtrl.instance.CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
            TiShiCtrl.instance.CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
        }
    }
}
