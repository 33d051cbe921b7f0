/*
 * Runs a 2D slider lab object on the main canvas and keeps it in step with a LabProgram variable.
 * Awake builds a LabObject2DSlider record with default settings, gives it a unique name and show
 * name, and adds it to Lab3D.labObjs. Each LateUpdate calls Refresh and then syncs the value.
 * While the handle is held, the slider value is written into the variable named by strBL;
 * otherwise the variable's value is read back into the slider. The object's screen position is
 * then kept at a stored offset from a linked object. Mouse clicks and touch long-presses select
 * the object and open the shared pop-up menu through PopMenu.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System;
using System.IO.Compression;
using Valve.VR;
using UnityEngine.UI;

public class _Panel2DSliderObject_S : MonoBehaviour {

     /// <summary>
     /// Scene references for the slider parts and the label panel shown beside its handle; Refresh
     /// and OnSliderValueChanged move and restyle them.
     /// </summary>
     public Image image;
     public Outline outLine;
     public GameObject gmeSlider;
     public Slider slider;
     public Image imageBackground;
     public Image imageFill;
     public Image imageHandle;
     public GameObject gmePanelTextHandle;
     public Image imagePanelTextHandle;
     public Text textHandle;
     public Shadow shadowTextHandle;
     /// <summary>
     /// Made active in LateUpdate whenever strBL names no variable in LabProgram, and hidden again
     /// once it does.
     /// </summary>
     public GameObject gmeTextTiShi;
    public GameObject gmeCameraMain;

    public CameraMain_S cameraMain_S;

    GameObject gmeCanvasMain;

    public GameObject text_Arial;
    public GameObject text_simhei;
    public GameObject text_simkai;
    /// <summary>
    /// Fonts taken in Awake from three Text objects under ToolsMain, so Refresh can switch the
    /// handle font by the name stored in textFont.
    /// </summary>
    Font font_Arial;
    Font font_simhei;
    Font font_simkai;

    /// <summary>
    /// Set by OnHandleDown and cleared by OnHandleUp; LateUpdate uses it to pick the sync
    /// direction, slider to variable while true and variable to slider while false.
    /// </summary>
    bool isHandleDown;

    public LabObject2DSlider labObj2DSlider;

    /// <summary>
    /// Time of the last reset of the long-press timer; Update reopens the menu only when a touch
    /// ends more than 0.5 s after it.
    /// </summary>
    float fTouchTime;
    bool isTouchMoved;

    Vector2 vctTouchPosition;

    /// <summary>
    /// Layer the object had in Awake; restored when the object stops being the selected one.
    /// </summary>
    int iLayerNormal;

    /// <summary>
    /// Last screen size seen by LateUpdate. Both start at 0, so the first LateUpdate always counts
    /// as a resize and runs ReSetPosition.
    /// </summary>
    float fScreenWidth;
    float fScreenHeight;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
         // Stored before anything changes the layer, because selection marks the object by moving
         // it to the LabObj3D layer.
         iLayerNormal = gameObject.layer;

         text_Arial = GameObject.Find("ToolsMain/Text_Arial");
         text_simhei = GameObject.Find("ToolsMain/Text_simhei");
         text_simkai = GameObject.Find("ToolsMain/Text_simkai");

         // These lookups have to succeed before the record is built; Refresh later assigns these
         // fonts by name.
         font_Arial = text_Arial.GetComponent<Text>().font;
         font_simhei = text_simhei.GetComponent<Text>().font;
         font_simkai = text_simkai.GetComponent<Text>().font;

         labObj2DSlider = new LabObject2DSlider();

         labObj2DSlider.gmeObj = gameObject;

         // The post-increment uses the current counter for the object name. The show name below
         // subtracts 1 to get back that same number.
         gameObject.name = "LabObject2DSlider" + Lab3D.ObjNameNO++;

         labObj2DSlider.name = gameObject.name;

         int iNameAdd = 0;
         labObj2DSlider.showName = "LabObj2DSlider" + (Lab3D.ObjNameNO - 1 + iNameAdd);

         // Finds a free show name. With the counter at 5, the first try is "LabObj2DSlider5"; if
         // another object has it, iNameAdd gives "LabObj2DSlider6". Setting i to -1 restarts the
         // scan, so each new candidate is checked against every entry again.
         for (int i = 0; i < Lab3D.labObjs.Count; i++)
         {
             if (Lab3D.labObjs[i] == labObj2DSlider)
             {
                 continue;
             }
             if (labObj2DSlider.showName == Lab3D.labObjs[i].showName)
             {
                 iNameAdd++;
                 labObj2DSlider.showName = "LabObj2DSlider" + (Lab3D.ObjNameNO - 1 + iNameAdd);
                 i = -1;
             }
         }

        labObj2DSlider.parentName = "";
        labObj2DSlider.prefabName = "Panel2DSliderObject";
         
         labObj2DSlider.type = "2DSlider";

         labObj2DSlider.position0 = transform.position;
        labObj2DSlider.eulerAngles0 = transform.eulerAngles;
        labObj2DSlider.scale0 = transform.localScale;

         labObj2DSlider.isCastShadows = true;
         
         labObj2DSlider.isRigidbody = false;
         labObj2DSlider.isSeparateXZ = false;

         labObj2DSlider.limitPXType = 0;
         labObj2DSlider.limitPYType = 0;
         labObj2DSlider.limitPZType = 0;
         labObj2DSlider.limitEXType = 0;
         labObj2DSlider.limitEYType = 0;
         labObj2DSlider.limitEZType = 0;
         labObj2DSlider.limitVXType = 0;
         labObj2DSlider.limitVYType = 0;
         labObj2DSlider.limitVZType = 0;

         labObj2DSlider.textString = "LabObj2DSlider";
         labObj2DSlider.textColor = new Color(1f, 1f, 1f, 1f);
         labObj2DSlider.textSize = 15;
         labObj2DSlider.isTextActive = true;
         labObj2DSlider.isTextShadow = true;
         labObj2DSlider.isText3D = false;
         labObj2DSlider.textEulerAngles = Vector3.zero;
         labObj2DSlider.textShadowColor = new Color(0,0,0,0);

         labObj2DSlider.textFont = "simhei";
         labObj2DSlider.textFontStyle = "Normal";

         labObj2DSlider.textBGColor = new Color(1f, 1f, 1f, 0.125f);
         labObj2DSlider.iTextLookAtType = 0;

         labObj2DSlider.strTextLinkOtherObjectShowName = "";
        
        labObj2DSlider.isMenuEnable = true;

        // Context menu with two entries, Settings and Delete; PopMenu shows it through the shared
        // pop-up panel.
        labObj2DSlider.labMenu = new LabMenu();
         
         labObj2DSlider.labMenu.menuPosition = new Vector3(30, 30, 0);

         labObj2DSlider.labMenu.iCount = 2;
         
         labObj2DSlider.labMenu.strMenu = new string[2];
         labObj2DSlider.labMenu.iMenuState = new int[2];

         labObj2DSlider.labMenu.isShowing = false;

         labObj2DSlider.labMenu.strMenu[0] = "Settings";
         labObj2DSlider.labMenu.iMenuState[0] = 2;
        labObj2DSlider.labMenu.strMenu[1] = "Delete";
         labObj2DSlider.labMenu.iMenuState[1] = 2;

         labObj2DSlider.settingDialogName = "2DSliderObject";
         
         // The record is registered here, so other objects can find it by show name from their
         // Start.
         Lab3D.labObjs.Add(labObj2DSlider);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
         gmeCameraMain = GameObject.Find("CameraMain");
         if (gmeCameraMain == null)
         {
             Debug.Log("Start");
         }

         cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

         gmeCanvasMain = GameObject.Find("Canvas_Main");
         if (gmeCanvasMain == null)
         {
             Debug.LogError("Failed to Find Main Camera Game Object in Panel2DSliderObject_S");
         }

         // An empty link name means no linked object. Otherwise the link is looked up by show
         // name, and the result may be null.
         if (!"".Equals(labObj2DSlider.strTextLinkOtherObjectShowName))
         {
             labObj2DSlider.labObjTextLink =
                 Lab3D.FindLabObjectByShowName(labObj2DSlider.strTextLinkOtherObjectShowName);
         }

         isHandleDown = false;

         // Forces the first Refresh to run the full layout pass as well as the text update.
         labObj2DSlider.isChanged = true;

         Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Clears the selection outline once another object has become the last selected one.
        // Restoring the saved layer also keeps this check from running again until the next
        // OnMouseDown.
        if (gameObject.layer == LayerMask.NameToLayer("LabObj3D")
            && Lab3D.lastSelectedGmeObjName != gameObject.name)
        {
            outLine.enabled = false;
            gameObject.layer = iLayerNormal;
        }

        // Long-press detection for a single touch. Any frame with no touch, or with several,
        // resets the timer and the moved flag below, so fTouchTime roughly marks when the touch
        // began.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else
            {
                Touch touch1 = Input.GetTouch(0);
                // Opens the menu only if the touch ended at least 0.5 s after the timer reset, did
                // not move, and the object is selected. The timer is reset here so the same
                // release cannot trigger twice.
                if (touch1.phase == TouchPhase.Ended
                    && Time.realtimeSinceStartup - fTouchTime > 0.50
                    && !isTouchMoved)
                {
                    fTouchTime = Time.realtimeSinceStartup;

                    if (gameObject.layer == LayerMask.NameToLayer("LabObj3D"))
                    {
                        PopMenu();
                    }
                }
            }

            // Moving more than 10 pixels from the start point marks the touch as moved and
            // restarts the timer, so a drag never counts as a long press.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReSetPosition()
    {
        // Recomputes textPosition, the stored offset that LateUpdate applies. Without a link it is
        // simply the object's own position. A link whose object is gone is dropped.
        if (labObj2DSlider.labObjTextLink == null)
        {
            labObj2DSlider.textPosition = (Vector2)labObj2DSlider.gmeObj.transform.position;
        }
        else if (labObj2DSlider.labObjTextLink.gmeObj == null)
        {
            labObj2DSlider.labObjTextLink = null;
        }
        else if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObject3DPanelCurve")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObject3DPanelTable"))
        {
            // Table and curve objects are compared by their transform positions directly. The
            // difference is divided by the canvas scale, so the offset is kept in unscaled units.
            // With the link at x 300, this object at x 200 and a canvas scale of 0.5, the stored
            // offset is 200.
            labObj2DSlider.textPosition = new Vector2(
                (labObj2DSlider.labObjTextLink.gmeObj.transform.position.x -
                    labObj2DSlider.gmeObj.transform.position.x)
                / gmeCanvasMain.transform.localScale.x,
                (labObj2DSlider.labObjTextLink.gmeObj.transform.position.y -
                    labObj2DSlider.gmeObj.transform.position.y)
                / gmeCanvasMain.transform.localScale.y);
        }
        else
        {
            // Any other linked object is projected to screen space first, and the result is
            // divided by the x scale only.
            Vector2 v = Camera.main.WorldToScreenPoint(
                labObj2DSlider.labObjTextLink.gmeObj.transform.position);
            labObj2DSlider.textPosition = (v - (Vector2)labObj2DSlider.gmeObj.transform.position)
                                          / gmeCanvasMain.transform.localScale.x;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        // A screen size change forces a full relayout, resets the scale to 1, and recomputes the
        // link offset.
        if (fScreenWidth != Screen.width
            || fScreenHeight != Screen.height)
        {
            labObj2DSlider.isChanged = true;

            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;

            gameObject.transform.localScale = new Vector3(1, 1, 1);

            ReSetPosition();
        }

        Refresh();

        if (isHandleDown)
        {
            // Slider to variable. Only non-string variables are written, using the slider value
            // formatted with Lab3D.strNumberRule.
            int iBLHead = LabProgram.NameToIndex(labObj2DSlider.strBL);

            if (iBLHead == -1)
            {
                gmeTextTiShi.SetActive(true);
                gmeTextTiShi.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                gmeTextTiShi.gameObject.SetActive(false);

                if (LabProgram.BLs[iBLHead].strType != "string")
                {
                    LabProgram.BL bl = LabProgram.BLs[iBLHead];

                    float f = slider.value;
                    bl.strValue = f.ToString(Lab3D.strNumberRule);

                    int iPos;
                    iPos = LabProgram.BLs[iBLHead].name.IndexOf("[");

                    // A variable name with a bracket is split at the first "[". For "Ball[x]",
                    // strHead is "Ball" and strTail is "x]", with the closing bracket kept. The
                    // value is handed over in LabProgram.strValue_tmp, set just before the
                    // SendMessage call; only the tail is passed as the message argument.
                    if (iPos != -1)
                    {
                        string strHead;
                        strHead = LabProgram.BLs[iBLHead].name.Substring(0, iPos);

                        string strTail;
                        strTail = LabProgram.BLs[iBLHead].name.Substring(iPos + 1,
                                                                         LabProgram.BLs[iBLHead].name
                                                                                    .Length - iPos - 1);

                        LabObject labObjectHead = Lab3D.FindLabObjectByShowName(strHead);

                        if (null != labObjectHead)
                        {
                            LabProgram.strValue_tmp = LabProgram.BLs[iBLHead].strValue;
                            labObjectHead.gmeObj.SendMessage("SetPropertyValue", strTail);
                        }
                    }
                }
            }
        }
        else
        {
            int iBLHead = LabProgram.NameToIndex(labObj2DSlider.strBL);

            if (iBLHead == -1)
            {
                gmeTextTiShi.SetActive(true);
                gmeTextTiShi.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                gmeTextTiShi.gameObject.SetActive(false);

                // Variable to slider. The variable's strValue is expected to be numeric text,
                // because float.Parse throws on anything else. A zero-width range pins the slider
                // at fMin.
                float fBLValue = float.Parse(LabProgram.BLs[iBLHead].strValue);

                if (System.Math.Abs(labObj2DSlider.fMax - labObj2DSlider.fMin) > 0)
                {
                    slider.value = fBLValue;
                }
                else
                {
                    slider.value = labObj2DSlider.fMin;
                }
            }
        }

        // While the object is selected and its text position is not locked, the offset is
        // recomputed from where the object now is, so dragging it changes the offset. In the other
        // cases the stored offset is applied to place the object.
        bool isSelected = gameObject.layer == LayerMask.NameToLayer("LabObj3D");

        if (isSelected && !labObj2DSlider.isTextPositionLock)
        {
            ReSetPosition();
        }
        else if (labObj2DSlider.labObjTextLink == null)
        {
            if (isSelected)
            {
                transform.position = labObj2DSlider.textPosition;
            }
        }
        else if (labObj2DSlider.labObjTextLink.gmeObj == null)
        {
            labObj2DSlider.labObjTextLink = null;
        }
        else if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObject3DPanelCurve")
                 || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObject3DPanelTable"))
        {
            // This is the inverse of ReSetPosition. Using the earlier numbers, 300 minus 200 times
            // 0.5 puts the object back at 200.
            transform.position =
                (Vector2) (labObj2DSlider.labObjTextLink.gmeObj.transform.position -
                           labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else
        {
            transform.position =
                (Vector2) (Camera.main.WorldToScreenPoint(
                               labObj2DSlider.labObjTextLink.gmeObj.transform.position) -
                           labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        string strText = labObj2DSlider.strHandleText;

        // Every "[name]" token in the handle text is replaced with that variable's value formatted
        // by Lab3D.strNumberRule. A variable whose strValue is not numeric is shown as it is.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (strText.Contains("[" + LabProgram.BLs[i].name + "]"))
            {
                float f;
                string strValue = float.TryParse(LabProgram.BLs[i].strValue, out f) ? f.ToString(Lab3D.strNumberRule) : LabProgram.BLs[i].strValue;

                strText = strText.Replace("[" + LabProgram.BLs[i].name + "]",
                                          strValue);
            }
        }

        // Text styling runs when the substituted text differs from what is shown, or when a
        // relayout is pending. A font or style name that is not recognised leaves the current one
        // in place.
        if (strText != textHandle.text || labObj2DSlider.isChanged)
        {
            textHandle.fontSize = (int)labObj2DSlider.textSize;

            if ("Arial".Equals(labObj2DSlider.textFont))
            {
                textHandle.font = font_Arial;
            }
            else if ("simhei".Equals(labObj2DSlider.textFont))
            {
                textHandle.font = font_simhei;
            }
            else if ("simkai".Equals(labObj2DSlider.textFont))
            {
                textHandle.font = font_simkai;
            }

            if ("Normal".Equals(labObj2DSlider.textFontStyle))
            {
                textHandle.fontStyle = FontStyle.Normal;
            }
            else if ("Bold".Equals(labObj2DSlider.textFontStyle))
            {
                textHandle.fontStyle = FontStyle.Bold;
            }
            else if ("Italic".Equals(labObj2DSlider.textFontStyle))
            {
                textHandle.fontStyle = FontStyle.Italic;
            }
            else if ("BoldItalic".Equals(labObj2DSlider.textFontStyle))
            {
                textHandle.fontStyle = FontStyle.BoldAndItalic;
            }

            textHandle.text = strText;

            textHandle.color = labObj2DSlider.textColor;

            shadowTextHandle.effectColor = labObj2DSlider.textShadowColor;
            shadowTextHandle.effectDistance = new Vector2(labObj2DSlider.fShadowDeep,
                                                -labObj2DSlider.fShadowDeep);

            imagePanelTextHandle.color = labObj2DSlider.textBGColor;

            // When iPlayStation is 0 or 2, the background panel fits the text with 8 units of
            // padding; for example, a preferred width of 100 gives 108. In every other case the
            // panel only grows wider to fit and never shrinks.
            if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
            {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    textHandle.preferredWidth + 8,
                    textHandle.preferredHeight + 8);
            }
            else if (textHandle.preferredWidth + 8 > gmePanelTextHandle.GetComponent<RectTransform>()
                                                                       .sizeDelta.x)
            {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    textHandle.preferredWidth + 8,
                    textHandle.preferredHeight + 8);
            }
        }

        // The layout below runs once per change. The flag is cleared first, so the next frame
        // skips it unless something sets isChanged again.
        if (!labObj2DSlider.isChanged)
        {
            return;
        }

        labObj2DSlider.isChanged = false;

        float fR, fLength;
        fR = labObj2DSlider.fR;
        // Thickness is scaled by fR/20. The length in sizeDelta is divided by the same factor, so
        // the drawn length stays at labObj2DSlider.fLength. With fR 40 the scale is 2 and
        // sizeDelta.x is fLength/2, while the 20-unit height is drawn as 40.
        fLength = fR / 20f;

         gmeSlider.transform.localScale = new Vector3(fLength, fLength, fLength);
         gmeSlider.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DSlider.fLength / fLength, 20);

        imageBackground.color = labObj2DSlider.colBG;
         imageFill.color = labObj2DSlider.colFill;
        imageHandle.color = labObj2DSlider.colHandle;
         image.color = labObj2DSlider.colRect;

         if (labObj2DSlider.iPutType == 0)
         {
             gmeSlider.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

             gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position
                                                     + labObj2DSlider.vctHandleRelation
                                                     * gmeCanvasMain.transform.localScale.x;

             // The outer panel adds 16 along the length and 12 across the thickness around the
             // slider. In the vertical case below, the two sizes trade places.
             gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DSlider.fLength
                                                                          + 16,
                                                              fLength * 20 + 12);
         }
         else if (labObj2DSlider.iPutType == 1)
         {
             // A vertical slider is rotated 90 degrees, so the label offset's x and y are swapped
             // to keep the label on the same side of the handle. An iPutType other than 0 or 1
             // leaves the rotation and size as they were.
             gmeSlider.transform.localEulerAngles = new Vector3(0f, 0f, 90f);

             gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position
                                                     + new Vector3(labObj2DSlider.vctHandleRelation.y
                                                                   * gmeCanvasMain.transform.localScale.x,
                                                                   labObj2DSlider.vctHandleRelation.x
                                                                   * gmeCanvasMain.transform.localScale.x,
                                                                   0);

             gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength * 20 + 12,
                                                              labObj2DSlider.fLength + 16);
         }

        slider.maxValue = labObj2DSlider.fMax;
        slider.minValue = labObj2DSlider.fMin;

        // The Slider component needs min to be at most max. A reversed range is therefore swapped,
        // and the slider is turned 180 degrees so its visual direction still runs from fMin to
        // fMax.
        if (labObj2DSlider.fMax < labObj2DSlider.fMin)
        {
            slider.maxValue = labObj2DSlider.fMin;
            slider.minValue = labObj2DSlider.fMax;

            gmeSlider.transform.localEulerAngles
                     = new Vector3(0f, 0f, gmeSlider.transform.localEulerAngles.z + 180f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderValueChanged()
    {
        // Keeps the handle label following the handle as the value moves, using the same offset
        // and the same axis swap as Refresh.
        if (labObj2DSlider.iPutType == 0)
        {
            UnityEngine.Transform tf = gmePanelTextHandle.transform;
            Vector3 vct = imageHandle.gameObject.transform.position;
            Vector3 v = labObj2DSlider.vctHandleRelation
                      * gmeCanvasMain.transform.localScale.x;

            tf.position = vct + v;
        }
        else if (labObj2DSlider.iPutType == 1)
        {
            UnityEngine.Transform tf = gmePanelTextHandle.transform;
            Vector3 vct = imageHandle.gameObject.transform.position;
            Vector3 v = new Vector3(labObj2DSlider.vctHandleRelation.y
                                                   * gmeCanvasMain.transform.localScale
                                                                  .x,
                                    labObj2DSlider.vctHandleRelation.x
                                                   * gmeCanvasMain.transform.localScale
                                                                  .x,
                                    0);

            tf.position = vct + v;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHandleDown()
    {
        isHandleDown = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHandleUp()
    {
        isHandleDown = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {
        // Selects the object. Update keeps it selected until lastSelectedGmeObjName names another
        // object.
        Lab3D.lastSelectedGmeObjName = gameObject.name;

        gameObject.layer = LayerMask.NameToLayer("LabObj3D");

        outLine.enabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
        // Opens the menu on release only when Lab3D.mouseState is 2 or 3.
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3)
        {
            PopMenu();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PopMenu()
    {
        // Points the shared pop-up panel at this record, places it 15 pixels right of the pointer,
        // and moves it to the last sibling so it is drawn above the other canvas children.
        cameraMain_S.gmePanelPopMenu.SetActive(true);

        labObj2DSlider.labMenu.iShowType = 2;

        _PanelPopMenu_S panelPopMenu_S;
        panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();

        panelPopMenu_S.labObj = labObj2DSlider;

        panelPopMenu_S.ReSetRect();

        Lab3D.menuLabObject = labObj2DSlider;

        cameraMain_S.gmePanelPopMenu.transform.position
            = Input.mousePosition + new Vector3(15, 0, 0);

        int iCount = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;

        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iCount - 1);

        Lab3D.isMouseCtrlButton = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPropertyPanel()
    {
        
    }
}
