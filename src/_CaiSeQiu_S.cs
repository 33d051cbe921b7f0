/*
 * Registers a lab object in the shared Lab3D.labObjs list, keeps its stored starting transform in
 * step with the scene, and exposes it to the LabProgram variable list and the property panel.
 * Awake builds the LabObjectOptics record with a unique display name, movement limits and a
 * two-entry menu. Start copies the starting values into the running fields and publishes six
 * variables from them. Each frame Update writes the current position and rotation back into the
 * starting fields, switches the position-limit types when the main camera changes between
 * perspective and orthographic, then passes the record to Lab3D. SetPropertyPanel and
 * ApplyPropertyPanel fill and read Lab3D.propertySets by position, so their entry order must
 * match.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using static VRX;
#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 0414

public class _CaiSeQiu_S : MonoBehaviour
{
    #pragma warning disable 1591
    /// <summary>
    /// 当前摄像头状态
    /// </summary>
    private bool Is2D;
    /// <summary>
    /// 当前摄像头状态
    /// </summary>
    private bool Is3D;
    /// <summary>
    /// The record describing this object; every method here reads or writes it, and Awake shares it
    /// with Lab3D by adding it to labObjs.
    /// </summary>
    LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Every starting field is filled from the current transform, and the record is added to
        // Lab3D.labObjs only at the end of Awake.
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // 处理重名
        gameObject.name = Lab3D.ObjNameBase + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        int nameSuffix = 0;
        // The parentheses add the counter and suffix as numbers before joining them to the base,
        // so a counter of 6 with suffix 1 gives the base plus 7, not the base plus 61.
        labObj.showName = Lab3D.ObjNameBase + (Lab3D.ObjNameNO + nameSuffix);
        // 如果重名则序号加一后重新检查
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // 如果是同一个物体，跳过
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameSuffix++;
                labObj.showName = Lab3D.ObjNameBase + (Lab3D.ObjNameNO + nameSuffix);
                // Setting i to -1 restarts the scan at 0 after the loop increment, because the new
                // name may clash with an entry already passed; with a counter of 6 and names
                // ending in 6 and 7 both taken, the suffix climbs to 2 and the name ends in 8.
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "_CaiSeQiu_S";
        labObj.type = "_CaiSeQiu_S";
        labObj.iSelectOrder = 1;
        // 初始化Position及Size
        labObj.position0 = gameObject.transform.position;
        labObj.eulerAngles0 = gameObject.transform.eulerAngles;
        labObj.scale0 = gameObject.transform.localScale;
        labObj.isCastShadows = true;
        // 刚体属性
        labObj.isRigidbody = false;
        // A perspective camera gets limit type 2 on each position axis and an orthographic one
        // gets 0; Update applies the same choice again whenever the camera mode changes.
        if (!Camera.main.orthographic)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        else
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        // The movement box is the desktop bounds pulled inward by 1 on x, by 2 at the bottom and 1
        // at the top on y, and by 1.25 on z; a desktopMin.y of 0 gives a lower y limit of 2.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // 初始化运行参数
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale x, y and z are stored as length, height and width, and PreparObjDatasForRun
        // rebuilds the scale in that same order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        // 菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount matches the length of both arrays below, which are filled at indices 0 and 1.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "修改参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "";
        // 添加到列表中
        Lab3D.labObjs.Add(labObj);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        LabProgram.BL BL;
        // This must run before the variables are built, because it copies the starting values into
        // x, y, z, rx, ry and rz, which supply each variable's initial value.
        PreparObjDatasForRun();
        //表示变量
        BL = new LabProgram.BL();
        // Variable names are showName plus an axis suffix, so they depend on the unique name
        // chosen in Awake.
        BL.name = labObj.showName + "_x";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        // Values are stored as text through ToString, so strInitValue and strValue start as the
        // same string.
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_y";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_z";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_rx";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_ry";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_rz";
        BL.strType = "";
        BL.strNote = "脚本刚开始运行时赋值，正在运行时可编辑";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // This runs first so the starting fields track any move made in the scene. The Is2D and
        // Is3D flags both start false, so the first frame sets the limit types for whichever
        // camera mode is active, and later frames change them only when the mode switches.
        DealObjDatasInUpdate_RuningAndPause();
        // 如果摄像机是3D
        if (!Camera.main.orthographic)
        {
            // 如果是刚从2D转为3D的第一帧，那么作如下3D处理
            if (Is3D == false)
            {
                // 刚体X轴自由坐标
                labObj.limitPXType = 2;
                // 刚体Y轴自由坐标
                labObj.limitPYType = 2;
                // 刚体z轴自由坐标
                labObj.limitPZType = 2;
                // 标记属于3D状态
                Is3D = true;
                // 标记属于非2D状态
                Is2D = false;
            }
        }
        else// 如果是2D
        {
            // 如果上一帧是3D，那么作如下初始处理
            if (Is2D == false)
            {
                // 刚体X轴限制坐标
                labObj.limitPXType = 0;
                // 刚体Y轴限制坐标
                labObj.limitPYType = 0;
                // 刚体z轴限制坐标
                labObj.limitPZType = 0;
                // 标记属于非3D状态
                Is3D = false;
                // 标记属于2D状态
                Is2D = true;
            }
        }
        // Lab3D receives the record only after its limit types are settled for this frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    /// <summary>
    /// 脚本开始运行前或者脚本暂停按钮击下时，按一定要求对数据进行预备
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    virtual public void PreparObjDatasForRun()
    {
        // Resets running position, rotation and size to the starting values and pushes each group
        // to the transform, casting to float for Vector3. It is called from Start and at the end
        // of ApplyPropertyPanel.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        //
        gameObject.transform.position = new Vector3((float)(labObj.x), (float)(labObj.y), (float)(labObj.z));
        //
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
        //
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;
        gameObject.transform.localScale = new Vector3((float)(labObj.dLength), (float)(labObj.dHeight), (float)(labObj.dWidth));
    }
    /// <summary>
    /// Update中处理脚本暂停或者运行时数据一类的东西
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    virtual public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Copies the live position and rotation into the starting fields every frame, so a move in
        // the scene becomes the new starting point; scale is not read back here.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        //
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // Rebuilds Lab3D.propertySets from scratch with eleven entries. Indices 1 (name), 4 to 6
        // (x0, y0, z0) and 8 to 10 (rx0, ry0, rz0) carry values, and indices 0, 2, 3 and 7 are
        // labels or the divider.
        PropertySet propertySet;
        //
        Lab3D.propertySets.Clear();
        //
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        //
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        //
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "物体属性";
        propertySet.strType = "标签";
        Lab3D.propertySets.Add(propertySet);
        //添加一个InputField。
        propertySet = new PropertySet();
        propertySet.strName = "物体名";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strInputField;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strType = "分隔线";
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "标签";
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "指示灯闪烁时长滑块";
        propertySet.strEnd = "(范围:0-1)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back rounds the slider value to that
        // format; under a two-decimal rule, 0.12345 would become 0.12.
        propertySet.dProperty = Double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // This slider holds x0 and allows -1 to 1; the next two hold y0 within 0 to 1 and z0
        // within -0.75 to 0.75, all bounds inclusive.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "画面和杯子相对高度（持续画面过高置顶）";
        propertySet.strEnd = "(范围:0-1)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = Double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "画面展开总时间(指数越靠右越需时长)";
        propertySet.strEnd = "(范围:0-1)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = Double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "角度";
        propertySet.strType = "标签";
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "倾斜角度X轴";
        propertySet.strEnd = "(范围:-360-360)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        // The three angle sliders hold rx0, ry0 and rz0, each kept between -360 and 360 inclusive.
        propertySet.dProperty = Double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "倾斜角度Y轴";
        propertySet.strEnd = "(范围:-360-360)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = Double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //添加一个scrollbar滑块。
        propertySet = new PropertySet();
        propertySet.strName = "找目标的指示灯暗时间比列";
        propertySet.strEnd = "(范围:-360-360)";
        propertySet.strType = "滑块";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = Double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
    /// <summary>
    /// Reads the edited values back in the layout that SetPropertyPanel built, then calls
    /// PreparObjDatasForRun so the transform moves to the new starting position and rotation; scale
    /// is reapplied from the unchanged starting size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Each index++ with no read skips a label or divider entry. Inserting or reordering entries
        // in SetPropertyPanel must be mirrored here, or values land in the wrong fields.
        int index = 0;
        //
        index++;
        //
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        //
        index++;
        //
        index++;
        //
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        //
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        //
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        //
        index++;
        //
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        //
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        //
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;
        //
        PreparObjDatasForRun();
    }
    #pragma warning restore 1591
}
