/*
 * Registers a candle lab object with the shared Lab3D scene list and keeps its stored state and
 * its Unity transform in step. Awake builds a LabObjectOptics record with a unique display name,
 * movement limits and a two-entry menu, then adds it to Lab3D.labObjs. Start copies the stored
 * initial values onto the transform and publishes six position and rotation variables to
 * LabProgram.BLs. Each Update copies the transform back into the initial-value fields, then hands
 * the record to Lab3D for position and velocity correction. SetPropertyPanel and
 * ApplyPropertyPanel share the fixed entry order of Lab3D.propertySets, so changing one means
 * changing the other.
 */
using UnityEngine;

public class _LaZhu_XiMie_S : MonoBehaviour
{
   
    /// <summary>
    /// Is2D and Is3D act as a pair of one-shot latches. A frame whose projection matches a true
    /// latch rewrites the limit types, then flips both flags, so the rewrite happens once per
    /// projection change. Both start true, so the first Update applies the current projection's
    /// limits.
    /// </summary>
    private bool Is2D = true;
  
    private bool Is3D = true;

    private LabObjectOptics labObj;



 

    void Awake()
    {
       
        #region 库赋值
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so the GameObject name takes the old value and showName
        // starts from the new one. For example, if ObjNameNO is 5, the object is named with suffix
        // 5 and showName first tries suffix 6.
        gameObject.name = "LaZhu_XiMie_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        int iSel = 0;
        labObj.showName = "蜡烛-蘸料酒" + (Lab3D.ObjNameNO + iSel);
        // On each clash, iSel grows and i is reset to -1, so the new name is checked against the
        // whole list again. The loop ends only when no registered object shares the name. labObj
        // itself is not in the list until it is added further down.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iSel++;
                labObj.showName = "蜡烛-蘸料酒" + (Lab3D.ObjNameNO + iSel);
                i = -1;
            }
        }

        labObj.parentName =string.Empty;
        labObj.prefabName = "LaZhu_XiMie_S(蜡烛-蘸料酒)";
        labObj.type = DALRATRALab.BigThing;
        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // Orthographic cameras get limit type 0 on every axis and perspective cameras get type 2.
        // Update keeps applying this choice when the projection switches at runtime.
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
        // The allowed box is the desktop bounds inset by 1 on x, by 2 at the bottom and 1 at the
        // top on y, and by 1.25 on z. For example, desktopMin.x = -5 gives a minimum x of -4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);


        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;


        // The *0 fields hold the initial state that PreparObjDatasForRun restores. Scale maps x to
        // dLength0, y to dWidth0 and z to dHeight0.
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
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount must match the lengths of strMenu and iMenuState, which are both 2.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "属性设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "组合件变量设置对话框";

        // Registration comes last, after every field is set, so code reading Lab3D.labObjs sees a
        // complete record.
        Lab3D.labObjs.Add(labObj);

        #endregion
    }
   

    void Start()
    {
        // This must run first because it fills x, y, z, rx, ry and rz from the *0 fields, and the
        // variables below read those runtime fields.
        PreparObjDatasForRun();

        #region 修改属性面板赋值


    
        
        LabProgram.BL bL ;

        bL = new LabProgram.BL();
        bL.strNote = "X轴位置:";
        // Each variable name is showName plus a suffix, so the unique showName from Awake keeps
        // variable names apart across instances.
        bL.name = labObj.showName + "X轴位置";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strNote = "Y轴位置:";
        bL.name = labObj.showName + "Y轴位置";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strNote = "Z轴位置:";
        bL.name = labObj.showName + "Z轴位置";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strNote = "X旋转:";
        bL.name = labObj.showName + "X旋转";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strNote = "Y旋转:";
        bL.name = labObj.showName + "Y旋转";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strNote = "Z旋转:";
        bL.name = labObj.showName + "Z旋转";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = string.Empty;
        LabProgram.BLs.Add(bL);
     
        #endregion
       
    }

    void Update()
    {
        // The transform is captured before FixPosition runs. Any correction Lab3D applies this
        // frame is therefore stored in x0 and the other fields on the next frame.
        DealObjDatasInUpdate_RuningAndPause();
        if (UnityEngine.Camera.main.orthographic)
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
        else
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
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }



    #region 方法
    /// <summary>
    /// Copies the stored initial values into the runtime fields and pushes them onto the transform,
    /// narrowing each double to float.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {



        this.labObj.x = labObj.x0;
        this.labObj.y = labObj.y0;
        this.labObj.z = labObj.z0;

 
 

        this.labObj.rx = labObj.rx0;
        this.labObj.ry = labObj.ry0;
        this.labObj.rz = labObj.rz0;

        this.labObj.dLength = labObj.dLength0;
        this.labObj.dHeight = labObj.dHeight0;
        this.labObj.dWidth = labObj.dWidth0;



        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
  



        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);



        // The scale axes follow the same mapping as in Awake: dLength to x, dWidth to y and
        // dHeight to z.
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

    }



    /// <summary>
    /// Only position and rotation are captured here, not scale. As a result, any movement of the
    /// object changes what a later PreparObjDatasForRun restores.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        // Unity reports eulerAngles in the 0 to 360 range, so the stored angles fall in that range
        // even if a negative value was entered.
        labObj.rx0 =gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Clears and rebuilds the shared panel list in this exact order: 0 name category, 1 name text,
    /// 2 separator, 3 position category, 4 to 6 x0, y0 and z0, 7 angle category, and 8 to 10 the
    /// three angles.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight =300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet propertySet;

        #region
        propertySet = new PropertySet();
        propertySet.strType = "分类";
        propertySet.strName = string.Empty;
        propertySet.strCenter = "名称";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isNameOrder = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "文本";
        propertySet.strName = "名称";
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "分隔线";
        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region
        propertySet = new PropertySet();
        propertySet.strType = "分类";
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // The position bounds are inclusive: x runs from -1 to 1, y from 0 to 1 and z from -0.75
        // to 0.75. The angle entries below allow -360 to 360.
        propertySet.isdMinMax = true;
        propertySet.dmax = 1;
        propertySet.dmin = -1;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "x0";
        // Formatting with strNumberRule and parsing back rounds the shown value to that format.
        // double.Parse uses the current culture, so the format must produce text that the culture
        // can read.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(m)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isdMinMax = true;
        propertySet.dmax = 1;
        propertySet.dmin = 0;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "y0";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(m)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isdMinMax = true;
        propertySet.dmax = 0.75;
        propertySet.dmin = -0.75;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "z0";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(m)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);
        #endregion

        #region
        propertySet = new PropertySet();
        propertySet.strType = "分类";
        propertySet.strName = string.Empty;
        propertySet.strCenter = "角度";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isdMinMax = true;
        propertySet.dmax = 360;
        propertySet.dmin = -360;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "x0角度";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(°)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isdMinMax = true;
        propertySet.dmax = 360;
        propertySet.dmin = -360;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "y0角度";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(°)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.isdMinMax = true;
        propertySet.dmax = 360;
        propertySet.dmin = -360;
        propertySet.isdmaxInclude = true;
        propertySet.isdminInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strType = "数值";
        propertySet.strName = "z0角度";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "(°)";
        propertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(propertySet);
        #endregion
    }

    private void ApplyPropertyPanel()
    {

        // Reads the panel back by the same positions SetPropertyPanel wrote. It skips entry 0,
        // reads the name at 1, skips 2 and 3, reads 4 to 6, skips 7 and reads 8 to 10. Adding or
        // reordering entries in SetPropertyPanel shifts every read after that point.
        int index = 0;
       
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        index++;
        index++;
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;

        // Applies the edited initial values to the transform right away, without waiting for
        // Start.
        PreparObjDatasForRun();
    }
    #endregion
}
