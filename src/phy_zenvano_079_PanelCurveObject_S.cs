/*
 * Draws a draggable, zoomable x–y plot inside a UI panel and records live samples onto it. Awake
 * builds a LabObjectCurve record and registers it in Lab3D.labObjs, and every method then reads
 * and writes that shared record. ReFreshGrid, ReFreshCurveList, ReFreshCurveTable and
 * ReFreshCurveBL each first delete the clones they made earlier, found by name prefix among child
 * objects, and then rebuild them. Pointer handlers move the origin or change the pixels per grid
 * step and then call these refreshes. The record buttons drive iRecordState, and while it is 1
 * Update appends one sample per Manual curve and draws only the newest dot and segment.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;


public class phy_zenvano_079_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Set in Start rather than Awake, so when several panels exist this holds whichever panel ran
    /// Start last.
    /// </summary>
    public static phy_zenvano_079_PanelCurveObject_S instance;
    /// <summary>
    /// Holds the data marks and toggle clones as children; every refresh finds its old clones here
    /// by name prefix. Its rect size drives resize detection and the test that drops segments lying
    /// wholly outside the plot.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis. Update keeps its y at centerY, and the horizontal grid lines and X number
    /// labels are searched for and deleted among its children.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis. Update keeps its x at centerX, and the vertical grid lines and Y number
    /// labels are searched for and deleted among its children.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Template cloned for every horizontal grid line, both main and sub lines. The clones are
    /// parented to the template's own parent.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Template for the short marker that stands in for a horizontal grid line when isShowGrid is
    /// off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Template cloned for each number label along the X axis; textYNumber plays the same role for
    /// the Y axis.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Handle placed one grid step (fScalePixelX pixels) to the right of the origin; the
    /// OnScalePixelX handlers let the user drag this step length.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template for the per-curve show/hide toggle. Clones are named Toggle_ plus the curve name,
    /// and OnIsShowToggleChanged reads them back in that order.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Template for one line segment: an Image stretched, rotated and centred between two points.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;
    /// <summary>
    /// Origin of the plot in panel units, measured from the body's centre. Every data-to-pixel
    /// mapping adds it, and it is copied to labObjCurve.fCenterX on drag and on resize.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Scratch value with two uses. During an origin drag it is the offset from the pointer to the
    /// origin; during an X scale drag it is the pointer x where the drag began.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Step length when the scale drag began, so the drag sets an absolute value from the press
    /// instead of adding to itself each frame.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen body size. Update compares the live rect against it to detect a resize, and the
    /// grid and toggle layout use it instead of reading the rect again.
    /// </summary>
    private float oldWidth;
    private float oldHeight;
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Nothing in the class assigns it, so it stays 0 and the step check passes on any frame where
    /// real time has advanced since the last sample.
    /// </summary>
    float fStepTimeForRecord;
    /// <summary>
    /// Time.realtimeSinceStartup at the last sample; the sample interval is measured from here.
    /// </summary>
    float fOldTime;
    /// <summary>
    /// Seconds on the recorded time axis at the latest sample.
    /// </summary>
    float fRecordTime;
    /// <summary>
    /// Time.time that counts as zero on the recorded time axis. Resuming after a pause moves it
    /// forward by the length of the pause, so paused time does not appear on the axis.
    /// </summary>
    float fStartRecordTime;
    /// <summary>
    /// Time.time when the pause began; resuming uses it to work out how long the pause lasted.
    /// </summary>
    float fPauseRecordTime;
    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after the full redraw, so several toggle
    /// changes in one frame cost one redraw.
    /// </summary>
    bool isToggleChanged;
    bool isDraging;

    /// <summary>
    /// Creates this panel's LabObjectCurve, fills it from the panel's own RectTransform, and adds
    /// it to Lab3D.labObjs, where it stays until OnDestroy removes it.
    /// </summary>
    void Awake()
    {
        labObjCurve = new LabObjectCurve();
        labObjCurve.fHeight = base.gameObject.GetComponent<RectTransform> ().rect.height;
        labObjCurve.gmeObj = this.gameObject;
        labObjCurve.anchoredPosition = base.gameObject.GetComponent<RectTransform> ().anchoredPosition;
        labObjCurve.fWidth = base.gameObject.GetComponent<RectTransform>().rect.width;
        // A placeholder name; Start replaces it with labObjCurve.name.
        gameObject.name = "PanelCurveObject_";
        Lab3D.labObjs.Add(labObjCurve);
    }

    // Use this for initialization
    public void Start()
    {
        instance = this;
        // The body size taken here is the starting point Update compares against, so the first
        // frame does not count as a resize.
        this.oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // Recording always starts out stopped, whatever state the record held.
        labObjCurve.iRecordState = 0;
        this.oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        // The name and position are copied back from labObjCurve. Awake stored this same position,
        // so they only change if the record was edited between Awake and Start.
        labObjCurve.gmeObj.name = labObjCurve.name;
        base.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // First full draw, using the body size read above.
        OnButtonRefreshClick();
    }

    /// <summary>
    /// Called once per frame. It saves the panel position, pins both axes to the origin, and while
    /// recording adds one sample to each Manual curve, drawing only that sample's marks. It then
    /// runs the full redraw when the body was resized or a toggle changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Keeps the shared record in step with the panel while it is being moved.
        labObjCurve.anchoredPosition = base.gameObject.GetComponent<RectTransform>().anchoredPosition;
        RectTransform rectPanelX = gmePanelX.GetComponent<RectTransform>();
        // Only the y of the horizontal axis follows the origin, so its children get centerY for
        // free and must add centerX themselves. The vertical axis works the same way in x.
        rectPanelX.anchoredPosition = new Vector2(rectPanelX.anchoredPosition.x, this.centerY);
        RectTransform rectPanelY = gmePanelY.GetComponent<RectTransform>();
        rectPanelY.anchoredPosition = new Vector2(this.centerX, rectPanelY.anchoredPosition.y);
        // Recording state 1 means recording, 2 paused, 0 stopped. The step check uses real time
        // while fRecordTime uses Time.time, so the sample rate and the recorded time axis run on
        // different clocks.
        if (this.labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - this.fOldTime > this.fStepTimeForRecord)
        {
            // Stamps this sample on the real-time clock, so the next sample waits from here.
            this.fOldTime = Time.realtimeSinceStartup;
            // Recorded time excludes paused spans, because fStartRecordTime was moved forward on
            // each resume.
            this.fRecordTime = Time.time - this.fStartRecordTime;
            for (int i = 0; i < this.labObjCurve.curves.Count; i++)
            {
                var curve = this.labObjCurve.curves[i];
                // PhysObject curves are skipped here; ReFreshCurveTable draws them from data
                // filled elsewhere.
                if (curve.strDataSourceType != "Manual")
                {
                    continue;
                }
                LabObjectCurve.Curve.CurveData sample = new LabObjectCurve.Curve.CurveData();
                // An axis name equal to this literal takes the elapsed record time. Any other name
                // is looked up with LabProgram.NameToIndex, and an unknown name (-1) yields 0.
                if (curve.strNameX == "时间")
                {
                    sample.fDataX = this.fRecordTime;
                }
                else
                {
                    int indexX = LabProgram.NameToIndex(curve.strNameX);
                    if (indexX == -1)
                    {
                        sample.fDataX = 0f;
                    }
                    else
                    {
                        // The variable's strValue text is parsed. If it is not a number,
                        // float.Parse throws, which ends this Update call.
                        sample.fDataX = float.Parse(LabProgram.BLs[indexX].strValue);
                    }
                }
                if (curve.strNameY == "时间")
                {
                    sample.fDataY = this.fRecordTime;
                }
                else
                {
                    int indexY = LabProgram.NameToIndex(curve.strNameY);
                    if (indexY == -1)
                    {
                        sample.fDataY = 0f;
                    }
                    else
                    {
                        sample.fDataY = float.Parse(LabProgram.BLs[indexY].strValue);
                    }
                }
                // fTime always holds the record time, whatever the two axes show.
                sample.fTime = this.fRecordTime;
                curve.curveDatas.Add(sample);
                int count = curve.curveDatas.Count;
                // The first sample has no neighbour, so it can only get a dot and never a segment.
                if (count == 1)
                {
                    // Converts data to panel pixels as value × fScalePixelX / fScaleX + centerX.
                    // For example, with 50 pixels per step, a step of 2 units and centerX 10, the
                    // value 4 lands at 4 × 50 / 2 + 10 = 110.
                    float firstX = curve.curveDatas[0].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                    float firstY = curve.curveDatas[0].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                    if (curve.strDrawType.Contains("Dot") && curve.isShow)
                    {
                        GameObject dot = Instantiate<GameObject>(this.gmePanelBaseDot);
                        dot.SetActive(true);
                        // The DataMarkDotBL_ prefix is what ReFreshCurveBL deletes, so these live
                        // marks are replaced by a fresh set on the next full redraw.
                        dot.name = "DataMarkDotBL_" + curve.strShowName + "_" + 0;
                        dot.transform.SetParent(this.gmePanelBody.transform);
                        dot.transform.localRotation = Quaternion.identity;
                        dot.transform.localScale = new Vector3(1f, 1f, 1f);
                        dot.transform.Rotate(0f, 0f, 45f);
                        dot.GetComponent<Image>().color = curve.colFront;
                        dot.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstX, firstY);
                    }
                }
                if (count > 1)
                {
                    // Only the last two samples are mapped, so each frame draws one new segment
                    // instead of redrawing the whole curve.
                    float prevX = curve.curveDatas[count - 2].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                    float prevY = curve.curveDatas[count - 2].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                    float lastX = curve.curveDatas[count - 1].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                    float lastY = curve.curveDatas[count - 1].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                    float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                    // A segment is dropped only when both ends lie beyond the same edge, measured
                    // from the body's centre. With width 400 the edge is at −200: x = −250 to −210
                    // is dropped, while −250 to −150 crosses into view and is drawn.
                    bool isOutside = (prevX < -width / 2f && lastX < -width / 2f)
                        || (prevX > width / 2f && lastX > width / 2f)
                        || (prevY < -height / 2f && lastY < -height / 2f)
                        || (prevY > height / 2f && lastY > height / 2f);
                    if (isOutside)
                    {
                        // This skips the new dot as well, not just the segment.
                        continue;
                    }
                    if (curve.strDrawType.Contains("Dot") && curve.isShow)
                    {
                        GameObject dot = Instantiate<GameObject>(this.gmePanelBaseDot);
                        dot.SetActive(true);
                        dot.name = "DataMarkDotBL_" + curve.strShowName + "_" + 0;
                        dot.transform.SetParent(this.gmePanelBody.transform);
                        dot.transform.localScale = new Vector3(1f, 1f, 1f);
                        dot.transform.localRotation = Quaternion.identity;
                        dot.transform.Rotate(0f, 0f, 45f);
                        dot.GetComponent<Image>().color = curve.colFront;
                        dot.GetComponent<RectTransform>().anchoredPosition = new Vector2(lastX, lastY);
                    }
                    if (curve.strDrawType.Contains("Line") && curve.isShow)
                    {
                        GameObject line = Instantiate<GameObject>(this.gmePanelBaseLine);
                        line.SetActive(true);
                        // The index suffix is the sample count at the time, so segments of one
                        // curve get increasing names.
                        line.name = "DataMarkLineBL_" + curve.strShowName + "_" + count;
                        line.transform.SetParent(this.gmePanelBody.transform);
                        line.transform.localScale = new Vector3(1f, 1f, 1f);
                        // The segment's length is the distance between the two points, and it is
                        // centred on their midpoint. From (0,0) to (30,40) the length is 50 and
                        // the centre is (15,20).
                        float deltaX = lastX - prevX;
                        float deltaY = lastY - prevY;
                        float length = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                        float relativeRotationZ = Math3D.XYToRad(deltaX, deltaY);
                        // The 1.3 in sizeDelta is the segment's thickness in pixels.
                        line.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                        line.transform.localRotation = Quaternion.identity;
                        // Mathf.Rad2Deg converts the radians from Math3D.XYToRad into the degrees
                        // Rotate expects.
                        line.transform.Rotate(0f, 0f, relativeRotationZ * Mathf.Rad2Deg);
                        line.GetComponent<Image>().color = curve.colFront;
                        line.GetComponent<RectTransform>().anchoredPosition = new Vector2((lastX + prevX) * 0.5f, (lastY + prevY) * 0.5f);
                    }
                }
            }
        }
        // The body is compared with the stored size, but the values saved into labObjCurve come
        // from this panel's own rect.
        Rect bodyRect = gmePanelBody.GetComponent<RectTransform>().rect;
        if (this.oldWidth != bodyRect.width || this.oldHeight != bodyRect.height)
        {
            this.oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            this.oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            labObjCurve.fWidth = base.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = base.gameObject.GetComponent<RectTransform>().rect.height;
            // The origin is stored together with the new size, so the record stays complete after
            // a resize.
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            // Full redraw in the same order as OnButtonRefreshClick. ReFreshCurveList reads the
            // updated oldWidth and oldHeight to lay out the toggles.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (this.isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            this.isToggleChanged = false;
        }
    }

    /// <summary>
    /// Starts a drag of the plot origin. It marks this panel as the one holding the pointer in
    /// Lab3D and stores the offset from the pointer to the origin.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDown()
    {
        Lab3D.gmePanelControlDown = base.gameObject;
        Lab3D.isMouseCtrlButton = true;
        // Dividing by lossyScale turns screen pixels into the panel's own units. With lossyScale
        // 2, a pointer at screen x 300 counts as 150.
        this.relativeX = this.centerX - Input.mousePosition.x / base.transform.lossyScale.x;
        this.relativeY = this.centerY - Input.mousePosition.y / base.transform.lossyScale.y;
    }

    /// <summary>
    /// Moves the origin by the pointer's travel since the press. With centerX 0 and the press at
    /// panel x 150, relativeX is −150, so a pointer at 200 gives centerX 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDrag()
    {
        isDraging = true;
        this.centerX = Input.mousePosition.x / base.transform.lossyScale.x + this.relativeX;
        this.centerY = Input.mousePosition.y / base.transform.lossyScale.y + this.relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        // Redraws the grid and both kinds of curve marks. The toggle list is not rebuilt because
        // it does not depend on the origin.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Starts a drag of the X grid step. It stores the pointer x and the current step length so the
    /// drag handler can measure from them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = base.gameObject;
        this.relativeX = Input.mousePosition.x / base.transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    /// <summary>
    /// Sets the X step length to its value at the press plus the pointer's horizontal travel.
    /// Dragging right widens the grid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDrag()
    {
        float mouseX = Input.mousePosition.x / base.transform.lossyScale.x;
        labObjCurve.fScalePixelX = this.fOldScalePixelX + (mouseX - this.relativeX);
        // The step is held at no less than 10 pixels. From 50, a 30-pixel drag left gives 20,
        // while a 60-pixel drag left gives 10 rather than −10.
        if (labObjCurve.fScalePixelX < 10f)
        {
            labObjCurve.fScalePixelX = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Starts a drag of the Y step length, the same way OnScalePixelXPanelDown does for X.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDown()
    {
        Lab3D.gmePanelControlDown = base.gameObject;
        Lab3D.isMouseCtrlButton = true;
        this.relativeY = Input.mousePosition.y / base.transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// Sets the Y step length to its value at the press plus the pointer's vertical travel, held at
    /// no less than 10 pixels.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDrag()
    {
        float mouseY = Input.mousePosition.y / base.transform.lossyScale.y;
        labObjCurve.fScalePixelY = this.fOldScalePixelY + (mouseY - this.relativeY);
        if (labObjCurve.fScalePixelY < 10f)
        {
            labObjCurve.fScalePixelY = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Only marks this panel as holding the pointer; the toggle's own change event does the work.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = base.gameObject;
    }

    /// <summary>
    /// Copies each toggle's isOn into the curves by position: the n-th Toggle_ child found under
    /// the body sets curves[n].isShow. This relies on ReFreshCurveList having appended the toggles
    /// in curve order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIsShowToggleChanged()
    {
        int curveIndex = 0;
        foreach (Transform child in this.gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("Toggle_"))
            {
                this.labObjCurve.curves[curveIndex].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                curveIndex++;
            }
        }
        // The redraw is left to the next Update, which checks this flag.
        this.isToggleChanged = true;
    }

    /// <summary>
    /// Redraws the PhysObject curves. It deletes earlier DataMarkDot_ and DataMarkLine_ clones,
    /// places one dot per stored sample, and adds a fitted curve from phy_zenvano_079.instance when
    /// its isNihe is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveTable()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // The underscore in DataMarkDot_ matters: DataMarkDotBL_ names do not start with it,
            // so the marks of Manual curves survive this cleanup.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("DataMarkDot_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                // DestroyImmediate removes the child at once, so the next child moves into index
                // i; stepping back keeps it from being skipped.
                i--;
            }
        }
        for (int j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("DataMarkLine_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        for (int k = 0; k < labObjCurve.curves.Count; k++)
        {
            var curve = this.labObjCurve.curves[k];
            // Only visible PhysObject curves are drawn here; they get dots only, with no segments
            // between samples.
            if (!curve.isShow || curve.strDataSourceType != "PhysObject")
            {
                continue;
            }
            for (int dataIndex = 0; dataIndex < curve.curveDatas.Count; dataIndex++)
            {
                float dataX = curve.curveDatas[dataIndex].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                float dataY = curve.curveDatas[dataIndex].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                GameObject dot = Instantiate<GameObject>(this.gmePanelBaseDot);
                dot.SetActive(true);
                dot.name = "DataMarkDot_" + curve.strShowName + "_" + dataIndex;
                dot.transform.SetParent(this.gmePanelBody.transform);
                dot.transform.localScale = new Vector3(1f, 1f, 1f);
                dot.transform.localRotation = Quaternion.identity;
                dot.transform.Rotate(0f, 0f, 45f);
                dot.GetComponent<Image>().color = curve.colFront;
                dot.GetComponent<RectTransform>().anchoredPosition = new Vector2(dataX, dataY);
                // The z position is set to 0 after placement, so the dot sits in the canvas plane.
                dot.transform.localPosition = new Vector3(dot.transform.localPosition.x, dot.transform.localPosition.y, 0f);
            }
            // The fitted curve is drawn only when isNihe is set; otherwise the curve shows its
            // dots alone.
            if (!phy_zenvano_079.instance.isNihe)
            {
                continue;
            }
            int measureCount;
            // Pairs are read only up to the shorter of the two lists, so an unmatched extra length
            // or time is ignored.
            if (phy_zenvano_079.instance.lengths.Count <= phy_zenvano_079.instance.timeTs.Count)
            {
                measureCount = phy_zenvano_079.instance.lengths.Count;
            }
            else
            {
                measureCount = phy_zenvano_079.instance.timeTs.Count;
            }
            // With choseLine set, a curve of the form y = factor × √x is drawn; otherwise a single
            // straight line is drawn.
            if (phy_zenvano_079.instance.choseLine)
            {
                // factor is the mean of time / √(length + 1) over pairs where both values are
                // positive. For lengths 3 and 8 with times 2 and 3, both ratios are 1, so the
                // factor is 1.
                float factor = 0f;
                float validCount = 0f;
                for (int q = 0; q < measureCount; q++)
                {
                    if (phy_zenvano_079.instance.lengths[q] > 0f && phy_zenvano_079.instance.timeTs[q] > 0f)
                    {
                        factor += phy_zenvano_079.instance.timeTs[q] / Mathf.Sqrt(phy_zenvano_079.instance.lengths[q] + 1f);
                        validCount++;
                    }
                }
                factor /= validCount;
                float prevX = this.centerX;
                float prevY = this.centerY;
                // Draws 1000 segments, starting at the origin and then at each data x from 1 to
                // 1000. Each segment joins the previous point to the next one.
                for (int r = 0; r < 1000; r++)
                {
                    float pointX = 1f * (float)(r + 1);
                    float pointY = factor * Mathf.Sqrt(pointX);
                    // The same mapping to pixels as the data dots, so the fitted curve lines up
                    // with the plotted samples.
                    pointX = pointX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                    pointY = pointY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                    GameObject line = Instantiate<GameObject>(this.gmePanelBaseLine);
                    line.SetActive(true);
                    line.name = "DataMarkLine_" + curve.strShowName + "_" + r;
                    line.transform.SetParent(this.gmePanelBody.transform);
                    line.transform.localScale = new Vector3(1f, 1f, 1f);
                    float deltaX = pointX - prevX;
                    float deltaY = pointY - prevY;
                    float length = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    float relativeRotationZ = Math3D.XYToRad(deltaX, deltaY);
                    line.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                    line.transform.localRotation = Quaternion.identity;
                    line.transform.Rotate(0f, 0f, relativeRotationZ * Mathf.Rad2Deg);
                    line.GetComponent<Image>().color = curve.colFront;
                    line.GetComponent<RectTransform>().anchoredPosition = new Vector2((pointX + prevX) * 0.5f, (pointY + prevY) * 0.5f);
                    // The end of this segment becomes the start of the next, so the segments join
                    // into one continuous curve.
                    prevX = pointX;
                    prevY = pointY;
                }
            }
            else
            {
                // Sums √(length + 1) and the time over the valid pairs. For lengths 3 and 8 with
                // times 2 and 3, both sums are 5.
                float sumX = 0f;
                float sumY = 0f;
                for (int q = 0; q < measureCount; q++)
                {
                    if (phy_zenvano_079.instance.lengths[q] > 0f && phy_zenvano_079.instance.timeTs[q] > 0f)
                    {
                        sumX += Mathf.Sqrt(phy_zenvano_079.instance.lengths[q] + 1f);
                        sumY += phy_zenvano_079.instance.timeTs[q];
                    }
                }
                float startX = this.centerX;
                float startY = this.centerY;
                // The line runs from the origin to the pixel position of (sumX, sumY); with the
                // example sums it ends at data point (5, 5).
                float endX = sumX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + this.centerX;
                float endY = sumY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + this.centerY;
                GameObject line = Instantiate<GameObject>(this.gmePanelBaseLine);
                line.SetActive(true);
                // The suffix is fixed at 1 because this branch makes only one segment per curve.
                line.name = "DataMarkLine_" + curve.strShowName + "_" + 1;
                line.transform.SetParent(this.gmePanelBody.transform);
                line.transform.localScale = new Vector3(1f, 1f, 1f);
                float deltaX = endX - startX;
                float deltaY = endY - startY;
                float length = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                float relativeRotationZ = Math3D.XYToRad(deltaX, deltaY);
                line.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                line.transform.localRotation = Quaternion.identity;
                line.transform.Rotate(0f, 0f, relativeRotationZ * Mathf.Rad2Deg);
                line.GetComponent<Image>().color = curve.colFront;
                line.GetComponent<RectTransform>().anchoredPosition = new Vector2((endX + startX) * 0.5f, (endY + startY) * 0.5f);
                line.transform.localPosition = new Vector3(line.transform.localPosition.x, line.transform.localPosition.y, 0f);
            }
        }
    }

    /// <summary>
    /// Redraws the Manual curves from their stored samples. It deletes every earlier BL dot and
    /// segment, then draws dots and segments according to each curve's strDrawType.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveBL()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            string childName = gmePanelBody.transform.GetChild(i).gameObject.name;
            if (childName.StartsWith("DataMarkLineBL_") || childName.StartsWith("DataMarkDotBL_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int k = 0; k < labObjCurve.curves.Count; k++)
        {
            var curve = labObjCurve.curves[k];
            // Only visible Manual curves that name both axes are drawn; a curve with an empty axis
            // name is left blank.
            if (!curve.isShow || curve.strDataSourceType != "Manual" || curve.strNameX == string.Empty || curve.strNameY == string.Empty)
            {
                continue;
            }
            float prevX = 0f;
            float prevY = 0f;
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The previous point starts at the first sample, so the first pass of the loop has
            // nothing to connect and is excluded by dataIndex > 0.
            if (curve.curveDatas.Count > 0)
            {
                prevX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                prevY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            for (int dataIndex = 0; dataIndex < curve.curveDatas.Count; dataIndex++)
            {
                float dataX = curve.curveDatas[dataIndex].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float dataY = curve.curveDatas[dataIndex].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // Dots are not subject to the outside test, so off-plot samples still get a dot
                // here. In Update, by contrast, a skipped segment also loses its dot.
                if (curve.strDrawType.Contains("Dot"))
                {
                    GameObject dot = Instantiate<GameObject>(gmePanelBaseDot);
                    dot.SetActive(true);
                    dot.name = "DataMarkDotBL_" + curve.strShowName + "_" + dataIndex;
                    dot.transform.SetParent(gmePanelBody.transform);
                    dot.transform.localScale = new Vector3(1f, 1f, 1f);
                    dot.transform.localRotation = Quaternion.identity;
                    dot.transform.Rotate(0f, 0f, 45f);
                    dot.GetComponent<Image>().color = curve.colFront;
                    dot.GetComponent<RectTransform>().anchoredPosition = new Vector2(dataX, dataY);
                }
                // The same both-ends-beyond-one-edge test as in Update, measured from the body's
                // centre.
                bool isOutside = (prevX < -width / 2f && dataX < -width / 2f)
                    || (prevX > width / 2f && dataX > width / 2f)
                    || (prevY < -height / 2f && dataY < -height / 2f)
                    || (prevY > height / 2f && dataY > height / 2f);
                if (!isOutside && dataIndex > 0 && curve.strDrawType.Contains("Line"))
                {
                    GameObject line = Instantiate<GameObject>(gmePanelBaseLine);
                    line.SetActive(true);
                    line.name = "DataMarkLineBL_" + curve.strShowName + "_" + dataIndex;
                    line.transform.SetParent(gmePanelBody.transform);
                    line.transform.localScale = new Vector3(1f, 1f, 1f);
                    float deltaX = dataX - prevX;
                    float deltaY = dataY - prevY;
                    float length = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    float relativeRotationZ = Math3D.XYToRad(deltaX, deltaY);
                    line.transform.localRotation = Quaternion.identity;
                    line.transform.Rotate(0f, 0f, relativeRotationZ * Mathf.Rad2Deg);
                    line.GetComponent<Image>().color = curve.colFront;
                    line.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                    line.GetComponent<RectTransform>().anchoredPosition = new Vector2((dataX + prevX) * 0.5f, (dataY + prevY) * 0.5f);
                }
                // The previous point advances even when a segment was skipped, so the next segment
                // still starts at the right sample.
                prevX = dataX;
                prevY = dataY;
            }
        }
    }

    /// <summary>
    /// Rebuilds the per-curve toggles. It deletes the old Toggle_ clones and lays out new ones in
    /// the corner chosen by labObjCurve.strShowWhere. Any value other than the four handled here
    /// leaves no toggles.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveList()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Loop: a left-hand column going down from the top, at y = −10, −25, −40 and so on.
        if (this.labObjCurve.strShowWhere == "Loop")
        {
            for (int l = 0; l < this.labObjCurve.curves.Count; l++)
            {
                GameObject toggle = Instantiate<GameObject>(this.gmeToggleIsShow, Vector3.zero, this.gmeToggleIsShow.transform.rotation);
                toggle.SetActive(true);
                toggle.name = "Toggle_" + this.labObjCurve.curves[l].strShowName;
                toggle.transform.SetParent(this.gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = this.gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, (float)(-10 - 15 * l));
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().text = this.labObjCurve.curves[l].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().color = this.labObjCurve.curves[l].colFront;
                toggle.GetComponent<Toggle>().isOn = this.labObjCurve.curves[l].isShow;
            }
        }
        else if (this.labObjCurve.strShowWhere == "Column")
        {
            // Column: a right-hand column. The widest label decides the x position, so every
            // toggle is created first and placed in a second pass.
            float maxTextWidth = 0f;
            for (int l = 0; l < this.labObjCurve.curves.Count; l++)
            {
                GameObject toggle = Instantiate<GameObject>(this.gmeToggleIsShow, Vector3.zero, this.gmeToggleIsShow.transform.rotation);
                toggle.SetActive(true);
                toggle.name = "Toggle_" + this.labObjCurve.curves[l].strShowName;
                toggle.transform.SetParent(this.gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = this.gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().text = this.labObjCurve.curves[l].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().color = this.labObjCurve.curves[l].colFront;
                toggle.GetComponent<Toggle>().isOn = this.labObjCurve.curves[l].isShow;
                // preferredWidth is the label's unscaled text width; the second pass scales it
                // down.
                float textWidth = Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().preferredWidth;
                if (textWidth > maxTextWidth)
                {
                    maxTextWidth = textWidth;
                }
            }
            // The second pass walks the body's children, counting only Toggle_ clones, to assign
            // rows in child order.
            int row = 0;
            for (int m = 0; m < gmePanelBody.transform.childCount; m++)
            {
                GameObject child = gmePanelBody.transform.GetChild(m).gameObject;
                if (child.name.StartsWith("Toggle_"))
                {
                    // The factor 0.6 × 1.2 matches the 0.6 label scale applied on the next lines,
                    // plus a margin. A 100-pixel label puts the toggle at oldWidth − 92.
                    child.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.oldWidth - maxTextWidth * 0.6f * 1.2f - 20f, (float)(-10 - 15 * row));
                    // The toggle's second child is taken to be its label; it is shrunk and given
                    // font size 28.
                    child.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    child.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    row++;
                }
            }
        }
        else if (this.labObjCurve.strShowWhere == "Gali Tu Xiang")
        {
            // Gali Tu Xiang: a left-hand column going up from the bottom, at −oldHeight + 10, then
            // +15 for each curve.
            for (int l = 0; l < this.labObjCurve.curves.Count; l++)
            {
                GameObject toggle = Instantiate<GameObject>(this.gmeToggleIsShow, Vector3.zero, this.gmeToggleIsShow.transform.rotation);
                toggle.SetActive(true);
                toggle.name = "Toggle_" + this.labObjCurve.curves[l].strShowName;
                toggle.transform.SetParent(this.gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = this.gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -this.oldHeight + 10f + 15 * l);
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().text = this.labObjCurve.curves[l].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().color = this.labObjCurve.curves[l].colFront;
                toggle.GetComponent<Toggle>().isOn = this.labObjCurve.curves[l].isShow;
            }
        }
        else if (this.labObjCurve.strShowWhere == "Net")
        {
            // Net: a right-hand column going up from the bottom. Unlike Column, the label size and
            // font are left unchanged and the margin is 18 instead of 20.
            float maxTextWidth = 0f;
            for (int l = 0; l < this.labObjCurve.curves.Count; l++)
            {
                GameObject toggle = Instantiate<GameObject>(this.gmeToggleIsShow, Vector3.zero, this.gmeToggleIsShow.transform.rotation);
                toggle.SetActive(true);
                toggle.name = "Toggle_" + this.labObjCurve.curves[l].strShowName;
                toggle.transform.SetParent(this.gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = this.gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().text = this.labObjCurve.curves[l].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().color = this.labObjCurve.curves[l].colFront;
                toggle.GetComponent<Toggle>().isOn = this.labObjCurve.curves[l].isShow;
                float textWidth = Lab3D.GetChildGameObjectByName(toggle, "Text").GetComponent<Text>().preferredWidth;
                if (textWidth > maxTextWidth)
                {
                    maxTextWidth = textWidth;
                }
            }
            int row = 0;
            for (int m = 0; m < gmePanelBody.transform.childCount; m++)
            {
                GameObject child = gmePanelBody.transform.GetChild(m).gameObject;
                if (child.name.StartsWith("Toggle_"))
                {
                    child.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.oldWidth - maxTextWidth * 0.6f * 1.2f - 18f, -this.oldHeight + 10f + 15 * row);
                    row++;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the axes, grid lines, markers and number labels from the origin and step lengths in
    /// labObjCurve. Old clones are first deleted from both axes by prefix.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshGrid()
    {
        this.gmePanelX.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePanelXCross.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePixelScaleX.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.textX.color = this.labObjCurve.colFront;
        this.textX.text = this.labObjCurve.strX;
        this.gmePanelY.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePanelYCross.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePixelScaleY.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.textY.color = this.labObjCurve.colFront;
        this.textY.text = this.labObjCurve.strY;
        // Each handle sits one grid step from the origin along its axis, so the next scale drag
        // starts from the right place.
        this.gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX + this.labObjCurve.fScalePixelX, this.centerY);
        this.gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX, this.centerY + this.labObjCurve.fScalePixelY);
        // The GRID_AIXS_X_ prefix also matches GRID_AIXS_X_NUMBER_, so the X labels are already
        // gone here; the later loop only catches any that remain.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            string childName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (childName.StartsWith("GRID_AIXS_X_") || childName.StartsWith("GRID_DOT_X_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int j = 0; j < gmePanelY.transform.childCount; j++)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("GRID_AIXS_Y_NUMBER_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j--;
            }
        }
        for (int k = 0; k < gmePanelY.transform.childCount; k++)
        {
            string childName = gmePanelY.transform.GetChild(k).gameObject.name;
            if (childName.StartsWith("GRID_AIXS_Y_") || childName.StartsWith("GRID_DOT_Y_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(k).gameObject);
                k--;
            }
        }
        for (int l = 0; l < gmePanelX.transform.childCount; l++)
        {
            if (gmePanelX.transform.GetChild(l).gameObject.name.StartsWith("GRID_AIXS_X_NUMBER_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(l).gameObject);
                l--;
            }
        }
        // The stored size is used, so the grid matches the size the last resize check recorded.
        float width = this.oldWidth;
        float height = this.oldHeight;
        // Main lines are drawn at quarter opacity and sub lines at eighth opacity, in the front
        // colour.
        Color colorMain = new Color(this.labObjCurve.colFront.r, this.labObjCurve.colFront.g, this.labObjCurve.colFront.b, 0.25f);
        Color colorSub = new Color(this.labObjCurve.colFront.r, this.labObjCurve.colFront.g, this.labObjCurve.colFront.b, 0.125f);

        bool isFirst = true;
        // Rows run from (int)((−centerY − height/2) / step) while height/2 + centerY + step × row
        // ≤ height. For height 200, centerY 0 and step 50, that is rows −2 to 2.
        for (int row = (int)((-this.centerY - height / 2f) / this.labObjCurve.fScalePixelY); height / 2f + this.centerY + this.labObjCurve.fScalePixelY * row <= height; row++)
        {
            // Sub lines are normally drawn above each row, so the first row also gets a set below
            // it. This fills the band under the lowest main line.
            if (isFirst)
            {
                isFirst = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                        subLine.name = "GRID_AIXS_X_" + row;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelXSub.transform.parent);
                        subLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.labObjCurve.fScalePixelY * row - this.labObjCurve.fScalePixelY / 10f * sub);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            // Row 0 is the axis itself, so it gets no main line, only the sub lines above it.
            if (row == 0)
            {
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                        subLine.name = "GRID_AIXS_X_" + row;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelXSub.transform.parent);
                        subLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.labObjCurve.fScalePixelY * row + this.labObjCurve.fScalePixelY / 10f * sub);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (this.labObjCurve.isShowGrid)
            {
                // A main line's y omits centerY because the clones' parent already follows the
                // origin vertically.
                GameObject mainLine = Instantiate<GameObject>(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                mainLine.name = "GRID_AIXS_X_" + row;
                mainLine.SetActive(true);
                mainLine.transform.SetParent(this.gmePanelXSub.transform.parent);
                mainLine.transform.localScale = new Vector3(1f, 1f, 1f);
                mainLine.GetComponent<Image>().color = colorMain;
                mainLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.labObjCurve.fScalePixelY * row);
                mainLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                        subLine.name = "GRID_AIXS_X_" + row;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelXSub.transform.parent);
                        subLine.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.labObjCurve.fScalePixelY * row + this.labObjCurve.fScalePixelY / 10f * sub);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (row != 1)
            {
                // When isShowGrid is off, each row other than 0 and 1 gets a short marker instead.
                // Its x adds centerX because the parent does not move sideways.
                GameObject dotLine = Instantiate<GameObject>(this.gmePanelXSubDot, Vector3.zero, this.gmePanelXSub.transform.rotation);
                dotLine.name = "GRID_DOT_X_" + row;
                dotLine.SetActive(true);
                dotLine.transform.SetParent(this.gmePanelXSub.transform.parent);
                dotLine.transform.localScale = new Vector3(1f, 1f, 1f);
                dotLine.GetComponent<Image>().color = this.labObjCurve.colFront;
                dotLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX + 1f, this.labObjCurve.fScalePixelY * row);
            }
            // Every row, row 0 included, gets a Y label. Its y adds centerY and an offset of
            // −height/2 − 9.
            GameObject numberY = Instantiate<GameObject>(this.textYNumber.gameObject, Vector3.zero, this.gmePanelXSub.transform.rotation);
            numberY.SetActive(true);
            numberY.name = "GRID_AIXS_Y_NUMBER_" + row;
            numberY.transform.SetParent(this.textYNumber.transform.parent);
            numberY.transform.localScale = new Vector3(1f, 1f, 1f);
            numberY.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -height / 2f - 9f + this.centerY + this.labObjCurve.fScalePixelY * row);
            numberY.GetComponent<Text>().color = this.labObjCurve.colFront;
            // The label shows the data value of that row: row 3 with fScaleY 0.5 reads 1.5.
            float valueY = row * this.labObjCurve.fScaleY;
            numberY.GetComponent<Text>().text = valueY.ToString();
        }

        isFirst = true;
        // Columns use the same range rule as rows, with width, centerX and fScalePixelX in place
        // of the row values.
        for (int column = (int)((-this.centerX - width / 2f) / this.labObjCurve.fScalePixelX); width / 2f + this.centerX + this.labObjCurve.fScalePixelX * column <= width; column++)
        {
            if (isFirst)
            {
                isFirst = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                        subLine.name = "GRID_AIXS_Y_" + column;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelYSub.transform.parent);
                        subLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * column - this.labObjCurve.fScalePixelX / 10f * sub, 0f);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            // Column 0 lies on the Y axis. It gets only sub lines, and the continue also skips its
            // number label, so 0 is printed on the Y axis only.
            if (column == 0)
            {
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                        subLine.name = "GRID_AIXS_Y_" + column;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelYSub.transform.parent);
                        subLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * column + this.labObjCurve.fScalePixelX / 10f * sub, 0f);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
                continue;
            }
            if (this.labObjCurve.isShowGrid)
            {
                GameObject mainLine = Instantiate<GameObject>(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                mainLine.name = "GRID_AIXS_Y_" + column;
                mainLine.SetActive(true);
                mainLine.transform.SetParent(this.gmePanelYSub.transform.parent);
                mainLine.transform.localScale = new Vector3(1f, 1f, 1f);
                mainLine.GetComponent<Image>().color = colorMain;
                // A main line's x omits centerX because the clones' parent already follows the
                // origin sideways.
                mainLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * column, 0f);
                mainLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (int sub = 1; sub <= 9; sub++)
                    {
                        GameObject subLine = Instantiate<GameObject>(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                        subLine.name = "GRID_AIXS_Y_" + column;
                        subLine.SetActive(true);
                        subLine.transform.SetParent(this.gmePanelYSub.transform.parent);
                        subLine.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        subLine.GetComponent<Image>().color = colorSub;
                        subLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * column + this.labObjCurve.fScalePixelX / 10f * sub, 0f);
                        subLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            else if (column != 1)
            {
                GameObject dotLine = Instantiate<GameObject>(this.gmePanelYSubDot, Vector3.zero, this.gmePanelYSub.transform.rotation);
                dotLine.name = "GRID_DOT_Y_" + column;
                dotLine.SetActive(true);
                dotLine.transform.SetParent(this.gmePanelYSub.transform.parent);
                dotLine.transform.localScale = new Vector3(1f, 1f, 1f);
                dotLine.GetComponent<Image>().color = this.labObjCurve.colFront;
                // A column marker's y adds centerY because its parent does not move vertically.
                dotLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * column, this.centerY + 1f);
            }
            GameObject numberX = Instantiate<GameObject>(this.textXNumber.gameObject, Vector3.zero, this.gmePanelYSub.transform.rotation);
            numberX.SetActive(true);
            numberX.name = "GRID_AIXS_X_NUMBER_" + column;
            numberX.transform.SetParent(this.textXNumber.transform.parent);
            numberX.transform.localScale = new Vector3(1f, 1f, 1f);
            // The X label's x is −width/2 + centerX plus the column offset; its y is fixed at −4.
            numberX.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2f + this.centerX + this.labObjCurve.fScalePixelX * column, -4f);
            numberX.GetComponent<Text>().color = this.labObjCurve.colFront;
            float valueX = column * this.labObjCurve.fScaleX;
            numberX.GetComponent<Text>().text = valueX.ToString();
        }
    }

    /// <summary>
    /// Removes the shared record from Lab3D.labObjs, undoing the registration made in Awake.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(this.labObjCurve);
    }

    /// <summary>
    /// Starts a new recording when stopped, or resumes when paused. While this runs, settings and
    /// record are disabled and pause and stop are enabled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRecordClick()
    {
        if (this.labObjCurve.iRecordState == 1)
        {
            // A click while already recording changes nothing.
            return;
        }
        this.gmeButtonSetting.GetComponent<Button>().interactable = false;
        this.gmeButtonRecord.GetComponent<Button>().interactable = false;
        this.gmeButtonPause.GetComponent<Button>().interactable = true;
        this.gmeButtonStop.GetComponent<Button>().interactable = true;
        if (this.labObjCurve.iRecordState == 0)
        {
            // A fresh recording discards only the Manual samples; PhysObject data is kept.
            for (int i = 0; i < this.labObjCurve.curves.Count; i++)
            {
                if (this.labObjCurve.curves[i].strDataSourceType == "Manual")
                {
                    this.labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            // Redrawing with the emptied lists clears the old BL marks before new samples arrive.
            ReFreshCurveBL();
            this.labObjCurve.iRecordState = 1;
            // Record time restarts at 0 from this moment.
            this.fStartRecordTime = Time.time;
            this.fRecordTime = Time.time - this.fStartRecordTime;
        }
        else if (this.labObjCurve.iRecordState == 2)
        {
            // Resuming moves the start forward by the pause length. Started at 10 and paused from
            // 15 to 20, the start becomes 15, so the axis continues from 5.
            this.labObjCurve.iRecordState = 1;
            this.fStartRecordTime += Time.time - this.fPauseRecordTime;
        }
    }

    /// <summary>
    /// Switches between recording and paused, swapping the pause button's label between its two
    /// texts. fStartRecordTime is moved on resume, as in OnButtonRecordClick.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonPauseClick()
    {
        this.gmeButtonRecord.GetComponent<Button>().interactable = false;
        this.gmeButtonPause.GetComponent<Button>().interactable = true;
        this.gmeButtonStop.GetComponent<Button>().interactable = true;
        if (this.labObjCurve.iRecordState == 1)
        {
            this.textButtonPause.text = "继续";
            this.labObjCurve.iRecordState = 2;
            // Stores when the pause began, so both resume paths can subtract the paused span.
            this.fPauseRecordTime = Time.time;
        }
        else if (this.labObjCurve.iRecordState == 2)
        {
            this.textButtonPause.text = "暂停";
            this.labObjCurve.iRecordState = 1;
            // The paused span is added to the start time. A pause from 15 to 20 adds 5, so the
            // next sample's time continues where it left off.
            float pausedTime = Time.time - this.fPauseRecordTime;
            this.fStartRecordTime += pausedTime;
        }
    }

    /// <summary>
    /// Ends recording from either active state and restores the buttons. Recorded samples and marks
    /// stay until the next recording or a clear.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonStopClick()
    {
        this.gmeButtonSetting.GetComponent<Button>().interactable = true;
        this.gmeButtonRecord.GetComponent<Button>().interactable = true;
        this.gmeButtonPause.GetComponent<Button>().interactable = false;
        this.gmeButtonStop.GetComponent<Button>().interactable = false;
        if (this.labObjCurve.iRecordState == 1 || this.labObjCurve.iRecordState == 2)
        {
            this.labObjCurve.iRecordState = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick()
    {
        // These prefixes have no underscore, so they match both the PhysObject marks and the BL
        // marks of Manual curves.
        for (int i = 0; i < this.gmePanelBody.transform.childCount; i++)
        {
            if (this.gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("DataMarkLine"))
            {
                UnityEngine.Object.DestroyImmediate(this.gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int j = 0; j < this.gmePanelBody.transform.childCount; j++)
        {
            if (this.gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("DataMarkDot"))
            {
                UnityEngine.Object.DestroyImmediate(this.gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        // Clears the samples of every curve, whatever its source. The grid and toggles are left as
        // they are.
        for (int k = 0; k < this.labObjCurve.curves.Count; k++)
        {
            this.labObjCurve.curves[k].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens the settings panel for this plot under the canvas named Experiment Canvas. If a child
    /// with that name prefix already exists, the click does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        GameObject canvas = GameObject.Find("Experiment Canvas");
        GameObject gm = Lab3D.GetChildGameObjectStartsWith(canvas, "PanelCurveObjectSetting");
        if (gm == null)
        {
            gm = Instantiate(Resources.Load("PanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gm.name = "PanelCurveObjectSetting";
            gm.transform.SetParent(canvas.transform);
            // The same factor, PanelFormScaleBase / PanelFormScale, is used on all three axes.
            // With a base of 1 and a scale of 2, the panel is drawn at half size.
            gm.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            // Integer division makes the centre whole pixels: a 1365-pixel-wide screen gives x
            // 682.
            gm.transform.position = new Vector3((float)(Screen.width / 2), (float)(Screen.height / 2), 0f);
            // The settings panel gets this plot's own LabObjectCurve and GameObject, so edits it
            // makes land in the record this panel draws from.
            gm.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gm.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = base.gameObject;
        }
    }

    /// <summary>
    /// Runs all four redraws. The grid comes first, then the toggles, then the PhysObject curves,
    /// then the Manual curves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
