/*
 * Sets up and drives one pulley-style lab object and keeps its LabObjectNewton record, its Unity
 * transform and its LabProgram variable entries in step. Awake builds the record, gives it a show
 * name no other registered object has, and adds it to Lab3D.labObjs; Start resets the position and
 * then adds five BL entries under that show name. Each frame, Update reads the play state in
 * Lab3D.iPlayStation. When stopped, the selected object's transform becomes its start coordinates,
 * and every object is then snapped back to them. When running or paused, the transform is copied
 * into the live coordinates. Lab units are world units multiplied by NewtonCommon.dScale.
 */
using UnityEngine;

public class _DingHuaLun_S : MonoBehaviour
{
    /// <summary>
    /// Runtime record created in Awake and shared through Lab3D.labObjs; holds start (x0…) and live
    /// (x…) coordinates in lab units.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Outer sphere: its renderer is toggled, its material takes the object colour, and its
    /// SphereCollider becomes a trigger when isEnable is false.
    /// </summary>
    public GameObject gmeSphereWai;
    /// <summary>
    /// Inner sphere: only its MeshRenderer is toggled, together with the outer one.
    /// </summary>
    public GameObject gmeSphereNei;

    // Use this for initialization
    void Awake()
    {
        // Awake runs before any Start, so the record and its registration exist before Start or
        // other objects read Lab3D.labObjs.
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;
        
        // Post-increment: the GameObject name uses the current counter, and the counter moves on,
        // so ObjNameNO - 1 below is that same number. Example: ObjNameNO 5 gives name suffix 5 and
        // leaves the counter at 6.
        base.gameObject.name = "啾啾啾啾啾啾啾啾啾" + Lab3D.ObjNameNO++;
        labObj.name = base.gameObject.name;

        int iNameOffset = 0;

        labObj.showName = "啾啾啾啾啾啾啾啾啾" + (Lab3D.ObjNameNO - 1 + iNameOffset);

        int n = 0;

        // Keeps raising the numeric suffix until no other registered object shares the show name.
        // The scan restarts at 0 after every bump, so a name taken earlier in the list is caught
        // again. Example: suffixes 5 and 6 taken elsewhere → offset 2 → suffix 7.
        while (n < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[n] != labObj && labObj.showName == Lab3D.labObjs[n].showName)
            {
                iNameOffset++;

                labObj.showName = "啾啾啾啾啾啾啾啾啾" + (Lab3D.ObjNameNO - 1 + iNameOffset);

                n = 0;
            }
            else
            {
                n++;
            }
        }

        labObj.parentName = string.Empty;

        labObj.isRigidbody = false ;

        labObj.prefabName = "3f_定滑轮";
        labObj.type = "DingHuaLun";
        labObj.iNewtonType = 1500;

        labObj.isCastShadows = true;
        // Object colour is light blue with alpha 128/255 (about 0.5), so the outer sphere is drawn
        // half transparent.
        labObj.colObject = new Color(173f / 255f, 226f / 255f, 1f, 128f / 255f);

        // Transform snapshot taken at creation, before Start moves the object to x0/y0/z0.
        labObj.scale0 = base.transform.localScale;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;

        labObj.isSeparateXZ = false;
        // Every limit type is 0 for all nine axis/quantity pairs.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        // All settings above are assigned before this call, which receives the GameObject.
        labObj.InitNewtonObject(base.gameObject);

        // Opaque grey (each channel 173/255), added after InitNewtonObject.
        labObj.colorDates.Add(new Color(173f / 255f, 173f / 255f, 173f / 255f, 1f));

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // Two menu entries; iCount and iMenuState must stay the same length as strMenu.
        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.strMenu[0] = "runMenu_editandrun_switch";
        labObj.labMenu.strMenu[1] = "runMenu_writehistory";

        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "DingHuaLunSetting";
        
        // Registered last, so the uniqueness loop above never compares the record with itself
        // through the list.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Snaps the transform to x0/y0/z0 (zero on a new record) before the BL entries read
        // labObj.x/y/z as initial values.
        PreparObjDatasForRun();

        Refresh();

        LabProgram.BL bl;

        bl = new LabProgram.BL();

        // Each entry name is the show name plus a literal suffix; RefreshBL and WriteBLToObj
        // recognise entries by this suffix.
        bl.name = labObj.showName + "球X";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "卡祖基2";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();

        bl.name = labObj.showName + "球Y";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "卡祖基";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();

        bl.name = labObj.showName + "球Z";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "卡祖基3";
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();

        // Flag entries show one text or the other, not a number: 固球X follows isEnable and 固球Y
        // follows isVisible.
        bl.name = labObj.showName + "固球X";
        if (labObj.isEnable)
        {
            bl.strInitValue = "锁定状态下不可设置";
        }
        else
        {
            bl.strInitValue = "—";
        }
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡卡压力比";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();

        bl.name = labObj.showName + "固球Y";
        if (labObj.isVisible)
        {
            bl.strInitValue = "锁定状态下不可设置";
        }
        else
        {
            bl.strInitValue = "—";
        }
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "卡祖基4";
        LabProgram.BLs.Add(bl);

        // Matches the renderers to the flag at once; Update repeats this every frame.
        if (labObj.isVisible)
        {
            gmeSphereWai.GetComponent<MeshRenderer>().enabled = true;
            gmeSphereNei.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeSphereWai.GetComponent<MeshRenderer>().enabled = false;
            gmeSphereNei.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only the currently selected object copies its transform into the record. Case 0 updates
        // the start coordinates; cases 1 and 2 update the live ones.
        if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
        {
            switch (Lab3D.iPlayStation)
            {
                case 0:
                    DealObjDatasInUpdate_Stop();
                    break;
                case 1:
                case 2:
                    DealObjDatasInUpdate_RuningAndPause();
                    break;
            }
        }

        // Runs after the branch above, so when stopped a selected object first stores its
        // transform in x0/y0/z0 and is then placed from those same values. Every other object is
        // snapped back to its stored start.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        RefreshBL();
            
        if (labObj.isVisible)
        {
            gmeSphereWai.GetComponent<MeshRenderer>().enabled = true;
            gmeSphereNei.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeSphereWai.GetComponent<MeshRenderer>().enabled = false;
            gmeSphereNei.GetComponent<MeshRenderer>().enabled = false;
        }

        // A trigger collider detects overlaps but does not block bodies, so the outer sphere only
        // collides physically while isEnable is true.
        if (labObj.isEnable)
        {
            gmeSphereWai.GetComponent<SphereCollider>().isTrigger = false;
        }
        else
        {
            gmeSphereWai.GetComponent<SphereCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// Pushes the current coordinates and flag texts into this object's BL entries each frame and
    /// stamps them with the Newton clock time.
    /// </summary>
    private void RefreshBL()
    {
        int n = 0, c1 = 0;
        string sub = null;

        while (n < LabProgram.BLs.Count)
        {
            // Selects entries whose text before the first 啾 character equals the show name; the
            // part from that character to the end is then compared with the suffix literals.
            if (LabProgram.BLs[n].name.Contains("啾") && LabProgram.BLs[n].name.Substring(0, LabProgram.BLs[n].name.IndexOf("啾")) == labObj.showName)
            {
                c1 = LabProgram.BLs[n].name.IndexOf("啾");

                sub = LabProgram.BLs[n].name.Substring(LabProgram.BLs[n].name.IndexOf("啾"), LabProgram.BLs[n].name.Length - c1);

                LabProgram.BLs[n].dLabTime = NewtonCommon.dNewtonTimeNow;

                if (sub == "固球X")
                {
                    if (labObj.isEnable)
                    {
                        LabProgram.BLs[n].strValue = "锁定状态下不可设置";
                    }
                    else
                    {
                        LabProgram.BLs[n].strValue = "—";
                    }
                }
                else if (sub == "球X")
                {
                    LabProgram.BLs[n].strValue = labObj.x.ToString();
                }
                else if (sub == "球Y")
                {
                    LabProgram.BLs[n].strValue = labObj.y.ToString();
                }
                else if (sub == "球Z")
                {
                    LabProgram.BLs[n].strValue = labObj.z.ToString();
                }
                else if (sub == "固球Y")
                {
                    if (labObj.isVisible)
                    {
                        LabProgram.BLs[n].strValue = "锁定状态下不可设置";
                    }
                    else
                    {
                        LabProgram.BLs[n].strValue = "—";
                    }
                }
            }
            n++;
        }
    }

    /// <summary>
    /// Writes a value typed for a BL entry back into the object. float.Parse throws on non-numeric
    /// text in LabProgram.strValue_tmp.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "啾" + strSubBL;

        switch(strSubBL)
        {
            case "球Y":
                labObj.y = float.Parse(LabProgram.strValue_tmp);

                // When stopped, the value also becomes the start coordinate and
                // PreparObjDatasForRun repositions from it. When running or paused, only the live
                // value and transform change, so the start stays as it was.
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;

                    PreparObjDatasForRun();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                break;
            case "球X":
                labObj.x = float.Parse(LabProgram.strValue_tmp);

                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;

                    PreparObjDatasForRun();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                break;
            case "球Z":
                labObj.z = float.Parse(LabProgram.strValue_tmp);

                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;

                    PreparObjDatasForRun();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                break;
            case "固球X":
                // Numeric text becomes a flag at the 0.5 threshold: "0.7" sets it true, "0.3"
                // false, and "0.5" true because the bound is inclusive.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }

                break;
            case "固球Y":
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }

                break;
        }
    }

    /// <summary>
    /// Restores the live pose from the start pose and moves the transform there. Position is
    /// divided by dScale to turn lab units into world units. Rotations are copied into the record
    /// but not applied to the transform.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }

    /// <summary>
    /// Reverse of the conversion above: with dScale 100, world x 0.25 is stored as x0 = 25.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;

        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;

        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;

        labObj.ry0 = base.gameObject.transform.eulerAngles.y;

        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Same conversion as the stopped case, but into the live fields, so x0/y0/z0 keep the pose the
    /// run started from.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = base.transform.position.x * NewtonCommon.dScale;

        labObj.y = base.transform.position.y * NewtonCommon.dScale;

        labObj.z = base.transform.position.z * NewtonCommon.dScale;

        labObj.rx = base.gameObject.transform.eulerAngles.x;

        labObj.ry = base.gameObject.transform.eulerAngles.y;

        labObj.rz = base.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds the shared property list in a fixed order: title, name, colour, separator, title,
    /// X, Y, Z. ApplyPropertyPanel reads it back by these positions, so any change to the order
    /// must be made in both methods.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet propertySet;

        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 156f);

        Lab3D.PropertyContentHeight = 100f;

        propertySet = new PropertySet();

        propertySet.strName = string.Empty;
        propertySet.strCenter = "属性一";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "固定球名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "主语";
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "固定球颜色";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "颜色";
        propertySet.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strType = "分隔";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = string.Empty;
        propertySet.strCenter = "属性二";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "固定球坐标 X";
        propertySet.strType = "宾语";
        // Formatting with Lab3D.strNumberRule and parsing again rounds the shown start coordinate
        // to that rule.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isStrCannotEmpty = true;
        // The allowed range is the full float range, with both ends inclusive.
        propertySet.dmin = float.MinValue;
        propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strEnd = "在重力场中的数值一定与左侧相同";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "固定球坐标 Y";
        propertySet.strType = "宾语";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.dmin = float.MinValue;
        propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strEnd = "在重力场中的数值一定与左侧相同";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "固定球坐标 Z";
        propertySet.strType = "宾语";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.dmin = float.MinValue;
        propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strEnd = "在重力场中的数值一定与左侧相同";
        Lab3D.propertySets.Add(propertySet);

        // These flags tell the shared form to add its visible, lock-position, enable and BL-button
        // controls for this object.
        Lab3D.isPropertySetsFormHasVisible = true;

        Lab3D.isPropertySetsFormHasLockPosition = true;

        Lab3D.isPropertySetsFormHasEnable = true;

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    /// <summary>
    /// Reads back by position: index 0 is skipped, 1 is name, 2 is colour, 3 and 4 are skipped, and
    /// 5 to 7 are X, Y and Z.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int n = 0;

        n++;

        labObj.showName = Lab3D.propertySets[n++].strProperty;

        labObj.colObject = Lab3D.propertySets[n++].colProperty;

        n++;

        n++;

        labObj.x0 = Lab3D.propertySets[n++].dProperty;

        labObj.y0 = Lab3D.propertySets[n++].dProperty;

        labObj.z0 = Lab3D.propertySets[n++].dProperty;

        // Moves the object straight to the edited start coordinates, converted from lab units to
        // world units.
        base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

        Refresh();
    }

    /// <summary>
    /// Applies the object colour to the outer sphere only. Reading .material makes a per-renderer
    /// material copy, so other objects sharing the asset keep their colour.
    /// </summary>
    public void Refresh()
    {
        this.gmeSphereWai.GetComponent<MeshRenderer>().material.color = this.labObj.colObject;
    }
}
