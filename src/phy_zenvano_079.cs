/*
 * Drives a simple-pendulum timing scene. The user drags a ball handle to set the string length,
 * then starts a stopwatch that releases the ball. Update counts full swings by watching the sign
 * of the handle's x coordinate, and stores time divided by swing count as the period. A click
 * arrives as an object set to layer 8 while Lab3D.mouseState is 1, and each handler puts the layer
 * back to 0 so that one click acts once. Shared flags (isStart, isRemeber, isClear, isCeliang,
 * isChiMove) decide which actions are allowed, and a refused action shows a localized prompt
 * through TiShiCtrl. Periods go into timeTs beside lengths, with table rows addressed by
 * remeberNum and numClears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using File = System.IO.File;
using Random = UnityEngine.Random;
using Type = System.Type;

public partial class phy_zenvano_079 : MonoBehaviour {
   // Declarations the scripts use and no file held.
   Vector3 targetPos;
   /// <summary>
   /// Assigned to this component in Start, so after a scene reload it refers to the newly loaded
   /// instance.
   /// </summary>
   public static phy_zenvano_079 instance;
    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform canvasTB;
    public Transform panelBody;
    /// <summary>
    /// Rigid body of the swinging ball. smallBallDir is the drag handle, and disabling its
    /// SphereCollider is how dragging is blocked.
    /// </summary>
    public Transform smallBall;
    public Transform smallBallDir;
    /// <summary>
    /// Pivot the string hangs from; distances and aiming for the handle and the ruler are measured
    /// from it.
    /// </summary>
    public Transform hangUpChild;
    /// <summary>
    /// Pendulum length. Start sets 1.6, and dragging sets it to twice the pivot-to-handle distance,
    /// so the distance clamp in Update keeps it at most 2.
    /// </summary>
    public float length;
    /// <summary>
    /// While dragging, this holds the handle's x position at release. While counting, it holds the
    /// running extreme x on the tracked side and is reset to 0 whenever the ball is on the other
    /// side.
    /// </summary>
    public float angle;
    /// <summary>
    /// Peak x saved at the first crossing after a start. While it is still 0, the start button can
    /// cancel timing outright and a stopwatch click is not refused with the stop prompt.
    /// </summary>
    public float angleLater;
    /// <summary>
    /// Stopwatch hands turned in Update from time.
    /// </summary>
    public Transform zhizhenDuan;
    public Transform zhizhenchang;
    /// <summary>
    /// Stopwatch start/stop button and reset button, each acted on when its layer is 8 during a
    /// click.
    /// </summary>
    public GameObject jishi;
    public GameObject guiling;
    float angle01;
    float angle02;
    /// <summary>
    /// Seconds accumulated each frame while isRemeber is true. The reset button sets it back to 0,
    /// as does dragging the ball after a time was entered.
    /// </summary>
    float time;
    /// <summary>
    /// Ruler; placing it at the pivot sets isChiMove.
    /// </summary>
    public GameObject gangzhichi;
    public bool isChiMove;
    /// <summary>
    /// Label switches between the KAISHI_MAIN and JISHI_MAIN strings as timing stops and starts.
    /// </summary>
    public GameObject startButton;
    public GameObject vrStartButton;
    /// <summary>
    /// True while swings are being counted. The stop button clears it, after which isRemeber may
    /// still keep the clock running.
    /// </summary>
    bool isStart;
    bool isStop;
    /// <summary>
    /// Must be false for a drag to change length, and true for the ruler to be put back. It is
    /// cleared when a period is recorded.
    /// </summary>
    public bool isCeliang;
    /// <summary>
    /// True when the stopwatch reads zero. Starting requires it, and a stop with non-zero time
    /// clears it until the reset button is used.
    /// </summary>
    public bool isClear;
    /// <summary>
    /// Stopwatch running flag; the hands turn and time grows only while it is true.
    /// </summary>
    public bool isRemeber;
    /// <summary>
    /// Swing-detector flags. isChange marks that the ball is being tracked out on the release side,
    /// isAdd that a crossing happened and the next peak should count, and isBallStop that a
    /// crossing happened and a pending stop may complete.
    /// </summary>
    bool isChange;
    bool isAdd;
    bool isBallStop;
    public bool isRefush;
    public bool isAngle;
    /// <summary>
    /// Readout panel: child 0 shows time, child 1 shows the swing count and child 2 shows the
    /// period. vrData mirrors it.
    /// </summary>
    public GameObject data;
    public GameObject vrData;
    /// <summary>
    /// Completed swings. It goes up at each peak on the release side after a crossing, plus one
    /// more when a pending stop completes.
    /// </summary>
    int swingCount;
    float timeT;
    /// <summary>
    /// Lengths and periods for the table rows. timeTs can hold more entries than lengths, and the
    /// reset handler then drops the last one.
    /// </summary>
    public List<float> lengths;
    public List<float> timeTs;
    /// <summary>
    /// Row indices waiting to be refilled. While it is non-empty, a new period overwrites timeTs at
    /// its first entry instead of being appended.
    /// </summary>
    public List<int> numClears;
    /// <summary>
    /// Row index whose period input field is cleared by a reset or a drag.
    /// </summary>
    public int remeberNum;
    /// <summary>
    /// Row index whose child 2 the move image follows each frame.
    /// </summary>
    public int numClear;
    /// <summary>
    /// Must be true for a mouse press to schedule hiding the move image.
    /// </summary>
    public bool canclick;
    public bool refushLine;
    public bool choseLine;
    public bool isRefushLine;
    public bool isNihe;
    public bool isShow;
    /// <summary>
    /// Guidance step shown by Update, from 0 to 3; it only moves forward.
    /// </summary>
    public int buzhouNum;
    /// <summary>
    /// Demonstrator object. Its tag switches between Player and FlyingCameraController, and it can
    /// glide back to its start pose.
    /// </summary>
    public Transform yanShiQi;
    /// <summary>
    /// Set by clicking the demonstrator; Update then eases it back to the pose recorded in Start.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Lerp rate per second used in that easing.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;
    public Text restartText, vrrestartText;

    //标界面文字
    public Text biaoTitle, biaoL1Tx, biaoL2Tx, biaoL3Tx, biaoL4Tx, biaoL5Tx, biaoRecordBtnTx, biaoClearBtnTx, biaoDeleteBtnTx, biaoAddBtnTx, biaoChangeBtnTx;
    //图界面文字
    public Text tuTitle, tuFitBtnTx, tuChangeBtnTx;
    public Text infoTitle,  infoL1, infoL2, infoL3;
    public Text vrinfoTitle, vrinfoL1, vrinfoL2, vrinfoL3;
    public Text tuTitleLine, tuChangeBtnLine;

    /// <summary>
    /// 切换语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Every label takes its text from Lab3D.languagesDic. Screen and VR copies of the same
        // label use the same key, so both show the same language.
        restartText.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.CHONGZHI_MAIN];
        vrrestartText.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.CHONGZHI_MAIN];
        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];
        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];

        biaoTitle.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOTITLE_MAIN];                         //标界面文字
        biaoL1Tx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOL1_MAIN];
        biaoL2Tx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOL2_MAIN];
        biaoL3Tx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOL3_MAIN];
        biaoL4Tx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOL4_MAIN];
        biaoL5Tx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOL5_MAIN];
        biaoRecordBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAORECORD_MAIN];
        biaoClearBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOCLEAR_MAIN];
        biaoDeleteBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAODELETE_MAIN];
        biaoAddBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BIAOADD_MAIN];
        biaoChangeBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.TUTITLE_MAIN];

        tuTitle.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.TUTITLE_MAIN];                         //图界面文字
        tuFitBtnTx.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.TUFIT_MAIN];
        // Uses += to append the localized string to whatever this label already shows, unlike the
        // other labels, which are replaced.
        tuChangeBtnTx.text += Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.TUCHANGE_MAIN];

        infoTitle.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOTITLE_MAIN];
        infoL1.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL1_MAIN];
        infoL2.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL2_MAIN];
        infoL3.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL3_MAIN];

        // The VR info panel gets the same strings as the screen info panel.
        vrinfoTitle.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOTITLE_MAIN];
        vrinfoL1.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL1_MAIN];
        vrinfoL2.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL2_MAIN];
        vrinfoL3.text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.INFOL3_MAIN];

    }

    void Start () {
        // Labels are set first; the rest of Start caches scene objects and resets state.
        ChangeLanguage(); //切换语言

        // The demonstrator's initial pose becomes the target that Update snaps or eases it back
        // to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        // Both canvases are found by full hierarchy path. If any object on the path is renamed,
        // Find returns null and reading .transform throws.
        canvas = GameObject.Find("-- UI --/ScreenCanvas/canvas/Panel").transform;
        vrcanvas = GameObject.Find("-- UI --/WorldCanvas/VR").transform;
        againButton = canvas.Find("againButton").GetComponent<Button>();
        // The screen and VR restart buttons both call RestartScene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("againButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //视角
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1, -1.5f);
        // Camera start and look-at points, followed by the scene names handed to Lab3D.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneName = "phy_zenvano_079";
        Lab3D.currentSceneTitleName = "phy_zenvano_079";
        Lab3D.currentSceneNotesName = "phy_zenvano_079";
        Lab3D.titleNamePY = "miaobiaoqidongguling";
        this.angle = 0;
        angleLater = 0;
        isChiMove = false;
        angle01 = 0;
        angle02 = 0;
        time = 0;
        // The default length of 1.6 matches a handle 0.8 from the pivot.
        length = 1.6f;
        isStart = false;
        isStop = true;
        isCeliang = false;
        isRemeber = false;
        isClear = true;
        // isChange starts true so that the first crossing after a start records a peak.
        isChange = true;
        isAdd = false;
        isBallStop = false;
        isRefush = false;
        swingCount = 0;
        timeT = 0;
        remeberNum = 0;
        canclick = true;
        refushLine = false;
        choseLine = true;
        isRefushLine = false;
        isNihe = false;
        // A low sleep threshold keeps the slowing pendulum from being put to sleep at small
        // speeds. RestartScene sets it to 0 before reloading, and this line raises it again.
        Physics.sleepThreshold = 0.005f;
        isShow = false;
        buzhouNum = 0;
    }

    /// <summary>
    /// 重置界面
    /// </summary>
    void RestartScene()
    {
        // Reloads this scene by name, so a fresh component runs Start and reassigns all the state.
        Physics.sleepThreshold = 0f;
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_079");
    }

    /// <summary>
    /// Runs in this order: VR canvas setup, stopwatch hands, stopwatch and reset clicks, ball
    /// handle, ruler, swing counting, stop completion, readouts, guidance step and camera. Later
    /// blocks see flags changed by earlier ones in the same frame.
    /// </summary>
    void Update () {
        if (CameraMain_S.IsChange)
        {
            // In IsChange mode the blocking overlays are shown, children 5 to 12 of their parent
            // (eight objects) are hidden, and the VR canvas takes world-space raycasts. The else
            // branch reverses all three.
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int a = 5; a < 13; a++)
            {
                tuVRNoClickTop.parent.GetChild(a).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int a = 5; a < 13; a++)
            {
                tuVRNoClickTop.parent.GetChild(a).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the table canvas becomes world space, uses the camera named VR_CAMERA when one
            // exists, is scaled to 0.0035 and is moved to a fixed position.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VR_CAMERA") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VR_CAMERA").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            // Exactly one of the two raycasters is enabled, chosen by IsChange.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        //计时中，指针转动
        if (isRemeber)
        {
            // The long hand turns 12 degrees per second (a full turn every 30 s) and the short
            // hand 0.4 degrees per second (a full turn every 900 s). At time 5 the long hand's x
            // angle is -150.
            time += Time.deltaTime;
            zhizhenchang.localEulerAngles = new Vector3(-90 - time * 12f, 90, -90);
            zhizhenDuan.localEulerAngles = new Vector3(-90 - time * 0.4f, 90, -90);
        }

        //点击秒表计时
        if (jishi.layer == 8 && Lab3D.mouseState == 1)
        {
            // Once a peak has been recorded, the running clock cannot be stopped here, and the
            // stop prompt is shown instead.
            if (isStart && angleLater != 0)
            {
                TiShiDianJiTingZhi();
            }
            else if (isClear)
            {
                // With the ruler placed at the pivot, the user is asked to record first.
                if (isChiMove)
                {
                    TiShiXianJiLu();
                }
                else
                {
                    jishi.GetComponent<Animation>().Play();
                    // A click that stops at non-zero time leaves isClear false, so the next start
                    // needs a reset first.
                    if (time != 0)
                    {
                        isClear = false;
                    }
                    // Toggles the clock. A running clock stops at once, does not wait for the
                    // swing to finish and stores no period. A stopped clock starts and releases
                    // the ball by restoring gravity and lifting all constraints, and it disables
                    // the handle's collider so the handle cannot be dragged.
                    if (isRemeber)
                    {
                        isRemeber = false;
                        isStart = false;
                        isStop = true;
                        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];
                        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];
                        smallBallDir.GetComponent<SphereCollider>().enabled = true;
                    }
                    else
                    {
                        isRemeber = true;
                        isStart = true;
                        isStop = false;
                        isChange = true;
                        startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.JISHI_MAIN];
                        vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.JISHI_MAIN];
                        smallBall.GetComponent<Rigidbody>().useGravity = true;
                        smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        smallBallDir.GetComponent<SphereCollider>().enabled = false;
                    }
                }
            }
            else
            {
                // A non-zero reading has to be reset before a new start.
                TiShiMiaoBiaoGuiLing();
            }
            // Setting the layer to 0 and clearing ShowLine.UseObj consumes the click, so this
            // handler cannot run again until the button is flagged again.
            jishi.layer = 0;
            ShowLine.UseObj = null;
        }

        //点击秒表归零
        if (guiling.layer == 8 && Lab3D.mouseState == 1)
        {
            // Resetting is refused while counting or while waiting for the final swing; otherwise
            // it would zero time and swingCount mid-measurement.
            if (isStart || isRemeber)
            {
                TiShiBuNengGuiLing();
            }
            else
            {
                // Resets the hands, time, swing count and period readout.
                guiling.GetComponent<Animation>().Play();
                isClear = true;
                zhizhenchang.localEulerAngles = new Vector3(-90, 90, -90);
                zhizhenDuan.localEulerAngles = new Vector3(-90, 90, -90);
                time = 0;
                isRemeber = false;
                swingCount = 0;
                data.transform.GetChild(2).GetComponent<Text>().text = null;
                vrData.transform.GetChild(2).GetComponent<Text>().text = null;
                // Outside length-entry mode, the period for row remeberNum is discarded. If timeTs
                // is longer than lengths, its last entry is removed. If both have the same
                // non-zero size, the entry at remeberNum is set to 0 when rows are pending refill.
                if (!phy_zenvano_079_TableData.instance.isLength)
                {
                    if (timeTs.Count > lengths.Count)
                    {
                        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
                        timeTs.Remove(timeTs[timeTs.Count - 1]);
                    }
                    else if (timeTs.Count == lengths.Count && timeTs.Count > 0)
                    {
                        phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
                        if (numClears.Count > 0)
                        {
                            timeTs[remeberNum] = 0;
                        }
                    }
                }
                // Marks the table as having no entered time.
                phy_zenvano_079_TableData.instance.isTime = false;
            }
            guiling.layer = 0;
            ShowLine.UseObj = null;
        }

        // Keeps the handle within 1 unit of the pivot. A handle at 1.3 units is pulled back to 1.0
        // along the same direction, which caps length at 2.
        Vector3 offset = smallBallDir.position - hangUpChild.position;
        if (offset.magnitude > 1f)
        {
            smallBallDir.position = hangUpChild.position + (smallBallDir.position - hangUpChild.position).normalized;
        }

        //拖动小球改变摆长
        if (smallBallDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Length follows the handle only while isCeliang is false. For example, a handle 0.8
            // from the pivot gives length 1.6.
            if (!isCeliang)
            {
                length = (smallBallDir.position - hangUpChild.position).magnitude * 2;
                // Moving the ball after a time was entered invalidates that time. The clock,
                // readout and row input are cleared, and the matching period is removed or zeroed.
                if (phy_zenvano_079_TableData.instance.isTime)
                {
                    swingCount = 0;
                    time = 0;
                    data.transform.GetChild(2).GetComponent<Text>().text = string.Empty;
                    phy_zenvano_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = string.Empty;
                    phy_zenvano_079_TableData.instance.isTime = false;
                    if (numClears.Count == 0)
                    {
                        timeTs.Remove(timeTs[timeTs.Count - 1]);
                    }
                    else
                    {
                        timeTs[remeberNum] = 0;
                        // isTime was just set false, so only isLength decides this test.
                        if (!phy_zenvano_079_TableData.instance.isTime && !phy_zenvano_079_TableData.instance.isLength)
                        {
                            // Removes repeated row indices. The inner loop is bounded by the
                            // table's clearNums counter, which drops by one with each removal.
                            for (int e = 0; e < numClears.Count - 1; e++)
                            {
                                for (int f = e + 1; f < phy_zenvano_079_TableData.instance.clearNums; f++)
                                {
                                    if (numClears[e] == numClears[f])
                                    {
                                        numClears.Remove(numClears[f]);
                                        phy_zenvano_079_TableData.instance.clearNums--;
                                    }
                                }
                            }
                            // Exchange sort into ascending order: [3,1,2] becomes [1,3,2] and then
                            // [1,2,3]. Afterwards numClears[0] is the lowest pending row.
                            for (int g = 0; g < numClears.Count; g++)
                            {
                                for (int h = 0; h < numClears.Count; h++)
                                {
                                    if (numClears[g] < numClears[h])
                                    {
                                        int temp = numClears[g];
                                        numClears[g] = numClears[h];
                                        numClears[h] = temp;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // While dragged, the ball is frozen with zero velocity, the pivot is aimed at the
            // handle, and the ball sits at half the length along local z.
            hangUpChild.LookAt(smallBallDir, Vector3.forward);
            smallBall.GetComponent<Rigidbody>().useGravity = false;
            smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            smallBall.localEulerAngles = new Vector3(-90, 0, 0);
            smallBall.localPosition = new Vector3(0, 0, 0.5f * length);
            // The hinge anchor and string scale follow the length. Length 1.6 gives anchor y 40
            // and ball local z 0.8, and with a ball x-scale of 0.02 it gives a string y-scale of
            // 1.6.
            smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25f * length, 0);
            smallBall.GetChild(0).localScale = new Vector3(1f, length, 1f) / (smallBall.localScale.x / 0.02f);
            smallBall.localPosition = new Vector3(0, 0, 0.5f * length);
            // Both branches store the handle's x. The yaw only chooses isAngle, which tells the
            // counter which sign of x is the release side; true means positive x.
            if (hangUpChild.localEulerAngles.y < 180f)
            {
                angle = smallBallDir.position.x;
                isAngle = true;
            }
            else
            {
                angle = smallBallDir.position.x;
                isAngle = false;
            }
        }
        else
        {
            // When the handle is not dragged, it follows the ball, and a layer-8 flag left without
            // a click is cleared.
            smallBallDir.transform.position = smallBall.transform.position;
            if (smallBallDir.gameObject.layer == 8)
            {
                smallBallDir.gameObject.layer = 0;
            }
        }

        //点击钢直尺测量
        if (gangzhichi.layer == 8 && Lab3D.mouseState == 1)
        {
            // The ruler cannot be used while counting or while the clock runs.
            if (isStart || isRemeber)
            {
                TiShiBuNengCeLiang();
            }
            else if (gangzhichi.transform.position == hangUpChild.transform.position)
            {
                // With the ruler at the pivot: after measurement it goes back to its rest pose and
                // dragging is re-enabled; before measurement the JULU_MAIN prompt is shown.
                if (isCeliang)
                {
                    isChiMove = false;
                    gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
                    gangzhichi.transform.eulerAngles = new Vector3(180, -90, 0);
                    smallBallDir.GetComponent<SphereCollider>().enabled = true;
                }
                else
                {
                    TiShiJuLu();
                }
            }
            else
            {
                // Otherwise the ruler is placed at the pivot and aimed at the handle. This sets
                // isChiMove, which blocks dragging and starting.
                isChiMove = true;
                gangzhichi.transform.position = hangUpChild.transform.position;
                gangzhichi.transform.LookAt(smallBallDir, Vector3.forward);
                smallBallDir.GetComponent<SphereCollider>().enabled = false;
            }
            gangzhichi.layer = 0;
            ShowLine.UseObj = null;
        }

        //摆动计数
        if (isStart)
        {
            // Counting when isAngle is true. On the positive side each frame raises angle to the
            // new x. The first frame at or past x = 0 saves the peak in angleLater and arms isAdd.
            // After the ball returns, the first frame with x below the tracked maximum counts one
            // swing. For a release at x 0.3, the count reaches 1 at the next positive peak, one
            // full period later.
            if (isAngle)
            {
                if (smallBallDir.position.x <= 0)
                {
                    if (isChange)
                    {
                        angleLater = this.angle;
                        isChange = false;
                        isAdd = true;
                        isBallStop = true;
                    }
                    this.angle = 0;
                }
                else if (this.angle <= smallBallDir.position.x)
                {
                    isChange = true;
                    this.angle = smallBallDir.position.x;
                }
                else if (isAdd)
                {
                    swingCount++;
                    isAdd = false;
                    isBallStop = false;
                }
            }
            else
            {
                // Mirror image for a release on the negative side, with the tests on x and angle
                // reversed.
                if (smallBallDir.position.x >= 0)
                {
                    if (isChange)
                    {
                        angleLater = this.angle;
                        isChange = false;
                        isAdd = true;
                        isBallStop = true;
                    }
                    this.angle = 0;
                }
                else if (this.angle >= smallBallDir.position.x)
                {
                    isChange = true;
                    this.angle = smallBallDir.position.x;
                }
                else if (isAdd)
                {
                    swingCount++;
                    isAdd = false;
                    isBallStop = false;
                }
            }
        }

        //停止计时后记录周期
        if (!isStart && isRemeber)
        {
            // After the stop is requested, timing runs until the ball completes the swing in
            // progress. Here the zero-crossing test is mirrored from the counting block, so the
            // clock stops on the first return after passing through the release side, and the
            // period is time / swingCount.
            if (isAngle)
            {
                // With isAngle true, frames at x >= 0 zero angle and arm isBallStop. The first
                // later frame with negative x fails the angle test and completes the stop. If a
                // crossing has already armed isBallStop and no swing has been counted since, the
                // stop completes on the next frame with negative x.
                if (smallBallDir.position.x >= 0)
                {
                    this.angle = 0;
                    isBallStop = true;
                }
                else if (this.angle <= smallBallDir.position.x)
                {
                    this.angle = smallBallDir.position.x;
                }
                else if (isBallStop)
                {
                    jishi.GetComponent<Animation>().Play();
                    // The extra increment counts the swing in progress, so swingCount is at least
                    // 1 and the division is defined. For example, 16.2 s over 5 swings gives 3.24,
                    // shown as 3.24 with the seconds suffix.
                    swingCount++;
                    isAdd = false;
                    isRemeber = false;
                    isBallStop = false;
                    smallBall.GetComponent<Rigidbody>().useGravity = false;
                    smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    // With no pending rows the period is appended; otherwise it fills the lowest
                    // pending row.
                    if (numClears.Count == 0)
                    {
                        timeTs.Add(time / swingCount);
                    }
                    else
                    {
                        timeTs[numClears[0]] = time / swingCount;
                    }
                    data.transform.GetChild(2).GetComponent<Text>().text = (time / swingCount).ToString("0.00##") + "秒";
                    vrData.transform.GetChild(2).GetComponent<Text>().text = (time / swingCount).ToString("0.00##") + "秒";
                    // Dragging is re-enabled and isCeliang is cleared so the next length can be
                    // set.
                    smallBallDir.GetComponent<SphereCollider>().enabled = true;
                    isCeliang = false;
                    isRefush = true;
                }
            }
            else
            {
                // Mirror of the block above for isAngle false.
                if (smallBallDir.position.x <= 0)
                {
                    this.angle = 0;
                    isBallStop = true;
                }
                else if (this.angle >= smallBallDir.position.x)
                {
                    this.angle = smallBallDir.position.x;
                }
                else if (isBallStop)
                {
                    jishi.GetComponent<Animation>().Play();
                    swingCount++;
                    isAdd = false;
                    isRemeber = false;
                    isBallStop = false;
                    smallBall.GetComponent<Rigidbody>().useGravity = false;
                    smallBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    if (numClears.Count == 0)
                    {
                        timeTs.Add(time / swingCount);
                    }
                    else
                    {
                        timeTs[numClears[0]] = time / swingCount;
                    }
                    data.transform.GetChild(2).GetComponent<Text>().text = (time / swingCount).ToString("0.00##") + "秒";
                    vrData.transform.GetChild(2).GetComponent<Text>().text = (time / swingCount).ToString("0.00##") + "秒";
                    smallBallDir.GetComponent<SphereCollider>().enabled = true;
                    isCeliang = false;
                    isRefush = true;
                }
            }
            // A non-zero time left on the clock requires a reset before the next start.
            if (time != 0)
            {
                isClear = false;
            }
        }

        // Readouts are rewritten every frame on both the screen and the VR panel.
        data.transform.GetChild(0).GetComponent<Text>().text = time.ToString("0.00##") + "秒";
        data.transform.GetChild(1).GetComponent<Text>().text = swingCount.ToString();
        vrData.transform.GetChild(0).GetComponent<Text>().text = time.ToString("0.00##") + "秒";
        vrData.transform.GetChild(1).GetComponent<Text>().text = swingCount.ToString();
        SetZZero();
        // Keeps the move image on child 2 of row numClear in the list beside it.
        phy_zenvano_079_MoveImage.instance.image.transform.position = phy_zenvano_079_MoveImage.instance.image.transform.parent.GetChild(0).GetChild(numClear).GetChild(2).position;

        //步骤提示
        if (buzhouNum == 0)
        {
            // Step prompts are issued every frame. The ifs are not chained, so on the frame a
            // step's condition is met, the next step's prompt is shown as well. Steps 0 and 2
            // advance when angle is non-zero and isCeliang is true, step 1 advances when
            // remeberNum reaches 1, and step 3 is final.
            BuZhouYi();
            if (this.angle != 0 && isCeliang)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (remeberNum == 1)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (this.angle != 0 && isCeliang)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        if (CameraMain_S.IsChange)
        {
            // In IsChange mode, while the ruler is placed or counting runs, the demonstrator
            // becomes flying-camera controlled and snaps to its start pose. Otherwise it is handed
            // back as Player. UpdatePlayerAndPlayerControl is called after each tag change.
            if (isChiMove || isStart)
            {
                if (yanShiQi.tag == "Player")
                {
                    yanShiQi.tag = "FlyingCameraController";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "FlyingCameraController")
            {
                yanShiQi.tag = "Player";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Eases back only while the mouse is not pressed. With moveSpeed 5 at 0.02 s per
            // frame, each step covers 10% of the remaining gap, and the pose snaps once within
            // 0.001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 targetOnly = yanShiQi.position - targetPos;
                if (targetOnly.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // A click on the demonstrator starts that return.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "Player")
        {
            // Outside IsChange mode the demonstrator is kept flying-camera controlled at its start
            // pose.
            yanShiQi.tag = "FlyingCameraController";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    void FixedUpdate()
    {
        // A mouse press that is not on a control button, while the move image is shown and
        // canclick is true, starts a coroutine that hides the image. A press held over several
        // physics steps starts one coroutine per step.
        if (Lab3D.mouseState == 1 && !Lab3D.isMouseCtrlButton)
        {
            if (phy_zenvano_079_MoveImage.instance.image.activeSelf && canclick)
            {
                StartCoroutine(this.DelateImage());
            }
        }
    }
    /// <summary>
    /// 开始或者停止按键事件
    /// </summary>
    public void OnStartButtonClick()
    {
        // On stop, if no peak has been recorded and angle is zero or negative, timing is cancelled
        // at once, and isClear is restored when time is 0. Otherwise isRemeber stays true and
        // Update's stop block ends the clock.
        if (isStart)
        {
            isStart = false;
            isStop = true;
            if (angleLater == 0 && this.angle < 1e-10f)
            {
                isRemeber = false;
                jishi.GetComponent<Animation>().Play();
                smallBallDir.GetComponent<SphereCollider>().enabled = true;
                if (time == 0)
                {
                    isClear = true;
                }
            }
            startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];
            vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.KAISHI_MAIN];
        }
        else if (isClear)
        {
            // Starting requires a zero reading and the ruler put away. It releases the ball the
            // same way a stopwatch click does and also plays the stopwatch animation.
            if (isChiMove)
            {
                TiShiXianJiLu();
            }
            else
            {
                isClear = false;
                isStart = true;
                isStop = false;
                isRemeber = true;
                isChange = true;
                startButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.JISHI_MAIN];
                vrStartButton.GetComponentInChildren<Text>().text = Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.JISHI_MAIN];
                smallBall.GetComponent<Rigidbody>().useGravity = true;
                smallBall.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                jishi.GetComponent<Animation>().Play();
                smallBallDir.GetComponent<SphereCollider>().enabled = false;
            }
        }
        else
        {
            TiShiMiaoBiaoGuiLing();
        }
    }

    IEnumerator DelateImage()
    {
        // Waits 0.5 s of scaled game time before hiding the move image.
        yield return new WaitForSeconds(0.5f);
        phy_zenvano_079_MoveImage.instance.image.SetActive(false);
    }

    // 面板子物体的z坐标归零
    public void SetZZero()
    {
        // Uses the last child of panelBody's first child as the test. If its local z is already 0
        // nothing is done; otherwise z is zeroed for panelBody's children and for the children of
        // its first two children.
        Vector3 lastPosition = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (lastPosition.z == 0)
        {
            return;
        }
        for (int b = 0; b < panelBody.childCount; b++)
        {
            panelBody.GetChild(b).transform.localPosition = new Vector3(panelBody.GetChild(b).transform.localPosition.x, panelBody.GetChild(b).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int h = 0; h < panelBody.GetChild(1).childCount; h++)
        {
            panelBody.GetChild(1).GetChild(h).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(h).transform.localPosition.x, panelBody.GetChild(1).GetChild(h).transform.localPosition.y, 0);
        }
    }
#region//标文本

    /// <summary>
    /// 步骤
    /// </summary>
    /// 
    public void BuZhouYi()
    {
        // Each step prompt passes two localized strings to TiShiCtrl.instance.BuZhouMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUYIYI_MAIN], Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUYIER_MAIN]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUERYI_MAIN], Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUERER_MAIN]);
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUSANYI]
            , Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUSANER_MAIN]);
    }

    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUSIYI]
            , Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUZHOUSIER_MAIN]);
    }


        /// <summary>
        /// 提示秒表归零
        /// </summary>
        /// 
        static void TiShiMiaoBiaoGuiLing()
    {
        // Each prompt helper passes one localized string and a number, here 3, to
        // TiShiCtrl.instance.TiShiMess. Being static, they use no instance fields.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.MIAOBAIGUILING_MAIN], 3f);
    }

    /// <summary>
    /// 提示点击停止
    /// </summary>
    /// 
    static void TiShiDianJiTingZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.DIANJITINGZHI_MAIN], 5f);
    }
    /// <summary>
    /// 提示不能归零
    /// </summary>
    /// 
    static void TiShiBuNengGuiLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.BUNENGGUILING_MAIN], 5f);
    }
    /// <summary>
    /// 提示先记录
    /// </summary>
    static void TiShiXianJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.XIANJILU_MAIN], 2f);
    }
    static void TiShiJuLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.JULU_MAIN], 5f);
    }

    //提示：不能测量
    static void TiShiBuNengCeLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.XIANJIANCHANG_MAIN], 3f);
    }



    //提示：请先测量
    public static void TiShiXianCeLiang()
    {
        // Public static helpers like this one can be called from other classes without a reference
        // to this component.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.XIANCELIANG_MAIN], 2f);
    }


    /// <summary>
    /// 提示：填写位置错误
    /// </summary>
    public static void TiShiTianXieWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.TIANXIEWEIZHICUOWU_MAIN], 3f);
    }

    /// <summary>
    /// 提示：悬线长度未经固定。
    /// </summary>
    public static void TiShiXianChangGuDing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.XIANCHANGGUDING_MAIN], 3f);
    }
    /// <summary>
    /// 提示：请输入正确的线长。
    /// </summary>
    public static void TiShiShuRuZhengQueXianChang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.SHURUZHENGQUEXIANCHANG_MAIN], 3f);
    }
    /// <summary>
    /// 提示：请先选择。
    /// </summary>
    public static void TiShiXianXuanZe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.XIANXUANZE_MAIN], 3f);
    }
    /// <summary>
    /// 提示：无法删除。
    /// </summary>
    public static void TiShiWuFaShanChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.WUFASHANCHU_MAIN], 4f);
    }
    /// <summary>
    /// 提示：无需删除。
    /// </summary>
    public static void TiShiWuXuShanChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.WUXUSHANCHU_MAIN], 4f);
    }
    /// <summary>
    /// 提示：无法拟合。
    /// </summary>
    public static void TiShiWuFaNiHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[phy_zenvano_079_LocalizationCtrl.WUFANIHE_MAIN], 4f);
    }

    #endregion

    public void OnApplicationQuit()
    {
    }
}
