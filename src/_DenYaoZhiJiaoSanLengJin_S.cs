/*
 * Builds an editable triangular prism from six handle objects and keeps it registered with the
 * Lab3D framework. Handles 0, 2 and 4 form the triangle at one z end and handles 1, 3 and 5 form
 * the matching triangle at the other. Five child meshes (three side quads and two end triangles)
 * and a selection hull are rebuilt from the handle positions. Awake lays out the handles, moves
 * the root pivot and fills a LabObjectOptics record; Start restores that record, draws the meshes
 * and publishes six program variables. Update mirrors the scene back into the record, and
 * LateUpdate drives picking, dragging, pivot re-centring and handle visibility.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// MonoBehaviour for the prefab root. It expects children whose names start with BoLi_1 to BoLi_5,
/// ForSelect and CubLine_0 to CubLine_5, a scene object named EmptyGam, a ZheSheLv_S component on
/// this object and a ForSelected_S component on ForSelect.
/// </summary>
public class _DenYaoZhiJiaoSanLengJin_S : MonoBehaviour
{


    #region 变量
    /// <summary>
    /// Face objects whose MeshFilter meshes are overwritten by CreatMesh and NewMesh: BoLi_1 to
    /// BoLi_3 are the side quads between handle pairs 0/1-2/3, 2/3-4/5 and 1/0-5/4, and BoLi_4 and
    /// BoLi_5 are the two end triangles.
    /// </summary>
    private GameObject BoLi_1;
    private GameObject BoLi_2;
    private GameObject BoLi_3;
    private GameObject BoLi_4;
    private GameObject BoLi_5;
    /// <summary>
    /// Closed hull over all six handles, rebuilt with the faces; in CreatMesh its corners sit 0.001
    /// outside the handles, and PreparObjDatasForRun gives its ForSelected_S the same N as
    /// ZheSheLv_S.
    /// </summary>
    private GameObject ForSelect;
    /// <summary>
    /// Scene object found by name, used only as a temporary parent while the root pivot is moved,
    /// so that the children keep their world positions during the move.
    /// </summary>
    private GameObject EmptyGam;
    /// <summary>
    /// 绘画盒子六个边缘所需的球体，绘画后六个球隐藏起来但还可设置位置和显示属性
    /// </summary>
    public GameObject CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4, CubLine_5;
    private Vector3 OldCubLine_0, OldCubLine_1, OldCubLine_2, OldCubLine_3, OldCubLine_4, OldCubLine_5;
    /// <summary>
    /// Reference vectors captured once in Awake, in world space. Cub24_0 runs from the midpoint of
    /// handles 2 and 4 to handle 0, Cub02_4 from the midpoint of 0 and 2 to handle 4, and Cub04_2
    /// from the midpoint of 0 and 4 to handle 2. With the Awake layout they are (0, 0.1, 0), (0.15,
    /// -0.05, 0) and (-0.15, -0.05, 0).
    /// </summary>
    Vector3 Cub24_0, Cub02_4, Cub04_2;
    /// <summary>
    /// Handle last picked through ShowLine.UseObj. It keeps its value after release, and the drag
    /// branch in LateUpdate matches on it as well as on the mouse target.
    /// </summary>
    private GameObject obj;
    /// <summary>
    /// Selection state read at the end of LateUpdate: null hides the handles, this root shows them,
    /// and any other object hides them unless Lab3D.iShowModalLevel is 1.
    /// </summary>
    private GameObject ParentObj;
    /// <summary>
    /// Vertex buffers reused by every rebuild. The side quads use eight slots so that the box-style
    /// index lists, which address slots 0 to 7, stay in range.
    /// </summary>
    private Vector3[] MeshVertices_1 = new Vector3[8], MeshVertices_2 = new Vector3[8], MeshVertices_3 = new Vector3[8], MeshVertices_4 = new Vector3[8], MeshVertices_5 = new Vector3[8], MeshVertices_Select = new Vector3[6];
    private int[] MeshTriangles_1, MeshTriangles_2, MeshTriangles_3, MeshTriangles_4, MeshTriangles_5, MeshTriangles_Select;
    /// <summary>
    /// Dot product of one reference vector with the same vector measured now. A positive value
    /// means the dragged edge lies within 90 degrees of its Awake direction; its sign selects
    /// CreatMesh or NewMesh.
    /// </summary>
    private float V3Dot;
    /// <summary>
    /// DrawMash is true while a handle on HandleLayer is held. Is2D and Is3D record which limit
    /// types were last written, so that Update rewrites them only when the camera projection
    /// changes. FirstCrest lets the one-time copy in Update run once.
    /// </summary>
    private bool DrawMash, Is2D, Is3D, FirstCrest, CubDot;
    /// <summary>
    /// 用于射线检测
    /// </summary>
    private Ray ray;
    private LayerMask Mask;
    private RaycastHit hit;

    /// <summary>
    /// Record that describes this object to Lab3D. Awake fills it and adds it to Lab3D.labObjs; the
    /// other methods keep x0..rz0, floatDates[0] and vector3Dates[0..5] matched to the scene.
    /// </summary>
    LabObjectOptics labObj;
    /// <summary>
    /// TCControler of the handle being dragged. It is enabled on every frame of the drag and
    /// disabled on release.
    /// </summary>
    TCControler TC;


    #endregion
    #region UnityMsg
    /// <summary>
    /// Order matters here. Handles are placed and reference vectors taken first. The pivot is then
    /// moved with all children parked under EmptyGam. Only after that are the transform and handle
    /// positions written into labObj, so the record holds post-move values.
    /// </summary>
    void Awake()
    {
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_5");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect");

        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_5");

        EmptyGam = GameObject.Find("EmptyGam");

        // Initial layout relative to the root: handles 0, 2 and 4 form a triangle at z = -0.1,
        // with apex 0 at y = 0.1 and base corners at x = -0.1 and x = 0.1 (y = 0). Handles 1, 3
        // and 5 repeat that triangle at z = +0.1, so pairs 0/1, 2/3 and 4/5 are the three edges
        // along z.
        CubLine_0.transform.position = new Vector3(0 + 0f, 0 + 0.1f, 0f + -0.1f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0 + 0f, 0 + 0.1f, 0f + 0.1f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(0 + -0.1f, 0f + 0f, 0f + -0.1f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(0 + -0.1f, 0f + 0f, 0f + 0.1f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0 + 0.1f, 0f + 0f, 0f + -0.1f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0 + 0.1f, 0f + 0f, 0f + 0.1f) + this.gameObject.transform.position;

        // Each vector is a difference of two world points, so the later pivot move does not change
        // them. They stay fixed for the life of the object.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;

        // ObjNameNO is read and then incremented. With ObjNameNO = 3 the root becomes
        // DenYaoZhiJiaoSanLengJin_S3 and the counter becomes 4.
        this.gameObject.name = "DenYaoZhiJiaoSanLengJin_S" + Lab3D.ObjNameNO++;
        ParentObj = this.gameObject;
        ParentObj.name = this.gameObject.name;

        // Handle names become the root name plus a suffix. The ShowLine check in LateUpdate
        // compares against exactly these strings, which ties each handle to this instance.
        CubLine_0.name = this.gameObject.name + "CubLine_0";
        CubLine_1.name = this.gameObject.name + "CubLine_1";
        CubLine_2.name = this.gameObject.name + "CubLine_2";
        CubLine_3.name = this.gameObject.name + "CubLine_3";
        CubLine_4.name = this.gameObject.name + "CubLine_4";
        CubLine_5.name = this.gameObject.name + "CubLine_5";


        // Parking every child under EmptyGam means the position assignment below moves only the
        // root. SetParent keeps world positions by default, so the faces and handles stay where
        // they are.
        BoLi_1.transform.SetParent(EmptyGam.transform);
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);

        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);

        // New pivot: x and y are the centroid of triangle 0, 2, 4, and z is midway between handles
        // 0 and 1. With the initial layout around root position P this gives P + (0, 0.0333, 0),
        // because (0.1 + 0 + 0) / 3 = 0.0333 in y and the x and z terms cancel.
        this.gameObject.transform.position = new Vector3(
            (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);


        // Re-attached children keep their world positions, so their local positions are now
        // measured from the new pivot.
        BoLi_1.transform.SetParent(this.gameObject.transform);
        BoLi_2.transform.SetParent(this.gameObject.transform);
        BoLi_3.transform.SetParent(this.gameObject.transform);
        BoLi_4.transform.SetParent(this.gameObject.transform);
        BoLi_5.transform.SetParent(this.gameObject.transform);

        CubLine_0.transform.SetParent(this.gameObject.transform);
        CubLine_1.transform.SetParent(this.gameObject.transform);
        CubLine_2.transform.SetParent(this.gameObject.transform);
        CubLine_3.transform.SetParent(this.gameObject.transform);
        CubLine_4.transform.SetParent(this.gameObject.transform);
        CubLine_5.transform.SetParent(this.gameObject.transform);
        ForSelect.transform.SetParent(this.gameObject.transform);

        // Face and hull objects are snapped to the pivot so that their mesh origin coincides with
        // the root. CreatMesh computes vertices in the root's local space.
        BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
        ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);


        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        int nameIndex = 0;
        // The showName number starts at the already incremented counter, one above the suffix in
        // gameObject.name. On a clash with another entry, nameIndex grows and i = -1 restarts the
        // scan, so each candidate is checked against the whole list. With ObjNameNO = 4 and
        // existing names ending _S4 and _S5, the result ends in _S6.
        labObj.showName = "DenYaoZhiJiaoSanLengJin_S" + (Lab3D.ObjNameNO + nameIndex);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameIndex++;
                labObj.showName = "DenYaoZhiJiaoSanLengJin_S" + (Lab3D.ObjNameNO + nameIndex);
                i = -1;
            }


        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "DenYaoZhiJiaoSanLengJin_S";
        labObj.type = "DenYaoZhiJiaoSanLengJin";
        labObj.iSelectOrder = 1;
        // Position, rotation and scale are recorded after the pivot move, so they describe the
        // re-centred root.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Orthographic camera: limit types 0, and Is3D is set. Perspective camera: limit types 2,
        // and Is2D is set. Update repeats the same mapping whenever the projection switches.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        // Allowed position range is the desk area shrunk by 1.0 on each x side, by 2.0 at the
        // bottom and 1.0 at the top in y, and by 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // floatDates[0] carries ZheSheLv_S.N. PreparObjDatasForRun copies it back into ZheSheLv_S
        // and ForSelected_S, and the property panel edits it within 1.3 to 2.1.
        labObj.floatDates.Add(this.gameObject.GetComponent<ZheSheLv_S>().N);



        // vector3Dates[0..5] hold the handles' world positions in handle order. Start restores the
        // handles from these slots and Update refreshes them, so each slot index must equal its
        // CubLine number.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);

        // These initial values are what PreparObjDatasForRun applies back to the transform. Scale
        // x, y and z land in dLength0, dWidth0 and dHeight0 respectively.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        // Two menu entries, both mapped to MenuState.Size.
        labObj.labMenu = new LabMenu
        {
            menuPosition = new Vector3(0f, 0f, 0f),
            iCount = 2,
            strMenu = new string[] { "设置", "应用", },
            iMenuState = new int[] { (int)MenuState.Size, (int)MenuState.Size },
            isShowing = false,
        };

        labObj.settingDialogName = "BoXinXiDialog";

        // Registered only after every field above is filled.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Runs after Awake. It restores the root transform, then the handles, then draws the meshes
    /// and publishes six program variables.
    /// </summary>
    void Start()
    {
        // Must run before the handles are placed. It sets the root position, rotation and scale,
        // and because the handles are children, placing them first would let this move carry them
        // off their stored points.
        PreparObjDatasForRun();

        // Setting world positions after the root transform is applied leaves each handle exactly
        // on its stored point.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];

        // Start always draws with CreatMesh, the index lists used while the reference dot is
        // positive.
        CreatMesh();


        LabProgram.BL bL;

        // Each variable is named showName plus a suffix, for example DenYaoZhiJiaoSanLengJin_S4_x,
        // and starts with the current coordinate as text. labObj.x here equals x0 because
        // PreparObjDatasForRun has just copied it. All six variables share an empty strType and
        // the same input-format note.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_x";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;

        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_y";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_z";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rx";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_ry";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rz";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        bL.strNote = "整数：500；小数：50.0F; 差值：5-6; 表达式：3+4";
        LabProgram.BLs.Add(bL);
    }

    /// <summary>
    /// Each frame, labObj first mirrors the scene. The position limit types are then rewritten if
    /// the projection flipped, and the record is passed to the Lab3D position and velocity fixes.
    /// </summary>
    void Update()
    {
        // Runs first so that the record holds this frame's transform and handle positions before
        // Lab3D.FixPosition receives it.
        DealObjDatasInUpdate_RuningAndPause();

        // The Is3D and Is2D flags make each branch fire once per switch. Going to perspective
        // writes type 2 and flips to Is2D; going back writes type 0 and flips to Is3D.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // One-time copy of the handle positions on the first Update, made after the FixPosition
        // and FixVelocity calls.
        if (!FirstCrest)
        {
            labObj.vector3Dates[0] = CubLine_0.transform.position;
            labObj.vector3Dates[1] = CubLine_1.transform.position;
            labObj.vector3Dates[2] = CubLine_2.transform.position;
            labObj.vector3Dates[3] = CubLine_3.transform.position;
            labObj.vector3Dates[4] = CubLine_4.transform.position;
            labObj.vector3Dates[5] = CubLine_5.transform.position;
            FirstCrest = true;
        }
    }
    /// <summary>
    /// Runs after Update. A press picks a handle or the root, a release ends a drag and re-centres
    /// the pivot, and each frame of a drag rebuilds the meshes. Handle visibility then follows
    /// ParentObj.
    /// </summary>
    void LateUpdate()
    {
        // Trigger path: the held object is matched by name against this root's handles, so only
        // this instance's handles react. A handle outside HandleLayer updates ParentObj but does
        // not start a drag.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj.name == this.gameObject.name + "CubLine_0"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_1"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_2"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_3"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_4"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_5")
            {
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("HandleLayer"))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == this.gameObject.name)
            {
                ParentObj = this.gameObject;
            }
            else
            {
                // Any other target clears the selection, which hides the handles further down.
                ParentObj = null;
            }
        }

        // Mouse path: it compares object references from ForRay.Obj_ForPlayercontroller, and falls
        // back to Lab3D.lastSelectedGmeObjName to tell whether the root was clicked.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_0
                || ForRay.Obj_ForPlayercontroller == CubLine_1
                || ForRay.Obj_ForPlayercontroller == CubLine_2
                || ForRay.Obj_ForPlayercontroller == CubLine_3
                || ForRay.Obj_ForPlayercontroller == CubLine_4
                || ForRay.Obj_ForPlayercontroller == CubLine_5)
            {
                if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("HandleLayer"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == this.gameObject.name)
            {
                ParentObj = this.gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash)
        {
            DrawMash = false;
            // Disables the controller of the handle dragged last; TC was assigned by the drag
            // branch below on an earlier frame.
            TC.enabled = false;

            // Same pivot re-centring as in Awake. Re-parenting every handle to the root also
            // undoes the pairing made during the drag, where one handle of a pair was parented to
            // the other.
            BoLi_1.transform.SetParent(EmptyGam.transform);
            BoLi_2.transform.SetParent(EmptyGam.transform);
            BoLi_3.transform.SetParent(EmptyGam.transform);
            BoLi_4.transform.SetParent(EmptyGam.transform);
            BoLi_5.transform.SetParent(EmptyGam.transform);

            CubLine_0.transform.SetParent(EmptyGam.transform);
            CubLine_1.transform.SetParent(EmptyGam.transform);
            CubLine_2.transform.SetParent(EmptyGam.transform);
            CubLine_3.transform.SetParent(EmptyGam.transform);
            CubLine_4.transform.SetParent(EmptyGam.transform);
            CubLine_5.transform.SetParent(EmptyGam.transform);
            ForSelect.transform.SetParent(EmptyGam.transform);

            // Example: if handle 0 was lifted by 0.06, the pivot y rises by 0.02, a third of the
            // lift. The x centroid and the z midpoint follow the same rules as in Awake.
            this.gameObject.transform.position = new Vector3(
                (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
                (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
                (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

            BoLi_1.transform.SetParent(this.gameObject.transform);
            BoLi_2.transform.SetParent(this.gameObject.transform);
            BoLi_3.transform.SetParent(this.gameObject.transform);
            BoLi_4.transform.SetParent(this.gameObject.transform);
            BoLi_5.transform.SetParent(this.gameObject.transform);

            CubLine_0.transform.SetParent(this.gameObject.transform);
            CubLine_1.transform.SetParent(this.gameObject.transform);
            CubLine_2.transform.SetParent(this.gameObject.transform);
            CubLine_3.transform.SetParent(this.gameObject.transform);
            CubLine_4.transform.SetParent(this.gameObject.transform);
            CubLine_5.transform.SetParent(this.gameObject.transform);
            ForSelect.transform.SetParent(this.gameObject.transform);

            BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
            ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

            // The mesh is rebuilt after the pivot has moved, because vertex coordinates are
            // relative to the root.
            CreatMesh();
        }

        // While dragging, the held handle is found either by reference (mouse) or through the
        // stored obj (trigger), checked in handle order 0 to 5.
        if (DrawMash)
        {
            // Dragging handle 0 parents handle 1 to it, so edge 0-1 moves as one piece. V3Dot then
            // compares the current vector from the midpoint of 2 and 4 to handle 0 with Cub24_0.
            // Example: Cub24_0 = (0, 0.1, 0); if handle 0 sits 0.05 below that midpoint, the
            // current vector is (0, -0.05, 0) and the dot is -0.005.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                // Dragging handle 1 carries handle 0 along with it, so the test still measures
                // handle 0 against Cub24_0.
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                // Handles 2 and 3 form the edge tested against Cub04_2, measured from the midpoint
                // of handles 0 and 4.
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                // Handles 4 and 5 form the edge tested against Cub02_4, measured from the midpoint
                // of handles 0 and 2.
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f);
            }

            // A positive dot keeps the CreatMesh index lists and a negative one switches to
            // NewMesh. An exact zero rebuilds nothing that frame, so the previous mesh stays.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // Only CubLine_1.activeSelf is read as the state of all six handles, because the six are
        // always switched together here.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
            }
        }
        else if (ParentObj.name == this.gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
        }
    }
    #endregion

    #region 自定义
    /// <summary>
    /// Rebuilds all six meshes from the handles' current world positions, converted into the root's
    /// local space. It overwrites vertices, triangles and collider meshes but moves no object, so
    /// the pivot must already be where the vertices should be measured from.
    /// </summary>
    public void CreatMesh()
    {

    #region 赋值

        // Slots 4 to 7 repeat slots 0 to 3, so the twelve-triangle index list below reduces to the
        // quad drawn once in each winding, front and back, plus triangles of zero area. For BoLi_1
        // the visible triangles resolve to handles (0,3,1), (0,2,3), (1,2,0) and (1,3,2).
        MeshVertices_1[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = base.transform.InverseTransformPoint(CubLine_3.transform.position);

        MeshVertices_2[0] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = base.transform.InverseTransformPoint(CubLine_5.transform.position);

        MeshVertices_3[0] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = base.transform.InverseTransformPoint(CubLine_4.transform.position);

        // End-triangle slots come in doubled pairs, so slots 0/1, 2/3 and 4/5 each hold one
        // handle. Only index triples that reach three different handles have area; here that is
        // handles 1, 3 and 5 at the +z end.
        MeshVertices_4[0] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        
        // BoLi_5 gets the triangle of handles 0, 2 and 4 at the -z end, in the same doubled
        // layout.
        MeshVertices_5[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[1] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5] = base.transform.InverseTransformPoint(CubLine_4.transform.position);


        // Hull corners are nudged by 0.001 along world axes, away from the interior of the initial
        // layout. For example, handle 2 (low, -x, -z end) moves by (-0.001, -0.001, -0.001), so
        // the hull lies just outside the faces.
        MeshVertices_Select[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position + new Vector3(0f, +0.001f, -0.001f));
        MeshVertices_Select[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position + new Vector3(0f, +0.001f, +0.001f));
        MeshVertices_Select[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position + new Vector3(-0.001f, -0.001f, -0.001f));
        MeshVertices_Select[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position + new Vector3(-0.001f, -0.001f, +0.001f));
        MeshVertices_Select[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position + new Vector3(+0.001f, -0.001f, -0.001f));
        MeshVertices_Select[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position + new Vector3(+0.001f, -0.001f, +0.001f));
    #endregion


        // MeshFilter.mesh gives each object its own mesh instance, so these edits leave the shared
        // asset untouched. Vertices are set before triangles because Unity rejects triangle
        // indices beyond the current vertex count.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;

        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new[]{0,3,1,0,2,3,
                                                                    0,1,5,0,5,4,
                                                                    2,7,3,2,6,7,
                                                                    2,0,4,2,4,6,
                                                                    5,6,4,5,7,6,
                                                                    5,1,3,5,3,7};
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new[]{0,3,1,0,2,3,
                                                                    0,1,5,0,5,4,
                                                                    2,7,3,2,6,7,
                                                                    2,0,4,2,4,6,
                                                                    5,6,4,5,7,6,
                                                                    5,1,3,5,3,7};
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new[]{0,3,1,0,2,3,
                                                                    0,1,5,0,5,4,
                                                                    2,7,3,2,6,7,
                                                                    2,0,4,2,4,6,
                                                                    5,6,4,5,7,6,
                                                                    5,1,3,5,3,7};
        // Only the triples (0,2,4) and (1,5,3) in this list reach three distinct handles, giving
        // the end triangle in both windings; every other triple repeats a handle.
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new[] {0,1,3,0,1,2,
                                                                    0,4,5,0,5,1,
                                                                    0,2,4,1,5,3};
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new[] {0,3,1,0,2,3,
                                                                    0,5,4,0,1,5,
                                                                    0,4,2,1,3,5};
        // A closed prism over handles 0 to 5: quads 0-1-3-2, 2-3-5-4 and 4-5-1-0 as two triangles
        // each, plus end triangles (0,4,2) and (1,3,5), eight triangles in all.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new[]{0,3,1,0,2,3,
                                                                        0,4,2,2,5,3,
                                                                        2,4,5,4,1,5,
                                                                        4,0,1,1,3,5};

        // Each collider receives the same mesh instance its filter renders, and is then turned off
        // and back on after the assignment.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;

        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = false;

        BoLi_1.GetComponent<MeshCollider>().enabled = true;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Used while the reference dot is negative. Compared with CreatMesh, it lists every face
    /// triangle in the opposite winding, swaps the end triangles so that BoLi_4 takes handles 0, 2,
    /// 4 and BoLi_5 takes 1, 3, 5, and builds the hull from the unpadded handle positions.
    /// </summary>
    public void NewMesh()
    {

        #region 赋值

        // The three side quads use the same vertex layout as in CreatMesh; the differences lie in
        // the end-triangle slots and the index lists below.
        MeshVertices_1[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = base.transform.InverseTransformPoint(CubLine_3.transform.position);

        MeshVertices_2[0] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = base.transform.InverseTransformPoint(CubLine_5.transform.position);

        MeshVertices_3[0] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = base.transform.InverseTransformPoint(CubLine_4.transform.position);

        // End triangles are swapped relative to CreatMesh: BoLi_4 here holds handles 0, 2, 4, and
        // BoLi_5 below holds 1, 3, 5.
        MeshVertices_4[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[1] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = base.transform.InverseTransformPoint(CubLine_4.transform.position);

        MeshVertices_5[0] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position);


        // Hull corners without the 0.001 padding used by CreatMesh.
        MeshVertices_Select[0] = base.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_Select[1] = base.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = base.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = base.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = base.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = base.transform.InverseTransformPoint(CubLine_5.transform.position);
        #endregion

        //-----链接数据

        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;


        // Each face triangle appears in the opposite winding to CreatMesh's list, so (0,3,1)
        // becomes (0,1,3). The slot duplication still yields both sides of each quad.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new[]{0,1,3,0,3,2,
                                                                    0,5,1,0,4,5,
                                                                    2,3,7,2,7,6,
                                                                    2,4,0,2,6,4,
                                                                    5,4,6,5,6,7,
                                                                    5,3,1,5,7,3};
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new[]{0,1,3,0,3,2,
                                                                    0,5,1,0,4,5,
                                                                    2,3,7,2,7,6,
                                                                    2,4,0,2,6,4,
                                                                    5,4,6,5,6,7,
                                                                    5,3,1,5,7,3};
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new[]{0,1,3,0,3,2,
                                                                    0,5,1,0,4,5,
                                                                    2,3,7,2,7,6,
                                                                    2,4,0,2,6,4,
                                                                    5,4,6,5,6,7,
                                                                    5,3,1,5,7,3};
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new[] {0,1,3,0,3,2,
                                                                    0,5,4,0,1,5,
                                                                    0,4,2,1,3,5};
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new[] {0,1,3,0,3,2,
                                                                    0,4,5,0,5,1,
                                                                    0,2,4,1,5,3};

        // The same closed hull as in CreatMesh, with every triangle reversed, so the single-sided
        // hull faces the other way.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new[]{0,1,3,0,3,2,
                                                                        0,2,4,2,3,5,
                                                                        2,5,4,4,5,1,
                                                                        4,1,0,1,5,3};

        // The collider update follows the same assign, disable, enable sequence as in CreatMesh.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;

        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = false;

        BoLi_1.GetComponent<MeshCollider>().enabled = true;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Copies the stored initial values (x0..rz0 and dLength0..dHeight0) into the current ones,
    /// applies them to the root transform, then pushes floatDates[0] into ZheSheLv_S and
    /// ForSelected_S. Both Start and ApplyPropertyPanel call it, so an override changes both paths.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        //基础
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;


        // Moving, rotating or scaling the root carries every child handle and face with it. The
        // meshes need no rebuild here because their vertices are local to the root.
        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale fields are applied as (dLength, dWidth, dHeight) on x, y, z.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        base.gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];

        // The hull's ForSelected_S receives the same value as ZheSheLv_S on the root.
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }
    /// <summary>
    /// Called first in every Update. It writes the live root position and rotation into x0..rz0, so
    /// a drag or a Lab3D fix becomes the new initial state, and refreshes vector3Dates from the
    /// handles. Scale is not read back here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //基础
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
    }

    /// <summary>
    /// Fills Lab3D.propertySets in a fixed order that ApplyPropertyPanel reads by index: 0 title, 1
    /// name, 2 coefficient, 3 separator line, 4 position title, 5 to 7 X/Y/Z, 8 direction title, 9
    /// to 11 rotations. Adding or moving an entry needs the same change in ApplyPropertyPanel.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "<b>BoXinXiDialog-物体属性</b>";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        //显示名称
        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "变化系数";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        // The coefficient is shown rounded to two decimals, so 1.456 becomes 1.46. The accepted
        // range is 1.3 to 2.1, both ends included.
        propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("F2"));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 2.1f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "line";
        Lab3D.propertySets.Add(propertySet);

        //显示位置
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X轴";
        propertySet.strEnd = "posUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        // Position fields are formatted with Lab3D.strNumberRule and limited to x in [-1, 1], y in
        // [0, 1] and z in [-0.75, 0.75]. The rotation fields below allow -360 to 360.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y轴";
        propertySet.strEnd = "posUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z轴";
        propertySet.strEnd = "posUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //显示方向
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "方向";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X轴 ";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y轴 ";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z轴 ";
        propertySet.strEnd = "angleUnit";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
    /// <summary>
    /// Reads the panel back by walking i over the slots SetPropertyPanel wrote; each bare i++ skips
    /// a title or line entry. Trace: skip 0, name from 1, coefficient from 2, skip 3 and 4,
    /// position from 5 to 7, skip 8, rotation from 9 to 11.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;

        i++;                                           labObj.showName = Lab3D.propertySets[i++].strProperty;
                                                       labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;

        i++;
        i++;                                         labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;                                         labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        //--刷新
        PreparObjDatasForRun();
    }
    #endregion


}
