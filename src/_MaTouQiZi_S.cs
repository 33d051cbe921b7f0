/*
 * Registers this GameObject as a lab object in the shared Lab3D.labObjs list, giving it generated
 * unique names, a reset pose and scale, a two-item menu and position limits inside the desktop
 * bounds. Start resets the transform from the recorded reset values and publishes six position and
 * rotation variables to LabProgram.BLs. Each Update copies the live transform back into the reset
 * fields, rewrites the position limit types when the camera projection changes, and then calls
 * Lab3D.FixPosition and FixVelocity. SetPropertyPanel fills Lab3D.propertySets in a fixed order
 * that ApplyPropertyPanel reads back by position, so the two methods must change together.
 */
using UnityEngine;

public class _MaTouQiZi_S : MonoBehaviour
{
    private bool Is2D = true;
    private bool Is3D = true;

    /// <summary>
    /// The record shared with Lab3D and LabProgram; it is created in Awake, so every other method
    /// here depends on Awake having run first.
    /// </summary>
    private LabObjectOptics labObj;

    //---------------------------------------------------------Awake---------------------------------------------------------//
    private void Awake()
    {
        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject; // 接口：本实验对象的GameObject
        // The counter is post-incremented, so the name uses the old value and the counter moves
        // on; with ObjNameNO at 5 the object becomes "ObjName5" and the counter becomes 6.
        gameObject.name = "ObjName" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        var nameIndex = 0;
        // Unlike the object name, the display name uses the counter after the increment, so in the
        // example above the first candidate is "ShowName6".
        labObj.showName = "ShowName" + (Lab3D.ObjNameNO + nameIndex);
        // On every clash nameIndex grows and b is set to -1, so the loop's b++ restarts the scan
        // at 0 and the new candidate is checked against every entry again; if "ShowName6" and
        // "ShowName7" are both taken, the result is "ShowName8".
        for (var b = 0; b < Lab3D.labObjs.Count; b++)
        {
            if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
            {
                nameIndex++;
                labObj.showName = "ShowName" + (Lab3D.ObjNameNO + nameIndex);
                b = -1;
            }
        }

        labObj.type = "碲钨酸试剂"; // 接口：对象类型

        labObj.prefabName = "_MaTouQiZi"; //接口：对象类型prefab的名称（在Resources/LabObjects下）。一般情况，预制对象类型名与对象类型相同

        labObj.parentName = string.Empty; // 接口：本对象的父对象名称

        labObj.x0 = gameObject.transform.position.x; //实验结束/复位后对象的X轴世界坐标
        labObj.y0 = gameObject.transform.position.y; //实验结束/复位后对象的Y轴世界坐标
        labObj.z0 = gameObject.transform.position.z; //实验结束/复位后对象的Z轴世界坐标

        // Length comes from scale.x, width from scale.y and height from scale.z;
        // PreparObjDatasForRun rebuilds the scale as (dLength, dWidth, dHeight), so the round trip
        // keeps each axis in place.
        labObj.dLength0 = gameObject.transform.localScale.x; //实验结束/复位后对象的长度
        labObj.dHeight0 = gameObject.transform.localScale.z; //实验结束/复位后对象的高度
        labObj.dWidth0 = gameObject.transform.localScale.y; //实验结束/复位后对象的宽度

        labObj.rx0 = gameObject.transform.eulerAngles.x; //实验结束/复位后对象绕X轴角度
        labObj.ry0 = gameObject.transform.eulerAngles.y; //实验结束/复位后对象绕Y轴角度
        labObj.rz0 = gameObject.transform.eulerAngles.z; //实验结束/复位后对象绕Z轴角度

        labObj.isMenuEnable = true; // 接口：是否启动菜单
        labObj.labMenu = new LabMenu(); // 接口：对象菜单属性
        labObj.labMenu.strMenu = new string[2]; // 接口：初始化对象菜单项类型
        labObj.labMenu.strMenu[0] = "属性设置"; // 接口：对象菜单项“属性设置”的文本显示
        labObj.labMenu.iMenuState = new int[2]; // 接口：初始化对象菜单项状态
        labObj.labMenu.iMenuState[0] = 2; // 接口：对象菜单项“属性设置”的文本显示创状态，2为可用

        labObj.labMenu.strMenu[1] = "删除该对象"; // 接口：对象菜单项“删除该对象”的文本显示
        labObj.labMenu.iMenuState[1] = 2; // 接口：对象菜单项“删除该对象”的文本显示创状态，2为可用

        labObj.labMenu.iCount = 2; // 接口：菜单项数量

        labObj.labMenu.menuPosition = new Vector3(0, 0, 0); // 接口：对象菜单位置

        labObj.labMenu.isShowing = false;
        labObj.settingDialogName = "Lab3dDialog_ZiDingYi"; // 接口：打开对话窗口的窗口名称（在Resources/Dialogs/LabObjDialog下）
        labObj.isRigidbody = false; // 接口：是否需要增加Rigidbody
        labObj.eulerAngles0 = transform.eulerAngles; // 接口：对象初始欧拉角
        labObj.position0 = transform.position; // 接口：对象初始坐标
        labObj.scale0 = transform.localScale; // 接口：对象初始缩放尺度
        labObj.isCastShadows = true; // 接口：是否投射阴影

        // 接口：对象操作限制类型
        if (Camera.main.orthographic)
        {
            //x
            labObj.limitPXType = 0;
            // y
            labObj.limitPYType = 0;
            // z
            labObj.limitPZType = 0;
        }
        else
        {
            //x
            labObj.limitPXType = 2;
            // y
            labObj.limitPYType = 2;
            // z
            labObj.limitPZType = 2;
        }
        // rx
        labObj.limitEXType = 0;
        // ry
        labObj.limitEYType = 0;
        // rz
        labObj.limitEZType = 0;

        // The limits are the desktop bounds pulled inward: 1.0 on each side in x, 1.25 on each
        // side in z, and in y 1.0 below the top and 2.0 above the bottom; with desktopMin.y at 0
        // the lowest allowed y is 2.0.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f,
            Lab3D.labScene.desktopMax.z - 1.25f); // 接口：最大坐标限值
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f,
            Lab3D.labScene.desktopMin.z + 1.25f); // 接口：最小坐标限值

        labObj.iSelectOrder = 0; // 接口：进入ObjScene之后的操作顺序
        // The object is added only after the name loop, so that loop compares the new display name
        // only against objects that are already registered.
        Lab3D.labObjs.Add(labObj);
    }

    //---------------------------------------------------------Start---------------------------------------------------------//
    private void Start()
    {
        LabProgram.BL bL;

        // This runs first so that x, y, z, rx, ry and rz hold the reset values before they are
        // turned into the variables' initial text below.
        PreparObjDatasForRun();

        //x
        bL = new LabProgram.BL();
        // Each variable name starts with the unique display name, so objects of this type get
        // distinct variable names; the value text starts equal to the initial text.
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_x";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "X坐标";
        LabProgram.BLs.Add(bL);

        //y
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_y";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "Y坐标";
        LabProgram.BLs.Add(bL);

        //z
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_z";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "Z坐标";
        LabProgram.BLs.Add(bL);

        //rx
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_rx";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "绕X轴角度";
        LabProgram.BLs.Add(bL);

        //ry
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_ry";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "绕Y轴角度";
        LabProgram.BLs.Add(bL);

        //rz
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "OpticsDirMaTouQiZi_rz";
        bL.strType = string.Empty;
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "绕Z轴角度";
        LabProgram.BLs.Add(bL);
    }

    //--------------------------------------------------------Update---------------------------------------------------------//
    private void Update()
    {
        // This runs before the limit logic, so the reset fields always follow the transform as it
        // stands at the start of this frame, including any moves made by dragging.
        DealObjDatasInUpdate_RuningAndPause();

        // Is2D and Is3D both start true, so the first frame rewrites the limit types chosen in
        // Awake for the current projection. Each branch flips the flags so the limits are
        // rewritten once per projection change, not every frame.
        if (!Camera.main.orthographic)
        {
            // In a perspective view all three position limit types become 2, and in an
            // orthographic view they become 0, the same values Awake picks; the flags make each
            // branch run once after each switch.
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        // These are called after the limit types are settled for this frame, so they see the types
        // that match the current projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    //------------------------------------------------PreparObjDatasForRun---------------------------------------------------------//
    public virtual void PreparObjDatasForRun()
    {
        // The working position, rotation and size are copied from the reset fields before being
        // pushed to the transform, so the object returns to its stored pose.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // The stored values are cast to float because Vector3 holds floats.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    //-----DealObjDatasInUpdate_RuningAndPause------
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are tracked; the size fields keep the values captured in
        // Awake.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        // Unity returns eulerAngles in the range 0 to 360, so an angle entered as -90 is stored
        // here as 270 on the next frame.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }


    //-----------------------------------------------SetPropertyPanel--------------------------------------------------------//
    private void SetPropertyPanel()
    {
        PropertySet propertySet;
        // The list is cleared first so the entries start at index 0, which ApplyPropertyPanel
        // relies on.
        Lab3D.propertySets.Clear(); // 先清空属性数组

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356); // 属性窗口不要这3行，将自动适应位置和大小
        Lab3D.PropertyContentHeight = 300; // 属性窗口含1个输入框时，150／116／200
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        //---属性窗口填写

        //1 标题
        propertySet = new PropertySet(); // 新建
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Header1";
        propertySet.strType = "HeaderType";
        Lab3D.propertySets.Add(propertySet);

        //2x1名称
        propertySet = new PropertySet(); // 新建

        propertySet.strName = "名称";
        // 属性名称，汉字要加单引号在name='名称'。英文名称和数字不用单引号
        propertySet.strEnd = string.Empty;
        propertySet.strType = "String"; // 数据类型，有“String，Boolean，Double1，Double0，Integer，Color，Status，LabObject”
        propertySet.strPlaceholder = string.Empty; // 玩家输入区内显示的文字
        // The name entry cannot be left empty, so applying the panel always gives the object a
        // non-empty display name.
        propertySet.strProperty = labObj.showName; // 从LabData得到的属性值，如颜色
        propertySet.isStrCannotEmpty = true; //输入区不能为空
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //间隔
        propertySet = new PropertySet(); // 新建
        propertySet.strType = "SpaceType";
        Lab3D.propertySets.Add(propertySet);

        //标题
        propertySet = new PropertySet(); // 新建
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Header2";
        propertySet.strType = "HeaderType";
        Lab3D.propertySets.Add(propertySet);

        //3x1X（左右／X轴）
        propertySet = new PropertySet(); // 新建

        propertySet.strName = "X（左右）坐标";
        propertySet.strEnd = "置：米";
        propertySet.strType = "Double0";
        propertySet.strPlaceholder = string.Empty;
        // Each value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // rounded to that format; with a format such as "0.00", 0.456 appears as 0.46.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // X is limited to -1 through 1 inclusive; Y below allows 0 through 1, and Z allows -0.75
        // through 0.75.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //3y1
        propertySet = new PropertySet(); // 新建

        propertySet.strName = "Y（上下）坐标";
        propertySet.strEnd = "置：米";
        propertySet.strType = "Double0";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //3z1
        propertySet = new PropertySet(); // 新建
        propertySet.strName = "Z（前后）坐标";
        propertySet.strEnd = "置：米";
        propertySet.strType = "Double0";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //标题
        propertySet = new PropertySet(); // 新建
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Header3";
        propertySet.strType = "HeaderType";
        Lab3D.propertySets.Add(propertySet);

        //5rz1（以Y轴为轴的旋转角度）
        propertySet = new PropertySet(); // 新建
        propertySet.strName = "以Y轴为轴的旋转角度";
        propertySet.strEnd = "置：度";
        propertySet.strType = "Double0";
        propertySet.strPlaceholder = string.Empty;
        // This entry is filled from rx0, and ApplyPropertyPanel writes the same slot back to rx0;
        // each of the three angles accepts -360 through 360 inclusive.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //6ry1（以X轴为轴的旋转角度）
        propertySet = new PropertySet(); // 新建
        propertySet.strName = "以X轴为轴的旋转角度";
        propertySet.strEnd = "置：度";
        propertySet.strType = "Double0";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //7rz1（以Z轴为轴的旋转角度）
        propertySet = new PropertySet(); // 新建
        propertySet.strName = "以Z轴为轴的旋转角度";
        propertySet.strEnd = "置：度";
        propertySet.strType = "Double0";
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

    //----------------------------------------ApplyPropertyPanel----------------------------------------------//
    private void ApplyPropertyPanel()
    {
        // Panel indices in order: 0 first header, 1 name, 2 spacer, 3 second header, 4 to 6 x, y
        // and z, 7 third header, 8 to 10 rx, ry and rz; header and spacer slots are skipped with a
        // bare increment.
        var i = 0; // 自动递增计数，不能更改名称
        //标题
        i++;

        //1x1/2名称
        labObj.showName = Lab3D.propertySets[i++].strProperty; // 名称只能是xml文件的节点名，没有设置的不要增加。

        //间隔
        i++;
        //标题
        i++;

        //3x1X（左右／X轴）
        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        //3y1
        labObj.y0 = Lab3D.propertySets[i++].dProperty;

        //3z1
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        //标题
        i++;

        //5ry1（以Y轴为轴的旋转角度）
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;

        //6rx1（以X轴为轴的旋转角度）
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;

        //7rz1（以Z轴为轴的旋转角度）
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The edited reset values are applied to the transform at once, and the next Update reads
        // them back into the reset fields, where angles appear in Unity's 0 to 360 range.
        PreparObjDatasForRun();
    }
}
