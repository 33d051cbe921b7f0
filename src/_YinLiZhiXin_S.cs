/*
 * Attaches a simulation object to a Unity GameObject, registers it in the shared Lab3D.labObjs
 * list, and exposes its mass, position and two flags as named program variables in LabProgram.BLs.
 * Awake builds and registers the LabObjectNewton record. Start resets the record to its starting
 * values and creates the variables. Each frame, Update reads the transform back into the record
 * when this is the last selected object, redraws it, and mirrors the record into the variables.
 * WriteBLToObj goes the other way, taking a value from LabProgram.strValue_tmp into the record.
 * Record positions are in simulation units: dividing by NewtonCommon.dScale gives the Unity
 * position, and multiplying converts back.
 */
using UnityEngine;

using UnityEngine.UI;
using Valve.VR;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;

public class _YinLiZhiXin_S : MonoBehaviour
{
    /// <summary>
    /// Record shared through Lab3D.labObjs; every method here reads or writes it, so Awake must
    /// create it before Start or Update run.
    /// </summary>
    public LabObjectNewton labObj = null;
    /// <summary>
    /// Label object; Start, Update and Refresh fetch a MeshRenderer and a TextMesh from it, so it
    /// must carry both components.
    /// </summary>
    public GameObject gme3DText = null;
    public void Awake()
    {
        labObj = new LabObjectNewton();

        labObj.gmeObj = gameObject;

        // Post-increment: this object takes the counter's current value and the shared counter
        // moves on, so ObjNameNO - 1 below is the number just used.
        gameObject.name = "不需要赋值" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iNameNO = 0;
        labObj.showName = "不需要赋值" + (Lab3D.ObjNameNO - 1 + iNameNO);

        // On a showName clash the number rises by one and the scan restarts from index 0 (-1 plus
        // the loop increment), so the final name differs from every registered one. Example: the
        // counter was 5 and names ending in 5 and 6 exist, so the scan tries 5, clashes, tries 6,
        // clashes, and settles on 7.
        for (int iLabObj = 0; iLabObj < Lab3D.labObjs.Count; iLabObj++)
        {
            if (Lab3D.labObjs[iLabObj] == labObj)
            {
                continue;
            }

            if (labObj.showName == Lab3D.labObjs[iLabObj].showName)
            {
                iNameNO++;
                labObj.showName = "不需要赋值" + (Lab3D.ObjNameNO - 1 + iNameNO);
                iLabObj = -1;
            }
        }

        labObj.parentName = "";

        labObj.prefabName = "NewtonBallLab";

        labObj.type = "MasterAltar";

        labObj.iNewtonType = 0x4b0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(201f / 255f, 95f / 255f, 0f / 255f);
        labObj.fMetallic = 0;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = "";
        labObj.strNormalMap = "";
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        // Index 0 of dNewtonDatas0 and dNewtonDatas is the only slot this class uses; it is the
        // value reported under the "_盒子质量" variable.
        labObj.InitNewtonObject(gameObject);

        // dNewtonDatas0[0] is the stored starting value and dNewtonDatas[0] the working value;
        // PreparObjDatasForRun copies the first onto the second.
        labObj.dNewtonDatas0.Add(1E+12);

        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);

        // colorDates[0] is the label text colour applied in Refresh, separate from colObject,
        // which tints the mesh material.
        labObj.colorDates.Add(new Color(0xc4 / 255f, 0xc4 / 255f, 0xc4 / 255f));

        labObj.isMenuEnable = true;

        // Two-entry menu; iCount, strMenu and iMenuState are sized to match, so adding an entry
        // means changing all three.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "KindDNA_RNA";
        labObj.labMenu.iMenuState[0] = (int)(LabMenu.MenuState.MIDDLE);
        labObj.labMenu.strMenu[1] = "KindTypeMessage";
        labObj.labMenu.iMenuState[1] = (int)(LabMenu.MenuState.MIDDLE);

        labObj.settingDialogName = "SettingDialogPlaceholder";

        // Registering last means the name scan above compared only against other objects.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Runs after Awake. It restores working values from starting values, places the object, then
    /// appends six variables named showName plus a suffix. RefreshBL and WriteBLToObj find these
    /// variables by the same suffix strings, so all three places must keep them identical.
    /// </summary>
    private void Start()
    {
        LabProgram.BL labBL = null;

        PreparObjDatasForRun();

        Refresh();

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_盒子质量";
        labBL.strType = "";
        labBL.strNote = "单位：kg 可改:1";
        // Initial and current value start equal; RefreshBL later overwrites only strValue.
        labBL.strInitValue = labObj.dNewtonDatas[0].ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_交互质心X";
        labBL.strType = "";
        labBL.strNote = "单位：m 可改:1";
        labBL.strInitValue = labObj.x.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_交互质心Y";
        labBL.strType = "";
        labBL.strNote = "单位：m 可改:1";
        labBL.strInitValue = labObj.y.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_交互质心Z";
        labBL.strType = "";
        labBL.strNote = "单位：m 可改:1";
        labBL.strInitValue = labObj.z.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_是否可用";
        labBL.strType = "";
        labBL.strNote = "为true时，进行计算说明，指令后可接多个params";
        // Flags are stored as "1" or "0"; WriteBLToObj reads them back with a 0.5 threshold.
        if (labObj.isEnable)
        {
            labBL.strInitValue = 1.ToString();
        }
        else
        {
            labBL.strInitValue = 0.ToString();
        }
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();

        labBL.name = labObj.showName + "_显示遭遇事件";
        labBL.strType = "";
        labBL.strNote = "无任何含义，用于分类。";
        if (labObj.isVisible)
        {
            labBL.strInitValue = 1.ToString();
        }
        else
        {
            labBL.strInitValue = 0.ToString();
        }
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        // Object mesh and label mesh are shown or hidden together; Update repeats this every frame
        // so later changes to isVisible take effect.
        if (labObj.isVisible)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gme3DText.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gme3DText.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Order matters. The selected object, the only one that may have been dragged, has its
    /// transform read into the record first. Refresh then writes the record back to the transform.
    /// While stopped, working values are reset. Last, the variables are refreshed from the record.
    /// </summary>
    private void Update()
    {
        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            // STOP and RESET write the transform into both starting and working values; RUNING,
            // PAUSE and STEP update only the working values, so the starting point survives a run.
            // Any other state reads nothing.
            if ((Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP)) || (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.RESET)))
            {
                DealObjDatasInUpdate_Stop();
            }
            else if ((Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.RUNING)) || (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.PAUSE)) || (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STEP)))
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        Refresh();

        // While stopped, working values are reset to the starting ones every frame, so a change to
        // x, y, z or dNewtonDatas[0] lasts only if the starting value was changed too.
        if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
        {
            PreparObjDatasForRun();
        }

        RefreshBL();

        if (labObj.isVisible)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gme3DText.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gme3DText.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Handles only variables whose text before the first underscore equals showName; the rest of
    /// the name, underscore included, picks the field to copy. Example: "A_交互质心X" with showName "A"
    /// yields "_交互质心X" and takes labObj.x. Names without an underscore are skipped first, so
    /// IndexOf never returns -1 in the Substring calls.
    /// </summary>
    private void RefreshBL()
    {
        for (int iBL = 0; iBL < LabProgram.BLs.Count; iBL++)
        {
            if (!LabProgram.BLs[iBL].name.Contains("_"))
                continue;

            if (LabProgram.BLs[iBL].name.Substring(0, LabProgram.BLs[iBL].name.IndexOf("_")) != labObj.showName)
                continue;

            int iCharNO = LabProgram.BLs[iBL].name.IndexOf("_");

            string strBLNameChineseOption = LabProgram.BLs[iBL].name.Substring(iCharNO, LabProgram.BLs[iBL].name.Length - iCharNO);

            // Every matching variable is stamped with the current simulation time, including those
            // with an unrecognised suffix.
            LabProgram.BLs[iBL].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (strBLNameChineseOption == "_盒子质量")
            {
                LabProgram.BLs[iBL].strValue = labObj.dNewtonDatas[0].ToString();
            }
            else if (strBLNameChineseOption == "_交互质心X")
            {
                LabProgram.BLs[iBL].strValue = labObj.x.ToString();
            }
            else if (strBLNameChineseOption == "_交互质心Y")
            {
                LabProgram.BLs[iBL].strValue = labObj.y.ToString();
            }
            else if (strBLNameChineseOption == "_交互质心Z")
            {
                LabProgram.BLs[iBL].strValue = labObj.z.ToString();
            }
            else if (strBLNameChineseOption == "_是否可用")
            {
                if (labObj.isEnable)
                {
                    LabProgram.BLs[iBL].strValue = 1.ToString();
                }
                else
                {
                    LabProgram.BLs[iBL].strValue = 0.ToString();
                }
            }
            else if (strBLNameChineseOption == "_显示遭遇事件")
            {
                if (labObj.isVisible)
                {
                    LabProgram.BLs[iBL].strValue = 1.ToString();
                }
                else
                {
                    LabProgram.BLs[iBL].strValue = 0.ToString();
                }
            }
        }
    }
    
    /// <summary>
    /// Takes the suffix without its leading underscore and reads the new value from the shared
    /// LabProgram.strValue_tmp, so the caller must set that string first; float.Parse throws on
    /// non-numeric text. Flags become true at 0.5 or more, so "0.4" gives false and "1" gives true.
    /// An unknown suffix changes nothing.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "_" + strSubBL;

        if (strSubBL == "_显示遭遇事件")
        {
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                labObj.isVisible = true;
            else
                labObj.isVisible = false;
        }
        else if (strSubBL == "_是否可用")
        {
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                labObj.isEnable = true;
            else
                labObj.isEnable = false;
        }
        else if (strSubBL == "_交互质心X")
        {
            labObj.x = float.Parse(LabProgram.strValue_tmp);
            // When stopped, the starting value also changes and PreparObjDatasForRun moves the
            // object. Otherwise only the working value changes and Refresh moves the object,
            // leaving the start for the next reset.
            if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
            {
                labObj.x0 = labObj.x;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
        else if (strSubBL == "_交互质心Y")
        {
            labObj.y = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
            {
                labObj.y0 = labObj.y;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
        else if (strSubBL == "_交互质心Z")
        {
            labObj.z = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
            {
                labObj.z0 = labObj.z;
                PreparObjDatasForRun();
            }
            else
            {
                Refresh();
            }
        }
        else if (strSubBL == "_盒子质量")
        {
            // The mass passes through float.Parse before being stored as a double, so it keeps
            // only float precision; while running, the starting copy is kept and the next stop
            // restores it.
            labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
            {
                labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
            }
        }
    }

    /// <summary>
    /// Restores working position, rotation and dNewtonDatas[0] from their starting copies and moves
    /// the transform; rotation is stored only in the record. Example: x0 = 10 and dScale = 2 give
    /// Unity x = 5.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }

    /// <summary>
    /// The transform, which the user may have moved, becomes the new starting point. Example: Unity
    /// x = 5 and dScale = 2 give x0 = x = 10.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
    }

    /// <summary>
    /// Same conversion as the stop case but leaves the starting copies untouched, so a reset can
    /// return to them.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;

        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Clears the shared Lab3D.propertySets and refills it in a fixed order: title, name,
    /// dNewtonDatas0[0], two colours, title, then starting x, y and z. ApplyPropertyPanel reads
    /// these back by position, so the two methods must change together.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet propertySetNow = null;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 181);
        Lab3D.PropertyContentHeight = 125f;

        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        propertySetNow = new PropertySet();
        propertySetNow.strName = "";
        propertySetNow.strCenter = "标准显示情况";
        propertySetNow.strType = "标题";

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "个体名字";
        propertySetNow.strEnd = "";
        propertySetNow.strType = "变量";
        propertySetNow.strPlaceholder = "";
        propertySetNow.strProperty = labObj.showName;
        propertySetNow.isStrCannotEmpty = true;
        propertySetNow.isNameOrder = true;

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "棱角半径R";
        propertySetNow.strEnd = "单位：kg";
        propertySetNow.strType = "double";
        propertySetNow.strPlaceholder = "";
        propertySetNow.dProperty = labObj.dNewtonDatas0[0];
        propertySetNow.isStrCannotEmpty = true;
        // Accepted range is above 0 (minimum excluded) up to float.MaxValue inclusive.
        propertySetNow.isdMinMax = true;
        propertySetNow.dmin = 0;
        propertySetNow.isdminInclude = false;
        propertySetNow.dmax = float.MaxValue;
        propertySetNow.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "颜色";
        propertySetNow.strEnd = "";
        propertySetNow.strType = "颜色";
        propertySetNow.colProperty = labObj.colObject;

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "颜色";
        propertySetNow.strEnd = "";
        propertySetNow.strType = "颜色";
        propertySetNow.colProperty = labObj.colorDates[0];

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "";
        propertySetNow.strCenter = "肌理改变";
        propertySetNow.strType = "标题";

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "NewtonBall_X";
        propertySetNow.strEnd = "单位：m";
        propertySetNow.strType = "double";
        propertySetNow.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back shows the starting coordinate at
        // the precision that format gives.
        propertySetNow.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySetNow.isStrCannotEmpty = true;
        propertySetNow.isdMinMax = true;
        propertySetNow.dmin = -float.MaxValue;
        propertySetNow.isdminInclude = true;
        propertySetNow.dmax = float.MaxValue;
        propertySetNow.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "NewtonBall_Y";
        propertySetNow.strEnd = "单位：m";
        propertySetNow.strType = "double";
        propertySetNow.strPlaceholder = "";
        propertySetNow.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySetNow.isStrCannotEmpty = true;
        propertySetNow.isdMinMax = true;
        propertySetNow.dmin = -float.MaxValue;
        propertySetNow.isdminInclude = true;
        propertySetNow.dmax = float.MaxValue;
        propertySetNow.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySetNow);

        propertySetNow = new PropertySet();
        propertySetNow.strName = "NewtonBall_Z";
        propertySetNow.strEnd = "单位：m";
        propertySetNow.strType = "double";
        propertySetNow.strPlaceholder = "";
        propertySetNow.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySetNow.isStrCannotEmpty = true;
        propertySetNow.isdMinMax = true;
        propertySetNow.dmin = -float.MaxValue;
        propertySetNow.isdminInclude = true;
        propertySetNow.dmax = float.MaxValue;
        propertySetNow.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySetNow);
    }

    /// <summary>
    /// Reads propertySets by index in the order SetPropertyPanel wrote them. The new mass replaces
    /// both the starting and working copies. The new start position moves the transform, but while
    /// running the working position is kept, and the final Refresh puts the transform back to it,
    /// so the new start applies only at the next reset.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int iPropertySetNo = 0;

        // Skips the title row at index 0.
        iPropertySetNo++;

        labObj.showName = Lab3D.propertySets[iPropertySetNo++].strProperty;

        labObj.dNewtonDatas0[0] = Lab3D.propertySets[iPropertySetNo++].dProperty;
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

        labObj.colObject = Lab3D.propertySets[iPropertySetNo++].colProperty;

        labObj.colorDates[0] = Lab3D.propertySets[iPropertySetNo++].colProperty;

        // Skips the second title row at index 5.
        iPropertySetNo++;

        labObj.x0 = Lab3D.propertySets[iPropertySetNo++].dProperty;
        labObj.y0 = Lab3D.propertySets[iPropertySetNo++].dProperty;
        labObj.z0 = Lab3D.propertySets[iPropertySetNo++].dProperty;

        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

        if (Lab3D.iPlayStation == (int)(LabPro3D.PlayStation.STOP))
        {
            labObj.x = labObj.x0;
            labObj.y = labObj.y0;
            labObj.z = labObj.z0;
        }

        Refresh();
    }
    
    ////具体物件（以下功能可调用）...................................................................
    public void Refresh()
    {
        // Pushes the record to the scene: working position divided by dScale, label colour and
        // mesh colour.
        gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));

        gme3DText.GetComponent<TextMesh>().color = labObj.colorDates[0];

        // Copies the main camera's rotation onto the label so it faces the same way as the view
        // whenever Refresh runs; Camera.main must exist.
        gme3DText.transform.eulerAngles = Camera.main.transform.eulerAngles;

        // Reading .material gives this renderer its own material instance, so the tint does not
        // alter other objects sharing the asset.
        gameObject.GetComponent<MeshRenderer>().material.color = labObj.colObject;
    }
}
