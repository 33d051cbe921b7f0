/*
 * Turns a child model into a resizable refracting body in the optics lab scene. Awake registers a
 * LabObjectOptics record holding a unique display name, the saved pose, the refractive index, four
 * marker handles and position limits. Each Update then copies the live transform back into that
 * record's saved fields. Dragging any of the four markers, by mouse or VR pointer, pivots the root
 * onto the opposite marker and rescales it uniformly by the distance between the two, keeping the
 * proportion measured in Awake. The property panel lays out name, refractive index, position and
 * rotation at fixed indices; ApplyPropertyPanel reads them back and PreparObjDatasForRun applies
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Every child reference is resolved by name in Awake, and later methods use them without null
/// checks, so all eleven children must exist under this object.
/// </summary>
public class _BanYuanBoliZhuan_S : MonoBehaviour
{
    #region 所用到的属性变量
    /// <summary>
    /// Current selection as seen by this component: this object, the root returned for a clicked
    /// marker, or null after a click elsewhere. LateUpdate shows the markers only while its name
    /// equals this object's name.
    /// </summary>
    private GameObject ParentObj;
    /// <summary>
    /// Four draggable marker handles; marker 1 pairs with 3 and marker 2 with 4 as opposite ends
    /// when resizing.
    /// </summary>
    private GameObject CubLine_1 = null;
    private GameObject CubLine_2 = null;
    private GameObject CubLine_3 = null;
    private GameObject CubLine_4 = null;
    /// <summary>
    /// Anchor children the markers snap to after each rescale, so the markers follow the body's new
    /// size.
    /// </summary>
    private GameObject CubLinePos_1 = null;
    private GameObject CubLinePos_2 = null;
    private GameObject CubLinePos_3 = null;
    private GameObject CubLinePos_4 = null;
    /// <summary>
    /// The visible body; it is detached and re-attached around every move of the root so that only
    /// the root's pivot moves.
    /// </summary>
    private GameObject BanYuanBoLiZhuan = null;
    private GameObject BoLi_1 = null;
    /// <summary>
    /// Child whose world position the root pivot returns to when a drag ends.
    /// </summary>
    private GameObject Localpos = null;

    /// <summary>
    /// Marker picked by the last press; it chooses which branch of the drag block in LateUpdate
    /// runs, and stays set until the next marker press.
    /// </summary>
    private GameObject obj = null;
    /// <summary>
    /// Distance between markers 1 and 3 per unit of root X scale, measured once in Awake and used
    /// as the fixed divisor when rescaling.
    /// </summary>
    private float Ratio;
    /// <summary>
    /// Root Z recorded at a mouse press on a draggable marker, written back on mouse release.
    /// </summary>
    private float Dis;
    private float Pos_Z;

    /// <summary>
    /// Both flags start true, so the first Update writes the limit types for whichever camera mode
    /// is active; after that each flips only when the mode changes.
    /// </summary>
    bool Is2D = true;
    bool Is3D = true;
    /// <summary>
    /// True from a press on a LineLayer marker until release; while it is set, LateUpdate rescales
    /// every frame.
    /// </summary>
    bool DrawMash;
    /// <summary>
    /// Lets the TCControler setup run only on the first frame of a drag; it is reset to true on
    /// release.
    /// </summary>
    bool InOnce = true;

    private LabObjectOptics labObj;
    /// <summary>
    /// Controller on the marker being dragged; disabled on release if one has been set.
    /// </summary>
    private TCControler TC;
    #endregion

    #region 所用到的方法
    /// <summary>
    /// Finds the children, measures Ratio, names the object and registers its record in
    /// Lab3D.labObjs. Start relies on vector3Dates being filled here.
    /// </summary>
    void Awake()
    {
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_4");
        CubLinePos_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_1_Pos");
        CubLinePos_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_2_Pos");
        CubLinePos_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_3_Pos");
        CubLinePos_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Line_4_Pos");
        BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "Object_0");
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Object_0_0");
        Localpos = Lab3D.GetChildGameObjectStartsWith(gameObject, "Object_Pos");

        #region  光线部分
        // Example: markers 1 and 3 two units apart with X scale 0.5 give Ratio 4. A later drag
        // that puts them 6 units apart sets the scale to 6 / 4 = 1.5 on all three axes.
        Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
        Ratio = Dis / gameObject.transform.localScale.x;
        #endregion

        #region 初始化 labObj
        ParentObj = this.gameObject;
        // The counter is read again after this increment, so the display number is one above the
        // object-name number. A counter of 5 gives Obj5 and 反射镜6 when there is no clash.
        gameObject.name = "Obj" + Lab3D.ObjNameNO++;
        ParentObj.name = gameObject.name;
        // Marker names are prefixed with the object name, so markers of separate instances get
        // distinct names.
        CubLine_1.name = gameObject.name + "Line_1";
        CubLine_2.name = gameObject.name + "Line_2";
        CubLine_3.name = gameObject.name + "Line_3";
        CubLine_4.name = gameObject.name + "Line_4";
        labObj = new LabObjectOptics();
        labObj.name = gameObject.name;
        labObj.gmeObj = gameObject;
        labObj.type = "_BanYuanBoliZhuan_S";
        labObj.prefabName = "BanYuanBoliZhuan";
        labObj.parentName = string.Empty;
        int clashCount = 0;
        labObj.showName = "反射镜" + (Lab3D.ObjNameNO + clashCount);
        // The name is made unique against every registered object. After each bump, n = -1
        // restarts the scan from the start so that names checked earlier are rechecked against the
        // new suffix. labObj is not yet in the list (it is added at the end of Awake), so the self
        // check never matches here.
        for (int n = 0; n < Lab3D.labObjs.Count; n++)
        {
            if (labObj != Lab3D.labObjs[n] && labObj.showName == Lab3D.labObjs[n].showName)
            {
                clashCount++;
                labObj.showName = "反射镜" + (Lab3D.ObjNameNO + clashCount);
                n = -1;
            }
        }

        labObj.settingDialogName = "SetForReflex";
        // Two menu entries, each with state 2; iCount is set to the same count as both arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "测量";
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.isMenuEnable = true;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.iSelectOrder = 1;


        //原始数据
        labObj.position0 = transform.position;
        // Only the per-axis doubles and the size fields are refreshed later by
        // DealObjDatasInUpdate_RuningAndPause. position0, eulerAngles0 and scale0 keep their Awake
        // values in this file.
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.scale0 = gameObject.transform.localScale;
        // The refractive index is rounded to six decimals through a string round trip. The panel
        // in SetPropertyPanel uses the same rounding.
        labObj.zheSheLv0 = double.Parse(BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N.ToString("#0.000000"));
        // dLength0, dHeight0 and dWidth0 hold the root's X, Y and Z scale, not a measured size.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        // vector3Dates layout: indices 0–3 are marker world positions and 4–7 are marker local
        // scales. Start, PreparObjDatasForRun and DealObjDatasInUpdate_RuningAndPause rely on this
        // order.
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.localScale);
        labObj.vector3Dates.Add(CubLine_2.transform.localScale);
        labObj.vector3Dates.Add(CubLine_3.transform.localScale);
        labObj.vector3Dates.Add(CubLine_4.transform.localScale);
        //约束
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        Lab3D.labObjs.Add(labObj);
        // The limits are the desk bounds inset by 1 on X, by 1.25 on Z, by 2 at the bottom of Y
        // and by 1 at its top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        #endregion
    }
    /// <summary>
    /// Reapplies the saved record and then publishes six program variables.
    /// </summary>
    void Start()
    {
        #region 根据运行数据，设置运行初值包括属性与位置等
        PreparObjDatasForRun();
        // Marker positions are written after PreparObjDatasForRun, so its changes to the root's
        // transform do not leave the markers off their saved world positions.
        CubLine_1.transform.position = labObj.vector3Dates[0];
        CubLine_2.transform.position = labObj.vector3Dates[1];
        CubLine_3.transform.position = labObj.vector3Dates[2];
        CubLine_4.transform.position = labObj.vector3Dates[3];
        #endregion
        #region 运行数据初始化
        //动态变量
        LabProgram.BL bl;
        // The six variables are named from showName as it is at this point and carry the live
        // position and rotation as strings. A later rename through the panel does not rename them
        // in this file.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_X坐标";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Y坐标";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Z坐标";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "mm";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RX角度";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "°";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RY角度";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "°";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RZ角度";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "°";
        LabProgram.BLs.Add(bl);
        #endregion
    }
    /// <summary>
    /// Captures the transform into the record first, then adjusts the limits and calls the Lab3D
    /// position and velocity fix-ups. The captured values therefore come from before this frame's
    /// fix-up.
    /// </summary>
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        else
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void LateUpdate()
    {
        // VR pointer selection: a marker selects itself and its root, this object selects itself,
        // and anything else clears ParentObj, which hides the markers further down.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4)
            {
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                // Only markers on LineLayer start a drag; other markers only change the selection.
                if (obj.layer == LayerMask.NameToLayer("LineLayer"))
                    DrawMash = true;
            }
            else if (ShowLine.UseObj == gameObject)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // Mouse selection mirrors the VR branch and also records the depth to restore on release.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4)
            {
                obj = ForRay.Obj_ForPlayercontroller;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("LineLayer"))
                {
                    DrawMash = true;
                    // The root Z is recorded at mouse press so the release in the
                    // GetMouseButtonUp branch below can put it back.
                    Pos_Z = gameObject.transform.position.z;
                }
            }
            else if (ForRay.Obj_ForPlayercontroller == gameObject)
            {
                ParentObj = gameObject;
            }
            else
            {
                // Clicking empty space or another object clears ParentObj; obj and DrawMash are
                // left unchanged.
                ParentObj = null;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Ending a drag detaches the body, hangs the markers on it, moves the root pivot to
            // Localpos, then re-attaches the body. The body and markers keep their world pose
            // while only the pivot moves, and the markers end up as children of the body.
            if (DrawMash)
            {
                DrawMash = false;
                if (TC != null) TC.enabled = false;
                InOnce = true;
                BanYuanBoLiZhuan.transform.SetParent(null);
                CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);
                gameObject.transform.position = Localpos.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                // The mouse path restores the Z captured at press (in the GetMouseButtonDown
                // branch), so a drag cannot shift the object in depth. The VR branch below does
                // not do this.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Pos_Z);
            }
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && DrawMash)
        {
            DrawMash = false;
            if (TC != null) TC.enabled = false;
            InOnce = true;
            BanYuanBoLiZhuan.transform.SetParent(null);
            CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);
            gameObject.transform.position = Localpos.transform.position;
            BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
        }

        // While dragging, each branch puts the root onto the marker opposite the dragged one, so
        // the rescale below keeps that opposite end fixed in place.
        if (DrawMash)
        {
            if (obj == CubLine_1)
            {
                // The body is unparented before the root moves and re-parented after it, so the
                // body stays put in world space and only the pivot changes.
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_3.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                // Markers are detached on the first drag frame only; after that their parent is
                // null and this check skips the block.
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    // The GetComponent result is used without a null check, so the dragged marker
                    // must carry a TCControler.
                    TC = CubLine_1.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, this.transform.eulerAngles.y, 0);
                    // The TC line runs along local x from the opposite marker, 10 units out to
                    // 0.01 away. Markers 3 and 4 use the negative side (in the CubLine_3 and
                    // CubLine_4 branches below) because they sit on the other end.
                    TC.lineBegin = CubLine_3.transform.localPosition + new Vector3(10, 0, 0);
                    TC.lineEnd = CubLine_3.transform.localPosition + new Vector3(0.01f, 0, 0);
                    TC.Refresh();
                    InOnce = false;
                }
                // The new scale is the distance between the dragged and opposite markers divided
                // by Ratio. Because the root sits on the opposite marker, that marker does not
                // move when the scale changes.
                Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                // The markers snap to their anchors, which are children of the rescaled object, so
                // they land on the new outline. The dragged marker's own movement is thereby
                // folded into the scale.
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_2)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_4.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_2.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, this.transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_4.transform.localPosition + new Vector3(10, 0, 0);
                    TC.lineEnd = CubLine_4.transform.localPosition + new Vector3(0.01f, 0, 0);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_3)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_1.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_3.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, this.transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_1.transform.localPosition + new Vector3(-10, 0, 0);
                    TC.lineEnd = CubLine_1.transform.localPosition - new Vector3(0.01f, 0, 0);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_4)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_2.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_4.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, this.transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_2.transform.localPosition + new Vector3(-10, 0, 0);
                    TC.lineEnd = CubLine_2.transform.localPosition - new Vector3(0.01f, 0, 0);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_4.transform.position, CubLine_2.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
        }

        // Marker 1's activeSelf stands for all four markers, so they are toggled only when their
        // state changes rather than every frame.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
        }
    }
    /// <summary>
    /// Copies the saved values into the live fields and pushes them to the transform, the
    /// refractive index components and the marker scales. It is called from Start and
    /// ApplyPropertyPanel, and being virtual it can be overridden.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.zheSheLv = labObj.zheSheLv0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale is built as (dLength, dHeight, dWidth), matching the order in which
        // DealObjDatasInUpdate_RuningAndPause reads it back.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);
        // The same index goes to three ZheSheLv_S components: the body, BoLi_1 and the root
        // itself, so the root must carry one as well.
        BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        BoLi_1.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        CubLine_1.transform.localScale = labObj.vector3Dates[4];
        CubLine_2.transform.localScale = labObj.vector3Dates[5];
        CubLine_3.transform.localScale = labObj.vector3Dates[6];
        CubLine_4.transform.localScale = labObj.vector3Dates[7];
    }
    /// <summary>
    /// Reverse of PreparObjDatasForRun. Called every Update, it keeps the saved values equal to the
    /// live transform and marker state, so the panel and the next PreparObjDatasForRun see the
    /// current pose. The refractive index is not captured here and changes only through the panel.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //原始数据
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;
        // Indices 0 to 7 are overwritten in place, so vector3Dates must already hold eight entries
        // from Awake.
        labObj.vector3Dates[0] = CubLine_1.transform.position;
        labObj.vector3Dates[1] = CubLine_2.transform.position;
        labObj.vector3Dates[2] = CubLine_3.transform.position;
        labObj.vector3Dates[3] = CubLine_4.transform.position;
        labObj.vector3Dates[4] = CubLine_1.transform.localScale;
        labObj.vector3Dates[5] = CubLine_2.transform.localScale;
        labObj.vector3Dates[6] = CubLine_3.transform.localScale;
        labObj.vector3Dates[7] = CubLine_4.transform.localScale;
    }
    #endregion

    #region 其他界面应用

    //*******************PropertySet of Object************************************
    void SetPropertyPanel()
    {

        PropertySet propertySet;
        Lab3D.propertySets.Clear();
        //基本属性
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "基本属性";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        //物体名称
        propertySet = new PropertySet();
        propertySet.strName = "物体名称";
        propertySet.strType = "String";
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "折射率";
        propertySet.strType = "Double";
        // Shown with the same six-decimal rounding used in Awake and accepted from 1.3 to 2.1
        // inclusive.
        propertySet.dProperty = double.Parse(labObj.zheSheLv0.ToString("#0.000000"));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.dmax = 2.1f;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);

        //x y z
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置坐标";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "末点X坐标";
        propertySet.strType = "Double";
        // Coordinates are shown in Lab3D.strNumberRule format. The bounds are X from −1 to 1, Y
        // from 0 to 1 and Z from −0.75 to 0.75, all inclusive.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "mm";
        propertySet.isdMinMax = true;
        propertySet.dmin = -1.0;
        propertySet.dmax = 1.0;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "末点Y坐标";
        propertySet.strType = "Double";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "mm";
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.dmax = 1.0;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "末点Z坐标";
        propertySet.strType = "Double";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "mm";
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.dmax = 0.75;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        //rx ry rz
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "旋转角度";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RX角度";
        propertySet.strType = "Double";
        // Each angle accepts −360 to 360 inclusive, a wider range than the 0 to 360 that
        // eulerAngles returns.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RY角度";
        propertySet.strType = "Double";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RZ角度";
        propertySet.strType = "Double";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = "°";
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);


        // The panel is 450 by 356 with a content height of 300, and it has neither a BL button nor
        // an init button.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;
    }

    /// <summary>
    /// Reads the rows back by the indices SetPropertyPanel laid out. The counter skips the title at
    /// 0, takes 1 and 2, skips 3 and 4, takes 5 to 7, skips 8, and takes 9 to 11.
    /// PreparObjDatasForRun then applies the new values to the scene. Scale is not on the panel, so
    /// the saved scale stays as last captured.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.zheSheLv0 = Lab3D.propertySets[i++].dProperty;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        PreparObjDatasForRun();
    }
    #endregion
}
