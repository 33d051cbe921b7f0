/*
 * Draws live and tabulated curves on a draggable, zoomable Unity UI grid and manages their
 * recording. Awake builds a LabObjectCurve model for the panel and registers it in Lab3D.labObjs.
 * Start restores the saved position and origin, then rebuilds the grid, legend and curves. Each
 * frame, Update pins the axes to the origin. While iRecordState is 1 it appends one sample per
 * "理论曲线" curve and draws only the newest segment, and it does a full rebuild when the body is
 * resized or a legend toggle changed. Each ReFresh method first destroys its own objects by name
 * prefix and then re-instantiates clones of template objects, so object names are what tie
 * creation to deletion. The record, pause and stop handlers move iRecordState between 0, 1 and 2
 * and keep paused spans out of the elapsed time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each instance owns one LabObjectCurve. Every drawn piece is rebuilt from that model's data
/// rather than updated in place, apart from the live segments that Update appends while recording.
/// </summary>
public class phy_zenvano_013_PanelCurveObject_S : MonoBehaviour
{
    #region UI参考

    /// <summary>
    /// Parent of the drawn dots, lines and legend toggles. The deletion loops scan its direct
    /// children by name prefix, and its rect size drives resize detection and the segment clipping
    /// tests.
    /// </summary>
    public GameObject gmePanelBody;

    /// <summary>
    /// The two axis images. Update moves gmePanelX to y = centerY and gmePanelY to x = centerX
    /// every frame. ReFreshGrid removes the old grid lines, dots and tick labels only from these
    /// two objects' direct children.
    /// </summary>
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates cloned for the grid lines and the grid dot markers. Each clone is activated with
    /// SetActive(true) after Instantiate, so the template itself can stay inactive.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;

    /// <summary>
    /// textX and textY show the axis titles. textXNumber and textYNumber are templates cloned once
    /// per grid step for the tick values.
    /// </summary>
    public Text textX;
    public Text textY;
    public Text textXNumber;
    public Text textYNumber;

    /// <summary>
    /// Drag handles for the X and Y step size. ReFreshGrid places them exactly one grid step from
    /// the origin along their axes.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    /// <summary>
    /// Template for the legend toggles. Clones go under this template's parent, while the floating
    /// and bottom-right layouts and OnIsShowToggleChanged look for them among gmePanelBody's
    /// children, so those paths only reach the clones when that parent is gmePanelBody.
    /// </summary>
    public GameObject gmeToggleIsShow;

    /// <summary>
    /// Templates for one segment rectangle and one point marker. Every curve drawing path
    /// instantiates these, never the drawn objects themselves.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// Shows "II" while recording and "~" while paused. OnButtonPauseClick sets these texts.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;

    public GameObject gmeButtonSetting;

    /// <summary>
    /// Origin position in pixels relative to the plot body. The data-to-pixel conversion adds these
    /// as offsets, and they are copied into labObjCurve.fCenterX and fCenterY on drag and on
    /// resize.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Set in the pointer-down handlers. The meaning depends on the handler: for an origin drag it
    /// is the origin-to-cursor offset, and for a scale drag it is the scaled cursor position at
    /// press time.
    /// </summary>
    public float relativeX;
    public float relativeY;

    /// <summary>
    /// Step sizes captured at press time, so a scale drag is measured from where it started and not
    /// added up frame by frame.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen size of gmePanelBody. Update compares it with the live rect to detect a resize,
    /// and ReFreshGrid and the legend layouts use it as the panel size instead of reading the rect
    /// again.
    /// </summary>
    private float oldWidth;
    private float oldHeight;
    #endregion

    #region 其他参考

    /// <summary>
    /// Model shared with Lab3D.labObjs and, once opened, the settings panel. It holds the curves,
    /// scales, colours, layout mode and record state, so edits made elsewhere show up here on the
    /// next refresh.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum real-time gap between two samples, and the realtimeSinceStartup value of the last
    /// sample.
    /// </summary>
    private float fStepTimeForRecord;
    private float fOldTime;

    /// <summary>
    /// fRecordTime is the recorded elapsed time in Time.time seconds. fStartRecordTime is the start
    /// shifted forward past any pauses, and fPauseRecordTime is the Time.time value when the
    /// current pause began.
    /// </summary>
    private float fRecordTime;
    private float fStartRecordTime;
    private float fPauseRecordTime;

    /// <summary>
    /// Set by the toggle handler and consumed, then cleared, in Update. This batches any number of
    /// toggle changes in one frame into a single rebuild.
    /// </summary>
    private bool isToggleChanged;
    private bool isDraging;

    #endregion

    #region 方法

    #region 实例化方法

    // 定义
    private void Awake()
    {
        // This fixed name only lasts until Start, which renames the object to labObjCurve.name.
        gameObject.name = "面板曲线";

        // One model per panel. OnDestroy removes this same instance from Lab3D.labObjs, so the
        // reference must not be replaced afterwards.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        // The stored size is the outer panel's rect, not gmePanelBody's. Update later refreshes
        // these two values from the same outer rect.
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(labObjCurve);

        // Seeds the model with the scene position. Start writes the model's value back, which lets
        // anything that changes the model in between decide where the panel appears.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    // 初始化
    public void Start()
    {
        // Every panel starts idle (0), even when its model came with data, so no sampling happens
        // until Record is pressed.
        labObjCurve.iRecordState = 0;

        // Restores the saved position. It may have been changed after Awake, for example when
        // loaded data is applied.
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // gmeObj was set to this GameObject in Awake, so this renames the panel itself to the
        // model's name.
        labObjCurve.gmeObj.name = labObjCurve.name;

        // Capturing the body size here keeps the first Update from seeing a size change against 0
        // and rebuilding everything a second time.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The origin comes from the model, so a saved or loaded origin survives across sessions.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        // Builds the grid, legend and curves once at start.
        OnButtonRefreshClick();
    }

    #endregion

    #region 在线帧方法

    // 每帧画面内执行一次
    private void Update()
    {
        // Copied back every frame so the model always holds where the user last moved the panel.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        // Each axis keeps its own coordinate along its length and takes only the origin's other
        // coordinate, so the axes follow the origin without stretching.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        #region 记录

        // 0 is stopped and 2 is paused. In both states no samples are taken, although drawn
        // objects and data remain.
        if (labObjCurve.iRecordState == 1)
        {
            // Samples at most once per fStepTimeForRecord of real time, so the rate does not
            // depend on the frame rate or on Time.timeScale.
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                // Spacing uses real time, while the stamp uses Time.time. If Time.timeScale is
                // 0.5, samples still arrive at the same real rate but fRecordTime advances at half
                // speed.
                fOldTime = Time.realtimeSinceStartup;
                fRecordTime = Time.time - fStartRecordTime;

                // The curve index matters below: only indices 0 and 1 receive force values for a
                // non-time Y.
                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    // Only "理论曲线" curves are fed live; table curves hold fixed data.
                    if (labObjCurve.curves[i].strDataSourceType != "理论曲线")
                        continue;

                    // Each tick adds one new sample per live curve, and all of them share the same
                    // fRecordTime.
                    LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();

                    if (labObjCurve.curves[i].strNameX == "时间")
                    {
                        // A time X axis reads startTime from the phy_zenvano_013 singleton rather
                        // than this panel's fRecordTime.
                        curveData.fDataX = phy_zenvano_013.instance.startTime;
                    }
                    else
                    {
                        // A name that NameToIndex cannot resolve (-1) records X as 0 instead of
                        // failing.
                        int indexOfX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);

                        if (indexOfX == -1)
                        {
                            curveData.fDataX = 0f;
                        }
                        else
                        {
                            // float.Parse throws if the stored value string is not a valid number
                            // in the current culture.
                            curveData.fDataX = float.Parse(LabProgram.BLs[indexOfX].strValue);
                        }
                    }

                    if (labObjCurve.curves[i].strNameY == "时间")
                    {
                        // A time Y axis uses this panel's recorded elapsed time, which excludes
                        // paused spans.
                        curveData.fDataY = fRecordTime;
                    }
                    else if (i == 0)
                    {
                        // Curve 0 plots leftF as it is, and curve 1 plots rightF negated. For
                        // example, rightF 3 is stored as Y = -3, below the axis.
                        curveData.fDataY = phy_zenvano_013.instance.leftF;
                    }
                    else if (i == 1)
                    {
                        curveData.fDataY = -phy_zenvano_013.instance.rightF;
                    }

                    // fTime carries the same elapsed time as the time axis, whatever X and Y hold.
                    curveData.fTime = fRecordTime;

                    labObjCurve.curves[i].curveDatas.Add(curveData);

                    // Count after the add, so 1 means this tick produced the curve's first sample.
                    int count = labObjCurve.curves[i].curveDatas.Count;

                    #region 绘制-首点

                    // The first sample has no predecessor to join, so at most a dot is drawn for
                    // it.
                    if (count == 1)
                    {
                        float firstX = labObjCurve.curves[i].curveDatas[0].fDataX;
                        float firstY = labObjCurve.curves[i].curveDatas[0].fDataY;
                        // Converts data units to panel pixels: pixels per grid step divided by
                        // data per grid step, then offset by the origin. For example, value 2 with
                        // fScaleX 1, fScalePixelX 50 and centerX 10 gives 110 px.
                        firstX = firstX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        firstY = firstY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow)
                        {
                            GameObject gmeFirstDot = Instantiate(gmePanelBaseDot);
                            gmeFirstDot.SetActive(true);
                            // The "BL点" prefix is what ReFreshCurveBL deletes, so this dot is
                            // replaced on the next full rebuild.
                            gmeFirstDot.name = "BL点" + labObjCurve.curves[i].strShowName + "_" + 0;
                            gmeFirstDot.transform.SetParent(gmePanelBody.transform);
                            gmeFirstDot.transform.localScale = new Vector3(1f, 1f, 1f);
                            gmeFirstDot.transform.Rotate(0f, 0f, 45f);
                            gmeFirstDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            gmeFirstDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstX, firstY);
                        }
                    }

                    #endregion

                    // One sample alone has no segment to draw.
                    if (count <= 1)
                        continue;

                    // Only the segment from the previous sample to the newest one is built each
                    // tick. Earlier segments stay as the objects already drawn under gmePanelBody.
                    float oldX = labObjCurve.curves[i].curveDatas[count - 2].fDataX;
                    float oldY = labObjCurve.curves[i].curveDatas[count - 2].fDataY;
                    float x = labObjCurve.curves[i].curveDatas[count - 1].fDataX;
                    float y = labObjCurve.curves[i].curveDatas[count - 1].fDataY;

                    oldX = oldX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    oldY = oldY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // The body size is read fresh here, so clipping uses the live size even before
                    // Update's resize branch has run this frame.
                    float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    // Skips a segment only when both ends lie beyond the same edge of the panel.
                    // Segments that cross the visible area are still drawn.
                    if (oldX < -width / 2 && x < -width / 2)
                        continue;
                    if (oldX > width / 2 && x > width / 2)
                        continue;
                    if (oldY < -height / 2 && y < -height / 2)
                        continue;
                    if (oldY > height / 2 && y > height / 2)
                        continue;

                    #region 绘制-点

                    // This newest-point dot is drawn only when its segment passed the clip tests
                    // above. ReFreshCurveBL, in contrast, draws every dot regardless of clipping.
                    if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        // The dot name always ends in "_0". Only its "BL" prefix matters for
                        // deletion in ReFreshCurveBL.
                        gmeDot.name = "BL点" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmeDot.transform.Rotate(0f, 0f, 45f);
                        gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                    }

                    #endregion

                    #region 绘制-线

                    // Hidden curves still collect samples, and ReFreshCurveBL draws them once
                    // isShow is set again.
                    if (labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeLine = Instantiate(gmePanelBaseLine);
                        gmeLine.SetActive(true);

                        // When the force is zero, the pivot moves to the bottom edge for curve 0
                        // and to the top edge for curve 1. This offsets the 1.3 px line off the
                        // axis so the two curves do not overlap there.
                        if (i == 0 && phy_zenvano_013.instance.leftF == 0)
                        {
                            gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                        }
                        if (i == 1 && phy_zenvano_013.instance.rightF == 0)
                        {
                            gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                        }

                        // The name suffix is the sample count, which matches the j index
                        // ReFreshCurveBL gives the same segment.
                        gmeLine.name = "BL" + labObjCurve.curves[i].strShowName + "_" + count;
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);

                        // Deltas in panel pixels after scaling. For example, (0,0)→(30,40) gives l
                        // 30, w 40 and a length of 50.
                        float l = x - oldX;
                        float w = y - oldY;
                        float d = Mathf.Sqrt(l * l + w * w);
                        float rad = Math3D.XYToRad(l, w);

                        // Length runs along the rect's x axis, so rotating by the segment angle
                        // lays it along the segment. The thickness is a fixed 1.3 px.
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(d, 1.3f);
                        // The local rotation is reset before Rotate so the angle is absolute, not
                        // added to whatever rotation the clone had.
                        gmeLine.transform.localRotation = Quaternion.identity;
                        // Mathf.Rad2Deg converts radians to degrees for Rotate.
                        gmeLine.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                        gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        // The line is a rectangle centred on the segment midpoint, with length d
                        // and rotated to the segment angle. For example, (0,0)→(30,40) gives d =
                        // 50 at (15,20).
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + oldX) * 0.5f, (y + oldY) * 0.5f);
                        // Forces z back to 0 so the new line stays in the canvas plane after
                        // reparenting.
                        gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0f);
                    }

                    #endregion
                }
            }
        }

        #endregion

        #region 由参数实时刷新

        // A resize rebuilds everything, because grid extents, legend placement and clipping all
        // depend on the body size.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // Updating the cache first matters because ReFreshGrid and the legend layouts read
            // oldWidth and oldHeight, and because the next frame would otherwise rebuild again.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The stored size comes from the outer panel, while the change check above watches the
            // inner body.
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            // Saves the current origin into the model alongside the new size.
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            // Grid first, then legend, then both curve kinds. Each call deletes only its own
            // prefixes, so the order does not affect what gets removed.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // The same full rebuild as on resize, so a toggled curve's legend, table data and BL
            // data all reflect the new isShow values.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }

        #endregion
    }

    #endregion

    #region 脚本方法

    #region OnCoordinatePanel

    public void OnCoordinatePanelDown()
    {
        // Sets the same pair of Lab3D fields that every pointer-down handler here sets, marking
        // this panel as the one that took the press.
        Lab3D.isMouseCtrlButton = true;

        // Keeps the offset between the origin and the cursor in unscaled panel units, so dragging
        // moves the origin without a jump. The lossyScale division undoes the canvas scale.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnCoordinatePanelDrag()
    {
        // For example, with lossyScale 1, centerX 10 and a press at mouse x 300, relativeX is
        // -290. Dragging to 350 gives centerX 60, a 50 px move matching the cursor.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        // Written to the model during the drag, so the new origin persists even without a resize.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // The legend is not rebuilt here, because its placement does not depend on the origin.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    #endregion

    #region OnScalePixelXPanel

    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;

        // Here relativeX holds the press position and not an offset. The drag handler subtracts it
        // to get the distance moved.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;

        fOldScalePixelX = labObjCurve.fScalePixelX;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnScalePixelXPanelDrag()
    {
        float x = Input.mousePosition.x / transform.lossyScale.x;

        // Dragging right by n units widens one grid step by n pixels. The lower bound of 20 px
        // stops a step from collapsing or inverting.
        labObjCurve.fScalePixelX = fOldScalePixelX + (x - relativeX);

        // For example, a step of 50 dragged 30 units right becomes 80, while dragging 40 units
        // left gives 10, which is raised to 20.
        if (labObjCurve.fScalePixelX < 20)
        {
            labObjCurve.fScalePixelX = 20;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

    #region OnScalePixelYPanel

    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;

        relativeY = Input.mousePosition.y / transform.lossyScale.y;

        fOldScalePixelY = labObjCurve.fScalePixelY;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnScalePixelYPanelDrag()
    {
        float y = Input.mousePosition.y / transform.lossyScale.y;

        // For example, a step of 40 dragged 10 units up becomes 50. Dragging 50 units down gives
        // -10, which the check below raises to 6.
        labObjCurve.fScalePixelY = fOldScalePixelY + (y - relativeY);

        // The Y step has a smaller minimum of 6 px.
        if(labObjCurve.fScalePixelY < 6)
        {
            labObjCurve.fScalePixelY = 6;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

    #region OnToggle

    public void OnToggleDown()
    {
        // A toggle press claims the pointer like the other panel controls. The value change itself
        // arrives through OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnIsShowToggleChanged()
    {
        // Counts only legend toggles, so other children in between do not shift the pairing.
        int index = 0;

        // Assumes the legend toggles appear in the body in the same order as labObjCurve.curves,
        // because ReFreshCurveList creates them in that order. Reordering children would pair
        // toggles with the wrong curves.
        foreach (Transform child in gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("总绘制曲线"))
            {
                // Writes each toggle's state straight into the matching curve, and the model is
                // the source that every later redraw reads.
                labObjCurve.curves[index].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                index++;
            }
        }

        // The actual redraw is deferred to the next Update.
        isToggleChanged = true;
    }

    #endregion

    #region 动态刷新

    /// <summary>
    /// 刷新表格数据曲线
    /// </summary>
    private void ReFreshCurveTable()
    {
        #region 删除

        // "表格点" dots go first. The second pass would also match them through the shorter "表格"
        // prefix. Decrementing i after DestroyImmediate rechecks the index that the next sibling
        // slid into.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("表格点"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("表格"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        #endregion

        #region 绘制

        // Only visible "表格曲线" curves are drawn here. Their dots and lines are rebuilt from
        // curveDatas on every call.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "表格曲线")
                continue;

            // oldX and oldY carry the previous point's pixel position from one j to the next. At j
            // = 0 no line is built, so the zero start values are never used for a segment.
            float x = 0f;
            float y = 0f;
            float oldX = 0f;
            float oldY = 0f;

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x = labObjCurve.curves[i].curveDatas[j].fDataX;
                y = labObjCurve.curves[i].curveDatas[j].fDataY;
                // There is no clipping for table curves: every point and segment is created even
                // when it lies outside the body.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                #region 点

                // Table curves always draw both dots and lines and ignore strDrawType.
                GameObject gmeDot = Instantiate(gmePanelBaseDot);
                gmeDot.SetActive(true);
                // Each dot gets its sample index as a suffix. Deletion only needs the "表格点"
                // prefix.
                gmeDot.name = "表格点" + labObjCurve.curves[i].strShowName + "_" + j;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeDot.transform.Rotate(0f, 0f, 45f);
                gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

                #endregion

                #region 线条

                if (j > 0)
                {
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    // The "表格" prefix without "点" marks a table line. The second deletion pass
                    // removes it.
                    gmeLine.name = "表格" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);

                    float l = x - oldX;
                    float w = y - oldY;
                    float d = Mathf.Sqrt(l * l + w * w);
                    float rad = Math3D.XYToRad(l, w);

                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(d, 1.3f);
                    // The world rotation is reset here, unlike the live and BL paths, which reset
                    // localRotation. Both give an absolute angle only when the body has no
                    // rotation of its own.
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + oldX) * 0.5f, (y + oldY) * 0.5f);
                }

                #endregion

                // Advances the previous point so the next segment starts at this sample.
                oldX = x;
                oldY = y;
            }
        }

        #endregion
    }

    /// <summary>
    /// 刷新BL折线图
    /// </summary>
    private void ReFreshCurveBL()
    {
        #region 删除

        // The "BL" prefix already covers "BL点", so this one pass removes both lines and dots.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            string childName = gmePanelBody.transform.GetChild(i).gameObject.name;

            if (childName.StartsWith("BL") || childName.StartsWith("BL点"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        #endregion

        #region 更新

        // A full redraw from stored samples, used after scale, origin, size or visibility changes
        // and after clears.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "理论曲线")
                continue;

            // A curve missing either axis name is not drawn.
            if (labObjCurve.curves[i].strNameX == string.Empty || labObjCurve.curves[i].strNameY == string.Empty)
                continue;

            // The pixel coordinates start at 0 and are only replaced when the curve has samples,
            // so an empty curve draws nothing.
            float oldX = 0f;
            float oldY = 0f;
            float x = 0f;
            float y = 0f;

            // The live body size is used for clipping, as in the incremental drawing in Update.
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // Seeds the previous point with the first sample, so at j = 0 the clipping test
            // compares the point with itself.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                oldX = labObjCurve.curves[i].curveDatas[0].fDataX;
                oldY = labObjCurve.curves[i].curveDatas[0].fDataY;
                oldX = oldX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                oldY = oldY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            // Each sample is converted with the current scale and origin, so zooming or panning
            // moves the whole recorded curve at once.
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x = labObjCurve.curves[i].curveDatas[j].fDataX;
                y = labObjCurve.curves[i].curveDatas[j].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                #region 绘制-点

                // Dots are drawn even outside the panel. Only lines are clipped below.
                if (labObjCurve.curves[i].strDrawType.Contains("点"))
                {
                    GameObject gmeDot = Instantiate(gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = "BL点" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeDot.transform.Rotate(0f, 0f, 45f);
                    gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                }

                #endregion

                if ((oldX < -width / 2 && x < -width / 2) ||
                    (oldX > width / 2 && x > width / 2) ||
                    (oldY < -height / 2 && y < -height / 2) ||
                    (oldY > height / 2 && y > height / 2))
                {
                    // The previous point still advances past a clipped segment, so the next
                    // segment starts from the correct place.
                    oldX = x;
                    oldY = y;
                    continue;
                }

                #region 绘制-线

                // j > 0 skips the seed step, where the previous point equals the current one and
                // the segment would have zero length.
                if (j > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
                {
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);

                    // The pivot rule reads the force at redraw time, not at sample time, so every
                    // rebuilt segment of curve 0 or 1 gets the same pivot from the current force.
                    if (i == 0 && phy_zenvano_013.instance.leftF == 0)
                    {
                        gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                    }
                    if (i == 1 && phy_zenvano_013.instance.rightF == 0)
                    {
                        gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                    }

                    // Suffix j keeps the line's name in step with the sample index it ends at.
                    gmeLine.name = "BL" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);

                    float l = x - oldX;
                    float w = y - oldY;
                    float d = Mathf.Sqrt(l * l + w * w);
                    float rad = Math3D.XYToRad(l, w);

                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(d, 1.3f);
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + oldX) * 0.5f, (y + oldY) * 0.5f);
                    // Resets z after positioning, as the live path does, so rebuilt lines stay in
                    // the canvas plane.
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0f);
                }

                #endregion

                oldX = x;
                oldY = y;
            }
        }

        #endregion
    }

    /// <summary>
    /// 刷新曲线列表
    /// </summary>
    private void ReFreshCurveList()
    {
        #region 删除

        // Every legend toggle is removed first, so the loops below always start from an empty
        // legend.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("总绘制曲线"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        #endregion

        #region 创建

        GameObject gme;

        // Four layout strings are recognised. Any other strShowWhere value leaves the legend empty
        // after the deletion above.
        if (labObjCurve.strShowWhere == "虚拟试验界面")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Every legend layout clones the hidden template toggle under its parent. The
                // "总绘制曲线" name prefix is what deletion and OnIsShowToggleChanged look for.
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "总绘制曲线" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Entries stack downward 15 px apart from the top-left corner.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * i);

                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                // Setting isOn here may raise the toggle's change event and so call
                // OnIsShowToggleChanged. That handler only copies the states and defers the
                // redraw.
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "悬浮显示")
        {
            float maxWidth = 0f;
            float currentWidth = 0f;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "总绘制曲线" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // This is a temporary position. The second loop below replaces it once the widest
                // label is known.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);

                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                if (i == 0)
                {
                    // In floating mode the first two entries also get a localized prefix and
                    // suffix text on the label's first child.
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["绘有"];
                }
                else if (i == 1)
                {
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["的曲线"];
                }

                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                // The widest label across all entries sets the shared right edge, so every entry
                // lines up with the longest name.
                currentWidth = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (currentWidth > maxWidth)
                    maxWidth = currentWidth;
            }

            // index counts legend entries only, so each entry keeps its 15 px row even when other
            // children sit between them.
            int index = 0;

            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("总绘制曲线"))
                {
                    // Right-aligns the legend. Width is measured at font scale 0.6 with a 1.2
                    // margin, then 26 px of padding is added. For example, a text width of 100
                    // gives oldWidth − 98.
                    gmePanelBody.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 26f, -10 - 15 * index);
                    // Child index 1 of each toggle is assumed to be the label. Only the floating
                    // layout shrinks it to 0.6 and sets font size 28.
                    gmePanelBody.transform.GetChild(i).GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).GetChild(1).GetComponent<Text>().fontSize = 28;

                    index++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "左下显示")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "总绘制曲线" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Entries stack upward from the bottom-left corner.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * i);

                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下显示")
        {
            float maxWidth = 0f;
            float currentWidth = 0f;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "总绘制曲线" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);

                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                currentWidth = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (currentWidth > maxWidth)
                    maxWidth = currentWidth;
            }

            int index = 0;

            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("总绘制曲线"))
                {
                    // Same right-alignment as floating mode but with 18 px of padding and rows
                    // stacked from the bottom. For example, a text width of 100 gives oldWidth −
                    // 90.
                    gmePanelBody.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15 * index);

                    index++;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 刷新网格
    /// </summary>
    private void ReFreshGrid()
    {
        #region 坐标轴

        // Axis lines, scale handles and axis titles all take the model's front colour. Grid lines
        // below use the same colour at lower alpha.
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

        // The scale handles sit one grid step from the origin along each axis.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        #endregion

        #region 删除

        // Removes both main and sub horizontal grid lines ("x=" covers both) and their dot
        // markers. The vertical-line and tick-label loops follow.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            string childName = gmePanelX.transform.GetChild(i).gameObject.name;

            if (childName.StartsWith("x=") || childName.StartsWith("xDot="))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("textYNumber-"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string childName = gmePanelY.transform.GetChild(i).gameObject.name;

            if (childName.StartsWith("Y=") || childName.StartsWith("YDot="))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("textXNumber-"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        #endregion

        // The cached size is used, so a caller must update oldWidth and oldHeight before a resize
        // rebuild, as Update does.
        float width = oldWidth;
        float height = oldHeight;

        GameObject gme;
        GameObject gmeQ;
        // Marks the first step of each loop, where extra sub-lines fill the partial cell below or
        // left of it.
        bool isFirst = true;

        //水平
        for (int k = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * k <= height; k++)
        {
            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "x=" + k;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Grid line positions have no centerY term, while the tick labels below
                        // add centerY explicitly.
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10 * m);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }

            // At k = 0 the axis line itself replaces the main grid line, so only the ten-way
            // subdivisions above it are added.
            if (k == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "x=" + k;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * m);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "x=" + k;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 0.5f, 1f);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * k);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "x=" + k;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * m);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (k != 1)
            {
                gme = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "xDot=" + k;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * k);
            }

            // A label is created for every k, including 0, so the Y axis also labels the origin.
            gmeQ = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeQ.SetActive(true);
            gmeQ.name = "textYNumber-" + k;
            gmeQ.transform.SetParent(textYNumber.transform.parent);
            gmeQ.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // The label sits 4 px left of its anchor and 9 px below the step line. For example,
            // height 200, centerY 0, step 50 and k 1 give y = -59.
            gmeQ.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -height / 2 - 9f + centerY + labObjCurve.fScalePixelY * k);
            gmeQ.GetComponent<Text>().color = labObjCurve.colFront;

            bool isWhole;
            if (k >= 0)
            {
                // Only labels that are near-whole multiples of fScaleY are shown, so fractional
                // steps stay unlabeled. For example, fScaleY 0.5 labels every even k.
                isWhole = k * labObjCurve.fScaleY % 1f < 0.01f;
            }
            else
            {
                // The negative case is mirrored because C# % keeps the dividend's sign. Without
                // it, -1.5 % 1 = -0.5 would pass the < 0.01 test.
                isWhole = -k * labObjCurve.fScaleY % 1f < 0.01f;
            }

            if (isWhole)
            {
                // The value is printed with the default float format. Labels that fail the
                // wholeness test get empty text but still exist.
                gmeQ.GetComponent<Text>().text = string.Format("{0}", k * labObjCurve.fScaleY);
            }
            else
            {
                gmeQ.GetComponent<Text>().text = string.Empty;
            }
        }

        //垂直
        isFirst = true;
        // The same bounds logic as the horizontal loop, with centerX, width and fScalePixelX. For
        // example, width 300, centerX 0 and step 50 give p from -3 to 3.
        for (int p = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * p <= width; p++)
        {
            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int r = 1; r <= 9; r++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Y=" + p;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p - labObjCurve.fScalePixelX / 10 * r, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }

            if (p == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int r = 1; r <= 9; r++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Y=" + p;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10 * r, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "Y=" + p;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(0.5f, 1f, 1f);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, 0f);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int r = 1; r <= 9; r++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Y=" + p;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10 * r, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            else if (p != 1)
            {
                gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "YDot=" + p;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, centerY + 1f);
            }

            // The X label at 0 is skipped, so the origin is labelled only once, by the Y axis.
            if (p != 0)
            {
                gmeQ = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeQ.SetActive(true);
                gmeQ.name = "textXNumber-" + p;
                gmeQ.transform.SetParent(textXNumber.transform.parent);
                gmeQ.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                // The label is placed 4 px below the axis at the step position, measured from the
                // left edge through -width/2 + centerX.
                gmeQ.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * p, -4f);
                gmeQ.GetComponent<Text>().color = labObjCurve.colFront;
                // X labels have no wholeness filter. Every step shows p * fScaleX, for example
                // 0.5, 1 and 1.5 for fScaleX 0.5.
                gmeQ.GetComponent<Text>().text = (p * labObjCurve.fScaleX).ToString();
            }
        }
    }

    #endregion

    private void OnDestroy()
    {
        // Unregisters the object added in Awake so Lab3D.labObjs does not hold a destroyed panel.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #endregion

    #region 按钮脚本

    public void OnButtonRecordClick()
    {
        // Pressing Record while already recording leaves both the buttons and the state unchanged.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        // Settings and Record are disabled while recording. Stop turns them back on.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // State 0 starts a new recording and state 2 resumes a paused one. State 1 has already
        // returned above, so a second click while recording does nothing.
        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "理论曲线")
                {
                    // Only live "理论曲线" data is cleared when a fresh recording starts. Table curves
                    // keep their fixed data.
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }

            // Redraws right after the clear so the line and dot objects of the previous recording
            // are removed before new samples arrive.
            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;

            // Time.time is scaled game time, so the recorded elapsed time follows Time.timeScale.
            fStartRecordTime = Time.time;

            // This is always zero here. It only resets the sample time stamp to the start of a
            // fresh recording.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;

            // Shifts the start forward by the length of the pause, so the paused span is left out
            // of the recorded time. For example, a start at 10 s, a pause at 15 s and a resume at
            // 20 s move the start to 15 s.
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    public void OnButtonPauseClick()
    {
        // The buttons are set the same way on every press, whatever the state, so the panel
        // remains in its recording layout even after a press in state 0.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // The same button toggles between recording (1) and paused (2). In state 0 it only changes
        // button interactivity.
        if (labObjCurve.iRecordState == 1)
        {
            // "~" is shown while paused and "II" while recording.
            textButtonPause.text = "~";

            labObjCurve.iRecordState = 2;

            // The start of this pause. Resuming adds the gap to fStartRecordTime.
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "II";

            labObjCurve.iRecordState = 1;

            // This is the same pause compensation as in the record handler, so resuming from
            // either button keeps the elapsed time continuous.
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    public void OnButtonStopClick()
    {
        // Restores the idle button layout, so Setting and Record work again and Pause and Stop are
        // disabled.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Only the state goes back to 0. Recorded data stays in place until the next fresh record
        // or a clear.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    public void OnButtonClearClick()
    {
        // Removes any body child whose name starts with "曲线" or "滑块". Legend toggles begin with
        // "总绘制曲线", not "曲线", so they survive.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("曲线"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("滑块"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Clears the data of every curve, including table curves. The drawn objects named
            // "表格…" and "BL…" are removed by the refreshes below.
            labObjCurve.curves[i].curveDatas.Clear();
        }

        // Both curve kinds are redrawn from the now empty data, which removes every drawn "表格" and
        // "BL" object.
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnButtonSettingClick()
    {
        // GameObject.Find only returns active objects, so the settings form must be active when
        // the button is pressed.
        GameObject gmePanelFormSetting = GameObject.Find("PanelFormSetting");

        GameObject gmePanelCurveObjectSetting = Lab3D.GetChildGameObjectStartsWith(gmePanelFormSetting, "PanelCurveObjectSetting");

        if (gmePanelCurveObjectSetting == null)
        {
            // Created only when no child of PanelFormSetting already starts with
            // "PanelCurveObjectSetting", so repeated clicks reuse the one open settings panel
            // instead of stacking copies.
            gmePanelCurveObjectSetting = Instantiate(Resources.Load("InternPrefabs/PanelCurveObject/PanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;

            // The fixed name is what the StartsWith lookup above matches on the next click.
            gmePanelCurveObjectSetting.name = "PanelCurveObjectSetting";

            gmePanelCurveObjectSetting.transform.SetParent(gmePanelFormSetting.transform);

            // Divides by the current form scale so the settings panel keeps its base size however
            // far the parent form has been zoomed; for example, a base of 1 and a scale of 2 gives
            // a local scale of 0.5.
            gmePanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // Centres the panel on the screen in pixel coordinates, ignoring where this curve
            // panel sits.
            gmePanelCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            // Passes the shared model and this panel, so the settings panel edits this panel's
            // data directly rather than a copy of its fields.
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    /// <summary>
    /// The full rebuild used by Start: grid first, then the legend, then table and BL curves from
    /// their stored data.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();

        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

    #endregion
}
