/*
 * Builds and maintains a curved track piece for a physics lab scene. The piece is a circular arc
 * between a start angle and an end angle, and it can rise along local Z. At run time it is
 * assembled from cloned collider, visible and selection segments placed under gmeChilds. Awake
 * registers a LabObjectNewton with ten numeric parameters, kept both as base values
 * (dNewtonDatas0) and as working values (dNewtonDatas); Start converts them to scene units, builds
 * the geometry and exposes fourteen values to the block program as BL entries. Each frame, Update
 * follows Lab3D.iPlayStation: while stopped the transform is copied into the base values and
 * everything is reset from them, while running or paused the transform is only read back into the
 * working values. Refresh rebuilds the segments after a scale, enable or visible change and after
 * panel or block writes to the geometry, and SetPropertyPanel and ApplyPropertyPanel share one
 * fixed entry order.
 */
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;

/// <summary>
/// Sits on the track's root object. rigidBody, gmeChilds and the five templates must be assigned
/// before Start, because PreparObjDatasForRun moves the Rigidbody and Refresh clones the templates
/// into gmeChilds.
/// </summary>
public class _GuiDaoYuanHu_S : MonoBehaviour
{
    /// <summary>
    /// Replaced by a new record in Awake, whatever was assigned. Fields ending in 0 hold the base
    /// values restored at stop; the others hold the working values that change while running.
    /// </summary>
    public LabObjectNewton labObj;

    /// <summary>
    /// Parent of every generated segment. Refresh destroys its active children and then fills it
    /// again.
    /// </summary>
    public GameObject gmeChilds;
    /// <summary>
    /// Template for the ring colliders. Refresh sets its BoxCollider material from the working
    /// bounce and friction values before the loops clone it.
    /// </summary>
    public GameObject gmeColliderMain;
    /// <summary>
    /// Template for the thin side wall colliders. It is cloned only when the wall height is greater
    /// than the absolute value of fRMax.
    /// </summary>
    public GameObject gmeColliderSide;
    /// <summary>
    /// Template for the visible segments, cloned only while labObj.isVisible is true; each clone is
    /// coloured with labObj.colObject.
    /// </summary>
    public GameObject gmeShowMain;
    /// <summary>
    /// Template for the visible side walls; each clone is coloured with labObj.colorDates[0].
    /// </summary>
    public GameObject gmeShowSide;
    /// <summary>
    /// Template for the selection segments, which are built whatever the enable and visible states
    /// are.
    /// </summary>
    public GameObject gmePlayer;

    /// <summary>
    /// Kept on the transform's pose while stopped and after every PreparObjDatasForRun.
    /// </summary>
    public Rigidbody rigidBody = null;

    /// <summary>
    /// Collider segments per full circle. 36 gives a step of 2π/36 rad, which is 10°, so an arc
    /// from 0° to 90° gets about ten segments.
    /// </summary>
    float fCount = 36;
    /// <summary>
    /// Segments per full circle for the visible pieces.
    /// </summary>
    float fShowCount = 36;
    /// <summary>
    /// Segments per full circle for the selection pieces.
    /// </summary>
    float fPlayerCount = 36;
    /// <summary>
    /// Inner ring radius in scene units, that is dNewtonDatas[0] divided by NewtonCommon.dScale.
    /// </summary>
    float fRMin;
    /// <summary>
    /// Radial gap between the inner ring (at fRMin) and the outer ring (at fRMin + fRMax), in scene
    /// units. Refresh also uses it as the radial size of the visible segments and as the value the
    /// wall height must exceed.
    /// </summary>
    float fRMax;
    /// <summary>
    /// Midline radius, set in Refresh as fRMin + fRMax / 2; for example, 1 and 0.2 give 1.1.
    /// </summary>
    float fR;
    float fWidth;
    float fHeight;
    /// <summary>
    /// Side wall height in scene units; 0 or anything not above |fRMax| builds no walls.
    /// </summary>
    float fHeightSide;
    /// <summary>
    /// Total Z rise over the arc in scene units. It follows a half cosine from -fDistanceZ/2 at the
    /// start angle to about +fDistanceZ/2 at the end angle.
    /// </summary>
    float fDistanceZ;
    /// <summary>
    /// Scratch step values that Refresh recomputes before each of its passes.
    /// </summary>
    float fRadStep;
    float fLengthStep;
    /// <summary>
    /// Start angle in degrees; Refresh swaps the start and end values if the end is less than the
    /// start.
    /// </summary>
    float fRadStart;
    float fRadEnd;
    /// <summary>
    /// Scale seen at the last rebuild; Update rebuilds when NewtonCommon.dScale no longer equals
    /// it.
    /// </summary>
    double dScale_old = 0;
    /// <summary>
    /// Visible and enable states seen at the last rebuild, compared by Update every frame.
    /// </summary>
    bool bOldVisible = false;
    bool bOldEnable = false;
    #region Awake 第一被執行
    void Awake()
    {
        // Runs before Start and builds the lab record that the rest of the class and the shared
        // list Lab3D.labObjs work with.
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;
        // Lab3D.ObjNameNO is read and then incremented, so the object name uses the old counter
        // value: with the counter at 5 the name ends in 5 and the counter becomes 6.
        base.gameObject.name = "GuiDaoYuanHu_Straight_" + Lab3D.ObjNameNO++;
        labObj.name = base.gameObject.name;

        //显示名称不可与其他物件重复
        int iNo = 0;
        // Starts from the counter value used in the object name and tries the following numbers
        // until no other registered object has the same showName. If GuiDaoYuanHu5 is taken, the
        // next candidate is GuiDaoYuanHu6. The entry equal to labObj is skipped, although labObj
        // is only added to the list at the end of Awake.
        bool isSame = true;
        while (isSame)
        {
            labObj.showName = "GuiDaoYuanHu" + (Lab3D.ObjNameNO - 1 + iNo);
            isSame = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isSame = true;
                    iNo++;
                    break;
                }
            }
        }

        labObj.parentName = string.Empty;//上级件名称
        labObj.prefabName = "GuiDaoYuanHu_Straight";//预备物件名称
        labObj.type = "GuiDaoYuanHu_Straight";//物件种类
        labObj.iNewtonType = 1400;//物件种类
        labObj.iType = 1400;//物件种类

        //额外用来判断Object选定顺序
        labObj.iSelectOrder = 0;

        // The initial pose is recorded from the transform as it is placed at creation.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        //起始颜色
        labObj.colObject = new Color(188 / 255f, 188 / 255f, 188 / 255f);

        //材质参数
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;

        //材质名称
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;

        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0.0f;

        // The Add calls below fix the index of each parameter, and the rest of the class reads
        // them by number (see the table above DealObjDatasInUpdate_Stop). Each value is added to
        // dNewtonDatas0 as the base value and copied to dNewtonDatas at the same index as the
        // working value.
        labObj.InitNewtonObject(base.gameObject);

        // Lengths are stored in lab units, which is the scene-unit field times
        // NewtonCommon.dScale; PreparObjDatasForRun divides by the same factor. The three physical
        // coefficients and the two angles are stored unscaled.
        labObj.dNewtonDatas0.Add(fRMin * NewtonCommon.dScale);//内半径
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas0.Add(fRMax * NewtonCommon.dScale);//外半径
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
        labObj.dNewtonDatas0.Add(fWidth * NewtonCommon.dScale);//宽度
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[2]);
        labObj.dNewtonDatas0.Add(fHeightSide * NewtonCommon.dScale);//侧墙高度
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[3]);
        labObj.dNewtonDatas0.Add(0.5);//反弹力
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[4]);
        labObj.dNewtonDatas0.Add(0);//静摩擦力
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[5]);
        labObj.dNewtonDatas0.Add(0);//滑动摩擦力
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[6]);
        labObj.dNewtonDatas0.Add(fDistanceZ * NewtonCommon.dScale);//Z轴位移
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[7]);
        labObj.dNewtonDatas0.Add(fRadStart);//起始角度
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[8]);
        labObj.dNewtonDatas0.Add(fRadEnd);//终止角度
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[9]);

        // colorDates[0] is the side wall colour read by Refresh and by the property panel.
        labObj.colorDates.Add(new Color(128 / 255f, 128 / 255f, 128 / 255f, 128 / 255f));

        // Context menu with two entries; settingDialogName is the dialog linked to this object.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "物件設定";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "刪除物件";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "GuiDaoYuanHuShow";

        // Registered only after all fields are set.
        Lab3D.labObjs.Add(labObj);
    }
    #endregion
    #region SetSmoothnessForChildren 將材質幅射調低
    /// <summary>
    /// Visits the given transform and all its descendants depth first. For every material whose
    /// shader is named Standard, it halves the float property _SmoothnessTextureChannel. Reading
    /// Renderer.materials returns per-renderer instances, so materials shared with other objects
    /// are not changed.
    /// </summary>
    void SetSmoothnessForChildren(Transform sub_transform)
    {
        MeshRenderer sub_mr;
        sub_mr = sub_transform.gameObject.GetComponent<MeshRenderer>();
        if (sub_mr != null)
        {
            for (int i = 0; i < sub_mr.materials.Length; i++)
            {
                if (sub_mr.materials[i].shader.name == "Standard")
                {
                    sub_mr.materials[i].SetFloat("_SmoothnessTextureChannel", sub_mr.materials[i].GetFloat("_SmoothnessTextureChannel") * 0.5f);
                }
            }
        }
        for (int i = 0; i < sub_transform.childCount; i++)
            SetSmoothnessForChildren(sub_transform.GetChild(i));
    }
    #endregion
    #region Start 第二被執行
    void Start()
    {
        // Recorded before the first Refresh, so the scale check in Update does not rebuild again
        // on the first frame.
        dScale_old = NewtonCommon.dScale;
        // Must run before Refresh, because it turns the stored parameters into the scene-unit
        // fields that Refresh reads.
        PreparObjDatasForRun();
        Refresh();

        // Seeds the states seen at the last rebuild; Update compares them every frame.
        bOldEnable = labObj.isEnable;
        bOldVisible = labObj.isVisible;

        // Registers fourteen block-program variables, each named showName plus a dot and a suffix.
        // A suffix must match a case in RefreshBL to be kept up to date, and a case in
        // WriteBLToObj for a block write to take effect.
        LabProgram.BL bl;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".反彈力";
        bl.strType = string.Empty;
        bl.strNote = "反彈力";
        // Values are the working values written as text; lengths are in lab units and angles in
        // degrees.
        bl.strInitValue = labObj.dNewtonDatas[4].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".靜摩擦力";
        bl.strType = string.Empty;
        bl.strNote = "靜摩擦力";
        bl.strInitValue = labObj.dNewtonDatas[5].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".滑動摩擦力";
        bl.strType = string.Empty;
        bl.strNote = "滑動摩擦力";
        bl.strInitValue = labObj.dNewtonDatas[6].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".內部半徑";
        bl.strType = string.Empty;
        bl.strNote = "內部半徑";
        bl.strInitValue = labObj.dNewtonDatas[0].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".起始角度";
        bl.strType = string.Empty;
        bl.strNote = "起始Angle";
        bl.strInitValue = labObj.dNewtonDatas[8].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".終止角度";
        bl.strType = string.Empty;
        bl.strNote = "終止Angle";
        bl.strInitValue = labObj.dNewtonDatas[9].ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".x";
        bl.strType = string.Empty;
        bl.strNote = "X座標";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".y";
        bl.strType = string.Empty;
        bl.strNote = "Y座標";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".z";
        bl.strType = string.Empty;
        bl.strNote = "Z座標";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rX";
        bl.strType = string.Empty;
        bl.strNote = "X軸角度";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rY";
        bl.strType = string.Empty;
        bl.strNote = "Y軸角度";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rZ";
        bl.strType = string.Empty;
        bl.strNote = "Z軸角度";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".狀態";
        bl.strType = string.Empty;
        bl.strNote = "啟動狀態";
        // Booleans are passed as 1 or 0. WriteBLToObj reads any value of 0.5 or more as true.
        bl.strInitValue = labObj.isEnable ? "1" : "0";
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".可視";
        bl.strType = string.Empty;
        bl.strNote = "可視狀態";
        bl.strInitValue = labObj.isVisible ? "1" : "0";
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
    #endregion
    #region Refresh 更新物件
    /// <summary>
    /// Rebuilds every generated segment from the scene-unit fields, so those fields must be current
    /// first; PreparObjDatasForRun, ApplyPropertyPanel and WriteBLToObj set them. Each pass walks
    /// from fRadStart to fRadEnd in fixed angular steps and places segments on a circle in the
    /// local XY plane. At the same time it raises them along Z by a half cosine, so the arc climbs
    /// by about fDistanceZ from start to end.
    /// </summary>
    void Refresh()
    {
        float fRadTmp;
        float rad;
        float fSteps;
        float fPhaseStep;
        float fPhase;

        //物件转弯半径
        fR = fRMin + fRMax / 2f;

        //起始角度大于终止角度时互换
        if (fRadEnd < fRadStart)
        {
            // Only the fields are swapped; dNewtonDatas[8] and [9] stay as they were. A start of
            // 90 and an end of 0 therefore build the same arc as 0 to 90.
            fRadTmp = fRadStart;
            fRadStart = fRadEnd;
            fRadEnd = fRadTmp;
        }

        //删除已生成的子物件
        for (int i = 0; i < gmeChilds.transform.childCount; i++)
        {
            // DestroyImmediate removes the child from gmeChilds at once, so the next child moves
            // into index i; that is why i is stepped back. Inactive children are left in place,
            // while every segment built below is activated.
            if (gmeChilds.transform.GetChild(i).gameObject.activeSelf)
            {
                DestroyImmediate(gmeChilds.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Worked example for the inner ring: fCount 36 gives fRadStep of about 0.1745 rad (10°).
        // An arc from 0° to 90° gives fSteps 9 and fPhaseStep π/9, so fPhase runs 0, π/9 and so on
        // up to π.
        fRadStep = 2 * Mathf.PI / fCount;
        // Segment length is the inner circumference divided by fCount, so neighbouring panels meet
        // at about the inner radius.
        fLengthStep = 2 * fRMin * Mathf.PI / fCount;
        rad = fRadStart * Mathf.Deg2Rad;
        fSteps = (fRadEnd - fRadStart) * Mathf.Deg2Rad / fRadStep;
        fPhaseStep = Mathf.PI / fSteps;
        fPhase = 0;

        //碰撞件的牛顿Material
        gmeColliderMain.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        // A bounciness of zero or below is replaced by NewtonCommon.fTXXS_Min.
        if (gmeColliderMain.GetComponent<BoxCollider>().material.bounciness <= 0)
        {
            gmeColliderMain.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        gmeColliderMain.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeColliderMain.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];

        // Colliders are built only while the object is enabled, so a disabled track has no
        // collision geometry. Each loop includes the end angle, so 0° to 90° normally gives
        // segments at 0°, 10° and so on up to 90°; float rounding in rad can drop the last one.
        if (labObj.isEnable)
        {
            //内圈碰撞件
            while (rad <= fRadEnd * Mathf.Deg2Rad)
            {
                GameObject gme = Instantiate<GameObject>(gmeColliderMain);
                gme.name = "main_in";
                gme.SetActive(true);
                gme.transform.SetParent(gmeChilds.transform);
                // After the rotation below, local X points along the tangent and local Y along the
                // radius. With a Y scale of zero, each collider is a thin panel tangent to the
                // circle, fLengthStep long and fWidth across in Z.
                gme.transform.localScale = new Vector3(fLengthStep, 0.0f, fWidth);

                // Half-cosine ramp: at fPhase 0 the offset is -fDistanceZ/2 and at π it is
                // +fDistanceZ/2. For example, fDistanceZ 2 gives Z from -1 to 1.
                float fZ = -0.5f * fDistanceZ * Mathf.Cos(fPhase);
                // fTilt is the tilt of the local slope in degrees. It compares the Z offset half a
                // phase step ahead with the one half a step behind, over one segment length. The
                // walls are turned by it about their own Y axis so they follow the ramp.
                float fTilt = Mathf.Atan2((-0.5f * fDistanceZ * Mathf.Cos(fPhase + fPhaseStep / 2))
                    - (-0.5f * fDistanceZ * Mathf.Cos(fPhase - fPhaseStep / 2)), fLengthStep) * Mathf.Rad2Deg;

                // Placed on the inner radius. The surface panel gets no fTilt turn; only the walls
                // below do.
                gme.transform.localPosition = new Vector3(fRMin * Mathf.Cos(rad), fRMin * Mathf.Sin(rad), fZ);
                gme.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));

                // Walls are built only when the wall height is greater than |fRMax|. With fRMax
                // 0.2, a height of 0.2 builds none and a height of 0.3 builds both.
                if (fHeightSide > Mathf.Abs(fRMax))
                {
                    GameObject gme1 = Instantiate<GameObject>(gmeColliderSide);
                    gme1.name = "side_1";
                    gme1.SetActive(true);
                    gme1.transform.SetParent(gmeChilds.transform);
                    // Each wall sits on the midline radius fR, fWidth/2 below or above the
                    // segment's Z, and is 0.001 thick along local Z.
                    gme1.transform.localScale = new Vector3(fLengthStep, fHeightSide, 0.001f);
                    float fX = fR * Mathf.Cos(rad);
                    float fY = fR * Mathf.Sin(rad);
                    gme1.transform.localPosition = new Vector3(fX, fY, fZ - fWidth / 2);
                    gme1.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));
                    gme1.transform.Rotate(0, -fTilt, 0, Space.Self);

                    GameObject gme2 = Instantiate<GameObject>(gmeColliderSide);
                    gme2.name = "side_2";
                    gme2.SetActive(true);
                    gme2.transform.SetParent(gmeChilds.transform);
                    gme2.transform.localScale = new Vector3(fLengthStep, fHeightSide, 0.001f);
                    gme2.transform.localPosition = new Vector3(fX, fY, fZ + fWidth / 2);
                    gme2.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));
                    gme2.transform.Rotate(0, -fTilt, 0, Space.Self);
                }

                // rad and fPhase advance together, so every segment keeps its place on both the
                // circle and the ramp.
                rad += fRadStep;
                fPhase += fPhaseStep;
            }

            //外圈碰撞件
            fRadStep = 2 * Mathf.PI / fCount;
            fLengthStep = 2 * (fRMin + fRMax) * Mathf.PI / fCount;
            rad = fRadStart * Mathf.Deg2Rad;
            fSteps = (fRadEnd - fRadStart) * Mathf.Deg2Rad / fRadStep;
            fPhaseStep = Mathf.PI / fSteps;
            fPhase = 0;
            while (rad <= fRadEnd * Mathf.Deg2Rad)
            {
                GameObject gme = Instantiate<GameObject>(gmeColliderMain);
                gme.name = "main_out";
                gme.SetActive(true);
                gme.transform.SetParent(gmeChilds.transform);
                gme.transform.localScale = new Vector3(fLengthStep, 0.0f, fWidth);
                // The outer ring follows the same Z ramp but has no walls and no tilt.
                gme.transform.localPosition = new Vector3((fRMin + fRMax) * Mathf.Cos(rad), (fRMin + fRMax) * Mathf.Sin(rad),
                    -0.5f * fDistanceZ * Mathf.Cos(fPhase));
                gme.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));

                rad += fRadStep;
                fPhase += fPhaseStep;
            }
        }

        // Visible segments use fShowCount and sit on the midline radius fR. Their radial size is
        // fRMax, scaled by 1.01 like the width.
        if (labObj.isVisible)
        {
            //显示件
            fRadStep = 2 * Mathf.PI / fShowCount;
            fLengthStep = 2 * fR * Mathf.PI / fShowCount;
            fHeight = fRMax;
            rad = fRadStart * Mathf.Deg2Rad;
            fSteps = (fRadEnd - fRadStart) * Mathf.Deg2Rad / fRadStep;
            fPhaseStep = Mathf.PI / fSteps;
            fPhase = 0;
            // Wall pieces take their length from the circumference at fR + fHeightSide/2, not at
            // fR.
            float fLengthSide = 2 * Mathf.PI * (fR + fHeightSide / 2) / fShowCount;
            while (rad <= fRadEnd * Mathf.Deg2Rad)
            {
                GameObject gme = Instantiate<GameObject>(gmeShowMain);
                gme.name = "show";
                gme.SetActive(true);
                gme.transform.SetParent(gmeChilds.transform);
                // Reading .material gives this clone its own material instance, so the colour set
                // here affects only this segment.
                gme.GetComponent<MeshRenderer>().material.color = labObj.colObject;
                gme.transform.localScale = new Vector3(fLengthStep, fHeight * 1.01f, fWidth * 1.01f);

                float fZ = -0.5f * fDistanceZ * Mathf.Cos(fPhase);
                float fTilt = Mathf.Atan2((-0.5f * fDistanceZ * Mathf.Cos(fPhase + fPhaseStep / 2))
                    - (-0.5f * fDistanceZ * Mathf.Cos(fPhase - fPhaseStep / 2)), fLengthStep) * Mathf.Rad2Deg;

                gme.transform.localPosition = new Vector3(fR * Mathf.Cos(rad), fR * Mathf.Sin(rad), fZ);
                gme.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));

                // Uses the same threshold as the collider walls, so visible walls and wall
                // colliders appear together.
                if (fHeightSide > Mathf.Abs(fRMax))
                {
                    GameObject gme1 = Instantiate<GameObject>(gmeShowSide);
                    gme1.name = "show_wall_1";
                    gme1.SetActive(true);//Show小件的牆件要Show所以要啟動
                    gme1.transform.SetParent(gmeChilds.transform);
                    gme1.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
                    gme1.transform.localScale = new Vector3(fLengthSide, fHeightSide, 0.003f);
                    float fX = fR * Mathf.Cos(rad);
                    float fY = fR * Mathf.Sin(rad);
                    gme1.transform.localPosition = new Vector3(fX, fY, fZ - fWidth / 2);
                    gme1.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));
                    gme1.transform.Rotate(0, -fTilt, 0, Space.Self);

                    GameObject gme2 = Instantiate<GameObject>(gmeShowSide);
                    gme2.name = "show_wall_2";
                    gme2.SetActive(true);//Show小件的牆件要Show所以要啟動
                    gme2.transform.SetParent(gmeChilds.transform);
                    gme2.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
                    gme2.transform.localScale = new Vector3(fLengthSide, fHeightSide, 0.003f);
                    gme2.transform.localPosition = new Vector3(fX, fY, fZ + fWidth / 2);
                    gme2.transform.localEulerAngles = new Vector3(0.0f, 0.0f, (rad * Mathf.Rad2Deg + 90.0f));
                    gme2.transform.Rotate(0, -fTilt, 0, Space.Self);
                }

                rad += fRadStep;
                fPhase += fPhaseStep;
            }
        }

        //点选用的Player件
        fRadStep = 2 * Mathf.PI / fPlayerCount;
        // Selection segments are built even when the object is disabled and hidden. They use
        // fPlayerCount, the outer-ring circumference for their length and the midline radius fR
        // for their position.
        fLengthStep = 2 * (fRMin + fRMax) * Mathf.PI / fPlayerCount;
        rad = fRadStart * Mathf.Deg2Rad;
        fSteps = (fRadEnd - fRadStart) * Mathf.Deg2Rad / fRadStep;
        fPhaseStep = Mathf.PI / fSteps;
        fPhase = 0;
        float fRPlayer = fR;
        // The height is the larger of |fRMax| and the wall height, plus the sagitta of one step.
        // With fR 1.1 and a 10° step, the sagitta is 1.1 × (1 − cos 5°), about 0.0042.
        float fHeightPlayer = Mathf.Abs(fRMax);
        if (fHeightSide > fHeightPlayer)
        {
            fHeightPlayer = fHeightSide;
        }
        float fArcHeight = fRPlayer - fRPlayer * Mathf.Cos(fRadStep / 2);
        fHeightPlayer += fArcHeight;
        while (rad <= fRadEnd * Mathf.Deg2Rad)
        {
            GameObject gme = Instantiate<GameObject>(gmePlayer);
            gme.name = "player";
            gme.SetActive(true);
            gme.transform.SetParent(gmeChilds.transform);
            // Made 1.5 times the computed height and 1.3 times the track width.
            gme.transform.localScale = new Vector3(fLengthStep, fHeightPlayer * 1.5f, fWidth * 1.3f);

            float fTilt = Mathf.Atan2((-0.5f * fDistanceZ * Mathf.Cos(fPhase + fPhaseStep / 2))
                - (-0.5f * fDistanceZ * Mathf.Cos(fPhase - fPhaseStep / 2)), fLengthStep) * Mathf.Rad2Deg;

            gme.transform.localPosition = new Vector3(fRPlayer * Mathf.Cos(rad), fRPlayer * Mathf.Sin(rad),
                -0.5f * fDistanceZ * Mathf.Cos(fPhase));
            // The tilt is set directly as the Y Euler angle, not by a Rotate after the Z angle as
            // for the walls.
            gme.transform.localEulerAngles = new Vector3(0.0f, fTilt, (rad * Mathf.Rad2Deg + 90.0f));

            rad += fRadStep;
            fPhase += fPhaseStep;
        }

        // Clears Lab3D's record of the last selected object after every rebuild.
        Lab3D.lastSelectedGmeObjName = string.Empty;

        //Layer设为Lab
        Lab3D.SetChildLayer(base.gameObject, "Lab");

        // Removes any Highlighter on the root after the rebuild; Destroy takes effect at the end
        // of the current frame.
        Destroy(base.gameObject.GetComponent<Highlighter>());
    }
    #endregion
    #region Update 每個Frame更新物件
    /// <summary>
    /// Runs every frame, in this order: the state handler syncs values with the transform, a scale
    /// change triggers Refresh, the stopped state resets working values, RefreshBL publishes the
    /// values, and a change of the enable or visible flag triggers Refresh.
    /// </summary>
    void Update()
    {
        // State 0 goes to the stop handler and states 1 and 2 go to the run-and-pause handler; any
        // other value skips both.
        if (Lab3D.iPlayStation == 0)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // Rebuilds with the scene-unit fields as they stand when NewtonCommon.dScale changes.
        if (dScale_old != NewtonCommon.dScale)
        {
            dScale_old = NewtonCommon.dScale;
            Refresh();
        }

        labObj.position_Bak = transform.position;

        if (Lab3D.iPlayStation == 0)
        {
            // While stopped, this runs after DealObjDatasInUpdate_Stop. The transform is first
            // copied into x0 through rz0, then back into x through rz and the transform, so a move
            // made while stopped is kept and the working values equal the base ones.
            PreparObjDatasForRun();
        }

        RefreshBL();

        // Rebuilds when the enable or visible flag has changed, for example after WriteBLToObj set
        // it from a block. The old values are updated first, so the rebuild happens once per
        // change.
        if (bOldVisible != labObj.isVisible || bOldEnable != labObj.isEnable)
        {
            bOldVisible = labObj.isVisible;
            bOldEnable = labObj.isEnable;
            Refresh();
        }
    }
    #endregion 
    #region RefreshBL 将Object的值放回BLs
    /// <summary>
    /// Copies the current values into every BL entry that belongs to this object and stamps each of
    /// those entries with NewtonCommon.dNewtonTimeNow.
    /// </summary>
    void RefreshBL()
    {
        string strSuffix = string.Empty;

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries without a dot are skipped. Only the text before the first dot is compared
            // with the current showName.
            if (!LabProgram.BLs[i].name.Contains(".")) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) continue;

            int pos = LabProgram.BLs[i].name.IndexOf(".");
            // The suffix runs from the first dot to the end and includes the dot; for example,
            // GuiDaoYuanHu5.x gives .x.
            strSuffix = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("."), LabProgram.BLs[i].name.Length - pos);
            // The time stamp is set on every matched entry, even one whose suffix has no case
            // below, which keeps its value.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            switch (strSuffix)
            {
                case ".反彈力":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[4].ToString();
                    break;
                case ".靜摩擦力":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[5].ToString();
                    break;
                case ".滑動摩擦力":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[6].ToString();
                    break;
                case ".內部半徑":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                    break;
                case ".起始角度":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[8].ToString();
                    break;
                case ".終止角度":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[9].ToString();
                    break;
                case ".x":
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case ".y":
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case ".z":
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case ".rX":
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case ".rY":
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case ".rZ":
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case ".狀態":
                    LabProgram.BLs[i].strValue = labObj.isEnable ? "1" : "0";
                    break;
                case ".可視":
                    LabProgram.BLs[i].strValue = labObj.isVisible ? "1" : "0";
                    break;
            }
        }
    }
    #endregion
    #region SetPhysicalMaterial 表面牛顿Material
    /// <summary>
    /// Applies bounciness and the two friction values from the working data to every direct child
    /// of gmeChilds whose name contains main or side. Those are the ring and wall colliders built
    /// by Refresh; show and player segments do not match. A bounciness of zero or below becomes
    /// NewtonCommon.fTXXS_Min, as in Refresh.
    /// </summary>
    public void SetPhysicalMaterial()
    {
        foreach (Transform item in gmeChilds.transform)
        {
            if (item.gameObject.name.Contains("main") || item.gameObject.name.Contains("side"))
            {
                item.gameObject.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
                if (item.gameObject.GetComponent<BoxCollider>().material.bounciness <= 0)
                {
                    item.gameObject.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
                }
                item.gameObject.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
                item.gameObject.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
            }
        }
    }
    #endregion 
    #region WriteBLToObj 将积木内容Write至物件
    /// <summary>
    /// Applies a value written by the block program. strSubBL is the suffix without its dot, and
    /// the new text comes from LabProgram.strValue_tmp. While stopped (iPlayStation 0), the base
    /// value is set too, so the change survives the per-frame reset from base values. While running
    /// or paused, most cases change only working values and the transform.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "." + strSubBL;

        switch (strSubBL)
        {
            case ".狀態":
                // float.Parse uses the current culture and throws on text that is not a number. A
                // value of 0.5 or more counts as true, so 0.4 gives false and 1 gives true. The
                // rebuild comes in the next Update, which sees the flag differ from bOldEnable.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
                break;
            case ".可視":
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
                break;
            case ".反彈力":
                labObj.dNewtonDatas[4] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[4] = labObj.dNewtonDatas[4];
                }
                // The new coefficient is pushed straight to the existing colliders, without a
                // rebuild.
                SetPhysicalMaterial();
                break;
            case ".靜摩擦力":
                labObj.dNewtonDatas[5] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[5] = labObj.dNewtonDatas[5];
                }
                SetPhysicalMaterial();
                break;
            case ".滑動摩擦力":
                labObj.dNewtonDatas[6] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[6] = labObj.dNewtonDatas[6];
                }
                SetPhysicalMaterial();
                break;
            case ".內部半徑":
                labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                    // Reloads every field from the base values, including the new radius, before
                    // Refresh runs.
                    PreparObjDatasForRun();
                }
                else
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                    // The base value is set in both branches, so this radius also survives the
                    // reset at stop. While running, only fRMin is recomputed; the other scene-unit
                    // fields keep their values.
                    fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
                }
                Refresh();
                break;
            case ".起始角度":
                labObj.dNewtonDatas[8] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[8] = labObj.dNewtonDatas[8];
                    PreparObjDatasForRun();
                }
                else
                {
                    // Both angles are reloaded from the working values, and Refresh swaps them if
                    // the end is less than the start.
                    fRadStart = (float)(labObj.dNewtonDatas[8]);
                    fRadEnd = (float)(labObj.dNewtonDatas[9]);
                }
                Refresh();
                break;
            case ".終止角度":
                labObj.dNewtonDatas[9] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[9] = labObj.dNewtonDatas[9];
                    PreparObjDatasForRun();
                }
                else
                {
                    fRadStart = (float)(labObj.dNewtonDatas[8]);
                    fRadEnd = (float)(labObj.dNewtonDatas[9]);
                }
                Refresh();
                break;
            case ".x":
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    // While running, the object moves at once to the six working values, with
                    // lengths divided by NewtonCommon.dScale. The next Update reads the transform
                    // back into those values. The other position and rotation cases work the same
                    // way.
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
            case ".y":
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
            case ".z":
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
            case ".rX":
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
            case ".rY":
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
            case ".rZ":
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
                }
                break;
        }
    }
    #endregion

    #region DealObjDatasInUpdate_Stop 處理物件停止時數據
    // dNewtonDatas[0] 内半径        dNewtonDatas[1] 外半径
    // dNewtonDatas[2] 宽度          dNewtonDatas[3] 侧墙高度
    // dNewtonDatas[4] 反弹力        dNewtonDatas[5] 静摩擦力
    // dNewtonDatas[6] 滑动摩擦力    dNewtonDatas[7] Z轴位移
    // dNewtonDatas[8] 起始角度      dNewtonDatas[9] 终止角度
    public void DealObjDatasInUpdate_Stop()
    {
        //位置角度处理为世界坐标
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        // While stopped, the transform is the source: its world position times NewtonCommon.dScale
        // and its Euler angles, which Unity reports in the 0 to 360 range, become the base pose.
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        // Working parameters are reset from the base ones, so values changed while running are
        // dropped once the simulation stops.
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];

        // The Rigidbody is kept on the transform's pose.
        rigidBody.position = transform.position;
        rigidBody.rotation = transform.rotation;
    }
    #endregion
    #region DealObjDatasInUpdate_RuningAndPause 處理物件運轉/暫停時數據
    /// <summary>
    /// While running or paused, only the working pose is read from the transform, with positions
    /// multiplied by NewtonCommon.dScale. The base values stay as they were at stop.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        //位置角度处理为世界坐标
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
    }
    #endregion 
    #region PreparObjDatasForRun labObj 各欄位的執行時值設定
    /// <summary>
    /// Copies every base value into its working value, converts the lengths to scene units by
    /// dividing by NewtonCommon.dScale, and places the transform and Rigidbody at the base pose.
    /// For example, a stored inner radius of 2 with dScale 10 gives fRMin 0.2. It does not call
    /// Refresh itself.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];

        fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
        fRMax = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);
        fHeightSide = (float)(labObj.dNewtonDatas[3] / NewtonCommon.dScale);
        fDistanceZ = (float)(labObj.dNewtonDatas[7] / NewtonCommon.dScale);
        fRadStart = (float)(labObj.dNewtonDatas[8]);
        fRadEnd = (float)(labObj.dNewtonDatas[9]);

        transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale),
            (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
        // position_Bak is set here as well as every frame in Update.
        labObj.position_Bak = transform.position;
        rigidBody.position = transform.position;
        rigidBody.rotation = transform.rotation;
    }
    #endregion 
    #region 生成Propert Panel 用的Sets
    /// <summary>
    /// Fills Lab3D.propertySets with 25 entries in a fixed order, taking values from the base
    /// values. Headings are at 0, 5, 8, 16 and 21 and a separator is at 20. The other entries are
    /// name, static friction, sliding friction, bounce, the two colours, inner radius, outer
    /// radius, width, Z offset, wall height, start angle, end angle, X, Y, Z and the three
    /// rotations. ApplyPropertyPanel reads them back by position, so any change here must be
    /// matched there.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 156 + 300);
        Lab3D.PropertyContentHeight = 400;

        //设置控制钮
        Lab3D.isPropertySetsFormHasBLButton = true;
        //设置物件是否可以转动
        Lab3D.isPropertySetsFormHasEnable = true;
        //设置物件是否可视
        Lab3D.isPropertySetsFormHasVisible = true;
        //设置物件是否Lock位置
        Lab3D.isPropertySetsFormHasLockPosition = true;

        // 标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty; propertySet.strCenter = "物理屬性"; propertySet.strType = "5";
        Lab3D.propertySets.Add(propertySet);

        //显示object的名称
        propertySet = new PropertySet();
        // The name entry carries text in strProperty. Numeric entries use dProperty and colour
        // entries use colProperty.
        propertySet.strName = "物件名稱"; propertySet.strEnd = string.Empty; propertySet.strType = "S"; propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "靜摩擦力"; propertySet.strEnd = string.Empty; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[5];
        propertySet.isStrCannotEmpty = true;
        // float.MaxValue is used here as "no upper limit".
        propertySet.isdMinMax = true;//必须先设置成true
        // Limits apply only when isdMinMax is true, and the include flags choose closed or open
        // bounds. Friction accepts 0 upward; bounce, below, accepts 0 to 1 inclusive.
        propertySet.dmin = 0; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "滑動摩擦力"; propertySet.strEnd = string.Empty; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[6];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//必须先设置成true
        propertySet.dmin = 0; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "反彈力"; propertySet.strEnd = string.Empty; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonDatas0[4];
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//必须先设置成true
        propertySet.dmin = 0; propertySet.isdminInclude = true;
        propertySet.dmax = 1; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        // 标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty; propertySet.strCenter = "顏色"; propertySet.strType = "5";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "軌道顏色"; propertySet.strEnd = string.Empty; propertySet.strType = "C";
        propertySet.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "側牆顏色"; propertySet.strEnd = string.Empty; propertySet.strType = "C";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        // 标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty; propertySet.strCenter = "尺寸"; propertySet.strType = "5";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "內部半徑"; propertySet.strEnd = "m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        // The value is rounded by formatting it with Lab3D.strNumberRule and parsing it back.
        // Radius, outer radius and width exclude 0, so they must be positive.
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = 0; propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "外部半徑"; propertySet.strEnd = "m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[1].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = 0; propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "軌道寬度"; propertySet.strEnd = "m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[2].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = 0; propertySet.isdminInclude = false;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z軸位移"; propertySet.strEnd = "m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[7].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        // The Z offset and both angles are in effect unbounded in either direction.
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "側牆高度"; propertySet.strEnd = "m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[3].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        // A wall height of 0 is allowed and builds no walls, since Refresh needs it to exceed
        // |fRMax|.
        propertySet.dmin = 0; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = false;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "起始角度"; propertySet.strEnd = "°"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[8].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "終止角度"; propertySet.strEnd = "°"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[9].ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        // 标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty; propertySet.strCenter = "位置"; propertySet.strType = "5";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X"; propertySet.strEnd = " m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//必须先设置成true
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y"; propertySet.strEnd = " m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//必须先设置成true
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z"; propertySet.strEnd = " m"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//必须先设置成true
        propertySet.dmin = -float.MaxValue; propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        // 分隔线
        propertySet = new PropertySet();
        propertySet.strType = "4";
        Lab3D.propertySets.Add(propertySet);

        // 标题
        propertySet = new PropertySet();
        propertySet.strName = string.Empty; propertySet.strCenter = "角度"; propertySet.strType = "5";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rX"; propertySet.strEnd = "°"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        // Rotations are limited to -360 to 360 degrees.
        propertySet.dmin = -360; propertySet.isdminInclude = true;
        propertySet.dmax = 360; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rY"; propertySet.strEnd = "°"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = -360; propertySet.isdminInclude = true;
        propertySet.dmax = 360; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rZ"; propertySet.strEnd = "°"; propertySet.strType = "F"; propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true; //必须先设置成true
        propertySet.dmin = -360; propertySet.isdminInclude = true;
        propertySet.dmax = 360; propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
    #endregion
    #region ApplyPropertyPanel 套用牛顿设定变更
    /// <summary>
    /// Reads the panel back in the order SetPropertyPanel built it, skipping heading and separator
    /// entries with a bare itemPosition++. It then copies base to working values, recomputes the
    /// scene-unit fields, places the transform and rebuilds.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int itemPosition = 0;
        itemPosition++;
        // itemPosition is 1 here after skipping the first heading, and each read advances it by
        // one.
        labObj.showName = Lab3D.propertySets[itemPosition++].strProperty;
        labObj.dNewtonDatas0[5] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[6] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[4] = Lab3D.propertySets[itemPosition++].dProperty;
        itemPosition++;
        labObj.colObject = Lab3D.propertySets[itemPosition++].colProperty;
        labObj.colorDates[0] = Lab3D.propertySets[itemPosition++].colProperty;
        itemPosition++;
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[2] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[7] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[3] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[8] = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.dNewtonDatas0[9] = Lab3D.propertySets[itemPosition++].dProperty;
        // A radius of zero or below is stored as 0.
        if (labObj.dNewtonDatas0[0] <= 0)
        {
            labObj.dNewtonDatas0[0] = 0;
        }
        if (labObj.dNewtonDatas0[1] <= 0)
        {
            labObj.dNewtonDatas0[1] = 0;
        }
        // Skips heading 16 and reads X, Y and Z from entries 17 to 19. Entries 20 and 21
        // (separator and heading) are skipped before the rotations at 22 to 24.
        itemPosition++;
        labObj.x0 = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.y0 = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.z0 = Lab3D.propertySets[itemPosition++].dProperty;
        itemPosition++;
        itemPosition++;
        labObj.rx0 = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.ry0 = Lab3D.propertySets[itemPosition++].dProperty;
        labObj.rz0 = Lab3D.propertySets[itemPosition++].dProperty;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];

        // Uses the same conversion as PreparObjDatasForRun, so the Refresh below builds from the
        // new values.
        fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
        fRMax = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);
        fHeightSide = (float)(labObj.dNewtonDatas[3] / NewtonCommon.dScale);
        fDistanceZ = (float)(labObj.dNewtonDatas[7] / NewtonCommon.dScale);
        fRadStart = (float)(labObj.dNewtonDatas[8]);
        fRadEnd = (float)(labObj.dNewtonDatas[9]);

        // Moves the transform to the new base pose. In state 0, the next Update aligns the
        // Rigidbody with it.
        transform.position = new Vector3((float)(labObj.x * 1f / NewtonCommon.dScale), (float)(labObj.y * 1f / NewtonCommon.dScale), (float)(labObj.z * 1f / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));

        Refresh();
    }

    #endregion
}
