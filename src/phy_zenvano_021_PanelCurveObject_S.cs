/*
 * Draws and records x–y curves on a Unity UI graph panel whose settings and data live in a
 * LabObjectCurve registered with Lab3D. Start looks up the child widgets by fixed names, and
 * OnButtonRefreshClick builds the first picture. Each rebuild method first destroys the body
 * children whose names carry its own prefix, then instantiates fresh copies of template objects,
 * so object names are the only link between drawn pieces and the code that owns them. Data values
 * become panel pixels as value × fScalePixel / fScale + center. Dragging the coordinate panel
 * moves the center, and dragging the axis handles changes pixels per unit. Update samples realtime
 * curves while iRecordState is 1 (0 stopped, 2 paused) and redraws after a resize or a visibility
 * toggle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance per graph panel. Its LabObjectCurve is created and added to Lab3D.labObjs in Awake
/// and removed in OnDestroy, so the list entry lasts exactly as long as the panel.
/// </summary>
public class phy_zenvano_021_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Parent of every generated toggle, dot and segment; the rebuild methods scan its children by
    /// name prefix. Start overwrites this and the other widget fields below with children found by
    /// name, so Inspector values are replaced.
    /// </summary>
    [Header("Body")] public GameObject gmePanelBody;

    [Header("坐标系首域")]
    public GameObject gmePanelX, gmePanelY;
    public GameObject gmePanelXCross, gmePanelYCross;
    /// <summary>
    /// Templates cloned by ReFreshGrid: the Sub objects become full grid lines or tenth-unit
    /// sub-lines, and the SubDot objects become axis tick marks when the grid is off.
    /// </summary>
    public GameObject gmePanelXSub, gmePanelYSub;
    public GameObject gmePanelXSubDot, gmePanelYSubDot;

    [Header("坐标系字体")]
    public Text textX, textY;
    public Text textXNumber, textYNumber;

    [Header("单位像素坐标")]
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    [Header("切换数据显示")]
    public GameObject gmeToggleIsShow;

    [Header("曲线绘制")]
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    [Header("录制按钮")]
    public GameObject gmeButtonRecord;
    /// <summary>
    /// The record handlers flip these buttons' interactable flags; textButtonPause switches between
    /// Pause and Continue.
    /// </summary>
    public GameObject gmeButtonPause,gmeButtonStop;
    public Text textButtonPause;

    [Header("高级系统")]
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Plot origin in body-local pixels. Every data-to-pixel mapping adds it, and Update copies it
    /// onto the axis bars each frame.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Pointer anchor shared by all drag handlers. The coordinate drag stores center minus pointer
    /// here, while the scale drags store the pointer alone. Each Drag handler therefore relies on
    /// its own Down handler having run last.
    /// </summary>
    public float relativeX;
    public float relativeY;

    //兼容性数值

    private float fOldScalePixelX;
    /// <summary>
    /// Pixels-per-unit values captured when a scale drag starts; the drag adds the pointer travel
    /// to these.
    /// </summary>
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen body size. Update compares it with the live rect to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as the panel width and height.
    /// </summary>
    private float oldWidth;
    private float oldHeight;

    /// <summary>
    /// Holds the curves, scales, colours, label position and record state that every draw method
    /// reads; it is also handed to the settings panel.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum gap in real seconds between samples, compared in Update against
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float fStepTimeForRecord;
    /// <summary>
    /// Real time of the last sample.
    /// </summary>
    private float fOldTime;
    /// <summary>
    /// Scaled seconds of recording, excluding pauses; used as the time value of each sample.
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Time.time when recording started, pushed forward by the length of every pause.
    /// </summary>
    private float fStartRecordTime;
    /// <summary>
    /// Time.time when the current pause began.
    /// </summary>
    private float fPauseRecordTime;

    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared in Update, so the full rebuild happens on the next
    /// frame rather than inside the toggle callback.
    /// </summary>
    private bool isToggleChanged;

    /// <summary>
    /// First child of the x-axis name label, fetched at the end of Start.
    /// </summary>
    public GameObject textX2;
    /// <summary>
    /// Set to true by the coordinate drag.
    /// </summary>
    private bool isDraging;

    /// <summary>
    /// Runs before Start, so code that gets the component can fill labObjCurve (position, name,
    /// curves) before Start applies those values to the panel.
    /// </summary>
    private void Awake()
    {
        //设置labObject
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        gameObject.name = "新建曲线绘制象";
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        //协处理器   添加子物体
        Lab3D.labObjs.Add(labObjCurve);
    }

    /// <summary>
    /// Every widget is looked up by its child name. A missing child makes transform.Find return
    /// null, and the following .gameObject then throws, so these hierarchy names must match the
    /// prefab.
    /// </summary>
    private void Start()
    {

        //获取gmePanelBody
        gmePanelBody = transform.Find("pnl1curve_body").gameObject;

        //获取 坐标系首域
        gmePanelX = gmePanelBody.transform.Find("pnlx").gameObject;
        gmePanelY = gmePanelBody.transform.Find("pnly").gameObject;
        gmePanelXCross = gmePanelX.transform.Find("pnlxcross").gameObject;
        gmePanelYCross = gmePanelY.transform.Find("pnlycross").gameObject;
        gmePanelXSub = gmePanelX.transform.Find("pnlxsub").gameObject;
        gmePanelYSub = gmePanelY.transform.Find("pnlysub").gameObject;
        gmePanelXSubDot = gmePanelX.transform.Find("pnlxsubdot").gameObject;
        gmePanelYSubDot = gmePanelY.transform.Find("pnlysubdot").gameObject;

        //获取 坐标系字体
        textX = gmePanelX.transform.Find("text").GetComponent<Text>();
        textY = gmePanelY.transform.Find("text").GetComponent<Text>();
        textXNumber = gmePanelX.transform.Find("number").GetComponent<Text>();
        textYNumber = gmePanelY.transform.Find("number").GetComponent<Text>();

        //获取DotObject
        gmePixelScaleX = gmePanelBody.transform.Find("pixelx").gameObject;
        gmePixelScaleY = gmePanelBody.transform.Find("pixely").gameObject;

        //获取切换数据显示toggle
        gmeToggleIsShow = gmePanelBody.transform.Find("toggle").gameObject;

        //绘制预制
        gmePanelBaseLine = gmePanelBody.transform.Find("panelbaseline").gameObject;
        gmePanelBaseDot = gmePanelBody.transform.Find("panelbasedot").gameObject;

        //获取录制按钮
        gmeButtonRecord = transform.Find("buttonrecord").gameObject;
        gmeButtonPause = transform.Find("buttonpause").gameObject;
        textButtonPause = gmeButtonPause.transform.Find("Text").GetComponent<Text>();
        gmeButtonStop = transform.Find("buttonstop").gameObject;

        //获取高级系统
        gmeButtonSetting = transform.Find("buttonsetting").gameObject;

        //录制状态标记为停止
        labObjCurve.iRecordState = 0;

        //应用labObjctCurve，存储了之前已有曲线的配置
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        //更名
        labObjCurve.gmeObj.name = labObjCurve.name;

        // Must be cached before the refresh below, which sizes the grid from it; it also means the
        // first Update sees no size change.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        //初始坐标中心
        centerX = -85f;
        centerY = -50f;
        relativeX = -872.0678f;
        relativeY = -392.3221f;

        //为最开始游戏对象做一次初始化
        OnButtonRefreshClick();

        textX2 = textX.transform.GetChild(0).gameObject;
    }


    /// <summary>
    /// Does three independent jobs each frame: keeps the axis bars on the origin, samples realtime
    /// curves while recording, and rebuilds everything after a resize or a visibility toggle.
    /// </summary>
    private void Update()
    {
        //更新curveBody位置
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // The Vector3 is converted to the Vector2 anchoredPosition. Only the coordinate across
        // each axis follows the origin; the other one keeps its current value.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //录制中，按采样间隔记录数据点并绘制
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Time.time - fStartRecordTime;

            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Table curves are entered by hand and are never sampled here.
                if (labObjCurve.curves[j].strDataSourceType != CurveConstCopyFromSign.STR_DATASOURCE_REALTIME) continue;

                //采集数据点
                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                // An axis whose name is the time constant takes the elapsed recording time. Any
                // other name is looked up in LabProgram.BLs, and an unknown name (index -1) gives
                // 0. float.Parse throws if the stored string is not a number.
                if (labObjCurve.curves[j].strNameX == CurveConstCopyFromSign.STR_NAME_TIME)
                {
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    int iNumberX = LabProgram.NameToIndex(labObjCurve.curves[j].strNameX);
                    curveData.fDataX = iNumberX == -1 ? 0 : float.Parse(LabProgram.BLs[iNumberX].strValue);
                }
                if (labObjCurve.curves[j].strNameY == CurveConstCopyFromSign.STR_NAME_TIME)
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    int iNumberY = LabProgram.NameToIndex(labObjCurve.curves[j].strNameY);
                    curveData.fDataY = iNumberY == -1 ? 0 : float.Parse(LabProgram.BLs[iNumberY].strValue);
                }
                curveData.fTime = fRecordTime;
                labObjCurve.curves[j].curveDatas.Add(curveData);

                //对首位的细节处理
                if (labObjCurve.curves[j].curveDatas.Count == 1)
                {
                    float fX0 = labObjCurve.curves[j].curveDatas[0].fDataX;
                    float fY0 = labObjCurve.curves[j].curveDatas[0].fDataY;
                    // Data to pixel: with fScalePixelX 50, fScaleX 2 and centerX −85, a value of 4
                    // lands at 4 × 50 / 2 − 85 = 15.
                    fX0 = fX0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fY0 = fY0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (labObjCurve.curves[j].strDrawType.Contains(CurveConstCopyFromSign.STR_DRAW_TYPE_DOT) && labObjCurve.curves[j].isShow)
                    {
                        GameObject gmeLine0 = Instantiate(gmePanelBaseDot);
                        gmeLine0.SetActive(true);
                        gmeLine0.name = CurveConstCopyFromSign.STR_CURVE_DOT_PREFIX + labObjCurve.curves[j].strShowName + "_" + 0;
                        gmeLine0.transform.SetParent(gmePanelBody.transform);
                        gmeLine0.transform.localScale = new Vector3(1, 1, 1);
                        // Realtime markers keep this 45-degree turn; ReFreshCurveTable turns its
                        // dots back to zero.
                        gmeLine0.transform.Rotate(0, 0, 45);
                        gmeLine0.GetComponent<Image>().color = labObjCurve.curves[j].colFront;
                        gmeLine0.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX0, fY0);
                        // SetParent keeps the clone's world position by default, so its local z
                        // can be non-zero; anchoredPosition sets only x and y, hence the explicit
                        // reset.
                        gmeLine0.transform.localPosition = new Vector3(gmeLine0.transform.localPosition.x, gmeLine0.transform.localPosition.y, 0);
                    }
                }

                // From the second sample on, each frame appends only the newest marker and the
                // segment from the previous point to what ReFreshCurveBL last built.
                if (labObjCurve.curves[j].curveDatas.Count <= 1) continue;

                // This is the count, so the last two samples sit at Count−2 and Count−1; the new
                // segment is named with the count.
                int iLastElement = labObjCurve.curves[j].curveDatas.Count;
                float fX1 = labObjCurve.curves[j].curveDatas[iLastElement - 2].fDataX;
                float fY1 = labObjCurve.curves[j].curveDatas[iLastElement - 2].fDataY;
                float fX2 = labObjCurve.curves[j].curveDatas[iLastElement - 1].fDataX;
                float fY2 = labObjCurve.curves[j].curveDatas[iLastElement - 1].fDataY;
                fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                fX2 = fX2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY2 = fY2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //两端都超出显示区域的线段不绘制
                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                // A segment is skipped only when both ends lie beyond the same edge of a body
                // centred on (0,0). With width 400, ends at x −250 and −210 are skipped, while
                // −250 and 10 are drawn. The continue also skips the new point's marker.
                if ((fX1 < -width / 2 && fX2 < -width / 2) || (fX1 > width / 2 && fX2 > width / 2) ||
                    (fY1 < -height / 2 && fY2 < -height / 2) || (fY1 > height / 2 && fY2 > height / 2))
                    continue;

                //对尾部的细节处理
                if (labObjCurve.curves[j].strDrawType.Contains(CurveConstCopyFromSign.STR_DRAW_TYPE_DOT) && labObjCurve.curves[j].isShow)
                {
                    GameObject gmeLine2 = Instantiate(gmePanelBaseDot);
                    gmeLine2.SetActive(true);
                    gmeLine2.name = CurveConstCopyFromSign.STR_CURVE_DOT_PREFIX + labObjCurve.curves[j].strShowName + "_" + 0;
                    gmeLine2.transform.SetParent(gmePanelBody.transform);
                    gmeLine2.transform.localScale = new Vector3(1, 1, 1);
                    gmeLine2.transform.Rotate(0, 0, 45);
                    gmeLine2.GetComponent<Image>().color = labObjCurve.curves[j].colFront;
                    gmeLine2.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX2, fY2);
                    gmeLine2.transform.localPosition = new Vector3(gmeLine2.transform.localPosition.x, gmeLine2.transform.localPosition.y, 0);
                }

                //对线的处理
                if (labObjCurve.curves[j].strDrawType.Contains(CurveConstCopyFromSign.STR_DRAW_TYPE_LINE) && labObjCurve.curves[j].isShow)
                {
                    // A segment is a 1.3-pixel-high image stretched to the distance between its
                    // points, turned by the Math3D.XYToRad angle (converted from radians to
                    // degrees) and centred on the midpoint. For example, from (0,0) to (30,40) it
                    // is 50 wide and sits at (15,20).
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = CurveConstCopyFromSign.STR_CURVE_BL_PREFIX + labObjCurve.curves[j].strShowName + "_" + iLastElement;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);
                    //设置线的长度
                    float fSDX = fX2 - fX1;
                    float fSDY = fY2 - fY1;
                    float fLenV3 = Mathf.Sqrt(fSDX * fSDX + fSDY * fSDY);
                    float fRad = Math3D.XYToRad(fSDX, fSDY);
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLenV3, 1.3f);
                    //初始化旋转角度
                    gmeLine.transform.rotation = Quaternion.identity;
                    //转动角度
                    gmeLine.transform.Rotate(0, 0, Mathf.Rad2Deg * fRad);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[j].colFront;
                    //设置线的中心点
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((fX2 + fX1) * 0.5f, (fY2 + fY1) * 0.5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
                }
            }
        }

        //面板尺寸变化时重新绘制
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // On a resize, the size cache and labObjCurve's size and origin are updated, then
            // everything is rebuilt. labObjCurve gets the root panel's size, while the cache holds
            // the body's. The return leaves any pending toggle redraw for the next frame.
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
            return;
        }

        if (isToggleChanged)
        {
            // Visibility changed: rebuild everything, then flatten z, which runs only here and in
            // OnButtonRefreshClick.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
            SetZZero();
        }
    }

    /// <summary>
    /// Begins moving the origin; it is ignored while CameraMain_S.IsChange is true. It stores
    /// origin minus pointer, dividing the pointer by lossyScale to turn screen pixels into panel
    /// units: at scale 0.5, a pointer at x 300 is 600 units.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }
        // Marks this panel as the one holding pointer control in Lab3D.
        Lab3D.isMouseCtrlButton = true;
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Moves the origin by the same amount as the pointer has moved since the Down event, then
    /// redraws the grid, table dots and realtime curves. The toggle list is not redrawn.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        if (CameraMain_S.IsChange == true)
        {
            return;
        }

        // Example: with relativeX = −85 − 600 = −685, moving the pointer to x 320 (640 units)
        // gives centerX = −45, a 40-unit shift.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        // ReFreshCurveTable removes the DrawLine objects, so the extra line is drawn again when
        // that mode's button is down.
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
        isDraging = true;
    }

    //pnlX Down
    public void OnScalePixelXPanelDown()
    {

        if (CameraMain_S.IsChange)
        {
            return;
        }
        // Starts a horizontal scale drag by recording the pointer in panel units and the current
        // pixels per unit; OnScalePixelXPanelDrag reads both.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;

    }

    //pnlX Drag
    public void OnScalePixelXPanelDrag()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }

        Vector3 ppp = Input.mousePosition;
        float fDX = ppp.x / transform.lossyScale.x;

        // New pixels per unit is the start value plus pointer travel in panel units. The handle
        // sits one unit from the origin, so it follows the pointer.
        labObjCurve.fScalePixelX = fOldScalePixelX + (fDX - relativeX);
        // Floored at 10 so the grid loops always step by a positive size; starting at 50 and
        // dragging 60 units left gives −10, which is clamped to 10.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        //画线
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }

    }

    //pnlY Down
    public void OnScalePixelYPanelDown()
    {

        if (CameraMain_S.IsChange)
        {
            return;
        }
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        // Vertical counterpart of the x handler; it reuses relativeY, which the coordinate drag
        // also writes.
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;

    }

    //pnlY Drag
    public void OnScalePixelYPanelDrag()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }

        Vector3 ppp = Input.mousePosition;
        float fDY = ppp.y / transform.lossyScale.y;

        // Same rule as the x axis, using vertical pointer travel and the same floor of 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (fDY - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        //画线
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }

    //Toggle Down
    public void OnToggleDown()
    {
        // Only claims pointer control for this panel; the toggle's value is read by
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    //IsShow Toggle Changed
    public void OnIsShowToggleChanged()
    {
        //查找所有子物体，对is show进行修改
        int iCurveCountAsToggle = 0;
        // Toggles are matched to curves by order: the n-th body child with the toggle prefix sets
        // curves[n].isShow. This works because ReFreshCurveList creates one toggle per curve in
        // curve order, and SetParent appends each one after the existing children.
        foreach (Transform tfWhatever in gmePanelBody.transform)
        {
            if (tfWhatever.gameObject.name.StartsWith(CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE))
            {
                labObjCurve.curves[iCurveCountAsToggle].isShow = tfWhatever.gameObject.GetComponent<Toggle>().isOn;
                iCurveCountAsToggle++;
            }
        }

        // The rebuild itself waits for Update.
        isToggleChanged = true;
    }



    /// <summary>
    /// 重置curveTable
    /// </summary>
    private void ReFreshCurveTable()
    {
        //先把所有物体都删除
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Destroying a child shifts the later siblings down, so i-- makes the loop check the
            // same index again. DestroyImmediate removes the child at once, so childCount drops
            // within the loop; Destroy would wait until the end of the frame.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_KEY))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Also removes the objects DrawLine made, which carry the line prefix; the loop below
            // draws them again when that mode's button is down.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_LINE_PREFIX))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //根据曲线数据新建数据点
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Only shown table curves get dots here; realtime curves are drawn by ReFreshCurveBL.
            if (labObjCurve.curves[i].isShow == false)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != CurveConstCopyFromSign.STR_DATASOURCE_TABLE)
            {
                continue;
            }
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                //生成table按钮
                GameObject gmeCurveDot = Instantiate(gmePanelBaseDot);
                gmeCurveDot.SetActive(true);

                float fDataX = labObjCurve.curves[i].curveDatas[j].fDataX;
                float fDataY = labObjCurve.curves[i].curveDatas[j].fDataY;

                //原点数据不显示
                if (fDataX == 0 && fDataY == 0)
                {
                    gmeCurveDot.SetActive(false);
                }

                //adapt  像素坐标
                fDataX = fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fDataY = fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Named with the table prefix, the curve's display name and the data index; the
                // first deletion loop matches this prefix.
                gmeCurveDot.name = CurveConstCopyFromSign.STR_CURVE_KEY + labObjCurve.curves[i].strShowName + "_" + j;
                gmeCurveDot.transform.SetParent(gmePanelBody.transform);
                gmeCurveDot.transform.localScale = new Vector3(1, 1, 1);
                gmeCurveDot.transform.Rotate(0, 0, 45);
                gmeCurveDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmeCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fDataX, fDataY);//设置像素点
                gmeCurveDot.transform.localPosition = new Vector3(gmeCurveDot.transform.localPosition.x, gmeCurveDot.transform.localPosition.y, 0);
                // Zeroes the 45-degree turn applied two lines earlier, so table dots end up
                // unrotated.
                gmeCurveDot.transform.localEulerAngles = Vector3.zero;//确定属性
            }

            // Runs once per shown table curve, after that curve's dots exist.
            if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
            {
                DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
            }
        }
    }

    /// <summary>
    /// 生成直线
    /// </summary>
    /// <param name="boo"></param>
    public void DrawLine(bool boo)
    {
        // Adds a reference line under the line prefix, which only ReFreshCurveTable removes.
        // Nothing is drawn without curves or when Instance021 reports fewer than 3 good points.
        // With boo true it plots y = k·x² from x = 0; otherwise it draws straight lines derived
        // from curve 0's data.
        if (labObjCurve.curves.Count == 0)
        {
            return;
        }

        //没数据没显示
        if (Instance021.instance.goodDataNum < 3f)
        {
            return;
        }

        //抛物线 y = k * x^2
        if (boo)
        {
            // k comes from Instance021; a k of zero draws nothing.
            float fGraphK = Instance021.instance.ReturnGraphK();
            if (fGraphK == 0f)
            {
                return;
            }
            // The step is a tenth of the x unit of the settings panel's curve object, and 100
            // samples give 99 segments. With fScaleX 2 the step is 0.2 and the last x is 19.8.
            float fStepX = Instance021.instance._phy_zenvano_021_Data.panelSetting.labObjCurve.fScaleX / 10;
            float fDataX = 0;
            float fX1 = 0, fY1 = 0;
            for (int i = 0; i < 100; i++)
            {
                float fX2 = fDataX;
                float fY2 = Mathf.Pow(fDataX, 2) * fGraphK;
                fDataX += fStepX;
                fX2 = fX2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY2 = fY2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The first sample only seeds fX1 and fY1. Segments start at i = 1 and are built
                // the same way as recorded segments, with the same pixel mapping.
                if (i > 0)
                {
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = CurveConstCopyFromSign.STR_CURVE_LINE_PREFIX + labObjCurve.curves[0].strShowName + "_" + i;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);
                    float fSDX = fX2 - fX1;
                    float fSDY = fY2 - fY1;
                    float fLenV3 = Mathf.Sqrt(fSDX * fSDX + fSDY * fSDY);
                    float fRad = Math3D.XYToRad(fSDX, fSDY);
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLenV3, 1.3f);
                    gmeLine.transform.localRotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[0].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((fX2 + fX1) * .5f, (fY2 + fY1) * .5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
                }

                fX1 = fX2;
                fY1 = fY2;
            }
            return;
        }

        //拟合直线
        for (int j = 0; j < labObjCurve.curves.Count; j++)
        {
            // For each shown table curve and each of its data points, a line is created; the slope
            // and start point are computed from curve 0 only.
            if (labObjCurve.curves[j].isShow == false)
            {
                continue;
            }
            if (labObjCurve.curves[j].strDataSourceType != CurveConstCopyFromSign.STR_DATASOURCE_TABLE)
            {
                continue;
            }

            for (int k = 0; k < labObjCurve.curves[j].curveDatas.Count; k++)
            {
                float fSumX = 0, fSumY = 0;
                // Assumes curve 0 holds at least goodDataNum points. The slope runs from the first
                // point to the mean of those points. For example, (1,1), (2,3), (3,5) give the
                // mean (2,3), slope (3−1)/(2−1) = 2 and intercept 1 − 2·1 = −1.
                for (int n = 0; n < Instance021.instance.goodDataNum; n++)
                {
                    fSumX += labObjCurve.curves[0].curveDatas[n].fDataX;
                    fSumY += labObjCurve.curves[0].curveDatas[n].fDataY;
                }
                fSumX /= Instance021.instance.goodDataNum;
                fSumY /= Instance021.instance.goodDataNum;

                float fFirstX = labObjCurve.curves[0].curveDatas[0].fDataX;
                float fFirstY = labObjCurve.curves[0].curveDatas[0].fDataY;
                float kkx = (fSumY - fFirstY) / (fSumX - fFirstX);//k直线的k值
                float fSY = fFirstY - kkx * fFirstX;

                GameObject gmeLine = Instantiate(gmePanelBaseLine);
                gmeLine.SetActive(true);
                gmeLine.name = CurveConstCopyFromSign.STR_CURVE_LINE_PREFIX + labObjCurve.curves[j].strShowName + "_" + 1;
                gmeLine.transform.SetParent(gmePanelBody.transform);
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                // The angle is measured in pixels, one x unit against kkx y units, so the drawn
                // slope is right even when the two axes have different pixels per unit.
                float fRadkkx = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, kkx * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                // A fixed 1000-pixel line with its pivot at the left end, so it starts at the
                // anchored point and runs in the rotated direction.
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 1.3f);
                gmeLine.transform.localRotation = Quaternion.identity;
                gmeLine.transform.Rotate(0, 0, fRadkkx * Mathf.Rad2Deg);
                gmeLine.GetComponent<Image>().color = labObjCurve.curves[j].colFront;
                gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);

                //从与坐标轴的交点开始画线
                if (fSY >= 0)
                {
                    // A non-negative intercept starts the line where it crosses the y axis.
                    // Otherwise it starts where the line meets y = 0, at x = −fSY / kkx; in the
                    // example above that is x = 0.5.
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + fSY * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                }
                else if (fSY < 0)
                {
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -fSY / kkx * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
                }
                gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
            }
        }
    }

    /// <summary>
    /// 重新绘制曲线
    /// </summary>
    private void ReFreshCurveBL()
    {
        //先把之前的线删除
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Removes every realtime segment and marker, including those Update appended while
            // recording, before rebuilding them from curveDatas.
            string strChildName = gmePanelBody.transform.GetChild(i).gameObject.name;
            if (strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_BL_PREFIX) ||
                strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_DOT_PREFIX))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //画线
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Skips hidden curves, table curves and curves missing an x or y variable name.
            if (labObjCurve.curves[i].isShow == false)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != CurveConstCopyFromSign.STR_DATASOURCE_REALTIME)
            {
                continue;
            }
            if (labObjCurve.curves[i].strNameX == string.Empty)
            {
                continue;
            }
            if (labObjCurve.curves[i].strNameY == string.Empty)
            {
                continue;
            }

            int iCurveDotCount = labObjCurve.curves[i].curveDatas.Count;
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            float fX1 = 0;
            float fY1 = 0;
            // The first point is its own predecessor, so j = 0 never produces a segment; an empty
            // curve draws nothing.
            if (iCurveDotCount > 0)
            {
                fX1 = labObjCurve.curves[i].curveDatas[0].fDataX;
                fY1 = labObjCurve.curves[i].curveDatas[0].fDataY;
                fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < iCurveDotCount; j++)
            {
                float fX2 = labObjCurve.curves[i].curveDatas[j].fDataX;
                float fY2 = labObjCurve.curves[i].curveDatas[j].fDataY;
                fX2 = fX2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY2 = fY2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //画点
                if (labObjCurve.curves[i].strDrawType.Contains(CurveConstCopyFromSign.STR_DRAW_TYPE_DOT))
                {
                    GameObject gmeDot = Instantiate(gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = CurveConstCopyFromSign.STR_CURVE_DOT_PREFIX + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1, 1, 1);
                    gmeDot.transform.Rotate(0, 0, 45);
                    gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX2, fY2);
                    gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0);
                }

                //两端都超出显示区域的线段不绘制
                bool isOutside = (fX1 < -width / 2 && fX2 < -width / 2) || (fX1 > width / 2 && fX2 > width / 2) ||
                                 (fY1 < -height / 2 && fY2 < -height / 2) || (fY1 > height / 2 && fY2 > height / 2);

                // Uses the same both-ends-beyond-one-edge test as Update; the segment also needs j
                // > 0 and a draw type that includes the line constant.
                if (!isOutside && j > 0 && labObjCurve.curves[i].strDrawType.Contains(CurveConstCopyFromSign.STR_DRAW_TYPE_LINE))
                {
                    GameObject gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = CurveConstCopyFromSign.STR_CURVE_BL_PREFIX + labObjCurve.curves[i].strShowName + "_" + j;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);

                    //设置线的长度
                    float fSpaceX = fX2 - fX1;
                    float fSpaceY = fY2 - fY1;
                    float fLength = Mathf.Sqrt(fSpaceX * fSpaceX + fSpaceY * fSpaceY);

                    //转动角度
                    float fAngle = Math3D.XYToRad(fSpaceX, fSpaceY);
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);

                    //设置线的中心点
                    gmeLine.GetComponent<RectTransform>().anchoredPosition =
                        new Vector3((fX2 + fX1) * 0.5f, (fY2 + fY1) * 0.5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
                }

                // The previous point advances on every step, even when its segment was skipped.
                fX1 = fX2;
                fY1 = fY2;
            }
        }
    }

    /// <summary>
    /// 刷新显示列表
    /// </summary>
    private void ReFreshCurveList()
    {
        //先把所有物体都删除
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Clears all toggle clones. Placement then depends on labObjCurve.strShowWhere: each
            // curve gets a toggle labelled with its display name, coloured with its colour and set
            // to its isShow. Any other strShowWhere value creates no toggles.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //左上角
        if (labObjCurve.strShowWhere == CurveConstCopyFromSign.STR_PANEL_WV_POS_LEFT_TOP)
        {
            // Rows sit 15 pixels apart, starting at y −10 and going down; the third curve (i = 2)
            // sits at −40.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(false);
                gmeCurveToggle.name = CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE + labObjCurve.curves[i].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().text =
                    labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().color =
                    labObjCurve.curves[i].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        //右上角
        else if (labObjCurve.strShowWhere == CurveConstCopyFromSign.STR_PANEL_WV_POS_RIGHT_TOP)
        {
            // The toggles are first placed at x 4 while each label's preferredWidth is measured.
            // The loop below then moves them all to the right edge using the widest label.
            float fMaxDistanceX = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(true);
                gmeCurveToggle.name = CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE + labObjCurve.curves[i].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().text =
                    labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().color =
                    labObjCurve.curves[i].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                //调整宽度meta判定
                float fDistanceX = Lab3D.GetChildGameObjectByName(gmeCurveToggle,
                    CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().preferredWidth;
                if (fDistanceX > fMaxDistanceX)
                {
                    fMaxDistanceX = fDistanceX;
                }
            }

            //按最宽的名称靠右排列
            int iCurveCountShow = 0;
            // x = oldWidth − widest × 0.6 × 1.2 − 20, where 0.6 matches the label scale set just
            // below; with oldWidth 400 and widest 100 this gives 308. Widths are measured before
            // this rescale and font change. Child 1 of each toggle is treated as its label.
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE))
                {
                    Transform tfToggle = gmePanelBody.transform.GetChild(i);
                    tfToggle.gameObject.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(oldWidth - fMaxDistanceX * 0.6f * 1.2f - 20, -10 - 15 * iCurveCountShow);
                    tfToggle.gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    tfToggle.gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    iCurveCountShow++;
                }
            }
        }
        //左下角
        else if (labObjCurve.strShowWhere == CurveConstCopyFromSign.STR_PANEL_WV_POS_LEFT_BOTTOM)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(false);
                gmeCurveToggle.name = CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE + labObjCurve.curves[i].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows go upward from 10 pixels above −oldHeight, 15 pixels apart.
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, (-oldHeight + 10) + 15 * i);
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().text =
                    labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().color =
                    labObjCurve.curves[i].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        //右下角
        else if (labObjCurve.strShowWhere == CurveConstCopyFromSign.STR_PANEL_WV_POS_RIGHT_BOTTOM)
        {
            float fMaxDistanceX = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(false);
                gmeCurveToggle.name = CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE + labObjCurve.curves[i].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().text =
                    labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().color =
                    labObjCurve.curves[i].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                //调整宽度meta判定
                float fDistanceX = Lab3D.GetChildGameObjectByName(gmeCurveToggle,
                    CurveConstCopyFromSign.STR_PANEL_WV_KEY_TEXT_KEY).GetComponent<Text>().preferredWidth;
                if (fDistanceX > fMaxDistanceX)
                {
                    fMaxDistanceX = fDistanceX;
                }
            }

            //调整bodyui的右侧 valueui的左侧 在此时具有统一性
            int iCurveCountShow = 0;
            // Same right-edge formula with an 18-pixel margin, stacked upward from the bottom;
            // unlike the top-right layout, labels keep their size and font here.
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_PANEL_WV_KEY_TOGGLE))
                {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(oldWidth - fMaxDistanceX * 0.6f * 1.2f - 18, (-oldHeight + 10) + 15 * iCurveCountShow);
                    iCurveCountShow++;
                }
            }
        }
    }

    /// <summary>
    /// 重新刷新背景坐标系网格
    /// </summary>
    private void ReFreshGrid()
    {
        //背景与坐标轴着色
        gmePanelBody.GetComponent<Image>().color = new Color(0, 0, 0, 75f / 255);
        // The body and panel backgrounds get fixed translucent black. The axes, handles and names
        // take labObjCurve.colFront.
        gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 36f / 255);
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

        //单位像素坐标
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // The handles sit one unit from the origin, which is why the tick marks below skip index
        // 1.
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //销毁所有已有网格与刻度
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Horizontal grid lines and y-axis ticks live under gmePanelX together with the x tick
            // labels; vertical lines and x-axis ticks live under gmePanelY with the y tick labels.
            // Each parent is therefore swept for both its grid prefixes and its label prefix.
            string strChildName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X) ||
                strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_CS_X))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X_NUM))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strChildName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y) ||
                strChildName.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_CS_Y))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y_NUM))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The grid is bounded by the cached body size, not the live rect.
        float width = oldWidth;
        float height = oldHeight;
        Color colSubGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
        Color colGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

        #region 外观相关Y
        //从可视区域底部开始，逐单位创建水平网格与y刻度
        bool isFirst = true;
        // k runs over whole units covering the visible height, and the cast truncates the start
        // toward zero. With height 300, centerY −50 and 50 pixels per unit, the start is (50 −
        // 150) / 50 = −2, and the test 150 − 50 + 50k ≤ 300 stops after k = 4.
        for (int k = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY);
             height / 2 + centerY + labObjCurve.fScalePixelY * k <= height; k++)
        {
            //最下方单位格向下的子分割
            if (isFirst)
            {
                // The lowest unit also gets nine tenth-unit lines below it, filling the band under
                // the first full line.
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelXSubx = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelXSubx.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X + k;
                        gmePanelXSubx.SetActive(true);
                        gmePanelXSubx.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelXSubx.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelXSubx.GetComponent<Image>().color = colSubGrid;
                        gmePanelXSubx.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10 * m);
                        gmePanelXSubx.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmePanelXSubx.transform.localPosition = new Vector3(gmePanelXSubx.transform.localPosition.x, gmePanelXSubx.transform.localPosition.y, 0);
                    }
                }
            }

            // At k = 0 the axis bar itself is the line, so only the sub-lines above it are made.
            if (k == 0)
            {
                //原点处只生成子分割
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelXSubx = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelXSubx.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X + k;
                        gmePanelXSubx.SetActive(true);
                        gmePanelXSubx.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelXSubx.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelXSubx.GetComponent<Image>().color = colSubGrid;
                        gmePanelXSubx.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * m);
                        gmePanelXSubx.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmePanelXSubx.transform.localPosition = new Vector3(gmePanelXSubx.transform.localPosition.x, gmePanelXSubx.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //创建表格
                GameObject gmePanelXGrid = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmePanelXGrid.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X + k;
                gmePanelXGrid.SetActive(true);
                gmePanelXGrid.transform.SetParent(gmePanelXSub.transform.parent);
                gmePanelXGrid.transform.localScale = new Vector3(1, 1, 1);
                gmePanelXGrid.GetComponent<Image>().color = colGrid;
                // Placed relative to the x axis bar, which Update already keeps at centerY, so
                // only fScalePixelY × k is needed.
                gmePanelXGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k);
                gmePanelXGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                gmePanelXGrid.transform.localPosition = new Vector3(gmePanelXGrid.transform.localPosition.x, gmePanelXGrid.transform.localPosition.y, 0);

                //生成子分割
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelXSubx = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelXSubx.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X + k;
                        gmePanelXSubx.SetActive(true);
                        gmePanelXSubx.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelXSubx.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelXSubx.GetComponent<Image>().color = colSubGrid;
                        gmePanelXSubx.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10 * m);
                        gmePanelXSubx.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmePanelXSubx.transform.localPosition = new Vector3(gmePanelXSubx.transform.localPosition.x, gmePanelXSubx.transform.localPosition.y, 0);
                    }
                }
            }
            else if (k != 1)
            {
                //不显示网格时只在坐标轴上画刻度点
                GameObject gmePanelXDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // Without grid lines, a tick mark goes on the y axis at every unit except 0, where
                // the axis bar is, and 1, where the scale handle is. It is shifted to centerX + 1
                // because its parent is the x axis bar.
                gmePanelXDot.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_CS_X + k;
                gmePanelXDot.SetActive(true);
                gmePanelXDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmePanelXDot.transform.localScale = new Vector3(1, 1, 1);
                gmePanelXDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmePanelXDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * k);
                gmePanelXDot.transform.localPosition = new Vector3(gmePanelXDot.transform.localPosition.x, gmePanelXDot.transform.localPosition.y, 0);
            }

            //创建y刻度字体
            GameObject gmePanelYSubyNumber = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmePanelYSubyNumber.SetActive(true);
            gmePanelYSubyNumber.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_X_NUM + k;
            gmePanelYSubyNumber.transform.SetParent(textYNumber.transform.parent);
            gmePanelYSubyNumber.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // Labels sit under the y axis bar, whose vertical position does not follow centerY, so
            // −height/2 + centerY is added to the unit offset; they are set 9 pixels lower and 4
            // to the left.
            gmePanelYSubyNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * k);
            gmePanelYSubyNumber.GetComponent<Text>().color = labObjCurve.colFront;
            float fNumY = k * labObjCurve.fScaleY;
            // The label value is k × fScaleY. Steps under 0.1 use the DECIMAL_MODE_NORMAL_2
            // format, and 0 always prints plainly; this 0 is the only origin label.
            if (labObjCurve.fScaleY < 0.1 && k != 0)
            {
                gmePanelYSubyNumber.GetComponent<Text>().text = fNumY.ToString(ValueConstCopyFromSign.DECIMAL_MODE_NORMAL_2);
            }
            else
            {
                gmePanelYSubyNumber.GetComponent<Text>().text = fNumY.ToString();
            }
            gmePanelYSubyNumber.transform.localPosition = new Vector3(gmePanelYSubyNumber.transform.localPosition.x, gmePanelYSubyNumber.transform.localPosition.y, 0);
        }
        #endregion

        #region 外观相关X
        //从可视区域左侧开始，逐单位创建竖直网格与x刻度
        isFirst = true;
        // The same unit walk horizontally. With width 400, centerX −85 and 50 pixels per unit, i
        // starts at (int)((85 − 200) / 50) = (int)(−2.3) = −2 and ends at 5, because 200 − 85 +
        // 50i ≤ 400 means i ≤ 5.7.
        for (int i = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX);
             width / 2 + centerX + labObjCurve.fScalePixelX * i <= width; i++)
        {
            //最左侧单位格向左的子分割
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelYSuby = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelYSuby.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y + i;
                        gmePanelYSuby.SetActive(true);
                        gmePanelYSuby.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelYSuby.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelYSuby.GetComponent<Image>().color = colSubGrid;
                        gmePanelYSuby.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10 * m, 0);
                        gmePanelYSuby.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            // At i = 0 the vertical axis bar is the line, so only the sub-lines to its right are
            // made.
            if (i == 0)
            {
                //原点处只生成子分割
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelYSuby = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelYSuby.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y + i;
                        gmePanelYSuby.SetActive(true);
                        gmePanelYSuby.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelYSuby.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelYSuby.GetComponent<Image>().color = colSubGrid;
                        gmePanelYSuby.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * m, 0);
                        gmePanelYSuby.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                        gmePanelYSuby.transform.localPosition = new Vector3(gmePanelYSuby.transform.localPosition.x, gmePanelYSuby.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //创建表格
                GameObject gmePanelYGrid = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmePanelYGrid.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y + i;
                gmePanelYGrid.SetActive(true);
                gmePanelYGrid.transform.SetParent(gmePanelYSub.transform.parent);
                gmePanelYGrid.transform.localScale = new Vector3(1, 1, 1);
                gmePanelYGrid.GetComponent<Image>().color = colGrid;
                gmePanelYGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0);
                gmePanelYGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                gmePanelYGrid.transform.localPosition = new Vector3(gmePanelYGrid.transform.localPosition.x, gmePanelYGrid.transform.localPosition.y, 0);

                //生成子分割
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmePanelYSuby = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelYSuby.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y + i;
                        gmePanelYSuby.SetActive(true);
                        gmePanelYSuby.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelYSuby.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelYSuby.GetComponent<Image>().color = colSubGrid;
                        gmePanelYSuby.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * m, 0);
                        gmePanelYSuby.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                        gmePanelYSuby.transform.localPosition = new Vector3(gmePanelYSuby.transform.localPosition.x, gmePanelYSuby.transform.localPosition.y, 0);
                    }
                }
            }
            else if (i != 1)
            {
                //不显示网格时只在坐标轴上画刻度点
                GameObject gmePanelYDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                // Tick marks on the x axis skip units 0 and 1, as on the y axis; they sit at
                // centerY + 1 because their parent is the y axis bar.
                gmePanelYDot.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_CS_Y + i;
                gmePanelYDot.SetActive(true);
                gmePanelYDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmePanelYDot.transform.localScale = new Vector3(1, 1, 1);
                gmePanelYDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmePanelYDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1);
                gmePanelYDot.transform.localPosition = new Vector3(gmePanelYDot.transform.localPosition.x, gmePanelYDot.transform.localPosition.y, 0);
            }

            //创建x刻度字体，原点处不重复显示
            if (i != 0)
            {
                // The origin is labelled once by the y labels, so x labels skip i = 0.
                GameObject gmePanelXSubxNumber = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmePanelXSubxNumber.SetActive(true);
                gmePanelXSubxNumber.name = CurveConstCopyFromSign.STR_CURVE_BODY_GRID_Y_NUM + i;
                gmePanelXSubxNumber.transform.SetParent(textXNumber.transform.parent);
                gmePanelXSubxNumber.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                // Under the x axis bar, whose horizontal position does not follow centerX, so
                // −width/2 + centerX is added; the label sits 4 pixels below the axis.
                gmePanelXSubxNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * i, -4);
                gmePanelXSubxNumber.GetComponent<Text>().color = labObjCurve.colFront;
                float fNumX = i * labObjCurve.fScaleX;
                gmePanelXSubxNumber.GetComponent<Text>().text = fNumX.ToString();
                gmePanelXSubxNumber.transform.localPosition = new Vector3(gmePanelXSubxNumber.transform.localPosition.x, gmePanelXSubxNumber.transform.localPosition.y, 0);
            }
        }
        #endregion
    }

    private void OnDestroy()
    {
        // Unregisters the curve object that Awake added.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #region record

    /// <summary>
    /// Record按钮绑定
    /// </summary>
    public void OnButtonRecordClick()
    {
        //录制中不响应
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        //状态变更按键变更
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            // From stopped: realtime data is cleared and ReFreshCurveBL removes the old drawings
            // before sampling starts, while table curves keep their data; fRecordTime starts at 0.
            case 0:
                {
                    for (int i = 0; i < labObjCurve.curves.Count; i++)
                    {
                        if (labObjCurve.curves[i].strDataSourceType == CurveConstCopyFromSign.STR_DATASOURCE_REALTIME)
                        {
                            labObjCurve.curves[i].curveDatas.Clear();
                        }
                    }
                    ReFreshCurveBL();
                    labObjCurve.iRecordState = 1;
                    fStartRecordTime = Time.time;
                    fRecordTime = Time.time - fStartRecordTime;
                    break;
                }
            // From paused: recording resumes and the start time moves forward by the pause length.
            // Paused at 10 s and resumed at 14 s adds 4, so fRecordTime continues from where it
            // stopped.
            case 2:
                {
                    labObjCurve.iRecordState = 1;
                    float time = Time.time - fPauseRecordTime;//暂停时间
                    fStartRecordTime += time;
                    break;
                }
        }
    }

    /// <summary>
    /// Pause按钮绑定
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // Switches between recording and paused and sets the button label to Continue or Pause; in
        // the stopped state only the button flags change.
        switch (labObjCurve.iRecordState)
        {
            case 1:
                {
                    textButtonPause.text = "Continue";
                    labObjCurve.iRecordState = 2;
                    fPauseRecordTime = Time.time;
                    break;
                }
            case 2:
                {
                    textButtonPause.text = "Pause";
                    labObjCurve.iRecordState = 1;
                    // Same start-time shift as resuming through Record.
                    float time = Time.time - fPauseRecordTime;//暂停时间
                    fStartRecordTime += time;
                    break;
                }
        }
    }

    /// <summary>
    /// Stop按钮绑定
    /// </summary>
    public void OnButtonStopClick()
    {
        //设置高级设定为合法状态
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stops from either recording or paused. The recorded data is kept and the buttons return
        // to the idle set.
        switch (labObjCurve.iRecordState)
        {
            case 1:
            case 2:
                {
                    labObjCurve.iRecordState = 0;
                    break;
                }
        }
    }
    #endregion

    public void OnButtonClearClick()
    {
        //先把所有物体都删除
        int temp = 0;
        // temp keeps the matched index while i is stepped back, so the same index is checked again
        // after the destroy.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_DATA_KEY))
            {
                temp = i;
                i--;
                DestroyImmediate(gmePanelBody.transform.GetChild(temp).gameObject);
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(CurveConstCopyFromSign.STR_CURVE_DATA_DOT_PREFIX))
            {
                temp = i;
                i--;
                DestroyImmediate(gmePanelBody.transform.GetChild(temp).gameObject);
            }
        }

        // Empties the data of every curve, realtime and table alike; ReFreshCurveBL then removes
        // the realtime drawings.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
        ReFreshCurveBL();
    }

    public void OnButtonSettingClick()
    {
        // Opens the settings panel under the object with that name. The check below creates
        // nothing when a child starting with STR_BUTTON_SETTING already exists, so repeated clicks
        // do not stack panels.
        GameObject gmePanelSetting = GameObject.Find(CurveConstCopyFromSign.STR_PANEL_SETTING_NAME);
        GameObject childObject = Lab3D.GetChildGameObjectStartsWith(gmePanelSetting, CurveConstCopyFromSign.STR_BUTTON_SETTING);

        //开始判空
        if (childObject == null)
        {
            GameObject prefab = Instantiate(Resources.Load(CurveConstCopyFromSign.STR_PREFAB_PANEL_CURVE_SETTING), Vector3.zero, Quaternion.identity) as GameObject;
            prefab.name = CurveConstCopyFromSign.STR_BUTTON_SETTING;
            prefab.transform.SetParent(gmePanelSetting.transform);
            // The scale is base / current, cancelling the panel form scale: base 1 and current 2
            // give 0.5.
            prefab.transform.localScale = new Vector3(
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            prefab.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            // The settings panel gets this same LabObjectCurve and this panel, so its edits change
            // the data this panel draws.
            prefab.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            prefab.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    public void OnButtonRefreshClick()
    {
        // The grid comes first, then toggles, table dots (with any DrawLine line), realtime curves
        // and finally z flattening.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
        SetZZero();
    }

    public void SetZZero()
    {
        // Sets local z to 0 for the body's own children and for the children of its first two
        // children; GetChild(1) needs the body to have at least two children.
        for (int i = 0; i < gmePanelBody.transform.GetChild(0).childCount; i++)
        {
            gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition = new Vector3(
            gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition.x,
            gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition.y,
            0
            );
        }
        //display前面设置图层
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            gmePanelBody.transform.GetChild(i).transform.localPosition = new Vector3(
            gmePanelBody.transform.GetChild(i).transform.localPosition.x,
           gmePanelBody.transform.GetChild(i).transform.localPosition.y,
           0
           );
        }
        for (int j = 0; j < gmePanelBody.transform.GetChild(1).childCount; j++)
        {
            gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition = new Vector3(
            gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition.x,
            gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition.y,
            0);
        }
    }
}
