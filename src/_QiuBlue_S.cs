/*
 * Builds and maintains the lab record for one arrow-shaped model. Awake fills a LabObjectOptics
 * with a unique display name, pose, scale, a blue color, position limits and a two-item menu, then
 * adds it to the shared Lab3D.labObjs list. Start copies the stored initial pose into the live
 * pose and registers six program variables for position and angles. Each frame, Update writes the
 * transform back into the stored initial values, resets the position-limit types when the camera
 * switches projection, and passes the record to Lab3D's fix-up calls. SetPropertyPanel and
 * ApplyPropertyPanel build and read back a property form by position, so their entry orders must
 * match.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _QiuBlue_S : MonoBehaviour
{
    #region 1.短形属性

    /// <summary>
    /// Child object named "SP", found in Awake; PreparObjDatasForRun reads its MeshRenderer to
    /// apply the model color.
    /// </summary>
    GameObject SP;
    /// <summary>
    /// Is3D true means the perspective limit types are still to be applied, and Is2D likewise for
    /// orthographic; Update clears the one it applies and sets the other.
    /// </summary>
    bool Is2D = true, Is3D = true;
    /// <summary>
    /// Record shared with Lab3D; it is created in Awake, so Start, Update and both panel methods
    /// rely on Awake having run first.
    /// </summary>
    LabObjectOptics labObj;
    #endregion
    #region XR通用方法区------------------------------------------------------------------------------------------

    /// <summary>
    ///   场景载入后执行一次：创建3D对象数据集labObj，设置名字、限位、颜色与菜单，并添加到Lab3D.labObjs；
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        #region 01.获取对应的GameObject；
        SP = Lab3D.GetChildGameObjectByName(gameObject, "SP");
        #endregion

        #region 2.3D对象：名字；
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: with Lab3D.ObjNameNO at 5, the object is named "QB_S5" and the counter
        // moves to 6, so the display name below starts from 6.
        gameObject.name = "QB_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int i = 0;
        labObj.showName = "箭头模型" + (Lab3D.ObjNameNO + i);
        int j = 0;
        // Scans the shared list for another record with the same display name. On a hit it raises
        // the suffix and restarts from index 0, because the new name may clash with an entry
        // already passed. If "箭头模型6" and "箭头模型7" are taken, i goes 0→1→2 and the name ends as
        // "箭头模型8". The loop ends only after a full pass finds no clash.
        while (j < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
            {
                i = i + 1;
                labObj.showName = "箭头模型" + (Lab3D.ObjNameNO + i);
                j = 0;
                continue;
            }
            j = j + 1;
        }

        labObj.parentName = string.Empty;
        #endregion

        #region 3.3D对象赋值
        labObj.prefabName = "QB_S";    //脚本名字；

        labObj.type = "Standard";//标准物体标识；

        labObj.iSelectOrder = 0;    //方便VR下一个物体的装配选择；

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The initial limit types follow the camera: perspective gets type 2 on each axis and
        // orthographic gets 0. Update repeats this choice whenever the projection changes.
        if (!UnityEngine.Camera.main.orthographic)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        else
        {
            labObj.limitPXType = 0;  //0:不限位；
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }

        // The limits are the scene's desktop box pulled inward. With desktopMin (−5, 0, −4), the
        // minimum becomes (−4, 2.025, −2.75); the maximum is desktopMax minus (1, 1, 1.25).
        labObj.limitMinPosition = new Vector3(
                    Lab3D.labScene.desktopMin.x + 1,
                    Lab3D.labScene.desktopMin.y + 2.025f,
                    Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(
                    Lab3D.labScene.desktopMax.x - 1,
                    Lab3D.labScene.desktopMax.y - 1,
                    Lab3D.labScene.desktopMax.z - 1.25f);
        #endregion

        #region 4.数据集
        // Rotation limits use type 0 on every axis, the same value the position limits get in
        // orthographic view.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // colorDates[0] is the entry that PreparObjDatasForRun applies and that the property panel
        // shows and writes back.
        labObj.colorDates.Add(new Color(0f, 0f, 1f));//给物体指定初始颜色；

        //原点坐标，方位角，与长宽高直接读取；
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale axes map to sizes as x→dLength0, y→dWidth0 and z→dHeight0.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        #endregion

        #region 5.菜单对象
        labObj.isMenuEnable = true;

        // Two menu entries, each with state 2; iCount, strMenu and iMenuState must keep the same
        // length if entries are added.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "拾取";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设置为工装";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "QB_S_RYQI";
        #endregion

        // The record joins the shared list only once it is complete. The name scan above runs
        // before this, so it compares only against objects registered earlier.
        Lab3D.labObjs.Add(labObj);
    }
    #endregion XR通用方法区 

    #region 
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        #region 1.完成SetPropertyPanel方法未能实现的全局变量初始化
        // Must come first: it copies x0..rz0 into x..rz, which the variables below take as initial
        // values. Without it they would register whatever x..rz held before.
        PreparObjDatasForRun();
        #endregion

        LabProgram.BL bl;
        #region 2.程序变量初始化
        bl = new LabProgram.BL();
        // Each variable is named from the display name at this moment plus a suffix, for example
        // "箭头模型6.x", and starts with strValue equal to strInitValue.
        bl.name = labObj.showName + ".x";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理X轴位置(m)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".y";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理Y轴位置(m)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".z";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理HeightZ轴位置(m)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rx";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理Pitch角度";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".ry";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理Yaw方向角度";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rz";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "物理Roll角度";
        LabProgram.BLs.Add(bl);
        #endregion
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs before the projection check, so the stored initial pose tracks the transform on
        // every frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Is2D and Is3D both start true, so the branch for the current projection runs on the first
        // frame. After that the branches take turns: each one runs once when the camera
        // switches projection, so the limit types are not rewritten every frame.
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

        // Lab3D's fix-up calls come last, after this frame's limit types are set.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    #region
    /// <summary>
    ///   3D对象的初始化属性值重载到自身姿态属性并显示；
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        #region 4.3D对象自身
        // Restores the live pose and size from the stored initial values, then pushes them onto
        // the transform as floats.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale y is set from labObj.dWidth and scale z from labObj.dHeight, matching Awake, which
        // reads dWidth0 from scale.y and dHeight0 from scale.z.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Reading .material gives this renderer its own material instance, so the color change
        // does not spread to other renderers that share the original material.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        #endregion
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        #region 运行态（物体姿态属性赋值）
        // Copies the transform into the stored initial values each frame, so moving the object in
        // the scene changes what the property panel shows and what the next PreparObjDatasForRun
        // restores. Scale is not copied, so dLength0..dHeight0 keep their Awake values.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        #endregion
    }
    #endregion

    #region
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        PropertySet ps;

        // Clears the shared list and rebuilds it from scratch. ApplyPropertyPanel reads it back by
        // fixed index, so adding, removing or reordering entries here needs the same change there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "--电表属性--";
        ps.strType = "CF:LabelForTips";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Model Form";
        ps.strEnd = string.Empty;
        ps.strType = "CF:Label";
        ps.strPlaceholder = string.Empty;
        // This entry is shown as a label, yet ApplyPropertyPanel still reads its strProperty back
        // into showName.
        ps.strProperty = labObj.showName;

        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "--【对象着色】--";
        ps.strEnd = string.Empty;
        ps.strType = "CF:ColorA";
        ps.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ps);

        // Five spacer entries at indices 3 to 7. Together with the tip label at index 8, they are
        // the six entries that ApplyPropertyPanel skips with i += 6.
        ps = new PropertySet();
        ps.strType = "CF:Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "CF:Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "CF:Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "CF:Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "CF:Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "【拖拽位移】";
        ps.strType = "CF:LabelForTips";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理X轴位置(m)";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows the
        // stored value at that format's precision. X accepts −1 to 1, with both ends included.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.dmax = 1;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理Y轴位置(m)";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Y accepts only 0 to 1, unlike X and Z, whose ranges straddle zero.
        ps.dmin = 0;
        ps.dmax = 1;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理Z轴位置(m)";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Z accepts −0.75 to 0.75, with both ends included.
        ps.dmin = -0.75;
        ps.dmax = 0.75;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "【翻转面对】";
        ps.strType = "CF:LabelForTips";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理Pitch角度";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Angles accept −360 to 360. Unity's eulerAngles, copied into rx0..rz0 each frame, fall in
        // 0 to 360, so the fields start non-negative.
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理Yaw角度";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "IF";
        ps.strName = "物理Roll角度";
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));

        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Index walk: 0 is the tip, 1 the name and 2 the color; 3 to 8 are skipped; 9 to 11 are X,
        // Y and Z; 12 is a tip; 13 to 15 are pitch, yaw and roll.
        int i = 0;
        i++; //跳过提示行；
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i += 6;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the new values at once, pushing pose, size and color onto the transform and SP's
        // material.
        PreparObjDatasForRun();
    }
    #endregion
}
