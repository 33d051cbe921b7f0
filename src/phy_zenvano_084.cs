/*
 * Animates two half-cosine pulses, one shaped on each side, travelling toward each other along a
 * string drawn between two hands and adding together where they meet. Before playback, Update lets
 * the user drag six handles; SetLineRender_Left and SetLineRender_Right store each pulse's length
 * and height in the Wave structs and redraw its shaping curve. Button_StartPlaying places both
 * pulses just outside the string ends and switches Update into playback. In playback,
 * Update_CheckWavePos moves the crests, Update_CheckLineRender redraws the summed string and
 * overlap guides, and DrawLength labels the parts at a clicked point while paused. Playback ends
 * once both pulses have left the string, and the handles become usable again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_084 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 endPos;
    /// <summary>
    /// Last sampled position of the handle being dragged. All six drag handlers share it, and each
    /// overwrites it when its drag begins, so the per-frame movement test compares against the
    /// handle most recently moved.
    /// </summary>
    Vector3 lastPos;
    /// <summary>
    /// Vertices of the main string. Start spaces them evenly from the left hand's x to the right
    /// hand's x, and Update_CheckLineRender rewrites their y on every playback frame.
    /// </summary>
    public Vector3[] points;
    /// <summary>
    /// Two end points of a baseline under the pulses. Only their x values change after Start, and
    /// the same array is filled and sent to lr_Down_Left and then refilled for lr_Down_Right.
    /// </summary>
    Vector3[] points_Down = new Vector3[2];
    /// <summary>
    /// Shared sample buffer for both shaping curves. Its length sets how many vertices
    /// SetLineRender_Left and SetLineRender_Right write.
    /// </summary>
    public Vector3[] points_LR;
    /// <summary>
    /// Samples of each pulse alone across the overlap region. points_Right is indexed with
    /// points_Left.Length, so the two arrays must be the same size.
    /// </summary>
    public Vector3[] points_Left;
    public Vector3[] points_Right;
    /// <summary>
    /// World position of the left hand at Start. Its x is the left end of the string, and its y is
    /// the rest height that every offset is added to; endPos above holds the right hand's position
    /// in the same way.
    /// </summary>
    Vector3 startPos;
    public static phy_zenvano_084 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;//电脑
    Transform vrcanvas;//VR



    Transform cameraMain;
    public Step step;
    /// <summary>
    /// Whether the VR path is active. Update compares it with CameraMain_S each frame and
    /// reconfigures raycasters and the camera reference only when the two disagree.
    /// </summary>
    bool isVR;
    Transform camera_PC;//zSpace摄像头节点
    Transform camera_VR;//VR摄像头节点

    public LineRenderer lr;
    public LineRenderer lr_Set_Left;
    public LineRenderer lr_Set_Right;
    public LineRenderer lr_Down_Left;
    public LineRenderer lr_Down_Right;
    public LineRenderer lr_Xu_Left;
    public LineRenderer lr_Xu_Right;
    public LineRenderer lr_XuXian;
    /// <summary>
    /// Crest speed in world units per second in Normal mode. Next and Back move at a tenth of it,
    /// with the speed slider's scaling cancelled.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Each Wave is a struct held in a field, so writes such as wave_Left.posX += t change the
    /// stored value in place. Copying one into a local before editing it would lose the change.
    /// </summary>
    Wave wave_Left, wave_Right;
    /// <summary>
    /// Limits for the pulse handles. Start uses SetTC to give the Up handles a range of ±maxHeight
    /// and the side handles a range of minLength/2 to maxLength/2 from the centre. maxLength also
    /// caps the overlap width and the hand-following distance.
    /// </summary>
    public float minLength, minHeight, maxLength, maxHeight;
    public Transform trigger_Left_Up, trigger_Left_Left, trigger_Left_Right;
    public Transform trigger_Right_Up, trigger_Right_Left, trigger_Right_Right;
    /// <summary>
    /// Each flag is true from the first frame a drag is seen until release, so the first frame of a
    /// drag only records lastPos.
    /// </summary>
    bool isMoving_Left_Up, isMoving_Left_Left, isMoving_Left_Right;
    bool isMoving_Right_Up, isMoving_Right_Left, isMoving_Right_Right;
    public Transform trigger_Box;
    public ShowLine right_ShowLine;//用于VR检测射线是否hit到物体

    public Transform delta0;//小球处，与wave_Left的相减值
    public Transform delta1;//B点处，与wave_Left的相减值
    public Transform delta2;//A点处，与wave_Left的相减值

    public Transform go_Balls;

    public GameObject[] balls;
    /// <summary>
    /// World x of each ball, captured when playback starts. Update_BallsFollow keeps each ball at
    /// this x and moves it only vertically.
    /// </summary>
    float[] posX_Ball;
    public float minX_Ball, maxX_Ball;
    public bool isShow_Ball;

    public Transform hand_Right, hand_Left;

    public PlayModel pm;
    /// <summary>
    /// Switches Update between shaping mode, where handles can be dragged, and playback mode.
    /// Button_StartPlaying sets it and Update_CheckWavePos clears it.
    /// </summary>
    bool isPlaying;
    GameObject classroom0;//地面教室
    GameObject classroom1;//明亮教室

    public Transform canvas_World;
    /// <summary>
    /// Re-entrancy guard. While it is true, SetTimeScale and SetTimeScaleVR return at once, so code
    /// that writes slider values does not re-run the time-scale update.
    /// </summary>
    bool isChanging_UI;
    public Slider slider_PlaySpeed;
    public Slider slider_PlaySpeedVR;
    public Button button_Scene;
    public Button button_SceneVR;
    bool isClassroom;//是否使用教室场景

    public Sprite sprite_Play, sprite_Stop;
    Transform image_TiShi;
    public Button button_ShowHide;
    public Button button_ShowHideVR;
    Ray ray;
    RaycastHit hit;

    public RectTransform yanShiButton,
    restartButton,
    miText;

    public Text restart, vrrestart,
                kaiShiYanShiText, vrkaiShiYanShiText,
                danWeiText, vrdanWeiText;

    /// <summary>
    /// Fills every localized label from Lab3D.languagesDic, writing the same string to the PC and
    /// VR versions of each label through chained assignments.
    /// </summary>
    public void ChangeLanguage()
    {
        kaiShiYanShiText.text = vrkaiShiYanShiText.text = Lab3D.languagesDic["028"];
        danWeiText.text = vrdanWeiText.text = Lab3D.languagesDic["023"];
        button_Scene.transform.GetChild(0).GetComponent<Text>().text
         = button_SceneVR.transform.GetChild(0).GetComponent<Text>().text
         = Lab3D.languagesDic["024"];
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text
        = button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text
        = Lab3D.languagesDic["018"];
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text
    = slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text
    = Lab3D.languagesDic["030"];
        restart.text = vrrestart.text = Lab3D.languagesDic["006"];
    }

    /// <summary>
    /// Sets the scene up in an order that matters. The hands' positions are read first, because the
    /// string points, the default 0.2 by 0.1 pulses and the handle bounds are derived from them.
    /// The balls are then laid out and hidden, the speed sliders are reset under the isChanging_UI
    /// guard, and the world canvas is configured for the current input mode; StartStep1 runs last.
    /// </summary>
    private void Start()
    {
        ChangeLanguage();
        instance = this;

        // The PC and VR canvases are found by name, and both restart buttons reload the scene
        // through RestartScene.
        canvas = GameObject.Find("ReferenceCanvas_PhysicsLab3_PC_Bottom").transform;
        vrcanvas = GameObject.Find("ReferenceCanvas_VR_PhysicsLab3_Top").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Registers the camera start pose and this scene's name and text keys with Lab3D.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.58f, -1.18f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.35f, 0.0f);
        Lab3D.currentSceneName = "phy_zenvano_084";
        Lab3D.currentSceneTitleName = "026";
        Lab3D.currentSceneNotesName = "056";
        Lab3D.titleNamePY = "bos_zenvano_038";

        // isVR starts from CameraMain_S.IsChange, and Update keeps it in step afterwards.
        isVR = CameraMain_S.IsChange;
        cameraMain = GameObject.Find("MainCamera").transform;
        startPos = hand_Left.position;
        endPos = hand_Right.position;

        // Both baseline renderers start as a flat segment from x -0.6 to 0.6 at height 0.3. They
        // stay hidden, as do the overlap curves, until playback draws them.
        lr_Down_Left.SetPositions(new Vector3[] { new Vector3(-0.6f, 0.3f, 0), new Vector3(0.6f, 0.3f, 0) });
        lr_Down_Right.SetPositions(new Vector3[] { new Vector3(-0.6f, 0.3f, 0), new Vector3(0.6f, 0.3f, 0) });
        lr_Down_Left.gameObject.SetActive(false);
        lr_Down_Right.gameObject.SetActive(false);
        lr_Xu_Left.gameObject.SetActive(false);
        lr_Xu_Right.gameObject.SetActive(false);

        // The vertical measuring line sits slightly in front of the string at z -0.006 and stays
        // hidden until DrawLength shows it.
        lr_XuXian.transform.position = new Vector3(0, 0, -0.006f);
        lr_XuXian.gameObject.SetActive(false);

        // Spacing between string vertices. For example, hands at x -0.6 and 0.6 with 121 points
        // give a = 0.01, so points[0] sits on the left hand and points[120] on the right; this
        // needs at least two points.
        float a = (endPos.x - startPos.x) / (points.Length - 1);
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = startPos.x + i * a;
            points[i].y = startPos.y;
        }

        // Both pulses start 0.2 long and 0.1 high. SetLineRender draws them and moves their
        // handles to match.
        wave_Left.height = 0.1f;
        wave_Left.length = 0.2f;
        wave_Right.height = 0.1f;
        wave_Right.length = 0.2f;
        SetLineRender_Left(wave_Left.length, wave_Left.height);
        SetLineRender_Right(wave_Right.length, wave_Right.height);
        // Baseline end points start at the rest height; only their x is changed afterwards.
        points_Down[0] = new Vector3(0, startPos.y, 0);
        points_Down[1] = new Vector3(0, startPos.y, 0);

        Vector3 pos_Left = lr_Set_Left.transform.position;
        // Each side's handle bounds are centred on its shaping renderer. The Up handle moves
        // vertically within ±maxHeight, the Left handle between -maxLength/2 and -minLength/2, and
        // the Right handle between +minLength/2 and +maxLength/2, so dragging one side edge gives
        // lengths from minLength to maxLength.
        SetTC(trigger_Left_Up.GetComponent<TCControler>(), pos_Left.x, pos_Left.y - maxHeight, pos_Left.x, pos_Left.y + maxHeight);
        SetTC(trigger_Left_Left.GetComponent<TCControler>(), pos_Left.x - maxLength * 0.5f, pos_Left.y, pos_Left.x - minLength * 0.5f, pos_Left.y);
        SetTC(trigger_Left_Right.GetComponent<TCControler>(), pos_Left.x + minLength * 0.5f, pos_Left.y, pos_Left.x + maxLength * 0.5f, pos_Left.y);
        Vector3 pos_Right = lr_Set_Right.transform.position;
        SetTC(trigger_Right_Up.GetComponent<TCControler>(), pos_Right.x, pos_Right.y - maxHeight, pos_Right.x, pos_Right.y + maxHeight);
        SetTC(trigger_Right_Left.GetComponent<TCControler>(), pos_Right.x - maxLength * 0.5f, pos_Right.y, pos_Right.x - minLength * 0.5f, pos_Right.y);
        SetTC(trigger_Right_Right.GetComponent<TCControler>(), pos_Right.x + minLength * 0.5f, pos_Right.y, pos_Right.x + maxLength * 0.5f, pos_Right.y);
        // Handle highlights start hidden, and the overlap box stays off until playback finds an
        // overlap.
        Trigger_HideAll();
        trigger_Box.gameObject.SetActive(false);

        // Balls are spread evenly at y 0.3 from minX_Ball to maxX_Ball; for instance, 11 balls
        // over -0.5 to 0.5 give an interval of 0.1. Each ball's TCControler also gets that
        // position and a horizontal-only range.
        posX_Ball = new float[balls.Length];
        float interval = Mathf.Abs(maxX_Ball - minX_Ball) / (float)(balls.Length - 1);
        Vector3 p = new Vector3(0, 0.3f, 0);
        for (int i = 0; i < balls.Length; i++) //写清x轴范围
        {
            p.x = minX_Ball + i * interval;
            balls[i].transform.localPosition = p;
            balls[i].GetComponent<TCControler>().localPosition = p;
            SetTC(balls[i].GetComponent<TCControler>(), minX_Ball, 0.3f, maxX_Ball, 0.3f);
        }
        // Balls start hidden, which also sets the show/hide button text.
        SetBall_ShowHide(false);

        // The flag brackets the slider writes, so SetTimeScale and SetTimeScaleVR return early
        // instead of recomputing the time scale during setup.
        isChanging_UI = true;
        slider_PlaySpeed.value = 1;
        slider_PlaySpeedVR.value = 1;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["030"];
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["030"];
        // Time.timeScale is global, so it is reset to 1 here along with the sliders.
        Time.timeScale = 1;
        isClassroom = true;
        button_Scene.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
        button_SceneVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
        isChanging_UI = false;

        // The fourth child of the world canvas is the hover tip. The canvas itself holds the play
        // controls and stays hidden until playback starts; its first child begins with
        // sprite_Stop.
        image_TiShi = canvas_World.GetChild(3);
        image_TiShi.gameObject.SetActive(false);
        canvas_World.gameObject.SetActive(false);
        canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Stop;
        // In VR the world canvas takes input through WorldCanvasRaycast, and on PC through the
        // standard GraphicRaycaster; exactly one of the two is enabled.
        if (isVR)
        {
            canvas_World.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
            canvas_World.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            canvas_World.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
            canvas_World.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        StartStep1();
    }

    /// <summary>
    /// Each frame first follows PC/VR switches. It then either advances playback or handles hover
    /// highlights and handle drags; the six drag handlers run only while not playing, and the
    /// playback handlers only while playing.
    /// </summary>
    private void Update()
    {
        // A switch is acted on only when CameraMain_S.IsVR is set. The camera reference is looked
        // up the first time each mode is entered and reused after that.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;
                    vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
                    if (camera_VR == null)
                    {
                        camera_VR = ShowLine.VR_Head.transform;
                    }
                    cameraMain = camera_VR;

                    canvas_World.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
                    canvas_World.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
            else if (isVR)
            {
                isVR = false;
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
                if (camera_PC == null)
                {
                    camera_PC = GameObject.Find("MainCamera").transform;
                }
                cameraMain = camera_PC;

                canvas_World.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
                canvas_World.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        if (isPlaying)
        {
            Update_CheckWavePos();
            Update_CheckLineRender();
            Update_HandFollowing();
            Update_WorldCanvas();
            Update_Trigger_Click();
            Update_BallsFollow();
        }
        else
        {
            Update_Trigger_ShowHide();

            Update_Left_Up();
            Update_Left_Left();
            Update_Left_Right();
            Update_Right_Up();
            Update_Right_Left();
            Update_Right_Right();
        }
    }

    /// <summary>
    /// 3D界面跟随相机
    /// </summary>
    private void Update_WorldCanvas()
    {
        // Twice the canvas position minus the camera position is the camera's position mirrored
        // through the canvas, so LookAt turns the canvas's forward axis straight away from the
        // camera. For example, a camera at (0,0,-1) and a canvas at (0,0,0) give a target of
        // (0,0,1).
        Vector3 relativeTgtPos = ((canvas_World.position * 2) - cameraMain.position);
        canvas_World.LookAt(relativeTgtPos);
    }

    //跟随
    void Update_HandFollowing()
    {
        // A hand snaps to its string end only while that wave's crest is within maxLength of it
        // horizontally. The hand therefore rises and falls with points[0] or the last point as a
        // pulse passes, and is otherwise left where it is.
        if (Mathf.Abs(hand_Left.position.x - wave_Left.posX) < maxLength)
        {
            hand_Left.position = points[0];
        }
        if (Mathf.Abs(hand_Right.position.x - wave_Right.posX) < maxLength)
        {
            hand_Right.position = points[points.Length - 1];
        }
    }

    #region 播放模块

    /// <summary>
    /// Playback modes. Normal advances at full speed and Stop freezes; Next and Back step forward
    /// or backward at a tenth of moveSpeed for as long as they stay selected.
    /// </summary>
    public enum PlayModel
    {
        Normal,
        Stop,
        Next,
        Back,
    }

    private void Update_CheckWavePos()
    {
        // Playback ends when each pulse's trailing edge has passed the far end of the string, so
        // both pulses have fully left it. For example, with endPos.x 0.6 and length 0.2,
        // wave_Left.posX must exceed 0.7.
        if (wave_Left.posX > endPos.x + wave_Left.length * 0.5f && wave_Right.posX < startPos.x - wave_Right.length * 0.5f)
        {
            // Ending restores the shaping state. The controls are hidden, the mode goes back to
            // Normal and all six handle colliders are turned on again; the balls are reset to
            // height 0.3, retagged Ball and given back their horizontal range.
            isPlaying = false;
            canvas_World.gameObject.SetActive(false);
            canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Stop;
            pm = PlayModel.Normal;

            trigger_Left_Up.GetComponent<Collider>().enabled = true;
            trigger_Left_Left.GetComponent<Collider>().enabled = true;
            trigger_Left_Right.GetComponent<Collider>().enabled = true;
            trigger_Right_Up.GetComponent<Collider>().enabled = true;
            trigger_Right_Left.GetComponent<Collider>().enabled = true;
            trigger_Right_Right.GetComponent<Collider>().enabled = true;

            for (int i = 0; i < balls.Length; i++)
            {
                Vector3 v3 = balls[i].transform.localPosition;
                v3.y = 0.3f;
                balls[i].transform.localPosition = v3;
                balls[i].GetComponent<TCControler>().localPosition = v3;
                balls[i].tag = "Ball";
                SetTC(balls[i].GetComponent<TCControler>(), minX_Ball, 0.3f, maxX_Ball, 0.3f);
                balls[i].GetComponent<Collider>().enabled = true;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }

        // Normal moves by scaled time, so the speed slider affects it. Next and Back divide by
        // Time.timeScale, which cancels the slider, and take 10%. For example, with moveSpeed 0.2,
        // timeScale 0.5 and deltaTime 0.01, Normal moves 0.002 and Next moves 0.002 / 0.5 × 0.1 =
        // 0.0004. In Stop, neither branch runs.
        float t = moveSpeed * Time.deltaTime;
        if (pm == PlayModel.Normal)
        {
            wave_Left.posX += t;
            wave_Right.posX -= t;
        }
        else if (pm == PlayModel.Next)
        {
            wave_Left.posX += t / Time.timeScale * 0.1f;
            wave_Right.posX -= t / Time.timeScale * 0.1f;
        }
        else if (pm == PlayModel.Back)
        {
            wave_Left.posX -= t / Time.timeScale * 0.1f;
            wave_Right.posX += t / Time.timeScale * 0.1f;
        }
    }

    public void UI_ClickPlay()//此方法用在UI按钮，将此按钮改为“暂停”或暂停时修改为“播放”按钮
    {
        // Toggles only between Stop and Normal, swapping the button sprite and the tip text. From
        // Next or Back, nothing changes except that the measuring line is hidden.
        if (pm == PlayModel.Stop)
        {
            canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Stop;
            pm = PlayModel.Normal;
            image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
        }
        else if (pm == PlayModel.Normal)
        {
            canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Play;
            pm = PlayModel.Stop;
            image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["019"];
        }
        lr_XuXian.gameObject.SetActive(false);
    }

    public void UI_ClickNext()//此方法用在UI按钮
    {
        // Next can only be entered from Stop. UI_PointerUp returns to Stop, so a step lasts until
        // that is called.
        if (pm == PlayModel.Stop)
        {
            pm = PlayModel.Next;
            canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Play;
        }
        lr_XuXian.gameObject.SetActive(false);
    }

    public void UI_ClickBack()//此方法用在UI按钮
    {
        // Back follows the same rule as Next: it is entered only from Stop and ends when
        // UI_PointerUp sets Stop.
        if (pm == PlayModel.Stop)
        {
            pm = PlayModel.Back;
            canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Play;
        }
        lr_XuXian.gameObject.SetActive(false);
    }

    public void UI_PointerUp()
    {
        // Forces Stop whatever the current mode is, and releases ShowLine.UseObj.
        pm = PlayModel.Stop;
        canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Play;
        ShowLine.UseObj = null;
    }

    public void UI_PointEnter(int i)
    {
        // Shows the hover tip for control i. For i = 0, the play button, the tip text follows the
        // button's current sprite; for 1 and 2 the texts are fixed and the tip sits 66 units right
        // or left. Any other i shows the tip unchanged.
        image_TiShi.gameObject.SetActive(true);
        if (i == 0)
        {
            Sprite sprite = canvas_World.GetChild(0).GetComponent<Image>().sprite;
            if (sprite == sprite_Play)
            {
                image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["019"];
            }
            else if (sprite == sprite_Stop)
            {
                image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
            }
            image_TiShi.localPosition = new Vector3(0, -50, 0);
        }
        else if (i == 1)
        {
            image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["020"];
            image_TiShi.localPosition = new Vector3(66, -50, 0);
        }
        else if (i == 2)
        {
            image_TiShi.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["021"];
            image_TiShi.localPosition = new Vector3(-66, -50, 0);
        }
    }

    public void UI_PointExit()
    {
        image_TiShi.gameObject.SetActive(false);
    }

    public void SetTimeScale()
    {
        if (isChanging_UI)
        {
            return;
        }
        // Slider values 0 to 1 map to a time scale of 0.2 to 1 through value × 0.8 + 0.2; for
        // example, 0.5 gives 0.6.
        SetTimeScaleValue(slider_PlaySpeed.value * 0.8f + 0.2f);
    }

    public void SetTimeScaleVR()
    {
        if (isChanging_UI)
        {
            return;
        }
        SetTimeScaleValue(slider_PlaySpeedVR.value * 0.8f + 0.2f);
    }

    void SetTimeScaleValue(float value)
    {
        // Clamps the value to the range 0.2 to 1 and applies it globally. It then writes the
        // inverse mapping back to both sliders so PC and VR stay in sync (0.6 gives (0.6 − 0.2) /
        // 0.8 = 0.5) and shows the value with one decimal after the localized prefix.
        value = Mathf.Clamp(value, 0.2f, 1f);
        Time.timeScale = value;
        isChanging_UI = true;
        slider_PlaySpeed.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeedVR.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["031"] + "{0:0.0}", value);
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["031"] + "{0:0.0}", value);
        isChanging_UI = false;
    }

    public void Button_StartPlaying()
    {
        // While already playing, this only resumes from Stop; otherwise it starts a new run.
        if (isPlaying)
        {
            if (pm == PlayModel.Stop)
            {
                pm = PlayModel.Normal;
                canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Stop;
            }
            lr_XuXian.gameObject.SetActive(false);
            return;
        }

        isPlaying = true;
        // Each pulse starts with its crest half a length beyond its string end, so its leading
        // edge touches that end and its offset there is zero. For example, startPos.x -0.6 and
        // length 0.2 give posX -0.7.
        wave_Left.posX = startPos.x - wave_Left.length * 0.5f;
        wave_Right.posX = endPos.x + wave_Right.length * 0.5f;
        canvas_World.gameObject.SetActive(true);
        canvas_World.GetChild(0).GetComponent<Image>().sprite = sprite_Stop;

        // Handles and balls stop taking raycasts during playback. The balls are untagged and their
        // current world x is recorded for Update_BallsFollow.
        trigger_Left_Up.GetComponent<Collider>().enabled = false;
        trigger_Left_Left.GetComponent<Collider>().enabled = false;
        trigger_Left_Right.GetComponent<Collider>().enabled = false;
        trigger_Right_Up.GetComponent<Collider>().enabled = false;
        trigger_Right_Left.GetComponent<Collider>().enabled = false;
        trigger_Right_Right.GetComponent<Collider>().enabled = false;

        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].GetComponent<Collider>().enabled = false;
            balls[i].tag = "Untagged";
            posX_Ball[i] = balls[i].transform.position.x;
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    #endregion

    #region 启动和停止功能建议使用ray来检测Trigger是否点击

    void Update_Trigger_ShowHide()
    {
        // Highlights the handle under the VR controller's ray object, or under the mouse ray with
        // a range of 10 units. All highlights are cleared when nothing is hit.
        if (isVR)
        {
            if (ShowLine.ObjInHandforRay != null)
            {
                Check_IsTrigger(ShowLine.ObjInHandforRay);
            }
            else
            {
                Trigger_HideAll();
            }
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 10))
            {
                Check_IsTrigger(hit.transform.gameObject);
            }
            else
            {
                Trigger_HideAll();
            }
        }
    }

    void Check_IsTrigger(GameObject go)
    {
        // Clears every highlight first, then shows child 0 of at most one handle whose GameObject
        // name matches. A name that matches none leaves all highlights hidden.
        Trigger_HideAll();
        if (go.name == "Trigger_Left_Up")
        {
            trigger_Left_Up.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "Trigger_Left_Left")
        {
            trigger_Left_Left.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "Trigger_Left_Fuform_2")
        {
            trigger_Left_Right.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "Trigger_Right_Up")
        {
            trigger_Right_Up.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "Trigger_Right_Left")
        {
            trigger_Right_Left.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "Trigger_Right_Fuform_2")
        {
            trigger_Right_Right.GetChild(0).gameObject.SetActive(true);
        }
    }

    void Trigger_HideAll()
    {
        // Only handles that are active in the hierarchy are touched; inactive ones keep whatever
        // highlight state they had.
        if (trigger_Left_Up.gameObject.activeInHierarchy)
        {
            trigger_Left_Up.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Left_Left.gameObject.activeInHierarchy)
        {
            trigger_Left_Left.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Left_Right.gameObject.activeInHierarchy)
        {
            trigger_Left_Right.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Right_Up.gameObject.activeInHierarchy)
        {
            trigger_Right_Up.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Right_Left.gameObject.activeInHierarchy)
        {
            trigger_Right_Left.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Right_Right.gameObject.activeInHierarchy)
        {
            trigger_Right_Right.GetChild(0).gameObject.SetActive(false);
        }
    }
    #endregion

    #region 左侧Trigger动作

    void Update_Left_Up()
    {
        // Drag handler for the left pulse's top handle. While mouseState is 1 and the handle's
        // layer is 8, the first frame records lastPos and later frames reshape the pulse. On
        // release, the layer is reset to 0 and ShowLine.UseObj is cleared.
        if (Lab3D.mouseState == 1 && trigger_Left_Up.gameObject.layer == 8)
        {
            if (!isMoving_Left_Up)
            {
                isMoving_Left_Up = true;
                lastPos = trigger_Left_Up.position;
            }
            else
            {
                Vector3 delta = trigger_Left_Up.position - lastPos;
                // A squared distance of 0.000001 equals a distance of 0.001, so movements smaller
                // than that do not redraw the curve or move lastPos.
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    Vector3 currPos = trigger_Left_Up.position;
                    // The new height is the handle's height above the renderer's centre, so a
                    // handle dragged below the centre gives a negative height and an inverted
                    // pulse.
                    float tgtY = currPos.y - lr_Set_Left.transform.position.y;
                    SetLineRender_Left(wave_Left.length, tgtY);

                    lastPos = trigger_Left_Up.position;
                }
            }
        }
        else if (isMoving_Left_Up)//鼠标松开且托着这个物体
        {
            isMoving_Left_Up = false;
            trigger_Left_Up.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void Update_Left_Left()
    {
        if (Lab3D.mouseState == 1 && trigger_Left_Left.gameObject.layer == 8)
        {
            if (!isMoving_Left_Left)
            {
                isMoving_Left_Left = true;
                lastPos = trigger_Left_Left.position;
            }
            else
            {
                Vector3 delta = trigger_Left_Left.position - lastPos;
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    // The handle's distance from the centre is half the pulse length. For example,
                    // a handle at x -0.15 with the centre at 0 gives a length of 0.3.
                    float length = -trigger_Left_Left.position.x + lr_Set_Left.transform.position.x;
                    SetLineRender_Left(length * 2, wave_Left.height);

                    lastPos = trigger_Left_Left.position;
                }
            }
        }
        else if (isMoving_Left_Left)//鼠标松开且托着这个物体
        {
            isMoving_Left_Left = false;
            trigger_Left_Left.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void Update_Left_Right()
    {
        if (Lab3D.mouseState == 1 && trigger_Left_Right.gameObject.layer == 8)
        {
            if (!isMoving_Left_Right)
            {
                isMoving_Left_Right = true;
                lastPos = trigger_Left_Right.position;
            }
            else
            {
                Vector3 delta = trigger_Left_Right.position - lastPos;
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    // Mirror of the left-edge rule: the handle's x minus the centre x is the
                    // half-length, doubled into the new length.
                    float length = trigger_Left_Right.position.x - lr_Set_Left.transform.position.x;
                    SetLineRender_Left(length * 2, wave_Left.height);

                    lastPos = trigger_Left_Right.position;
                }
            }
        }
        else if (isMoving_Left_Right)//鼠标松开且托着这个物体
        {
            isMoving_Left_Right = false;
            trigger_Left_Right.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void SetLineRender_Left(float length, float height)
    {
        // Stores the new shape in wave_Left, then samples it into points_LR from -length/2 to
        // +length/2 with y = height·cos(πx/length), so the ends sit on the axis and the middle at
        // height. For example, length 0.2, height 0.1 and x 0.05 give 0.1·cos(π/4) ≈ 0.071.
        wave_Left.length = length;
        wave_Left.height = height;

        float delta = length / (points_LR.Length - 1);
        float x;
        float y;
        for (int i = 0; i < points_LR.Length; i++)
        {
            x = -length * 0.5f + i * delta;
            y = height * Mathf.Cos((x / length) * Mathf.PI);
            points_LR[i] = lr_Set_Left.transform.position + new Vector3(x, y, 0);
        }
        lr_Set_Left.SetPositions(points_LR);

        // Moves the three handles to the crest and both ends so they stay on the curve, then
        // updates the dimension markers.
        trigger_Left_Up.position = lr_Set_Left.transform.position + new Vector3(0, height, 0);
        trigger_Left_Left.position = lr_Set_Left.transform.position + new Vector3(-length * 0.5f, 0, 0);
        trigger_Left_Right.position = lr_Set_Left.transform.position + new Vector3(length * 0.5f, 0, 0);

        SetLineRender_LR_JianTou(lr_Set_Left, length, height);
    }
    #endregion

    #region 右侧Trigger动作

    void Update_Right_Up()
    {
        // Mirrors Update_Left_Up for the right pulse and uses the same shared lastPos.
        if (Lab3D.mouseState == 1 && trigger_Right_Up.gameObject.layer == 8)
        {
            if (!isMoving_Right_Up)
            {
                isMoving_Right_Up = true;
                lastPos = trigger_Right_Up.position;
            }
            else
            {
                Vector3 delta = trigger_Right_Up.position - lastPos;
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    Vector3 currPos = trigger_Right_Up.position;
                    float tgtY = currPos.y - lr_Set_Right.transform.position.y;
                    SetLineRender_Right(wave_Right.length, tgtY);

                    lastPos = trigger_Right_Up.position;
                }
            }
        }
        else if (isMoving_Right_Up)//鼠标松开且托着这个物体
        {
            isMoving_Right_Up = false;
            trigger_Right_Up.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void Update_Right_Left()
    {
        if (Lab3D.mouseState == 1 && trigger_Right_Left.gameObject.layer == 8)
        {
            if (!isMoving_Right_Left)
            {
                isMoving_Right_Left = true;
                lastPos = trigger_Right_Left.position;
            }
            else
            {
                Vector3 delta = trigger_Right_Left.position - lastPos;
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    // Right pulse's left-edge rule: the centre x minus the handle x is the
                    // half-length.
                    float length = -trigger_Right_Left.position.x + lr_Set_Right.transform.position.x;
                    SetLineRender_Right(length * 2, wave_Right.height);

                    lastPos = trigger_Right_Left.position;
                }
            }
        }
        else if (isMoving_Right_Left)//鼠标松开且托着这个物体
        {
            isMoving_Right_Left = false;
            trigger_Right_Left.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void Update_Right_Right()
    {
        if (Lab3D.mouseState == 1 && trigger_Right_Right.gameObject.layer == 8)
        {
            if (!isMoving_Right_Right)
            {
                isMoving_Right_Right = true;
                lastPos = trigger_Right_Right.position;
            }
            else
            {
                Vector3 delta = trigger_Right_Right.position - lastPos;
                if (delta.sqrMagnitude >= 0.000001f)
                {
                    // Right pulse's right-edge rule: the handle x minus the centre x is the
                    // half-length.
                    float length = trigger_Right_Right.position.x - lr_Set_Right.transform.position.x;
                    SetLineRender_Right(length * 2, wave_Right.height);

                    lastPos = trigger_Right_Right.position;
                }
            }
        }
        else if (isMoving_Right_Right)//鼠标松开且托着这个物体
        {
            isMoving_Right_Right = false;
            trigger_Right_Right.gameObject.layer = 0;
            ShowLine.UseObj = null; //设置手上物体为null
        }
    }

    void SetLineRender_Right(float length, float height)
    {
        // Same sampling as SetLineRender_Left for the right pulse, reusing points_LR as its
        // buffer.
        wave_Right.length = length;
        wave_Right.height = height;

        float delta = length / (points_LR.Length - 1);
        float x;
        float y;
        for (int i = 0; i < points_LR.Length; i++)
        {
            x = -length * 0.5f + i * delta;
            y = height * Mathf.Cos((x / length) * Mathf.PI);
            points_LR[i] = lr_Set_Right.transform.position + new Vector3(x, y, 0);
        }
        lr_Set_Right.SetPositions(points_LR);

        trigger_Right_Up.position = lr_Set_Right.transform.position + new Vector3(0, height, 0);
        trigger_Right_Left.position = lr_Set_Right.transform.position + new Vector3(-length * 0.5f, 0, 0);
        trigger_Right_Right.position = lr_Set_Right.transform.position + new Vector3(length * 0.5f, 0, 0);

        SetLineRender_LR_JianTou(lr_Set_Right, length, height);
    }
    #endregion

    #region LineRenderer检测更新
    void Update_CheckLineRender()
    {
        // -10 and 10 mark "not found", so string x values must stay inside that range for the
        // tests below to work.
        float minX_Overlap = -10;
        float maxX_Overlap = 10;
        float maxY = startPos.y;
        float minY = startPos.y;

        for (int i = 0; i < points.Length; i++)
        {
            float offset_Left = wave_Left.Calculate_OffsetY(points[i].x);
            float offset_Right = wave_Right.Calculate_OffsetY(points[i].x);
            points[i].y = startPos.y + offset_Left + offset_Right;
            // A vertex counts as overlapping only when both offsets are non-zero. The first such x
            // becomes minX_Overlap and each later one becomes maxX_Overlap, so a single
            // overlapping vertex leaves maxX_Overlap at 10 and is treated as no overlap.
            if (offset_Left != 0 && offset_Right != 0)
            {
                if (minX_Overlap == -10)
                {
                    minX_Overlap = points[i].x;
                }
                else
                {
                    maxX_Overlap = points[i].x;
                }
            }
        }
        lr.SetPositions(points);

        //检测两个波产生的叠加区域
        if (minX_Overlap != -10 && maxX_Overlap != 10 && Mathf.Abs(maxX_Overlap - minX_Overlap) < maxLength)
        {
            // The overlap guides need two overlapping vertices and a width under maxLength.
            // points_Left and points_Right are resampled evenly across the overlap, and the sum of
            // each pair tracks the highest and lowest combined y there.
            float delta = (maxX_Overlap - minX_Overlap) / (points_Left.Length - 1);
            for (int i = 0; i < points_Left.Length; i++)
            {
                points_Left[i].x = minX_Overlap + i * delta;
                points_Left[i].y = startPos.y + wave_Left.Calculate_OffsetY(points_Left[i].x);
                points_Right[i].x = points_Left[i].x;
                points_Right[i].y = startPos.y + wave_Right.Calculate_OffsetY(points_Right[i].x);

                float sumY = points_Left[i].y + points_Right[i].y - startPos.y;
                if (sumY >= maxY)
                {
                    maxY = sumY;
                }
                if (sumY < minY)
                {
                    minY = sumY;
                }
            }

            if (!lr_Xu_Left.gameObject.activeInHierarchy)
            {
                lr_Xu_Left.gameObject.SetActive(true);
            }
            lr_Xu_Left.SetPositions(points_Left);
            // Texture tiling follows the curve length, approximated by two chords through the
            // middle sample, at 50 repeats per unit; for example, chords of 0.04 and 0.05 give
            // 4.5.
            lr_Xu_Left.material.mainTextureScale = new Vector2((Vector3.Distance(points_Left[0], points_Left[points_Left.Length / 2]) + Vector3.Distance(points_Left[points_Left.Length / 2], points_Left[points_Left.Length - 1])) * 50, 0);

            if (!lr_Xu_Right.gameObject.activeInHierarchy)
            {
                lr_Xu_Right.gameObject.SetActive(true);
            }
            lr_Xu_Right.SetPositions(points_Right);
            lr_Xu_Right.material.mainTextureScale = new Vector2((Vector3.Distance(points_Right[0], points_Right[points_Right.Length / 2]) + Vector3.Distance(points_Right[points_Right.Length / 2], points_Right[points_Right.Length - 1])) * 50, 0);

            if (!trigger_Box.gameObject.activeInHierarchy)
            {
                trigger_Box.gameObject.SetActive(true);
            }
            // trigger_Box spans both pulses' full extents, clamped to the string, and vertically
            // from the lowest to the highest combined y, also counting each pulse's crest height.
            // The extra 0.01 keeps the box from being flat when those values match.
            float minX = Mathf.Min(wave_Left.posX - wave_Left.length * 0.5f, wave_Right.posX - wave_Right.length * 0.5f);
            minX = Mathf.Clamp(minX, startPos.x, endPos.x);
            float maxX = Mathf.Max(wave_Left.posX + wave_Left.length * 0.5f, wave_Right.posX + wave_Right.length * 0.5f);
            maxX = Mathf.Clamp(maxX, startPos.x, endPos.x);
            maxY = Mathf.Max(maxY, wave_Left.height + startPos.y, wave_Right.height + startPos.y);
            minY = Mathf.Min(minY, wave_Left.height + startPos.y, wave_Right.height + startPos.y);

            trigger_Box.position = new Vector3((minX + maxX) * 0.5f, (maxY + minY) * 0.5f, 0);
            trigger_Box.localScale = new Vector3(maxX - minX, maxY - minY + 0.01f, 0.01f);

            // With an overlap, one baseline under lr_Down_Left covers both pulses and
            // lr_Down_Right is hidden.
            if (!lr_Down_Left.gameObject.activeInHierarchy)
            {
                lr_Down_Left.gameObject.SetActive(true);
            }
            if (lr_Down_Right.gameObject.activeInHierarchy)
            {
                lr_Down_Right.gameObject.SetActive(false);
            }
            points_Down[0].x = Mathf.Clamp(minX, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(maxX, startPos.x, endPos.x);
            lr_Down_Left.SetPositions(points_Down);
            lr_Down_Left.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50, 0);
        }
        else
        {
            // With no usable overlap, the overlap guides and the click box are hidden and each
            // pulse gets its own baseline clipped to the string.
            if (lr_Xu_Left.gameObject.activeInHierarchy)
            {
                lr_Xu_Left.gameObject.SetActive(false);
            }
            if (lr_Xu_Right.gameObject.activeInHierarchy)
            {
                lr_Xu_Right.gameObject.SetActive(false);
            }
            if (trigger_Box.gameObject.activeInHierarchy)
            {
                trigger_Box.gameObject.SetActive(false);
            }

            if (!lr_Down_Left.gameObject.activeInHierarchy)
            {
                lr_Down_Left.gameObject.SetActive(true);
            }
            // points_Down is rewritten for the right baseline below, so the left baseline must be
            // sent before that.
            points_Down[0].x = Mathf.Clamp(wave_Left.posX - wave_Left.length * 0.5f, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(wave_Left.posX + wave_Left.length * 0.5f, startPos.x, endPos.x);
            lr_Down_Left.SetPositions(points_Down);
            lr_Down_Left.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50, 0);

            if (!lr_Down_Right.gameObject.activeInHierarchy)
            {
                lr_Down_Right.gameObject.SetActive(true);
            }
            points_Down[0].x = Mathf.Clamp(wave_Right.posX - wave_Right.length * 0.5f, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(wave_Right.posX + wave_Right.length * 0.5f, startPos.x, endPos.x);
            lr_Down_Right.SetPositions(points_Down);
            lr_Down_Right.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50, 0);
        }
    }

    void Update_Trigger_Click()
    {
        // Clicking the combined region measures it, but only with mouseState 1 and Stop mode. A
        // ray from the VR controller (ignoring the VRHand and VRController layers, unlimited
        // range) or from the mouse (10 units) that hits an object named like trigger_Box calls
        // DrawLength at the hit x.
        if (Lab3D.mouseState != 1 || pm != PlayModel.Stop)
        {
            return;
        }

        if (isVR)
        {
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            int layer_Hand = 1 << LayerMask.NameToLayer("VRHand");
            int layer_Controller = 1 << LayerMask.NameToLayer("VRController");
            int mask = ~(layer_Hand | layer_Controller);
            if (Physics.Raycast(ray, out hit, 1e30f, mask))
            {
                if (hit.transform.gameObject.name == trigger_Box.gameObject.name)
                {
                    DrawLength(hit.point.x);
                }
            }
        }
        else
        {
            Vector3 v3 = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
            ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(v3);
            if (Physics.Raycast(ray, out hit, 10))
            {
                if (hit.transform.gameObject.name == trigger_Box.gameObject.name)
                {
                    DrawLength(hit.point.x);
                }
            }
        }
    }

    void DrawLength(float posX)
    {
        Lab3D.isMouseCtrlButton = true;
        // Draws a vertical line at posX from the lowest to the highest of 0, a, b and a+b, then
        // labels the offsets with delta0, delta1 and delta2. Each marker's first two children are
        // ends placed at the rest height sy and at sy plus a value. Each end's second child is
        // turned (0,0,-90), or (0,180,-90) when the value's size is 0.03 or less. The third child
        // holds a two-decimal label at the midpoint.
        float a = wave_Left.Calculate_OffsetY(posX);
        float b = wave_Right.Calculate_OffsetY(posX);
        float c = a + b;
        float minY = Mathf.Min(0, a, b, c);
        float maxY = Mathf.Max(0, a, b, c);

        if (!lr_XuXian.gameObject.activeInHierarchy)
        {
            lr_XuXian.gameObject.SetActive(true);
        }
        lr_XuXian.transform.position = new Vector3(posX, 0, -0.006f);
        // For example, a = 0.06 and b = -0.02 give c = 0.04, so the line spans y sy-0.02 to
        // sy+0.06 and tiles 0.08 × 50 = 4 times.
        lr_XuXian.SetPositions(new Vector3[] { new Vector3(posX, minY + startPos.y, 0), new Vector3(posX, maxY + startPos.y, 0) });
        lr_XuXian.material.mainTextureScale = new Vector2((maxY - minY) * 50, 0);

        if (!delta1.gameObject.activeInHierarchy)
        {
            delta1.gameObject.SetActive(true);
        }
        if (!delta2.gameObject.activeInHierarchy)
        {
            delta2.gameObject.SetActive(true);
        }

        float f = Mathf.Min(a, b);
        float g = Mathf.Max(a, b);
        float sy = startPos.y;
        Vector3 euler;

        // Here only one pulse is present, or neither. Only delta0 is shown, running from the rest
        // height to the non-zero offset with its ends ordered bottom to top; if both offsets are
        // zero, h stays 0 and the label reads 0.00.
        if (a * b == 0)//只有一个波
        {
            delta1.gameObject.SetActive(false);
            delta2.gameObject.SetActive(false);
            float h = 0;
            if (a != 0)
            {
                h = a;
            }
            else
            {
                h = b;
            }
            if (h > 0)
            {
                delta0.GetChild(0).localPosition = new Vector3(0, sy, 0);
                delta0.GetChild(1).localPosition = new Vector3(0, sy + h, 0);
            }
            else
            {
                delta0.GetChild(0).localPosition = new Vector3(0, sy + h, 0);
                delta0.GetChild(1).localPosition = new Vector3(0, sy, 0);
            }
            euler = Mathf.Abs(h) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, sy + h * 0.5f, 0);
            delta0.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", h);
            return;
        }

        // Both offsets are positive. delta0 shows the smaller offset f, delta1 the larger g and
        // delta2 the sum, all rising from the rest height; for example, a = 0.03 and b = 0.05 give
        // 0.03, 0.05 and 0.08.
        if (a * b > 0 && a > 0)//两个波同向向上
        {
            delta0.GetChild(0).localPosition = new Vector3(0, sy, 0);
            delta0.GetChild(1).localPosition = new Vector3(0, sy + f, 0);
            euler = Mathf.Abs(f) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, sy + f * 0.5f, 0);
            delta0.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", f);

            delta1.GetChild(0).localPosition = new Vector3(-0.025f, sy, 0);
            delta1.GetChild(1).localPosition = new Vector3(-0.025f, sy + g, 0);
            euler = Mathf.Abs(g) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(2).localPosition = new Vector3(-0.042f, sy + g * 0.5f, 0);
            delta1.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", g);

            delta2.GetChild(0).localPosition = new Vector3(0.055f, sy, 0);
            delta2.GetChild(1).localPosition = new Vector3(0.055f, sy + a + b, 0);
            euler = Mathf.Abs(g) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta2.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(2).localPosition = new Vector3(0.098f, sy + (a + b) * 0.5f, 0);
            delta2.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", a + b);
            return;
        }

        // Both offsets are negative, so the three markers hang below the rest height. delta0 shows
        // g, the smaller drop, delta1 shows f and delta2 the sum; for example, a = -0.03 and b =
        // -0.05 give -0.03, -0.05 and -0.08.
        if (a * b > 0 && a < 0)//两个波同向向下
        {
            delta0.GetChild(0).localPosition = new Vector3(0, sy + g, 0);
            delta0.GetChild(1).localPosition = new Vector3(0, sy, 0);
            euler = Mathf.Abs(g) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, sy + g * 0.5f, 0);
            delta0.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", g);

            delta1.GetChild(0).localPosition = new Vector3(-0.025f, sy + f, 0);
            delta1.GetChild(1).localPosition = new Vector3(-0.025f, sy, 0);
            euler = Mathf.Abs(f) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(2).localPosition = new Vector3(-0.042f, sy + f * 0.5f, 0);
            delta1.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", f);

            delta2.GetChild(0).localPosition = new Vector3(0.055f, sy + a + b, 0);
            delta2.GetChild(1).localPosition = new Vector3(0.055f, sy, 0);
            euler = Mathf.Abs(a + b) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta2.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(2).localPosition = new Vector3(0.098f, sy + (a + b) * 0.5f, 0);
            delta2.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", a + b);
            return;
        }

        // Opposite signs. delta0 shows the resultant f+g, ordered bottom to top by its sign, and
        // delta1 shows the negative offset f. Execution then falls through to the shared lines
        // below, which label delta1 and draw delta2 from the rest height up to the positive offset
        // g. For example, a = 0.06 and b = -0.02 give 0.04, -0.02 and 0.06.
        if (a * b < 0)//两个波反向
        {
            if (a + b >= 0)
            {
                delta0.GetChild(0).localPosition = new Vector3(0, sy, 0);
                delta0.GetChild(1).localPosition = new Vector3(0, sy + f + g, 0);
            }
            else
            {
                delta0.GetChild(0).localPosition = new Vector3(0, sy + f + g, 0);
                delta0.GetChild(1).localPosition = new Vector3(0, sy, 0);
            }
            euler = Mathf.Abs(f + g) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, sy + (f + g) * 0.5f, 0);
            delta0.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", f + g);

            delta1.GetChild(0).localPosition = new Vector3(-0.025f, sy + f, 0);
            delta1.GetChild(1).localPosition = new Vector3(-0.025f, sy, 0);
            euler = Mathf.Abs(f) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
            delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
        }

        // Reached only in the opposite-sign case, since every other case returns; placing delta1's
        // label here completes the marker set up above.
        delta1.GetChild(2).localPosition = new Vector3(-0.042f, sy + f * 0.5f, 0);
        delta1.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", f);

        delta2.GetChild(0).localPosition = new Vector3(0.055f, sy, 0);
        delta2.GetChild(1).localPosition = new Vector3(0.055f, sy + g, 0);
        euler = Mathf.Abs(g) > 0.03f ? new Vector3(0, 0, -90) : new Vector3(0, 180, -90);
        delta2.GetChild(0).GetChild(1).localEulerAngles = euler;
        delta2.GetChild(1).GetChild(1).localEulerAngles = euler;
        delta2.GetChild(2).localPosition = new Vector3(0.098f, sy + g * 0.5f, 0);
        delta2.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", g);
    }
    #endregion

    #region  添加小球
    void Update_Ball()
    {
        if (Lab3D.mouseState == 1)
        {
            if (isVR)
            {
                ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            Debug.DrawRay(ray.origin, ray.direction, Color.blue);
            if (Physics.Raycast(ray, out hit, 100))
            {
                Debug.Log(hit.collider.gameObject.name);
            }
        }
    }

    void Update_BallsFollow()
    {
        // While balls are shown during play, each ball keeps its recorded x and takes the string's
        // combined height there, so the balls bob with the pulses. For example, a single pulse
        // offset of 0.07 at a ball's x puts it at startPos.y + 0.07.
        if (!isShow_Ball)
        {
            return;
        }
        Vector3 v3 = Vector3.zero;
        for (int i = 0; i < balls.Length; i++)
        {
            v3.x = posX_Ball[i];
            float offset_Left = wave_Left.Calculate_OffsetY(v3.x);
            float offset_Right = wave_Right.Calculate_OffsetY(v3.x);
            v3.y = startPos.y + offset_Left + offset_Right;
            balls[i].transform.localPosition = v3;
        }
    }

    public void UI_SetBall_ShowHide()
    {
        SetBall_ShowHide(!isShow_Ball);
    }

    void SetBall_ShowHide(bool state)
    {
        // Shows or hides the ball group, stores the state in isShow_Ball and switches both
        // buttons' text between two keys. Lab3D.UpdatePlayerAndPlayerControl is called only when
        // showing.
        if (state)
        {
            isShow_Ball = true;
            go_Balls.gameObject.SetActive(true);
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["013"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["013"];
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            isShow_Ball = false;
            go_Balls.gameObject.SetActive(false);
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["018"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["018"];
        }
    }

    #endregion

    #region 场景

    public void UI_ChangeScene()
    {
        // Toggles the classroom surroundings. Hiding looks up the two classroom objects by name
        // the first time and deactivates them; showing reactivates whichever were found. The scene
        // button text switches between two keys to match.
        if (isClassroom)
        {
            isClassroom = false;
            if (classroom0 == null)
            {
                classroom0 = GameObject.Find("_ElectromagneticWave_Classroom1_HH_20211216");
            }
            classroom0.SetActive(false);
            if (classroom1 == null)
            {
                classroom1 = GameObject.Find("_ElectromagneticWave_Classroom2_HH_20211216");
            }
            classroom1.SetActive(false);

            button_Scene.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["022"];
            button_SceneVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["022"];
        }
        else
        {
            isClassroom = true;
            if (classroom0 != null)
            {
                classroom0.SetActive(true);
            }
            if (classroom1 != null)
            {
                classroom1.SetActive(true);
            }

            button_Scene.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
            button_SceneVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["024"];
        }
    }
    #endregion

    #region 导入TC

    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        // Updates a TCControler's movement bounds, writing only components that differ by 0.001 or
        // more. Refresh runs once, and only if something was written; a null component is ignored.
        if (tc == null)
        {
            return;
        }

        bool changed = false;
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            changed = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            changed = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            changed = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            changed = true;
        }

        if (!changed)
        {
            return;
        }

        tc.Refresh();
    }

    #endregion

    #region 界面管理API

    void StartStep1()
    {
        // Shows the first step's message through TiShiCtrl and records step1.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["028"], Lab3D.languagesDic["044"]);
        step = Step.step1;
    }

    [ContextMenu("SetPos")]
    void Editor_SetLine()
    {
        // Context-menu helper that lays the points flat at y 0.3 from x -0.6 across 1.2 units,
        // matching the default baseline, and pushes them to lr.
        Vector3 pos = new Vector3(-0.6f, 0.3f, 0);
        float value = 1.2f / (points.Length - 1);
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = pos + new Vector3(i * value, 0, 0);
        }
        lr.SetPositions(points);
    }

    [ContextMenu("SetLeftPos")]
    void Editor_SetLeftLine()
    {
        // Reads the pulse length as twice child 4's local x and the height as child 2's local y,
        // then samples the curve like SetLineRender_Left without touching wave_Left or the
        // handles. The step of length/100 reaches the right end only when points_LR has 101
        // entries.
        float length = 2 * lr_Set_Left.transform.GetChild(4).localPosition.x;
        float height = lr_Set_Left.transform.GetChild(2).localPosition.y;
        float delta = length / 100;
        float x;
        float y;
        for (int i = 0; i < points_LR.Length; i++)
        {
            x = -length * 0.5f + i * delta;
            y = height * Mathf.Cos((x / length) * Mathf.PI);
            points_LR[i] = lr_Set_Left.transform.position + new Vector3(x, y, 0);
        }
        lr_Set_Left.SetPositions(points_LR);
    }

    [ContextMenu("SetRightPos")]
    void Editor_SetRightLine()
    {
        // Right-side counterpart of Editor_SetLeftLine, reading the same child indices from
        // lr_Set_Right.
        float length = 2 * lr_Set_Right.transform.GetChild(4).localPosition.x;
        float height = lr_Set_Right.transform.GetChild(2).localPosition.y;
        float delta = length / 100;
        float x;
        float y;
        for (int i = 0; i < points_LR.Length; i++)
        {
            x = -length * 0.5f + i * delta;
            y = height * Mathf.Cos((x / length) * Mathf.PI);
            points_LR[i] = lr_Set_Right.transform.position + new Vector3(x, y, 0);
        }
        lr_Set_Right.SetPositions(points_LR);
    }
    #endregion

    #region 重复代码生成
    void SetLineRender_LR_JianTou(LineRenderer lr, float length, float height)
    {
        // Places the two dimension markers under a shaping renderer: child 0 measures length and
        // child 1 measures height. The length marker's ends go to ±length, raised 0.1 for inverted
        // pulses. Its label sits 0.05 off the axis for lengths of 0.13 or more, otherwise 0.125,
        // below for upright pulses and above for inverted ones.
        Transform jiantou_Long = lr.transform.GetChild(0);
        Vector3 nv3 = Vector3.zero;
        if (height >= 0)
        {
            jiantou_Long.GetChild(0).localPosition = new Vector3(-length, 0, 0);
            jiantou_Long.GetChild(1).localPosition = new Vector3(length, 0, 0);
            if (length >= 0.13f)
            {
                nv3.y = -0.05f;
            }
            else
            {
                nv3.y = -0.125f;
            }
        }
        else
        {
            jiantou_Long.GetChild(0).localPosition = new Vector3(-length, 0.1f, 0);
            jiantou_Long.GetChild(1).localPosition = new Vector3(length, 0.1f, 0);
            if (length >= 0.13f)
            {
                nv3.y = 0.05f;
            }
            else
            {
                nv3.y = 0.125f;
            }
        }
        jiantou_Long.GetChild(2).localPosition = nv3;
        jiantou_Long.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", length);

        Transform jiantou_Short = lr.transform.GetChild(1);
        nv3 = Vector3.zero;
        // The height marker runs from x 0 to height × 2 at y -length, with its ends swapped for
        // negative heights. Its end children turn 180 about y when the height is within -0.05 to
        // 0.05, and its label sits 0.05 below for heights of 0.1 or more in size, otherwise 0.17
        // below. For example, height 0.08 and length 0.2 put the ends at x 0 and 0.16 and the
        // label at (0.08, -0.37).
        if (height >= 0.1f)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(0, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(height * 2, -length, 0);
            nv3.y = -length - 0.05f;
        }
        else if (height > 0.05f)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(0, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(height * 2, -length, 0);
            nv3.y = -length - 0.17f;
        }
        else if (height >= 0)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 180, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 180, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(0, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(height * 2, -length, 0);
            nv3.y = -length - 0.17f;
        }
        else if (height >= -0.05f)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 180, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 180, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(height * 2, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(0, -length, 0);
            nv3.y = -length - 0.17f;
        }
        else if (height > -0.1f)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(height * 2, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(0, -length, 0);
            nv3.y = -length - 0.17f;
        }
        else if (height <= -0.1f)
        {
            jiantou_Short.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0, 0, -90);
            jiantou_Short.GetChild(0).localPosition = new Vector3(height * 2, -length, 0);
            jiantou_Short.GetChild(1).localPosition = new Vector3(0, -length, 0);
            nv3.y = -length - 0.05f;
        }
        nv3.x = height;
        jiantou_Short.GetChild(2).localPosition = nv3;
        jiantou_Short.GetChild(2).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:0.00}", height);
    }

    #endregion
    private void RestartScene()//从头开始
    {
        // Reloads this scene, so Start sets everything up again.
        SceneManager.LoadScene("phy_zenvano_084");
    }



    public void OnApplicationQuit()
    {
    }

    private void OnDestroy()
    {
        // Time.timeScale outlives the scene, so it is reset here and the speed slider's effect
        // does not carry over.
        Time.timeScale = 1;
    }

    /// <summary>
    /// One pulse on the string: its crest x, full width and signed peak height.
    /// </summary>
    struct Wave
    {
        public float length;
        public float height;
        public float posX;//波峰坐标

        /// <summary>
        /// Returns the pulse's vertical offset at x: height·cos(π(x−posX)/length) within half a
        /// length of the crest, falling to zero at both edges, and 0 outside. For example, with
        /// length 0.2, height 0.1 and crest 0, x = 0.05 gives about 0.071, x = 0.1 gives 0 and x =
        /// 0.2 gives 0.
        /// </summary>
        public float Calculate_OffsetY(float x)
        {
            float y;
            if (Mathf.Abs(x - posX) <= length * 0.5f)
            {
                y = height * Mathf.Cos(((x - posX) / length) * Mathf.PI);
            }
            else
            {
                y = 0;
            }
            return y;
        }

    }

    /// <summary>
    /// Values for the step field; StartStep1 sets step1.
    /// </summary>
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
    }
}
