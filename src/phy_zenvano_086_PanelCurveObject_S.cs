/*
 * Draws a live plotting panel on a Unity UI canvas and records data into it. Awake registers a
 * LabObjectCurve in Lab3D.labObjs. Start restores the panel's position and origin from that object
 * and redraws everything. While iRecordState is 1, Update samples each "脚本数值" curve, appends a
 * CurveData, and spawns a dot and/or a segment from the previous sample. Drag handlers move the
 * origin (centerX, centerY) or change the pixels per axis unit. Each ReFresh method destroys its
 * own children by name prefix and rebuilds them from labObjCurve, so object names and prefixes
 * must stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/*
曲线显示板
*/
public class phy_zenvano_086_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// The plotting area. Its rect size sets the clip bounds and the grid size, and curve dots,
    /// segments and show-toggles are found again among its children only by name prefix.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Axis lines. Update pins the X axis to height centerY and the Y axis to x position centerX.
    /// ReFreshGrid keeps its grid lines, tick dots and tick labels as children of these two
    /// objects.
    /// </summary>
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;

    /// <summary>
    /// Grid-line templates: gmePanelXSub is cloned for horizontal lines and gmePanelYSub for
    /// vertical lines, under the template's own parent. ReFreshGrid deletes horizontal lines from
    /// gmePanelX and vertical lines from gmePanelY, so those axes must be the template parents or
    /// old lines are never removed.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Tick-dot templates, cloned in place of a main grid line when isShowGrid is off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;

    /// <summary>
    /// textX and textY show strX and strY. The number templates are cloned per tick under their own
    /// parents, and ReFreshGrid removes Y labels from gmePanelY and X labels from gmePanelX, so
    /// those must be their parents.
    /// </summary>
    public Text textX;
    public Text textY;
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Handles drawn one axis unit from the origin, at centerX + fScalePixelX and centerY +
    /// fScalePixelY. Their drag events feed the OnScalePixel handlers.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Toggle template cloned once per curve under its own parent. ReFreshCurveList and
    /// OnIsShowToggleChanged look for the clones among gmePanelBody's children, so the template
    /// must sit directly under gmePanelBody.
    /// </summary>
    public GameObject gmeToggleIsShow;

    /// <summary>
    /// Templates for segments and dots. A segment is sized to the distance between its two points,
    /// given a thickness of 1.3 and placed at their midpoint, which needs a centered pivot.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    /// <summary>
    /// Recording controls. The record, pause and stop handlers switch their interactable flags to
    /// match iRecordState.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Creates the shared LabObjectCurve, adds it to Lab3D.labObjs (OnDestroy removes it again) and
    /// copies this panel's rect size and anchored position into it before Start reads them back.
    /// </summary>
    void Awake()
    {
        labObjCurve = new LabObjectCurve();

        // Renames the panel's own object; Start later copies labObjCurve.name onto the same
        // object.
        gameObject.name = "曲线板";
        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        labObjCurve.gmeObj = gameObject;
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
    }

    /// <summary>
    /// Origin of the plot in gmePanelBody's anchored units. A data value v is drawn at v *
    /// fScalePixel / fScale + center on each axis. relativeX and relativeY hold the offset or mouse
    /// position captured on a press, for use by the following drag.
    /// </summary>
    public float centerX, centerY;
    public float relativeX, relativeY;
    /// <summary>
    /// Pixels-per-unit value at the moment a scale handle was pressed; the drag adds the mouse
    /// delta to it.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;

    /// <summary>
    /// Last seen size of gmePanelBody. Update compares it with the current rect to detect a resize,
    /// and ReFreshGrid and ReFreshCurveList use it for layout, so Start must set it before the
    /// first refresh.
    /// </summary>
    float oldWidth, oldHeight;

    /// <summary>
    /// Shared with the settings panel through OnButtonSettingClick, so edits made there are read
    /// here on the next refresh.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Reads the body size first, because the refresh at the end lays out the grid and toggles from
    /// oldWidth and oldHeight. It then takes the origin from labObjCurve, restores the saved
    /// position and forces the record state to 0 before the first full redraw.
    /// </summary>
    public void Start()
    {
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        // Moves the panel back to the saved anchoredPosition that Awake or other code stored in
        // labObjCurve.
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;

        // A restored panel always starts out not recording, whatever state labObjCurve carried.
        labObjCurve.iRecordState = 0;

        OnButtonRefreshClick();
    }

    /// <summary>
    /// Sampling gate: a new sample is taken only when more than this many real-time seconds have
    /// passed since fOldTime, the realtimeSinceStartup of the last sample.
    /// </summary>
    float fStepTimeForRecord;//长，单位秒
    float fOldTime;

    /// <summary>
    /// Elapsed recording time is Time.time - fStartRecordTime. Resuming from a pause moves
    /// fStartRecordTime forward by the length of the pause, so the paused span is left out. For
    /// example, start at 10, pause at 14, resume at 20: the start becomes 16, so at time 21
    /// fRecordTime is 5.
    /// </summary>
    float fRecordTime;//记录用时
    float fStartRecordTime;//开始记录的时间
    float fPauseRecordTime;//暂停记录的开始时间

    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after one full redraw, so a toggle click
    /// is redrawn on the next frame rather than inside the UI event.
    /// </summary>
    bool isToggleChanged;

    bool isDraging;//数值显示框拖动中
    /// <summary>
    /// Each frame this keeps the saved position current, pins the axes to the origin, takes at most
    /// one sample per script curve when recording, and redraws everything if the body was resized
    /// or a show-toggle changed.
    /// </summary>
    void Update()
    {
        // Keeps the stored position in step with any move of the panel, so the data object always
        // holds where the panel is now.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        //坐标轴跟随原点
        RectTransform rectPanelX = gmePanelX.GetComponent<RectTransform>();
        rectPanelX.anchoredPosition = new Vector3(rectPanelX.anchoredPosition.x, centerY);
        RectTransform rectPanelY = gmePanelY.GetComponent<RectTransform>();
        rectPanelY.anchoredPosition = new Vector3(centerX, rectPanelY.anchoredPosition.y);

        //更新曲线
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {//数据记录
            // The gate uses realtimeSinceStartup, but the recorded time uses Time.time. The sample
            // times therefore follow Unity's scaled game time, not wall-clock time.
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Time.time - fStartRecordTime;

            // Only "脚本数值" curves are sampled here. Other curves keep whatever curveDatas they
            // already have and are drawn by ReFreshCurveTable.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType != "脚本数值")
                    continue;

                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();

                // X value: the "时间" name takes phy_zenvano_086.instance.startTime. Any other name
                // is looked up with LabProgram.NameToIndex; -1 gives 0, and otherwise strValue is
                // read with float.Parse, which throws a FormatException if the text is not a
                // number.
                if (labObjCurve.curves[i].strNameX == "时间")
                {
                    curveData.fDataX = phy_zenvano_086.instance.startTime;
                }
                else
                {
                    int iIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (iIndex == -1)
                    {
                        curveData.fDataX = 0;
                    }
                    else
                    {
                        curveData.fDataX = float.Parse(LabProgram.BLs[iIndex].strValue);
                    }
                }

                // Y value, first matching branch wins. "时间" gives the record time. Either start
                // slider not at 1 gives 0. A curve other than index 0 gives fixedf. isCircle gives
                // f - (1 - fixedf). A fengMingQi layer other than 8 gives fixedf. Otherwise f - (1
                // - fixedf) is used with fmin as a floor. Example: fixedf 0.5 and fmin 0.3; f 0.9
                // gives 0.4, while f 0.7 gives 0.2, which is raised to 0.3.
                if (labObjCurve.curves[i].strNameY == "时间")
                {
                    curveData.fDataY = fRecordTime;
                }
                else if (phy_zenvano_086.instance.startSlider.value != 1 || phy_zenvano_086.instance.vrstartSlider.value != 1)
                {
                    curveData.fDataY = 0;
                }
                else if (i != 0)
                {
                    curveData.fDataY = phy_zenvano_086.instance.fixedf;
                }
                else if (phy_zenvano_086.instance.isCircle)
                {
                    curveData.fDataY = phy_zenvano_086.instance.f - (1 - phy_zenvano_086.instance.fixedf);
                }
                else if (phy_zenvano_086.instance.fengMingQi.gameObject.layer != 8)
                {
                    curveData.fDataY = phy_zenvano_086.instance.fixedf;
                }
                else if (phy_zenvano_086.instance.f - (1 - phy_zenvano_086.instance.fixedf) > phy_zenvano_086.instance.fmin)
                {
                    curveData.fDataY = phy_zenvano_086.instance.f - (1 - phy_zenvano_086.instance.fixedf);
                }
                else
                {
                    curveData.fDataY = phy_zenvano_086.instance.fmin;
                }

                // The sample's time stamp is the same elapsed record time, whatever the X and Y
                // names are.
                curveData.fTime = fRecordTime;

                // The sample is appended before drawing, so iCount below already includes it and
                // the last two entries are the new segment's ends.
                labObjCurve.curves[i].curveDatas.Add(curveData);

                //更新图像
                int iCount = labObjCurve.curves[i].curveDatas.Count;
                // A first sample has no predecessor, so nothing is drawn for it here.
                // ReFreshCurveBL still gives it a dot on the next full redraw.
                if (iCount <= 1)
                    continue;

                // Both endpoints are converted to panel units. Example: value 2, fScaleX 1,
                // fScalePixelX 50 and centerX -100 give x = 2 * 50 / 1 - 100 = 0, the middle of
                // the body.
                float oldX = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float oldY = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float fx = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float fy = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The body size is read for each sample. The bounds test treats the body's center
                // as 0 with edges at plus or minus half the width and height, so a segment that
                // crosses from outside to inside is still drawn and can stick out past the edge.
                float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                //两点在显示区域同一侧之外时不绘制
                if ((oldX < -fWidth / 2f && fx < -fWidth / 2f) ||
                    (oldX > fWidth / 2f && fx > fWidth / 2f) ||
                    (oldY < -fHeight / 2f && fy < -fHeight / 2f) ||
                    (oldY > fHeight / 2f && fy > fHeight / 2f))
                    continue;

                //创建点
                if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow)
                {
                    // A dot is drawn only when the curve is shown, but the sample was recorded
                    // above either way, so hidden curves keep collecting data. The
                    // "CurveDataPoint_" prefix lets ReFreshCurveBL delete the dot on the next
                    // redraw.
                    GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                    gmeTemp.SetActive(true);
                    gmeTemp.name = "CurveDataPoint_" + labObjCurve.curves[i].strShowName + "_" + 0;
                    // SetParent keeps the clone's world transform, so scale and local rotation are
                    // reset afterwards to undo the parent's scale before the 45-degree turn.
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                    gmeTemp.transform.localRotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0, 0, 45);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

                    RectTransform rectTran = gmeTemp.GetComponent<RectTransform>();
                    rectTran.anchoredPosition = new Vector3(fx, fy);
                    // Anchored position sets only x and y. Local z is zeroed so the clone lies in
                    // the body's plane, whatever depth it had after being reparented.
                    rectTran.localPosition = new Vector3(rectTran.localPosition.x, rectTran.localPosition.y, 0);
                }

                //创建线
                if (labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
                {
                    // The segment is the line template stretched to the distance between the two
                    // points and centered on their midpoint. Example: from (0, 0) to (30, 40) the
                    // width is 50 and the anchor is (15, 20), with the rotation taken from
                    // XYToRad(30, 40).
                    GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                    gmeTemp.SetActive(true);
                    // The "CurveDataTrack_" prefix is how ReFreshCurveBL finds and deletes the
                    // segment; the iCount suffix only makes the name distinct.
                    gmeTemp.name = "CurveDataTrack_" + labObjCurve.curves[i].strShowName + "_" + iCount;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                    float fDeltaX = fx - oldX;
                    float fDeltaY = fy - oldY;
                    float fDistance = Mathf.Sqrt(fDeltaX * fDeltaX + fDeltaY * fDeltaY);
                    float fAngle = Math3D.XYToRad(fDeltaX, fDeltaY);

                    RectTransform rectTran = gmeTemp.GetComponent<RectTransform>();
                    rectTran.sizeDelta = new Vector2(fDistance, 1.3f);
                    gmeTemp.transform.localRotation = Quaternion.identity;
                    // Mathf.Rad2Deg is 180/π, which converts the radians from XYToRad into the degrees
                    // that Rotate expects.
                    gmeTemp.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

                    // Placing the midpoint works only because the template's pivot is its center,
                    // so the rotated bar spans exactly from the old point to the new one.
                    rectTran.anchoredPosition = new Vector3((fx + oldX) * 0.5f, (fy + oldY) * 0.5f);
                    rectTran.localPosition = new Vector3(rectTran.localPosition.x, rectTran.localPosition.y, 0);
                }
            }
        }

        //固定背板大小
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // After a resize, the new body size is stored for later comparison. The panel's own
            // rect size and the current origin are copied into labObjCurve before the four
            // redraws.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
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
            // Runs only when the body was not resized in the same frame. If both happen, the flag
            // stays set and one more full redraw follows on the next frame.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();

            isToggleChanged = false;
        }
    }

    /// <summary>
    /// On press, this panel is set as Lab3D.gmePanelControlDown and Lab3D.isMouseCtrlButton is set.
    /// The offset between the origin and the mouse is stored in panel units by dividing screen
    /// pixels by lossyScale. Example: lossyScale 0.5, mouse x 400 and centerX 100 give relativeX =
    /// 100 - 800 = -700.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        relativeX = centerX - (Input.mousePosition.x / this.transform.lossyScale.x);
        relativeY = centerY - (Input.mousePosition.y / this.transform.lossyScale.y);
    }
    /// <summary>
    /// The new origin is the mouse position in panel units plus the offset stored on press, so the
    /// origin moves with the pointer. Continuing the example, mouse x 420 gives 840 - 700 = 140, so
    /// 20 screen pixels move the origin 40 units. Only the grid and the script curves are rebuilt
    /// here.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        isDraging = true;

        centerX = (Input.mousePosition.x / this.transform.lossyScale.x) + relativeX;
        centerY = (Input.mousePosition.y / this.transform.lossyScale.y) + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Stores the mouse x in panel units and the current fScalePixelX, so the following drag works
    /// from a fixed base instead of piling up deltas from frame to frame.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;

        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    /// <summary>
    /// Pixels per unit become the stored value plus the horizontal mouse travel in panel units,
    /// with a floor of 10. Example: base 50 with a 30-unit move left gives 20, and a 50-unit move
    /// left is held at 10. The floor also keeps the grid loops stepping by at least 10 units.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float dataX = Input.mousePosition.x / this.transform.lossyScale.x;
        labObjCurve.fScalePixelX = fOldScalePixelX + (dataX - relativeX);

        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Same as the X press handler, but for the vertical scale.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;

        fOldScalePixelY = labObjCurve.fScalePixelY;
    }
    /// <summary>
    /// Vertical travel changes fScalePixelY with the same floor of 10, so dragging upward spreads
    /// the Y grid and curves apart, and dragging downward squeezes them.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float dataY = Input.mousePosition.y / this.transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (dataY - relativeY);

        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Only claims mouse control for this panel; the toggle's state is read in
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }


    /// <summary>
    /// Matches toggles to curves by position. The n-th "CurveDataIsShow_" child of gmePanelBody, in
    /// sibling order, sets curves[n].isShow. This holds only while ReFreshCurveList has made
    /// exactly one toggle per curve, in curve order, and no other child uses that prefix.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int i = 0;
        foreach (Transform tran in gmePanelBody.transform)
        {
            if (!tran.gameObject.name.StartsWith("CurveDataIsShow_"))
                continue;

            labObjCurve.curves[i].isShow = tran.gameObject.GetComponent<Toggle>().isOn;
            i++;
        }
        // Redrawing is left to Update through the flag instead of being done inside the toggle
        // event.
        isToggleChanged = true;
    }

    /// <summary>
    /// Removes the old table dots and fitted lines, then draws each visible "表格数值" curve as dots.
    /// Where phy_zenvano_009.instance.isLineShow is set for that curve index, it also draws one
    /// straight fitted line whose slope and intercept come from phy_zenvano_009_BiaoGeData.
    /// </summary>
    void ReFreshCurveTable()//重绘表格数据的点与拟合线
    {
        //删除所有点
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // DestroyImmediate removes the child at once, so the next child moves into index i;
            // the i-- makes the loop look at that index again instead of skipping it. The same
            // pattern is used by every deletion loop below.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("PanelDataPoint"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //删除所有线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("PanelDataTrack"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The index i also indexes isLineShow, maxXEach, maxFEach, mydata and goodData below, so
        // table curves must keep the same index in labObjCurve.curves and in those arrays.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "表格数值")
                continue;

            //画点
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                // A point with a negative x or y is still created, named and placed, but left
                // inactive, so it is not shown and is removed by the next refresh like the others.
                float dataX = labObjCurve.curves[i].curveDatas[j].fDataX;
                float dataY = labObjCurve.curves[i].curveDatas[j].fDataY;

                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                if (dataX < 0 || dataY < 0)
                {
                    gmeTemp.SetActive(false);
                }
                else
                {
                    gmeTemp.SetActive(true);
                }

                // Same data-to-panel conversion as for the script curves, applied after the sign
                // check so the check uses raw data values.
                dataX = dataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                dataY = dataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                gmeTemp.name = "PanelDataPoint" + labObjCurve.curves[i].strShowName + "_" + j;
                gmeTemp.transform.SetParent(gmePanelBody.transform);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeTemp.transform.Rotate(0, 0, 45);
                gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(dataX, dataY);
            }

            // The fitted line is built only when isLineShow is set for this curve index. The curve
            // order must therefore match the indices of phy_zenvano_009 and phy_zenvano_009_BiaoGeData.
            if (!phy_zenvano_009.instance.isLineShow[i])
                continue;

            //拟合线
            float fGapX = -10000;
            // These defaults stay in use only if none of the first six rows is marked isGoodData.
            float fGapF = -10000;

            // One line object per curve. Its length, angle and anchor are computed below from the
            // table data, not from curveDatas.
            GameObject gmeLine = UnityEngine.Object.Instantiate(gmePanelBaseLine);
            gmeLine.SetActive(phy_zenvano_009.instance.isLineShow[i]);
            gmeLine.name = "PanelDataTrack" + labObjCurve.curves[i].strShowName + "_";
            gmeLine.transform.SetParent(gmePanelBody.transform);
            gmeLine.transform.localScale = new Vector3(1, 1, 1);

            // The largest x and F of this curve, converted to panel units without the origin
            // offset. They size the fitted line below.
            float fMaxX = phy_zenvano_009_BiaoGeData.maxXEach[i] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            float fMaxF = phy_zenvano_009_BiaoGeData.maxFEach[i] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

            // Only rows 0 to 5 are searched for the first good row. Row 6 is used in all the
            // formulas below as a separate entry, not as a seventh point.
            for (int o = 0; o < 6; o++)
            {
                if (phy_zenvano_009_BiaoGeData.mydata[i][o].isGoodData)
                {
                    // The gaps are the differences between row 6 and the first good row, divided
                    // by goodData - 2. Example: row 6 x = 12, first good x = 2 and goodData 4 give
                    // fGapX = 10 / 2 = 5.
                    fGapX = (phy_zenvano_009_BiaoGeData.mydata[i][6].x - phy_zenvano_009_BiaoGeData.mydata[i][o].x) / (phy_zenvano_009_BiaoGeData.goodData[i] - 2);
                    fGapF = (phy_zenvano_009_BiaoGeData.mydata[i][6].F - phy_zenvano_009_BiaoGeData.mydata[i][o].F) / (phy_zenvano_009_BiaoGeData.goodData[i] - 2);
                    break;
                }
            }

            //斜率
            float p = (phy_zenvano_009_BiaoGeData.mydata[i][6].F / (phy_zenvano_009_BiaoGeData.goodData[i] - 1) - fGapF) / (phy_zenvano_009_BiaoGeData.mydata[i][6].x / (phy_zenvano_009_BiaoGeData.goodData[i] - 1) - fGapX);
            // The slope p, computed just above, is the F-over-x ratio of row 6's values divided by
            // goodData - 1, each less its gap. The line's length is 1.1 times the diagonal of the
            // largest extents. Example: fMaxX 300 and fMaxF 400 give 500 * 1.1 = 550.
            float fLength = Mathf.Sqrt(fMaxX * fMaxX + fMaxF * fMaxF) * 1.1f;
            // The angle comes from the pixel-space direction of one data unit along x, which is
            // fScalePixelX / fScaleX across and p * fScalePixelY / fScaleY up. The drawn line
            // therefore stays correct when the two axes have different scales. Example: 50 across
            // and 25 per unit up with p = 2 gives the direction (50, 50).
            float r = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, p * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

            // The rotation is reset in world space before turning, so any rotation from
            // instantiation or from the parent does not add to the slope angle.
            gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
            gmeLine.transform.rotation = Quaternion.identity;
            gmeLine.transform.Rotate(0, 0, r * Mathf.Rad2Deg);
            gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

            //截距
            float s = phy_zenvano_009_BiaoGeData.mydata[i][6].F / (phy_zenvano_009_BiaoGeData.goodData[i] - 1) - p * phy_zenvano_009_BiaoGeData.mydata[i][6].x / (phy_zenvano_009_BiaoGeData.goodData[i] - 1);
            // s is the intercept of a line with slope p through the point (row 6 x / (goodData -
            // 1), row 6 F / (goodData - 1)). The centered line is anchored at its y-axis crossing
            // (0, s) when s is at least 0, and otherwise at its x-axis crossing (-s / p, 0).
            // Example: p 2 and s -4 give a crossing at x 2, drawn at centerX + 2 * fScalePixelX /
            // fScaleX.
            if (s >= 0)
            {
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + s * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (s < 0)
            {
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -s / p * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }

    /// <summary>
    /// Rebuilds every dot and segment of the visible "脚本数值" curves from their stored samples,
    /// skipping curves with an empty X or Y name. OnButtonRecordClick calls it right after clearing
    /// data, so a new recording starts on an empty plot.
    /// </summary>
    void ReFreshCurveBL()//重绘脚本数值曲线
    {
        //删除所有点与轨迹
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataTrack_") ||
                gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataPoint_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "脚本数值")
                continue;

            if (labObjCurve.curves[i].strNameX == string.Empty)
                continue;

            if (labObjCurve.curves[i].strNameY == string.Empty)
                continue;

            // Set to the first sample below, so that j = 0 gives a zero-length pair. Segments are
            // drawn only for j > 0.
            float oldDataX = 0;
            float oldDataY = 0;

            // Same body bounds as in Update. Each segment is checked against them, but dots are
            // drawn for every sample, inside the body or not.
            float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                oldDataX = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                oldDataY = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            // Segment j joins sample j - 1 to sample j, so a curve with n samples gets up to n - 1
            // segments and n dots.
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float dataX = labObjCurve.curves[i].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float dataY = labObjCurve.curves[i].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //画点
                if (labObjCurve.curves[i].strDrawType.Contains("点"))
                {
                    GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                    gmeTemp.SetActive(true);
                    gmeTemp.name = "CurveDataPoint_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                    gmeTemp.transform.localRotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0, 0, 45);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(dataX, dataY);
                }

                //两点在显示区域同一侧之外时不画线
                bool isOut = (oldDataX < -fWidth / 2f && dataX < -fWidth / 2f) ||
                    (oldDataX > fWidth / 2f && dataX > fWidth / 2f) ||
                    (oldDataY < -fHeight / 2f && dataY < -fHeight / 2f) ||
                    (oldDataY > fHeight / 2f && dataY > fHeight / 2f);

                //画线
                if (!isOut && j > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
                {
                    GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                    gmeTemp.SetActive(true);
                    // The index suffix keeps the names distinct; only the "CurveDataTrack_" prefix
                    // is used for lookups.
                    gmeTemp.name = "CurveDataTrack_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                    float fDeltaX = dataX - oldDataX;
                    float fDeltaY = dataY - oldDataY;
                    float fDistance = Mathf.Sqrt(fDeltaX * fDeltaX + fDeltaY * fDeltaY);
                    float fAngle = Math3D.XYToRad(fDeltaX, fDeltaY);

                    gmeTemp.transform.localRotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(fDistance, 1.3f);
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3((dataX + oldDataX) * 0.5f, (dataY + oldDataY) * 0.5f);
                }

                // The previous point moves forward even when a segment was skipped, so the next
                // segment starts from this sample and not from the last one drawn.
                oldDataX = dataX;
                oldDataY = dataY;
            }
        }
    }


    /// <summary>
    /// Deletes the old show-toggles and makes one per curve, labelled with its name and color and
    /// set from isShow. It places them by strShowWhere; for any value other than the four handled
    /// ones, no toggles are made.
    /// </summary>
    void ReFreshCurveList()//刷新曲线显示开关
    {
        //删除原有开关
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataIsShow_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // "左上角": rows stack down from the top-left corner, 15 units apart from y = -10, so the
        // third curve sits at (4, -40).
        if (labObjCurve.strShowWhere == "左上角")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTemp.SetActive(true);
                gmeTemp.name = "CurveDataIsShow_" + labObjCurve.curves[i].strShowName;
                gmeTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);

                Text label = Lab3D.GetChildGameObjectByName(gmeTemp, "Label").GetComponent<Text>();
                label.text = labObjCurve.curves[i].strShowName;
                label.color = labObjCurve.curves[i].colFront;

                gmeTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右上角")
        {
            // "右上角": the first pass makes the toggles and measures the widest label. The second
            // pass moves each one to the right edge and shrinks its label.
            float wid = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTemp.SetActive(true);
                gmeTemp.name = "CurveDataIsShow_" + labObjCurve.curves[i].strShowName;
                gmeTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Text label = Lab3D.GetChildGameObjectByName(gmeTemp, "Label").GetComponent<Text>();
                label.text = labObjCurve.curves[i].strShowName;
                label.color = labObjCurve.curves[i].colFront;

                gmeTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                // The width is measured at the template's font size and scale, before the second
                // pass changes them, so the 0.6 and 1.2 factors below turn it into the reserved
                // space.
                float fTextWidth = label.preferredWidth;
                if (fTextWidth > wid)
                {
                    wid = fTextWidth;
                }
            }

            // The second pass walks gmePanelBody's children, so it only works when the toggles sit
            // directly under gmePanelBody. Rows follow sibling order.
            int iRow = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataIsShow_"))
                    continue;

                GameObject gmeTemp = gmePanelBody.transform.GetChild(i).gameObject;
                // GetChild(1) is taken to be the label Text, so the toggle template must keep its
                // label as its second child.
                gmeTemp.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                // x = oldWidth - wid * 0.6 * 1.2 - 20. Example: oldWidth 400 and a widest label of
                // 100 give 400 - 72 - 20 = 308, with rows 15 units apart from y = -10.
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - wid * 0.6f * 1.2f - 20, -10 - 15 * iRow);
                gmeTemp.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                iRow++;
            }
        }
        else if (labObjCurve.strShowWhere == "几何表左侧")
        {
            // "几何表左侧": rows stack upward from the bottom-left. With oldHeight 300 the first toggle
            // is at y = -290 and the second at -275.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTemp.SetActive(true);
                gmeTemp.name = "CurveDataIsShow_" + labObjCurve.curves[i].strShowName;
                gmeTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);

                Text label = Lab3D.GetChildGameObjectByName(gmeTemp, "Label").GetComponent<Text>();
                label.text = labObjCurve.curves[i].strShowName;
                label.color = labObjCurve.curves[i].colFront;

                gmeTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "几何表右侧")
        {
            // "几何表右侧": same width measurement as the top-right case, but the labels keep their
            // template size and the rows start from the bottom.
            float wid = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTemp.SetActive(true);
                gmeTemp.name = "CurveDataIsShow_" + labObjCurve.curves[i].strShowName;
                gmeTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                Text label = Lab3D.GetChildGameObjectByName(gmeTemp, "Label").GetComponent<Text>();
                label.text = labObjCurve.curves[i].strShowName;
                label.color = labObjCurve.curves[i].colFront;

                gmeTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float fTextWidth = label.preferredWidth;
                if (fTextWidth > wid)
                {
                    wid = fTextWidth;
                }
            }

            int iRow = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataIsShow_"))
                    continue;

                GameObject gmeTemp = gmePanelBody.transform.GetChild(i).gameObject;
                // x uses an 18-unit margin and y = -oldHeight + 10 + 15 * row, so the rows grow
                // upward from the bottom-right corner.
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - wid * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * iRow);
                iRow++;
            }
        }
    }

    /// <summary>
    /// Colors the axes and writes their names, places the scale handles one unit from the origin,
    /// and deletes the old grid objects by prefix. It then rebuilds horizontal lines with Y tick
    /// labels and vertical lines with X tick labels across the stored body size.
    /// </summary>
    void ReFreshGrid()//图像网格
    {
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

        // Each handle sits exactly one axis unit from the origin, so its distance from the origin
        // is the current pixels per unit that its drag handler changes.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(centerX + labObjCurve.fScalePixelX, centerY);

        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //删除横向网格线与Y轴刻度点
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Horizontal lines and Y tick dots are children of gmePanelX, while Y labels are under
            // gmePanelY. The X direction is crossed the same way, which is why each prefix is
            // searched under the other axis.
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("CurveGridY_") ||
                gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("PanelYDataPoint_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //删除Y轴文本
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("PanelYDataNumber_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //删除纵向网格线与X轴刻度点
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("CurveGridX_") ||
                gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("PanelXDataPoint_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //删除X轴文本
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("PanelXDataNumber_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Uses the size saved in oldWidth and oldHeight, not the current rect, so Start or a
        // resize must have set it first.
        float fWidth = oldWidth;
        float fHeight = oldHeight;

        // Main grid lines use the front color at alpha 0.25 and sub-grid lines at 0.125; axes,
        // ticks and labels keep full alpha.
        Color colGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
        Color colSubGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

        #region Y轴方向
        bool isFirst = true;
        // k counts grid steps from the X axis. Example: fHeight 200, centerY 0 and fScalePixelY 50
        // start at (int)(-100 / 50) = -2 and run while 100 + 50k <= 200, so k goes from -2 to 2.
        // The int cast cuts toward zero, so a fractional start is rounded up for negative values.
        for (int k = (int)((-centerY - fHeight / 2f) / labObjCurve.fScalePixelY); fHeight / 2f + centerY + labObjCurve.fScalePixelY * k <= fHeight; k++)
        {
            //最下方主网格线以下的副网格线
            if (isFirst)
            {
                // Before the lowest main line, nine sub-lines are added below it, a tenth of a
                // step apart, so the bottom strip is not left bare.
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeTemp.name = "CurveGridY_" + k;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10f * m);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                    }
                }
            }

            // k = 0 is the X axis itself, so no main line is drawn there, only the nine sub-lines
            // above it. Other k get a main line and sub-lines when isShowGrid is on; otherwise
            // they get a tick dot and no sub-lines.
            if (k == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeTemp.name = "CurveGridY_" + k;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * m);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //主网格线
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeTemp.name = "CurveGridY_" + k;
                gmeTemp.SetActive(true);
                gmeTemp.transform.SetParent(gmePanelXSub.transform.parent);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeTemp.GetComponent<Image>().color = colGrid;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k);
                gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);

                //副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gmeTemp = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeTemp.name = "CurveGridY_" + k;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * m);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                    }
                }
            }
            else if (k != 1)
            {
                //刻度点
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // No dot is made at k = 1 because the Y scale handle sits at that position.
                gmeTemp.name = "PanelYDataPoint_" + k;
                gmeTemp.SetActive(true);
                gmeTemp.transform.SetParent(gmePanelXSub.transform.parent);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeTemp.GetComponent<Image>().color = labObjCurve.colFront;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * k);
            }

            //刻度文本
            GameObject gmeText = UnityEngine.Object.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // Every k, including 0, gets a label at -fHeight / 2 - 9 + centerY + k * fScalePixelY,
            // in gmePanelY's space. Its value is k * fScaleY; for example k = -2 with fScaleY 0.5
            // shows -1, and a zero product is written as "0".
            gmeText.SetActive(true);
            gmeText.name = "PanelYDataNumber_" + k;
            gmeText.transform.SetParent(textYNumber.transform.parent);
            gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, -fHeight / 2f - 9 + centerY + labObjCurve.fScalePixelY * k);
            gmeText.GetComponent<Text>().color = labObjCurve.colFront;
            if (k * labObjCurve.fScaleY == 0)
            {
                gmeText.GetComponent<Text>().text = "0";
            }
            else
            {
                gmeText.GetComponent<Text>().text = string.Format("{0}", k * labObjCurve.fScaleY);
            }
        }
        #endregion

        #region X轴方向
        // Mirrors the Y loop along the X axis: p = 0 is the Y axis and gets only sub-lines, and p
        // = 1 has no dot because the X handle is there.
        isFirst = true;
        // Example: fWidth 400, centerX 50 and fScalePixelX 100 start at (int)(-250 / 100) = -2 and
        // run while 250 + 100p <= 400, so p goes from -2 to 1.
        for (int p = (int)((-centerX - fWidth / 2f) / labObjCurve.fScalePixelX); fWidth / 2f + centerX + labObjCurve.fScalePixelX * p <= fWidth; p++)
        {
            //最左侧主网格线以左的副网格线
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeTemp.name = "CurveGridX_" + p;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p - labObjCurve.fScalePixelX / 10f * m, 0);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }

            if (p == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeTemp.name = "CurveGridX_" + p;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10f * m, 0);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //主网格线
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeTemp.name = "CurveGridX_" + p;
                gmeTemp.SetActive(true);
                gmeTemp.transform.SetParent(gmePanelYSub.transform.parent);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeTemp.GetComponent<Image>().color = colGrid;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, 0);
                gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);

                //副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gmeTemp = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeTemp.name = "CurveGridX_" + p;
                        gmeTemp.SetActive(true);
                        gmeTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeTemp.GetComponent<Image>().color = colSubGrid;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10f * m, 0);
                        gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }
            else if (p != 1)
            {
                //刻度点
                GameObject gmeTemp = UnityEngine.Object.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeTemp.name = "PanelXDataPoint_" + p;
                gmeTemp.SetActive(true);
                gmeTemp.transform.SetParent(gmePanelYSub.transform.parent);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeTemp.GetComponent<Image>().color = labObjCurve.colFront;
                gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, centerY + 1);
            }

            //刻度文本
            if (p != 0)
            {
                // No X label is made at p = 0, so the origin shows only the Y direction's "0".
                // Other labels sit at -fWidth / 2 + centerX + p * fScalePixelX, 4 units below the
                // axis, and show p * fScaleX.
                GameObject gmeText = UnityEngine.Object.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeText.SetActive(true);
                gmeText.name = "PanelXDataNumber_" + p;
                gmeText.transform.SetParent(textXNumber.transform.parent);
                gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + labObjCurve.fScalePixelX * p, -4);
                gmeText.GetComponent<Text>().color = labObjCurve.colFront;
                gmeText.GetComponent<Text>().text = (p * labObjCurve.fScaleX).ToString();
            }
        }
        #endregion
    }

    /// <summary>
    /// Removes the data object from Lab3D.labObjs, undoing the registration made in Awake.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// Ignored while already recording. It locks settings and record and enables pause and stop.
    /// From state 0 it clears only the script curves' data (table data stays), redraws the empty
    /// plot and sets the record start to now. From state 2 it resumes and shifts the start by the
    /// pause length.
    /// </summary>
    public void OnButtonRecordClick()
    {
        if (labObjCurve.iRecordState == 1)
            return;

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "脚本数值")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }

            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            // The start was just set to Time.time, so this gives 0.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;

            // Example: paused at 14 and resumed at 20, the start moves forward 6, and recorded
            // times continue from where they stopped.
            float tTime = Time.time - fPauseRecordTime;
            fStartRecordTime += tTime;
        }
    }

    /// <summary>
    /// Switches between recording (1) and paused (2) and relabels the button "继续" or "暂停". In state
    /// 0 it changes only the button flags. Resuming shifts fStartRecordTime in the same way as
    /// OnButtonRecordClick.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续";

            labObjCurve.iRecordState = 2;

            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停";

            labObjCurve.iRecordState = 1;

            float tTime = Time.time - fPauseRecordTime;
            fStartRecordTime += tTime;
        }
    }

    /// <summary>
    /// Stopping sets the state to 0 and restores the buttons, but keeps the samples on the plot.
    /// The next record click clears the script curves before sampling again.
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

    public void OnButtonClearClick()
    {
        // Removes children with the "CurveLabel_" and "CurveDataLabel_" prefixes, using the same
        // index-revisit pattern as the other deletion loops.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveLabel_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveDataLabel_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // This clears both script and table curves. The drawn objects are removed by the
        // refreshes below.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }

        // The table refresh still draws fitted lines where isLineShow is set, because those come
        // from phy_zenvano_009_BiaoGeData and not from the curveDatas that were just cleared.
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnButtonSettingClick()
    {
        // Looks up the "PanelCurveSet" container by name and makes a settings panel only if none
        // whose name starts with "CurveObjectSetting" already exists there, so only one is open at
        // a time.
        GameObject gmePanelCurveSet = GameObject.Find("PanelCurveSet");
        GameObject gmeTemp = Lab3D.GetChildGameObjectStartsWith(gmePanelCurveSet, "CurveObjectSetting");

        if (gmeTemp == null)
        {
            // The prefab is loaded by this path from a Resources folder, so moving or renaming the
            // asset breaks this button.
            gmeTemp = UnityEngine.Object.Instantiate(Resources.Load("Lab/Prefab/PanelCurveSet_S (Avery)/CurveSetting_S (Avery)"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeTemp.name = "CurveObjectSetting";
            gmeTemp.transform.SetParent(gmePanelCurveSet.transform);

            // The scale is PanelFormScaleBase / PanelFormScale on every axis. Example: base 1 and
            // current 2 give 0.5, which keeps the form the same size on screen however the
            // container is scaled.
            gmeTemp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            // Centers the new panel on the screen. Screen.width / 2 is integer division, so odd
            // sizes round down by half a pixel.
            gmeTemp.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            // Gives the settings panel this same data object and this panel's object, so its edits
            // act on this plot.
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    /// <summary>
    /// Full redraw in a fixed order: grid, show-toggles, table curves, then script curves. Start,
    /// resizes and toggle changes in Update all use the same four calls.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
