/*
 * Reshapes two meshes around the QLZX child and keeps a LabObjectOptics record in sync with this
 * object. Awake finds the child objects, takes instance copies of the Jing_q and Bei meshes, fills
 * the record with limits, menu and stored data, and adds it to Lab3D.labObjs. Start restores the
 * saved radius and QLZX position, applies the record to the transform and registers six
 * LabProgram.BL entries. Each Update copies the transform back into the record's base values and
 * swaps side objects and limits when the camera projection changes. While QLZX is being dragged,
 * LateUpdate calls SetMesh every frame, and the property panel methods read and write record
 * fields by position.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _AoMianJing_S : MonoBehaviour
{
    /// <summary>
    /// Radius in world units from QLZX to vertex 0 of the Jing_q mesh; labObj.floatDates[0] stores
    /// it times 100, so the 20 added in Awake becomes 0.2 in Start.
    /// </summary>
    public float dis_QuMian;
    /// <summary>
    /// Radius for the Bei mesh, measured fresh in each SetMesh call and never saved in labObj.
    /// </summary>
    private float dis_Bei;
    /// <summary>
    /// Scratch vectors from QLZX to the vertex being moved in SetMesh; only their normalized
    /// direction is used.
    /// </summary>
    private Vector3 XL_QuMian;
    private Vector3 XL_Bei;

    public GameObject QLZX;
    private GameObject F, ZhuZhou, Jing_q, Bei, Side, Side_2D;
    private GameObject point_QuMian, point_Bei;
    /// <summary>
    /// Set from the frame the trigger is pressed on QLZX until the mouse button or VR trigger is
    /// released; while set, LateUpdate rebuilds both meshes every frame.
    /// </summary>
    private bool ScaleBool;
    /// <summary>
    /// Record which camera setup was last applied, so Update reconfigures the object once per
    /// projection change rather than every frame.
    /// </summary>
    private bool Is2D, Is3D;

    /// <summary>
    /// Taken through MeshFilter.mesh, which gives this object its own mesh instance, so reshaping
    /// does not alter other objects using the source mesh.
    /// </summary>
    private Mesh mesh_QuMian, mesh_Bei;
    /// <summary>
    /// Working vertex arrays; SetMesh edits them in place and assigns them back, because
    /// Mesh.vertices hands out a copy and changes appear only after assignment.
    /// </summary>
    private Vector3[] vertices_QuMian, vertices_Bei;
    /// <summary>
    /// Record shared with Lab3D: base and runtime transform values, QLZX local position in
    /// optVector3Dates[0], radius times 100 in floatDates[0], and visibility of QLZX, F and ZhuZhou
    /// in optBoolDates[0], [1] and [2].
    /// </summary>
    private LabObjectOptics labObj;

    private TCControler TC;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        //定位关键子物体
        Jing_q = Lab3D.GetChildGameObjectStartsWith(gameObject, "jing_q");
        Bei = Lab3D.GetChildGameObjectStartsWith(gameObject, "bei");
        Side = Lab3D.GetChildGameObjectStartsWith(gameObject, "Side");
        Side_2D = Lab3D.GetChildGameObjectStartsWith(gameObject, "Side_2D");
        point_QuMian = Lab3D.GetChildGameObjectStartsWith(gameObject, "Point_QuMian");
        point_Bei = Lab3D.GetChildGameObjectStartsWith(gameObject, "Point_Bei");
        QLZX = Lab3D.GetChildGameObjectStartsWith(gameObject, "QiLiZuoXiang");
        F = Lab3D.GetChildGameObjectStartsWith(gameObject, "F");
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuZhou");

        mesh_QuMian = Jing_q.GetComponent<MeshFilter>().mesh;
        vertices_QuMian = mesh_QuMian.vertices;
        mesh_Bei = Bei.GetComponent<MeshFilter>().mesh;
        vertices_Bei = mesh_Bei.vertices;

        // First radius measured from the scene layout; Start replaces it with floatDates[0] / 100.
        dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The counter is post-incremented, so with ObjNameNO at 3 the object becomes mian_3 and
        // the display name below starts from 4.
        gameObject.name = $"mian_{Lab3D.ObjNameNO++}";
        labObj.name = gameObject.name;

        int iSameName = 0;
        labObj.showName = $"{Lab3D.UINameOBJ_Name}{Lab3D.ObjNameNO + iSameName}";
        // Makes showName unique among registered objects: on a clash the suffix grows by one and i
        // = -1 restarts the scan at index 0 after the loop increment. With suffixes 4 and 5
        // already taken the result ends in 6; the loop ends only after a full pass with no clash.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iSameName++;
                labObj.showName = $"{Lab3D.UINameOBJ_Name}{Lab3D.ObjNameNO + iSameName}";
                i = -1;
            }
        }

        labObj.parentName = string.Empty;

        //加载 实验data
        labObj.prefabName = "HP/a_c4_wlgx/mian_1";
        labObj.type = "Mian";

        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Projection at creation picks the starting setup; Update repeats the same two branches
        // when it changes. Orthographic gives EqualCurrent position limits and a Bei alpha of
        // 100/255, perspective gives Try limits and an opaque Bei.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = LimitType.EqualCurrent;
            labObj.limitPYType = LimitType.EqualCurrent;
            labObj.limitPZType = LimitType.EqualCurrent;
            Is3D = true;
            Side.SetActive(false);
            Side_2D.SetActive(true);

            Bei.GetComponent<MeshRenderer>().material.color = new Color(100 / 255f, 100 / 255f, 100 / 255f, 100 / 255f);
        }
        else
        {
            labObj.limitPXType = LimitType.Try;
            labObj.limitPYType = LimitType.Try;
            labObj.limitPZType = LimitType.Try;
            Is2D = true;
            Side.SetActive(true);
            Side_2D.SetActive(false);

            Bei.GetComponent<MeshRenderer>().material.color = new Color(100 / 255f, 100 / 255f, 100 / 255f, 255 / 255f);
        }

        // The movement box is the desk bounds shrunk by fixed margins on each side; Update hands
        // this record to Lab3D.FixPosition every frame.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                              Lab3D.labScene.desktopMin.y + 2.1058f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                              Lab3D.labScene.desktopMax.y - 1f,
                                              Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = LimitType.EqualCurrent;
        labObj.limitEYType = LimitType.EqualCurrent;
        labObj.limitEZType = LimitType.EqualCurrent;

        // These lists are read back by index in Start, LateUpdate, SetMesh, PreparObjDatasForRun
        // and the property panel methods, so the order of the adds matters.
        labObj.optVector3Dates.Add(QLZX.transform.localPosition); //绿色方块localPosition
        labObj.floatDates.Add(20);
        labObj.optBoolDates.Add(true); //绿色方块显示状态
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        ///元件数据更新
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // Two menu entries, both starting as WaitToRun; iCount matches the two-element arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = $"选择光路/平面镜";
        labObj.labMenu.iMenuState[0] = (int)MenuState2.WaitToRun;
        labObj.labMenu.strMenu[1] = $"调整光路/平面镜";
        labObj.labMenu.iMenuState[1] = (int)MenuState2.WaitToRun;

        labObj.settingDialogName = "Dialog_PropertySet_AoMianJing_S";

        // Added last, so the name scan above compared only against other registered objects and
        // Lab3D receives a fully filled record.
        Lab3D.labObjs.Add(labObj);
    }
    /// <summary>
    /// Restores the saved radius and QLZX position, then PreparObjDatasForRun copies base values
    /// into the runtime fields that the BL entries read as initial values; registering first would
    /// capture fields not yet copied.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // With the default 20 stored in Awake this gives 0.2.
        dis_QuMian = labObj.floatDates[0] / 100;
        // Puts QLZX back where the last drag left it, as saved by LateUpdate.
        QLZX.transform.localPosition = labObj.optVector3Dates[0];

        PreparObjDatasForRun();

        // Each entry is named from showName plus a suffix and starts with strValue equal to
        // strInitValue; they take x, y, z, rx, ry and rz in that order.
        LabProgram.BL BLCanShu;

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.输出的长度";
        BLCanShu.strType = string.Empty;
        BLCanShu.strNote = "在输入后均输出1米转换到桌面后为20米，弧线则输出角度°";
        BLCanShu.strInitValue = labObj.x.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.输出的宽度";
        BLCanShu.strType = string.Empty;
        BLCanShu.strNote = "无";
        BLCanShu.strInitValue = labObj.y.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.物体的Z坐标";
        BLCanShu.strType = "float";
        BLCanShu.strNote = "位置反馈到计算中心";
        BLCanShu.strInitValue = labObj.z.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.物体的Z坐标";
        BLCanShu.strType = string.Empty;
        BLCanShu.strNote = "位置反馈到计算中心";
        BLCanShu.strInitValue = labObj.rx.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.平面镜量角器上的角度";
        BLCanShu.strType = "float";
        BLCanShu.strNote = "平面镜从初始0度况开始度数到增加到180度 的范围内填入数字表示";
        BLCanShu.strInitValue = labObj.ry.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);

        BLCanShu = new LabProgram.BL();
        BLCanShu.name = $"{labObj.showName}.输出的高度";
        BLCanShu.strType = string.Empty;
        BLCanShu.strNote = "无";
        BLCanShu.strInitValue = labObj.rz.ToString();
        BLCanShu.strValue = BLCanShu.strInitValue;
        LabProgram.BLs.Add(BLCanShu);
    }
    /// <summary>
    /// Copies the transform into the base fields first, then reacts to projection changes, then
    /// passes the record to Lab3D.FixPosition.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();

        // Switching to perspective: apply the perspective setup once and flip the flags so this
        // branch does not run again next frame.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = LimitType.Try;
            labObj.limitPYType = LimitType.Try;
            labObj.limitPZType = LimitType.Try;

            Is3D = false;
            Is2D = true;
            Side.SetActive(true);
            Side_2D.SetActive(false);

            Bei.GetComponent<MeshRenderer>().material.color = new Color(100 / 255f, 100 / 255f, 100 / 255f, 255 / 255f);
        }
        else if (Camera.main.orthographic && Is2D)
        {
            // Switching to orthographic: the reverse steps, with a semi-transparent Bei material.
            labObj.limitPXType = LimitType.EqualCurrent;
            labObj.limitPYType = LimitType.EqualCurrent;
            labObj.limitPZType = LimitType.EqualCurrent;

            Is3D = true;
            Is2D = false;
            Side.SetActive(false);
            Side_2D.SetActive(true);

            Bei.GetComponent<MeshRenderer>().material.color = new Color(100 / 255f, 100 / 255f, 100 / 255f, 100 / 255f);
        }

        Lab3D.FixPosition(labObj);
    }

    /// <summary>
    /// Starts a drag when ShowLine reports a trigger press on QLZX this frame, then keeps the
    /// meshes following QLZX until release.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj == QLZX)
        {
            ScaleBool = true;
        }

        if (!ScaleBool)
        {
            return;
        }

        // On release, by mouse button 0 or the VR trigger in VR mode, the TCControler on QLZX is
        // disabled and its local position saved to optVector3Dates[0]; SetMesh still runs once
        // more in this frame so the meshes match the final position.
        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            QLZX.GetComponent<TCControler>().enabled = false;
            labObj.optVector3Dates[0] = QLZX.transform.localPosition;
            ScaleBool = false;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
        {
            QLZX.GetComponent<TCControler>().enabled = false;
            labObj.optVector3Dates[0] = QLZX.transform.localPosition;
            ScaleBool = false;
        }

        SetMesh();
    }

    /// <summary>
    /// run之前对labObj数据预备 基于上次的labObj_0对数据进行初始化na
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies base values into runtime fields and applies them to the transform. Because Update
        // overwrites the base values from the transform each frame, edits to them last only if
        // this runs before the next Update, as ApplyPropertyPanel does.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Visibility of the three children is read from optBoolDates by fixed index.
        QLZX.SetActive(labObj.optBoolDates[0]);
        F.SetActive(labObj.optBoolDates[1]);
        ZhuZhou.SetActive(labObj.optBoolDates[2]);
    }
    /// <summary>
    /// update中对labObj数据进行系统处理
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Runs every frame, so base values follow whatever moved the transform; anything written
        // to x0 through rz0 elsewhere is lost unless applied to the transform first.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets in a fixed order that ApplyPropertyPanel reads back by index:
    /// label, name, bool, label, bool, label, bool, line, label, X, Y, Z, label, then three angles.
    /// Number fields are limited inclusively: X -1 to 1, Y 0 to 1, Z -0.75 to 0.75, angles -360 to
    /// 360.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps;

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "基本属性";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "绿色方块显隐";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "说明";
        ps.strCenter = "是否显示本物体的绿色方块物件";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "平面镜显隐";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "说明";
        ps.strCenter = "是否显示本物体的中间主体部分物件";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "柱洲模型显隐";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.optBoolDates[2];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "桌面中心为基准点";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "物体的X坐标";
        ps.strEnd = "米";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // as that rule formats it.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "物体的Y坐标";
        ps.strEnd = "米";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "平面镜的Z坐标";
        ps.strEnd = "米";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "旋转的角度";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "平面镜的角度X";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "平面镜的角度Y";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "平面镜的角度Z";
        ps.strEnd = "度";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }
    /// <summary>
    /// 在点击属性面板的确认按钮时调用
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // One cursor walks propertySets, and each bare i++ skips a label or line. Trace: 0 label,
        // 1 name, 2 QLZX bool, 3 label, 4 F bool, 5 label, 6 ZhuZhou bool, 7 line, 8 label, 9 to
        // 11 position, 12 label, 13 to 15 angles. Any entry added or moved in SetPropertyPanel
        // needs the same change here.
        int i = 0;

        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;

        i++;

        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;

        i++;

        labObj.optBoolDates[2] = Lab3D.propertySets[i++].bProperty;

        i++;

        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the new base values to the transform at once; without it the next Update would
        // overwrite them from the old transform.
        PreparObjDatasForRun();
    }

    /// <summary>
    /// Bends part of each mesh onto a sphere around QLZX: the radius is the world distance from
    /// QLZX to vertex 0, and each vertex on the lower-x side of a marker point is moved along its
    /// direction from QLZX to exactly that radius, while other vertices keep their positions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetMesh()
    {
        int i;

        // Example: QLZX 0.25 from vertex 0 gives dis_QuMian 0.25, floatDates[0] 25, and every
        // moved vertex ends 0.25 from QLZX.
        dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));
        labObj.floatDates[0] = dis_QuMian * 100;

        for (i = 0; i < vertices_QuMian.Length; i++)
        {
            // point_QuMian is converted into Jing_q's local space so its x compares with local
            // vertex x; the moved point is converted back to local space because the mesh stores
            // local coordinates.
            if (vertices_QuMian[i].x < Jing_q.transform.InverseTransformPoint(point_QuMian.transform.position).x)
            {
                XL_QuMian = Jing_q.transform.TransformPoint(vertices_QuMian[i]) - QLZX.transform.position;
                vertices_QuMian[i] = Jing_q.transform.InverseTransformPoint(QLZX.transform.position + XL_QuMian.normalized * dis_QuMian);
            }
        }
        // Assigning the array back updates the mesh, and the collider is then given the edited
        // mesh.
        mesh_QuMian.vertices = vertices_QuMian;
        Jing_q.GetComponent<MeshCollider>().sharedMesh = mesh_QuMian;
        //更新碰撞器
        Jing_q.GetComponent<MeshCollider>().enabled = false;
        Jing_q.GetComponent<MeshCollider>().enabled = true;

        // Bei follows the same rule with its own radius and its own marker, point_Bei.
        dis_Bei = Vector3.Distance(QLZX.transform.position, Bei.transform.TransformPoint(vertices_Bei[0]));

        for (i = 0; i < vertices_Bei.Length; i++)
        {
            if (vertices_Bei[i].x < Bei.transform.InverseTransformPoint(point_Bei.transform.position).x)
            {
                XL_Bei = Bei.transform.TransformPoint(vertices_Bei[i]) - QLZX.transform.position;
                vertices_Bei[i] = Bei.transform.InverseTransformPoint(QLZX.transform.position + XL_Bei.normalized * dis_Bei);
            }
        }
        mesh_Bei.vertices = vertices_Bei;
        Bei.GetComponent<MeshCollider>().sharedMesh = mesh_Bei;
        Bei.GetComponent<MeshCollider>().enabled = false;
        Bei.GetComponent<MeshCollider>().enabled = true;

        // F is placed halfway along the radius on QLZX's right axis: with dis_QuMian 0.2 it sits
        // 0.1 from QLZX.
        F.transform.position = QLZX.transform.position + QLZX.transform.right.normalized * (dis_QuMian / 2);
    }
}
