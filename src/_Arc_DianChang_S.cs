/*
 * Awake builds the LabObjectNewton record that describes this component's GameObject and registers
 * it in the shared Lab3D.labObjs list. It gives the GameObject a unique name from the global
 * Lab3D.ObjNameNO counter, and gives the record a display name that no other registered object
 * already uses. It then fills in the prefab path, the type codes, a snapshot of the starting
 * transform, the motion limits, the material, the arc dimensions scaled by NewtonCommon.dScale,
 * appended vector, colour, flag and float data, and a two-entry menu. The other fields cache
 * earlier values and arc geometry, and Awake does not set them.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Public, but Awake replaces it with a new record, so any value assigned in the inspector is
    /// discarded.
    /// </summary>
    public LabObjectNewton labObj;
    private Vector3 oldGmeBodyScale = Vector3.zero;

    public GameObject gmeBody;

    public GameObject gmeEdgeArc_Front_R, gmeEdgeArc_Back_R, gmeEdgeArc_Front_r, gmeEdgeArc_Back_r;
    public GameObject gmeEdgeStartXY_Front, gmeEdgeStartXY_Back, gmeEdgeEndXY_Front, gmeEdgeEndXY_Back;
    public GameObject gmeEdgeStartZ_R, gmeEdgeStartZ_r, gmeEdgeEndZ_R, gmeEdgeEndZ_r;

    public LineRenderer lineRenderEdgeArc_Front_R, lineRenderEdgeArc_Back_R, lineRenderEdgeArc_Front_r, lineRenderEdgeArc_Back_r;
    public LineRenderer lineRenderEdgeStartXY_Front, lineRenderEdgeStartXY_Back, lineRenderEdgeEndXY_Front, lineRenderEdgeEndXY_Back;
    public LineRenderer lineRenderEdgeStartZ_R, lineRenderEdgeStartZ_r, lineRenderEdgeEndZ_R, lineRenderEdgeEndZ_r;

    public GameObject gmeTest_R, gmeTest_r, gmeTest_Front, gmeTest_Back, gmeTest_Start, gmeTest_End, gmeCube;
    public MeshFilter meshFilterTest_R, meshFilterTest_r, meshFilterTest_Front, meshFilterTest_Back, meshFilterTest_Start, meshFilterTest_End;
    public MeshFilter meshFilter_HL_Test_R, meshFilter_HL_Test_r, meshFilter_HL_Test_Front, meshFilter_HL_Test_Back, meshFilter_HL_Test_Start, meshFilter_HL_Test_End;
    //===========================================================================================

    public bool isNeedRefreshArrow = true;
    public System.Collections.Generic.List<GameObject> gmeArrows = new System.Collections.Generic.List<GameObject>();
    //===========================================================================================

    // old - 用于检测是否发生了变化
    private double oldNewtonScale = 0.0;
    /// <summary>
    /// Previous-frame copies of transform, size, angle, colour and data values, kept so that a
    /// change can be detected by comparing against them.
    /// </summary>
    private Vector3 VecOldScale = Vector3.zero; // 用于检测是否发生了变化
    private Vector3 vctOldPosition = Vector3.zero; // old vector// 用于检测是否发生了变化
    private Vector3 vctOldEulerAngles = Vector3.zero; // old vector// 用于检测是否发生了变化
    private double fOldLength = 0.0;
    private double fOldR = 0.0;
    private double fOldWidth = 0.0;
    private double fOldDegLeft = 0.0;
    private double fOldDegRight = 0.0;
    private Vector3 dOldNewtonVector = Vector3.zero;
    private bool bOldVisible = true;
    private Vector3 _VecOldScale = Vector3.zero;
    private Vector3 VecdNewtonVector = Vector3.zero;
    private Color colOld = Color.white;
    private float fOldFloatDates0 = 0.0f;
    private bool bOldboolDates0 = false;
    private bool bOldboolDates1 = false;
    private bool bOldboolDates2 = false;

    // 用以控制变量
    private double _fOldLength = 0.0;
    private double _fOldR = 0.0;
    private double _fOldWidth = 0.0;
    private double _fOldDegLeft = 0.0;
    private double _fOldDegRight = 0.0;


    // new
    private float xLeft = 0.0f;
    private float yLeft = 0.0f;
    private float xRight = 0.0f;
    private float yRight = 0.0f;
    private float xTop = 0.0f;
    private float yTop = 0.0f;
    private float fR = 0.0f;
    private float fr = 0.0f;
    private float fStartDeg = 0.0f;
    private float fEndDeg = 0.0f;
    private float fWidth = 0.0f;

    private float fStartR_x = 0.0f;
    private float fStartR_y = 0.0f;
    private float fStartr_x = 0.0f;
    private float fStartr_y = 0.0f;
    private float fEndR_x = 0.0f;
    private float fEndR_y = 0.0f;
    private float fEndr_x = 0.0f;
    private float fEndr_y = 0.0f;
    //===========================================================================================

    // labObj初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;
        // Post-increment: the name uses the current counter value and the counter then advances,
        // so no two objects share a GameObject name.
        gameObject.name = "_Arc_DianChang_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iNO = 0;
        // Subtracting 1 undoes the increment above, so the first candidate suffix matches the
        // GameObject name. For example, a counter of 5 gives "_Arc_DianChang_S5" and a first
        // display suffix of 5.
        labObj.showName = "狄拉克电荷" + (Lab3D.ObjNameNO - 1 + iNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (!object.ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "狄拉克电荷" + (Lab3D.ObjNameNO - 1 + iNO);
                // Resetting i to -1 makes the loop's i++ restart the scan at index 0, so each new
                // candidate is checked against the whole list. With suffixes 5 and 6 already
                // taken, the name moves from 5 to 6 to 7 and stops there.
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = _root.strModulePath
              + "/" + "_Arc_DianChang_S";
        labObj.type = "Arc_ZhuanShuang";
        labObj.iNewtonType = 803;
        labObj.iSelectOrder = 2;

        // Stores the pose as it is when Awake runs, as the object's initial position, rotation and
        // scale.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0; labObj.limitPYType = 0; labObj.limitPZType = 0;
        labObj.limitEXType = 0; labObj.limitEYType = 0; labObj.limitEZType = 0;
        labObj.limitVXType = 0; labObj.limitVYType = 0; labObj.limitVZType = 0;

        labObj.colObject = new Color(189 / 255.0f, 189 / 255.0f, 189 / 255.0f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = "";
        labObj.strNormalMap = "";
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0.0f;

        labObj.InitNewtonObject(this.gameObject);

        // Sizes are given in base units times the global scale, so with dScale 1 the length is 3,
        // the radius 1 and the width 4. The angles are not scaled, and 30 to 150 degrees spans
        // 120.
        labObj.dLength0 = 3.0 * NewtonCommon.dScale;
        labObj.dR0 = 1.0 * NewtonCommon.dScale;
        labObj.dWidth0 = 4.0 * NewtonCommon.dScale;
        labObj.dLeftDeg0 = 30;
        labObj.dRightDeg0 = 150;

        // The same vector is appended to both the initial and the current list, so matching
        // indices start out equal.
        labObj.dNewtonVector0.Add(new Vector3(0.0f, 10.0f, 0.0f));
        labObj.dNewtonVector.Add(new Vector3(0.0f, 10.0f, 0.0f));

        labObj.colorDates.Add(new Color(64 / 255.0f, 192 / 255.0f, 1.0f, 1.0f));
        #region -被动
        // These flags are read by position, so their order true, false, true sets their indices.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(true);
        #endregion
        labObj.floatDates.Add(1.2f);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0);
        // iCount sizes both arrays below, which keeps strMenu and iMenuState parallel with two
        // slots each.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "隐藏";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Menu 1";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "设置面板";

        // Registration comes last, so the uniqueness scan above compares only against objects that
        // existed before this one.
        Lab3D.labObjs.Add(labObj);
    }
}
