/*
 * Edits a curve object's display settings and its list of curves through a dialog panel. Start
 * copies the object's fields into the inputs and its curves into a working list, records each
 * curve's editable fields, and builds one row per curve under the content object. A row click
 * calls SelectGme, which highlights the row and loads that curve into the per-curve controls; Add,
 * Modify and Delete then act on the working list and its rows through the shared index. OK checks
 * the name, writes everything back and marks the edit committed; otherwise OnDestroy restores the
 * recorded values, because Modify changes the shared curve objects in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class _PanelCurveObjectSetting_S : MonoBehaviour
{
    public GameObject gmePanelLayer;
    public InputField inputCurveName;
    public InputField inputFieldStrX;
    public InputField inputFieldStrY;
    public InputField inputFieldScaleX;
    public InputField inputFieldScaleY;
    public Image imageBGColor;
    public Image imageFrontColor;
    public Toggle toggleIsDrawLine;
    public Toggle toggleIsDrawSubLine;
    public InputField inputFieldOneName;
    public Dropdown dropdownDataSource;
    public Dropdown dropdownLinkX;
    public Dropdown dropdownLinkY;
    public Dropdown dropdownDrawType;
    public Image imageDrawColor;
    public GameObject gmeContent;
    public Dropdown dropdownListShow;
    public LabObjectCurve labObjCurve;
    public GameObject gmePanelCurveObject;
    /// <summary>
    /// Working list of curves. It holds the same Curve objects as labObjCurve.curves, so per-curve
    /// edits show up on the object at once, while adds and deletes reach labObjCurve.curves only on
    /// OK.
    /// </summary>
    public List<LabObjectCurve.Curve> curves;

    const string strTimeOption = "Time";

    /// <summary>
    /// Position of the selected curve in both curves and gmeContent's children; Modify and Delete
    /// only act while it is in range.
    /// </summary>
    int index;
    bool isSelectingGme;
    bool isModified;
    bool isCommitted;
    /// <summary>
    /// Snapshot taken in Start: each curve, with its five text fields in the order show name,
    /// source type, X name, Y name, draw type, and its colour, all at the same position.
    /// </summary>
    List<LabObjectCurve.Curve> savedCurves = new List<LabObjectCurve.Curve>();
    List<string[]> savedCurveTexts = new List<string[]>();
    List<Color> savedCurveColors = new List<Color>();

    /// <summary>
    /// Keeps Lab3D.iPlayStation as it was when the panel opened, so OnDisable can put it back.
    /// </summary>
    int iPlayStation;
    // Start is called before the first frame update
    void Start()
    {
        iPlayStation = Lab3D.iPlayStation;
        // Only the value 1 is changed while the panel is open; any other value is left as it is.
        if (Lab3D.iPlayStation == 1)
        {
            Lab3D.iPlayStation = 2;
        }

        Lab3D.iEditStation = 0;
        gmePanelLayer.SetActive(true);
        inputCurveName.text = labObjCurve.showName;
        inputFieldStrX.text = labObjCurve.strX;
        inputFieldStrY.text = labObjCurve.strY;
        inputFieldScaleX.text = labObjCurve.fScaleX.ToString();
        inputFieldScaleY.text = labObjCurve.fScaleY.ToString();
        imageBGColor.color = labObjCurve.colBG;
        imageFrontColor.color = labObjCurve.colFront;
        toggleIsDrawLine.isOn = labObjCurve.isShowGrid;
        toggleIsDrawSubLine.isOn = labObjCurve.isShowSubGrid;

        // Maps the stored panel name to a dropdown position; an unknown name leaves the dropdown
        // on its current value.
        if (labObjCurve.strShowWhere == "PanelData_S")
        {
            dropdownListShow.value = 0;
        }
        else if (labObjCurve.strShowWhere == "PanelWeb_S")
        {
            dropdownListShow.value = 1;
        }
        else if (labObjCurve.strShowWhere == "PanelLocal_S")
        {
            dropdownListShow.value = 2;
        }
        else if (labObjCurve.strShowWhere == "PanelBL_S")
        {
            dropdownListShow.value = 3;
        }
        else if (labObjCurve.strShowWhere == "PanelHardware_S")
        {
            dropdownListShow.value = 4;
        }

        // Builds the working list and the rollback snapshot in one pass, so both use the same
        // positions.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            curves.Add(labObjCurve.curves[i]);
            // Keep the editable values so they can be put back if the panel closes without OK.
            LabObjectCurve.Curve c = labObjCurve.curves[i];
            savedCurves.Add(c);
            savedCurveTexts.Add(new string[] { c.strShowName, c.strDataSourceType, c.strNameX, c.strNameY, c.strDrawType });
            savedCurveColors.Add(c.colFront);
        }
        // Clears any rows left in the content object before new rows are added.
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            Destroy(gmeContent.transform.GetChild(i).gameObject);
        }

        // With no curves, no row exists to select, so the per-curve controls are set up for a
        // local source directly: a "nothing" entry followed by one entry per table column.
        if (curves.Count == 0)
        {
            dropdownDataSource.value = 0;
            dropdownLinkX.options.Clear();
            dropdownLinkY.options.Clear();
            UnityEngine.UI.Dropdown.OptionData data = new Dropdown.OptionData();
            data.text = Lab3D.strNothing;
            dropdownLinkX.options.Add(data);
            dropdownLinkY.options.Add(data);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].strClassName == "LabObjectTable")
                {
                    LabObjectTable table = Lab3D.labObjs[i] as LabObjectTable;
                    for (int j = 0; j < table.columns.Count; j++)
                    {
                        data = new Dropdown.OptionData();
                        // Entries read as table name, separator, column name. This is the same
                        // text that is stored in strNameX and strNameY and later matched in
                        // SetSelectedIndex.
                        data.text = table.showName + Lab3D.strID_Colon_Sign + table.columns[j].strShowName;
                        dropdownLinkX.options.Add(data);
                        dropdownLinkY.options.Add(data);
                    }
                }
            }
        }
        else
        {
            // One row per curve, named by its position, with a back-reference to this panel so the
            // row can call SelectGme.
            for (int i = 0; i < curves.Count; i++)
            {
                GameObject gme = GameObject.Instantiate(Resources.Load("Prefabs/S/PanelCurveObject/GmeCurveObjectSetting")
                    , new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gme.name = "GmeCurve" + i;
                gme.transform.SetParent(gmeContent.transform);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = gameObject;
                Lab3D.GetChildGameObjectByName(gme, "TextCurveName").GetComponent<Text>().text = curves[i].strShowName;
                // The first row starts selected, with the highlight colour (RGB 249,199,156) used
                // by SelectGme, and its curve is loaded into the controls.
                if (i == 0)
                {
                    index = i;
                    gme.GetComponent<Image>().color = new Color(249.0f / 255.0f, 199.0f / 255.0f, 156.0f / 255.0f);
                    SetSelectedIndex(i);
                }
            }
        }
        // Each row takes 19.5 units of height; for example, 4 curves give a content height of 78.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * curves.Count);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Restores the saved play station value and sets the edit station back to 1, undoing what
    /// Start changed.
    /// </summary>
    void OnDisable()
    {
        Lab3D.iPlayStation = iPlayStation;
        Lab3D.iEditStation = 1;
    }

    void OnDestroy()
    {
        // Without OK, the shared curves get back the values they had when the panel opened.
        if (isCommitted)
        {
            return;
        }
        // Only curves that existed when the panel opened are restored, including ones deleted from
        // the working list. Curves added during the session are not in the snapshot.
        for (int i = 0; i < savedCurves.Count; i++)
        {
            savedCurves[i].strShowName = savedCurveTexts[i][0];
            savedCurves[i].strDataSourceType = savedCurveTexts[i][1];
            savedCurves[i].strNameX = savedCurveTexts[i][2];
            savedCurves[i].strNameY = savedCurveTexts[i][3];
            savedCurves[i].strDrawType = savedCurveTexts[i][4];
            savedCurves[i].colFront = savedCurveColors[i];
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Rebuilds both link lists when the source type changes. Each list starts with the "nothing"
    /// entry, so position 0 always means no link.
    /// </summary>
    public void OnDataSourceTypeChanged()
    {
        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();
        UnityEngine.UI.Dropdown.OptionData _data = new Dropdown.OptionData();
        _data.text = Lab3D.strNothing;
        dropdownLinkX.options.Add(_data);
        dropdownLinkY.options.Add(_data);

        // A local source lists every table column and switches the draw type to position 2
        // ("Point"). Any other source lists "Time" and then the BL names, and switches the draw
        // type to position 1 ("YLine").
        if (dropdownDataSource.value == 0)
        {
            dropdownDrawType.value = 2;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].strClassName == "LabObjectTable")
                {
                    LabObjectTable table = Lab3D.labObjs[i] as LabObjectTable;
                    for (int j = 0; j < table.columns.Count; j++)
                    {
                        UnityEngine.UI.Dropdown.OptionData data = new Dropdown.OptionData();
                        data.text = table.showName + Lab3D.strID_Colon_Sign + table.columns[j].strShowName;
                        dropdownLinkX.options.Add(data);
                        dropdownLinkY.options.Add(data);
                    }
                }
            }
        }
        else
        {
            dropdownDrawType.value = 1;
            _data = new Dropdown.OptionData();
            _data.text = strTimeOption;
            dropdownLinkX.options.Add(_data);
            dropdownLinkY.options.Add(_data);
            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                UnityEngine.UI.Dropdown.OptionData data = new Dropdown.OptionData();
                data.text = LabProgram.BLs[i].name;
                dropdownLinkX.options.Add(data);
                dropdownLinkY.options.Add(data);
            }
        }

        // Both links go back to "nothing", since the old positions no longer match the new lists.
        dropdownLinkX.value = 0;
        dropdownLinkY.value = 0;
    }

    /// <summary>
    /// Loads curve i into the per-curve controls. Any source type other than "Local" is shown as
    /// the second option, and the link lists are rebuilt for that type before the stored names are
    /// looked up.
    /// </summary>
    void SetSelectedIndex(int i)
    {
        inputFieldOneName.text = curves[i].strShowName;

        if (curves[i].strDataSourceType == "Local")
        {
            dropdownDataSource.value = 0;
        }
        else
        {
            dropdownDataSource.value = 1;
        }
        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();
        UnityEngine.UI.Dropdown.OptionData _data = new Dropdown.OptionData();
        _data.text = Lab3D.strNothing;
        dropdownLinkX.options.Add(_data);
        dropdownLinkY.options.Add(_data);

        if (curves[i].strDataSourceType == "Local")
        {
            for (int k = 0; k < Lab3D.labObjs.Count; k++)
            {
                if (Lab3D.labObjs[k].strClassName == "LabObjectTable")
                {
                    LabObjectTable table = Lab3D.labObjs[k] as LabObjectTable;
                    for (int j = 0; j < table.columns.Count; j++)
                    {
                        UnityEngine.UI.Dropdown.OptionData data = new Dropdown.OptionData();
                        data.text = table.showName + Lab3D.strID_Colon_Sign + table.columns[j].strShowName;
                        dropdownLinkX.options.Add(data);
                        dropdownLinkY.options.Add(data);
                    }
                }
            }
        }
        else
        {
            _data = new Dropdown.OptionData();
            _data.text = strTimeOption;
            dropdownLinkX.options.Add(_data);
            dropdownLinkY.options.Add(_data);
            for (int j = 0; j < LabProgram.BLs.Count; j++)
            {
                UnityEngine.UI.Dropdown.OptionData data = new Dropdown.OptionData();
                data.text = LabProgram.BLs[j].name;
                dropdownLinkX.options.Add(data);
                dropdownLinkY.options.Add(data);
            }
        }

        // The first option whose text equals the stored name is selected; if none matches (for
        // example an empty name or a removed column), the list stays on "nothing" at position 0.
        dropdownLinkX.value = 0;
        for (int j = 0; j < dropdownLinkX.options.Count; j++)
        {
            if (dropdownLinkX.options[j].text == curves[i].strNameX)
            {
                dropdownLinkX.value = j;
                break;
            }
        }
        dropdownLinkY.value = 0;
        for (int k = 0; k < dropdownLinkY.options.Count; k++)
        {
            if (dropdownLinkY.options[k].text == curves[i].strNameY)
            {
                dropdownLinkY.value = k;
                break;
            }
        }

        // An unrecognised draw type leaves the dropdown on its previous value.
        if (curves[i].strDrawType == "XLine")
        {
            dropdownDrawType.value = 0;
        }
        else if (curves[i].strDrawType == "YLine")
        {
            dropdownDrawType.value = 1;
        }
        else if (curves[i].strDrawType == "Point")
        {
            dropdownDrawType.value = 2;
        }
        imageDrawColor.color = curves[i].colFront;
    }

    /// <summary>
    /// Finds gme among the rows by reference, makes its position the current index and highlights
    /// it, and resets every other row to grey (RGB 238,238,238). If gme is not a row, only the
    /// highlights are cleared.
    /// </summary>
    public void SelectGme(GameObject gme)
    {
        isSelectingGme = true;
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            if (gmeContent.transform.GetChild(i).gameObject == gme)
            {
                index = i;
                gme.GetComponent<Image>().color = new Color(249.0f / 255.0f, 199.0f / 255.0f, 156.0f / 255.0f);
                SetSelectedIndex(i);
            }
            else
            {
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(238.0f / 255.0f, 238.0f / 255.0f, 238.0f / 255.0f);
            }
        }
        isSelectingGme = false;
    }

    /// <summary>
    /// Builds a new curve from the current per-curve controls, appends it and its row at the end,
    /// then selects it. A link set to "nothing" is stored as an empty string.
    /// </summary>
    public void OnButtonAddClick()
    {
        isModified = true;
        LabObjectCurve.Curve curve = new LabObjectCurve.Curve();
        curve.strShowName = inputFieldOneName.text;
        // A data source position other than 0 or 1 leaves strDataSourceType unset, and the same
        // applies to draw type positions outside 0 to 2.
        if (dropdownDataSource.value == 0)
        {
            curve.strDataSourceType = "Local";
        }
        else if (dropdownDataSource.value == 1)
        {
            curve.strDataSourceType = "Web";
        }
        if (dropdownLinkX.options[dropdownLinkX.value].text == Lab3D.strNothing)
        {
            curve.strNameX = string.Empty;
        }
        else
        {
            curve.strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
        }
        if (dropdownLinkX.options[dropdownLinkY.value].text == Lab3D.strNothing)
        {
            curve.strNameY = string.Empty;
        }
        else
        {
            curve.strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
        }
        if (dropdownDrawType.value == 0)
        {
            curve.strDrawType = "XLine";
        }
        else if (dropdownDrawType.value == 1)
        {
            curve.strDrawType = "YLine";
        }
        else if (dropdownDrawType.value == 2)
        {
            curve.strDrawType = "Point";
        }
        // Alpha is raised to at least 0.01. For example, alpha 0 becomes 0.01 while alpha 0.5
        // stays as it is; the swatch itself is updated too.
        if (imageDrawColor.color.a < 0.01f)
        {
            imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
        }
        curve.colFront = imageDrawColor.color;
        curves.Add(curve);
        GameObject gme = GameObject.Instantiate(Resources.Load("Prefabs/S/PanelCurveObject/GmeCurveObjectSetting")
            , new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        gme.name = "GmeCurve" + curves.Count;
        gme.transform.SetParent(gmeContent.transform);
        gme.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = gameObject;
        gme.transform.localScale = new Vector3(1, 1, 1);
        Lab3D.GetChildGameObjectByName(gme, "TextCurveName").GetComponent<Text>().text = curve.strShowName;
        // The content height is recalculated for the new row count, for example 19.5 × 3 = 58.5
        // for three curves.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * curves.Count);
        SelectGme(gme);
    }

    /// <summary>
    /// Removes the selected curve and its row, then selects the row that moved into its place, or
    /// the new last row.
    /// </summary>
    public void OnButtonDeleteClick()
    {
        if ((index >= 0) && (index < curves.Count))
        {
            isModified = true;
            curves.RemoveAt(index);
            // DestroyImmediate takes the row out of the hierarchy right away, so the
            // GetChild(index) call below sees the shifted rows. A deferred Destroy would still
            // return the removed row.
            GameObject.DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);
            // Example: with 3 curves and index 2, deleting leaves 2 curves, so index becomes 1 and
            // that row is selected. Deleting the only curve gives index -1, and no row is
            // selected.
            if (index >= curves.Count)
            {
                index = curves.Count - 1;
            }
            if (index >= 0)
            {
                SelectGme(gmeContent.transform.GetChild(index).gameObject);
            }
            gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * curves.Count);
        }
    }

    /// <summary>
    /// Writes the per-curve controls into the selected curve object in place, following the same
    /// mapping rules as Add, and renames its row label.
    /// </summary>
    public void OnButtonModifyClick()
    {
        if ((index >= 0) && (index < curves.Count))
        {
            isModified = true;
            curves[index].strShowName = inputFieldOneName.text;
            if (dropdownDataSource.value == 0)
            {
                curves[index].strDataSourceType = "Local";
            }
            else if (dropdownDataSource.value == 1)
            {
                curves[index].strDataSourceType = "Web";
            }
            if (dropdownLinkX.options[dropdownLinkX.value].text == Lab3D.strNothing)
            {
                curves[index].strNameX = string.Empty;
            }
            else
            {
                curves[index].strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
            }
            if (dropdownLinkX.options[dropdownLinkY.value].text == Lab3D.strNothing)
            {
                curves[index].strNameY = string.Empty;
            }
            else
            {
                curves[index].strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
            }
            if (dropdownDrawType.value == 0)
            {
                curves[index].strDrawType = "XLine";
            }
            else if (dropdownDrawType.value == 1)
            {
                curves[index].strDrawType = "YLine";
            }
            else if (dropdownDrawType.value == 2)
            {
                curves[index].strDrawType = "Point";
            }

            if (imageDrawColor.color.a < 0.01f)
            {
                imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
            }
            curves[index].colFront = imageDrawColor.color;
            Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "TextCurveName").GetComponent<Text>().text = inputFieldOneName.text;
        }
    }

    /// <summary>
    /// Rejects a name already used by another lab object before anything is written; the edited
    /// object itself is skipped, so keeping its own name is allowed.
    /// </summary>
    public void OnButtonOKClick()
    {
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObjCurve)
            {
                continue;
            }
            if (inputCurveName.text == Lab3D.labObjs[i].showName)
            {
                Lab3D.ShowMessageBox("InputError", "InputErrorNameSame", 0, inputCurveName);
                return;
            }
        }
        // Name and axis strings are copied as typed, without checks.
        labObjCurve.showName = inputCurveName.text;
        labObjCurve.strX = inputFieldStrX.text;
        labObjCurve.strY = inputFieldStrY.text;

        // If parsing fails, a message box is shown and the stored scale keeps its previous value;
        // the rest of the commit still runs.
        float _floatScale = 0;
        if (float.TryParse(inputFieldScaleX.text, out _floatScale))
        {
            labObjCurve.fScaleX = _floatScale;
        }
        else
        {
            Lab3D.ShowMessageBox("InputError", "InputErrorScaleX", 0, inputFieldScaleX);
        }
        if (float.TryParse(inputFieldScaleY.text, out _floatScale))
        {
            labObjCurve.fScaleY = _floatScale;
        }
        else
        {
            Lab3D.ShowMessageBox("InputError", "InputErrorScaleY", 0, inputFieldScaleY);
        }

        // Both colours get the same minimum alpha of 0.01 as curve colours before they are stored.
        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }
        if (imageFrontColor.color.a < 0.01f)
        {
            imageFrontColor.color = new Color(imageFrontColor.color.r, imageFrontColor.color.g, imageFrontColor.color.b, 0.01f);
        }
        labObjCurve.colBG = imageBGColor.color;
        labObjCurve.colFront = imageFrontColor.color;
        labObjCurve.isShowGrid = toggleIsDrawLine.isOn;
        labObjCurve.isShowSubGrid = toggleIsDrawSubLine.isOn;

        // This is the reverse of the name-to-position mapping in Start; positions outside 0 to 4
        // keep the previous value.
        if (dropdownListShow.value == 0)
        {
            labObjCurve.strShowWhere = "PanelData_S";
        }
        else if (dropdownListShow.value == 1)
        {
            labObjCurve.strShowWhere = "PanelWeb_S";
        }
        else if (dropdownListShow.value == 2)
        {
            labObjCurve.strShowWhere = "PanelLocal_S";
        }
        else if (dropdownListShow.value == 3)
        {
            labObjCurve.strShowWhere = "PanelBL_S";
        } else if (dropdownListShow.value == 4)
        {
            labObjCurve.strShowWhere = "PanelHardware_S";
        }

        {
            // The object's curve list is replaced with the working list in one step, so adds,
            // deletes and order changes reach it only here.
            labObjCurve.curves.Clear();
            for (int i = 0; i < curves.Count; i++)
            {
                labObjCurve.curves.Add(curves[i]);
            }
        }
        // This must be set before Destroy so that OnDestroy skips the rollback and the committed
        // values stay.
        isCommitted = true;
        // Start on the curve object panel is called directly after the values are written, so it
        // reads the updated settings.
        gmePanelCurveObject.GetComponent<_PanelCurveObject_S>().Start();
        Destroy(gameObject);
    }

    public void OnButtonCancelClick()
    {
    }

    /// <summary>
    /// Opens a single colour picker for the given swatch. It passes in the current colour and the
    /// swatch object as gmeReturn.
    /// </summary>
    private void SetColor(Image image)
    {
        GameObject gmeCanvas = GameObject.Find("CanvasUILab");
        GameObject gmeColor = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelColorTag");
        // If a picker already exists under the canvas, no second one is opened.
        if (gmeColor != null)
        {
            return;
        }
        Lab3D.lastSelectedGmeObjName = null;
        gmeColor = GameObject.Instantiate(Resources.Load("Prefabs/Panel/PanelColorTag(My)")
            , Vector3.zero, Quaternion.identity) as GameObject;
        gmeColor.transform.SetParent(gmeCanvas.transform);
        // The scale is the base divided by the current form scale, for example 1 / 2 = 0.5 on
        // every axis.
        gmeColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // The picker is placed at half the canvas width to the left of the anchor, for example x =
        // -960 for a canvas 1920 wide.
        gmeColor.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvas.GetComponent<RectTransform>().rect.width / 2, 0);
        gmeColor.GetComponent<_ColorSetting_S>().color = image.color;
        gmeColor.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;
        // In 3D or VR camera modes, the local z is reset to 0 so the picker stays in the canvas
        // plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeColor.transform.localPosition = new Vector3(gmeColor.transform.localPosition.x, gmeColor.transform.localPosition.y, 0);
        }
    }
    /// <summary>
    /// Each swatch handler opens the picker for its own image; the chosen colour is read back from
    /// that image on OK, Add or Modify.
    /// </summary>
    public void OnImageBGColorDown()
    {
        SetColor(imageBGColor);
    }
    public void OnImageFrontColorDown()
    {
        SetColor(imageFrontColor);
    }
    public void OnImageDrawColorDown()
    {
        SetColor(imageDrawColor);
    }
}
