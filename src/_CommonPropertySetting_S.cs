/*
 * Builds and runs a property form for one lab object, with one UI row per entry in the shared
 * Lab3D.propertySets list. Start clears the content area, drops the Init and BL buttons unless
 * their one-shot Lab3D flags are set, and creates a row prefab for each recognised property type,
 * filling it from the PropertySet. Rows are matched back to property sets by position, so child i
 * of gmeContent is read as Lab3D.propertySets[i] in Update, OnApply and OnButtonInitClick. OnApply
 * checks the inputs and writes them into the PropertySet objects. The Apply and OK buttons then
 * tell the object's GameObject to apply the panel and pass any rename on to the BLs.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_S : MonoBehaviour
{
    /// <summary>
    /// Container that holds the generated rows; its child order is the index used to pair a row
    /// with its property set.
    /// </summary>
    public GameObject gmeContent;
    public GameObject gmeTextTitle;
    /// <summary>
    /// Destroyed in Start unless Lab3D.isPropertySetsFormHasInitButton is set.
    /// </summary>
    public GameObject gmeButtonInit;
    /// <summary>
    /// Destroyed in Start unless Lab3D.isPropertySetsFormHasBLButton is set.
    /// </summary>
    public GameObject gmeButtonBL;

    public LabObject labObj;

    /// <summary>
    /// One-shot request flag: Update refreshes the range value labels once and then clears it.
    /// </summary>
    public bool isNeedUpdate = false;
    /// <summary>
    /// Show name the BLs currently know the object by; it is passed as the old name to
    /// LabProgram.Change_Name_In_BLs and then advanced after each successful apply.
    /// </summary>
    public string strOldShowName;

    void Start()
    {
        GameObject gme;
        int i;

        // The form edits the object handed in (a new object), else the one picked last in the
        // scene. Its current show name is kept so that a rename can later be passed on to the BLs.
        if (labObj == null)
        {
            labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        }
        strOldShowName = labObj.showName;
        // The form takes its width and height from the shared Lab3D.rectPropertyRect, not from its
        // prefab.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Lab3D.rectPropertyRect.width, Lab3D.rectPropertyRect.height);
        gmeTextTitle.GetComponent<Text>().text = labObj.showName;

        // DestroyImmediate detaches the child at once, so childCount drops straight away and i--
        // keeps the loop on index 0 until the container is empty. With a deferred Destroy the old
        // rows would still be present while new rows are added, and the positional indexes used
        // later would be shifted.
        for (i = 0; i < gmeContent.transform.childCount; i++)
        {
            gme = gmeContent.transform.GetChild(i).gameObject;
            DestroyImmediate(gme);
            i--;
        }

        // Both button flags are consumed: a set flag keeps its button for this form and is reset
        // to false, so the next form shows the button only if a caller sets the flag again.
        if (Lab3D.isPropertySetsFormHasInitButton == false)
        {
            DestroyImmediate(gmeButtonInit);
        }
        else
        {
            Lab3D.isPropertySetsFormHasInitButton = false;
        }

        if (Lab3D.isPropertySetsFormHasBLButton == false)
        {
            DestroyImmediate(gmeButtonBL);
        }
        else
        {
            Lab3D.isPropertySetsFormHasBLButton = false;
        }

        // Rows are created in list order and each one is parented to gmeContent. The z position is
        // forced to 0 and the scale to 1 after SetParent, so a row sits flat in the panel whatever
        // the parent's transform is. Types with no case here create no row.
        foreach (PropertySet ps in Lab3D.propertySets)
        {
            switch (ps.strType)
            {
                case "SPACE":
                    gme = Instantiate(Resources.Load("Properties/PropertySpace"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    break;

                case "LINE":
                    gme = Instantiate(Resources.Load("Properties/PropertyLine"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    break;

                case "LABEL":
                    gme = Instantiate(Resources.Load("Properties/PropertyLabel"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // LABEL rows only display text: a name and a centred caption, with no value to
                    // read back.
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Center").GetComponent<Text>().text = ps.strCenter;
                    break;

                case "STR":   // PropertyContent_STR (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyContent_STR"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // Only STR rows have their input text restyled, with the name label's font and
                    // size 12. FLT, DBL and INT rows use the same prefab but keep its own input
                    // font.
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Input").GetComponent<Text>().font = Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().font;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Input").GetComponent<Text>().fontSize = 12;

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
                    Lab3D.GetChildGameObjectStartsWith(gme, "InputField").GetComponent<InputField>().text = ps.strProperty;
                    break;

                case "FLT":   // PropertyContent_STR (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyContent_STR"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
                    // Numbers are shown using float.ToString, and OnApply later reads the text
                    // back with float.TryParse or float.Parse.
                    Lab3D.GetChildGameObjectStartsWith(gme, "InputField").GetComponent<InputField>().text = ps.fProperty.ToString();
                    break;

                case "DBL":   // PropertyContent_STR (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyContent_STR"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
                    Lab3D.GetChildGameObjectStartsWith(gme, "InputField").
                        GetComponent<InputField>().text = ps.dProperty.ToString();
                    break;

                case "INT":   // PropertyContent_STR (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyContent_STR"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
                    Lab3D.GetChildGameObjectStartsWith(gme, "InputField").GetComponent<InputField>().text = ps.iProperty.ToString();
                    break;

                case "TF":  // PropertyTF (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyTF"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Toggle").
                        GetComponent<Toggle>().isOn = ps.bProperty;
                    break;

                case "DropDown":
                    gme = Instantiate(Resources.Load("Properties/PropertyDropDown"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Dropdown idp2 = Lab3D.GetChildGameObjectStartsWith(gme, "Dropdown").
                            GetComponent<Dropdown>();

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;

                    // The prefab's options are replaced by ps.dropdownLists. The selected index
                    // starts at 0 and moves to each entry equal to ps.strProperty, so the last
                    // match wins: with a list of A, B, A and strProperty A, index 2 is selected.
                    // With no match the first option is shown.
                    idp2.options.Clear();
                    int idpValue = 0;
                    for (int id = 0; id < ps.dropdownLists.Count; id++)
                    {
                        Dropdown.OptionData odata = new Dropdown.OptionData();
                        odata.text = ps.dropdownLists[id];
                        idp2.options.Add(odata);

                        if (ps.strProperty == ps.dropdownLists[id])
                        {
                            idpValue = id;
                        }
                    }

                    // RefreshShownValue makes the caption show the chosen option's text.
                    idp2.value = idpValue;
                    idp2.RefreshShownValue();
                    break;

                // Built exactly like the DropDown case, from the same prefab and the same lists.
                // OnApply and OnButtonInitClick have no branch for this type tag.
                case "DropDown_Dynamic":
                    gme = Instantiate(Resources.Load("Properties/PropertyDropDown"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    Dropdown idp3 = Lab3D.GetChildGameObjectStartsWith(gme, "Dropdown").
                            GetComponent<Dropdown>();

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_End").GetComponent<Text>().text = ps.strEnd;

                    idp3.options.Clear();
                    int idpValue2 = 0;
                    for (int id = 0; id < ps.dropdownLists.Count; id++)
                    {
                        Dropdown.OptionData odata = new Dropdown.OptionData();
                        odata.text = ps.dropdownLists[id];
                        idp3.options.Add(odata);

                        if (ps.strProperty == ps.dropdownLists[id])
                        {
                            idpValue2 = id;
                        }
                    }

                    idp3.value = idpValue2;
                    idp3.RefreshShownValue();
                    break;

                case "FLT_Range":
                    gme = Instantiate(Resources.Load("Properties/PropertyRange_FLT"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // The row component gets a reference to this form's GameObject so it can reach
                    // the form.
                    gme.GetComponent<_CommonPropertySetting_Slider>().gmeParentCPS = this.gameObject;

                    Slider sliderRange = Lab3D.GetChildGameObjectStartsWith(gme, "Slider_Range").GetComponent<Slider>();

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    // The range is set before the value because Slider clamps value to
                    // minValue..maxValue. Setting the value first would clip fProperty to the
                    // prefab's old range. dmin and dmax are doubles, narrowed to float here.
                    sliderRange.minValue = (float)ps.dmin;
                    sliderRange.maxValue = (float)ps.dmax;
                    sliderRange.value = ps.fProperty;
                    break;

                case "COL_UD":   // PropertyRange_COL_UD (Template)
                    gme = Instantiate(Resources.Load("Properties/PropertyRange_COL_UD"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // As with FLT_Range, the row gets a back reference to the form and its slider
                    // range is set before its value.
                    gme.GetComponent<_CommonPropertySetting_ColorSlider>().gmeParentCPS = this.gameObject;

                    Slider sliderColor = Lab3D.GetChildGameObjectStartsWith(gme, "ColorSlider_Range").GetComponent<Slider>();

                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    sliderColor.minValue = (float)ps.dmin;
                    sliderColor.maxValue = (float)ps.dmax;
                    sliderColor.value = ps.fProperty;
                    break;

                case "COL":
                    gme = Instantiate(Resources.Load("Properties/PropertyColor"), Vector3.zero, Quaternion.identity) as GameObject;
                    gme.transform.SetParent(gmeContent.transform);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // The picked colour is shown on the Image_Color image, and OnApply reads it
                    // back from there.
                    gme.GetComponent<_CommonPropertySetting_Color>().gmeParentCPS = this.gameObject;

                    Lab3D.GetChildGameObjectStartsWith(gme, "Image_Color").GetComponent<Image>().color = ps.colProperty;
                    Lab3D.GetChildGameObjectStartsWith(gme, "Text_Name").GetComponent<Text>().text = ps.strName;
                    break;

                default:
                    break;
            }
        }

        // A non-zero Lab3D.PropertyContentHeight overrides the computed height. Otherwise each row
        // counts as 25 units, so 8 rows give a content height of 200. The x of 0 leaves the width
        // to the RectTransform's anchors.
        if (Lab3D.PropertyContentHeight != 0)
        {
            gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, Lab3D.PropertyContentHeight);
        }
        else
        {
            gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeContent.transform.childCount * 25);
        }
    }

    void Update()
    {
        int i;
        GameObject gme;
        float fValue;
        Slider slider;
        GameObject gme2;

        // The flag is cleared before the work, so one request gives exactly one refresh.
        if (isNeedUpdate == true)
        {
            isNeedUpdate = false;

            i = 0;
            // i advances for every property set, not only for FLT_Range, so it keeps pointing at
            // the row created for the same set in Start.
            foreach (PropertySet ps in Lab3D.propertySets)
            {
                switch (ps.strType)
                {
                    case "FLT_Range":
                        gme = gmeContent.transform.GetChild(i).gameObject;
                        slider = Lab3D.GetChildGameObjectStartsWith(gme, "Slider_Range").GetComponent<Slider>();
                        gme2 = Lab3D.GetChildGameObjectStartsWith(gme, "Text_Value");

                        // Only ranges whose strEnd begins with the localEulerAngles prefix show
                        // the slider value, with two decimals. Other ranges start from an empty
                        // label.
                        if (ps.strEnd.StartsWith("(this.transform.localEulerAngles."))
                        {
                            fValue = slider.value;
                            gme2.GetComponent<Text>().text = fValue.ToString("0.00");
                        }
                        else
                        {
                            gme2.GetComponent<Text>().text = "";
                        }
                        // The text after the last period of strEnd is appended. For strEnd
                        // "(this.transform.localEulerAngles.x)" and a slider value of 12.345, the
                        // label becomes "12.35x)". If strEnd has no period, LastIndexOf gives -1
                        // and the whole of strEnd is appended.
                        gme2.GetComponent<Text>().text += ps.strEnd.Substring(ps.strEnd.LastIndexOf(".") + 1, ps.strEnd.Length - ps.strEnd.LastIndexOf(".") - 1);
                        break;
                }
                i++;
            }
        }
    }

    public void OnButtonApplyClick()
    {
        // Nothing is sent or renamed when validation fails; the message box has already been shown
        // by OnApply.
        if (OnApply())
        {
            // SendMessage calls ApplyPropertyPanel on every component of the object's GameObject.
            // labObj.showName is read only after this call, so the rename uses whatever name the
            // object holds at that point.
            labObj.gmeObj.SendMessage("ApplyPropertyPanel");
            // strOldShowName is updated after the rename so that a later Apply on the same open
            // form renames from the current name, not the first one.
            LabProgram.Change_Name_In_BLs(strOldShowName, labObj.showName);
            strOldShowName = labObj.showName;
        }
    }

    /// <summary>
    /// Walks the property sets in order, reads row i and writes its value into the PropertySet. It
    /// returns false at the first invalid row. Sets before that row have already been updated when
    /// it does, and later ones are left unchanged. Rows are found here with
    /// GetChildGameObjectByName, while Start fills them with GetChildGameObjectStartsWith.
    /// </summary>
    public bool OnApply()
    {
        string s = "";
        InputField ifiled = null;
        int i;
        int j;
        PropertySet ps;

        for (i = 0; i < Lab3D.propertySets.Count; i++)
        {
            ps = Lab3D.propertySets[i];

            switch (ps.strType)
            {
                case "STR":
                    // The messages use strName with its last character cut off. For example, a
                    // strName of "Width:" gives "Width cannot be blank.".
                    ifiled = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField").GetComponent<InputField>();
                    s = ifiled.text;
                    if (ps.isStrCannotEmpty == true)
                    {
                        if (s == "")
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be blank.", 0, ifiled);
                            return false;
                        }

                        // Name checks run only when the field is also required. The trimmed text
                        // is what gets stored on this path; on other paths the raw input is kept.
                        if (ps.isNameOrder == true)
                        {
                            s = s.Trim();
                            if (s.StartsWith("/*") || s.StartsWith("//") || s.StartsWith("<<") || s.StartsWith("@(") || s.StartsWith("["))
                            {
                                Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be given that names start with \"/*,//,<<,@(,[\".", 0, ifiled);
                                return false;
                            }
                            if (s.Contains("."))
                            {
                                Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be given period.", 0, ifiled);
                                return false;
                            }
                            // Uniqueness is checked against every other lab object's show name,
                            // skipping the object being edited, so keeping its own name is
                            // allowed. The comparison is exact and case-sensitive.
                            for (j = 0; j < Lab3D.labObjs.Count; j++)
                            {
                                if (Lab3D.labObjs[j] != labObj)
                                {
                                    if (s == Lab3D.labObjs[j].showName)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is already used by another object.", 0, ifiled);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    ps.strProperty = s;
                    break;

                case "FLT":
                    ifiled = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField").GetComponent<InputField>();
                    s = ifiled.text;
                    // The field is always read; it is checked only when isStrCannotEmpty is set.
                    if (ps.isStrCannotEmpty == true)
                    {
                        if (s == "")
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be blank.", 0, ifiled);
                            return false;
                        }

                        float fValue;
                        if (float.TryParse(s, out fValue))
                        {
                            // Each bound can be inclusive or exclusive. With dmin 0, an input of 0
                            // passes when isdminInclude is true and fails when it is false; dmax
                            // works the same way. The bounds are narrowed to float before
                            // comparing.
                            if (ps.isdMinMax == true)
                            {
                                if (ps.isdminInclude == true)
                                {
                                    if (fValue < (float)ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over including " + (float)ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (fValue <= (float)ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over excluding " + (float)ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }

                                if (ps.isdmaxInclude == true)
                                {
                                    if (fValue > (float)ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over including " + (float)ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (fValue >= (float)ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over excluding " + (float)ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is not a number.", 0, ifiled);
                            return false;
                        }
                    }
                    ps.fProperty = float.Parse(s);
                    break;

                case "DBL":
                    ifiled = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField").GetComponent<InputField>();
                    s = ifiled.text;
                    if (ps.isStrCannotEmpty == true)
                    {
                        if (s == "")
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be blank.", 0, ifiled);
                            return false;
                        }

                        double dfValue;
                        if (double.TryParse(s, out dfValue))
                        {
                            if (ps.isdMinMax == true)
                            {
                                // Both bounds are rounded to five decimals and stored back into
                                // the PropertySet before comparing: a dmin of 0.1234567 becomes
                                // 0.12346 for this and any later use.
                                ps.dmin = double.Parse(ps.dmin.ToString("0.00000"));
                                if (ps.isdminInclude == true)
                                {
                                    if (dfValue < ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over including " + ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (dfValue <= ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over excluding " + ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }

                                ps.dmax = double.Parse(ps.dmax.ToString("0.00000"));
                                if (ps.isdmaxInclude == true)
                                {
                                    if (dfValue > ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over including " + ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (dfValue >= ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over excluding " + ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is not a number.", 0, ifiled);
                            return false;
                        }
                    }
                    ps.dProperty = double.Parse(s);
                    break;

                case "INT":
                    ifiled = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField").GetComponent<InputField>();
                    s = ifiled.text;
                    if (ps.isStrCannotEmpty == true)
                    {
                        if (s == "")
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " cannot be blank.", 0, ifiled);
                            return false;
                        }

                        int iValue;
                        // int.TryParse rejects decimals such as 2.5 and values outside the int
                        // range. The parsed int is compared directly against the double bounds.
                        if (int.TryParse(s, out iValue))
                        {
                            if (ps.isdMinMax == true)
                            {
                                if (ps.isdminInclude == true)
                                {
                                    if (iValue < ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over including " + ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (iValue <= ps.dmin)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is min range over excluding " + ps.dmin + ".", 0, ifiled);
                                        return false;
                                    }
                                }

                                if (ps.isdmaxInclude == true)
                                {
                                    if (iValue > ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over including " + ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (iValue >= ps.dmax)
                                    {
                                        Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is max range over excluding " + ps.dmax + ".", 0, ifiled);
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Lab3D.ShowMessageBox("ERROR", ps.strName.Substring(0, ps.strName.Length - 1) + " is not a number.", 0, ifiled);
                            return false;
                        }
                    }
                    ps.iProperty = int.Parse(s);
                    break;

                case "TF":
                    // Toggle and dropdown rows are read back without any validation.
                    ps.bProperty = (Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Toggle").
                        GetComponent<Toggle>()).isOn;
                    break;

                case "DropDown":
                    Dropdown idp = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Dropdown").
                        GetComponent<Dropdown>();
                    // The selected option's text is stored, not its index, so Start and
                    // OnButtonInitClick find the selection again by matching that text in
                    // dropdownLists.
                    ps.strProperty = idp.options[idp.value].text;
                    break;

                case "FLT_Range":
                    ps.fProperty = (Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Slider_Range").
                        GetComponent<Slider>()).value;
                    break;

                case "COL_UD":
                    ps.fProperty = (Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "ColorSlider_Range").
                        GetComponent<Slider>()).value;
                    // Besides the slider value, a COL_UD row takes colProperty and dProperty from
                    // its _CommonPropertySetting_ColorSlider component, using that component's
                    // color and fZSLBS fields.
                    ps.colProperty = gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().color;
                    ps.dProperty = gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().fZSLBS;
                    break;

                case "COL":
                    ps.colProperty = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Image_Color").
                        GetComponent<Image>().color;
                    break;

                default:
                    break;
            }
        }

        return true;
    }

    public void OnButtonBLClick()
    {
        GameObject gme = null;

        // GameObject.Find looks up the form by name among active objects, so only one BL form is
        // opened at a time. It is named below so that the next click finds it.
        gme = GameObject.Find("BLSettingForm");
        if (gme == null)
        {
            gme = Instantiate(Resources.Load("Forms/BLSettingForm"), Vector3.zero, Quaternion.identity) as GameObject;
            gme.name = "BLSettingForm";
            gme.transform.SetParent(GameObject.Find("Canvas").transform);
            // The form is scaled by PanelFormScaleBase / PanelFormScale on all three axes; a base
            // of 1 and a scale of 2 give 0.5.
            gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // In 3D or VR the form keeps its local x and sits at local y and z 0 on the Canvas.
            // Otherwise it is placed at the screen centre in world coordinates, for example (960,
            // 540, 0) on a 1920x1080 screen.
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, 0, 0);
            }
            else
            {
                gme.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            }
        }
    }

    /// <summary>
    /// Same sequence as OnButtonApplyClick, then the form closes. On a failed check the form stays
    /// open so the flagged field can be corrected.
    /// </summary>
    public void OnButtonOkClick()
    {
        if (OnApply())
        {
            labObj.gmeObj.SendMessage("ApplyPropertyPanel");
            LabProgram.Change_Name_In_BLs(strOldShowName, labObj.showName);
            strOldShowName = labObj.showName;
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Resets the controls only: the PropertySet values are not changed until OnApply runs. Only
    /// sets with isCanInit are touched, but i advances for every set so the row index stays
    /// aligned.
    /// </summary>
    public void OnButtonInitClick()
    {
        int i;
        GameObject gme = null;

        i = 0;
        foreach (PropertySet ps in Lab3D.propertySets)
        {
            if (ps.isCanInit == true)
            {
                switch (ps.strType)
                {
                    case "STR":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField");
                        // All four text types are reset from the float fInitProperty, so an INT
                        // field can receive text such as 2.5, which OnApply's int parsing then
                        // handles.
                        gme.GetComponent<InputField>().text = ps.fInitProperty.ToString();
                        break;

                    case "FLT":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField");
                        gme.GetComponent<InputField>().text = ps.fInitProperty.ToString();
                        break;

                    case "DBL":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField");
                        gme.GetComponent<InputField>().text = ps.fInitProperty.ToString();
                        break;

                    case "INT":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "InputField");
                        gme.GetComponent<InputField>().text = ps.fInitProperty.ToString();
                        break;

                    case "TF":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Toggle");
                        gme.GetComponent<Toggle>().isOn = ps.bInitProperty;
                        break;

                    // This does not use a stored initial value: it reselects the option equal to
                    // ps.strProperty, which is the last applied or loaded value, falling back to
                    // index 0 when none matches.
                    case "DropDown":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Dropdown");
                        int idpValue = 0;

                        for (int id = 0; id < ps.dropdownLists.Count; id++)
                        {
                            if (ps.strProperty == ps.dropdownLists[id])
                            {
                                idpValue = id;
                            }
                        }
                        gme.GetComponent<Dropdown>().value = idpValue;
                        gme.GetComponent<Dropdown>().RefreshShownValue();
                        break;

                    case "FLT_Range":
                        gme = Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "Slider_Range");
                        // The Slider clamps fInitProperty to the range set in Start.
                        gme.GetComponent<Slider>().value = ps.fInitProperty;
                        break;

                    default:
                        break;
                }
            }
            i++;
        }
    }
}
