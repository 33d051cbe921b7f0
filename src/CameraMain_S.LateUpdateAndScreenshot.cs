/*
 * Keeps the main camera's screen state and the lab objects' link positions up to date. LateUpdate
 * does work only on the object named "Main": when IsVR is set it shows or hides the camera object,
 * a canvas and the common button panel according to IsChange, then repositions links for the Lab3D
 * objects. ReSize turns a screen size change into a panel scale shared through Lab3D. _zspace
 * moves the EventSystem from standalone input to VR input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class CameraMain_S : MonoBehaviour {

    /// <summary>
    /// 打开关闭 instance  与公共函数一样
    /// 打开： InputModule  Pointer  关闭GameObject
    /// </summary>
    #region
    private void _zspace()
    {
        isMengTaiQi = false;
        GameObject tem = GameObject.Find("EventSystem");
        if (tem != null)
        {
            // The standalone module is turned off, and each VR component is added only if it is
            // missing, so repeated calls never stack duplicate components.
            tem.GetComponent<StandaloneInputModule>().enabled = false;

            if (!tem.GetComponent<VRInputModule>())
            {
                tem.AddComponent<VRInputModule>();
            }
            if (!tem.GetComponent<VRPointer>())
            {
                tem.AddComponent<VRPointer>();
            }
        }
    }
    #endregion

    IEnumerator Getwww()
    {
        yield return 0;
    }

    void FixedUpdate()
    {
    }

    void LateUpdate()
    {
        // Other instances of this component skip all per-frame work.
        if (gameObject.name != "Main")
        {
            return;
        }

        if (IsVR)
        {
            // Each toggle is checked first, so it changes state only when the current state
            // differs.
            if (!IsChange)
            {
                //相机可见，遮罩显示，按钮面板可见
                if (!Cl_CavMainCamer.activeSelf)
                {
                    Cl_CavMainCamer.gameObject.SetActive(true);
                }
                if (!gmeCanvas.GetComponent<Canvas>().enabled)
                {
                    gmeCanvas.GetComponent<Canvas>().enabled = true;
                }
                // The panel is looked up once and then cached in the field.
                if (!panelCommonButtons)
                {
                    panelCommonButtons = gme_CanvasMain.transform.Find("Panels/Panel_CommonButtons");
                }
                if (!panelCommonButtons.gameObject.activeSelf)
                {
                    panelCommonButtons.gameObject.SetActive(true);
                }
            }
            else
            {
                //相机隐藏，遮罩关闭，按钮面板隐藏
                if (Cl_CavMainCamer.activeSelf)
                {
                    Cl_CavMainCamer.gameObject.SetActive(false);
                }
                if (gmeCanvas.GetComponent<Canvas>().enabled)
                {
                    gmeCanvas.GetComponent<Canvas>().enabled = false;
                }
                if (!panelCommonButtons)
                {
                    panelCommonButtons = gme_CanvasMain.transform.Find("Panels/Panel_CommonButtons");
                }
                if (panelCommonButtons.gameObject.activeSelf)
                {
                    panelCommonButtons.gameObject.SetActive(false);
                }
            }
        }

        // Every flag is cleared before any repositioning starts, so no object keeps a stale flag
        // from the last frame.
        foreach (var item in Lab3D.labObjs)
        {
            item.isUpdatedLinkTosPosition = false;
        }

        foreach (var item in Lab3D.labObjs)
        {
            // With mouseState 1, objects that have no gmeObj or sit on the AlwaysUI layer are
            // skipped. With mouseState 0, every object is repositioned. With any other value, none
            // are.
            if (Lab3D.mouseState == 1)
            {
                if (item.gmeObj != null && item.gmeObj.layer != LayerMask.NameToLayer("AlwaysUI"))
                {
                    Lab3D.LateFixedPositionForLink(item);
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                Lab3D.LateFixedPositionForLink(item);
            }
        }
    }

    /// <summary>
    /// 屏幕分辨率发生改变时重新计算面板缩放
    /// </summary>
    private void ReSize()
    {
        // isReSized is true only on the call that sees a new size.
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            float wScale = 0f;
            float hScale = 0f;
            // The scale is relative to a 960×540 reference, and the smaller ratio is kept. For a
            // 1920×720 view, 2 and 1.333 give 1.333.
            wScale = Camera.main.pixelRect.width / 960;
            hScale = Camera.main.pixelRect.height / 540;
            Debug.Log(wScale + "    ReSize   " + hScale);
            if (wScale > hScale)
            {
                Lab3D.PanelFormScale = hScale;
            }
            else
            {
                Lab3D.PanelFormScale = wScale;
            }
            Lab3D.isReSized = true;
        }
        else
        {
            Lab3D.isReSized = false;
        }
    }

    IEnumerator getScreenTexture(string fileName)
    {
        // Resumes once rendering of the current frame has finished.
        yield return new WaitForEndOfFrame();
    }
}
