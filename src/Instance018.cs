/*
 * Holds a static reference to this component and, in Awake, collects components from this object
 * and from the scene objects "总控" and "Main_UI". Every frame, Update switches each canvas between
 * GraphicRaycaster and WorldCanvasRaycast according to CameraMain_S.IsVR and
 * CameraMain_S.IsChange, and moves the phy_zenvano_018 CanvasView between the UI and Default
 * layers. When IsChange is false, a left click while a UI-layer object is selected sets
 * Lab3D.isMouseCtrlButton. Other scripts reach this state through instances, so Awake must run
 * before they read it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Instance018 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until this object has awakened.
    /// </summary>
    public static Instance018 instances;
    public phy_zenvano_018 _phy_zenvano_018;
    public TimeCtrl _TimeCtrl;
    public DataCtrl018 _DataCtrl018;

    #region ImageRound旋转
    /// <summary>
    /// 高度
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundH;
    /// <summary>
    /// 半径
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundR;
    /// <summary>
    /// 旋转时间
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundTime;

    /// <summary>
    /// 当前页
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundIndex;
    /// <summary>
    /// 当前的角度
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundAngle;
    /// <summary>
    /// 上一次的T值
    /// </summary>
    [HideInInspector]
    public float RecordImageRoundT;

    /// <summary>
    /// 步骤2进入布周
    /// </summary>
    [HideInInspector]
    public bool BuZhouTwo;
    /// <summary>
    /// 步骤3进入布周
    /// </summary>
    [HideInInspector]
    public bool BuZhouThree;
    /// <summary>
    /// 步骤4进入布周
    /// </summary>
    [HideInInspector]
    public bool BuZhouFour;
    /// <summary>
    /// 步骤5进入布周
    /// </summary>
    [HideInInspector]
    public bool BuZhouFive;
    /// <summary>
    /// 步骤6进入布周
    /// </summary>
    [HideInInspector]
    public bool BuZhouSix;
    #endregion

    #region 笔记本文件夹
    public GameObject ImageFather_TextNote;
    #endregion

    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    private GraphicRaycaster CanvasRule_GraphicRaycaster;
    private WorldCanvasRaycast CanvasRule_WorldCanvasRaycast;
    public List<Image> ListImage;
    private Text TextNote;
    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    public bool IsStart = false;

    private void Awake()
    {
        instances = this;
        _phy_zenvano_018 = transform.GetComponent<phy_zenvano_018>();
        // GameObject.Find returns null when no active object has that name, so a missing "总控"
        // makes these lines throw.
        _TimeCtrl = GameObject.Find("总控").GetComponent<TimeCtrl>();
        _DataCtrl018 = GameObject.Find("总控").transform.Find("DataCtrl").GetComponent<DataCtrl018>();
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();
        CanvasRule_GraphicRaycaster = GameObject.Find("Main_UI").GetComponent<GraphicRaycaster>();
        CanvasRule_WorldCanvasRaycast = GameObject.Find("Main_UI").GetComponent<WorldCanvasRaycast>();
        // The Canvas sits on "总控" itself, and the next two raycasters are read from that same
        // object.
        CanvasTB = GameObject.Find("总控").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
    }

    private void Start()
    {
        // Calls the method named ShowExperimentName on this component by name, 0.1 seconds after
        // Start.
        Invoke("ShowExperimentName", 0.1f);
    }

    private void Update()
    {
        // In VR only CanvasTB is reconfigured here; the "Main_UI" raycasters are handled below
        // whatever IsVR is.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                // These values are written again on every frame that IsChange is true. A
                // world-space canvas 1000 units wide becomes 3.5 world units wide at scale 0.0035.
                CanvasTB.renderMode = RenderMode.WorldSpace;
                #region 画布本身大小
                CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
                #endregion
                CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
                #region 不显示可以点击台子上的显示栏射线
                // Only one of the two raycasters is enabled at a time, so clicks on the canvas are
                // handled by one system.
                CanvasTB_GraphicRaycaster.enabled = false;
                #endregion
                CanvasTB_WorldCanvasRaycast.enabled = true;
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled = true;
                CanvasTB_WorldCanvasRaycast.enabled = false;
            }
        }
        if (CameraMain_S.IsChange)
        {
            CanvasRule_GraphicRaycaster.enabled = false;
            CanvasRule_WorldCanvasRaycast.enabled = true;
            // Sets the physics step to 0.01 s, which is 100 fixed updates per second. The else
            // branch leaves the step unchanged.
            if (Time.fixedDeltaTime != 0.01)
            {
                Time.fixedDeltaTime = 0.01f;
            }
            // The layer is assigned only when it differs from the target layer.
            if (_phy_zenvano_018.CanvasView.layer == LayerMask.NameToLayer("UI"))
            {
                _phy_zenvano_018.CanvasView.layer = LayerMask.NameToLayer("Default");
            }
        }
        else
        {
            CanvasRule_GraphicRaycaster.enabled = true;
            CanvasRule_WorldCanvasRaycast.enabled = false;
            if (_phy_zenvano_018.CanvasView.layer != LayerMask.NameToLayer("UI"))
            {
                _phy_zenvano_018.CanvasView.layer = LayerMask.NameToLayer("UI");
            }
        }
        // The mouse handling below runs only when IsChange is false.
        if (CameraMain_S.IsChange)
        {
            return;
        }
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        // Without a selected object, reading its layer would throw.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            return;
        }
        // Sets the flag and stops here when the selected object is on the UI layer.
        if (EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI"))
        {
            Lab3D.isMouseCtrlButton = true;
            return;
        }
        if (EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI"))
        {
            Lab3D.isMouseCtrlButton = true;
        }
    }

    private void LateLookFor()
    {
    }
}
