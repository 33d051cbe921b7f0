/*
 * Draws an interactive 2D chart on a Unity UI panel: a grid with axes, number labels and scale
 * handles, a legend of show toggles, dots and fitted lines for directly written data, and curves
 * sampled live from program variables while recording runs. Awake creates the LabObjectCurve that
 * holds the chart's settings and data and registers it in Lab3D.labObjs; Start and
 * OnButtonRefreshClick then run the grid, legend, table and recorded-curve passes in that order.
 * Update samples variables while the record state is 1 and draws only the newest point, and it
 * reruns all four passes when the panel body is resized or a legend toggle changes. Pointer
 * handlers move the origin (centerX, centerY) or stretch the pixels per grid step, then redraw.
 * Every drawn element is a clone of a template object marked by a name prefix, and each pass
 * deletes the children that carry its prefixes before it makes new ones, so those prefixes are
 * what tie creation and removal together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

public class phy_zenvano_012_PanelCurveObject_S : MonoBehaviour
{
    //显示的好部分
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis line; Update keeps its y at centerY every frame. ReFreshGrid deletes its
    /// children named x1, 2X or 3X but parents new rows, dots and labels to the parents of
    /// gmePanelXSub and textXNumber, so those templates are expected to sit directly under this
    /// axis.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis line; Update keeps its x at centerX. ReFreshGrid deletes its y1, 2Y and 3Y
    /// children, and the clones come from gmePanelYSub, gmePanelYSubDot and textYNumber, which are
    /// expected to live under this axis.
    /// </summary>
    public GameObject gmePanelY;
    /// <summary>
    /// The cross marks are only recoloured with colFront in ReFreshGrid; nothing here moves them.
    /// </summary>
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Template for horizontal grid rows. Main rows keep full scale at 0.25 alpha; sub-rows are
    /// squashed to 0.3 in y at 0.125 alpha. Every clone is named "x1" plus its row index.
    /// </summary>
    public GameObject gmePanelXSub;
    /// <summary>
    /// Template for vertical grid columns, cloned as "y1" plus the column index, with sub-columns
    /// squashed to 0.3 in x.
    /// </summary>
    public GameObject gmePanelYSub;
    /// <summary>
    /// Template for the tick dots put on the y axis when the main grid is off; clones are named
    /// "2X" plus the row index.
    /// </summary>
    public GameObject gmePanelXSubDot;
    /// <summary>
    /// Template for the tick dots on the x axis when the main grid is off; clones are named "2Y"
    /// plus the column index.
    /// </summary>
    public GameObject gmePanelYSubDot;
    /// <summary>
    /// Axis title; ReFreshGrid writes labObjCurve.strX into it and colours it with colFront. textY
    /// gets strY the same way.
    /// </summary>
    public Text textX;
    public Text textY;
    /// <summary>
    /// Template for x-axis numbers; clones are named "3X" plus the column index and shown at half
    /// scale.
    /// </summary>
    public Text textXNumber;
    /// <summary>
    /// Template for y-axis numbers, cloned as "3Y" plus the row index.
    /// </summary>
    public Text textYNumber;
    /// <summary>
    /// Scale handle. ReFreshGrid places it exactly fScalePixelX pixels right of the origin, so its
    /// position always shows the current spacing.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Legend toggle template. ReFreshCurveList clones it once per curve as "listItem" plus the
    /// curve's show name; each clone needs a child named "Name" holding a Text.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Segment template. Each clone is stretched through sizeDelta to the segment length, kept 1.3
    /// px thick, rotated to the segment's angle and centred on its midpoint.
    /// </summary>
    public GameObject gmePanelBaseLine;
    /// <summary>
    /// Dot template for recorded and directly written points; each clone is turned 45 degrees about
    /// z and coloured with its curve's colFront.
    /// </summary>
    public GameObject gmePanelBaseDot;
    /// <summary>
    /// The record, pause, stop and settings buttons only have their interactable flags switched by
    /// the button handlers below.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// Shows the action the pause button will take next; OnButtonPauseClick swaps the text.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    //坐标原点位置
    public float centerX, centerY;
    //中心位置与点击位置的相对值
    public float relativeX, relativeY;
    /// <summary>
    /// Captured in the Down handlers, so each drag measures the pointer's travel from the press and
    /// not from the previous frame.
    /// </summary>
    private float fOldScalePixelX, fOldScalePixelY; //拉伸、放大缩小 按下时的 pixelScale（或正或负）
    /// <summary>
    /// The grid and legend are laid out with these cached sizes, not the live rect. Update
    /// refreshes them only when gmePanelBody's rect differs, and then redraws everything.
    /// </summary>
    private float oldWidth, oldHeight; //上一次的 Panel 宽高
    /// <summary>
    /// The same instance sits in Lab3D.labObjs and is handed to the settings panel, so edits made
    /// from either side change what this chart draws at its next refresh.
    /// </summary>
    public LabObjectCurve labObjCurve;



    //关于记录
    private float fStepTimeForRecord;   //多久记录一个点   /s
    /// <summary>
    /// Compared against Time.realtimeSinceStartup, which ignores time scale, to pace samples by
    /// fStepTimeForRecord. The times stored in the samples come from Time.time instead.
    /// </summary>
    float fOldTime;     //上一次记录的时间 /s
    float fRecordTime;  //当前记录的时间   /s
    float fStartRecordTime;   //开始记录时, 现实时间  /s
    float fPauseRecordTime;   //暂停的时刻     /s


    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after the redraw, so a burst of toggle
    /// events within one frame costs a single redraw.
    /// </summary>
    bool isToggleChanged; //isShow的值是否改变.如果改变了的话，curveTable要重新刷新
    bool isDraging;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        gameObject.name = "phyZenvanoPanelCurveObject";

        // Each panel gets its own LabObjectCurve. The chart's scales, colours, curves and record
        // state live there; only the origin is also kept in this component's centerX/centerY, and
        // it is copied into fCenterX/fCenterY.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        // fWidth and fHeight come from this object's own rect, the outer panel, while all drawing
        // measures gmePanelBody.
        labObjCurve.fWidth = GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = GetComponent<RectTransform>().rect.height;

        // Register with the lab's object list. The entry is removed in OnDestroy.
        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        labObjCurve.iRecordState = 0;
        // Reapply the stored position, so a value assigned to labObjCurve between Awake and Start
        // takes effect. Recording always begins in the stopped state.
        GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // The object name set in Awake is replaced by the curve object's name.
        labObjCurve.gmeObj.name = labObjCurve.name;
        // The body size is cached before the first redraw because ReFreshGrid and ReFreshCurveList
        // lay out with oldWidth/oldHeight. Caching it here also keeps Update from treating the
        // first frame as a resize.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // First full draw: grid, legend, directly written data and any recorded curves.
        OnButtonRefreshClick();
    }

    //记录数据，并在面板大小或显示状态变化时刷新
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // The position is copied back every frame so labObjCurve stays in step with the panel
        // after it is moved.
        labObjCurve.anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        // Axes follow the origin every frame, so a pan moves them without a full refresh.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Samples are taken only in state 1 (recording); states 0 and 2 skip this whole block.
        if (labObjCurve.iRecordState == 1)
        {
            //本次记录时间达到才具体记录一次：
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                // Pacing uses real time, so the sample rhythm does not follow changes to time
                // scale. The recorded value is Time.time minus the start time, which is the clock
                // the pause compensation adjusts.
                fOldTime = Time.realtimeSinceStartup;
                fRecordTime = Time.time - fStartRecordTime;

                // All live curves in one step share the same record time.
                for (int idxCurve = 0; idxCurve < labObjCurve.curves.Count; idxCurve++)
                {
                    // Only curves whose source is the plot-area time are sampled live. Directly
                    // written curves are drawn by ReFreshCurveTable.
                    if (labObjCurve.curves[idxCurve].strDataSourceType != "数据来源指定为：绘图区时间")
                    {
                        continue;
                    }

                    {
                        // A new CurveData is built for every live curve at every step, even when
                        // the curve is hidden.
                        LabObjectCurve.Curve.CurveData curveData;
                        int x;
                        int y;

                        curveData = new LabObjectCurve.Curve.CurveData();

                        // An axis name equal to the time marker string takes the record time
                        // instead of a variable value. Any other name is looked up in LabProgram's
                        // variable list.
                        if (labObjCurve.curves[idxCurve].strNameX == "时间")
                        {
                            curveData.fDataX = fRecordTime;
                        }
                        else
                        {
                            // LabProgram.NameToIndex returns -1 for a name it does not find, which
                            // the check below turns into 0.
                            x = LabProgram.NameToIndex(labObjCurve.curves[idxCurve].strNameX);

                            // An unknown variable name records 0. float.Parse throws
                            // FormatException when strValue is not a number in the current
                            // culture.
                            if (x == -1) curveData.fDataX = 0;
                            else curveData.fDataX = float.Parse(LabProgram.BLs[x].strValue);
                        }

                        if (labObjCurve.curves[idxCurve].strNameY == "时间")
                        {
                            curveData.fDataY = fRecordTime;
                        }
                        else
                        {
                            y = LabProgram.NameToIndex(labObjCurve.curves[idxCurve].strNameY);

                            if (y == -1) curveData.fDataY = 0;
                            else curveData.fDataY = float.Parse(LabProgram.BLs[y].strValue);
                        }

                        // fTime always holds the record time, whichever axes use time.
                        curveData.fTime = fRecordTime;

                        // Data is appended even for hidden curves, so when the legend shows one
                        // again ReFreshCurveBL draws its whole series.
                        labObjCurve.curves[idxCurve].curveDatas.Add(curveData);
                    }

                    // While recording, only the newest point is drawn each step: a lone dot for
                    // the first point, and after that the dot plus the segment from the previous
                    // point. ReFreshCurveBL redraws the whole series.
                    if (labObjCurve.curves[idxCurve].curveDatas.Count == 1)
                    {
                        GameObject gmeCurve;

                        float dataX;
                        float dataY;

                        // The first sample is converted to pixels with the same rule used for
                        // every later point.
                        dataX = labObjCurve.curves[idxCurve].curveDatas[0].fDataX;
                        dataY = labObjCurve.curves[idxCurve].curveDatas[0].fDataY;

                        // Convert data to panel pixels as value * fScalePixel / fScale + center.
                        // fScalePixel is the pixel spacing of one grid step and fScale is the data
                        // value of one step. Example: fScalePixelX 50, fScaleX 2, value 4 gives
                        // 100 px right of centerX.
                        dataX = dataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        dataY = dataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // The draw type string is checked separately for the dot and the line
                        // character, so a single curve can be drawn with both. The first point
                        // gets no clip test.
                        if (labObjCurve.curves[idxCurve].strDrawType.Contains("点") && labObjCurve.curves[idxCurve].isShow)
                        {
                            gmeCurve = Instantiate(gmePanelBaseDot);
                            gmeCurve.SetActive(true);
                            // The "处理后的curveDot" prefix is what ReFreshCurveBL and
                            // OnButtonClearClick search for when they remove recorded dots.
                            gmeCurve.name = "处理后的curveDot" + labObjCurve.curves[idxCurve].strShowName + "Data" + 0;
                            gmeCurve.transform.SetParent(gmePanelBody.transform);
                            gmeCurve.transform.localScale = new Vector3(1.0f, 1, 1);
                            gmeCurve.transform.Rotate(0, 0, 45);
                            gmeCurve.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;

                            gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3(dataX, dataY);
                        }
                    }
                    else if (labObjCurve.curves[idxCurve].curveDatas.Count > 1)
                    {
                        int count;
                        GameObject gmeCurveData;
                        float x1, y1, x2, y2;
                        float panelWidth, panelHeight;

                        // Count is at least 2 in this branch; the last two samples make up the new
                        // segment.
                        count = labObjCurve.curves[idxCurve].curveDatas.Count;

                        x1 = labObjCurve.curves[idxCurve].curveDatas[count - 2].fDataX;
                        y1 = labObjCurve.curves[idxCurve].curveDatas[count - 2].fDataY;
                        x2 = labObjCurve.curves[idxCurve].curveDatas[count - 1].fDataX;
                        y2 = labObjCurve.curves[idxCurve].curveDatas[count - 1].fDataY;

                        x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // This uses the live body size, not the cached oldWidth/oldHeight.
                        panelWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                        panelHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                        //两点都在绘图区同一侧之外时不绘制
                        if ((x1 < -panelWidth / 2 && x2 < -panelWidth / 2)
                            || (x1 > panelWidth / 2 && x2 > panelWidth / 2)
                            || (y1 < -panelHeight / 2 && y2 < -panelHeight / 2)
                            || (y1 > panelHeight / 2 && y2 > panelHeight / 2))
                        {
                            // The bounds are plus or minus half the body size, so points are
                            // treated as relative to the body's centre. Example: width 400, x1
                            // -250 and x2 -210 are both below -200, so this step makes neither the
                            // dot nor the segment for this curve, and the loop moves on to the
                            // next curve.
                            continue;
                        }

                        if (labObjCurve.curves[idxCurve].strDrawType.Contains("点") && labObjCurve.curves[idxCurve].isShow)
                        {
                            gmeCurveData = Instantiate(gmePanelBaseDot);
                            gmeCurveData.SetActive(true);
                            gmeCurveData.name = "处理后的curveDot" + labObjCurve.curves[idxCurve].strShowName + "Data" + 0;
                            gmeCurveData.transform.SetParent(gmePanelBody.transform);
                            gmeCurveData.transform.localScale = new Vector3(1.0f, 1, 1);
                            gmeCurveData.transform.Rotate(0, 0, 45);
                            gmeCurveData.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;

                            // Only the newest point gets a dot here; dots for earlier points were
                            // made in earlier steps.
                            gmeCurveData.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                        }

                        if (labObjCurve.curves[idxCurve].strDrawType.Contains("线") && labObjCurve.curves[idxCurve].isShow)
                        {
                            float x3, y3;

                            gmeCurveData = Instantiate(gmePanelBaseLine);
                            gmeCurveData.SetActive(true);
                            gmeCurveData.name = "处理后的curveLine" + labObjCurve.curves[idxCurve].strShowName + "Data" + count;
                            gmeCurveData.transform.SetParent(gmePanelBody.transform);
                            gmeCurveData.transform.localScale = new Vector3(1.0f, 1, 1);

                            // The segment runs from the previous sample to the newest one.
                            // Example: from (0,0) to (30,40) gives a length of 50 and a midpoint
                            // of (15,20).
                            x3 = x2 - x1;
                            y3 = y2 - y1;

                            //线条长度
                            float width = Mathf.Sqrt(x3 * x3 + y3 * y3);
                            //线条旋转角
                            float zRotation = Math3D.XYToRad(x3, y3);

                            gmeCurveData.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1.3f);
                            // The rotation is reset first because Rotate adds to whatever rotation
                            // the clone already has.
                            gmeCurveData.transform.rotation = Quaternion.identity;
                            gmeCurveData.transform.Rotate(0, 0, zRotation * Mathf.Rad2Deg);  //弧度 -> 角度
                            gmeCurveData.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                            gmeCurveData.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                        }
                    }
                }
            }
        }

        // A size change rebuilds everything and returns. A pending toggle change is left set and
        // handled on the next frame.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width
            || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The new size and the current origin are written back so the shared LabObjectCurve
            // matches the resized panel.
            labObjCurve.fWidth = GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            // The same four passes as OnButtonRefreshClick, run after the cached size has been
            // updated so the grid and legend use the new one.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            return;
        }

        if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // The flag is cleared only after the redraw, so a change made during it waits for the
            // next frame.
            isToggleChanged = false;
        }
    }

    /// <summary>
    /// Pan handlers. The Down handler must run before Drag, because Drag reuses the offset that the
    /// press stores in relativeX/relativeY.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDown()
    {
        // Every press handler sets the same two Lab3D fields: the flag, and this panel's
        // GameObject as the one pressed.
        Lab3D.isMouseCtrlButton = true;
        // Store the offset between the origin and the pointer, both in panel units. Screen pixels
        // are divided by lossyScale so dragging keeps the grabbed point under the cursor at any
        // canvas scale.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDrag()
    {
        // Example: at scale 1 with centerX 0 and a press at x 100, relativeX is -100; when the
        // pointer reaches 130, centerX becomes 30.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // The legend does not depend on the origin, so it is left alone; the grid, table and
        // recorded curves are all redrawn at the new origin.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    /// <summary>
    /// X scale handle: the press stores the pointer position and the spacing at that moment; the
    /// drag adds the pointer's travel to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // relativeX is reused here to hold the press x instead of a pan offset, so a scale drag
        // relies on its own Down handler having run first.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
        Lab3D.gmePanelControlDown = gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDrag()
    {
        float x;

        x = Input.mousePosition.x / transform.lossyScale.x;

        // Scaling adds the pointer's travel since the press to the pixel spacing held at press
        // time.
        labObjCurve.fScalePixelX = fOldScalePixelX + (x - relativeX);
        // Keep at least 10 px per step so the grid loops advance and the later divisions by the
        // spacing stay finite.
        if (labObjCurve.fScalePixelX < 10)
        {
            // Example: a spacing of 50 at press with the pointer moved 30 px right gives 80; moved
            // 60 px left it gives -10, which is raised to 10.
            labObjCurve.fScalePixelX = 10;
        }

        // print writes the new spacing to the Unity console on every drag event.
        print(labObjCurve.fScalePixelX);

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Y scale handle, the vertical counterpart of the X handler pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // relativeY is reused in the same way to hold the press y.
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
        Lab3D.gmePanelControlDown = gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDrag()
    {
        float y;

        y = Input.mousePosition.y / transform.lossyScale.y;

        // Same rule as the X axis: the pointer travel is added to the spacing held at press time,
        // with a floor of 10 px.
        labObjCurve.fScalePixelY = fOldScalePixelY + (y - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    
    //选中本toggle之后再点击的话
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnToggleDown()
    {
        // Only records the press in Lab3D; the show states themselves are read later in
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }



    //当是否显示的toggle变化时
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIsShowToggleChanged()
    {
        //read是否开启
        int idxToggle; 

        idxToggle = 0;
        // Toggles are matched to curves by their order among the "listItem" children. This relies
        // on the list having been built in curve order, and on there being no more items than
        // curves.
        foreach (Transform tran in gmePanelBody.transform)
        {
            // Other children of the body, such as dots and lines, are skipped, so only legend
            // items advance idxToggle.
            if (!tran.gameObject.name.StartsWith("listItem"))
                continue;

            labObjCurve.curves[idxToggle].isShow = tran.gameObject.GetComponent<Toggle>().isOn;

            idxToggle++;
        }

        // The redraw is deferred to Update, which runs all four passes once and clears the flag.
        isToggleChanged = true;
    }

    //描出数据点，并绘制拟合的直线或反比例曲线
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReFreshCurveTable()
    {
        // Redraws the directly written curves. Earlier BL children are removed, then each shown
        // curve with the direct-write source gets one dot per data point. When
        // phy_zenvano_012.instance.isShowLine is set, a fit follows: the hyperbola x * y = c or a
        // straight line, chosen by the isAandF and isAandM flags.
        int idxCurve;

        {
            //去除上一次的图形
            int idx;
            for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
            {
                if (gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("BLDot"))
                {
                    DestroyImmediate(gmePanelBody.transform.GetChild(idx).gameObject);
                    // DestroyImmediate removes the child at once and the next child moves into
                    // this index, so the index is stepped back to avoid skipping it.
                    idx--;
                }
            }

            // The "BL" prefix also matches "BLDot" names, so this pass would remove any dots the
            // first pass left.
            for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
            {
                if (gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("BL"))
                {
                    DestroyImmediate(gmePanelBody.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }
        }

        for (idxCurve = 0; idxCurve < labObjCurve.curves.Count; idxCurve++)
        {
            float x, y;
            float oldX, oldY;

            // Hidden curves get neither dots nor a fit.
            if (labObjCurve.curves[idxCurve].isShow == false)
            {
                continue;
            }

            // Only directly written curves are drawn here; curves sampled from plot-area time
            // belong to ReFreshCurveBL.
            if (labObjCurve.curves[idxCurve].strDataSourceType != "数据来源指定为：直接书写")
            {
                continue;
            }

            x = 0;
            y = 0;
            oldX = 0;
            oldY = 0;

            //描点
            for (int idxData = 0; idxData < labObjCurve.curves[idxCurve].curveDatas.Count; idxData++)
            {
                GameObject gmeDot;

                x = labObjCurve.curves[idxCurve].curveDatas[idxData].fDataX;
                y = labObjCurve.curves[idxCurve].curveDatas[idxData].fDataY;

                gmeDot = Instantiate(gmePanelBaseDot);

                // Dots with a negative coordinate are still created and named, but stay inactive.
                if (x >= 0 && y >= 0) gmeDot.SetActive(true);
                else gmeDot.SetActive(false);

                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The "BLDot" prefix is what the first removal pass searches for, and the index
                // keeps the names distinct per point.
                gmeDot.name = "BLDot" + labObjCurve.curves[idxCurve].strShowName + "Data" + idxData;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeDot.transform.localRotation = Quaternion.identity;
                gmeDot.transform.Rotate(0, 0, 45);
                gmeDot.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
            }

            // With isShowLine off, only the dots are drawn.
            if (!phy_zenvano_012.instance.isShowLine)
            {
                continue;
            }

            // The hyperbola is chosen only when isAandM is on and isAandF is off; every other
            // combination of the two flags draws the straight line.
            if (!phy_zenvano_012.instance.isAandF && phy_zenvano_012.instance.isAandM)
            {
                //反比例曲线： x * y = 常数
                float avgXY;

                avgXY = 0;
                // The fit always reads curves[0]'s data, whichever shown curve it is drawn for.
                // Only points with x > 0 add to the product sum.
                for (int idxData = 0; idxData < labObjCurve.curves[0].curveDatas.Count; idxData++)
                {
                    if (labObjCurve.curves[0].curveDatas[idxData].fDataX > 0)
                    {
                        avgXY += labObjCurve.curves[0].curveDatas[idxData].fDataX * labObjCurve.curves[0].curveDatas[idxData].fDataY;
                    }
                }

                // Example: products of 4, 4 and 4 with goodDataNum 3 give avgXY 4, so the curve
                // drawn is x = 4 / y.
                avgXY /= phy_zenvano_012_QuXianSetting.instance.goodDataNum;

                // Example with avgXY 4: y 0.1 gives x 40, y 2 gives x 2 and y 10 gives x 0.4; each
                // pair is then converted to pixels.
                for (int idxPoint = 0; idxPoint < 101; idxPoint++)
                {
                    // Sample y from 0.001 to 10 in steps of 0.1, using x = avgXY / y. The first
                    // sample is 0.001 rather than 0 so the division stays finite.
                    if (idxPoint == 0) y = 0.001f;
                    else if (idxPoint == 100) y = 10;
                    else y = idxPoint / 10f;

                    x = avgXY / y;

                    // Points are converted to pixels before they are kept in oldX/oldY, so each
                    // segment joins two pixel positions.
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Segments start at idxPoint 2. Points 0 and 1 only seed oldX/oldY, so the
                    // very large x produced by y = 0.001 is never an end of a drawn segment.
                    if (idxPoint > 1)
                    {
                        GameObject gmeCurveLine;
                        float dx, dy;

                        gmeCurveLine = Instantiate(gmePanelBaseLine);
                        gmeCurveLine.SetActive(true);
                        // The "BL" prefix lets the second removal pass and OnButtonClearClick
                        // delete these segments.
                        gmeCurveLine.name = "BL" + labObjCurve.curves[idxCurve].strShowName + "Data" + idxPoint;
                        gmeCurveLine.transform.SetParent(gmePanelBody.transform);
                        gmeCurveLine.transform.localScale = new Vector3(1f, 1f, 1f);

                        dx = x - oldX;
                        dy = y - oldY;

                        //线条长度
                        float width = Mathf.Sqrt(dx * dx + dy * dy);
                        //线条旋转角
                        float zRotation = Math3D.XYToRad(dx, dy);

                        gmeCurveLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1.3f);
                        // localRotation is reset because Rotate adds to the clone's existing
                        // rotation.
                        gmeCurveLine.transform.localRotation = Quaternion.identity;
                        gmeCurveLine.transform.Rotate(0, 0, zRotation * Mathf.Rad2Deg);  //弧度 -> 角度
                        gmeCurveLine.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                        gmeCurveLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + oldX) * 0.5f, (y + oldY) * 0.5f);
                    }

                    oldX = x;
                    oldY = y;
                }
            }
            else
            {
                //直线：过平均点与第一个有效点
                GameObject gmeCurveBL;
                float avgX, avgY;
                float k, b;
                int idxFirst;

                // Straight-line fit, computed like the hyperbola from curves[0]'s points with x >
                // 0.
                avgX = 0;
                avgY = 0;
                k = 0;
                b = 0;

                // Example: points (1,2), (2,4) and (3,6) with goodDataNum 3 give the mean point
                // (2,4).
                for (int idxData = 0; idxData < labObjCurve.curves[0].curveDatas.Count; idxData++)
                {
                    if (labObjCurve.curves[0].curveDatas[idxData].fDataX > 0)
                    {
                        avgX += labObjCurve.curves[0].curveDatas[idxData].fDataX;
                        avgY += labObjCurve.curves[0].curveDatas[idxData].fDataY;
                    }
                }

                // The sums cover only points with x > 0, but they are divided by goodDataNum from
                // the settings panel, not by the number of points summed.
                avgX /= phy_zenvano_012_QuXianSetting.instance.goodDataNum;
                avgY /= phy_zenvano_012_QuXianSetting.instance.goodDataNum;

                idxFirst = 0;
                // If no point has x > 0, idxFirst stays 0. With curves[0] empty, the indexing
                // below throws ArgumentOutOfRangeException.
                for (int idxData = 0; idxData < labObjCurve.curves[0].curveDatas.Count; idxData++)
                {
                    if (labObjCurve.curves[0].curveDatas[idxData].fDataX > 0)
                    {
                        idxFirst = idxData;
                        break;
                    }
                }

                // The fitted line passes through the mean point and the first point with x > 0.
                // Example: mean (2,4) and first point (1,2) give k = 2 and b = 0. If both points
                // share the same x, the divisor is zero.
                k = (avgY - labObjCurve.curves[0].curveDatas[idxFirst].fDataY) / (avgX - labObjCurve.curves[0].curveDatas[idxFirst].fDataX);
                // b follows from y = kx + b at the first valid point. With the example above, b =
                // 2 - 2 * 1 = 0.
                b = labObjCurve.curves[0].curveDatas[idxFirst].fDataY - k * labObjCurve.curves[0].curveDatas[idxFirst].fDataX;

                {
                    float q;

                    // Each shown curve gets one fit line named with a fixed index of 1, in that
                    // curve's colour.
                    gmeCurveBL = Instantiate(gmePanelBaseLine);
                    gmeCurveBL.SetActive(true);
                    gmeCurveBL.name = "BL" + labObjCurve.curves[idxCurve].strShowName + "Data" + 1;
                    gmeCurveBL.transform.SetParent(gmePanelBody.transform);
                    gmeCurveBL.transform.localScale = new Vector3(1f, 1f, 1f);

                    // Fixed length of 1000 px. Because the pivot is set to the left end, the line
                    // runs from its anchor in the slope direction.
                    float width = 1000;

                    // The slope angle is taken in pixel space, with one data unit of x against k
                    // data units of y, each scaled per axis. This keeps the line's tilt matched to
                    // the axes when their scales differ.
                    q = Math3D.XYToRad(1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX, k * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

                    // Same 1.3 px thickness as the other segments.
                    gmeCurveBL.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1.3f);
                    gmeCurveBL.transform.localRotation = Quaternion.identity;
                    gmeCurveBL.transform.Rotate(0, 0, q * Mathf.Rad2Deg);  //弧度 -> 角度
                    gmeCurveBL.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                    gmeCurveBL.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);

                    // Anchor the line on an axis. A non-negative b anchors at the y-intercept (0,
                    // b). A negative b anchors at the x-intercept (-b/k, 0), so the part below the
                    // x axis is not drawn.
                    if (b >= 0)
                    {
                        // Example: b 2 with fScalePixelY 50 and fScaleY 1 puts the anchor on the y
                        // axis, 100 px above centerY.
                        gmeCurveBL.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + b * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                    }
                    else if (b < 0)
                    {
                        // Example: k 2 and b -4 give an x-intercept of 2; with fScalePixelX 50 and
                        // fScaleX 1 the anchor lands 100 px right of centerX on the x axis.
                        gmeCurveBL.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -b / k * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
                    }
                }
            }
        }

        // Called after every table redraw.
        phy_zenvano_012_QuXianSetting.instance.SetZZero();
    }

    //绘制已记录的曲线
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveBL()
    {
        // Rebuilds every live-recorded curve from its full data. All recorded lines and dots are
        // removed first, including the pieces Update drew one step at a time, and then each shown,
        // plot-area-time curve that has both axis names is drawn again point by point. Pan, scale,
        // resize and toggle changes all come through here, so the recorded curves follow the
        // current origin and spacing.
        int idx;

        for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
        {
            // Both live prefixes are matched, so the dots and the segments are removed together.
            if (gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("处理后的curveLine")
                || gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("处理后的curveDot"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(idx).gameObject);
                idx--;
            }
        }

        for (int idxCurve = 0; idxCurve < labObjCurve.curves.Count; idxCurve++)
        {
            GameObject gmeCurveData;
            float x1, y1, x2, y2;
            float panelWidth, panelHeight;

            if (labObjCurve.curves[idxCurve].isShow == false) continue;
            if (labObjCurve.curves[idxCurve].strDataSourceType != "数据来源指定为：绘图区时间") continue;
            // A curve without both axis names is skipped even if it has data.
            if (labObjCurve.curves[idxCurve].strNameX == string.Empty) continue;
            if (labObjCurve.curves[idxCurve].strNameY == string.Empty) continue;

            x1 = 0;
            y1 = 0;
            x2 = 0;
            y2 = 0;

            panelWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            panelHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The previous point is seeded with the first sample, so at idxData 0 the clip test
            // compares a point with itself, and no line is made then because idxData must be above
            // 0.
            if (labObjCurve.curves[idxCurve].curveDatas.Count > 0)
            {
                x1 = labObjCurve.curves[idxCurve].curveDatas[0].fDataX;
                y1 = labObjCurve.curves[idxCurve].curveDatas[0].fDataY;

                x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int idxData = 0; idxData < labObjCurve.curves[idxCurve].curveDatas.Count; idxData++)
            {
                x2 = labObjCurve.curves[idxCurve].curveDatas[idxData].fDataX;
                y2 = labObjCurve.curves[idxCurve].curveDatas[idxData].fDataY;

                x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are not clipped; each is drawn whether or not its point lies inside the
                // body.
                if (labObjCurve.curves[idxCurve].strDrawType.Contains("点"))
                {
                    gmeCurveData = Instantiate(gmePanelBaseDot);
                    gmeCurveData.SetActive(true);
                    gmeCurveData.name = "处理后的curveDot" + labObjCurve.curves[idxCurve].strShowName + "Data" + idxData;
                    gmeCurveData.transform.SetParent(gmePanelBody.transform);
                    gmeCurveData.transform.localScale = new Vector3(1.0f, 1, 1);
                    gmeCurveData.transform.Rotate(0, 0, 45);
                    gmeCurveData.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                    gmeCurveData.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                }

                //两点都在绘图区同一侧之外时不画线
                bool isOutside = (x1 < -panelWidth / 2 && x2 < -panelWidth / 2)
                    || (x1 > panelWidth / 2 && x2 > panelWidth / 2)
                    || (y1 < -panelHeight / 2 && y2 < -panelHeight / 2)
                    || (y1 > panelHeight / 2 && y2 > panelHeight / 2);

                // A segment needs idxData above 0, a draw type with the line character, and a pair
                // that is not beyond the same edge.
                if (!isOutside && idxData > 0 && labObjCurve.curves[idxCurve].strDrawType.Contains("线"))
                {
                    float x3, y3;

                    gmeCurveData = Instantiate(gmePanelBaseLine);
                    gmeCurveData.SetActive(true);
                    gmeCurveData.name = "处理后的curveLine" + labObjCurve.curves[idxCurve].strShowName + "Data" + idxData;
                    gmeCurveData.transform.SetParent(gmePanelBody.transform);
                    gmeCurveData.transform.localScale = new Vector3(1.0f, 1, 1);

                    x3 = x2 - x1;
                    y3 = y2 - y1;

                    //线条长度
                    float width = Mathf.Sqrt(x3 * x3 + y3 * y3);
                    //线条旋转角
                    float zRotation = Math3D.XYToRad(x3, y3);

                    gmeCurveData.transform.rotation = Quaternion.identity;
                    gmeCurveData.transform.Rotate(0, 0, zRotation * Mathf.Rad2Deg);  //弧度 -> 角度
                    gmeCurveData.GetComponent<Image>().color = labObjCurve.curves[idxCurve].colFront;
                    gmeCurveData.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1.3f);
                    gmeCurveData.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                }

                // The previous point is carried forward in pixels, and a clipped pair still moves
                // it forward.
                x1 = x2;
                y1 = y2;
            }
        }
    }

    /// <summary>
    /// Rebuilds the legend. Old listItem children are removed, then one toggle per curve is made in
    /// curve order at the corner named by strShowWhere, labelled and coloured like its curve, with
    /// isOn taken from isShow. A value matching none of the four corners leaves the legend empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveList()
    {
        {
            //清除现有的列表
            int idx;
            for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
            {
                if (gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("listItem"))
                {
                    DestroyImmediate(gmePanelBody.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }
        }

        //创建新的列表，并设置新列表的各个位置属性
        if (labObjCurve.strShowWhere == "左上")
        {
            GameObject gmeListItem1;
            int idx;

            //顶端开始
            for (idx = 0; idx < labObjCurve.curves.Count; idx++)
            {
                // The clone takes the template's rotation, parent and local scale, so it sits
                // beside the template under the body.
                gmeListItem1 = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeListItem1.SetActive(true);
                gmeListItem1.name = "listItem" + labObjCurve.curves[idx].strShowName;
                gmeListItem1.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeListItem1.transform.localScale = gmeToggleIsShow.transform.localScale;
                // The top-left list starts near the top edge and grows downward in 15 px rows.
                gmeListItem1.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * idx);
                Lab3D.GetChildGameObjectByName(gmeListItem1, "Name").GetComponent<Text>().text = labObjCurve.curves[idx].strShowName;
                Lab3D.GetChildGameObjectByName(gmeListItem1, "Name").GetComponent<Text>().color = labObjCurve.curves[idx].colFront;
                gmeListItem1.GetComponent<Toggle>().isOn = labObjCurve.curves[idx].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右上")
        {
            GameObject gmeListItem2;
            float maxWidth;
            float textWidth;
            int idx;
            int idxItem;

            maxWidth = 0;
            for (idx = 0; idx < labObjCurve.curves.Count; idx++)
            {
                gmeListItem2 = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeListItem2.SetActive(true);
                gmeListItem2.name = "listItem" + labObjCurve.curves[idx].strShowName;
                gmeListItem2.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeListItem2.transform.localScale = gmeToggleIsShow.transform.localScale;
                // In the right corners, items are first placed at (4,0) while the widest name is
                // measured, and then moved in a second loop.
                gmeListItem2.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeListItem2, "Name").GetComponent<Text>().text = labObjCurve.curves[idx].strShowName;
                Lab3D.GetChildGameObjectByName(gmeListItem2, "Name").GetComponent<Text>().color = labObjCurve.curves[idx].colFront;
                gmeListItem2.GetComponent<Toggle>().isOn = labObjCurve.curves[idx].isShow;

                // preferredWidth is the width the name text needs, and the largest one sets the
                // right-aligned offset.
                textWidth = Lab3D.GetChildGameObjectByName(gmeListItem2, "Name").GetComponent<Text>().preferredWidth;
                if (textWidth > maxWidth) maxWidth = textWidth;
            }

            //按最宽的名称靠右排列，并强行设置大小
            idxItem = 0;
            // Walks the body's children and counts legend items in sibling order, which matches
            // curve order because each new clone was appended last. Example: widest name 100 and
            // oldWidth 400 put items at x 400 - 72 - 20 = 308, with rows at y -10, -25 and -40.
            for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
            {
                if (!gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("listItem")) continue;

                // Right-align the list using the widest name. The 0.6 factor matches the text
                // scale set on the next line, and 1.2 with the -20 adds margin.
                gmePanelBody.transform.GetChild(idx).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 20, -10 - 15 * idxItem);
                // Child index 1 is taken to be the name text. It is shrunk to 0.6 with a large
                // font so it renders sharply.
                gmePanelBody.transform.GetChild(idx).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                gmePanelBody.transform.GetChild(idx).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;

                idxItem++;
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            GameObject gmeListItem3;
            int idx;

            //底端开始
            for (idx = 0; idx < labObjCurve.curves.Count; idx++)
            {
                // Example: oldHeight 300 puts the first item at y -290 and the next at -275.
                gmeListItem3 = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeListItem3.SetActive(true);
                gmeListItem3.name = "listItem" + labObjCurve.curves[idx].strShowName;
                gmeListItem3.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeListItem3.transform.localScale = gmeToggleIsShow.transform.localScale;
                // The bottom-left list starts near the bottom edge and grows upward.
                gmeListItem3.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * idx);
                Lab3D.GetChildGameObjectByName(gmeListItem3, "Name").GetComponent<Text>().text = labObjCurve.curves[idx].strShowName;
                Lab3D.GetChildGameObjectByName(gmeListItem3, "Name").GetComponent<Text>().color = labObjCurve.curves[idx].colFront;
                gmeListItem3.GetComponent<Toggle>().isOn = labObjCurve.curves[idx].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            GameObject gmeToggle;
            float maxWidth;
            float textWidth;
            int idx;
            int idxItem;

            maxWidth = 0;
            for (idx = 0; idx < labObjCurve.curves.Count; idx++)
            {
                gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "listItem" + labObjCurve.curves[idx].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggle, "Name").GetComponent<Text>().text = labObjCurve.curves[idx].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, "Name").GetComponent<Text>().color = labObjCurve.curves[idx].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[idx].isShow;

                textWidth = Lab3D.GetChildGameObjectByName(gmeToggle, "Name").GetComponent<Text>().preferredWidth;
                if (textWidth > maxWidth) maxWidth = textWidth;
            }

            idxItem = 0;
            for (idx = 0; idx < gmePanelBody.transform.childCount; idx++)
            {
                if (!gmePanelBody.transform.GetChild(idx).gameObject.name.StartsWith("listItem")) continue;

                // Same right alignment with an 18 px margin and rows growing upward from the
                // bottom; here the text scale and font size are left as cloned.
                gmePanelBody.transform.GetChild(idx).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * idxItem);

                idxItem++;
            }
        }
    }

    /// <summary>
    /// Redraws the axes and grid. The axes are coloured and titled, the scale handles placed, and
    /// the previous grid children removed. Rows are then laid from the bottom edge to the top edge
    /// with y labels, and columns from the left edge to the right edge with x labels, each row or
    /// column showing a main line, sub-lines or a tick dot according to isShowGrid and
    /// isShowSubGrid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshGrid()
    {
        float width, height;
        int idxStart;
        bool isFirst;

        //坐标轴颜色与名称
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

        // The scale handles sit exactly one grid step from the origin. Dragging them changes
        // fScalePixel.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        {
            //去除上一次的Grid
            int idx;
            // Four removal passes, each stepping its index back after DestroyImmediate so the
            // child that moves into that slot is still checked.
            for (idx = 0; idx < gmePanelX.transform.childCount; idx++)
            {
                if (gmePanelX.transform.GetChild(idx).gameObject.name.StartsWith("x1")
                    || gmePanelX.transform.GetChild(idx).gameObject.name.StartsWith("2X"))
                {
                    DestroyImmediate(gmePanelX.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }

            for (idx = 0; idx < gmePanelY.transform.childCount; idx++)
            {
                if (gmePanelY.transform.GetChild(idx).gameObject.name.StartsWith("3Y"))
                {
                    DestroyImmediate(gmePanelY.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }

            for (idx = 0; idx < gmePanelY.transform.childCount; idx++)
            {
                if (gmePanelY.transform.GetChild(idx).gameObject.name.StartsWith("y1")
                    || gmePanelY.transform.GetChild(idx).gameObject.name.StartsWith("2Y"))
                {
                    DestroyImmediate(gmePanelY.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }

            for (idx = 0; idx < gmePanelX.transform.childCount; idx++)
            {
                if (gmePanelX.transform.GetChild(idx).gameObject.name.StartsWith("3X"))
                {
                    DestroyImmediate(gmePanelX.transform.GetChild(idx).gameObject);
                    idx--;
                }
            }
        }

        // The cached body size is used, so a resize is picked up only after Update refreshes
        // oldWidth/oldHeight.
        width = oldWidth;
        height = oldHeight;

        //横向的网格，以及y轴上的数字
        idxStart = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY);
        // Example: centerY 0, height 300 and a spacing of 50 give a start of -3, and the loop runs
        // up to row 3. With centerY 20 the quotient -3.4 truncates to -3, which leaves a partial
        // cell at the bottom.
        isFirst = true;
        // The loop stops once a row would lie above the top edge, measured from the body's bottom
        // as height / 2 + centerY + spacing * row.
        for (int idxRow = idxStart; height / 2 + centerY + labObjCurve.fScalePixelY * idxRow <= height; idxRow++)
        {
            GameObject gmeGridX;
            GameObject gmeCenterText;

            // The first row also gets the sub-lines below it, so the bottom partial cell is
            // filled.
            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        // Sub-rows below the first row sit at spacing * row minus tenths of a
                        // step, down into the partial bottom cell.
                        gmeGridX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeGridX.name = "x1" + idxRow;
                        gmeGridX.SetActive(true);
                        gmeGridX.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeGridX.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeGridX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines sit at tenths of a grid step.
                        gmeGridX.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * idxRow - labObjCurve.fScalePixelY / 10 * idxSub);
                        gmeGridX.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }

            // Row 0 is the axis itself, so it gets no main grid line, only the sub-lines above it.
            if (idxRow == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        gmeGridX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeGridX.name = "x1" + idxRow;
                        gmeGridX.SetActive(true);
                        gmeGridX.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeGridX.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeGridX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeGridX.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * idxRow + labObjCurve.fScalePixelY / 10 * idxSub);
                        gmeGridX.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // The main row is drawn at full scale and 0.25 alpha; its nine sub-rows above it
                // follow when isShowSubGrid is set.
                gmeGridX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeGridX.name = "x1" + idxRow;
                gmeGridX.SetActive(true);
                gmeGridX.transform.SetParent(gmePanelXSub.transform.parent);
                gmeGridX.transform.localScale = new Vector3(1, 1, 1);
                gmeGridX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeGridX.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * idxRow);
                gmeGridX.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        gmeGridX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeGridX.name = "x1" + idxRow;
                        gmeGridX.SetActive(true);
                        gmeGridX.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeGridX.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeGridX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeGridX.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * idxRow + labObjCurve.fScalePixelY / 10 * idxSub);
                        gmeGridX.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (idxRow != 1)
            {
                //不显示网格时，在y轴上打点
                GameObject gmeDot;

                // Rows 0 and 1 get no dot: row 0 is the origin and row 1 is where gmePixelScaleY
                // sits. centerX + 1 puts the dot beside the y axis because this parent only
                // follows centerY.
                gmeDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeDot.name = "2X" + idxRow;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * idxRow);
            }

            //y轴上的数字
            gmeCenterText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeCenterText.SetActive(true);
            gmeCenterText.name = "3Y" + idxRow;
            gmeCenterText.transform.SetParent(textYNumber.transform.parent);
            gmeCenterText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // Labels add centerY themselves. Example: height 300, centerY 0 and a spacing of 50
            // put row 2's label at y -150 - 9 + 100 = -59.
            gmeCenterText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * idxRow);
            gmeCenterText.GetComponent<Text>().color = labObjCurve.colFront;
            // The label is the step index times the data value per step. Example: row 3 with
            // fScaleY 0.5 reads 1.5.
            gmeCenterText.GetComponent<Text>().text = (idxRow * labObjCurve.fScaleY).ToString();
        }

        //纵向的网格，以及x轴上的数字
        idxStart = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX);
        // Columns mirror the rows, using the x spacing, the width and centerX.
        isFirst = true;
        for (int idxCol = idxStart; width / 2 + centerX + labObjCurve.fScalePixelX * idxCol <= width; idxCol++)
        {
            GameObject gmeGridY;
            GameObject gmeCenterText;

            if (isFirst)
            {
                isFirst = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        gmeGridY = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeGridY.name = "y1" + idxCol;
                        gmeGridY.SetActive(true);
                        gmeGridY.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeGridY.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeGridY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeGridY.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * idxCol - labObjCurve.fScalePixelX / 10 * idxSub, 0);
                        gmeGridY.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            // Column 0 is the y axis, so like row 0 it gets only the sub-columns to its right.
            if (idxCol == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        gmeGridY = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeGridY.name = "y1" + idxCol;
                        gmeGridY.SetActive(true);
                        gmeGridY.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeGridY.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeGridY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeGridY.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * idxCol + labObjCurve.fScalePixelX / 10 * idxSub, 0);
                        gmeGridY.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gmeGridY = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeGridY.name = "y1" + idxCol;
                gmeGridY.SetActive(true);
                gmeGridY.transform.SetParent(gmePanelYSub.transform.parent);
                gmeGridY.transform.localScale = new Vector3(1, 1, 1);
                gmeGridY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeGridY.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * idxCol, 0);
                gmeGridY.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int idxSub = 1; idxSub <= 9; idxSub++)
                    {
                        gmeGridY = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeGridY.name = "y1" + idxCol;
                        gmeGridY.SetActive(true);
                        gmeGridY.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeGridY.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeGridY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeGridY.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * idxCol + labObjCurve.fScalePixelX / 10 * idxSub, 0);
                        gmeGridY.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (idxCol != 1)
            {
                //不显示网格时，在x轴上打点
                GameObject gmeDot;

                // Column 1 is where gmePixelScaleX sits, so like row 1 it gets no dot.
                gmeDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeDot.name = "2Y" + idxCol;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * idxCol, centerY + 1);
            }

            //x轴上的数字
            if (idxCol != 0)
            {
                // Column 0 gets no label because the row loop already writes 0 at the origin.
                gmeCenterText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeCenterText.SetActive(true);
                gmeCenterText.name = "3X" + idxCol;
                gmeCenterText.transform.SetParent(textXNumber.transform.parent);
                gmeCenterText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                // Example: width 400, centerX 0 and a spacing of 50 put column 3's label at x -200
                // + 150 = -50.
                gmeCenterText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * idxCol, -4);
                gmeCenterText.GetComponent<Text>().color = labObjCurve.colFront;
                gmeCenterText.GetComponent<Text>().text = (idxCol * labObjCurve.fScaleX).ToString();
            }
        }
    }

    /// <summary>
    /// Removes the entry Awake added, so Lab3D.labObjs drops this chart when its object is
    /// destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);

    }

    /// <summary>
    /// Starts or resumes recording. Settings and record become non-interactable while pause and
    /// stop become interactable, so the settings button cannot be used during a run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRecordClick()
    {
        // Record states: 0 stopped, 1 recording, 2 paused. Pressing record while already recording
        // does nothing.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // Starting from stopped clears only the live-recorded data. Starting from paused keeps it
        // and resumes.
        if (labObjCurve.iRecordState == 0)
        {
            int i;

            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                //清除绘图区时间的数据
                if (labObjCurve.curves[i].strDataSourceType == "数据来源指定为：绘图区时间")
                {
                    // Directly written curves keep their data; only live-sampled curves start
                    // over.
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }

            // Redrawn right after clearing, so the previous run's recorded shapes disappear before
            // the first new sample arrives.
            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;

            // fOldTime is not reset here, so the first sample comes once real time passes the last
            // sample time plus fStepTimeForRecord.
            fStartRecordTime = Time.time;
            // Record time starts at 0.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;

            // Shift the start time forward by the length of the pause, so the recorded time leaves
            // the paused span out. Example: start 10, pause at 15, resume at 20 gives a start of
            // 15, so at 21 the record time reads 6.
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    /// <summary>
    /// Toggles between recording (1) and paused (2) and swaps the button label. In state 0 only the
    /// interactable flags change, and record stays disabled in every case.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            // Paused, the label offers to start live plotting again; recording, it offers to
            // pause.
            textButtonPause.text = "开始实时绘图";

            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停实时绘图";

            labObjCurve.iRecordState = 1;
            // Same pause compensation as resuming through the record button: the start time moves
            // forward by the time spent paused.
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    /// <summary>
    /// Returns the buttons to their idle layout: settings and record on, pause and stop off.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stopping keeps the recorded data on the chart. Only the state and the buttons change.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Removes all recorded shapes and every BL dot and fit line, then empties every curve's data.
    /// The record state is unchanged, so if recording continues the next sample takes the
    /// first-point branch in Update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick()
    {
        int idxItem;
        int idxCurve;

        // The "处理后的curve" prefix covers both recorded lines and dots.
        for (idxItem = 0; idxItem < gmePanelBody.transform.childCount; idxItem++)
        {
            if (gmePanelBody.transform.GetChild(idxItem).gameObject.name.StartsWith("处理后的curve"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(idxItem).gameObject);
                idxItem--;
            }
        }

        for (idxItem = 0; idxItem < gmePanelBody.transform.childCount; idxItem++)
        {
            if (gmePanelBody.transform.GetChild(idxItem).gameObject.name.StartsWith("BL"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(idxItem).gameObject);
                idxItem--;
            }
        }



        // Clearing empties every curve's data, including directly written ones.
        for (idxCurve = 0; idxCurve < labObjCurve.curves.Count; idxCurve++)
        {
            labObjCurve.curves[idxCurve].curveDatas.Clear();
        }

    }
    /// <summary>
    /// Opens the settings panel on the canvas found by name. An existing child whose name starts
    /// with "panelCurveObjectSetting" stops it, so only one settings panel is open at a time on
    /// that canvas.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        GameObject gmePanelCurveObjectSetting;
        GameObject gmeCanvas;

        gmeCanvas = GameObject.Find("panelCanvasAppLabFormSettingMiddleTop");

        gmePanelCurveObjectSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "panelCurveObjectSetting");

        //设置面板已打开时不再创建
        if (gmePanelCurveObjectSetting != null)
        {
            return;
        }

        gmePanelCurveObjectSetting = Instantiate(Resources.Load("phyZenvano_012/panelSettingCurveDrawer"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelCurveObjectSetting.name = "panelCurveObjectSetting";
        gmePanelCurveObjectSetting.transform.SetParent(gmeCanvas.transform);
        // Counter the form scale so the settings panel keeps its base size.
        gmePanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // The panel is placed at the screen centre in screen pixels.
        gmePanelCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // The settings panel gets the same LabObjectCurve instance, so its edits act on this
        // chart's data directly.
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
    }

    /// <summary>
    /// Full redraw, the same four passes Update runs after a resize; Start calls it once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRefreshClick()
    {
        // Grid first, then list, table and recorded curves. The table and curve passes remove and
        // recreate their own children.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
