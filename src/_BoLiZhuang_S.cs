/*
 * Edits a box whose shape is set by eight corner point objects. Six panel meshes and a closed
 * selection mesh are rebuilt from the corners, and a LabObjectOptics record in Lab3D.labObjs
 * mirrors the root's pose and corner positions. Awake lays out the corners, centres the root and
 * registers the record. Start applies the stored pose, restores the corners, builds the meshes and
 * adds six pose variables to LabProgram.BLs. Update copies live state back into the record, and
 * LateUpdate turns mouse or VR trigger input into corner dragging and re-centres the root on
 * release. SetPropertyPanel and ApplyPropertyPanel share one row order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Needs a ZheSheLv_S component on this object, children matched by the prefixes used in Awake, and
/// a scene object named EmptyGam. Each panel and ForSelect needs a MeshFilter and a BoxCollider,
/// ForSelect a ForSelected_S, and each corner a TCControler, since all of these are fetched and
/// used with no fallback.
/// </summary>
public class _BoLiZhuang_S : MonoBehaviour {

    /// <summary>
    /// The six panels. CreatMesh gives each one a flat quad on one face of the box, with a
    /// zero-thickness collider. They sit at local position zero under the root, so vertices
    /// computed in the root's space land on the corners as long as the panels carry no local
    /// rotation or scale.
    /// </summary>
    private GameObject BoLi_1;
    private GameObject BoLi_2;
    private GameObject BoLi_3;
    private GameObject BoLi_4;
    private GameObject BoLi_5;
    private GameObject BoLi_6;

    /// <summary>
    /// Holds the closed eight-corner mesh and a collider sized to the whole box; it also receives
    /// the float written in PreparObjDatasForRun.
    /// </summary>
    private GameObject ForSelect;//用做选中的
    /// <summary>
    /// Scene object found by name in Awake, used only as a temporary parent while the root moves,
    /// so the children keep their world positions during the move.
    /// </summary>
    private GameObject EmptyGam;
    /// <summary>
    /// Corner points, numbered so that 0–3 lie on the smaller-x side and 4–7 on the larger, 0, 1, 6
    /// and 7 on the upper side, and the even numbers on the smaller-z side. The drag rules and
    /// every panel's choice of corners depend on this numbering.
    /// </summary>
    private GameObject CubLine_0;
    private GameObject CubLine_1;
    private GameObject CubLine_2;
    private GameObject CubLine_3;
    private GameObject CubLine_4;
    private GameObject CubLine_5;
    private GameObject CubLine_6;
    private GameObject CubLine_7;

    private GameObject obj; //拖动的物体
    /// <summary>
    /// The current selection as this box sees it: this root, a root found from one of its corners,
    /// or null. LateUpdate uses it to decide whether the corners are shown. It starts as this
    /// object, so the corners show after spawning until a press selects something else.
    /// </summary>
    private GameObject ParentObj;  //被拖动物体的顶级父物体
    /// <summary>
    /// Vertex buffers reused by CreatMesh on every rebuild, one per panel plus one for ForSelect;
    /// each holds exactly eight points to match the triangle index lists.
    /// </summary>
    private Vector3[] MeshVertices_0 = new Vector3[8];
    private Vector3[] MeshVertices_1 = new Vector3[8];
    private Vector3[] MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8];
    private Vector3[] MeshVertices_4 = new Vector3[8];
    private Vector3[] MeshVertices_5 = new Vector3[8];
    private Vector3[] MeshVertices_6 = new Vector3[8];
    private Vector3[] MeshVertices_Select = new Vector3[8];
    private int[] MeshTriangles_0;
    private int[] MeshTriangles_1;
    private int[] MeshTriangles_2;
    private int[] MeshTriangles_3;
    private int[] MeshTriangles_4;
    private int[] MeshTriangles_5;
    private int[] MeshTriangles_6;
    private int[] MeshTriangles_Select;

    /// <summary>
    /// Both flags start true, so on the first frame Update applies the limit types for whichever
    /// camera mode is active. Afterwards exactly one is true, and each branch fires only when the
    /// camera's orthographic flag changes.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;
    /// <summary>
    /// True from a press on one of this box's Point-layer corners until the next release. While it
    /// is set, LateUpdate realigns the corners and rebuilds the meshes every frame.
    /// </summary>
    private bool DrawMash;
    /// <summary>
    /// Record shared with the lab framework through Lab3D.labObjs. Fields ending in 0 hold the
    /// stored pose, vector3Dates holds the eight corner world positions by corner number, and
    /// floatDates[0] holds the float pushed to ZheSheLv_S and ForSelected_S.
    /// </summary>
    private LabObjectOptics labObj;
    /// <summary>
    /// The TCControler of the corner being dragged, enabled on every drag frame and disabled on
    /// release. The drag block assigns it on the press frame itself, so it is set before any later
    /// release reads it.
    /// </summary>
    private TCControler TC;

    //--------------------------------------
    void Awake()
    {
        // Each of these fifteen references, and EmptyGam, is used later with no null handling, so
        // every lookup must return an object.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_5");
        BoLi_6 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_6");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_5");
        CubLine_6 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_6");
        CubLine_7 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_7");
        EmptyGam = GameObject.Find("EmptyGam");

        // Corners are laid out as a 0.04 by 0.15 by 0.15 box around the root's current position,
        // which sits at the middle of the bottom face: x spans −0.02 to 0.02, y spans 0 to 0.15,
        // and z spans −0.075 to 0.075.
        CubLine_0.transform.position = new Vector3(-0.02f, 0.15f, -0.075f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(-0.02f, 0.15f, 0.075f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.02f, 0f, -0.075f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.02f, 0f, 0.075f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.02f, 0f, -0.075f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.02f, 0f, 0.075f) + this.gameObject.transform.position;
        CubLine_6.transform.position = new Vector3(0.02f, 0.15f, -0.075f) + this.gameObject.transform.position;
        CubLine_7.transform.position = new Vector3(0.02f, 0.15f, 0.075f) + this.gameObject.transform.position;

        // The post-increment uses the counter's old value for this name and leaves Lab3D.ObjNameNO
        // one higher. With a counter of 3, the object becomes 箱体3 and the counter 4, which is
        // where the display name below starts.
        this.gameObject.name = "箱体" + Lab3D.ObjNameNO++;
        ParentObj = this.gameObject;
        ParentObj.name = this.gameObject.name;

        // Corner names carry the box's name as a prefix, which is how LateUpdate tells this box's
        // corners from those of other boxes when it compares selected names.
        CubLine_0.name = this.gameObject.name + "CubLine_0";
        CubLine_1.name = this.gameObject.name + "CubLine_1";
        CubLine_2.name = this.gameObject.name + "CubLine_2";
        CubLine_3.name = this.gameObject.name + "CubLine_3";
        CubLine_4.name = this.gameObject.name + "CubLine_4";
        CubLine_5.name = this.gameObject.name + "CubLine_5";
        CubLine_6.name = this.gameObject.name + "CubLine_6";
        CubLine_7.name = this.gameObject.name + "CubLine_7";

        // Moving the corners and panels out from under the root first lets the root move next
        // without carrying them along.
        BoLi_1.transform.SetParent(EmptyGam.transform);
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);
        BoLi_6.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);

        // Moves the root to the centre of the corners, taking x from corners 0 and 6, y from 0 and
        // 2, and z from 0 and 1. Starting from (0, 1, 0), the corners span y 1 to 1.15, so the
        // root ends at (0, 1.075, 0).
        this.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2,
                                                         (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2,
                                                         (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // SetParent with only a transform keeps world positions, so the corners stay put and their
        // local positions become offsets from the new centre. With no rotation and unit scale,
        // corner 0 ends at local (−0.02, 0.075, −0.075).
        BoLi_1.transform.SetParent(this.gameObject.transform);
        BoLi_2.transform.SetParent(this.gameObject.transform);
        BoLi_3.transform.SetParent(this.gameObject.transform);
        BoLi_4.transform.SetParent(this.gameObject.transform);
        BoLi_5.transform.SetParent(this.gameObject.transform);
        BoLi_6.transform.SetParent(this.gameObject.transform);
        CubLine_0.transform.SetParent(this.gameObject.transform);
        CubLine_1.transform.SetParent(this.gameObject.transform);
        CubLine_2.transform.SetParent(this.gameObject.transform);
        CubLine_3.transform.SetParent(this.gameObject.transform);
        CubLine_4.transform.SetParent(this.gameObject.transform);
        CubLine_5.transform.SetParent(this.gameObject.transform);
        CubLine_6.transform.SetParent(this.gameObject.transform);
        CubLine_7.transform.SetParent(this.gameObject.transform);
        ForSelect.transform.SetParent(this.gameObject.transform);

        // Panels and ForSelect are pinned to the root's origin because CreatMesh writes their
        // vertices in the root's local space; the corners keep their offsets.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_6.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        labObj = new LabObjectOptics();
        // gmeObj and name tie the record to this root. name matches the prefix of the corner
        // names, while showName below is a separate display name that can differ from it.
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        //显示名称不能与其他物体重复
        int index = 0;
        // The display name starts from the already-incremented counter plus index, so it is one
        // higher than the object name. If 箱体4 and 箱体5 are held by other records, the loop below
        // ends on 箱体6.
        labObj.showName = "箱体" + (Lab3D.ObjNameNO + index);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
                continue;

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                index++;
                labObj.showName = "箱体" + (Lab3D.ObjNameNO + index);
                // Setting i to −1 restarts the loop at 0 after the increment, so each new
                // candidate is checked against every record again, including those already passed.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "BoLiZhuang";
        labObj.type = "箱体";
        labObj.iSelectOrder = 1; //设置物体的菜单排序

        // A snapshot of the pose after re-centring, so position0 is the box centre rather than the
        // spawn point.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Position limit types follow the camera mode at spawn: 0 for an orthographic main camera,
        // 2 otherwise. Update keeps them in step when the mode changes later. This step requires
        // Camera.main to exist.
        if (UnityEngine.Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }

        // Bounds are inset from the desktop extents: by 1 on x at both ends, 2.075 above the
        // minimum and 1 below the maximum on y, and 1.25 on z at both ends.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                              Lab3D.labScene.desktopMin.y + 2.075f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                              Lab3D.labScene.desktopMax.y - 1f,
                                              Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // floatDates[0] is seeded from ZheSheLv_S.N. PreparObjDatasForRun later writes it back
        // there and to ForSelected_S, and the property panel reads and writes the same slot.
        labObj.floatDates.Add(this.gameObject.GetComponent<ZheSheLv_S>().N);

        // The vector3Dates index equals the corner number. Start and
        // DealObjDatasInUpdate_RuningAndPause address these eight slots by index, so their order
        // must not change and nothing may be inserted before them.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        labObj.vector3Dates.Add(CubLine_6.transform.position);
        labObj.vector3Dates.Add(CubLine_7.transform.position);

        // The 0 fields are the stored pose that PreparObjDatasForRun applies. Scale maps x to
        // dLength0, y to dWidth0 and z to dHeight0, and the same mapping is used when the scale is
        // set back.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;  //可选菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2; //选项的个数为2，显示或者隐藏
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "显示点"; //手柄上菜单
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "隐藏点"; //手柄上菜单
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "ObjectPropertySetDialog_BoLiZhuang";

        Lab3D.labObjs.Add(labObj);
    }

    //----------------------
    // Use this for initialization
    void Start () {
        // Applies the stored pose first. Because the corners are children of the root, that move
        // carries them along, so their stored world positions are written back afterwards and the
        // meshes are built from the final corner positions.
        PreparObjDatasForRun();

        // World positions, not local ones, are used, so each corner lands on its stored point
        // whatever pose the root now has.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        CubLine_6.transform.position = labObj.vector3Dates[6];
        CubLine_7.transform.position = labObj.vector3Dates[7];

        // Builds all seven meshes once before the first frame; within this class they are rebuilt
        // again only during a drag and on release.
        CreatMesh();

        // Six program variables, each named after the display name plus a suffix and starting from
        // the current run value of one pose component. strValue starts equal to strInitValue.
        LabProgram.BL bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_x";
        bL.strType = "";
        bL.strNote = "位置x";
        // labObj.x was just set from x0 by PreparObjDatasForRun, so the initial value is the
        // stored position, formatted with the default ToString.
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_y";
        bL.strType = "";
        bL.strNote = "位置y";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_z";
        bL.strType = "";
        bL.strNote = "位置z";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_rx";
        bL.strType = "";
        bL.strNote = "方向x";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_ry";
        bL.strType = "";
        bL.strNote = "方向y";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = this.labObj.showName + "_rz";
        bL.strType = "";
        bL.strNote = "方向z";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }
    //----------------------
    // Update is called once per frame
    void Update () {
        // Runs first each frame, so the record's 0 fields and corner positions reflect the
        // transforms as they stand at the start of this Update.
        DealObjDatasInUpdate_RuningAndPause();

        // For example, switching the main camera from orthographic to perspective finds Is3D true,
        // sets the three types to 2 and flips the flags. Later perspective frames then skip both
        // branches until the camera changes back.
        if (!UnityEngine.Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (UnityEngine.Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Both Lab3D calls run after the limit types are refreshed, so on a frame where the camera
        // mode changes they already see the new types.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Runs after every Update, and the order of its steps matters. A press sets the selection and
    /// drag state, a release ends a drag and re-centres, the drag block then aligns the corners,
    /// and the visibility step reads the selection settled above.
    /// </summary>
    void LateUpdate()
    {
        //手柄按下时选中拖动的点
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            // Matching by full name means only this box's own corners count, because each corner
            // name is this box's name followed by the corner suffix.
            if (ShowLine.UseObj.name == this.gameObject.name + "CubLine_0" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_1" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_2" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_3" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_4" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_5" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_6" ||
                ShowLine.UseObj.name == this.gameObject.name + "CubLine_7")
            {
                obj = ShowLine.UseObj;
                // On the VR path, both the selection and the drag start only for corners on the
                // Point layer. A matching corner on another layer still replaces obj but leaves
                // ParentObj and DrawMash as they were.
                if (obj.layer == LayerMask.NameToLayer("Point"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == this.gameObject.name)
            {
                // Pointing at the root itself selects the box, which shows its corners, but starts
                // no drag.
                ParentObj = this.gameObject;
            }
            else
            {
                // Anything else clears this box's selection. Every box of this kind runs this
                // check, so a trigger press on one box clears the selection of all the others.
                ParentObj = null;
            }
        }

        // The else-if chain below sees at most one of press, mouse release and VR release per
        // frame, with a mouse press taking precedence.
        bool isReleased = false;
        // The mouse path reads whatever name Lab3D holds as last selected at the moment of the
        // press.
        if (Input.GetMouseButtonDown(0))
        {
            if (Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_0" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_1" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_2" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_3" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_4" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_5" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_6" ||
                Lab3D.lastSelectedGmeObjName == this.gameObject.name + "CubLine_7")
            {
                // The lookup must find the named corner under this root, since obj is dereferenced
                // right after it.
                obj = Lab3D.GetChildGameObjectByName(this.gameObject, Lab3D.lastSelectedGmeObjName);
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                // Unlike the VR path, ParentObj is set from the corner before the layer check. A
                // corner on another layer therefore still selects the box, but only a Point-layer
                // corner starts a drag.
                if (obj.layer == LayerMask.NameToLayer("Point"))
                {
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
        else if (Input.GetMouseButtonUp(0))
        {
            isReleased = true;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
        {
            isReleased = true;
        }

        //结束拖拽：把子物体移出，箱体移到各点的中心，再挂回箱体
        if (isReleased && DrawMash)
        {
            // Clearing DrawMash first keeps the drag block below from running on this frame, and
            // the dragged corner's TCControler is switched off.
            DrawMash = false;
            TC.enabled = false;

            // Same detach, re-centre and reattach as in Awake. The corners keep their world
            // positions while the root moves to their new centre, so afterwards the root again
            // sits in the middle of the box.
            BoLi_1.transform.SetParent(EmptyGam.transform);
            BoLi_2.transform.SetParent(EmptyGam.transform);
            BoLi_3.transform.SetParent(EmptyGam.transform);
            BoLi_4.transform.SetParent(EmptyGam.transform);
            BoLi_5.transform.SetParent(EmptyGam.transform);
            BoLi_6.transform.SetParent(EmptyGam.transform);
            CubLine_0.transform.SetParent(EmptyGam.transform);
            CubLine_1.transform.SetParent(EmptyGam.transform);
            CubLine_2.transform.SetParent(EmptyGam.transform);
            CubLine_3.transform.SetParent(EmptyGam.transform);
            CubLine_4.transform.SetParent(EmptyGam.transform);
            CubLine_5.transform.SetParent(EmptyGam.transform);
            CubLine_6.transform.SetParent(EmptyGam.transform);
            CubLine_7.transform.SetParent(EmptyGam.transform);
            ForSelect.transform.SetParent(EmptyGam.transform);

            // For example, if corner 6 and the corners that followed it moved 0.1 further along x
            // with the root unrotated, the centre's x shifts by 0.05 and every corner offset
            // shifts back by the same amount.
            this.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2,
                                                             (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2,
                                                             (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

            BoLi_1.transform.SetParent(this.gameObject.transform);
            BoLi_2.transform.SetParent(this.gameObject.transform);
            BoLi_3.transform.SetParent(this.gameObject.transform);
            BoLi_4.transform.SetParent(this.gameObject.transform);
            BoLi_5.transform.SetParent(this.gameObject.transform);
            BoLi_6.transform.SetParent(this.gameObject.transform);
            CubLine_0.transform.SetParent(this.gameObject.transform);
            CubLine_1.transform.SetParent(this.gameObject.transform);
            CubLine_2.transform.SetParent(this.gameObject.transform);
            CubLine_3.transform.SetParent(this.gameObject.transform);
            CubLine_4.transform.SetParent(this.gameObject.transform);
            CubLine_5.transform.SetParent(this.gameObject.transform);
            CubLine_6.transform.SetParent(this.gameObject.transform);
            CubLine_7.transform.SetParent(this.gameObject.transform);
            ForSelect.transform.SetParent(this.gameObject.transform);

            // Panels are pinned back to the new origin before rebuilding, since their vertices are
            // computed in the root's space.
            BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_6.transform.localPosition = new Vector3(0f, 0f, 0f);
            ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

            CreatMesh();
        }

        //拖动中：其余各点跟随被拖动的点
        if (DrawMash)
        {
            // While a drag lasts, the dragged corner's coordinates are copied to the others in the
            // root's local space. Its partner across z takes both x and y, the two other corners
            // on its x side take x, and the two other corners on its y level take y. The dragged
            // corner itself is never written in this block.
            if (obj.name == this.gameObject.name + "CubLine_0")
            {
                // The TCControler is fetched and enabled on every drag frame, and TC keeps the
                // last one so that release can disable it.
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                // For corner 0, corner 1 takes x and y, corners 2 and 3 take x, and corners 6 and
                // 7 take y. Corners 4 and 5 share neither its x side nor its y level and are
                // untouched.
                CubLine_1.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x,
                                                                CubLine_0.transform.localPosition.y,
                                                                CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x,
                                                                CubLine_2.transform.localPosition.y,
                                                                CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x,
                                                                CubLine_3.transform.localPosition.y,
                                                                CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x,
                                                                CubLine_0.transform.localPosition.y,
                                                                CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x,
                                                                CubLine_0.transform.localPosition.y,
                                                                CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_1")
            {
                // Corner 1 mirrors corner 0: corner 0 takes x and y, 2 and 3 take x, and 6 and 7
                // take y. Raising corner 1 to local y 0.1 sets y of 0, 6 and 7 to 0.1, so the
                // whole upper face moves with it.
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x,
                                                                CubLine_1.transform.localPosition.y,
                                                                CubLine_0.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x,
                                                                CubLine_2.transform.localPosition.y,
                                                                CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x,
                                                                CubLine_3.transform.localPosition.y,
                                                                CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x,
                                                                CubLine_1.transform.localPosition.y,
                                                                CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x,
                                                                CubLine_1.transform.localPosition.y,
                                                                CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_2")
            {
                // Corner 2, on the lower smaller-x edge: 0 and 1 take x, 3 takes x and y, and 4
                // and 5 take y.
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x,
                                                                CubLine_0.transform.localPosition.y,
                                                                CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x,
                                                                CubLine_1.transform.localPosition.y,
                                                                CubLine_1.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x,
                                                                CubLine_2.transform.localPosition.y,
                                                                CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x,
                                                                CubLine_2.transform.localPosition.y,
                                                                CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x,
                                                                CubLine_2.transform.localPosition.y,
                                                                CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_3")
            {
                // Corner 3: 0 and 1 take x, 2 takes x and y, and 4 and 5 take y.
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x,
                                                                CubLine_0.transform.localPosition.y,
                                                                CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x,
                                                                CubLine_1.transform.localPosition.y,
                                                                CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x,
                                                                CubLine_3.transform.localPosition.y,
                                                                CubLine_2.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x,
                                                                CubLine_3.transform.localPosition.y,
                                                                CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x,
                                                                CubLine_3.transform.localPosition.y,
                                                                CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_4")
            {
                // Corner 4, on the lower larger-x edge: 2 and 3 take y, 5 takes x and y, and 6 and
                // 7 take x.
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x,
                                                                CubLine_4.transform.localPosition.y,
                                                                CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x,
                                                                CubLine_4.transform.localPosition.y,
                                                                CubLine_3.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x,
                                                                CubLine_4.transform.localPosition.y,
                                                                CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x,
                                                                CubLine_6.transform.localPosition.y,
                                                                CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x,
                                                                CubLine_7.transform.localPosition.y,
                                                                CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_5")
            {
                // Corner 5: 2 and 3 take y, 4 takes x and y, and 6 and 7 take x.
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x,
                                                                CubLine_5.transform.localPosition.y,
                                                                CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x,
                                                                CubLine_5.transform.localPosition.y,
                                                                CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x,
                                                                CubLine_5.transform.localPosition.y,
                                                                CubLine_4.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x,
                                                                CubLine_6.transform.localPosition.y,
                                                                CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x,
                                                                CubLine_7.transform.localPosition.y,
                                                                CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_6")
            {
                // Corner 6, on the upper larger-x edge: 0 and 1 take y, 4 and 5 take x, and 7
                // takes x and y.
                TC = CubLine_6.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x,
                                                                CubLine_6.transform.localPosition.y,
                                                                CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x,
                                                                CubLine_6.transform.localPosition.y,
                                                                CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x,
                                                                CubLine_4.transform.localPosition.y,
                                                                CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x,
                                                                CubLine_5.transform.localPosition.y,
                                                                CubLine_5.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x,
                                                                CubLine_6.transform.localPosition.y,
                                                                CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == this.gameObject.name + "CubLine_7")
            {
                // Corner 7: 0 and 1 take y, 4 and 5 take x, and 6 takes x and y.
                TC = CubLine_7.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x,
                                                                CubLine_7.transform.localPosition.y,
                                                                CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x,
                                                                CubLine_7.transform.localPosition.y,
                                                                CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x,
                                                                CubLine_4.transform.localPosition.y,
                                                                CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x,
                                                                CubLine_5.transform.localPosition.y,
                                                                CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x,
                                                                CubLine_7.transform.localPosition.y,
                                                                CubLine_6.transform.localPosition.z);
            }
            // Rebuilds on every drag frame, so the panels and colliders follow the corners live.
            CreatMesh();
        }

        //显示或隐藏点
        if (ParentObj == null)
        {
            // Corner 1's active state stands for all eight because they are always switched
            // together here. The check avoids calling SetActive on every frame.
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
                CubLine_6.SetActive(false);
                CubLine_7.SetActive(false);
            }
        }
        else if (ParentObj.name == this.gameObject.name)
        {
            // When ParentObj carries this box's name, all eight corners are shown.
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
                CubLine_6.SetActive(true);
                CubLine_7.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            // A selection elsewhere hides the corners unless Lab3D.iShowModalLevel is 1, in which
            // case they keep their current state.
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
            CubLine_6.SetActive(false);
            CubLine_7.SetActive(false);
        }
    }
    //----------------------
    public void CreatMesh()
    {
        //BoLi_1
        MeshVertices_0[0] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        // Each vertex is a corner's world position converted into the root's local space; with the
        // panels at the root's origin, this places the quad exactly on the corners.
        MeshVertices_0[1] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        MeshVertices_0[2] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        MeshVertices_0[3] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        // Vertices 4–7 repeat 0–3, so the shared box index list below collapses to a single quad,
        // and most of its triangles have zero area.
        MeshVertices_0[4] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        MeshVertices_0[5] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        MeshVertices_0[6] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        MeshVertices_0[7] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        // Reading MeshFilter.mesh gives this filter its own mesh instance, so rewriting it changes
        // only this box. Vertices go in before triangles, so indices 0–7 meet an eight-vertex
        // array.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_0;
        // With the duplicated vertices, only (0,3,1), (0,2,3), (5,6,4) and (5,7,6) have area. The
        // last two read as (1,2,0) and (1,3,2), the same quad wound the other way. Traced for
        // BoLi_1 at its start positions, (0,3,1) and (1,2,0) turn in opposite directions, so the
        // panel renders from both sides.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};//保证重绘mesh的顺序(构建面的顺序)
        // The collider sits on the smaller-x face at corner 0's x, centred between corners 0 and 2
        // on y and 0 and 1 on z. At start, with unit scale, that is local (−0.02, 0, 0).
        BoLi_1.GetComponent<BoxCollider>().center = new Vector3(CubLine_0.transform.localPosition.x,
                                                                (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2,
                                                                (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2);
        // The collider has zero thickness on x. Its height is the world distance from corner 0 to
        // corner 2, and its depth is a fixed 0.15, the z span the corners start with.
        BoLi_1.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position), 0.15f);

        //BoLi_2
        MeshVertices_1[0] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        // Same pattern on the larger-x face, corners 4 to 7.
        MeshVertices_1[1] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        MeshVertices_1[2] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        MeshVertices_1[3] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        MeshVertices_1[4] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_1[5] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        MeshVertices_1[6] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        MeshVertices_1[7] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider sits at corner 6's x, local 0.02 at start.
        BoLi_2.GetComponent<BoxCollider>().center = new Vector3(CubLine_6.transform.localPosition.x,
                                                                (CubLine_6.transform.localPosition.y + CubLine_4.transform.localPosition.y) / 2,
                                                                (CubLine_6.transform.localPosition.z + CubLine_7.transform.localPosition.z) / 2);
        // Height comes from corners 6 and 4, and depth is again fixed at 0.15.
        BoLi_2.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position), 0.15f);

        //BoLi_3
        MeshVertices_2[0] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        // Quad through corners 1, 7, 3 and 5, the face at the larger z.
        MeshVertices_2[1] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        MeshVertices_2[2] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        MeshVertices_2[3] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        MeshVertices_2[4] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        MeshVertices_2[5] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        MeshVertices_2[6] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        MeshVertices_2[7] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider is centred between corners 2 and 4 on x and 0 and 2 on y, at corner 2's z.
        // At start that is local (0, 0, −0.075), with size 0.04 by 0.15 and zero depth.
        BoLi_3.GetComponent<BoxCollider>().center = new Vector3((CubLine_2.transform.localPosition.x + CubLine_4.transform.localPosition.x) / 2,
                                                                (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2,
                                                                CubLine_2.transform.localPosition.z);
        BoLi_3.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position),
                                                              Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position),
                                                              0);

        //BoLi_4
        MeshVertices_3[0] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        // Quad through corners 6, 0, 4 and 2, the face at the smaller z.
        MeshVertices_3[1] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        MeshVertices_3[2] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_3[3] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        MeshVertices_3[4] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        MeshVertices_3[5] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        MeshVertices_3[6] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_3[7] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider sits at corner 3's z, local (0, 0, 0.075) at start, and is sized from
        // corners 3 to 5 and 3 to 1.
        BoLi_4.GetComponent<BoxCollider>().center = new Vector3((CubLine_3.transform.localPosition.x + CubLine_5.transform.localPosition.x) / 2,
                                                                (CubLine_3.transform.localPosition.y + CubLine_1.transform.localPosition.y) / 2,
                                                                CubLine_3.transform.localPosition.z);
        BoLi_4.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position),
                                                              Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position),
                                                              0);

        //BoLi_5
        MeshVertices_4[0] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        // Quad through corners 6, 7, 0 and 1, the upper face.
        MeshVertices_4[1] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        MeshVertices_4[2] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        MeshVertices_4[3] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        MeshVertices_4[4] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        MeshVertices_4[5] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        MeshVertices_4[6] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        MeshVertices_4[7] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider sits at corner 1's y, local (0, 0.075, 0) at start. It is flat on y and
        // measures 0.04 by 0.15, from corners 1 to 7 and 1 to 0.
        BoLi_5.GetComponent<BoxCollider>().center = new Vector3((CubLine_1.transform.localPosition.x + CubLine_7.transform.localPosition.x) / 2,
                                                                CubLine_1.transform.localPosition.y,
                                                                (CubLine_1.transform.localPosition.z + CubLine_0.transform.localPosition.z) / 2);
        BoLi_5.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position),
                                                              0,
                                                              Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));

        //BoLi_6
        MeshVertices_5[0] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        // Quad through corners 2, 3, 4 and 5, the lower face.
        MeshVertices_5[1] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        MeshVertices_5[2] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_5[3] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        MeshVertices_5[4] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        MeshVertices_5[5] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        MeshVertices_5[6] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_5[7] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        BoLi_6.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_6.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider sits at corner 4's y, local (0, −0.075, 0) at start.
        BoLi_6.GetComponent<BoxCollider>().center = new Vector3((CubLine_4.transform.localPosition.x + CubLine_2.transform.localPosition.x) / 2,
                                                                CubLine_4.transform.localPosition.y,
                                                                (CubLine_4.transform.localPosition.z + CubLine_5.transform.localPosition.z) / 2);
        // Width and depth come from the upper corners 1, 7 and 0.
        BoLi_6.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position),
                                                              0,
                                                              Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));

        //ForSelect
        MeshVertices_Select[0] = this.transform.InverseTransformPoint(this.CubLine_0.transform.position);
        // Here all eight vertices are distinct and the vertex index equals the corner number, so
        // the mesh is a closed box rather than a flat quad.
        MeshVertices_Select[1] = this.transform.InverseTransformPoint(this.CubLine_1.transform.position);
        MeshVertices_Select[2] = this.transform.InverseTransformPoint(this.CubLine_2.transform.position);
        MeshVertices_Select[3] = this.transform.InverseTransformPoint(this.CubLine_3.transform.position);
        MeshVertices_Select[4] = this.transform.InverseTransformPoint(this.CubLine_4.transform.position);
        MeshVertices_Select[5] = this.transform.InverseTransformPoint(this.CubLine_5.transform.position);
        MeshVertices_Select[6] = this.transform.InverseTransformPoint(this.CubLine_6.transform.position);
        MeshVertices_Select[7] = this.transform.InverseTransformPoint(this.CubLine_7.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // Twelve triangles, two per face: 0,1,2,3 the smaller-x face, 0,2,4,6 the smaller-z face,
        // 0,1,6,7 the upper face, 2,3,4,5 the lower face, 4,5,6,7 the larger-x face, and 1,3,5,7
        // the larger-z face.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 4, 2, 0, 6, 4, 0, 1, 7, 0, 7, 6, 2, 5, 3, 2, 4, 5, 5, 4, 6, 5, 6, 7, 5, 7, 1, 5, 1, 3};
        // Uses the same formula as the root's re-centring, so right after a re-centre the collider
        // centre is local zero.
        ForSelect.GetComponent<BoxCollider>().center = new Vector3((CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x) / 2,
                                                                   (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2,
                                                                   (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2);
        // Each size adds 0.001 to a world distance between corners, so a face dragged flat still
        // leaves a thin collider. At start, with unit scale, the size is 0.041 by 0.151 by 0.151.
        ForSelect.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position) + 0.001f,
                                                                 Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position) + 0.001f,
                                                                 Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position) + 0.001f);
    }

    //--------------------------------------
    public virtual void PreparObjDatasForRun()
    {
        //in
        labObj.x = labObj.x0;
        // Run values for position, rotation and size start from their stored 0 counterparts and
        // are then the source for the transform below.
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        // dHeight takes dHeight0 and dWidth takes dWidth0, keeping the axis mapping that Awake
        // used.
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        //out
        base.gameObject.transform.position = new Vector3((float)labObj.x,
                                                         (float)labObj.y,
                                                         (float)labObj.z);

        // Rotation is applied as Euler angles, so a stored −90 and a stored 270 give the same
        // orientation.
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // x, y and z scale come from dLength, dWidth and dHeight in that order.
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength,
                                                           (float)labObj.dWidth,
                                                           (float)labObj.dHeight);

        // floatDates[0] must exist, which Awake ensures by adding it. The root's ZheSheLv_S and
        // ForSelect's ForSelected_S both get the same value.
        base.gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];

        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }
    //--------------------------------------
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Called at the start of every Update, so between frames the 0 fields track the live
        // transform, and a later PreparObjDatasForRun re-applies the current pose rather than the
        // spawn pose. Only position, rotation and corners are copied; the size fields keep
        // whatever they hold.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        //位置
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        // Overwrites the eight slots by index, which relies on Awake's eight entries still being
        // there.
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
        labObj.vector3Dates[6] = CubLine_6.transform.position;
        labObj.vector3Dates[7] = CubLine_7.transform.position;
    }
    //--------------------------------------
    private void SetPropertyPanel()
    {
        // Fills Lab3D.propertySets with twelve rows in a fixed order: 0 title, 1 name, 2 float
        // value, 3 spacer, 4 title, 5–7 position, 8 title, 9–11 rotation. ApplyPropertyPanel reads
        // back by these same positions, so adding or reordering a row here needs the same change
        // there.
        PropertySet propertySet;

        // The list is cleared first so that only this box's rows are present; the form size and
        // the two button flags are then set for this panel.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //------------------
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "物体属性";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        //------------------
        // 物体名称
        propertySet = new PropertySet();
        propertySet.strName = "物体名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "String";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Row 1 starts with the display name, which must not be empty.
        propertySet.strProperty = labObj.showName; // 给值
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //------------------
        propertySet = new PropertySet();
        propertySet.strName = "关系值";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Row 2. The float is rounded through a three-decimal string, so 1.52349 becomes 1.523,
        // and the row's limits are 1.3 to 2.1, both inclusive.
        propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("0.000"));   // 给值
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 2.1f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //------------------
        propertySet = new PropertySet();
        // Row 3, a spacer that ApplyPropertyPanel skips.
        propertySet.strType = "Space";
        Lab3D.propertySets.Add(propertySet);

        //------------------
        // 物体位置
        propertySet = new PropertySet();
        // Row 4, a title that ApplyPropertyPanel skips.
        propertySet.strName = string.Empty;
        propertySet.strCenter = "物体位置";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置x";
        propertySet.strEnd = "m";
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Row 5. The value passes through Lab3D.strNumberRule formatting before parsing, which
        // rounds it to that rule; its limits are −1 to 1.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));      // 给值
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置y";
        propertySet.strEnd = "m";
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Row 6, limited to 0 to 1.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));      // 给值
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "位置z";
        propertySet.strEnd = "m";
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Row 7, limited to −0.75 to 0.75.
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));      // 给值
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //------------------
        // 物体方向
        propertySet = new PropertySet();
        // Row 8, a title that ApplyPropertyPanel skips.
        propertySet.strName = string.Empty;
        propertySet.strCenter = "物体方向";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "方向x";
        propertySet.strEnd = "°";
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        // Rows 9 to 11 hold the three angles, each limited to −360 to 360.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "方向y";
        propertySet.strEnd = "°";
        propertySet.strType = "Single";    // Int Single double String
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
        propertySet.strName = "方向z";
        propertySet.strEnd = "°";
        propertySet.strType = "Single";    // Int Single double String
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //------------------
    }   //end  private void SetPropertyPanel()


    //--------------------------------------
    private void ApplyPropertyPanel()
    {
        // Walks the rows with one running index. It starts at 0 and is bumped past the title, so
        // the name is read from 1 and the float from 2; two more bumps skip 3 and 4, and position
        // comes from 5 to 7.
        int index = 0;

        index++;//skip title

        labObj.showName = Lab3D.propertySets[index++].strProperty;

        // The double from the form is narrowed to float for floatDates[0].
        labObj.floatDates[0] = (float)Lab3D.propertySets[index++].dProperty;

        index++;
        index++;

        //位置
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;

        // Skips the title at 8, leaving rotation at 9 to 11.
        index++;

        //方向
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // Applies the new stored pose and float at once. Because the corners are children, they
        // move with the root, and the record's corner positions catch up on the next Update.
        PreparObjDatasForRun();
    }
    //--------------------------------------
}
