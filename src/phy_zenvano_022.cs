/*
 * Runs a ticker-tape lab scene in which a paper tape falls past a timer on a stand, and the timer
 * stamps points onto the tape in fixed steps. The user then enlarges the tape, picks a zero point
 * and evenly spaced later points, and the chosen points fill a data table with distance, speed and
 * energy values. Update routes mouse raycast clicks and VR pointer presses (ShowLine.NormalTr and
 * ShowLine.UseObj) through two parallel branches that apply the same selection rules. FixedUpdate
 * stamps points while a drop is running, ReleasePaper starts a drop, PaperTapeScaleChange enlarges
 * the tape, and RefreshDaDian resets the scene. The shared state is PointList, ClickPointList, the
 * zero point, the required spacing, and the step flags on Instance022.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class phy_zenvano_022 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 vecHandobj;
    /// <summary>
    /// Reused by Update's mouse branch for each left-click raycast.
    /// </summary>
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Start overwrites this public field, and the others Start looks up, with GameObject.Find
    /// results, so any value assigned in the Inspector is replaced.
    /// </summary>
    public GameObject DaDianJiShiQiInTieJiaTai;
    /// <summary>
    /// Start binds this to the stand's Cylinder002 object, and TieJia is then looked up as its
    /// child.
    /// </summary>
    public GameObject TieJiaTai;

    /// <summary>
    /// Reference for the stand's height: the difference between its current y and the baseline y
    /// from Start shifts the drop, stop and reset heights.
    /// </summary>
    GameObject TieJia;
    public GameObject CP002;

    /// <summary>
    /// While IsCP002Following is true, CP002 is moved onto this object's position every frame.
    /// </summary>
    public GameObject CP002FollowInTieJiaTai;

    /// <summary>
    /// The falling tape. Its rigidbody is driven by ReleasePaper, and every stamped point is
    /// parented to it so the points move with it.
    /// </summary>
    public GameObject PaperTape;
    public GameObject PaperTape_zw;
    /// <summary>
    /// Child of the tape that ReleasePaper detaches. RefreshDaDian reactivates it and restores its
    /// saved local position.
    /// </summary>
    public GameObject HandObj;
    public GameObject RuleObj;

    /// <summary>
    /// OpenOnOff turns the switch knob by 180 degrees on each toggle and sets the emission colour
    /// of the lamp to red for on or black for off.
    /// </summary>
    GameObject OnOff_Object015InTieJiaTai, Light_Sphere001InTieJiaTai;
    /// <summary>
    /// Both sliders mirror the switch state (1 for on, 0 for off). FixedUpdate makes them
    /// non-interactive while points are being stamped.
    /// </summary>
    public Slider OpenSlider, OpenSliderVR;
    public Image Fill, FillVR;
    /// <summary>
    /// OpenOnOff sets and clears this within a single call.
    /// </summary>
    bool IsChanging;//按钮正在动

    /// <summary>
    /// Hidden template that KnockAtPaper clones for every stamped point.
    /// </summary>
    GameObject Point;
    /// <summary>
    /// Set by a click or VR use on a stand part, and cleared whenever Lab3D.mouseState is 0.
    /// </summary>
    bool IsCP002Following;//CP002和DaDian仪器一起移动

    /// <summary>
    /// ReleasePaper starts stamping only when this is true. Point selection is refused while it is
    /// true.
    /// </summary>
    public bool OnOffIsOpen;//打点计时器是否启动
    /// <summary>
    /// FixedUpdate calls KnockAtPaper each step while this is true, and clears it once the tape
    /// falls below the stop height.
    /// </summary>
    bool IsStartDaDian;//大纸带在启动状态

    /// <summary>
    /// Toggled by ShowBtn. When true, newly selected points also show their position and index
    /// labels.
    /// </summary>
    public bool ShowText;
    Text ShowBtnText, ShowBtnTextVR;

    /// <summary>
    /// Index assigned to the next stamped point. It equals PointList.Count because both are
    /// advanced together and reset together in RefreshDaDian.
    /// </summary>
    float PointIndex;
    /// <summary>
    /// Index gap between the first two selected points. Every later selection must keep this same
    /// gap.
    /// </summary>
    public float SelectPointJianGe;// 选择点之间的间隔
    /// <summary>
    /// PointList holds every stamped point in stamping order. ClickPointList holds the selected
    /// points after the zero point, in ascending index.
    /// </summary>
    public List<GameObject> PointList, ClickPointList;
    /// <summary>
    /// Distances in the data table are measured from this transform's world x.
    /// </summary>
    public Transform PointZeroPos;//选择的第0个点
    float PointZeroIndex;

    /// <summary>
    /// Counts FixedUpdate steps during a drop. Only odd counts stamp a point, so with a 0.01 s
    /// fixed step a point appears every 0.02 s.
    /// </summary>
    float FixedPerTime;

    /// <summary>
    /// Holds 0, 1 or 2 from ReleasePaper (integer Random.Range excludes its maximum). Zero means a
    /// clean run with no clustered points.
    /// </summary>
    float RandomIndex;
    /// <summary>
    /// Size of the last cluster of crowded points. Point indexes below 4 + WrongNum cannot be
    /// selected except as the zero point.
    /// </summary>
    float WrongNum;
    public bool IsWrong = false;

    /// <summary>
    /// n counts faulty releases, and when it reaches m (15) the next faulty draw is forced clean. y
    /// is TieJia's height at Start, used as the baseline for stand movement.
    /// </summary>
    float m = 15, n, y;
    /// <summary>
    /// IsFirstFrameDown is set again whenever Lab3D.mouseState is 0 and is consumed on the first
    /// frame of state 1, so the VR branch runs once per press.
    /// </summary>
    bool IsSelectedPointZero, IsFirstFrameDown, IsFirstFrameUp;


    /// <summary>
    /// Button and table labels that ChangeLanguage fills from Lab3D.languagesDic. The vr-prefixed
    /// labels are the world-space copies.
    /// </summary>
    public Text restartText;
    public Text vrrestartText;

    public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;

    public Text releaseBtnTx;
    public Text vrreleaseBtnTx;

    public Text daDianBtnTx;
    public Text vrdaDianBtnTx;

    public Text biaoTitleTx;
    public Text biaoLeft1Tx;
    public Text biaoLeft2Tx;
    public Text biaoLeft3Tx;
    public Text biaoLeft4Tx1;
    public Text biaoLeft4Tx2;
    public Text biaoLeft5Tx;
    public Text biaoLeft6Tx;

    public Text biaoRecordBtnTx;
    public Text biaoClearBtnTx;
    public Text biaoAddBtnTx;


   /// <summary>
   /// ShowBtnText and ShowBtnTextVR are found in Start, so calling this before Start throws a
   /// NullReferenceException on those lines. Start therefore calls it last.
   /// </summary>
   public void ChangeLanguage()
    {
        //更改文字资源
        daDianBtnTx.text = Lab3D.languagesDic["228938"];

        releaseBtnTx.text = Lab3D.languagesDic["244008"];
        restartText.text = Lab3D.languagesDic["226022"];

        kaiGuanSdTx.text = Lab3D.languagesDic["234122"];
        biaoLeft6Tx.text = Lab3D.languagesDic["244036"];

        biaoLeft1Tx.text = Lab3D.languagesDic["241530"];

        biaoLeft2Tx.text = Lab3D.languagesDic["241542"];
        biaoLeft3Tx.text = Lab3D.languagesDic["241554"];
        biaoTitleTx.text = Lab3D.languagesDic["234172"];

        biaoLeft5Tx.text = Lab3D.languagesDic["244024"];

        biaoRecordBtnTx.text = Lab3D.languagesDic["226054"]; 
        biaoClearBtnTx.text = Lab3D.languagesDic["226066"];
        biaoAddBtnTx.text = Lab3D.languagesDic["238842"];
        // Uses the same key that ShowBtn sets when it switches labels on, whatever the current
        // ShowText value is.
        ShowBtnText.text = Lab3D.languagesDic["228970"];

        //VR
        vrdaDianBtnTx.text = Lab3D.languagesDic["228938"];

        vrreleaseBtnTx.text = Lab3D.languagesDic["244008"];
        vrrestartText.text = Lab3D.languagesDic["226022"];

        vrkaiGuanSdTx.text = Lab3D.languagesDic["234122"];
        ShowBtnTextVR.text = Lab3D.languagesDic["228970"];
    }

    void Start()
    {
        // RefreshDaDian later moves the main camera back to initCameraPosition1, so this value is
        // also the reset view.
        Lab3D.labScene.initCameraPosition1 = new Vector3(1.35f, 0.51f, -0.85f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(1.35f, 0.4f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Scene Camera 1").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_zenvano_022";
        Lab3D.currentSceneTitleName = "纸带打点";
        Lab3D.currentSceneNotesName = "物理/必修1/纸带打点";
        Lab3D.titleNamePY = "ZhiDaiDaDian";

        // Shows the step-one prompt before any scene objects are looked up.
        BuZhouYi();

        TieJiaTai = GameObject.Find("TieJiaTai/TieJia/Cylinder002");

        TieJia = TieJiaTai.transform.Find("TieJia").gameObject;

        DaDianJiShiQiInTieJiaTai = GameObject.Find("TieJiaTai/DaDianJiShiQiInTieJiaTai");
        // CP002 sits under a parent that carries the CurvySpline refreshed in RefreshCP002Mash,
        // and RefreshDaDian reactivates that parent.
        CP002 = GameObject.Find("CP002（DaHai）").transform.Find("CP002").gameObject;
        CP002FollowInTieJiaTai = GameObject.Find("CP002FollowInTieJiaTai");

        OnOff_Object015InTieJiaTai = DaDianJiShiQiInTieJiaTai.transform.Find("OnOff_100083").gameObject;
        Light_Sphere001InTieJiaTai = DaDianJiShiQiInTieJiaTai.transform.Find("Light_Sphere001").gameObject;

        // The desktop canvas and the world-space canvas have children with the same names, so each
        // control is fetched once from each canvas.
        OpenSlider = GameObject.Find("White_WindowCanvas").transform.Find("open_slider").GetComponent<Slider>();
        OpenSliderVR = GameObject.Find("WorldSpaceCanvas").transform.Find("open_slider").GetComponent<Slider>();
        Fill = GameObject.Find("White_WindowCanvas").transform.Find("Fill Area").GetComponent<Image>();
        FillVR = GameObject.Find("WorldSpaceCanvas").transform.Find("Fill Area").GetComponent<Image>();

        PaperTape = GameObject.Find("PaperTape");

        PaperTape_zw = PaperTape.transform.Find("PaperTape__zw").gameObject;

        HandObj = PaperTape.transform.Find("zzShanTapeScaleChange").gameObject;

        Point = TieJia.transform.Find("Point").gameObject;

        RuleObj = GameObject.Find("Ruler");

        // Saved so that RefreshDaDian can put the hand back after ReleasePaper has detached it.
        vecHandobj = HandObj.transform.localPosition;

        ShowBtnText = GameObject.Find("White_WindowCanvas").transform.Find("ShowLineBtn/Text").GetComponent<Text>();
        ShowBtnTextVR = GameObject.Find("WorldSpaceCanvas").transform.Find("ShowLineBtn/Text").GetComponent<Text>();

        // The keyword has to be enabled for the _EmissionColor set in OpenOnOff to take effect.
        Light_Sphere001InTieJiaTai.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");

        // A 0.01 s physics step combined with stamping on every second step gives 0.02 s between
        // points. OnDestroy restores the 0.02 value.
        Time.fixedDeltaTime = 0.01f;

        // Baseline height. Later thresholds add (TieJia.y - y), so raising the stand by 0.1 raises
        // each threshold by 0.1.
        y = TieJia.transform.position.y;

        ChangeLanguage();
    }

    void Update()
    {
        // Desktop path: a left click raycasts from the main camera and dispatches on the
        // collider's name.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                string hitName = hit.collider.name;
                // This check is separate from the else-if chain below, so clicking the switch both
                // toggles it and starts CP002 following.
                if (hitName == "Cylinder002" || hitName == "TieJiaTaiPart01" || hitName == "TieJiaTaiPart02"
                    || hitName == "DaDianJiShiQiInTieJiaTai" || hitName == "OnOff_100083")
                {
                    IsCP002Following = true;
                }

                if (hitName == "OnOff_100083")
                {
                    OpenOnOff();
                }
                else if (hitName == "ReleasePaperBtn")
                {
                    ReleasePaper();
                }
                else if (hitName == "PaperTape")
                {
                    PaperTapeScaleChange();
                }
                else if (hitName == "Point(Clone)" || hitName == "Point(Clone)(Clone)")
                {
                    // Points can be selected only on the fivefold-enlarged tape. A click on a
                    // point of an unenlarged tape enlarges the tape instead. Each return here
                    // leaves Update for the frame, so the follow and release handling below are
                    // skipped too.
                    if (PaperTape.transform.localScale.x != 5)
                    {
                        PaperTapeScaleChange();
                        return;
                    }

                    GameObject hitObj = hit.collider.gameObject;
                    PointIndexCtrl hitPoint = hitObj.GetComponent<PointIndexCtrl>();

                    //再次点击第0个点或前面的点，取消选择
                    if (IsSelectedPointZero && hitObj.GetComponent<MeshRenderer>().material.color == Color.red)
                    {
                        // With nothing selected yet, only a second click on the zero point clears
                        // it and empties the data table.
                        if (ClickPointList.Count == 0)
                        {
                            if (hitPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                hitObj.GetComponent<MeshRenderer>().material.color = Color.black;
                                hitPoint.PointText.gameObject.SetActive(false);
                                IsSelectedPointZero = false;
                                PointZeroIndex = 0;
                                Instance022.instance._DataCtrl022.ClearBtn();
                                return;
                            }
                        }
                        else
                        {
                            // With selections present, clicking the zero point clears it. Every
                            // selected index is above the zero index, so the loop below then
                            // removes all of them.
                            if (hitPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                hitObj.GetComponent<MeshRenderer>().material.color = Color.black;
                                hitPoint.PointText.gameObject.SetActive(false);
                                IsSelectedPointZero = false;
                                PointZeroIndex = 0;
                                Instance022.instance._DataCtrl022.ClearBtn();
                            }

                            // Clicking a selected point removes it and every later selection. For
                            // example, with 6, 9, 12 and 15 selected, clicking 9 leaves only 6.
                            if (hitPoint.PointIndex <= ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                for (int b = 0; b < ClickPointList.Count; b++)
                                {
                                    if (ClickPointList[b].GetComponent<PointIndexCtrl>().PointIndex >= hitPoint.PointIndex)
                                    {
                                        ClickPointList[b].GetComponent<MeshRenderer>().material.color = Color.black;
                                        ClickPointList[b].GetComponent<PointIndexCtrl>().TextPos.gameObject.SetActive(false);
                                        ClickPointList[b].GetComponent<PointIndexCtrl>().PointText.gameObject.SetActive(false);
                                        ClickPointList.RemoveAt(b);
                                        // RemoveAt shifts the later entries down, so the index
                                        // steps back to avoid skipping one.
                                        b--;
                                    }
                                }

                                // Rebuilds the table from the remaining selections, but only while
                                // the zero point still exists and recording is on.
                                if (IsSelectedPointZero && Instance022.instance._DataCtrl022.IsRecordData)
                                {
                                    Instance022.instance._DataCtrl022.DataCollection();
                                }
                                return;
                            }
                        }
                    }

                    // Points cannot be selected while the timer is still switched on.
                    if (OnOffIsOpen)
                    {
                        TiShiGuanBiDaDianJiShiQi();
                        return;
                    }

                    //选择第0个点
                    if (Instance022.instance.BuZhouTwo && !IsSelectedPointZero)
                    {
                        hitPoint.PointText.text = "0";
                        if (ShowText)
                        {
                            Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
                        }
                        PointZeroPos = hit.collider.transform;
                        PointZeroIndex = hitPoint.PointIndex;
                        Instance022.instance.BuZhouThree = true;
                        hitObj.GetComponent<MeshRenderer>().material.color = Color.red;
                        IsSelectedPointZero = true;
                        if (ShowText)
                        {
                            hitPoint.PointText.gameObject.SetActive(true);
                        }
                        return;
                    }

                    // Rejects the crowded points at the start of the tape. For example, with
                    // WrongNum 3, indexes 0 to 6 are refused unless the click is on the zero
                    // point.
                    if (hitPoint.PointIndex < 4 + WrongNum && hitPoint.PointIndex != PointZeroIndex)
                    {
                        TiShiBuXuanQianDuanMiJi();
                        return;
                    }

                    // From the third selection onward, the index gap from the last selection must
                    // equal SelectPointJianGe. For example, with spacing 3 after 9, only 12 is
                    // accepted.
                    if (ClickPointList.Count > 1)
                    {
                        if (hitPoint.PointIndex - ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex != SelectPointJianGe)
                        {
                            TiShiJianGeXiangTong();
                            return;
                        }

                        ClickPointList.Add(hitObj);

                        if (Instance022.instance._DataCtrl022.IsRecordData)
                        {
                            // When the new selection has no row left, a row is added before
                            // writing. Dividing x by 5 undoes the fivefold enlargement that
                            // selection requires.
                            if (ClickPointList.Count - 2 == Instance022.instance._DataCtrl022.List_JuLi.Count)
                            {
                                Instance022.instance._DataCtrl022.AddBtn();
                            }

                            Instance022.instance._DataCtrl022.List_JuLi[ClickPointList.Count - 2].text = (ClickPointList[ClickPointList.Count - 1].transform.position.x / 5f - PointZeroPos.position.x / 5f).ToString("F3");
                            // The previous row gets its speed from JiSuanSpeed, kinetic energy
                            // 0.5·v² and potential energy 9.8·distance (both per unit mass). These
                            // values are parsed back from the F3 text, so they use the rounded
                            // figures.
                            Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 3].text = Instance022.instance._DataCtrl022.JiSuanSpeed(ClickPointList.Count - 3).ToString("F3");
                            Instance022.instance._DataCtrl022.List_DongNeng[ClickPointList.Count - 3].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 3].text), 2f)).ToString("F3");
                            Instance022.instance._DataCtrl022.List_ShiNeng[ClickPointList.Count - 3].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[ClickPointList.Count - 3].text)).ToString("F3");
                            // The newest row's speed and energy cells stay blank until another
                            // point is selected. For example, with four selections the distance
                            // goes in row 2 and speed goes in row 1.
                            Instance022.instance._DataCtrl022.List_DongNeng[ClickPointList.Count - 2].text = "";
                            Instance022.instance._DataCtrl022.List_ShiNeng[ClickPointList.Count - 2].text = "";
                            Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 2].text = "";
                        }
                    }
                    else
                    {
                        // The first selection must lie after the zero point. The second must lie
                        // after the first, and their index difference becomes the required
                        // spacing. For example, first 6 and then 9 gives a spacing of 3.
                        if (ClickPointList.Count == 0)
                        {
                            if (hitPoint.PointIndex <= PointZeroIndex)
                            {
                                return;
                            }
                            ClickPointList.Add(hitObj);
                        }

                        if (ClickPointList.Count == 1 && hitPoint.PointIndex > ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
                        {
                            ClickPointList.Add(hitObj);
                            SelectPointJianGe = ClickPointList[1].GetComponent<PointIndexCtrl>().PointIndex - ClickPointList[0].GetComponent<PointIndexCtrl>().PointIndex;
                        }
                    }

                    // Four or more selections reset the warning timer and show the step-four
                    // prompt only once. Fewer selections show the too-few-points warning.
                    if (ClickPointList.Count >= 4)
                    {
                        TiShiCtrl.instance._Message.GetComponent<WarnMessage>().Pertime = 0;
                        if (!Instance022.instance.BuZhouFour)
                        {
                            BuZhouSi();
                            Instance022.instance.BuZhouFour = true;
                        }
                    }
                    else
                    {
                        TiShiBiaoJiDianTaiShao();
                    }

                    hitObj.GetComponent<MeshRenderer>().material.color = Color.red;
                    // Each selected point is labelled with its one-based position in
                    // ClickPointList.
                    hitPoint.PointText.text = ClickPointList.Count.ToString();
                    hitPoint.Index.text = ClickPointList.Count.ToString();
                    hitPoint.RefreshTextPos();
                    if (ShowText)
                    {
                        hitPoint.TextPos.gameObject.SetActive(true);
                        hitPoint.Index.gameObject.SetActive(true);
                    }
                    hitPoint.PointText.gameObject.SetActive(true);

                    // Adds a table row whenever the number of selections exceeds the data
                    // controller's Index.
                    if (ClickPointList.Count > Instance022.instance._DataCtrl022.Index)
                    {
                        Instance022.instance._DataCtrl022.AddBtn();
                    }
                }
            }
        }

        //VR手柄松开的第一帧
        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;

            if (ShowLine.NormalTr != null)
            {
                string normalName = ShowLine.NormalTr.name;
                if (normalName == "OnOff_100083")
                {
                    OpenOnOff();
                }
                else if (normalName == "ReleasePaperBtn")
                {
                    ReleasePaper();
                }
                else if (normalName == "PaperTape")
                {
                    PaperTapeScaleChange();
                }
                else if (normalName == "Point(Clone)" || normalName == "Point(Clone)(Clone)")
                {
                    // As in the mouse branch, the tape must be enlarged before its points can be
                    // selected.
                    if (PaperTape.transform.localScale.x != 5)
                    {
                        PaperTapeScaleChange();
                        return;
                    }

                    GameObject normalObj = ShowLine.NormalTr.gameObject;
                    PointIndexCtrl normalPoint = ShowLine.NormalTr.GetComponent<PointIndexCtrl>();

                    // Same deselection rules as the mouse branch. Clicking the zero point while
                    // selections exist clears all of them.
                    if (IsSelectedPointZero && normalObj.GetComponent<MeshRenderer>().material.color == Color.red)
                    {
                        if (ClickPointList.Count == 0)
                        {
                            if (normalPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                normalObj.GetComponent<MeshRenderer>().material.color = Color.black;
                                normalPoint.PointText.gameObject.SetActive(false);
                                IsSelectedPointZero = false;
                                PointZeroIndex = 0;
                                Instance022.instance._DataCtrl022.ClearBtn();
                                return;
                            }
                        }
                        else
                        {
                            if (normalPoint.PointIndex == PointZeroPos.GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                normalObj.GetComponent<MeshRenderer>().material.color = Color.black;
                                normalPoint.PointText.gameObject.SetActive(false);
                                IsSelectedPointZero = false;
                                PointZeroIndex = 0;
                                Instance022.instance._DataCtrl022.ClearBtn();
                            }

                            if (normalPoint.PointIndex <= ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
                            {
                                for (int l = 0; l < ClickPointList.Count; l++)
                                {
                                    if (ClickPointList[l].GetComponent<PointIndexCtrl>().PointIndex >= normalPoint.PointIndex)
                                    {
                                        ClickPointList[l].GetComponent<MeshRenderer>().material.color = Color.black;
                                        ClickPointList[l].GetComponent<PointIndexCtrl>().TextPos.gameObject.SetActive(false);
                                        ClickPointList[l].GetComponent<PointIndexCtrl>().PointText.gameObject.SetActive(false);
                                        ClickPointList.RemoveAt(l);
                                        l--;
                                    }
                                }

                                if (IsSelectedPointZero && Instance022.instance._DataCtrl022.IsRecordData)
                                {
                                    Instance022.instance._DataCtrl022.DataCollection();
                                }
                                return;
                            }
                        }
                    }

                    // Same order of checks as the mouse branch: switch off, zero point, crowded
                    // start, then spacing.
                    if (OnOffIsOpen)
                    {
                        TiShiGuanBiDaDianJiShiQi();
                        return;
                    }

                    if (Instance022.instance.BuZhouTwo && !IsSelectedPointZero)
                    {
                        normalPoint.PointText.text = "0";
                        if (ShowText)
                        {
                            Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
                        }
                        PointZeroPos = ShowLine.NormalTr.transform;
                        PointZeroIndex = normalPoint.PointIndex;
                        Instance022.instance.BuZhouThree = true;
                        normalObj.GetComponent<MeshRenderer>().material.color = Color.red;
                        IsSelectedPointZero = true;
                        if (ShowText)
                        {
                            normalPoint.PointText.gameObject.SetActive(true);
                        }
                        return;
                    }

                    if (normalPoint.PointIndex < 4 + WrongNum && normalPoint.PointIndex != PointZeroIndex)
                    {
                        TiShiBuXuanQianDuanMiJi();
                        return;
                    }

                    if (ClickPointList.Count > 1)
                    {
                        if (normalPoint.PointIndex - ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex != SelectPointJianGe)
                        {
                            TiShiJianGeXiangTong();
                            return;
                        }

                        ClickPointList.Add(normalObj);

                        // Table update identical to the mouse branch. The newest point's distance
                        // goes into row Count-2, and the previous point's speed and energies go
                        // into row Count-3.
                        if (Instance022.instance._DataCtrl022.IsRecordData)
                        {
                            if (ClickPointList.Count - 2 == Instance022.instance._DataCtrl022.List_JuLi.Count)
                            {
                                Instance022.instance._DataCtrl022.AddBtn();
                            }

                            Instance022.instance._DataCtrl022.List_JuLi[ClickPointList.Count - 2].text = (ClickPointList[ClickPointList.Count - 1].transform.position.x / 5f - PointZeroPos.position.x / 5f).ToString("F3");
                            Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 3].text = Instance022.instance._DataCtrl022.JiSuanSpeed(ClickPointList.Count - 3).ToString("F3");
                            Instance022.instance._DataCtrl022.List_DongNeng[ClickPointList.Count - 3].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 3].text), 2f)).ToString("F3");
                            Instance022.instance._DataCtrl022.List_ShiNeng[ClickPointList.Count - 3].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[ClickPointList.Count - 3].text)).ToString("F3");
                            Instance022.instance._DataCtrl022.List_DongNeng[ClickPointList.Count - 2].text = "";
                            Instance022.instance._DataCtrl022.List_ShiNeng[ClickPointList.Count - 2].text = "";
                            Instance022.instance._DataCtrl022.List_SuDu[ClickPointList.Count - 2].text = "";
                        }
                    }
                    else
                    {
                        if (ClickPointList.Count == 0)
                        {
                            if (normalPoint.PointIndex <= PointZeroIndex)
                            {
                                return;
                            }
                            ClickPointList.Add(normalObj);
                        }

                        if (ClickPointList.Count == 1 && normalPoint.PointIndex > ClickPointList[ClickPointList.Count - 1].GetComponent<PointIndexCtrl>().PointIndex)
                        {
                            ClickPointList.Add(normalObj);
                            SelectPointJianGe = ClickPointList[1].GetComponent<PointIndexCtrl>().PointIndex - ClickPointList[0].GetComponent<PointIndexCtrl>().PointIndex;
                        }
                    }

                    if (ClickPointList.Count >= 4)
                    {
                        TiShiCtrl.instance._Message.GetComponent<WarnMessage>().Pertime = 0;
                        if (!Instance022.instance.BuZhouFour)
                        {
                            BuZhouSi();
                            Instance022.instance.BuZhouFour = true;
                        }
                    }
                    else
                    {
                        TiShiBiaoJiDianTaiShao();
                    }

                    normalObj.GetComponent<MeshRenderer>().material.color = Color.red;
                    normalPoint.PointText.text = ClickPointList.Count.ToString();
                    normalPoint.Index.text = ClickPointList.Count.ToString();
                    normalPoint.RefreshTextPos();
                    if (ShowText)
                    {
                        normalPoint.TextPos.gameObject.SetActive(true);
                        normalPoint.Index.gameObject.SetActive(true);
                    }
                    normalPoint.PointText.gameObject.SetActive(true);

                    if (ClickPointList.Count > Instance022.instance._DataCtrl022.Index)
                    {
                        Instance022.instance._DataCtrl022.AddBtn();
                    }
                }

                // Cleared so the same pointer target is not handled again. Early returns above
                // skip this line, but the mouseState 0 block clears it later.
                ShowLine.NormalTr = null;
            }

            // VR grab of the stand. It is checked after the point handling and only when that
            // handling did not return.
            if (ShowLine.UseObj != null)
            {
                string useName = ShowLine.UseObj.name;
                if (useName == "Cylinder002" || useName == "TieJiaTaiPart01" || useName == "TieJiaTaiPart02"
                    || useName == "DaDianJiShiQiInTieJiaTai" || useName == "OnOff_100083")
                {
                    IsCP002Following = true;
                }
            }
        }

        // While following, CP002 snaps to its anchor every frame. A free tape that has reached x
        // >= 1 and y >= -0.56 is parented to the stand, so the tape moves with it.
        if (IsCP002Following)
        {
            CP002.transform.position = CP002FollowInTieJiaTai.transform.position;

            if (PaperTape.transform.parent == null && PaperTape.transform.position.x >= 1 && PaperTape.transform.position.y >= -0.56f)
            {
                PaperTape.transform.parent = TieJia.transform;
            }
        }

        // When Lab3D.mouseState is 0, following stops, a started experiment's tape is detached
        // from the stand, and the VR one-shot is re-armed.
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameUp = false;
            IsCP002Following = false;

            if (Instance022.instance.IsStart && PaperTape.transform.parent != null)
            {
                PaperTape.transform.parent = null;
            }

            IsFirstFrameDown = true;

            if (ShowLine.NormalTr != null)
            {
                ShowLine.NormalTr = null;
            }
        }

        if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
        {
            IsFirstFrameUp = true;
        }
    }

    void FixedUpdate()
    {
        // Reassigned on every physics step, so the 0.01 s step holds even if other code changes
        // it.
        Time.fixedDeltaTime = 0.01f;

        // The sliders are locked while stamping and unlocked when the tape passes the stop height.
        if (IsStartDaDian)
        {
            OpenSlider.interactable = false;
            OpenSliderVR.interactable = false;

            //纸带还没有落到底，继续打点
            if (PaperTape.transform.position.y >= -0.39f + (TieJia.transform.position.y - y))
            {
                KnockAtPaper();
            }
            else
            {
                IsStartDaDian = false;
                OpenSlider.interactable = true;
                OpenSliderVR.interactable = true;
            }
        }
    }

    public void ReleasePaper()
    {
        // The first release also triggers Instance022's start check.
        if (!Instance022.instance.IsStart)
        {
            Instance022.instance.CheckIsStart();
        }

        //开始之前先判断纸带的释放位置是否适中
        Vector3 PaperTapePos = PaperTape.transform.position;
        // Positions checked in order: x <= 0.1 returns silently, x < 1.45 warns that the tape is
        // not in the timer, and a height below 0.5 plus the stand offset warns about the release
        // position.
        if (PaperTapePos.x <= 0.1)
        {
            return;
        }

        Vector3 Pos4 = PaperTape.transform.position;
        if (Pos4.x < 1.45f)
        {
            TiShiZhiDaiBuZai();
            return;
        }

        Vector3 Pos3 = PaperTape.transform.position;
        Vector3 TieJiaPos1 = TieJia.transform.position;
        if (Pos3.y < 0.5 + (TieJiaPos1.y - y))
        {
            TiShiHeShiWeiZhi();
            return;
        }

        // With the switch off, the tape still drops under gravity but no points are stamped and a
        // warning appears. FixedPerTime restarts at 0, so the first stamp comes on the first step.
        if (OnOffIsOpen)
        {
            IsStartDaDian = true;
            FixedPerTime = 0;
        }
        else
        {
            TiShiMeiYouDaDian();
        }

        PaperTape.GetComponent<Rigidbody>().useGravity = true;

        // A nonzero RandomIndex makes a faulty run. The tape gets an extra upward start speed that
        // grows with the index (with index 2, an extra 0.004 to 0.006 on top of 0.049), and
        // IsWrong makes KnockAtPaper add clustered points.
        RandomIndex = Random.Range(0, 3);
        if (RandomIndex != 0)
        {
            IsWrong = true;
            PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0, 0.049f + Random.Range(0.002f * RandomIndex, 0.003f * RandomIndex), 0);

            // n goes up only on faulty draws and is never reset by clean ones. Faulty draws 1 to
            // 15 raise it to 15, and draw 16 is forced clean and resets it to 0.
            if (n == m)
            {
                n = 0;
                PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0, 0.049f, 0);
                IsWrong = false;
                WrongNum = 0;
            }
            else
            {
                n++;
            }
        }
        else
        {
            PaperTape.GetComponent<Rigidbody>().velocity = new Vector3(0, 0.049f, 0);
            WrongNum = 0;
            IsWrong = false;
        }

        // The hand lets go of the tape and HandObj is detached, so it stays where it is while the
        // tape falls.
        Instance022.instance._HangCtrl.ReleaseHandRotation();
        HandObj.transform.SetParent(null);
    }

    //敲打纸带，生成计时点
    /// <summary>
    /// 每打一个点敲一声，0.02秒敲一下
    /// </summary>
    public void KnockAtPaper()
    {
        // Increment first and skip even counts. Because ReleasePaper resets the count to 0, stamps
        // land on steps 1, 3, 5 and so on, 0.02 s apart.
        FixedPerTime++;
        if (FixedPerTime % 2 == 0)
        {
            return;
        }

        // Each point is cloned from the template, placed at a fixed world position at the timer,
        // and then given local z 0 on the tape so it sits on the tape's surface.
        GameObject a = Instantiate(Point);
        a.transform.localScale = new Vector3(0.001f, 0.00002f, 0.001f);
        a.transform.SetParent(PaperTape.transform);
        a.transform.position = new Vector3(1.4935f, 0.35f, 0.0029f);
        a.transform.localPosition = new Vector3(a.transform.localPosition.x, a.transform.localPosition.y, 0);
        // The index is written before PointIndex advances, so PointList[i] carries index i.
        a.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
        PointList.Add(a);
        a.SetActive(true);

        if (PointIndex == 0)//第一个摆放点有其他规则
        {
            a.transform.localPosition = new Vector3(a.transform.localPosition.x, -0.00012f, a.transform.localPosition.z);
        }
        PointIndex++;

        // Points at local x <= -0.19 get a larger position label and a moved, larger index label.
        if (a.transform.localPosition.x <= -0.19f)
        {
            a.transform.Find("Pos").GetComponent<Text>().fontSize = 60;
            a.transform.Find("Index").localPosition = new Vector3(-332f, -32f, 0f);
            a.transform.Find("Index").GetComponent<Text>().fontSize = 50;
        }

        // The rest applies only to faulty runs, and only right after the first point or when
        // PointIndex reaches WrongNum + 2.
        if (RandomIndex == 0)
        {
            return;
        }

        if (PointIndex != 1 && PointIndex != WrongNum + 2)
        {
            return;
        }

        if (!IsWrong)
        {
            return;
        }

        //纸带刚开始释放时，生成几个挤在一起的点
        if (PointIndex == 1)
        {
            WrongNum = Random.Range(2, 4);

            for (int g = 1; g < WrongNum; g++)
            {
                GameObject h = Instantiate(a);
                h.transform.SetParent(PaperTape.transform);
                h.transform.localEulerAngles = a.transform.localEulerAngles;
                // Each copy is offset from the latest point in PointList, so the copies step
                // forward one after another instead of all stacking on the first point.
                h.transform.localPosition = PointList[(int)PointIndex - 1].transform.localPosition + new Vector3(Random.Range(0.0002f, 0.0007f), 0, 0);
                h.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
                PointList.Add(h);
                PointIndex++;

                if (h.transform.localPosition.x <= -0.18f)
                {
                    h.transform.Find("Pos").GetComponent<Text>().fontSize = 60;
                    h.transform.Find("Index").localPosition = new Vector3(-300f, -32f, 0f);
                    h.transform.Find("Index").GetComponent<Text>().fontSize = 50;
                }
                h.transform.localPosition = new Vector3(h.transform.localPosition.x, -0.0001f, h.transform.localPosition.z);
            }

            // Lifts the position labels of the crowded copies so they do not overlap.
            if (WrongNum == 2)
            {
                PointList[1].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);
            }
            if (WrongNum == 3)
            {
                PointList[1].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);
                PointList[2].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 150);
            }
        }

        // The second cluster comes two ordinary stamps later. For example, with WrongNum 3, it
        // starts once PointIndex reaches 5 and draws a new WrongNum of 2 or 3. PointIndex then
        // exceeds WrongNum + 2, so no third cluster can form.
        if (PointIndex == WrongNum + 2)
        {
            WrongNum = Random.Range(2, 4);

            for (int l = 1; l < WrongNum; l++)
            {
                GameObject o = Instantiate(a);
                o.transform.SetParent(PaperTape.transform);
                o.transform.localEulerAngles = a.transform.localEulerAngles;
                // Copies in the second cluster are spaced 0.001 to 0.002 apart, wider than the
                // first cluster.
                o.transform.localPosition = PointList[(int)PointIndex - 1].transform.localPosition + new Vector3(Random.Range(0.001f, 0.002f), 0, 0);
                o.GetComponent<PointIndexCtrl>().PointIndex = PointIndex;
                PointList.Add(o);
                PointIndex++;

                if (o.transform.localPosition.x <= -0.18f)
                {
                    o.transform.Find("Pos").GetComponent<Text>().fontSize = 60;
                    o.transform.Find("Index").localPosition = new Vector3(-300f, -32f, 0f);
                    o.transform.Find("Index").GetComponent<Text>().fontSize = 50;
                }
                o.transform.localPosition = new Vector3(o.transform.localPosition.x, -0.0001f, o.transform.localPosition.z);
            }

            if (WrongNum == 2)
            {
                PointList[(int)PointIndex - 2].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);
            }
            if (WrongNum == 3)
            {
                PointList[(int)PointIndex - 2].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);
                PointList[(int)PointIndex - 3].transform.Find("Pos").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 160);
            }
        }
    }

    public void RefreshDaDian()
    {
        // Does nothing while the tape's gravity is on, and ReleasePaper turns it on.
        if (PaperTape.GetComponent<Rigidbody>().useGravity == true)
        {
            return;
        }

        // From step two on, a full reset: the tape is retagged and put back beside the stand, all
        // stamped points are destroyed, the tape's scale returns to 1, and the ruler is restored.
        // Before step two, only the tape's height is reset.
        if (Instance022.instance.BuZhouTwo)
        {
            PaperTape.tag = "TieJia";
            Lab3D.UpdatePlayerAndPlayerControl();
            PaperTape.transform.position = new Vector3(TieJia.transform.position.x + 0.153f, 0.566f + (TieJia.transform.position.y - y), 0.003f);

            for (int i = 0; i < PointList.Count; i++)
            {
                // Destroy takes effect at the end of the frame. The list is cleared right after so
                // no stale references remain.
                Destroy(PointList[i].gameObject);
            }
            PointList.Clear();

            PaperTape.transform.localScale = Vector3.one;

            RuleObj.transform.localScale = new Vector3(1.689f, 0.81f, 1.689f);
            RuleObj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            RuleObj.GetComponent<TCControler>().min = new Vector3(-5f, -0.0023f, -0.0085f);
            RuleObj.GetComponent<TCControler>().max = new Vector3(5f, -0.0023f, -0.0085f);
            RuleObj.GetComponent<TCControler>().Refresh();
        }
        else
        {
            PaperTape.transform.position = new Vector3(PaperTape.transform.position.x, 0.566f + (TieJia.transform.position.y - y), PaperTape.transform.position.z);
        }

        // Selection state is reset here, but WrongNum and RandomIndex are set again by the next
        // ReleasePaper.
        ClickPointList.Clear();

        SelectPointJianGe = 0;
        PointIndex = 0;
        FixedPerTime = 0;
        IsSelectedPointZero = false;
        Instance022.instance.BuZhouThree = false;

        // This upright orientation has local z = 90, which makes PaperTapeScaleChange return early
        // while it holds.
        PaperTape.transform.localEulerAngles = new Vector3(0, 90, 90);

        Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);
        Instance022.instance._HangCtrl.ClickHandRotation();
        Instance022.instance._DataCtrl022.ClearBtn();

        HandObj.SetActive(true);
        HandObj.transform.localPosition = vecHandobj;
        PaperTape_zw.SetActive(true);

        Instance022.instance._TriggerCtrl.MainCamera.transform.position = Lab3D.labScene.initCameraPosition1;
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(1.35f, 0.4f, 0f);

        TieJiaTai.SetActive(true);
        CP002.transform.parent.gameObject.SetActive(true);

        // The spline refresh waits for the coroutine's short delay after CP002's parent is
        // reactivated.
        StartCoroutine(RefreshCP002Mash());
    }

    public void OpenOnOff()
    {
        // Each branch flips the knob, sets the lamp colour and sets both sliders, then updates
        // OnOffIsOpen. The same rotation is used both ways, so two toggles return the knob to its
        // start.
        if (IsChanging)
        {
            return;
        }

        if (!OnOffIsOpen)
        {
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1, 0, 0));
            IsChanging = true;
            OpenSlider.value = 1;
            OpenSliderVR.value = 1;
            OnOffIsOpen = true;//只有开关打开之后，放纸带才有准备的情况
            IsChanging = false;
        }
        else
        {
            OnOff_Object015InTieJiaTai.transform.localEulerAngles += new Vector3(0, 180, 0);
            Light_Sphere001InTieJiaTai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
            IsChanging = true;
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            OnOffIsOpen = false;
            IsChanging = false;
        }

    }

    public void ShowBtn()
    {
        // Hides or shows the "Pos" label of the tape and of every selected point, flips ShowText,
        // and swaps the button caption between two language keys.
        if (ShowText)
        {
            PaperTape.transform.Find("Pos").gameObject.SetActive(false);

            int IndexUp = 0;
            while (IndexUp < ClickPointList.Count)
            {
                ClickPointList[IndexUp].transform.Find("Pos").gameObject.SetActive(false);
                IndexUp++;
            }

            ShowText = false;

            ShowBtnText.text = Lab3D.languagesDic["230072"];
            ShowBtnTextVR.text = Lab3D.languagesDic["230072"];
        }
        else
        {
            PaperTape.transform.Find("Pos").gameObject.SetActive(true);

            int IndexDown = 0;
            while (IndexDown < ClickPointList.Count)
            {
                ClickPointList[IndexDown].transform.Find("Pos").gameObject.SetActive(true);
                IndexDown++;
            }

            ShowText = true;

            ShowBtnText.text = Lab3D.languagesDic["228970"];
            ShowBtnTextVR.text = Lab3D.languagesDic["228970"];
        }

    }

    /// <summary>
    /// Stores world-x bounds on each point's PointIndexCtrl. Only scales 1 and 5 are handled, and
    /// the shown code calls it with 5. The bounds are read from current positions, so the tape must
    /// already be placed.
    /// </summary>
    public void RefreshPointMinAndMax(float PaperScale)
    {
        if (PaperScale == 1)//还没有放大的第一个状态
        {
            // The first point's range runs from 0.004 before it to halfway toward the second
            // point, so PointList needs at least two entries.
            PointIndexCtrl PI01 = PointList[0].transform.GetComponent<PointIndexCtrl>();
            PI01.Min = PointList[0].transform.position.x - 0.004f;
            PI01.Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);

            int i = 1;
            while (i < PointList.Count)
            {
                PointIndexCtrl PIi = PointList[i].transform.GetComponent<PointIndexCtrl>();
                Vector3 PosI_0 = PointList[i].transform.position;

                // Points after index 10 get a fixed range of ±0.004. Indexes 1 to 10 may be
                // narrowed by nearby points, and they also read the following point.
                if (i > 10)
                {
                    PIi.Min = PosI_0.x - 0.004f;
                    PIi.Max = PosI_0.x + 0.004f;
                }
                else
                {
                    Vector3 PosI_1 = PointList[i - 1].transform.position;
                    // A gap to the previous point of at least 0.008 keeps the full 0.004 margin. A
                    // smaller gap stops at the midpoint: for example, points at 0.100 and 0.103
                    // give a Min of 0.1015.
                    if (PosI_0.x - PosI_1.x >= 0.008)
                    {
                        PIi.Min = PosI_0.x - 0.004f;
                    }
                    else
                    {
                        PIi.Min = PosI_0.x - 0.5f * (PosI_0.x - PosI_1.x);
                    }

                    Vector3 PosII_1 = PointList[i + 1].transform.position;
                    if (PosII_1.x - PosI_0.x >= 0.004)
                    {
                        PIi.Max = PosI_0.x + 0.004f;
                    }
                    else
                    {
                        PIi.Max = PosI_0.x + 0.5f * (PosI_0.x - PosI_1.x);
                    }
                }

                i++;
            }
        }

        // The same rules on the enlarged tape, with every distance five times larger: margins of
        // 0.02 and gap thresholds of 0.04.
        if (PaperScale == 5)//放大之后的状态
        {
            PointIndexCtrl PI01 = PointList[0].transform.GetComponent<PointIndexCtrl>();
            PI01.Min = PointList[0].transform.position.x - 0.02f;
            PI01.Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);

            int PointNum = 1;
            while (PointNum < PointList.Count)
            {
                PointIndexCtrl PI_I = PointList[PointNum].transform.GetComponent<PointIndexCtrl>();
                Vector3 PosII_0 = PointList[PointNum].transform.position;

                if (PointNum > 10)
                {
                    PI_I.Min = PosII_0.x - 0.02f;
                    PI_I.Max = PosII_0.x + 0.02f;
                }
                else
                {
                    Vector3 PosII_Last = PointList[PointNum - 1].transform.position;
                    if (PosII_0.x - PosII_Last.x >= 0.04)
                    {
                        PI_I.Min = PosII_0.x - 0.02f;
                    }
                    else
                    {
                        PI_I.Min = PosII_0.x - 0.5f * (PosII_0.x - PosII_Last.x);
                    }

                    Vector3 PosII_1 = PointList[PointNum + 1].transform.position;
                    if (PosII_1.x - PosII_0.x >= 0.04)
                    {
                        PI_I.Max = PosII_0.x + 0.02f;
                    }
                    else
                    {
                        PI_I.Max = PosII_0.x + 0.5f * (PosII_0.x - PosII_Last.x);
                    }
                }

                PointNum++;
            }
        }

    }


    /// <summary>
    /// 打完点后放大纸带，移动尺子
    /// </summary>
    public void PaperTapeScaleChange()
    {
        // Returns while the tape's local z rotation is between 45 and 135. This includes the (0,
        // 90, 90) orientation that RefreshDaDian sets.
        Vector3 PaperTapeLocalPoStart = PaperTape.transform.localEulerAngles;
        if (PaperTapeLocalPoStart.z >= 45 && PaperTapeLocalPoStart.z <= 135)
        {
            return;
        }

        //判断纸带是否有放大了
        Vector3 PaperTapeValue = PaperTape.transform.localScale;
        // A scale of 5 means the tape is already enlarged, so the method runs only once until
        // RefreshDaDian sets the scale back to 1.
        if (PaperTapeValue.x == 5)
        {
            return;
        }

        // The rigidbody is kinematic while the tape is rotated, scaled and moved, then made
        // non-kinematic again at the end.
        PaperTape.GetComponent<Rigidbody>().isKinematic = true;
        PaperTape.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        PaperTape.transform.localScale = new Vector3(5f, 5f, 5f);
        PaperTape.transform.position = new Vector3(0f, 0.101f, 0f);
        // Sets the tape's drag limits on its TCControler for the enlarged layout, then refreshes
        // it.
        PaperTape.GetComponent<TCControler>().min = new Vector3(-2f, 0.101f, 0);
        PaperTape.GetComponent<TCControler>().max = new Vector3(5f, 0.101f, 0f);
        PaperTape.GetComponent<TCControler>().Refresh();
        PaperTape.GetComponent<BoxCollider>().enabled = true;
        PaperTape.tag = "Untagged";

        Lab3D.UpdatePlayerAndPlayerControl();
        Instance022.instance._TriggerCtrl.Text01.gameObject.SetActive(false);

        RuleObj.transform.localEulerAngles = new Vector3(90f, 180f, 0f);
        // The ruler scale is multiplied, not set. RefreshDaDian restores the absolute scale.
        RuleObj.transform.localScale = RuleObj.transform.localScale * 5;
        RuleObj.transform.position = new Vector3(-1.5f, 0.06f, 0.011f);
        RuleObj.GetComponent<TCControler>().min = new Vector3(-5f, 0.06f, 0.011f);
        RuleObj.GetComponent<TCControler>().max = new Vector3(5f, 0.06f, 0.011f);
        RuleObj.GetComponent<TCControler>().Refresh();

        Instance022.instance._TriggerCtrl.MainCamera.transform.position = new Vector3(-0.902191f, 0.2097268f, -0.5136242f);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(-0.9f, 0.1f, 0f);

        // Point bounds are recomputed after the tape has moved and scaled, so they match the new
        // world positions.
        RefreshPointMinAndMax(5);

        BuZhouSan();

        PaperTape.GetComponent<Rigidbody>().isKinematic = false;
    }



    #region 分步骤提示栏
    static void BuZhouYi()
    {
        // Each step prompt passes a title key and a body key from Lab3D.languagesDic to TiShiCtrl.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226604"], Lab3D.languagesDic["226614"]);
    }

    /// <summary>
    /// 步骤二提示
    /// </summary>
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226628"], Lab3D.languagesDic["226638"]);
    }

    /// <summary>
    /// 步骤三提示
    /// </summary>
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226652"], Lab3D.languagesDic["226662"]);
    }

    /// <summary>
    /// 步骤四提示
    /// </summary>
    static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226676"], Lab3D.languagesDic["226686"]);
    }

    /// <summary>
    /// 步骤五提示
    /// </summary>
    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226700"], Lab3D.languagesDic["226710"]);
    }


    #endregion


    #region 错误提示
    public static void TiShiBuNengCaiJi()
    {
        // Each warning passes one language key and a number to TiShiCtrl.TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["242930"], 3);
    }

    public static void TiShiXuanZhongQingChuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["244600"], 4);
    }


    static void TiShiGuanBiDaDianJiShiQi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["226772"],5);
    }


    static void TiShiBuXuanQianDuanMiJi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["244614"], 5);
    }

    static void TiShiBiaoJiDianTaiShao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["242998"], 5);
    }

    static void TiShiJianGeXiangTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["243016"], 6);
    }


    static void TiShiZhiDaiBuZai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["244636"], 7);
    }


    static void TiShiHeShiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["244652"], 7);
    }
    static void TiShiMeiYouDaDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["244668"], 7);
    }
   
    #endregion

    IEnumerator RefreshCP002Mash()
    {
        // Waits 0.02 s after RefreshDaDian reactivates CP002's parent before the CurvySpline is
        // refreshed.
        yield return new WaitForSeconds(0.02f);

        CP002.transform.parent.GetComponent<CurvySpline>().Refresh();
    }

    private void OnDestroy()
    {
        // Puts back Unity's default 0.02 s fixed step, which Start and FixedUpdate changed for
        // this scene.
        Time.fixedDeltaTime = 0.02f;
    }
}
