/*
 * Draws an interactive XY chart panel in Unity UI: a pannable, rescalable coordinate grid plus
 * curves held in a LabObjectCurve record, which Awake registers in Lab3D.labObjs and OnDestroy
 * removes. While iRecordState is 1 (recording; 2 means paused, 0 idle), Update samples each
 * OSC-type curve, appends to its curveDatas and draws the newest dot or segment at once. Drawn
 * pieces are plain UI children told apart only by name prefix, and each ReFresh method deletes its
 * own prefixes before recreating them from curveDatas. Data maps to pixels as value * fScalePixel
 * / fScale + center, and Start, the drag handlers and the buttons all feed that mapping.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_049_PanelCurveObject_S : MonoBehaviour
{
    //-Panel
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis; Update keeps its y at centerY. ReFreshGrid clears children named
    /// gmePanelPoint or gmePanelXSubDot from it, so horizontal grid clones are only removed on
    /// refresh when the gmePanelXSub template's parent is this object.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis; Update keeps its x at centerX. ReFreshGrid clears children whose names start
    /// with gmePanelPoint or gmePanelYSub from it, which covers the vertical grid clones when the
    /// gmePanelYSub template sits under it.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Grid templates cloned by ReFreshGrid: gmePanelXSub clones become horizontal lines sized to
    /// the body width, gmePanelYSub clones vertical lines sized to the body height, each parented
    /// to its template's parent.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;

    /// <summary>
    /// Tick templates placed on the axes instead of full grid lines when labObjCurve.isShowGrid is
    /// false.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;

    public Text textX;
    public Text textY;

    /// <summary>
    /// Number label templates; ReFreshGrid clones one per grid step under each template's parent
    /// and writes step * fScale into it.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;

    /// <summary>
    /// ReFreshGrid places these exactly one cell (fScalePixel) from the origin along their axis, so
    /// they move whenever the origin or the cell size changes.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    //-Control
    public float centerX = Screen.width / 2, centerY = Screen.height / 2;
    /// <summary>
    /// Scratch values shared by the pan and scale drags: the pan's Down stores the origin minus the
    /// mouse position, a scale's Down stores the starting mouse coordinate. Each Drag relies on its
    /// own Down having run last.
    /// </summary>
    public float relativeX, relativeY;
    /// <summary>
    /// Cell size captured when a scale drag starts, so each Drag computes from the start value
    /// instead of adding up per-event deltas.
    /// </summary>
    private float fOldScalePixelX = 1, fOldScalePixelY = 1;

    /// <summary>
    /// Last body size seen. Update compares against it to detect a resize, and ReFreshGrid and
    /// ReFreshCurveList lay out from it, so it must be set before the first refresh, as Start does.
    /// </summary>
    private float oldWidth = 0, oldHeight = 0;

    /// <summary>
    /// Model shared with the rest of the lab through Lab3D.labObjs and handed to the settings
    /// panel; curves, scales, colours, origin and recording state all live here.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Template for the per-curve show toggles; clones are named gmeToggleIsShow_ plus the curve's
    /// show name and parented to this template's parent.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Every curve segment and point is cloned from these two; segments are resized to the distance
    /// between their endpoints and 1.3 px thick.
    /// </summary>
    public GameObject gmePanelBaseLine, gmePanelBaseDot;

    /// <summary>
    /// Minimum real-time gap between samples. Update checks it once per frame, so the sample rate
    /// is also capped by the frame rate; fOldTime starts at 0, so the first recording frame samples
    /// at once.
    /// </summary>
    private float fStepTimeForRecord = 1 / 60f;
    private float fOldTime;
    /// <summary>
    /// fRecordTime is Time.time since recording began minus paused time: resuming shifts
    /// fStartRecordTime forward by the span since fPauseRecordTime. Example: start at 10, pause at
    /// 15, resume at 20 gives start 15, so recording continues at 5.
    /// </summary>
    private float fRecordTime, fStartRecordTime, fPauseRecordTime;

    //-Curve Toogle
    public GameObject gmeButtonRecord, gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop, gmeButtonSetting;

    /// <summary>
    /// Set by the toggle handler and consumed in Update, so the rebuild runs on a later frame. When
    /// a resize is detected in the same frame, the resize branch runs instead and the flag stays
    /// set, so a second rebuild follows next frame.
    /// </summary>
    private bool isToggleChanged = false;
    private bool isDraging = false;

    /// <summary>
    /// Creates this panel's LabObjectCurve, stores the outer RectTransform's size and anchored
    /// position in it and registers it in Lab3D.labObjs; OnDestroy removes the same instance, so
    /// the two must stay paired.
    /// </summary>
    void Awake()
    {
        // Temporary name; Start replaces it with labObjCurve.name.
        this.gameObject.name = "PanelCurveObject_";

        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = this.gameObject;

        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Restores view state from labObjCurve after Awake: recording is forced idle, then position,
    /// name and origin are read back. The body size is captured before the full rebuild because
    /// ReFreshGrid and ReFreshCurveList lay out from oldWidth and oldHeight.
    /// </summary>
    public void Start()
    {
        //-每次实例化的时候把原来的对象刷出一遍 防止错误
        labObjCurve.iRecordState = 0;
        // Uses whatever position labObjCurve holds when Start runs, which Awake filled from this
        // same RectTransform.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;

        this.oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        this.oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The origin comes from the model, so the field initializer's screen-centre value is never
        // used for drawing.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        OnButtonRefreshClick();
    }


    // Update is called once per frame
    void Update()
    {
        // Copied every frame so labObjCurve always holds where the panel currently sits, the value
        // Start reads back.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        //-坐标轴跟随中心点
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Sampling happens only in state 1; paused and idle states leave curveDatas unchanged. The
        // gate uses realtimeSinceStartup while recorded times use scaled Time.time, so a changed
        // time scale alters recorded times but not how often samples are taken.
        if (labObjCurve.iRecordState == 1)
        {
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord) //超过inteval
            {
                fOldTime = Time.realtimeSinceStartup;
                fRecordTime = Time.time - fStartRecordTime;

                for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
                {
                    var curve = labObjCurve.curves[iCurve];
                    // Only OSC curves are sampled live; TABLE curves are drawn by
                    // ReFreshCurveTable from data they already hold.
                    if (curve.strDataSourceType != "OSC")
                    {
                        continue;
                    }

                    LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();

                    //-用字段名取得X值
                    if (curve.strNameX == "time")
                    {
                        // An X named time takes phy_zenvano_049.instance.startTime, not
                        // fRecordTime. Any other name is looked up in LabProgram.BLs, and a name
                        // that is not found (index -1) gives 0.
                        curveData.fDataX = phy_zenvano_049.instance.startTime;
                    }
                    else
                    {
                        int iIndex = LabProgram.NameToIndex(curve.strNameX);
                        if (iIndex == -1)
                        {
                            curveData.fDataX = 0f;
                        }
                        else
                        {
                            // float.Parse reads the stored string with the current culture and
                            // throws FormatException for non-numeric text, which would stop the
                            // rest of this Update.
                            curveData.fDataX = float.Parse(LabProgram.BLs[iIndex].strValue);
                        }
                    }

                    //-用字段名取得Y值 非时间时取转角
                    if (curve.strNameY == "time")
                    {
                        curveData.fDataY = fRecordTime;
                    }
                    else
                    {
                        // Any Y other than time maps the Z rotation linearly to ±30. Example: z =
                        // 125 gives (35 / 35) * 30 = 30; z = 72.5 gives -15; z = 0 gives about -77
                        // and is clamped to -30.
                        float fAngleZ = phy_zenvano_049.instance.rotation.localEulerAngles.z;
                        curveData.fDataY = Mathf.Clamp((fAngleZ - 90f) / 35f * 30f, -30f, 30f);
                        // Values within 0.01 degrees of 90 are forced to an exact 0 so floating
                        // error around the rest angle does not show as a tiny offset.
                        if (fAngleZ > 89.99f && fAngleZ < 90.01f)
                        {
                            curveData.fDataY = 0f;
                        }
                    }

                    // fTime records when the sample was taken regardless of which fields are
                    // plotted on X and Y.
                    curveData.fTime = fRecordTime;
                    curve.curveDatas.Add(curveData);

                    int iCount = curve.curveDatas.Count;

                    //-第一个点
                    if (iCount == 1)
                    {
                        float x0 = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        float y0 = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        if (curve.strDrawType.Contains("dot") && curve.isShow)
                        {
                            GameObject gmePanelPoint = Instantiate(gmePanelBaseDot);
                            gmePanelPoint.SetActive(true);
                            gmePanelPoint.name = "gmePanelCurveDot" + curve.strShowName + "_" + 0;
                            gmePanelPoint.transform.SetParent(gmePanelBody.transform);
                            gmePanelPoint.transform.localScale = new Vector3(1f, 1f, 1f);
                            gmePanelPoint.transform.localRotation = Quaternion.identity;
                            // Rotation is reset first so the 45-degree turn about Z is absolute
                            // rather than added to the template's rotation.
                            gmePanelPoint.transform.Rotate(0, 0, 45f);
                            gmePanelPoint.GetComponent<Image>().color = curve.colFront;
                            gmePanelPoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(x0, y0);
                            // SetParent keeps the world position by default, so the clone can keep
                            // a nonzero local z; zeroing it keeps the dot in the panel's plane.
                            Vector3 localPos = gmePanelPoint.GetComponent<RectTransform>().localPosition;
                            gmePanelPoint.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, localPos.y, 0f);
                        }
                    }

                    // With fewer than two samples there is no segment; the continue also skips the
                    // culling and dot code below.
                    if (iCount <= 1)
                    {
                        continue;
                    }

                    //-最新的两个点
                    float xn = curve.curveDatas[iCount - 2].fDataX;
                    float yn = curve.curveDatas[iCount - 2].fDataY;
                    float xnp1 = curve.curveDatas[iCount - 1].fDataX;
                    float ynp1 = curve.curveDatas[iCount - 1].fDataY;

                    xn = xn * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    yn = yn * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    xnp1 = xnp1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    ynp1 = ynp1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Culling treats the body as spanning from -width/2 to +width/2 and from
                    // -height/2 to +height/2. Only a pair lying wholly beyond the same edge is
                    // skipped; a segment that crosses the panel is drawn at full length, not
                    // clipped, and a skipped pair's newest point also gets no dot.
                    float fBodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float fBodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    //-两点都在方格同一侧之外时不绘制
                    if ((xn < -fBodyWidth / 2 && xnp1 < -fBodyWidth / 2) || (xn > fBodyWidth / 2 && xnp1 > fBodyWidth / 2)
                        || (yn < -fBodyHeight / 2 && ynp1 < -fBodyHeight / 2) || (yn > fBodyHeight / 2 && ynp1 > fBodyHeight / 2))
                    {
                        continue;
                    }

                    if (curve.strDrawType.Contains("dot") && curve.isShow)
                    {
                        GameObject gmePanelPoint = Instantiate(gmePanelBaseDot);
                        gmePanelPoint.SetActive(true);
                        // Every live dot gets index 0 in its name; ReFreshCurveBL deletes them by
                        // prefix and redraws all dots with their real indices.
                        gmePanelPoint.name = "gmePanelCurveDot" + curve.strShowName + "_" + 0;
                        gmePanelPoint.transform.SetParent(gmePanelBody.transform);
                        gmePanelPoint.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmePanelPoint.transform.localRotation = Quaternion.identity;
                        gmePanelPoint.transform.Rotate(0, 0, 45f);
                        gmePanelPoint.GetComponent<Image>().color = curve.colFront;
                        gmePanelPoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(xnp1, ynp1);
                        Vector3 localPos = gmePanelPoint.GetComponent<RectTransform>().localPosition;
                        gmePanelPoint.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, localPos.y, 0f);
                    }

                    if (curve.strDrawType.Contains("line") && curve.isShow)
                    {
                        GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                        gmePanelLine.SetActive(true);
                        // The gmePanelBaseLine prefix lets ReFreshCurveBL delete live segments as
                        // well, so any refresh replaces them with a full redraw from curveDatas.
                        gmePanelLine.name = "gmePanelBaseLine" + curve.strShowName + "_" + iCount;
                        gmePanelLine.transform.SetParent(gmePanelBody.transform);
                        gmePanelLine.transform.localScale = new Vector3(1f, 1f, 1f);

                        float dx = (xnp1 - xn);
                        float dy = (ynp1 - yn);
                        // The line image is stretched to the length between the two points and 1.3
                        // px thick, then placed at their midpoint and rotated to the direction
                        // from the first point to the second. Mathf.Rad2Deg converts radians to
                        // degrees.
                        float sqr = Mathf.Sqrt(dx * dx + dy * dy);
                        float sqrAngle = Math3D.XYToRad(dx, dy);

                        gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(sqr, 1.3f);
                        gmePanelLine.transform.localRotation = Quaternion.identity;
                        gmePanelLine.transform.Rotate(0, 0, (sqrAngle) * Mathf.Rad2Deg);
                        gmePanelLine.GetComponent<Image>().color = curve.colFront;
                        gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((xn + xnp1) * 0.5f, (yn + ynp1) * 0.5f);
                        Vector3 localPos = gmePanelLine.GetComponent<RectTransform>().localPosition;
                        gmePanelLine.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, localPos.y, 0f);
                    }
                }
            }
        }

        //-尺寸改变 重绘坐标系 曲线列表和表格
        if (gmePanelBody.GetComponent<RectTransform>().rect.width != oldWidth || gmePanelBody.GetComponent<RectTransform>().rect.height != oldHeight)
        {
            this.oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            this.oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        //-Toggle改变
        else if (isToggleChanged == true)
        {
            // Same full rebuild as a resize; ReFreshCurveList recreates the toggles with the
            // isShow values just read from them.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();

            isToggleChanged = false;
        }
    }

    /// <summary>
    /// Starts a pan. Screen coordinates are divided by lossyScale to get this panel's unscaled
    /// units. Example: origin 100, mouse at 300 with scale 1 gives relativeX -200.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;

        //-记录鼠标落点相对中心点的距离
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /* 计算落点当前的位置 - 落点与中心点的距离 */
    public void OnCoordinatePanelDrag()
    {
        // Keeps the grabbed point at the same offset from the origin: with relativeX -200, moving
        // the mouse to 350 puts centerX at 150. The model is updated immediately, so later
        // rebuilds and reopened panels use the new origin.
        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // Toggles do not depend on the origin, so the curve list is not rebuilt while panning.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    /// <summary>
    /// Starts a horizontal cell-size drag by saving the current fScalePixelX and the mouse x in
    /// panel units.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        //-记录鼠标落点相对中心点的距离
        fOldScalePixelX = labObjCurve.fScalePixelX;
        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnScalePixelXPanelDrag()
    {
        float EndPointX = Input.mousePosition.x / this.transform.lossyScale.x;
        // Cell size follows the mouse delta with a floor of 10 px. Example: start 50, drag right
        // 30 gives 80; drag left 60 gives -10, clamped to 10. The floor also keeps the grid loops
        // from producing huge counts of lines.
        labObjCurve.fScalePixelX = fOldScalePixelX + (EndPointX - relativeX);
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Vertical counterpart of the horizontal scale drag, working on fScalePixelY and mouse y.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        //-记录鼠标落点相对中心点的距离
        fOldScalePixelY = labObjCurve.fScalePixelY;
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnScalePixelYPanelDrag()
    {
        float EndPointY = Input.mousePosition.y / this.transform.lossyScale.y;
        // Same rule as the X drag: start value plus mouse delta, never below 10 px.
        labObjCurve.fScalePixelY = fOldScalePixelY + (EndPointY - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    //-Toggle改变事件
    public void OnIsShowToggleChanged()
    {
        // Copies toggle states to curves by position: the i-th gmeToggleIsShow_ child of
        // gmePanelBody sets curves[i]. ReFreshCurveList creates toggles in curve order and
        // SetParent appends each as the last sibling, so the orders match while the toggles live
        // under gmePanelBody; there must not be more such children than curves.
        int i = 0;
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("gmeToggleIsShow_"))
            {
                labObjCurve.curves[i].isShow = t.gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn;
                i++;
            }
        }
        isToggleChanged = true;
    }


    /* 刷新表格数据的点和拟合直线 */
    private void ReFreshCurveTable()
    {
        //-删除原有的点
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // DestroyImmediate removes the child at once, so the next sibling slides into index i;
            // decrementing i rechecks that slot instead of skipping it. The other cleanup loops in
            // this class use the same pattern.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelPoint"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //-删除原有的拟合直线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // 遍历每条曲线 刷新每条曲线
        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
        {
            var curve = labObjCurve.curves[iCurve];
            // Only visible TABLE curves get points and a fitted line here; OSC curves are drawn by
            // ReFreshCurveBL.
            if (!curve.isShow || curve.strDataSourceType != "TABLE")
            {
                continue;
            }

            for (int o = 0; o < curve.curveDatas.Count; o++)
            {
                float xn = curve.curveDatas[o].fDataX;
                float yn = curve.curveDatas[o].fDataY;

                GameObject gmePanelPoint = Instantiate(gmePanelBaseDot);
                //-负值的点不显示
                gmePanelPoint.SetActive(!(xn < 0f) && !(yn < 0f));

                xn = xn * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                yn = yn * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                gmePanelPoint.name = "gmePanelPoint" + curve.strShowName + "_" + o;
                gmePanelPoint.transform.SetParent(gmePanelBody.transform);
                gmePanelPoint.transform.localScale = new Vector3(1f, 1f, 1f);
                gmePanelPoint.transform.Rotate(0, 0, 45f);
                gmePanelPoint.GetComponent<Image>().color = curve.colFront;
                gmePanelPoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(xn, yn);
            }

            // Both phy_zenvano_009.instance.isLineShow and the phy_zenvano_009_BiaoGeData arrays are
            // indexed by curve position. They need an entry for every curve index that reaches
            // this point.
            if (!phy_zenvano_009.instance.isLineShow[iCurve])
            {
                continue;
            }

            // Both start at -10000 and keep that value when none of rows 0 to 5 is marked good,
            // and the slope below is then computed from that value.
            float Da0 = -10000f, Da1 = -10000f;

            //设置拟合直线
            GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
            gmePanelLine.SetActive(phy_zenvano_009.instance.isLineShow[iCurve]);
            gmePanelLine.name = "gmePanelLine" + curve.strShowName + "_";
            gmePanelLine.transform.SetParent(gmePanelBody.transform);
            gmePanelLine.transform.localScale = new Vector3(1f, 1f, 1f);

            // Pixel extents of the curve's largest x and F values; the line length below is their
            // hypotenuse stretched by 10 percent. Example: 300 and 400 px give 500 * 1.1 = 550.
            float xxm = phy_zenvano_009_BiaoGeData.maxXEach[iCurve] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            float yym = phy_zenvano_009_BiaoGeData.maxFEach[iCurve] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

            //-取第一个有效数据与最后一个数据的平均增量
            for (int o = 0; o < 6; o++)
            {
                // Takes the first good row among 0 to 5 and forms per-step differences against row
                // 6 with goodData - 2 as the divisor. Slope and intercept then combine row 6
                // divided by goodData - 1 with these differences.
                if (phy_zenvano_009_BiaoGeData.mydata[iCurve][o].isGoodData)
                {
                    Da0 = (phy_zenvano_009_BiaoGeData.mydata[iCurve][6].x - phy_zenvano_009_BiaoGeData.mydata[iCurve][o].x) / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 2);
                    Da1 = (phy_zenvano_009_BiaoGeData.mydata[iCurve][6].F - phy_zenvano_009_BiaoGeData.mydata[iCurve][o].F) / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 2);
                    break;
                }
            }

            //-斜率
            float fSlope = (phy_zenvano_009_BiaoGeData.mydata[iCurve][6].F / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 1) - Da1) / (phy_zenvano_009_BiaoGeData.mydata[iCurve][6].x / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 1) - Da0);

            float sqr = Mathf.Sqrt(xxm * xxm + yym * yym) * 1.1f;
            // The direction vector is one x unit and fSlope y units, each converted with its own
            // pixel scale, so the on-screen angle follows both scales. Example: 25 px per x unit,
            // 50 px per y unit and slope 1 give the vector (25, 50).
            float sqrAngle = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

            gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(sqr, 1.3f);
            gmePanelLine.transform.rotation = Quaternion.identity;
            gmePanelLine.transform.Rotate(0, 0, (sqrAngle) * Mathf.Rad2Deg);
            gmePanelLine.GetComponent<Image>().color = curve.colFront;

            //-截距
            float fIntercept = phy_zenvano_009_BiaoGeData.mydata[iCurve][6].F / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 1) - fSlope * phy_zenvano_009_BiaoGeData.mydata[iCurve][6].x / (phy_zenvano_009_BiaoGeData.goodData[iCurve] - 1);

            // A non-negative intercept anchors the line on the Y axis at that height. A negative
            // one anchors it on the X axis at -intercept / slope. Example: intercept -2 and slope
            // 0.5 put it at x = 4 data units to the right of the origin.
            if (fIntercept >= 0f)
            {
                gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + fIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (fIntercept < 0f)
            {
                gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -fIntercept / fSlope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }
    /* 刷新坐标系基准线 */
    private void ReFreshCurveBL()
    {
        //-删除原有的基准线和点
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Rebuilds every shown OSC curve from its full curveDatas. Its cleanup prefixes match
            // the names Update gives live dots and segments, so calling it also replaces
            // everything drawn during recording.
            string strName = gmePanelBody.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("gmePanelBaseLine") || strName.StartsWith("gmePanelCurveDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            var curve = labObjCurve.curves[i];
            // Curves that are hidden, not OSC, or have an empty X or Y field name are skipped.
            if (!curve.isShow || curve.strDataSourceType != "OSC" || !(curve.strNameX != string.Empty) || !(curve.strNameY != string.Empty))
            {
                continue;
            }

            float xn = 0f, yn = 0f;
            float fBodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float fBodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The previous point starts at the first sample, so j = 0 compares that point with
            // itself; segments are drawn only for j > 0.
            if (curve.curveDatas.Count > 0)
            {
                xn = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                yn = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < curve.curveDatas.Count; j++)
            {
                float xnp1 = curve.curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float ynp1 = curve.curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are created before the off-panel test, so unlike Update every sample gets a
                // dot even when its segment is skipped.
                if (curve.strDrawType.Contains("dot"))
                {
                    GameObject poBaseDot = Instantiate(gmePanelBaseDot);
                    poBaseDot.SetActive(true);
                    poBaseDot.name = "gmePanelCurveDot" + curve.strShowName + "_" + j;
                    poBaseDot.transform.SetParent(gmePanelBody.transform);
                    poBaseDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    poBaseDot.transform.Rotate(0, 0, 45f);
                    poBaseDot.GetComponent<Image>().color = curve.colFront;
                    poBaseDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(xnp1, ynp1);
                }

                //-两点都在方格同一侧之外时不绘制连线
                if ((xn < -fBodyWidth / 2 && xnp1 < -fBodyWidth / 2) || (xn > fBodyWidth / 2 && xnp1 > fBodyWidth / 2)
                    || (yn < -fBodyHeight / 2 && ynp1 < -fBodyHeight / 2) || (yn > fBodyHeight / 2 && ynp1 > fBodyHeight / 2))
                {
                    // A skipped segment still advances the previous point, so the next segment
                    // starts from this sample rather than from an older one.
                    xn = xnp1;
                    yn = ynp1;
                    continue;
                }

                // 如果不是第一个点 连接上一个点
                if (j > 0 && curve.strDrawType.Contains("line"))
                {
                    GameObject poBaseLine2 = Instantiate(gmePanelBaseLine);
                    poBaseLine2.SetActive(true);
                    poBaseLine2.name = "gmePanelBaseLine" + curve.strShowName + "_" + j;
                    poBaseLine2.transform.SetParent(gmePanelBody.transform);
                    poBaseLine2.transform.localScale = new Vector3(1f, 1f, 1f);

                    float dx = (xnp1 - xn);
                    float dy = (ynp1 - yn);
                    float sqr = Mathf.Sqrt(dx * dx + dy * dy);
                    float sqrAngle = Math3D.XYToRad(dx, dy);

                    poBaseLine2.transform.rotation = Quaternion.identity;
                    poBaseLine2.transform.Rotate(0, 0, (sqrAngle) * Mathf.Rad2Deg);
                    poBaseLine2.GetComponent<Image>().color = curve.colFront;
                    poBaseLine2.GetComponent<RectTransform>().sizeDelta = new Vector2(sqr, 1.3f);
                    poBaseLine2.GetComponent<RectTransform>().anchoredPosition = new Vector3((xnp1 + xn) * 0.5f, (ynp1 + yn) * 0.5f);
                }

                xn = xnp1;
                yn = ynp1;
            }
        }
    }
    /// <summary>
    /// Recreates one show toggle per curve, labelled and coloured from the curve and switched to
    /// its isShow state, then lays them out by labObjCurve.strShowWhere. Any value other than
    /// input, topRight, bottomLeft or table leaves the panel with no toggles, and
    /// OnIsShowToggleChanged then has nothing to read.
    /// </summary>
    private void ReFreshCurveList()
    {
        //-删除原有的Toggle
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmeToggleIsShow_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        if (labObjCurve.strShowWhere == "input")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                var poCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                poCurveToggle.SetActive(true);
                poCurveToggle.name = "gmeToggleIsShow_" + labObjCurve.curves[i].strShowName;
                poCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                poCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Stacked down the left edge 15 px apart from y = -10: the third curve (i = 2)
                // sits at y = -40.
                poCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);

                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                poCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "topRight")
        {
            float length = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                var poCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                poCurveToggle.SetActive(true);
                poCurveToggle.name = "gmeToggleIsShow_" + labObjCurve.curves[i].strShowName;
                poCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                poCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Placed at (4, 0) for now; once the widest label is known, the loop further down
                // repositions every toggle.
                poCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                poCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                // preferredWidth is measured at the template's font settings before the label is
                // scaled to 0.6 below, which is why the width is multiplied by 0.6 when
                // positioning. Example: widest label 100 gives x = oldWidth - 72 - 20.
                float poCurveToggleWithX = Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().preferredWidth;
                if (poCurveToggleWithX > length)
                {
                    length = poCurveToggleWithX;
                }
            }

            //-按最宽的文字靠右上排列
            int sum = 0;
            // Scans gmePanelBody's children, so the reposition only reaches toggles whose template
            // parent is gmePanelBody; sum counts them in sibling order to assign rows.
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject gmeToggle = gmePanelBody.transform.GetChild(i).gameObject;
                if (gmeToggle.name.StartsWith("gmeToggleIsShow_"))
                {
                    gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - length * 0.6f * 1.2f - 20, -10 - 15 * sum);
                    // Child index 1 of the toggle is taken as its label Text, so the template
                    // hierarchy must keep a Text component there.
                    gmeToggle.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmeToggle.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    sum++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "bottomLeft")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                var poCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                poCurveToggle.SetActive(true);
                poCurveToggle.name = "gmeToggleIsShow_" + labObjCurve.curves[i].strShowName;
                poCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                poCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows grow upward from near the bottom: y = -oldHeight + 10 + 15 * i.
                poCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);

                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                poCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "table")
        {
            float length = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                var poCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                poCurveToggle.SetActive(true);
                poCurveToggle.name = "gmeToggleIsShow_" + labObjCurve.curves[i].strShowName;
                poCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                poCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                poCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                poCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float poCurveToggleWithX = Lab3D.GetChildGameObjectByName(poCurveToggle, "Label").GetComponent<Text>().preferredWidth;
                if (poCurveToggleWithX > length)
                {
                    length = poCurveToggleWithX;
                }
            }

            //-按最宽的文字靠右下排列
            int sum = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject gmeToggle = gmePanelBody.transform.GetChild(i).gameObject;
                if (gmeToggle.name.StartsWith("gmeToggleIsShow_"))
                {
                    // Right-aligned like topRight (18 px instead of 20) but with rows stacked up
                    // from the bottom edge; the label scale and font size are left unchanged here.
                    gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - length * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * sum);
                    sum++;
                }
            }
        }
    }

    /// <summary>
    /// Recolours axes and titles, moves the scale handles, deletes the previous grid lines, ticks
    /// and numbers, then walks grid steps bottom to top and left to right, adding lines, optional
    /// tenth-step sub-lines, ticks and numbers. Sizes come from oldWidth and oldHeight, positions
    /// from centerX, centerY and the two fScalePixel values.
    /// </summary>
    private void ReFreshGrid()
    {
        //-坐标轴颜色和标题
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

        // Each handle sits one cell from the origin; the tick loops below skip step 1 so no tick
        // is drawn under them.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //-删除坐标系X下原有的网格和刻度
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Clones are deleted from gmePanelX and gmePanelY only, so grid, tick and number
            // templates must be parented there for their old clones to be removed on each refresh.
            string strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("gmePanelPoint") || strName.StartsWith("gmePanelXSubDot"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //-删除坐标系Y下原有的数字
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("gmePanelPoint"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //-删除坐标系Y下原有的网格和刻度
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("gmePanelYSub") || strName.StartsWith("gmePanelYSubDot"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        float fX = oldWidth;
        float fY = oldHeight;
        // Sub-grid lines use the front colour at alpha 0.125 and main grid lines at 0.25, so the
        // sub-grid stays fainter.
        Color colSubGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
        Color colGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

        //-纵向从下往上 逐格绘制横向网格和左边数字
        bool isFirst = true;
        // First step index, truncated toward zero; the loop runs while the step stays within the
        // body height. Example: height 300, centerY 0, step 50 start at (int)(-150 / 50) = -3 and
        // stop after 3, giving 7 steps.
        int j1 = (int)((-centerY - fY / 2) / labObjCurve.fScalePixelY);
        while (fY / 2 + centerY + labObjCurve.fScalePixelY * j1 <= fY)
        {
            //-最下面一格之下的细分网格
            if (isFirst)
            {
                // Truncation can leave a partial cell below the first step, so the first pass also
                // adds 9 sub-lines beneath it.
                isFirst = false;
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        poPoint.name = "gmePanelPoint" + j1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelXSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j1 - labObjCurve.fScalePixelY / 10 * m);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(fX, 1f);
                    }
                }
            }

            // Step 0 is the X axis itself, so it gets no main grid line, only the sub-lines above
            // it.
            if (j1 == 0)
            {
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        poPoint.name = "gmePanelPoint" + j1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelXSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j1 + labObjCurve.fScalePixelY / 10 * m);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(fX, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid == true)
            {
                GameObject poStartingDot = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                poStartingDot.name = "gmePanelPoint" + j1;
                poStartingDot.SetActive(true);
                poStartingDot.transform.SetParent(gmePanelXSub.transform.parent);
                poStartingDot.transform.localScale = new Vector3(1f, 1f, 1f);
                poStartingDot.GetComponent<Image>().color = colGrid;
                poStartingDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j1);
                poStartingDot.GetComponent<RectTransform>().sizeDelta = new Vector2(fX, 1f);

                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        poPoint.name = "gmePanelPoint" + j1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelXSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j1 + labObjCurve.fScalePixelY / 10 * m);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(fX, 1f);
                    }
                }
            }
            else if (j1 != 1)
            {
                //-不显示网格时在坐标轴上画刻度
                GameObject poPoint = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // Without a full grid, a tick is drawn on the Y axis at each step except 1, where
                // the gmePixelScaleY handle sits.
                poPoint.name = "gmePanelXSubDot" + j1;
                poPoint.SetActive(true);
                poPoint.transform.SetParent(gmePanelXSub.transform.parent);
                poPoint.transform.localScale = new Vector3(1f, 1f, 1f);
                poPoint.GetComponent<Image>().color = labObjCurve.colFront;
                poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * j1);
            }

            //-设置左边坐标系数字
            GameObject poStartingDotNumber = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            poStartingDotNumber.SetActive(true);
            poStartingDotNumber.name = "gmePanelPoint" + j1;
            poStartingDotNumber.transform.SetParent(textYNumber.transform.parent);
            poStartingDotNumber.transform.localScale = new Vector3(1f, 1f, 1f);
            // The origin's number is shifted 10 px further down than the others.
            if (j1 == 0)
            {
                poStartingDotNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fY / 2 - 19 + centerY + labObjCurve.fScalePixelY * j1);
            }
            else
            {
                poStartingDotNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fY / 2 - 9 + centerY + labObjCurve.fScalePixelY * j1);
            }
            poStartingDotNumber.GetComponent<Text>().color = labObjCurve.colFront;
            // Label text is step times data units per cell: step 3 with fScaleY 0.5 shows 1.5.
            float shownumberY = j1 * labObjCurve.fScaleY;
            poStartingDotNumber.GetComponent<Text>().text = shownumberY.ToString();

            j1++;
        }

        //-横向从左往右 逐格绘制纵向网格和下边数字
        isFirst = true;
        // Mirrors the vertical pass along X: same truncated start, a first-pass sub-grid to the
        // left, the axis at step 0 and no tick at step 1 under gmePixelScaleX.
        int i1 = (int)((-centerX - fX / 2) / labObjCurve.fScalePixelX);
        while (fX / 2 + centerX + labObjCurve.fScalePixelX * i1 <= fX)
        {
            //-最左边一格之左的细分网格
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        poPoint.name = "gmePanelYSub" + i1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelYSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i1 - labObjCurve.fScalePixelX / 10 * m, 0);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fY);
                    }
                }
            }

            if (i1 == 0)
            {
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        poPoint.name = "gmePanelYSub" + i1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelYSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i1 + labObjCurve.fScalePixelX / 10 * m, 0);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fY);
                    }
                }
            }
            else if (labObjCurve.isShowGrid == true)
            {
                GameObject poStartingDot = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                poStartingDot.name = "gmePanelYSub" + i1;
                poStartingDot.SetActive(true);
                poStartingDot.transform.SetParent(gmePanelYSub.transform.parent);
                poStartingDot.transform.localScale = new Vector3(1f, 1f, 1f);
                poStartingDot.GetComponent<Image>().color = colGrid;
                poStartingDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i1, 0);
                poStartingDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fY);

                if (labObjCurve.isShowSubGrid == true)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject poPoint = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        poPoint.name = "gmePanelYSub" + i1;
                        poPoint.SetActive(true);
                        poPoint.transform.SetParent(gmePanelYSub.transform.parent);
                        poPoint.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        poPoint.GetComponent<Image>().color = colSubGrid;
                        poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i1 + labObjCurve.fScalePixelX / 10 * m, 0);
                        poPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fY);
                    }
                }
            }
            else if (i1 != 1)
            {
                //-不显示网格时在坐标轴上画刻度
                GameObject poPoint = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                poPoint.name = "gmePanelYSubDot" + i1;
                poPoint.SetActive(true);
                poPoint.transform.SetParent(gmePanelYSub.transform.parent);
                poPoint.transform.localScale = new Vector3(1f, 1f, 1f);
                poPoint.GetComponent<Image>().color = labObjCurve.colFront;
                poPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i1, centerY + 1);
            }

            //-设置下边坐标系数字 原点数字已由纵轴绘制
            if (i1 != 0)
            {
                // The origin's number is written by the Y pass, so step 0 is skipped here.
                GameObject poStartingDotNumber = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                poStartingDotNumber.SetActive(true);
                poStartingDotNumber.name = "gmePanelPoint" + i1;
                poStartingDotNumber.transform.SetParent(textXNumber.transform.parent);
                poStartingDotNumber.transform.localScale = new Vector3(1f, 1f, 1f);
                poStartingDotNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fX / 2 + centerX + labObjCurve.fScalePixelX * i1, -4);
                poStartingDotNumber.GetComponent<Text>().color = labObjCurve.colFront;
                // X label value, for example step -2 with fScaleX 5 shows -10.
                float shownumber = i1 * labObjCurve.fScaleX;
                poStartingDotNumber.GetComponent<Text>().text = shownumber.ToString();
            }

            i1++;
        }
    }

    /// <summary>
    /// Undoes Awake's registration so Lab3D.labObjs no longer holds this panel's model.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// Starts or resumes recording; clicks while already recording are ignored. From idle it clears
    /// only OSC data (TABLE data is kept), removes its drawn points through ReFreshCurveBL and
    /// restarts record time at 0. From paused it moves the start time forward by the paused span so
    /// fRecordTime continues without a gap.
    /// </summary>
    public void OnButtonRecordClick()
    {
        //-正在记录时不处理
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "OSC")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }

            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }
    /// <summary>
    /// Toggles between recording and paused, updating the button text and the pause timestamp; in
    /// the idle state it only changes the button flags.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)//点击了暂停
        {
            textButtonPause.text = "resume";
            labObjCurve.iRecordState = 2;//标记现在是暂停状态
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)//点击重新继续
        {
            textButtonPause.text = "pause";
            labObjCurve.iRecordState = 1;//标记现在是正在记录状态
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    //提供Stop控制功能按钮的设置
    public void OnButtonStopClick()
    {
        // Ends recording from either the recording or the paused state. Collected data is kept and
        // stays visible until the next Record or Clear.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)//正在记录状态或者是暂停状态都可以停止
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Removes TABLE points and fitted lines, empties every curve's data, OSC and TABLE alike, then
    /// lets ReFreshCurveBL remove the OSC drawings. The recording state is left as it is, so an
    /// active recording keeps appending new samples.
    /// </summary>
    public void OnButtonClearClick()
    {
        //-删除点和线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelPoint"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }

        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("gmePanelLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }

        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
        ReFreshCurveBL();
    }

    /// <summary>
    /// Opens the shared settings panel under _LABS only when no child whose name starts with
    /// PanelCurveObjectSetting exists there, so there is one at a time. It is scaled by
    /// PanelFormScaleBase / PanelFormScale, centred on the screen and handed this panel's model and
    /// GameObject.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject poPanelCurveObjectSetting;
        GameObject poLab = GameObject.Find("_LABS");
        //-设置面板已存在时不再创建
        if ((poPanelCurveObjectSetting = Lab3D.GetChildGameObjectStartsWith(poLab, "PanelCurveObjectSetting")) == null)
        {
            poPanelCurveObjectSetting = Instantiate(Resources.Load("PanelCurve/PanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            poPanelCurveObjectSetting.name = "PanelCurveObjectSetting";

            poPanelCurveObjectSetting.transform.SetParent(poLab.transform);
            poPanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            poPanelCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);

            poPanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            poPanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    /// <summary>
    /// Full rebuild in a fixed order: grid, toggle list, table points and lines, then OSC curves.
    /// It relies on oldWidth and oldHeight already holding the body size.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
