/*
 * Drives a spring force experiment scene in which moving a pointer along x stretches a spring
 * model, shows x, the force F = 10x and k = 10 N/m, and can record the largest stretch reached as
 * a line on a chart panel. Start wires the restart buttons, fills the analyse table of stepped
 * outlines, and opens step one of the on-screen guidance. Each frame, Update switches the UI
 * between camera modes, turns the pointer position into an animator speed, and moves the spring
 * parts. Update also advances the guidance to step two once recording reaches x = 0.3. The Analyse
 * button then draws successively finer outlines from the analyse table onto the same chart panel
 * that phy_zenvano_020_DataSetting.instance owns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class phy_zenvano_020 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start, not Awake, so other scripts can reach it only after this object's Start has
    /// run.
    /// </summary>
    public static phy_zenvano_020 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Transform moveDir;
    public Transform tanhuangButton;
    public Text recordText;
    public TextMesh fText;
    public TextMesh xText;
    public TextMesh kText;
    public Animator anim;
    public bool isRecording;
    public bool isFirstShowTiShi;
    public float speedMove;
    public float speedSuo;
    /// <summary>
    /// Guidance step: BuZhouYi sets 1 in Start and BuZhouEr sets 2; the Analyse button does nothing
    /// useful until this is 2.
    /// </summary>
    public int buZhouNum;
    /// <summary>
    /// Row of analyse drawn by the last Analyse call, with -1 meaning none; the Clear button resets
    /// it to -1.
    /// </summary>
    public int analyseNum;
    /// <summary>
    /// Number of rows in analyse; Start fills row 0 without checking, so this must be at least one,
    /// and the Analyse button stops at row maxAnalyseNum - 1.
    /// </summary>
    public int maxAnalyseNum;
    /// <summary>
    /// Each row is a polyline in chart data units (x in metres, y in newtons), and each row after
    /// the first uses strips half as wide.
    /// </summary>
    public Data[][] analyse;
    public Transform tanHuangTra;
    public Transform tanHuangBoard;
    public Transform cubeTra;
    public bool isSelectLookMove;
    public float moveSpeed;
    public RectTransform tuXiang;
    public Text restartText;
    public Text vrrestartText;
    public Text tuTitle;
    public Text tuRecordBtnTx;
    public Text tuAnalyseBtnTx;
    public Text tuClearBtnTx;
    void Awake()
    {
    }
    public void ChangeLanguage()
    {
        tuTitle.text = "简谐运动(" + Lab3D.languagesDic["Observation and Analyze"];
        restartText.text = Lab3D.languagesDic["Refresh"];
        vrrestartText.text = Lab3D.languagesDic["Refresh"];
        tuAnalyseBtnTx.text = Lab3D.languagesDic["Analyze"];
        tuRecordBtnTx.text = Lab3D.languagesDic["Record"];
        tuClearBtnTx.text = Lab3D.languagesDic["Clear"];
    }
    void Start()
    {
        // Runs first, so the title and button text fields must already be assigned before Start.
        ChangeLanguage();
        targetPos = cubeTra.position;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        canvasTB = GameObject.Find("CanvasTuBiao").transform;
        againButton = canvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.81f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.35f, 0f);
        Lab3D.currentSceneName = "phy_zenvano_020";
        Lab3D.currentSceneTitleName = "phy_zenvano_020_PY_title";
        Lab3D.currentSceneNotesName = "phy_zenvano_020_PY_Notes";
        Lab3D.titleNamePY = "phy_zenvano_020_PY_title";
        speedMove = 50f;
        speedSuo = 50f;
        isRecording = false;
        isFirstShowTiShi = true;
        analyseNum = -1;
        BuZhouYi();
        // Row 0 holds seven points: (0.1,0), (0.1,1), (0.2,1), (0.2,0), (0.2,2), (0.3,2), (0.3,0),
        // which outline two bars whose heights equal ten times their left edge x.
        analyse = new Data[maxAnalyseNum][];
        analyse[0] = new Data[7];
        for (int bu_0 = 0; bu_0 < analyse[0].Length; bu_0++)
        {
            analyse[0][bu_0] = new Data();
            if (bu_0 <= 1)
            {
                analyse[0][bu_0].x = 0.1f;
            }
            else if (bu_0 >= analyse[0].Length - 2)
            {
                analyse[0][bu_0].x = 0.3f;
            }
            else
            {
                analyse[0][bu_0].x = 0.2f;
            }
            if (bu_0 % 3 == 0)
            {
                analyse[0][bu_0].y = 0f;
            }
            else
            {
                analyse[0][bu_0].y = bu_0 / 3 + 1;
            }
        }
        // bu_1 is the previous row's point count and analyse_0_0 is the strip width for the
        // current row; both change at the end of each pass.
        int bu_1 = 7;
        float analyse_0_0 = 0.05f;
        for (int bu_0 = 1; bu_0 < maxAnalyseNum; bu_0++)
        {
            // Row sizes grow as 16, 34, 70 and so on, because each new length also becomes bu_1
            // for the following row.
            analyse[bu_0] = new Data[bu_1 * 2 + 2];
            for (int j = 0; j < analyse[bu_0].Length; j++)
            {
                analyse[bu_0][j] = new Data();
                if (j <= 1)
                {
                    analyse[bu_0][j].x = analyse_0_0;
                }
                else if (j >= analyse[bu_0].Length - 2)
                {
                    analyse[bu_0][j].x = 0.3f;
                }
                else
                {
                    // With width 0.05 in row 1, j = 2, 3, 4 give x = 0.1 and j = 5 gives 0.15,
                    // since the integer division (j + 1) / 3 groups the points in threes.
                    analyse[bu_0][j].x = analyse_0_0 * ((j + 1) / 3 + 1);
                }
                if (j % 3 == 0)
                {
                    analyse[bu_0][j].y = 0f;
                }
                else
                {
                    // Points with j % 3 == 0 sit on the axis; the others rise to ten times the
                    // strip's left edge, e.g. j = 13 in row 1 gives (4 + 1) * 0.05 * 10 = 2.5.
                    analyse[bu_0][j].y = (j / 3 + 1) * analyse_0_0 * 10f;
                }
            }
            // Updating bu_1 and then halving the width makes each row cover 0 to 0.3 with twice as
            // many bars as the previous one.
            bu_1 = bu_1 * 2 + 2;
            analyse_0_0 /= 2f;
        }
        // Starts the spring clip at 20 percent of its normalized time.
        anim.Play("1_PenDing_Active", 0, 0.2f);
    }
    void Update()
    {
        // In the changed camera mode the two no-click overlays are shown and the world canvas
        // raycaster is enabled; otherwise both are reversed.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // The siblings at child indices 5 to 12 of the overlay's parent are hidden while the
            // overlays are shown, so that parent needs at least 13 children.
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // In VR the chart canvas becomes a world-space panel placed in front of the bench, and it
        // uses the right eye camera when one is found.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("RightEyeCamera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("RightEyeCamera").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            // Only one raycaster is left enabled at a time, chosen by the same camera mode flag as
            // above.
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
        if (CameraMain_S.IsChange)
        {
            // Tagging the cube as TurnTable and refreshing player control happens once per switch
            // into the changed mode, because the tag check stops it from repeating.
            if (cubeTra.gameObject.tag == "Untagged")
            {
                cubeTra.gameObject.tag = "TurnTable";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // While the mouse is not in state 1, the cube eases back to targetPos and upright,
            // with each frame covering moveSpeed * deltaTime of the remaining gap.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                cubeTra.gameObject.layer = 0;
                cubeTra.position = Vector3.Lerp(cubeTra.position, targetPos, moveSpeed * Time.deltaTime);
                cubeTra.rotation = Quaternion.Lerp(cubeTra.rotation, Quaternion.identity, moveSpeed * Time.deltaTime);
                // Lerp never lands exactly on the target, so within one millimetre the cube is
                // snapped into place and the return ends.
                if ((cubeTra.position - targetPos).magnitude < 0.001f)
                {
                    cubeTra.position = targetPos;
                    cubeTra.rotation = Quaternion.identity;
                    isSelectLookMove = false;
                }
            }
            // Putting the cube on layer 8 with the mouse in state 1 arms the return move for the
            // frames after the mouse leaves state 1.
            if (cubeTra.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (cubeTra.gameObject.tag == "TurnTable")
        {
            cubeTra.position = targetPos;
            cubeTra.gameObject.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        // With the mouse in state 0, the animator speed follows the spring button's x, and there
        // is a dead band from -0.015 to 0 where the spring stops.
        if (Lab3D.mouseState == 0)
        {
            moveDir.gameObject.layer = 0;
            if (tanhuangButton.position.x > 0f)
            {
                anim.SetFloat("aC_Value_Wendu_Speed", -speedSuo * Mathf.Abs(tanhuangButton.position.x));
            }
            else if (tanhuangButton.position.x < -0.015f)
            {
                anim.SetFloat("aC_Value_Wendu_Speed", speedSuo * Mathf.Abs(tanhuangButton.position.x));
            }
            else
            {
                anim.SetFloat("aC_Value_Wendu_Speed", 0f);
            }
            // moveDir follows the spring button only on the positive side; otherwise its x is held
            // at 0, so x and F never show negative values here.
            if (moveDir.position.x > 0f)
            {
                moveDir.position = tanhuangButton.position;
            }
            else
            {
                moveDir.position = new Vector3(0f, moveDir.position.y, moveDir.position.z);
            }
        }
        // While moveDir is on layer 8, the animator speed is proportional to the gap between the
        // button and moveDir beyond 0.01, e.g. a gap of 0.05 at speedMove 50 gives -2.5.
        if (moveDir.gameObject.layer == 8)
        {
            if (tanhuangButton.position.x - moveDir.position.x > 0.01f)
            {
                anim.SetFloat("aC_Value_Wendu_Speed", -speedMove * (tanhuangButton.position.x - moveDir.position.x));
            }
            else if (moveDir.position.x - tanhuangButton.position.x > 0.01f)
            {
                anim.SetFloat("aC_Value_Wendu_Speed", speedMove * (moveDir.position.x - tanhuangButton.position.x));
            }
            else
            {
                anim.SetFloat("aC_Value_Wendu_Speed", 0f);
            }
            // Until recording is turned on, the reminder message is requested again on every frame
            // that moveDir stays on layer 8.
            if (!isRecording)
            {
                RecordTishi();
            }
        }
        xText.text = string.Format(Lab3D.languagesDic["X_Value"] + "{0:F2}", moveDir.position.x);
        // The displayed force is ten times x, which matches the fixed 10 N/m stiffness text.
        fText.text = string.Format(Lab3D.languagesDic["F_Value"] + "{0:F2}", moveDir.position.x * 10f);
        kText.text = Lab3D.languagesDic["K_Value"] + ": 10N/m";
        // Both spring parts move linearly with x, e.g. at x = 0.3 the spring sits at 0.0365 +
        // 0.045 = 0.0815 and the board at 0.0685 - 0.067 = 0.0015.
        tanHuangTra.localPosition = new Vector3(0.0365f + moveDir.position.x * 10f * 0.015f, tanHuangTra.localPosition.y, tanHuangTra.localPosition.z);
        tanHuangBoard.localPosition = new Vector3(tanHuangBoard.localPosition.x, 0.0685f - moveDir.position.x * 10f * 0.022333333f, tanHuangBoard.localPosition.z);
        // The chart line runs from the origin to (x, 10x) and is rewritten only when x passes the
        // stored end point, so the chart keeps the largest stretch recorded.
        if (moveDir.gameObject.layer == 8 && isRecording && moveDir.position.x > phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1].fDataX)
        {
            phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataX = 0f;
            phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataY = 0f;
            LabObjectCurve.Curve.CurveData curveData = phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1];
            curveData.fDataX = moveDir.position.x;
            LabObjectCurve.Curve.CurveData curveData2 = phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1];
            curveData2.fDataY = moveDir.position.x * 10f;
            phy_zenvano_020_DataSetting.instance.panelSetting.ReFreshCurveTable();
        }
        // Step two starts only when x equals 0.3 exactly while recording during step one.
        if (buZhouNum == 1 && moveDir.position.x == 0.3f && isRecording)
        {
            BuZhouEr();
        }
        // After the sixth analysed row is shown, the finish message appears once; Clear re-arms
        // it.
        if (analyseNum >= 5 && isFirstShowTiShi)
        {
            FinishTiShi();
            isFirstShowTiShi = false;
        }
    }
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["A1_Drag_The_Turntable"], Lab3D.languagesDic["A2_Auto_Test"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["A3_Auto_Record"], Lab3D.languagesDic["A4_Analyse_Oscillogram"]);
        buZhouNum = 2;
    }
    public void FinishTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["YOU_HAVE_FINISHED"], 60f);
    }
    public void RecordTishi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["W_N"], 3f);
    }
    public void MaxTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["A5_No_More"], 5f);
    }
    public void OnClickAnalyseButton()
    {
        // Since analyseNum starts at -1, the first successful click draws row 0, and clicks beyond
        // the last row are ignored silently.
        if (analyseNum < maxAnalyseNum - 1)
        {
            // Drawing needs the recorded end point at exactly x = 0.3 and guidance step two;
            // otherwise only the no-more message is shown.
            if (phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1].fDataX != 0.3f || buZhouNum != 2)
            {
                MaxTiShi();
            }
            else
            {
                analyseNum++;
                if (analyseNum >= 0)
                {
                    Analyse();
                }
            }
        }
    }
    public void OnClickRecordButton()
    {
        // While recording, the button shows the Refresh text, and it returns to Record when
        // recording is turned off.
        isRecording = !isRecording;
        if (isRecording)
        {
            recordText.text = Lab3D.languagesDic["Refresh"];
        }
        else
        {
            recordText.text = Lab3D.languagesDic["Record"];
        }
    }
    public void OnClickClearButton()
    {
        analyseNum = -1;
        isFirstShowTiShi = true;
        // Moving both curve points to -10000 puts the recorded line outside the chart, and the
        // next recording again starts from any positive x.
        phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataX = -10000f;
        phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[0].fDataY = -10000f;
        phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1].fDataX = -10000f;
        phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1].fDataY = -10000f;
        phy_zenvano_020_DataSetting.instance.panelSetting.ReFreshCurveTable();
        for (int i = 0; i < phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.childCount; i++)
        {
            if (phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("ActiveLine"))
            {
                // DestroyImmediate removes the child at once, so the index is stepped back to
                // check the child that moved into this slot.
                Object.DestroyImmediate(phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
    }
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_020");
    }
    public void Analyse()
    {
        for (int i = 0; i < phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.childCount; i++)
        {
            if (phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("ActiveLine"))
            {
                Object.DestroyImmediate(phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Old segments are removed before this check, so a hidden curve leaves the panel empty
        // instead of showing an earlier outline.
        if (!phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].isShow)
        {
            return;
        }
        float x = 0f;
        float y = 0f;
        float lastX = 0f;
        float lastY = 0f;
        for (int j = 0; j < analyse[analyseNum].Length; j++)
        {
            x = analyse[analyseNum][j].x;
            y = analyse[analyseNum][j].y;
            // Converts data units to panel pixels, with pixels per unit times the value plus the
            // panel's centre offset, on each axis separately.
            x = x * phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.fScalePixelX / phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.fScaleX + phy_zenvano_020_DataSetting.instance.panelSetting.centerX;
            y = y * phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.fScalePixelY / phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.fScaleY + phy_zenvano_020_DataSetting.instance.panelSetting.centerY;
            // A segment needs a previous point, so a row of n points makes n - 1 segments.
            if (j > 0)
            {
                GameObject segmentLine = Object.Instantiate<GameObject>(phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBaseLine);
                segmentLine.SetActive(true);
                segmentLine.transform.SetParent(phy_zenvano_020_DataSetting.instance.panelSetting.gmePanelBody.transform);
                // The ActiveLine prefix is what Analyse and the Clear button search for when they
                // remove old segments.
                segmentLine.name = "ActiveLine" + phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].strShowName + "_" + j;
                segmentLine.GetComponent<Image>().color = phy_zenvano_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].colFront;
                float dx = x - lastX;
                float dy = y - lastY;
                // Each segment is a thin image stretched to the distance between the two points,
                // e.g. dx = 3 and dy = 4 give a length of 5.
                float length = Mathf.Sqrt(dx * dx + dy * dy);
                float angle = Math3D.XYToRad(dx, dy);
                segmentLine.transform.localRotation = Quaternion.identity;
                // XYToRad returns radians, and Mathf.Rad2Deg converts them to degrees for the z
                // rotation.
                segmentLine.transform.Rotate(0f, 0f, angle * Mathf.Rad2Deg);
                segmentLine.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                segmentLine.transform.localScale = new Vector3(1f, 1f, 1f);
                // Anchored at the midpoint and rotated about its centre, the image spans exactly
                // from the previous point to this one.
                segmentLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                RectTransform segmentRect = segmentLine.transform.GetComponent<RectTransform>();
                // Zeroing local z keeps the segment in the panel's plane after it is reparented to
                // the panel body.
                segmentRect.localPosition = new Vector3(segmentRect.localPosition.x, segmentRect.localPosition.y, 0f);
            }
            lastX = x;
            lastY = y;
        }
    }
    public void OnApplicationQuit()
    {
    }
    /// <summary>
    /// One point of an analyse outline in chart data units, filled by Start and mapped to pixels by
    /// Analyse.
    /// </summary>
    public class Data
    {
        public float x;
        public float y;
        public Data()
        {
        }
    }
}
