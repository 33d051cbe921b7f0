/*
 * Simulates a lamp circuit: a draggable switch and a slider set the lamp voltage. Each frame, that
 * voltage and the resulting current drive two meter needles, their text readouts and the lamp's
 * light. The user can record, delete and clear measurements in a table that feeds a curve plot.
 * Start sets constants and wires the restart buttons, and Update runs the switch, circuit, meters,
 * light and VR canvas state. Recorded points live in curves[0].curveDatas of the data-setting
 * panel, where a negative fDataX (written as -10000) marks an empty slot. ceLiangNum is the next
 * slot to fill, goodData and goodDataList track distinct recorded voltages, and clearInt holds the
 * column picked for deletion or -1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class phy_zenvano_031 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    // The marker image the table rows move, named as phy_zenvano_065_ShadowImage finds its own.
    public static string shadowTag = "shadowImageobj";
    /// <summary>
    /// Assigned in Start, so other scripts can reach it only after this object's Start has run.
    /// </summary>
    public static phy_zenvano_031 instance;

    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;

    /// <summary>
    /// Needle pivots whose local z angle is eased toward the value shown on each meter.
    /// </summary>
    public Transform vRotation,aRotation;

    public Transform kaiguan;
    public Transform dir;
    public TCControler dirTC;

    public Transform huaDong;

    public Transform biaoContent;
    public Transform panelBody;

    public GameObject line1Object;
    public GameObject line2Object;
    public GameObject line3Object;

    /// <summary>
    /// Distinct non-negative voltages present in the curve data, rebuilt by UpdateGoodData and used
    /// to reject recording the same voltage twice.
    /// </summary>
    public List<float> goodDataList;

    public Light light;

    public TextMesh vTextMesh;
    public TextMesh aTextMesh;
    public bool isKaiGuanOn;
    public float kaiguanOffset;
    /// <summary>
    /// vOneNum and aOneNum are the meter values that turn a needle by oneAngel degrees; dianChiV is
    /// the full supply voltage the slider divides.
    /// </summary>
    public float vNum, aNum, vOneNum, aOneNum, oneAngel, dianChiV, dengPaoR, dengPaoV;
    public float dengPaoI, a;
    public float lightIntensityNum, lightColorNum;
    public float lerpSpeed;

    /// <summary>
    /// ceLiangNum is the next table column to fill, maxData the current column count (grows by one
    /// when full), clearInt the column picked for deletion or -1, showLineMinNum the distinct-point
    /// count needed to show the fit.
    /// </summary>
    public int ceLiangNum,goodData,maxData,clearInt,showLineMinNum;
    public bool canShowLine;

    public int buZhouNum;

    public RectTransform tuXiang, biaoGe;

    public Text restartText,vrrestartText;
    public Text biaoTitle, biaoLeft1, biaoLeft2, biaoLeft3;

    public Text tuTitle;

    public Text biaoRecordBtnTx,biaoDeleteBtnTx,biaoClearBtnTx;
    public Text tuFitBtnTx,tuDelelteBtnTx;
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Called before instance is set and before the canvases are found; it only writes to
        // inspector-assigned Text fields, so that order works.
        ChangeLanguage();

        instance = this;

        canvas = GameObject.Find("Canvas/Canvas").transform;
        vrcanvas = GameObject.Find("StereoCanvas_R/Canvas").transform;

        canvasTB = GameObject.Find("CurveCanvas").transform;

        againButton = canvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);


        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Camera start pose and scene identity read by the shared Lab3D framework.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.93f, -1.54f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);

        Lab3D.currentSceneName = "phy_zenvano_031";

        Lab3D.currentSceneTitleName = "BrightnessSwitchPhotocell";

        Lab3D.currentSceneNotesName = "BrightnessSwitchPhotocell";

        Lab3D.titleNamePY = "phy 、zenvano 031";

        kaiguanOffset = 0.08f;

        vOneNum = 1f;
        aOneNum = 0.2f;

        vNum = 0f;
        aNum = 0f;

        goodData = 0;

        oneAngel = 18.5f;

        dianChiV = 1.5f;
        dengPaoR = 2.5f;

        lerpSpeed = 8f;

        maxData = 10;

        lightIntensityNum = 20;
        lightColorNum = 300;

        isKaiGuanOn = false;

        showLineMinNum = 6;

        // Shows the first step's instructions and sets buZhouNum to 1.
        BuZhouYi();

        // Resets the table scroll content to its starting offset.
        biaoContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 33.82502f);
    }

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];

        biaoTitle.text = Lab3D.languagesDic["BiaoGe"];

        biaoLeft1.text = Lab3D.languagesDic["Time"];

        biaoLeft2.text = Lab3D.languagesDic["V"];
        biaoLeft3.text = Lab3D.languagesDic["I"];

        tuTitle.text = Lab3D.languagesDic["TuXiang"];

        biaoRecordBtnTx.text = Lab3D.languagesDic["Record"];
        biaoDeleteBtnTx.text = Lab3D.languagesDic["Delete"];
        biaoClearBtnTx.text = Lab3D.languagesDic["Clear"];

        tuFitBtnTx.text = Lab3D.languagesDic["Fit"];
        tuDelelteBtnTx.text = Lab3D.languagesDic["Delete"];
    }

    // Update is called once per frame
    void Update()
    {
        // In the changed camera mode the overlay blockers are shown, children 5 to 12 under the
        // plot overlay's parent are hidden and clicks on the VR canvas go through
        // WorldCanvasRaycast; otherwise the reverse.
        if (CameraMain_S.IsChange)
        {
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


        // In VR the curve canvas is moved into world space at a fixed pose in front of the bench,
        // and the raycaster matching the current camera mode is enabled.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("Lab3DSystem") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Lab3DSystem").GetComponent<Camera>();
            }

            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);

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


        // 电压表&电路开关
        if (isKaiGuanOn)
        {
            if (kaiguan.localEulerAngles.x != 0f)
            {
                kaiguan.localEulerAngles = new Vector3(0f, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else
        {
            // While off, any x angle below 330 snaps the switch to 300 (open). An angle of 330 or
            // more while the mouse is released (mouseState 0) closes it fully and turns it on.
            if (kaiguan.localEulerAngles.x < 330f)
            {
                kaiguan.localEulerAngles = new Vector3(300f, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (Lab3D.mouseState == 0)
            {
                kaiguan.localEulerAngles = new Vector3(0f, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);

                isKaiGuanOn = true;
            }
        }


        // Layer 8 on the handle with the mouse held means it is being dragged: the switch turns to
        // face the handle's child, and the handle is kept at kaiguanOffset along the switch's
        // forward axis.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);

            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;

            // The switch counts as closed within about 10 degrees of zero: above 350 or below 5.
            if (kaiguan.localEulerAngles.x > 350f || kaiguan.localEulerAngles.x < 5f)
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
            // When not dragging, the handle is reset to layer 0 and parked at the switch tip,
            // facing the switch.
            dir.gameObject.layer = 0;

            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dirTC.localPosition = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }


        if (isKaiGuanOn)
        {
            // The slider's x position divides the supply linearly across a 0.07 span: x = 0.035
            // gives 0 V, x = 0 gives 0.75 V, x = -0.035 gives the full 1.5 V.
            dengPaoV = dianChiV * (0.035f - huaDong.localPosition.x) / 0.07f;

            // Zero volts is handled apart so the resistance formula never divides 0 by 0.
            if (dengPaoV == 0)
            {
                dengPaoR = 2.5f;
            }
            else
            {
                dengPaoR = 2.5f + dengPaoV / Mathf.Sqrt(a * dengPaoV);
            }

            dengPaoI = dengPaoV / dengPaoR;

            vNum = dengPaoV;

            aNum = dengPaoI;
        }
        else
        {
            // With the switch open the readings decay toward zero at 3 times the needle speed
            // instead of dropping at once.
            vNum = Mathf.Lerp(vNum, 0f, Time.deltaTime * lerpSpeed * 3f);

            aNum = Mathf.Lerp(aNum, 0f, Time.deltaTime * lerpSpeed * 3f);
        }


        // Target needle angle is value / vOneNum * oneAngel: 1.5 V gives 1.5 * 18.5 = 27.75
        // degrees, and 0.2 A on the ammeter gives 18.5 degrees.
        vRotation.localEulerAngles = new Vector3(vRotation.localEulerAngles.x, vRotation.localEulerAngles.y, Mathf.Lerp(vRotation.localEulerAngles.z, vNum / vOneNum * oneAngel, Time.deltaTime * lerpSpeed));

        aRotation.localEulerAngles = new Vector3(aRotation.localEulerAngles.x, aRotation.localEulerAngles.y, Mathf.Lerp(aRotation.localEulerAngles.z, aNum / aOneNum * oneAngel, Time.deltaTime * lerpSpeed));


        // The format keeps one to two decimals: 0.75 shows as 0.75, and 1.5 as 1.5.
        vTextMesh.text = string.Format("{0:#0.0#}V", vNum);

        aTextMesh.text = string.Format("{0:#0.0#}", aNum);


        //灯泡发光
        if (isKaiGuanOn)
        {
            if (dengPaoI > 0)
            {
                light.gameObject.SetActive(true);
            }
            else
            {
                light.gameObject.SetActive(false);
            }

            // Brightness scales with current, and the green channel rises from 150/255: at 0.2 A
            // it becomes (150 + 60) / 255, and intensity 4. The child light copies the color.
            light.intensity = dengPaoI * lightIntensityNum;

            light.color = new Color(light.color.r, (150 + dengPaoI * lightColorNum) / 255, light.color.b);

            light.transform.GetChild(0).GetComponent<Light>().color = light.color;
        }
        else
        {
            light.gameObject.SetActive(false);
        }


        // A mouse press while the marker is shown, gated by canSetFalse so only one coroutine
        // starts, schedules the marker to hide and the selection to clear.
        if (phy_zenvano_031_ShadowImage.biaoImageTra != null && phy_zenvano_031_ShadowImage.biaoImageTra.gameObject.activeSelf && Lab3D.mouseState == 1 && phy_zenvano_031_ShadowImage.canSetFalse)
        {
            phy_zenvano_031_ShadowImage.canSetFalse = false;

            StartCoroutine(SetImageFalse());
        }


        // Runs every frame; SetZZero returns early once the last plot element already sits at z 0.
        SetZZero();
    }

    /// <summary>
    /// The 0.3 s delay leaves time for a button click in the same press to use clearInt before it
    /// is reset to -1.
    /// </summary>
    IEnumerator SetImageFalse()
    {
        yield return new WaitForSeconds(0.3f);

        phy_zenvano_031_ShadowImage.biaoImageTra.gameObject.SetActive(false);

        clearInt = -1;
    }

    /// <summary>
    /// Records the current voltage and current into the slot at ceLiangNum. It is refused when that
    /// exact voltage is already recorded, when every column is used, or when the switch is open.
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        if (goodDataList.Contains(dengPaoV))
        {
            return;
        }

        if (ceLiangNum >= maxData)
        {
            return;
        }

        if (!isKaiGuanOn)
        {
            return;
        }


        phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX = dengPaoV;

        phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataY = dengPaoI;

        // Table row children 1 and 2 hold voltage and current cells, shown with one decimal.
        biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F1}", dengPaoV);
        biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F1}", dengPaoI);


        //测量过程的内容
        ceLiangNum++;

        goodData++;

        phy_zenvano_031_DataSetting.instance.panelSetting.OnButtonRefreshClick();


        // Moves ceLiangNum past columns that already hold data (fDataX not negative), so the next
        // record lands in the next empty slot.
        if (ceLiangNum < maxData)
        {
            for (int i = 0; i < maxData; i++)
            {
                if (phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[ceLiangNum].fDataX < 0)
                {
                    break;
                }

                ceLiangNum++;
            }
        }


        // When the last column was filled, one more empty slot is appended and one new cell is
        // cloned for each of the three rows.
        if (ceLiangNum == maxData)
        {
            maxData++;

            phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

            phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[maxData - 1].fDataX = -10000;
            phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[maxData - 1].fDataY = -10000;

            GameObject go1 = Instantiate(line1Object);

            go1.transform.parent = line1Object.transform.parent;
            go1.name = (maxData - 1).ToString();
            go1.GetComponent<RectTransform>().localScale = Vector3.one;

            // Each clone sits 31 units right of its template per column past the tenth: going from
            // 10 to 11 columns places it at template x + 31.
            go1.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line1Object.GetComponent<RectTransform>().anchoredPosition.y);

            // Forces z to 0, since reparenting with the transform.parent setter can leave a
            // nonzero local z.
            go1.GetComponent<RectTransform>().localPosition = new Vector3(go1.GetComponent<RectTransform>().localPosition.x, go1.GetComponent<RectTransform>().localPosition.y, 0);

            // Only the first row's clone gets text, the 1-based column number (maxData); the data
            // rows start blank.
            go1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();

            GameObject go2 = Instantiate(line2Object);

            go2.transform.parent = line2Object.transform.parent;
            go2.name = (maxData - 1).ToString();
            go2.GetComponent<RectTransform>().localScale = Vector3.one;

            go2.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line2Object.GetComponent<RectTransform>().anchoredPosition.y);

            go2.GetComponent<RectTransform>().localPosition = new Vector3(go2.GetComponent<RectTransform>().localPosition.x, go2.GetComponent<RectTransform>().localPosition.y, 0);

            go2.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

            GameObject go3 = Instantiate(line3Object);

            go3.transform.parent = line3Object.transform.parent;
            go3.name = (maxData - 1).ToString();
            go3.GetComponent<RectTransform>().localScale = Vector3.one;

            go3.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 10), line3Object.GetComponent<RectTransform>().anchoredPosition.y);

            go3.GetComponent<RectTransform>().localPosition = new Vector3(go3.GetComponent<RectTransform>().localPosition.x, go3.GetComponent<RectTransform>().localPosition.y, 0);

            go3.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

            // The scroll content widens by the same 31 units so the new column can be scrolled
            // into view.
            biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31f, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
        }


        UpdateGoodData();
    }
    /// <summary>
    /// Recounts goodData as the number of distinct non-negative voltages across all maxData slots;
    /// a voltage stored twice counts once.
    /// </summary>
    public void UpdateGoodData()
    {

        goodData = 0;
        goodDataList.Clear();

        for (int i = 0; i < maxData; i++)
        {
            if (phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
            {
                if (goodDataList.Contains(phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX))
                {
                    continue;
                }
                goodDataList.Add(phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
                goodData++;
            }
        }


    }

    /// <summary>
    /// Sets ceLiangNum to the index of the first empty slot: with slots 0, 1 and 3 filled it
    /// becomes 2.
    /// </summary>
    public void UpdateCeLiangNum()
    {
        ceLiangNum = 0;
        for (int i = 0; i < maxData; i++)
        {
            if (phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX >= 0)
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
    /// Deletes the column in clearInt. It does nothing when no point is counted or when no column
    /// is picked.
    /// </summary>
    public void OnClickBiaoDeleteButton()
    {
        if (goodData <= 0)
        {
            return;
        }


        if (clearInt < 0)
        {
            return;
        }

        phy_zenvano_031_ShadowImage.biaoImageTra.gameObject.SetActive(false);


        // Blanks that column in every table row except child 0.
        for (int i = 1; i < biaoContent.childCount; i++)
        {
            biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }


        // goodData drops only when both stored values are positive before the slot is emptied.
        if (phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX > 0 && phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY > 0)
        {
            goodData--;
        }


        phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataX = -10000;

        phy_zenvano_031_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt].fDataY = -10000;


        // Moving ceLiangNum back to the freed column makes the next record fill this gap first.
        if (ceLiangNum > clearInt)
        {
            ceLiangNum = clearInt;
        }


        clearInt = -1;


        // Hides the fitted line once fewer than showLineMinNum points remain.
        if (goodData < showLineMinNum)
        {
            canShowLine = false;
        }

        phy_zenvano_031_DataSetting.instance.panelSetting.ReFreshCurveTable();

    }

    /// <summary>
    /// Blanks every cell in rows 1 onward and resets the counters and curve data. goodDataList is
    /// not cleared here.
    /// </summary>
    public void OnClickBiaoClearButton()
    {

        for (int i = 1; i < biaoContent.childCount; i++)
        {
            for (int j = 0; j < biaoContent.GetChild(i).childCount; j++)
            {
                biaoContent.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
            }
        }

        canShowLine = false;
        ceLiangNum = 0;
        goodData = 0;
        phy_zenvano_031_DataSetting.instance.ResetData();
    }

    /// <summary>
    /// The fit is shown only with at least showLineMinNum (6) counted points; otherwise a 5-second
    /// hint asks for more data.
    /// </summary>
    public void OnClickTuNiHeButton()
    {
        if (goodData >= showLineMinNum)
        {
            canShowLine = true;
            phy_zenvano_031_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            MoreGoodData();
        }

    }
    /// <summary>
    /// Runs the table clear and then repeats the same resets on the shared state.
    /// </summary>
    public void OnClickTuClearButton()
    {
        OnClickBiaoClearButton();

        canShowLine = false;

        goodData = 0;


        ceLiangNum = 0;

        phy_zenvano_031_DataSetting.instance.ResetData();
    }



    public void MoreGoodData()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tu_MoreGoodData"], 5f);
    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Instructions"], Lab3D.languagesDic["YiConf"]);

        buZhouNum = 1;

    }

    //重启场景
    void RestartScene()
    {
        // Reloads this scene by the same name set in Lab3D.currentSceneName, rebuilding all state.
        SceneManager.LoadScene("phy_zenvano_031");
    }


    /// <summary>
    /// Pushes the plot elements back to z 0. Children of panelBody and the children of its first
    /// two children are reset; the last child of child 0 acts as the check that the work is already
    /// done.
    /// </summary>
    public void SetZZero()
    {
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }

        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0f);
        }


        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0f);
        }


        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0f);
        }
    }

    public void OnApplicationQuit()
    {
    }

}
