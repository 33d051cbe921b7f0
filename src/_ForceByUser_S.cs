/*
 * Places a user-set force arrow in the lab scene and keeps its data, its drawn arrow and its
 * values for the lab program in step. Awake builds a LabObjectNewton, registers it in
 * Lab3D.labObjs and, when the scene is being created, fills the settings list through
 * SetPropertyPanel and opens a dialog; ApplyPropertyPanel reads that list back by position. Start
 * copies the initial values into the current ones and adds thirteen named entries to
 * LabProgram.BLs. Each frame Update refreshes the arrow through Refresh, derives the length and
 * two angles of the force and republishes the entries through RefreshBL, while WriteBLToObj parses
 * LabProgram.strValue_tmp into one field. Each vector and time list has an initial copy (the names
 * ending in 0), which is edited while stopped, and a current copy, which is used while running or
 * paused.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public class _ForceByUser_S : MonoBehaviour
{
    /// <summary>
    /// gmeArrow and gmeLine are switched active or inactive together by Start and Update. Refresh
    /// reads gmeArrow's world position as the tip the user drags, and checks its layer before it
    /// accepts a drag.
    /// </summary>
    public GameObject gmeArrow;
    /// <summary>
    /// Refresh enables this renderer and gmeShapeLine's only inside the time window, so the arrow
    /// can stay active but invisible outside it.
    /// </summary>
    public GameObject gmeShapeArrow;
    public GameObject gmeLine;
    public GameObject gmeShapeLine;

    /// <summary>
    /// Created in Awake and shared with Lab3D.labObjs and the settings dialog, so every other
    /// method here relies on Awake having run first.
    /// </summary>
    public LabObjectNewton labObj;

    /// <summary>
    /// RefreshBL's key-to-case table. It is built on first use and is static, so every instance
    /// shares one copy.
    /// </summary>
    static private Dictionary<string, int> er;
    /// <summary>
    /// WriteBLToObj's table numbers the same keys in a different order than er, so a case number in
    /// one switch does not name the same field in the other.
    /// </summary>
    static private Dictionary<string, int> es;

    /// <summary>
    /// Runs before any Start. It fills every field of the record, registers it, and only opens the
    /// settings dialog when the scene is being created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Faces the object along +X, the same direction as the default force (10, 0, 0) set below;
        // Refresh re-aims it every frame after this.
        base.gameObject.transform.LookAt(base.gameObject.transform.position + new Vector3(1.0f, 0.0f, 0.0f));

        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;

        // The counter is post-incremented, so the name takes the old value. If Lab3D.ObjNameNO was
        // 5, the suffix is 5 and the counter becomes 6.
        base.gameObject.name = "_MovingObject_0000" + Lab3D.ObjNameNO++;

        labObj.name = base.gameObject.name;

        // Searches for a free show name: Lab3D.ObjName followed by the counter value just used,
        // then that value plus 1, plus 2 and so on, until no other record in Lab3D.labObjs has it.
        // If the value 5 is taken, the loop tries 6.
        int a = 0;
        bool isSucc = false;
        while (false == isSucc)
        {
            labObj.showName = Lab3D.ObjName + (Lab3D.ObjNameNO - 1 + a);
            isSucc = true;
            for (int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                LabObject labObjTemp = Lab3D.labObjs[b];
                // labObj is only added to the list further down, so this check can never match it
                // here; it just guards against comparing the record with itself.
                if (labObjTemp != labObj)
                {
                    if (labObj.showName == labObjTemp.showName)
                    {
                        isSucc = false;
                        a++;
                        break;
                    }
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_ForceByUser";
        labObj.type = "http://lab3d.example/lab3d/moving_ball.html";

        labObj.iNewtonType = NewtonTypeNO.NO200_MovingObject;

        labObj.iSelectOrder = 0;

        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;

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

        labObj.colObject = NewtonCommon.colVectorF_ManMade;
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;

        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0.0f;

        labObj.InitNewtonObject(base.gameObject);

        // strDates[0] holds the name (not the show name) of a reference object. An empty string
        // means there is no reference, and Refresh then leaves the position alone.
        labObj.strDates.Add(string.Empty);

        // dNewtonDatas holds [0] the start and [1] the end of the time window in which Refresh
        // shows the arrow meshes. The 1.0e30 end is far beyond any reachable time, so by default
        // the arrow is shown from time 0 on.
        labObj.dNewtonDatas0.Add(0.0);
        labObj.dNewtonDatas0.Add(1.0e30);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);

        // dNewtonVector[0] is the offset from the reference object, in the units Refresh divides
        // by NewtonCommon.dScale to get local coordinates. dNewtonVector[1] is the force, 10 along
        // +X by default. Each entry is added to both the initial and the current list so the
        // indices stay paired.
        labObj.dNewtonVector0.Add(new Vector3(0.0f, 0.0f, 0.0f));
        labObj.dNewtonVector.Add(new Vector3(0.0f, 0.0f, 0.0f));
        labObj.dNewtonVector0.Add(new Vector3(10.0f, 0.0f, 0.0f));
        labObj.dNewtonVector.Add(new Vector3(10.0f, 0.0f, 0.0f));

        // boolDates[0] lets Refresh take the force from the dragged arrow. boolDates[1] makes
        // Refresh rescale the force along the reference object's vx, vy, vz while the simulation
        // is not stopped.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount must equal the length of both arrays below, which is 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "help/lab3d";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "http://lab3d.example/lab3d/help/_MovingObject.html";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "Lab3DMovingObjDialog";

        // Registered before the early return, so the record exists even when no dialog is opened.
        Lab3D.labObjs.Add(labObj);

        // Without the creation flag, Awake ends here and neither the settings list nor the dialog
        // is built.
        if (false == Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)
        {
            return;
        }

        // Clearing the selection makes Update put this object and its arrow back on the Default
        // layer.
        Lab3D.lastSelectedGmeObjName = string.Empty;

        // The settings list must be filled before the dialog is created, because the dialog
        // receives labObj at the step below and works on this list.
        SetPropertyPanel();

        GameObject panelForm = GameObject.Find("PanelForm");

        // The prefab is loaded from Resources by settingDialogName. Its scale is
        // PanelFormScaleBase / PanelFormScale on each axis; a base of 1 and a current scale of 2
        // give half size.
        GameObject gmeTemp = GameObject.Instantiate(Resources.Load(labObj.settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        gmeTemp.transform.SetParent(panelForm.transform);
        gmeTemp.transform.localScale = new Vector3((Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale), (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale), (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale));

        RectTransform rt = gmeTemp.GetComponent<RectTransform>();
        Rect rectPanelForm = panelForm.GetComponent<RectTransform>().rect;
        // Shifts the dialog left by half the width of PanelForm from its anchor.
        rt.anchoredPosition = new Vector2(-rectPanelForm.width / 2, 0);

        gmeTemp.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR mode the local z is set to 0 so the dialog lies in the plane of the panel.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0.0f);
        }
    }

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Copies the initial values into the current ones first, so the starting values published
        // below match what a run begins with.
        PreparObjDatasForRun();

        LabProgram.BL lBBLTemp = null;

        // Each entry is named showName + iniDotted + key. RefreshBL finds its own entries by
        // cutting the name at the first iniDotted, so these thirteen keys must match the keys in
        // er and es.
        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance0;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLAssistance0;
        lBBLTemp.strInitValue = labObj.dNewtonVector[0].x.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance1;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLAssistance1;
        lBBLTemp.strInitValue = labObj.dNewtonVector[0].y.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance2;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLAssistance2;
        lBBLTemp.strInitValue = labObj.dNewtonVector[0].z.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue0;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLVectorValue0;
        lBBLTemp.strInitValue = labObj.dNewtonVector[1].x.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue1;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLVectorValue1;
        lBBLTemp.strInitValue = labObj.dNewtonVector[1].y.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue2;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLVectorValue2;
        lBBLTemp.strInitValue = labObj.dNewtonVector[1].z.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        // Start runs before the first Update, so these three values are whatever labObj holds at
        // this point; RefreshBL overwrites them on the first frame.
        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniLength;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniLength;
        lBBLTemp.strInitValue = labObj.aR.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleYJ;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLAngleYJ;
        lBBLTemp.strInitValue = labObj.aFYJ.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleWJ;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLAngleWJ;
        lBBLTemp.strInitValue = labObj.aFWJ.ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue0;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLDatValue0;
        lBBLTemp.strInitValue = labObj.dNewtonDatas[0].ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue1;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLDatValue1;
        lBBLTemp.strInitValue = labObj.dNewtonDatas[1].ToString();
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        // The two flags are published as the language strings true_ and false_, not as bool text,
        // and RefreshBL keeps that form.
        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp0;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLTmp0;
        if (false == labObj.isEnable)
        {
            lBBLTemp.strInitValue = Lab3DLanguage.false_;
        }
        else
        {
            lBBLTemp.strInitValue = Lab3DLanguage.true_;
        }
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        lBBLTemp = new LabProgram.BL();
        lBBLTemp.name = labObj.showName + Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp1;
        lBBLTemp.strType = string.Empty;
        lBBLTemp.strNote = Lab3DLanguage.iniBLTmp1;
        if (false == labObj.isVisible)
        {
            lBBLTemp.strInitValue = Lab3DLanguage.false_;
        }
        else
        {
            lBBLTemp.strInitValue = Lab3DLanguage.true_;
        }
        lBBLTemp.strValue = lBBLTemp.strInitValue;
        LabProgram.BLs.Add(lBBLTemp);

        // Syncs the arrow and line with isVisible. Hiding also drops this object from the
        // selection and moves it off the Panel3D layer.
        if (labObj.isVisible)
        {
            if (false == gmeArrow.activeSelf)
            {
                gmeArrow.SetActive(true);
                gmeLine.SetActive(true);
            }
        }
        else if (gmeArrow.activeSelf)
        {
            gmeArrow.SetActive(false);
            gmeLine.SetActive(false);

            if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
            {
                Lab3D.lastSelectedGmeObjName = string.Empty;
            }

            if (base.gameObject.layer == LayerMask.NameToLayer("Panel3D"))
            {
                base.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Any object that is not the last selected one is moved back to the Default layer each
        // frame, together with its arrow and arrow shape.
        if (Lab3D.lastSelectedGmeObjName != base.gameObject.name)
        {
            base.gameObject.layer = LayerMask.NameToLayer("Default");
            gmeArrow.layer = LayerMask.NameToLayer("Default");
            gmeShapeArrow.layer = LayerMask.NameToLayer("Default");
        }

        // In Stop the current values are reset from the initial ones after Refresh. A play state
        // other than these three skips Refresh entirely.
        if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if ((Lab3D.iPlayStation == LabNewton.PlayStation.Runing) || (Lab3D.iPlayStation == LabNewton.PlayStation.Pause))
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // Derives length and angles from the current force every frame. For (3, 4, 0): aR = 5,
        // dLengthXZ = 3, aFYJ = atan2(4, 3) ≈ 53.13 and aFWJ = acos(3 / 3) = 0.
        labObj.ax = labObj.dNewtonVector[1].x;
        labObj.ay = labObj.dNewtonVector[1].y;
        labObj.az = labObj.dNewtonVector[1].z;

        labObj.aR = Math.Sqrt(labObj.ax * labObj.ax + labObj.ay * labObj.ay + labObj.az * labObj.az);

        double dLengthXZ = Math.Sqrt(labObj.ax * labObj.ax + labObj.az * labObj.az);

        // When dLengthXZ is zero the force is vertical or zero: a force straight up gives 90,
        // straight down gives -90, and the zero vector gives 0.
        if (dLengthXZ != 0.0)
        {
            labObj.aFYJ = Math.Atan2(labObj.ay, dLengthXZ) * 180.0 / Math.PI;
        }
        else if (labObj.ay > 0.0)
        {
            labObj.aFYJ = 90.0;
        }
        else if (labObj.ay < 0.0)
        {
            labObj.aFYJ = -90.0;
        }
        else
        {
            labObj.aFYJ = 0.0;
        }

        // Acos only returns 0 to 180, so the sign of az widens the range to -180 to 180. For (0,
        // 0, -2): acos(0) = 90, which becomes -90. A vertical or zero force gets 0.
        if (dLengthXZ != 0.0)
        {
            labObj.aFWJ = Math.Acos(labObj.ax / dLengthXZ) * 180.0 / Math.PI;
            if (labObj.az < 0.0)
            {
                labObj.aFWJ = -labObj.aFWJ;
            }
        }
        else
        {
            labObj.aFWJ = 0.0;
        }

        // Runs after the derivation so that the entries carry this frame's length and angles.
        RefreshBL();

        // Same visibility sync as in Start, except that hiding here does not touch
        // Lab3D.lastSelectedGmeObjName.
        if (labObj.isVisible)
        {
            if (false == gmeArrow.activeSelf)
            {
                gmeArrow.SetActive(true);
                gmeLine.SetActive(true);
            }
        }
        else if (gmeArrow.activeSelf)
        {
            gmeArrow.SetActive(false);
            gmeLine.SetActive(false);

            if (base.gameObject.layer == LayerMask.NameToLayer("Panel3D"))
            {
                base.gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }
    }

    /// <summary>
    /// Walks every entry in LabProgram.BLs on each call and rewrites the value of each entry that
    /// belongs to this object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RefreshBL()
    {
        LabProgram.BL lBBLTemp;
        int b;
        string refreshKey;

        for (int a = 0; a < LabProgram.BLs.Count; a++)
        {
            lBBLTemp = LabProgram.BLs[a];
            // Entries with no iniDotted in their name cannot belong to any object and are skipped.
            if (false == lBBLTemp.name.Contains(Lab3DLanguage.iniDotted))
            {
                continue;
            }

            // Cuts at the first iniDotted. For a name made of show name S, separator D and key K,
            // b = S.Length, the prefix is S and refreshKey is D + K, which is why the table keys
            // carry the separator. If a show name itself contains the separator, the cut falls
            // inside it and none of its entries match.
            b = lBBLTemp.name.IndexOf(Lab3DLanguage.iniDotted);
            if (lBBLTemp.name.Substring(0, b) != labObj.showName)
            {
                continue;
            }

            refreshKey = lBBLTemp.name.Substring(b, lBBLTemp.name.Length - b);

            // Every entry of this object gets the current simulation time, including one whose key
            // is not in the table.
            lBBLTemp.dLabTime = NewtonCommon.dNewtonTimeNow;

            // Built once. Dictionary.Add throws ArgumentException on a duplicate key, so the
            // thirteen language strings must all differ.
            if (er == null)
            {
                Dictionary<string, int> dctSwitch = new Dictionary<string, int>(13);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance0, 0);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance1, 1);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance2, 2);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue0, 3);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue1, 4);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue2, 5);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniLength, 6);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleYJ, 7);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleWJ, 8);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue0, 9);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue1, 10);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp0, 11);
                dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp1, 12);

                er = dctSwitch;
            }

            // An unknown key leaves strValue as it was.
            if (er.TryGetValue(refreshKey, out int value))
            {
                switch (value)
                {
                    case 0:
                        lBBLTemp.strValue = labObj.dNewtonVector[0].x.ToString();
                        break;
                    case 1:
                        lBBLTemp.strValue = labObj.dNewtonVector[0].y.ToString();
                        break;
                    case 2:
                        lBBLTemp.strValue = labObj.dNewtonVector[0].z.ToString();
                        break;
                    case 3:
                        lBBLTemp.strValue = labObj.dNewtonVector[1].x.ToString();
                        break;
                    case 4:
                        lBBLTemp.strValue = labObj.dNewtonVector[1].y.ToString();
                        break;
                    case 5:
                        lBBLTemp.strValue = labObj.dNewtonVector[1].z.ToString();
                        break;
                    case 6:
                        lBBLTemp.strValue = labObj.aR.ToString();
                        break;
                    case 7:
                        lBBLTemp.strValue = labObj.aFYJ.ToString();
                        break;
                    case 8:
                        lBBLTemp.strValue = labObj.aFWJ.ToString();
                        break;
                    case 9:
                        lBBLTemp.strValue = labObj.dNewtonDatas[0].ToString();
                        break;
                    case 10:
                        lBBLTemp.strValue = labObj.dNewtonDatas[1].ToString();
                        break;
                    case 11:
                        if (false == labObj.isEnable)
                        {
                            lBBLTemp.strValue = Lab3DLanguage.false_;
                        }
                        else
                        {
                            lBBLTemp.strValue = Lab3DLanguage.true_;
                        }
                        break;
                    case 12:
                        if (false == labObj.isVisible)
                        {
                            lBBLTemp.strValue = Lab3DLanguage.false_;
                        }
                        else
                        {
                            lBBLTemp.strValue = Lab3DLanguage.true_;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Called with a key that has no separator and reads the new value from
    /// LabProgram.strValue_tmp, so that field must be set before the call. An unknown key returns
    /// without any change. float.Parse and double.Parse throw FormatException on text they cannot
    /// parse.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = Lab3DLanguage.iniDotted + strSubBL;

        if (es == null)
        {
            Dictionary<string, int> dctSwitch = new Dictionary<string, int>(13);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp0, 0);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLTmp1, 1);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance0, 2);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance1, 3);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAssistance2, 4);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue0, 5);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue1, 6);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLVectorValue2, 7);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniLength, 8);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleYJ, 9);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLAngleWJ, 10);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue0, 11);
            dctSwitch.Add(Lab3DLanguage.iniDotted + Lab3DLanguage.iniBLDatValue1, 12);

            es = dctSwitch;
        }

        if (false == es.TryGetValue(strSubBL, out int subBL))
        {
            return;
        }

        double x, y, z2, xz;
        Vector3 vTemp;
        switch (subBL)
        {
            // Cases 0 and 1 turn a number into a flag at a 0.5 threshold: "1" sets the flag, "0.4"
            // clears it.
            case 0:
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
                break;
            case 1:
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
                break;
            // Cases 2 to 7 replace one component of the offset or the force. While stopped the
            // value is also copied to the initial list, since DealObjDatasInUpdate_Stop would
            // otherwise overwrite it on the next frame. In other states Refresh(1) only redraws,
            // without the reference and drag logic.
            case 2:
                vTemp = labObj.dNewtonVector[0];
                labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), vTemp.y, vTemp.z);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 3:
                vTemp = labObj.dNewtonVector[0];
                labObj.dNewtonVector[0] = new Vector3(vTemp.x, float.Parse(LabProgram.strValue_tmp), vTemp.z);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 4:
                vTemp = labObj.dNewtonVector[0];
                labObj.dNewtonVector[0] = new Vector3(vTemp.x, vTemp.y, float.Parse(LabProgram.strValue_tmp));

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 5:
                vTemp = labObj.dNewtonVector[1];
                labObj.dNewtonVector[1] = new Vector3(float.Parse(LabProgram.strValue_tmp), vTemp.y, vTemp.z);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 6:
                vTemp = labObj.dNewtonVector[1];
                labObj.dNewtonVector[1] = new Vector3(vTemp.x, float.Parse(LabProgram.strValue_tmp), vTemp.z);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 7:
                vTemp = labObj.dNewtonVector[1];
                labObj.dNewtonVector[1] = new Vector3(vTemp.x, vTemp.y, float.Parse(LabProgram.strValue_tmp));

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            // Cases 8 to 10 rebuild the force from aR, aFYJ and aFWJ after one of them changes.
            // With aR = 5, aFYJ ≈ 53.13 and aFWJ = 0: y ≈ 4, xz ≈ 3, x ≈ 3 and z2 = 0.
            case 8:
                labObj.aR = float.Parse(LabProgram.strValue_tmp);

                y = labObj.aR * Math.Sin(labObj.aFYJ * Math.PI / 180.0);
                // The exact ±90 and ±270 tests force xz to 0, because the cosine of those angles
                // in radians comes out as a tiny non-zero number. Only exact equality counts, so a
                // value such as 89.9999 takes the cosine path.
                if ((labObj.aFYJ == 90.0) || (labObj.aFYJ == -90.0) || (labObj.aFYJ == 270.0) || (labObj.aFYJ == -270.0))
                {
                    xz = 0.0;
                }
                else
                {
                    xz = labObj.aR * Math.Cos(labObj.aFYJ * Math.PI / 180.0);
                }

                // The same exact-angle test applies to x. z2 takes the sine directly, so a
                // negative aFWJ gives a negative z, which matches the sign rule in Update.
                if ((labObj.aFWJ == 90.0) || (labObj.aFWJ == -90.0) || (labObj.aFWJ == 270.0) || (labObj.aFWJ == -270.0))
                {
                    x = 0.0;
                }
                else
                {
                    x = xz * Math.Cos(labObj.aFWJ * Math.PI / 180.0);
                }
                z2 = xz * Math.Sin(labObj.aFWJ * Math.PI / 180.0);

                labObj.ax = x;
                labObj.ay = y;
                labObj.az = z2;
                // ax, ay and az are stored as doubles but the vector as floats. Update recomputes
                // the angles from the float vector next frame, so they can differ from the entered
                // values by rounding.
                labObj.dNewtonVector[1] = new Vector3((float)x, (float)y, (float)z2);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 9:
                // Case 9 sets aFYJ and keeps aR and aFWJ from the last frame.
                labObj.aFYJ = float.Parse(LabProgram.strValue_tmp);

                y = labObj.aR * Math.Sin(labObj.aFYJ * Math.PI / 180.0);
                if ((labObj.aFYJ == 90.0) || (labObj.aFYJ == -90.0) || (labObj.aFYJ == 270.0) || (labObj.aFYJ == -270.0))
                {
                    xz = 0.0;
                }
                else
                {
                    xz = labObj.aR * Math.Cos(labObj.aFYJ * Math.PI / 180.0);
                }

                if ((labObj.aFWJ == 90.0) || (labObj.aFWJ == -90.0) || (labObj.aFWJ == 270.0) || (labObj.aFWJ == -270.0))
                {
                    x = 0.0;
                }
                else
                {
                    x = xz * Math.Cos(labObj.aFWJ * Math.PI / 180.0);
                }
                z2 = xz * Math.Sin(labObj.aFWJ * Math.PI / 180.0);

                labObj.ax = x;
                labObj.ay = y;
                labObj.az = z2;
                labObj.dNewtonVector[1] = new Vector3((float)x, (float)y, (float)z2);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 10:
                // Case 10 sets aFWJ and keeps aR and aFYJ.
                labObj.aFWJ = float.Parse(LabProgram.strValue_tmp);

                y = labObj.aR * Math.Sin(labObj.aFYJ * Math.PI / 180.0);
                if ((labObj.aFYJ == 90.0) || (labObj.aFYJ == -90.0) || (labObj.aFYJ == 270.0) || (labObj.aFYJ == -270.0))
                {
                    xz = 0.0;
                }
                else
                {
                    xz = labObj.aR * Math.Cos(labObj.aFYJ * Math.PI / 180.0);
                }

                if ((labObj.aFWJ == 90.0) || (labObj.aFWJ == -90.0) || (labObj.aFWJ == 270.0) || (labObj.aFWJ == -270.0))
                {
                    x = 0.0;
                }
                else
                {
                    x = xz * Math.Cos(labObj.aFWJ * Math.PI / 180.0);
                }
                z2 = xz * Math.Sin(labObj.aFWJ * Math.PI / 180.0);

                labObj.ax = x;
                labObj.ay = y;
                labObj.az = z2;
                labObj.dNewtonVector[1] = new Vector3((float)x, (float)y, (float)z2);

                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            // Cases 11 and 12 set the start and end of the time window as doubles, with the same
            // Stop rule as the vectors.
            case 11:
                labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                }
                else
                {
                    Refresh(1);
                }
                break;
            case 12:
                labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
                }
                else
                {
                    Refresh(1);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// With iType 0 (Update's path), Refresh first handles the reference, dragging and following.
    /// Any other value, such as WriteBLToObj's 1, goes straight to aiming, length, color and the
    /// time window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh(int iType = 0)
    {
        Vector3 vTemp;

        if (0 == iType)
        {
            if (labObj.strDates[0] != string.Empty)
            {
                // A reference name that no longer resolves is cleared, so later frames and the
                // settings list treat the force as having no reference.
                if (Lab3D.FindLabObjectByName(labObj.strDates[0]) == null)
                {
                    labObj.strDates[0] = string.Empty;
                }
                else
                {
                    GameObject gmeRefer = Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj;

                    // Dragging counts only when this object is on Panel3D, is the last selected
                    // object and the mouse is in Pick mode. In Stop the dragged world position
                    // goes into the initial offset and in Pause into the current one, both
                    // converted to the reference's local space and multiplied by dScale. While
                    // running the drag is ignored and the object is put back at its stored offset.
                    if ((base.gameObject.layer == LayerMask.NameToLayer("Panel3D")) && (Lab3D.lastSelectedGmeObjName == labObj.name) && (Lab3D.mouseState == LabNewton.MouseState.Pick))
                    {
                        if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                        {
                            vTemp = gmeRefer.transform.InverseTransformPoint(base.gameObject.transform.position);
                            labObj.dNewtonVector0[0] = new Vector3((float)(vTemp.x * NewtonCommon.dScale), (float)(vTemp.y * NewtonCommon.dScale), (float)(vTemp.z * NewtonCommon.dScale));
                        }
                        else if (Lab3D.iPlayStation == LabNewton.PlayStation.Pause)
                        {
                            vTemp = gmeRefer.transform.InverseTransformPoint(base.gameObject.transform.position);
                            labObj.dNewtonVector[0] = new Vector3((float)(vTemp.x * NewtonCommon.dScale), (float)(vTemp.y * NewtonCommon.dScale), (float)(vTemp.z * NewtonCommon.dScale));
                        }
                        else if (Lab3D.iPlayStation == LabNewton.PlayStation.Runing)
                        {
                            vTemp = labObj.dNewtonVector[0];
                            base.gameObject.transform.position = gmeRefer.transform.TransformPoint(new Vector3((float)(vTemp.x / NewtonCommon.dScale), (float)(vTemp.y / NewtonCommon.dScale), (float)(vTemp.z / NewtonCommon.dScale)));
                        }
                    }
                    else
                    {
                        // Without a drag the object follows the reference. If dScale were 10, an
                        // offset of (20, 0, 0) maps to local (2, 0, 0) of the reference, and
                        // TransformPoint applies the reference's position, rotation and scale to
                        // it.
                        if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                        {
                            vTemp = labObj.dNewtonVector0[0];
                        }
                        else
                        {
                            vTemp = labObj.dNewtonVector[0];
                        }
                        base.gameObject.transform.position = gmeRefer.transform.TransformPoint(new Vector3((float)(vTemp.x / NewtonCommon.dScale), (float)(vTemp.y / NewtonCommon.dScale), (float)(vTemp.z / NewtonCommon.dScale)));
                    }
                }
            }

            // A drag of the arrow tip sets x and y from the tip minus the object position, times
            // dScale / dVectorFScale, and keeps z. This is the inverse of SetLength below: with
            // dScale 1 and dVectorFScale 0.1, a tip 2 units to the right gives x = 20, and 20 ×
            // 0.1 / 1 draws 2 units again.
            if ((gmeArrow.layer == LayerMask.NameToLayer("Panel3D")) && (Lab3D.mouseState == LabNewton.MouseState.Pick) && labObj.boolDates[0])
            {
                // While running or paused with following on, the dragged direction is not taken.
                if ((Lab3D.iPlayStation == LabNewton.PlayStation.Stop) || (false == labObj.boolDates[1]))
                {
                    Vector3 arrowPosition = gmeArrow.transform.position;
                    Vector3 objPosition = base.gameObject.transform.position;
                    labObj.dNewtonVector[1] = new Vector3((arrowPosition.x - objPosition.x) * (float)NewtonCommon.dScale / (float)NewtonCommon.dVectorFScale, (arrowPosition.y - objPosition.y) * (float)NewtonCommon.dScale / (float)NewtonCommon.dVectorFScale, labObj.dNewtonVector[1].z);
                }

                // While stopped the dragged force is also stored as the initial value, which
                // survives the reset in DealObjDatasInUpdate_Stop.
                if (Lab3D.iPlayStation == LabNewton.PlayStation.Stop)
                {
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                }
            }

            // The cast with as gives null both for a missing name and for a record that is not a
            // LabObjectNewton; either way an error is logged. When vR is 0 the force is left as it
            // was. Otherwise each component becomes the current length divided by vR, times vx, vy
            // or vz.
            if (labObj.boolDates[1] && (Lab3D.iPlayStation != LabNewton.PlayStation.Stop) && (labObj.strDates[0] != string.Empty))
            {
                LabObjectNewton objRefer = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

                if (objRefer == null)
                {
                    Debug.LogError("The refer object of the force is missing.");
                }
                else if (objRefer.vR != 0.0)
                {
                    double dNewtonVectorLength = labObj.dNewtonVector[1].magnitude;
                    labObj.dNewtonVector[1] = new Vector3((float)(dNewtonVectorLength / objRefer.vR * objRefer.vx), (float)(dNewtonVectorLength / objRefer.vR * objRefer.vy), (float)(dNewtonVectorLength / objRefer.vR * objRefer.vz));
                }
            }
        }

        // Aims the object at the point one force vector away from its position, so the drawn arrow
        // points along the force.
        base.gameObject.transform.LookAt(base.gameObject.transform.position + labObj.dNewtonVector[1]);

        // The drawn length is magnitude × dVectorFScale / dScale, which is the reverse of the
        // scaling used for dragging above.
        base.gameObject.GetComponent<_NewtonVector_S>().SetLength((float)(labObj.dNewtonVector[1].magnitude * NewtonCommon.dVectorFScale / NewtonCommon.dScale));
        base.gameObject.GetComponent<_NewtonVector_S>().SetColor(labObj.colObject);

        // The window is half-open: the meshes are shown while start ≤ now < end. An end at or
        // before the start means they are never shown.
        if ((NewtonCommon.dNewtonTimeNow >= labObj.dNewtonDatas[0]) && (NewtonCommon.dNewtonTimeNow < labObj.dNewtonDatas[1]))
        {
            gmeShapeLine.GetComponent<MeshRenderer>().enabled = true;
            gmeShapeArrow.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeShapeLine.GetComponent<MeshRenderer>().enabled = false;
            gmeShapeArrow.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Copies the initial vectors and times into the current ones. The flags and strDates have only
    /// one copy each and are not touched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
    }

    /// <summary>
    /// Refresh runs before the reset, so anything Refresh changes while stopped has to go into the
    /// initial lists or it is lost on this same frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        Refresh();

        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
    }

    /// <summary>
    /// No reset here, so the current values keep whatever Refresh and WriteBLToObj put into them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        Refresh();
    }

    /// <summary>
    /// Clears and rebuilds Lab3D.propertySets. The order is what ApplyPropertyPanel depends on: 0
    /// title, 1 name, 2 reference, 3 start, 4 end, 5 color, 6 boolDates[0], 7 and 8 spacers, 9
    /// title, 10 to 12 offset, 13 title, 14 to 16 force, 17 boolDates[1]. Adding or moving an entry
    /// shifts every index after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 281);
        Lab3D.PropertyContentHeight = 225.0f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = Lab3DLanguage.iniBLAttribute;
        propertySet.strType = Lab3DLanguage.iniTitle;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniName;
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3DLanguage.iniString;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;

        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLRefer;
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3DLanguage.iniList;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists = new List<string>();

        // The first option stands for no reference. After it come the show names of all records
        // whose name starts with "_MovingObject", and the one whose name equals strDates[0] is
        // preselected. With no reference, strProperty is left unset.
        propertySet.dropdownLists.Add(Lab3DLanguage.iniBLReferOne);

        foreach (LabObject labObject in Lab3D.labObjs)
        {
            if (false == labObject.name.StartsWith("_MovingObject"))
            {
                continue;
            }

            propertySet.dropdownLists.Add(labObject.showName);

            if (labObject.name == labObj.strDates[0])
            {
                propertySet.strProperty = labObject.showName;
            }
        }

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLXDat;
        propertySet.strEnd = Lab3DLanguage.iniSecond;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        // The times come from the initial copy, with a range from 0 to float.MaxValue that
        // includes both ends.
        propertySet.dProperty = labObj.dNewtonDatas0[0];
        propertySet.isStrCannotEmpty = true;

        //limit the value in range
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniGARTERIADat;
        propertySet.strEnd = Lab3DLanguage.iniSecond;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[1];
        propertySet.isStrCannotEmpty = true;

        //limit the value in range
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLColor;
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3DLanguage.iniColor;
        propertySet.colProperty = labObj.colObject;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLMenu;
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3DLanguage.iniBool;
        propertySet.bProperty = labObj.boolDates[0];

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Lab3DLanguage.iniSpace;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Lab3DLanguage.iniSpace;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = Lab3DLanguage.iniBLPosition;
        propertySet.strType = Lab3DLanguage.iniTitle;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLXV;
        propertySet.strEnd = Lab3DLanguage.iniLength;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        // The value passes through ToString with Lab3D.strNumberRule and back through
        // double.Parse, so the panel gets the number as formatted by that rule rather than the raw
        // float.
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[0].x.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLYV;
        propertySet.strEnd = Lab3DLanguage.iniLength;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[0].y.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLZV;
        propertySet.strEnd = Lab3DLanguage.iniLength;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[0].z.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = Lab3DLanguage.iniBLForce;
        propertySet.strType = Lab3DLanguage.iniTitle;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLTmp3 + Lab3DLanguage.iniBLNtC;
        propertySet.strEnd = Lab3DLanguage.iniNewton;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        // The force rows show the initial force components, with an open range from
        // -float.MaxValue to float.MaxValue.
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[1].x.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLTmp4 + Lab3DLanguage.iniBLNtC;
        propertySet.strEnd = Lab3DLanguage.iniNewton;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[1].y.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLTmp5 + Lab3DLanguage.iniBLNtC;
        propertySet.strEnd = Lab3DLanguage.iniNewton;
        propertySet.strType = Lab3DLanguage.iniNumber;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonVector0[1].z.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = Lab3DLanguage.iniBLTmp0;
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3DLanguage.iniBool;
        // The last row, index 17, is boolDates[1].
        propertySet.bProperty = labObj.boolDates[1];

        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Reads the list back by position, starting past the title at index 0. Each a++ inside an
    /// index moves to the next row, so the skips below must match the spacers and titles added by
    /// SetPropertyPanel.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int a = 0;

        a++;

        labObj.showName = Lab3D.propertySets[a++].strProperty;

        // The reference is looked up by show name and stored by name. A choice that matches no
        // record, such as the first option, clears it.
        string strRefer = Lab3D.propertySets[a++].strProperty;
        if (null != Lab3D.FindLabObjectByShowName(strRefer))
        {
            labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strRefer).name;
        }
        else
        {
            labObj.strDates[0] = string.Empty;
        }

        // Both the initial and the current times are written, so the edit takes effect in any play
        // state.
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[a++].dProperty;
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[a++].dProperty;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];

        labObj.colObject = Lab3D.propertySets[a++].colProperty;

        labObj.boolDates[0] = Lab3D.propertySets[a++].bProperty;

        // Skips the two spacers (7 and 8) and the position title (9), leaving a at 10.
        a++;
        a++;
        a++;

        double x = Lab3D.propertySets[a++].dProperty;
        double y = Lab3D.propertySets[a++].dProperty;
        double z = Lab3D.propertySets[a++].dProperty;

        labObj.dNewtonVector0[0] = new Vector3((float)x, (float)y, (float)z);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        // Skips the force title at index 13.
        a++;

        x = Lab3D.propertySets[a++].dProperty;
        y = Lab3D.propertySets[a++].dProperty;
        z = Lab3D.propertySets[a++].dProperty;

        labObj.dNewtonVector0[1] = new Vector3((float)x, (float)y, (float)z);
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];

        // Index 17; after this a is 18, one past the last row.
        labObj.boolDates[1] = Lab3D.propertySets[a++].bProperty;
    }
}
