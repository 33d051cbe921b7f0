/*
 * Runs a click-driven, multi-step bench procedure in a Unity scene. Update checks a set of scene
 * objects for being on layer 8 while Lab3D.mouseState is 1, handles each such click once and puts
 * the object back on layer 0, then animates transforms from progress values such as scale, scaleL
 * and scaleS. The counter buzhouNum moves from 0 to 8 as those values or collider states cross
 * fixed thresholds, and the current step pushes its instruction pair through TiShiCtrl on every
 * frame. FixedUpdate plays a texture sequence on feizifen and picks one of four endings from
 * changeNum, which Start draws at random; changeNum also picks the marking line used later.
 * Physics.gravity and Time.fixedDeltaTime are changed along the way and restored in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public partial class phy_zenvano_060 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start, so the most recently started copy of this component is the one other code
    /// reaches through it.
    /// </summary>
    public static phy_zenvano_060 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public GameObject shaobei, shuicao,shaobeiDaoshui,shuichao, feizifen;
    public bool isShouMove;//手移动
    /// <summary>
    /// Pouring progress from 0 to 1, raised by 0.25 per second while isDaoshui is set; it drives
    /// shuichao's Y scale and, on reaching 1, moves the step from 2 to 3.
    /// </summary>
    public float scaleS;
    public bool isDaoshui;
    public GameObject shiyanping, liangtong, zhusheqi;
    /// <summary>
    /// Draw progress, raised by 0.2 per second while isXiqu is set; at 0.3 or more it ends the draw
    /// and moves the step from 0 to 1.
    /// </summary>
    float scale;
    bool isXiqu;//注射器吸去
    public bool isCeliang;

    public GameObject shuidi;
    public Transform shuidiPosition;
    /// <summary>
    /// Gate for spawning: each spawn of shuidi clears it, so at most one drop is made each time it
    /// is set to true.
    /// </summary>
    public bool isCreat;
    /// <summary>
    /// Start sets it to zero and this file only reads it afterwards; 0.28 unlocks the later
    /// zhusheqi click and 0.78 ends dispensing and moves the step from 1 to 2.
    /// </summary>
    public float scaleL;
    /// <summary>
    /// Shown in the num labels and used as the divisor for the tiji value once scaleL reaches 0.78.
    /// </summary>
    public int shuidiNum;

    /// <summary>
    /// Snapshot of zhusheqi's child 1 X scale and child 0 X position at the end of the draw, used
    /// as the baseline that scaleL is subtracted from while dispensing.
    /// </summary>
    float zhusheqiScale;
    float zhusheqiPosition;
    public List<Texture> photoFeis;
    private int countF;
    /// <summary>
    /// Intro frames; FixedUpdate reads photos[0] to photos[24], so the list needs at least 25
    /// entries.
    /// </summary>
    public List<Texture> photos;
    /// <summary>
    /// Ending frames for changeNum 0; like photos02 to photos04 it is read at indices 0 to 23, so
    /// each needs at least 24 entries.
    /// </summary>
    public List<Texture> photos01;
    public List<Texture> photos02;
    public List<Texture> photos03;
    public List<Texture> photos04;
    /// <summary>
    /// Set once the intro frames finish; it stops further reads from photos.
    /// </summary>
    bool isChang;
    /// <summary>
    /// One-based frame counters for the intro (count, up to 26) and the ending (countN, up to 24).
    /// </summary>
    int count;
    int countN;
    //随机化
    float number;
    /// <summary>
    /// Random variant 0 to 3 drawn in Start; it selects the ending frame list, the changNum object
    /// revealed on fanggezhi and the index into linesPositions.
    /// </summary>
    public int changeNum;
    public bool isDonghua;//飞子分动画开关
    public bool isDiye;
    public Transform zhusheqiMovePosition;//指示剂注射器移动位置
    public GameObject boli;//玻璃
    bool isBoli;
    public GameObject fanggezhi;//方格纸
    bool isFanggezhi;
    public GameObject jihaobi, pencial;//记号笔，铅笔
    public bool isPenMove;
    bool isJihaobi;
    public bool ispencialMove;

    //一图两份
    public GameObject shiyitu,shiyituVr;
    public GameObject num, vrNum, tiji, vrTiji, area, vrArea, large, vrLarge;
    /// <summary>
    /// Current step from 0 to 8; Update shows that step's message and checks its exit condition
    /// every frame.
    /// </summary>
    public int buzhouNum;
    public Transform yanShiQi;//烟试器

    public bool isSelectLookMove;
    /// <summary>
    /// Lerp factor per second used to ease yanShiQi back to its saved pose.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text saBtnTx;
    public Text vrsaBtnTx;
    public Text infoTitle;
    public Text vrinfoTitle;
    public Text noDuTx;
    public Text vrnoDuTx;
    public Text diShuTx;
    public Text vrdiShuTx;
    public Text tiJiTx;
    public Text vrtiJiTx;
    public Text mianJiTx;
    public Text vrmianJiTx;
    public Text zhiJingTx;
    public Text vrzhiJingTx;
    public Text tuShuiTx;
    public Text tuYouSuanTx;
    public Text tuShiYiTuTx;
    public Text vrtuShuiTx;
    public Text vrtuYouSuanTx;
    public Text vrtuShiYiTuTx;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Each label gets its text from Lab3D.languagesDic, and each desktop label shares its key
        // with the matching vr label, so both canvases always show the same wording.
        restartText.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        vrrestartText.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
        saBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262246)];
        vrsaBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262246)];
        infoTitle.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262262)];
        vrinfoTitle.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262262)];
        noDuTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262276)];
        vrnoDuTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262276)];
        diShuTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262290)];
        vrdiShuTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262290)];
        tiJiTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262304)];
        vrtiJiTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262304)];
        mianJiTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262318)];
        vrmianJiTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262318)];
        zhiJingTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262332)];
        vrzhiJingTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262332)];
        tuShuiTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262346)];
        tuYouSuanTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262360)];
        tuShiYiTuTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262380)];
        vrtuShuiTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262346)];
        vrtuYouSuanTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262360)];
        vrtuShiYiTuTx.text= Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262380)];
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Labels are filled before anything else, so the text is set even if a later lookup in
        // Start fails.
        ChangeLanguage();
        targetPos = yanShiQi.position;
        // Pose of yanShiQi at load; later code snaps or eases it back to this pose.
        targetRot = yanShiQi.rotation;
        instance = this;
        // Both canvases are found by name, and each ResetButton under them reloads the scene
        // through RestartScene.
        canvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform;
        vrcanvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform;
        againButton = canvas.Find("ResetButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("ResetButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.05f, 0.35f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.25f, 0f);
        Lab3D.currentSceneName = "phy_zenvano_060";
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262398);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262424);
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262510);
        isDaoshui = false;
        scaleS = 0;
        isShouMove = false;
        scale = 0;
        isXiqu = false;
        scaleL = 0;
        isCeliang = false;
        isCreat = true;
        countF = 1;
        count = 1;
        countN = 1;
        isDonghua = false;
        isDiye = false;
        isBoli = false;
        isFanggezhi = false;
        isPenMove = false;
        ispencialMove = false;
        // These four colliders stay off until earlier steps turn them on, so they cannot be
        // clicked out of order.
        boli.GetComponent<BoxCollider>().enabled = false;
        fanggezhi.GetComponent<BoxCollider>().enabled = false;
        jihaobi.GetComponent<BoxCollider>().enabled = false;
        pencial.GetComponent<BoxCollider>().enabled = false;
        buzhouNum = 0;
        isChang = false;

        // Random.Range with float bounds includes both ends. For example 0.6 fails the first two
        // tests and sets changeNum to 2, and a result of exactly 1 falls to the last branch and
        // gives 3.
        number = UnityEngine.Random.Range(0f, 1f);
        if (number >= 0f && number <= 0.25f)
        {
            changeNum = 0;
        }
        else if (number < 0.5f)
        {
            changeNum = 1;
        }
        else if (number < 0.75f)
        {
            changeNum = 2;
        }
        else
        {
            changeNum = 3;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloading by name resets every field; OnDestroy runs on unload and restores the global
        // physics settings.
        SceneManager.LoadScene("phy_zenvano_060");
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Ray hits on the world-space vr canvas are handled only while CameraMain_S.IsChange is
        // set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Clicking shaobei starts pouring only in step 2; in any other step it shows a prompt.
        // Either way the layer goes back to 0 and ShowLine.UseObj is cleared, so a click is
        // handled once.
        if (shaobei.layer == 8 && Lab3D.mouseState == 1)
        {
            if (buzhouNum == 2)
            {
                isDaoshui = true;
            }
            else
            {
                TiShiYiWuShui();
            }
            shaobei.layer = 0;
            ShowLine.UseObj = null;
        }
        // While pouring, shaobei is hidden and shaobeiDaoshui is shown in its place each frame.
        // When child 3's MeshRenderer of shaobeiDaoshui is off, the swap is undone, shaobei is
        // moved aside with child 0 hidden, and pouring stops.
        if (isDaoshui)
        {
            shaobei.transform.position = new Vector3(-0.2f, 0.15f, -0.2f);
            shaobei.SetActive(false);
            shaobeiDaoshui.transform.position = shaobei.transform.position;
            shaobeiDaoshui.SetActive(true);
            if (!shaobeiDaoshui.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                shaobeiDaoshui.SetActive(false);
                shaobei.SetActive(true);
                shaobei.transform.position = new Vector3(-0.4f, 0.06f, -0.2f);
                shaobei.transform.GetChild(0).gameObject.SetActive(false);
                isDaoshui = false;
            }
            float speed = 0.25f;
            // At 0.25 per second scaleS goes from 0 to 1 in about 4 seconds; it is then clamped to
            // 1 and feizifen's local Z is set to 0.022.
            if (scaleS < 1)
            {
                scaleS += speed * Time.deltaTime;
            }
            if (scaleS >= 1)
            {
                scaleS = 1;
                feizifen.transform.localPosition = new Vector3(feizifen.transform.localPosition.x, feizifen.transform.localPosition.y, 0.022f);
            }
            shuichao.transform.localScale = new Vector3(1, scaleS, 1);
        }

        // zhusheqi has three click outcomes: an empty barrel (child 1 X scale of 0) starts the
        // draw; a filled barrel with an empty liangtong liquid (child 0 Z scale of 0) starts
        // dispensing; and once scaleL is at least 0.28, the click starts the move toward
        // zhusheqiMovePosition if feizifen is active, or shows a prompt if it is not.
        if (zhusheqi.layer == 8 && Lab3D.mouseState == 1)
        {
            // The draw branch tilts the child 0 of shiyanping, parks zhusheqi and turns off its
            // collider until the draw ends. It does not change child 1 in this frame, so the next
            // test cannot also pass on the same click.
            if (zhusheqi.transform.GetChild(1).transform.localScale.x == 0)
            {
                shiyanping.transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 180);
                shiyanping.transform.GetChild(0).transform.localPosition = new Vector3(-0.1f, -0.078f);
                zhusheqi.transform.eulerAngles = new Vector3(0, 0, 80);
                zhusheqi.transform.position = new Vector3(0.46f, 0.16f, -0.2f);
                zhusheqi.GetComponent<BoxCollider>().enabled = false;
                isXiqu = true;
            }
            if (zhusheqi.transform.GetChild(1).transform.localScale.x != 0 && liangtong.transform.GetChild(0).transform.localScale.z == 0)
            {
                zhusheqi.transform.eulerAngles = new Vector3(0, 0, 80);
                zhusheqi.transform.position = new Vector3(0.305f, 0.25f, -0.2f);
                zhusheqi.GetComponent<BoxCollider>().enabled = false;
                isCeliang = true;
            }
            // isCreat is set again here so that the move in isDiye can spawn its single delayed
            // drop.
            if (scaleL >= 0.28f)
            {
                if (feizifen.activeSelf == true)
                {
                    isDiye = true;
                    isCreat = true;
                    zhusheqi.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    TiShiWanChengQiTaCaoZuo();
                }
            }
            zhusheqi.layer = 0;
            ShowLine.UseObj = null;
        }

        // The collider is re-enabled only when the draw ends, which keeps the syringe from being
        // clicked mid-animation.
        if (isXiqu == true)
        {
            float speed = 0.2f;
            if (scale < 0.3f)
            {
                scale += speed * Time.deltaTime;
            }
            else
            {
                isXiqu = false;
                zhusheqi.GetComponent<BoxCollider>().enabled = true;
                zhusheqi.transform.position = new Vector3(0.36f, 0.2f, -0.2f);
                shiyanping.transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
                shiyanping.transform.GetChild(0).transform.localPosition = new Vector3(-0.028f, 0.092f);
                // These values are captured before this frame's write, but scale does not change
                // in this branch, so they equal what the lines below write.
                zhusheqiScale = zhusheqi.transform.GetChild(1).transform.localScale.x;
                zhusheqiPosition = zhusheqi.transform.GetChild(0).transform.localPosition.x;
            }
            // Worked example at scale 0.3: child 0 X position becomes 0.3, child 1 X scale 0.3 × 5
            // = 1.5, and child 2 Z scale of shiyanping becomes 1.75 − 0.15 = 1.6.
            float bottleScale = 1.75f - scale / 2;
            float syringeScale = scale * 5;
            zhusheqi.transform.GetChild(0).transform.localPosition = new Vector3(scale, zhusheqi.transform.GetChild(0).transform.localPosition.y, zhusheqi.transform.GetChild(0).transform.localPosition.z);
            zhusheqi.transform.GetChild(1).transform.localScale = new Vector3(syringeScale, zhusheqi.transform.GetChild(1).transform.localScale.y, zhusheqi.transform.GetChild(1).transform.localScale.z);
            shiyanping.transform.GetChild(2).transform.localScale = new Vector3(shiyanping.transform.GetChild(2).transform.localScale.x, shiyanping.transform.GetChild(2).transform.localScale.y, bottleScale);
        }

        // While dispensing, liangtong's liquid Z scale follows scaleL. The barrel shrinks by
        // scaleL and the child 0 moves back by scaleL / 5 from the snapshot values.
        if (isCeliang == true)
        {
            liangtong.transform.GetChild(0).gameObject.SetActive(true);
            // A drop is made only while isCreat is true, and spawning clears it, so at most one
            // drop exists per time isCreat is set to true.
            if (scaleL < 0.78f && isCreat == true)
            {
                GameObject drop = Instantiate(shuidi);
                drop.transform.position = shuidiPosition.position;
                isCreat = false;
            }
            // At 0.78 or more dispensing ends: no more drops, the collider is back on, and
            // zhusheqi is moved up.
            if (scaleL >= 0.78f)
            {
                isCreat = false;
                zhusheqi.GetComponent<BoxCollider>().enabled = true;
                zhusheqi.transform.position = new Vector3(0.36f, 0.3f, -0.2f);
                isCeliang = false;
            }
            liangtong.transform.GetChild(0).transform.localScale = new Vector3(liangtong.transform.GetChild(0).transform.localScale.x, liangtong.transform.GetChild(0).transform.localScale.y, scaleL);
            // Example with zhusheqiScale 1.5, zhusheqiPosition 0.3 and scaleL 0.78: the barrel X
            // scale becomes 0.72 and the plunger X becomes 0.3 − 0.156 = 0.144.
            zhusheqi.transform.GetChild(1).transform.localScale = new Vector3(zhusheqiScale - scaleL, zhusheqi.transform.GetChild(1).transform.localScale.y, zhusheqi.transform.GetChild(1).transform.localScale.z);
            zhusheqi.transform.GetChild(0).transform.localPosition = new Vector3(zhusheqiPosition - scaleL / 5, zhusheqi.transform.GetChild(0).transform.localPosition.y, zhusheqi.transform.GetChild(0).transform.localPosition.z);
        }

        // MoveTowards moves zhusheqi at 0.8 units per second. The first frame its X is within
        // 0.001 of the target while isCreat is set, one delayed drop is started and isCreat is
        // cleared, so the move spawns only one drop.
        if (isDiye == true)
        {
            zhusheqi.transform.position = Vector3.MoveTowards(zhusheqi.transform.position, zhusheqiMovePosition.position, 0.8f * Time.deltaTime);
            if (zhusheqi.transform.position.x < zhusheqiMovePosition.position.x + 0.001f && isCreat == true)
            {
                StartCoroutine(Diye());
                isCreat = false;
            }
        }

        // boli can be placed only while isDonghua is set. Clearing isDonghua here also stops
        // FixedUpdate's frame changes, and turning on jihaobi's collider moves the step from 5 to
        // 6.
        if (boli.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isDonghua == true)
            {
                boli.transform.position = new Vector3(0, 0.035f, -0.2f);
                boli.GetComponent<BoxCollider>().enabled = false;
                isDonghua = false;
                isBoli = true;
                jihaobi.GetComponent<BoxCollider>().enabled = true;
            }
            boli.layer = 0;
            ShowLine.UseObj = null;
        }

        // jihaobi reacts only after boli was placed; it is posed at zhusheqiMovePosition, and
        // isPenMove is set for whatever code drives the pen.
        if (jihaobi.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isBoli == true)
            {
                jihaobi.transform.localEulerAngles = new Vector3(80, -90, 0);
                jihaobi.transform.position = zhusheqiMovePosition.position;
                isPenMove = true;
                isBoli = false;
                isJihaobi = true;
            }
            jihaobi.layer = 0;
            ShowLine.UseObj = null;
        }

        // This needs the jihaobi click first. It hides the bench objects, lays boli and fanggezhi
        // flat, enables pencial, which moves the step from 7 to 8, and reveals child 1 of the
        // changNum object on Phy_zenvano_060_PenMove matching changeNum.
        if (fanggezhi.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isJihaobi == true)
            {
                shaobei.SetActive(false);
                jihaobi.SetActive(false);
                zhusheqi.SetActive(false);
                shuicao.SetActive(false);
                shuichao.SetActive(false);
                liangtong.SetActive(false);
                shiyanping.SetActive(false);
                boli.transform.position = new Vector3(0, 0.004f, 0);
                fanggezhi.transform.position = new Vector3(-0.02f, 0.005f, 0);
                fanggezhi.GetComponent<BoxCollider>().enabled = false;
                pencial.transform.position = new Vector3(0.25f, 0.002f, 0.05f);
                pencial.GetComponent<BoxCollider>().enabled = true;
                isBoli = false;
                isFanggezhi = true;
                // Any changeNum other than 0, 1 or 2 takes the last branch, which matches Start's
                // range of 0 to 3.
                if (changeNum == 0)
                {
                    GetComponent<Phy_zenvano_060_PenMove>().changNum0.transform.GetChild(1).gameObject.SetActive(true);
                }
                else if (changeNum == 1)
                {
                    GetComponent<Phy_zenvano_060_PenMove>().changNum1.transform.GetChild(1).gameObject.SetActive(true);
                }
                else if (changeNum == 2)
                {
                    GetComponent<Phy_zenvano_060_PenMove>().changNum2.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    GetComponent<Phy_zenvano_060_PenMove>().changNum3.transform.GetChild(1).gameObject.SetActive(true);
                }
            }
            fanggezhi.layer = 0;
            ShowLine.UseObj = null;
        }

        if (pencial.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isFanggezhi == true)
            {
                pencial.transform.localEulerAngles = new Vector3(-20, -90, -90);
                // The pencil starts at child 0 of linesPositions[changeNum], so linesPositions
                // must hold at least four entries.
                pencial.transform.position = GetComponent<Phy_zenvano_060_PenMove>().linesPositions[changeNum].GetChild(0).transform.position;
                ispencialMove = true;
                isFanggezhi = false;
            }
            pencial.layer = 0;
            ShowLine.UseObj = null;
        }

        // The drop count is shown only while scaleL is above 0 and below 0.78.
        if (scaleL < 0.78f && scaleL > 0)
        {
            num.GetComponent<Text>().text = shuidiNum.ToString();
            vrNum.GetComponent<Text>().text = shuidiNum.ToString();
        }
        if (scaleL >= 0.78f)
        {
            num.GetComponent<Text>().text = shuidiNum.ToString();
            vrNum.GetComponent<Text>().text = shuidiNum.ToString();
            UnityEngine.UI.Text mytext = tiji.GetComponent<Text>();
            // Volume per drop is 1 / shuidiNum with one decimal plus a looked-up suffix; for
            // example 5 drops give 0.2.
            mytext.text = string.Concat((1.0f / shuidiNum).ToString("f1"), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262536));
            UnityEngine.UI.Text vrMytext = vrTiji.GetComponent<Text>();
            vrMytext.text = string.Concat((1.0f / shuidiNum).ToString("f1"), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262536));
        }

        // The step checks are separate ifs in order, so when conditions already hold, several
        // steps can advance in one frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            shaobei.GetComponent<BoxCollider>().enabled = false;
            if (scale >= 0.3f)
            {
                buzhouNum = 1;
                // Gravity is set to ten times the usual value for step 1 and set back when that
                // step ends. OnDestroy also restores it, because Physics.gravity is global and
                // outlives the scene.
                UnityEngine.Physics.gravity = new Vector3(0.0f, -98.1f, 0.0f);
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (scaleL >= 0.78f)
            {
                buzhouNum = 2;
                shaobei.GetComponent<BoxCollider>().enabled = true;
                // shaobei's collider, which step 0 kept off every frame, is enabled only now, so
                // pouring can start only in step 2.
                UnityEngine.Physics.gravity = new Vector3(0.0f, -9.81f, 0.0f);
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (scaleS >= 1)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
            if (feizifen.activeSelf == true)
            {
                buzhouNum = 4;
            }
        }
        if (buzhouNum == 4)
        {
            BuZhouWu();
            // countN reaches 24 only at the end of the ending frames in FixedUpdate.
            if (countN >= 24)
            {
                buzhouNum = 5;
            }
        }
        if (buzhouNum == 5)
        {
            BuZhouLiu();
            // Steps 5 to 7 advance when the next tool's collider is turned on, which happens in
            // the click handlers above.
            if (jihaobi.GetComponent<BoxCollider>().enabled == true)
            {
                buzhouNum = 6;
            }
        }
        if (buzhouNum == 6)
        {
            BuZhouQi();
            if (fanggezhi.GetComponent<BoxCollider>().enabled == true)
            {
                buzhouNum = 7;
            }
        }
        if (buzhouNum == 7)
        {
            BuZhouBa();
            if (pencial.GetComponent<BoxCollider>().enabled == true)
            {
                buzhouNum = 8;
            }
        }
        if (buzhouNum == 8)
        {
            BuZhouJiu();
        }

        // With CameraMain_S.IsChange set and any of isDaoshui, isDiye, isBoli or isShouMove true,
        // yanShiQi's tag is switched from the first looked-up value to the second;
        // Lab3D.UpdatePlayerAndPlayerControl is called and the saved pose is restored. With none
        // of them true the tag is switched back.
        if (CameraMain_S.IsChange)
        {
            if (isDaoshui || isDiye || isBoli || isShouMove)
            {
                if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
                {
                    yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698))
            {
                // Each tag swap is followed by Lab3D.UpdatePlayerAndPlayerControl.
                yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // The return ease runs only after mouseState leaves 1, so it starts when the click is
            // released, and it keeps yanShiQi on layer 0 while moving.
            if (isSelectLookMove == true && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                // Lerp never lands exactly, so within 0.001 the pose is snapped and the ease ends.
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // A click on yanShiQi only arms the ease back to the saved pose.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
        {
            // Without CameraMain_S.IsChange the object is forced to the second tag and to its
            // saved pose.
            yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        // Frames step once per fixed tick, so their speed follows Time.fixedDeltaTime, which is
        // changed to 0.03 for the ending and back to 0.02 at its end.
        if (isDonghua == true)
        {
            if (isChang == false)
            {
                // This loop runs exactly once, with i = count − 1, so count 1 shows photos[0].
                for (int i = count - 1; i < count; i++)
                {
                    feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos[i];
                }
            }
            // Trace: the tick at count 25 shows photos[24] and raises count to 26, sets the slower
            // tick and isChang; the next tick goes to the ending branch.
            if (count < 26)
            {
                count++;
                if (count == 26)
                {
                    Time.fixedDeltaTime = 0.03f;
                    isChang = true;
                }
            }
            else
            {
                // The ending list is picked by changeNum, and countN − 1 is the frame index.
                if (changeNum == 0)
                {
                    for (int i = countN - 1; i < countN; i++)
                    {
                        feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos01[i];
                    }
                }
                else if (changeNum == 1)
                {
                    for (int i = countN - 1; i < countN; i++)
                    {
                        feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos02[i];
                    }
                }
                else if (changeNum == 2)
                {
                    for (int i = countN - 1; i < countN; i++)
                    {
                        feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos03[i];
                    }
                }
                else if (changeNum == 3)
                {
                    for (int i = countN - 1; i < countN; i++)
                    {
                        feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos04[i];
                    }
                }
                // The tick at countN 23 shows frame 22 and raises countN to 24. Later ticks keep
                // showing frame 23, since countN stays at 24.
                if (countN < 24)
                {
                    countN++;
                    if (countN == 24)
                    {
                        // Reaching the last frame enables boli, shows both copies of shiyitu and
                        // restores the default fixed tick.
                        boli.GetComponent<BoxCollider>().enabled = true;
                        shiyitu.SetActive(true);
                        shiyituVr.SetActive(true);
                        Time.fixedDeltaTime = 0.02f;
                    }
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouYi()
    {
        // Each step method sends a title and body from Lab3D.languagesDic to
        // TiShiCtrl.instance.BuZhouMess. Update calls the current one every frame.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226614)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226628)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226638)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226652)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226662)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226676)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226686)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226700)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226710)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226724)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226734)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226748)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226758)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(236588)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(236598)]);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void BuZhouJiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(236612)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(236622)]);
    }
    //完成其它操作提示
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void TiShiWanChengQiTaCaoZuo()
    {
        // Prompt shown when zhusheqi is clicked after dispensing while feizifen is still inactive.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262544)], 3f);
    }
    //移动烧杯提示
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void TiShiYiWuShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262564)], 3f);
    }
    //倒水提示
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TiShiXianDaoShui()
    {
        // Public and static, so other code can show this prompt without a reference to the scene
        // object.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(262578)], 3f);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator Diye()
    {
        // The drop appears 2 seconds after zhusheqi reaches its target, at shuidiPosition.
        yield return new WaitForSeconds(2f);
        GameObject wbb = Instantiate(shuidi);
        wbb.transform.position = shuidiPosition.position;
    }
    //数值默认
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        // Gravity and the fixed step are global engine settings, so they are set back to the
        // values this scene changes them from before the next scene runs.
        UnityEngine.Physics.gravity = new Vector3(0.0f, -9.81f, 0.0f);
        Time.fixedDeltaTime = 0.02f;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
}
