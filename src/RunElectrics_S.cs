/*
 * Drives an electrics lab scene. Awake loads the devices, prepares a hidden layer used while
 * drawing wires, and initialises LabProgram; Start starts the circuit. Each Update stores the
 * frame time in Lab3D, then handles the Delete key. While a wire is being drawn, it moves the
 * wire's end to a raycast hit from a VR controller or the mouse. LateUpdate reads that stored
 * time: it passes pending change flags to the circuit, steps the circuit, runs LabProgram, and on
 * its first call loads the start file. Two public methods switch the main camera between
 * orthographic and perspective views.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;

public partial class RunElectrics_S : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; if the scene has no such object, an error is logged and the field
    /// stays null.
    /// </summary>
    private GameObject gme_CanvasMain;

    //true，可创建新电器元件
    public bool CanCreateDevice = true;

    //ture，可创建新连线
    public bool CanCreateWire = true;

    //true，可删电器和线
    public bool CanDeleteWire = true;
    public bool CanDeleteDevice = true;
    //true，可编辑电器属性
    public bool CanEditProperty = true;

    //实体电路
    private ElectricsCircuit _circuit = null;
    /// <summary>
    /// The circuit is created lazily on first access, so Start, LateUpdate and outside callers all
    /// share one instance, and this getter never returns null.
    /// </summary>
    public ElectricsCircuit Circuit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (_circuit == null) { _circuit = new ElectricsCircuit(); }
            return _circuit;
        }
    }

    //创建连线用的层
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private GameObject _gmeObjLayerForCreateElecWire;

    /// <summary>
    /// Assigned once in Awake through the private setter. It is kept inactive except while a wire
    /// is being drawn, and Update hides it again whenever a wire is cancelled.
    /// </summary>
    public GameObject gmeObjLayerForCreateElecWire
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _gmeObjLayerForCreateElecWire; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _gmeObjLayerForCreateElecWire = value; }
    }

    /// <summary>
    /// 载入电学器材，查找或创建连线用的层，并初始化实验程序。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        LoadElectricsQJX();

        gmeObjLayerForCreateElecWire
            = GameObject.Find("GmeObjLayerForCreateElecWire");
        // A copy already in the scene is preferred; only when none exists is the prefab loaded
        // from Resources and instantiated.
        if (gmeObjLayerForCreateElecWire == null)
        {
            gmeObjLayerForCreateElecWire
                = (GameObject)Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "GmeObjLayerForCreateElecWire"));
        }
        if (gmeObjLayerForCreateElecWire == null) { Debug.LogWarning("GmeObjLayerForCreateElecWire not found"); }
        else
        {
            gmeObjLayerForCreateElecWire.SetActive(false);//创建元件用的层刚开始时是关闭的
        }

        LabProgram.Init();
    }

    /// <summary>
    /// 查找主画布，并启动电路。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        gme_CanvasMain = GameObject.Find("GmeCanvasMain");
        if (gme_CanvasMain == null) { Debug.LogError("GmeCanvasMain not found"); }

        // Going through the property creates the circuit here if nothing accessed it earlier.
        Circuit.Start();
    }

    /// <summary>
    /// 每帧处理删除操作和正在绘制的导线。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Update stores these values so that LateUpdate steps the circuit with the same frame's
        // delta time.
        Lab3D.fTimeUpdate = Time.time;
        Lab3D.fdeltaTime = Time.deltaTime;

        // This return blocks the Delete key and wire drawing only; LateUpdate has no such check,
        // so the circuit keeps stepping while a dialog is open.
        if (Lab3D.iShowModalLevel > 0) { return; }//有模态对话框时，连线和供电等一律不改变。


        if (Input.GetKeyDown(KeyCode.Delete))
        {
            DeleteSelecteElecDevOrElecWire();
        }
        // Everything below applies only while a wire is in progress.
        if (wireCreating == null) { return; }

        // Right click abandons the wire: the object is destroyed, the reference is cleared, the
        // layer is hidden and the global operating-wire flag is reset.
        if (Input.GetMouseButtonDown(1))
        {
            //撤销当前绘制的导线
            Destroy(wireCreating);
            wireCreating = null;
            gmeObjLayerForCreateElecWire.SetActive(false);
            ElectricsCommon.isOperateWire = false;
            return;
        }

        // VR input takes over only when VR is on, a controller exists and TriggerByVR is 1. The
        // branch always returns, so the mouse code never also runs in that frame.
        if (CameraMain_S.IsVR && ShowLine.VRcontroller_obj && ShowLine.TriggerByVR == 1)
        {
            #region (在VR端)有手柄，拖拉导线
            Ray ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);

            // Each mask has one bit set at its layer's index (layer 8 gives 1 << 8 = 256). ORing
            // them lets one raycast hit powered wires, entities or modules.
            LayerMask layerMaskElecWire = (LayerMask)(1 << LayerMask.NameToLayer("Elec_WireWithPower"));
            LayerMask layerMaskEntity = (LayerMask)(1 << LayerMask.NameToLayer("Entity"));
            LayerMask layerMaskElecModule = (LayerMask)(1 << LayerMask.NameToLayer("ElecModules"));

            LayerMask layerMaskCalc = (LayerMask)(layerMaskElecWire | layerMaskEntity | layerMaskElecModule);

            if (Physics.Raycast(ray, out RaycastHit hit, 100f, layerMaskCalc))
            {
                _Wire_S tWire = wireCreating.GetComponent<_Wire_S>();
                // Every frame the trailing point is removed and re-added at the hit, so the wire
                // end follows the pointer. A trigger press over a wire-layer object skips the
                // removal, so the previous point stays and a new one is appended.
                if (ShowLine.TriggerPressedThisFrame)
                {
                    //if we hit connect to the connect target
                    if (hit.transform.gameObject.layer != LayerMask.NameToLayer("Elec_WireWithPower"))
                    {
                        tWire.RemoveLastAcrossPoint();
                    }
                }
                else
                {
                    //导线末端跟随手柄
                    tWire.RemoveLastAcrossPoint();
                }
                Vector3 vec3Pick = new Vector3(hit.point.x, hit.point.y, hit.point.z);
                tWire.AddAcrossPoint(vec3Pick);
            }
            else if (ShowLine.TriggerPressedThisFrame)
            {
                //没连上任何东西，连线删了
                ShowLine.TriggerByVR = 0;
                Destroy(wireCreating);
                gmeObjLayerForCreateElecWire.SetActive(false);
                ElectricsCommon.isOperateWire = false;
                print("ShowLine.TriggerByVR = " + ShowLine.TriggerByVR);
            }
            #endregion
            return;
        }

        #region 处理画线,PC端
        {
            // Uses the same point logic as the VR branch, with left-button release in place of the
            // trigger press. A left-button press that hits nothing cancels the wire.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            LayerMask layerMaskSetWirePoint = (LayerMask)(1 << LayerMask.NameToLayer("Elec_WireWithPower"));//记录连线的原始点

            LayerMask layerMaskEntity = (LayerMask)(1 << LayerMask.NameToLayer("Entity"));
            LayerMask layerMaskElecModule = (LayerMask)(1 << LayerMask.NameToLayer("ElecModules"));

            LayerMask layerMaskCalc = (LayerMask)(layerMaskSetWirePoint | layerMaskEntity | layerMaskElecModule);

            if (Physics.Raycast(ray, out RaycastHit hit, 100f, layerMaskCalc))
            {
                _Wire_S tWire = wireCreating.GetComponent<_Wire_S>();
                // Releasing over a wire-layer hit keeps the previous point, so that point becomes
                // a fixed part of the wire's path.
                if (Input.GetMouseButtonUp(0))
                {
                    //if we hit connect to the connect target
                    if (hit.transform.gameObject.layer != LayerMask.NameToLayer("Elec_WireWithPower"))
                    {
                        tWire.RemoveLastAcrossPoint();
                    }
                }
                else
                {
                    //导线末端跟随鼠标
                    tWire.RemoveLastAcrossPoint();
                }
                Vector3 vec3Pick = new Vector3(hit.point.x, hit.point.y, hit.point.z);
                tWire.AddAcrossPoint(vec3Pick);
            }
            else if (Input.GetMouseButtonDown(0))
            {
                //没连上任何东西，连线删了
                Destroy(wireCreating);
                gmeObjLayerForCreateElecWire.SetActive(false);
                ElectricsCommon.isOperateWire = false;
                print("Cancel wire creating");
            }
        }
        #endregion 以上处理画线,PC端
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        // The first LabProgram entry receives the time Update stored, as text. The Count check
        // skips this when the list is empty.
        if (LabProgram.BLs.Count > 0)
        {
            LabProgram.BLs[0].strValue = Lab3D.fTimeUpdate.ToString();
        }

        // A change raised through ElectricsCommon is handed to the circuit once and then cleared,
        // so it is not passed on again next frame.
        if (ElectricsCommon.hasChanged)
        {
            Circuit.hasChanged = true;
            ElectricsCommon.hasChanged = false;
        }
        // The burnout flag is cleared before the circuit steps, so a true value seen afterwards
        // was set from this step onward.
        ElectricsCommon.hasObjBurnout = false;

        Circuit.Update(Lab3D.fdeltaTime);

        // A result other than 1 is only logged; the frame carries on.
        if (LabProgram.runcx(0) != 1)
        {
            Debug.Log("LabProgram.runcx(0) != 1");
        }

        //延时进行一次更新，此时每个对象都已初始化完毕。
        if (isFirstLateUpdate)
        {
            isFirstLateUpdate = false;

            // Loading waits until the first LateUpdate so every object's Awake and Start have
            // already run; with no start file (LoadLabScene not called) nothing is loaded.
            if (strFileNameForStart != string.Empty)
            {
                // 在LateUpdate时才载入指定文件
                LoadFromFileKernel(strFileNameForStart);
            }
        }
    }

    /// <summary>
    /// 将摄像机切换为二维（正交）视图。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTo2DCoordinate()
    {
        // If the camera is already orthographic, this does nothing. Otherwise it fixes the size at
        // 0.4, records that size in labScene.fSize and moves the camera to (0, 0.8, -0.9) without
        // changing its rotation.
        if (Camera.main.orthographic) { return; }

        Lab3D.labScene.sType = strCamerMove_2D;
        Camera.main.orthographic = true;
        Lab3D.isCameraInit = true;
        Camera.main.orthographicSize = 0.4f;
        Lab3D.labScene.fSize = Camera.main.orthographicSize;

        Camera.main.transform.position = new Vector3(0, 0.8f, -0.9f);

        Debug.Log("SetTo2DCoordinate()");
    }

    /// <summary>
    /// 将摄像机切换为三维（透视）视图。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTo3DCoordinate()
    {
        // Leaves the camera transform untouched: it copies the operate position, look-at point and
        // field of view into the init values and sets isCameraInit.
        if (!Camera.main.orthographic) { return; }

        Lab3D.labScene.sType = strCamerMove_3D;
        Camera.main.orthographic = false;
        Lab3D.isCameraInit = true;
        Lab3D.labScene.initCameraPosition1 = Lab3D.labScene.operatePosition1Value;
        Lab3D.labScene.initLookAtPosition1 = Lab3D.labScene.operateLookAtPosition1Value;
        Lab3D.labScene.initFieldOfView1Value = Lab3D.labScene.operateFieldOfView1Value;

        Debug.Log("SetTo3DCoordinate()");
    }

    /// <summary>
    /// A non-null value means a wire is being drawn. Update fetches its _Wire_S component without a
    /// null check, so any object stored here needs one.
    /// </summary>
    public GameObject wireCreating = null;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private ElectricsDevice _selectedDevice;

    /// <summary>
    /// 当前选中的电路元件
    /// </summary>
    public ElectricsDevice SelectedDevice
    {
        // The private setters mean only this class can change the selection.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _selectedDevice; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _selectedDevice = value; }
    }

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private _Wire_S _selectedWire;
    /// <summary>
    /// 当前选中的连线
    /// </summary>
    public _Wire_S SelectedWire
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _selectedWire; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _selectedWire = value; }
    }

    /// <summary>
    /// Ensures the start-file load in LateUpdate happens on the first frame only.
    /// </summary>
    private bool isFirstLateUpdate = true;
    private float fDianLuTu_Offset = 0.3f;
    private bool savedFreeze = false;

    /// <summary>
    /// While this stays empty, the first LateUpdate loads nothing.
    /// </summary>
    private string strFileNameForStart = string.Empty;
}
