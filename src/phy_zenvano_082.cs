/*
 * Simulates a pulse travelling along a horizontal string drawn by a LineRenderer, driven by the
 * vertical motion of a hand at the string's end. Each frame, Update moves the hand, either dragged
 * by the user or swung up and down automatically. The hand's vertical speed drives a state machine
 * that shapes the pulse under the hand and releases finished pulses into the waves list. Released
 * pulses slide toward startPos and are dropped once past it, every pulse's offset is summed onto
 * the evenly spaced points, and the optional balls follow sampled points. Start must run first,
 * since it lays out points before Init_Ball reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_082 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 autoHeight;
    Vector3 endPos;
    Vector3[] points;
    Vector3 startPos;
    /// <summary>
    /// Assigned in Start, so a scene reload points it at the new component.
    /// </summary>
    public static phy_zenvano_082 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Records which guidance message was last shown; Start enters step1.
    /// </summary>
    public enum Step { step1 = 0, step2 = 1, step3 = 2, step4 = 3, step5 = 4 }
    private Step step;
    private bool isVR;
    //----------------Hand--------------------
    public Transform go_Hand_Right;
    public Transform trigger_Right;
    /// <summary>
    /// Becomes true on the first frame of a drag, so lastPos starts from the hand's current height
    /// rather than a stale value.
    /// </summary>
    bool isMoving_Hand = false;
    //----------------Wave--------------------
    public LineRenderer lr;
    /// <summary>
    /// Up_ states belong to a stroke above the baseline and Down_ states to one below; the second
    /// word is the hand's current direction, and Stop holds until the first movement.
    /// </summary>
    private enum CurState { Stop = 0, Up_Up = 1, Up_Down = 2, Down_Down = 3, Down_Up = 4 }
    private CurState state = CurState.Stop;
    /// <summary>
    /// World units per second at which released pulses move toward startPos.
    /// </summary>
    public float waveSpeed = 1;
    /// <summary>
    /// When the hand reverses more slowly than this, the pulse is re-anchored at the hand's height
    /// instead of being stretched out along the string.
    /// </summary>
    public float minSpeed = 0.2f;
    /// <summary>
    /// A pulse whose height does not exceed this is discarded, not released, when the hand crosses
    /// the baseline.
    /// </summary>
    public float minHeight = 0.05f;
    [System.Serializable]
    public class Wave
    {
        /// <summary>
        /// Kept positive for both crests and troughs, because troughs use length = height * -2 with
        /// a negative height; zero turns the pulse off.
        /// </summary>
        public float length = 0;
        /// <summary>
        /// Signed peak displacement: positive for a crest, negative for a trough.
        /// </summary>
        public float height = 0;
        public float posX = 0;
        public int target=0;
        public float a = 0, b = 0;
        /// <summary>
        /// Builds a bump from two cosine pieces on r = |x - posX| / length. For example, r = 0
        /// gives height, r = 0.333 gives about half height from both pieces, and r = 0.666 gives 0,
        /// so the bump is continuous. It spans two thirds of length on each side of posX and is 0
        /// beyond that or when length is not positive.
        /// </summary>
        public float Calculate_OffsetY(float x)
        {
            float offY = 0;
            float _dis = Mathf.Abs(x - posX);
            if (length > 0)
            {
                if (_dis / length <= 0.333f)
                    offY = height * Mathf.Cos(_dis / length * Mathf.PI);
                else if (_dis / length > 0.333f && _dis / length <= 0.666f)
                {
                    offY = height * Mathf.Cos((_dis / length + 0.333f) * Mathf.PI) + height;
                }
                else
                    offY = 0;
            }
            return offY;
        }
        /// <summary>
        /// Inverts height * cos(r * PI) to find how far the centre lies from a point at
        /// displacement y. For height 0.1, length 0.2 and y 0.05: Acos(0.5) = PI/3, giving 0.2/3 ≈
        /// 0.067, while y = 0 gives length/2. The ratio y/height must lie within [-1, 1] for Acos
        /// to return a number.
        /// </summary>
        public float Calculate_OffsetX(float y)
        {
            float offX = Mathf.Acos(y / height) / Mathf.PI * length;
            return offX;
        }
        /// <summary>
        /// Copies from b into a; the a and b fields are not copied.
        /// </summary>
        public static void CopyWaveData(Wave a, Wave b)
        {
            a.length = b.length;
            a.height = b.height;
            a.posX = b.posX;
            a.target = b.target;
        }
        /// <summary>
        /// With length 0, Calculate_OffsetY returns 0, so a cleared pulse adds nothing to the line.
        /// </summary>
        public void ClearData()
        {
            target = 0;
            length = 0;
            height = 0;
            posX = 0.6f;
        }
    }

    /// <summary>
    /// Vertical hand velocity for the current frame, in units per second; its sign chooses which
    /// branch of CheckMaves runs.
    /// </summary>
    private float handSpeed = 0;
    private float lastPos = 0;
    private float maxPos = 0;
    /// <summary>
    /// 0 means the hand follows the trigger. 1 or -1 means automatic motion, used as a multiplier
    /// on autoHeight to pick the upper or lower target.
    /// </summary>
    public int isAutoMoving = 0;
    private bool isUp = false;
    public float autoSpeed = 0.2f;
    /// <summary>
    /// Set by UI_ChangeState to end automatic motion; Update_MovingHand clears it once the hand
    /// comes back down near endPos.
    /// </summary>
    private bool isChangingState = false;
    /// <summary>
    /// The pulse still attached to the hand, reshaped every frame until CheckMaves releases it into
    /// waves.
    /// </summary>
    public Wave wave_Hand;
    /// <summary>
    /// Released pulses, each moving independently and summed into the line.
    /// </summary>
    public List<Wave> waves;
    public GameObject pa_Balls;
    public GameObject[] go_Balls;
    private bool isShow_Ball = false;
    /// <summary>
    /// For each ball, the index into points that the ball sits on.
    /// </summary>
    private int[] index_Balls;
    public Transform button_ChangeState;
    public Transform buttonVR_ChangeState;
    public Button button_ShowHide;
    public Button button_ShowHideVR;
    public Text restartText;
    public Text vrrestartText;

    /// <summary>
    /// Sets both the desktop and VR copies of each label from the shared language dictionary.
    /// </summary>
    public void ChangeLanguage()
    {
        button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowCone"];
        button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowCone"];
        //-----------VR
        //change
        buttonVR_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];
        //again
        vrrestartText.text = Lab3D.languagesDic["ExperimentAgain"];
        //----------Ordinary
        //change
        button_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];
        //again
        restartText.text = Lab3D.languagesDic["ExperimentAgain"];
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        canvas = GameObject.Find("Canvas_NoVR").transform;
        vrcanvas = GameObject.Find("Canvas_VR").transform;

        againButton = canvas.Find("Button_Restart").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("Button_Restart").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Spaces the points evenly from startPos.x to endPos.x on the baseline; a single point
        // would divide by zero here.
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = startPos.x + i * (endPos.x - startPos.x) / (points.Length - 1);
            points[i].y = startPos.y;
        }

        isMoving_Hand = false;

        isAutoMoving = 0;
        isUp = true;
        // Automatic motion swings 0.1 above and below endPos.
        autoHeight = new Vector3(0f, 0.1f, 0f);
        button_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];
        buttonVR_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];

        handSpeed = 0;
        lastPos = 0;
        maxPos = 0;
        isChangingState = false;

        state = CurState.Stop;
        trigger_Right.GetComponent<Collider>().enabled = true;

        Lab3D.currentSceneTitleName = "光的折射和反射实验器";
        Lab3D.currentSceneNotesName = "光的折射和反射实验器";
        Lab3D.titleNamePY = "guangdezhesheheshe";

        // Has to follow the point layout, because Fresh_BallPos reads points immediately.
        Init_Ball();

        isVR = CameraMain_S.IsChange;

        StartStep1();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.58f, -1.18f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.556f, -1.009f);

        // Puts the idle hand pulse's centre under the hand so nothing is offset before the first
        // move.
        wave_Hand.posX = go_Hand_Right.position.x;

        Lab3D.currentSceneName = "phy_zenvano_082";
        ChangeLanguage();
    }


    void Update()
    {
        // The world-space raycaster on the VR canvas is enabled only while the VR camera mode is
        // active, checked every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // The order matters: the hand pulse is shaped before the pulses move, and the line is
        // drawn before the balls copy point positions for this frame.
        Update_MovingHand();
        Update_MovingWaves();
        Update_DrawLineRenderer();
        Update_Ball();
    }

    #region //---- Moving Hand
    private void Update_MovingHand()
    {
        // A drag holds only while the mouse state is 1 and the trigger sits on layer 8; releasing
        // either ends it and resets the trigger to layer 0.
        if (Lab3D.mouseState == 1 && trigger_Right.gameObject.layer == 8)
        {
            if (!isMoving_Hand)
            {
                isMoving_Hand = true;
                lastPos = go_Hand_Right.position.y;
            }
        }
        else if (isMoving_Hand)
        {
            isMoving_Hand = false;
            trigger_Right.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        if (isAutoMoving == 0)
        {
            // The hand eases 15% of the remaining distance toward the trigger each frame and stops
            // updating once within 0.01 units, so waves are sampled only while it actually moves.
            if (Vector3.SqrMagnitude(go_Hand_Right.position - trigger_Right.position) > 0.0001f)
            {
                go_Hand_Right.position = Vector3.Lerp(go_Hand_Right.position, trigger_Right.position, 0.15f);
                CheckMaves();
            }
        }
        else
        {
            // Heads to endPos + 0.1 while isAutoMoving is 1; on arrival the sign flips and it
            // heads to endPos - 0.1, giving a steady oscillation at autoSpeed.
            trigger_Right.position = Vector3.MoveTowards(trigger_Right.position, endPos + autoHeight * isAutoMoving, autoSpeed * Time.deltaTime);
            go_Hand_Right.position = trigger_Right.position;
            if (Vector3.SqrMagnitude(trigger_Right.position - (endPos + autoHeight * isAutoMoving)) < 0.0001)
            {
                isAutoMoving = -isAutoMoving;
            }
            CheckMaves();

            if (isChangingState)
            {
                Vector3 posT = trigger_Right.position;
                // True whenever the hand is below 0.02 above endPos, so stopping can happen on
                // either half of the swing; the hand then snaps to endPos and the attached pulse
                // is cleared.
                if (posT.y - endPos.y < 0.02f)
                {
                    isChangingState = false;
                    isAutoMoving = 0;
                    trigger_Right.GetComponent<Collider>().enabled = true;
                    trigger_Right.position = endPos;
                    go_Hand_Right.position = endPos;
                    wave_Hand.height = 0;
                    wave_Hand.length = 0;
                    wave_Hand.posX = endPos.x;
                }
            }
        }
    }

    private void CheckMaves()
    {
        Vector3 posH = Vector3.zero;
        // Divides by Time.deltaTime, which assumes a non-zero frame time; lastPos is advanced so
        // the next call measures only that frame's movement.
        handSpeed = (go_Hand_Right.position.y - lastPos) / Time.deltaTime;
        lastPos = go_Hand_Right.position.y;

        if (handSpeed > 0)
        {
            switch (state)
            {
                // While rising on an up-stroke, the crest tracks the hand: for a hand 0.05 above
                // startPos, height is 0.05 and length 0.1, centred at endPos.x.
                case CurState.Up_Up:
                    maxPos = go_Hand_Right.position.y;
                    wave_Hand.height = maxPos - startPos.y;
                    wave_Hand.length = wave_Hand.height * 2;
                    wave_Hand.posX = endPos.x;
                    break;
                case CurState.Up_Down:
                    state = CurState.Up_Up;
                    break;
                case CurState.Down_Down:
                    state = CurState.Down_Up;
                    break;
                case CurState.Down_Up:
                    // A slow turn at the bottom keeps the trough glued to the hand; the state
                    // becomes Up_Up only once the hand is back at or above the baseline.
                    if (Mathf.Abs(handSpeed) < minSpeed)
                    {
                        maxPos = go_Hand_Right.position.y;
                        wave_Hand.height = maxPos - startPos.y;
                        wave_Hand.length = wave_Hand.height * -2;
                        wave_Hand.posX = endPos.x;

                        posH = go_Hand_Right.position;
                        if (posH.y - startPos.y >= 0)
                        {
                            state = CurState.Up_Up;
                        }
                    }
                    else
                    {
                        posH = go_Hand_Right.position;
                        // A fast return across the baseline releases a copy centred half a length
                        // left of the hand. For example, height -0.1 gives length 0.2 and a centre
                        // at endPos.x - 0.1, matching where Calculate_OffsetX places it at zero
                        // displacement.
                        if (posH.y - startPos.y >= 0)
                        {
                            state = CurState.Up_Up;
                            if (Mathf.Abs(wave_Hand.height) > minHeight)
                            {
                                Wave _tempWave_Hand = new Wave();
                                Wave.CopyWaveData(_tempWave_Hand, wave_Hand);
                                _tempWave_Hand.posX = endPos.x - wave_Hand.length * 0.5f;
                                waves.Add(_tempWave_Hand);
                                wave_Hand.ClearData();
                            }
                        }
                        else
                        {
                            // Still below the baseline, so the trough's centre is moved left by
                            // how far the hand has already come back, making the pulse look as
                            // though it peels off the hand.
                            float _dizhi = posH.y - startPos.y;
                            float _offsetX = wave_Hand.Calculate_OffsetX(_dizhi);
                            wave_Hand.posX = endPos.x - _offsetX;
                        }
                    }
                    break;
                case CurState.Stop:
                    state = CurState.Up_Up;
                    break;
                default:
                    break;
            }
        }
        else if (handSpeed < 0)
        {
            // The falling branch mirrors the rising one with the signs swapped; a speed of exactly
            // 0 changes nothing.
            switch (state)
            {
                case CurState.Stop:
                    state = CurState.Down_Down;
                    break;
                case CurState.Up_Up:
                    state = CurState.Up_Down;
                    break;
                case CurState.Up_Down:
                    if (Mathf.Abs(handSpeed) < minSpeed)
                    {
                        maxPos = go_Hand_Right.position.y;
                        wave_Hand.height = maxPos - startPos.y;
                        wave_Hand.length = wave_Hand.height * 2;
                        wave_Hand.posX = endPos.x;

                        posH = go_Hand_Right.position;
                        if (posH.y - startPos.y <= 0)
                        {
                            state = CurState.Down_Down;
                        }
                    }
                    else
                    {
                        posH = go_Hand_Right.position;
                        if (posH.y - startPos.y <= 0)
                        {
                            state = CurState.Down_Down;
                            if (Mathf.Abs(wave_Hand.height) > minHeight)
                            {
                                Wave _tempWave_Hand = new Wave();
                                Wave.CopyWaveData(_tempWave_Hand, wave_Hand);
                                _tempWave_Hand.posX = endPos.x - wave_Hand.length * 0.5f;
                                waves.Add(_tempWave_Hand);
                                wave_Hand.ClearData();
                            }
                        }
                        else
                        {
                            float _dizhi = posH.y - startPos.y;
                            float _offsetX = wave_Hand.Calculate_OffsetX(_dizhi);
                            wave_Hand.posX = endPos.x - _offsetX;
                        }
                    }
                    break;
                case CurState.Down_Down:
                    maxPos = go_Hand_Right.position.y;
                    wave_Hand.height = maxPos - startPos.y;
                    wave_Hand.length = wave_Hand.height * -2;
                    wave_Hand.posX = endPos.x;
                    break;
                case CurState.Down_Up:
                    state = CurState.Down_Down;
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    #region //-- Moving Waves
    private void Update_MovingWaves()
    {
        if (waves.Count < 1)
        {
            return;
        }

        //移动所有的波
        for (int i = 0; i < waves.Count; i++)
        {
            float _vX = waves[i].posX;
            waves[i].posX = _vX - waveSpeed * Time.deltaTime;
        }

        for (int _index = waves.Count - 1; _index >= 0; _index--)
        {
            // A pulse is removed once posX plus half its length is left of startPos.x; walking
            // backwards keeps RemoveAt from skipping the next item.
            if (waves[_index].posX + waves[_index].length * 0.5f < startPos.x)
            {
                waves.RemoveAt(_index);
            }
        }
    }
    #endregion

    #region //-----Update LineRenderer
    private void Update_DrawLineRenderer()
    {
        float y = 0;
        for (int i = 0; i < points.Length; i++)
        {
            y = startPos.y;

            // Superposition: each point's height is the baseline plus the hand pulse plus every
            // released pulse evaluated at that x.
            y += wave_Hand.Calculate_OffsetY(points[i].x);

            if (waves.Count > 0)
            {
                for (int j = 0; j < waves.Count; j++)
                {
                    y += waves[j].Calculate_OffsetY(points[i].x);
                }
            }

            points[i].y = y;

        }
        lr.SetPositions(points);
    }
    #endregion

    private void Init_Ball()
    {
        index_Balls = new int[go_Balls.Length];
        float v1 = -0.5f;
        float v2 = 0.5f;
        // Spreads the balls evenly over x from -0.5 to 0.5, so with 5 balls they sit at -0.5,
        // -0.25, 0, 0.25 and 0.5.
        float diis = (v2 - v1) / (index_Balls.Length - 1);
        for (int i = 0; i < index_Balls.Length; i++)
        {
            index_Balls[i] = Get_NearestIndex(v1 + i * diis);
        }
        Fresh_BallPos();
        Set_ShowHide(false);
    }

    private void Update_Ball()
    {
        if (isShow_Ball)
            Fresh_BallPos();
    }

    private int Get_NearestIndex(float x)
    {
        // Maps x to an index assuming point 0 is at x = -0.6, with 0.0024 between neighbouring
        // points. For example, x = -0.5 gives round(41.67) = 42 and x = 0 gives 250; beyond ±0.6
        // it returns -1.
        if (Mathf.Abs(x) > 0.6f)
        {
            return -1;
        }
        float _lenDis = 0.0024f;
        return Mathf.RoundToInt((x + 0.6f) / _lenDis);
    }

    private void Fresh_BallPos()
    {
        for (int i = 0; i < index_Balls.Length; i++)
        {
            // Copies whole point positions, so each ball rides the string at its sampled x.
            go_Balls[i].transform.position = points[index_Balls[i]];
        }
    }

    #region    //---UI---------

    public void UI_ChangeState()
    {
        // Ignored while a stop is still in progress, so a second press cannot restart automatic
        // motion before the hand has settled.
        if (isChangingState)
            return;
        if (isAutoMoving == 0)
        {
            // Ends any drag and disables the trigger's collider so the user cannot grab the hand
            // while it moves on its own.
            trigger_Right.gameObject.layer = 0;
            ShowLine.UseObj = null;
            trigger_Right.GetComponent<Collider>().enabled = false;

            isAutoMoving = 1;
            button_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["Stop"];
            buttonVR_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["Stop"];
        }
        else
        {
            // Only requests a stop; Update_MovingHand finishes it once the hand drops near endPos
            // and re-enables the collider.
            isChangingState = true;
            button_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];
            buttonVR_ChangeState.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ChangeVelDir"];
        }
    }

    public void UI_ShowHide()
    {
        Set_ShowHide(!isShow_Ball);
    }

    /// <summary>
    /// Keeps pa_Balls' active state, isShow_Ball and both button labels in step; Update_Ball
    /// refreshes positions only while the balls are shown.
    /// </summary>
    private void Set_ShowHide(bool state)
    {
        if (state)
        {
            pa_Balls.SetActive(true);
            isShow_Ball = true;
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["HideCone"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["HideCone"];
        }
        else
        {
            pa_Balls.SetActive(false);
            isShow_Ball = false;
            button_ShowHide.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowCone"];
            button_ShowHideVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["ShowCone"];
        }

    }
    #endregion

    //---------------Step start--------
    private void StartStep1()
    {
        // Shows the first step's prompt through the shared hint controller and records the step.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["GuanChaBoDong"], Lab3D.languagesDic["GuanCera"]);
        step = Step.step1;
    }

    private void StartStep2()
    {
        // Passes the key itself as the message text, with an empty second part.
        TiShiCtrl.instance.BuZhouMess("LianXuPao", string.Empty);
        step = Step.step2;
    }

    private void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess("DuanXuPao", string.Empty);
        step = Step.step3;
    }

    private void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess("ChuiZhiPao", string.Empty);
        step = Step.step4;
    }

    private void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("GuCheng", string.Empty);
        step = Step.step5;
    }
    //----------Restart Scene
    private void RestartScene()
    {
        // Reloads this scene, so Start runs again and resets all state, including instance and the
        // released pulses.
        SceneManager.LoadScene("phy_zenvano_082");
    }
    public void OnApplicationQuit()
    {
    }
}
