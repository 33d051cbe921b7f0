/*
 * Runs a scene where a clip is dragged along one of six wires, the wire's resistance is computed
 * from resistivity, length and cross-section, and a meter needle eases toward the resulting
 * current. Update does most of the work: it switches UI for VR and camera modes, moves the clip
 * and the wire points that follow it, snaps the clip on release, recomputes resistance and
 * current, animates the needle and advances a five-step prompt sequence. ChoseLine and
 * ChoseLineNum set the material values the formula reads, and UpDataTable copies the recorded
 * lists into table rows. Start must run first, since it finds the canvases and sets the divisor
 * the needle uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class phy_zenvano_033 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, after ChangeLanguage has run.
    /// </summary>
    public static phy_zenvano_033 instance;

    Button againButton;
    Button vragainButton;

    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    public Transform canvasTB;  //用于显示表格和控制面板的父对象
    public GameObject zhi_zhen;  //指针
    public GameObject resistanceText;  //显示数据UI
    public bool isRotate = false;   // 设备是否开始转动

    /// <summary>
    /// The initial values are overwritten in Start, which sets u to -0.0015 and derives fIMaxg from
    /// u and r.
    /// </summary>
    float u = -1.5f;  //电源电压
    float r = 15f;  //总电阻
    float fIMaxg = 0;  //最大电流

    /// <summary>
    /// Needle state: angle_current and fSpeed carry over between frames, so the needle eases toward
    /// its target instead of jumping.
    /// </summary>
    float angle_current = 0; //当前数据角度

    float fSpeed = 0; //转动速度

    public GameObject jiazi;  //鳄鱼夹
    public GameObject allPosition;

    bool isjiazi;  //判断鳄鱼夹是否被拖动
    bool isxifu;  //判断鳄鱼夹是否吸附

    /// <summary>
    /// Read in pairs: entries 0–1, 2–3 and 4–5 map to materialIndex 1, 2 and 3, and index into this
    /// list also selects the ChoseLine preset.
    /// </summary>
    public List<Transform> linePositions = new List<Transform>();  //导线吸附的点
    int materialIndex = 0;  //选择材料的编号
    int index = 0;   //保留选择方式
    bool choseLine = false;  //判断能否选择电线截面积
    public bool isRemeber = false;  //判断是否为记忆数据状态
    /// <summary>
    /// Marked x positions the clip snaps to when released within 0.02 of one; the last entry also
    /// opens the clip's jaws wider.
    /// </summary>
    public List<Transform> positions;   //鳄鱼夹能放置的位置点(根据索引号更改)
    public float length = 0;   //导线长度
    public float dianzu = 0;  //电阻值
    /// <summary>
    /// Replaced by ChoseLine whenever a wire is chosen; the resistance formula reads it every frame
    /// while isRotate is set.
    /// </summary>
    float zhijing = 0.0002f;   //导线直径
    public float seare = 0;  //导线面积
    public float dianzulv = 1.7e-8f;   //电阻率
    public float proportion = 0; //拉伸率
    public GameObject connect;   //数据表格列表
    public List<float> resistance = new List<float>();   //储存总电阻数据
    public List<float> lengths = new List<float>();  //储存导线长度数据
    public List<float> areas = new List<float>();   //储存导线面积数据
    public List<float> impurity = new List<float>();   //储存杂质含量数据
    public List<float> proportions = new List<float>();   //储存拉伸率数据
    public bool refushTable = false;   //判断数据表格是否刷新
    public List<bool> isNihe = new List<bool>();  //判断是否拟合
    /// <summary>
    /// Used in Update as a child index: image is kept on child clearNum of its parent's first
    /// child.
    /// </summary>
    public int clearNum;

    public GameObject image;   //用来生成图片UI



    /// <summary>
    /// While false, pressing the mouse does not hide image (see FixedUpdate).
    /// </summary>
    public bool canClick = false;

    public GameObject auxiliaryLine;   //辅助线

    /// <summary>
    /// Prompt step, 0 to 4; it only moves forward, and only a scene reload resets it to 0.
    /// </summary>
    int stepNum = 0;


    /// <summary>
    /// 图表显示
    /// </summary>
    public bool isShowTuBiao = false;
    float gI = 0;

    //全局
    public RectTransform tuXiang, biaoGe;
    public Text restartText, vrrestartText;
    //表格
    public Text biaoTitle, biaoLeft1, biaoLeft2, biaoLeft3, biaoLeft4, biaoLeft6, biaoRecordBtnTx, biaoDeleteBtnTx, biaoClearBtnTx, biaoAddBtnTx, biaoChangeBtnTx;
    //图像
    public Text tuTitle, tuBtnTx;
    //场景内UI
    public TextMesh dianZuDingLvTx, N2Tx, N3Tx, NCu2Tx, NCu5Tx, Cu1Tx, Cu2Tx;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Fills every label from Lab3D.languagesDic. Start calls it first, and it is public so it
        // can be called again to refresh the texts.
        restartText.text = Lab3D.languagesDic[XZW.FIELD.Field7];
        vrrestartText.text = Lab3D.languagesDic[XZW.FIELD.Field7];
        biaoRecordBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field9];
        biaoDeleteBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field10];
        biaoClearBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field11];
        biaoAddBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field12];
        biaoChangeBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field28];
        tuTitle.text = Lab3D.languagesDic[XZW.FIELD.Field28];
        tuBtnTx.text = Lab3D.languagesDic[XZW.FIELD.Field13];
        Lab3D.ChangePanelControlButton(vrrestartText);
        dianZuDingLvTx.text = Lab3D.languagesDic[XZW.FIELD.Field15];
        N2Tx.text = Lab3D.languagesDic[XZW.FIELD.Field16];
        N3Tx.text = Lab3D.languagesDic[XZW.FIELD.Field17];
        NCu2Tx.text = Lab3D.languagesDic[XZW.FIELD.Field18];
        NCu5Tx.text = Lab3D.languagesDic[XZW.FIELD.Field19];
        Cu1Tx.text = Lab3D.languagesDic[XZW.FIELD.Field20];
        Cu2Tx.text = Lab3D.languagesDic[XZW.FIELD.Field21];
        biaoTitle.text = Lab3D.languagesDic[XZW.FIELD.Field22];
        biaoLeft1.text = Lab3D.languagesDic[XZW.FIELD.Field23];
        biaoLeft2.text = Lab3D.languagesDic[XZW.FIELD.Field24];
        biaoLeft3.text = Lab3D.languagesDic[XZW.FIELD.Field25];
        biaoLeft4.text = Lab3D.languagesDic[XZW.FIELD.Field26];
        biaoLeft6.text = Lab3D.languagesDic[XZW.FIELD.Field27];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        ChangeLanguage();

        instance = this;
        Lab3D.currentSceneNotesName = Lab3D.languagesDic[XZW.FIELD.Field0];
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.82f, -1.34f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);

        Lab3D.currentSceneName = "phy_zenvano_033";

        Lab3D.currentSceneTitleName = Lab3D.languagesDic[XZW.FIELD.Field30];

        choseLine = true;

        isRemeber = false;

        gI = 0;

        // With u = -0.0015 and r = 15, fIMaxg = -0.0001. Because gI is also negative, gI / fIMaxg
        // in Update stays positive.
        u = -0.0015f;
        r = 15f;
        fIMaxg = u / r;

        isShowTuBiao = false;

        isjiazi = false;
        isxifu = false;

        stepNum = 0;

        // Both canvases must already exist in the scene; Find returns null otherwise, and the
        // following .transform and Find calls would throw.
        vrcanvas = GameObject.Find("WorldCanvasVR").transform;

        vragainButton = vrcanvas.Find("tuichu_background").GetComponent<Button>();

        vragainButton.onClick.AddListener(delegate { RestartScene(); });

        canvas = GameObject.Find("CanvasUI").transform;

        againButton = canvas.Find("tuichu_background").GetComponent<Button>();

        againButton.onClick.AddListener(delegate { RestartScene(); });


        Lab3D.titleNamePY = "dldyl;djlm";
    }

    //重置
    [MethodImpl(MethodImplOptions.NoInlining)]

    private void RestartScene()
    {
        // Reloads the scene by name, so every field here is rebuilt and Start runs again from
        // scratch.
        SceneManager.LoadScene("phy_zenvano_033");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // In the IsChange mode the two blocker panels are shown, children 5 through 12 of their
        // parent are hidden, and raycasting on the VR canvas is switched on. The else branch
        // reverses each of these steps.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            (vrcanvas.GetComponent<WorldCanvasRaycast>()).enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            (canvasTB.GetComponent<Canvas>()).renderMode = RenderMode.WorldSpace;
            // The world camera is assigned only if that object exists. The scale and position
            // below are applied regardless.
            if (GameObject.Find("WorldCanvasVR") != null)
            {
                (canvasTB.GetComponent<Canvas>()).worldCamera = GameObject.Find("WorldCanvasVR").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            // Only one raycaster is active at a time: WorldCanvasRaycast in the IsChange mode,
            // GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange)
            {
                (canvasTB.GetComponent<GraphicRaycaster>()).enabled = false;
                (canvasTB.GetComponent<WorldCanvasRaycast>()).enabled = true;
            }
            else
            {
                (canvasTB.GetComponent<GraphicRaycaster>()).enabled = true;
                (canvasTB.GetComponent<WorldCanvasRaycast>()).enabled = false;
            }
        }

        //拖动鳄鱼夹
        if (jiazi.layer == 8 && Lab3D.mouseState == 1)
        {
            // Children 6, 5 and 4 of allPosition form the wire's path. Child 6 sits on the clip,
            // child 5 at 19/20 of its height, and child 4 at half of child 5's height. For
            // example, a clip at y = 0.8 puts child 5 at 0.76 and child 4 at 0.38.
            allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;
            allPosition.transform.GetChild(5).transform.position = new Vector3(allPosition.transform.GetChild(6).transform.position.x, allPosition.transform.GetChild(6).transform.position.y * 19f / 20f,
            allPosition.transform.GetChild(5).transform.position.z);
            allPosition.transform.GetChild(4).transform.position = new Vector3(allPosition.transform.GetChild(5).transform.position.x, allPosition.transform.GetChild(5).transform.position.y / 2, allPosition.transform.GetChild(4).transform.position.z);
            // The jaws close to ±1° while the clip is dragged.
            jiazi.transform.GetChild(0).localEulerAngles = new Vector3(1, 0, 90);
            jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-1, 0, 90);
            // isjiazi tells the release block below that a drag happened. Clearing isRotate
            // disconnects the circuit while the clip moves.
            isjiazi = true;
            isxifu = false;
            isRotate = false;
            auxiliaryLine.SetActive(false);
            // Outside remember mode, releasing the clip picks a fresh wire. In remember mode the
            // material is kept, and ChoseLineNum picks only between the two wires of that
            // material.
            if (!isRemeber)
            {
                choseLine = true;
            }
        }

        //松开鳄鱼夹后吸附到导线
        if (Lab3D.mouseState == 0 && isjiazi)
        {
            // Setting layer 0 keeps the drag block from matching on the next frame.
            jiazi.layer = 0;
            // Releasing at x of 0.52 or more leaves the clip off the wires. The else branch then
            // disconnects the circuit and zeroes length.
            if (jiazi.transform.position.x < 0.52f)
            {
                if (choseLine)
                {
                    choseLine = false;
                    for (int i = 0; i < linePositions.Count; i++)
                    {
                        // Matches the first wire whose point lies within ±0.021 in y. Integer
                        // division groups the wires: i = 0 or 1 gives material 1, 2 or 3 gives 2,
                        // and 4 or more gives 3. If no wire matches, index and the material keep
                        // their previous values.
                        float y = linePositions[i].position.y - jiazi.transform.position.y;
                        if (y >= -0.021f && y <= 0.021f)
                        {
                            if (i / 2 == 0)
                            {
                                materialIndex = 1;
                            }
                            else if (i / 2 == 1)
                            {
                                materialIndex = 2;
                            }
                            else
                            {
                                materialIndex = 3;
                            }
                            index = i;
                            ChoseLine(index);
                            break;
                        }
                    }
                }

                if (isRemeber)
                {
                    ChoseLineNum();
                }

                // When x is within 0.02 of a marked position, the clip snaps to that x and to the
                // chosen wire's y at z = 0.115, and isxifu is set. Before any snap, each pass of
                // the loop only aligns y to the wire.
                for (int m = 0; m < positions.Count; m++)
                {
                    float n = jiazi.transform.position.x - positions[m].position.x;
                    if (n < 0.02f && n > -0.02f)
                    {
                        if (m == positions.Count - 1)
                        {
                            jiazi.transform.GetChild(0).localEulerAngles = new Vector3(9, 0, 90);
                            jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-9, 0, 90);
                        }
                        jiazi.transform.position = new Vector3(positions[m].position.x, linePositions[index].position.y, 0.115f);
                        allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;
                        allPosition.transform.GetChild(5).transform.position = new Vector3(allPosition.transform.GetChild(6).transform.position.x, allPosition.transform.GetChild(6).transform.position.y * 19f / 20f,
                        allPosition.transform.GetChild(5).transform.position.z);
                        allPosition.transform.GetChild(4).transform.position = new Vector3(allPosition.transform.GetChild(5).transform.position.x, allPosition.transform.GetChild(5).transform.position.y / 2, allPosition.transform.GetChild(4).transform.position.z);
                        isxifu = true;
                    }
                    if (!isxifu)
                    {
                        jiazi.transform.position = new Vector3(jiazi.transform.position.x, linePositions[index].position.y, 0.115f);
                        allPosition.transform.GetChild(6).transform.position = jiazi.transform.position;
                        allPosition.transform.GetChild(5).transform.position = new Vector3(allPosition.transform.GetChild(6).transform.position.x, allPosition.transform.GetChild(6).transform.position.y * 19f / 20f,
                        allPosition.transform.GetChild(5).transform.position.z);
                        allPosition.transform.GetChild(4).transform.position = new Vector3(allPosition.transform.GetChild(5).transform.position.x, allPosition.transform.GetChild(5).transform.position.y / 2, allPosition.transform.GetChild(4).transform.position.z);
                    }
                }

                // A valid release connects the circuit and moves the guide line to the clip's x.
                isRotate = true;
                auxiliaryLine.SetActive(true);
                auxiliaryLine.transform.position = new Vector3(jiazi.transform.position.x, auxiliaryLine.transform.position.y, auxiliaryLine.transform.position.z);
            }
            else
            {
                isRotate = false;
                length = 0;
                auxiliaryLine.SetActive(false);
            }
            isjiazi = false;
        }

        //电流大小
        if (isRotate)
        {
            // Length is measured from x = -0.5. Area is π(d/2)², so d = 0.0002 gives about
            // 3.1416e-8. With resistivity 1e-6 and x = 0, length is 0.5 and dianzu ≈
            // 1e-6·0.5/3.1416e-8 ≈ 15.92.
            length = jiazi.transform.position.x + 0.5f;
            seare = Mathf.PI * zhijing / 2 * zhijing / 2;  // 面积=π*半径^2
            dianzu = dianzulv * length / seare;
            gI = u / (r + dianzu);
        }
        else
        {
            dianzu = 0;
            gI = 0;
        }

        //指针转动
        float angle_end = 51.4f - gI / fIMaxg * 51.4f * 2;
        float angle_dis = angle_end - angle_current;
        float acceleration;   //加速度
        // The distance to the target minus the current speed works like a damped spring, so the
        // needle settles rather than swinging forever.
        if (fSpeed > 0)
        {
            acceleration = angle_dis - Mathf.Abs(fSpeed);
        }
        else if (fSpeed < 0)
        {
            acceleration = angle_dis + Mathf.Abs(fSpeed);
        }
        else
        {
            acceleration = angle_dis;
        }
        float lastSpeed = fSpeed;
        // The speed is integrated first. The angle then moves by the average of the old and new
        // speeds (trapezoid rule), both scaled by 13 times the frame time.
        fSpeed = fSpeed + acceleration * Time.deltaTime * 13;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13;
        Quaternion temp1 = zhi_zhen.transform.localRotation;
        zhi_zhen.transform.localRotation = Quaternion.Euler(temp1.x, temp1.y, angle_current);

        // Small values keep four decimals: 3.14159 shows as "3.1416Ω", while 15.915 shows as
        // "15.92Ω".
        if (dianzu <= 5)
        {
            resistanceText.GetComponent<TextMesh>().text = dianzu.ToString("F4") + "Ω";
        }
        else
        {
            resistanceText.GetComponent<TextMesh>().text = dianzu.ToString("F2") + "Ω";
        }

        if (image.activeSelf)
        {
            image.transform.position = image.transform.parent.GetChild(0).GetChild(clearNum).position;
        }

        // Each frame re-sends the current step's prompt, then checks that step's exit condition.
        // Step 2 advances once at least three impurity entries are non-zero. Step 4 has no exit.
        switch (stepNum)
        {
            case 0:
                StepOne();
                if (isRotate)
                {
                    stepNum = 1;
                }
                break;
            case 1:
                StepTwo();
                if (isRemeber)
                {
                    stepNum = 2;
                }
                break;
            case 2:
                StepThree();
                int count = 0;
                for (int i = 0; i < impurity.Count; i++)
                {
                    if (impurity[i] != 0)
                    {
                        count++;
                    }
                }
                if (count >= 3)
                {
                    stepNum = 3;
                }
                break;
            case 3:
                StepFour();
                if (isShowTuBiao)
                {
                    stepNum = 4;
                }
                break;
            case 4:
                StepFive();
                break;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        // Hides image after a delay, but only while the mouse is held, no control button is under
        // the cursor, image is showing and canClick is set.
        if (Lab3D.mouseState == 1)
        {
            if (!Lab3D.isMouseCtrlButton)
            {
                if (image.activeSelf)
                {
                    if (canClick)
                    {
                        StartCoroutine(DelateImage());
                    }
                }
            }
        }

    }

    //延时隐藏图片
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator DelateImage()
    {
        // The half-second wait comes before the hide, so image is still visible when the coroutine
        // starts.
        yield return new WaitForSeconds(0.5f);
        image.SetActive(false);
    }

    //导线材料参数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChoseLine(int num)
    {
        // Each wire index sets a stretch ratio, a resistivity and a diameter. Pairs 0–1, 2–3 and
        // 4–5 share resistivity and ratio but differ in diameter. Any other index leaves the
        // previous values unchanged.
        if (num == 0)
        {
            proportion = 100f;
            dianzulv = 0.000001f;
            zhijing = 0.0002f;
        }
        else if (num == 1)
        {
            proportion = 100f;
            dianzulv = 0.000001f;
            zhijing = 0.0003f;
        }
        else if (num == 2)
        {
            proportion = 50f;
            dianzulv = 0.0000005f;
            zhijing = 0.0002f;
        }
        else if (num == 3)
        {
            proportion = 50f;
            dianzulv = 0.0000005f;
            zhijing = 0.0005f;
        }
        else if (num == 4)
        {
            proportion = 1.7f;
            dianzulv = 0.000000017f;
            zhijing = 0.0001f;
        }
        else if (num == 5)
        {
            proportion = 1.7f;
            dianzulv = 0.000000017f;
            zhijing = 0.0002f;
        }

    }

    //电线吸附点判定
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChoseLineNum()
    {
        // Picks the nearer of the current material's two wires by y distance, and a tie picks the
        // even index. Any materialIndex other than 1 or 2, including the initial 0, uses wires 4
        // and 5.
        if (materialIndex == 1)
        {
            float seare1 = Mathf.Abs(jiazi.transform.position.y - linePositions[0].position.y);
            float seare2 = Mathf.Abs(jiazi.transform.position.y - linePositions[1].position.y);
            if (seare1 <= seare2)
            {
                index = 0;
            }
            else
            {
                index = 1;
            }
        }
        else if (materialIndex == 2)
        {
            float seare3 = Mathf.Abs(jiazi.transform.position.y - linePositions[2].position.y);
            float seare4 = Mathf.Abs(jiazi.transform.position.y - linePositions[3].position.y);
            if (seare3 <= seare4)
            {
                index = 2;
            }
            else
            {
                index = 3;
            }
        }
        else
        {
            float seare5 = Mathf.Abs(jiazi.transform.position.y - linePositions[4].position.y);
            float seare6 = Mathf.Abs(jiazi.transform.position.y - linePositions[5].position.y);
            if (seare5 <= seare6)
            {
                index = 4;
            }
            else
            {
                index = 5;
            }
        }

        ChoseLine(index);
    }

    //填入数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpDataTable()
    {
        // A row i is treated as recorded when resistance[i] is non-zero. Rows whose resistance
        // cell already has text are left as they are, and rows with zero resistance are cleared.
        // lengths, areas, impurity and proportions must be at least as long as resistance, and
        // connect must have a child for each entry.
        for (int i = 0; i < resistance.Count; i++)
        {
            if (resistance[i] != 0)
            {
                if ((connect.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>()).text == "")
                {
                    (connect.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>()).text = resistance[i].ToString("F4");

                    // Uses the same format threshold as the live readout, so values above 5 are
                    // rewritten with two decimals.
                    if (resistance[i] > 5)
                    {
                        (connect.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>()).text = resistance[i].ToString("F2");
                    }


                    (connect.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>()).text = lengths[i].ToString();

                    (connect.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>()).text = areas[i].ToString("F3");

                    (connect.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>()).text = impurity[i].ToString("F3");

                    (connect.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>()).text = proportions[i].ToString("F2");
                }
            }
            else
            {
                (connect.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>()).text = "";
                (connect.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>()).text = "";
                (connect.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>()).text = "";
                (connect.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>()).text = "";
                (connect.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>()).text = "";
            }

        }



        // Set after every pass, including when no row changed.
        refushTable = true;

    }



    //打印步骤
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepOne()
    {
        // Each StepX method shows a pair of localized strings through TiShiCtrl.instance. Update
        // calls the one for the current stepNum every frame.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[XZW.FIELD.Field31], Lab3D.languagesDic[XZW.FIELD.Field32]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepTwo()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[XZW.FIELD.Field33], Lab3D.languagesDic[XZW.FIELD.Field34]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepThree()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[XZW.FIELD.Field35], Lab3D.languagesDic[XZW.FIELD.Field36]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepFour()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[XZW.FIELD.Field37], Lab3D.languagesDic[XZW.FIELD.Field38]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StepFive()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[XZW.FIELD.Field39], Lab3D.languagesDic[XZW.FIELD.Field40]);
    }

    //数据表格提示语句
    //缺少数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiXianCeShuJu()
    {
        // The static TiShi helpers each pass one localized message and an integer to
        // TiShiCtrl.instance.TiShiMess. This one and TiShiShuJuWeiZhiCuoWu differ in that integer,
        // 3 versus 4.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field41], 3);
    }

    //数据出现问题
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiShuJuWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field42], 4);
    }

    //正确数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiZhengQueShuZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field43], 3);
    }

    //导线未接入电路
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiJieTongDianLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field44], 3);
    }

    //材料不同数据无法拟合
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiXiangTongShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field45], 3);
    }

    //请选择删除数据点
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiXuanZeShanChuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field46], 3);
    }

    //无需清除
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiWuXuQingChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field47], 3);
    }

    //至少三个数据点
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiSanGeShuJuDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field48], 3);
    }

    //数据点不足
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TiShiShuJuDianBuZu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[XZW.FIELD.Field50], 3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
}
