/*
 * Draws a live data plot on a Unity UI panel, with a panable, zoomable grid, per-curve show
 * toggles and time-based recording controls. Awake creates a LabObjectCurve that holds all
 * settings and data, and registers it in Lab3D.labObjs; OnDestroy removes it again. Every redraw
 * deletes the panel's child objects by name prefix and instantiates fresh copies of the template
 * dot, line, gridline and label objects. Drag handlers change centerX/centerY or the pixel scales
 * and then call the refresh methods directly, while size changes and toggle clicks are picked up
 * in Update. While the record state is 1, Update samples lab variables into "时间" curves and draws
 * only the newest segment, so ReFreshCurveBL is what rebuilds those curves in full.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using static LabProgram;



public class _PanelCurveObject_S : MonoBehaviour
{
    public GameObject gmePanelBody;//数据绘制区
    public GameObject gmePanelX;//X轴
    public GameObject gmePanelY;//Y轴
    public GameObject gmePanelXCross;//X轴原点
    public GameObject gmePanelYCross;//Y轴原点
    public GameObject gmePanelXSub;//X刻度大区
    public GameObject gmePanelYSub;//Y刻度大区
    public GameObject gmePanelXSubDot;//X刻度小区
    public GameObject gmePanelYSubDot;//Y刻度小区
    public Text textX;
    public Text textY;
    public Text textXNumber;//x轴上的刻度数字
    public Text textYNumber;//y轴上的刻度数字
    public GameObject gmePixelScaleX;//X像素缩放控件
    public GameObject gmePixelScaleY;//Y像素缩放控件
    public GameObject gmeToggleIsShow;//◇是否显示数据列表中的数据
    public GameObject gmePanelBaseLine;//基线
    public GameObject gmePanelBaseDot;//基点

    public GameObject gmeButtonRecord;//按钮 开始绘制
    public GameObject gmeButtonPause;//按钮 暂停绘制
    public Text textButtonPause;
    public GameObject gmeButtonStop;//按钮 结束绘制
    public GameObject gmeButtonSetting;//按钮 设置

    /// <summary>
    /// Origin of the data coordinates, as an offset from the drawing area's centre in its anchored
    /// space. The axes, the grid and every plotted point are shifted by this value.
    /// </summary>
    public float centerX;//可视范围的中心在世界中的X坐标
    public float centerY;//可视范围的中心在世界中的Y坐标
    /// <summary>
    /// Holds two different things: during a pan it is the centre minus the pointer position at
    /// press, and during an X scale drag it is the pointer position at press.
    /// </summary>
    public float relativeX;//用于坐标移动的相对坐标
    public float relativeY;//用于坐标移动的相对坐标

    /// <summary>
    /// Pixel scale captured when a scale drag begins, so each drag frame applies the whole pointer
    /// offset to this fixed base and does not add it up frame by frame.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last known size of the drawing area. Update compares it each frame to detect resizes, and
    /// ReFreshGrid and ReFreshCurveList use it for layout.
    /// </summary>
    private float oldWidth;
    private float oldHeight;


    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum real-time gap between two samples. Update compares it with
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float fStepTimeForRecord;//记录时间间隔
    private float fOldTime;//记录的时间判断
    /// <summary>
    /// Elapsed recording time in seconds, with paused spans excluded through the shifts applied to
    /// fStartRecordTime.
    /// </summary>
    private float fRecordTime;//记录的时间
    private float fStartRecordTime;
    private float fPauseRecordTime;



    /// <summary>
    /// Set by OnIsShowToggleChanged so that the full redraw happens on the next Update, not inside
    /// the toggle callback.
    /// </summary>
    private bool isToggleChanged;

    private bool isDraging;

    //--------------------------------
    /// <summary>
    /// 创建方法
    /// </summary>
    void Awake()
    {
        // Every instance gets this same fixed name, and Start then renames the object from
        // labObjCurve.name.
        name = "LabPanelCurveObject(Clone)";

        //初始化labObjCurve
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = this.gameObject;
        // Stores the outer panel size, not the drawing area size. Update refreshes these two
        // values when the drawing area is resized.
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        // Registers the curve data in the shared list. OnDestroy removes the same instance, so the
        // two must stay paired.
        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
    /// <summary>
    /// 开始方法
    /// </summary>
    public void Start()
    {
        //初始化
        labObjCurve.iRecordState = 0;

        // Reapplies the position held in labObjCurve. Awake copied it from this RectTransform, so
        // any value written into labObjCurve before Start takes effect here.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        (labObjCurve.gmeObj).name = labObjCurve.name;

        // Seeds the size used for change detection. Without it, the first Update would compare
        // against 0 and redraw everything a second time.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The view centre is taken from the stored curve object, so a saved pan offset is restored
        // before the first draw.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        // First full draw, in the order grid, toggle list, "全部" curves, "时间" curves.
        OnButtonRefreshClick();
    }

    //-------------------------------------------------
    private void Update()
    {
        // The panel position is copied back every frame so that labObjCurve always holds where the
        // panel currently sits.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        //坐标轴跟随原点移动
        RectTransform rectPanelX = gmePanelX.GetComponent<RectTransform>();
        // The X axis keeps its own x and moves vertically to centerY, and the Y axis moves
        // horizontally to centerX, so both axes pass through the data origin.
        rectPanelX.anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        RectTransform rectPanelY = gmePanelY.GetComponent<RectTransform>();
        rectPanelY.anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // State 1 is the only state that samples. OnButtonPauseClick sets 2 and OnButtonStopClick
        // sets 0.
        if (labObjCurve.iRecordState == 1)
        {
            //记录时间
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                // The gap is measured in real time, while the sample timestamp below uses
                // Time.time, which the pause and resume handlers shift.
                fOldTime = Time.realtimeSinceStartup;
                // Example: recording started at Time.time 5 with no pauses, and a sample taken at
                // 8.5 gets fRecordTime 3.5.
                fRecordTime = Time.time - fStartRecordTime;

                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    // Only curves fed by time are sampled here. "全部" curves are drawn from
                    // existing data by ReFreshCurveTable.
                    if (labObjCurve.curves[i].strDataSourceType != "时间")
                        continue;

                    var curveData = new LabObjectCurve.Curve.CurveData();

                    if (labObjCurve.curves[i].strNameX == "时间")
                    {
                        // An axis named "时间" receives the elapsed recording time, so a curve with
                        // X "时间" and Y set to a variable plots that variable over time.
                        curveData.fDataX = fRecordTime;
                    }
                    else
                    {
                        // An axis named "时间" takes the record time. Any other name is looked up
                        // among the lab variables, and an unknown name records 0. A value that
                        // is not numeric also records 0.
                        int indexX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                        if (indexX == -1)
                            curveData.fDataX = 0;
                        else
                            float.TryParse(LabProgram.BLs[indexX].strValue, out curveData.fDataX);
                    }

                    // The Y axis follows the same rule as X: "时间" takes the time, a known variable
                    // takes its parsed value, and an unknown name takes 0.
                    if (labObjCurve.curves[i].strNameY == "时间")
                    {
                        curveData.fDataY = fRecordTime;
                    }
                    else
                    {
                        int indexY = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                        if (indexY == -1)
                            curveData.fDataY = 0;
                        else
                            float.TryParse(LabProgram.BLs[indexY].strValue, out curveData.fDataY);
                    }

                    // fTime is stored separately from the X and Y values, so the timestamp
                    // survives even when neither axis is "时间".
                    curveData.fTime = fRecordTime;
                    labObjCurve.curves[i].curveDatas.Add(curveData);

                    // The count after the append tells a first sample apart from later ones. Later
                    // samples draw only the segment from the previous point.
                    int MAX_POINT_NUM = labObjCurve.curves[i].curveDatas.Count;

                    //第一个数据点
                    if (MAX_POINT_NUM == 1)
                    {
                        // A single point cannot form a segment, so only a dot is drawn, and only
                        // if the draw type contains "节" and the curve is shown.
                        float posx0 = labObjCurve.curves[i].curveDatas[0].fDataX;
                        float posy0 = labObjCurve.curves[i].curveDatas[0].fDataY;
                        //将数据点的位置转化为屏幕上的位置
                        posx0 = posx0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        posy0 = posy0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        if (labObjCurve.curves[i].strDrawType.Contains("节") && labObjCurve.curves[i].isShow)
                        {
                            GameObject dot = Instantiate(gmePanelBaseDot);
                            dot.SetActive(true);
                            dot.name = "时间节线_" + labObjCurve.curves[i].strShowName + "_" + 0;
                            dot.transform.SetParent(gmePanelBody.transform);
                            dot.transform.localScale = new Vector3(1, 1, 1);
                            dot.transform.Rotate(new Vector3(0, 0, 45f));
                            dot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            dot.GetComponent<RectTransform>().anchoredPosition = new Vector3(posx0, posy0);
                        }
                    }

                    if (MAX_POINT_NUM > 1)
                    {
                        // The second-to-last and last samples are the endpoints of the new
                        // segment. Earlier segments are already on screen.
                        float posx1 = labObjCurve.curves[i].curveDatas[MAX_POINT_NUM - 2].fDataX;
                        float posy1 = labObjCurve.curves[i].curveDatas[MAX_POINT_NUM - 2].fDataY;

                        float posx2 = labObjCurve.curves[i].curveDatas[MAX_POINT_NUM - 1].fDataX;
                        float posy2 = labObjCurve.curves[i].curveDatas[MAX_POINT_NUM - 1].fDataY;
                        //将数据点的位置转化为屏幕上的位置
                        posx1 = posx1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        posy1 = posy1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        posx2 = posx2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        posy2 = posy2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // Visibility is tested against the current drawing area rect, centred on
                        // 0, so ±width/2 are its edges.
                        Rect rectCur = gmePanelBody.GetComponent<RectTransform>().rect;
                        float width = rectCur.width;
                        float height = rectCur.height;

                        //两点同在可视范围的一侧时不绘制
                        if ((posx1 < -width / 2 && posx2 < -width / 2) || (posx1 > width / 2 && posx2 > width / 2))
                            continue;
                        if ((posy1 < -height / 2 && posy2 < -height / 2) || (posy1 > height / 2 && posy2 > height / 2))
                            continue;

                        if (labObjCurve.curves[i].strDrawType.Contains("节") && labObjCurve.curves[i].isShow)
                        {
                            GameObject dot = Instantiate(gmePanelBaseDot);
                            dot.SetActive(true);
                            dot.name = "时间节线_" + labObjCurve.curves[i].strShowName + "_" + 0;
                            dot.transform.SetParent(gmePanelBody.transform);
                            dot.transform.localScale = new Vector3(1, 1, 1);
                            dot.transform.Rotate(new Vector3(0, 0, 45f));
                            dot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            dot.GetComponent<RectTransform>().anchoredPosition = new Vector3(posx2, posy2);
                        }

                        if (labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
                        {
                            GameObject gmeBL = Instantiate(gmePanelBaseLine);
                            gmeBL.SetActive(true);
                            // The "时间曲线_" prefix lets ReFreshCurveBL find and delete these lines
                            // before it redraws the time curves.
                            gmeBL.name = "时间曲线_" + labObjCurve.curves[i].strShowName + "_" + MAX_POINT_NUM;
                            gmeBL.transform.SetParent(gmePanelBody.transform);
                            gmeBL.transform.localScale = new Vector3(1, 1, 1);

                            // Example: from (0,0) to (30,40), the line image gets width 50 and
                            // height 1.3 and is rotated by the angle of that vector.
                            float deltaX = posx2 - posx1;
                            float deltaY = posy2 - posy1;

                            float radius = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                            float angle = Math3D.XYToRad(deltaX, deltaY);
                            gmeBL.GetComponent<RectTransform>().sizeDelta = new Vector2(radius, 1.3f);

                            // The rotation is reset first, because Rotate is relative and the
                            // template's own rotation would otherwise be added.
                            gmeBL.transform.rotation = Quaternion.identity;
                            // Mathf.Rad2Deg converts radians to degrees, since Rotate takes degrees.
                            gmeBL.transform.Rotate(new Vector3(0, 0, angle * Mathf.Rad2Deg));

                            gmeBL.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            // The image is centred on the midpoint of the two endpoints, so after
                            // rotation its ends touch both points.
                            gmeBL.GetComponent<RectTransform>().anchoredPosition = new Vector3((posx1 + posx2) * 0.5f, (posy1 + posy2) * 0.5f);
                        }
                    }
                }
            }
        }

        //绘图区域大小改变以后 重新绘制
        var rectTrans = gmePanelBody.GetComponent<RectTransform>();
        // A size change forces a full redraw, because gridline lengths, label positions and the
        // toggle layout all depend on the area size.
        if (oldWidth != rectTrans.rect.width || oldHeight != rectTrans.rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The outer panel size is stored, not the body size, which matches what Awake stored.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

            // The current pan centre is saved back so it persists with the curve object.
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();

            isToggleChanged = false;
        }
    }

    //--------------------------------

    /// <summary>
    /// 单击括展按钮后的调用方法
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        // Records in the shared Lab3D state that a control on this panel is being pressed.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        // Dividing by lossyScale turns screen pixels into the panel's local units. Keeping this
        // difference makes the origin move by exactly the pointer delta.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }
    /// <summary>
    /// 拖动括展按钮后的调用方法
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        // Example: centre 20 at press with the pointer at 100 gives relativeX −80; the pointer at
        // 130 then gives centre 50, a 30-unit pan.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        // The new centre is written to labObjCurve at once so that saves and the settings panel
        // see it.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // The toggle list does not depend on the centre, so ReFreshCurveList is not called while
        // panning.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }


    /// <summary>
    /// X轴像素缩放按钮按下  按键事件
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        // Pointer position at press, in panel units, used as the zero point of the drag.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;

        // Base value for the whole drag, so repeated drag events do not add up.
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    /// <summary>
    /// X轴像素缩放按钮移动 移动事件
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        //手动计算距离
        float posOffset = Input.mousePosition.x / transform.lossyScale.x;
        //像素疏密度赋值
        labObjCurve.fScalePixelX = fOldScalePixelX + (posOffset - relativeX);

        // The scale is kept at 10 pixels or more per grid step. Example: base 50 dragged 60 units
        // left gives −10, which is clamped to 10.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        print(labObjCurve.fScalePixelX);
        // Changing the pixel scale moves every plotted point and gridline, so the grid and both
        // curve kinds are redrawn.
        ReFreshGrid();
        ReFreshCurveTable();

        ReFreshCurveBL();
    }


    /// <summary>
    /// Y轴像素缩放按钮按下  按键事件
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        // Same scheme as the X scale drag, on the vertical axis.
        relativeY = Input.mousePosition.y / transform.lossyScale.y;

        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// Y轴像素缩放按钮移动 移动事件
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        //手动计算距离
        float posOffset = Input.mousePosition.y / transform.lossyScale.y;
        //像素疏密度赋值
        labObjCurve.fScalePixelY = fOldScalePixelY + (posOffset - relativeY);

        // Same floor of 10 as the X scale, which keeps the grid loop from producing huge line
        // counts.
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }

        ReFreshGrid();
        ReFreshCurveTable();

        ReFreshCurveBL();
    }

    /// <summary>
    /// 单击降维物体上的toggle
    /// </summary>
    public void OnToggleDown()
    {
        // Only marks this panel as pressed. The visibility change itself arrives through
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }



    /// <summary>
    /// 是否启用的Toggle的调用方法
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        // The n-th "数据_" child is mapped to curves[n], which relies on ReFreshCurveList creating
        // toggles in curve order. If there are more such children than curves, the index runs past
        // the list.
        int i = 0;
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("数据_"))
            {
                labObjCurve.curves[i].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }
        // The redraw is deferred to Update through this flag.
        isToggleChanged = true;
    }
    /// <summary>
    /// 刷新曲线绘图
    /// </summary>
    public void ReFreshCurveTable()
    {
        // DestroyImmediate removes the child at once and shifts later siblings down, so i--
        // revisits the same slot. Plain Destroy would leave the child in place during the loop.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("曲线_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("节线_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Redraws every shown curve whose source is "全部" from its full data list: a dot per point
        // and a line between consecutive points.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (labObjCurve.curves[i].isShow == false)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "全部")
                continue;

            // This start value is only read once j is above 0, and by then it holds the previous
            // point.
            float curPosX = 0;
            float curPosY = 0;

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float posx = labObjCurve.curves[i].curveDatas[j].fDataX;
                float posy = labObjCurve.curves[i].curveDatas[j].fDataY;
                posx = posx * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                posy = posy * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                GameObject dot = Instantiate(gmePanelBaseDot);
                dot.SetActive(true);
                // The "曲线_" and "节线_" prefixes are what this method and OnButtonClearClick delete.
                dot.name = "曲线_" + labObjCurve.curves[i].strShowName + "_" + j;
                dot.transform.SetParent(gmePanelBody.transform);
                dot.transform.localScale = new Vector3(1, 1, 1);
                dot.transform.Rotate(new Vector3(0, 0, 45f));
                dot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                dot.GetComponent<RectTransform>().anchoredPosition = new Vector3(posx, posy);

                // The first point has no predecessor, so lines begin at the second point. A curve
                // with one point shows only a dot.
                if (j > 0)
                {
                    GameObject curveCur = Instantiate(gmePanelBaseLine);
                    curveCur.SetActive(true);
                    curveCur.name = "节线_" + labObjCurve.curves[i].strShowName + "_" + j;
                    curveCur.transform.SetParent(gmePanelBody.transform);
                    curveCur.transform.localScale = new Vector3(1, 1, 1);

                    float posOffX = posx - curPosX;
                    float posOffY = posy - curPosY;

                    float scaleCur = Mathf.Sqrt(posOffX * posOffX + posOffY * posOffY);
                    float angleCur = Math3D.XYToRad(posOffX, posOffY);
                    curveCur.GetComponent<RectTransform>().sizeDelta = new Vector2(scaleCur, 1.3f);
                    curveCur.transform.rotation = Quaternion.identity;
                    curveCur.transform.Rotate(new Vector3(0, 0, angleCur * Mathf.Rad2Deg));
                    curveCur.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    curveCur.GetComponent<RectTransform>().anchoredPosition = new Vector3((posx + curPosX) * 0.5f, (posy + curPosY) * 0.5f);
                }

                // The current mapped position becomes the start of the next segment.
                curPosX = posx;
                curPosY = posy;
            }
        }
    }
    /// <summary>
    /// 刷新基线
    /// </summary>
    private void ReFreshCurveBL()
    {
        // Removes all dots and lines before redrawing, so one refresh never leaves duplicates.
        // What ReFreshCurveTable drew is named apart and is kept.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Only "时间" drawings are removed. "曲线_" and "节线_" objects from ReFreshCurveTable are
            // left in place.
            string strName = gmePanelBody.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("时间曲线_") || strName.StartsWith("时间节线_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (labObjCurve.curves[i].isShow == false)
                continue;
            if (labObjCurve.curves[i].strDataSourceType != "时间")
                continue;
            // A time curve without both axis names set is neither drawn nor sampled into visible
            // output.
            if (labObjCurve.curves[i].strNameX == string.Empty)
                continue;
            if (labObjCurve.curves[i].strNameY == string.Empty)
                continue;

            float curPosX = 0;
            float curPosY = 0;

            // Width and height give the clipping edges at ±width/2 and ±height/2, the same test
            // Update applies to new samples.
            Rect rectCur = gmePanelBody.GetComponent<RectTransform>().rect;
            float width = rectCur.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                // The previous point starts at the first sample, so the j == 0 iteration compares
                // a point with itself.
                curPosX = labObjCurve.curves[i].curveDatas[0].fDataX;
                //data  0坐处 1纵处
                curPosY = labObjCurve.curves[i].curveDatas[0].fDataY;
                curPosX = (curPosX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX);
                curPosY = (curPosY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY);
            }

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float posx = labObjCurve.curves[i].curveDatas[j].fDataX;
                float posy = labObjCurve.curves[i].curveDatas[j].fDataY;
                posx = posx * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                posy = posy * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //结点绘图代码
                if (labObjCurve.curves[i].strDrawType.Contains("节"))
                {
                    GameObject dot = Instantiate(gmePanelBaseDot);
                    dot.SetActive(true);
                    dot.name = "时间节线_" + labObjCurve.curves[i].strShowName + "_" + j;
                    dot.transform.SetParent(gmePanelBody.transform);
                    dot.transform.localScale = new Vector3(1, 1, 1);
                    dot.transform.Rotate(new Vector3(0, 0, 45f));
                    dot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    dot.GetComponent<RectTransform>().anchoredPosition = new Vector3(posx, posy);
                }

                //两点同在可视范围的一侧时不绘制
                bool isOutside = (curPosX < -width / 2 && posx < -width / 2)
                    || (curPosX > width / 2 && posx > width / 2)
                    || (curPosY < -height / 2 && posy < -height / 2)
                    || (curPosY > height / 2 && posy > height / 2);

                // j above 0 keeps the first point from drawing a zero-length line to itself.
                if (!isOutside && j > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
                {
                    GameObject curveCur = Instantiate(gmePanelBaseLine);
                    curveCur.SetActive(true);
                    curveCur.name = "时间曲线_" + labObjCurve.curves[i].strShowName + "_" + j;
                    curveCur.transform.SetParent(gmePanelBody.transform);
                    curveCur.transform.localScale = new Vector3(1, 1, 1);

                    float posOffX = posx - curPosX;
                    float posOffY = posy - curPosY;

                    float scaleCur = Mathf.Sqrt(posOffX * posOffX + posOffY * posOffY);
                    float angleCur = Math3D.XYToRad(posOffX, posOffY);
                    curveCur.transform.rotation = Quaternion.identity;
                    curveCur.transform.Rotate(new Vector3(0, 0, angleCur * Mathf.Rad2Deg));
                    curveCur.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    curveCur.GetComponent<RectTransform>().sizeDelta = new Vector2(scaleCur, 1.3f);
                    curveCur.GetComponent<RectTransform>().anchoredPosition = new Vector3((posx + curPosX) * 0.5f, (posy + curPosY) * 0.5f);
                }

                curPosX = posx;
                curPosY = posy;
            }
        }
    }
    /// <summary>
    /// 刷新曲线列表
    /// </summary>
    private void ReFreshCurveList()
    {
        // Old toggles are removed first so that a redraw never duplicates the list.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("数据_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // strShowWhere picks one of four toggle layouts. Any other value leaves the list empty.
        if (labObjCurve.strShowWhere == "显示区域")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Each curve gets a copy of the template toggle with its display name, its colour
                // and its current visibility.
                GameObject toggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);

                toggle.SetActive(true);
                toggle.name = "数据_" + labObjCurve.curves[i].strShowName;
                toggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Toggles stack downward from the top-left, 15 units apart. Example: the third
                // curve, i = 2, sits at y −40.
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                toggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "显示区域东向")
        {
            float posOffsetX = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject toggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);

                toggle.SetActive(true);
                toggle.name = "数据_" + labObjCurve.curves[i].strShowName;
                toggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                toggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                // The widest label decides the shared column x, so toggles on the right line up
                // and do not run past the right edge.
                float posOffsetTmp = Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().preferredWidth;

                if (posOffsetTmp > posOffsetX)
                    posOffsetX = posOffsetTmp;
            }

            // Second pass: with the widest label known, every "数据_" child of the drawing area is
            // moved to the right-hand column.
            int xx = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("数据_"))
                {
                    // Example: oldWidth 400 and widest label 100 give x = 400 − 72 − 18 = 310.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - posOffsetX * 0.6f * 1.2f - 18, -10 - 15 * xx);
                    xx++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "显示区域西向")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject toggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);

                toggle.SetActive(true);
                toggle.name = "数据_" + labObjCurve.curves[i].strShowName;
                toggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Toggles stack upward from the bottom edge. Example: oldHeight 300 and i = 1 give
                // y −275.
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                toggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "显示区域东南向")
        {
            float posOffsetX = 0;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject toggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);

                toggle.SetActive(true);
                toggle.name = "数据_" + labObjCurve.curves[i].strShowName;
                toggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                toggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                toggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                toggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float posOffsetTmp = Lab3D.GetChildGameObjectByName(toggle, "Label").GetComponent<Text>().preferredWidth;

                if (posOffsetTmp > posOffsetX)
                    posOffsetX = posOffsetTmp;
            }

            int xx = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("数据_"))
                {
                    // Right-hand column as in the "显示区域东向" layout, but stacked upward from the
                    // bottom.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - posOffsetX * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * xx);
                    xx++;
                }
            }
        }
    }
    /// <summary>
    /// 刷新网格
    /// </summary>
    private void ReFreshGrid()
    {
        // The drawing area takes the background colour, and the outer frame is a fixed dark gray
        // that shares the background alpha.
        gmePanelBody.GetComponent<Image>().color = labObjCurve.colBG;
        this.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, labObjCurve.colBG.a);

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

        // The scale handles sit one grid step from the origin along each axis, so dragging them
        // visibly sets the step length.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //删除上一次生成的Grid
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            string strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("子网格X_") || strName.StartsWith("刻度X_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除上一次生成的Grid
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("Y_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除上一次生成的Grid
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("子网格Y_") || strName.StartsWith("刻度Y_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除上一次生成的Grid
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("X_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Layout uses the cached size, which Start and Update keep in step with the drawing area.
        float width = oldWidth;
        float height = oldHeight;

        //画Y横向网格
        int deltay = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY);
        bool isFirst = true;
        // The loop runs while the line lies inside the area's height. With the example above,
        // indices −3 to 3 are drawn.
        for (; height / 2 + centerY + labObjCurve.fScalePixelY * deltay <= height; deltay++)
        {
            //第一条网格线下方的子网格
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        GameObject gmrGridSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmrGridSub.name = "子网格X_" + deltay;
                        gmrGridSub.SetActive(true);
                        gmrGridSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmrGridSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmrGridSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines are spaced at a tenth of a step. Example: step 50 gives
                        // offsets 5, 10 … 45.
                        gmrGridSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * deltay - labObjCurve.fScalePixelY / 10f * m);
                        gmrGridSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }

            // Index 0 gets no main gridline, only its nine sub-lines above.
            if (deltay == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int o = 1; o <= 9; o++)
                    {
                        GameObject gmrGridSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmrGridSub.name = "子网格X_" + deltay;
                        gmrGridSub.SetActive(true);
                        gmrGridSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmrGridSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmrGridSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmrGridSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * deltay + labObjCurve.fScalePixelY / 10f * o);
                        gmrGridSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                GameObject gmrGridY = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmrGridY.name = "子网格X_" + deltay;
                gmrGridY.SetActive(true);
                gmrGridY.transform.SetParent(gmePanelXSub.transform.parent);
                gmrGridY.transform.localScale = new Vector3(1f, 1f, 1f);
                gmrGridY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmrGridY.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * deltay);
                gmrGridY.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int n = 1; n <= 9; n++)
                    {
                        GameObject gmrGridSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmrGridSub.name = "子网格X_" + deltay;
                        gmrGridSub.SetActive(true);
                        gmrGridSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmrGridSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmrGridSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmrGridSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * deltay + labObjCurve.fScalePixelY / 10f * n);
                        gmrGridSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (deltay != 1)
            {
                //画刻度点
                GameObject gmr1 = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmr1.name = "刻度X_" + deltay;
                gmr1.SetActive(true);
                gmr1.transform.SetParent(gmePanelXSub.transform.parent);
                gmr1.transform.localScale = new Vector3(1f, 1f, 1f);
                gmr1.GetComponent<Image>().color = labObjCurve.colFront;
                gmr1.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * deltay);
            }

            //刻度数字
            GameObject gmrNumer = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmrNumer.SetActive(true);
            gmrNumer.name = "Y_" + deltay;
            gmrNumer.transform.SetParent(textYNumber.transform.parent);
            gmrNumer.transform.localScale = new Vector3(1f, 1f, 1f);
            // The origin label is placed 10 units lower than the others.
            if (deltay == 0)
                gmrNumer.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 19 + centerY + labObjCurve.fScalePixelY * deltay);
            else
                gmrNumer.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * deltay);
            gmrNumer.GetComponent<Text>().color = labObjCurve.colFront;
            // The label shows the value, not the pixel position. Example: index 3 with fScaleY 0.5
            // shows "1.5".
            gmrNumer.GetComponent<Text>().text = (deltay * labObjCurve.fScaleY).ToString();
        }

        //画X纵向网格
        int deltax = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX);
        isFirst = true;
        for (; width / 2 + centerX + labObjCurve.fScalePixelX * deltax <= width; deltax++)
        {
            //第一条网格线左方的子网格
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int s = 1; s <= 9; s++)
                    {
                        GameObject gmeXSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeXSub.name = "子网格Y_" + deltax;
                        gmeXSub.SetActive(true);
                        gmeXSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeXSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeXSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * deltax - labObjCurve.fScalePixelX / 10f * s, 0);
                        gmeXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            // No main line at index 0, only the sub-lines to its right.
            if (deltax == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int u = 1; u <= 9; u++)
                    {
                        GameObject gmeXSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeXSub.name = "子网格Y_" + deltax;
                        gmeXSub.SetActive(true);
                        gmeXSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeXSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeXSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * deltax + labObjCurve.fScalePixelX / 10f * u, 0);
                        gmeXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                GameObject gmeX = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeX.name = "子网格Y_" + deltax;
                gmeX.SetActive(true);
                gmeX.transform.SetParent(gmePanelYSub.transform.parent);
                gmeX.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeX.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * deltax, 0);
                gmeX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

                if (labObjCurve.isShowSubGrid)
                {
                    for (int t = 1; t <= 9; t++)
                    {
                        GameObject gmeXSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeXSub.name = "子网格Y_" + deltax;
                        gmeXSub.SetActive(true);
                        gmeXSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeXSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeXSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * deltax + labObjCurve.fScalePixelX / 10f * t, 0);
                        gmeXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (deltax != 1)
            {
                //画刻度点
                GameObject gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "刻度Y_" + deltax;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * deltax, centerY + 1);
            }

            //刻度数字
            if (deltax != 0)
            {
                GameObject gmeX0 = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeX0.SetActive(true);
                gmeX0.name = "X_" + deltax;
                gmeX0.transform.SetParent(textXNumber.transform.parent);
                gmeX0.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeX0.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * deltax, -4);
                gmeX0.GetComponent<Text>().color = labObjCurve.colFront;
                gmeX0.GetComponent<Text>().text = (deltax * labObjCurve.fScaleX).ToString();
            }
        }
    }



    /// <summary>
    /// 销毁后移去列表项
    /// </summary>
    private void OnDestroy()
    {
        // Removes this panel's curve object from the shared list that Awake added it to.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// 单击Button开始绘制曲线按扭后的调用方法
    /// </summary>
    public void OnButtonRecordClick()
    {
        // Ignored while already recording, so a second click cannot restart the timer.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        // During recording, settings and record are disabled, and pause and stop become available.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A fresh start from state 0 discards earlier time-based samples. "全部" curve data is kept.
        if (labObjCurve.iRecordState == 0)
        {
            //清除所有曲线
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "时间")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            // Redrawing after the clear removes the old "时间" drawings from the view.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            //记录开始时间
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming from pause shifts the start by the paused span, so the elapsed time
            // continues where it stopped.
            labObjCurve.iRecordState = 1;
            float timeOffset = Time.time - fPauseRecordTime;
            fStartRecordTime += timeOffset;
        }
    }
    /// <summary>
    /// 单击Button暂停录制按牛后的调用方法
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            // The same button both pauses and resumes. Its label shows the action of the next
            // click.
            textButtonPause.text = "继续录制";
            labObjCurve.iRecordState = 2;

            // The pause moment is kept so that resuming can subtract the paused span.
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停录制";
            labObjCurve.iRecordState = 1;

            // Example: start 5, pause at 8 (elapsed 3), resume at 12. The start becomes 9, so
            // elapsed is 3 again at time 12.
            float timeOffset = Time.time - fPauseRecordTime;
            fStartRecordTime += timeOffset;
        }
    }
    /// <summary>
    /// 单击Button停止绘制曲线按扭后的调用方法
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stopping returns to state 0 and keeps the samples. Only the next record click from state
        // 0 clears "时间" data.
        if (labObjCurve.iRecordState == 1)
        {
            labObjCurve.iRecordState = 0;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
            textButtonPause.text = "暂停录制";
        }
    }
    /// <summary>
    /// 单击Button清除图片曲线按扭后的调用方法
    /// </summary>
    public void OnButtonClearClick()
    {
        // Removes the "全部" drawings here, because ReFreshCurveBL deletes only "时间" objects.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("曲线_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("节线_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Clears data for every curve, whatever its source.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
        // With no data left, this call only deletes the "时间" drawings.
        ReFreshCurveBL();
    }
    /// <summary>
    /// 单击Button进入设置界面按扭后的调用方法
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gmeMainPanel = GameObject.Find("LabMainPanel");

        // Only one settings panel may exist under the main panel. A second click while one is open
        // does nothing.
        GameObject gmeTmp = Lab3D.GetChildGameObjectStartsWith(gmeMainPanel, "LabPanelCurveObjectSetting");
        if (gmeTmp != null)
        {
            return;
        }

        gmeTmp = UnityEngine.Object.Instantiate(Resources.Load("ObjectUIMethods/LabPanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;

        gmeTmp.name = "LabPanelCurveObjectSetting";

        gmeTmp.transform.SetParent(gmeMainPanel.transform);

        // The scale is the ratio of the two Lab3D form scales. Example: base 1 and current 2 give
        // 0.5 on every axis.
        gmeTmp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        gmeTmp.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // The settings panel edits the same LabObjectCurve instance, so its changes apply to this
        // plot directly.
        gmeTmp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;

        gmeTmp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }
    /// <summary>
    /// 单击Button按扭后的调用方法
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
