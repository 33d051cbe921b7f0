/*
 * Drives one VR hand controller every frame. It reads SteamVR actions into the static ShowLine
 * state, then does one of four things: it picks an object by ray or by hand contact, carries the
 * picked object, places an object being created, or moves the player with a teleport arc or
 * touchpad sliding. Update calls PlayerInputTest first, so the one-frame press and release flags
 * are fresh, then tries soft-state messages, debugging, creation, release, movement and UI
 * pointing in that order. A grab starts in ChooseUse when the trigger goes down, is driven by
 * CtrUse on later frames, and ends in ReleasedUse. Start loads handMater before CreateArc because
 * every arc segment shares that material.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using Valve.VR;
/// <summary>
/// 该类控制模型和输入
/// </summary>
public partial class JD_VR_Ctr : MonoBehaviour {

    /// <summary>
    /// Scene object names, layer names, tags and messages are all resolved by string at run time,
    /// so renaming one in the scene or in the project's layer settings needs the matching constant
    /// changed here.
    /// </summary>
    private const string ControlPlaneName = "";
    private const string ControlPlaneAltName = "";
    private const string HitPosName = "";
    private const string UseObjLayerName = "";
    private const string CreateLayerName = "";
    private const string CreateFailedMessage = "";
    private const string HitParentLayerName = "";
    private const string ControlPlaneLinkType = "";
    private const string CheckChildTag = "";
    private const string UseLayerTag = "";
    private const string PlaneLayerName = "";
    private const string RayIgnoreLayerName2 = "";
    private const string RayIgnoreLayerName3 = "";
    private const string RayFirstLayerName = "";
    private const string RaySecondLayerName = "";
    private const string NormalTag = "";
    private const string MoveLogSeparator = "";
    private const string ArcSegmentName = "";
    private const string TrackpadModelPath = "";
    private const string CameraMainName = "";
    private const string UnknownPropertyValue = "";

    /// <summary>
    /// The two arrays are parallel. When a dragged object's name equals MoveNotifyObjectNames[n],
    /// its parent is sent MoveNotifyMessages[n], so both arrays must keep the same length and
    /// order.
    /// </summary>
    private static readonly string[] MoveNotifyObjectNames = { "", "", "", "", "", "", "", "", "", "", "", "" };
    private static readonly string[] MoveNotifyMessages = { "", "", "", "", "", "", "", "", "", "", "", "" };

    public GameObject TCControlPlane;
    /// <summary>
    /// ChooseUse sets this to true when the picked lab object has a link of ControlPlaneLinkType.
    /// The code below never sets it back to false, and while it is true CtrUse routes every
    /// non-VRGameObject grab through MoveGameObjectByVROperator.
    /// </summary>
    public bool isHasTCBoxA=false;
    public GameObject VRCanvasPos;
    public GameObject VRCanvas;
    public GameObject HandModel;

    /// <summary>
    /// Stylus tints: RayCastObj uses colorStay while the ray targets something and colorExit
    /// otherwise.
    /// </summary>
    private Color colorExit, colorStay;
    public GameObject RayOrigin;
    public GameObject BiaoDian;
    /// <summary>
    /// Result of the latest ray in RayCastObj. ChooseUse reads its point for the grab offset and
    /// for RayCastPoint.
    /// </summary>
    private RaycastHit hit;
    // 用于存储轨迹线
    private LineRenderer _stylusLine;
    /// <summary>
    /// One instantiated material shared by the stylus line and every arc segment, so a color change
    /// tints both.
    /// </summary>
    Material handMater;
    public GameObject MessageText;
    public Transform maskVR;
    /// <summary>
    /// fTranslateSpeed ramps up while sliding. fTranslateSpeedOld and iTouChIntOld keep the last
    /// speed and direction so Update can coast after the touchpad is released.
    /// </summary>
    float fTranslateSpeed = 0, fTranslateSpeedOld = 0;
    private int iTouChIntOld = 0;
    public GameObject Line_Parent;

    /// <summary>
    /// Layers the teleport arc may land on, tested by the linecasts in GetHitTime.
    /// </summary>
    public LayerMask HitLayer;
    [Range(0,1)]
    private float segmentBreak=0.1f;
    [Range(0,10)]
    private float startVelocity=10;
    private float currentTime = 0;
    /// <summary>
    /// Scroll phase of the dashes. It wraps to 0 in DrawArc once it passes one dash plus one gap.
    /// </summary>
    private float currentTimeOffset;
    /// <summary>
    /// Flight time at which the arc first hits HitLayer, or float.MaxValue when it hits nothing.
    /// </summary>
    private float hitTime;
    /// <summary>
    /// Total simulated flight time. Divided by segmentCount it gives the time per step: 25 / 100 =
    /// 0.25 s.
    /// </summary>
    private float arcDuration= 25;
    /// <summary>
    /// Time.time when the dash scroll phase last restarted.
    /// </summary>
    private float arcTimeOffset;

    bool IsUseGravity = true;
    /// <summary>
    /// Sets both how many LineRenderers CreateArc builds and how many steps GetHitTime searches for
    /// a landing point.
    /// </summary>
    private int segmentCount= 100;

    private List<LineRenderer> LineRendererList;

    RaycastHit hitInfo;
    /// <summary>
    /// True only when the latest GetHitTime found a landing point; the teleport happens on release
    /// only in that case.
    /// </summary>
    bool _canMove;

    #region 抓取控制变量
    /// <summary>
    /// hapticAction serves as the touchpad press (ShowLine.isAxisPressed); uiInteractAction serves
    /// as the trigger.
    /// </summary>
    public SteamVR_Action_Boolean hapticAction, uiInteractAction;
    /// <summary>
    /// Touchpad position, read in PlayerInputTest only while the touch action is held.
    /// </summary>
    public SteamVR_Action_Vector2 touchPos;

    public SteamVR_Action_Boolean touch, menu;
    public SteamVR_Input_Sources handType;
    #endregion

    #region 旋转别量
    /// <summary>
    /// 上一帧的角度
    /// </summary>
    private float LastFrameAngle;
    private float _moveAngle = 0;
    #endregion
    #region 界面
    /// <summary>
    /// 记录地面的高
    /// </summary>
    public float Ground_Height;
    /// <summary>
    /// Eye height above Ground_Height shown by the debug height bar.
    /// </summary>
    private float view_h;
    /// <summary>
    /// The headset camera. Its local y plus the rig root's y gives the eye height.
    /// </summary>
    public GameObject HeadCamer;
    #endregion

    /// <summary>
    /// Debug height display. Child 0 is a bar scaled to the height and child 1 carries the TextMesh
    /// label.
    /// </summary>
    public GameObject Tips;
    private TextMesh _tip_text;
    private Transform _tip_view;
    /// <summary>
    /// Real time of the last menu press. Two presses within 0.4 s toggle debugging.
    /// </summary>
    private double _decisionInDebugTime = 0;
    /// <summary>
    /// One-shot flag, so PlayerInputTest applies PosOffset only on its first call.
    /// </summary>
    private bool IsFirstUp = true;
    private Vector3 localPosition; // the held object's position in the hand
    /// <summary>
    /// Recomputed in DrawArc before GetHitTime and GetTimePosition read it.
    /// </summary>
    private Vector3 arcSpeed; // launch velocity of the pointing arc

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // ShowLine members are static and outlive scene loads, so the trigger and UI flags are
        // reset here before the first frame.
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.IsVRUI = false;
        // The assigned hand model becomes the shared controller object and is renamed to
        // ShowLine.VRcontroller_name. Without a hand model, an empty object with that name stands
        // in.
        if (HandModel != null)
        {
            ShowLine.VRcontroller_obj = HandModel;
            HandModel.name = ShowLine.VRcontroller_name;
        }
        else
        {
            ShowLine.VRcontroller_obj = new GameObject(ShowLine.VRcontroller_name);
        }
        // Without an explicit origin, rays start at the controller object itself.
        if (RayOrigin == null)
            RayOrigin = ShowLine.VRcontroller_obj;
        ShowLine.RayOrigin = RayOrigin;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // GameObject.Find with a full hierarchy path returns null if any step of the path is
        // absent, which is why VRStart and the menu handler test VRCanvas before using it.
        VRCanvas = GameObject.Find("MainUI/Detailed_MenuUI(View)/Model_Parameter(Panel)/LinkPanel/Scroll ViewB/Viewport/Panel/LinkCamera(Bottom)");
        if (BiaoDian != null)
            BiaoDian.SetActive(false);
        // Stylus line drawn from the ray origin, tapering from 3 mm to 1 mm.
        _stylusLine = gameObject.AddComponent<LineRenderer>();
        _stylusLine.startWidth = 0.003f;
        _stylusLine.endWidth = 0.001f;
        // The material is instantiated so that tinting it leaves the shared asset untouched. This
        // must happen before CreateArc, which hands it to each segment.
        handMater = Instantiate(Resources.Load("Materials/HandMat_2")) as Material;
        _stylusLine.material = handMater;
        if (VRCanvasPos)
            ShowLine.KeyBoardTra = VRCanvasPos.transform;
        CreateArc();
        VRStart();
    }

    private void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable means a disabled or destroyed
        // controller receives no scene-load callbacks.
        SceneManager.sceneLoaded += CallBack;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= CallBack;
    }

    private void CallBack(Scene scene, LoadSceneMode loadSceneMode)
    {
        // On any scene load a held object is released, which restores its parent and clears the
        // grab state.
        if (ShowLine.UseObj != null)
            ReleasedUse();
    }

    private void Update()
    {
        // The control plane is searched for lazily each frame until found, first under the primary
        // name, then under the alternate one.
        if (TCControlPlane == null)
        {
            if (GameObject.Find(ControlPlaneName))
                TCControlPlane = GameObject.Find(ControlPlaneName);
            else
                TCControlPlane = GameObject.Find(ControlPlaneAltName);
        }
        // The HitPos marker is created on demand. Ray grabs parent it to the held object at the
        // hit point.
        if (ShowLine.HitPos == null)
            ShowLine.HitPos = new GameObject(HitPosName);

        if (MessageText != null)
        {
            if (!maskVR)
                maskVR = MessageText.transform.parent;
            // SoftState 1 or 2 shows the message and freezes everything else: the stylus collapses
            // to zero length and even input polling is skipped this frame.
            if (ShowLine.SoftState == 1 || ShowLine.SoftState == 2)
            {
                if (!MessageText.activeSelf)
                    MessageText.SetActive(true);
                _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);
                _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
                return;
            }
            if (ShowLine.SoftState == 0 && MessageText.activeSelf)
                MessageText.SetActive(false);
        }

        // Input is read before any branch below because they all depend on the one-frame pressed
        // and released flags it sets.
        PlayerInputTest();
        _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);
        // In debug mode the line collapses and interaction is skipped. Input is still polled, so
        // the height adjustment in PlayerInputTest runs.
        if (ShowLine.DeBugging)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }
        // Creation runs before the release check. When a release ends creation, VRCreatOBJ already
        // calls ReleasedUse, and the second call below then returns early because UseObj is
        // already null.
        if (ShowLine.IsCreating)
            VRCreatOBJ(ShowLine.QJXState);
        // IsResUse lets other code request a release without a trigger release.
        if (ShowLine.TriggerReleasedThisFrame || ShowLine.IsResUse)
            ReleasedUse();
        // While Droping is set, movement replaces pointing: the ray and selection are skipped
        // until PlayerMove clears the flag.
        if (ShowLine.Droping)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            PlayerMove(ShowLine.MoveState);
            return;
        }
        // When the pointer is on VR UI, the line ends at UIPoint, selection is cleared and the hit
        // marker is hidden, so no world object is picked through the UI.
        if (ShowLine.IsVRUI)
        {
            _stylusLine.SetPosition(1, ShowLine.UIPoint);
            handMater.color = colorStay;
            ShowLine.ShotObj = null;
            ShowLine.ObjInSelecting = null;
            if (ShowLine.HitPos.activeSelf)
                ShowLine.HitPos.SetActive(false);
            return;
        }
        // Recovers the last used object from the name Lab3D remembers, for example after a reload.
        if (ShowLine.lastUseObj == null && Lab3D.lastSelectedGmeObjName != string.Empty)
            ShowLine.lastUseObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);

        if (ShowLine.UseObj != null)
        {
            CtrUse();
        }
        else
        {
            ChooseUse();
            // In rocker mode, touching off-center starts movement; otherwise the touchpad must be
            // pressed. Both cases require MoveState other than -1.
            if (ShowLine.IsRocker)
            {
                if (ShowLine.MoveState != -1 && ShowLine.TouchPos != Vector2.zero)
                    ShowLine.Droping = true;
            }
            else if (ShowLine.MoveState != -1 && ShowLine.isAxisPressed)
            {
                ShowLine.Droping = true;
            }
        }

        if (!ShowLine.HitPos.activeSelf)
            ShowLine.HitPos.SetActive(true);
        // Stores this frame's controller position for the next frame's delta. Frames that return
        // earlier skip this line, so the next delta can span several frames.
        ShowLine.VRcontroller_Lastpos = ShowLine.VRcontroller_pos;

        // Coasting after a slide ends: the last speed is multiplied by 0.9 each frame and applied
        // in the last direction until it drops under 0.0003. For example, 0.01 keeps moving for 34
        // frames, since 0.01 × 0.9^34 ≈ 0.00028.
        if (ShowLine.isAxisPressed || fTranslateSpeedOld == 0f || iTouChIntOld == 0)
            return;
        fTranslateSpeedOld *= 0.9f;
        switch (iTouChIntOld)
        {
            case 1:
                transform.root.Translate(ShowLine.VRcontroller_dir * fTranslateSpeedOld);
                break;
            case 2:
                transform.root.Translate(-ShowLine.VRcontroller_dir * fTranslateSpeedOld);
                break;
            case 3:
                transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
                break;
            case 4:
                transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
                break;
        }
        if (fTranslateSpeedOld < 0.0003f)
            fTranslateSpeedOld = 0f;
    }

    private void LateUpdate()
    {
        // The layer is reapplied after all Updates have run, so the held object stays on
        // UseObjLayerName whatever else changed it this frame.
        if (ShowLine.UseObj != null)
            ShowLine.UseObj.layer = LayerMask.NameToLayer(UseObjLayerName);
    }

    /// <summary>
    /// i selects the placement mode for the pending object: 2 follows where the controller ray
    /// meets the plane given by (0,0,1) and the origin, and 1 follows the first CreateLayerName
    /// collider within 10 m. Other values leave the position alone. Rotation is reset to identity
    /// every frame.
    /// </summary>
    private void VRCreatOBJ(int i)
    {
        if (ShowLine.isCreatingObj != null)
            ShowLine.isCreatingObj.transform.rotation = Quaternion.identity;

        if (i == 2)
        {
            Vector3 point = ShowLine.Plane_Line_Point(new Vector3(0f, 0f, 1f), Vector3.zero, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
            ShowLine.isCreatingObj.transform.position = point;
            // Releasing the trigger or the touchpad finishes placement: the VRGameObject component
            // is removed, the marker is detached and the grab state is cleared.
            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                ReleasedUse();
            }
        }
        else if (i == 1)
        {
            Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
            // Mask with only the creation layer, used by both raycasts below.
            int layerMask = 1 << LayerMask.NameToLayer(CreateLayerName);
            RaycastHit createHit;
            if (Physics.Raycast(ray, out createHit, 10f, layerMask))
                ShowLine.isCreatingObj.transform.position = createHit.point;
            // On release, if the ray still hits the creation layer the object is fixed at that
            // point; otherwise the lab object named by lastSelectedGmeObjName is deleted, so
            // dropping off a valid surface cancels the creation.
            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                if (Physics.Raycast(ray, out createHit, 10f, layerMask))
                {
                    Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                    ShowLine.isCreatingObj.transform.position = createHit.point;
                }
                else
                {
                    LabObject labObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
                    if (labObject != null)
                        Lab3D.DeleteLabObject(labObject.gmeObj.name);
                    else
                        print(CreateFailedMessage);
                }
                ReleasedUse();
            }
        }
    }

    private void ReleasedUse()
    {
        // Cleared first, so a release request is consumed even when nothing is held.
        ShowLine.IsResUse = false;
        if (ShowLine.UseObj == null)
            return;

        // Only created objects, or objects without TCControler that have a parent, are reparented.
        // Constrained objects are moved in place rather than parented to the hand, so they keep
        // their hierarchy.
        if (ShowLine.UseObj.GetComponent<VRGameObject>() != null
            || (ShowLine.UseObj.GetComponent<TCControler>() == null && ShowLine.UseObj.transform.parent != null))
        {
            // The object is detached before being moved to the active scene because
            // SceneManager.MoveGameObjectToScene only accepts root objects.
            ShowLine.UseObj.transform.parent = null;
            SceneManager.MoveGameObjectToScene(ShowLine.UseObj, SceneManager.GetActiveScene());
            // The world position is captured and reapplied after reparenting, so the object stays
            // exactly where it was dropped.
            Vector3 position = ShowLine.UseObj.transform.position;
            if (ShowLine.HitParnet != null)
            {
                // The parent and sibling index saved in ChooseUse are restored, and the parent's
                // layer is set.
                ShowLine.UseObj.transform.parent = ShowLine.HitParnet.transform;
                ShowLine.UseObj.transform.SetSiblingIndex(ShowLine.ChildIndex);
                ShowLine.HitParnet.layer = LayerMask.NameToLayer(HitParentLayerName);
            }
            else
            {
                ShowLine.UseObj.transform.parent = null;
            }
            ShowLine.UseObj.transform.position = position;
        }

        // The object is recorded as last used, and its root name is stored in Lab3D for selection
        // recovery. All grab state is then cleared, so the next frame runs ChooseUse.
        ShowLine.lastUseObj = ShowLine.UseObj;
        Lab3D.lastSelectedGmeObjName = ShowLine.lastUseObj.transform.root.name;
        Lab3D.isMouseSelected = false;
        ShowLine.UseObj = null;
        ShowLine.HitParnet = null;
        ShowLine.ObjInHandforTrigger = null;
        ShowLine.HitPos.transform.SetParent(null);
        ShowLine.UsedByTrigger = false;
        ShowLine.UsedByRay = false;
    }

    /// <summary>
    /// Mode 0 is the teleport arc and mode 1 is touchpad sliding. Any other value does nothing.
    /// </summary>
    private void PlayerMove(int i)
    {
        // Releasing resets the slide speed, so the next slide ramps up from zero.
        if (ShowLine.AxisReleasedThisFrame)
            fTranslateSpeed = 0f;

        if (i == 0)
        {
            DrawArc();
            if (ShowLine.AxisReleasedThisFrame)
            {
                if (_canMove)
                {
                    Transform root = gameObject.transform.root;
                    Vector3 headPosition = ShowLine.VR_Head.transform.localPosition;
                    // Places the root so the head ends above Drop_point, with the root's height
                    // equal to the drop height. For example, drop (5, 0.1, 3) and head local (0.2,
                    // 1.6, -0.1) give root (4.8, 0.1, 3.1).
                    root.position = ShowLine.Drop_point - headPosition + new Vector3(0f, headPosition.y, 0f);
                }
                // The arc hides and movement ends on release even when there was no landing point.
                Line_Parent.SetActive(false);
                ShowLine.Droping = false;
            }
            return;
        }
        if (i != 1)
            return;

        // Acceleration adds deltaTime × 0.03 per frame, about 0.03 per second, or a fixed 0.0005
        // while time is paused. The speed is capped at 2.
        float speedStep = 0f;
        if (Time.timeScale != 0f)
            speedStep = Time.deltaTime * 0.03f;
        else
            speedStep = 0.00049999997f;
        fTranslateSpeed += speedStep;
        if (fTranslateSpeed > 2f)
            fTranslateSpeed = 2f;

        // TouchInt 1 moves forward along the pointer, 2 backward, 3 left and 4 right. Any other
        // value ends movement.
        switch (ShowLine.TouchInt)
        {
            case 1:
                transform.root.Translate(ShowLine.VRcontroller_dir * fTranslateSpeed);
                break;
            case 2:
                transform.root.Translate(-ShowLine.VRcontroller_dir * fTranslateSpeed);
                break;
            case 3:
                transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * fTranslateSpeed);
                break;
            case 4:
                transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * fTranslateSpeed);
                break;
            default:
                ShowLine.Droping = false;
                break;
        }

        // While the touchpad is held, direction and speed are stored for coasting. On release the
        // stored values from the previous frame are kept and Update coasts with them.
        if (!ShowLine.AxisReleasedThisFrame)
        {
            iTouChIntOld = ShowLine.TouchInt;
            fTranslateSpeedOld = fTranslateSpeed;
        }
        else
        {
            ShowLine.Droping = false;
        }
    }

    private void CtrUse()
    {
        bool isTranCtrl = false;
        // Held objects registered in Lab3D.tranCtrls follow a constrained drag instead of the
        // hand.
        for (int i = 0; i < Lab3D.tranCtrls.Count; i++)
        {
            if (Lab3D.tranCtrls[i].gameObject == ShowLine.UseObj)
            {
                isTranCtrl = true;
                break;
            }
        }

        if (ShowLine.UsedByRay)
        {
            // For ray grabs the line ends at HitPos, which is parented to the object and so tracks
            // the grab point.
            _stylusLine.SetPosition(1, ShowLine.HitPos.transform.position);
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || isTranCtrl || isHasTCBoxA))
            {
                // Constrained objects are dragged by the controller's motion and are never
                // parented to the hand.
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
                return;
            }
            // Free objects are parented to the controller once and keep their world pose, so they
            // follow the hand. localPosition keeps their offset from the hand.
            if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                // HitParnet is refreshed only when one was recorded at grab time.
                if (ShowLine.HitParnet != null && ShowLine.UseObj.transform.parent != null)
                    ShowLine.HitParnet = ShowLine.UseObj.transform.parent.gameObject;
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            // Skipped while creating, because VRCreatOBJ positions the object then.
            if (!ShowLine.IsCreating)
                ShowLine.CtrOBJ();
        }
        else if (ShowLine.UsedByTrigger)
        {
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || isTranCtrl || isHasTCBoxA))
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
            }
            else if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            // For hand-contact grabs the line collapses, since the hand touches the object.
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
    }

    private void ChooseUse()
    {
        // An object touched by the hand wins over the ray. The ray is cast only when nothing is in
        // contact.
        if (ShowLine.ObjInHandforTrigger != null)
        {
            ShowLine.ObjInHandforRay = null;
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforTrigger;
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
        else
        {
            RayCastObj();
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforRay == null ? null : ShowLine.ObjInHandforRay;
        }

        // Selection becomes a grab only on the frame the trigger goes down.
        if (!ShowLine.TriggerPressedThisFrame)
            return;

        ShowLine.UseObj = ShowLine.ObjInSelecting;
        // Grab mode is recorded only when TriggerByVR is 0. The parent and sibling index are saved
        // so ReleasedUse can put the object back.
        if (ShowLine.ObjInHandforTrigger != null && ShowLine.TriggerByVR == 0)
        {
            if (ShowLine.ObjInHandforTrigger.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforTrigger.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByTrigger = true;
        }
        else if (ShowLine.ObjInHandforRay != null && ShowLine.TriggerByVR == 0)
        {
            // The marker is parented to the object at the hit point, so it keeps marking the grab
            // point as the object moves.
            ShowLine.HitPos.transform.parent = ShowLine.UseObj.transform;
            ShowLine.HitPos.transform.position = hit.point;
            if (ShowLine.ObjInHandforRay.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforRay.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByRay = true;
        }

        // A press on nothing passes the last used object to CheckChild with mode 1, unless the
        // pointer is on UI. Lab3D.mouseState was set to 1 by the same trigger press.
        if (ShowLine.UseObj == null)
        {
            if (!ShowLine.IsVRUI && ShowLine.lastUseObj != null && Lab3D.mouseState == 1)
                ShowLine.CheckChild(ShowLine.lastUseObj, 1);
            return;
        }

        Lab3D.lastSelectedGmeObjName = ShowLine.UseObj.transform.root.name;
        // The previous object goes through CheckChild mode 1 before the new one is handled by its
        // tag: mode 2 on its root, or a layer change.
        if (ShowLine.lastUseObj)
            ShowLine.CheckChild(ShowLine.lastUseObj, 1);
        if (ShowLine.UseObj.tag == CheckChildTag)
            ShowLine.CheckChild(ShowLine.UseObj.transform.root.gameObject, 2);
        else if (ShowLine.UseObj.tag == UseLayerTag)
            ShowLine.UseObj.layer = LayerMask.NameToLayer(UseObjLayerName);

        // Grab offset from the pivot to the grab point, which the drag subtracts so the object
        // does not jump. For example, pivot (1,0,0) and hit (1,0.2,0) give (0,0.2,0), and a later
        // plane hit at (2,0.2,0) puts the pivot at (2,0,0).
        if (ShowLine.UsedByRay)
            ShowLine.relativeVector3 = hit.point - ShowLine.UseObj.transform.position;
        else if (ShowLine.UsedByTrigger)
            ShowLine.relativeVector3 = ShowLine.VRcontroller_pos - ShowLine.UseObj.transform.position;

        LabObject labObject = Lab3D.FindLabObjectByGameObject(ShowLine.UseObj);
        if (labObject != null)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObject.linkedTos)
            {
                if (linkedTo.linkType == ControlPlaneLinkType)
                {
                    isHasTCBoxA = true;
                    break;
                }
            }
        }
        // MoveGameObjectByVROperator centers the control plane at this point.
        ShowLine.RayCastPoint = hit.point;
    }

    private void RayCastObj()
    {
        // The tint reflects the previous frame's targets, since both fields are reset just below.
        if (ShowLine.ObjInHandforRay != null || ShowLine.ShotObj != null)
            handMater.color = colorStay;
        else
            handMater.color = colorExit;

        // For 0.2 s after fTimeTriggleExit no ray is cast and the line collapses. A value of 0
        // means no exit has been recorded.
        if (Time.time - ShowLine.fTimeTriggleExit < 0.2f && ShowLine.fTimeTriggleExit != 0f)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }

        // ShotObj is kept while TriggerByVR is nonzero. State 2 holds until the trigger is up,
        // then returns to 0.
        if (ShowLine.TriggerByVR == 0)
            ShowLine.ShotObj = null;
        ShowLine.ObjInHandforRay = null;
        if (!ShowLine.isTriggerPressed && ShowLine.TriggerByVR == 2)
            ShowLine.TriggerByVR = 0;

        Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
        // Layer priority: if anything on the first layer is in line it is used, even behind other
        // objects; otherwise the second layer; otherwise everything except three ignored layers.
        // The final cast below uses the chosen mask.
        int ignoreMask1 = 1 << LayerMask.NameToLayer(PlaneLayerName);
        int ignoreMask2 = 1 << LayerMask.NameToLayer(RayIgnoreLayerName2);
        int ignoreMask3 = 1 << LayerMask.NameToLayer(RayIgnoreLayerName3);
        int firstMask = 1 << LayerMask.NameToLayer(RayFirstLayerName);
        int secondMask = 1 << LayerMask.NameToLayer(RaySecondLayerName);
        int rayMask;
        if (Physics.Raycast(ray, out hit, 100f, firstMask))
            rayMask = firstMask;
        else if (Physics.Raycast(ray, out hit, 100f, secondMask))
            rayMask = secondMask;
        else
            rayMask = ~(ignoreMask1 | ignoreMask2 | ignoreMask3);

        ShowLine.NormalTr = null;
        // Range is 100 m. Colliders tagged NormalTag go to NormalTr and are not selectable; others
        // are resolved through CheckParent to the object to select.
        if (Physics.Raycast(ray, out hit, 100f, rayMask))
        {
            if (ShowLine.TriggerByVR != 2)
                ShowLine.ShotObj = hit.collider.gameObject;
            ShowLine.HitPos.transform.position = hit.point;
            if (hit.collider.transform.tag == NormalTag)
                ShowLine.NormalTr = hit.collider.gameObject;
            else
                ShowLine.ObjInHandforRay = ShowLine.CheckParent(hit.collider.transform);
            _stylusLine.SetPosition(1, hit.point);
        }
        else
        {
            if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforTrigger == null)
                HandVibrate(1000, colorExit);
            ShowLine.ObjInHandforRay = null;
            ShowLine.ShotObj = null;
            // When nothing is hit, the line is drawn 6 m along the pointer.
            _stylusLine.SetPosition(1, ShowLine.VRcontroller_dir * 6f + ShowLine.RayOrigin.transform.position);
        }
    }

    private void HandVibrate(ushort i, Color co)
    {
        // Sets the shared stylus and arc material to the given color.
        handMater.color = co;
    }

    /// <summary>
    /// Tries three strategies in order: a tranCtrls entry for this object, then a
    /// ControlPlaneLinkType link on its lab object, then plain translation by the controller's
    /// delta. The position is then recorded and listeners are notified.
    /// </summary>
    private void MoveGameObjectByVROperator(GameObject tmpGmeObj, Vector3 oldPosition, Vector3 newPosotion)
    {
        bool isMoved = false;
        LabObject labObject = Lab3D.FindLabObjectByName(tmpGmeObj.name);

        foreach (Lab3D.TranslateControl tranCtrl in Lab3D.tranCtrls)
        {
            if (tranCtrl.gameObject != tmpGmeObj)
                continue;

            if (tranCtrl.type == 0)
            {
                // Type 0 is free movement by the controller's world delta since the last frame.
                tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
                print(newPosotion + MoveLogSeparator + oldPosition);
            }
            else
            {
                // Other types: the control plane is placed in the object's parent space with the
                // control's stored position and rotation, then moved to the grab point while
                // keeping that orientation. The ray's hit on the plane layer, minus the grab
                // offset, gives the new position.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = tranCtrl.position;
                TCControlPlane.transform.Rotate(tranCtrl.rotate);
                if (ShowLine.UsedByRay)
                {
                    TCControlPlane.transform.position = ShowLine.RayCastPoint;
                    Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                    int planeMask = 1 << LayerMask.NameToLayer(PlaneLayerName);
                    RaycastHit planeHit;
                    if (Physics.Raycast(ray, out planeHit, 100f, planeMask))
                        tmpGmeObj.transform.position = planeHit.point - ShowLine.relativeVector3;
                }
                else if (ShowLine.UsedByTrigger)
                {
                    // For hand contact, the foot point is computed from the controller position,
                    // the plane's local up axis and the plane's position, minus the grab offset.
                    Vector3 foot = Math3D.GetFootOfPlane3D(ShowLine.VRcontroller_pos, TCControlPlane.transform.TransformDirection(0f, 1f, 0f), TCControlPlane.transform.position);
                    tmpGmeObj.transform.position = foot - ShowLine.relativeVector3;
                }

                // Type 1 with isCheckMinMax clamps each local axis separately. For example, x =
                // 1.4 with min 0 and max 1 becomes 1.
                if (tranCtrl.type == 1 && tranCtrl.isCheckMinMax)
                {
                    Vector3 local = tmpGmeObj.transform.localPosition;
                    float x = local.x, y = local.y, z = local.z;
                    if (x < tranCtrl.min.x) x = tranCtrl.min.x;
                    if (x > tranCtrl.max.x) x = tranCtrl.max.x;
                    if (y < tranCtrl.min.y) y = tranCtrl.min.y;
                    if (y > tranCtrl.max.y) y = tranCtrl.max.y;
                    if (z < tranCtrl.min.z) z = tranCtrl.min.z;
                    if (z > tranCtrl.max.z) z = tranCtrl.max.z;
                    tmpGmeObj.transform.localPosition = new Vector3(x, y, z);
                }

                // Types 2 and 3 both snap the local position onto the lineBegin–lineEnd line
                // through GetFootOfLine3D. They differ only in the final boolean argument.
                if (tranCtrl.type == 2)
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tranCtrl.lineBegin, tranCtrl.lineEnd, false);
                else if (tranCtrl.type == 3)
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tranCtrl.lineBegin, tranCtrl.lineEnd, true);
            }
            isMoved = true;
            break;
        }

        // Linked path: the plane is set to a 90° turn about X and centered at the grab point. The
        // object then follows the plane hit, and its z is locked to the linked object's z, so it
        // moves only in x and y.
        if (labObject != null && !isMoved)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObject.linkedTos)
            {
                if (linkedTo.linkType != ControlPlaneLinkType)
                    continue;
                LabObject linkedObject = Lab3D.FindLabObjectByGuid(linkedTo.guid);
                TCControlPlane.transform.position = linkedObject.gmeObj.transform.position;
                TCControlPlane.transform.rotation = Quaternion.identity;
                TCControlPlane.transform.Rotate(90f, 0f, 0f);
                TCControlPlane.transform.position = ShowLine.RayCastPoint;
                Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                int planeMask = 1 << LayerMask.NameToLayer(PlaneLayerName);
                RaycastHit planeHit;
                if (Physics.Raycast(ray, out planeHit, 100f, planeMask))
                {
                    if (ShowLine.UsedByRay)
                        tmpGmeObj.transform.position = planeHit.point - ShowLine.relativeVector3;
                    else if (ShowLine.UsedByTrigger)
                        tmpGmeObj.transform.position = ShowLine.VRcontroller_pos - ShowLine.relativeVector3;
                }
                isMoved = true;
                Vector3 position = tmpGmeObj.transform.position;
                tmpGmeObj.transform.position = new Vector3(position.x, position.y, linkedObject.gmeObj.transform.position.z);
                break;
            }
        }

        // Unconstrained fallback: the object follows the controller's world delta.
        if (!isMoved)
            tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);

        Lab3D.FixPosition(labObject);
        // The position is recorded after Lab3D.FixPosition has run.
        ShowLine.oldPositionUsedByMove = tmpGmeObj.transform.position;
        ShowLine.isFirstMove = false;

        string objName = tmpGmeObj.name;
        // Only the first matching name sends its message. SendMessage uses RequireReceiver by
        // default, so a parent without the method logs an error.
        for (int n = 0; n < MoveNotifyObjectNames.Length; n++)
        {
            if (objName == MoveNotifyObjectNames[n])
            {
                tmpGmeObj.transform.parent.gameObject.SendMessage(MoveNotifyMessages[n]);
                break;
            }
        }
    }

    private void CreateArc()
    {
        // All segments are created once, disabled and without shadows or probes. DrawArc enables
        // only those it needs. Line_Parent must be assigned before Start.
        LineRendererList = new List<LineRenderer>(segmentCount);
        for (int i = 0; i < segmentCount; i++)
        {
            GameObject lineObj = new GameObject(ArcSegmentName + i);
            lineObj.transform.SetParent(Line_Parent.transform);
            LineRendererList.Add(lineObj.AddComponent<LineRenderer>());
            LineRendererList[i].startWidth = 0.01f;
            LineRendererList[i].endWidth = 0.01f;
            LineRendererList[i].material = handMater;
            LineRendererList[i].shadowCastingMode = ShadowCastingMode.Off;
            LineRendererList[i].receiveShadows = false;
            LineRendererList[i].lightProbeUsage = LightProbeUsage.Off;
            LineRendererList[i].reflectionProbeUsage = ReflectionProbeUsage.Off;
            LineRendererList[i].enabled = false;
        }
    }

    private void DrawArc()
    {
        if (!Line_Parent.activeSelf)
            Line_Parent.SetActive(true);
        // Dashes scroll because the offset grows at 0.2 × real time and wraps once past one step
        // plus one gap. With 0.25 and 0.1 the wrap comes after 1.75 s.
        float timeStep = arcDuration / segmentCount;
        arcSpeed = HandModel.transform.forward * startVelocity;
        currentTimeOffset = (Time.time - arcTimeOffset) * 0.2f;
        if (currentTimeOffset > timeStep + segmentBreak)
        {
            currentTimeOffset = 0f;
            arcTimeOffset = Time.time;
        }
        float startTime = currentTimeOffset;
        // Also places the landing marker and sets _canMove for PlayerMove.
        hitTime = GetHitTime(out hitInfo);
        int index = 0;
        // Each dash spans 0.25 s of flight and the next starts 0.35 s later. Drawing stops once a
        // start passes hitTime, so dashes end near the landing point.
        for (; index < segmentCount; index++)
        {
            float endTime = startTime + timeStep;
            SetPostion(index, GetTimePosition(startTime), GetTimePosition(endTime));
            startTime += timeStep + segmentBreak;
            if (startTime > hitTime)
                break;
        }
        // Disables every segment from index onward, so dashes left over from a longer arc in an
        // earlier frame disappear.
        HideLine(index);
    }

    public void SetPostion(int index, Vector3 StartPostion, Vector3 endPostion)
    {
        LineRendererList[index].enabled = true;
        LineRendererList[index].SetPosition(0, StartPostion);
        LineRendererList[index].SetPosition(1, endPostion);
    }

    public Vector3 GetTimePosition(float time)
    {
        Vector3 gravity = IsUseGravity ? Physics.gravity : Vector3.zero;
        // Projectile motion p0 + v·t + ½·g·t². For example, v = (0,0,10), g = (0,-9.81,0) and t =
        // 1 give an offset of (0, -4.905, 10).
        return HandModel.transform.position + time * arcSpeed + 0.5f * time * time * gravity;
    }

    public float GetHitTime(out RaycastHit hitInfo)
    {
        // Walks the same 0.25 s steps as DrawArc, linecasting between consecutive samples.
        float timeStep = arcDuration / segmentCount;
        float time = 0f;
        Vector3 startPos = GetTimePosition(time);
        hitInfo = default(RaycastHit);
        for (int i = 0; i < segmentCount; i++)
        {
            float nextTime = timeStep + time;
            Vector3 endPos = GetTimePosition(nextTime);
            if (Physics.Linecast(startPos, endPos, out hitInfo, HitLayer))
            {
                _canMove = true;
                // The marker and drop point sit 0.1 m above the hit, and the material turns green.
                Vector3 dropPoint = hitInfo.point + Vector3.up * 0.1f;
                BiaoDian.transform.position = dropPoint;
                ShowLine.Drop_point = dropPoint;
                BiaoDian.SetActive(true);
                float segmentLength = Vector3.Distance(startPos, endPos);
                float hitDistance = hitInfo.distance;
                handMater.color = Color.green;
                // Interpolates the hit time within the step. For example, a 2 m step starting at t
                // = 2.0 with a hit 0.5 m along it gives 2.0 + 0.25 × 0.25 = 2.0625.
                return time + hitDistance / segmentLength * timeStep;
            }
            _canMove = false;
            handMater.color = Color.red;
            BiaoDian.SetActive(false);
            startPos = endPos;
            time = nextTime;
        }
        // No hit in 25 s of flight returns MaxValue, so DrawArc draws every segment.
        return float.MaxValue;
    }

    public void HideLine(int Num)
    {
        for (int i = Num; i < segmentCount; i++)
            LineRendererList[i].enabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void VRStart()
    {
        // The offset is applied to the rig once, on the first input frame.
        ShowLine.PosOffset = new Vector3(0, 0, -0.5f);
        _decisionInDebugTime = Time.realtimeSinceStartup;
        // Tips must have the bar as child 0 and the TextMesh label as child 1.
        _tip_view = Tips.transform.GetChild(0);
        _tip_text = Tips.transform.GetChild(1).GetComponent<TextMesh>();
        ShowLine.HandState = 1;
        ShowLine.VRcontroller_obj = HandModel;
        ShowLine.VRcontroller_Lastpos = HandModel.transform.position;
        if (VRCanvas != null && VRCanvasPos != null)
            VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1f);
    }

    private void AddHighLight()
    {
        // Both highlight targets are looked up every frame until found. VR_Hight is added once,
        // with StateObj 2 for the trigger model and 3 for the trackpad.
        if (!ShowLine.Obj_trigger)
        {
            ShowLine.Obj_trigger = GameObject.Find("core/InteractionSystem/TestHand/Container/Model/r_glove_model/glove_r/r_glove_power");
            if (ShowLine.Obj_trigger && ShowLine.Obj_trigger.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trigger.AddComponent<VR_Hight>();
                ShowLine.Obj_trigger.GetComponent<VR_Hight>().StateObj = 2;
            }
        }
        if (!ShowLine.Obj_trackpad)
        {
            ShowLine.Obj_trackpad = GameObject.Find(TrackpadModelPath);
            if (ShowLine.Obj_trackpad && ShowLine.Obj_trackpad.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trackpad.AddComponent<VR_Hight>();
                ShowLine.Obj_trackpad.GetComponent<VR_Hight>().StateObj = 3;
            }
        }
    }

    private void PlayerInputTest()
    {
        if (IsFirstUp)
        {
            IsFirstUp = false;
            // On the first call the rig is shifted by PosOffset once, unless device 0 reports the
            // given tracking system name.
            if (GetStringProperty(ETrackedDeviceProperty.Prop_TrackingSystemName_String) != "vive_tracker_right")
                transform.root.position += ShowLine.PosOffset;
        }
        AddHighLight();
        ShowLine.VRcontroller_pos = HandModel.transform.position;
        ShowLine.VRcontroller_rot = HandModel.transform.rotation;
        ShowLine.VRcontroller_dir = HandModel.transform.forward;
        // The edge flags are cleared every call and set only on transitions, so each stays true
        // for exactly one frame.
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.TriggerReleasedThisFrame = false;
        ShowLine.AxisPressedThisFrame = false;
        ShowLine.AxisReleasedThisFrame = false;

        // A trigger press sets the edge flag only if the trigger was not already down. mouseState
        // mirrors the trigger for Lab3D. The first press switches CameraMain_S to UI control once,
        // guarded by its static IsChange.
        if (uiInteractAction.GetStateDown(handType))
        {
            if (!ShowLine.isTriggerPressed)
                ShowLine.TriggerPressedThisFrame = true;
            ShowLine.isTriggerPressed = true;
            Lab3D.mouseState = 1;
            if (!CameraMain_S.IsChange)
            {
                CameraMain_S.IsChange = true;
                GameObject.Find(CameraMainName).GetComponent<CameraMain_S>().ChangeUiControl();
            }
        }
        else if (uiInteractAction.GetStateUp(handType))
        {
            if (ShowLine.isTriggerPressed)
                ShowLine.TriggerReleasedThisFrame = true;
            ShowLine.isTriggerPressed = false;
            Lab3D.mouseState = 0;
        }

        if (touch.GetStateDown(handType))
        {
            ShowLine.isAxisTouch = true;
        }
        else if (touch.GetStateUp(handType))
        {
            ShowLine.isAxisTouch = false;
            // Lifting the finger resets the angle, so the next touch starts with no slide
            // direction.
            LastFrameAngle = ShowLine.Touch_angel = 0f;
        }

        if (hapticAction.GetStateDown(handType))
        {
            if (!ShowLine.isAxisPressed)
                ShowLine.AxisPressedThisFrame = true;
            ShowLine.isAxisPressed = true;
        }
        else if (hapticAction.GetStateUp(handType))
        {
            if (ShowLine.isAxisPressed)
                ShowLine.AxisReleasedThisFrame = true;
            ShowLine.isAxisPressed = false;
            // Releasing the touchpad press clears the direction so PlayerMove stops.
            ShowLine.TouchInt = 0;
        }

        if (menu.GetStateDown(handType))
        {
            if (VRCanvas != null && VRCanvasPos != null)
                VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1f);
            // Two menu presses within 0.4 s toggle debugging. The time is stored on every press.
            if (Time.realtimeSinceStartup - _decisionInDebugTime < 0.4f)
            {
                ShowLine.DeBugging = !ShowLine.DeBugging;
                Tips.SetActive(ShowLine.DeBugging);
            }
            _decisionInDebugTime = Time.realtimeSinceStartup;
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            ShowLine.DeBugging = !ShowLine.DeBugging;
            if (ShowLine.DeBugging)
            {
                Vector3 headPosition = ShowLine.VR_Head.transform.position;
                // The tip is placed on the floor under the head, 0.5 m along the head's forward
                // direction.
                Tips.transform.position = new Vector3(headPosition.x, 0f, headPosition.z) + ShowLine.VR_Head.transform.forward * 0.5f;
                Tips.SetActive(true);
            }
            else
            {
                Tips.SetActive(false);
            }
        }

        if (ShowLine.isAxisTouch)
        {
            ShowLine.TouchPos = touchPos.GetAxis(handType);
            // The touch angle is measured from (1,0). A change of 1° to 20° between frames sets
            // Sliding_Dir 0, and -20° to -1° sets 1; larger jumps, such as a wrap from 359° to 1°,
            // are ignored.
            ShowLine.Touch_angel = ShowLine.Angle(new Vector2(1f, 0.0f), ShowLine.TouchPos);
            ShowLine.Touch_dif_angel = LastFrameAngle - ShowLine.Touch_angel;
            if (ShowLine.Touch_dif_angel > 1f && ShowLine.Touch_dif_angel < 20f)
                ShowLine.Sliding_Dir = 0;
            else if (ShowLine.Touch_dif_angel < -1f && ShowLine.Touch_dif_angel > -20f)
                ShowLine.Sliding_Dir = 1;

            float angle = ShowLine.Touch_angel;
            // Sectors: 45–135 gives 1 (forward), 225–315 gives 2, 0–45 or 315–360 gives 4, and
            // 135–225 gives 3. Exact boundaries such as 45 or 180 leave TouchInt unchanged. For
            // example, 100 gives 1.
            if (angle > 45f && angle < 135f)
                ShowLine.TouchInt = 1;
            else if ((angle > 0f && angle < 45f) || (angle > 315f && angle < 360f))
                ShowLine.TouchInt = 4;
            else if (angle > 225f && angle < 315f)
                ShowLine.TouchInt = 2;
            else if ((angle > 135f && angle < 180f) || (angle > 180f && angle < 225f))
                ShowLine.TouchInt = 3;
            LastFrameAngle = ShowLine.Touch_angel;
        }
        else
        {
            ShowLine.TouchInt = 0;
        }

        // Classified only while ray-holding and after more than 5 mm of controller motion. An
        // angle of at most 45° between motion and pointer gives Move_State 2, and at least 135°
        // gives 1. Angles in between leave it unchanged.
        if (ShowLine.UsedByRay && ShowLine.UseObj != null
            && Vector3.Distance(ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos) > 0.005f)
        {
            ShowLine.Move_Dir = ShowLine.VRcontroller_pos - ShowLine.VRcontroller_Lastpos;
            ShowLine.Move_Angle = Vector3.Angle(ShowLine.Move_Dir, ShowLine.VRcontroller_dir);
            if (ShowLine.Move_Angle >= 0f && ShowLine.Move_Angle <= 45f)
                ShowLine.Move_State = 2;
            else if (ShowLine.Move_Angle <= 180f && ShowLine.Move_Angle >= 135f)
                ShowLine.Move_State = 1;
        }

        if (ShowLine.DeBugging)
        {
            ChangeViewH();
            Transform root = transform.root;
            Vector3 rootPosition = root.position;
            // Sets the root so the eye height equals the bar height. For example, ground 0, head
            // local y 1.6 and view_h 1.7 give root y 0.1.
            float height = _tip_view.transform.localScale.y + Ground_Height - HeadCamer.transform.localPosition.y;
            root.position = new Vector3(rootPosition.x, height, rootPosition.z);
        }
    }

    private void ChangeViewH()
    {
        // Current eye height above the ground, nudged at 0.5 m/s by touchpad up/down or the arrow
        // keys.
        view_h = HeadCamer.transform.localPosition.y + transform.root.position.y - Ground_Height;
        if (ShowLine.TouchInt == 1 || Input.GetKey(KeyCode.UpArrow))
            view_h += Time.deltaTime * 0.5f;
        else if (ShowLine.TouchInt == 2 || Input.GetKey(KeyCode.DownArrow))
            view_h -= Time.deltaTime * 0.5f;

        Tips.transform.position = new Vector3(Tips.transform.position.x, Ground_Height, Tips.transform.position.z);
        _tip_view.transform.localScale = new Vector3(1f, view_h, 1f);
        // Shown with two decimals, so 1.7 displays as 1.70, and the label sits 6 cm above the bar.
        _tip_text.text = "高度" + view_h.ToString("f2") + "M";
        _tip_text.transform.localPosition = new Vector3(0.0f, view_h + 0.06f, 0.0f);
    }

    /// <summary>
    /// 当对象触发了 另一个对象的Colider
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Contacts are forwarded only while nothing is held, so touching other colliders while
        // carrying an object leaves the contact state alone.
        if (ShowLine.UseObj == null)
            ShowLine.HandEnterObj(other);
    }
    /// <summary>
    /// 当对一走触发了 另一个对象的COlider
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (ShowLine.UseObj == null)
            ShowLine.HandStayObj(other);
    }
    /// <summary>
    /// 当对一走触发了 另一个对象的colider
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (ShowLine.UseObj == null)
            ShowLine.HandExitObj(other);
    }

    public static string GetStringProperty(ETrackedDeviceProperty prop, uint deviceId = 0)
    {
        // Uses the OpenVR two-call pattern. The first call with a null buffer returns the required
        // size including the terminator; a size above 1 means a value exists and the second call
        // fills it. Device 0 is the headset.
        CVRSystem vrSystem = OpenVR.System;
        ETrackedPropertyError pError = ETrackedPropertyError.TrackedProp_Success;
        uint capacity = vrSystem.GetStringTrackedDeviceProperty(deviceId, prop, null, 0U, ref pError);
        if (capacity > 1U)
        {
            StringBuilder pchValue = new StringBuilder((int)capacity);
            vrSystem.GetStringTrackedDeviceProperty(deviceId, prop, pchValue, capacity, ref pError);
            return pchValue.ToString();
        }
        // A size of 1 or 0 yields the error name on failure, or UnknownPropertyValue for an empty
        // property.
        if (pError != ETrackedPropertyError.TrackedProp_Success)
            return pError.ToString();
        return UnknownPropertyValue;
    }
}
