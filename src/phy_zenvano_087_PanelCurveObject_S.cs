/*
 * Draws an interactive chart panel for a LabObjectCurve: a grid with numbered axes, one toggle per
 * curve, and each curve's points as dots and connecting segments. Everything is built by
 * instantiating inactive templates and naming the copies with prefixes, so later refreshes can
 * find and destroy them. The grid, toggle list, table-curve and recorded-curve refreshes run
 * together, in that order, after start, on resize, on a toggle change and on the refresh button;
 * pan and scale drags rerun the grid and curve refreshes. While labObjCurve.iRecordState is 1,
 * Update samples program values into curves sourced from Lab3D.strBLPmBase and draws each new
 * segment as it arrives. The record, pause and stop buttons move that state among 0, 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Every drawing method maps a data value v to v * fScalePixel / fScale + center on each axis, so
/// fScalePixelX panel pixels stand for fScaleX data units. For example, with fScalePixelX 50,
/// fScaleX 2 and centerX -70, a data x of 4 lands at 4 * 50 / 2 - 70 = 30. centerX and centerY are
/// the origin's offset inside gmePanelBody. relativeX and relativeY are scratch values shared by
/// the pan drag and the two scale drags.
/// </summary>
public class phy_zenvano_087_PanelCurveObject_S : MonoBehaviour
{
    #region Private Variable

    #region 物体

    // 坐标面板
    public GameObject gmePanelBody;
    // X轴
    public GameObject gmePanelX;
    // Y轴
    public GameObject gmePanelY;
    // X轴星形叉
    public GameObject gmePanelXCross;
    // Y轴星形叉
    public GameObject gmePanelYCross;
    // X细格线
    public GameObject gmePanelXSub;
    // Y细格线
    public GameObject gmePanelYSub;
    // X细格线小黑点
    public GameObject gmePanelXSubDot;
    // Y细格线小黑点
    public GameObject gmePanelYSubDot;
    // X轴 Text
    public Text textX;
    // Y轴 Text
    public Text textY;
    // X轴数字 Text
    public Text textXNumber;
    // Y轴数字 Text
    public Text textYNumber;
    // X轴像素比例
    public GameObject gmePixelScaleX;
    // Y轴像素比例
    public GameObject gmePixelScaleY;
    // 显示曲线的选择框选项
    public GameObject gmeToggleIsShow;
    // 基准线
    public GameObject gmePanelBaseLine;
    // 基准点
    public GameObject gmePanelBaseDot;
    // 记录按钮
    public GameObject gmeButtonRecord;
    // 暂停按钮
    public GameObject gmeButtonPause;
    // 暂停的Text
    public Text textButtonPause;
    // 停止按钮
    public GameObject gmeButtonStop;
    // 设置按钮
    public GameObject gmeButtonSetting;
    #endregion

    #region 可修改参数

    // 坐标原点的位置x
    public float centerX;
    // 坐标原点的位置y
    public float centerY;
    // 单击时 坐标原点相对于鼠标的位置x
    public float relativeX;
    // 单击时 坐标原点相对于鼠标的位置y
    public float relativeY;
    // 单击时坐标面板的X轴比例
    private float fOldScalePixelX;
    // 单击时坐标面板的Y轴比例
    private float fOldScalePixelY;
    // 坐标面板的宽度
    private float oldWidth;
    // 坐标面板的高度
    private float oldHeight;
    // 对象
    public LabObjectCurve labObjCurve;

    #endregion

    #region 中间变量

    // 记录状态=1时 每两个坐标点之间隔多长时间记录下来
    private float fStepTimeForRecord;
    // 上一个坐标点的时间戳
    private float fOldTime;
    // 曲线记录时间
    private float fRecordTime;
    // 记录开始时间
    private float fStartRecordTime;
    // 暂停记录时的时间
    private float fPauseRecordTime;
    // 由于选框状态改变 导致显示的图像改变
    private bool isToggleChanged;
    // 是否正在拖动
    private bool isDraging;
    #endregion

    #endregion

    #region 基本参数

    /// <summary>
    /// Creates the LabObjectCurve and registers it in Lab3D.labObjs during Awake, and OnDestroy
    /// removes it again. The stored width, height and position come from this object's own
    /// RectTransform, not from gmePanelBody.
    /// </summary>
    private void Awake()
    {
        // 改名
        gameObject.name = "panelcurveobject_microKP";
        // 实例化labObjCurve
        labObjCurve = new LabObjectCurve();
        // 记录当前坐标面板和坐标轴
        labObjCurve.gmeObj = gameObject;
        // 保存当前坐标面板的宽度
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        // 保存当前坐标面板的高度
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // 添加坐标
        Lab3D.labObjs.Add(labObjCurve);
        // 记录坐标面板的原始位置
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Start applies labObjCurve.anchoredPosition and labObjCurve.name as they stand after Awake,
    /// so values written into the shared object between the two calls reach this panel. It also
    /// resets recording to idle whatever state the object held. Seeding oldWidth and oldHeight from
    /// gmePanelBody here keeps Update's resize check from firing on the first frame.
    /// </summary>
    private void Start()
    {
        // 记录状态设为不记录
        labObjCurve.iRecordState = 0;
        // 显示新得到的坐标面板
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // 改名
        labObjCurve.gmeObj.name = labObjCurve.name;
        // 保存当前坐标面板的宽度
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        // 保存当前坐标面板的高度
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // These fixed starting values for the origin and the drag offsets stay until the first
        // press or drag overwrites them. OnButtonRefreshClick below draws the grid and curves
        // around this origin.
        centerX = -73.55295f;
        centerY = -41.33201f;
        relativeX = -872.0678f;
        relativeY = -392.3221f;

        // 刷新坐标面板
        OnButtonRefreshClick();
    }

    /// <summary>
    /// Runs every frame in three stages. It keeps the two axes on the current origin, appends one
    /// sample per program-sourced curve while recording, and rebuilds everything when gmePanelBody
    /// changes size or a toggle was flipped.
    /// </summary>
    private void Update()
    {
        #region 坐标面板位置

        // 记录坐标面板的原始位置
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // X轴移动
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        // Y轴移动
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);
        #endregion

        #region 记录（记录控制）

        // 如果记录状态=正在记录 并且 超过了记录的时间间隔
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            // 记录曲线的时间戳=现在的时间戳
            fOldTime = Time.realtimeSinceStartup;
            // 曲线记录时间
            fRecordTime = Time.time - fStartRecordTime;
            // 遍历所有曲线
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                // All curves in one sampling pass share the same fRecordTime. The interval test
                // uses Time.realtimeSinceStartup, but fRecordTime is Time.time minus
                // fStartRecordTime, so a time axis follows game time and leaves out paused spans.
                var curve = labObjCurve.curves[j];
                // 只记录来源于实验程序的曲线
                if (curve.strDataSourceType != Lab3D.strBLPmBase)
                {
                    // Table-sourced curves are left alone here; only curves whose source is
                    // Lab3D.strBLPmBase gain a sample each pass.
                    continue;
                }
                // 生成一个新的坐标点
                LabObjectCurve.Curve.CurveData newData = new LabObjectCurve.Curve.CurveData();
                int indexBL;
                // x轴数据
                if (curve.strNameX == Lab3D.strCurveDataDefault)
                {
                    // x轴数据设为存储的 曲线记录时间
                    newData.fDataX = fRecordTime;
                }
                else
                {
                    // A name equal to Lab3D.strCurveDataDefault puts elapsed record time on this
                    // axis. Any other name is looked up in LabProgram.BLs, and a name that isn't
                    // found (index -1) records 0 instead of a value.
                    indexBL = LabProgram.NameToIndex(curve.strNameX);
                    // -1指未找到
                    if (indexBL == -1)
                    {
                        newData.fDataX = 0f;
                    }
                    else
                    {
                        // float.Parse reads the variable's current string value at this moment and
                        // throws if the string isn't a number in the current culture's format.
                        newData.fDataX = float.Parse(LabProgram.BLs[indexBL].strValue);
                    }
                }

                // y轴数据
                if (curve.strNameY == Lab3D.strCurveDataDefault)
                {
                    // y轴数据设为存储的 曲线记录时间
                    newData.fDataY = fRecordTime;
                }
                else
                {
                    indexBL = LabProgram.NameToIndex(curve.strNameY);
                    // -1指未找到
                    if (indexBL == -1)
                    {
                        newData.fDataY = 0f;
                    }
                    else
                    {
                        newData.fDataY = float.Parse(LabProgram.BLs[indexBL].strValue);
                    }
                }
                // 记录时间
                newData.fTime = fRecordTime;
                // 将刚生成的对象添加到列表中
                curve.curveDatas.Add(newData);

                // 第一个点
                if (curve.curveDatas.Count == 1)
                {
                    // The first sample gets only a dot, because a segment needs two points. It
                    // uses the same data-to-pixel mapping as every later point.
                    float firstX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float firstY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // A dot is drawn only when the draw-type string contains "Dot" and the curve
                    // is shown. A hidden curve still collects samples, and ReFreshCurveBL draws
                    // them once it is shown again.
                    if (curve.strDrawType.Contains("Dot") && curve.isShow)
                    {
                        GameObject gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        // The "cur_baseD_" prefix lets ReFreshCurveBL's cleanup remove these dots
                        // before it redraws the full set. The trailing 0 doesn't matter for that
                        // prefix match.
                        gmeDot.name = "cur_baseD_" + curve.strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = Vector3.one;
                        gmeDot.transform.Rotate(0f, 0f, 45f);
                        gmeDot.GetComponent<Image>().color = curve.colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstX, firstY);
                        // Resetting local z after anchoredPosition keeps the copy at z = 0 in its
                        // parent, whatever z the instantiation left.
                        gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0f);
                    }
                }

                // 从第二个点开始画线
                if (curve.curveDatas.Count > 1)
                {
                    // count is at least 2 here. The segment joins the previous sample (count - 2)
                    // to the one just added (count - 1), both converted to panel pixels below.
                    int count = curve.curveDatas.Count;
                    float lastX = curve.curveDatas[count - 2].fDataX;
                    float lastY = curve.curveDatas[count - 2].fDataY;
                    float x = curve.curveDatas[count - 1].fDataX;
                    float y = curve.curveDatas[count - 1].fDataY;
                    lastX = lastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    lastY = lastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // The panel size is read fresh on each sample because the clipping test
                    // measures from the panel's centre, spanning -width/2 to width/2 and -height/2
                    // to height/2.
                    float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    // 两个点都在坐标面板同一侧之外时不画
                    if (lastX < -fWidth / 2f && x < -fWidth / 2f
                        || lastX > fWidth / 2f && x > fWidth / 2f
                        || lastY < -fHeight / 2f && y < -fHeight / 2f
                        || lastY > fHeight / 2f && y > fHeight / 2f)
                    {
                        // When both ends lie beyond the same edge, this curve draws nothing for
                        // this sample, not even the dot. For example, lastX = -180 and x = -160 on
                        // a 300-wide panel are both past the -150 limit. A segment that only
                        // crosses an edge is still drawn whole.
                        continue;
                    }

                    if (curve.strDrawType.Contains("Dot") && curve.isShow)
                    {
                        GameObject gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        gmeDot.name = "cur_baseD_" + curve.strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = Vector3.one;
                        gmeDot.transform.Rotate(0f, 0f, 45f);
                        gmeDot.GetComponent<Image>().color = curve.colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                        gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0f);
                    }

                    if (curve.strDrawType.Contains("Line") && curve.isShow)
                    {
                        GameObject gmeLine = Instantiate(gmePanelBaseLine);
                        gmeLine.SetActive(true);
                        // Naming each segment with the sample count gives every segment of a curve
                        // its own name, still under the "cur_baseL_" prefix that ReFreshCurveBL
                        // clears.
                        gmeLine.name = "cur_baseL_" + curve.strShowName + "_" + count;
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = Vector3.one;
                        // The line image is stretched to the segment length, turned to its angle
                        // and centred at the midpoint. For kX = 30 and kY = 40 that is a 50-pixel
                        // bar, 1.3 pixels thick, rotated by whatever angle Math3D.XYToRad gives
                        // for (30, 40).
                        float kX = x - lastX;
                        float kY = y - lastY;
                        // 设置显示大小
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(kX * kX + kY * kY), 1.3f);
                        // 设置显示旋转
                        gmeLine.transform.rotation = Quaternion.identity;
                        float rotAngle = Math3D.XYToRad(kX, kY);
                        gmeLine.transform.Rotate(0f, 0f, rotAngle * Mathf.Rad2Deg);
                        // 设置显示颜色
                        gmeLine.GetComponent<Image>().color = curve.colFront;
                        // 设置显示位置
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                        gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0f);
                    }
                }
            }
        }
        #endregion

        #region 坐标面板大小变化或选框变化时刷新

        // This branch fires only when gmePanelBody's size changes, and the sizes are compared
        // exactly. labObjCurve.fWidth and fHeight then store the outer object's size, while
        // oldWidth and oldHeight keep the body's size for ReFreshGrid and ReFreshCurveList.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            //记录当前坐标面板的宽度
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            //记录当前坐标面板的高度
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            // The origin is copied into labObjCurve here and on every pan drag, so anything
            // holding the same LabObjectCurve sees the current origin.
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            // 刷新 Grid 坐标轴网格
            ReFreshGrid();
            // 刷新列表
            ReFreshCurveList();
            // 刷新坐标面板
            ReFreshCurveTable();
            // 刷新 BL 基准项，基准线
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // 刷新 Grid 坐标轴网格
            ReFreshGrid();
            // 刷新列表
            ReFreshCurveList();
            // 刷新坐标面板
            ReFreshCurveTable();
            // 刷新 BL 基准项，基准线
            ReFreshCurveBL();
            if (Instance087.instance.phygao087.IsAllowDragRefresh)
            {
                // 画线
                DrawLine();
            }
            // Clearing the flag after the rebuild means one toggle change causes one rebuild, on
            // the next frame. The resize branch takes priority, so a flag set during a resize
            // frame is handled on the following frame.
            isToggleChanged = false;
        }
        #endregion
    }

    #endregion

    #region 基本交互

    // 按下坐标面板时保存需要的参数
    public void OnCoordinatePanelDown()
    {
        // isMouseCtrlButton--鼠标控制按钮是否被按下
        Lab3D.isMouseCtrlButton = true;

        #region 保存资料

        // Converts the mouse position into panel units by dividing by lossyScale, then stores how
        // far the origin sits from it. For example, centerX = 20, mouse x = 400 and lossyScale 2
        // give relativeX = 20 - 200 = -180.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        #endregion

        // 记录被按下的控制面板
        Lab3D.gmePanelControlDown = gameObject;
    }
    // 拖拽时，变化位置
    public void OnCoordinatePanelDrag()
    {
        // The offset stays fixed while dragging, so the origin follows the mouse. Continuing the
        // example, moving the mouse to x = 460 gives centerX = 230 - 180 = 50, a shift of 30 panel
        // units for 60 screen pixels.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // 刷新 Grid 坐标轴网格
        ReFreshGrid();
        // 刷新坐标面板
        ReFreshCurveTable();
        // 刷新 BL 基准项，基准线
        ReFreshCurveBL();
        // Each drag event rebuilds the grid and the curves around the new origin. The toggle list
        // isn't rebuilt because its layout uses oldWidth, oldHeight and strShowWhere, not the
        // origin.
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            // 画线
            DrawLine();
        }
        isDraging = true;
    }
    // 拖拽X轴坐标比例条时保存需要的参数
    public void OnScalePixelXPanelDown()
    {
        // isMouseCtrlButton--鼠标控制按钮是否被按下
        Lab3D.isMouseCtrlButton = true;
        // 保存按下时鼠标的位置
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        // labObjCurve坐标面板的X轴比例
        fOldScalePixelX = labObjCurve.fScalePixelX;
        // 记录被按下的控制面板
        Lab3D.gmePanelControlDown = gameObject;
    }
    // 拖拽X轴坐标比例条时改变X轴坐标面板的比例
    public void OnScalePixelXPanelDrag()
    {
        // OnScalePixelXPanelDown reused relativeX to hold the mouse x in panel units at press
        // time, and fOldScalePixelX holds the scale at that moment.
        float relative = Input.mousePosition.x / transform.lossyScale.x;

        // The pixel length of one X unit grows by the mouse movement since the press. For example,
        // an old scale of 50 with a press at 300 and a drag to 340 gives 90.
        labObjCurve.fScalePixelX = fOldScalePixelX + (relative - relativeX);
        // X轴比例最小为10
        if (labObjCurve.fScalePixelX < 10)
        {
            // The floor of 10 keeps the value produced by this drag positive. ReFreshGrid both
            // divides by this value and steps through the grid with it.
            labObjCurve.fScalePixelX = 10;
        }
        // 刷新 Grid 坐标轴网格
        ReFreshGrid();
        // 刷新坐标面板
        ReFreshCurveTable();
        // 刷新 BL 基准项，基准线
        ReFreshCurveBL();
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            // 画线
            DrawLine();
        }
    }
    // 拖拽Y轴坐标比例条时保存需要的参数
    public void OnScalePixelYPanelDown()
    {
        // isMouseCtrlButton--鼠标控制按钮是否被按下
        Lab3D.isMouseCtrlButton = true;
        // 保存按下时鼠标的位置
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        // labObjCurve坐标面板的Y轴比例
        fOldScalePixelY = labObjCurve.fScalePixelY;
        // 记录被按下的控制面板
        Lab3D.gmePanelControlDown = gameObject;
    }
    // 拖拽Y轴坐标比例条时改变Y轴坐标面板的比例
    public void OnScalePixelYPanelDrag()
    {
        // Same as the X drag but on the vertical axis. Here relativeY holds the press position in
        // panel units, not the pan offset, until the next pan press sets it again.
        float relative = Input.mousePosition.y / transform.lossyScale.y;

        // Example: an old scale of 40 with a press at y 200 and a drag down to 150 gives -10,
        // which the check below raises to 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (relative - relativeY);
        // Y轴比例最小为10
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        // 刷新 Grid 坐标轴网格
        ReFreshGrid();
        // 刷新坐标面板
        ReFreshCurveTable();
        // 刷新 BL 基准项，基准线
        ReFreshCurveBL();
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            // 画线
            DrawLine();
        }
    }
    // 单击Toggle显示的反应
    public void OnToggleDown()
    {
        // 是否控制按钮=真
        Lab3D.isMouseCtrlButton = true;
        // 控制面板被按下
        Lab3D.gmePanelControlDown = gameObject;
    }
    // 选框状态改变时
    public void OnIsShowToggleChanged()
    {
        // 曲线的序号
        int index = 0;
        // Toggles are matched to curves by position: the n-th child of gmePanelBody whose name
        // starts with "cur_microKP_" updates curves[n]. This relies on ReFreshCurveList having
        // made one toggle per curve, in curve order, under gmePanelBody, and on no other child
        // using that prefix.
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("cur_microKP_"))
            {
                #region 选项状态检测+曲线信息更新
                labObjCurve.curves[index].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                index++;
                #endregion
            }
        }
        // 选框状态已改变
        isToggleChanged = true;
    }

    #endregion

    #region 核心方法

    #region 刷新坐标点每个球的信息
    /// <summary>
    /// Rebuilds the graphics of curves whose source is "Table". It destroys every "cur_dot_" and
    /// "cur_line_" child of gmePanelBody, adds one dot per stored point of each shown table curve,
    /// and lets DrawLine add the segments when IsAllowDragRefresh is set. Program-sourced curves
    /// are drawn by ReFreshCurveBL instead.
    /// </summary>
    private void ReFreshCurveTable()
    {
        // 坐标数据
        float x, y;
        // 坐标面板的每一个球
        GameObject gmeRT;

        #region 释放内存
        // 清空旧的球
        for (int indexS = 0; indexS < gmePanelBody.transform.childCount; indexS++)
        {
            if (gmePanelBody.transform.GetChild(indexS).gameObject.name.StartsWith("cur_dot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(indexS).gameObject);
                // DestroyImmediate removes the child at once, so the next child slides into this
                // index. Stepping back one keeps that child from being skipped. Every cleanup loop
                // in this class uses the same pattern.
                indexS--;
            }
        }
        // 清空旧的线
        for (int indexS = 0; indexS < gmePanelBody.transform.childCount; indexS++)
        {
            if (gmePanelBody.transform.GetChild(indexS).gameObject.name.StartsWith("cur_line_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(indexS).gameObject);
                indexS--;
            }
        }
        #endregion

        for (int indexPointList = 0; indexPointList < labObjCurve.curves.Count; indexPointList++)
        {
            // 如选项状态为关闭 则跳过
            if (!labObjCurve.curves[indexPointList].isShow)
            {
                continue;
            }
            // Only the exact source string "Table" is drawn here; any other source falls through
            // to nothing in this method.
            if (labObjCurve.curves[indexPointList].strDataSourceType != "Table")
            {
                continue;
            }
            for (int indexBaseDotDataList = 0; indexBaseDotDataList < labObjCurve.curves[indexPointList].curveDatas.Count; indexBaseDotDataList++)
            {
                // 实例化 BaseDot
                gmeRT = Instantiate(gmePanelBaseDot);
                // 设为活跃
                gmeRT.SetActive(true);
                x = labObjCurve.curves[indexPointList].curveDatas[indexBaseDotDataList].fDataX;
                y = labObjCurve.curves[indexPointList].curveDatas[indexBaseDotDataList].fDataY;
                // 原点上的球不显示
                if (x == 0 && y == 0)
                {
                    // A point at exactly (0, 0) still gets a dot, but it stays inactive. It is
                    // still named, parented and positioned, so the next cleanup destroys it like
                    // any other dot.
                    gmeRT.SetActive(false);
                }

                #region 确定位置
                // The same scale mapping as everywhere else, so table dots line up with the grid
                // that ReFreshGrid drew for the same scales and origin.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                #endregion

                #region 给球准备数据
                // 设置名字
                gmeRT.name = "cur_dot_" + labObjCurve.curves[indexPointList].strShowName + "_" + indexBaseDotDataList;
                // 设置显示父项
                gmeRT.transform.SetParent(gmePanelBody.transform);
                // 设置显示缩放
                gmeRT.transform.localScale = Vector3.one;
                // 设置显示旋转
                gmeRT.transform.Rotate(0f, 0f, 45f);
                // 设置显示颜色
                gmeRT.GetComponent<Image>().color = labObjCurve.curves[indexPointList].colFront;
                // 设置显示位置
                gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                // After the 45-degree turn above, localEulerAngles is set to zero on the next
                // line, so table dots finish unrotated. Recorded dots keep their 45-degree turn.
                gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                // 设置显示旋转
                gmeRT.transform.localEulerAngles = Vector3.zero;
                #endregion
            }
        }

        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            // 画线
            DrawLine();
        }
    }
    #endregion
    #region 画线
    /// <summary>
    /// Draws one segment between each pair of consecutive stored points of every shown table curve,
    /// named "cur_line_&lt;name&gt;_&lt;i&gt;". It removes nothing itself; old "cur_line_" children
    /// are cleared only by ReFreshCurveTable.
    /// </summary>
    public void DrawLine()
    {
        // 坐标数据
        float x, lastX, y, lastY, kX, kY;
        // 实例化出来的线条对象
        GameObject gmeLine;
        for (int indexPointList = 0; indexPointList < labObjCurve.curves.Count; indexPointList++)
        {
            // 曲线状态判断：如果是关闭的形态则跳过
            if (!labObjCurve.curves[indexPointList].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[indexPointList].strDataSourceType != "Table")
            {
                continue;
            }
            // lastX and lastY start at 0, but they aren't used for the first point because
            // segments begin at index 1. After each point they hold its pixel position.
            lastX = 0;
            lastY = 0;
            #region 画线过程
            for (int indexCurveList = 0; indexCurveList < labObjCurve.curves[indexPointList].curveDatas.Count; indexCurveList++)
            {
                x = labObjCurve.curves[indexPointList].curveDatas[indexCurveList].fDataX;
                y = labObjCurve.curves[indexPointList].curveDatas[indexCurveList].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // 从第二个点开始画线
                if (indexCurveList > 0)
                {
                    // 添加显示
                    gmeLine = Instantiate(gmePanelBaseLine);
                    // 设置显示
                    gmeLine.SetActive(true);
                    // 设置名字
                    gmeLine.name = "cur_line_" + labObjCurve.curves[indexPointList].strShowName + "_" + indexCurveList;
                    // 设置显示父项
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    // 设置显示缩放
                    gmeLine.transform.localScale = Vector3.one;

                    // Length, angle and midpoint come from the pixel difference of the two ends.
                    // For ends at (10, 10) and (40, 50), the bar is 50 long and centred at (25,
                    // 30).
                    kX = x - lastX;
                    kY = y - lastY;
                    // 设置显示大小
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(kX * kX + kY * kY), 1.3f);
                    // 设置显示旋转
                    gmeLine.transform.localRotation = Quaternion.identity;
                    // 旋转线的角度
                    float rotAngle = Math3D.XYToRad(kX, kY);
                    gmeLine.transform.Rotate(0f, 0f, rotAngle * Mathf.Rad2Deg);
                    // 设置显示颜色
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[indexPointList].colFront;
                    // 设置显示位置
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
                }

                lastX = x;
                lastY = y;
            }
            #endregion
        }
    }
    #endregion

    #region 刷新坐标轴BaseLine

    /// <summary>
    /// Redraws every recorded point of shown curves sourced from Lab3D.strBLPmBase. It first
    /// destroys all "cur_baseD_" and "cur_baseL_" children of gmePanelBody, including those Update
    /// added while recording. It then places a dot per point when the draw type contains "Dot", and
    /// a segment per consecutive pair when it contains "Line". Curves with an empty x or y variable
    /// name are skipped entirely.
    /// </summary>
    private void ReFreshCurveBL()
    {
        float x, lastX, y, lastY;
        // 坐标面板的宽度和高度
        float fWidth, fHeight;
        // 基准点
        GameObject gmeBD;
        // 基准线
        GameObject gmeBL;

        #region 释放内存
        for (int indexBackout = 0; indexBackout < gmePanelBody.transform.childCount; indexBackout++)
        {
            if (gmePanelBody.transform.GetChild(indexBackout).gameObject.name.StartsWith("cur_baseL_")
                || gmePanelBody.transform.GetChild(indexBackout).gameObject.name.StartsWith("cur_baseD_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(indexBackout).gameObject);
                indexBackout--;
            }
        }
        #endregion

        for (int indexBaseCoordinatesDataList = 0; indexBaseCoordinatesDataList < labObjCurve.curves.Count; indexBaseCoordinatesDataList++)
        {
            var curve = labObjCurve.curves[indexBaseCoordinatesDataList];
            // 如选项状态为关闭 则跳过
            if (!curve.isShow)
            {
                continue;
            }
            // 只画来源于实验程序的曲线
            if (curve.strDataSourceType != Lab3D.strBLPmBase)
            {
                continue;
            }
            if (curve.strNameX == string.Empty || curve.strNameY == string.Empty)
            {
                continue;
            }

            lastX = 0;
            lastY = 0;
            fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // 第一个点
            if (curve.curveDatas.Count > 0)
            {
                // Starting from the first point means that at index 0 the clipping test compares
                // the point with itself. Index 0 draws no line anyway because of the index check
                // below.
                lastX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                lastY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            #region 更新基准点和基准线
            for (int indexBaseItemDataList = 0; indexBaseItemDataList < curve.curveDatas.Count; indexBaseItemDataList++)
            {
                x = curve.curveDatas[indexBaseItemDataList].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = curve.curveDatas[indexBaseItemDataList].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are placed whether or not the point is inside the panel, so off-panel dots
                // can still exist as children; only segments go through the clipping test.
                if (curve.strDrawType.Contains("Dot"))
                {
                    gmeBD = Instantiate(gmePanelBaseDot);
                    gmeBD.SetActive(true);
                    // 设置名字
                    gmeBD.name = "cur_baseD_" + curve.strShowName + "_" + indexBaseItemDataList;
                    // 设置显示父项
                    gmeBD.transform.SetParent(gmePanelBody.transform);
                    // 设置显示缩放
                    gmeBD.transform.localScale = Vector3.one;
                    // 设置显示旋转
                    gmeBD.transform.Rotate(0f, 0f, 45f);
                    // 设置显示颜色
                    gmeBD.GetComponent<Image>().color = curve.colFront;
                    // 设置显示位置
                    gmeBD.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                    gmeBD.transform.localPosition = new Vector3(gmeBD.transform.localPosition.x, gmeBD.transform.localPosition.y, 0);
                }

                #region 画线判断
                // 两个点都在坐标面板同一侧之外时不画线
                bool isOutside = lastX < -fWidth / 2f && x < -fWidth / 2f
                    || lastX > fWidth / 2f && x > fWidth / 2f
                    || lastY < -fHeight / 2f && y < -fHeight / 2f
                    || lastY > fHeight / 2f && y > fHeight / 2f;
                #endregion

                #region 生成基准线展示层
                // 第一项不画线
                if (!isOutside && indexBaseItemDataList > 0 && curve.strDrawType.Contains("Line"))
                {
                    // A segment is skipped only when both ends lie beyond the same edge, measured
                    // from the panel's centre, and only from the second point on.
                    gmeBL = Instantiate(gmePanelBaseLine);
                    gmeBL.SetActive(true);
                    // 设置名字
                    gmeBL.name = "cur_baseL_" + curve.strShowName + "_" + indexBaseItemDataList;
                    // 设置显示父项
                    gmeBL.transform.SetParent(gmePanelBody.transform);
                    // 设置显示缩放
                    gmeBL.transform.localScale = Vector3.one;
                    float kX = x - lastX;
                    float kY = y - lastY;
                    float fLength = Mathf.Sqrt(kX * kX + kY * kY);
                    // 旋转线的角度
                    float rotAngle = Math3D.XYToRad(kX, kY);
                    // 设置显示旋转
                    gmeBL.transform.rotation = Quaternion.identity;
                    gmeBL.transform.Rotate(0f, 0f, rotAngle * Mathf.Rad2Deg);
                    // 设置显示颜色
                    gmeBL.GetComponent<Image>().color = curve.colFront;
                    // 设置显示大小
                    gmeBL.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    // 设置显示位置
                    gmeBL.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                    gmeBL.transform.localPosition = new Vector3(gmeBL.transform.localPosition.x, gmeBL.transform.localPosition.y, 0);
                }
                #endregion

                // The previous point advances even when a segment was skipped, so the next segment
                // always starts at the actual previous sample.
                lastX = x;
                lastY = y;
            }
            #endregion
        }
    }
    #endregion
    #region 刷新坐标轴网格
    /// <summary>
    /// Rebuilds the axes and grid. It recolours the panel, axes, scale handles and axis titles from
    /// labObjCurve and moves each scale handle one unit from the origin. It then destroys the old
    /// grid lines, dots and numbers and walks the horizontal, then the vertical, grid lines across
    /// the visible area. Sizes come from oldWidth and oldHeight, so those must already hold
    /// gmePanelBody's current size.
    /// </summary>
    private void ReFreshGrid()
    {
        #region 设置颜色和文字

        // The two panel background colours are fixed values; only the axis parts, scale handles
        // and titles take labObjCurve.colFront.
        gmePanelBody.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.29411766f);
        gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.14117648f);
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
        #endregion

        #region 刷新像素比例

        // X轴比例
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // Y轴比例
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);
        #endregion

        #region 释放旧的格线
        // Cleanup works by name prefix: horizontal lines and their dots are looked up under
        // gmePanelX, and Y numbers, vertical lines and their dots under gmePanelY, then X numbers
        // under gmePanelX.
        for (int indexBackout = 0; indexBackout < gmePanelX.transform.childCount; indexBackout++)
        {
            if (gmePanelX.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_microKP_")
                || gmePanelX.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_dotX_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(indexBackout).gameObject);
                indexBackout--;
            }
        }
        for (int indexBackout = 0; indexBackout < gmePanelY.transform.childCount; indexBackout++)
        {
            if (gmePanelY.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_numY_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(indexBackout).gameObject);
                indexBackout--;
            }
        }
        for (int indexBackout = 0; indexBackout < gmePanelY.transform.childCount; indexBackout++)
        {
            if (gmePanelY.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_lineY_")
                || gmePanelY.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_dotY_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(indexBackout).gameObject);
                indexBackout--;
            }
        }
        for (int indexBackout = 0; indexBackout < gmePanelX.transform.childCount; indexBackout++)
        {
            if (gmePanelX.transform.GetChild(indexBackout).gameObject.name.StartsWith("coo_numX_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(indexBackout).gameObject);
                indexBackout--;
            }
        }
        #endregion

        #region 准备数据
        // 记录宽度
        float fWidth = oldWidth;
        // 记录高度
        float fHeight = oldHeight;
        // 格线
        GameObject gmeRT;
        // 数字
        GameObject gmeText;
        // 坐标轴轴线的序号
        int index;
        // 细格线的序号
        int circle;
        // 是否是第一条格线
        bool isFirst;
        // 格线的位置
        float temp;
        #endregion

        #region 处理X轴方向的格线（横线）
        // The starting index is the distance from the bottom edge to the origin, in units,
        // truncated toward zero. For example, fHeight 200, centerY -40 and fScalePixelY 50 give
        // (40 - 100) / 50 = -1.2, which becomes -1, so the first line sits 100 - 40 - 50 = 10
        // pixels above the bottom edge.
        index = (int)((-centerY - fHeight / 2) / labObjCurve.fScalePixelY);
        isFirst = true;
        while (true)
        {
            // temp is the line's height above the bottom edge, and the loop ends once it passes
            // fHeight. Continuing the example, lines are made for indices -1 to 2 (temp 10, 60,
            // 110, 160), and index 3 gives 210 and stops.
            temp = fHeight / 2 + centerY + labObjCurve.fScalePixelY * index;
            if (!(temp <= fHeight))
            {
                break;
            }

            // 第一条格线下方的细格线
            if (isFirst)
            {
                // Only the first line of the pass adds nine sub-lines below it, filling the strip
                // between the bottom edge and that line when the truncation left a gap.
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeRT.name = "coo_microKP_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines sit at tenths of a unit. For fScalePixelY 50 they lie 5, 10
                        // and so on up to 45 pixels from the line, drawn at 0.3 vertical scale and
                        // alpha 0.125.
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index - labObjCurve.fScalePixelY / 10 * circle);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                        gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                    }
                }
            }

            // Index 0 is the X axis itself, so it gets no major line, only nine sub-lines above it
            // when isShowSubGrid is on. Other indices get a major line, plus sub-lines above it,
            // only when isShowGrid is on.
            if (index == 0)
            {
                // X轴上方的细格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeRT.name = "coo_microKP_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index + labObjCurve.fScalePixelY / 10 * circle);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                        gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // 大格线
                gmeRT = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                // Major lines use full scale and alpha 0.25 and span the whole fWidth.
                gmeRT.name = "coo_microKP_" + index;
                gmeRT.SetActive(true);
                gmeRT.transform.SetParent(gmePanelXSub.transform.parent);
                gmeRT.transform.localScale = Vector3.one;
                gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index);
                gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);

                // 细格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeRT.name = "coo_microKP_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index + labObjCurve.fScalePixelY / 10 * circle);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                        gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                    }
                }
            }
            else if (index != 1)
            {
                // 不显示格线时只显示小黑点
                gmeRT = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // With the grid off, a small tick dot marks each unit line instead, except indices
                // 0 and 1, which get none.
                gmeRT.name = "coo_dotX_" + index;
                gmeRT.SetActive(true);
                gmeRT.transform.SetParent(gmePanelXSub.transform.parent);
                gmeRT.transform.localScale = Vector3.one;
                gmeRT.GetComponent<Image>().color = labObjCurve.colFront;
                // The tick dot sits at centerX + 1 horizontally, next to the Y axis, at the unit's
                // height.
                gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * index);
                gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
            }

            #region 处理Y数字
            // A number label is made for every index in range, index 0 included, showing index *
            // fScaleY. For example, with fScaleY 0.5, index 3 reads 1.5.
            gmeText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeText.SetActive(true);
            gmeText.name = "coo_numY_" + index;
            gmeText.transform.SetParent(textYNumber.transform.parent);
            gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // The label's y equals the line's temp minus fHeight minus 9, with a fixed x of -4.
            // For example, temp 60 on a 200-high panel gives -149.
            gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * index);
            gmeText.GetComponent<Text>().color = labObjCurve.colFront;
            gmeText.GetComponent<Text>().text = (index * labObjCurve.fScaleY).ToString();
            gmeText.transform.localPosition = new Vector3(gmeText.transform.localPosition.x, gmeText.transform.localPosition.y, 0);
            #endregion

            index++;
        }
        #endregion

        #region 处理Y轴方向的格线（竖线）
        // The vertical-line pass repeats the same scheme along X with fWidth, centerX and
        // fScalePixelX. Its first line gets sub-lines to its left, index 0 (the Y axis) gets
        // sub-lines to its right, and sub-lines are thinned to 0.3 horizontal scale.
        index = (int)((-centerX - fWidth / 2) / labObjCurve.fScalePixelX);
        isFirst = true;
        while (true)
        {
            temp = fWidth / 2 + centerX + labObjCurve.fScalePixelX * index;
            if (!(temp <= fWidth))
            {
                break;
            }

            // 第一条格线左方的细格线
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeRT.name = "coo_lineY_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Same tenths spacing as the horizontal sub-lines, to the left of the
                        // first vertical line, each spanning the full fHeight.
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index - labObjCurve.fScalePixelX / 10 * circle, 0);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }

            if (index == 0)
            {
                // Y轴右方的细格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeRT.name = "coo_lineY_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index + labObjCurve.fScalePixelX / 10 * circle, 0);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                        gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // 大格线
                gmeRT = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeRT.name = "coo_lineY_" + index;
                gmeRT.SetActive(true);
                gmeRT.transform.SetParent(gmePanelYSub.transform.parent);
                gmeRT.transform.localScale = Vector3.one;
                gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index, 0);
                gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);

                // 细格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (circle = 1; circle <= 9; circle++)
                    {
                        gmeRT = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeRT.name = "coo_lineY_" + index;
                        gmeRT.SetActive(true);
                        gmeRT.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeRT.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeRT.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index + labObjCurve.fScalePixelX / 10 * circle, 0);
                        gmeRT.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                        gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
                    }
                }
            }
            else if (index != 1)
            {
                // 不显示格线时只显示小黑点
                gmeRT = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeRT.name = "coo_dotY_" + index;
                gmeRT.SetActive(true);
                gmeRT.transform.SetParent(gmePanelYSub.transform.parent);
                gmeRT.transform.localScale = Vector3.one;
                gmeRT.GetComponent<Image>().color = labObjCurve.colFront;
                // With the grid off, the tick dot sits just above the X axis at centerY + 1.
                gmeRT.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index, centerY + 1);
                gmeRT.transform.localPosition = new Vector3(gmeRT.transform.localPosition.x, gmeRT.transform.localPosition.y, 0);
            }

            #region 处理X数字
            // 原点的数字只在Y轴显示
            if (index != 0)
            {
                // X labels skip index 0, so the origin's number appears only once, from the Y
                // pass.
                gmeText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeText.SetActive(true);
                gmeText.name = "coo_numX_" + index;
                gmeText.transform.SetParent(textXNumber.transform.parent);
                gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                // X labels sit at a fixed y of -4, with an x equal to the line position measured
                // from the panel's centre.
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2 + centerX + labObjCurve.fScalePixelX * index, -4);
                gmeText.GetComponent<Text>().color = labObjCurve.colFront;
                gmeText.GetComponent<Text>().text = (index * labObjCurve.fScaleX).ToString();
                gmeText.transform.localPosition = new Vector3(gmeText.transform.localPosition.x, gmeText.transform.localPosition.y, 0);
            }
            #endregion

            index++;
        }
        #endregion
    }
    #endregion

    #endregion

    #region UnitySitenma Delegete

    // 即将被销毁
    private void OnDestroy()
    {
        // 删除当前坐标数据
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #endregion

    #region 功能按钮

    #region 记录按钮

    // 单击Record按钮
    public void OnButtonRecordClick()
    {
        // 如果记录状态=正在记录 则不处理
        if (labObjCurve.iRecordState == 1)
        {
            // Clicking Record while already recording changes nothing, not even the buttons. From
            // idle (0), program-sourced curves are cleared and timing restarts. From paused (2),
            // recording resumes and fStartRecordTime moves forward by the paused span. For
            // example, pausing at Time.time 10 and resuming at 13 moves it 3 seconds later, so
            // fRecordTime continues from where it stopped.
            return;
        }
        // 禁用设置按钮
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        // 禁用开始记录按钮
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        // 启用暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = true;
        // 启用停止按钮
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // 如果记录状态=不记录
        if (labObjCurve.iRecordState == 0)
        {
            // 清空来源于实验程序的曲线的记录
            for (int index = 0; index < labObjCurve.curves.Count; index++)
            {
                // Only curves filled from the program are cleared; table curves keep their data.
                if (labObjCurve.curves[index].strDataSourceType == Lab3D.strBLPmBase)
                {
                    labObjCurve.curves[index].curveDatas.Clear();
                }
            }
            // ReFreshCurveBL runs while those lists are empty, so it removes every old recorded
            // dot and line before sampling starts.
            ReFreshCurveBL();
            // 记录状态=正在记录
            labObjCurve.iRecordState = 1;
            // 记录开始时间
            fStartRecordTime = Time.time;
            // 曲线记录时间
            fRecordTime = Time.time - fStartRecordTime;
        }
        // 如果记录状态=正在暂停
        else if (labObjCurve.iRecordState == 2)
        {
            // 记录状态=正在记录
            labObjCurve.iRecordState = 1;
            // 得到暂停时间
            float pauseTime = Time.time - fPauseRecordTime;
            // 开始记录时间后退pauseTime秒数
            fStartRecordTime += pauseTime;
        }
    }


    #endregion

    #region 暂停记录

    // 单击Pause按钮记录状态处理
    public void OnButtonPauseClick()
    {
        // 禁用开始记录按钮gmeButtonRecord
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        // 启用暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = true;
        // 激活停止按钮供用户点击
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // 如果记录状态=正在记录
        if (labObjCurve.iRecordState == 1)
        {
            // 按钮文字设置为继续记录
            textButtonPause.text = Lab3D.strContinue;
            // 记录状态=正在暂停
            labObjCurve.iRecordState = 2;
            // 将暂停时间记录为当前时间
            fPauseRecordTime = Time.time;
        }
        // 如果记录状态=正在暂停
        else if (labObjCurve.iRecordState == 2)
        {
            // 按钮文字设置为 暂停
            textButtonPause.text = Lab3D.strPause;
            // 记录状态=正在记录
            labObjCurve.iRecordState = 1;
            // 得到暂停时间
            float pauseTime = Time.time - fPauseRecordTime;
            // 开始记录时间后退pauseTime秒数
            fStartRecordTime += pauseTime;
        }
    }
    #endregion

    #region 停止记录

    // 停止按钮的功能管控
    public void OnButtonStopClick()
    {
        // 启用设置按钮
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        // 启用开始记录按钮
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        // 禁用暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = false;
        // 禁用停止按钮
        gmeButtonStop.GetComponent<Button>().interactable = false;
        // 如果现在记录状态=正在记录或正在暂停,记录状态设为不记录
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            // Stopping keeps the recorded data and its graphics. They are cleared only by the next
            // Record from idle or by the clear button. Stop pressed while already idle only resets
            // the buttons.
            labObjCurve.iRecordState = 0;
        }
    }
    #endregion

    #region 清空按钮

    // 单击 清空按钮
    public void OnButtonClearClick()
    {
        #region 清空屏幕上已绘制的图像

        // 清空球体
        for (int index = 0; index < gmePanelBody.transform.childCount; index++)
        {
            // Only children whose names start with these exact prefixes plus 0 are removed here.
            // The other dots and lines are removed by the refreshes at the end.
            if (gmePanelBody.transform.GetChild(index).gameObject.name.StartsWith("cur_microKP_0"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(index).gameObject);
                index--;
            }
        }
        // 清空线条
        for (int j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("cur_baseL_0"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        #endregion

        #region 删除Curve曲线列表中的记录
        // 清空Curve曲线中的记录
        for (int j = 0; j < labObjCurve.curves.Count; j++)
        {
            // Every curve loses its data here, table curves included, unlike Record, which clears
            // only program-sourced curves.
            labObjCurve.curves[j].curveDatas.Clear();
        }
        #endregion

        // With every list empty, these two calls leave no curve graphics. ReFreshCurveList isn't
        // called, so the remaining toggles stay.
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    #endregion
    #region 展示设置界面的按钮
    public void OnButtonSettingClick()
    {
        // The settings panel is looked up and created under the active object named "Canvas". Any
        // child whose name starts with "ps_microKP_" counts as an open panel, so a second click
        // doesn't create another.
        GameObject gmeCanvas = GameObject.Find("Canvas");
        GameObject gmeTemp = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "ps_microKP_");
        // 设置界面已经存在时不再创建
        if (gmeTemp == null)
        {
            // The prefab is loaded by Resources path and renamed "ps_microKP_" so the lookup above
            // finds it on the next click.
            gmeTemp = Instantiate(Resources.Load("Prefabs/UIsets/Panel_curveObject_setting_ByStep"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeTemp.name = "ps_microKP_";
            gmeTemp.transform.SetParent(gmeCanvas.transform);

            // Its uniform scale is Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale; for example, 1
            // / 2 gives half size. It is placed at the screen's centre.
            gmeTemp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmeTemp.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
            // The settings panel is handed the same LabObjectCurve instance and this panel's
            // GameObject.
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }


    #endregion

    #region 刷新按钮
    // gmeButtonRefresh点击
    public void OnButtonRefreshClick()
    {
        // 刷新 Grid 坐标轴网格
        ReFreshGrid();
        // 刷新列表
        ReFreshCurveList();
        // 刷新坐标面板
        ReFreshCurveTable();
        // 刷新 BL 基准项，基准线
        ReFreshCurveBL();
    }
    #endregion

    #region 选择框调整

    /// <summary>
    /// Recreates one toggle per curve, named "cur_microKP_" plus the curve's strShowName, with
    /// label text and colour from the curve and isOn mirroring curve.isShow.
    /// labObjCurve.strShowWhere chooses one of four placements; any other value destroys the old
    /// toggles and creates none.
    /// </summary>
    private void ReFreshCurveList()
    {
        #region 释放旧的选择框
        for (int index = 0; index < gmePanelBody.transform.childCount; index++)
        {
            if (gmePanelBody.transform.GetChild(index).gameObject.name.StartsWith("cur_microKP_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(index).gameObject);
                index--;
            }
        }
        #endregion

        // 选择框
        GameObject gmeCurveToggle;
        // 选择框文字的最大宽度
        float fMaxWidth;
        // 选择框文字的宽度
        float fTextWidth;
        // 已排列的选择框个数
        int indexToggle;

        #region 左上方
        // Top-left stack: 4 pixels in, with rows 15 pixels apart starting 10 pixels down. For
        // example, the third curve sits at y = -40.
        if (labObjCurve.strShowWhere == "PositionLeft")
        {
            for (int indexRealCurve = 0; indexRealCurve < labObjCurve.curves.Count; indexRealCurve++)
            {
                gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(true);
                gmeCurveToggle.name = "cur_microKP_" + labObjCurve.curves[indexRealCurve].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * indexRealCurve);
                // 设置选择框里的文字
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().text = labObjCurve.curves[indexRealCurve].strShowName;
                // 设置选择框里的文字颜色
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().color = labObjCurve.curves[indexRealCurve].colFront;
                // isOn is copied from the curve, so the rebuilt list shows the same choices that
                // OnIsShowToggleChanged last stored.
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[indexRealCurve].isShow;
            }
        }
        #endregion
        #region 右上方
        else if (labObjCurve.strShowWhere == "图式")
        {
            // For this placement the toggles are first created at (4, 0) while the widest label's
            // preferredWidth is found, then moved in a second pass.
            fMaxWidth = 0;
            for (int indexRealCurve = 0; indexRealCurve < labObjCurve.curves.Count; indexRealCurve++)
            {
                gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(true);
                gmeCurveToggle.name = "cur_microKP_" + labObjCurve.curves[indexRealCurve].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                gmeCurveToggle.transform.localPosition = new Vector3(gmeCurveToggle.transform.localPosition.x, gmeCurveToggle.transform.localPosition.y, 0f);
                // 设置选择框里的文字
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().text = labObjCurve.curves[indexRealCurve].strShowName;
                // 设置选择框里的文字颜色
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().color = labObjCurve.curves[indexRealCurve].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[indexRealCurve].isShow;
                // 找到最长的文字
                fTextWidth = Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().preferredWidth;
                if (fTextWidth > fMaxWidth)
                {
                    fMaxWidth = fTextWidth;
                }
            }
            // 靠右排列
            indexToggle = 0;
            // The second pass walks gmePanelBody's children with the toggle prefix in sibling
            // order and gives them rows 15 pixels apart, so it finds the toggles only if their
            // parent is gmePanelBody.
            for (int index_S = 0; index_S < gmePanelBody.transform.childCount; index_S++)
            {
                if (gmePanelBody.transform.GetChild(index_S).gameObject.name.StartsWith("cur_microKP_"))
                {
                    // Right alignment shrinks the widest label by the 0.6 scale set below and a
                    // further factor of 1.2. For example, oldWidth 300 and a widest label of 100
                    // give x = 300 - 72 - 20 = 208.
                    gmePanelBody.transform.GetChild(index_S).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 20, -10 - 15 * indexToggle);
                    // Child 1 of each toggle is treated as its label and set to scale 0.6 with
                    // font size 28; the bottom-right variant uses 20.
                    gmePanelBody.transform.GetChild(index_S).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(index_S).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    indexToggle++;
                }
            }
        }
        #endregion
        #region 左下方
        else if (labObjCurve.strShowWhere == "数据")
        {
            for (int indexRealCurve = 0; indexRealCurve < labObjCurve.curves.Count; indexRealCurve++)
            {
                gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(true);
                gmeCurveToggle.name = "cur_microKP_" + labObjCurve.curves[indexRealCurve].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Bottom-left stack grows upward from the bottom: the first toggle sits at y =
                // -oldHeight + 10 and each next one 15 pixels higher. For example, a height of 200
                // gives -190, then -175.
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * indexRealCurve);
                // 设置选择框里的文字
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().text = labObjCurve.curves[indexRealCurve].strShowName;
                // 设置选择框里的文字颜色
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().color = labObjCurve.curves[indexRealCurve].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[indexRealCurve].isShow;
            }
        }
        #endregion
        #region 右下方
        else if (labObjCurve.strShowWhere == "PositionRight")
        {
            fMaxWidth = 0;
            for (int indexRealCurve = 0; indexRealCurve < labObjCurve.curves.Count; indexRealCurve++)
            {
                gmeCurveToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeCurveToggle.SetActive(true);
                gmeCurveToggle.name = "cur_microKP_" + labObjCurve.curves[indexRealCurve].strShowName;
                gmeCurveToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeCurveToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeCurveToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                // 设置选择框里的文字
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().text = labObjCurve.curves[indexRealCurve].strShowName;
                // 设置选择框里的文字颜色
                Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().color = labObjCurve.curves[indexRealCurve].colFront;
                gmeCurveToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[indexRealCurve].isShow;
                // 找到最长的文字
                fTextWidth = Lab3D.GetChildGameObjectByName(gmeCurveToggle, "Text梢云网络ps_microKP_text").GetComponent<Text>().preferredWidth;
                if (fTextWidth > fMaxWidth)
                {
                    fMaxWidth = fTextWidth;
                }
            }
            // 靠右排列
            indexToggle = 0;
            for (int index_S = 0; index_S < gmePanelBody.transform.childCount; index_S++)
            {
                if (gmePanelBody.transform.GetChild(index_S).gameObject.name.StartsWith("cur_microKP_"))
                {
                    // Same right alignment as the top-right case but 18 pixels from the edge,
                    // stacked upward from the bottom like the bottom-left case.
                    gmePanelBody.transform.GetChild(index_S).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxWidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * indexToggle);
                    gmePanelBody.transform.GetChild(index_S).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(index_S).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 20;
                    indexToggle++;
                }
            }
        }
        #endregion
    }

    #endregion

    #endregion
}
