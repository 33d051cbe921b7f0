/*
 * Switches the camera rig between display modes named by the string in Lab3D.showModel: a mode
 * that only re-applies camera depths, a stereo or multi-display mode chosen by Lab3D.typeOf3D, and
 * a VR mode that moves the UI canvases into world space. UpdateShowModel does the one-time setup
 * for a mode and then calls ChangeLEDShow, which orders the cameras by depth and, in two of its
 * cases, calls ChangeUiControl. ChangeUiControl reads the shared IsChange flag to choose between
 * VR raycasting and standard input on the event system and, through ChangeUICanvas, on each
 * canvas. EnveManger is assigned here only in the VR branch, and ChangeUiControl relies on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;

public partial class CameraMain_S : MonoBehaviour
{
    #region      切换模式
    /// <summary>
    /// Dispatches on the current Lab3D.showModel. The Is3D and IsVR flags guard the setup, so a
    /// repeated call re-applies depths instead of rebuilding objects.
    /// </summary>
    public void UpdateShowModel()
    {
        if (Lab3D.showModel == "IPTNLab-IPTN3D")
        {
            // Only refreshes camera depths, and only when a 3D or VR setup has already run;
            // otherwise nothing changes.
            if (Is3D || IsVR)
            {
                Lab3D.showModel = "IPTNLab-IPTN3D";
                ChangeLEDShow(Lab3D.showModel);
            }
        }
        else if (Lab3D.showModel == "IPTNLab-ZspaceLab")
        {
            // Once Is3D is set, later calls skip the display setup and only re-apply depths.
            if (Is3D)
            {
                Lab3D.showModel = "IPTNLab-ZspaceLab";
                ChangeLEDShow(Lab3D.showModel);
            }
            else
            {
                // typeOf3D selects the output type. The two single-display types go fullscreen at
                // 1600x900.
                if (Lab3D.typeOf3D == "IPTN3D")
                {
                    N3D();
                    Screen.SetResolution(1600, 900, true);
                }
                else if (Lab3D.typeOf3D == "ZspaceLab")
                {
                    All3DChange(Lab3D.typeOf3D);
                    Screen.SetResolution(1600, 900, true);
                    Cursor.visible = false;
                }
                else if (Lab3D.typeOf3D == "DoubleScreen")
                {
                    // With fewer than two displays the method returns before setting Is3D, so a
                    // later call can try again.
                    if (Display.displays.Length < 2)
                    {
                        return;
                    }
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                    {
                        Display.displays[1].Activate();
                    }
                    // The fullscreen size is taken from display 1, so a 1920x1080 second monitor
                    // gives a 1920x1080 resolution.
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }
                else if (Lab3D.typeOf3D == "TripleScreen")
                {
                    if (Display.displays.Length < 3)
                    {
                        return;
                    }
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                    {
                        Display.displays[1].Activate();
                    }
                    Display.displays[2].Activate();
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }

                Lab3D.showModel = "IPTNLab-ZspaceLab";
                ChangeLEDShow(Lab3D.showModel);
                // ChangeLEDShow returns early for DoubleScreen and TripleScreen once Is3D is true,
                // so for those types only the call above changes depths.
                Is3D = true;
                ChangeLEDShow(Lab3D.showModel);
            }
        }
        else if (Lab3D.showModel == "IPTN3D")
        {
            // VR is already set up, so only the VR depths and input routing are re-applied.
            if (IsVR)
            {
                Lab3D.showModel = "IPTN3D";
                ChangeLEDShow(Lab3D.showModel);
                return;
            }

            if (gmeCameraMain != null && gmeCameraMain.GetComponent<AudioListener>() != null)
            {
                gmeCameraMain.GetComponent<AudioListener>().enabled = false;
            }

            // ChangeVRSDK runs as a coroutine across frames, so the rest of this method does not
            // wait for it. It is started only when no VRSDKManager object exists.
            if (GameObject.Find("VRSDKManager") == null)
            {
                StartCoroutine(ChangeVRSDK("vr"));
            }

            // The event system is kept in EnveManger so ChangeUiControl can switch between the
            // modules added here and StandaloneInputModule.
            GameObject eventSystem = GameObject.Find("EventSystem");
            EnveManger = eventSystem;
            if (eventSystem != null)
            {
                if (eventSystem.GetComponent<VRInputModule>() == null)
                {
                    eventSystem.AddComponent<VRInputModule>();
                }
                if (eventSystem.GetComponent<VRPointer>() == null)
                {
                    eventSystem.AddComponent<VRPointer>();
                }
                eventSystem.GetComponent<StandaloneInputModule>().enabled = false;
            }

            gme_CanvasMain = GameObject.Find("Canvas_Main");
            if (gme_CanvasMain != null)
            {
                // The canvas swaps its GraphicRaycaster for a WorldCanvasRaycast and moves to
                // world space on the Gme2D layer. At a scale of 0.0035, a width of 1000 units
                // becomes 3.5 world units.
                gme_CanvasMain.AddComponent<WorldCanvasRaycast>();
                gme_CanvasMain.GetComponent<GraphicRaycaster>().enabled = false;
                gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                gme_CanvasMain.layer = LayerMask.NameToLayer("Gme2D");
                gme_CanvasMain.transform.position = new Vector3(0, 0.781f, 0.584f);
                gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
                gme_CanvasMain.GetComponent<RectTransform>().sizeDelta = canvasScale;
            }

            // gmeCanvas gets the same world-space conversion and is also tagged UICanvas.
            gmeCanvas.AddComponent<WorldCanvasRaycast>();
            gmeCanvas.GetComponent<GraphicRaycaster>().enabled = false;
            gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gmeCanvas.transform.tag = "UICanvas";
            gmeCanvas.layer = LayerMask.NameToLayer("Gme2D");
            gmeCanvas.transform.position = new Vector3(0, 0.781f, 0.584f);
            gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
            gmeCanvas.GetComponent<RectTransform>().sizeDelta = canvasScale;

            if (PlaneBackUI != null)
            {
                PlaneBackUI.AddComponent<WorldCanvasRaycast>();
                PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = false;
            }

            // UI_Cameral is spawned only when no CharManger object exists and Cl_UICamera is still
            // unset.
            if (GameObject.Find("CharManger") == null && Cl_UICamera == null)
            {
                // The camera sits behind the canvas by half the canvas's world height divided by
                // tan 30°, so the canvas spans 60 degrees vertically from there. For example, a
                // rect 900 high gives 450 × 0.0035 = 1.575, and 1.575 / 0.577 is about 2.73 units
                // back.
                Cl_UICamera = (GameObject)Instantiate(Resources.Load("UI_Cameral"), gmeCanvas.transform.position + new Vector3(0, 0, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y) / Mathf.Tan(30 * Mathf.Deg2Rad)), Quaternion.identity);

                // The first children named L_UINew and CharSelect are taken and given the
                // Texture2D_S_L and Texture2D_S_R render textures, then deactivated.
                foreach (Transform child in Cl_UICamera.transform)
                {
                    if (L_UI == null && child.transform.name.Equals("L_UINew"))
                    {
                        L_UI = child.gameObject;
                        L_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("Texture2D_S_L");
                        child.gameObject.SetActive(false);
                    }
                    else if (R_UI == null && child.transform.name.Equals("CharSelect"))
                    {
                        R_UI = child.gameObject;
                        R_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("Texture2D_S_R");
                        child.gameObject.SetActive(false);
                    }
                }
            }

            // Cl_UICamera must exist at this point, either from the block above or from an earlier
            // assignment.
            Cl_CavMainCamer = (GameObject)Instantiate(Resources.Load("MainCamera_S"), Cl_UICamera.transform.position, Quaternion.identity);
            // Both cameras drop to -2, the same depths ChangeLEDShow gives them in VR mode.
            gameObject.GetComponent<Camera>().depth = -2;
            Cl_UICamera.GetComponent<Camera>().depth = -2;
            Lab3D.showModel = "IPTN3D";
            IsVR = true;
        }

    }

    #endregion

    #region   控制UI所属的Canvas
    //切换模式
    public void ChangeLEDShow(string model)
    {
        // A higher camera depth draws later, so each case decides which camera ends up on top:
        // this camera at 2 in the first mode, the UI camera at 0 over this camera at -1 in 3D, and
        // Cl_CavMainCamer at 2 over the VR head at 1 in VR.
        switch (model)
        {
            case "IPTNLab-IPTN3D":
                {
                    gameObject.GetComponent<Camera>().depth = 2;
                    Cursor.visible = true;
                    if (Is3D || IsVR)
                    {
                        Cl_UICamera.GetComponent<Camera>().depth = 2;
                    }
                    if (IsVR)
                    {
                        ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
                        // With IsChange false, ChangeUiControl hands input back to
                        // StandaloneInputModule and GraphicRaycaster.
                        IsChange = false;
                        ChangeUiControl();
                    }
                }
                break;
            case "IPTNLab-ZspaceLab":
                {
                    // Cameras are left unchanged for the IPTN3D type, and for the multi-display
                    // types once Is3D is set.
                    if (Lab3D.typeOf3D == "IPTN3D")
                    {
                        return;
                    }
                    if ((Lab3D.typeOf3D == "DoubleScreen" || Lab3D.typeOf3D == "TripleScreen") && Is3D)
                    {
                        return;
                    }
                    gameObject.GetComponent<Camera>().depth = -1;
                    if (Lab3D.typeOf3D == "ZspaceLab")
                    {
                        Cursor.visible = false;
                    }
                    Cl_UICamera.GetComponent<Camera>().depth = 0;
                    if (IsVR)
                    {
                        ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
                        Cl_CavMainCamer.GetComponent<Camera>().depth = 0;
                    }
                }
                break;
            case "IPTN3D":
                {
                    gameObject.GetComponent<Camera>().depth = -2;
                    Cl_UICamera.GetComponent<Camera>().depth = -2;
                    ShowLine.VR_Head.GetComponent<Camera>().depth = 1;
                    Cl_CavMainCamer.GetComponent<Camera>().depth = 2;
                    // With IsChange true, input goes through VRInputModule and WorldCanvasRaycast.
                    IsChange = true;
                    ChangeUiControl();
                    if (Is3D)
                    {
                        // When 3D is also active, L_E and R_Cam drop to -2 as well, below both VR
                        // cameras.
                        L_E.depth = -2;
                        R_Cam.GetComponent<Camera>().depth = -2;
                    }
                }
                break;
            default:
                break;
        }

    }



    //控制UI所属的Canvas
    public void ChangeUiControl()
    {
        // Both input paths are switched in one step from IsChange. EnveManger and every non-null
        // canvas must already carry the VR components, because GetComponent is dereferenced
        // directly.
        EnveManger.GetComponent<VRInputModule>().enabled = IsChange;
        EnveManger.GetComponent<StandaloneInputModule>().enabled = !IsChange;
        ChangeUICanvas(gmeCanvas);
        ChangeUICanvas(gme_CanvasMain);
        ChangeUICanvas(gmeCanvas_VR);

        if (PlaneBackUI != null)
        {
            PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = !IsChange;
            PlaneBackUI.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
            // In VR the back plane's canvas takes the VR head as its world camera; outside VR the
            // world camera is cleared.
            if (IsChange)
                PlaneBackUI.GetComponent<Canvas>().worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
            else
                PlaneBackUI.GetComponent<Canvas>().worldCamera = null;
        }

    }

    /// <summary>
    /// Null canvases are skipped. Otherwise the raycasters are toggled by IsChange, and the world
    /// camera is set to the UI camera in both modes.
    /// </summary>
    private void ChangeUICanvas(GameObject canvas)
    {
        if(canvas == null)
        {
            return;
        }
        canvas.GetComponent<GraphicRaycaster>().enabled = !IsChange;
        canvas.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
        canvas.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
    }
    #endregion


}
