/*
 * A canvas button that registers itself as a lab object, draws its label with program variables
 * filled in, keeps itself at an offset from a linked object on screen, and runs an attached
 * program on press, release or click. Awake builds the LabObject2DButton with defaults and adds it
 * to Lab3D.labObjs, and Start resolves the text link and forces a first Refresh. Each LateUpdate
 * then calls Refresh and repositions the button. Refresh writes to the UI components only when
 * labObj.isChanged is set or a text setting differs from its cached copy. A button handler runs
 * its program through LabProgram.runcx_button; on any result other than 1 it opens a program
 * editor loaded with that program and sets LabProgram.hasError.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Valve.VR;
using System.Linq;
using UnityEngine.EventSystems;

public class _Panel2DButtonObject_S : MonoBehaviour
{
    /// <summary>
    /// The shared record for this button; other code such as the popup menu receives this same
    /// instance.
    /// </summary>
    public LabObject2DButton labObj;

    public GameObject gmeText;
    public Button button;
    public Text uiText;
    public Shadow shadow;
    /// <summary>
    /// Enabled to mark the button as selected; Update keeps it in step with the selection every
    /// frame.
    /// </summary>
    public Outline outLine;

    public GameObject gmeCenter;
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    /// <summary>
    /// Its localScale converts between screen distances and the stored textPosition offset in
    /// ReSetPosition and LateUpdate.
    /// </summary>
    GameObject gmeCanvasMain;

    public GameObject text_Arial;
    public GameObject text_simhei;
    public GameObject text_simkai;
    /// <summary>
    /// Fonts taken from three Text objects found by name in Awake; Refresh picks one of these by
    /// the textFont string.
    /// </summary>
    Font font_Arial;
    Font font_simhei;
    Font font_simkai;

    void Awake()
    {
        gmeCameraMain = GameObject.Find("CameraMain");

        if (gmeCameraMain == null)
        {
            Debug.Log("CameraMain is Not Found!");
        }

        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

        gmeCanvasMain = GameObject.Find("CanvasMain");

        if (gmeCanvasMain == null)
        {
            Debug.LogError("CanvasMain is Not Found!");
        }

        shadow = gmeText.GetComponent<Shadow>();

        text_Arial = GameObject.Find("Text_Arial");
        text_simhei = GameObject.Find("Text_simhei");
        text_simkai = GameObject.Find("Text_simkai");
        // If any of the three font sources is missing, the Find above returns null and this line
        // throws.
        font_Arial = text_Arial.GetComponent<Text>().font;
        font_simhei = text_simhei.GetComponent<Text>().font;
        font_simkai = text_simkai.GetComponent<Text>().font;

        labObj = new LabObject2DButton();

        labObj.gmeObj = gameObject;
        // The post-increment uses the current counter value and then advances it, so ObjNameNO - 1
        // below is the number just used.
        gameObject.name = "Panel2DButtonObject_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // Picks a showName no other registered object already has. On a clash the suffix grows by
        // one and the scan restarts from the first entry, because setting i to -1 lets the loop's
        // i++ make it 0. Example: if the counter was 5 and some object already shows the name
        // ending in 5, the name moves to 6 and every object is checked again.
        int iSameNameCount = 0;
        labObj.showName = "Panel2DButtonObject_S" + (Lab3D.ObjNameNO - 1 + iSameNameCount);

        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iSameNameCount++;
                labObj.showName = "Panel2DButtonObject_S" + (Lab3D.ObjNameNO - 1 + iSameNameCount);
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "Prefabs/Panel2DButtonObject_SN";
        labObj.type = "Panel2DButton";

        // The transform at creation is kept as the object's starting pose.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        // All position, velocity and angle limit types start at 0.
        labObj.limitPXType = 0; labObj.limitPYType = 0; labObj.limitPZType = 0;
        labObj.limitVXType = 0; labObj.limitVYType = 0; labObj.limitVZType = 0;
        labObj.limitEXType = 0; labObj.limitEYType = 0; labObj.limitEZType = 0;

        labObj.textString = "Panel2DButtonObject_S";
        labObj.textColor = new Color(0.2f, 0.2f, 0.2f, 1);
        labObj.textSize = 13;
        labObj.isTextActive = true;
        labObj.isTextShadow = true;
        labObj.isText3D = false;
        labObj.textEulerAngles = Vector3.zero;
        labObj.textShadowColor = new Color(0, 0, 0, 0);
        labObj.textFont = "simhei";
        labObj.textFontStyle = "Normal";
        labObj.textBGColor = new Color(1.0f, 1.0f, 1.0f, 0.125f);

        labObj.iTextLookAtType = 0;
        labObj.strTextLinkOtherObjectShowName = "";
        labObj.isMenuEnable = true;

        // The popup menu has two entries, and iCount and both arrays are sized to match; each
        // entry starts with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "Local Editor";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Remote Control";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "PanelCtrlProgram";

        // Registration comes last so the list never holds a half-filled record.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Runs after the Awake of objects already in the scene, so the lookup by showName can find
    /// objects that registered there.
    /// </summary>
    void Start()
    {
        if (labObj.strTextLinkOtherObjectShowName != "")
        {
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
        }

        // Forcing isChanged makes the first Refresh take the full path, which also sets
        // strExchange before Refresh reads it.
        labObj.isChanged = true;

        Refresh();
    }

	/// <summary>
	/// Touch state for a long press: fTouchTime is reset every frame with no touch and whenever the
	/// finger moves, so on release it marks roughly when the press began.
	/// </summary>
	float fTouchTime ;
	bool isTouchMoved ;
	Vector2 vctTouchPosition ;

    void Update()
    {
        // The outline shows only while the button is on the Move layer and is the last selected
        // object.
        if (gameObject.layer == LayerMask.NameToLayer("Move") && Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            outLine.enabled = true;
        }
        else
        {
            outLine.enabled = false;
        }

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // A still, single touch held longer than 0.5 s opens the menu on release. Example:
                // a touch held for 0.8 s that never strays more than 10 px from where it began
                // passes this test.
                if (Time.realtimeSinceStartup - fTouchTime > 0.5 && !isTouchMoved)
                {
                    fTouchTime = Time.realtimeSinceStartup;

                    if (gameObject.layer == LayerMask.NameToLayer("Move"))
                    {
                        PopMenu();
                    }
                }
            }

            // Moving more than 10 px from the start point marks the touch as a drag; the flag
            // clears only once the number of touches is no longer one.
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

    /// <summary>
    /// Stores where the button sits as textPosition. With no link this is the button's own
    /// position. With a link it is the offset from the linked object, divided by the canvas scale,
    /// which LateUpdate later reverses.
    /// </summary>
    void ReSetPosition()
    {
        Vector2 vctr;

        if (labObj.labObjTextLink == null)
        {
            labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
            return;
        }

        if (labObj.labObjTextLink.gmeObj != null)
        {
            // Objects with these name prefixes have their transform positions used directly. Any
            // other object is first projected to screen space through Camera.main.
            if (labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCylinder") ||
                labObj.labObjTextLink.gmeObj.name.StartsWith("_Panel2D"))
            {
                // Example: linked x of 500, own x of 400 and canvas scale 0.5 give an offset of
                // (500 - 400) / 0.5 = 200.
                labObj.textPosition = new Vector2((labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                    (labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
            }
            else
            {
                vctr = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
                // The x scale of the canvas is applied to both axes here.
                labObj.textPosition = (vctr - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
            }
        }
        else
        {
            // The linked object has been destroyed, so the link is dropped and the next pass
            // treats the button as unlinked.
            labObj.labObjTextLink = null;
        }
    }

    /// <summary>
    /// The last screen size seen; a difference from the current one triggers a full redraw and a
    /// new offset.
    /// </summary>
    float fScreenWidth;
    float fScreenHeight;

    public void LateUpdate()
    {
        // After a resize the scale is put back to 1 and the offset is worked out again from the
        // current position.
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
        {
            labObj.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            ReSetPosition();
        }

        Refresh();

        // The Move layer means the button is being edited. An unlocked button records its current
        // position as the new offset and does not follow its link. A locked button with no link is
        // pinned back to its stored textPosition.
        if (gameObject.layer == LayerMask.NameToLayer("Move"))
        {
            if (labObj.isTextPositionLock == false)
            {
                ReSetPosition();
                return;
            }

            if (labObj.labObjTextLink == null)
            {
                transform.position = labObj.textPosition;
                return;
            }
        }

        if (labObj.labObjTextLink != null)
        {
            if (labObj.labObjTextLink.gmeObj != null)
            {
                if (labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCylinder") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("_Panel2D"))
                {
                    // The reverse of ReSetPosition: with the example there, 500 - 200 * 0.5 = 400,
                    // which returns the button to where it was when the offset was taken.
                    transform.position = (Vector2)(labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
                }
                else
                {
                    transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position) - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
                }
            }
            else
            {
                labObj.labObjTextLink = null;
            }
        }
    }

    /// <summary>
    /// Copies of the last text settings applied. strExchange keeps the raw label text, with
    /// variable tokens still in it, for the replacement step.
    /// </summary>
    string oldTextString;
    string oldFontName;
    string oldFontStyle;
    float oldTextSize;
    string strExchange;

    /// <summary>
    /// Works in two stages. Changed text settings are pushed to uiText first. Then every {$name@}
    /// token is replaced, and all visual properties are written only if the result differs or a
    /// change is pending.
    /// </summary>
    public void Refresh()
    {
        float fVal;
        string strDNName;
        string strText;

        if (oldTextString != labObj.textString ||
            oldTextSize != labObj.textSize ||
            oldFontName != labObj.textFont ||
            oldFontStyle != labObj.textFontStyle ||
            labObj.isChanged
            )
        {
            // Setting this here lets the rest of the method rewrite colors, size and button colors
            // along with the text.
            labObj.isChanged = true;

            oldTextString = labObj.textString;
            strExchange = oldTextString;
            oldTextSize = labObj.textSize;
            oldFontName = labObj.textFont;
            oldFontStyle = labObj.textFontStyle;

            uiText.fontSize = (int)oldTextSize;

            // A font name other than these three leaves the current font unchanged, and the same
            // holds below for an unknown style name.
            if (labObj.textFont == "Arial")
            {
                uiText.font = font_Arial;
            }
            else if (labObj.textFont == "simhei")
            {
                uiText.font = font_simhei;
            }
            else if (labObj.textFont == "simkai")
            {
                uiText.font = font_simkai;
            }

            if (labObj.textFontStyle == "Normal")
            {
                uiText.fontStyle = FontStyle.Normal;
            }
            else if (labObj.textFontStyle == "Bold")
            {
                uiText.fontStyle = FontStyle.Bold;
            }
            else if (labObj.textFontStyle == "Italic")
            {
                uiText.fontStyle = FontStyle.Italic;
            }
            else if (labObj.textFontStyle == "BoldAndItalic")
            {
                uiText.fontStyle = FontStyle.BoldAndItalic;
            }

            // uiText briefly shows the raw text, so a label that has tokens always differs from
            // the expanded text at the check below and gets rewritten.
            uiText.text = oldTextString;
        }

        strText = strExchange;

        // Example: the label "v={$v@}" with a variable v whose strValue is "3.5" becomes "v="
        // followed by 3.5 formatted with Lab3D.strNumberRule.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            strDNName = LabProgram.BLs[i].name;

            if (strText.Contains("{$" + strDNName + "@}"))
            {
                // A variable whose strValue is not numeric is left unexpanded. The invariant
                // culture is tried first, then the current culture.
                if (!float.TryParse(LabProgram.BLs[i].strValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fVal) &&
                    !float.TryParse(LabProgram.BLs[i].strValue, out fVal))
                {
                    continue;
                }
                strText = strText.Replace("{$" + strDNName + "@}", fVal.ToString(Lab3D.strNumberRule));
            }
        }

        // Catches variable values that changed while the template stayed the same.
        if (strText != uiText.text)
        {
            labObj.isChanged = true;
        }

        if (!labObj.isChanged)
        {
            return;
        }

        labObj.isChanged = false;

        uiText.text = strText;
        uiText.color = labObj.textColor;

        shadow.effectColor = labObj.textShadowColor;
        // The shadow is offset right and down by the same depth.
        shadow.effectDistance = new Vector2(labObj.fShadowDeep, -labObj.fShadowDeep);

        base.gameObject.GetComponent<Image>().color = labObj.textBGColor;
        // The background gets 10 units more than the stored width.
        base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj.fWidth + 10, labObj.fHeight);

        // ColorBlock is a struct, so it is copied, edited, and assigned back for the button to
        // take it.
        ColorBlock cb = button.colors;
        cb.normalColor = labObj.colNormal;
        cb.highlightedColor = labObj.colHighlight;
        cb.pressedColor = labObj.colPressed;
        button.colors = cb;
    }

    /// <summary>
    /// Selects the button, then runs its press program. While LabProgram.hasError is true, this
    /// handler and the other two return at their first check.
    /// </summary>
    public void OnButtonDown()
    {
        int iErrorLineNO;
        GameObject gmeTmp;

        Lab3D.isMouseCtrlButton = true;
        Lab3D.lastSelectedGmeObjName = gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("Move");
        outLine.enabled = true;

        if (LabProgram.hasError == true)
        {
            return;
        }

        // A result of 1 ends the handler. Any other result leads to the editor below.
        iErrorLineNO = LabProgram.runcx_button(labObj.strCXs_Down);

        if (iErrorLineNO == 1)
        {
            return;
        }

        if (Lab3D.iPlayStation == 1)
        {
            // During play (iPlayStation 1) the simulation is paused before the editor appears.
            GameObject.Find("RunNewton").GetComponent<RunNewton_S>().PauseNewton();
        }

        // Only one editor at a time: if one is already open, only the flag is set.
        if (GameObject.Find("_PanelProgramEditor") != null)
        {
            LabProgram.hasError = true;
            return;
        }

        // The editor reads the program from strCXs_tmp, so the buffer is cleared and refilled with
        // this handler's lines.
        LabProgram.strCXs_tmp.Clear();

        int i = 0;

        for (i = 0; i < labObj.strCXs_Down.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Down[i]);
        }

        gmeTmp = (GameObject)Instantiate(Resources.Load("_PanelProgramEditor"), Vector3.zero, Quaternion.identity);
        gmeTmp.transform.SetParent(gmeCanvasMain.transform);
        // All three axes use the ratio PanelFormScaleBase / PanelFormScale. Example: a base of 1
        // and a scale of 2 give 0.5.
        gmeTmp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // Anchored half the canvas width to the left of its anchor.
        gmeTmp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2, 0);
        gmeTmp.GetComponent<_PanelProgramEditor_S>().textTitle.text = "<< 面板程序 -\"" + labObj.showName + "\" 的按下程序 >>";
        // The object name and the type tell the editor which of the three programs it holds.
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXType = "PanelDown";

        // In 3D or VR mode z is set to 0 so the panel lies in the canvas plane.
        if (CameraMain_S.Is3D == true || CameraMain_S.IsVR == true)
        {
            gmeTmp.transform.localPosition = new Vector3(gmeTmp.transform.localPosition.x, gmeTmp.transform.localPosition.y, 0);
        }

        LabProgram.hasError = true;
    }

    /// <summary>
    /// Release handler. It can open the popup menu first, then follows the same run-or-edit path as
    /// OnButtonDown with strCXs_Up and the type "PanelUp".
    /// </summary>
    public void OnButtonUp()
    {
        int iErrorLineNO;
        GameObject gmeTmp;

        // The menu opens on release only when not playing, when Lab3D.mouseState is 2, and when no
        // modal level is showing.
        if (Lab3D.iPlayStation == 0 && Lab3D.mouseState == 2 && Lab3D.iShowModalLevel == 0)
        {
            PopMenu();
        }

        if (LabProgram.hasError == true)
        {
            return;
        }

        iErrorLineNO = LabProgram.runcx_button(labObj.strCXs_Up);

        if (iErrorLineNO == 1)
        {
            return;
        }

        if (Lab3D.iPlayStation == 1)
        {
            GameObject.Find("RunNewton").GetComponent<RunNewton_S>().PauseNewton();
        }

        if (GameObject.Find("_PanelProgramEditor") != null)
        {
            LabProgram.hasError = true;
            return;
        }

        LabProgram.strCXs_tmp.Clear();

        int i = 0;

        for (i = 0; i < labObj.strCXs_Up.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Up[i]);
        }

        gmeTmp = (GameObject)Instantiate(Resources.Load("_PanelProgramEditor"), Vector3.zero, Quaternion.identity);
        gmeTmp.transform.SetParent(gmeCanvasMain.transform);
        gmeTmp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeTmp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2, 0);
        gmeTmp.GetComponent<_PanelProgramEditor_S>().textTitle.text = "<< 面板程序 -\"" + labObj.showName + "\" 的按下程序 >>";
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXType = "PanelUp";

        if (CameraMain_S.Is3D == true || CameraMain_S.IsVR == true)
        {
            gmeTmp.transform.localPosition = new Vector3(gmeTmp.transform.localPosition.x, gmeTmp.transform.localPosition.y, 0);
        }

        LabProgram.hasError = true;
    }

    /// <summary>
    /// Same run-or-edit path with strCXs_Click and the type "PanelClick". It neither selects the
    /// button nor opens the menu.
    /// </summary>
    public void OnButtonClick()
    {
        int iErrorLineNO;
        GameObject gmeTmp;

        if (LabProgram.hasError == true)
        {
            return;
        }

        iErrorLineNO = LabProgram.runcx_button(labObj.strCXs_Click);

        if (iErrorLineNO == 1)
        {
            return;
        }

        if (Lab3D.iPlayStation == 1)
        {
            GameObject.Find("RunNewton").GetComponent<RunNewton_S>().PauseNewton();
        }

        if (GameObject.Find("_PanelProgramEditor") != null)
        {
            LabProgram.hasError = true;
            return;
        }

        LabProgram.strCXs_tmp.Clear();

        int i = 0;

        for (i = 0; i < labObj.strCXs_Click.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Click[i]);
        }

        gmeTmp = (GameObject)Instantiate(Resources.Load("_PanelProgramEditor"), Vector3.zero, Quaternion.identity);
        gmeTmp.transform.SetParent(gmeCanvasMain.transform);
        gmeTmp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeTmp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2, 0);
        gmeTmp.GetComponent<_PanelProgramEditor_S>().textTitle.text = "<< 面板程序 -\"" + labObj.showName + "\" 的按下程序 >>";
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
        gmeTmp.GetComponent<_PanelProgramEditor_S>().strCXType = "PanelClick";

        if (CameraMain_S.Is3D == true || CameraMain_S.IsVR == true)
        {
            gmeTmp.transform.localPosition = new Vector3(gmeTmp.transform.localPosition.x, gmeTmp.transform.localPosition.y, 0);
        }

        LabProgram.hasError = true;
    }

    /// <summary>
    /// Selects the button the same way OnButtonDown does, putting it on the Move layer that Update
    /// and LateUpdate check.
    /// </summary>
    public void OnMouseDown()
    {
        #region 处理鼠标事件

        Lab3D.lastSelectedGmeObjName = gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("Move");
        outLine.enabled = true;

        #endregion
    }

    /// <summary>
    /// Opens the popup menu only when Lab3D.mouseState is 2 and no modal level is showing.
    /// </summary>
    public void OnMouseUp()
    {
        #region 处理鼠标事件

        if (Lab3D.mouseState != 2)
        {
            return;
        }

        if (Lab3D.iShowModalLevel != 0)
        {
            return;
        }

        PopMenu();

        #endregion
    }

    /// <summary>
    /// Shows the one popup menu owned by CameraMain_S for this button and records it in
    /// Lab3D.menuLabObject.
    /// </summary>
    public void PopMenu()
    {
        _PanelPopMenu_S panelPopMenu_S;
        int siblingIndex;

        cameraMain_S.gmePanelPopMenu.SetActive(true);
        labObj.labMenu.iShowType = 2;
        panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
        panelPopMenu_S.labObj = labObj;

        // The menu is given labObj before ReSetRect is called.
        panelPopMenu_S.ReSetRect();

        Lab3D.menuLabObject = labObj;

        // Placed 15 px to the right of the mouse.
        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0);

        // Making it the last sibling draws it above the other children of its parent.
        siblingIndex = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(siblingIndex - 1);

        // Clears the flag that OnButtonDown set.
        Lab3D.isMouseCtrlButton = false;
    }

    public void SetPropertyPanel()
    {
    }

    /// <summary>
    /// Lays out the label text again at the size of its rect and returns the center of one
    /// character as the average of its four quad corners, divided by the canvas scaleFactor.
    /// Example: character 2 uses vertices 8 to 11. An index past the generated vertices throws.
    /// </summary>
    private Vector3 CalculateCharPos(Canvas targetCanvas, Text targetText, int targetCharIndex)
    {
        var verts = targetText.text;
        var foo = new TextGenerator(verts.Length);
        foo.Populate(verts, targetText.GetGenerationSettings(new Vector2(targetText.GetComponent<RectTransform>().rect.size.x, targetText.GetComponent<RectTransform>().rect.size.y)));

        var scaleFactor = targetCanvas.scaleFactor;

        var charIndex = targetCharIndex * 4;

        var p1 = foo.verts[charIndex + 0].position / scaleFactor;
        var p2 = foo.verts[charIndex + 1].position / scaleFactor;
        var p3 = foo.verts[charIndex + 2].position / scaleFactor;
        var p4 = foo.verts[charIndex + 3].position / scaleFactor;

        return (p1 + p2 + p3 + p4) / 4; // Avg.
    }

    /// <summary>
    /// Vertices 0 and 2 are diagonal corners of a character's quad, so the difference of their y
    /// values gives the height in canvas units.
    /// </summary>
    private float CalculateCharHeight(Canvas targetCanvas, Text targetText, int targetCharIndex)
    {
        var verts = targetText.text;
        var foo = new TextGenerator(verts.Length);
        foo.Populate(verts, targetText.GetGenerationSettings(new Vector2(targetText.GetComponent<RectTransform>().rect.size.x, targetText.GetComponent<RectTransform>().rect.size.y)));

        var scaleFactor = targetCanvas.scaleFactor;

        var charIndex = targetCharIndex * 4;

        var p1 = foo.verts[charIndex + 0].position / scaleFactor;
        var p2 = foo.verts[charIndex + 2].position / scaleFactor;

        return p1.y - p2.y;
    }

    /// <summary>
    /// Uses the same diagonal corners as CalculateCharHeight, with the difference of their x values
    /// giving the width.
    /// </summary>
    private float CalculateCharWidth(Canvas targetCanvas, Text targetText, int targetCharIndex)
    {
        var verts = targetText.text;
        var foo = new TextGenerator(verts.Length);
        foo.Populate(verts, targetText.GetGenerationSettings(new Vector2(targetText.GetComponent<RectTransform>().rect.size.x, targetText.GetComponent<RectTransform>().rect.size.y)));

        var scaleFactor = targetCanvas.scaleFactor;

        var charIndex = targetCharIndex * 4;

        var p1 = foo.verts[charIndex + 0].position / scaleFactor;
        var p2 = foo.verts[charIndex + 2].position / scaleFactor;

        return p2.x - p1.x;
    }
}
