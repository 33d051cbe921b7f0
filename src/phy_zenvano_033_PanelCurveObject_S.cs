/*
 * Plots recorded values on a movable, zoomable graph panel built from Unity UI objects. Each
 * curve, its samples, the scales and the colours live in one LabObjectCurve, which is registered
 * in Lab3D.labObjs for as long as this component exists. Update takes a sample of every
 * "_BaseValue" curve at most once per 0.02 s of real time while recording is on, and draws only
 * the newest dot and segment. Dragging, resizing and toggle changes instead destroy the generated
 * grid, legend, table and curve objects and rebuild them from the stored samples. Every data value
 * v reaches the screen as v * fScalePixel / fScale + center, on each axis.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class phy_zenvano_033_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so when several panels exist it points to whichever one started last.
    /// </summary>
    public static phy_zenvano_033_PanelCurveObject_S instance;
    public GameObject gmePanelBody;
    public GameObject gmePanelX, gmePanelY;
    public GameObject gmePanelXCross, gmePanelYCross;
    public GameObject gmePanelXSub, gmePanelYSub;
    public GameObject gmePanelXSubDot, gmePanelYSubDot;
    public Text textX, textY;
    public Text textXNumber, textYNumber;
    public GameObject gmePixelScaleX, gmePixelScaleY;
    public GameObject gmeToggleIsShow;
    public GameObject gmePanelBaseLine, gmePanelBaseDot;

    public GameObject gmeButtonRecord, gmeButtonPause, gmeButtonStop, gmeButtonSetting;
    public Text textButtonPause;

    /// <summary>
    /// Pixel offset of the data origin inside the panel. It moves when the panel is dragged and is
    /// copied into labObjCurve.fCenterX/fCenterY. Update also moves the two axis objects to follow
    /// it.
    /// </summary>
    public float centerX;
    public float centerY;

    /// <summary>
    /// Drag anchor in panel units. OnCoordinatePanelDown stores the gap between the centre and the
    /// pointer. The scale handlers store the pointer position itself, so its meaning depends on
    /// which press handler ran last.
    /// </summary>
    public float relativeX;
    public float relativeY;

    /// <summary>
    /// Panel body size seen at the last layout. Update compares against it to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as the drawing extent.
    /// </summary>
    private float oldWidth;
    private float oldHeight;

    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Smallest real-time gap between two recorded samples, which gives at most about 50 samples
    /// per second whatever the frame rate.
    /// </summary>
    float fStepTimeForRecord = 0.02f;
    float fOldTime;
    /// <summary>
    /// Recording clock: fRecordTime = Time.time - fStartRecordTime. Resuming after a pause pushes
    /// fStartRecordTime forward by the pause length, so paused time is left out of the timeline.
    /// </summary>
    float fRecordTime;
    float fStartRecordTime;
    float fPauseRecordTime;

    /// <summary>
    /// Set by OnIsShowToggleChanged and handled on the next Update, so the redraw happens once per
    /// frame and not inside the toggle callback.
    /// </summary>
    bool isToggleChanged;
    bool isDraging;

    /// <summary>
    /// Scale value at the moment a scale handle was pressed. The drag handlers add the pointer
    /// travel to this snapshot, not to the live value, so the result does not build up from frame
    /// to frame.
    /// </summary>
    private float fOldScalePixelX = 1f;
    private float fOldScalePixelY = 1f;

    /// <summary>
    /// Runs before Start. It creates the curve model, adds it to the global lab object list and
    /// seeds the model's size and position from this panel's RectTransform, so code running between
    /// Awake and Start already sees a complete entry.
    /// </summary>
    void Awake()
    {
        gameObject.name = "PanelCurveObject_S";

        labObjCurve = new LabObjectCurve();

        labObjCurve.gmeObj = gameObject;

        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;

        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

        // Added here and removed in OnDestroy, so the list entry lives exactly as long as this
        // component.
        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }


    /// <summary>
    /// Takes over whatever the model holds after Awake: a position or name written into labObjCurve
    /// in between is applied here. It also resets the recording state and captures the body size
    /// before the first full redraw.
    /// </summary>
    public void Start()
    {
        instance = this;

        labObjCurve.iRecordState = 0;

        // Writes the model position back onto the panel, so a position placed in labObjCurve
        // before Start wins over the scene position read in Awake.
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        labObjCurve.gmeObj.name = labObjCurve.name;

        // These must be captured before OnButtonRefreshClick, because ReFreshGrid and
        // ReFreshCurveList size the grid and place the legend from oldWidth/oldHeight.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        OnButtonRefreshClick();
    }

    /// <summary>
    /// Each frame it saves the panel position into the model, keeps the axes on the current centre,
    /// records one sample step when due, and redraws everything after a body resize or a visibility
    /// toggle change.
    /// </summary>
    void Update()
    {
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        // gmePanelX is the horizontal axis, so only its y changes, to centerY. gmePanelY keeps its
        // y and takes centerX.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Recording state 1 means recording. The throttle uses realtimeSinceStartup while the
        // sample timestamp uses Time.time, so the sample rate ignores time scale but the recorded
        // times do not.
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;

            // Elapsed recording time without pauses. Example: start at Time.time 10, a 5 s pause,
            // now 25 gives 25 - 15 = 10.
            fRecordTime = Time.time - fStartRecordTime;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only "_BaseValue" curves are sampled live. "_TimeType" curves are drawn from
                // data already stored, by ReFreshCurveTable.
                if (labObjCurve.curves[i].strDataSourceType != "_BaseValue")
                {
                    continue;
                }

                LabObjectCurve.Curve.CurveData curveData;
                curveData = new LabObjectCurve.Curve.CurveData();

                // An axis name of "RealTime" plots the elapsed recording time. Any other name is
                // looked up among LabProgram.BLs.
                if (labObjCurve.curves[i].strNameX == "RealTime")
                {
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    int v = 0;
                    v = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);

                    // An index of -1 from NameToIndex means the name was not found, and that axis
                    // value is recorded as 0 instead of failing.
                    if (v == -1)
                    {
                        curveData.fDataX = 0;
                    }
                    else
                    {
                        // float.Parse uses the current culture and throws a FormatException when
                        // the stored text is not a number in that format.
                        curveData.fDataX = float.Parse(LabProgram.BLs[v].strValue);
                    }
                }

                if (labObjCurve.curves[i].strNameY == "RealTime")
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    int v2 = 0;
                    v2 = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);

                    if (v2 == -1)
                    {
                        curveData.fDataY = 0;
                    }
                    else
                    {
                        curveData.fDataY = float.Parse(LabProgram.BLs[v2].strValue);
                    }
                }

                curveData.fTime = fRecordTime;

                labObjCurve.curves[i].curveDatas.Add(curveData);

                // The first sample has no predecessor to join, so at most a dot is drawn for it.
                // The Count check below then stops the segment code.
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    float xx = labObjCurve.curves[i].curveDatas[0].fDataX;
                    float yy = labObjCurve.curves[i].curveDatas[0].fDataY;

                    // Data to panel pixels. Example: value 4, fScalePixelX 50, fScaleX 2, centerX
                    // 10 gives 4 * 50 / 2 + 10 = 110.
                    xx = xx * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    yy = yy * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    if (labObjCurve.curves[i].strDrawType.Contains("CurveDot") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeD = Instantiate(gmePanelBaseDot);
                        gmeD.SetActive(true);
                        gmeD.name = "_CurveDot_" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeD.transform.SetParent(gmePanelBody.transform);
                        gmeD.transform.localScale = new Vector3(1, 1, 1);
                        gmeD.transform.localRotation = Quaternion.identity;
                        gmeD.transform.Rotate(0, 0, 45);
                        gmeD.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeD.GetComponent<RectTransform>().anchoredPosition = new Vector2(xx, yy);
                    }
                }

                // From here on each curve has at least two samples, so indices Count - 2 and Count
                // - 1 are both valid.
                if (labObjCurve.curves[i].curveDatas.Count <= 1)
                {
                    continue;
                }

                int iCount = labObjCurve.curves[i].curveDatas.Count;

                float x0 = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX;
                float y0 = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY;
                float x1 = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX;
                float y1 = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY;

                x0 = x0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y0 = y0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Trivial rejection: a segment is skipped only when both ends lie beyond the same
                // edge of the body, measured as ±half its size. Segments crossing the body or
                // spanning two edges are still drawn.
                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

                if (x0 < -width / 2.0f && x1 < -width / 2.0f)
                {
                    continue;
                }

                if (x0 > width / 2.0f && x1 > width / 2.0f)
                {
                    continue;
                }

                if (y0 < -height / 2.0f && y1 < -height / 2.0f)
                {
                    continue;
                }

                if (y0 > height / 2.0f && y1 > height / 2.0f)
                {
                    continue;
                }

                // Only the newest sample gets a dot here. Earlier dots already exist from previous
                // frames, and ReFreshCurveBL rebuilds them all on a full redraw.
                if (labObjCurve.curves[i].strDrawType.Contains("CurveDot") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmeD = Instantiate(gmePanelBaseDot);
                    gmeD.SetActive(true);
                    gmeD.name = "_CurveDot_" + labObjCurve.curves[i].strShowName + "_" + 0;
                    gmeD.transform.SetParent(gmePanelBody.transform);
                    gmeD.transform.localScale = new Vector3(1, 1, 1);
                    gmeD.transform.localRotation = Quaternion.identity;
                    gmeD.transform.Rotate(0, 0, 45);
                    gmeD.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeD.GetComponent<RectTransform>().anchoredPosition = new Vector2(x1, y1);
                }

                // Each segment is one stretched line image. The Count in its name keeps the names
                // distinct, and the "_CurveLine_" prefix is what the refresh and clear loops look
                // for.
                if (labObjCurve.curves[i].strDrawType.Contains("CurveLine") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmeBL = Instantiate(gmePanelBaseLine);
                    gmeBL.SetActive(true);
                    gmeBL.name = "_CurveLine_" + labObjCurve.curves[i].strShowName + "_" + iCount;
                    gmeBL.transform.SetParent(gmePanelBody.transform);
                    gmeBL.transform.localScale = new Vector3(1, 1, 1);

                    // Length and direction of the segment in pixels. Example: from (0,0) to
                    // (30,40) gives length 50, the angle from Math3D.XYToRad, and a centre at the
                    // midpoint (15,20).
                    float xd = x1 - x0;
                    float yd = y1 - y0;
                    float rr = Mathf.Sqrt(xd * xd + yd * yd);
                    float r = Math3D.XYToRad(xd, yd);

                    // The image is rr pixels long and 1.3 thick, rotated around its own centre.
                    // That is why it is placed at the midpoint and not at an end.
                    gmeBL.GetComponent<RectTransform>().sizeDelta = new Vector2(rr, 1.3f);
                    gmeBL.transform.localRotation = Quaternion.identity;
                    gmeBL.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
                    gmeBL.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeBL.GetComponent<RectTransform>().anchoredPosition = new Vector2((x1 + x0) * 0.5f, (y1 + y0) * 0.5f);
                }
            }
        }

        // A body size that differs from the stored one counts as a resize. The stored size is
        // updated first, so the rebuilds below lay out against the new size.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            this.oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            this.oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The model takes the outer panel's size while the grid uses the body's size, so the
            // two can differ.
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // Same rebuild order as after a resize: grid, legend, table points, then live curves.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();

            // Cleared only after the rebuild, so one toggle change causes one redraw.
            isToggleChanged = false;
        }
    }

    //Coordinate Line

    public void OnCoordinatePanelDown()
    {
        // Marks this panel as the one under the pointer in Lab3D before the drag starts.
        Lab3D.gmePanelControlDown = gameObject;

        // The pointer is divided by lossyScale to turn screen pixels into panel units. Example:
        // scale 2, pointer x 400 gives 200, and centerX 50 stores relativeX -150.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;

        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Moves the data origin with the pointer while keeping the offset taken on press. Continuing
    /// the example, the pointer at x 500 gives 250 - 150 = 100. The legend is not rebuilt here,
    /// since it does not depend on the centre.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        // Because the offset is added back, the origin does not jump to the pointer on the first
        // drag frame.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;

        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;

        labObjCurve.fCenterY = centerY;


        ReFreshGrid();

        ReFreshCurveTable();

        ReFreshCurveBL();

        isDraging = true;
    }

    //Scale

    public void OnScalePixelXPanelDown()
    {
        // These press handlers must run before their drag handlers, since the drags read
        // fOldScalePixelX/Y and relativeX/Y stored here.
        Lab3D.gmePanelControlDown = gameObject;

        this.fOldScalePixelX = labObjCurve.fScalePixelX;

        Lab3D.isMouseCtrlButton = true;

        // Here relativeX holds the pointer position itself, not an offset from the centre.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
    }

    /// <summary>
    /// Widens or narrows the pixels per fScaleX step by the horizontal pointer travel since the
    /// press, one panel unit per unit moved.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float rX = 0;
        rX = Input.mousePosition.x / transform.lossyScale.x;

        // Example: scale 60 at press, pointer moved -25 units gives 35. A move of -55 gives 5,
        // which the next check raises to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (rX - this.relativeX);
        // The 10 pixel floor keeps grid steps from collapsing, which would create huge numbers of
        // grid lines and labels in ReFreshGrid.
        if (labObjCurve.fScalePixelX < 10f)
        {
            labObjCurve.fScalePixelX = 10f;
        }

        ReFreshGrid();

        ReFreshCurveTable();

        ReFreshCurveBL();


    }

    /// <summary>
    /// Vertical counterpart of OnScalePixelXPanelDown, storing the Y scale and pointer y.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.gmePanelControlDown = gameObject;

        this.fOldScalePixelY = labObjCurve.fScalePixelY;

        Lab3D.isMouseCtrlButton = true;

        relativeY = Input.mousePosition.y / transform.lossyScale.y;
    }

    /// <summary>
    /// Changes pixels per fScaleY step by the vertical pointer travel, also with a floor of 10
    /// pixels.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float rY = 0;
        rY = Input.mousePosition.y / transform.lossyScale.y;

        labObjCurve.fScalePixelY = fOldScalePixelY + (rY - this.relativeY);
        if (labObjCurve.fScalePixelY < 10f)
        {
            labObjCurve.fScalePixelY = 10f;
        }

        ReFreshGrid();

        ReFreshCurveTable();

        ReFreshCurveBL();

    }

    /// <summary>
    /// Marks this panel as the active control in Lab3D when a legend toggle is pressed.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Copies every legend toggle's state into the curve at the same position. The n-th
    /// "_CurveListToggle_" child found under gmePanelBody sets curves[n].isShow.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int i = 0;
        // This matching relies on ReFreshCurveList creating the toggles in curve order and on them
        // being children of gmePanelBody. Extra toggles beyond the curve count would index past
        // the end of curves.
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("_CurveListToggle_"))
            {
                labObjCurve.curves[i].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }

        // The redraw is left to Update through this flag.
        isToggleChanged = true;
    }

    /// <summary>
    /// Rebuilds the point markers for visible "_TimeType" curves. For curves whose isNihe flag is
    /// set in phy_zenvano_033, it also draws a straight line from the origin whose slope is the
    /// ratio of mean Y to mean X.
    /// </summary>
    void ReFreshCurveTable()
    {
        // DestroyImmediate removes the child at once, so childCount drops and the next sibling
        // moves into slot i. The i-- makes the loop check that slot again instead of skipping it.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveTable_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveTime_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Hidden curves and curves of any other source type get no table markers or fitted line.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (labObjCurve.curves[i].isShow == false)
            {
                continue;
            }

            if (labObjCurve.curves[i].strDataSourceType != "_TimeType")
            {
                continue;
            }

            float icx = 0, iy = 0;

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                icx = labObjCurve.curves[i].curveDatas[j].fDataX;
                iy = labObjCurve.curves[i].curveDatas[j].fDataY;

                // Only samples with X above 0 are drawn. A sample with X of 0 or less has no
                // marker.
                if (icx > 0)
                {
                    icx = icx * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    iy = iy * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    GameObject gmeTableBlock = Instantiate(gmePanelBaseDot);
                    gmeTableBlock.SetActive(true);
                    gmeTableBlock.name = "_CurveTable_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeTableBlock.transform.SetParent(gmePanelBody.transform);
                    gmeTableBlock.transform.localScale = new Vector3(1, 1, 1);
                    gmeTableBlock.transform.localRotation = Quaternion.identity;
                    gmeTableBlock.transform.Rotate(0, 0, 45);
                    gmeTableBlock.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeTableBlock.GetComponent<RectTransform>().anchoredPosition = new Vector2(icx, iy);
                    gmeTableBlock.transform.localPosition = new Vector3(gmeTableBlock.transform.localPosition.x, gmeTableBlock.transform.localPosition.y, 0f);
                }
            }

            // isNihe is indexed by curve position, so it needs at least as many entries as
            // labObjCurve.curves.
            if (phy_zenvano_033.instance.isNihe[i])
            {
                float fSlope = 0, fAverageX = 0, fAverageY = 0, fCount = 0, fDataX = 0, fDataY = 0;

                // The loop length comes from phy_zenvano_033.instance.impurity.Count, not from
                // this curve's sample count, so each curve needs at least that many samples. As
                // with the markers, only samples with X above 0 are averaged.
                for (int j = 0; j < phy_zenvano_033.instance.impurity.Count; j++)
                {
                    if (labObjCurve.curves[i].curveDatas[j].fDataX > 0)
                    {
                        fDataX += labObjCurve.curves[i].curveDatas[j].fDataX;
                        fDataY += labObjCurve.curves[i].curveDatas[j].fDataY;
                        fCount++;
                    }
                }

                // The slope is a line through the origin: mean Y over mean X. Example: samples
                // (1,2), (2,5), (3,8) give means 2 and 5, so a slope of 2.5.
                fAverageY = fDataY / fCount;
                fAverageX = fDataX / fCount;
                fSlope = fAverageY / fAverageX;

                GameObject gmeBLBlock = Instantiate(gmePanelBaseLine);
                gmeBLBlock.SetActive(true);
                gmeBLBlock.name = "_CurveTime_" + labObjCurve.curves[i].strShowName + "_" + 1;
                gmeBLBlock.transform.SetParent(gmePanelBody.transform);
                gmeBLBlock.transform.localScale = new Vector3(1, 1, 1);
                // A fixed 1000 pixel line. With the pivot moved to its left end, it starts at the
                // data origin and extends in one direction only.
                gmeBLBlock.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 1.3f);
                gmeBLBlock.transform.localRotation = Quaternion.identity;
                // The angle is taken from the screen direction of one X data unit and the matching
                // Y rise. Example: fScalePixelX 50, fScaleX 1, slope 2.5, fScalePixelY 40, fScaleY
                // 2 gives (50, 50), which is 45 degrees.
                gmeBLBlock.transform.Rotate(0, 0, Math3D.XYToRad(labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY) * Mathf.Rad2Deg);
                gmeBLBlock.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                // The pivot is set after the rotation and before the position, so anchoredPosition
                // places the line's left end at (centerX, centerY).
                gmeBLBlock.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
                gmeBLBlock.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);
            }
        }
    }

    /// <summary>
    /// Rebuilds every dot and segment of visible "_BaseValue" curves from their stored samples. It
    /// runs after any change of scale, centre, size or visibility, because the live drawing in
    /// Update only adds the newest piece.
    /// </summary>
    void ReFreshCurveBL()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Both prefixes are removed, including the objects Update added while recording,
            // before everything is drawn again.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveLine_") || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (labObjCurve.curves[i].isShow == false)
            {
                continue;
            }

            if (labObjCurve.curves[i].strDataSourceType != "_BaseValue")
            {
                continue;
            }

            // A curve with no X or Y source name is skipped entirely.
            if (labObjCurve.curves[i].strNameX == string.Empty)
            {
                continue;
            }

            if (labObjCurve.curves[i].strNameY == string.Empty)
            {
                continue;
            }

            float x0 = 0f, y0 = 0f, x1 = 0f, y1 = 0f;
            float width, height;

            width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The previous point is seeded from sample 0. At j = 0 the segment runs from that
            // point to itself and is not drawn, because of the j > 0 check.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                x0 = labObjCurve.curves[i].curveDatas[0].fDataX;
                y0 = labObjCurve.curves[i].curveDatas[0].fDataY;

                x0 = x0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y0 = y0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x1 = labObjCurve.curves[i].curveDatas[j].fDataX;
                y1 = labObjCurve.curves[i].curveDatas[j].fDataY;

                x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are created before the bounds test, so unlike segments they are drawn even
                // when outside the body. They are not limited by isShow here beyond the
                // curve-level check above.
                if (labObjCurve.curves[i].strDrawType.Contains("CurveDot"))
                {
                    GameObject gmeD0 = Instantiate(gmePanelBaseDot);
                    gmeD0.SetActive(true);
                    gmeD0.name = "_CurveDot_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeD0.transform.SetParent(gmePanelBody.transform);
                    gmeD0.transform.localRotation = Quaternion.identity;
                    gmeD0.transform.localScale = new Vector3(1, 1, 1);
                    gmeD0.transform.Rotate(0, 0, 45);
                    gmeD0.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeD0.GetComponent<RectTransform>().anchoredPosition = new Vector2(x1, y1);
                }

                // Same trivial rejection as in Update: skip only when both ends lie past the same
                // edge.
                if ((x0 < -width / 2.0f && x1 < -width / 2.0f)
                    || (x0 > width / 2.0f && x1 > width / 2.0f)
                    || (y0 < -height / 2.0f && y1 < -height / 2.0f)
                    || (y0 > height / 2.0f && y1 > height / 2.0f))
                {
                    // The previous point still advances on a skip, so the next segment starts at
                    // this sample and not at an older one.
                    x0 = x1;
                    y0 = y1;
                    continue;
                }

                // Line drawing here works like Update: a 1.3 pixel image as long as the segment,
                // rotated to its angle and centred on the midpoint.
                if (j > 0 && labObjCurve.curves[i].strDrawType.Contains("CurveLine"))
                {
                    GameObject gmeBL = Instantiate(gmePanelBaseLine);
                    gmeBL.SetActive(true);
                    gmeBL.name = "_CurveLine_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeBL.transform.SetParent(gmePanelBody.transform);
                    gmeBL.transform.localScale = new Vector3(1, 1, 1);
                    float xx = 0, yy = 0;
                    xx = x1 - x0;
                    yy = y1 - y0;
                    float rr = Mathf.Sqrt(xx * xx + yy * yy);
                    float r = Math3D.XYToRad(xx, yy);
                    gmeBL.transform.localRotation = Quaternion.identity;
                    gmeBL.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
                    gmeBL.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeBL.GetComponent<RectTransform>().sizeDelta = new Vector2(rr, 1.3f);
                    gmeBL.GetComponent<RectTransform>().anchoredPosition = new Vector2((x1 + x0) * 0.5f, (y1 + y0) * 0.5f);
                }

                x0 = x1;
                y0 = y1;
            }
        }
    }

    /// <summary>
    /// Recreates one legend toggle per curve. Their layout depends on labObjCurve.strShowWhere. Any
    /// value other than the four handled ones leaves the legend empty.
    /// </summary>
    void ReFreshCurveList()
    {
        // Old toggles are found by name prefix under gmePanelBody, so every branch below must keep
        // the "_CurveListToggle_" prefix.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveListToggle_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Top-left column: rows go down from y -10 in 15 pixel steps. Example: the third curve (i
        // = 2) sits at y -40.
        if (labObjCurve.strShowWhere == "_ShowCurveTag")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleCopy = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggleCopy.SetActive(true);
                gmeToggleCopy.name = "_CurveListToggle_" + labObjCurve.curves[i].strShowName;
                gmeToggleCopy.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleCopy.transform.localScale = gmeToggleIsShow.transform.localScale;

                // Copies are parented to gmeToggleIsShow's parent and placed in that parent's
                // anchored space.
                gmeToggleCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);

                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gmeToggleCopy.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "_ShowCurveTagRight")
        {
            // Widest label width, found while creating the toggles. It is used afterwards to
            // right-align the whole column.
            float ckwidth = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleCopy = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggleCopy.SetActive(true);
                gmeToggleCopy.name = "_CurveListToggle_" + labObjCurve.curves[i].strShowName;
                gmeToggleCopy.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleCopy.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeToggleCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gmeToggleCopy.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                // preferredWidth is read after the text is assigned, so it measures this curve's
                // name.
                float w = Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().preferredWidth;
                if (w > ckwidth)
                {
                    ckwidth = w;
                }
            }

            int iRow = 0;
            // A second pass over gmePanelBody's children repositions the toggles. It only finds
            // them when gmeToggleIsShow's parent is gmePanelBody.
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("_CurveListToggle_"))
                {
                    // x = oldWidth - ckwidth * 0.72 - 20. Example: body width 400 and widest label
                    // 100 give x 308, with the same 15 pixel rows going down from -10.
                    gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - ckwidth * 0.6f * 1.2f - 20, -10 - 15 * iRow);
                    // Child index 1 of the toggle is taken as its label. It is scaled to 0.6 and
                    // given a larger font, and the 0.6 factor matches the one used in the x offset
                    // above.
                    gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    iRow++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "_ShowCurveTagBottom")
        {
            // Bottom-left column: rows go up from the bottom. Example: body height 300 and i = 1
            // give y -300 + 10 + 15 = -275.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleCopy = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggleCopy.SetActive(true);
                gmeToggleCopy.name = "_CurveListToggle_" + labObjCurve.curves[i].strShowName;
                gmeToggleCopy.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleCopy.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeToggleCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);

                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gmeToggleCopy.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "_ShowCurveValue")
        {
            // Bottom-right layout: the same widest-label measurement as "_ShowCurveTagRight", but
            // rows go up from the bottom, with an 18 pixel margin and no label rescale.
            float ckwidth = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleCopy = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggleCopy.SetActive(true);
                gmeToggleCopy.name = "_CurveListToggle_" + labObjCurve.curves[i].strShowName;
                gmeToggleCopy.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleCopy.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeToggleCopy.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;

                gmeToggleCopy.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float w = Lab3D.GetChildGameObjectByName(gmeToggleCopy, "Label").GetComponent<Text>().preferredWidth;
                if (w > ckwidth)
                {
                    ckwidth = w;
                }
            }

            int iRow = 0;
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("_CurveListToggle_"))
                {
                    // Example: width 400, height 300, widest label 100, second row gives (400 - 72
                    // - 18, -300 + 10 + 15) = (310, -275).
                    gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - ckwidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * iRow);
                    iRow++;
                }
            }
        }
    }

    /// <summary>
    /// Recolours the axes and labels, places the two scale handles, then destroys and recreates all
    /// grid lines, tick marks and axis numbers for the current centre, scales and body size.
    /// </summary>
    void ReFreshGrid()
    {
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

        // Each handle sits one grid step from the origin. Dragging it changes fScalePixelX/Y,
        // which is the pixel length of that step.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        #region Clear Matrix Lines and Numbers

        // Same i-- deletion pattern as elsewhere. Horizontal grid items are searched under
        // gmePanelX and vertical ones under gmePanelY, so the copies are only found here if their
        // template's parent is that axis object.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("_MatrixLine_X_") || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("_MatrixDotLine_X_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("_MatrixNumber_Y_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("_MatrixLine_Y_") || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("_MatrixDotLine_Y_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("_MatrixNumber_X_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        #endregion

        // The grid spans the last stored body size, not the live rect.
        float x = 0, y = 0;
        x = oldWidth;
        y = oldHeight;

        bool isFirst;

        #region Matrix Lines and Numbers along Y

        isFirst = true;
        // Index range of horizontal lines. The start is the step at the body's bottom edge,
        // truncated toward zero. The loop runs while the line stays at or below the top. Example:
        // height 300, centerY 0, step 50 gives a start of -3 and a stop when 150 + 50pV > 300, so
        // pV runs from -3 to 3.
        for (int pV = (int)((-centerY - y / 2.0f) / labObjCurve.fScalePixelY); y / 2.0f + centerY + labObjCurve.fScalePixelY * pV <= y; pV++)
        {
            // The first index gets nine extra sub-lines below it, so the band between the bottom
            // edge and the first major line is filled too.
            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeH0;
                        gmeH0 = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeH0.name = "_MatrixLine_X_" + pV;
                        gmeH0.SetActive(true);
                        gmeH0.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeH0.transform.localScale = new Vector3(1, 0.3f, 1f);
                        gmeH0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines sit at tenths of a step with 0.125 alpha and 0.3 thickness.
                        // Example: step 50 and pV -3 put them at -155, -160 … -195.
                        gmeH0.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * pV - (labObjCurve.fScalePixelY / 10f) * j);
                        gmeH0.GetComponent<RectTransform>().sizeDelta = new Vector2(x, 1);
                    }
                }
            }

            // At pV 0 the axis itself serves as the major line, so only the nine sub-lines above
            // it are added.
            if (pV == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeH0;
                        gmeH0 = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeH0.name = "_MatrixLine_X_" + pV;
                        gmeH0.SetActive(true);
                        gmeH0.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeH0.transform.localScale = new Vector3(1, 0.3f, 1f);
                        gmeH0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeH0.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * pV + (labObjCurve.fScalePixelY / 10f) * j);
                        gmeH0.GetComponent<RectTransform>().sizeDelta = new Vector2(x, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // Major line at 0.25 alpha, followed by the nine sub-lines up to the next step.
                GameObject gmeH;
                gmeH = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeH.name = "_MatrixLine_X_" + pV;
                gmeH.SetActive(true);
                gmeH.transform.SetParent(gmePanelXSub.transform.parent);
                gmeH.transform.localScale = new Vector3(1, 1, 1);
                gmeH.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeH.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * pV);
                gmeH.GetComponent<RectTransform>().sizeDelta = new Vector2(x, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeH0;
                        gmeH0 = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeH0.name = "_MatrixLine_X_" + pV;
                        gmeH0.SetActive(true);
                        gmeH0.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeH0.transform.localScale = new Vector3(1, 0.3f, 1f);
                        gmeH0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeH0.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * pV + (labObjCurve.fScalePixelY / 10f) * j);
                        gmeH0.GetComponent<RectTransform>().sizeDelta = new Vector2(x, 1);
                    }
                }
            }
            else if (pV != 1)
            {
                // Without the grid, a short tick replaces the line. pV 1 is skipped because
                // gmePixelScaleY was placed at that spot above.
                GameObject gmeD;
                gmeD = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeD.name = "_MatrixDotLine_X_" + pV;
                gmeD.SetActive(true);
                gmeD.transform.SetParent(gmePanelXSub.transform.parent);
                gmeD.transform.localScale = new Vector3(1, 1, 1);
                gmeD.GetComponent<Image>().color = labObjCurve.colFront;
                gmeD.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * pV);
            }

            GameObject gmeV;
            gmeV = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeV.SetActive(true);
            gmeV.name = "_MatrixNumber_Y_" + pV;
            gmeV.transform.SetParent(textYNumber.transform.parent);
            gmeV.transform.localScale = new Vector3(1, 1, 1);
            // Labels go in gmePanelY's parent space, measured from the body's bottom edge.
            // Example: height 300, centerY 0, step 50, pV 1 gives y -150 - 9 + 50 = -109.
            gmeV.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -y / 2.0f - 9 + centerY + labObjCurve.fScalePixelY * pV);
            gmeV.GetComponent<Text>().color = labObjCurve.colFront;
            // The label shows the data value of that line, pV * fScaleY. Example: pV -2 with
            // fScaleY 0.5 reads -1. Zero is labelled here only, since the X loop skips pH 0.
            gmeV.GetComponent<Text>().text = (pV * labObjCurve.fScaleY).ToString();
        }

        #endregion

        #region Matrix Lines and Numbers along X

        isFirst = true;
        // Same index range rule as for Y, using the body width, centerX and fScalePixelX. Vertical
        // lines get thickness 0.3 on X and span the body height.
        for (int pH = (int)((-centerX - x / 2.0f) / labObjCurve.fScalePixelX); x / 2.0f + centerX + labObjCurve.fScalePixelX * pH <= x; pH++)
        {
            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeV0;
                        gmeV0 = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeV0.name = "_MatrixLine_Y_" + pH;
                        gmeV0.SetActive(true);
                        gmeV0.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeV0.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeV0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeV0.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * pH - (labObjCurve.fScalePixelX / 10f) * j, 0);
                        gmeV0.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y);
                    }
                }
            }

            // As on the other axis, index 0 gets no major line, only the sub-lines to its right.
            if (pH == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeV0;
                        gmeV0 = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeV0.name = "_MatrixLine_Y_" + pH;
                        gmeV0.SetActive(true);
                        gmeV0.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeV0.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeV0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeV0.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * pH + (labObjCurve.fScalePixelX / 10f) * j, 0);
                        gmeV0.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                GameObject gmeV;
                gmeV = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeV.name = "_MatrixLine_Y_" + pH;
                gmeV.SetActive(true);
                gmeV.transform.SetParent(gmePanelYSub.transform.parent);
                gmeV.transform.localScale = new Vector3(1, 1, 1);
                gmeV.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeV.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * pH, 0);
                gmeV.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeV0;
                        gmeV0 = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeV0.name = "_MatrixLine_Y_" + pH;
                        gmeV0.SetActive(true);
                        gmeV0.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeV0.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeV0.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeV0.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * pH + (labObjCurve.fScalePixelX / 10f) * j, 0);
                        gmeV0.GetComponent<RectTransform>().sizeDelta = new Vector2(1, y);
                    }
                }
            }
            else if (pH != 1)
            {
                // Tick at each step along the horizontal axis when the grid is off. pH 1 is
                // skipped because gmePixelScaleX sits there.
                GameObject gmeD;
                gmeD = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeD.name = "_MatrixDotLine_Y_" + pH;
                gmeD.SetActive(true);
                gmeD.transform.SetParent(gmePanelYSub.transform.parent);
                gmeD.transform.localScale = new Vector3(1, 1, 1);
                gmeD.GetComponent<Image>().color = labObjCurve.colFront;
                gmeD.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * pH, centerY + 1);
            }

            // No number at pH 0, which avoids a second 0 label where the axes cross.
            if (pH != 0)
            {
                GameObject gmeH;
                gmeH = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeH.SetActive(true);
                gmeH.name = "_MatrixNumber_X_" + pH;
                gmeH.transform.SetParent(textXNumber.transform.parent);
                gmeH.transform.localScale = new Vector3(1, 1, 1);
                // Example: width 400, centerX 20, step 50, pH 2 gives x -200 + 20 + 100 = -80,
                // drawn 4 pixels below the label's parent origin.
                gmeH.GetComponent<RectTransform>().anchoredPosition = new Vector2(-x / 2.0f + centerX + labObjCurve.fScalePixelX * pH, -4);
                gmeH.GetComponent<Text>().color = labObjCurve.colFront;
                gmeH.GetComponent<Text>().text = (pH * labObjCurve.fScaleX).ToString();
            }
        }

        #endregion
    }

    /// <summary>
    /// Takes the model out of the global list that Awake added it to.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    //RecordPlayPause

    public void OnButtonRecordClick()
    {
        // Recording state: 0 is stopped, 1 is recording, 2 is paused. A press while already
        // recording does nothing, including the button state changes below.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        // While recording or paused, Settings and Record are disabled, and Pause and Stop become
        // usable.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A fresh start from stopped drops the old live samples of "_BaseValue" curves only. The
        // ReFreshCurveBL call then removes their dots and lines from the body.
        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "_BaseValue")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }

            ReFreshCurveBL();

            // The state is set before the start time. Update checks it next frame, and the first
            // sample then needs 0.02 s of real time since fOldTime.
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming from paused shifts the start by the pause length. Example: started at 10,
            // paused at 15, resumed at 20 gives a start of 15, so the clock continues from 5.
            labObjCurve.iRecordState = 1;
            float dTime;
            dTime = Time.time - fPauseRecordTime;
            fStartRecordTime += dTime;
        }
    }

    /// <summary>
    /// Pause and resume share one button, switching between state 1 and 2 and swapping its caption.
    /// In state 0 it only changes which buttons are usable.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            // The pause moment is stored so that resuming, here or in OnButtonRecordClick, can
            // leave the paused time out.
            textButtonPause.text = "Start►";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "Pause||";
            labObjCurve.iRecordState = 1;
            // Same pause compensation as the resume branch of OnButtonRecordClick.
            float dTime;
            dTime = Time.time - fPauseRecordTime;
            fStartRecordTime += dTime;
        }
    }

    /// <summary>
    /// Restores the idle button set and returns to state 0. Samples are kept on screen until the
    /// next Record or Clear.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Only states 1 and 2 are changed. Any other value is left as it is.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Removes live dots and lines and empties every curve's samples, "_TimeType" curves included.
    /// Their table markers and fitted lines stay until ReFreshCurveTable runs again.
    /// </summary>
    public void OnButtonClearClick()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("_CurveLine_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Because recording state is not touched, a clear during recording makes the next sample
        // the first of a new line.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens one settings panel at a time on "Canvas_Setting". It returns early when a child with
    /// the "_PanelCurveObjectSetting_" prefix already exists there.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gmeCanvas = GameObject.Find("Canvas_Setting");
        GameObject gmeCOSSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "_PanelCurveObjectSetting_");
        if (gmeCOSSetting != null)
        {
            return;
        }

        // The panel is loaded from Resources by name. The cast gives null if the loaded object is
        // not a GameObject.
        gmeCOSSetting = UnityEngine.Object.Instantiate(Resources.Load("gmePanelCurveObjectSetting_B"), Vector3.zero, Quaternion.identity) as GameObject;

        gmeCOSSetting.name = "_PanelCurveObjectSetting_";
        gmeCOSSetting.transform.SetParent(gmeCanvas.transform);
        // Scale is PanelFormScaleBase / PanelFormScale on every axis. Example: 1 / 2 gives 0.5.
        // The panel is placed at the screen centre in pixels.
        gmeCOSSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeCOSSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // The settings panel receives this panel's own LabObjectCurve reference and game object,
        // so edits made there change this graph's model directly.
        gmeCOSSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
        gmeCOSSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }

    /// <summary>
    /// Full redraw in a fixed order: grid first, then legend, table markers and live curves. Start
    /// calls it for the first drawing.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

}
