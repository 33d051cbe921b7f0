/*
 * Edits the properties of one 2D button object in a settings panel. Start fills the inputs,
 * dropdowns, colour swatches and toggle from the last selected object and rebuilds the link
 * dropdown from the scene's objects. OnApply checks the text, size and font-size entries, then
 * writes every value back to the object and works out its text position from the chosen link.
 * OnOkClick closes the panel only after a successful apply. The three program handlers each copy
 * one event's command list into the shared LabProgram.strCXs_tmp buffer before opening a program
 * editor panel for that event.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DButtonObjectSetting_S : MonoBehaviour
{ 
    /// <summary>
    /// The object under edit, set once in Start; every handler after that reads and writes this one
    /// instance.
    /// </summary>
    LabObject2DButton labObj=null;
    /// <summary>
    /// The main canvas. OnApply divides by its local scale to turn world offsets into canvas units.
    /// </summary>
    GameObject gmeCanvasMain;

    public Text textTitle;
    public InputField inputFieldText;
    public InputField inputFieldWidth;
    public InputField inputFieldHeight;

    public Image imageButtonColor;
    public Image imageButtonHighLightColor;
    public Image imageButtonDownColor;
    public Image imageTextColor;
    public Image imageBGColor;

    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public Dropdown dropDownRelativeType;

    public Toggle toggleIsTextPositionLock;

    void Start ()
    {
        gmeCanvasMain = GameObject.Find(Lab3D.CanvasMain);

        if (gmeCanvasMain == null)
            Debug.LogError("gmeCanvasMain not found");

        // The object being edited is whichever one was last selected. If it is missing or not a 2D
        // button, the fields are left unfilled, OnApply writes nothing and the program buttons
        // fail on the null labObj.
        labObj = (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName)) as LabObject2DButton;
        if (labObj == null)
            return;

        // Turns off the object's Outline component while the panel is open.
        labObj.gmeObj.GetComponent<Outline>().enabled =false;

        textTitle.text = labObj.showName;
        inputFieldText.text = labObj.textString;
        inputFieldWidth.text = (labObj.fWidth.ToString());
        inputFieldHeight.text = (labObj.fHeight.ToString());
        imageButtonColor.color = labObj.colNormal;
        imageButtonHighLightColor.color = labObj.colHighlight;
        imageButtonDownColor.color = labObj.colPressed;
        imageTextColor.color = labObj.textColor;
        imageBGColor.color = labObj.textBGColor;

        int i, j;

        // Selects the font entry whose text equals the stored font name. If nothing matches, the
        // dropdown keeps its current value. The style loop below works the same way.
        for (i = 0; i < dropDownFontName.options.Count; i++)
        {
            if (dropDownFontName.options[i].text == labObj.textFont)
            {
                dropDownFontName.value = i;
                break;
            }
        }

        for (j = 0; j < dropDownFontStyle.options.Count; j++)
        {
            if (dropDownFontStyle.options[j].text == labObj.textFontStyle)
            {
                dropDownFontStyle.value = j;
                break;
            }
        }

        // Shows two decimals, so a size of 14 appears as "14.00". OnApply parses it back with
        // float.Parse.
        inputFieldFontSize.text = (labObj.textSize.ToString("F2"));

        // The link list is rebuilt on each open. Index 0 is the "无" entry, which OnApply reads as
        // "no link". Every other object in Lab3D.labObjs then follows in list order, skipping the
        // edited object itself.
        dropDownRelativeType.options.Clear();

        UnityEngine.UI.Dropdown.OptionData da = new UnityEngine.UI.Dropdown.OptionData();
        da.text = "无";
        dropDownRelativeType.options.Add(da);

        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {            
            if (Lab3D.labObjs[i] == labObj)
                continue;

            UnityEngine.UI.Dropdown.OptionData d = new UnityEngine.UI.Dropdown.OptionData();
            d.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(d);
        }

        dropDownRelativeType.value = 0;

        // Finds the current link by display name. The first option with equal text is chosen; with
        // no match, the selection stays at "无".
        if (labObj.labObjTextLink != null)
        {
            for (j = 0; j < dropDownRelativeType.options.Count; j++)
            {
                if (dropDownRelativeType.options[j].text == labObj.labObjTextLink.showName)
                {
                    dropDownRelativeType.value = j;
                    break;
                }
            }
        }

        toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnImageButtonColorClick()
    {
        // Each swatch click passes its Image's GameObject and current colour to the colour box.
        // OnApply later copies the colours from these Images' color values onto the object.
        CameraMain_S camMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        camMain.ShowColorBox(imageButtonColor.gameObject, imageButtonColor.color );
    }
    public void OnImageButtonHighLightClick()
    {
        CameraMain_S camMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        camMain.ShowColorBox(imageButtonHighLightColor.gameObject, imageButtonHighLightColor.color );
    }
    public void OnImageButtonDownClick()
    {
        CameraMain_S camMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        camMain.ShowColorBox(imageButtonDownColor.gameObject, imageButtonDownColor.color );
    }
    public void OnImageTextColorClick()
    {
        CameraMain_S camMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        camMain.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }
    public void OnImageTextGBColorClick()
    {
        //文字背景色
        CameraMain_S camMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        camMain.ShowColorBox(imageBGColor.gameObject, imageBGColor.color );
    }

    /// <summary>
    /// If any check fails, OnApply leaves isApplyOK false and shows a message, so the panel stays
    /// open for correction.
    /// </summary>
    public void OnOkClick()
    {
        OnApply();
        if (isApplyOK)
            Destroy(gameObject);
    }

    /// <summary>
    /// Result of the latest OnApply. OnOkClick reads it to decide whether to destroy the panel.
    /// </summary>
    bool isApplyOK=false;

    public void OnApply()
    {
        float v;

        // With no object to edit, apply counts as a success, so OK can still close the panel.
        if (labObj == null)
        {
            isApplyOK = true;
            return;
        }
        isApplyOK = false;

        if (inputFieldText.text == string.Empty)
        {
            Lab3D.ShowMessageBox("提示", "请输入按钮名称", 0, inputFieldText);
            return;
        }

        // Width and height must parse and lie in 10 to 500, both ends included. For example, "9.5"
        // and "abc" are rejected, while "10" and "500" pass. Each failure focuses its own field.
        if (float.TryParse(inputFieldWidth.text, out v))
        {
            if (v < 10)
            {
                Lab3D.ShowMessageBox("提示", "宽度范围为10~500", 0, inputFieldWidth);
                return;
            }

            if (v > 500)
            {
                Lab3D.ShowMessageBox("提示", "宽度范围为10~500", 0, inputFieldWidth);
                return;
            }
        }
        else
        {
            Lab3D.ShowMessageBox("提示", "宽度范围为10~500", 0, inputFieldWidth);
            return;
        }

        if (float.TryParse(inputFieldHeight.text, out v))
        {
            if (v < 10)
            {
                Lab3D.ShowMessageBox("提示", "高度范围为10~500", 0, inputFieldHeight);
                return;
            }

            if (v > 500)
            {
                Lab3D.ShowMessageBox("提示", "高度范围为10~500", 0, inputFieldHeight);
                return;
            }
        }
        else
        {
            Lab3D.ShowMessageBox("提示", "高度范围为10~500", 0, inputFieldHeight);
            return;
        }

        // Font size must lie in 5 to 100. Unlike width and height, a non-numeric entry gets a
        // separate "enter a valid number" message.
        if (float.TryParse(inputFieldFontSize.text, out v))
        {
            if (v < 5)
            {
                Lab3D.ShowMessageBox("提示", "文字大小范围为5~100", 0, inputFieldFontSize);
                return;
            }

            if (v > 100)
            {
                Lab3D.ShowMessageBox("提示", "文字大小范围为5~100", 0, inputFieldFontSize);
                return;
            }
        }
        else
        {
            Lab3D.ShowMessageBox("提示", "请输入有效的数字", 0, inputFieldFontSize);
            return;
        }

        // Writing starts only after all three numeric checks pass, so a rejected entry never
        // leaves the object half-updated.
        labObj.isChanged = true;


        labObj.colNormal = imageButtonColor.color;
        labObj.colHighlight = imageButtonHighLightColor.color;
        labObj.colPressed = imageButtonDownColor.color;

        labObj.textString = inputFieldText.text;
        labObj.textColor = imageTextColor.color;
        labObj.textBGColor = imageBGColor.color;
        // Font and style are stored as the selected options' display text, which Start matches
        // again the next time the panel opens.
        labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
        labObj.textSize = float.Parse(inputFieldFontSize.text);

        labObj.fWidth = float.Parse(inputFieldWidth.text);
        labObj.fHeight = float.Parse(inputFieldHeight.text);

        // The link is looked up again by display name, so labObjTextLink becomes null if no object
        // has that name. In that case the stored name is kept but textPosition is left unchanged.
        if (dropDownRelativeType.options[dropDownRelativeType.value].text != "无")
        {
            labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);

            if (labObj.labObjTextLink != null)
            {
                string linkName = labObj.labObjTextLink.gmeObj.name;

                // For links whose GameObject name starts with one of these prefixes, the text
                // position is the world-space offset from the button to the linked object, divided
                // by the canvas scale on each axis. Example: link x=300, button x=100, canvas
                // scale 0.5 gives x=400.
                if (linkName.StartsWith("LabObjectTable") || linkName.StartsWith("LabObjectCurve")
                    || linkName.StartsWith("LabObjectTypeA") || linkName.StartsWith("LabObjectTypeB"))
                {
                    labObj.textPosition = new Vector2((labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
                }
                else
                {
                    // Other links are projected to screen space first, and the button's own
                    // position is subtracted. Both axes are then divided by the canvas x scale.
                    Vector2 v2 = (Vector2)Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position) - (Vector2)labObj.gmeObj.transform.position;
                    v2 /= gmeCanvasMain.transform.localScale.x;
                    labObj.textPosition = v2;
                }
            }

        }
        else
        {
            // With no link, the text position is just the button's own position, and both link
            // fields are reset.
            labObj.strTextLinkOtherObjectShowName = "无";
            labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
            labObj.labObjTextLink = null;
        }

        labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;

        isApplyOK = true;
    }

    /// <summary>
    /// Copies this button's Click commands into the shared temporary list for the editor to load.
    /// The local gmeCanvasMain hides the field of the same name, and it is looked up again on each
    /// click.
    /// </summary>
    public void OnButtonProgramClick()
    {
        GameObject gmeCanvasMain = GameObject.Find(Lab3D.CanvasMain);

        LabProgram.strCXs_tmp.Clear();

        for (int i = 0; i < labObj.strCXs_Click.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Click[i]);
        }

        // The editor is told the object name and the event type "Click", then placed under the
        // canvas. Its x anchor is set to minus half the canvas width.
        GameObject gmeProgramSetting = (GameObject)Instantiate(Resources.Load("_Panel_ProgramEditor"), Vector3.zero, Quaternion.identity);

        _PanelProgramEditor_S panelProgram = gmeProgramSetting.GetComponent<_PanelProgramEditor_S>();
        panelProgram.strCXObjectName = labObj.name;
        panelProgram.strCXType = "Click";
        panelProgram.textTitle.text = "命令序列：《" + labObj.showName + "》的《→单击时》";

        gmeProgramSetting.transform.SetParent(gmeCanvasMain.transform);
        RectTransform rt = gmeProgramSetting.GetComponent<RectTransform>();

        Rect r = gmeCanvasMain.GetComponent<RectTransform>().rect;
        rt.anchoredPosition = new Vector2(-r.width / 2, 0);

        // In 3D or VR mode, the panel's local z is forced to 0 so it sits flat on the canvas
        // plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeProgramSetting.transform.localPosition = new Vector3(gmeProgramSetting.transform.localPosition.x, gmeProgramSetting.transform.localPosition.y, 0);
        }

        // Uses a uniform scale of PanelFormScaleBase / PanelFormScale; for example, a base of 1
        // and a scale of 2 give 0.5.
        gmeProgramSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
    }
    /// <summary>
    /// Same steps as the Click handler, but for the Down command list and the event type "Down".
    /// </summary>
    public void OnButtonProgramDown()
    {
        GameObject gmeCanvasMain = GameObject.Find(Lab3D.CanvasMain);

        LabProgram.strCXs_tmp.Clear();

        for (int i = 0; i < labObj.strCXs_Down.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Down[i]);
        }

        GameObject gmeProgramSetting = (GameObject)Instantiate(Resources.Load("_Panel_ProgramEditor"), Vector3.zero, Quaternion.identity);

        _PanelProgramEditor_S panelProgram = gmeProgramSetting.GetComponent<_PanelProgramEditor_S>();
        panelProgram.strCXObjectName = labObj.name;
        panelProgram.strCXType = "Down";
        panelProgram.textTitle.text = "命令序列：《" + labObj.showName + "》的《↓按下时》";

        gmeProgramSetting.transform.SetParent(gmeCanvasMain.transform);
        RectTransform rt = gmeProgramSetting.GetComponent<RectTransform>();

        Rect r = gmeCanvasMain.GetComponent<RectTransform>().rect;
        rt.anchoredPosition = new Vector2(-r.width / 2, 0);

        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeProgramSetting.transform.localPosition = new Vector3(gmeProgramSetting.transform.localPosition.x, gmeProgramSetting.transform.localPosition.y, 0);
        }

        gmeProgramSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
    }
    /// <summary>
    /// Same steps as the Click handler, but for the Up command list and the event type "Up".
    /// </summary>
    public void OnButtonProgramUp()
    {
        GameObject gmeCanvasMain = GameObject.Find(Lab3D.CanvasMain);

        LabProgram.strCXs_tmp.Clear();

        for (int i = 0; i < labObj.strCXs_Up.Count; i++)
        {
            LabProgram.strCXs_tmp.Add(labObj.strCXs_Up[i]);
        }

        GameObject gmeProgramSetting = (GameObject)Instantiate(Resources.Load("_Panel_ProgramEditor"), Vector3.zero, Quaternion.identity);

        _PanelProgramEditor_S panelProgram = gmeProgramSetting.GetComponent<_PanelProgramEditor_S>();
        panelProgram.strCXObjectName = labObj.name;
        panelProgram.strCXType = "Up";
        panelProgram.textTitle.text = "命令序列：《" + labObj.showName + "》的《↑弹起时》";

        gmeProgramSetting.transform.SetParent(gmeCanvasMain.transform);
        RectTransform rt = gmeProgramSetting.GetComponent<RectTransform>();

        Rect r = gmeCanvasMain.GetComponent<RectTransform>().rect;
        rt.anchoredPosition = new Vector2(-r.width / 2, 0);

        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeProgramSetting.transform.localPosition = new Vector3(gmeProgramSetting.transform.localPosition.x, gmeProgramSetting.transform.localPosition.y, 0);
        }

        gmeProgramSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
    }
}
