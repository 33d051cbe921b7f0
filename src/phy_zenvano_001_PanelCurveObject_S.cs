/*
 * Draws an interactive graph panel in Unity UI and records live data into it. It shows an axis
 * grid with numeric labels, curves of type "表格" built from stored points, and curves of type
 * "实时曲线" that gain a point on each FixedUpdate while recording. Awake creates a LabObjectCurve and
 * registers it in Lab3D.labObjs, and OnDestroy removes it again. That object holds the view state
 * the refresh methods read: center, pixel scales, unit scales, grid flags and curves. Each drawn
 * element is a clone of a template, tagged by a name prefix ("_Curve_", "_Table_",
 * "GrPanelToggle", "GrPanelY", "PanelXNumber" and so on) so each refresh can delete its own clones
 * before redrawing. The buttons move iRecordState between 0 (stopped), 1 (recording) and 2
 * (paused).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public GameObject and Text fields are never assigned in this class, so they must be set
/// before Start, whose first refresh dereferences them.
/// </summary>
public class phy_zenvano_001_PanelCurveObject_S : MonoBehaviour
{
    // Panel：坐标系---------------------------------------------------------------
    public GameObject gmePanelBody;
    /// <summary>
    /// FixedUpdate moves the X axis vertically to centerY and the Y axis horizontally to centerX,
    /// so grid clones parented under them follow the origin.
    /// </summary>
    public GameObject gmePanelX, gmePanelY;
    public GameObject gmePanelXCross, gmePanelYCross;
    /// <summary>
    /// Templates for grid lines, cloned under their own parent. Clones are only deleted if they end
    /// up under gmePanelX ("GrPanelY…") or gmePanelY ("GrPanelX…"), so gmePanelXSub should sit
    /// under gmePanelX and gmePanelYSub under gmePanelY.
    /// </summary>
    public GameObject gmePanelXSub, gmePanelYSub;
    /// <summary>
    /// Templates for tick dots. ReFreshGrid uses them only when isShowGrid is off.
    /// </summary>
    public GameObject gmePanelXSubDot, gmePanelYSubDot;
    /// <summary>
    /// Axis titles, filled from labObjCurve.strX and strY in ReFreshGrid.
    /// </summary>
    public Text textX, textY;
    /// <summary>
    /// Templates for tick labels. ReFreshGrid deletes "PanelYNumber" clones under gmePanelY and
    /// "PanelXNumber" clones under gmePanelX, so the templates' parents should be those axes.
    /// </summary>
    public Text textXNumber, textYNumber;
    /// <summary>
    /// ReFreshGrid places these one unit from the origin, at centerX + fScalePixelX and centerY +
    /// fScalePixelY, so they mark the current pixel length of one grid step.
    /// </summary>
    public GameObject gmePixelScaleX, gmePixelScaleY;
    // Panel：列表子控件
    public GameObject gmeToggleIsShow;
    // Panel：底线---------------------------------------------------------------
    public GameObject gmePanelBaseLine;
    /// <summary>
    /// Template for curve points, rotated 45° on each clone.
    /// </summary>
    public GameObject gmePanelBaseDot;
    // Panel：按钮控制台------------------------------
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// Switched between "恢复" and "暂停" by OnButtonPauseClick.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Pixel position of the graph origin inside gmePanelBody. A value v is drawn at v *
    /// fScalePixelX / fScaleX + centerX. For example v = 2, fScalePixelX = 50, fScaleX = 1 and
    /// centerX = -100 gives x = 0.
    /// </summary>
    public float centerX;            // 拖动中心点:x坐标
    public float centerY;            // 拖动中心点:y坐标
    /// <summary>
    /// Holds two different things. During an origin drag it is the center minus the mouse position
    /// at press. During an x-scale drag it is the mouse x at press.
    /// </summary>
    public float relativeX;          // 相对点:x坐标
    public float relativeY;          // 相对点:y坐标
    /// <summary>
    /// fScalePixelX at the moment the scale drag began. The drag adds mouse movement to this value,
    /// not to the running value.
    /// </summary>
    private float fOldScalePixelX;   // 原始x像素放大倍数
    private float fOldScalePixelY;   // 原始y像素放大倍数
    /// <summary>
    /// Last seen gmePanelBody size. FixedUpdate compares it with the current size to detect a
    /// resize, and ReFreshGrid and ReFreshCurveList use it as the panel extent.
    /// </summary>
    private float oldWidth;          // 对象中心化优化使用
    private float oldHeight;         // 对象中心化优化使用

    /// <summary>
    /// Holds the panel's view state and curves. The same instance goes to Lab3D.labObjs and to the
    /// setting panel.
    /// </summary>
    public LabObjectCurve labObjCurve; //本对象的LabObject进行保存

    private float fStepTimeForRecord;            // 记录点之间时间的步长
    /// <summary>
    /// fRecordTime is the seconds of recording so far, measured with Time.time and not counting
    /// paused spans. It becomes the t value of new points.
    /// </summary>
    private float fOldTime, fRecordTime;         // 实时曲线手动记录上一帧的时间
    /// <summary>
    /// Moved forward by each pause's length on resume, so Time.time - fStartRecordTime skips paused
    /// time.
    /// </summary>
    private float fStartRecordTime;               // 开始/恢复记录的时间
    /// <summary>
    /// Time.time when the current pause began. It is read only on resume.
    /// </summary>
    private float fPauseRecordTime;               // 暂停开始的时间

    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by FixedUpdate after one full redraw.
    /// </summary>
    private bool isToggleChanged;                // 显示/隐藏子项时，刷新一次面板
    private bool isDraging;                      // 是否拖动过坐标系

    // -----------------------start函数--------------------------------
    void Awake()
    {
        // Start later renames the GameObject again to labObjCurve.name.
        this.gameObject.name = "Panel_Curve_Monitor";
        // The object is registered in Lab3D.labObjs here and removed in OnDestroy, so its entry
        // lives as long as this component.
        labObjCurve = new LabObjectCurve();       // 当前曲线--面板
        this.labObjCurve.gmeObj = this.gameObject;              // 图形界面的中GameObject的挂钩

        // This is the outer panel's size, not gmePanelBody's. FixedUpdate updates it after a
        // resize.
        this.labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(this.labObjCurve); // 类型LabObject

        // Start writes labObjCurve.anchoredPosition back to the RectTransform. A position stored
        // in labObjCurve between Awake and Start therefore moves the panel; otherwise it stays
        // where it is.
        this.labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
    /// <summary>
    /// Rebuilds the view from labObjCurve: recording is reset to stopped, and the position, name
    /// and origin come from the stored values before the first full refresh.
    /// </summary>
    public void Start()
    {
        this.labObjCurve.iRecordState = 0;
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = this.labObjCurve.anchoredPosition;
        this.labObjCurve.gmeObj.name = this.labObjCurve.name;

        // Must be read before OnButtonRefreshClick, because ReFreshGrid and ReFreshCurveList use
        // these values as panel size. Setting them here also keeps FixedUpdate from treating the
        // first step as a resize.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        // Draws the grid, list, table curves and live curves once for the restored state.
        OnButtonRefreshClick();           // 初始化界面元素
    }
    // 主体函数---------------------------------------------------------------
    private void FixedUpdate()
    {
        // Copied every step so the stored position follows the panel when it is moved.
        this.labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        // Panel：坐标轴跟随中心点--------------------
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Panel：按钮控制台----------------
        // 记录数据，实时画点和线
        if (labObjCurve.iRecordState == 1)
        {
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed record time excludes pauses because fStartRecordTime is pushed forward by
            // each pause's length.
            fRecordTime = Time.time - fStartRecordTime;

            // 处理每条曲线----------------------------------
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // 1.仅处理:实时曲线
                if (labObjCurve.curves[i].strDataSourceType != "实时曲线") continue;

                // 2.记录当前数据
                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                // An X named "t" takes phy_zenvano_001_QuXianSetting.instance.startTime. Other
                // names are looked up in LabProgram.BLs, an unknown name gives 0, and float.Parse
                // throws if strValue is not a number in the current culture.
                if (labObjCurve.curves[i].strNameX == "t")
                    curveData.fDataX = phy_zenvano_001_QuXianSetting.instance.startTime;
                else
                {
                    int nIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (nIndex == -1)
                        curveData.fDataX = 0;
                    else
                        curveData.fDataX = float.Parse(LabProgram.BLs[nIndex].strValue);
                }
                // A Y named "t" takes the elapsed record time. Any other name takes
                // phy_zenvano_001_QuXianSetting.instance.velocity, whatever strNameY is.
                if (labObjCurve.curves[i].strNameY == "t")
                    curveData.fDataY = fRecordTime;
                else
                    curveData.fDataY = phy_zenvano_001_QuXianSetting.instance.velocity;
                curveData.fTime = fRecordTime;
                // Points collect for the whole recording. They are cleared only when recording
                // starts from state 0, or by OnButtonClearClick.
                labObjCurve.curves[i].curveDatas.Add(curveData);

                // 3.第一个点单独画出
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    // The first point has no predecessor, so only a dot can be drawn. It maps to
                    // pixels like every other point, e.g. fDataX 0 with centerX 20 lands at x =
                    // 20.
                    float fDataX = labObjCurve.curves[i].curveDatas[0].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                    float fDataY = labObjCurve.curves[i].curveDatas[0].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                    // Dots are drawn only when strDrawType contains "一一" and the curve is shown.
                    // Hidden curves still record, and ReFreshCurveBL draws their full history once
                    // they are shown.
                    if (labObjCurve.curves[i].strDrawType.Contains("一一") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        // The "_Curve_" prefix lets ReFreshCurveBL and OnButtonClearClick find and
                        // delete this clone.
                        gmeDot.name = "_Curve_" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1, 1, 1);
                        gmeDot.transform.Rotate(new Vector3(0, 0, 45f));
                        gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fDataX, fDataY);
                    }
                }

                // 4.最新的两个点之间画点和线
                if (labObjCurve.curves[i].curveDatas.Count <= 1) continue;
                int nListCount = labObjCurve.curves[i].curveDatas.Count;

                // Converts the previous and newest points to panel pixels with the current center
                // and scales. A later pan or zoom goes through ReFreshCurveBL to redraw the whole
                // history.
                float fDataXOld = labObjCurve.curves[i].curveDatas[nListCount - 2].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                float fDataYOld = labObjCurve.curves[i].curveDatas[nListCount - 2].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                float fDataXNew = labObjCurve.curves[i].curveDatas[nListCount - 1].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                float fDataYNew = labObjCurve.curves[i].curveDatas[nListCount - 1].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;

                // Because the origin sits at the body center, the body's edges lie at ±width/2 and
                // ±height/2. For example, with width 400 a segment whose ends have x = -250 and x
                // = -210 lies left of -200 and is skipped.
                float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                // 两点都在框外同一侧不处理
                if (fDataXOld < -fWidth / 2 && fDataXNew < -fWidth / 2) continue;
                if (fDataXOld > fWidth / 2 && fDataXNew > fWidth / 2) continue;
                if (fDataYOld < -fHeight / 2 && fDataYNew < -fHeight / 2) continue;
                if (fDataYOld > fHeight / 2 && fDataYNew > fHeight / 2) continue;

                // >:克隆GrphPanel子项：点
                if (labObjCurve.curves[i].strDrawType.Contains("一一") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmeDot = Instantiate(gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = "_Curve_" + labObjCurve.curves[i].strShowName + "_" + 0;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1, 1, 1);
                    gmeDot.transform.Rotate(new Vector3(0, 0, 45f));
                    gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fDataXNew, fDataYNew);
                }

                // >:克隆GrphPanel子项：线
                if (labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
                {
                    // The line is the template Image resized to the segment length and 1.3 px
                    // thick, rotated to the segment angle and centered on the midpoint. For
                    // example, (0,0)→(30,40) gives length 50 centered at (15,20).
                    GameObject gmeCopy = Instantiate(gmePanelBaseLine);
                    gmeCopy.SetActive(true);
                    gmeCopy.name = "_Curve_" + labObjCurve.curves[i].strShowName + "_" + nListCount;
                    gmeCopy.transform.SetParent(gmePanelBody.transform);
                    gmeCopy.transform.localScale = new Vector3(1, 1, 1);

                    // Math3D.XYToRad takes the segment's x and y deltas, and its result is turned
                    // into degrees for Transform.Rotate.
                    float fAngle = Math3D.XYToRad(fDataXNew - fDataXOld, fDataYNew - fDataYOld);
                    float fLength = Mathf.Sqrt((fDataXNew - fDataXOld) * (fDataXNew - fDataXOld) + (fDataYNew - fDataYOld) * (fDataYNew - fDataYOld));

                    gmeCopy.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    // Transform.Rotate adds to the current rotation, so the rotation is reset
                    // first to make the angle absolute.
                    gmeCopy.transform.rotation = Quaternion.identity;
                    gmeCopy.transform.Rotate(new Vector3(0, 0, fAngle * Mathf.Rad2Deg));
                    gmeCopy.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gmeCopy.GetComponent<RectTransform>().anchoredPosition = new Vector3((fDataXNew + fDataXOld) * 0.5f, (fDataYNew + fDataYOld) * 0.5f);
                }
            }
        }

        // Panel：坐标系--------------------
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // 宽度或高度变化后强制刷新坐标系
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The stored size is the outer panel's, while the comparison above uses the body's.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // 显示/隐藏子项后刷新一次
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }
    // Panel：坐标系，拖动移动
    public void OnCoordinatePanelDown()
    {
        // Every press handler here sets these two Lab3D fields. gmePanelControlDown records this
        // panel as the one receiving the current press.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        // Dividing by lossyScale turns screen pixels into panel units. Storing the center-to-mouse
        // offset keeps the grabbed point under the cursor. For example, center 0 and mouse 300 at
        // scale 1.5 give relativeX = -200, and a drag to 450 then puts the center at 100.
        relativeX = this.centerX - Input.mousePosition.x / base.transform.lossyScale.x; //鼠标与中心点的x偏移量
        relativeY = this.centerY - Input.mousePosition.y / base.transform.lossyScale.y; //鼠标与中心点的y偏移量
    }
    public void OnCoordinatePanelDrag()
    {
        this.centerX = Input.mousePosition.x / base.transform.lossyScale.x + relativeX;   //把鼠标当前位置x偏移量赋值给x轴中心点
        this.centerY = Input.mousePosition.y / base.transform.lossyScale.y + relativeY;   //把鼠标当前位置y偏移量赋值给y轴中心点
        labObjCurve.fCenterX = this.centerX;
        labObjCurve.fCenterY = this.centerY;
        //刷新界面
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }
    // Panel：坐标系，缩放
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        // Saving both the scale and the mouse position at press makes the new scale depend only on
        // the total drag distance.
        fOldScalePixelX = labObjCurve.fScalePixelX;
        relativeX = Input.mousePosition.x / base.transform.lossyScale.x;  //鼠标按下时的x位置
    }
    public void OnScalePixelXPanelDrag()
    {
        float f = Input.mousePosition.x / base.transform.lossyScale.x;
        // The scale grows by the mouse movement in panel units. For example, a start scale of 50
        // and a drag 60 units left gives -10, which the clamp below raises to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (f - relativeX);
        // A scale of at least 10 keeps the divisor in ReFreshGrid's start index positive and
        // limits how many grid lines one refresh can create.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        //刷新界面
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    // Panel：坐标系，缩放
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        fOldScalePixelY = labObjCurve.fScalePixelY;
        relativeY = Input.mousePosition.y / base.transform.lossyScale.y;  //鼠标按下时的y位置
    }
    public void OnScalePixelYPanelDrag()
    {
        float fMousePositionRely = Input.mousePosition.y / base.transform.lossyScale.y;
        // Same rule as the x axis: the start scale plus vertical drag distance, clamped to at
        // least 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (fMousePositionRely - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        //刷新界面
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    // Panel：列表子项按下
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }
    // 切换是否显示子项--切换后面板数据需要刷新
    public void OnIsShowToggleChanged()
    {
        // Matches toggles to curves by position. This relies on ReFreshCurveList creating them in
        // curve order and on no other gmePanelBody child starting with "GrPanelToggle". There must
        // be no more toggles than curves.
        int i = 0;
        foreach (Transform itemChild in gmePanelBody.transform)
        {
            // 下标要对应上，列表子项和曲线的下标对应的
            if (!itemChild.gameObject.name.StartsWith("GrPanelToggle")) continue;
            labObjCurve.curves[i].isShow = itemChild.gameObject.GetComponent<Toggle>().isOn;
            i++;
        }

        // The redraw is left to the next FixedUpdate instead of happening inside the toggle
        // callback.
        isToggleChanged = true;
    }
    // 刷新界面表格
    public void ReFreshCurveTable()
    {
        // 视角变化时，根据设置面板的数据重新计算缩放
        if (CameraMain_S.IsChange)
        {
            // Works on the setting panel's LabObjectCurve and reads points 0 to 5 of its first
            // curve, so that curve needs at least six points.
            LabObjectCurve labObjSetting = phy_zenvano_001_QuXianSetting.instance.panelSetting.labObjCurve;
            if (labObjSetting.curves[0].curveDatas.Count > 0 && labObjSetting.curves[0].curveDatas[5].fDataX > 0)
            {
                // The x unit comes from point 5's X: fDataX*100/4 + 1, truncated and divided by
                // 100. For example, fDataX 8 gives 201 and so a unit of 2.01.
                float fScaleX = labObjSetting.curves[0].curveDatas[5].fDataX * 100f / 4f + 1f;
                labObjSetting.fScaleX = (int)fScaleX / 100f;

                // The y unit comes from the largest Y among the first six points, floored at 0.
                // For example, max 6 gives 6*10/3 + 1 = 21, truncated, over 10 = 2.1.
                float fMaxY = 0;
                for (int c = 0; c < 6; c++)
                {
                    if (labObjSetting.curves[0].curveDatas[c].fDataY > fMaxY)
                        fMaxY = labObjSetting.curves[0].curveDatas[c].fDataY;
                }
                float fScaleY = fMaxY * 10f / 3f + 1f;
                labObjSetting.fScaleY = (int)fScaleY / 10f;
            }
            // Redraws this panel's grid after the setting panel's scales were recomputed.
            ReFreshGrid();
        }

        // Panel：表格
        // 1.清除所有表格的点和线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_Table_")) // name有前缀标识
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 2.单个曲线处理
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) continue;
            if (labObjCurve.curves[i].strDataSourceType != "表格") continue;

            // After scaling, fDataX and fDataY hold pixel positions, so the Old values carried
            // between iterations are pixels.
            float fDataX = -1, fDataY = -1, fDataXOld = -1, fDataYOld = -1;
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                fDataX = labObjCurve.curves[i].curveDatas[j].fDataX;
                fDataY = labObjCurve.curves[i].curveDatas[j].fDataY;

                // >:克隆GrphPanel子项：点(负值不显示)
                GameObject gmeDot = Instantiate(gmePanelBaseDot);
                // A dot is created for every point, but points with a negative coordinate stay
                // inactive. It still carries the "_Table_" name, so the next refresh deletes it.
                gmeDot.SetActive(fDataX >= 0 && fDataY >= 0);

                fDataX = fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                fDataY = fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;

                gmeDot.name = "_Table_" + labObjCurve.curves[i].strShowName + "_" + j;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                // localRotation is reset because Transform.Rotate adds to the existing rotation.
                gmeDot.transform.localRotation = Quaternion.identity;
                gmeDot.transform.Rotate(new Vector3(0, 0, 45f));
                gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fDataX, fDataY);
                // SetParent keeps world position by default, so z is forced to 0 to keep the clone
                // in the panel plane.
                gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0f);

                // >:克隆GrphPanel子项：线(仅有效数据之间)
                if (j > 0 && j < phy_zenvano_001.instance.goodData)
                {
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = "_Table_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);

                    float fLength = Mathf.Sqrt((fDataX - fDataXOld) * (fDataX - fDataXOld) + (fDataY - fDataYOld) * (fDataY - fDataYOld));
                    float fAngle = Math3D.XYToRad(fDataX - fDataXOld, fDataY - fDataYOld);

                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    gmeLine.transform.localRotation = Quaternion.identity;
                    gmeLine.transform.Rotate(new Vector3(0, 0, fAngle * Mathf.Rad2Deg));
                    gmeLine.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((fDataX + fDataXOld) * 0.5f, (fDataY + fDataYOld) * 0.5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0f);
                }

                fDataXOld = fDataX;
                fDataYOld = fDataY;
            }
        }
        // Runs after every table redraw, including when no curve is of type "表格".
        phy_zenvano_001_QuXianSetting.instance.SetZZero();
    }
    // 刷新实时曲线
    private void ReFreshCurveBL()
    {
        // 1.清除所有实时曲线的点和线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_Curve_")) // name有前缀标识
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 2.单个曲线处理
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) continue;
            if (labObjCurve.curves[i].strDataSourceType != "实时曲线") continue;
            // Curves without both variable names are not drawn.
            if (labObjCurve.curves[i].strNameX == string.Empty) continue;
            if (labObjCurve.curves[i].strNameY == string.Empty) continue;

            float fDataXOld = 0, fDataYOld = 0, fDataX = 0, fDataY = 0;
            float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // Seeding Old with the first point makes the bounds test at j = 0 compare that point
            // with itself. The j > 0 test keeps a line from being drawn there.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                fDataXOld = labObjCurve.curves[i].curveDatas[0].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                fDataYOld = labObjCurve.curves[i].curveDatas[0].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
            }
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                fDataX = labObjCurve.curves[i].curveDatas[j].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                fDataY = labObjCurve.curves[i].curveDatas[j].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;

                // >:克隆GrphPanel子项：点
                if (labObjCurve.curves[i].strDrawType.Contains("一一"))
                {
                    GameObject gmeDot = Instantiate(gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = "_Curve_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1, 1, 1);
                    gmeDot.transform.Rotate(new Vector3(0, 0, 45f));
                    gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fDataX, fDataY);
                }

                // 两点都在框外同一侧不画线
                bool isOutside = (fDataXOld < -fWidth / 2 && fDataX < -fWidth / 2) ||
                                 (fDataXOld > fWidth / 2 && fDataX > fWidth / 2) ||
                                 (fDataYOld < -fHeight / 2 && fDataY < -fHeight / 2) ||
                                 (fDataYOld > fHeight / 2 && fDataY > fHeight / 2);

                // >:克隆GrphPanel子项：线
                if (!isOutside && j > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
                {
                    GameObject gmeCopy = Instantiate(gmePanelBaseLine);
                    gmeCopy.SetActive(true);
                    gmeCopy.name = "_Curve_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeCopy.transform.SetParent(gmePanelBody.transform);
                    gmeCopy.transform.localScale = new Vector3(1, 1, 1);

                    float fLength = Mathf.Sqrt((fDataX - fDataXOld) * (fDataX - fDataXOld) + (fDataY - fDataYOld) * (fDataY - fDataYOld));
                    float fAngle = Math3D.XYToRad(fDataX - fDataXOld, fDataY - fDataYOld);

                    gmeCopy.transform.rotation = Quaternion.identity;
                    gmeCopy.transform.Rotate(new Vector3(0, 0, fAngle * Mathf.Rad2Deg));
                    gmeCopy.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gmeCopy.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    gmeCopy.GetComponent<RectTransform>().anchoredPosition = new Vector3((fDataX + fDataXOld) * 0.5f, (fDataY + fDataYOld) * 0.5f);
                }

                fDataXOld = fDataX;
                fDataYOld = fDataY;
            }
        }
    }
    // 刷新界面列表子项
    private void ReFreshCurveList()
    {
        // 1.清除所有列表子项
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("GrPanelToggle")) continue;
            DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            i--;
        }

        // 2.按显示位置生成列表子项
        if (labObjCurve.strShowWhere == "左上")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeItemToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeItemToggle.SetActive(true);
                gmeItemToggle.name = "GrPanelToggle" + labObjCurve.curves[i].strShowName;
                gmeItemToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeItemToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows are spaced 15 units apart, starting 10 down. For example, the third toggle
                // (i = 2) is at y = -40.
                gmeItemToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Text itemChildText = Lab3D.GetChildGameObjectByName(gmeItemToggle, "Label").GetComponent<Text>();
                itemChildText.text = labObjCurve.curves[i].strShowName;
                itemChildText.color = labObjCurve.curves[i].colFront;
                gmeItemToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右上")
        {
            // Right-aligned layouts take two passes: first create the toggles and record the
            // widest label's preferredWidth, then position all of them from that width.
            float fMaxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeItemToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeItemToggle.SetActive(true);
                gmeItemToggle.name = "GrPanelToggle" + labObjCurve.curves[i].strShowName;
                gmeItemToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeItemToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeItemToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Text itemChildText = Lab3D.GetChildGameObjectByName(gmeItemToggle, "Label").GetComponent<Text>();
                itemChildText.text = labObjCurve.curves[i].strShowName;
                itemChildText.color = labObjCurve.curves[i].colFront;
                gmeItemToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float fWidth = itemChildText.preferredWidth;
                if (fWidth > fMaxWidth) fMaxWidth = fWidth;
            }
            // 按最宽的标题靠右排列
            int nSubItem = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject itemChild = gmePanelBody.transform.GetChild(i).gameObject;
                if (!itemChild.name.StartsWith("GrPanelToggle")) continue;
                // x = oldWidth - fMaxWidth*0.6*1.2 - 20. For example, oldWidth 400 and fMaxWidth
                // 100 give 308. The 0.6 matches the label scale set on the next line.
                itemChild.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 20f, -10 - 15 * nSubItem);
                // Child index 1 of the toggle clone is scaled to 0.6 with font size 28, so the
                // toggle template's child order must keep that element second.
                itemChild.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                itemChild.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                nSubItem++;
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeItemToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeItemToggle.SetActive(true);
                gmeItemToggle.name = "GrPanelToggle" + labObjCurve.curves[i].strShowName;
                gmeItemToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeItemToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows start 10 above -oldHeight and stack upward. For example, with oldHeight 300
                // the second toggle is at y = -275.
                gmeItemToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Text itemChildText = Lab3D.GetChildGameObjectByName(gmeItemToggle, "Label").GetComponent<Text>();
                itemChildText.text = labObjCurve.curves[i].strShowName;
                itemChildText.color = labObjCurve.curves[i].colFront;
                gmeItemToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            float fMaxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeItemToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeItemToggle.SetActive(true);
                gmeItemToggle.name = "GrPanelToggle" + labObjCurve.curves[i].strShowName;
                gmeItemToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeItemToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeItemToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Text itemChildText = Lab3D.GetChildGameObjectByName(gmeItemToggle, "Label").GetComponent<Text>();
                itemChildText.text = labObjCurve.curves[i].strShowName;
                itemChildText.color = labObjCurve.curves[i].colFront;
                gmeItemToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float fWidth = itemChildText.preferredWidth;
                if (fWidth > fMaxWidth) fMaxWidth = fWidth;
            }
            // 按最宽的标题靠右下排列
            int nSubItem = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject itemChild = gmePanelBody.transform.GetChild(i).gameObject;
                if (!itemChild.name.StartsWith("GrPanelToggle")) continue;
                // Same right alignment as "右上" with an 18 margin. The label scale and font are
                // left as the template has them.
                itemChild.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 18f, -oldHeight + 10 + 15 * nSubItem);
                nSubItem++;
            }
        }
    }
    // Panel：坐标系，绘制网格线和刻度
    public void ReFreshGrid()
    {
        // Panel：坐标轴颜色和标识
        gmePanelX.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;
        gmePanelY.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;
        // These positions follow the current center and scales, so the markers stay one grid step
        // from the origin.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX + this.labObjCurve.fScalePixelX, this.centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX, this.centerY + this.labObjCurve.fScalePixelY);

        // 删掉所有网格线和刻度再重新进行Instantiate
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            string strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("GrPanelY") || strName.StartsWith("PanelYDot"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject); i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("PanelYNumber"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject); i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("GrPanelX") || strName.StartsWith("PanelXDot"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject); i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("PanelXNumber"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject); i--;
            }
        }

        // Panel：界面初始值
        float px = oldWidth;                 // 画板的宽
        float py = oldHeight;                // 画板的高
        bool isFirst;

        // 横线，从画板底部到顶部---------------------------------------------
        int nStartY = (int)((-this.centerY - py / 2) / this.labObjCurve.fScalePixelY);
        isFirst = true;
        for (int k = nStartY; py / 2 + this.centerY + this.labObjCurve.fScalePixelY * k <= py; k++)
        {
            // 第一条横线下方的细分线
            if (isFirst)
            {
                isFirst = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmeLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeLine.name = "GrPanelY" + k;
                        gmeLine.SetActive(true);
                        gmeLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub lines fall every tenth of a step, e.g. every 5 px when fScalePixelY
                        // is 50. They are 30% thick at alpha 0.125, against 0.25 for major lines.
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, this.labObjCurve.fScalePixelY * k - this.labObjCurve.fScalePixelY / 10 * m);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(px, 1f);
                    }
                }
            }

            // At k = 0 the axis itself takes the place of the major line, so only the sub lines
            // above it are drawn.
            if (k == 0)
            {
                // 原点处只画细分线(主线为坐标轴)
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int o = 1; o <= 9; o++)
                    {
                        GameObject gmeLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeLine.name = "GrPanelY" + k;
                        gmeLine.SetActive(true);
                        gmeLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, this.labObjCurve.fScalePixelY * k + this.labObjCurve.fScalePixelY / 10 * o);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(px, 1f);
                    }
                }
            }
            else if (this.labObjCurve.isShowGrid)
            {
                // 主线
                GameObject gmeLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeLine.name = "GrPanelY" + k;
                gmeLine.SetActive(true);
                gmeLine.transform.SetParent(gmePanelXSub.transform.parent);
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, this.labObjCurve.fScalePixelY * k);
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(px, 1f);
                // 细分线
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int n = 1; n <= 9; n++)
                    {
                        GameObject gmeSubLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSubLine.name = "GrPanelY" + k;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSubLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, this.labObjCurve.fScalePixelY * k + this.labObjCurve.fScalePixelY / 10 * n);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(px, 1f);
                    }
                }
            }
            else if (k != 1)
            {
                // 不显示网格时，在y轴上画刻度点
                GameObject gmeDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeDot.name = "PanelYDot" + k;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
                // The dot is a child of gmePanelX, which does not move horizontally, so centerX is
                // added to put it on the Y axis.
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX + 1, this.labObjCurve.fScalePixelY * k);
            }

            // y轴标注数字
            GameObject gmeYCopy = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeYCopy.SetActive(true);
            gmeYCopy.name = "PanelYNumber" + k;
            gmeYCopy.transform.SetParent(textYNumber.transform.parent);
            gmeYCopy.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            gmeYCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -py / 2 - 9 + this.centerY + this.labObjCurve.fScalePixelY * k);
            gmeYCopy.GetComponent<Text>().color = labObjCurve.colFront;
            gmeYCopy.GetComponent<Text>().text = (k * this.labObjCurve.fScaleY).ToString();
        }

        // 竖线，从画板左侧到右侧---------------------------------------------
        int nStartX = (int)((-this.centerX - px / 2) / this.labObjCurve.fScalePixelX);
        isFirst = true;
        for (int q = nStartX; px / 2 + this.centerX + this.labObjCurve.fScalePixelX * q <= px; q++)
        {
            // 第一条竖线左侧的细分线
            if (isFirst)
            {
                isFirst = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int s = 1; s <= 9; s++)
                    {
                        GameObject gmeLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeLine.name = "GrPanelX" + q;
                        gmeLine.SetActive(true);
                        gmeLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * q - this.labObjCurve.fScalePixelX / 10 * s, 0);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, py);
                    }
                }
            }

            if (q == 0)
            {
                // 原点处只画细分线(主线为坐标轴)
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int u = 1; u <= 9; u++)
                    {
                        GameObject gmeLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeLine.name = "GrPanelX" + q;
                        gmeLine.SetActive(true);
                        gmeLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * q + this.labObjCurve.fScalePixelX / 10 * u, 0);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, py);
                    }
                }
            }
            else if (this.labObjCurve.isShowGrid)
            {
                // 主线
                GameObject gmeLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeLine.name = "GrPanelX" + q;
                gmeLine.SetActive(true);
                gmeLine.transform.SetParent(gmePanelYSub.transform.parent);
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * q, 0);
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, py);
                // 细分线
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int t = 1; t <= 9; t++)
                    {
                        GameObject gmeSubLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSubLine.name = "GrPanelX" + q;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSubLine.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * q + this.labObjCurve.fScalePixelX / 10 * t, 0);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, py);
                    }
                }
            }
            else if (q != 1)
            {
                // 不显示网格时，在x轴上画刻度点
                GameObject gmeDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeDot.name = "PanelXDot" + q;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * q, this.centerY + 1);
            }

            // x轴标注数字(原点处不重复标注)
            if (q != 0)
            {
                GameObject gmeXCopy = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeXCopy.SetActive(true);
                gmeXCopy.name = "PanelXNumber" + q;
                gmeXCopy.transform.SetParent(textXNumber.transform.parent);
                gmeXCopy.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                gmeXCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(-px / 2 + this.centerX + this.labObjCurve.fScalePixelX * q, -4);
                gmeXCopy.GetComponent<Text>().color = labObjCurve.colFront;
                gmeXCopy.GetComponent<Text>().text = (q * this.labObjCurve.fScaleX).ToString();
            }
        }
    }
    /// <summary>
    /// Removes the entry Awake added, so Lab3D.labObjs holds no object for a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(this.labObjCurve);
    }

    /// <summary>
    /// From state 0 this starts a fresh recording. From state 2 it resumes, and it does nothing
    /// while recording. Setting and Record are disabled, and Pause and Stop enabled, for both
    /// starts.
    /// </summary>
    public void OnButtonRecordClick()
    {
        // 正在记录时不处理
        if (labObjCurve.iRecordState == 1) return;

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // 启动记录
        if (labObjCurve.iRecordState == 0)
        {
            // 清除实时曲线的旧数据
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only live data is cleared; points of "表格" curves stay.
                if (labObjCurve.curves[i].strDataSourceType == "实时曲线")
                    labObjCurve.curves[i].curveDatas.Clear();
            }
            // Called while still in state 0, so the old "_Curve_" clones are removed before new
            // points arrive.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            // This is always 0 at start. FixedUpdate recomputes it from fStartRecordTime on each
            // step.
            fRecordTime = Time.time - fStartRecordTime;
        }
        // 暂停后恢复记录
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;
            float f = Time.time - fPauseRecordTime;      // 记录暂停阶段时间
            // For example, pausing at Time.time 10 with start 0 and resuming at 12 moves start to
            // 2, so the record time continues from 10.
            fStartRecordTime += f;                       // 新的记录开始点要在暂停时间上加上暂停时间
        }
    }
    /// <summary>
    /// In state 1 this pauses and in state 2 it resumes, with the label switching accordingly. In
    /// state 0 only the button states change.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;  //暂停后，只能停止
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            labObjCurve.iRecordState = 2; //记录时暂停
            textButtonPause.text = "恢复";
            fPauseRecordTime = Time.time;                     // 暂停开始阶段时间点
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;//正常记录
            textButtonPause.text = "暂停";
            float f = Time.time - fPauseRecordTime;      // 记录暂停阶段时间
            fStartRecordTime += f;                       // 新的记录开始点要在暂停时间上加上暂停时间
        }
    }
    /// <summary>
    /// Returns to state 0 but keeps the recorded points. They are cleared when the next recording
    /// starts.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = false;

        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
            labObjCurve.iRecordState = 0;  //停止
    }
    /// <summary>
    /// Removes the drawn clones and the points of every curve, both table and live, without
    /// changing iRecordState. During recording the next new point becomes a lone first dot.
    /// </summary>
    public void OnButtonClearClick()
    {
        // 清除面板上的曲线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_Curve_")) continue;
            DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            i--;
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_Table_")) continue;
            DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            i--;
        }
        // 清除所有记录的点
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }
    /// <summary>
    /// Opens at most one setting panel: an existing child of "lookAtRootObj" whose name starts with
    /// "Lab001_QXSet" stops creation.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject panelFormParent = GameObject.Find("lookAtRootObj");
        GameObject gmeCopy = Lab3D.GetChildGameObjectStartsWith(panelFormParent, "Lab001_QXSet");
        // 设置面板已打开时不重复创建
        if (gmeCopy != null) return;

        gmeCopy = Instantiate(Resources.Load("Lab001_QXSet"), Vector3.zero, Quaternion.identity) as GameObject;
        gmeCopy.name = "Lab001_QXSet";
        gmeCopy.transform.SetParent(panelFormParent.transform);
        // The setting panel's scale is Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale on all
        // three axes.
        gmeCopy.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeCopy.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);

        // Passes this panel's labObjCurve and GameObject to the setting panel's component.
        gmeCopy.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gmeCopy.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }

    /// <summary>
    /// Runs the full rebuild in a fixed order: grid, toggle list, table curves, then live curves.
    /// ReFreshCurveTable may redraw the grid again when CameraMain_S.IsChange is set.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
