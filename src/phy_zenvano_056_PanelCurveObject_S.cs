/*
 * Shows a draggable graph panel that draws curves stored in a LabObjectCurve model, which is
 * registered in Lab3D.labObjs for the panel's lifetime. Awake creates and registers the model, and
 * Start restores its position and origin and then runs the full redraw. Update keeps the axes on
 * the origin, appends one sample per Manual curve while recording, and redraws every layer when
 * the panel is resized or a visibility toggle changed. Pointer handlers pan the origin or stretch
 * the pixel scale, then rebuild the grid, table and manual layers. Each layer is made by cloning
 * template objects under name prefixes, so every refresh first destroys the old clones by prefix.
 * The Record, Pause and Stop buttons move iRecordState between 0 (idle), 1 (recording) and 2
 * (paused).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns one LabObjectCurve, keeps it in step with the panel's position, origin and size, and turns
/// its curve data into UI clones.
/// </summary>
public class phy_zenvano_056_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Plot area. Dots, segments and fit lines are parented here, and the toggle code looks for
    /// "isShow" clones among its children, so the toggle template's parent must be this panel.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis. Update sets its y to centerY, and ReFreshGrid deletes the "PixelGridY",
    /// "PixelDotY" and "PixelTextX" clones from its children, so those templates' parents must be
    /// this object.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis. Update sets its x to centerX, and ReFreshGrid deletes the "PixelTextY",
    /// "PixelGridX" and "PixelDotX" clones from its children.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Template for horizontal grid lines. Its parent becomes the parent of every clone, so rows
    /// are positioned relative to the X axis, which already sits at centerY.
    /// </summary>
    public GameObject gmePanelXSub;
    /// <summary>
    /// Template for vertical grid lines. Its clones are placed at multiples of fScalePixelX inside
    /// the Y-axis object.
    /// </summary>
    public GameObject gmePanelYSub;
    /// <summary>
    /// Tick-dot template, used for rows when the main grid is hidden.
    /// </summary>
    public GameObject gmePanelXSubDot;
    /// <summary>
    /// Tick-dot template, used for columns when the main grid is hidden.
    /// </summary>
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Template cloned for every X tick label. Clones go under its parent, which must be gmePanelX
    /// so that the next refresh can delete them.
    /// </summary>
    public Text textXNumber;
    /// <summary>
    /// Template cloned for every Y tick label. Clones go under its parent, which must be gmePanelY.
    /// </summary>
    public Text textYNumber;
    /// <summary>
    /// Drag handle that ReFreshGrid keeps one X scale unit to the right of the origin.
    /// </summary>
    public GameObject gmePixelScaleX;
    /// <summary>
    /// Drag handle that ReFreshGrid keeps one Y scale unit above the origin.
    /// </summary>
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Toggle template cloned once per curve by ReFreshCurveList. It needs a child named "Label"
    /// holding a Text.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Template for connecting segments. Its width becomes the segment length and its height is
    /// 1.3.
    /// </summary>
    public GameObject gmePanelBaseLine;
    /// <summary>
    /// Template for data dots, cloned for both manual and table points.
    /// </summary>
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Origin offset of the plot in panel units, with 0,0 at the panel centre. Every data-to-pixel
    /// mapping adds it, and it is saved into labObjCurve.fCenterX and fCenterY on drag and resize.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Shared by two gestures. During an origin drag it holds the origin-minus-pointer offset;
    /// during a scale drag it holds the pointer position at press.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Pixel scales captured at press time, so a drag adds the pointer travel to the starting value
    /// instead of adding it again on every call.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen size of gmePanelBody. Update compares against it to detect resizes, and
    /// ReFreshGrid and ReFreshCurveList use it as the grid and layout extent.
    /// </summary>
    private float oldWidth;
    private float oldHeight;
    /// <summary>
    /// Model shared with Lab3D.labObjs and handed to the settings panel. It holds the curves,
    /// scales, colours, grid flags and record state.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum real-time gap between samples. Nothing in this class assigns it, so it stays 0 and
    /// Update samples on any frame in which real time has moved forward.
    /// </summary>
    private float fStepTimeForRecord;
    /// <summary>
    /// Real time (Time.realtimeSinceStartup) of the last sample, used only for throttling.
    /// </summary>
    private float fOldTime;
    /// <summary>
    /// Elapsed recording time in scaled game time, with pauses excluded. It becomes each sample's
    /// fTime and the Y value for "Time" curves.
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Game time at which recording began, moved forward by the length of each pause so that
    /// fRecordTime skips the paused interval.
    /// </summary>
    private float fStartRecordTime;
    /// <summary>
    /// Game time at which the current pause began.
    /// </summary>
    private float fPauseRecordTime;
    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after one full redraw, so toggle clicks
    /// are handled at most once per frame.
    /// </summary>
    bool isToggleChanged;
    bool isDraging;

    /// <summary>
    /// Creates and registers the model. Size and position are read here so the model carries them
    /// before Start or any other code reads it.
    /// </summary>
    private void Awake()
    {
        // Temporary name. Start renames the object to labObjCurve.name.
        this.gameObject.name = "PanelCurveObject";
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = this.gameObject;
        Rect rect = this.gameObject.GetComponent<RectTransform>().rect;
        labObjCurve.fWidth = rect.width;
        rect = this.gameObject.GetComponent<RectTransform>().rect;
        labObjCurve.fHeight = rect.height;
        // Stays in Lab3D.labObjs until OnDestroy removes it.
        Lab3D.labObjs.Add(labObjCurve);
        // Start writes this value back to the RectTransform, so any change made to the model's
        // anchoredPosition before Start takes effect.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
    // Use this for initialization
    public void Start ()
    {
        //  正常
        labObjCurve.iRecordState = 0;

        //  设定回show
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // Renames the panel object after the model's name.
        labObjCurve.gmeObj.name = labObjCurve.name;

        // The body size must be captured before the first redraw, because ReFreshGrid and
        // ReFreshCurveList read oldWidth and oldHeight. It also keeps the first Update from
        // treating the panel as resized.
        Rect rect = gmePanelBody.GetComponent<RectTransform>().rect;
        oldWidth = rect.width;
        rect = gmePanelBody.GetComponent<RectTransform>().rect;
        oldHeight = rect.height;

        // The origin comes from the model, so a stored fCenterX and fCenterY survive into the new
        // panel.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // First full redraw: grid, toggle list, table curves, then manual curves.
        OnButtonRefreshClick();
    }
    // Update is called once per frame
    private void Update ()
    {
        // Copies the panel's current position into the model every frame, so the model follows any
        // move of the window.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        //  坐标轴跟随原点
        RectTransform rtrX = gmePanelX.GetComponent<RectTransform>();
        // Only the axis's y is touched, so the X axis keeps its horizontal placement and slides
        // vertically with the origin.
        rtrX.anchoredPosition = new Vector2(rtrX.anchoredPosition.x, centerY);
        RectTransform rtrY = gmePanelY.GetComponent<RectTransform>();
        // The Y axis keeps its vertical placement and slides horizontally with the origin.
        rtrY.anchoredPosition = new Vector2(centerX, rtrY.anchoredPosition.y);

        //  数据增加
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > this.fStepTimeForRecord)
        {
            // The throttle uses unscaled real time while fRecordTime uses Time.time, so sample
            // spacing ignores timeScale but recorded times follow it.
            fOldTime = Time.realtimeSinceStartup;
            //  计时总计增加
            fRecordTime = Time.time - fStartRecordTime;

            // Only curves whose source type is "Manual" are sampled. Table curves come from stored
            // data and are drawn by ReFreshCurveTable.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType != "Manual")
                {
                    continue;
                }

                // One new point per Manual curve per sampling frame. It is appended below and
                // drawn at once, without a full redraw.
                LabObjectCurve.Curve.CurveData dat = new LabObjectCurve.Curve.CurveData();

                //  X数据
                if (labObjCurve.curves[i].strNameX == "Time")
                {
                    // An X named "Time" takes startTime from phy_zenvano_056.instance, not this
                    // panel's fRecordTime.
                    dat.fDataX = phy_zenvano_056.instance.startTime;
                }
                else
                {
                    // Other X names are looked up in LabProgram.BLs. An unknown name returns -1,
                    // and the sample then gets x = 0.
                    int iIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (iIndex == -1)
                    {
                        dat.fDataX = 0;
                    }
                    else
                    {
                        // A strValue that float.Parse cannot read throws, which ends this Update
                        // call before the sample is appended.
                        dat.fDataX = float.Parse(LabProgram.BLs[iIndex].strValue);
                    }
                }

                //  Y数据
                if (labObjCurve.curves[i].strNameY == "Time")
                {
                    // A Y named "Time" plots the pause-adjusted elapsed recording time.
                    dat.fDataY = fRecordTime;
                }
                else if (phy_zenvano_056.instance.startSlider.value > 1f)
                {
                    // Slider values are compared with exactly 0, 1 and 2 below. All nine
                    // whole-number pairs in 0..2 map to a branch; any other pair leaves fDataY as
                    // the new CurveData had it.
                    float fLeft = phy_zenvano_056.instance.leftMoveSlider.value;
                    float fRight = phy_zenvano_056.instance.rightMoveSlider.value;
                    float fStart = phy_zenvano_056.instance.startSlider.value;
                    //  弧度
                    Vector3 v3 = phy_zenvano_056.instance.rotationXiao.localEulerAngles;
                    // Amplitude grows by 0.2 per step of the start slider above 1. For example,
                    // fStart = 2 gives 0.3 and fStart = 3 gives 0.5.
                    float fAmplitude = 0.1f + (fStart - 1f) * 0.2f;
                    // localEulerAngles.y lies in 0..360 degrees. It is converted to radians for
                    // the sine, while the comparisons below stay in degrees.
                    float fSin = Mathf.Sin(v3.y * Mathf.Deg2Rad);

                    // A 0/2 pair gives the full sine wave, positive from 0 to 180 degrees and
                    // negative from 180 to 360.
                    if ((fLeft == 0 && fRight == 2) || (fLeft == 2 && fRight == 0))
                    {
                        dat.fDataY = fAmplitude * fSin;
                    }
                    else if ((fLeft == 0 && fRight == 1) || (fLeft == 1 && fRight == 2))
                    {
                        // A 0/1 or 1/2 pair keeps only the positive half-wave and gives zero from
                        // 180 to 360.
                        dat.fDataY = v3.y < 180 ? fAmplitude * fSin : 0f;
                    }
                    else if ((fLeft == 1 && fRight == 0) || (fLeft == 2 && fRight == 1))
                    {
                        // A 1/0 or 2/1 pair gives the same half-wave inverted: negative from 0 to
                        // 180 degrees, zero after.
                        dat.fDataY = v3.y < 180 ? -fAmplitude * fSin : 0f;
                    }
                    else if (fLeft == 1 && fRight == 1)
                    {
                        // A 1/1 pair gives a rectified, flattened wave. Both halves are positive,
                        // they drop to zero within 10*fStart degrees of 0, 180 and 360, and they
                        // clip to fAmplitude within 10*fStart of 90 and 270.
                        if (v3.y < 180)
                        {
                            dat.fDataY = fAmplitude * fSin;
                            // With fStart = 2 the dead zone is below 20 degrees or above 160
                            // degrees.
                            if (v3.y < 10 * fStart || v3.y > 180 - 10 * fStart)
                            {
                                dat.fDataY = 0f;
                            }
                            // This check runs after the zero check, so the plateau wins wherever
                            // the two windows overlap. With fStart = 2 the plateau is 70..110
                            // degrees.
                            if (v3.y > 90 - 10 * fStart && v3.y < 90 + 10 * fStart)
                            {
                                dat.fDataY = fAmplitude;
                            }
                        }
                        else
                        {
                            // The sine is negative between 180 and 360 degrees, so negating it
                            // keeps this half positive.
                            dat.fDataY = -fAmplitude * fSin;
                            // With fStart = 2 this zeroes the samples at 180..200 degrees and at
                            // 340..360 degrees.
                            if (v3.y > 360 - 10 * fStart || v3.y < 180 + 10 * fStart)
                            {
                                dat.fDataY = 0f;
                            }
                            // The plateau is positive fAmplitude here too. For example, 270
                            // degrees with fStart = 2 gives 0.3.
                            if (v3.y > 270 - 10 * fStart && v3.y < 270 + 10 * fStart)
                            {
                                dat.fDataY = fAmplitude;
                            }
                        }
                    }
                    else if ((fLeft == 0 && fRight == 0) || (fLeft == 2 && fRight == 2))
                    {
                        // Equal left and right values (0/0 or 2/2) give a flat zero signal.
                        dat.fDataY = 0f;
                    }
                }
                else
                {
                    // A start slider at or below 1 records zero.
                    dat.fDataY = 0f;
                }

                //  时间赋值
                dat.fTime = fRecordTime;
                // Appended before drawing, so iCount below includes the new point.
                labObjCurve.curves[i].curveDatas.Add(dat);

                //  刷新曲线
                //  PanelShow中--已经有画法Curve时，0--用Line连接中间的，1--用Dot绘制各个点
                int iCount = labObjCurve.curves[i].curveDatas.Count;
                // The first sample has no predecessor, so it gets only a dot, with no bounds
                // check, and only if the draw type contains "1" and the curve is visible.
                if (iCount == 1)
                {
                    // Data-to-pixel mapping used throughout: value * fScalePixel / fScale +
                    // center. For example, value 1 with fScalePixelX 50 and fScaleX 0.5 lands 100
                    // units right of centerX.
                    float x = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float y = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (labObjCurve.curves[i].strDrawType.Contains("1") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmePortray = GameObject.Instantiate(gmePanelBaseDot);
                        gmePortray.SetActive(true);
                        // The "CurveDot" prefix is what lets ReFreshCurveBL delete these dots on
                        // the next full redraw.
                        gmePortray.name = "CurveDot" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmePortray.transform.SetParent(gmePanelBody.transform);
                        gmePortray.transform.localScale = new Vector3(1, 1, 1);
                        gmePortray.transform.localRotation = Quaternion.identity;
                        // Rotation is reset first, so the dot ends up at exactly 45 degrees about
                        // Z whatever rotation the template had.
                        gmePortray.transform.Rotate(0, 0, 45);
                        gmePortray.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                        RectTransform rtr = gmePortray.GetComponent<RectTransform>();
                        // Forces local z to 0 after re-parenting, so the clone lies in the panel's
                        // plane.
                        rtr.localPosition = new Vector3(rtr.localPosition.x, rtr.localPosition.y, 0);
                    }
                }

                // A segment needs two points, so the first sample stops here.
                if (iCount <= 1)
                {
                    continue;
                }

                // Only the last two samples are used, so the curve grows one segment per sample.
                float fPrevX = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX;
                float fPrevY = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY;
                float fLastX = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX;
                float fLastY = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY;
                fPrevX = fPrevX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPrevY = fPrevY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                fLastX = fLastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fLastY = fLastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Bounds are compared as ±half the live body size, so the mapped positions are
                // treated as offsets from the panel's centre.
                Rect rectPanel = gmePanelBody.GetComponent<RectTransform>().rect;
                float fPanelWidth = rectPanel.width;
                float fPanelHeight = rectPanel.height;

                //  两点都在面板外时不绘制
                if ((fPrevX < -fPanelWidth / 2f && fLastX < -fPanelWidth / 2f)
                    || (fPrevX > fPanelWidth / 2f && fLastX > fPanelWidth / 2f)
                    || (fPrevY < -fPanelHeight / 2f && fLastY < -fPanelHeight / 2f)
                    || (fPrevY > fPanelHeight / 2f && fLastY > fPanelHeight / 2f))
                {
                    // A segment is skipped only when both ends lie beyond the same edge. A segment
                    // that crosses the panel is still drawn in full and may stick out past the
                    // edge.
                    continue;
                }

                // When the segment is skipped, the newest point gets no dot here. ReFreshCurveBL
                // does draw a dot for every point.
                if (labObjCurve.curves[i].strDrawType.Contains("1") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmePortray = GameObject.Instantiate(gmePanelBaseDot);
                    gmePortray.SetActive(true);
                    gmePortray.name = "CurveDot" + labObjCurve.curves[i].strShowName + "_" + 0;
                    gmePortray.transform.SetParent(gmePanelBody.transform);
                    gmePortray.transform.localScale = new Vector3(1, 1, 1);
                    gmePortray.transform.localRotation = Quaternion.identity;
                    gmePortray.transform.Rotate(0, 0, 45);
                    gmePortray.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(fLastX, fLastY);
                    RectTransform rtr = gmePortray.GetComponent<RectTransform>();
                    rtr.localPosition = new Vector3(rtr.localPosition.x, rtr.localPosition.y, 0);
                }

                // Draw type "0" means connecting lines. A draw type containing both digits gets
                // dots and lines.
                if (labObjCurve.curves[i].strDrawType.Contains("0") && labObjCurve.curves[i].isShow)
                {
                    GameObject gme = GameObject.Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "CurveLine" + labObjCurve.curves[i].strShowName + "_" + iCount;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    // Differences in pixel space, not data space, so the length and angle match
                    // what is on screen.
                    float dx = fLastX - fPrevX;
                    float dy = fLastY - fPrevY;
                    //  边长计算
                    float d = Mathf.Sqrt(dx * dx + dy * dy);
                    //  旋转角度计算
                    float r = Math3D.XYToRad(dx, dy);
                    // The image's width becomes the segment length and its height the 1.3
                    // thickness.
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(d, 1.3f);
                    gme.transform.localRotation = Quaternion.identity;
                    // Rotates by the angle Math3D.XYToRad returns for (dx, dy), converted to
                    // degrees, with the rotation reset first.
                    gme.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // Placed at the midpoint. The ends meet both points only if the line
                    // template's pivot is at its centre.
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2((fLastX + fPrevX) * 0.5f, (fLastY + fPrevY) * 0.5f);
                    RectTransform rtr = gme.GetComponent<RectTransform>();
                    // Forces z to 0, as is done for the dots.
                    rtr.localPosition = new Vector3(rtr.localPosition.x, rtr.localPosition.y, 0);
                }
            }
        }

        //  面板大小变化时全部刷新
        Rect rectBody = gmePanelBody.GetComponent<RectTransform>().rect;
        // Resizing takes priority over a pending toggle change. Both paths run the same redraw,
        // and isToggleChanged is then cleared only on a later frame without a resize.
        if (oldWidth != rectBody.width || oldHeight != rectBody.height)
        {
            // The new size must be stored before the redraw, because ReFreshGrid and
            // ReFreshCurveList size and lay out from oldWidth and oldHeight.
            oldWidth = rectBody.width;
            oldHeight = rectBody.height;
            // The model's width and height come from this panel object's rect, not from
            // gmePanelBody.
            Rect rect = this.gameObject.GetComponent<RectTransform>().rect;
            labObjCurve.fWidth = rect.width;
            labObjCurve.fHeight = rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            // Redraw order sets sibling order. Items created later become later siblings and so
            // render above the earlier ones.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // The toggle path redraws every layer so that hidden curves lose their clones and
            // shown ones get them back.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Clearing the flag limits the redraw to once per toggle change.
            isToggleChanged = false;
        }
    }
        
    /// <summary>
    /// Handles a press on the plot area before a drag. It marks this panel as the control under the
    /// mouse in Lab3D.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        //  点击时要求去当前鼠标相对于图案的偏移量，防止直接拉扯在边界上
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Dividing by lossyScale converts screen pixels to panel units. Storing
        // origin-minus-pointer stops the origin from jumping to the cursor. For example, centerX
        // 0, mouse x 200 and scale 2 give relativeX = -100.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }
    /// <summary>
    /// Moves the origin with the pointer while keeping the offset captured on press. Continuing the
    /// example, a mouse x of 260 gives centerX = 130 - 100 = 30.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        // The toggle list does not depend on the origin, so ReFreshCurveList is not called here.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;

        // Saved into the model on every drag step, so the origin persists with it.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
    }

    /// <summary>
    /// Press on the X scale handle. It stores the pointer's start x in relativeX and the current
    /// scale as the baseline.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    /// <summary>
    /// Pixels per X unit become the baseline plus the pointer travel in panel units. For example, a
    /// baseline of 50 and a move of 30 units right give 80.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        labObjCurve.fScalePixelX = fOldScalePixelX + (Input.mousePosition.x / transform.lossyScale.x - relativeX);
        // The lower limit of 10 keeps the scale positive. Both the data mapping and ReFreshGrid's
        // loop step by fScalePixelX, so a zero or negative value would break the grid loop.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        // The grid, table and manual curves are redrawn because every pixel position depends on
        // the scale.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Press on the Y scale handle, mirroring the X version with the pointer's y.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }
    /// <summary>
    /// Pixels per Y unit follow the vertical pointer travel from the press point, with the same
    /// lower limit of 10.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        labObjCurve.fScalePixelY = fOldScalePixelY + (Input.mousePosition.y / transform.lossyScale.y - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    //  开关信号--只写toggle开关的down
    public void OnToggleDown()
    {
        // Only registers this panel as the control under the mouse. The value change is handled by
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// Copies every toggle's isOn into the curve with the same index. It relies on the "isShow"
    /// children of gmePanelBody appearing in curve order, which holds because ReFreshCurveList
    /// appends them in index order after deleting the old ones.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int j = 0;
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("isShow"))
            {
                // The toggle count must match the curve count, because j indexes curves directly.
                labObjCurve.curves[j].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                j++;
            }
        }
        // The redraw is deferred to Update, where the flag is consumed.
        isToggleChanged = true;
    }

    //  画曲线表
    void ReFreshCurveTable()
    {
        //  删除旧的数据点
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            // DestroyImmediate removes the child at once, which shifts the next child into index
            // a. The a-- makes sure that child is checked too.
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("TableDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }
        //  删除旧的拟合线
        for (int b = 0; b < gmePanelBody.transform.childCount; b++)
        {
            // Fit lines are deleted in a separate pass by the same index-backtracking rule.
            if (gmePanelBody.transform.GetChild(b).gameObject.name.StartsWith("TableLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(b).gameObject);
                b--;
            }
        }

        // Only curves that are visible and have source type "Table" are drawn here.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != "Table")
            {
                continue;
            }

            //  绘制数据
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                // The raw values are tested for sign before the mapping below.
                float x = labObjCurve.curves[i].curveDatas[j].fDataX;
                float y = labObjCurve.curves[i].curveDatas[j].fDataY;

                //  创建实例，负值不显示
                GameObject gmePortray = GameObject.Instantiate(gmePanelBaseDot);
                // A point with a negative x or y is still created and positioned but left
                // inactive, so it takes no space on screen.
                gmePortray.SetActive(!(x < 0 || y < 0));
                // Same mapping as the manual curves, with the origin offset added.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                gmePortray.name = "TableDot" + labObjCurve.curves[i].strShowName + "_" + j;
                gmePortray.transform.SetParent(gmePanelBody.transform);
                gmePortray.transform.localScale = new Vector3(1, 1, 1);
                // Rotation is not reset here, so the dot gets the template's rotation plus 45
                // degrees.
                gmePortray.transform.Rotate(0, 0, 45);
                gmePortray.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            }

            //  拟合直线
            if (!phy_zenvano_009.instance.isLineShow[i])
            {
                // The fit line is skipped for curves whose entry in
                // phy_zenvano_009.instance.isLineShow is off.
                continue;
            }

            // Fallback values, used when none of rows 0..5 has isGoodData set.
            float fFirstX = -10000f;
            float fFirstF = -10000f;
            GameObject gmeLine = GameObject.Instantiate(gmePanelBaseLine);
            // Always active at this point, because hidden lines were skipped just above.
            gmeLine.SetActive(phy_zenvano_009.instance.isLineShow[i]);
            gmeLine.name = "TableLine" + labObjCurve.curves[i].strShowName + "_";
            gmeLine.transform.SetParent(gmePanelBody.transform);
            gmeLine.transform.localScale = new Vector3(1, 1, 1);

            // Largest X and F for this curve, converted to pixels. Only their diagonal is used, to
            // size the line.
            float fMaxX = phy_zenvano_009_BiaoGeData.maxXEach[i] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            float fMaxF = phy_zenvano_009_BiaoGeData.maxFEach[i] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

            // Takes the first good row among rows 0..5. Row 6 provides the x and F totals used in
            // the slope and intercept.
            for (int o = 0; o < 6; o++)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[i][o].isGoodData)
                {
                    // With goodData g, fFirstX = (row6.x - x_o) / (g - 2). For example, g = 4,
                    // row6.x = 6 and x_o = 1 give 2.5. When g is 2 this divisor is zero.
                    fFirstX = (phy_zenvano_009_BiaoGeData.mydata[i][6].x - phy_zenvano_009_BiaoGeData.mydata[i][o].x) / (phy_zenvano_009_BiaoGeData.goodData[i] - 2);
                    // Same formula for F. For example, row6.F = 12 and F_o = 2 with g = 4 give 5.
                    fFirstF = (phy_zenvano_009_BiaoGeData.mydata[i][6].F - phy_zenvano_009_BiaoGeData.mydata[i][o].F) / (phy_zenvano_009_BiaoGeData.goodData[i] - 2);
                    break;
                }
            }

            //  斜率
            float fSlope = (phy_zenvano_009_BiaoGeData.mydata[i][6].F / (phy_zenvano_009_BiaoGeData.goodData[i] - 1) - fFirstF)
                / (phy_zenvano_009_BiaoGeData.mydata[i][6].x / (phy_zenvano_009_BiaoGeData.goodData[i] - 1) - fFirstX);
            // Fit line length is 1.1 times the pixel diagonal of the largest point, so it reaches
            // a little past the data.
            float fLength = Mathf.Sqrt(fMaxX * fMaxX + fMaxF * fMaxF) * 1.1f;
            // The angle comes from one X unit and the slope's rise, both in pixels. With equal
            // pixel-per-unit ratios on both axes, a slope of 1 gives 45 degrees.
            float r = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
            // World rotation is reset here, while the manual segments reset localRotation.
            gmeLine.transform.rotation = Quaternion.identity;
            gmeLine.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
            gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

            //  截距
            float fIntercept = phy_zenvano_009_BiaoGeData.mydata[i][6].F / (phy_zenvano_009_BiaoGeData.goodData[i] - 1)
                - fSlope * phy_zenvano_009_BiaoGeData.mydata[i][6].x / (phy_zenvano_009_BiaoGeData.goodData[i] - 1);
            // The line is centred on an axis crossing. A non-negative intercept puts it at
            // (centerX, centerY + intercept in pixels) on the Y axis; the example above gives
            // slope 2 and intercept 4 - 4 = 0, so the line is centred on the origin.
            if (fIntercept >= 0)
            {
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + fIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (fIntercept < 0)
            {
                // A negative intercept centres the line on its X-axis crossing, at -intercept /
                // slope units. For example, intercept -2 with slope 2 lands 1 unit right of the
                // origin. A NaN intercept fails both tests and leaves the line at its default
                // position.
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + -fIntercept / fSlope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }
    /// <summary>
    /// Full redraw of Manual curves. It deletes all CurveDot and CurveLine clones, then redraws
    /// every stored point and segment, which Update otherwise extends one segment at a time.
    /// </summary>
    void ReFreshCurveBL()
    {
        //  删除旧的点和线
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            string strChildName = gmePanelBody.transform.GetChild(a).gameObject.name;
            // Both prefixes are removed in one pass, with the same index backtracking after each
            // immediate destroy.
            if (strChildName.StartsWith("CurveLine") || strChildName.StartsWith("CurveDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }

        //  不同线条连接
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != "Manual")
            {
                continue;
            }
            // Curves with an empty X or Y name are not drawn.
            if (labObjCurve.curves[i].strNameX == string.Empty || labObjCurve.curves[i].strNameY == string.Empty)
            {
                continue;
            }

            // The previous point is seeded with the first point, so the bounds test for j = 0
            // compares the point with itself. The j > 0 check below stops a zero-length segment
            // from being drawn.
            float fOldx = 0;
            float fOldy = 0;
            Rect rect = gmePanelBody.GetComponent<RectTransform>().rect;
            float fPanelWidth = rect.width;
            rect = gmePanelBody.GetComponent<RectTransform>().rect;
            float fPanelHeight = rect.height;
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                fOldx = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fOldy = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float x = labObjCurve.curves[i].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float y = labObjCurve.curves[i].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //  绘制数据点
                if (labObjCurve.curves[i].strDrawType.Contains("1"))
                {
                    GameObject gmePortrayCurve = GameObject.Instantiate(gmePanelBaseDot);
                    gmePortrayCurve.SetActive(true);
                    gmePortrayCurve.name = "CurveDot" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmePortrayCurve.transform.SetParent(gmePanelBody.transform);
                    gmePortrayCurve.transform.localScale = new Vector3(1, 1, 1);
                    gmePortrayCurve.transform.Rotate(0, 0, 45);
                    gmePortrayCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePortrayCurve.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                }

                //  两点都在面板外时不连线
                bool bOutside = (fOldx < -fPanelWidth / 2f && x < -fPanelWidth / 2f)
                    || (fOldx > fPanelWidth / 2f && x > fPanelWidth / 2f)
                    || (fOldy < -fPanelHeight / 2f && y < -fPanelHeight / 2f)
                    || (fOldy > fPanelHeight / 2f && y > fPanelHeight / 2f);

                // Visibility and source type were already checked at the top of the loop, so only
                // the bounds, the index and the draw type matter here.
                if (!bOutside && j > 0 && labObjCurve.curves[i].strDrawType.Contains("0"))
                {
                    GameObject gmePortray = GameObject.Instantiate(gmePanelBaseLine);
                    gmePortray.SetActive(true);
                    gmePortray.name = "CurveLine" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmePortray.transform.SetParent(gmePanelBody.transform);
                    gmePortray.transform.localScale = new Vector3(1, 1, 1);
                    float dx = x - fOldx;
                    float dy = y - fOldy;
                    //  边长计算
                    float d = Mathf.Sqrt(dx * dx + dy * dy);
                    //  旋转角度计算
                    float r = Math3D.XYToRad(dx, dy);
                    gmePortray.transform.rotation = Quaternion.identity;
                    gmePortray.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
                    gmePortray.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // Size is set after rotation here. The two are independent, so the order does
                    // not change the result.
                    gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(d, 1.3f);
                    // Centred between the two points, as in Update.
                    gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + fOldx) * 0.5f, (y + fOldy) * 0.5f);
                }

                // Advances the previous point even when the segment was skipped, so the next
                // segment starts from this point.
                fOldx = x;
                fOldy = y;
            }
        }
    }

    //  画列表
    void ReFreshCurveList()
    {
        // Removes the old toggles. The new ones are appended afterwards, which keeps their sibling
        // order equal to curve order for OnIsShowToggleChanged.
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("isShow"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }

        GameObject gmePortray;
        Text txt;
        // strShowWhere chooses a corner. Any other value creates no toggles at all.
        if (labObjCurve.strShowWhere == "left")
        {
            //  左上
            for (int a = 0; a < labObjCurve.curves.Count; a++)
            {
                // Clones keep the template's rotation and scale and its parent, which must be
                // gmePanelBody for the deletion and position code to find them.
                gmePortray = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmePortray.SetActive(true);
                gmePortray.name = "isShow" + labObjCurve.curves[a].strShowName;
                gmePortray.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmePortray.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Top-left stack starting 10 units down, 15 apart. For example, index 0 sits at y
                // = -10 and index 1 at -25.
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * a);
                txt = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>();
                txt.text = labObjCurve.curves[a].strShowName;
                txt.color = labObjCurve.curves[a].colFront;
                gmePortray.GetComponent<Toggle>().isOn = labObjCurve.curves[a].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "right")
        {
            //  右上
            float w = 0;
            // The right-hand layouts need the widest label before any toggle is placed, so the
            // first pass measures and the second pass positions.
            for (int a = 0; a < labObjCurve.curves.Count; a++)
            {
                gmePortray = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmePortray.SetActive(true);
                gmePortray.name = "isShow" + labObjCurve.curves[a].strShowName;
                gmePortray.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmePortray.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Placeholder position, overwritten in the second pass below.
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                txt = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>();
                txt.text = labObjCurve.curves[a].strShowName;
                txt.color = labObjCurve.curves[a].colFront;
                gmePortray.GetComponent<Toggle>().isOn = labObjCurve.curves[a].isShow;

                // preferredWidth is read before the label's scale and font size change below.
                float fWidth = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>().preferredWidth;
                if (fWidth > w)
                {
                    w = fWidth;
                }
            }

            // Positions every "isShow" child of gmePanelBody in sibling order, 15 apart.
            int j = 0;
            for (int a = 0; a < gmePanelBody.transform.childCount; a++)
            {
                if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("isShow"))
                {
                    // x = oldWidth - w * 0.72 - 20. For example, oldWidth 300 and a widest label
                    // of 100 give 208.
                    gmePanelBody.transform.GetChild(a).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - w * 0.6f * 1.2f - 20, -10 - 15 * j);
                    // Child index 1 is treated as the label and shrunk to 0.6 scale with font size
                    // 28. This only works if the toggle template keeps its label at that child
                    // index.
                    gmePanelBody.transform.GetChild(a).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(a).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    j++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "leftBottom")
        {
            //  左下
            for (int a = 0; a < labObjCurve.curves.Count; a++)
            {
                gmePortray = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmePortray.SetActive(true);
                gmePortray.name = "isShow" + labObjCurve.curves[a].strShowName;
                gmePortray.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmePortray.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Bottom-left stack rising from 10 units above -oldHeight. For example, with
                // oldHeight 200, index 0 is at -190 and index 1 at -175.
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * a);
                txt = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>();
                txt.text = labObjCurve.curves[a].strShowName;
                txt.color = labObjCurve.curves[a].colFront;
                gmePortray.GetComponent<Toggle>().isOn = labObjCurve.curves[a].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "rightBottom")
        {
            //  右下
            float w = 0;
            // Same two-pass layout as the right-hand case, anchored to the bottom.
            for (int a = 0; a < labObjCurve.curves.Count; a++)
            {
                gmePortray = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmePortray.SetActive(true);
                gmePortray.name = "isShow" + labObjCurve.curves[a].strShowName;
                gmePortray.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmePortray.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                txt = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>();
                txt.text = labObjCurve.curves[a].strShowName;
                txt.color = labObjCurve.curves[a].colFront;
                gmePortray.GetComponent<Toggle>().isOn = labObjCurve.curves[a].isShow;

                float fWidth = Lab3D.GetChildGameObjectByName(gmePortray, "Label").GetComponent<Text>().preferredWidth;
                if (fWidth > w)
                {
                    w = fWidth;
                }
            }

            int j = 0;
            for (int a = 0; a < gmePanelBody.transform.childCount; a++)
            {
                if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("isShow"))
                {
                    // Uses 18 units of right margin instead of 20, and leaves the label's scale
                    // and font unchanged.
                    gmePanelBody.transform.GetChild(a).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - w * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * j);
                    j++;
                }
            }
        }
    }

    //  画网格
    void ReFreshGrid()
    {
        //  颜色与坐标轴名称
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        // The axes, crosshair pieces, scale handles and axis titles all take the model's front
        // colour.
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;
        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;

        //  刻度拖拽块
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // The handles sit exactly one scale unit from the origin along each axis, which is why row
        // 1 and column 1 get no tick dot below.
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //  删除旧的网格与刻度
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Old grid clones are deleted from the axis objects, which only works while the
            // sub-line and label templates are children of those axes.
            string strChildName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strChildName.StartsWith("PixelGridY") || strChildName.StartsWith("PixelDotY"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("PixelTextY"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strChildName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strChildName.StartsWith("PixelGridX") || strChildName.StartsWith("PixelDotX"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("PixelTextX"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The extent is the last stored body size, not the live rect. It is up to date when a
        // resize triggers the redraw, because Update stores the new size first.
        float x_WidthPixel = oldWidth;
        float y_HeightPixel = oldHeight;
        GameObject gmePortray;
        Text txt;

        //  横向网格线与Y轴刻度值
        int iStart = (int)((-centerY - y_HeightPixel / 2f) / labObjCurve.fScalePixelY);
        // Marks the first row, which also gets the sub-lines below it so the bottom edge is
        // filled.
        bool bFirst = true;
        // Row t sits t * fScalePixelY from the X axis, running from the truncated lower bound up
        // to the top edge. For example, height 200, centerY 0 and scale 50 give iStart = -2 and t
        // = -2..2.
        for (int t = iStart; y_HeightPixel / 2f + centerY + labObjCurve.fScalePixelY * t <= y_HeightPixel; t++)
        {
            if (bFirst)
            {
                bFirst = false;
                //  起始线下方的副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePortray.name = "PixelGridY" + t;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Nine sub-lines at tenths of a unit below the first main row.
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * t - labObjCurve.fScalePixelY / 10f * i);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(x_WidthPixel, 1);
                    }
                }
            }

            // Row 0 is the X axis itself. It gets no main line, only sub-lines above it.
            if (t == 0)
            {
                //  原点上方的副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePortray.name = "PixelGridY" + t;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * t + labObjCurve.fScalePixelY / 10f * i);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(x_WidthPixel, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //  主要水平线
                gmePortray = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                // Main lines use alpha 0.25. The sub-lines use alpha 0.125 and a 0.3 thickness
                // scale.
                gmePortray.name = "PixelGridY" + t;
                gmePortray.SetActive(true);
                gmePortray.transform.SetParent(gmePanelXSub.transform.parent);
                gmePortray.transform.localScale = new Vector3(1, 1, 1);
                gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * t);
                gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(x_WidthPixel, 1);

                //  副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePortray.name = "PixelGridY" + t;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * t + labObjCurve.fScalePixelY / 10f * i);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(x_WidthPixel, 1);
                    }
                }
            }
            else if (t != 1)
            {
                //  不显示网格时只画刻度点
                gmePortray = GameObject.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // When the main grid is hidden, rows other than 0 and 1 get a tick dot at centerX
                // + 1 instead of a line.
                gmePortray.name = "PixelDotY" + t;
                gmePortray.SetActive(true);
                gmePortray.transform.SetParent(gmePanelXSub.transform.parent);
                gmePortray.transform.localScale = new Vector3(1, 1, 1);
                gmePortray.GetComponent<Image>().color = labObjCurve.colFront;
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * t);
            }

            //  显示值
            gmePortray = GameObject.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // Every row, including row 0, gets a value label.
            gmePortray.SetActive(true);
            gmePortray.name = "PixelTextY" + t;
            gmePortray.transform.SetParent(textYNumber.transform.parent);
            gmePortray.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // Labels sit 4 units left, under textYNumber's parent, at the row's height measured
            // from the panel's bottom edge, with a 5-unit downward nudge.
            gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -y_HeightPixel / 2 - 5 + centerY + labObjCurve.fScalePixelY * t);
            txt = gmePortray.GetComponent<Text>();
            txt.color = labObjCurve.colFront;
            float tickValue = t * labObjCurve.fScaleY;
            // The value shown is t * fScaleY. For example, t = 3 with fScaleY 0.5 shows "1.5".
            txt.text = tickValue.ToString();
        }

        //  纵向网格线与X轴刻度值
        iStart = (int)((-centerX - x_WidthPixel / 2f) / labObjCurve.fScalePixelX);
        // Columns repeat the row logic along X with fScalePixelX, starting from the truncated left
        // bound.
        bFirst = true;
        for (int z = iStart; x_WidthPixel / 2f + centerX + labObjCurve.fScalePixelX * z <= x_WidthPixel; z++)
        {
            if (bFirst)
            {
                bFirst = false;
                //  起始线左侧的副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePortray.name = "PixelGridX" + z;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Nine sub-lines at tenths of a unit to the left of the first column.
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * z - labObjCurve.fScalePixelX / 10f * i, 0);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y_HeightPixel);
                    }
                }
            }

            // Column 0 is the Y axis. It gets sub-lines to its right but no main line.
            if (z == 0)
            {
                //  原点右侧的副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePortray.name = "PixelGridX" + z;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * z + labObjCurve.fScalePixelX / 10f * i, 0);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y_HeightPixel);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //  主要竖直线
                gmePortray = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                // Main vertical line across the full height, with alpha 0.25 like the rows.
                gmePortray.name = "PixelGridX" + z;
                gmePortray.SetActive(true);
                gmePortray.transform.SetParent(gmePanelYSub.transform.parent);
                gmePortray.transform.localScale = new Vector3(1, 1, 1);
                gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * z, 0);
                gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y_HeightPixel);

                //  副网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        gmePortray = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePortray.name = "PixelGridX" + z;
                        gmePortray.SetActive(true);
                        gmePortray.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePortray.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePortray.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * z + labObjCurve.fScalePixelX / 10f * i, 0);
                        gmePortray.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y_HeightPixel);
                    }
                }
            }
            else if (z != 1)
            {
                //  不显示网格时只画刻度点
                gmePortray = GameObject.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                // Column tick dots sit at centerY + 1 and skip column 1, where gmePixelScaleX is.
                gmePortray.name = "PixelDotX" + z;
                gmePortray.SetActive(true);
                gmePortray.transform.SetParent(gmePanelYSub.transform.parent);
                gmePortray.transform.localScale = new Vector3(1, 1, 1);
                gmePortray.GetComponent<Image>().color = labObjCurve.colFront;
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * z, centerY + 1);
            }

            //  显示值
            if (z != 0)
            {
                // Column 0 gets no label; the Y labels already show "0" at the origin.
                gmePortray = GameObject.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmePortray.SetActive(true);
                gmePortray.name = "PixelTextX" + z;
                gmePortray.transform.SetParent(textXNumber.transform.parent);
                gmePortray.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                // The label's x is measured from the panel's left edge: -width/2 + centerX + z *
                // fScalePixelX.
                gmePortray.GetComponent<RectTransform>().anchoredPosition = new Vector2(-x_WidthPixel / 2 + centerX + labObjCurve.fScalePixelX * z, -4);
                txt = gmePortray.GetComponent<Text>();
                txt.color = labObjCurve.colFront;
                float tickValue = z * labObjCurve.fScaleX;
                // The value shown is z * fScaleX.
                txt.text = tickValue.ToString();
            }
        }
    }
    /// <summary>
    /// Removes the model added in Awake, so Lab3D.labObjs does not keep models for destroyed
    /// panels.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }
    /// <summary>
    /// Starts or resumes recording. The call is ignored while already recording, and the button
    /// states are updated for both start and resume.
    /// </summary>
    public void OnButtonRecordClick()
    {
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A fresh start clears all Manual curve data and redraws, so the old dots and lines
        // disappear before the first new sample.
        if (labObjCurve.iRecordState == 0)
        {
            //  别的都清掉
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "Manual")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            // Setting state 1 lets Update's sampling branch run on the next frame.
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            // This makes fRecordTime zero at the start.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming moves the start time forward by the paused interval. For example, a start
            // at 10, a pause at 15 and a resume at 18 give a start of 13, so elapsed time
            // continues from 5.
            labObjCurve.iRecordState = 1;
            float fTmp = Time.time - fPauseRecordTime;
            fStartRecordTime += fTmp;
        }
    }
    /// <summary>
    /// Toggles between recording (1) and paused (2). In idle state 0 only the button interactivity
    /// changes.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            // Button text for the paused state.
            textButtonPause.text = "||";

            labObjCurve.iRecordState = 2;

            // Stored so that resuming can shift fStartRecordTime.
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Button text for the recording state, shown again on resume.
            textButtonPause.text = "O";

            labObjCurve.iRecordState = 1;

            // The same pause compensation as in OnButtonRecordClick.
            float fTmp = Time.time - fPauseRecordTime;
            fStartRecordTime += fTmp;
        }
    }
    /// <summary>
    /// Ends recording and restores the idle buttons. The data stays until the next Record press
    /// clears the Manual curves.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }
    /// <summary>
    /// Deletes the "textPixelX" and "textPixelY" children of the body and empties every curve's
    /// data, Table curves included.
    /// </summary>
    public void OnButtonClearClick()
    {
        //  坐标系上的名称清除
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("textPixelX"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("textPixelY"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //  子数据清除
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Unlike Record, this clears every source type.
            labObjCurve.curves[i].curveDatas.Clear();
        }

        // Table fit lines are recomputed from phy_zenvano_009_BiaoGeData, not from curveDatas, so
        // enabled fit lines are still drawn after a clear.
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /// <summary>
    /// Opens one settings panel, linked to this graph, under the "ModuleCurveObjectSetting" object.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gmeModule = GameObject.Find("ModuleCurveObjectSetting");
        GameObject gmePanel = Lab3D.GetChildGameObjectStartsWith(gmeModule, "StrokeOutSideFrontPanelShow");
        //  已经打开时不再重复创建
        if (gmePanel != null)
        {
            // If a settings panel already exists, it is kept and no second one is created.
            return;
        }

        // The panel is loaded from Resources by name and renamed to the prefix used by the
        // existence check above.
        gmePanel = Instantiate(Resources.Load("gmePanelHighLight"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanel.name = "StrokeOutSideFrontPanelShow";
        gmePanel.transform.SetParent(gmeModule.transform);
        // Uniform scale of PanelFormScaleBase / PanelFormScale. For example, base 1 with a current
        // form scale of 2 gives 0.5.
        gmePanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                      Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                      Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // Placed at the centre of the screen in screen coordinates.
        gmePanel.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The settings panel gets the same model instance and this panel's object.
        gmePanel.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gmePanel.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }
    /// <summary>
    /// Full redraw in a fixed order: grid, toggle list, table curves, then manual curves, so the
    /// manual curves render on top.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        //  绘制设定
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
