/*
 * Draws live and tabular data curves on a movable, zoomable Unity UI graph panel, and records new
 * samples while a recording state is active. Awake builds a LabObjectCurve that holds the curves,
 * scales, origin offset and record state, then registers it in Lab3D.labObjs; the settings window
 * opened from here receives the same object. Each Update moves the axes to the origin offset.
 * While recording, it appends a sample to each COMMON curve and draws only the newest dot or
 * segment, and it rebuilds everything after a resize or toggle change. Each ReFresh method deletes
 * its own children by name prefix and then recreates them, so those prefixes are the only link
 * between drawing and clearing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Data values become panel pixels by value * fScalePixel / fScale + center on each axis. So fScale
/// is the data value of one grid step and fScalePixel is that step's length in pixels, and every
/// drawing path uses this mapping. Example: with fScaleY 0.5, fScalePixelY 20 and centerY -40, a
/// value of 1.25 maps to 1.25 * 20 / 0.5 - 40 = 10.
/// </summary>
public class phy_zenvano_010_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Parent of all drawn dots, segments and show toggles. Its rect size sets the clip bounds and
    /// is tracked in oldWidth and oldHeight.
    /// </summary>
    public GameObject gmePanelBody;                                // 表格区域
    /// <summary>
    /// Horizontal axis line; Update sets its anchored y to centerY. ReFreshGrid removes old
    /// horizontal grid lines and X tick labels from its children, so gmePanelXSub and textXNumber
    /// are expected to sit under it.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis line, moved to x = centerX each frame. ReFreshGrid clears vertical grid lines
    /// and Y tick labels from its children, so gmePanelYSub and textYNumber are expected to sit
    /// under it.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates cloned by ReFreshGrid. The Sub objects become full lines and tenth-lines, and the
    /// SubDot objects become tick dots used when the full grid is hidden.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Templates for the numeric tick labels; each clone is scaled to 0.5 and shows k * fScale as
    /// its text.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// ReFreshGrid places these markers exactly one grid step (fScalePixelX or fScalePixelY) from
    /// the origin on their axis.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template for the per-curve show toggles. ReFreshCurveList parents its clones to this
    /// template's parent but later searches gmePanelBody for them, so the template is expected to
    /// sit directly under gmePanelBody.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Templates for one curve segment and one curve dot. Segments are stretched to the distance
    /// between points and rotated; dots are turned 45 degrees.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    public GameObject gmeButtonRecord;              // 记录
    public GameObject gmeButtonPause;               // 暂停
    public Text textButtonPause;                            // 暂停显示文本
    public GameObject gmeButtonStop;                // 停止
    public GameObject gmeButtonSetting;                     // 设置                       

    /// <summary>
    /// Origin offset of the axes in panel pixels. It is copied from labObjCurve.fCenterX/Y in Start
    /// and written back on drag and resize.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Scratch value shared by the press handlers. During a panel drag it holds the origin minus
    /// the pointer; during a scale drag it holds the pointer position at press.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Scale step at the moment of press. Each drag frame adds the total pointer travel to this
    /// value, not to the current step, so the change does not accumulate frame over frame.
    /// </summary>
    private float fOldScalePixelX;     //比例/小面积
    private float fOldScalePixelY;     //比例/小面积
    /// <summary>
    /// ReFreshGrid and ReFreshCurveList size everything from these stored values rather than the
    /// live rect, so Update must refresh them before redrawing.
    /// </summary>
    private float oldWidth;         // 曲线区域的宽度
    private float oldHeight;        // 曲线区域的高度  

    public LabObjectCurve labObjCurve;                      // 要展示的对象
    /// <summary>
    /// Compared in Update with the real time elapsed since fOldTime to decide whether a sample is
    /// taken this frame.
    /// </summary>
    private float fStepTimeForRecord;  // 间隔时间
    private float fOldTime;            // 上次记录数据的时间点        
    /// <summary>
    /// Seconds recorded so far, measured with Time.time from fStartRecordTime. It is the Y value of
    /// "Time" curves and the fTime of every sample.
    /// </summary>
    private float fRecordTime;         // 已记录的时间
    /// <summary>
    /// Moved forward by each pause's length on resume, so paused time is not counted in
    /// fRecordTime.
    /// </summary>
    private float fStartRecordTime;    // 开始记录数据的时间点
    private float fPauseRecordTime;    // 暂停的时间点

    /// <summary>
    /// Set by OnIsShowToggleChanged; the redraw itself runs in the next Update, not inside the
    /// toggle callback.
    /// </summary>
    private bool isToggleChanged;       // Toggle要改变标志
    private float maxY;                 // 记录曲线y的最大值
    /// <summary>
    /// 控制什么时候可以刷新匹配数据和UI
    /// </summary>
    private bool canUpdateRefresh = false;

    /// <summary>
    /// 控制什么时候可以刷新匹配数据和UI
    /// 等待一段时间后才允许再次刷新
    /// </summary>
    private bool waitUpdateRefresh = false;

    /// <summary>
    /// 标记当前是否处于拖拽状态吧
    /// </summary>
    private bool isDraging = false;
    // 初始化
    void Awake()
    {
        // Start reads fCenterX, fCenterY, anchoredPosition and name back from this object, so
        // whatever it holds when Start runs decides the initial view.
        labObjCurve = new LabObjectCurve();                                   // 构造函数

        labObjCurve.gmeObj = this.gameObject;
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        // Registered here and removed in OnDestroy, so the list holds this curve object only while
        // the panel exists.
        Lab3D.labObjs.Add(labObjCurve);
        // Start renames the object again to labObjCurve.name, because gmeObj is this same
        // GameObject.
        this.gameObject.name = "CurveObject";
        maxY = 0;

        canUpdateRefresh = false;

        // Starts true so the first Y-scale change while recording can redraw at once. After each
        // such redraw, the WaitUpdateRefresh coroutine sets it back to true 0.2 seconds later.
        waitUpdateRefresh = true;
    }

    // Use this for initialization
    public void Start()
    {
      
        // Captures the body size before the first draw. Otherwise oldWidth would still be 0 and
        // the resize check in Update would trigger a second full redraw on the first frame.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // Record states used throughout: 0 idle, 1 recording, 2 paused.
        labObjCurve.iRecordState = 0;
        // 如果labObjCurve存在，就继续使用曲线对象
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Draws everything once. Later frames only add to it, unless a resize, toggle change, drag
        // or scale change triggers a rebuild.
        OnButtonRefreshClick();
    }

    #region /* ------- Function Methods ----------------------------------------------------------- */
    private void Update()
	{
        // Copies the panel position back every frame, so the shared object always holds where the
        // user moved the window.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // 坐标轴跟随中心点
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        // The axes are the only elements that follow centerX/Y here. Grid, ticks and curves move
        // only when a ReFresh method runs.
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // 记录状态下，按间隔时间采集数据并画出最新的一段曲线
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime >= fStepTimeForRecord)
        {
            // Time elapsed since the start, minus paused time. Example: start at 10 s, paused from
            // 15 s to 18 s, now 20 s; fStartRecordTime has become 13, so fRecordTime is 7.
            fRecordTime = Time.time - fStartRecordTime;
            // Curves before index curveNum - 1 never receive samples here; only COMMON curves from
            // that index onward are recorded.
            for (int i = phy_zenvano_010_DataSetting.curveNum - 1; i < labObjCurve.curves.Count; i++)
            {
                LabObjectCurve.Curve curve = labObjCurve.curves[i];
                if (curve.strDataSourceType != "COMMON")
                    continue;

                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                // X source: "Time" takes startTime from the data-setting instance. Any other name
                // is looked up in LabProgram.BLs and parsed, and an unknown name gives 0. A value
                // that isn't a number makes float.Parse throw, which ends this frame's loop.
                if (curve.strNameX == "Time")
                {
                    curveData.fDataX = phy_zenvano_010_DataSetting.instance.startTime;
                }
                else
                {
                    int k = LabProgram.NameToIndex(curve.strNameX);
                    if (k == -1)
                        curveData.fDataX = 0;
                    else
                        curveData.fDataX = float.Parse(LabProgram.BLs[k].strValue);
                }

                // Y source: "Time" gives the recorded seconds; any other name reads the car's
                // force, clamped to the range 0 to 5.
                if (curve.strNameY == "Time")
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    curveData.fDataY = phy_zenvano_010_Car.instance.force;
                    if (curveData.fDataY < 0)
                        curveData.fDataY = 0;
                    if (curveData.fDataY > 5f)
                        curveData.fDataY = 5f;
                    // 数值变大时，缩小Y轴比例尺
                    if (curveData.fDataY > 1.5f && 20f - (curveData.fDataY - 1.5f) / 3.5f * 10f < labObjCurve.fScalePixelY)
                    {
                        // Maps force 1.5 to 5 linearly onto a step of 20 to 10 pixels: force 3.25
                        // gives 20 - 1.75 / 3.5 * 10 = 15, and force 5 gives 10. This path only
                        // ever lowers fScalePixelY, so the axis zooms out as force peaks and stays
                        // zoomed out.
                        labObjCurve.fScalePixelY = 20f - (curveData.fDataY - 1.5f) / 3.5f * 10f;
                        maxY = curveData.fDataY;
                        // Marks a pending redraw. The flag stays set until the throttle allows a
                        // redraw, so a change made during the 0.2 s wait is redrawn at the first
                        // sample after the wait.
                        canUpdateRefresh = true;
                    }
                    if (canUpdateRefresh && waitUpdateRefresh)
                    {
                        // Runs before the new sample is added, so the redraw covers earlier
                        // samples at the new scale and the code below adds only the latest one.
                        ReFreshGrid();
                        ReFreshCurveTable();
                        ReFreshCurveBL();
                        canUpdateRefresh = false;
                        waitUpdateRefresh = false;
                        // Started by string name, so the coroutine method must keep exactly this
                        // name.
                        StartCoroutine("WaitUpdateRefresh");
                    }
                }
                curveData.fTime = fRecordTime;
                curve.curveDatas.Add(curveData);

                int curveDataCount = curve.curveDatas.Count;
                // 只有一个数据点时，画出该点
                if (curveDataCount == 1)
                {
                    // With a single sample there is no segment yet, so only a dot is placed; a
                    // Line-only curve shows nothing until its second sample.
                    float fDotX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float fDotY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (curve.strDrawType.Contains("Dot") && curve.isShow)
                    {
                        GameObject gmeCurveDot = Instantiate<GameObject>(gmePanelBaseDot);
                        gmeCurveDot.SetActive(true);
                        // ReFreshCurveBL and OnButtonClearClick delete by the "BodyCurveDot"
                        // prefix; the suffix plays no part in that.
                        gmeCurveDot.name = "BodyCurveDot" + curve.strShowName + "_" + 0;
                        gmeCurveDot.transform.SetParent(gmePanelBody.transform);
                        gmeCurveDot.transform.localScale = new Vector3(1, 1, 1);
                        gmeCurveDot.transform.localRotation = Quaternion.identity;
                        gmeCurveDot.transform.Rotate(0, 0, 45);
                        gmeCurveDot.GetComponent<Image>().color = curve.colFront;
                        gmeCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fDotX, fDotY);
                        gmeCurveDot.transform.localPosition = new Vector3(gmeCurveDot.transform.localPosition.x, gmeCurveDot.transform.localPosition.y, 0);
                    }
                }
                if (curveDataCount <= 1)
                    continue;

                // 最后两个数据点
                float fOldAxisNX = curve.curveDatas[curveDataCount - 2].fDataX;
                float fOldAxisNY = curve.curveDatas[curveDataCount - 2].fDataY;
                float fAxisNX = curve.curveDatas[curveDataCount - 1].fDataX;
                float fAxisNY = curve.curveDatas[curveDataCount - 1].fDataY;
                // Both samples are mapped with the current scale and origin. Segments drawn
                // earlier at an older scale stay where they are until a full redraw.
                fOldAxisNX = fOldAxisNX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fOldAxisNY = fOldAxisNY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                fAxisNX = fAxisNX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fAxisNY = fAxisNY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The clip test below treats the body's edges as plus or minus half its width and
                // height around 0.
                float fBodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float fBodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
                // 两点都在曲线区域同一侧之外时，不画
                if ((fOldAxisNX < -fBodyWidth / 2f && fAxisNX < -fBodyWidth / 2f) ||
                    (fOldAxisNX > fBodyWidth / 2f && fAxisNX > fBodyWidth / 2f) ||
                    (fOldAxisNY < -fBodyHeight / 2f && fAxisNY < -fBodyHeight / 2f) ||
                    (fOldAxisNY > fBodyHeight / 2f && fAxisNY > fBodyHeight / 2f))
                    continue;

                // Here the newest dot is added only when the segment passes the clip test, unlike
                // ReFreshCurveBL, which places every dot.
                if (curve.strDrawType.Contains("Dot") && curve.isShow)
                {
                    GameObject gmeCurveDot = Instantiate<GameObject>(gmePanelBaseDot);
                    gmeCurveDot.SetActive(true);
                    gmeCurveDot.name = "BodyCurveDot" + curve.strShowName + "_" + 0;
                    gmeCurveDot.transform.SetParent(gmePanelBody.transform);
                    gmeCurveDot.transform.localScale = new Vector3(1, 1, 1);
                    gmeCurveDot.transform.localRotation = Quaternion.identity;
                    gmeCurveDot.transform.Rotate(0, 0, 45);
                    gmeCurveDot.GetComponent<Image>().color = curve.colFront;
                    gmeCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fAxisNX, fAxisNY);
                    gmeCurveDot.transform.localPosition = new Vector3(gmeCurveDot.transform.localPosition.x, gmeCurveDot.transform.localPosition.y, 0);
                }

                if (curve.strDrawType.Contains("Line") && curve.isShow)
                {
                    GameObject gmeGridLineDot = Instantiate<GameObject>(gmePanelBaseLine);
                    gmeGridLineDot.SetActive(true);
                    // The segment name carries the sample count; ReFreshCurveBL and
                    // OnButtonClearClick remove segments by the "BodyCurveLineCircle" prefix.
                    gmeGridLineDot.name = "BodyCurveLineCircle" + curve.strShowName + "_" + curveDataCount;
                    gmeGridLineDot.transform.SetParent(gmePanelBody.transform);
                    gmeGridLineDot.transform.localScale = new Vector3(1, 1, 1);

                    // A segment is one image stretched to the distance between the points, rotated
                    // to their direction and centered between them. Example: from (0,0) to (30,40)
                    // it is 50 long and centered at (15,20), rotated by the angle from
                    // Math3D.XYToRad converted to degrees.
                    float x = fAxisNX - fOldAxisNX;
                    float y = fAxisNY - fOldAxisNY;
                    float r = Mathf.Sqrt(x * x + y * y);
                    float fRadius = Math3D.XYToRad(x, y);

                    // Width is the point distance; the 1.3 height is the line thickness before
                    // rotation.
                    gmeGridLineDot.GetComponent<RectTransform>().sizeDelta = new Vector2(r, 1.3f);
                    gmeGridLineDot.transform.localRotation = Quaternion.identity;
                    gmeGridLineDot.transform.Rotate(0, 0, fRadius * Mathf.Rad2Deg);
                    gmeGridLineDot.GetComponent<Image>().color = curve.colFront;
                    gmeGridLineDot.GetComponent<RectTransform>().anchoredPosition = new Vector2((fAxisNX + fOldAxisNX) * 0.5f, (fAxisNY + fOldAxisNY) * 0.5f);
                    gmeGridLineDot.transform.localPosition = new Vector3(gmeGridLineDot.transform.localPosition.x, gmeGridLineDot.transform.localPosition.y, 0);
                }
            }
        }

        // 变化了宽度或高度，整体刷新
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // Size is stored first because ReFreshGrid and ReFreshCurveList read oldWidth and
            // oldHeight, not the live rect.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // labObjCurve receives the outer panel size (this object's rect), not the body size.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        // 如果Toggle有变化，也要刷新格点表
        else if (isToggleChanged)
        {
            // Reached only when the size did not change. On a frame that also resized, the flag
            // stays set and causes another full redraw on the next frame.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }
    // 曲线面板区域按下，记下相对位置
    public void OnCoordinatePanelDown()
    {
        // Pointer positions are divided by lossyScale to get panel-local units, and storing center
        // minus pointer keeps the grabbed point under the cursor. Example at scale 1: center 0,
        // press at x 100 gives relativeX -100; dragging to 130 then sets centerX to 30.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        // The toggle and scale press handlers set this same pair of Lab3D fields to mark that this
        // panel took the pointer.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isMouseCtrlButton = true;
    }

    // 曲线面板区域拖拽，注意中心 - 滑动的相对位置
    public void OnCoordinatePanelDrag()
    {
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        // Written back at once, so labObjCurve, which the settings window also holds, sees the
        // moved origin.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // A drag rebuilds the grid, table points and live curves but not the toggle list, which
        // does not depend on the origin.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true; 
    }


    // 对X轴比例尺按下的鼠标位置 - 水平方向
    public void OnScalePixelXPanelDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        // Stores the pointer position at press; each drag frame compares against this value, not
        // against the previous frame.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;

        Lab3D.isMouseCtrlButton = true;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    // 对X轴比例尺拖拽的鼠标位置 - 水平方向(刻度变小)
    public void OnScalePixelXPanelDrag()
    {
        float fDelta = Input.mousePosition.x / transform.lossyScale.x;

        // Dragging right widens the grid step. Example: step 40 at press and the pointer moves 30
        // units left, so 40 - 30 = 10, which is then clamped up to 20.
        labObjCurve.fScalePixelX = fOldScalePixelX + (fDelta - relativeX);
        if (labObjCurve.fScalePixelX < 20f)
            labObjCurve.fScalePixelX = 20f;


        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    // 对Y轴比例尺按下的鼠标位置 - 垂直方向
    public void OnScalePixelYPanelDown()
    {
        relativeY = Input.mousePosition.y / transform.lossyScale.y;

        Lab3D.isMouseCtrlButton = true;
        fOldScalePixelY = labObjCurve.fScalePixelY;

        Lab3D.gmePanelControlDown = this.gameObject;

    }
    // 对Y轴比例尺拖拽的鼠标位置 - 垂直方向
    public void OnScalePixelYPanelDrag()
    {
        float fDelta = Input.mousePosition.y / transform.lossyScale.y;
        // Moving up widens the Y step. The floor of 10 equals the smallest step the automatic zoom
        // in Update reaches at force 5.
        labObjCurve.fScalePixelY = fOldScalePixelY + (fDelta - relativeY);
        if (labObjCurve.fScalePixelY < 10f)
            labObjCurve.fScalePixelY = 10f;

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    // 按下toggle的时候，内嵌曲线面板获取焦点

    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // isShow 改变
    public void OnIsShowToggleChanged()
    {
        // Matches toggles to curves by position: the i-th child with the "BodyToggleIsShow" prefix
        // updates curves[i]. This holds because ReFreshCurveList deletes all toggles and creates
        // one per curve in list order.
        int i = 0;
        // 在curves中找出变化了isShow的curve，修改完对应后，刷新曲线
        foreach (Transform curve in gmePanelBody.transform)
        {
            if (curve.gameObject.name.StartsWith("BodyToggleIsShow"))
            {
                labObjCurve.curves[i].isShow = curve.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }
        // Only flags the change; Update performs the redraw on its next frame.
        isToggleChanged = true;
    }

	/// <summary>
	/// Rebuilds the dots of TABLE curves from their stored samples. TABLE curves get dots only,
	/// never segments.
	/// </summary>
	private void ReFreshCurveTable()
	{
		int i;
		// 删除旧的数据点
		for (i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			GameObject gmeBodyChild = gmePanelBody.transform.GetChild(i).gameObject;
			if (gmeBodyChild.name.StartsWith("BodyCurveCircle"))
			{
				DestroyImmediate(gmeBodyChild);
				// DestroyImmediate removes the child at once and shifts later children down, so
				// the index steps back to test the same slot again; every deletion loop in this
				// class relies on this.
				i--;
			}
		}
		for (i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			GameObject gmeBodyChild = gmePanelBody.transform.GetChild(i).gameObject;
			if (gmeBodyChild.name.StartsWith("BodyDot"))
			{
				DestroyImmediate(gmeBodyChild);
				i--;
			}
		}

		GameObject gmeCurveDot = null;
		foreach (LabObjectCurve.Curve curve in labObjCurve.curves)
		{
			if (curve.isShow == false)
				continue;
			if (curve.strDataSourceType != "TABLE")
				continue;
			int curveDataCount = curve.curveDatas.Count;
			for (i = 0; i < curveDataCount; i++)
			{
				float fTempX = curve.curveDatas[i].fDataX;
				float fTempY = curve.curveDatas[i].fDataY;
				gmeCurveDot = Instantiate<GameObject>(gmePanelBaseDot);
				// 负值的数据点不显示
				gmeCurveDot.SetActive(fTempX >= 0 && fTempY >= 0);
				fTempX = fTempX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fTempY = fTempY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				gmeCurveDot.name = "BodyCurveCircle" + curve.strShowName + "_" + i;
				gmeCurveDot.transform.SetParent(gmePanelBody.transform);
				gmeCurveDot.transform.localScale = new Vector3(1, 1, 1);
				// The 45-degree turn is applied on top of the template's own rotation without a
				// reset first, and z is not zeroed here, unlike the live-curve dots.
				gmeCurveDot.transform.Rotate(0, 0, 45);
				gmeCurveDot.GetComponent<Image>().color = curve.colFront;
				gmeCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fTempX, fTempY);
			}
		}
	}
	//中点曲线
	private void ReFreshCurveBL()
	{
		// Redraws every shown COMMON curve from all its samples, skipping curves whose X or Y name
		// is empty. Hidden curves lose their drawn pieces because deletion happens before the
		// isShow check.
		int i, j;
		// 删除旧的曲线和数据点
		for (i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			GameObject gmeBodyChild = gmePanelBody.transform.GetChild(i).gameObject;
			if (gmeBodyChild.name.StartsWith("BodyCurveLineCircle") || gmeBodyChild.name.StartsWith("BodyCurveDot"))
			{
				DestroyImmediate(gmeBodyChild);
				i--;
			}
		}

		GameObject gmeGridDot = null;
		GameObject gmeGridLineDot = null;
		for (i = 0; i < labObjCurve.curves.Count; i++)
		{
			LabObjectCurve.Curve curve = labObjCurve.curves[i];
			if (!curve.isShow)
				continue;
			if (curve.strDataSourceType != "COMMON")
				continue;
			if (curve.strNameX == string.Empty || curve.strNameY == string.Empty)
				continue;

			// fOldAxis starts at the first sample, so for j == 0 the clip test compares the point
			// with itself and no segment is drawn.
			float fAxisNX, fAxisNY, fOldAxisNX = 0, fOldAxisNY = 0, x, y;
			float fBodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
			float fBodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

			int curveDataCount = curve.curveDatas.Count;
			if (curveDataCount > 0)
			{
				fOldAxisNX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fOldAxisNY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
			}

			for (j = 0; j < curveDataCount; j++)
			{
				//通过比例将坐标偏移量计算出来
				fAxisNX = curve.curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fAxisNY = curve.curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

				// Dots are placed before the clip test, so every sample gets one even when it lies
				// far outside the body.
				if (curve.strDrawType.Contains("Dot"))
				{
					gmeGridDot = Instantiate<GameObject>(gmePanelBaseDot);
					gmeGridDot.SetActive(true);
					gmeGridDot.name = "BodyCurveDot" + curve.strShowName + "_" + j;
					gmeGridDot.transform.SetParent(gmePanelBody.transform);
					gmeGridDot.transform.localScale = new Vector3(1, 1, 1);
					gmeGridDot.transform.Rotate(0, 0, 45);
					gmeGridDot.GetComponent<Image>().color = curve.colFront;
					gmeGridDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fAxisNX, fAxisNY);
					gmeGridDot.transform.localPosition = new Vector3(gmeGridDot.transform.localPosition.x, gmeGridDot.transform.localPosition.y, 0);
				}

				// 两点都在曲线区域同一侧之外时，不画线
				if ((fOldAxisNX < -fBodyWidth / 2f && fAxisNX < -fBodyWidth / 2f) ||
					(fOldAxisNX > fBodyWidth / 2f && fAxisNX > fBodyWidth / 2f) ||
					(fOldAxisNY < -fBodyHeight / 2f && fAxisNY < -fBodyHeight / 2f) ||
					(fOldAxisNY > fBodyHeight / 2f && fAxisNY > fBodyHeight / 2f))
				{
					// A skipped segment still advances the previous point, so the next segment
					// starts from this sample.
					fOldAxisNX = fAxisNX;
					fOldAxisNY = fAxisNY;
					continue;
				}

				if (j > 0 && curve.strDrawType.Contains("Line"))
				{
					gmeGridLineDot = Instantiate<GameObject>(gmePanelBaseLine);
					gmeGridLineDot.SetActive(true);
					gmeGridLineDot.name = "BodyCurveLineCircle" + curve.strShowName + "_" + j;
					gmeGridLineDot.transform.SetParent(gmePanelBody.transform);
					gmeGridLineDot.transform.localScale = new Vector3(1, 1, 1);

					x = fAxisNX - fOldAxisNX;
					y = fAxisNY - fOldAxisNY;
					float r = Mathf.Sqrt(x * x + y * y);
					float fRadius = Math3D.XYToRad(x, y);

					gmeGridLineDot.transform.rotation = Quaternion.identity;
					gmeGridLineDot.transform.Rotate(0, 0, fRadius * Mathf.Rad2Deg);
					gmeGridLineDot.GetComponent<Image>().color = curve.colFront;
					gmeGridLineDot.GetComponent<RectTransform>().sizeDelta = new Vector2(r, 1.3f);
					gmeGridLineDot.GetComponent<RectTransform>().anchoredPosition = new Vector2((fAxisNX + fOldAxisNX) * 0.5f, (fAxisNY + fOldAxisNY) * 0.5f);
					gmeGridLineDot.transform.localPosition = new Vector3(gmeGridLineDot.transform.localPosition.x, gmeGridLineDot.transform.localPosition.y, 0);
				}

				fOldAxisNX = fAxisNX;
				fOldAxisNY = fAxisNY;
			}
		}
	}

	// 刷新曲线清单
	public void ReFreshCurveList()
	{
		// Rebuilds one show toggle per curve, labelled and colored like its curve, in the corner
		// named by strShowWhere. Any other value leaves the list empty once the old toggles are
		// removed.
		int i, j, l;
		float fMaxWidth, fWidth;
		GameObject gmeToggle, childGme;
		// 先删除旧的列表，再生成新的列表
		for (j = 0; j < gmePanelBody.transform.childCount; j++)
		{
			if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("BodyToggleIsShow"))
			{
				DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
				j--;
			}
		}

		// DataCurveView: toggles stack down from the top left, 9 units apart, so curve 2 sits at y
		// -28.
		if (labObjCurve.strShowWhere == "DataCurveView")
		{
			// 左上角竖排
			for (i = 0; i < labObjCurve.curves.Count; i++)
			{
				gmeToggle = Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gmeToggle.SetActive(true);
				gmeToggle.name = "BodyToggleIsShow" + labObjCurve.curves[i].strShowName;
				gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
				gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 9 * i);
				childGme = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00");
				childGme.GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				childGme.GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				gmeToggle.transform.localPosition = new Vector3(gmeToggle.transform.localPosition.x, gmeToggle.transform.localPosition.y, 0);
			}
		}
		else if (labObjCurve.strShowWhere == "RightTop")
		{
			// 右上角竖排，按最长的名称靠右对齐
			fMaxWidth = 0;
			// The right-side layouts first create every toggle so the widest label's
			// preferredWidth is known, then place all toggles in a second pass.
			for (i = 0; i < labObjCurve.curves.Count; i++)
			{
				gmeToggle = Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gmeToggle.SetActive(true);
				gmeToggle.name = "BodyToggleIsShow" + labObjCurve.curves[i].strShowName;
				gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
				gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
				childGme = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00");
				childGme.GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				childGme.GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				gmeToggle.transform.localPosition = new Vector3(gmeToggle.transform.localPosition.x, gmeToggle.transform.localPosition.y, 0);

				// Width is measured before the label is shrunk to scale 0.6 and font size 28
				// below.
				fWidth = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00").GetComponent<Text>().preferredWidth;
				if (fWidth > fMaxWidth)
					fMaxWidth = fWidth;
			}
			l = 0;
			// The second pass searches gmePanelBody's children, so it finds the toggles only if
			// their parent, the template's parent, is gmePanelBody.
			for (j = 0; j < gmePanelBody.transform.childCount; j++)
			{
				GameObject gmeBodyChild = gmePanelBody.transform.GetChild(j).gameObject;
				if (gmeBodyChild.name.StartsWith("BodyToggleIsShow"))
				{
					// Example: oldWidth 300 and a widest label of 100 give x = 300 - 72 - 20 =
					// 208. Rows are 10 units apart, starting at y -10.
					gmeBodyChild.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 20f, -10 - 10 * l);
					// GetChild(1) is taken to be the label; only this layout changes its scale and
					// font size.
					gmeBodyChild.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
					gmeBodyChild.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
					l++;
				}
			}
		}
		else if (labObjCurve.strShowWhere == "LeftBottom")
		{
			// 左下角竖排
			for (i = 0; i < labObjCurve.curves.Count; i++)
			{
				gmeToggle = Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gmeToggle.SetActive(true);
				gmeToggle.name = "BodyToggleIsShow" + labObjCurve.curves[i].strShowName;
				gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
				// Rows rise from 10 units above the bottom edge, 8 units apart. With oldHeight
				// 200, curve 1 sits at y -182.
				gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 8 * i);
				childGme = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00");
				childGme.GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				childGme.GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				gmeToggle.transform.localPosition = new Vector3(gmeToggle.transform.localPosition.x, gmeToggle.transform.localPosition.y, 0);
			}
		}
		else if (labObjCurve.strShowWhere == "RightBottom")
		{
			// 右下角竖排，按最长的名称靠右对齐
			fMaxWidth = 0;
			for (i = 0; i < labObjCurve.curves.Count; i++)
			{
				gmeToggle = Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gmeToggle.SetActive(true);
				gmeToggle.name = "BodyToggleIsShow" + labObjCurve.curves[i].strShowName;
				gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
				gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
				childGme = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00");
				childGme.GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				childGme.GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
				gmeToggle.transform.localPosition = new Vector3(gmeToggle.transform.localPosition.x, gmeToggle.transform.localPosition.y, 0);

				fWidth = Lab3D.GetChildGameObjectByName(gmeToggle, "ButtonMenu00").GetComponent<Text>().preferredWidth;
				if (fWidth > fMaxWidth)
					fMaxWidth = fWidth;
			}
			l = 0;
			for (j = 0; j < gmePanelBody.transform.childCount; j++)
			{
				GameObject gmeBodyChild = gmePanelBody.transform.GetChild(j).gameObject;
				if (gmeBodyChild.name.StartsWith("BodyToggleIsShow"))
				{
					// Same right alignment as RightTop but 18 units from the edge. Rows rise 9
					// apart from the bottom, and label size is left unchanged.
					gmeBodyChild.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 18f, -oldHeight + 10f + 9 * l);
					l++;
				}
			}
		}
	}

	/// <summary>
	/// Recolors the axes and places the one-step markers. It then rebuilds horizontal grid lines
	/// with Y labels and vertical grid lines with X labels from the templates, sizing everything
	/// from oldWidth and oldHeight.
	/// </summary>
	public void ReFreshGrid()
	{
		int i, k, m;
		bool isFirst;
		GameObject gmeGridLine = null, gmeGridDot = null, gmeTextBase = null;

		//X轴十字线和Y轴十字线的颜色及比例尺
		gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
		textX.color = labObjCurve.colFront;
		textX.text = labObjCurve.strX;
		gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
		textY.color = labObjCurve.colFront;
		textY.text = labObjCurve.strY;
		// Each marker sits one grid step from the origin, for example at (centerX + 40, centerY)
		// for a step of 40.
		gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
		gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

		// 删除旧的格点表
		for (i = 0; i < gmePanelX.transform.childCount; i++)
		{
			GameObject gmeGridChild = gmePanelX.transform.GetChild(i).gameObject;
			if (gmeGridChild.name.StartsWith("PanelGridXAxisCircle") || gmeGridChild.name.StartsWith("PanelGridXAxisDot"))
			{
				DestroyImmediate(gmeGridChild);
				i--;
			}
		}
		for (i = 0; i < gmePanelY.transform.childCount; i++)
		{
			GameObject gmeGridChild = gmePanelY.transform.GetChild(i).gameObject;
			if (gmeGridChild.name.StartsWith("PanelGridYAxisText"))
			{
				DestroyImmediate(gmeGridChild);
				i--;
			}
		}
		for (i = 0; i < gmePanelY.transform.childCount; i++)
		{
			GameObject gmeGridChild = gmePanelY.transform.GetChild(i).gameObject;
			if (gmeGridChild.name.StartsWith("PanelGridYAxisCircle") || gmeGridChild.name.StartsWith("PanelGridYAxisDot"))
			{
				DestroyImmediate(gmeGridChild);
				i--;
			}
		}
		for (i = 0; i < gmePanelX.transform.childCount; i++)
		{
			GameObject gmeGridChild = gmePanelX.transform.GetChild(i).gameObject;
			if (gmeGridChild.name.StartsWith("PanelGridXAxisText"))
			{
				DestroyImmediate(gmeGridChild);
				i--;
			}
		}

		// Uses the stored body size, so after a resize the caller must update oldWidth and
		// oldHeight first.
		float fWidth = oldWidth;
		float fHeight = oldHeight;

		// 水平格线和Y轴刻度
		isFirst = true;
		// k counts grid steps from the horizontal axis. The start is truncated toward zero, and
		// the loop runs while the line stays within the body. Example: height 200, step 20,
		// centerY 30 give a start of (int)(-130 / 20) = -6, and 100 + 30 + 20k <= 200 stops after
		// k = 3.
		for (k = (int)((-centerY - fHeight / 2f) / labObjCurve.fScalePixelY);
			fHeight / 2f + centerY + labObjCurve.fScalePixelY * k <= fHeight;
			k++)
		{
			// 第一条格线下方的子格子
			if (isFirst)
			{
				isFirst = false;
				// Truncation can leave the first line inside the body; in the example the line at
				// k = -6 is at body y -90, above the -100 edge. So nine tenth-lines are also drawn
				// below that first line.
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						gmeGridLine.name = "PanelGridXAxisCircle" + k;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelXSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						// Tenth-lines below step k sit at s * k - s / 10 * m; with s 20 and k -6
						// they run from -122 down to -138.
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10f * m);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}

			// No full line is drawn at k == 0, where the axis itself is; only the tenth-lines
			// above it.
			if (k == 0)
			{
				// 轴线上方的子格子
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						gmeGridLine.name = "PanelGridXAxisCircle" + k;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelXSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * m);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}
			else if (labObjCurve.isShowGrid)
			{
				//背景格子
				gmeGridLine = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
				gmeGridLine.name = "PanelGridXAxisCircle" + k;
				gmeGridLine.SetActive(true);
				gmeGridLine.transform.SetParent(gmePanelXSub.transform.parent);
				gmeGridLine.transform.localScale = new Vector3(1, 1, 1);
				// Full lines use alpha 0.25; tenth-lines use alpha 0.125 and a 0.3 vertical scale,
				// all in the front color.
				gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k);
				gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
				gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);

				// 子格子
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						gmeGridLine.name = "PanelGridXAxisCircle" + k;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelXSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * m);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}
			else if (k != 1)
			{
				// With the full grid hidden, a tick dot replaces each line except at k = 0, which
				// the branch above takes, and at k = 1.
				gmeGridDot = Instantiate<GameObject>(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
				gmeGridDot.name = "PanelGridXAxisDot" + k;
				gmeGridDot.SetActive(true);
				gmeGridDot.transform.SetParent(gmePanelXSub.transform.parent);
				gmeGridDot.transform.localScale = new Vector3(1, 1, 1);
				gmeGridDot.GetComponent<Image>().color = labObjCurve.colFront;
				gmeGridDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * k);
				gmeGridDot.transform.localPosition = new Vector3(gmeGridDot.transform.localPosition.x, gmeGridDot.transform.localPosition.y, 0);
			}

			// Y轴刻度值
			gmeTextBase = Instantiate<GameObject>(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
			gmeTextBase.SetActive(true);
			gmeTextBase.name = "PanelGridYAxisText" + k;
			gmeTextBase.transform.SetParent(textYNumber.transform.parent);
			gmeTextBase.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			// The label's y adds centerY and k steps to the body's bottom edge and is lowered 9
			// units.
			gmeTextBase.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fHeight / 2f - 9f + centerY + labObjCurve.fScalePixelY * k);
			gmeTextBase.GetComponent<Text>().color = labObjCurve.colFront;
			// A Y label is made for every k including 0, showing k * fScaleY; with fScaleY 0.5, k
			// = 3 reads 1.5.
			gmeTextBase.GetComponent<Text>().text = (k * labObjCurve.fScaleY).ToString();
			gmeTextBase.transform.localPosition = new Vector3(gmeTextBase.transform.localPosition.x, gmeTextBase.transform.localPosition.y, 0);
		}

		// 竖直格线和X轴刻度
		isFirst = true;
		// Same walk horizontally: i counts steps from the vertical axis, with the same truncated
		// start and the body width as the limit.
		for (i = (int)((-centerX - fWidth / 2f) / labObjCurve.fScalePixelX);
			fWidth / 2f + centerX + labObjCurve.fScalePixelX * i <= fWidth;
			i++)
		{
			// 第一条格线左侧的子格子
			if (isFirst)
			{
				isFirst = false;
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						gmeGridLine.name = "PanelGridYAxisCircle" + i;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelYSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10f * m, 0);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}

			if (i == 0)
			{
				// 轴线右侧的子格子
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						gmeGridLine.name = "PanelGridYAxisCircle" + i;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelYSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10f * m, 0);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}
			else if (labObjCurve.isShowGrid)
			{
				//背景格子
				gmeGridLine = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
				gmeGridLine.name = "PanelGridYAxisCircle" + i;
				gmeGridLine.SetActive(true);
				gmeGridLine.transform.SetParent(gmePanelYSub.transform.parent);
				gmeGridLine.transform.localScale = new Vector3(1, 1, 1);
				gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0);
				gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
				gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);

				// 子格子
				if (labObjCurve.isShowSubGrid)
				{
					for (m = 1; m <= 9; m++)
					{
						gmeGridLine = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						gmeGridLine.name = "PanelGridYAxisCircle" + i;
						gmeGridLine.SetActive(true);
						gmeGridLine.transform.SetParent(gmePanelYSub.transform.parent);
						gmeGridLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
						gmeGridLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						gmeGridLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10f * m, 0);
						gmeGridLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
						gmeGridLine.transform.localPosition = new Vector3(gmeGridLine.transform.localPosition.x, gmeGridLine.transform.localPosition.y, 0);
					}
				}
			}
			else if (i != 1)
			{
				gmeGridDot = Instantiate<GameObject>(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
				gmeGridDot.name = "PanelGridYAxisDot" + i;
				gmeGridDot.SetActive(true);
				gmeGridDot.transform.SetParent(gmePanelYSub.transform.parent);
				gmeGridDot.transform.localScale = new Vector3(1, 1, 1);
				gmeGridDot.GetComponent<Image>().color = labObjCurve.colFront;
				gmeGridDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1);
				gmeGridDot.transform.localPosition = new Vector3(gmeGridDot.transform.localPosition.x, gmeGridDot.transform.localPosition.y, 0);
			}

			// No X label at i == 0, so the origin shows only the Y loop's 0.
			if (i == 0)
				continue;

			//瞬时曲线-底部曲线值
			gmeTextBase = Instantiate<GameObject>(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
			gmeTextBase.SetActive(true);
			gmeTextBase.name = "PanelGridXAxisText" + i;
			gmeTextBase.transform.SetParent(textXNumber.transform.parent);
			gmeTextBase.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			gmeTextBase.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + labObjCurve.fScalePixelX * i, -4);
			gmeTextBase.GetComponent<Text>().color = labObjCurve.colFront;
			// Example: fScaleX 2 and i = 3 read 6.
			gmeTextBase.GetComponent<Text>().text = (i * labObjCurve.fScaleX).ToString();
			gmeTextBase.transform.localPosition = new Vector3(gmeTextBase.transform.localPosition.x, gmeTextBase.transform.localPosition.y, 0);
		}
	}

    #endregion

    // 对物体销毁清理
    void OnDestroy()
    {
        // Unregisters the shared object, so Lab3D.labObjs no longer holds a curve whose panel is
        // gone.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #region /* ------- Control Methods ------------------------------------------------------------ */

    // 记录按钮
    public void OnButtonRecordClick()
	{
        // Starts a fresh recording from idle or resumes from pause. A click while already
        // recording returns before any button state changes.
        int i;

		// 正在记录时不处理
		if (labObjCurve.iRecordState == 1)
			return;

		// 设定按钮状态
		gmeButtonSetting.GetComponent<Button>().interactable = false;
		gmeButtonRecord.GetComponent<Button>().interactable = false;
		gmeButtonPause.GetComponent<Button>().interactable = true;
		gmeButtonStop.GetComponent<Button>().interactable = true;

		// 如果未开始 - 清除之前的记录数据
		if (labObjCurve.iRecordState == 0)
		{
			// Only COMMON samples are cleared; TABLE data survives a new recording.
			for (i = 0; i < labObjCurve.curves.Count; i++)
			{
				if (labObjCurve.curves[i].strDataSourceType == "COMMON")
				{
					labObjCurve.curves[i].curveDatas.Clear();
				}
			}
			// Redraws the live curves right after clearing, so the old segments and dots disappear
			// before the first new sample.
			ReFreshCurveBL();

			// 开始
			labObjCurve.iRecordState = 1;
			fStartRecordTime = Time.time;
			// Always 0 here; the first sample's time comes from Update.
			fRecordTime = Time.time - fStartRecordTime;
		}
		// 暂停状态恢复为记录状态
		else if (labObjCurve.iRecordState == 2)
		{
			labObjCurve.iRecordState = 1;
			float fPassTime = Time.time - fPauseRecordTime;
			fStartRecordTime += fPassTime;	// 由于暂停消耗的时间，在这里弥补回来
		}
	}
	// 暂停按钮
	public void OnButtonPauseClick()
	{
		// 设置按钮状态
		gmeButtonRecord.GetComponent<Button>().interactable = false;
		// Record stays disabled from here on. Resuming is done with this button, whose text
		// switches between the two labels.
		gmeButtonPause.GetComponent<Button>().interactable = true;
		gmeButtonStop.GetComponent<Button>().interactable = true;

		// In the idle state only the button states change.
		if (labObjCurve.iRecordState == 1)
		{
			textButtonPause.text = "继续";
			// 状态：运行->暂停
			labObjCurve.iRecordState = 2;
			fPauseRecordTime = Time.time;
		}
		else if (labObjCurve.iRecordState == 2)
		{
			textButtonPause.text = "暂停";
			// 状态：暂停->运行
			labObjCurve.iRecordState = 1;
			float fPassTime = Time.time - fPauseRecordTime;
			fStartRecordTime += fPassTime;	// 由于暂停消耗的时间，在这里弥补回来
		}
	}
	// 停止按钮
	public void OnButtonStopClick()
	{
		// 设置为开始状态
		gmeButtonSetting.GetComponent<Button>().interactable = true;
		gmeButtonRecord.GetComponent<Button>().interactable = true;
		gmeButtonPause.GetComponent<Button>().interactable = false;
		gmeButtonStop.GetComponent<Button>().interactable = false;
		// 强制结束记录
		if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
		{
			// Samples stay in place after stopping; the next Record click clears the COMMON ones.
			labObjCurve.iRecordState = 0;
		}
	}
	// 清空按钮
	public void OnButtonClearClick()
	{
		// Removes the "BodyCurveCircle", "BodyCurveDot" and "BodyCurveLineCircle" children, then
		// empties the samples of every curve, including "TABLE" curves.
		int i, j, k;
		// 清除画上去的曲线数据点圆点
		for (j = 0; j < gmePanelBody.transform.childCount; j++)
		{
			if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("BodyCurveCircle") || gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("BodyCurveDot"))
			{
				DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
				j--;
			}
		}
		// 清除用于画上去的曲线
		for (k = 0; k < gmePanelBody.transform.childCount; k++)
		{
			if (gmePanelBody.transform.GetChild(k).gameObject.name.StartsWith("BodyCurveLineCircle"))
			{
				DestroyImmediate(gmePanelBody.transform.GetChild(k).gameObject);
				k--;
			}
		}
		// 清除curveDatas中的数据
		for (i = 0; i < labObjCurve.curves.Count; i++)
		{
			// The record state is not touched, so while recording, the next sample becomes a new
			// first point, drawn as a single dot.
			labObjCurve.curves[i].curveDatas.Clear();
		}
	}
	// 设置曲线具体信息【弹出设置窗口】
	public void OnButtonSettingClick()
	{
		// The window is looked up and created under the object named CanvasBody; GameObject.Find
		// returns null if no active object has that name.
		GameObject gmeItem = null, gmeCanvas = null;

		// 获取CanvasBody窗口
		gmeCanvas = GameObject.Find("CanvasBody");
		// 已经有设置窗口时，不再弹出
		gmeItem = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelCurveObjectSetting");
		if (gmeItem != null)
			return;

		// Loaded through Resources at runtime, so the prefab must stay at this Resources path.
		gmeItem = (GameObject)Instantiate(Resources.Load("Prefabs/3DSE_Controller_StatusCurveObject/PanelCurveObjectSetting"), Vector3.zero, Quaternion.identity);
		gmeItem.name = "PanelCurveObjectSetting";
		gmeItem.transform.SetParent(gmeCanvas.transform);

		//动态调整物体的大小(手机和平板同一大小)
		gmeItem.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

		// 物体在UI窗口原点上
		gmeItem.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		// 修改编辑器中管理的参数结构
		gmeItem.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
		// The window gets the same LabObjectCurve instance, so its edits act directly on this
		// panel's curves and scales; it also receives this panel's GameObject.
		gmeItem.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
	}

	private IEnumerator WaitUpdateRefresh()
    {
        // Limits automatic Y-zoom redraws in Update to at most one per 0.2 seconds. WaitForSeconds
        // uses scaled time, so with Time.timeScale at 0 the flag stays false.
        yield return new WaitForSeconds(0.2f);
        waitUpdateRefresh = true;
    }
    // 刷新按钮
    public void OnButtonRefreshClick()
	{
		// Same order as the resize path in Update: grid, toggle list, table dots, then live
		// curves.
		ReFreshGrid();
		ReFreshCurveList();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}

	#endregion
}
