/*
 * Moves a draggable handle (move) whose height sets v and p and turns a dial (rotation) to match.
 * In automatic mode, recording lights markers in a 300-entry line list; in manual mode, up to six
 * readings go into a table and into the first curve held by phy_zenvano_065_DataSetting. Start
 * wires the buttons and dropdowns, fills the flag list and shows the first step prompt. Update
 * runs every frame: it switches the UI between normal, IsChange and VR layouts, handles handle
 * drags or the automatic return, advances the step prompt and moves yanShiQi. The record, delete,
 * clear and change handlers share ceLiangNum, goodData and clearInt with the curve, where -10000
 * marks a deleted slot.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_065 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start, so other scripts can read it only after this object's Start has run.
    /// </summary>
    public static phy_zenvano_065 instance;
    private Button againButton;
    private Button vragainButton;


    /// <summary>
    /// Update shows these blockers while CameraMain_S.IsChange is true and hides them otherwise.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Transform move;//纸带推手
    public Transform rotation;//推手光圈
    public Transform shou;//提示手
    public Transform biaoGe;
    public Transform biaoPanelBody;
    public Transform tuPanelBody;

    /// <summary>
    /// Enabled only in manual mode by RecordDropDownChange, so the handle is clickable only when
    /// readings go to the table.
    /// </summary>
    public SphereCollider moveSphereCollider;
    public Dropdown recordDropDown;
    public Dropdown vrrecordDropDown;
    public List<GameObject> lineList;//连线列表
    /// <summary>
    /// Runs parallel to lineList: the same index in both describes the same marker, and every place
    /// that lights or hides a marker updates both.
    /// </summary>
    public List<bool> lineShowList;
    public bool isRecord;
    /// <summary>
    /// True when dropdown index 0 is chosen. In that mode the handle springs back and markers are
    /// lit; otherwise readings go to the table.
    /// </summary>
    public bool autoRecord;
    /// <summary>
    /// Chooses which X value is stored and plotted: v*2 when true, 1.01/(v*2) when false.
    /// </summary>
    public bool isPV;
    public Text recordText;
    public Text changeButtonText;
    public Text XText;
    public Text title;
    /// <summary>
    /// Derived from the handle's local y by ((y - 0.055) / 0.045 + 1) * 0.5. For example, y 0.1
    /// gives 1.0, and y 0.145 gives 1.5.
    /// </summary>
    public float v;
    /// <summary>
    /// Always recomputed as 1.01 / v, so v 1.0 gives 1.01 and v 1.5 gives about 0.673.
    /// </summary>
    public float p;
    public float lerpSpeed;
    /// <summary>
    /// Index of the next curve slot the record button fills, in the range 0 to 6; 6 means the table
    /// is full.
    /// </summary>
    public int ceLiangNum;
    /// <summary>
    /// Number of filled slots. Showing the line needs at least two, so delete clears canShowLine
    /// once this drops below 2.
    /// </summary>
    public int goodData;
    /// <summary>
    /// Row of the table picked for deletion, counted from 1 because row 0 of each column is
    /// skipped. A value of -1 means no row is picked.
    /// </summary>
    public int clearInt;
    public bool canShowLine;
    /// <summary>
    /// Step counter: 0 before Start, 1 after BuZhouYi, 2 after BuZhouEr.
    /// </summary>
    public int buZhouNum = 0;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    public TCControler moveTc;
    public RectTransform tuXiang;
    public Text restartText;
    public Text vrrestartText;
    public Text tuRecordBtnTx;
    public Text tudeleteBtnTx;
    public Text tuTitleTx;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoL2Tx;
    public Text biaoL3Tx;
    public Text biaoL4Tx;
    public Text biaoRecordBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoClearBtnTx;
    public TextMesh biaoTx;

    void Awake()
    {
    }

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Restart"];
        vrrestartText.text = Lab3D.languagesDic["Restart"];
        tuRecordBtnTx.text = Lab3D.languagesDic["RecordData"];
        biaoRecordBtnTx.text = Lab3D.languagesDic["RecordData"];
        tudeleteBtnTx.text = Lab3D.languagesDic["DeleteData"];
        biaoDeleteBtnTx.text = Lab3D.languagesDic["DeleteData"];
        biaoClearBtnTx.text = Lab3D.languagesDic["ClearData"];
        tuTitleTx.text = Lab3D.languagesDic["OriginalData"];
        biaoTitle.text = Lab3D.languagesDic["Table1"];
        biaoL1Tx.text = Lab3D.languagesDic["No"];
        biaoL2Tx.text = Lab3D.languagesDic["StampA"];
        biaoL3Tx.text = Lab3D.languagesDic["StampC"];
        biaoL4Tx.text = Lab3D.languagesDic["Time"];
    }

    // Use this for initialization
    void Start()
    {
        // Sets the labels before anything else, so the languagesDic lookups must already be filled
        // when this object starts.
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("Canvas_2D").transform;
        vrcanvas = GameObject.Find("Canvas_VR").transform;
        canvasTB = GameObject.Find("WorldSpaceCanvasPhy").transform;

        againButton = canvas.Find("Button (Shadow)").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Button (Shadow)").GetComponent<Button>();

        // Both canvases' buttons reload the scene, so the 2D and VR layouts restart the same way.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.0f, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.62f, 0);
        Lab3D.currentSceneName = "phy_zenvano_065";
        Lab3D.currentSceneTitleName = "ReportProblemNoticeTitle";
        Lab3D.currentSceneNotesName = "ReportProblemFeedbackNoticeExploratoryTest";

        Lab3D.titleNamePY = "Accelerating speed of car测试标题";
        targetRot = Quaternion.identity;
        targetPos = Vector3.zero;
        v = 1.0f;
        p = 1.0f;
        lerpSpeed = 1.0f;
        isRecord = false;
        canShowLine = false;
        autoRecord = true;
        isPV = true;

        // Fills 300 flags to match the 300 markers. Update's marker code runs only when
        // lineList.Count is exactly 300.
        for (int i = 0; i < 300; i++)
        {
            lineShowList.Add(false);
        }
        // Both dropdowns share one handler, which copies the chosen index to the other dropdown.
        recordDropDown.onValueChanged.AddListener(RecordDropDownChange);
        vrrecordDropDown.onValueChanged.AddListener(RecordDropDownChange);
        buZhouNum = 0;//换纸带，还是降低滴点频率
        // Shows the first step prompt and sets buZhouNum to 1, so Update can move on to step two.
        BuZhouYi();
    }

    private void Update()
    {
        // Outside IsChange, the VR blockers are hidden and children 5 to 12 of the graph panel are
        // shown; with IsChange the reverse applies, and world-canvas raycasting is on.
        if (!CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int a = 5; a < 13; a++)
            {
                tuVRNoClickTop.parent.GetChild(a).gameObject.SetActive(true);
            }
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int a = 5; a < 13; a++)
            {
                tuVRNoClickTop.parent.GetChild(a).gameObject.SetActive(false);
            }
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        if (CameraMain_S.IsVR)
        {
            // In VR, the table canvas is moved into world space every frame at a fixed scale and
            // position. It uses the "myCamera (2)" camera when that object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("myCamera (2)") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("myCamera (2)").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            // Only one raycaster is active at a time: GraphicRaycaster for normal input, or
            // WorldCanvasRaycast for IsChange.
            if (!CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // Unity's Dropdown adds child objects while its option list is open, so a count above
            // three hides the VR restart button while the list is showing.
            if (vrrecordDropDown.transform.childCount > 3)
            {
                vragainButton.gameObject.SetActive(false);
            }
            else
            {
                vragainButton.gameObject.SetActive(true);
            }
        }
        // When mouseState is 0 the handle returns to layer 0. This leaves the layer-8 drag branch
        // below and lets the automatic return run.
        if (Lab3D.mouseState == 0)
        {
            move.gameObject.layer = 0;
        }
        // Layer 8 means the handle is being dragged: v and p follow its height and the dial turns
        // with them.
        if (move.gameObject.layer == 8)
        {
            v = ((move.localPosition.y - 0.055f) / 0.045f + 1) * 0.5f;
            p = 1.01f / v;
            // The dial rests at 155 degrees when v is 1. For example, v 1.5 gives 155 - 25 = 130,
            // and v 0.5 gives 155 + 100 = 255.
            if (v > 1.0f)
            {
                rotation.localEulerAngles = new Vector3(0, 0, 155 - (50 * (v - 1)));
            }
            else
            {
                rotation.localEulerAngles = new Vector3(0, 0, 155 + (200 * (1 - v)));
            }
            // While dragging and recording, every marker between the centre (index about 100) and
            // the current value is lit. For example, in isPV mode v 1.5 lights indices 99 to 199,
            // and v 0.5 lights 100 down to 0.
            if (isRecord && lineList.Count == 300)
            {
                if (isPV)
                {
                    if (v >= 1.0f)
                    {
                        for (int c = 99; c < 100 + (int)((v - 1) * 200); c++)
                        {
                            lineList[c].SetActive(true);
                            lineShowList[c] = true;
                        }
                    }
                    else
                    {
                        for (int d = 100; d >= 100 - (int)((1 - v) * 200); d--)
                        {
                            lineList[d].SetActive(true);
                            lineShowList[d] = true;
                        }
                    }
                }
                else
                {
                    // With isPV false the spreads are reversed: v 1.5 lights 100 down to 50, and v
                    // 0.5 lights 99 through 299.
                    if (v >= 1.0f)
                    {
                        for (int e = 100; e >= 100 - (int)((v - 1) * 100); e--)
                        {
                            lineList[e].SetActive(true);
                            lineShowList[e] = true;
                        }
                    }
                    else
                    {
                        for (int f = 99; f < 100 + (int)((1 - v) * 400); f++)
                        {
                            lineList[f].SetActive(true);
                            lineShowList[f] = true;
                        }
                    }
                }
            }
        }
        // In automatic mode an idle handle eases back toward y 0.1, which is v 1. The dial eases
        // back toward 155, and moveTc is kept at the same position.
        if (autoRecord && move.gameObject.layer == 0)
        {
            rotation.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(rotation.localEulerAngles.z, 155, lerpSpeed * Time.deltaTime));
            move.localPosition = new Vector3(0, Mathf.Lerp(move.localPosition.y, 0.1f, lerpSpeed * Time.deltaTime), 0);
            moveTc.localPosition = move.localPosition;
            v = ((move.localPosition.y - 0.055f) / 0.045f + 1) * 0.5f;
            p = 1.01f / v;
            if (isRecord && lineList.Count == 300)
            {
                if (isPV)
                {
                    // Lights the single marker for the current value: index (2v - 1) * 100, so v 1
                    // gives 100 and v 1.5 gives 200.
                    lineList[(int)((2 * v - 1) * 100)].SetActive(true);
                    lineShowList[(int)((2 * v - 1) * 100)] = true;
                    // Above v 1.5 the marker spacing is wider than one index per step, so the next
                    // nine markers are lit too. The < 300 check keeps them inside the list.
                    if (v > 1.5f)
                    {
                        for (int j = 1; j < 10; j++)
                        {
                            if ((int)((2 * v - 1) * 100) + j < 300)
                            {
                                lineList[(int)((2 * v - 1) * 100) + j].SetActive(true);
                                lineShowList[(int)((2 * v - 1) * 100) + j] = true;
                            }
                        }
                    }
                }
                else
                {
                    // With isPV false the index is (1/(2v) - 0.25) * 400. For example, v 1 gives
                    // 100 and v 0.75 gives about 166. The trailing nine are lit below v 0.75.
                    lineList[(int)((1 / (v * 2) - 0.25f) * 400)].SetActive(true);
                    lineShowList[(int)((1 / (v * 2) - 0.25f) * 400)] = true;
                    if (v < 0.75f)
                    {
                        for (int k = 1; k < 10; k++)
                        {
                            if ((int)((1 / (v * 2) - 0.25f) * 400) + k < 300)
                            {
                                lineList[(int)((1 / (v * 2) - 0.25f) * 400) + k].SetActive(true);
                                lineShowList[(int)((1 / (v * 2) - 0.25f) * 400) + k] = true;
                            }
                        }
                    }
                }
            }
        }
        // In manual mode a click while the shadow image is showing starts one delayed hide.
        // Clearing canSetFalse first stops Update from starting the coroutine again on later
        // frames.
        if (!autoRecord && phy_zenvano_065_ShadowImage.biaoImageTra != null && phy_zenvano_065_ShadowImage.biaoImageTra.gameObject.activeSelf && Lab3D.mouseState == 1 && phy_zenvano_065_ShadowImage.canSetFalse)
        {
            phy_zenvano_065_ShadowImage.canSetFalse = false;
            StartCoroutine(SetImageFalse());
        }
        // Step two is shown once recording is on and the handle has left its resting height.
        // buZhouNum becomes 2, so this runs once.
        if (buZhouNum == 1 && isRecord && move.localPosition.y != 0.1f)
        {
            BuZhouEr();
        }
        // Runs every frame, but returns at once after the first pass that flattens the graph
        // panel.
        SetZZero();
        if (!CameraMain_S.IsChange)
        {
            // Leaving IsChange untags yanShiQi, refreshes the player controls and snaps it to
            // targetPos and targetRot.
            if (yanShiQi.tag == "yanshiqi")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
        else
        {
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "yanshiqi";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // After a layer-8 click ends, yanShiQi eases toward the target. It snaps and stops
            // once it is within 0.001 units, so the lerp does not creep forever.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 offset = yanShiQi.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
    }

    /// <summary>
    /// The 0.3 second wait gives the click time to reach the delete button, which needs clearInt
    /// before this resets it to -1 and hides the highlight.
    /// </summary>
    IEnumerator SetImageFalse()
    {
        yield return new WaitForSeconds(0.3f);

        phy_zenvano_065_ShadowImage.biaoImageTra.gameObject.SetActive(false);
        clearInt = -1;
    }


    /// <summary>
    /// Counts every one of the first six slots with a positive X, wherever the gaps are. For
    /// example, X values 2, 3, -10000, 4 give 3.
    /// </summary>
    public void UpdateGoodData()
    {
        goodData = 0;
        for (int i = 0; i < 6; i++)
        {
            if (phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0)
            {
                goodData++;
            }
        }
    }

    /// <summary>
    /// Counts only the unbroken run of positive X from slot 0, so 2, 3, -10000, 4 give 2. Gaps are
    /// therefore filled first.
    /// </summary>
    public void UpdateCeLiangNum()
    {
        ceLiangNum = 0;
        for (int i = 0; i < 6; i++)
        {
            if (!(phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0))
            {
                break;
            }
            ceLiangNum++;
        }
    }

    /// <summary>
    /// Formatting with "#.00" and parsing back rounds to two decimals. For example, v 1.5 stores X
    /// 3 (isPV) or .34, and Y .67.
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        if (ceLiangNum < 6)
        {
            if (isPV)
            {
                phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = float.Parse(string.Format("{0:#.00}", v * 2));
            }
            else
            {
                phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = float.Parse(string.Format("{0:#.00}", 1.01f / (v * 2)));
            }
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = float.Parse(string.Format("{0:#.00}", p));
            ceLiangNum++;
            goodData++;
            // ceLiangNum has already moved past the slot, so it is the 1-based table row. Row 0 of
            // columns 3 to 5 is skipped by every handler.
            biaoPanelBody.GetChild(3).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:#.00}", v * 2);
            biaoPanelBody.GetChild(4).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:#.00}", 1.01f / (v * 2));
            biaoPanelBody.GetChild(5).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:#.00}", p);
            phy_zenvano_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
            if (ceLiangNum < 6)
            {
                // Skips slots that are already filled, so the next record goes to the next gap. A
                // deleted slot holds -10000 and stops the scan.
                for (int i = 0; i < 6 && ceLiangNum < 6; i++)
                {
                    if (phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX < 0)
                    {
                        break;
                    }
                    ceLiangNum++;
                }
            }
        }
    }

    public void OnClickBiaoDeleteButton()
    {
        // Runs only after a row has been picked (clearInt > 0) and while some data exist. Curve
        // slot clearInt - 1 belongs to table row clearInt.
        if (goodData > 0 && clearInt > 0)
        {
            phy_zenvano_065_ShadowImage.biaoImageTra.gameObject.SetActive(false);
            for (int i = 3; i < biaoPanelBody.childCount - 1; i++)
            {
                biaoPanelBody.GetChild(i).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
            // goodData drops only when the slot held a real reading, so deleting an empty row
            // leaves the count unchanged.
            if (phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataX > 0 && phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataY > 0)
            {
                goodData--;
            }
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataX = -10000;
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataY = -10000;
            // Moves the record cursor back to the gap. For example, with four rows filled,
            // deleting row 2 sets ceLiangNum to 1, so the next record refills slot 1.
            if (ceLiangNum > clearInt - 1)
            {
                ceLiangNum = clearInt - 1;
            }
            clearInt = -1;
            if (goodData < 2)
            {
                canShowLine = false;
            }
            phy_zenvano_065_DataSetting.instance.panelSetting.ReFreshCurveTable();
        }
    }


    /// <summary>
    /// Empties rows 1 and up of every column from index 3 to the second-to-last. It then resets the
    /// counters and the curve data.
    /// </summary>
    public void OnClickBiaoClearButton()
    {
        for (int i = 3; i < biaoPanelBody.childCount - 1; i++)
        {
            for (int j = 1; j < biaoPanelBody.GetChild(i).childCount; j++)
            {
                biaoPanelBody.GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = string.Empty;
            }
        }
        goodData = 0;
        ceLiangNum = 0;
        canShowLine = false;
        phy_zenvano_065_DataSetting.instance.ResetData();
    }

    /// <summary>
    /// Steps must run in order: this sets 1, and Update moves on to BuZhouEr only while buZhouNum
    /// is 1.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ChangeTapeTitle"], Lab3D.languagesDic["ChangeTapeStep1"]);
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ChangeDriptapeRateTitle"], Lab3D.languagesDic["PigtailDripstickStep2"]);
        buZhouNum = 2;
    }

    /// <summary>
    /// Index 0 selects automatic recording. Any other index selects manual table entry, which also
    /// clears the table and pauses marker recording.
    /// </summary>
    private void RecordDropDownChange(int f)
    {
        if (f == 0)
        {
            autoRecord = true;
            shou.gameObject.SetActive(false);
            biaoGe.gameObject.SetActive(false);
            moveSphereCollider.enabled = false;
            isRecord = false;
            recordText.text = Lab3D.languagesDic["RecordData"];
        }
        else
        {
            autoRecord = false;
            shou.gameObject.SetActive(true);
            biaoGe.gameObject.SetActive(true);
            moveSphereCollider.enabled = true;
            canShowLine = false;
            recordText.text = Lab3D.languagesDic["PauseData"];
            OnClickBiaoClearButton();
        }
        phy_zenvano_065_DataSetting.instance.ResetData();
        // Copies the choice to both dropdowns. Unity's Dropdown fires onValueChanged only when the
        // value actually changes, so the mirrored call re-enters this handler once and then stops.
        recordDropDown.value = f;
        vrrecordDropDown.value = f;
    }

    public void OnClickChangeButton()
    {
        // In manual mode each stored positive X is mapped through x → 1.01/x, because the two
        // modes store v*2 and 1.01/(v*2). For example, 3 becomes about 0.337 (not rounded here).
        isPV = !isPV;
        if (!autoRecord)
        {
            for (int i = 0; i < 6; i++)
            {
                if (phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0)
                {
                    phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = 1.01f / phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX;

                }
            }
        }
        // The label, axis name and X scale change together: scale 1 for StampA and 0.25 for
        // StampC. The curve is then redrawn.
        if (isPV)
        {
            changeButtonText.text = "ChangeH";
            XText.text = "Tital1";
            title.text = "Table1" + Lab3D.languagesDic["PV"];
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.strX = "StampA";
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.fScaleX = 1.0f;
            phy_zenvano_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            changeButtonText.text = "ChangeV";
            XText.text = "Tital2";
            title.text = "Table2" + Lab3D.languagesDic["PV"];
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.strX = "StampC";
            phy_zenvano_065_DataSetting.instance.panelSetting.labObjCurve.fScaleX = 0.25f;
            phy_zenvano_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }

    /// <summary>
    /// In manual mode this draws the line only when at least two readings exist. In automatic mode
    /// it toggles marker recording and switches the button text.
    /// </summary>
    public void OnClickRecordButton()
    {
        if (!autoRecord)
        {
            if (goodData > 1)
            {
                canShowLine = true;
                phy_zenvano_065_DataSetting.instance.panelSetting.OnButtonRefreshClick();
            }
        }
        else
        {
            isRecord = !isRecord;
            if (isRecord)
            {
                recordText.text = Lab3D.languagesDic["Pause"];
            }
            else
            {
                recordText.text = Lab3D.languagesDic["RecordData"];
            }
        }
    }

    /// <summary>
    /// In manual mode this empties the table and curve. In automatic mode it hides all markers and
    /// clears their flags together.
    /// </summary>
    public void OnClickClearButton()
    {
        if (!autoRecord)
        {
            OnClickBiaoClearButton();
            canShowLine = false;
            goodData = 0;
            ceLiangNum = 0;
            phy_zenvano_065_DataSetting.instance.ResetData();
        }
        else
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                lineList[i].SetActive(false);
                lineShowList[i] = false;
            }
        }
    }

    /// <summary>
    /// The last child of the first graph group acts as a flag: if its z is already 0, the panel is
    /// treated as flat and nothing more is done.
    /// </summary>
    public void SetZZero()
    {
        Vector3 last = tuPanelBody.GetChild(0).GetChild(tuPanelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (last.z == 0)
        {
            return;
        }
        // Zeroes z on the panel's direct children and on the children of groups 0 and 1, leaving x
        // and y unchanged.
        for (int j = 0; j < tuPanelBody.childCount; j++)
        {
            tuPanelBody.GetChild(j).transform.localPosition = new Vector3(tuPanelBody.GetChild(j).transform.localPosition.x, tuPanelBody.GetChild(j).transform.localPosition.y, 0);
        }
        for (int i = 0; i < tuPanelBody.GetChild(0).childCount; i++)
        {
            tuPanelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(tuPanelBody.GetChild(0).GetChild(i).transform.localPosition.x, tuPanelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int h = 0; h < tuPanelBody.GetChild(1).childCount; h++)
        {
            tuPanelBody.GetChild(1).GetChild(h).transform.localPosition = new Vector3(tuPanelBody.GetChild(1).GetChild(h).transform.localPosition.x, tuPanelBody.GetChild(1).GetChild(h).transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Reloads this scene by name, which rebuilds every object and runs Start again.
    /// </summary>
    void RestartScene()
    {
        #region VSTUDIO
        SceneManager.LoadScene("phy_zenvano_065");
        #endregion
    }

    public void OnApplicationQuit()
    {
    }
}
