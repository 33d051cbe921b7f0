/*
 * Builds an editable triangular prism out of six drag handles (CubLine_0 to CubLine_5) and five
 * mesh children (BoLi_1 to BoLi_5), plus a convex ForSelect hull used for picking; every mesh
 * vertex is taken from a handle's position. Awake lays the handles out, moves the root to their
 * centre and registers a LabObjectOptics record in Lab3D.labObjs. Start restores the pose and
 * handle positions from that record, builds the meshes and publishes six LabProgram.BL variables.
 * Each frame, Update writes the live pose back into the record, and LateUpdate runs handle drags:
 * pressing a handle starts a drag that rebuilds the meshes every frame, and releasing it
 * re-centres the root. SetPropertyPanel and ApplyPropertyPanel fill and read Lab3D.propertySets in
 * the same fixed row order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the root of one instance and expects children whose names start with BoLi_1 to BoLi_5,
/// ForSelect_ and CubLine_0 to CubLine_5, each mesh child with a MeshFilter and MeshCollider, a
/// ZheSheLv_S on the root, and a scene object named DenBianSanLengJinEmptyGam_Shf.
/// </summary>
public class _DenBianSanLengJin_S : MonoBehaviour
{
    /// <summary>
    /// Mesh children rebuilt by CreatMesh and NewMesh. BoLi_1, BoLi_2 and BoLi_3 each cover one
    /// rectangular side between two handle pairs, while BoLi_4 and BoLi_5 cover the two triangular
    /// ends, and the two builders swap which end each of them takes.
    /// </summary>
    GameObject BoLi_1;
    GameObject BoLi_2;
    GameObject BoLi_3;
    GameObject BoLi_4;
    GameObject BoLi_5;
    /// <summary>
    /// ForSelect carries a closed six-vertex hull over all handles. EmptyGam is only a temporary
    /// parent, used while the root is moved out from under its children.
    /// </summary>
    GameObject ForSelect;
    GameObject EmptyGam;
    /// <summary>
    /// Drag handles whose world positions are the prism corners. Even-numbered handles form the
    /// triangle at local z -0.1 and odd-numbered ones the matching triangle at z +0.1, so 0/1, 2/3
    /// and 4/5 are the pairs joined along the length.
    /// </summary>
    public GameObject CubLine_0;
    public GameObject CubLine_1;
    public GameObject CubLine_2;
    public GameObject CubLine_3;
    public GameObject CubLine_4;
    public GameObject CubLine_5;
    Vector3 OldCubLine_0;
    Vector3 OldCubLine_1;
    Vector3 OldCubLine_2;
    Vector3 OldCubLine_3;
    Vector3 OldCubLine_4;
    Vector3 OldCubLine_5;
    /// <summary>
    /// Reference directions, each running from the midpoint of an edge of the even-end triangle to
    /// the corner opposite it; from the Awake layout Cub24_0 = (0, 0.1732, 0), Cub02_4 = (0.15,
    /// -0.0866, 0) and Cub04_2 = (-0.15, -0.0866, 0). They are world vectors set once in Awake and
    /// never refreshed, so later rotation of the object is not reflected in them.
    /// </summary>
    Vector3 Cub24_0;
    Vector3 Cub02_4;
    Vector3 Cub04_2;
    /// <summary>
    /// Handle last grabbed through the ShowLine trigger path; the drag block in LateUpdate matches
    /// it as well as the ForRay object.
    /// </summary>
    GameObject obj;
    /// <summary>
    /// Decides handle visibility at the end of LateUpdate: null hides the handles, this root shows
    /// them, and any other object hides them unless Lab3D.iShowModalLevel is 1.
    /// </summary>
    GameObject ParentObj;
    /// <summary>
    /// Reusable vertex buffers, one per mesh child. BoLi_4 and BoLi_5 fill only entries 0 to 5, so
    /// entries 6 and 7 stay at Vector3.zero and no index in their 18-index triangle lists refers to
    /// them.
    /// </summary>
    Vector3[] MeshVertices_1 = new Vector3[8];
    Vector3[] MeshVertices_2 = new Vector3[8];
    Vector3[] MeshVertices_3 = new Vector3[8];
    Vector3[] MeshVertices_4 = new Vector3[8];
    Vector3[] MeshVertices_5 = new Vector3[8];
    Vector3[] MeshVertices_Select = new Vector3[6];
    int[] MeshTriangles_1;
    int[] MeshTriangles_2;
    int[] MeshTriangles_3;
    int[] MeshTriangles_4;
    int[] MeshTriangles_5;
    int[] MeshTriangles_Select;
    List<GameObject> ChildGam;
    /// <summary>
    /// Dot product of a stored reference direction with the current one during a drag. A positive
    /// value rebuilds with CreatMesh, a negative one with NewMesh, and exactly zero rebuilds
    /// nothing that frame.
    /// </summary>
    float V3Dot;
    /// <summary>
    /// True from a press on a handle on layer "CubLine" until the matching release; while it is
    /// true, LateUpdate rebuilds the meshes every frame.
    /// </summary>
    bool DrawMash;
    /// <summary>
    /// Remember which limit type was written last, so Update rewrites the three limitP*Type fields
    /// only when Camera.main.orthographic changes, not every frame.
    /// </summary>
    bool Is2D;
    bool Is3D;
    /// <summary>
    /// Set once the first Update has copied the handle positions into labObj.vector3Dates.
    /// </summary>
    bool FirstCrest; 
    bool CubDot;
    Ray ray;
    LayerMask Mask;
    RaycastHit hit;

    /// <summary>
    /// This object's record in Lab3D.labObjs: vector3Dates[0..5] hold the handle world positions
    /// and floatDates[0] holds the ZheSheLv_S value.
    /// </summary>
    LabObjectOptics labObj;
    /// <summary>
    /// TCControler on the handle being dragged; the drag block enables it each frame and the
    /// release branch disables it.
    /// </summary>
    TCControler TC;

    void Awake()
    {
        // Children are found by name prefix through Lab3D and EmptyGam by its exact scene name.
        // Every later step uses these without null checks, so a missing object throws during
        // Awake.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_5");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect_");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_5");
        EmptyGam = GameObject.Find("DenBianSanLengJinEmptyGam_Shf");

        // Lays the handles out around the root as two equilateral triangles of side 0.2: handles 2
        // and 4 are 0.2 apart on x, and handle 0 to handle 2 is sqrt(0.1² + (0.1·√3)²) = 0.2.
        CubLine_0.transform.position = new Vector3(0f, 0.1f * Mathf.Sqrt(3), -0.1f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0f,  0.1f * Mathf.Sqrt(3) , 0.1f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0f, -0.1f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0f, 0.1f)+gameObject.transform.position; 
        CubLine_4.transform.position = new Vector3(0.1f, 0f, -0.1f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0f, 0.1f ) + gameObject.transform.position;

        // Computed right after placement and before the root moves, so the vectors describe the
        // undragged shape; the root position appears on both sides of each subtraction and
        // cancels.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;

        // The name takes the current Lab3D.ObjNameNO and then increments it. Each handle name
        // reuses this name as a prefix, which is how the ShowLine path in LateUpdate recognises
        // this instance's handles by string.
        name = "DenBianSanLengJin" + Lab3D.ObjNameNO++;

        ParentObj = gameObject;
        ParentObj.name = gameObject.name;
        CubLine_0.name = gameObject.name + "CubLine_0";
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";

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

        // Moves the root to the centre: x and y are averages over the even-end handles 0, 2 and 4,
        // and z is the average of the 0/1 pair. From the layout above this is the old root plus
        // (0, 0.0577, 0), since (0.1732 + 0 + 0) / 3 = 0.0577 and (-0.1 + 0.1) / 2 = 0.
        transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // Reparenting back under the moved root, again keeping world positions, gives the handles
        // local offsets around the new centre.
        BoLi_1.transform.SetParent(transform);
        BoLi_2.transform.SetParent(transform);
        BoLi_3.transform.SetParent(transform);
        BoLi_4.transform.SetParent(transform);
        BoLi_5.transform.SetParent(transform);

        CubLine_0.transform.SetParent(transform);
        CubLine_1.transform.SetParent(transform);
        CubLine_2.transform.SetParent(transform);
        CubLine_3.transform.SetParent(transform);
        CubLine_4.transform.SetParent(transform);
        CubLine_5.transform.SetParent(transform);

        ForSelect.transform.SetParent(transform);

        // Mesh children sit at the root's origin because CreatMesh expresses vertices through the
        // root's InverseTransformPoint; any other local offset would shift the drawn faces away
        // from the handles.
        BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
        ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = name;

        // The display suffix starts at the already incremented ObjNameNO, so it is one higher than
        // the number in name. On any clash the offset grows and m = -1 restarts the scan at index
        // 0, so the result differs from every listed showName; for example, if suffixes 6 and 7
        // are taken, it ends at 8.
        int nameOffset = 0;
        labObj.showName = "等边三棱镜" + (Lab3D.ObjNameNO + nameOffset);
        for (int m = 0; m < Lab3D.labObjs.Count; m++)
        {
            if (Lab3D.labObjs[m] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[m].showName)
            {
                nameOffset++;
                labObj.showName = "等边三棱镜" + (Lab3D.ObjNameNO + nameOffset);
                m = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "prefab_Selectable/DenBianSanLengJin";
        labObj.type = "可选对象/棱锥类/多变棱锥";
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera writes limit type 0 and sets Is3D, a perspective one writes type
        // 2 and sets Is2D; Update applies the same mapping when the projection changes later.
        if (Camera.main.orthographic == true)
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

        // The allowed position box is the desktop bounds shrunk by 1 on each x side, raised by
        // 2.055 at the y minimum, lowered by 1 at the y maximum, and shrunk by 1.25 on each z
        // side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2 + 0.055f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // PreparObjDatasForRun and both property-panel methods read floatDates by index 0, so this
        // must stay the first entry.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);//0

        // Start, Update and DealObjDatasInUpdate_RuningAndPause read and write these six entries
        // by index, 0 to 5 matching CubLine_0 to CubLine_5, so the order must not change.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);

        // Snapshot of the centred transform; PreparObjDatasForRun later copies these x0-style
        // values into the live fields and back onto the transform.
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
        labObj.dLength0 = transform.localScale.x;
        labObj.dWidth0 = transform.localScale.y;
        labObj.dHeight0 = transform.localScale.z;

        // Two menu entries, both with state 2; iCount and both array lengths must agree.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        //默认显示右边的菜单
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "绘制整体鼠标按下";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "绘制整体鼠标抬起";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "prefab_Canvas/SetTingDialog";

        // The record is added to the shared list only after every field above has been set.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Runs first so the transform and the live x, y, z, rx, ry, rz values exist before the
        // handles are placed and before the BL variables below read them.
        PreparObjDatasForRun();

        // Handle world positions are restored after the root transform is applied, and CreatMesh
        // then expresses them in the root's local space.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];

        CreatMesh();

        // Adds six program variables per object, named showName plus ObjX, ObjY, ObjZ, ObjRX,
        // ObjRY and ObjRZ. Each starts from the value PreparObjDatasForRun just copied into
        // labObj, and a later change of showName does not rename them.
        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjX";
        bl.strType = string.Empty;
        bl.strNote = "X坐标值";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjY";
        bl.strType = string.Empty;
        bl.strNote = "Y坐标值";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjZ";
        bl.strType = string.Empty;
        bl.strNote = "Z坐标值";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjRX";
        bl.strType = string.Empty;
        bl.strNote = "X旋转方向";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjRY";
        bl.strType = string.Empty;
        bl.strNote = "Y旋转方向";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "ObjRZ";
        bl.strType = string.Empty;
        bl.strNote = "Z旋转方向";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    void Update()
    {
        // Writes the live transform and handle positions into labObj before the projection check
        // and before FixPosition and FixVelocity run.
        DealObjDatasInUpdate_RuningAndPause();

        // The inner checks pass only after a change of projection: for example, switching to
        // perspective while Is3D is true writes type 2 once and flips both flags.
        if (Camera.main.orthographic == false)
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
        else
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

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // One-time copy on the first frame; after it FirstCrest stays true.
        if (FirstCrest == false)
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

    void LateUpdate() {

        // VR trigger path: the pointed object is matched by name against this instance's six
        // handle names, so handles of other instances are ignored, and a drag starts only if the
        // handle is on layer "CubLine".
        if (ShowLine.TriggerPressedThisFrame)
        {
            if (ShowLine.UseObj != null)
            {
                if (ShowLine.UseObj.name == gameObject.name + "CubLine_0"
                    || ShowLine.UseObj.name == gameObject.name + "CubLine_1"
                    || ShowLine.UseObj.name == gameObject.name + "CubLine_2"
                    || ShowLine.UseObj.name == gameObject.name + "CubLine_3"
                    || ShowLine.UseObj.name == gameObject.name + "CubLine_4"
                    || ShowLine.UseObj.name == gameObject.name + "CubLine_5")
                {
                    obj = ShowLine.UseObj;
                    ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);

                    if (obj.layer == LayerMask.NameToLayer("CubLine"))
                    {
                        DrawMash = true;
                    }
                }
                else if (ShowLine.UseObj.name == gameObject.name)
                {
                    // Pointing at the root selects this object, while pointing at anything else
                    // clears ParentObj so that the visibility block hides the handles.
                    ParentObj = gameObject;
                }
                else
                {
                    ParentObj = null;
                }
            }
        }

        // The mouse path compares object references from ForRay. When ForRay holds an object that
        // is not one of these handles, ParentObj is left unchanged; only a null ForRay object
        // falls through to the last-selected-name check.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller != null)
            {
                if (ForRay.Obj_ForPlayercontroller == CubLine_0
                    || ForRay.Obj_ForPlayercontroller == CubLine_1
                    || ForRay.Obj_ForPlayercontroller == CubLine_2
                    || ForRay.Obj_ForPlayercontroller == CubLine_3
                    || ForRay.Obj_ForPlayercontroller == CubLine_4
                    || ForRay.Obj_ForPlayercontroller == CubLine_5)
                {
                    if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("CubLine"))
                    {
                        ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                        DrawMash = true;
                    }
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
        {
            if (DrawMash == true)
            {
                DrawMash = false;
                TC.enabled = false;

                // Same re-centring as in Awake: detach the children, move the root to the new
                // centre of the dragged handles, then reattach. This also undoes the temporary
                // parenting of one handle to its partner made during the drag.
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

                transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

                BoLi_1.transform.SetParent(transform);
                BoLi_2.transform.SetParent(transform);
                BoLi_3.transform.SetParent(transform);
                BoLi_4.transform.SetParent(transform);
                BoLi_5.transform.SetParent(transform);

                CubLine_0.transform.SetParent(transform);
                CubLine_1.transform.SetParent(transform);
                CubLine_2.transform.SetParent(transform);
                CubLine_3.transform.SetParent(transform);
                CubLine_4.transform.SetParent(transform);
                CubLine_5.transform.SetParent(transform);

                ForSelect.transform.SetParent(transform);

                // Mesh children return to the root's origin so that the rebuilt vertices, taken
                // relative to the new root, line up with the handles.
                BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
                ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

                // The release always rebuilds with CreatMesh, whatever sign V3Dot had during the
                // drag.
                CreatMesh();
            }
        }

        // The grabbed handle is matched through ForRay or obj. Its TCControler is enabled, and its
        // partner at the other end is parented to it, so the pair moves together and the side
        // faces stay joined along the length.
        if (DrawMash == true)
        {
            //找到指示物
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                // For handles 0 and 1 the sign shows whether corner 0 is still on the same side of
                // edge 2–4 as in Awake. Dragging 0 to 0.05 below that edge gives (0, -0.05, 0) ·
                // (0, 0.1732, 0) ≈ -0.0087, so NewMesh is used. The odd handles test their even
                // partner, which moves with them as their child.
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }

            // When no branch above matched this frame, V3Dot keeps its previous value. A positive
            // value rebuilds with CreatMesh's windings, a negative one with NewMesh's reversed
            // ones.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // CubLine_1.activeSelf serves as the flag for all six handles, so SetActive is called only
        // when the shown or hidden state actually changes.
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
        else if (ParentObj.name == gameObject.name)
        {
            if (CubLine_1.activeSelf == false)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1)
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
    }

    /// <summary>
    /// 运行时创建mesh,网格，关联到对象  在Start ();中使用
    /// </summary>
    public void CreatMesh()
    {
        //BoLi_1
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Each side face uses eight vertices that repeat four handle positions twice, all in the
        // root's local space, so the same 36-index box list serves every side.
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);

        // MeshFilter.mesh gives this child its own mesh instance. Vertices are written before
        // triangles and the count stays eight, so every index in the new list is in range.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        // With vertices 4–7 equal to 0–3, triangles 0,3,1 and 0,2,3 cover the quad of handles 0,
        // 1, 3, 2, and 5,6,4 and 5,7,6 cover it again with the opposite winding, so it shows from
        // both sides. The other eight triangles collapse to zero area; for example, 0,1,5 uses
        // handle 1 twice.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	0,3,1,
													0,2,3,
													0,1,5,
													0,5,4,
													2,7,3,
													2,6,7,
													2,0,4,
													2,4,6,
													5,6,4,
													5,7,6,
													5,1,3,
													5,3,7
													};
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).enabled = true;

        //BoLi_2
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        // BoLi_2 is the side between pairs 2/3 and 4/5, built like BoLi_1. The collider assignment
        // above it takes the same mesh instance the filter renders, so picking follows the rebuilt
        // shape.
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	0,3,1,
													0,2,3,
													0,1,5,
													0,5,4,
													2,7,3,
													2,6,7,
													2,0,4,
													2,4,6,
													5,6,4,
													5,7,6,
													5,1,3,
													5,3,7
													};
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).enabled = true;

        //BoLi_3
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // BoLi_3 closes the third side between pairs 1/0 and 5/4; unlike the other two sides, its
        // corner list starts with odd handle 1.
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	
													0,3,1,
													0,2,3,
													0,1,5,
													0,5,4,
													2,7,3,
													2,6,7,
													2,0,4,
													2,4,6,
													5,6,4,
													5,7,6,
													5,1,3,
													5,3,7
													};
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).enabled = true;

        //BoLi_4
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // Here BoLi_4 takes the odd end (handles 1, 3 and 5), each listed twice. Of its six
        // triangles only 0,2,4 and 1,5,3 have area, and they are the same triangle with opposite
        // windings.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[18] {	0,1,3,
													0,1,2,
													0,4,5,
													0,5,1,
													0,2,4,
													1,5,3
													};
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).enabled = true;

        //BoLi_5
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // BoLi_5 takes the even end (handles 0, 2 and 4); its triangles with area are 0,4,2 and
        // 1,3,5, again one triangle facing both ways.
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[18] {	0,3,1,
														 0,2,3,
														 0,5,4,
														 0,1,5,
														 0,4,2,
														 1,3,5
													   };
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).enabled = true;

        //ForSelect_
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // ForSelect gets one vertex per handle and eight single-sided triangles: the side quads
        // 0-1-3-2, 2-3-5-4 and 4-5-1-0 plus both end triangles. Together they form a closed hull,
        // and its collider is marked convex.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        // Six vertices and 24 indices, all in the range 0 to 5.
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[24] {	0,3,1,
														 0,2,3,
														 0,4,2,
														 2,5,3,
														 2,4,5,
														 4,1,5,
														 4,0,1,
														 1,3,5
														};
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).convex=true;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).enabled = true;
    }

    /// <summary>
    /// 运行时创建mesh,网格，关联到对象,在LateUpdate ();中使用
    /// </summary>
    public void NewMesh()
    {
        //BoLi_1
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // The side vertex layout is the same as in CreatMesh. Every triangle list in this method
        // is the reverse of its CreatMesh counterpart; for example, 0,3,1 becomes 0,1,3.
        // LateUpdate picks this method when V3Dot turns negative.
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);

        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	0,1,3,
													0,3,2,
													0,5,1,
													0,4,5,
													2,3,7,
													2,7,6,
													2,4,0,
													2,6,4,
													5,4,6,
													5,6,7,
													5,3,1,
													5,7,3
													};
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_1.GetComponent("MeshCollider")).enabled = true;

        //BoLi_2
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	0,1,3,
													0,3,2,
													0,5,1,
													0,4,5,
													2,3,7,
													2,7,6,
													2,4,0,
													2,6,4,
													5,4,6,
													5,6,7,
													5,3,1,
													5,7,3
													};
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_2.GetComponent("MeshCollider")).enabled = true;

        //BoLi_3
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[36] {	
													0,1,3,
													0,3,2,
													0,5,1,
													0,4,5,
													2,3,7,
													2,7,6,
													2,4,0,
													2,6,4,
													5,4,6,
													5,6,7,
													5,3,1,
													5,7,3
													};
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_3.GetComponent("MeshCollider")).enabled = true;

        //BoLi_4
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // NewMesh gives BoLi_4 exactly the vertices and triangles that CreatMesh gives BoLi_5, and
        // BoLi_5 below gets the odd end that CreatMesh gives BoLi_4, so the two end children trade
        // places.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[18] {	0,1,3,
													0,3,2,
													0,5,4,
													0,1,5,
													0,4,2,
													1,3,5
													};
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_4.GetComponent("MeshCollider")).enabled = true;

        //BoLi_5
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[18] {	0,1,3,
														 0,3,2,
														 0,4,5,
														 0,5,1,
														 0,2,4,
														 1,5,3
													   };
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)BoLi_5.GetComponent("MeshCollider")).enabled = true;

        //ForSelect_
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // As in CreatMesh, the hull vertices here go through InverseTransformPoint, so rotation
        // and scale are taken into account.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // Reverse of CreatMesh's hull list, so the convex hull's triangles face the other way.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[24] {	0,1,3,
														 0,3,2,
														 0,2,4,
														 2,3,5,
														 2,5,4,
														 4,5,1,
														 4,1,0,
														 1,5,3
														};
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).convex = true;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).enabled = false;
        ((MeshCollider)ForSelect.GetComponent("MeshCollider")).enabled = true;
    }

    /// <summary>
    /// 预处理动态数据放在运行的对象中
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // Copies the saved x0-style values into the live fields and applies them to the root. The
        // handles and mesh children hang under the root, so they move, turn and scale with it
        // without a mesh rebuild.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale mapping: dLength goes to x, dWidth to y and dHeight to z.
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        //放在浮点中的新值  放在对象中 用
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        // The root's ZheSheLv_S and the ForSelect child's ForSelected_S both receive
        // floatDates[0], so a property edit keeps the two in step.
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// 处理对象动态数据，在Update ();中调用
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // The x0-style fields are overwritten with the live transform every frame, so they always
        // hold the current pose; the property panel therefore opens with current values.
        // eulerAngles come back in the range 0 to 360.
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;

        // Refreshed every frame, so the record holds the latest handle positions, including during
        // a drag.
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
    }

    private void SetPropertyPanel()
    {
        // Rows are appended in a fixed order that ApplyPropertyPanel reads back by position: 0
        // header, 1 display name, 2 float value, 3 blank, 4 header, 5–7 position, 8 header, 9–11
        // rotation. Adding or moving a row means changing both methods.
        Lab3D.propertySets.Clear();
        // Dialog rect of 450 by 356 with a content area 300 high; the init and BL buttons are
        // turned off.
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "连接";
        propertySet.strType = "属性集合";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "属性的显示名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "属性的类型";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "三侧棱进";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        // The value is rounded to two decimals through an F2 string, so 1.456 becomes 1.46. The
        // allowed range is 1.3 to 2.0999999046325684 inclusive, the upper bound being 2.1f widened
        // to double.
        propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("F2"));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 2.0999999046325684f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "空行";
        Lab3D.propertySets.Add(propertySet);

        ///外部坐标相关的参数
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "外部坐标";
        propertySet.strType = "属性集合";
        Lab3D.propertySets.Add(propertySet);

        /////////x/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的外部坐标x ";
        propertySet.strEnd = "截止";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        // Position rows are formatted with Lab3D.strNumberRule and parsed back. Inclusive bounds
        // are -1 to 1 for x, 0 to 1 for y and -0.75 to 0.75 for z.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////x/////////////////////////

        /////////y/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的外部坐标y ";
        propertySet.strEnd = "截止";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////y/////////////////////////

        /////////z/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的外部坐标z";
        propertySet.strEnd = "截止";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////z/////////////////////////

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "旋转角度";
        propertySet.strType = "属性集合";
        Lab3D.propertySets.Add(propertySet);

        /////////x/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的内部初始坐标x";
        propertySet.strEnd = "度";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        // Rotation rows accept -360 to 360 inclusive, while the values written from
        // transform.eulerAngles arrive in the range 0 to 360.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////x/////////////////////////

        /////////y/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的内部初始坐标y";
        propertySet.strEnd = "度";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////y/////////////////////////

        /////////z/////////////////////////
        propertySet = new PropertySet();
        propertySet.strName = "球体的内部初始坐标z";
        propertySet.strEnd = "度";
        propertySet.strType = "参数集合";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        /////////z///////////////////////////
    }

    private void ApplyPropertyPanel()
    {
        // Each index++ without a read steps over a header or blank row, so the reads land on rows
        // 1, 2, 5–7 and 9–11.
        int index = 0;

        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        // dProperty is a double, so it is narrowed back to float for floatDates.
        labObj.floatDates[0] = (float)Lab3D.propertySets[index++].dProperty;
        index++;
        index++;

        ///////外部坐标顺序
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;

        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // Pushes the edited pose onto the transform and the edited value onto both components in
        // one step.
        PreparObjDatasForRun();
    }

    void OnApplicationQuit()
    {
    }
}
