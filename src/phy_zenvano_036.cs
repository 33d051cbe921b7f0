/*
 * Simulates a battery's EMF and internal-resistance experiment. Each frame it reads the switch
 * angle and the slider position and computes the terminal voltage and current from fixed EMF,
 * internal resistance and rheostat values. It then eases both meter needles and text readouts
 * toward those values and toggles the VR-only overlays. The record, delete and clear buttons keep
 * the table cells and the first curve of phy_zenvano_036_DataSetting's panel in step, using -10000
 * to mark an empty slot. Fitting turns on canShowLine once goodData reaches showLineMinNum, and
 * Update then moves the step prompt from 1 to 2. Start must run first, because it sets the static
 * instance, finds the canvases and sets the constants every later method reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_zenvano_036 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's first Start call, and reloading
    /// the scene points it at the new copy.
    /// </summary>
    public static phy_zenvano_036 instance;

    private Button againButton;
    private Button vragainButton;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;
    private Transform canvasTB;

    public Transform vRotation;
    public Transform aRotation;

    /// <summary> 开关可转动部分 </summary>
    public Transform kaiguan;
    /// <summary> 开关的方向 </summary>
    public Transform dir;
    public TCControler dirTC;
    /// <summary> 划动条 </summary>
    public Transform huaDong;

    /// <summary> 图数据的活塞 </summary>
    public Transform panelBody;
    /// <summary> 表数据的活塞 </summary>
    public Transform biaoPanelBody;

    /// <summary> V的文本 </summary>
    public TextMesh vTextMesh;
    public TextMesh aTextMesh;

    /// <summary>
    /// Holds the distinct non-negative X values (currents) found by UpdateGoodData; it is rebuilt
    /// from scratch on each call.
    /// </summary>
    public List<float> goodDataList;

    /// <summary>
    /// Distance along the switch's forward axis at which the drag handle dir is kept; Start sets it
    /// to 0.08.
    /// </summary>
    public float kaiguanOffset;

    /// <summary> 当前电压数据 </summary>
    public float vNum;
    /// <summary> 当前电流数据 </summary>
    public float aNum;

    /// <summary> 偏转到V=1V时的角度 V和度比例 </summary>
    public float vOneNum;
    /// <summary> 偏转到A=1A时的角度 A和度比例 </summary>
    public float aOneNum;
    /// <summary> 偏转一格的角度 </summary>
    public float oneAngel;
    /// <summary> 电池的电动势 </summary>
    public float dianChiV;
    /// <summary> 电池内阻 </summary>
    public float dianChiR;
    /// <summary> 滑动变阻器的电阻 </summary>
    public float huaDongR;

    /// <summary>
    /// Easing rate for the needles; when the switch is open the readings decay three times faster
    /// than this.
    /// </summary>
    public float lerpSpeed;

    /// <summary> 测量次数（一共有几组）</summary>
    public int ceLiangNum;

    /// <summary> 有效数据数量 </summary>
    public int goodData;

    public bool isKaiGuanOn;
    /// <summary> 删除数据时选中的数据索引 </summary>
    public int clearInt;
    /// <summary>
    /// Number of curve slots and table rows in use; Start sets it to 6, and the record and count
    /// loops index slots 0 to maxData-1.
    /// </summary>
    public int maxData;

    /// <summary> 图像需要显示时，最少需要的点数（要求至少取得的测量点） </summary>
    public int showLineMinNum;
    /// <summary> 图像需要显示 </summary>
    public bool canShowLine;

    /// <summary> 步骤合理判断计数 </summary>
    public int buZhouNum;

    public RectTransform tuXiang;
    public RectTransform biaoGe;

    // 重置台名称 只有REAL和VR 2
    public Text restartText;
    public Text vrrestartText;

    public Text biaoTitle;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoLeft4;
    public Text biaoTop2;
    public Text biaoTop3;
    public Text biaoRecordBtnTx;
    public Text biaoClearBtnTx;
    public Text biaoDeleteBtnTx;
    public Text biaoCalcBtnTx;

    public Text tuTitle;
    public Text tuFitBtnTx;
    public Text tuDeleteBtnTx;

    void Awake()
    {
    }

    #region 多语言
    public void ChangeLanguage()
    {
        //重置
        restartText.text = Lab3D.languagesDic["RestartButton"];
        vrrestartText.text = Lab3D.languagesDic["RestartButton"];

        //Page1
        biaoTitle.text = Lab3D.languagesDic["10018"];
        //V = Volt
        biaoLeft2.text = Lab3D.languagesDic["10190"];
        //A = Amp
        biaoLeft3.text = Lab3D.languagesDic["10191"];
        //滑动0.0 - 1.0 = Slider
        biaoLeft4.text = Lab3D.languagesDic["10192"];

        //Page2
        //连接图像
        biaoTop2.text = Lab3D.languagesDic["10481"];
        //清除
        biaoTop3.text = Lab3D.languagesDic["10020"];

        //记录
        biaoRecordBtnTx.text = Lab3D.languagesDic["10019"];
        //清除
        biaoClearBtnTx.text = Lab3D.languagesDic["10020"];
        //删除
        biaoDeleteBtnTx.text = Lab3D.languagesDic["10021"];
        //计算
        biaoCalcBtnTx.text = Lab3D.languagesDic["10501"];

        //Page3
        tuTitle.text = $"{Lab3D.languagesDic["10198"]}{Lab3D.languagesDic["10022"]}";
        //拟合
        tuFitBtnTx.text = Lab3D.languagesDic["10508"];
        //删除
        tuDeleteBtnTx.text = Lab3D.languagesDic["10021"];
    }
    #endregion

    /// <summary>
    /// ChangeLanguage runs before the canvas lookups because it only touches fields set in the
    /// Inspector.
    /// </summary>
    private void Start()
    {
        ChangeLanguage();

        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;

        againButton = canvas.Find("ButtonTNumTwo").GetComponent<Button>();
        // Both the screen canvas and the VR canvas carry their own copy of the restart button, and
        // both reload the scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("ButtonTNumTwo").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.87f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);

        Lab3D.currentSceneName = "phy_zenvano_036";
        Lab3D.currentSceneTitleName = $"电源的电动势与内阻实验演示";
        Lab3D.currentSceneNotesName = $"实验演示器材：电源(wzP)\n型号：||实验演示器材：电流表(vA)\n型号：||实验演示器材：电压表(vV)\n型号：||实验演示器材：导线||实验演示器材：待测电池(G–)\n型号：||实验演示器材：滑动变阻器(p)[0~50Ω]\n型号：||实验演示器材：开关||实验步骤：1.按右图连接好电路。||实验步骤：2.接通电源，记下电压表、电流表的示数。||实验步骤：3.调节滑动变阻器，使电压表、电流表的指针有明显偏转，记下数据。||实验步骤：4.依次测出多组数据，记录在表格内||实验步骤：5.作出电源的U-I图线，求电动势E和内阻r。";
        Lab3D.titleNamePY = $"DYDDSJYSNZ";

        //开关的偏移量
        kaiguanOffset = 0.08f;

        //电压比例
        vOneNum = 1f;
        //电流比例
        aOneNum = 1f;

        vNum = 0;
        aNum = 0;

        goodData = 0;

        //单个刻度偏转的角度
        oneAngel = 18.5f;
        //电源电动势
        dianChiV = 1.5f;
        //电池内阻
        dianChiR = 0.5f;
        //滑动变阻器阻值
        huaDongR = 2;

        //数据个数限制
        maxData = 6;

        lerpSpeed = 8;

        //关闭开关
        isKaiGuanOn = false;

        //不显示连接线
        canShowLine = false;

        //连接线的限制 要大于等于3个数
        showLineMinNum = 3;

        // -1 means no table row is selected for deletion; OnClickBiaoDeleteButton acts only on a
        // value of 0 or more.
        clearInt = -1;

        // Sets buZhouNum to 1, which Update later checks before showing the second prompt.
        BuZhouYi();
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // While CameraMain_S.IsChange is true, the blocking overlays are shown and children 5
            // to 12 under tuVRNoClickTop's parent are hidden; the else branch reverses every one
            // of these settings each frame.
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);

            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }

            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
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

            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the table canvas becomes a world-space panel scaled to 0.0035 and placed at a
            // fixed point in front of the bench; these values are reapplied every frame.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("CameraMainVRCenter") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMainVRCenter").GetComponent<Camera>();
            }

            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);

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

        //开关角度
        if (isKaiGuanOn)
        {
            // A closed switch is snapped to exactly 0 degrees on x, so a drag that ended slightly
            // off centre still reads as closed.
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else
        {
            // An open switch below 330 degrees is held at 300. Between 330 and 360 it is past the
            // snap point, so releasing the mouse (mouseState 0) closes it fully.
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (Lab3D.mouseState == 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                isKaiGuanOn = true;
            }
        }

        //拖动开关
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While dir is on layer 8 and the mouse is held, the switch is turned to face the
            // handle and the handle is pulled back onto the arc. An x angle above 350 or below 5
            // (for example 352 or 3) counts as closed.
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;

            float x = kaiguan.localEulerAngles.x;
            if (x > 350 || x < 5)
            {
                isKaiGuanOn = true;
            }
            else
            {
                isKaiGuanOn = false;
            }
        }
        else
        {
            // When not dragging, the handle is moved back to its offset along the switch and
            // turned to face it, and its layer is reset to 0.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        if (isKaiGuanOn)
        {
            // The slider x from -0.035 to 0.035 maps to a 0 to 1 fraction of huaDongR, giving the
            // external resistance R; then I = E/(R+r) and U = E·R/(R+r). For example, x = 0 gives
            // a fraction of 0.5 and R = 1 Ω, so I = 1.5/1.5 = 1.0 A and U = 1.0 V. At x = -0.035,
            // R = 0, U = 0 and I = 3 A.
            vNum = dianChiV * (((huaDong.localPosition.x + 0.035f) / 0.07f) * huaDongR / (((huaDong.localPosition.x + 0.035f) / 0.07f) * huaDongR + dianChiR));
            aNum = dianChiV / (((huaDong.localPosition.x + 0.035f) / 0.07f) * huaDongR + dianChiR);
        }
        else
        {
            // With the circuit open, each frame keeps part of the reading; at 60 fps the factor is
            // 8·3/60 = 0.4, so about 60% of the value remains after each frame.
            vNum = Mathf.Lerp(vNum, 0, Time.deltaTime * lerpSpeed * 3);
            aNum = Mathf.Lerp(aNum, 0, Time.deltaTime * lerpSpeed * 3);
        }

        //控制指针转动
        vRotation.localEulerAngles = new Vector3(vRotation.localEulerAngles.x, vRotation.localEulerAngles.y, Mathf.Lerp(vRotation.localEulerAngles.z, vNum / vOneNum * oneAngel, Time.deltaTime * lerpSpeed));
        aRotation.localEulerAngles = new Vector3(aRotation.localEulerAngles.x, aRotation.localEulerAngles.y, Mathf.Lerp(aRotation.localEulerAngles.z, aNum / aOneNum * oneAngel, Time.deltaTime * lerpSpeed));

        //更换文本
        vTextMesh.text = string.Format("{0:0.000}", vNum);
        aTextMesh.text = string.Format("{0:0.000}", aNum);

        // buZhouNum is advanced inside BuZhouEr, so this prompt is shown once when the fitted line
        // first appears.
        if (canShowLine && buZhouNum == 1)
        {
            BuZhouEr();
        }

        // canSetFalse is cleared before the coroutine starts, so a held mouse button starts only
        // one hide timer.
        if (phy_zenvano_036_ShadowImage.biaoImageTra != null
            && phy_zenvano_036_ShadowImage.biaoImageTra.gameObject.activeSelf
            && Lab3D.mouseState == 1
            && phy_zenvano_036_ShadowImage.canSetFalse)
        {
            phy_zenvano_036_ShadowImage.canSetFalse = false;
            // The coroutine is started by name, so the string must match the method below.
            StartCoroutine("SetImageFalse");
        }

        SetZZero();
    }

    /// <summary>
    /// Hides the selection mark after 0.3 s and drops the row selection, so a delete press after
    /// that time has no row to act on.
    /// </summary>
    IEnumerator SetImageFalse()
    {
        yield return new WaitForSeconds(0.3f);

        phy_zenvano_036_ShadowImage.biaoImageTra.gameObject.SetActive(false);

        clearInt = -1;
    }

    /// <summary>
    /// 按钮记录数据，以及将数据转移到图像中
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        //要添加的数据不能超过最大数据数量
        if (ceLiangNum < maxData)
        {
            if (isKaiGuanOn)
            {
                //将数据绑定在画图类上面
                phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = aNum;
                phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = vNum;

                //在文本中添加记录数据
                biaoPanelBody.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.000}", aNum);
                biaoPanelBody.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.000}", vNum);

                ceLiangNum++;
                goodData++;

                // The graph is redrawn before the counters are rebuilt from the curve data. The
                // goodData++ above is then replaced by the recount in UpdateGoodData.
                phy_zenvano_036_DataSetting.instance.panelSetting.OnButtonRefreshClick();

                UpdateCeLiangNum();
                UpdateGoodData();
            }
        }
    }

    /// <summary>
    /// 计算出不重复的非负数据数量
    /// </summary>
    public void UpdateGoodData()
    {
        goodData = 0;

        goodDataList.Clear();

        // Only slots holding X of 0 or more are counted, and an exact repeat of an earlier X is
        // skipped. For example, X values [0.6, 0.6, 1.0, -10000, ...] give goodData = 2.
        for (int i = 0; i < maxData; i++)
        {
            if (phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
            {
                //跳过重复的数据
                if (goodDataList.Contains(phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX))
                {
                    continue;
                }

                goodDataList.Add(phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);

                goodData++;
            }
        }
    }

    /// <summary>
    /// 统计从头开始连续的非负数据的个数
    /// </summary>
    public void UpdateCeLiangNum()
    {
        // Unlike UpdateGoodData, this stops at the first empty slot. For example, [0.6, 1.0,
        // -10000, 0.8, ...] gives 2, even though slot 3 is filled.
        ceLiangNum = 0;

        for (int i = 0; i < maxData; i++)
        {
            // This counts filled slots up to the first empty one, so the next record goes to that
            // empty slot.
            if (phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
            {
                ceLiangNum++;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// 按钮清除标记的数据点
    /// </summary>
    public void OnClickBiaoDeleteButton()
    {
        //清除数据要有数据
        if (goodData <= 0)
        {
            return;
        }

        // A row is selected only while clearInt is 0 or more; otherwise the press does nothing.
        if (clearInt >= 0)
        {
            phy_zenvano_036_ShadowImage.biaoImageTra.gameObject.SetActive(false);

            for (int i = 1; i < 3; i++)
            {
                biaoPanelBody.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
            }

            // goodData is lowered only when both stored values are positive, and that check
            // happens before the slot is overwritten with -10000.
            if (phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX > 0
                && phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY > 0)
            {
                goodData--;
            }

            phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX = -10000;
            phy_zenvano_036_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY = -10000;

            // Moving ceLiangNum back to the deleted row means the next record fills the gap. For
            // example, ceLiangNum 4 with clearInt 1 becomes 1.
            if (ceLiangNum > clearInt)
            {
                ceLiangNum = clearInt;
            }

            clearInt = -1;

            // Falling below showLineMinNum (3) hides the fitted line until OnClickTuNiHeButton
            // succeeds again.
            if (goodData < showLineMinNum)
            {
                canShowLine = false;
            }

            phy_zenvano_036_DataSetting.instance.panelSetting.ReFreshCurveTable();
        }
    }

    public void OnClickBiaoCalculationButton()
    {
        // The result cells (row 3, children 2 and 4) are blanked only when a line is shown and
        // more than one good point exists; otherwise one of the two warnings appears.
        if (canShowLine)
        {
            //同一个曲线上的点大于等于2个的时候才允许进行计算
            if (goodData > 1)
            {
                biaoPanelBody.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                biaoPanelBody.GetChild(3).GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            }
            else
            {
                MoreGoodData();
            }
        }
        else
        {
            NiHeTiShi();
        }
    }

    public void OnClickBiaoClearButton()
    {
        //清除表格文本
        for (int i = 1; i < 3; i++)
        {
            // The childCount - 1 bound leaves the last child of each column untouched.
            for (int j = 0; j < biaoPanelBody.GetChild(i).childCount - 1; j++)
            {
                biaoPanelBody.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
            }
        }

        biaoPanelBody.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

        //拟合
        biaoPanelBody.GetChild(3).GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

        // Both counters go to zero here; ResetData then clears the graph side.
        canShowLine = false;

        ceLiangNum = 0;
        goodData = 0;

        //清除图像
        phy_zenvano_036_DataSetting.instance.ResetData();
    }

    #region 图像表格按钮点击响应

    #region Page2
    public void OnClickTuNiHeButton()
    {
        // Needs at least showLineMinNum (3) distinct good points; success also sets up the
        // step-two prompt in Update.
        if (goodData >= showLineMinNum)
        {
            canShowLine = true;

            phy_zenvano_036_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            //数据不足警告
            MoreGoodData();
        }
    }

    public void OnClickTuClearButton()
    {
        //清除表格
        OnClickBiaoClearButton();

        // These resets repeat what OnClickBiaoClearButton has just done, and ResetData runs a
        // second time.
        canShowLine = false;

        goodData = 0;

        ceLiangNum = 0;

        //清除图像
        phy_zenvano_036_DataSetting.instance.ResetData();
    }
    #endregion
    #endregion

    #region 弹窗提示
    /// <summary>
    /// 步骤一提示
    /// </summary>
    public void BuZhouYi()
    {
        // The message pair is looked up by key in Lab3D.languagesDic, so both keys must exist for
        // the current language.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["10605"], Lab3D.languagesDic["10606"]);
        buZhouNum = 1;
    }

    /// <summary>
    /// 步骤二提示
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["10607"], Lab3D.languagesDic["10608"]);
        // Setting 2 here stops Update from calling this again on later frames.
        buZhouNum = 2;
    }

    /// <summary>
    /// 统计表格的数据不足时的警告
    /// </summary>
    public void MoreGoodData()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["10617"], 5f);
    }

    /// <summary>
    /// 未连接图像时计算的提示
    /// </summary>
    public void NiHeTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["10618"], 3f);
    }
    #endregion

    /// <summary>
    /// 恢复设置
    /// </summary>
    void RestartScene()
    {
        // Reloading the scene runs Start again, which resets every value set there and rebinds the
        // buttons.
        SceneManager.LoadScene("phy_zenvano_036");
    }

    #region 功能辅助
    /// <summary>
    /// 将图表中物体的Z坐标归零
    /// </summary>
    public void SetZZero()
    {
        // Runs every frame from Update. The last child of panelBody's first child is used as a
        // marker, so the flattening below only runs when that marker is off the z = 0 plane.
        var lastChildPos = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (lastChildPos.z == 0)
            return;

        // Flattens z for panelBody's direct children and for the children of its first two
        // children; deeper levels are left as they are.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int h = 0; h < panelBody.GetChild(0).childCount; h++)
        {
            panelBody.GetChild(0).GetChild(h).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(h).transform.localPosition.x, panelBody.GetChild(0).GetChild(h).transform.localPosition.y, 0);
        }

        for (int h = 0; h < panelBody.GetChild(1).childCount; h++)
        {
            panelBody.GetChild(1).GetChild(h).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(h).transform.localPosition.x, panelBody.GetChild(1).GetChild(h).transform.localPosition.y, 0);
        }
    }
    #endregion

    public void OnApplicationQuit()
    {
    }
}
