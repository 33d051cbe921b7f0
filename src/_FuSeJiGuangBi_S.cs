/*
 * Sets up a lab device that spawns seven coloured beam objects from one prefab, registers a
 * LabObjectOptics record with Lab3D and keeps that record in step with its transform. Awake builds
 * the beams, their copied materials and the record. Start copies the stored x0…rz0 values into the
 * live fields and publishes six LabProgram.BL entries. Update writes the transform back into
 * x0…rz0 every frame. SetPropertyPanel fills Lab3D.propertySets in a fixed row order, and
 * ApplyPropertyPanel reads those rows back by index and then calls PreparObjDatasForRun, which
 * moves the object and passes the boolDates[0] switch to every beam. labObj is created in Awake
 * and used by every other method, so none of them may run before Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ColorGam gets the seven beams in Awake, in the order red, orange, yellow, green, cyan, blue,
/// purple. Is2D, Is3D and YCX start as true, true and false, so the first Update and the first
/// PreparObjDatasForRun both write their values.
/// </summary>
public class _FuSeJiGuangBi_S : MonoBehaviour {
    /// <summary>
    /// 新坐标 转晶体
    /// </summary>
    private GameObject Xin;
    /// <summary>
    /// 红色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_red;
    /// <summary>
    /// 橙色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_orange;
    /// <summary>
    /// 黄色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_yellow;
    /// <summary>
    /// 绿色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_green;
    /// <summary>
    /// 青色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_cyan;
    /// <summary>
    /// 蓝色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_blue;
    /// <summary>
    /// 紫色激光 转晶体
    /// </summary>
    private GameObject _FuSejiGuang_purple;
    /// <summary>
    /// 七色激光 结合类型
    /// </summary>
    public List<GameObject> ColorGam;
    /// <summary>
    /// 视口转换开关
    /// </summary>
    bool Is2D = true, Is3D = true;
    /// <summary>
    /// 原色初始化
    /// </summary>
    bool YCX;
    /// <summary>
    /// 红色 材质
    /// </summary>
    private Material red_Mat;
    /// <summary>
    /// 橙色 材质
    /// </summary>
    private Material orange_Mat;
    /// <summary>
    /// 黄色 材质
    /// </summary>
    private Material yellow_Mat;
    /// <summary>
    /// 绿色 材质
    /// </summary>
    private Material green_Mat;
    /// <summary>
    /// 青色 材质
    /// </summary>
    private Material cyan_Mat;
    /// <summary>
    /// 蓝色 材质
    /// </summary>
    private Material blue_Mat;
    /// <summary>
    /// 紫色 材质
    /// </summary>
    private Material purple_Mat;
    /// <summary>
    /// 实验器件数据
    /// </summary>
    private LabObjectOptics labObj;
    #region 初始化时执行动作(Awake、Start)
    void Awake()
    {
        #region 初始化变量
        // Xin is the child returned by Lab3D.GetChildGameObjectStartsWith for the prefix "W". Its
        // position and up axis place and aim all seven beams further down, so it must be found
        // before that setup runs.
        Xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "W");
        // Each beam is a separate Instantiate of the same prefab, so all seven start alike and
        // differ only in the wavelength value and material assigned below.
        _FuSejiGuang_red = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_orange = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_yellow = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_green = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_cyan = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_blue = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        _FuSejiGuang_purple = (GameObject)Instantiate(Resources.Load("@Prefabs/Encyclopedia/_FuSeJiGuang"));
        #endregion
        #region 复制材质
        // Instantiate on a Material creates a new Material, so each pen owns its seven materials
        // and changing one does not touch the loaded asset or any other pen.
        red_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Red/red_InnerLight_02Daguangxian")) as Material;
        orange_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Orange/orange_InnerLight_02Daguangxian")) as Material;
        yellow_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Yellow/yellow_InnerLight_02Daguangxian")) as Material;
        green_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Green/green_InnerLight_02Daguangxian")) as Material;
        cyan_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Cyan/cyan_InnerLight_02Daguangxian")) as Material;
        blue_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Blue/blue_InnerLight_02Daguangxian")) as Material;
        purple_Mat = Instantiate(Resources.Load("@Materials/3DProSKEffect_WaterClear/Purple/purple_InnerLight_02Daguangxian")) as Material;
        #endregion
        #region 转换晶体
        // Each beam's _GuangXian_S is fetched once and given the same flag values and
        // FanXiangLength of 1. Only FuSeMat and BoChang differ per colour: BoChang falls from 710
        // for red to 410 for purple in steps of 50.
        _GuangXian_S _red_S = _FuSejiGuang_red.GetComponent<_GuangXian_S>();
        _GuangXian_S _orange_S = _FuSejiGuang_orange.GetComponent<_GuangXian_S>();
        _GuangXian_S _yellow_S = _FuSejiGuang_yellow.GetComponent<_GuangXian_S>();
        _GuangXian_S _green_S = _FuSejiGuang_green.GetComponent<_GuangXian_S>();
        _GuangXian_S _cyan_S = _FuSejiGuang_cyan.GetComponent<_GuangXian_S>();
        _GuangXian_S _blue_S = _FuSejiGuang_blue.GetComponent<_GuangXian_S>();
        _GuangXian_S _purple_S = _FuSejiGuang_purple.GetComponent<_GuangXian_S>();
        // 添加物体到管理器.
        ColorGam.Add(_FuSejiGuang_red);
        // Together with red just above, these Adds give ColorGam indices 0 to 6 in the same order
        // as the BoChang values. PreparObjDatasForRun loops over the whole list, so every beam
        // added here receives the YCXInt switch.
        ColorGam.Add(_FuSejiGuang_orange);
        ColorGam.Add(_FuSejiGuang_yellow);
        ColorGam.Add(_FuSejiGuang_green);
        ColorGam.Add(_FuSejiGuang_cyan);
        ColorGam.Add(_FuSejiGuang_blue);
        ColorGam.Add(_FuSejiGuang_purple);
        // 多加反射角初始统计.
        _red_S.ZheShe_FanShe = false;
        _orange_S.ZheShe_FanShe = false;
        _yellow_S.ZheShe_FanShe = false;
        _green_S.ZheShe_FanShe = false;
        _cyan_S.ZheShe_FanShe = false;
        _blue_S.ZheShe_FanShe = false;
        _purple_S.ZheShe_FanShe = false;
        // 多加衰减初始统计.
        _red_S.FZXBool = false;
        _orange_S.FZXBool = false;
        _yellow_S.FZXBool = false;
        _green_S.FZXBool = false;
        _cyan_S.FZXBool = false;
        _blue_S.FZXBool = false;
        _purple_S.FZXBool = false;
        // 多加随键初始统计.
        _red_S.ShuaiJian = false;
        _orange_S.ShuaiJian = false;
        _yellow_S.ShuaiJian = false;
        _green_S.ShuaiJian = false;
        _cyan_S.ShuaiJian = false;
        _blue_S.ShuaiJian = false;
        _purple_S.ShuaiJian = false;
        // 多加折射角初始统计.
        _red_S.AngBool = false;
        _orange_S.AngBool = false;
        _yellow_S.AngBool = false;
        _green_S.AngBool = false;
        _cyan_S.AngBool = false;
        _blue_S.AngBool = false;
        _purple_S.AngBool = false;
        // 添加反向长度数值.
        _red_S.FanXiangLength = 1f;
        _orange_S.FanXiangLength = 1f;
        _yellow_S.FanXiangLength = 1f;
        _green_S.FanXiangLength = 1f;
        _cyan_S.FanXiangLength = 1f;
        _blue_S.FanXiangLength = 1f;
        _purple_S.FanXiangLength = 1f;
        // 添加修改颜色.
        _red_S.FuSeMat = red_Mat;
        _orange_S.FuSeMat = orange_Mat;
        _yellow_S.FuSeMat = yellow_Mat;
        _green_S.FuSeMat = green_Mat;
        _cyan_S.FuSeMat = cyan_Mat;
        _blue_S.FuSeMat = blue_Mat;
        _purple_S.FuSeMat = purple_Mat;
        // 复色激光颜色布尔.
        _red_S.IsFuSe = true;
        _orange_S.IsFuSe = true;
        _yellow_S.IsFuSe = true;
        _green_S.IsFuSe = true;
        _cyan_S.IsFuSe = true;
        _blue_S.IsFuSe = true;
        _purple_S.IsFuSe = true;
        // 设置红色激光初始值.
        _red_S.BoChang = 710;
        // 设置橙色激光初始值.
        _orange_S.BoChang = 660;
        // 设置黄色激光初始值.
        _yellow_S.BoChang = 610;
        // 设置绿色激光初始值.
        _green_S.BoChang = 560;
        // 设置青色激光初始值.
        _cyan_S.BoChang = 510;
        // 设置蓝色激光初始值.
        _blue_S.BoChang = 460;
        // 设置紫色激光初始值.
        _purple_S.BoChang = 410;
        #endregion
        #region 设置并赋值激光转化物体
        // Once parented to the pen, the beams follow its later moves and rotations. The world
        // position and rotation set next are applied once, and from then on they stay fixed
        // relative to the pen.
        _FuSejiGuang_red.transform.SetParent(gameObject.transform);
        _FuSejiGuang_orange.transform.SetParent(gameObject.transform);
        _FuSejiGuang_yellow.transform.SetParent(gameObject.transform);
        _FuSejiGuang_green.transform.SetParent(gameObject.transform);
        _FuSejiGuang_cyan.transform.SetParent(gameObject.transform);
        _FuSejiGuang_blue.transform.SetParent(gameObject.transform);
        _FuSejiGuang_purple.transform.SetParent(gameObject.transform);
        // All seven beams start at one shared point, Xin's world position.
        _FuSejiGuang_red.transform.position = Xin.transform.position;
        _FuSejiGuang_orange.transform.position = Xin.transform.position;
        _FuSejiGuang_yellow.transform.position = Xin.transform.position;
        _FuSejiGuang_green.transform.position = Xin.transform.position;
        _FuSejiGuang_cyan.transform.position = Xin.transform.position;
        _FuSejiGuang_blue.transform.position = Xin.transform.position;
        _FuSejiGuang_purple.transform.position = Xin.transform.position;
        // FromToRotation builds the rotation that turns the direction -Xin.up onto this pen's
        // forward. For example, if Xin's up is world up (0,1,0) and forward is (0,0,1), the
        // rotation maps (0,-1,0) to (0,0,1), so each beam's local -Y axis points along the pen's
        // forward.
        _FuSejiGuang_red.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_orange.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_yellow.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_green.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_cyan.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_blue.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        _FuSejiGuang_purple.transform.rotation = Quaternion.FromToRotation(-Xin.transform.up, transform.forward);
        #endregion
        #region 设置颜色
        // The renderer gets the same copied material that was given to FuSeMat, so both refer to
        // one Material object per colour.
        _FuSejiGuang_red.GetComponent<MeshRenderer>().material = red_Mat;
        _FuSejiGuang_orange.GetComponent<MeshRenderer>().material = orange_Mat;
        _FuSejiGuang_yellow.GetComponent<MeshRenderer>().material = yellow_Mat;
        _FuSejiGuang_green.GetComponent<MeshRenderer>().material = green_Mat;
        _FuSejiGuang_cyan.GetComponent<MeshRenderer>().material = cyan_Mat;
        _FuSejiGuang_blue.GetComponent<MeshRenderer>().material = blue_Mat;
        _FuSejiGuang_purple.GetComponent<MeshRenderer>().material = purple_Mat;
        #endregion

        #region 面板选项
        // labObj describes this pen to the rest of the lab through Lab3D.labObjs, and it joins
        // that list only at the end of this block, once its fields are filled.
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The post-increment uses the old counter in the object name and then raises it. For
        // example, with Lab3D.ObjNameNO at 5, the name becomes "复色激光笔5", the counter becomes 6,
        // and showName below starts from 6.
        gameObject.name = "复色激光笔" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        #region 显示名称不重复
        // Candidates are "器件" plus ObjNameNO + _NameIndex. If the counter is 6 and another record
        // already shows "器件6", _NameIndex becomes 1 and the candidate becomes "器件7". The search
        // stops only after a full pass finds no clash.
        int _NameIndex = 0;
        labObj.showName = "器件" + (Lab3D.ObjNameNO + _NameIndex);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                _NameIndex++;
                labObj.showName = "器件" + (Lab3D.ObjNameNO + _NameIndex);
                // Setting i to -1 makes the loop's i++ restart the scan at 0, so each new
                // candidate is checked against every entry, not just the ones after the clash.
                i = -1;
            }
        }
        #endregion
        labObj.parentName = string.Empty;
        // 预制件名称.
        labObj.prefabName = "_FuSejiGuang_S";
        labObj.type = "激光类";
        labObj.iSelectOrder = 0;
        // The starting pose is stored both in position0, eulerAngles0 and scale0 and in the
        // x0…dHeight0 fields below. Start, Update and the property panel all work with the x0
        // group.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        // 是否影面应用持续存在.
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // 位置限定.
        if (UnityEngine.Camera.main.orthographic)
        {
            // An orthographic main camera gives limit type 0 on all three axes, and any other
            // camera gives 2. Update makes the same choice again whenever the projection switches.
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
        // The allowed box is the desktop range pulled inward. For example, desktopMin.x of -5 and
        // desktopMax.x of 5 give x limits of -4 and 4. In y the lower bound is raised by 2.01 and
        // the upper bound lowered by 1.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        // 随器件变化而变化限定.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // 原色激光开关.
        labObj.boolDates.Add(true);
        // The boolDates entry added just above is read at index 0 by PreparObjDatasForRun and by
        // the "原色激光" panel row, so it must stay the first entry. The x0…dHeight0 values copied
        // here from the transform are what Start applies back to the object, with scale x, y, z
        // stored as dLength0, dWidth0, dHeight0.
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
        labObj.dLength0 = transform.localScale.x;
        labObj.dWidth0 = transform.localScale.y;
        labObj.dHeight0 = transform.localScale.z;
        // 父子关系面板设置.
        labObj.isMenuEnable = true;
        // Both menu arrays are sized 2 to match iCount, with one state value for each menu entry.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "所有物体";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "所有光线";
        labObj.labMenu.iMenuState[1] = 2;
        // 设置对象功能对话框 修改名称.
        labObj.settingDialogName = "修改光线名称";
        // Adding the record here makes it visible to Lab3D only after every field above has been
        // set.
        Lab3D.labObjs.Add(labObj);
        #endregion
    }
    void Start()
    {
        // This call must come before the BL entries, because it copies x0…rz0 into labObj.x…rz,
        // which the entries below turn into strings.
        PreparObjDatasForRun();
        // 创建采集对象及初始化
        #region 参数设置Sets
        // 位置xyz
        {
            // Each BL is named from showName plus a suffix, so "器件6" gives "器件6_x". strInitValue
            // and strValue both hold the current value as text. The six blocks differ only in
            // suffix, source field and unit note.
            LabProgram.BL x = new LabProgram.BL();
            x.name = labObj.showName + "_x";
            x.strType = string.Empty;
            x.strNote = "厘米";
            x.strInitValue = labObj.x.ToString();
            x.strValue = x.strInitValue;
            LabProgram.BLs.Add(x);
        }
        {
            LabProgram.BL y = new LabProgram.BL();
            y.name = labObj.showName + "_y";
            y.strType = string.Empty;
            y.strNote = "厘米";
            y.strInitValue = labObj.y.ToString();
            y.strValue = y.strInitValue;
            LabProgram.BLs.Add(y);
        }
        {
            LabProgram.BL z = new LabProgram.BL();
            z.name = labObj.showName + "_z";
            z.strType = string.Empty;
            z.strNote = "厘米";
            z.strInitValue = labObj.z.ToString();
            z.strValue = z.strInitValue;
            LabProgram.BLs.Add(z);
        }
        // 角度
        {
            LabProgram.BL _rx = new LabProgram.BL();
            _rx.name = labObj.showName + "_rx";
            _rx.strType = string.Empty;
            _rx.strNote = "度";
            _rx.strInitValue = labObj.rx.ToString();
            _rx.strValue = _rx.strInitValue;
            LabProgram.BLs.Add(_rx);
        }
        {
            LabProgram.BL _ry = new LabProgram.BL();
            // 名称.
            _ry.name = labObj.showName + "_ry";
            // 类型.
            _ry.strType = string.Empty;
            // 注解.
            _ry.strNote = "度";
            // 格值一.
            _ry.strInitValue = labObj.ry.ToString();
            // 格值二.
            _ry.strValue = _ry.strInitValue;
            // 添加.
            LabProgram.BLs.Add(_ry);
        }
        {
            LabProgram.BL _rz = new LabProgram.BL();
            _rz.name = labObj.showName + "_rz";
            _rz.strType = string.Empty;
            _rz.strNote = "度";
            _rz.strInitValue = labObj.rz.ToString();
            _rz.strValue = _rz.strInitValue;
            LabProgram.BLs.Add(_rz);
        }
        #endregion
    }
    #endregion
    #region 帧执行动作(Update)
    void Update()
    {
        // Runs first, so x0…rz0 hold this frame's transform before labObj is handed to
        // Lab3D.FixPosition.
        DealObjDatasInUpdate_RuningAndPause();
        #region 限定范围值
        // 位置XYZ 范围.
        if (UnityEngine.Camera.main.orthographic)
        {
            #region 视口转换归类
            // The two flags make each branch write only once per switch. For example, an
            // orthographic first frame sets the types to 0 and flips Is2D to false and Is3D to
            // true. Nothing more is written until the camera turns perspective, when the else
            // branch sets 2 and flips the flags back.
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
            #endregion
        }
        else
        {
            // Mirror of the orthographic branch: it runs once after each switch to perspective and
            // re-arms the orthographic branch by setting Is2D.
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        // 修正定位 当坐标发生改变时 实际位置与数据不符.
        Lab3D.FixPosition(labObj);
        #endregion
    }
    /// <summary>
    /// 开始和暂停labScene.runningState时均执行.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        #region 处理UI对话框数据
        { labObj.x0 = transform.position.x; }
        { labObj.y0 = transform.position.y; }
        { labObj.z0 = transform.position.z; }
        { labObj.rx0 = transform.eulerAngles.x; }
        { labObj.ry0 = transform.eulerAngles.y; }
        { labObj.rz0 = transform.eulerAngles.z; }
        #endregion
    }
    #endregion
    #region 初始值处理
    /// <summary>
    /// 所有的初始值可修改
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        #region 处理UI对话框数据
        { labObj.x = labObj.x0; }
        { labObj.y = labObj.y0; }
        { labObj.z = labObj.z0; }
        { labObj.rx = labObj.rx0; }
        { labObj.ry = labObj.ry0; }
        { labObj.rz = labObj.rz0; }
        { labObj.dLength = labObj.dLength0; }
        { labObj.dHeight = labObj.dHeight0; }
        { labObj.dWidth = labObj.dWidth0; }
        // 实时赋值.
        if (YCX != labObj.boolDates[0])
        {
            // The beams are written only when the switch differs from YCX. YCX starts false and
            // Awake adds true to boolDates, so the first call from Start sets every YCXInt, and
            // after that only a toggle causes another write.
            for (int i = 0; i < ColorGam.Count; i++)
            {
                // A true switch gives YCXInt -1 and a false switch gives 0, applied to every beam
                // in ColorGam.
                if (labObj.boolDates[0] == true)
                {
                    ColorGam[i].GetComponent<_GuangXian_S>().YCXInt = -1f;
                }
                else
                {
                    ColorGam[i].GetComponent<_GuangXian_S>().YCXInt = 0f;
                }
            }
        }
        // Storing the switch after the loop is what lets the next call detect a change.
        YCX = labObj.boolDates[0];
        #endregion
        #region 选择更改修改初始化值 根据更改值修改
        // Builds the pose from the live fields, so x0…rz0 values set by ApplyPropertyPanel move
        // the pen here. The (float) casts narrow the stored numbers for Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // localScale takes dLength, dWidth and dHeight as x, y and z, the same mapping Awake used
        // when storing dLength0, dWidth0 and dHeight0.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        #endregion
    }
    #endregion
    #region 设置PropertyUI属性面板内容表格
    /// <summary>
    /// 初始化属性面板.
    /// </summary>
    void SetPropertyPanel()
    {
        // Clearing first makes the rows below start at index 0, which ApplyPropertyPanel depends
        // on when it reads them back by position.
        Lab3D.propertySets.Clear();
        #region 属性面板总宽度
        {
            Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        }
        #endregion
        { Lab3D.PropertyContentHeight = 200; }
        #region 按钮布尔 附加属性
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        #endregion
        #region 名称
        {
            // Row 0 is this title and row 1 the name field. ApplyPropertyPanel skips row 0 and
            // reads showName from row 1.
            PropertySet _title_set = new PropertySet();
            _title_set.strName = string.Empty;
            _title_set.strCenter = "复色激光笔属性";
            _title_set.strType = "C";
            Lab3D.propertySets.Add(_title_set);
        }
        {
            PropertySet _name_set = new PropertySet();
            _name_set.strName = "名称";
            _name_set.strEnd = string.Empty;
            _name_set.strType = "T";
            _name_set.strPlaceholder = string.Empty;
            _name_set.strProperty = labObj.showName;
            _name_set.isStrCannotEmpty = true;
            _name_set.isNameOrder = true;
            Lab3D.propertySets.Add(_name_set);
        }
        #endregion
        #region 原色激光开关
        {
            // Row 2 shows boolDates[0] and is read back into it.
            PropertySet _ZheShe = new PropertySet();
            _ZheShe.strName = "原色激光";
            _ZheShe.strEnd = string.Empty;
            _ZheShe.strType = "S";
            _ZheShe.bProperty = labObj.boolDates[0];
            Lab3D.propertySets.Add(_ZheShe);
        }
        #endregion
        #region 空行
        // Rows 3 to 7 are five blank lines. With the "定位" title at row 8, they make up the six
        // rows that ApplyPropertyPanel skips with index += 6, so changing this count shifts every
        // row read after it.
        for (int i = 0; i < 5; i++)
        {
            PropertySet _line_set = new PropertySet();
            _line_set.strType = "L";
            Lab3D.propertySets.Add(_line_set);
        }
        #endregion
        #region x,y,z 位置 厘米
        {
            PropertySet _title_set = new PropertySet();
            _title_set.strName = string.Empty;
            _title_set.strCenter = "定位";
            _title_set.strType = "C";
            Lab3D.propertySets.Add(_title_set);
        }
        {
            // Rows 9 to 11 show x0, y0 and z0 after formatting with Lab3D.strNumberRule and
            // parsing back, so each field shows the value as that rule formats it. x may range
            // from -1 to 1, both ends included.
            PropertySet _position_set = new PropertySet();
            _position_set.strName = "定位 x 厘米";
            _position_set.strEnd = "厘米";
            _position_set.strType = "N";
            _position_set.strPlaceholder = string.Empty;
            _position_set.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            _position_set.isStrCannotEmpty = true;
            _position_set.isdMinMax = true;
            _position_set.dmin = -1;
            _position_set.isdminInclude = true;
            _position_set.dmax = 1;
            _position_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_position_set);
        }
        {
            PropertySet _position_set = new PropertySet();
            _position_set.strName = "y 厘米";
            _position_set.strEnd = "厘米";
            _position_set.strType = "N";
            _position_set.strPlaceholder = string.Empty;
            _position_set.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            _position_set.isStrCannotEmpty = true;
            _position_set.isdMinMax = true;
            // y is limited to 0 to 1, and z below to -0.75 to 0.75, with both ends included in
            // each case.
            _position_set.dmin = 0;
            _position_set.isdminInclude = true;
            _position_set.dmax = 1;
            _position_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_position_set);
        }
        {
            PropertySet _position_set = new PropertySet();
            _position_set.strName = "z 厘米";
            _position_set.strEnd = "厘米";
            _position_set.strType = "N";
            _position_set.strPlaceholder = string.Empty;
            _position_set.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            _position_set.isStrCannotEmpty = true;
            _position_set.isdMinMax = true;
            _position_set.dmin = -0.75;
            _position_set.isdminInclude = true;
            _position_set.dmax = 0.75;
            _position_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_position_set);
        }
        #endregion
        #region x,y,z 角度 度
        {
            // Row 12 is the "角度" title, which ApplyPropertyPanel skips with index++. Rows 13 to 15
            // hold rx0, ry0 and rz0, each allowed from -360 to 360 inclusive.
            PropertySet _title_set = new PropertySet();
            _title_set.strName = string.Empty;
            _title_set.strCenter = "角度";
            _title_set.strType = "C";
            Lab3D.propertySets.Add(_title_set);
        }
        {
            PropertySet _EulerAngles_set = new PropertySet();
            _EulerAngles_set.strName = "角度 x 度";
            _EulerAngles_set.strEnd = "度";
            _EulerAngles_set.strType = "N";
            _EulerAngles_set.strPlaceholder = string.Empty;
            _EulerAngles_set.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            _EulerAngles_set.isStrCannotEmpty = true;
            _EulerAngles_set.isdMinMax = true;
            _EulerAngles_set.dmin = -360;
            _EulerAngles_set.isdminInclude = true;
            _EulerAngles_set.dmax = 360;
            _EulerAngles_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_EulerAngles_set);

        }
        {
            PropertySet _EulerAngles_set = new PropertySet();
            _EulerAngles_set.strName = "y 度";
            _EulerAngles_set.strEnd = "度";
            _EulerAngles_set.strType = "N";
            _EulerAngles_set.strPlaceholder = string.Empty;
            _EulerAngles_set.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            _EulerAngles_set.isStrCannotEmpty = true;
            _EulerAngles_set.isdMinMax = true;
            _EulerAngles_set.dmin = -360;
            _EulerAngles_set.isdminInclude = true;
            _EulerAngles_set.dmax = 360;
            _EulerAngles_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_EulerAngles_set);

        }
        {
            PropertySet _EulerAngles_set = new PropertySet();
            _EulerAngles_set.strName = "z 度";
            _EulerAngles_set.strEnd = "度";
            _EulerAngles_set.strType = "N";
            _EulerAngles_set.strPlaceholder = string.Empty;
            _EulerAngles_set.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            _EulerAngles_set.isStrCannotEmpty = true;
            _EulerAngles_set.isdMinMax = true;
            _EulerAngles_set.dmin = -360;
            _EulerAngles_set.isdminInclude = true;
            _EulerAngles_set.dmax = 360;
            _EulerAngles_set.isdmaxInclude = true;
            Lab3D.propertySets.Add(_EulerAngles_set);
        }
        #endregion
        #region 结尾
        {
            // Rows 16 and 17, a blank line and the "其他" title, are never read back by
            // ApplyPropertyPanel.
            PropertySet _line_set = new PropertySet();
            _line_set.strType = "L";
            Lab3D.propertySets.Add(_line_set);
        }
        {
            PropertySet _title_set = new PropertySet();
            _title_set.strName = string.Empty;
            _title_set.strCenter = "其他";
            _title_set.strType = "C";
            Lab3D.propertySets.Add(_title_set);
        }
        #endregion
    }
    #endregion
    /// <summary>
    /// 读取属性面板内容
    /// </summary>
    void ApplyPropertyPanel()
    {
        // Walks the rows in the order SetPropertyPanel built them. After the title, the name is
        // read from row 1 and the switch from row 2, leaving index at 3. Adding 6 gives 9, so x0,
        // y0 and z0 come from rows 9 to 11. One more skip passes row 12, so rx0, ry0 and rz0 come
        // from rows 13 to 15.
        int index = 0;
        // 标题.
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        { labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty; }
        // 空行及标题.
        index += 6;
        { labObj.x0 = Lab3D.propertySets[index++].dProperty; }
        { labObj.y0 = Lab3D.propertySets[index++].dProperty; }
        { labObj.z0 = Lab3D.propertySets[index++].dProperty; }
        // 标题.
        index++;
        { labObj.rx0 = Lab3D.propertySets[index++].dProperty; }
        { labObj.ry0 = Lab3D.propertySets[index++].dProperty; }
        { labObj.rz0 = Lab3D.propertySets[index++].dProperty; }

        // Copies the new x0…rz0 into the live fields, moves the pen and applies a changed switch
        // to the beams immediately, rather than waiting for the next Start.
        PreparObjDatasForRun();
    }
}
