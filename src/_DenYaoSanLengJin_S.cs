/*
 * Builds and maintains an editable triangular prism from six corner markers: the front triangle is
 * corners 0, 2 and 4, the back triangle is corners 1, 3 and 5, and the lengthwise edges are 0–1,
 * 2–3 and 4–5. Awake places the corners, recentres the root and registers a LabObjectOptics record
 * in Lab3D.labObjs. Start restores the corners from that record, builds the meshes and adds six
 * program variables. Each Update copies the transform and corner positions back into the record.
 * LateUpdate handles mouse or VR picking, drags a corner pair, rebuilds the five face meshes and
 * the selection mesh through CreatMesh or NewMesh, and shows or hides the corners, while the
 * property panel methods exchange values with Lab3D.propertySets by row index.
 */
using UnityEngine;
using UnityEngine.UI;  //Text();要用這包
using UnityEngine.SceneManagement;//LoadScene().LoadSceneAsync()
using System;  //OrderBy Array
using System.Runtime.CompilerServices;  //MethodImplAttribute


/// <summary>
/// Sits on the root object; Awake finds the face, selection and corner objects among its children
/// with Lab3D.GetChildGameObjectStartsWith, using the name prefixes BoLi_1 to BoLi_5, ForSelect_
/// and CubLine_0 to CubLine_5.
/// </summary>
public class _DenYaoSanLengJin_S : MonoBehaviour {

    /// <summary>
    /// Face objects whose meshes are rebuilt from the corner positions: BoLi_1 to BoLi_3 hold the
    /// three side quads, and BoLi_4 and BoLi_5 hold the two triangular end caps, with CreatMesh and
    /// NewMesh swapping which cap each one holds.
    /// </summary>
    private GameObject BoLi_1;
    private GameObject BoLi_2;
    private GameObject BoLi_3;
    private GameObject BoLi_4;
    private GameObject BoLi_5;

    /// <summary>
    /// ForSelect carries a closed six-vertex mesh over all corners with a convex collider, and its
    /// ForSelected_S gets the same N as the root; EmptyGam is a scene object used as a temporary
    /// parent so children keep their world positions while the root moves.
    /// </summary>
    private GameObject ForSelect;
    private GameObject EmptyGam;
    /// <summary>
    /// Although public, the corner fields are overwritten by child lookups in Awake, so values
    /// assigned before Awake are not kept.
    /// </summary>
    public GameObject CubLine_0;
    public GameObject CubLine_1;
    public GameObject CubLine_2;
    public GameObject CubLine_3;
    public GameObject CubLine_4;
    public GameObject CubLine_5;
    private Vector3 OldCubLine_0;
    private Vector3 OldCubLine_1;
    private Vector3 OldCubLine_2;
    private Vector3 OldCubLine_3;
    private Vector3 OldCubLine_4;
    private Vector3 OldCubLine_5;
    /// <summary>
    /// Reference directions taken once in Awake from the start layout, each pointing from the
    /// midpoint of two front corners to the third: Cub24_0 points toward corner 0, Cub02_4 toward
    /// corner 4 and Cub04_2 toward corner 2. With the start offsets they are (0, 0.0577, 0), (0.15,
    /// −0.0289, 0) and (−0.15, −0.0289, 0).
    /// </summary>
    private Vector3 Cub24_0;
    private Vector3 Cub02_4;
    private Vector3 Cub04_2;
    /// <summary>
    /// Corner last picked with the VR pointer; it stays set after release and is compared again in
    /// the drag branch of LateUpdate.
    /// </summary>
    private GameObject obj;
    /// <summary>
    /// Selection from the last press: this root, some other root, or null; the corners are shown
    /// only while it is this root.
    /// </summary>
    private GameObject ParentObj;


    /// <summary>
    /// Reused vertex buffers: eight entries per side face (four corners listed twice) and six per
    /// end cap (three corners listed twice) and for the selection mesh; their lengths never change,
    /// so the triangle lists assigned after them stay in range.
    /// </summary>
    private Vector3[] MeshVertices_1 = new Vector3[8];
    private Vector3[] MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8];
    private Vector3[] MeshVertices_4 = new Vector3[6];
    private Vector3[] MeshVertices_5 = new Vector3[6];
    private Vector3[] MeshVertices_Select = new Vector3[6];
    private int[] MeshTriangles_1;
    private int[] MeshTriangles_2;
    private int[] MeshTriangles_3;
    private int[] MeshTriangles_4;
    private int[] MeshTriangles_5;
    private int[] MeshTriangles_Select;

    /// <summary>
    /// Dot product of a stored reference direction with the same direction measured now; a positive
    /// sign selects CreatMesh, a negative sign selects NewMesh, and exactly zero leaves the meshes
    /// from the previous frame.
    /// </summary>
    private float V3Dot;

    /// <summary>
    /// DrawMash is true while a corner drag is in progress; Is2D and Is3D record which limit type
    /// was applied last, so Update reassigns it only when the projection changes; FirstCrest makes
    /// the one-time corner copy in Update run once.
    /// </summary>
    private bool DrawMash, Is2D, Is3D, FirstCrest, CubDot;

    private Ray ray;
    private LayerMask Mask;
    private RaycastHit hit;
    /// <summary>
    /// Record shared with Lab3D: x0..rz0 and vector3Dates hold the saved state, and x..rz hold the
    /// values PreparObjDatasForRun applies to the transform. TC is the controller on the dragged
    /// corner, enabled during a drag and disabled on release.
    /// </summary>
    private LabObjectOptics labObj;
    private TCControler TC;


    /// <summary>
    /// Builds the layout and the registration: corner placement, recentring, unique naming and the
    /// LabObjectOptics record. Start relies on the vector3Dates and floatDates entries filled here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void Awake() {
        // Every later step in Awake touches these objects, so the lookups come first; a child
        // without a matching name leaves null here and throws at its first use below.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BoLi_5");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect_");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_5");
        // GameObject.Find returns only an active object with exactly this name; all the
        // reparenting below goes through it.
        EmptyGam = GameObject.Find("EmptyGam");

        // Corners are laid out around the root's current position: the front triangle sits at z −
        // 0.1 and the back at z + 0.1, the apex pair 0/1 sits 0.1/√3 ≈ 0.0577 above the base, and
        // the base pairs 2/3 and 4/5 sit at x − 0.1 and x + 0.1.
        CubLine_0.transform.position = new Vector3(0f, 0.1f / Mathf.Sqrt(3f), -0.1f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0f, 0.1f / Mathf.Sqrt(3f), 0.1f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0f, -0.1f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0f, 0.1f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0f, -0.1f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0f, 0.1f) + this.gameObject.transform.position;

        // The root position cancels in each subtraction, so these directions depend only on the
        // offsets above.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;

        // The root takes the shared counter and advances it, and the corner names below are built
        // from the root name. LateUpdate compares against those names to tell this object's
        // corners from those of any other copy.
        this.gameObject.name = "DenYaoSanLengJin_" + Lab3D.ObjNameNO++;
        ParentObj = this.gameObject;
        ParentObj.name = this.gameObject.name;

        //change name
        CubLine_0.name = this.gameObject.name + "CubLine_0";
        CubLine_1.name = this.gameObject.name + "CubLine_1";
        CubLine_2.name = this.gameObject.name + "CubLine_2";
        CubLine_3.name = this.gameObject.name + "CubLine_3";
        CubLine_4.name = this.gameObject.name + "CubLine_4";
        CubLine_5.name = this.gameObject.name + "CubLine_5";

        // SetParent with one argument keeps world position, so parking every child under EmptyGam
        // holds it in place while the root moves.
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

        // The root moves to the centroid of the front triangle in x and y, and midway between
        // corners 0 and 1 in z. For the start layout that is (0, 0.0577/3 ≈ 0.0192, 0) from the
        // old position, so the root rises by about 0.0192.
        this.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3,
                                                         (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3,
                                                         (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // Reattaching under the moved root keeps every child at its world position while its local
        // position shifts to the new origin.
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

        // Face and selection vertices are computed with the root's InverseTransformPoint, so these
        // objects sit at the root's origin; any other local position would offset the drawn faces
        // from the corners.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        // The record is added to Lab3D.labObjs only at the end of Awake, after every field below
        // has been filled.
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        int nameNo = 0;
        // showName takes the next value of the counter, which the root naming above
        // (ObjNameNO++) has already incremented. Each time a clash is found, m = -1 restarts the
        // scan, so the final name differs from every other entry. Example: if _5 and _6 are both
        // taken, the loop ends at _7.
        labObj.showName = "LightMirror3_" + (Lab3D.ObjNameNO + nameNo);  //在Lab個物件選單顯示的Title
        for (int m = 0; m < Lab3D.labObjs.Count; m++) {
            if (Lab3D.labObjs[m] == labObj) {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[m].showName) {
                nameNo++;
                labObj.showName = "LightMirror3_" + (Lab3D.ObjNameNO + nameNo);
                m = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_DenYaoSanLengJing_G";
        labObj.type = Lab3D.ObjectTypeInChinese[95];  //定義類型
        labObj.iSelectOrder = 1;
        // position0, eulerAngles0 and scale0 capture the transform after the recentring above, not
        // the position the object was spawned at.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;//初始角度
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;  //勾選投影
        labObj.isRigidbody = false;  //勾選有物理力作用

        // The limit type is chosen from the camera's projection: an orthographic camera gives 0
        // and sets Is3D, and a perspective camera gives 2 and sets Is2D. Update switches these
        // when the projection changes later.
        if (Camera.main.orthographic) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        } else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }
        // The allowed position box is the desktop bounds shrunk by 1 at both x ends and by 1.25 at
        // both z ends, raised 2.02 from the bottom and lowered 1 from the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2 + 0.02f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // floatDates[0] holds ZheSheLv_S.N; PreparObjDatasForRun and both property panel methods
        // use that same index. GetComponent returns null when the component is absent, so .N would
        // then throw.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);

        // vector3Dates entries 0–5 are the world positions of CubLine_0 to CubLine_5 in order;
        // Start, Update and DealObjDatasInUpdate_RuningAndPause all depend on that order.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);

        // x0..rz0 capture the transform after recentring; dLength0, dWidth0 and dHeight0 take
        // scale x, y and z, the same order PreparObjDatasForRun uses to rebuild localScale.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;  //是否將此物件的選單置於Lab3D物件按鈕下

        // iCount and both array lengths stay at 2 together, since each menu entry fills one slot
        // in each array; both entries get state 2.
        labObj.labMenu = new LabMenu();  //用來決定物件的主選單和各鈕
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "平移";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "旋轉";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "MirrorSpacePropertySetForm";

        Lab3D.labObjs.Add(labObj);
    }


    /// <summary>
    /// Runs after this object's Awake, so the record it restores from is already filled and
    /// registered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void Start() {
        // PreparObjDatasForRun moves, turns and scales the root, which carries the parented
        // corners with it. Setting the corners from vector3Dates afterwards puts them back at
        // their stored world positions.
        PreparObjDatasForRun();

        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        // Meshes are built only once the root and the corners are final, because the vertices are
        // expressed in the root's local space.
        CreatMesh();

        // Six program variables are added, one per position and rotation axis, named showName plus
        // _X, _Y, _Z, _RX, _RY or _RZ. Each initial value comes from x..rz, which
        // PreparObjDatasForRun has just copied from x0..rz0, and the current value starts equal to
        // it.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + "_X";
        bl.strType = string.Empty;
        bl.strNote = "X軸原點";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Y";
        bl.strType = string.Empty;
        bl.strNote = "Y軸原點";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Z";
        bl.strType = string.Empty;
        bl.strNote = "Z軸原點";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RX";
        bl.strType = string.Empty;
        bl.strNote = "X軸偏轉量";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RY";
        bl.strType = string.Empty;
        bl.strNote = "Y軸偏轉量";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RZ";
        bl.strType = string.Empty;
        bl.strNote = "Z軸偏轉量";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void Update() {
        // Runs first each frame, so the record already holds this frame's transform and corner
        // positions before the limit and Fix calls below.
        DealObjDatasInUpdate_RuningAndPause();

        // The flags flip together, so each branch runs once per projection change instead of every
        // frame.
        if (!Camera.main.orthographic && Is3D) {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        } else if (Camera.main.orthographic && Is2D) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Runs only on the first Update, after FixPosition and FixVelocity, storing the corner
        // positions as they stand after those calls.
        if (!FirstCrest) {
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
    /// Each frame this handles selection, drag start and end, live mesh rebuilds while dragging,
    /// and corner visibility, in that order. ParentObj, DrawMash, obj and TC carry state from frame
    /// to frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void LateUpdate() {
        //在拖移中
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null) {
            // Only names prefixed with this root's name match, so corners of another copy are
            // ignored. The pick is stored in obj so the drag branch can still find the corner when
            // ForRay points elsewhere, and a drag starts only for a corner on the Interactive
            // layer.
            if (ShowLine.UseObj.name == this.gameObject.name + "CubLine_0"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_1"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_2"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_3"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_4"
                || ShowLine.UseObj.name == this.gameObject.name + "CubLine_5") {
                obj = ShowLine.UseObj;
                // The visibility step at the end compares this object's name with the root's name.
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);  //obj父體
                if (obj.layer == LayerMask.NameToLayer("Interactive")) {
                    DrawMash = true;
                }
            } else if (ShowLine.UseObj.name == this.gameObject.name) {
                // Pointing at the root itself selects it without starting a drag; any other target
                // clears the selection, which hides the corners below.
                ParentObj = this.gameObject;
            } else {
                ParentObj = null;
            }
        }

        if (Input.GetMouseButtonDown(0)) {
            // The mouse test runs after the VR block, so a mouse press in the same frame overrides
            // the selection set there; corners are matched here by reference, not by name.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0
                || ForRay.Obj_ForPlayercontroller == CubLine_1
                || ForRay.Obj_ForPlayercontroller == CubLine_2
                || ForRay.Obj_ForPlayercontroller == CubLine_3
                || ForRay.Obj_ForPlayercontroller == CubLine_4
                || ForRay.Obj_ForPlayercontroller == CubLine_5) {
                if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("Interactive")) {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                    DrawMash = true;
                }
            } else if (Lab3D.lastSelectedGmeObjName == this.gameObject.name) {
                ParentObj = this.gameObject;
            } else {
                ParentObj = null;
            }
        } else if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash) {
            //結束拖移
            DrawMash = false;
            // TC is set only by the drag branch below. This release branch runs only after DrawMash
            // was set, so TC has been assigned by the time it is disabled here.
            TC.enabled = false;
            // Same detach, recentre and reattach sequence as Awake, applied to the corners as they
            // were left by the drag; reattaching to the root also undoes the corner-to-corner
            // parenting set while dragging. Example: if corner 0 ended 0.09 above the base, the
            // root y becomes 0.09/3 = 0.03 above the base.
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
            this.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3,
                                                             (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3,
                                                             (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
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
            BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
            ForSelect.transform.localPosition = new Vector3(0, 0, 0);
            // The rebuild on release uses CreatMesh's triangle order whatever sign V3Dot had
            // during the drag.
            CreatMesh();
        }

        //拖移鏡面線框頂點
        if (DrawMash) {
            // Each drag frame enables TC on the grabbed corner and parents its lengthwise partner
            // to it, so the edge moves as one piece. Dragging corner 1, 3 or 5 measures its
            // partner 0, 2 or 4, which is following as a child, so each pair shares one test.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0) {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                // The vector runs from the midpoint of corners 2 and 4 to corner 0, the same
                // construction Awake used for Cub24_0.
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            } else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1) {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            } else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2) {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                // The vector runs from the midpoint of corners 0 and 4 to corner 2, matching
                // Cub04_2.
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            } else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3) {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            } else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4) {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                // The vector runs from the midpoint of corners 0 and 2 to corner 4, matching
                // Cub02_4.
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            } else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5) {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }

            // The sign tells on which side of the plane through the midpoint, perpendicular to the
            // stored direction, the front corner now lies. Example: with Cub24_0 = (0, 0.0577, 0)
            // and corner 0 dragged 0.03 below the midpoint of corners 2 and 4, the dot is 0.0577 ×
            // −0.03 ≈ −0.0017, so NewMesh runs.
            if (V3Dot > 0) {
                CreatMesh();
            } else if (V3Dot < 0) {
                NewMesh();
            }
        }

        //線框的顯示與隱藏
        if (ParentObj == null) {
            // CubLine_1's active state stands in for all six corners, so SetActive is called only
            // when the state has to change.
            if (CubLine_1.activeSelf) {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
            }
        } else if (ParentObj.name == this.gameObject.name) {
            // Selecting this root shows all six corners, with the same CubLine_1 check keeping
            // this from running every frame.
            if (!CubLine_1.activeSelf) {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
            }
        } else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf) {
            // When another object is selected, the corners are hidden unless Lab3D.iShowModalLevel
            // is 1, in which case they keep their current state.
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
        }
    }//LateUpdate


    /// <summary>
    /// Rebuilds all six meshes from the current corners in the root's local space, so later moves
    /// or turns of the root carry the meshes without a rebuild. Called from Start, on drag release,
    /// and on drag frames where V3Dot is positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    public void CreatMesh() {
        // Side face through corners 0, 1, 2 and 3, with entries 4–7 repeating entries 0–3, so any
        // triangle joining a vertex to its own copy has zero area. Only (0,3,1), (0,2,3), (5,6,4)
        // and (5,7,6) have area; they cover the same quad with opposite winding, so it is drawn
        // from both sides.
        MeshVertices_1[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        // MeshFilter.mesh returns a per-object copy on first access, so these edits leave any
        // shared mesh asset untouched. Vertices are set before triangles, and with the length
        // unchanged the old indices stay valid.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        // Each collider is switched off and on right after its sharedMesh is assigned, so it is
        // recreated from the rebuilt mesh; the same pair follows every mesh in CreatMesh and
        // NewMesh.
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        // Face through corners 2, 3, 4 and 5, using the same eight-vertex layout and triangle list
        // as BoLi_1.
        MeshVertices_2[0] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        // Third side face, through corners 1, 0, 5 and 4 in that order, again with the duplicated
        // layout and the shared triangle list.
        MeshVertices_3[0] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;

        // End cap on the back triangle 1, 3, 5, each corner listed twice. Only (0,2,4) and (1,5,3)
        // have area, and both cover that triangle with opposite winding.
        MeshVertices_4[0] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 1, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;

        // End cap on the front triangle 0, 2, 4; here the triangles with area are (0,4,2) and
        // (1,3,5), one facing each way.
        MeshVertices_5[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[1] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        // Each corner is pushed 0.001 along every world axis in the direction it lies in the start
        // layout (corner 2, for example, by (−0.001, −0.001, −0.001)), so the selection shape sits
        // just outside the faces. Its eight triangles close it: one per end cap and two per side.
        MeshVertices_Select[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position + new Vector3(0f, 0.001f, -0.001f));
        MeshVertices_Select[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position + new Vector3(0f, 0.001f, 0.001f));
        MeshVertices_Select[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position + new Vector3(-0.001f, -0.001f, -0.001f));
        MeshVertices_Select[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position + new Vector3(-0.001f, -0.001f, 0.001f));
        MeshVertices_Select[4] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position + new Vector3(0.001f, -0.001f, -0.001f));
        MeshVertices_Select[5] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position + new Vector3(0.001f, -0.001f, 0.001f));
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }


    //頂點拖過中心後，以反向的三角形重建鏡面
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    public void NewMesh() {
        // Called only from the drag branch while V3Dot is negative. The side faces get the same
        // vertices as in CreatMesh with every triangle's order reversed (0,3,1 becomes 0,1,3);
        // since each side face is double-sided, this swaps which copy faces which way.
        MeshVertices_1[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        MeshVertices_2[0] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        MeshVertices_3[0] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;

        // The end caps trade places: BoLi_4 now takes the front triangle 0, 2, 4 and BoLi_5 the
        // back triangle 1, 3, 5. The triangles with area, (0,4,2) and (1,3,5) for BoLi_4 and
        // (0,2,4) and (1,5,3) for BoLi_5, match what the other cap object held in CreatMesh.
        MeshVertices_4[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[1] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;

        MeshVertices_5[0] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        // The selection vertices here are the corners without the 0.001 push, and each of the
        // eight triangles is the reverse of its CreatMesh counterpart.
        MeshVertices_Select[0] = gameObject.transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_Select[1] = gameObject.transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = gameObject.transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = gameObject.transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = gameObject.transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = gameObject.transform.InverseTransformPoint(CubLine_5.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }


    /// <summary>
    /// Copies the saved x0..rz0 and size values into the runtime fields and applies them, cast to
    /// float, to the root's position, rotation and scale. Corners and faces are children, so they
    /// follow, and the local-space meshes need no rebuild. floatDates[0] goes to N on both
    /// ZheSheLv_S and ForSelect's ForSelected_S; Start and ApplyPropertyPanel call this.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    public virtual void PreparObjDatasForRun() {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // localScale is rebuilt in the same x, y, z order (length, width, height) that Awake used
        // to fill the size fields.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }


    /// <summary>
    /// Writes the root's world position and Euler angles into x0..rz0 and the corner world
    /// positions into vector3Dates; scale and floatDates are not refreshed here. Unity returns
    /// Euler angles in the 0–360 range, so a rotation applied as −30 is read back as 330.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    public virtual void DealObjDatasInUpdate_RuningAndPause() {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
    }

    //設置物件屬性面板
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void SetPropertyPanel() {
        // Fills twelve rows in a fixed order: label, name, N, divider, label, X, Y, Z, label, RX,
        // RY, RZ. ApplyPropertyPanel reads them back by position alone, so adding, removing or
        // reordering a row here needs the same change there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;  //需加大Form高度
        Lab3D.isPropertySetsFormHasInitButton = false;  //initButton需保持隱藏
        Lab3D.isPropertySetsFormHasBLButton = false;  //BL清單需保持不顯示

        PropertySet propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "屬性";
        propertySet.strType = "labelProperty";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "物件名稱";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "stringProperty";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "彎曲度";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "numberProperty";
        propertySet.strPlaceholder = string.Empty;
        // N is rounded to two decimals by formatting and parsing back; for example, 1.456 becomes
        // "1.46" and then 1.46. The row accepts 1.3 to 2.1 inclusive.
        propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("0.00"));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 2.1f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "lineProperty";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "labelProperty";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X軸原點";
        propertySet.strEnd = "m";
        propertySet.strType = "numberProperty";
        propertySet.strPlaceholder = string.Empty;
        // Position rows show x0..z0, which Update refreshes every frame, rounded by formatting
        // with Lab3D.strNumberRule and parsing back. All limits are inclusive: X from −1 to 1, Y
        // from 0 to 1 and Z from −0.75 to 0.75.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y軸原點";
        propertySet.strEnd = "m";
        propertySet.strType = "numberProperty";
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
        propertySet.strName = "Z軸原點";
        propertySet.strEnd = "m";
        propertySet.strType = "numberProperty";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "角度";
        propertySet.strType = "labelProperty";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X軸偏轉量";
        propertySet.strEnd = "°";
        propertySet.strType = "numberProperty";
        propertySet.strPlaceholder = string.Empty;
        // Rotation rows accept −360 to 360 inclusive, while the values they start from come from
        // eulerAngles and so lie between 0 and 360.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y軸偏轉量";
        propertySet.strEnd = "°";
        propertySet.strType = "numberProperty";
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
        propertySet.strName = "Z軸偏轉量";
        propertySet.strEnd = "°";
        propertySet.strType = "numberProperty";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }//SetPropertyPanel


    /// <summary>
    /// Reads the rows back in the order SetPropertyPanel wrote them, stepping n past the labels and
    /// the divider, then applies everything through PreparObjDatasForRun. Trace: row 1 gives the
    /// name, row 2 gives N, rows 5–7 give X, Y and Z, rows 9–11 give the rotations, and n ends at
    /// 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //禁止被編譯器優化
    void ApplyPropertyPanel() {
        int n = 0;

        n++;  //跳過標題
        labObj.showName = Lab3D.propertySets[n++].strProperty;
        // The panel's double is narrowed to float for floatDates.
        labObj.floatDates[0] = (float)Lab3D.propertySets[n++].dProperty;
        n++;  //跳過分隔線
        n++;  //跳過標題
        labObj.x0 = Lab3D.propertySets[n++].dProperty;
        labObj.y0 = Lab3D.propertySets[n++].dProperty;
        labObj.z0 = Lab3D.propertySets[n++].dProperty;
        n++;  //跳過標題
        labObj.rx0 = Lab3D.propertySets[n++].dProperty;
        labObj.ry0 = Lab3D.propertySets[n++].dProperty;
        labObj.rz0 = Lab3D.propertySets[n++].dProperty;

        // The new x0..rz0 move and turn the root together with its corners, and the next Update
        // reads the resulting transform back into the record.
        PreparObjDatasForRun();
    }
}
