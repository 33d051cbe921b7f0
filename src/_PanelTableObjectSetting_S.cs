/*
 * Edits a LabObjectTable's name, title and index-column colors, grid-line flag and column list on
 * a working copy, and writes them back to the table only in OnButtonOKClick. Start copies every
 * column and its records into colums, builds the dropdown from LabProgram.BLs and one row per
 * column under gmeContent, then selects the first row. SelectGme loads a row into the editor
 * fields and sets the shared index, which Add, Modify and Delete then use. Rows under gmeContent
 * and entries in colums are kept in the same order, so a child's position is its column's index.
 * While the panel is open it switches Lab3D.iPlayStation and clears iEditStation; OnDisable puts
 * iPlayStation back and sets iEditStation to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _PanelTableObjectSetting_S : MonoBehaviour
{
    public GameObject gmePanelLayer;
    public InputField inputTableName;
    public Image imageTitleBGColor;
    public Image imageTitleFontColor;
    public Image imageXuHaoBGColor;
    public Image imageXuHaoFontColor;
    public Image imageBGColor;
    public Image imageFontColor;
    public Toggle toggleIsDrawLine;
    public Dropdown dropDownBL;
    public GameObject gmeContent;
    public InputField inputFieldName;
    public InputField inputFieldDW;

    /// <summary>
    /// Table being edited; read in Start and written only in OnButtonOKClick.
    /// </summary>
    public LabObjectTable labObjTable;
    public GameObject gmePanelTableObject;
    /// <summary>
    /// Working copies of the table's columns; after OK these same objects become the table's
    /// columns.
    /// </summary>
    public List<LabObjectTable.Column> colums;
    /// <summary>
    /// Number of records per column, taken from the first column and used to size each added
    /// column.
    /// </summary>
    public int recordCount;
    /// <summary>
    /// Position of the selected row, valid both in colums and among gmeContent's children; -1 after
    /// the last column is deleted.
    /// </summary>
    private int index;

    /// <summary>
    /// Set while code changes dropDownBL.value, so OnValueChangeFordropDownBL does not overwrite
    /// the name and unit fields.
    /// </summary>
    bool isSelectingGme;
    bool isModified;

    /// <summary>
    /// Value of Lab3D.iPlayStation before the panel opened, restored in OnDisable.
    /// </summary>
    int iPlayStation;

    void Start()
    {
        int i;
        int j;
        LabObjectTable.Column column;
        LabObjectTable.Column.RecordData recordData;
        Dropdown.OptionData option;
        GameObject line;

        iPlayStation = Lab3D.iPlayStation;
        if (Lab3D.iPlayStation == 1)
        {
            Lab3D.iPlayStation = 2;
        }
        Lab3D.iEditStation = 0;

        gmePanelLayer.SetActive(true);
        inputTableName.text = labObjTable.showName;

        imageTitleBGColor.color = labObjTable.ColTitleBG;
        imageTitleFontColor.color = labObjTable.ColTitleFont;
        imageXuHaoBGColor.color = labObjTable.ColXuHaoBG;
        imageXuHaoFontColor.color = labObjTable.ColXuHaoFont;

        toggleIsDrawLine.isOn = labObjTable.isDrawLine;

        // Columns and records are copied field by field, so edits made here leave labObjTable
        // untouched until OK.
        for (i = 0; i < labObjTable.columns.Count; i++)
        {
            if (i == 0)
            {
                // All columns are assumed to have the first column's record count.
                recordCount = labObjTable.columns[i].recordDatas.Count;
            }
            column = new LabObjectTable.Column();
            column.strShowName = labObjTable.columns[i].strShowName;
            column.strShowDW = labObjTable.columns[i].strShowDW;
            column.strBLName = labObjTable.columns[i].strBLName;
            column.ColBG = labObjTable.columns[i].ColBG;
            column.ColFont = labObjTable.columns[i].ColFont;
            for (j = 0; j < labObjTable.columns[i].recordDatas.Count; j++)
            {
                recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = labObjTable.columns[i].recordDatas[j].fData;
                recordData.strFormat = labObjTable.columns[i].recordDatas[j].strFormat;
                recordData.isOn = labObjTable.columns[i].recordDatas[j].isOn;
                column.recordDatas.Add(recordData);
            }
            colums.Add(column);
        }

        // Destroy is deferred to the end of the frame, so childCount stays the same during this
        // loop and every old row is reached.
        for (i = 0; i < gmeContent.transform.childCount; i++)
        {
            Destroy(gmeContent.transform.GetChild(i).gameObject);
        }

        // Option 0 is the "无" entry, so option j stands for LabProgram.BLs[j - 1].
        dropDownBL.options.Clear();
        option = new Dropdown.OptionData();
        option.text = "无";
        dropDownBL.options.Add(option);
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            option = new Dropdown.OptionData();
            option.text = LabProgram.BLs[i].name;
            dropDownBL.options.Add(option);
        }

        for (i = 0; i < colums.Count; i++)
        {
            // Rows are named by position: Line0, Line1, and so on.
            line = Instantiate(Resources.Load("UIPrefabs/Line/PanelTableObjectSettingLine_P") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
            line.name = "Line" + i;
            line.transform.SetParent(gmeContent.transform);
            line.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            line.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;
            Lab3D.GetChildGameObjectByName(line, "Text_xuhao").GetComponent<Text>().text = colums[i].strShowName;
            // The first row is selected here with the same steps SelectGme uses.
            if (i == 0)
            {
                index = i;
                line.GetComponent<Image>().color = new Color(249.0f / 255.0f, 199.0f / 255.0f, 156.0f / 255.0f);
                inputFieldName.text = colums[i].strShowName;
                inputFieldDW.text = colums[i].strShowDW;
                imageBGColor.color = colums[i].ColBG;
                imageFontColor.color = colums[i].ColFont;
                isSelectingGme = true;
                dropDownBL.value = 0;
                for (j = 0; j < dropDownBL.options.Count; j++)
                {
                    if (dropDownBL.options[j].text == colums[i].strBLName)
                    {
                        dropDownBL.value = j;
                        break;
                    }
                }
                isSelectingGme = false;
            }
        }

        // Each row takes 19.5 units of height; for example 4 columns give a content height of 78.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Runs when OnButtonOKClick destroys this panel, undoing the station changes made in Start.
    /// </summary>
    void OnDisable()
    {
        Lab3D.iPlayStation = iPlayStation;
        Lab3D.iEditStation = 1;
    }

    //Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Gives every row but gme the grey color and gme the orange one, sets index to gme's child
    /// position, then loads that column into the name, unit, color and dropdown fields.
    /// </summary>
    public void SelectGme(GameObject gme)
    {
        isSelectingGme = true;
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            if (gmeContent.transform.GetChild(i).gameObject != gme)
            {
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(238.0f / 255.0f, 238.0f / 255.0f, 238.0f / 255.0f);
                continue;
            }
            index = i;
            gme.GetComponent<Image>().color = new Color(249.0f / 255.0f, 199.0f / 255.0f, 156.0f / 255.0f);
            inputFieldName.text = colums[index].strShowName;
            inputFieldDW.text = colums[index].strShowDW;
            imageBGColor.color = colums[index].ColBG;
            imageFontColor.color = colums[index].ColFont;
            // Resetting to 0 first means a strBLName that matches no option shows "无".
            dropDownBL.value = 0;
            for (int j = 0; j < dropDownBL.options.Count; j++)
            {
                if (dropDownBL.options[j].text == colums[index].strBLName)
                {
                    dropDownBL.value = j;
                    break;
                }
            }
        }

        isSelectingGme = false;
    }

    /// <summary>
    /// Appends a column built from the current editor fields, adds its row at the end of gmeContent
    /// and selects it.
    /// </summary>
    public void OnButtonAddClick()
    {
        LabObjectTable.Column column;
        LabObjectTable.Column.RecordData recordData;
        Color colorImp;
        GameObject line;

        isModified = true;

        column = new LabObjectTable.Column();
        column.strShowName = inputFieldName.text;
        column.strShowDW = inputFieldDW.text;
        column.strBLName = dropDownBL.options[dropDownBL.value].text;
        colorImp = imageBGColor.color;
        // Alpha below 0.01 is raised to 0.01 and written back to the swatch too, so the swatch and
        // the stored color match; for example alpha 0 becomes 0.01.
        if (colorImp.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }
        colorImp = imageFontColor.color;
        if (colorImp.a < 0.01f)
        {
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        }
        column.ColBG = imageBGColor.color;
        column.ColFont = imageFontColor.color;

        // The new column gets recordCount empty records, copying each record's isOn from the first
        // column, or true when there are no columns.
        for (int i = 0; i < recordCount; i++)
        {
            recordData = new LabObjectTable.Column.RecordData();
            recordData.fData = 0.0f;
            recordData.strFormat = "";
            if (colums.Count > 0)
            {
                recordData.isOn = colums[0].recordDatas[i].isOn;
            }
            else
            {
                recordData.isOn = true;
            }
            column.recordDatas.Add(recordData);
        }

        colums.Add(column);

        line = Instantiate(Resources.Load("UIPrefabs/Line/PanelTableObjectSettingLine_P") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
        // Named after the new count, so with 3 existing columns the added row is "Line4" while
        // Start named the others Line0 to Line2.
        line.name = "Line" + colums.Count;

        line.transform.SetParent(gmeContent.transform);
        line.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        line.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;

        Lab3D.GetChildGameObjectByName(line, "Text_xuhao").GetComponent<Text>().text = column.strShowName;

        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * colums.Count);
        // SetParent put the row last, matching the column just appended to colums.
        SelectGme(line);
    }

    /// <summary>
    /// Removes the selected column and its row, then selects the row that took its place, or the
    /// new last row.
    /// </summary>
    public void OnButtonDeleteClick()
    {
        if (index < 0)
        {
            return;
        }
        isModified = true;
        colums.RemoveAt(index);
        // DestroyImmediate removes the child at once, so GetChild(index) below already sees the
        // following row.
        DestroyImmediate (gmeContent.transform.GetChild(index).gameObject);
        // For example, deleting index 2 of 3 leaves 2 columns, so index becomes 1; deleting the
        // only column makes it -1 and nothing is selected.
        if (index >= colums.Count)
        {
            index = colums.Count - 1;
        }
        if (index >= 0)
        {
            SelectGme(gmeContent.transform.GetChild(index).gameObject);
        }
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
    }

    /// <summary>
    /// Writes the editor fields into the selected column and relabels its row.
    /// </summary>
    public void OnButtonModifyClick()
    {
        if (index < 0)
        {
            return;
        }

        isModified = true;

        colums[index].strShowName = inputFieldName.text;
        colums[index].strShowDW = inputFieldDW.text;
        colums[index].strBLName = dropDownBL.options[dropDownBL.value].text;
        // Same 0.01 alpha floor as in OnButtonAddClick.
        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }
        if (imageFontColor.color.a < 0.01f)
        {
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        }
        colums[index].ColBG = imageBGColor.color;
        colums[index].ColFont = imageFontColor.color;
        Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "Text_xuhao").GetComponent<Text>().text = inputFieldName.text;
    }

    /// <summary>
    /// Commits the edits to labObjTable unless another lab object already has the entered name.
    /// </summary>
    public void OnButtonOKClick()
    {
        int i;

        // The table itself is skipped, so keeping its current name passes the check.
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObjTable)
            {
                continue;
            }
            if (inputTableName.text == Lab3D.labObjs[i].showName)
            {
                // On a duplicate name a message box is shown and the panel stays open with nothing
                // written.
                Lab3D.ShowMessageBox("表格名称已存在", "提示", 0, inputTableName);
                return;
            }
        }

        labObjTable.showName = inputTableName.text;

        // The four title and index colors get the same 0.01 alpha floor.
        if (imageTitleBGColor.color.a < 0.01f)
        {
            imageTitleBGColor.color = new Color(imageTitleBGColor.color.r, imageTitleBGColor.color.g, imageTitleBGColor.color.b, 0.01f);
        }
        if (imageTitleFontColor.color.a < 0.01f)
        {
            imageTitleFontColor.color = new Color(imageTitleFontColor.color.r, imageTitleFontColor.color.g, imageTitleFontColor.color.b, 0.01f);
        }
        if (imageXuHaoBGColor.color.a < 0.01f)
        {
            imageXuHaoBGColor.color = new Color(imageXuHaoBGColor.color.r, imageXuHaoBGColor.color.g, imageXuHaoBGColor.color.b, 0.01f);
        }
        if (imageXuHaoFontColor.color.a < 0.01f)
        {
            imageXuHaoFontColor.color = new Color(imageXuHaoFontColor.color.r, imageXuHaoFontColor.color.g, imageXuHaoFontColor.color.b, 0.01f);
        }

        labObjTable.ColTitleBG = imageTitleBGColor.color;
        labObjTable.ColTitleFont = imageTitleFontColor.color;
        labObjTable.ColXuHaoBG = imageXuHaoBGColor.color;
        labObjTable.ColXuHaoFont = imageXuHaoFontColor.color;

        labObjTable.isDrawLine = toggleIsDrawLine.isOn;

        // The table's list is refilled with the working column objects themselves, not further
        // copies.
        labObjTable.columns.Clear();
        for (i = 0; i < colums.Count; i++)
        {
            labObjTable.columns.Add(colums[i]);
        }
        // Re-running the table panel's Start rebuilds it from the updated table before this panel
        // is destroyed.
        gmePanelTableObject.GetComponent<_PanelTableObject_S>().Start();
        Destroy(this.gameObject);
    }

    public void OnButtonCancelClick()
    {
    }

    /// <summary>
    /// Opens a color picker under CanvasMainPanel for the given swatch; the picker gets the
    /// swatch's color and its object as gmeReturn.
    /// </summary>
    void SetColor(Image image)
    {
        GameObject canvas;
        GameObject gme;
        
        canvas = GameObject.Find ("CanvasMainPanel");
        gme = Lab3D.GetChildGameObjectStartsWith(canvas, "ColorPanel_P");
        // Returns when a ColorPanel_P child already exists, so only one picker is open at a time.
        if (gme != null)
        {
            return;
        }
        Lab3D.lastSelectedGmeObjName = null;

        gme = Instantiate(Resources.Load("UIPrefabs/Other/ColorPanel_P") as GameObject, Vector3.zero, Quaternion.identity);
        gme.transform.SetParent(canvas.transform);
        // The scale is PanelFormScaleBase / PanelFormScale on each axis; for example base 1 and
        // scale 2 give 0.5.
        gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // Shifted left by half the canvas width.
        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-canvas.GetComponent<RectTransform>().rect.width / 2, 0);
        gme.GetComponent<_ColorSetting_S>().color = image.color;
        gme.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

        // In 3D or VR mode the local z is reset to 0.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
        }
    }
    public void OnColorTitleBGDown()
    {
        SetColor(imageTitleBGColor);
    }
    public void OnColorTitleFontDown()
    {
        SetColor(imageTitleFontColor);
    }
    public void OnColorXuHaoBGDown()
    {
        SetColor(imageXuHaoBGColor);
    }
    public void OnColorXuHaoFontDown()
    {
        SetColor(imageXuHaoFontColor);
    }
    public void OnColorBGDown()
    {
        SetColor(imageBGColor);
    }
    public void OnColorFontDown()
    {
        SetColor(imageFontColor);
    }
    /// <summary>
    /// When the user picks a dropdown entry, fills the name and unit fields from that entry's text.
    /// </summary>
    public void OnValueChangeFordropDownBL()
    {
        string str;
        string str2;
        string str3;
        // Skips changes made by Start or SelectGme when they load an existing column.
        if (isSelectingGme)
        {
            return;
        }
        str = dropDownBL.options[dropDownBL.value].text;
        if (str == "无")
        {
            return;
        }
        if (str == "转向数BL")
        {
            inputFieldDW.text = "圈";
            inputFieldName.text = "等效线圈匝数：";
            return;
        }
        if (str.EndsWith("相机坐标"))
        {
            inputFieldDW.text = "";
            inputFieldName.text = "相机坐标：";
            return;
        }

        // Takes the text between the first and last underscore, so apart from the cases above a
        // name needs at least two underscores; for "p_q1BL_r" the start is 1 and the length 6 - 1
        // - 1 = 4, giving "q1BL".
        str2 = str.Substring(str.IndexOf("_") + 1, str.LastIndexOf("_") - str.IndexOf("_") - 1);
        str3 = null;
        if (str2.Contains("示数"))
        {
            str3 = str2.Replace("示数", "，示数：");
        }
        else if (str2.Contains("电流"))
        {
            str3 = str2.Replace("电流", "，电流：");
        }
        else if (str2.Contains("电压"))
        {
            str3 = str2.Replace("电压", "，电压：");
        }
        else if (str2.Contains("角度"))
        {
            str3 = str2.Replace("角度", "，角度：");
        }
        else if (str2.Contains("匝数"))
        {
            str3 = str2.Replace("匝数", "，匝数：");
        }
        else if (str2.Contains("垂直电偏转"))
        {
            str3 = str2.Replace("垂直电偏转", "，示数：");
        }
        else
        {
            // With no keyword the text before the last "BL" is used, so "q1BL" becomes "q1"; the
            // text must then contain "BL".
            str3 = str2.Substring(0, str2.LastIndexOf("BL"));
        }
        inputFieldName.text = str3;

        // The unit depends on how the full entry text ends; in any other case the unit field keeps
        // its value.
        if (str.EndsWith("角度"))
        {
            inputFieldDW.text = "°";
        }
        else if (str.EndsWith("长度"))
        {
            inputFieldDW.text = "cm";
        }
        else if (str.EndsWith("电流"))
        {
            inputFieldDW.text = "mA";
        }
    }
}
