/*
 * Sets up a light-source object in the lab scene: Awake builds a LabObjectOptics record for this
 * GameObject with a unique display name, position limits and a two-item menu, and adds it to the
 * shared Lab3D.labObjs list. Start copies the stored baseline (x0, rx0, and so on) into the live
 * values and the transform, then registers six position and angle entries in LabProgram.BLs. Every
 * frame, Update reads the transform back into the baseline, switches the position limit types when
 * the main camera changes between orthographic and perspective, and lets Lab3D correct position
 * and velocity. SetPropertyPanel and ApplyPropertyPanel fill and read Lab3D.propertySets by fixed
 * index, so the two must keep the same item order.
 */
using UnityEngine;


///<summary> _FGuangYuan_S
///</summary>
public class _FGuangYuan_S : MonoBehaviour
{
    /// <summary>
    /// Is2D and Is3D record which limit types Update wrote last, so it rewrites them only when the
    /// camera projection changes; starting with Is3D true makes the first perspective frame write
    /// type 2.
    /// </summary>
    bool Is2D = false;
    bool Is3D = true;

    /// <summary>
    /// The shared record for this object, created in Awake, so every other method relies on Awake
    /// having run first.
    /// </summary>
    LabObjectOptics labObj = null;
    
    #region    //Event Fun
    void Awake() {
        //-- Init Menu Val
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // The GameObject name takes the counter before the increment, and showName below takes it
        // after: with ObjNameNO at 5 the name is _FGuangYuan_S5, the counter becomes 6 and
        // showName starts as _FGuangYuan_S6.
        gameObject.name = "_FGuangYuan_S" + (Lab3D.ObjNameNO ++);
        labObj.name = gameObject.name;

        int iSame = 0;
        labObj.showName = "_FGuangYuan_S" + (Lab3D.ObjNameNO + iSame);
        for(int i = 0 ; i < Lab3D.labObjs.Count; i ++)
        {
            if( Lab3D.labObjs[i] == labObj ) continue;
            if(labObj.showName == Lab3D.labObjs[i].showName) //--依名称获取
            {
                iSame ++;
                labObj.showName = "_FGuangYuan_S" + (Lab3D.ObjNameNO + iSame);
                // Setting i to -1 restarts the scan at index 0 after the loop increment, so each
                // new candidate is checked against every listed object; if S6 and S7 both exist,
                // the name goes S6, S7, S8, and the loop ends after a full pass with no match.
                i = -1;
            }
        }

        labObj.parentName = string.Empty; //--顶级父对象
        labObj.prefabName = "L/_FGuangYuan_S";
        labObj.type = "Light"; 

        //-- Menu Init

        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Camera.main must exist here and in Update; without a camera tagged MainCamera it is null
        // and the access throws. The choice between 0 and 2 is the same pair that Update switches
        // between later.
        if(Camera.main.orthographic)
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
        
        // The limits are inset from the desktop bounds: with desktopMin (0,0,0) and desktopMax
        // (10,5,4) the range is (1,2,1.25) to (9,4,2.75).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0; 
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // x0 through rz0 and dLength0 through dHeight0 are the baseline that PreparObjDatasForRun
        // copies into the live fields; scale x, y and z map to dLength0, dWidth0 and dHeight0 in
        // that order.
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

        // iCount sizes both arrays, so adding a menu entry means raising iCount as well as filling
        // the new slot in each array.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "复制"; 
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设置"; 
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "TransformDialog";

        // Adding the record at the end of Awake is what lets the next instance's name scan see
        // this showName.
        Lab3D.labObjs.Add(labObj);
    }


    void Start()
    {
        // This runs first so that labObj.x through rz hold the baseline before their text is taken
        // as the initial values below.
        PreparObjDatasForRun();

        //-- Menu Init
        LabProgram.BL bl;
        //---------------------------------	
        bl = new LabProgram.BL();
        
        // Each entry's name is showName plus a field label, built once from the showName current
        // at Start; ToString formats with the current culture.
        bl.name = labObj.showName + "|X坐标";		
        bl.strType = string.Empty;
        bl.strNote = "m";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //---------------------------------	
        bl = new LabProgram.BL();

        bl.name = labObj.showName + "|Y坐标";		
        bl.strType = string.Empty;
        bl.strNote = "m";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //---------------------------------	
        bl = new LabProgram.BL();

        bl.name = labObj.showName + "|Z坐标";		
        bl.strType = string.Empty;
        bl.strNote = "m";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //---------------------------------	
        bl = new LabProgram.BL();

        bl.name = labObj.showName + "|X轴角度";		
        bl.strType = string.Empty;
        bl.strNote = "度数";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //---------------------------------	
        bl = new LabProgram.BL();

        bl.name = labObj.showName + "|Y轴角度";		
        bl.strType = string.Empty;
        bl.strNote = "度数";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //---------------------------------	
        bl = new LabProgram.BL();

        bl.name = labObj.showName + "|Z轴角度";		
        bl.strType = string.Empty;
        bl.strNote = "度数";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
    // Update is called once per frame
    void Update()
    {
        // The transform is copied into the baseline first, so a move made elsewhere becomes the
        // value that the property panel and a later PreparObjDatasForRun will use.
        DealObjDatasInUpdate_RuningAndPause();

        if(!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if(Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // This runs every frame after the limit types are settled, so FixPosition sees the types
        // for the current projection.
        Lab3D.FixPosition(labObj); 
        Lab3D.FixVelocity(labObj);
    }
    #endregion //Event Fun

    #region    //Fun
    ///<summary>PreparObjDatasForRun
    /// 运行前处理 labObj 数据
    ///</summary>
    public virtual void PreparObjDatasForRun()
    {
        // Resets the live values to the baseline and writes them to the transform, narrowing each
        // value to float.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0; //-- Y长度
        labObj.dHeight = labObj.dHeight0; //-- Z高度
        labObj.dWidth = labObj.dWidth0; //-- X宽度

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale is written as (dLength, dWidth, dHeight) for x, y and z, the same order in which
        // Awake read them.
        gameObject.transform.localScale = new Vector3((float) labObj.dLength, (float) labObj.dWidth, (float) labObj.dHeight);
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are read back, so the scale baselines keep their Awake
        // values. Unity reports eulerAngles in the 0 to 360 range, so the rx0 through rz0 values
        // read here are never negative.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    #endregion //Fun

    #region    //Fun_Property
    void SetPropertyPanel()
    {
        // Clearing the shared list makes indices start at 0, so ApplyPropertyPanel can read by
        // position: 0 panel, 1 display name, 2 No, 3 panel, 4 to 6 x, y and z, 7 panel, 8 to 10
        // angles.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet property;

        property = new PropertySet();
        property.strName = string.Empty; 
        property.strCenter = "属性";
        property.strType = "Panel";
        Lab3D.propertySets.Add(property);
        //--
        property = new PropertySet();
        property.strName = "显示名称";
        property.strEnd = string.Empty;
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.strProperty = labObj.showName;
        property.isStrCannotEmpty = true;
        property.isNameOrder = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strType = "No";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = string.Empty; 
        property.strCenter = "坐标";
        property.strType = "Panel";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "坐标 - X轴";
        property.strEnd = "m";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back yields the value as that format
        // rounds it; both steps use the current culture.
        property.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        // The bounds are inclusive: X runs from -1 to 1 m, Y from 0 to 1 m and Z from -0.75 to
        // 0.75 m; the angle rows below accept -360 to 360.
        property.dmin = -1;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);     
        
        property = new PropertySet();
        property.strName = "坐标 - Y轴";
        property.strEnd = "m";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = 0;
        property.isdminInclude = true;
        property.dmax = 1;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);    
        
        property = new PropertySet();
        property.strName = "坐标 - Z轴";
        property.strEnd = "m";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -0.75;
        property.isdminInclude = true;
        property.dmax = 0.75;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);     

        //-----     
        property = new PropertySet();
        property.strName = string.Empty; 
        property.strCenter = "角度";
        property.strType = "Panel";
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "角度 - X轴";
        property.strEnd = "度";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = +360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);     
        
        property = new PropertySet();
        property.strName = "角度 - Y轴";
        property.strEnd = "度";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = 360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);

        property = new PropertySet();
        property.strName = "角度 - Z轴";
        property.strEnd = "度";
        property.strType = "Text";
        property.strPlaceholder = string.Empty;
        property.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        property.isStrCannotEmpty = true;
        property.isdMinMax = true;
        property.dmin = -360;
        property.isdminInclude = true;
        property.dmax = +360;
        property.isdmaxInclude = true;
        Lab3D.propertySets.Add(property);
    }    

    void ApplyPropertyPanel()
    {
        // The index steps over the non-data rows: i reads 1 for the name, skips 2 and 3, reads 4
        // to 6, skips 7 and reads 8 to 10, matching the order SetPropertyPanel built.
        int i = 0;
        i ++;
        labObj.showName = Lab3D.propertySets[i ++].strProperty;
        i ++;
        i ++;
        labObj.x0 = Lab3D.propertySets[i ++].dProperty;
        labObj.y0 = Lab3D.propertySets[i ++].dProperty;
        labObj.z0 = Lab3D.propertySets[i ++].dProperty;
        i ++;
        labObj.rx0 = Lab3D.propertySets[i ++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i ++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i ++].dProperty;
        // Pushes the edited baseline straight to the transform; Update then reads it back as the
        // new baseline on the next frame.
        PreparObjDatasForRun();
    }
    #endregion //Fun_Property
}
