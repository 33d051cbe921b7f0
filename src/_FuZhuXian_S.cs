/*
 * Sets up a movable scene object made of a child line whose x scale holds its length and a
 * material whose tiling follows that length, and registers it in the shared Lab3D and LabProgram
 * lists. Awake builds a LabObjectOptics record from the current transform, picks position limit
 * types from the camera projection, gives the object unique names and adds it to Lab3D.labObjs.
 * Start applies the stored start values through PreparObjDatasForRun and then adds six position
 * and rotation variables to LabProgram.BLs. Each Update copies the transform back into the start
 * fields, rewrites limit types after a projection change, then calls Lab3D.FixPosition and
 * FixVelocity. SetPropertyPanel fills Lab3D.propertySets in a fixed order that ApplyPropertyPanel
 * reads back by index, so the two must change together.
 */
using UnityEngine;
using UnityEngine.UI;
using static JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ;
public class _FuZhuXian_S : MonoBehaviour
{

    GameObject FuZhuXian;
    Material XuXianMat;

    /// <summary>
    /// Returns three numbers, each preceded by a newline, so the result starts with a line break:
    /// "\n10.0\n1.0\n10.0".
    /// </summary>
    public string Get_FuZhuXian_Other_Datas() {
        return 
            "\n10.0"
            +"\n1.0"
            +"\n10.0";
    }


    /// <summary>
    /// Is2D and Is3D both start true, so Update applies the current projection on the first frame. After
    /// that they flip each time the projection changes, and the limit types are rewritten only once
    /// per change.
    /// </summary>
    private bool Is2D = true;
    private bool Is3D = true;

    /// <summary>
    /// Created only in Awake and shared through Lab3D.labObjs, so Start, Update and the panel
    /// methods all depend on Awake having run first.
    /// </summary>
    LabObjectOptics labObj;

    /// <summary>
    /// nostep
    /// </summary>
    void Awake()
    {
        FuZhuXian = Lab3D.GetChildGameObjectStartsWith(gameObject, AiVF0Wc6T(24638));
        XuXianMat = Lab3D.GetChildGameObjectStartsWith(gameObject, AiVF0Wc6T(24660)).GetComponent<MeshRenderer>().material;

        /// 对象初始化
        labObj = new LabObjectOptics();
        labObj.type = AiVF0Wc6T(24638);
        labObj.isMenuEnable = true;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.parentName = string.Empty;
        labObj.gmeObj = gameObject;

        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;


        // The child's x scale is stored divided by 100 and PreparObjDatasForRun multiplies it
        // back, so an x scale of 150 becomes dLength0 1.5 and returns to 150.
        labObj.dLength0 = FuZhuXian.transform.localScale.x / 100f;
        labObj.dWidth0 = FuZhuXian.transform.localScale.y;
        labObj.dHeight0 = FuZhuXian.transform.localScale.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = AiVF0Wc6T(18184);
        labObj.labMenu.strMenu[1] = AiVF0Wc6T(18274);

        // Each state entry pairs by index with one of the two menu strings, and iCount matches
        // that length of 2.
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.iCount = 2;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.isShowing = false;

        // Both branches set the same min and max box and rotation types 0; only the position limit
        // types differ, 0 for orthographic and 2 for perspective. The box is inset from the
        // desktop by 1 on x, by 2 at the bottom and 1 at the top of y, and by 1.25 on each side of
        // z.
        if (Camera.main.orthographic) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        } else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        }
        labObj.iSelectOrder = 0;
        labObj.settingDialogName = AiVF0Wc6T(18362);

        // The post-increment gives this object the current counter value and moves the shared
        // counter on for the next object.
        gameObject.name = AiVF0Wc6T(24676) + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iNameNo = 0;
        // Read after the increment, so showName starts one above the number in gameObject.name:
        // with ObjNameNO at 5, the name ends in 5 and showName in 6.
        labObj.showName = AiVF0Wc6T(24700) + (Lab3D.ObjNameNO + iNameNo);
        // On a clash iNameNo grows and i is set to -1, so after i++ the scan restarts at index 0;
        // it ends only when no entry shares the name, e.g. with 6 and 7 taken it settles on 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++){
            if (Lab3D.labObjs[i] == labObj){
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName){
                iNameNo++;
                labObj.showName = AiVF0Wc6T(24700) + (Lab3D.ObjNameNO + iNameNo);
                i = -1;
            }
        }
        labObj.prefabName = AiVF0Wc6T(24710);
        labObj.floatDates.Add(0.1f);
        // Added only after showName is unique, so the name loop above never compares against
        // itself in this list.
        Lab3D.labObjs.Add(labObj);
    }
    /// <summary>
    /// nostep
    /// </summary>
    void Start()
    {
        // Must run first: the working values x to rz that the six variables read are set only in
        // PreparObjDatasForRun.
        PreparObjDatasForRun();

        /// 通用属性设置
        LabProgram.BL bL;

        // Each variable name is showName plus a suffix, taken as it stands now; renaming later
        // through ApplyPropertyPanel does not change these entries. strValue starts equal to
        // strInitValue.
        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18492);
        bL.strNote = AiVF0Wc6T(18500);
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18514);
        bL.strNote = AiVF0Wc6T(18522);
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18536);
        bL.strNote = AiVF0Wc6T(18544);
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18558);
        bL.strNote = AiVF0Wc6T(18574);
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18590);
        bL.strNote = AiVF0Wc6T(18606);
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.strType = string.Empty;
        bL.name = labObj.showName + AiVF0Wc6T(18622);
        bL.strNote = AiVF0Wc6T(18638);
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    /// <summary>
    /// no step
    /// </summary>
    void Update()
    {
        // Runs before the limit handling each frame, so the start fields follow any move of the
        // transform and the next PreparObjDatasForRun keeps the current placement instead of the
        // one from Awake.
        DealObjDatasInUpdate_RuningAndPause();

        // Only the position types are rewritten here; rotation types and the min and max box keep
        // what Awake set.
        if (Camera.main.orthographic){//平行投影
            if (Is2D) {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        } else {//透视投影
            if (Is3D) {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        // Called every frame after the limit types are settled, so both calls see the types for
        // the current projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Copies each start value into its working value and applies them to the transform, the child
    /// scale and the material tiling; Start and ApplyPropertyPanel both end their setup with it.
    /// </summary>
    public virtual void PreparObjDatasForRun(){
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);

        // The child's y scale takes dWidth and its z scale takes dHeight, matching how Awake read
        // them (y into dWidth0, z into dHeight0, so each axis keeps its own value).
        FuZhuXian.transform.localScale = new Vector3((float)(labObj.dLength * 100d), (float)labObj.dWidth, (float)labObj.dHeight);

        // The tiling's second component equals the child's x scale, so dLength 1.5 gives 150
        // repeats along it and 1 along the first.
        XuXianMat.SetTextureScale(AiVF0Wc6T(3580),new Vector2(1f,(float)labObj.dLength * 100f));
    }

    /// <summary>
    /// 运行或暂停时，处理对象矢量值数据。
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause(){
        // Unity reports eulerAngles in the 0 to 360 range, so a rotation stored as -30 reads back
        // here as 330 on the next frame.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Layout by index: 0 header, 1 name, 2 length, 3 to 7 five filler entries, 8 header, 9 to 11
    /// position, 12 header, 13 to 15 rotation. ApplyPropertyPanel depends on exactly these indices.
    /// </summary>
    private void SetPropertyPanel(){
        PropertySet ps;

        // The shared list is cleared first, so it holds only this object's entries and the fixed
        // indices start at 0.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);

        Lab3D.PropertyContentHeight = 200;

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(10570);
        ps.strName = string.Empty;
        ps.strCenter = AiVF0Wc6T(18766);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.isNameOrder = true;
        ps.strType = AiVF0Wc6T(12324);
        ps.strName = AiVF0Wc6T(18786);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = string.Empty;

        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(24750);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18916);
        ps.isStrCannotEmpty = true;
        // Formatting with strNumberRule and parsing back rounds the value to the display format
        // before it is shown; the length is limited to 0.01 to 10, both ends allowed.
        ps.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        ps.dmin = 0.01f;
        ps.dmax = 10;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        // These five entries take indices 3 to 7, which ApplyPropertyPanel skips over.
        for (int i = 0; i < 5; i++){
            ps = new PropertySet();
            ps.strType = AiVF0Wc6T(12310);
            Lab3D.propertySets.Add(ps);
        }

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(10570);
        ps.strName = string.Empty;
        ps.strCenter = AiVF0Wc6T(18880);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(18900);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18916);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        // The panel ranges for position (x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75) are
        // set here and are separate from the limit box built in Awake.
        ps.dmin = -1;
        ps.dmax = 1;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(18922);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18916);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.dmin = 0;
        ps.dmax = 1;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(18938);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18916);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.dmin = -0.75;
        ps.dmax = 0.75;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(10570);
        ps.strName = string.Empty;
        ps.strCenter = AiVF0Wc6T(18954);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(18974);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18988);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        // Rotation accepts -360 to 360 on each axis, both ends included.
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(18994);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18988);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = AiVF0Wc6T(12354);
        ps.strName = AiVF0Wc6T(19008);
        ps.strPlaceholder = string.Empty;
        ps.strEnd = AiVF0Wc6T(18988);
        ps.isStrCannotEmpty = true;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }


    /// <summary>
    /// Reads the entries back by position, skipping headers and fillers, then applies the new start
    /// values at once through PreparObjDatasForRun.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int iStep = 0;
        // Skips the header at index 0, so the name is read from index 1 and the length from 2.
        iStep++;
        labObj.showName = Lab3D.propertySets[iStep++].strProperty;
        labObj.dLength0 = Lab3D.propertySets[iStep++].dProperty;

        // Moves from 3 to 9, past the five fillers and the position header, so x0, y0 and z0 come
        // from 9, 10 and 11.
        iStep += 6;
        labObj.x0 = Lab3D.propertySets[iStep++].dProperty;
        labObj.y0 = Lab3D.propertySets[iStep++].dProperty;
        labObj.z0 = Lab3D.propertySets[iStep++].dProperty;

        // Skips the rotation header at 12, so rx0, ry0 and rz0 come from 13, 14 and 15.
        iStep++;
        labObj.rx0 = Lab3D.propertySets[iStep++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iStep++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iStep++].dProperty;

        PreparObjDatasForRun();
    }
}
