/*
 * Runs an interactive Unity lab scene with two liquids. Each frame, Update polls clicks on the
 * water beaker, the funnel and the vinegar beaker, animates their moves and pours, then runs a
 * slider-driven phase that restyles the mixed column and labels the graduated cylinder. Flags set
 * by clicks, by the DelayWater and DelayCuSo coroutines and by renderer state pass control from
 * one stage to the next, and buzhouNum picks the step text shown. The expected order is water,
 * then funnel, then vinegar; out-of-order clicks bring up prompts instead. OnRembererButtonClick
 * clones the cylinder up to ten times, and the camera block swaps yanShiQi's tag and eases it back
 * to the pose saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public partial class phy_zenvano_062 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start to the newest instance, so a scene reload points it at the fresh object.
    /// </summary>
    public static phy_zenvano_062 instance;

    /// <summary>
    /// Restart buttons and canvases are looked up by path in Start, so both canvases must exist
    /// with a "NormarlMode/rebotbutton" child or Start fails.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    //滑动条
    public Slider slider;
    public Slider vrSlider;
    /// <summary>
    /// sliderValue copies slider.value each frame of the slider phase; sliderSpeed is the automatic
    /// advance per second and sliderMove stays true until the slider first reaches 1.
    /// </summary>
    private float sliderValue;
    private float sliderSpeed;
    private bool sliderMove;

    //水和醋对象
    public GameObject shaobeiShui;
    public GameObject shaobeiCu;
    public GameObject shaobeiDaoShui;
    public GameObject shaobeiDaoCu;
    public GameObject yezhuShuiX;
    public GameObject yezhuShui;
    public GameObject yezhuCu;
    public GameObject yezhuShuiCu;
    public GameObject yezhuCuShangbiaomian;
    public GameObject yezhuShuiShangbiaomian;
    //漏斗
    public GameObject loudou;
    //量筒
    public GameObject liangtong;

    //位置
    public Transform shaobeiShuiPosition;
    public Transform shaobeiCuPosition;
    public Transform loudouPosition;

    //判断是否倒水，倒醋
    private bool isDaoShui;
    /// <summary>
    /// isDaoCu is set when the vinegar pour starts, but none of the code here reads it.
    /// </summary>
    private bool isDaoCu;
    //是否倒入量筒
    private bool isLoudou;

    /// <summary>
    /// While one of these is true, Update moves the matching beaker toward its pour position every
    /// frame.
    /// </summary>
    private bool isShaoBei01Move;
    private bool isShaoBei02Move;

    /// <summary>
    /// Turns on the slider phase once the vinegar pour has finished; nothing in this class clears
    /// it again.
    /// </summary>
    private bool isKuosan;

    //醋的浓度
    private float stripeScale;

    //混合液的颜色值
    private float colorG;
    private float colorT;
    private float colorS;

    //判断是否倒水，倒醋到烧杯道一开始
    private bool isShaobei01Daoshui;

    private bool isShaobei02Daoshui;

    //间隔
    private float speed;

    //醋深度
    private float deepShui;
    /// <summary>
    /// Heights written into the y scale of the water and vinegar columns; both grow by speed per
    /// second while a pour runs.
    /// </summary>
    private float deepCu;

    //步骤
    private int buzhouNum;

    //记录量筒信
    public List<GameObject> liangtongs;
    /// <summary>
    /// Indexes into liangtongs, reordered after each record so that position k holds the copy with
    /// the k-th largest stripe scale.
    /// </summary>
    public List<int>  liangtongNums;

    //是否结束实验
    private bool isFinsh;

    //视角镜头
    public Transform yanShiQi;
    //是否调整镜头
    public bool isSelectLookMove;
    //旋转速度
    public float moveSpeed;

    /// <summary>
    /// Camera pose captured in Start, which the camera block restores or eases back to.
    /// </summary>
    public Quaternion targetRot;
    public Text restart;
    public Text vrrestart;
    public Text jiLuDangQianShiKe;
    public Text vrjiLuDangQianShiKe;
    public Text shiJianZhou;
    public Text vrshiJianZhou;
    public Text danWeiTx;
    public Text vrdanWeiTx;
    public TextMesh shuiTx;
    public TextMesh cusoTx;

    /// <summary>
    /// Fills every UI label, flat and VR alike, from Lab3D.languagesDic; a missing key throws, so
    /// all four ids must be present.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["id_reset"];
        vrrestart.text = Lab3D.languagesDic["id_reset"];
        jiLuDangQianShiKe.text = Lab3D.languagesDic["id_record muchrent class"];
        vrjiLuDangQianShiKe.text = Lab3D.languagesDic["id_record muchrent class"];
        shiJianZhou.text = Lab3D.languagesDic["id_timeline"];
        vrshiJianZhou.text = Lab3D.languagesDic["id_timeline"];
        danWeiTx.text = Lab3D.languagesDic["id_unit"];
        vrdanWeiTx.text = Lab3D.languagesDic["id_unit"];
    }

    /// <summary>
    /// Labels are set first, and yanShiQi's pose is saved before anything can move it.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        // Saved here because later frames write this pose back into yanShiQi.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("NormarlMode/rebotbutton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("NormarlMode/rebotbutton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Sets the starting camera placement that Lab3D.labScene uses for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.4f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);

        Lab3D.currentSceneName = "phy_zenvano_062";
        Lab3D.currentSceneTitleName = "id_titilename2";
        Lab3D.currentSceneNotesName = "phy_zenvano_062_notes";
        Lab3D.titleNamePY = "Rejie gaomengsuan he shui quchu yanshui de shiyan";

        isDaoShui = false;
        isDaoCu = false;
        isLoudou = false;
        isShaoBei01Move = false;
        isShaoBei02Move = false;
        isKuosan = false;
        isShaobei01Daoshui = false;
        isShaobei02Daoshui = false;
        // The fill rate in units per second, 0.03551; for example, a 3-second pour raises deepShui
        // by about 0.107.
        speed = 3.551f / 100f;
        deepShui = 0f;
        deepCu = 0f;
        stripeScale = 10f;
        colorG = 1f;
        colorT = 0.157f;
        colorS = 0f;
        buzhouNum = 0;

        slider.gameObject.SetActive(false);
        slider.interactable = false;
        vrSlider.gameObject.SetActive(false);
        vrSlider.interactable = false;

        sliderValue = 0;
        // At 0.2 per second, the automatic slider run from 0 to 1 takes 5 seconds.
        sliderSpeed = 1f / 5f;
        sliderMove = true;
        // Stays true until ten records exist; while it is true, the slider phase keeps the sliders
        // visible.
        isFinsh = true;
    }

    /// <summary>
    /// Reloading the scene resets every field here, because Start runs again on the new instance.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_062");
    }

    void Update()
    {
        // World-space raycasting on the VR canvas follows CameraMain_S.IsChange every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // A click on an object is taken as layer 8 together with mouseState 1; the layer is reset
        // to 0 afterwards so the same click is not handled again on the next frame.
        if (shaobeiShui.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                isDaoShui = true;

                if (deepShui > 0.1f)
                {
                    TiShiYiMeiShui();
                }
                else
                {
                    isShaoBei01Move = true;
                    loudou.GetComponent<BoxCollider>().enabled = false;
                }

                // Runs on both branches. A second click when deepShui is above 0.1 only shows a
                // prompt, but isDaoShui is still set.
                shaobeiShui.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (isShaoBei01Move)
        {
            // The cylinder stays tilted while the beaker travels and is set upright again when the
            // water pour ends.
            liangtong.transform.eulerAngles = new Vector3(0, 0, 20);

            // Moves 0.004 units per frame, so the travel speed depends on frame rate; the swap
            // happens within 0.1 units rather than at the exact spot.
            shaobeiShui.transform.position = Vector3.MoveTowards(shaobeiShui.transform.position, shaobeiShuiPosition.position, 0.004f);

            float distance = Vector3.Distance(shaobeiShui.transform.position, shaobeiShuiPosition.position);

            // The moving beaker is swapped for its pouring version, and the pour only counts after
            // DelayWater's 0.8 s wait.
            if (distance < 0.1f)
            {
                shaobeiShui.SetActive(false);
                shaobeiDaoShui.SetActive(true);

                isShaoBei01Move = false;

                StartCoroutine(DelayWater());
            }
        }

        if (isShaobei01Daoshui)
        {
            // The end of the water pour is detected when child 3 of the pouring beaker has its
            // MeshRenderer disabled. The beaker and cylinder are then reset, the funnel collider
            // is re-enabled, and step 1 begins.
            if (!shaobeiDaoShui.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                yezhuShuiX.SetActive(false);
                yezhuShui.transform.GetChild(0).gameObject.SetActive(true);
                yezhuShui.transform.GetChild(1).gameObject.SetActive(false);
                shaobeiDaoShui.SetActive(false);
                shaobeiShui.SetActive(true);
                liangtong.transform.eulerAngles = new Vector3(0, 0, 0);
                shaobeiShui.transform.position = new Vector3(-0.25f, 0.07f, 0);
                shaobeiShui.transform.GetChild(0).gameObject.SetActive(false);
                isShaobei01Daoshui = false;
                loudou.GetComponent<BoxCollider>().enabled = true;
                buzhouNum = 1;
            }

            // This also runs on the frame the pour ends, so deepShui gets one last increment.
            deepShui += speed * Time.deltaTime;

            yezhuShui.transform.localScale = new Vector3(0.1f, deepShui, 0.1f);

            yezhuShuiX.GetComponentInChildren<Animator>().enabled = true;

            Vector3 scale = yezhuShuiX.transform.GetChild(0).localScale;

            // The animator runs at speed 2 while child 0 of yezhuShuiX has an x scale below 1, and
            // at 0.7 after that.
            if (scale.x < 1f)
            {
                yezhuShuiX.GetComponentInChildren<Animator>().speed = 2;
            }
            else
            {
                yezhuShuiX.GetComponentInChildren<Animator>().speed = 0.7f;
            }
        }

        // A funnel click only places the funnel after water has been poured; otherwise it shows a
        // prompt. Either way the click is consumed.
        if (loudou.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (isDaoShui)
                {
                    isLoudou = true;

                    // Turns the funnel upright on its mount point and moves to step 2.
                    loudou.transform.eulerAngles = new Vector3(90, 0, 0);
                    loudou.transform.position = loudouPosition.position;

                    buzhouNum = 2;
                }
                else
                {
                    TiShiXianDaoShui();
                }

                loudou.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Checks are made in this order: deepShui of 0.3 or more gives a prompt first, then water
        // must have been poured, then the funnel must be placed.
        if (shaobeiCu.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (deepShui >= 0.3f)
                {
                    TiShiMeiYouLiuSuanTong();
                }
                else if (isDaoShui)
                {
                    if (isLoudou)
                    {
                        isDaoCu = true;
                        isShaoBei02Move = true;
                    }
                    else
                    {
                        TiShiChangJingLouDou();
                    }
                }
                else
                {
                    TiShiXianDaoShui();
                }

                shaobeiCu.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Moves the vinegar beaker the same way as the water beaker, with DelayCuSo as its 0.8 s
        // wait.
        if (isShaoBei02Move)
        {
            shaobeiCu.transform.position = Vector3.MoveTowards(shaobeiCu.transform.position, shaobeiCuPosition.position, 0.004f);

            float distance = Vector3.Distance(shaobeiCu.transform.position, shaobeiCuPosition.position);

            if (distance < 0.1f)
            {
                shaobeiCu.SetActive(false);
                shaobeiDaoCu.SetActive(true);

                isShaoBei02Move = false;

                StartCoroutine(DelayCuSo());
            }
        }

        if (isShaobei02Daoshui)
        {
            // The end of the vinegar pour is detected in the same way as for water. The funnel is
            // taken down, its collider is disabled, the mixed column is shown, the slider phase
            // starts, and the step becomes 3.
            if (!shaobeiDaoCu.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                shaobeiDaoCu.SetActive(false);
                shaobeiCu.SetActive(true);
                shaobeiCu.transform.GetChild(0).gameObject.SetActive(false);
                shaobeiCu.transform.position = new Vector3(-0.5f, 0.07f, 0);
                loudou.transform.eulerAngles = new Vector3(0, 0, 0);
                loudou.transform.position = new Vector3(0.3f, 0.042f, 0);
                loudou.GetComponent<BoxCollider>().enabled = false;
                yezhuShuiCu.SetActive(true);
                isKuosan = true;
                isShaobei02Daoshui = false;
                buzhouNum = 3;
            }

            yezhuCu.SetActive(true);

            // Both columns rise together, so the water level keeps climbing while vinegar is
            // poured.
            deepCu += speed * Time.deltaTime;
            deepShui += speed * Time.deltaTime;

            yezhuCu.transform.localScale = new Vector3(0.1f, deepCu, 0.1f);
            yezhuShui.transform.localScale = new Vector3(0.1f, deepShui, 0.1f);
        }

        // The slider phase: it shows the sliders, restyles the mixed column from the slider value,
        // writes the cylinder label, advances the slider automatically, and ends recording at ten
        // copies.
        if (isKuosan)
        {
            if (isFinsh)
            {
                slider.gameObject.SetActive(true);
                vrSlider.gameObject.SetActive(true);
            }

            // Only the flat slider is read here; OnChangeValue keeps the VR slider in step with
            // it.
            sliderValue = slider.value;

            yezhuCu.SetActive(false);

            // These colors come from values computed further down on the previous frame; the first
            // frame uses the values set in Start.
            yezhuShuiCu.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(1, stripeScale);
            yezhuShuiCu.transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(0, colorG, 1, 0.47058824f);
            yezhuCuShangbiaomian.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 1, colorT);
            yezhuShuiShangbiaomian.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 1, colorS);

            // Up to 0.1, the whole part of value×240 and its fraction×60 are printed. For example,
            // 0.0523 gives 12.552, which prints as "12ml33cm".
            if (sliderValue <= 0.1f)
            {
                float hours = sliderValue * 240;
                float hourFraction = hours % 1;
                float minutes = hourFraction * 60;

                if (hourFraction == 0)
                {
                    liangtong.transform.GetChild(5).GetComponent<TextMesh>().text = hours.ToString("0") + "ml";
                }
                else
                {
                    // Subtracting the fraction leaves the whole part, so ToString("0") cannot
                    // round it up.
                    liangtong.transform.GetChild(5).GetComponent<TextMesh>().text = (hours - hourFraction).ToString("0") + "ml" + minutes.ToString("0") + "cm";
                }
            }
            else
            {
                // This linear map gives 24 at 0.1 and 8760 at 1, so it joins up with the 0.1×240 =
                // 24 of the first branch.
                float totalHours = sliderValue * 87360f / 9f - 946.6667f;

                // Values of 24 or below leave the label unchanged, so the text keeps whatever was
                // last written there.
                if (totalHours > 24)
                {
                    float restHours = totalHours % 24;
                    float days = (totalHours - restHours) / 24;

                    if (restHours == 0)
                    {
                        liangtong.transform.GetChild(5).GetComponent<TextMesh>().text = days.ToString("0") + "mL";
                    }
                    else
                    {
                        // For example, a value of 0.5 gives 3906.67, which is 162 whole 24s with
                        // 18.67 left over, so the label reads "162mL19ml".
                        liangtong.transform.GetChild(5).GetComponent<TextMesh>().text = days.ToString("0") + "mL" + restHours.ToString("0") + "ml";
                    }
                }
            }

            // Both sliders advance by the same step. Once slider.value reaches 1, they become
            // interactive, the three props are hidden, and the step becomes 4.
            if (sliderMove)
            {
                slider.value += sliderSpeed * Time.deltaTime;
                vrSlider.value += sliderSpeed * Time.deltaTime;

                // Clearing isDaoShui here lets the camera block return the tag to "ShuQiang"
                // during this phase.
                if (isDaoShui)
                {
                    isDaoShui = false;
                }

                if (slider.value >= 1)
                {
                    sliderMove = false;

                    slider.interactable = true;
                    slider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    vrSlider.interactable = true;
                    vrSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);

                    loudou.SetActive(false);
                    shaobeiCu.SetActive(false);
                    shaobeiShui.SetActive(false);

                    buzhouNum = 4;
                }
            }

            // The three stripeScale ranges meet at their edges: 0.1 gives 10 from both the first
            // and second formula, and 0.3 gives 1 from both the second and third, so the
            // stripe scale has no jump.
            if (sliderValue >= 0 && sliderValue <= 0.1f)
            {
                stripeScale = -500 * sliderValue + 60;
            }

            if (sliderValue > 0.1f && sliderValue <= 0.3f)
            {
                stripeScale = -45 * sliderValue + 14.5f;
                // colorG is 1 at 0.1, 0.5 at 0.3 and 0 at 1, and the two formulas agree at 0.3.
                // Below 0.1 it keeps its last value.
                colorG = -2.5f * sliderValue + 1.25f;
            }

            if (sliderValue > 0.3f)
            {
                stripeScale = -1.4285715f * sliderValue + 1.4285715f;
                colorG = -0.71428573f * sliderValue + 0.71428573f;
            }

            // In this range colorT falls from 0.15 to 0 and colorS rises from 0.0375 to 0.15.
            // Below 0.05, colorS is 0; above 0.2 the two values are swapped.
            if (sliderValue >= 0.05f && sliderValue <= 0.2f)
            {
                colorT = -sliderValue + 0.2f;
                colorS = 0.75f * sliderValue;
            }
            else if (sliderValue < 0.05f)
            {
                colorT = 0.15f;
                colorS = 0f;
            }
            else
            {
                colorT = 0f;
                colorS = 0.15f;
            }

            // The tenth record hides the cylinder and the sliders and shows a one-time prompt;
            // clearing isFinsh stops this from running again.
            if (liangtongs.Count == 10)
            {
                if (isFinsh)
                {
                    TiShiJiLuWanCheng();

                    liangtong.SetActive(false);
                    slider.gameObject.SetActive(false);
                    vrSlider.gameObject.SetActive(false);

                    isFinsh = false;
                }
            }
        }

        // The step text for the current buzhouNum is sent to TiShiCtrl on every frame, not only
        // when the step changes.
        if (buzhouNum == 0)
        {
            BuZhouYi();
        }

        if (buzhouNum == 1)
        {
            BuZhouEr();
        }

        if (buzhouNum == 2)
        {
            BuZhouSan();
        }

        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        if (buzhouNum == 4)
        {
            BuZhouWu();
        }

        // When IsChange is true, the tag follows isDaoShui. Each change calls
        // Lab3D.UpdatePlayerAndPlayerControl, and switching to "HengLiang01" also snaps yanShiQi
        // to the saved pose.
        if (CameraMain_S.IsChange)
        {
            if (isDaoShui)
            {
                if (yanShiQi.tag == "ShuQiang")
                {
                    yanShiQi.tag = "HengLiang01";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "HengLiang01")
            {
                yanShiQi.tag = "ShuQiang";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The easing back is suspended while mouseState is 1. It uses Lerp at
            // moveSpeed×deltaTime and ends with an exact snap once within 0.001 units.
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

            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }
        }
        else
        {
            // When IsChange is false, the camera is forced to "HengLiang01" and the saved pose
            // every time the tag is "ShuQiang".
            if (yanShiQi.tag == "ShuQiang")
            {
                yanShiQi.tag = "HengLiang01";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    /// <summary>
    /// Records the current cylinder state as a copy, but only during the slider phase and only up
    /// to ten copies; otherwise it shows a prompt.
    /// </summary>
    public void OnRembererButtonClick()
    {
        GameObject copy;

        Material materia;
        Material materiac;
        Material materiae;

        if (isKuosan)
        {
            if (liangtongs.Count < 10)
            {
                // Each copy starts at x 0 and z 0.3, at the cylinder's height, and is placed
                // properly by the layout loop below.
                copy = GameObject.Instantiate(liangtong, new Vector3(0, liangtong.transform.position.y, 0.3f), Quaternion.identity);

                // Material copies give each clone its own materials, so later color and scale
                // changes on the live cylinder leave recorded copies unchanged.
                materia = Instantiate(liangtong.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material);
                materiac = Instantiate(liangtong.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<MeshRenderer>().material);
                materiae = Instantiate(liangtong.transform.GetChild(4).GetChild(0).GetChild(3).GetComponent<MeshRenderer>().material);

                copy.transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material = materia;
                copy.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<MeshRenderer>().material = materiac;
                copy.transform.GetChild(4).GetChild(0).GetChild(3).GetComponent<MeshRenderer>().material = materiae;

                copy.transform.GetChild(5).gameObject.SetActive(true);

                copy.tag = "HengLiang01";
                liangtongs.Add(copy);

                // The new copy's index is appended, then the whole index list is re-sorted.
                liangtongNums.Add(liangtongs.Count - 1);

                // For each i, any later entry with a larger mainTextureScale.y is swapped into
                // position i, which leaves the indices in descending order of stripe scale.
                for (int i = 0; i < liangtongs.Count; i++)
                {
                    for (int j = i; j < liangtongs.Count; j++)
                    {
                        float scaleY = liangtongs[liangtongNums[i]].transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale.y;

                        if (scaleY < liangtongs[liangtongNums[j]].transform.GetChild(4).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().material.mainTextureScale.y)
                        {
                            int temp = liangtongNums[i];
                            liangtongNums[i] = liangtongNums[j];
                            liangtongNums[j] = temp;
                        }
                    }
                }

                // Copies are spaced 0.2 apart along x in sorted order.
                for (int k = 0; k < liangtongNums.Count; k++)
                {
                    if (liangtongNums.Count % 2 == 0)
                    {
                        // For an even count n, the formula is 0.15 − 0.1n + 0.2k; for example, n =
                        // 2 places the copies at −0.05 and 0.15.
                        liangtongs[liangtongNums[k]].transform.position = new Vector3(0.15f - 0.2f * (liangtongNums.Count / 2f) + 0.2f * k, liangtong.transform.position.y, 0.3f);
                    }
                    else
                    {
                        // For an odd count, integer division is used; for example, n = 3 places
                        // the copies at −0.2, 0 and 0.2, and n = 1 places the copy at 0.
                        liangtongs[liangtongNums[k]].transform.position = new Vector3(-0.2f * (liangtongNums.Count / 2) + 0.2f * k, liangtong.transform.position.y, 0.3f);
                    }
                }
            }
            else
            {
                TiShiYiJiLuWanCheng();
            }
        }
        else
        {
            TiShiBuNengJiLu();
        }
    }

    /// <summary>
    /// Delays the start of the water fill by 0.8 s after the pouring beaker appears.
    /// </summary>
    IEnumerator DelayWater()
    {
        yield return new WaitForSeconds(0.8f);

        isShaobei01Daoshui = true;

    }

    IEnumerator DelayCuSo()
    {
        yield return new WaitForSeconds(0.8f);


        isShaobei02Daoshui = true;

    }

    /// <summary>
    /// Slider change handler that copies the value between the flat slider and the VR slider.
    /// </summary>
    public void OnChangeValue(Slider sliders)
    {
        if (sliders == slider)
        {
            vrSlider.value = slider.value;
        }
        if (sliders = vrSlider)
        {
            slider.value = vrSlider.value;
        }

    }

    /// <summary>
    /// Each step method sends a pair of localized step strings to TiShiCtrl.
    /// </summary>
    void BuZhouYi()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["id_1content"], Lab3D.languagesDic["id_already knownd1"]);


    }

    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["id_2content"], Lab3D.languagesDic["id_already knownd2"]);

    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["id_3content"], Lab3D.languagesDic["id_already knownd3"]);

    }

    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["id_4content"], Lab3D.languagesDic["id_already knownd4"]);

    }

    void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["id_5content"], Lab3D.languagesDic["id_already knownd5"]);
    }

    /// <summary>
    /// Each prompt helper shows one localized message through TiShiCtrl.TiShiMess with a second
    /// argument of 1.
    /// </summary>
    private static void TiShiJiLuWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_record ends"], 1);
    }

    private static void TiShiChangJingLouDou()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation1"], 1);
    }

    private static void TiShiMeiYouLiuSuanTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation2"], 1);
    }

    private static void TiShiXianDaoShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation3"], 1);
    }

    private static void TiShiYiMeiShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation4"], 1);
    }

    private static void TiShiYiJiLuWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation5"], 1);
    }

    private static void TiShiBuNengJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["id_annotation6"], 1);
    }

    public void OnApplicationQuit()
    {
    }
}
