/*
 * Registers its GameObject as an optics object in the shared Lab3D.labObjs list and keeps that
 * record in step with the scene. Awake builds the LabObjectOptics record from the current
 * transform, gives it a unique display name, and sets its position limits, a two-entry menu and
 * four visibility flags. Start copies the stored design ("0") values into the live fields and
 * publishes six program variables. Each Update writes the transform back into the design values,
 * switches the limit types when the main camera changes projection, and then calls
 * Lab3D.FixPosition and FixVelocity. SetPropertyPanel fills Lab3D.propertySets in a fixed order,
 * and ApplyPropertyPanel reads that list back by position.
 */
using UnityEngine;
using UnityEngine.UI;
public class _TuTouJing_ZS_S : MonoBehaviour {
    /// <summary>
    /// Child objects found in Awake by name prefix; the four sphere objects are switched in pairs
    /// by optBoolDates[2] and optBoolDates[3].
    /// </summary>
    private GameObject TuTouJin, SiDe, ZhuZhou, GuangXin, JiaoDianSphere_0, JiaoDianSphere_1, JiaoDianSphere_2_0, JiaoDianSphere_2_1;
    float JiaoJu, Cam_Plan;
    private GameObject Cubline, DinDian, AMJ_Pos, AoMianJing;
    public float F;
    float Ratio, Ratio_Cubline;
    float ScaleSpeed;
    bool ScaleBool;
    /// <summary>
    /// Each flag means the settings for that camera mode still have to be applied. After a switch
    /// to orthographic, Is2D is false and Is3D is true, so the perspective branch runs once, only
    /// when the camera returns to perspective.
    /// </summary>
    bool Is2D = true, Is3D = true;
    GameObject CublinePos;
    /// <summary>
    /// The record shared with Lab3D. It is created in Awake, and every other method here
    /// dereferences it.
    /// </summary>
    LabObjectOptics labObj = null;
    void Awake() {
        TuTouJin = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing");
        SiDe = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing_ZS_SiDe");
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing_ZS_ZhuZhou");
        GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing_ZS_ZhuZhou_GuangXin");
        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0_0_0");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0_0");
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // The counter is post-incremented, so the GameObject name takes the old value and the
        // display name below takes the new one. For example, with ObjNameNO at 3 the name ends in
        // "_3", the counter becomes 4, and the display suffix starts at 4.
        gameObject.name = "TuTouJing_ZS_S_" + (Lab3D.ObjNameNO++);
        labObj.name = gameObject.name;

        int iNameNO = 0;
        labObj.showName = "凸透镜" + (Lab3D.ObjNameNO + iNameNO);
        // On a clash the suffix is raised and i is set to -1, so the loop's i++ restarts the scan
        // at index 0. If the suffixes 4 and 5 are taken, the result is 6. labObj is added to the
        // list only at the end of Awake, so the self check below does not match here.
        for(int i = 0; i < Lab3D.labObjs.Count; i++) {
            if(Lab3D.labObjs[i] == labObj) {
                continue;
            }

            if(labObj.showName == Lab3D.labObjs[i].showName) {
                iNameNO++;
                labObj.showName = "凸透镜" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "TuTouJing_ZS_S";
        labObj.type = LabObject.typeEnum.optic;
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The starting limit types and the SiDe object's visibility depend on the camera
        // projection. Update repeats this choice whenever the projection changes.
        if(UnityEngine.Camera.main.orthographic) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            SiDe.SetActive(false);
        }
        else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            SiDe.SetActive(true);
        }

        // Movement is kept inside the desktop bounds. The x range is inset by 1.0 on each side, y
        // is inset by 2.1 at the bottom and 1.0 at the top, and z is inset by 1.25 on each side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Four visibility flags, all on at first. Index 0 drives GuangXin, 1 drives ZhuZhou, 2
        // drives JiaoDianSphere_0 and _1, and 3 drives JiaoDianSphere_2_0 and _2_1. The panel
        // methods and PreparObjDatasForRun read exactly these four indices, so the list must keep
        // four entries.
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        // The "0" fields hold the design values that PreparObjDatasForRun copies into the live
        // fields and back onto the transform.
        labObj.x0 = gameObject.transform.position.x;

        labObj.y0 = gameObject.transform.position.y;

        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;

        labObj.ry0 = gameObject.transform.eulerAngles.y;

        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale x is stored as length, y as width and z as height. PreparObjDatasForRun rebuilds
        // localScale in that same order.
        labObj.dLength0 = gameObject.transform.localScale.x;

        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        { labObj.labMenu = new LabMenu();

            labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
            // iCount must match the lengths of both arrays created below.
            labObj.labMenu.iCount = 2;
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.iMenuState = new int[2];
            labObj.labMenu.isShowing = false;
            labObj.labMenu.strMenu[0] = "设计位置";
            labObj.labMenu.iMenuState[0] = 2;
            labObj.labMenu.strMenu[1] = "设计角度";
            labObj.labMenu.iMenuState[1] = 2;
        }

        labObj.settingDialogName = "TuTouJing_ZS_S_Setting_App";
        // The record is added last, so the name-uniqueness scan above never compares labObj with
        // itself.
        Lab3D.labObjs.Add(labObj);
    }
    void Start() {
        // This runs first so that labObj.x, y, z, rx, ry and rz hold the design values before they
        // are turned into strings below.
        PreparObjDatasForRun();
        LabProgram.BL labProgramBL = null;
        labProgramBL = new LabProgram.BL();
        // Six variables are registered: three for position and three for rotation. Each starts
        // with the same initial and current string. The names are built once here from showName as
        // it stands at Start.
        labProgramBL.name = labObj.showName + "_X轴";
        labProgramBL.strInitValue = labObj.x.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "X轴坐标";
        LabProgram.BLs.Add(labProgramBL);
        labProgramBL = new LabProgram.BL();
        labProgramBL.name = labObj.showName + "_Y轴";
        labProgramBL.strInitValue = labObj.y.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "Y轴坐标";
        LabProgram.BLs.Add(labProgramBL);
        labProgramBL = new LabProgram.BL();
        labProgramBL.name = labObj.showName + "_Z轴";
        labProgramBL.strInitValue = labObj.z.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "Z轴坐标";
        LabProgram.BLs.Add(labProgramBL);
        labProgramBL = new LabProgram.BL();
        labProgramBL.name = labObj.showName + "_旋转轴";
        labProgramBL.strInitValue = labObj.rx.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "旋转";
        LabProgram.BLs.Add(labProgramBL);
        labProgramBL = new LabProgram.BL();
        labProgramBL.name = labObj.showName + "_偏转轴";
        labProgramBL.strInitValue = labObj.ry.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "偏转";
        LabProgram.BLs.Add(labProgramBL);
        labProgramBL = new LabProgram.BL();
        labProgramBL.name = labObj.showName + "_倾斜轴";
        labProgramBL.strInitValue = labObj.rz.ToString();
        labProgramBL.strType = string.Empty;
        labProgramBL.strValue = labProgramBL.strInitValue;
        labProgramBL.strNote = "倾斜";
        LabProgram.BLs.Add(labProgramBL);
    }
    void Update() {
        // The transform is copied into the design values before anything else, so dragging the
        // object in the scene updates what a later PreparObjDatasForRun restores.
        DealObjDatasInUpdate_RuningAndPause();
        // The branches are edge-triggered through Is2D and Is3D, so the limits and SiDe are
        // changed only on the frame the projection changes, not on every frame.
        if(UnityEngine.Camera.main.orthographic) {
            if(Is2D) {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
                SiDe.SetActive(false);
            }
        }else{
            if(Is3D) {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
                SiDe.SetActive(true);
            }
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    /// <summary>
    /// Restores the live fields from the design values, applies them to the transform, and then
    /// applies the four visibility flags. The refraction value is reset the same way.
    /// </summary>
    public virtual void PreparObjDatasForRun() {
        labObj.zheSheLv = labObj.zheSheLv0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        {
            gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

            gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

            // The y scale comes from dWidth and the z scale from dHeight, matching how Awake
            // stored them.
            gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        }

        GuangXin.SetActive(labObj.optBoolDates[0]);
        ZhuZhou.SetActive(labObj.optBoolDates[1]);
        JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
        JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);
    }
    /// <summary>
    /// Only position and rotation are synced, not scale. Values read from eulerAngles lie in [0,
    /// 360), which falls inside the panel's ±360 angle range.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause() {
        labObj.x0 = gameObject.transform.position.x;
        labObj.z0 = gameObject.transform.position.z;
        labObj.y0 = gameObject.transform.position.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        {
            labObj.ry0 = gameObject.transform.eulerAngles.y;
        }
    }
    /// <summary>
    /// Rows are added in a fixed order. Index 0 is a header, 1 is the name, 2–5 are the four
    /// toggles, 6–7 are blanks, 8 is a header, 9–11 are position, 12 is a header, and 13–15 are
    /// angles. ApplyPropertyPanel reads by these indices, so inserting or removing a row shifts
    /// every later read.
    /// </summary>
    private void SetPropertyPanel() {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 450.0f, 256.0f);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;

        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet propertySet = null;
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_STATIC_TEXT;

        propertySet.strName = string.Empty;

        propertySet.strCenter = "   基 本{45626A}  属 性";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strName = "物件名称";

        propertySet.strType = PropertySet.STRING_IN_PUT_FIELD;

        propertySet.isStrCannotEmpty = true;

        propertySet.isNameOrder = true;

        propertySet.strProperty = labObj.showName;

        propertySet.strPlaceholder = string.Empty;

        propertySet.strEnd = string.Empty;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_CHECKBOX_Toggle_V;

        propertySet.strName = "龙门";

        propertySet.bProperty = labObj.optBoolDates[0];

        propertySet.strEnd = string.Empty;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_CHECKBOX_Toggle_V;

        propertySet.strName = "柱子";

        propertySet.bProperty = labObj.optBoolDates[1];

        propertySet.strEnd = string.Empty;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_CHECKBOX_Toggle_V;

        propertySet.strName = "移动缩放支架";

        propertySet.bProperty = labObj.optBoolDates[2];

        propertySet.strEnd = string.Empty;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_CHECKBOX_Toggle_V;

        propertySet.strName = "移动前后支架";

        propertySet.bProperty = labObj.optBoolDates[3];

        propertySet.strEnd = string.Empty;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_BLANK;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_BLANK;

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_STATIC_TEXT;

        propertySet.strName = string.Empty;

        propertySet.strCenter = "   位 置  属 性";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "X 轴";

        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value. For
        // example, under a "0.00" rule, 0.1234 would become 0.12. The parse uses the current
        // culture, the same as ToString.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        // The X input accepts the inclusive range [-1, 1].
        propertySet.dmax = 1.0;

        propertySet.dmin = -1;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   米";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "Y 轴";

        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        propertySet.dmax = 1.0;

        // The Y input accepts the inclusive range [0, 1].
        propertySet.dmin = 0;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   米";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "Z 轴";

        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        // The Z input accepts the inclusive range [-0.75, 0.75].
        propertySet.dmax = 0.75;

        propertySet.dmin = -0.75;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   米";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_STATIC_TEXT;

        propertySet.strName = string.Empty;

        propertySet.strCenter = "   角 度  属 性";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "X 轴偏移";

        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        // Each angle input accepts the inclusive range [-360, 360].
        propertySet.dmax = 360.0;

        propertySet.dmin = -360;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   度";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "Y 轴偏移";

        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        propertySet.dmax = 360.0;

        propertySet.dmin = -360;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   度";

        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();

        propertySet.strType = PropertySet.STRING_INPUT_FIELD;

        propertySet.strName = "Z 轴偏移";

        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));

        propertySet.strPlaceholder = string.Empty;

        propertySet.isdMinMax = true;

        propertySet.isStrCannotEmpty = true;

        propertySet.dmax = 360.0;

        propertySet.dmin = -360;

        propertySet.isdminInclude = true;

        propertySet.isdmaxInclude = true;

        propertySet.strEnd = "   度";

        Lab3D.propertySets.Add(propertySet);
    }
    private void ApplyPropertyPanel() {
        // The cursor starts past the header row at index 0, so the name is read from index 1.
        int iodprtyp = 0;
        iodprtyp++;

        labObj.showName = Lab3D.propertySets[iodprtyp++].strProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[iodprtyp++].bProperty;

        labObj.optBoolDates[1] = Lab3D.propertySets[iodprtyp++].bProperty;

        labObj.optBoolDates[2] = Lab3D.propertySets[iodprtyp++].bProperty;

        labObj.optBoolDates[3] = Lab3D.propertySets[iodprtyp++].bProperty;

        // These skip the two blank rows and the position header, indices 6 to 8, so the cursor
        // lands on the X input at 9.
        iodprtyp++;
        iodprtyp++;
        iodprtyp++;

        labObj.x0 = Lab3D.propertySets[iodprtyp++].dProperty;

        labObj.y0 = Lab3D.propertySets[iodprtyp++].dProperty;

        labObj.z0 = Lab3D.propertySets[iodprtyp++].dProperty;

        // This skips the angle header at index 12.
        iodprtyp++;

        labObj.rx0 = Lab3D.propertySets[iodprtyp++].dProperty;

        labObj.ry0 = Lab3D.propertySets[iodprtyp++].dProperty;

        labObj.rz0 = Lab3D.propertySets[iodprtyp++].dProperty;

        // The new design values must reach the transform right away. Otherwise the next Update
        // would copy the old transform back over x0, y0, z0 and the rotations.
        PreparObjDatasForRun();
    }
}
