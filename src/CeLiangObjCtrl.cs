/*
 * Replaces the left or right sample block with its counterpart object, MetalObjCL or CardObjCL,
 * when the sample is picked. Picking is a mouse-click raycast, or in the CameraMain_S.IsChange
 * view, the ShowLine pointer moving onto a target. A swap needs _dataCtrl.CanShuRightIndex to
 * equal 2 and the slider to be opened past a size-based threshold. A swap places the counterpart,
 * sets its TCControler limits, records MoveObj and ObjCanvas transforms, raises both sliders'
 * minimum, computes MoveValue and calls BuZhouSi. Picking a drag handle while the slider sits at
 * its minimum sets Lab3D.isMouseCtrlButton and stores the mouse position.
 */
using UnityEngine;

public partial class CeLiangObjCtrl : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 DownMousePos;
    /// <summary>
    /// Set only when a swap happens, from MoveObj's local position at that moment.
    /// </summary>
    public Vector3 RecordMoveObjPos;
    public Vector3 RecordMoveObjRot;
    public Vector3 RecordObjCanvasPos;
    public GameObject MetalObj;
    /// <summary>
    /// Not assigned in this class; it must reference an object before a left-side swap reaches
    /// SetActive.
    /// </summary>
    public GameObject MetalObjCL;
    public GameObject CardObj;
    public GameObject CardObjCL;
    /// <summary>
    /// Set on each swap to 102100 × counterpart X scale × 1500; stays 0 until the first swap.
    /// </summary>
    public float MoveValue = 0;
    /// <summary>
    /// 射线数据
    /// </summary>
    private Ray ray;
    /// <summary>
    /// 射线碰撞体信息
    /// </summary>
    private RaycastHit hit;
    //记录移动前滑动条的值
    public float RecordSliderValue;
    //获取旁边框子的大小与下方框子的倍数
    float sizeRatio;
    //上一帧指向的目标
    private GameObject lastPointedTr;
    // Use this for initialization
    void Awake()
    {
        // GameObject.Find returns only active objects, and null if none has the name; this runs in
        // Awake, before Update hides either sample.
        MetalObj = GameObject.Find("MetalObj");//左边的框子
        CardObj = GameObject.Find("CardObj");//右边的框子
    }

    // Update is called once per frame
    void Update()
    {
        //获取非变大框子的大小X轴大小数据
        sizeRatio = 2000 / Instance047.instance._phygao047.Obj_LXCWQ.transform.localScale.x;
        //判断是否按下
        if (Input.GetMouseButtonDown(0))
        {
            //获取射线碰撞信息
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            //向前发射射线
            if (Physics.Raycast(ray, out hit, 100))
            {
                //点击左侧框子
                if (hit.collider.name == "MetalObj")
                {
                    // Only index 2 allows the swap; any other value shows a hint instead, but the
                    // mouse-control flag below is still set.
                    if (Instance047.instance._dataCtrl.CanShuRightIndex == 2)
                    {
                        // The click is accepted only when the slider value is above 102100 ×
                        // sample X scale × sizeRatio. At or below that value a hint is shown and
                        // nothing is swapped.
                        if (Instance047.instance._phygao047.Slider_LXCWQ.value <= 102100 * (MetalObj.transform.localScale.x * sizeRatio))
                        {
                            // Example: with Obj_LXCWQ X scale 1, sizeRatio is 2000. With sample X
                            // scale 0.002, the threshold is 102100 × 0.002 × 2000 = 408400, so a
                            // slider value of 408400 still lands here.
                            phy_zenvano_047.TiShiOpenLuoXuanCeWeiQi();
                        }
                        else
                        {
                            // The sample is hidden and its counterpart shown, so later raycasts
                            // hit the counterpart's colliders rather than MetalObj.
                            MetalObj.SetActive(false);
                            MetalObjCL.SetActive(true);
                            #region 记录目标框子的坐标
                            UnityEngine.Transform transform = MetalObjCL.transform;
                            // X is 0.04625 minus the counterpart's own X scale; a scale of 0.002
                            // gives 0.04425.
                            transform.localPosition = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0);
                            Lab3D.UpdatePlayerAndPlayerControl();
                            TCControler siu = MetalObjCL.transform.GetComponent<TCControler>();
                            // min and max share X and Y and differ only in Z (±0.0469), so the
                            // TCControler range lies along Z; Refresh is called only after both
                            // bounds are set.
                            siu.min = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, -0.0469f);
                            siu.max = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0.0469f);
                            MetalObjCL.transform.GetComponent<TCControler>().Refresh();
                            #endregion
                            // These three values are read after the counterpart is placed and
                            // before the slider minimum is changed.
                            RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                            RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                            RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                            #region 目标框子可变大到最大值
                            UnityEngine.UI.Slider slider = Instance047.instance._phygao047.Slider_LXCWQ;
                            // Example: X scale 0.002 gives 102100 × (1 + 0.001 × 1000) = 204200; X
                            // scale 0.001 gives 102100. A Unity Slider clamps its value up to a
                            // raised minimum.
                            slider.minValue = 102100 * (1 + (MetalObjCL.transform.localScale.x - 0.001f) * 1000);
                            #endregion
                            // The VR slider is given the same minimum so both sliders share one
                            // lower bound.
                            Instance047.instance._phygao047.Slider_LXCWQVR.minValue = Instance047.instance._phygao047.Slider_LXCWQ.minValue;
                            // Read after the minimum change, so this is the value after any
                            // clamping.
                            RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
                            // Example: X scale 0.002 gives 102100 × 0.002 × 1500 = 306300.
                            MoveValue = 102100 * MetalObjCL.transform.localScale.x * 1500;
                            // Called last, after all swap state above has been written.
                            phy_zenvano_047.BuZhouSi();
                        }
                    }
                    else
                    {
                        phy_zenvano_047.TiShiCannotMoveJinShuSi();
                    }
                    // Set for every MetalObj click, whether the swap ran, the threshold hint
                    // showed, or the index hint showed.
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (hit.collider.name == "DragHandleA")
                {
                    // Exact float comparison: the handle arms only when the slider value equals
                    // its minimum, as after clamping.
                    if (Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
                    {
                        Lab3D.isMouseCtrlButton = true;
                        // Stores the screen position of the press that armed the handle.
                        DownMousePos = Input.mousePosition;
                    }
                }
                //点击右侧框子
                else if (hit.collider.name == "CardObj")
                {

                    // The same gate as the left side, written with the condition inverted.
                    if (Instance047.instance._dataCtrl.CanShuRightIndex != 2)
                    {
                        phy_zenvano_047.TiShiCannotMoveMuKuai();
                    }
                    else
                    {
                        // The same threshold rule as the left side, using CardObj's X scale.
                        if (Instance047.instance._phygao047.Slider_LXCWQ.value <= 102100 * (CardObj.transform.localScale.x * sizeRatio))
                        {
                            phy_zenvano_047.TiShiOpenLuoXuanCeWeiQi();
                        }
                        else
                        {
                            CardObj.SetActive(false);
                            CardObjCL.SetActive(true);
                            #region 记录目标框子的坐标
                            UnityEngine.Transform transform = CardObjCL.transform;
                            transform.localPosition = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01805f, 0);
                            TCControler siu = CardObjCL.transform.GetComponent<TCControler>();
                            // Unlike the left side, Y (0.01 to 0.0294) and Z (-0.0168 to 0.017)
                            // both have a range here.
                            siu.min = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01f, -0.0168f);
                            siu.max = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.0294f, 0.017f);
                            CardObjCL.transform.GetComponent<TCControler>().Refresh();
                            #endregion
                            RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                            RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                            RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                            // On this side UpdatePlayerAndPlayerControl runs after the three
                            // records, not right after positioning.
                            Lab3D.UpdatePlayerAndPlayerControl();
                            #region 目标框子可变大到最大值
                            UnityEngine.UI.Slider slider = Instance047.instance._phygao047.Slider_LXCWQ;
                            slider.minValue = 102100 * (1 + (CardObjCL.transform.localScale.x - 0.001f) * 1000);
                            #endregion
                            Instance047.instance._phygao047.Slider_LXCWQVR.minValue = Instance047.instance._phygao047.Slider_LXCWQ.minValue;
                            RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
                            MoveValue = 102100 * CardObjCL.transform.localScale.x * 1500;
                            phy_zenvano_047.BuZhouSi();
                        }
                    }
                    // Set for every CardObj click, whatever branch ran above.
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (hit.collider.name == "DragHandleB")
                {
                    // Same arming rule as DragHandleA, using the desktop slider.
                    if (Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
                    {
                        Lab3D.isMouseCtrlButton = true;
                        DownMousePos = Input.mousePosition;
                    }
                }
            }
        }
        // This block is not tied to a click. It runs when the view flag is set and the pointer
        // moves onto a new target, so each check runs once per target rather than every frame.
        if (CameraMain_S.IsChange)
        {
            // Clearing lastPointedTr when nothing is pointed at means pointing at the same object
            // again counts as a new target. The return ends Update, which is safe only because
            // this block is the last code in it.
            if (ShowLine.NormalTr == null)
            {
                lastPointedTr = null;
                return;
            }
            // A target pointed at in an earlier frame is not processed again.
            if (ShowLine.NormalTr == lastPointedTr)
            {
                return;
            }
            // Recorded before the checks below, so a target that only produced a hint is also
            // skipped until the pointer leaves it.
            lastPointedTr = ShowLine.NormalTr;
            // Separate ifs rather than else-if, but the four names differ, so at most one branch
            // runs per target.
            if (ShowLine.NormalTr.name == "MetalObj")
            {
                if (Instance047.instance._dataCtrl.CanShuRightIndex == 2)
                {
                    // This path tests the VR slider's value instead of the desktop one.
                    if (Instance047.instance._phygao047.Slider_LXCWQVR.value <= 102100 * (MetalObj.transform.localScale.x * sizeRatio))
                    {
                        phy_zenvano_047.TiShiOpenLuoXuanCeWeiQi();
                    }
                    else
                    {
                        MetalObj.SetActive(false);
                        MetalObjCL.SetActive(true);
                        UnityEngine.Transform transform = MetalObjCL.transform;
                        transform.localPosition = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0);
                        Lab3D.UpdatePlayerAndPlayerControl();
                        TCControler siu = MetalObjCL.transform.GetComponent<TCControler>();
                        siu.min = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, -0.0469f);
                        siu.max = new Vector3(0.04625f - MetalObjCL.transform.localScale.x, 0.01805f, 0.0469f);
                        MetalObjCL.transform.GetComponent<TCControler>().Refresh();
                        RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                        RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                        RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                        // Here the VR slider's minimum is set first and then copied to the desktop
                        // slider, the reverse of the click path.
                        UnityEngine.UI.Slider slider = Instance047.instance._phygao047.Slider_LXCWQVR;
                        slider.minValue = 102100 * (1 + (MetalObjCL.transform.localScale.x - 0.001f) * 1000);
                        Instance047.instance._phygao047.Slider_LXCWQ.minValue = Instance047.instance._phygao047.Slider_LXCWQVR.minValue;
                        MoveValue = 102100 * MetalObjCL.transform.localScale.x * 1500;
                        // Read after the minimum change, so it holds the VR slider's clamped
                        // value.
                        RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQVR.value;
                        phy_zenvano_047.BuZhouSi();
                    }
                }
                else
                {
                    // Same hint as the click path when the index is not 2.
                    phy_zenvano_047.TiShiCannotMoveJinShuSi();
                }
                Lab3D.isMouseCtrlButton = true;
            }
            if (ShowLine.NormalTr.name == "DragHandleA")
            {
                // Arms only when the VR slider sits exactly at its minimum.
                if (Instance047.instance._phygao047.Slider_LXCWQVR.value == Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
                {
                    Lab3D.isMouseCtrlButton = true;
                    // Stores the current mouse position even though this branch was reached by
                    // pointing, not by clicking.
                    DownMousePos = Input.mousePosition;
                }
            }
            if (ShowLine.NormalTr.name == "CardObj")
            {
                if (Instance047.instance._dataCtrl.CanShuRightIndex != 2)
                {
                    // Same hint as the click path for the right-side block.
                    phy_zenvano_047.TiShiCannotMoveMuKuai();
                }
                else
                {
                    // The threshold uses CardObj's X scale against the VR slider's value.
                    if (Instance047.instance._phygao047.Slider_LXCWQVR.value <= 102100 * (CardObj.transform.localScale.x * sizeRatio))
                    {
                        phy_zenvano_047.TiShiOpenLuoXuanCeWeiQi();
                    }
                    else
                    {
                        CardObj.SetActive(false);
                        CardObjCL.SetActive(true);
                        UnityEngine.Transform transform = CardObjCL.transform;
                        transform.localPosition = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01805f, 0);
                        TCControler siu = CardObjCL.transform.GetComponent<TCControler>();
                        siu.min = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.01f, -0.0168f);
                        siu.max = new Vector3(0.04625f - CardObjCL.transform.localScale.x, 0.0294f, 0.017f);
                        CardObjCL.transform.GetComponent<TCControler>().Refresh();
                        RecordMoveObjPos = Instance047.instance._phygao047.MoveObj.transform.localPosition;
                        RecordMoveObjRot = Instance047.instance._phygao047.MoveObj.transform.localEulerAngles;
                        RecordObjCanvasPos = Instance047.instance._phygao047.ObjCanvas.transform.localPosition;
                        Lab3D.UpdatePlayerAndPlayerControl();
                        // VR minimum first, then copied to the desktop slider, as in the left-side
                        // pointer branch.
                        UnityEngine.UI.Slider slider = Instance047.instance._phygao047.Slider_LXCWQVR;
                        slider.minValue = 102100 * (1 + (CardObjCL.transform.localScale.x - 0.001f) * 1000);
                        Instance047.instance._phygao047.Slider_LXCWQ.minValue = Instance047.instance._phygao047.Slider_LXCWQVR.minValue;
                        MoveValue = 102100 * CardObjCL.transform.localScale.x * 1500;
                        RecordSliderValue = Instance047.instance._phygao047.Slider_LXCWQVR.value;
                        phy_zenvano_047.BuZhouSi();
                    }
                }
                // Set for every CardObj pointer hit, including when only a hint was shown.
                Lab3D.isMouseCtrlButton = true;
            }
            if (ShowLine.NormalTr.name == "DragHandleB")
            {
                // Same arming rule as DragHandleA in this view, using the VR slider.
                if (Instance047.instance._phygao047.Slider_LXCWQVR.value == Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
                {
                    Lab3D.isMouseCtrlButton = true;
                    DownMousePos = Input.mousePosition;
                }
            }
        }
    }
}
