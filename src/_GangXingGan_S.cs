/*
 * Builds and maintains a rod between points in a Newton lab scene: a cube plus a line object that
 * is aimed and stretched between two end points, with its data kept in a LabObjectNewton record
 * registered in the shared Lab3D.labObjs list. The object's starting name picks one of two
 * variants. Type 1 starts at its own transform and reaches to one linked object. Type 2 spans two
 * linked objects, hangs below one, or stands free. Awake builds the record and may open a settings
 * dialog, Start resolves links and publishes program variables into LabProgram.BLs, and Update
 * routes each frame through a stopped or a running handler, then Refresh, then variable sync.
 * Record positions are world coordinates multiplied by NewtonCommon.dScale.
 */
using UnityEngine;

public class _GangXingGan_S : MonoBehaviour
{
    /// <summary>
    /// Cube whose MeshRenderer follows visibility; for type 1, Refresh colours it with
    /// colorDates[0].
    /// </summary>
    public GameObject gmeCube;
    /// <summary>
    /// Transform that Refresh aims at the far end point and scales to the current length; for type
    /// 2 its LineRenderer is also switched with visibility.
    /// </summary>
    public GameObject gmeLine;
    /// <summary>
    /// Renderer that carries the body colour colObject and is switched on and off with visibility.
    /// </summary>
    public GameObject gmeLineCylinder;
    /// <summary>
    /// Record created in Awake and shared through Lab3D.labObjs; every other method reads and
    /// writes its rest values (x0, dNewtonDatas0) and live values (x, dNewtonDatas).
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Linked objects, resolved by internal name from strDates[0] and strDates[1]; the stopped
    /// handler sets them to null once their gmeObj is gone.
    /// </summary>
    public LabObjectNewton labObjOther1, labObjOther2;
    /// <summary>
    /// Forces Refresh to rebuild the geometry even if the end points have not moved; Refresh clears
    /// it after each rebuild.
    /// </summary>
    public bool isNeedRefresh;
    /// <summary>
    /// Link names seen on the previous stopped frame, compared with strDates to detect a changed
    /// link.
    /// </summary>
    string stringOld0, stringOld1;

    /// <summary>
    /// 1 or 2, chosen in Awake from the name prefix; if neither prefix matches it stays 0 and the
    /// type branches throughout do nothing.
    /// </summary>
    int iType;
    /// <summary>
    /// True while running or paused, so the first stopped frame afterwards forces one full redraw.
    /// </summary>
    bool isFisrtiPlayStation_0;
    /// <summary>
    /// End points used at the last redraw; Refresh compares the new end points against these two.
    /// </summary>
    Vector3 oldPosition1;
    Vector3 oldPosition2;

    // Use this for initialization
    public void Awake()
    {
        // Awake names the object, picks a unique display name, fills the record with defaults,
        // calls InitNewtonObject, appends the per-type list slots, registers the record, and opens
        // the settings dialog only while the camera reports global creation.
        int i;

        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;

        // The internal name uses the shared counter before its increment, so with Lab3D.ObjNameNO
        // at 7 the object becomes "game_Object7" and the counter moves to 8.
        if (name.StartsWith("_GangXingGan"))
        {
            iType = 1;
            name = "game_Object" + Lab3D.ObjNameNO++;
        }
        else if (name.StartsWith("_DoubleGangXingGan"))
        {
            iType = 2;
            name = "game_DoubleObject" + Lab3D.ObjNameNO++;
        }

        labObj.name = name;

        // Tries display names from the number just used upward until no other record shares one;
        // with number 7 taken as "GangXingGan_7", the second pass tries "GangXingGan_8".
        int clashCount = 0;
        bool isShowNameUsed = true;
        while (isShowNameUsed)
        {
            if (iType == 1)
            {
                labObj.showName = "GangXingGan_" + (Lab3D.ObjNameNO - 1 + clashCount);
            }
            else if (iType == 2)
            {
                labObj.showName = "DoubleGangXingGan_" + (Lab3D.ObjNameNO - 1 + clashCount);
            }

            isShowNameUsed = false;
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // The record's own entry is skipped, so it never collides with its own display
                // name.
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isShowNameUsed = true;
                    break;
                }
            }

            if (isShowNameUsed)
            {
                clashCount++;
            }
        }

        labObj.parentName = string.Empty;

        if (iType == 1)
        {
            labObj.prefabName = "Prefabs/Model_3_0S";
            labObj.type = "GangXingGan";
            labObj.iNewtonType = 701;
        }
        else if (iType == 2)
        {
            labObj.prefabName = "Prefabs/Model_3_1S";
            labObj.type = "DoubleGangXingGan";
            labObj.iNewtonType = 702;
        }

        // The transform at creation time is stored as the starting position, rotation and scale.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;

        labObj.isRigidbody = false;

        labObj.isSeparateXZ = false;

        // Every position, rotation and velocity limit type is set to 0.
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;

        labObj.limitEYType = 0;

        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        if (iType == 1)
        {
            labObj.colObject = new Color(
            0.8f, 0.8f, 0.8f);
        }
        else if (iType == 2)
        {
            labObj.colObject = new Color(
            0.85f, 0.85f, 0.85f);
        }

        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;

        labObj.strAlbedo = string.Empty;

        labObj.strNormalMap = string.Empty;

        labObj.strHeightMap = string.Empty;

        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0f;

        // The list slots below are appended after this call, and all later methods index them
        // directly: strDates[0] (and [1] for type 2), dNewtonVector[0], dNewtonDatas[0],
        // floatDates[0], and colorDates[0] for type 1 only.
        labObj.InitNewtonObject(gameObject);

        // Each strDates entry holds the internal name of a linked object; an empty string means
        // unlinked.
        if (iType == 1)
        {
            labObj.strDates.Add(string.Empty);
        }
        else if (iType == 2)
        {
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
        }

        if (iType == 1)
        {
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));

            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
        }
        else if (iType == 2)
        {
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));

            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));

            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));

            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
        }

        // Rest length in scaled units, defaulting to two world units; with dScale 10 it starts at
        // 20. The live copy begins equal to it.
        labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2.0);

        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);

        labObj.boolDates.Add(true);

        // Only type 1 gets a colorDates entry, and only type 1 code reads colorDates.
        if (iType == 1)
        {
            labObj.colorDates.Add(new Color(1, 1, 0));
        }

        // Thickness value; Refresh turns it into a cross-section scale of 0.1 + value / dScale *
        // 25, so the default 0.03 * dScale gives 0.85.
        labObj.floatDates.Add(0.03f * (float)NewtonCommon.dScale);

        labObj.isMenuEnable = true;

        // Context menu with two entries, both given menu state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "复制游戏体";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除游戏体";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "Prefabs/_box";

        // The record is registered before the creation check, so it is listed even when no dialog
        // is opened.
        Lab3D.labObjs.Add(labObj);

        // Without global creation in progress Awake stops here, and neither the property panel nor
        // the dialog is built.
        if (!Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = string.Empty;

        // Fills Lab3D.propertySets, which the dialog created below is expected to display.
        SetPropertyPanel();

        string strDialogName = labObj.settingDialogName;
        GameObject gmeParent = GameObject.Find("Canvas");
        // The dialog prefab is loaded by settingDialogName, parented to the Canvas, scaled by
        // PanelFormScaleBase / PanelFormScale (base 1 with scale 2 gives 0.5), and anchored half a
        // canvas width to the left.
        GameObject gmeDialog = Instantiate(Resources.Load(strDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        gmeDialog.transform.SetParent(gmeParent.transform);
        gmeDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                     Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                     Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeDialog.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeParent.GetComponent<RectTransform>().rect.width / 2f, 0f);
        gmeDialog.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR mode the dialog's local z is forced to 0.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeDialog.transform.localPosition = new Vector3(gmeDialog.transform.localPosition.x, gmeDialog.transform.localPosition.y, 0f);
        }
    }

    // Use this for initialization
    void Start()
    {
        //参数表
        LabProgram.BL bl;

        // Start resets live values to rest values, resolves the links named in strDates, draws
        // once, registers program variables, and applies visibility; it relies on Awake having
        // already filled strDates.
        labObj.iSelectOrder = 1;

        // Runs before Refresh so the transform already sits at the rest position when the first
        // end points are taken.
        PreparObjDatasForRun();

        // The cast gives null when the name is empty or the found record is not a LabObjectNewton,
        // which the rest of the code treats as unlinked.
        labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
        if (iType == 2)
        {
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
        }

        Refresh();

        // Only type 1 publishes position variables; each is named display name plus suffix and
        // starts from the live coordinate's ToString text.
        if (iType == 1)
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_位置X";
            bl.strType = string.Empty;
            bl.strNote = "a或3";
            bl.strInitValue = labObj.x.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_位置Y";
            bl.strType = string.Empty;
            bl.strNote = "s或4";
            bl.strInitValue = labObj.y.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_位置Z";
            bl.strType = string.Empty;
            bl.strNote = "d或5";
            bl.strInitValue = labObj.z.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        // Booleans are encoded as "x:False;y:True;" for true and "x:True;y:False;" for false, the
        // same text RefreshBL writes each frame.
        if (iType == 1 || iType == 2)
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_启用";
            bl.strType = string.Empty;
            bl.strNote = "w或2";
            if (labObj.isEnable)
            {
                bl.strInitValue = "x:False;y:True;";
            }
            else
            {
                bl.strInitValue = "x:True;y:False;";
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_可视性";
            bl.strType = string.Empty;
            bl.strNote = "q或1";
            if (labObj.isVisible)
            {
                bl.strInitValue = "x:False;y:True;";
            }
            else
            {
                bl.strInitValue = "x:True;y:False;";
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        // Applies visibility at once; Update repeats this every frame, and the LineRenderer is
        // only touched for type 2.
        if (labObj.isVisible)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = true;
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = true;
            }
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = false;
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // In the stopped state the first frame after running forces a redraw, then rest values are
        // recaptured; in states 1 and 2 live values are followed; any other state skips both
        // handlers but still redraws.
        if (Lab3D.iPlayStation == 0)
        {
            if (isFisrtiPlayStation_0)
            {
                isNeedRefresh = true;
                isFisrtiPlayStation_0 = false;
            }

            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            isFisrtiPlayStation_0 = true;

            DealObjDatasInUpdate_RuningAndPause();
        }

        // Refresh runs after the handlers so it uses the transform and links they just updated.
        Refresh();

        // While stopped, live values are reset to rest values after drawing, which snaps the
        // transform back to the rest position and keeps live length equal to rest length.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Pushes the current values into the program variables every frame.
        RefreshBL();

        if (labObj.isVisible)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = true;
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = true;
            }
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = false;
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = false;
            }
        }
    }

    void RefreshBL()
    {
        // Matches variables by the current display name plus "_" with ordinal comparison, keeping
        // the rest including its underscore; for display name "GangXingGan_7" the variable
        // "GangXingGan_7_位置X" gives "_位置X". Variables registered under an earlier display name no
        // longer match.
        int i;
        int prefixLength;
        string subName;

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.StartsWith(labObj.showName + "_", System.StringComparison.Ordinal))
            {
                continue;
            }

            prefixLength = labObj.showName.Length;
            subName = LabProgram.BLs[i].name.Substring(prefixLength, LabProgram.BLs[i].name.Length - prefixLength);

            // Every matched variable gets the current Newton time, even one whose suffix matches
            // no branch below.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (iType == 1)
            {
                // Position values come from the live coordinates in scaled units, written with
                // ToString.
                if (subName == "_位置X")
                {
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                }
                else if (subName == "_位置Y")
                {
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                }
                else if (subName == "_位置Z")
                {
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                }
                else if (subName == "_启用")
                {
                    if (labObj.isEnable)
                    {
                        LabProgram.BLs[i].strValue = "x:False;y:True;";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "x:True;y:False;";
                    }
                }
                else if (subName == "_可视性")
                {
                    if (labObj.isVisible)
                    {
                        LabProgram.BLs[i].strValue = "x:False;y:True;";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "x:True;y:False;";
                    }
                }
            }
            else if (iType == 2)
            {
                if (subName == "_启用")
                {
                    if (labObj.isEnable)
                    {
                        LabProgram.BLs[i].strValue = "x:False;y:True;";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "x:True;y:False;";
                    }
                }
                else if (subName == "_可视性")
                {
                    if (labObj.isVisible)
                    {
                        LabProgram.BLs[i].strValue = "x:False;y:True;";
                    }
                    else
                    {
                        LabProgram.BLs[i].strValue = "x:True;y:False;";
                    }
                }
            }
        }
    }

    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the suffix without its leading underscore, so one is added to match
        // the stored names. The new value is read from LabProgram.strValue_tmp with float.Parse,
        // which throws if the text is not a number; booleans count as true from 0.5 upward, so
        // "0.7" enables and "0" disables.
        strSubBL = "_" + strSubBL;

        if (iType == 1)
        {
            if (strSubBL == "_启用")
            {
                labObj.isEnable = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
            }
            else if (strSubBL == "_可视性")
            {
                labObj.isVisible = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
            }
            else if (strSubBL == "_位置X")
            {
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                // While running or paused only the transform moves, from live values divided by
                // dScale; with dScale 10 and x 25 the world x becomes 2.5.
                if (Lab3D.iPlayStation != 0)
                {
                    transform.position = new Vector3(
                                                    (float)(labObj.x / NewtonCommon.dScale),
                                                    (float)(labObj.y / NewtonCommon.dScale),
                                                    (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    // While stopped the rest value is set first, because the reset copies rest to
                    // live and places the transform, and the stopped handler then reads the
                    // transform back into rest values and recomputes any linked length.
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                // Forces the redraw even if the end points match the old ones.
                isNeedRefresh = true;
                Refresh();
            }
            else if (strSubBL == "_位置Y")
            {
                // Same sequence as X, applied to the Y coordinate.
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    transform.position = new Vector3(
                                                    (float)(labObj.x / NewtonCommon.dScale),
                                                    (float)(labObj.y / NewtonCommon.dScale),
                                                    (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                isNeedRefresh = true;
                Refresh();
            }
            else if (strSubBL == "_位置Z")
            {
                // Same sequence as X, applied to the Z coordinate.
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    transform.position = new Vector3(
                                                    (float)(labObj.x / NewtonCommon.dScale),
                                                    (float)(labObj.y / NewtonCommon.dScale),
                                                    (float)(labObj.z / NewtonCommon.dScale));
                }
                else
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                    DealObjDatasInUpdate_Stop();
                }
                isNeedRefresh = true;
                Refresh();
            }
        }
        else if (iType == 2)
        {
            // Type 2 accepts only enable and visibility; any other suffix is ignored.
            if (strSubBL == "_启用")
            {
                labObj.isEnable = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
            }
            else if (strSubBL == "_可视性")
            {
                labObj.isVisible = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
            }
        }
    }


    //软复位
    public void PreparObjDatasForRun()
    {
        // Copies every rest value into its live counterpart, with dNewtonVector only for type 1,
        // and places the transform at the rest position divided by dScale. Rotation values are
        // copied but the transform's rotation is not changed.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        if (iType == 1)
        {
            labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        }

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

        transform.position = new Vector3(
                                        (float)(labObj.x / NewtonCommon.dScale),
                                        (float)(labObj.y / NewtonCommon.dScale),
                                        (float)(labObj.z / NewtonCommon.dScale));
    }

    public void DealObjDatasInUpdate_Stop()
    {
        // Type 1: drops a link whose game object has been destroyed, since Unity objects compare
        // equal to null once destroyed, and clears the name. This keeps strDates[0] empty whenever
        // labObjOther1 is null.
        if (iType == 1)
        {
            if (labObjOther1 != null)
            {
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }

            // A changed link name forces a redraw.
            if (stringOld0 != labObj.strDates[0])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];

            // Rest position is the transform position in scaled units and rest rotation is the
            // Euler angles, so moving the object while stopped updates its rest values.
            labObj.x0 = transform.position.x * NewtonCommon.dScale;
            labObj.y0 = transform.position.y * NewtonCommon.dScale;
            labObj.z0 = transform.position.z * NewtonCommon.dScale;
            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;

            // When linked, the rest length becomes the distance between the two rest positions;
            // (0,0,0) and (3,4,0) give 5. Unlinked, the value from the panel or the default is
            // kept.
            if (labObjOther1 != null)
            {
                labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObj.x0 - labObjOther1.x0) * (labObj.x0 - labObjOther1.x0)
                                                         + (labObj.y0 - labObjOther1.y0) * (labObj.y0 - labObjOther1.y0)
                                                         + (labObj.z0 - labObjOther1.z0) * (labObj.z0 - labObjOther1.z0));
            }

            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
        else if (iType == 2)
        {
            // Type 2 prunes each of its two links the same way.
            if (labObjOther1 != null)
            {
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }

            if (labObjOther2 != null)
            {
                if (labObjOther2.gmeObj == null)
                {
                    labObjOther2 = null;
                    labObj.strDates[1] = string.Empty;
                }
            }
            else
            {
                labObj.strDates[1] = string.Empty;
            }

            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];

            // With both links the object sits at their rest midpoint and its length is their
            // distance: ends at y 10 and y 4 give centre y 7 and length 6. With one link it sits
            // one world unit below that object and keeps its length. With none, rest values are
            // read from the transform.
            if (labObjOther1 != null || labObjOther2 != null)
            {
                if (labObjOther1 != null && labObjOther2 != null)
                {
                    labObj.x0 = (labObjOther1.x0 + labObjOther2.x0) / 2.0;
                    labObj.y0 = (labObjOther1.y0 + labObjOther2.y0) / 2.0;
                    labObj.z0 = (labObjOther1.z0 + labObjOther2.z0) / 2.0;

                    // The transform is moved onto the computed rest position, so while linked it
                    // cannot be dragged elsewhere.
                    transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

                    labObj.dNewtonDatas0[0] = System.Math.Sqrt((labObjOther2.x0 - labObjOther1.x0) * (labObjOther2.x0 - labObjOther1.x0)
                                                             + (labObjOther2.y0 - labObjOther1.y0) * (labObjOther2.y0 - labObjOther1.y0)
                                                             + (labObjOther2.z0 - labObjOther1.z0) * (labObjOther2.z0 - labObjOther1.z0));
                }
                else if (labObjOther1 != null)
                {
                    labObj.x0 = labObjOther1.x0;
                    labObj.y0 = labObjOther1.y0 - 1 * NewtonCommon.dScale;
                    labObj.z0 = labObjOther1.z0;

                    transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
                }
                else
                {
                    labObj.x0 = labObjOther2.x0;
                    labObj.y0 = labObjOther2.y0 - 1 * NewtonCommon.dScale;
                    labObj.z0 = labObjOther2.z0;

                    transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
                }
            }
            else
            {
                labObj.x0 = transform.position.x * NewtonCommon.dScale;
                labObj.y0 = transform.position.y * NewtonCommon.dScale;
                labObj.z0 = transform.position.z * NewtonCommon.dScale;
                labObj.rx0 = gameObject.transform.eulerAngles.x;
                labObj.ry0 = gameObject.transform.eulerAngles.y;
                labObj.rz0 = gameObject.transform.eulerAngles.z;
            }

            // The live length follows the rest length in every type 2 case.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
    }

    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Type 1 reads its live position and rotation from the transform, so whatever moves the
        // transform during the run sets the live values.
        if (iType == 1)
        {
            labObj.x = transform.position.x * NewtonCommon.dScale;
            labObj.y = transform.position.y * NewtonCommon.dScale;
            labObj.z = transform.position.z * NewtonCommon.dScale;
            labObj.rx = gameObject.transform.eulerAngles.x;
            labObj.ry = gameObject.transform.eulerAngles.y;
            labObj.rz = gameObject.transform.eulerAngles.z;
        }
        else if (iType == 2)
        {
            // Type 2 follows the live positions of its links with the same midpoint or
            // one-unit-below rules as the stopped handler, then moves the transform there; the
            // rotation is left as it was.
            if (labObjOther1 != null || labObjOther2 != null)
            {
                if (labObjOther1 != null && labObjOther2 != null)
                {
                    labObj.x = (labObjOther1.x + labObjOther2.x) / 2.0;
                    labObj.y = (labObjOther1.y + labObjOther2.y) / 2.0;
                    labObj.z = (labObjOther1.z + labObjOther2.z) / 2.0;
                }
                else if (labObjOther1 != null)
                {
                    labObj.x = labObjOther1.x;
                    labObj.y = labObjOther1.y - 1 * NewtonCommon.dScale;
                    labObj.z = labObjOther1.z;
                }
                else
                {
                    labObj.x = labObjOther2.x;
                    labObj.y = labObjOther2.y - 1 * NewtonCommon.dScale;
                    labObj.z = labObjOther2.z;
                }

                transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
            else
            {
                // With no links, live position and rotation come from the transform, as for type
                // 1.
                labObj.x = transform.position.x * NewtonCommon.dScale;
                labObj.y = transform.position.y * NewtonCommon.dScale;
                labObj.z = transform.position.z * NewtonCommon.dScale;
                labObj.rx = gameObject.transform.eulerAngles.x;
                labObj.ry = gameObject.transform.eulerAngles.y;
                labObj.rz = gameObject.transform.eulerAngles.z;
            }
        }
    }

    void SetPropertyPanel()
    {
        // Rebuilds the shared Lab3D.propertySets in a fixed order that ApplyPropertyPanel reads
        // back by index, so adding, removing or reordering an entry here needs the same change
        // there. Type 1 has 13 entries with name at 1, link at 2, length at 3, colours at 6 and 7,
        // slider at 8 and X, Y, Z at 10 to 12. Type 2 has 8 entries: name 1, links 2 and 3, colour
        // 6 and slider 7.
        PropertySet propertySet;

        if (iType == 1)
        {
            // Also sets the panel size and form flags; the type 2 branch below leaves the BL
            // button and lock position flags untouched.
            Lab3D.propertySets.Clear();
            Lab3D.rectPropertyRect = new Rect(0, 0, 450, 281);
            Lab3D.PropertyContentHeight = 225f;
            Lab3D.isPropertySetsFormHasBLButton = true;
            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;
            Lab3D.isPropertySetsFormHasLockPosition = true;

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "物体";
            propertySet.strType = "Title";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Name";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "InputString";
            propertySet.strPlaceholder = string.Empty;
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
            Lab3D.propertySets.Add(propertySet);

            // The dropdown lists "None" followed by the display name of every record whose
            // internal name starts with "_MovingObject"; the selection is the record whose
            // internal name equals strDates[0], and if none matches no selection is set.
            propertySet = new PropertySet();
            propertySet.strName = "Object_1";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Dropdown";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dropdownLists.Add("None");
            foreach (LabObject labObj2 in Lab3D.labObjs)
            {
                if (!labObj2.name.StartsWith("_MovingObject"))
                {
                    continue;
                }

                propertySet.dropdownLists.Add(labObj2.showName);

                if (labObj2.name == labObj.strDates[0])
                {
                    propertySet.strProperty = labObj2.showName;
                }
            }
            Lab3D.propertySets.Add(propertySet);

            // Length is shown in scaled units with a lower bound of 0, inclusive.
            propertySet = new PropertySet();
            propertySet.strName = "Length";
            propertySet.strEnd = "m";
            propertySet.strType = "Input";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = labObj.dNewtonDatas0[0];
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strType = "Line";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "外观";
            propertySet.strType = "Title";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Color_1";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Color";
            // Colour_1 edits the cube colour and Colour_2 the line colour.
            propertySet.colProperty = labObj.colorDates[0];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Color_2";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Color";
            propertySet.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(propertySet);

            // Slider for the thickness value, limited to 0.001 to 0.1.
            propertySet = new PropertySet();
            propertySet.strName = "A间距";
            propertySet.strEnd = "y:False;x:True";
            propertySet.strType = "Slider";
            propertySet.fProperty = labObj.floatDates[0];
            propertySet.dmin = 0.001;
            propertySet.dmax = 0.1;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "位置";
            propertySet.strType = "Title";
            Lab3D.propertySets.Add(propertySet);

            //x分量
            propertySet = new PropertySet();
            propertySet.strName = "X";
            propertySet.strEnd = "m";
            propertySet.strType = "Input";
            propertySet.strPlaceholder = string.Empty;
            // The rest coordinate is rounded by formatting with Lab3D.strNumberRule and parsing
            // back, so a format keeping two decimals would show 1.23456 as 1.23.
            propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // Bounds span the full float range, both inclusive.
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            //y分量
            propertySet = new PropertySet();
            propertySet.strName = "Y";
            propertySet.strEnd = "m";
            propertySet.strType = "Input";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            //z分量
            propertySet = new PropertySet();
            propertySet.strName = "Z";
            propertySet.strEnd = "m";
            propertySet.strType = "Input";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);
        }
        else if (iType == 2)
        {
            // Type 2 shows no length or position entries, because its placement and length come
            // from its links.
            Lab3D.propertySets.Clear();
            Lab3D.rectPropertyRect = new Rect(0, 0, 330, 256);
            Lab3D.PropertyContentHeight = 200f;
            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "物体";
            propertySet.strType = "Title";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Name";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "InputString";
            propertySet.strPlaceholder = string.Empty;
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Object_1";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Dropdown";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dropdownLists.Add("None");
            foreach (LabObject labObj2 in Lab3D.labObjs)
            {
                if (!labObj2.name.StartsWith("_MovingObject"))
                {
                    continue;
                }

                propertySet.dropdownLists.Add(labObj2.showName);

                if (labObj2.name == labObj.strDates[0])
                {
                    propertySet.strProperty = labObj2.showName;
                }
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Object_2";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Dropdown";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dropdownLists.Add("None");
            // Same listing rule as the first dropdown, but the selection follows strDates[1].
            foreach (LabObject labObj2 in Lab3D.labObjs)
            {
                if (!labObj2.name.StartsWith("_MovingObject"))
                {
                    continue;
                }

                propertySet.dropdownLists.Add(labObj2.showName);

                if (labObj2.name == labObj.strDates[1])
                {
                    propertySet.strProperty = labObj2.showName;
                }
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strType = "Line";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "外观";
            propertySet.strType = "Title";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "Color_2";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Color";
            propertySet.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "A间距";
            propertySet.strEnd = "y:False;x:True";
            propertySet.strType = "Slider";
            propertySet.fProperty = labObj.floatDates[0];
            propertySet.dmin = 0.001;
            propertySet.dmax = 0.1;
            Lab3D.propertySets.Add(propertySet);
        }
    }


    void ApplyPropertyPanel()
    {
        int a;
        int c;
        string linkedName;

        // Set before either branch so the closing Refresh always rebuilds the geometry.
        isNeedRefresh = true;

        if (iType == 1)
        {
            // The index starts at 0 and is stepped once to skip the title, then after each read,
            // mirroring the order in SetPropertyPanel.
            a = 0;
            a++;
            labObj.showName = Lab3D.propertySets[a++].strProperty;

            // The chosen display name is turned into an internal name; "None" or a name with no
            // matching record leaves the link empty.
            linkedName = Lab3D.propertySets[a++].strProperty;
            if (Lab3D.FindLabObjectByShowName(linkedName) != null)
            {
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(linkedName).name;
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

            // The typed length is used only while unlinked, since the stopped handler below
            // recomputes it from the distance whenever a link exists.
            labObj.dNewtonDatas0[0] = Lab3D.propertySets[a++].dProperty;
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

            // Skips the separator line and the appearance title.
            a++;
            a++;
            labObj.colorDates[0] = Lab3D.propertySets[a++].colProperty;
            labObj.colObject = Lab3D.propertySets[a++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[a++].fProperty;

            // Skips the position title before reading X, Y and Z.
            a++;
            labObj.x0 = Lab3D.propertySets[a++].dProperty;
            labObj.y0 = Lab3D.propertySets[a++].dProperty;
            labObj.z0 = Lab3D.propertySets[a++].dProperty;

            // The transform is moved first because the stopped handler reads rest values back from
            // the transform.
            transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale),
                                             (float)(labObj.y0 / NewtonCommon.dScale),
                                             (float)(labObj.z0 / NewtonCommon.dScale));

            DealObjDatasInUpdate_Stop();
        }
        else if (iType == 2)
        {
            c = 0;
            c++;
            labObj.showName = Lab3D.propertySets[c++].strProperty;

            linkedName = Lab3D.propertySets[c++].strProperty;
            if (Lab3D.FindLabObjectByShowName(linkedName) != null)
            {
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(linkedName).name;
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

            linkedName = Lab3D.propertySets[c++].strProperty;
            if (Lab3D.FindLabObjectByShowName(linkedName) != null)
            {
                labObj.strDates[1] = Lab3D.FindLabObjectByShowName(linkedName).name;
            }
            else
            {
                labObj.strDates[1] = string.Empty;
            }
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;

            // Choosing the same object twice clears the second link; the check also holds when
            // both are null, which leaves strDates[1] empty.
            if (labObjOther1 == labObjOther2)
            {
                labObj.strDates[1] = string.Empty;
                labObjOther2 = null;
            }

            // Skips the separator line and the appearance title.
            c++;
            c++;
            labObj.colObject = Lab3D.propertySets[c++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[c++].fProperty;

            DealObjDatasInUpdate_Stop();
        }

        // Redraws at once with the applied values.
        Refresh();
    }


    public void Refresh()
    {
        // Works out two end points and rebuilds the line only when one of them moved since the
        // last rebuild or a redraw was requested. The line's z scale is half the distance between
        // the ends, so ends 4 units apart give 2, and its x and y scale come from the thickness
        // value.
        Vector3 position0, position1;
        float currentDistance;

        if (iType == 1)
        {
            // Type 1 starts at its own transform; the far end is the linked object's position, or
            // one length above the transform when unlinked.
            position0 = transform.position;
            position1 = position0 + new Vector3(0, (float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0);
            if (labObjOther1 != null)
            {
                position1 = labObjOther1.gmeObj.transform.position;
            }

            // Exact per-component comparison, so any movement at all triggers a rebuild.
            if (position0.x != oldPosition1.x || position0.y != oldPosition1.y || position0.z != oldPosition1.z
                || position1.x != oldPosition2.x || position1.y != oldPosition2.y || position1.z != oldPosition2.z)
            {
                isNeedRefresh = true;
            }

            // The new end points are stored and the flag cleared before rebuilding, so the next
            // frame only rebuilds again on further change.
            if (isNeedRefresh)
            {
                oldPosition1 = position0;
                oldPosition2 = position1;
                isNeedRefresh = false;

                currentDistance = Vector3.Distance(position0, position1);

                // Linked, the line aims at the linked object; unlinked, it aims straight down from
                // the transform, with Vector3.forward as the up hint in both cases.
                if (labObjOther1 != null)
                {
                    gmeLine.transform.LookAt(position1, Vector3.forward);
                }
                else
                {
                    gmeLine.transform.LookAt(transform.position + new Vector3(0, -1, 0), Vector3.forward);
                }

                gmeLine.transform.localScale = new Vector3(
                                                            0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25,
                                                            0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25,
                                                            currentDistance * 0.5f);

                // Reading material gives each renderer its own material instance, so colour
                // changes stay on this object.
                gmeLineCylinder.GetComponent<MeshRenderer>().material.color = labObj.colObject;
                gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
            }
        }
        else if (iType == 2)
        {
            // Type 2 end points: both links give their two positions; one link gives that position
            // and a point one length below it; none gives a top end half a length below the
            // transform and a bottom end one more length down. With the transform at y 5 and a
            // length of 2 world units, the ends are at y 4 and 2.
            if (labObjOther1 != null && labObjOther2 != null)
            {
                position0 = labObjOther1.gmeObj.transform.position;
                position1 = labObjOther2.gmeObj.transform.position;
            }
            else if (labObjOther1 != null)
            {
                position0 = labObjOther1.gmeObj.transform.position;
                position1 = position0 + new Vector3(0, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0);
            }
            else if (labObjOther2 != null)
            {
                position0 = labObjOther2.gmeObj.transform.position;
                position1 = position0 + new Vector3(0, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0);
            }
            else
            {
                position0 = transform.position - new Vector3(0, (float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale * 0.5f, 0);
                position1 = position0 + new Vector3(0, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0);
            }

            if (position0.x != oldPosition1.x || position0.y != oldPosition1.y || position0.z != oldPosition1.z
                || position1.x != oldPosition2.x || position1.y != oldPosition2.y || position1.z != oldPosition2.z)
            {
                isNeedRefresh = true;
            }

            if (isNeedRefresh)
            {
                oldPosition1 = position0;
                oldPosition2 = position1;
                isNeedRefresh = false;

                currentDistance = Vector3.Distance(position0, position1);

                // The line is aimed at the second end point and scaled from the same distance rule
                // as type 1; type 2 has no cube colour to set.
                gmeLine.transform.LookAt(position1, Vector3.forward);
                gmeLine.transform.localScale = new Vector3(
                                                            0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25,
                                                            0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25,
                                                            currentDistance * 0.5f);

                gmeLineCylinder.GetComponent<MeshRenderer>().material.color = labObj.colObject;
            }
        }
    }
}
