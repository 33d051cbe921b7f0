/*
 * Registers the attached GameObject as a LabObjectOptics entry in the shared Lab3D.labObjs list,
 * giving it a unique object name, a display name not already in use, its starting transform,
 * desktop position limits and a two-item menu. Start pushes the saved start values onto the
 * transform and publishes position and rotation as six LabProgram.BLs variables. Each Update
 * copies the live transform back into the start fields, resets the position limit types when the
 * main camera switches projection, then calls Lab3D.FixPosition and FixVelocity. SetPropertyPanel
 * fills Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads values back by index in
 * that same order.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class _LiangJiaoQi_S : MonoBehaviour
{
    /// <summary>
    /// Both flags start true so the first Update applies the limits for whichever projection is
    /// active; after that they flip so the limits are reset only once per switch, e.g. perspective
    /// sets Is3D false and Is2D true, and a later switch to orthographic reverses them.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;
    /// <summary>
    /// Created in Awake; every other method reads or writes it, so none of them may run before
    /// Awake.
    /// </summary>
    private LabObjectOptics labObj;

    //标准用法
    void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // Post-increment: with ObjNameNO at 5 the object becomes "Optics5" and the counter moves
        // to 6, which the display name below then uses.
        gameObject.name = "Optics" + Lab3D.ObjNameNO++;//设置唯一性
        labObj.name = gameObject.name;

        int iNameOffset = 0;
        // The display number starts from the already advanced counter and is raised by iNameOffset
        // only on a clash.
        labObj.showName = "量角器" + (Lab3D.ObjNameNO + iNameOffset);

        //遍历物体数据集 显示名称重复时顺延编号
        for (int i = 0; i < Lab3D.labObjs.Count; i ++)
        {
            if (labObj == Lab3D.labObjs[i]) continue;

            if (labObj.showName != Lab3D.labObjs[i].showName)
                continue;

            iNameOffset ++;
            labObj.showName = "量角器" + (Lab3D.ObjNameNO + iNameOffset);
            // Setting i to -1 makes the loop's i++ restart at 0, because the new name may match an
            // entry already passed; e.g. with counter 6 and entries "量角器6" and "量角器7" the offset
            // ends at 2 and the name becomes "量角器8". The loop ends only after a full pass with no
            // match.
            i = -1;//从头重新检查
        }

        labObj.prefabName = "_LiangJiaoQi_S";//标识预设，预设一律后缀`_S`

        labObj.type = ObjType.Optics;
        labObj.parentName = string.Empty;
        labObj.iSelectOrder = 0;//将要被选中的优先级
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale y and z are stored crosswise here: z goes to dHeight and y to dWidth.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        // The allowed box is the desktop bounds pulled inward: 1 on x at both ends, 2 at the
        // bottom and 1 at the top on y, 1.25 on z at both ends.
        labObj.limitMinPosition = new Vector3(
            Lab3D.labScene.desktopMin.x + 1f,
            Lab3D.labScene.desktopMin.y + 2f,
            Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(
            Lab3D.labScene.desktopMax.x - 1f,
            Lab3D.labScene.desktopMax.y - 1f,
            Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.isRigidbody = false;

        // The position limit types are 2 under a perspective camera and 0 under an orthographic
        // one; Update keeps them in step if the projection changes later.
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);

        // iCount, strMenu and iMenuState are parallel: index 0 is "属性", index 1 is "删除", and both
        // states are 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "属性";
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.isCastShadows = true;
        labObj.isMenuEnable = true;
        labObj.settingDialogName = "_LiangJiaoQi_Setting";

        // Added only after the name loop, so that loop never compares the object with itself.
        Lab3D.labObjs.Add(labObj);
    }

    //标准用法
    void Start()
    {
        // Must run first: the BL initial values below read labObj.x through rz, which only
        // PreparObjDatasForRun fills from the start values.
        PreparObjDatasForRun();

        LabProgram.BL bL = new LabProgram.BL();
        // Variable names are the display name plus a suffix, so they follow the name chosen in
        // Awake; ApplyPropertyPanel does not touch these entries when the name changes.
        bL.name = labObj.showName + "_X";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.x.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "㎜";
            LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Y";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.y.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "㎜";
            LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Z";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.z.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "㎜";
            LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_RX";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.rx.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "°";
            LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_RY";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.ry.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "°";
            LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_RZ";
        bL.strType = string.Empty;
                            bL.strInitValue = labObj.rz.ToString();
            bL.strValue = bL.strInitValue;
            bL.strNote = "°";
            LabProgram.BLs.Add(bL);
    }

    //标准用法
    void Update()
    {
        // Capture the transform before touching the limits, so the Fix calls at the end work on
        // this frame's position and the limit types chosen below.
        DealObjDatasInUpdate_RuningAndPause();

        if (Camera.main.orthographic == false)
        {

            if (Is3D == true)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        if (Camera.main.orthographic == true)
        {

            if (Is2D == true)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }

        // Runs every frame after the limit types are settled, so a projection switch takes effect
        // in the same frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    //没有任何判断内容 运行前进行数据的转存
    public virtual void PreparObjDatasForRun()
    {
        // Copies start values into the working fields and writes them to the transform, narrowing
        // double to float; Start and ApplyPropertyPanel both rely on this to put the object back
        // in its stored state.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3(
           (float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3(
            (float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The order is length, width, height, undoing the swap made in Awake.
        gameObject.transform.localScale = new Vector3(
            (float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    //总是更新其时空数据 确保实验结果的正确性
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Overwrites the start values every frame, so wherever the object is moved becomes its new
        // start state; scale is not captured here and keeps its Awake values.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    //标准用法
    private void SetPropertyPanel()
    {
        // Cleared first so the list holds only this object's entries, at the indexes
        // ApplyPropertyPanel expects: 0 header, 1 name, 2 separator, 3 header, 4 to 6 X/Y/Z, 7
        // header, 8 to 10 RX/RY/RZ.
        Lab3D.propertySets.Clear();
        PropertySet properySet = new PropertySet();
        properySet.strName = string.Empty;
        properySet.strType = "坐标系";
        properySet.strCenter = "物体";
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "名称";
        properySet.strType = "字符串";
        properySet.strProperty = labObj.showName;
        properySet.isStrCannotEmpty = true;
        properySet.isNameOrder = true;
        properySet.strEnd = string.Empty;
        properySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strType = "分隔线";
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = string.Empty;
        properySet.strType = "坐标系";
        properySet.strCenter = "桌";
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "X";
        properySet.strType = "浮点数";
        properySet.strEnd = "㎜";
        properySet.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // format before it reaches the panel.
        properySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        // X is limited to -1..1 inclusive, Y below to 0..1 and Z to -0.75..0.75, all enforced by
        // isdMinMax.
        properySet.dmin = -1;
        properySet.isdminInclude = true;
        properySet.dmax = 1;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "Y";
        properySet.strType = "浮点数";
        properySet.strEnd = "㎜";
        properySet.strPlaceholder = string.Empty;
        properySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        properySet.dmin = 0;
        properySet.isdminInclude = true;
        properySet.dmax = 1;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "Z";
        properySet.strType = "浮点数";
        properySet.strEnd = "㎜";
        properySet.strPlaceholder = string.Empty;
        properySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        properySet.dmin = -0.75;
        properySet.isdminInclude = true;
        properySet.dmax = 0.75;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = string.Empty;
        properySet.strType = "坐标系";
        properySet.strCenter = "角度";
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "RX";
        properySet.strType = "浮点数";
        properySet.strEnd = "°";
        properySet.strPlaceholder = string.Empty;
        properySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        // Each rotation is limited to -360..360 inclusive.
        properySet.dmin = -360;
        properySet.isdminInclude = true;
        properySet.dmax = 360;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "RY";
        properySet.strType = "浮点数";
        properySet.strEnd = "°";
        properySet.strPlaceholder = string.Empty;
        properySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        properySet.dmin = -360;
        properySet.isdminInclude = true;
        properySet.dmax = 360;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);
        properySet = new PropertySet();
        properySet.strName = "RZ";
        properySet.strType = "浮点数";
        properySet.strEnd = "°";
        properySet.strPlaceholder = string.Empty;
        properySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        properySet.isStrCannotEmpty = true;
        properySet.dmin = -360;
        properySet.isdminInclude = true;
        properySet.dmax = 360;
        properySet.isdmaxInclude = true;
        properySet.isdMinMax = true;
        Lab3D.propertySets.Add(properySet);

        // Panel layout: neither the init nor the BL button is shown, with a content height of 300
        // inside a 450 by 356 rect.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
    }

    //若是属性改变后 请及时应用到物体
    private void ApplyPropertyPanel()
    {
        // Reads by position, so it must match SetPropertyPanel's order exactly: skipping index 0
        // lands on the name at 1.
        int i = 0;
        i ++;
        labObj.showName = Lab3D.propertySets[i ++].strProperty;
        // Skip the separator (2) and the desk header (3), leaving i at 4 for X.
        i ++;
        i ++;
        labObj.x0 = Lab3D.propertySets[i ++].dProperty;
        labObj.y0 = Lab3D.propertySets[i ++].dProperty;
        labObj.z0 = Lab3D.propertySets[i ++].dProperty;
        // Skip the angle header at 7 so rotations are read from 8, 9 and 10.
        i ++;

        labObj.rx0 = Lab3D.propertySets[i ++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i ++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i ++].dProperty;

        // Pushes the edited start values straight onto the transform and working fields.
        PreparObjDatasForRun();
    }
}
