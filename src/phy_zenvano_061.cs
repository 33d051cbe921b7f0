/*
 * Runs one lab scene in which a tube moves into place, releases a drop, and grows a ring; a
 * material's texture offset then animates while two mirrored sliders (desktop and VR canvas) track
 * it. Update works as a per-frame state machine over the flags diGuanEnter, rotationComplete,
 * isHuiFa and isHuiFaComplete, each phase handing off to the next; this class only clears
 * diGuanEnter, never sets it. Once playback finishes, the sliders scrub the offset and the record
 * button clones the dish with a frozen copy of the material. Start sets step 1 through BuZhouYi,
 * and Update advances to step 2 exactly once after completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_061 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 resetPos;
    /// <summary>
    /// Assigned in Start so other scripts can reach this scene through a static reference.
    /// </summary>
    public static phy_zenvano_061 instance;

    public GameObject jiqiping;
    public Transform jiQiPinTra;
    public Transform diGuan;
    public Transform shuiDi;
    public Transform yuan;
    public Transform boli;
    public Transform recordButton;
    public Transform vrrecordButton;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Slider huiFaSlider;
    public Slider vrhuiFaSlider;

    public Material xiuMaterial;
    /// <summary>
    /// Holds 1 after BuZhouYi and 2 after BuZhouEr; Update compares it to 1 so the step advance
    /// happens once.
    /// </summary>
    public float buZhouNum;

    public bool diGuanEnter;
    public bool rotationComplete;
    public bool isHuiFa;
    public bool isHuiFaComplete;
    public bool isSelectLookMove;
    public float moveSpeed;
    public float rotationSpeed;
    public float diGuanScaleSpeed;
    public float shuiDiMoveSpeed;
    public float boLiMoveSpeed;
    public float huiFaSpeed;
    /// <summary>
    /// Never assigned in this class, so its value comes only from serialized data; it scales the
    /// easing that returns the dish to resetPos.
    /// </summary>
    public float traMoveSpeed;

    public Text restart;
    public Text vrrestart;
    public Text jiLuDangQianShiKe;
    public Text vrjiLuDangQianShiKe;
    public Text shiJianZhou;
    public Text vrshiJianZhou;

    /// <summary>
    /// Called first in Start, before instance is set, so it relies only on the Text fields assigned
    /// in the inspector.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["再次开始"];
        vrrestart.text = Lab3D.languagesDic["再次开始"];
        jiLuDangQianShiKe.text = Lab3D.languagesDic["记录当前时刻"];
        vrjiLuDangQianShiKe.text = Lab3D.languagesDic["记录当前时刻"];
        shiJianZhou.text = Lab3D.languagesDic["时间轴"];
        vrshiJianZhou.text = Lab3D.languagesDic["时间轴"];
    }
    // Start is called before the first frame update
    void Start()
    {
        ChangeLanguage();
        instance = this;
        // The canvases are found by name, and each needs an AgainButton child; otherwise
        // Transform.Find returns null and the GetComponent call that follows throws.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("Canvas_VE").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.47f, -1.15f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0f);
        Lab3D.currentSceneName = "phy_zenvano_061";
        Lab3D.currentSceneTitleName = "濒水环境中的移动指令与控制";
        Lab3D.currentSceneNotesName = "背景知识";
        Lab3D.titleNamePY = "Binshui Huanjing Zhong De Yidong Zhiling Yu Kongzhi";
        huiFaSlider.onValueChanged.AddListener(HuiFaSliderChange);
        vrhuiFaSlider.onValueChanged.AddListener(VRHuiFaSliderChange);

        diGuanEnter = false;
        rotationComplete = false;
        isHuiFa = false;
        isHuiFaComplete = false;
        huiFaSpeed = 0.5f;
        moveSpeed = 0.2f;
        rotationSpeed = 2f;
        diGuanScaleSpeed = 5f;
        shuiDiMoveSpeed = 0.3f;
        boLiMoveSpeed = 0.1f;
        // Start state is offset 1 with alpha 0; playback lowers the offset to -0.5, and that span
        // of 1.5 is the divisor used in every slider mapping.
        xiuMaterial.mainTextureOffset = new Vector2(0, 1);
        xiuMaterial.color = new Color(xiuMaterial.color.r, xiuMaterial.color.g, xiuMaterial.color.b, 0);

        huiFaSlider.gameObject.SetActive(false);
        vrhuiFaSlider.gameObject.SetActive(false);
        BuZhouYi();
        // Captured after setup as the home pose the dish eases back to once a VR drag is released.
        resetPos = jiqiping.transform.position;
        recordButton.gameObject.SetActive(false);
        vrrecordButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Setting huiFaSlider.value fires HuiFaSliderChange, which writes f back here; the loop stops
    /// because the value is already equal and Slider does not re-raise onValueChanged for an
    /// unchanged value.
    /// </summary>
    void VRHuiFaSliderChange(float f)
    {
        if (isHuiFaComplete)
        {
            // Maps f in 0..1 to offset 1 - 1.5f, so f=0 gives 1 and f=1 gives -0.5; the ring scale
            // 0.01*(offset+0.5)/1.5 reduces to 0.01*(1-f), e.g. f=0.4 gives 0.006.
            xiuMaterial.mainTextureOffset = new Vector2(0, 1 - f * 1.5f);
            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
        }
        huiFaSlider.value = f;
    }

    void HuiFaSliderChange(float f)
    {
        // Before playback completes, Update drives the slider and this handler only mirrors the
        // value to the VR slider.
        if (isHuiFaComplete)
        {
            xiuMaterial.mainTextureOffset = new Vector2(0, 1 - f * 1.5f);

            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
        }
        vrhuiFaSlider.value = f;
    }
    // Update is called once per frame
    void Update()
    {
        // The VR canvas raycaster is on only while CameraMain_S.IsChange holds; the component is
        // looked up each frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (isHuiFa || huiFaSlider.gameObject.activeSelf)
        {
            // Once playback has started or the slider is visible, a press on a tube still on layer
            // 8 moves it to layer 0.
            if (diGuan.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                diGuan.gameObject.layer = 0;
                ShowLine.IsResUse = true;
            }
        }

        // Until the tube enters, child 3 keeps its y scale at 0.0015 whenever the tube is above
        // 0.29.
        if (diGuan.position.y > 0.29f && !diGuanEnter)
        {
            diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, 0.0015f, diGuan.GetChild(3).localScale.z);
        }

        if (diGuanEnter)
        {
            diGuan.gameObject.layer = 0;
            diGuan.GetComponent<BoxCollider>().enabled = false;
            ShowLine.IsResUse = true;
            // Moves in two stages, first to height 0.32 and then across to the origin; the exact
            // comparisons work because MoveTowards returns the target itself once within one step.
            if (diGuan.position != new Vector3(0, 0.32f, 0))
            {
                if (diGuan.position.y != 0.32f)
                {
                    diGuan.position = Vector3.MoveTowards(diGuan.position, new Vector3(diGuan.position.x, 0.32f, 0), moveSpeed * Time.deltaTime);
                }
                else
                {
                    diGuan.position = Vector3.MoveTowards(diGuan.position, new Vector3(0, 0.32f, 0), moveSpeed * Time.deltaTime);
                }
            }
            else
            {
                // Set once the tube sits exactly at (0, 0.32, 0), which starts the drop phase.
                rotationComplete = true;
            }

            if (rotationComplete)
            {
                if (shuiDi.localScale.x < 0.49f)
                {
                    // Child 1 eases from 1.55 toward 1.2 and the drop scale follows
                    // 0.5*(1.55-x)/0.35, so x=1.2 would give 0.5; the branch exits at drop 0.49
                    // (x≈1.207), which the lerp crosses because its target lies below that. Child
                    // 3's y is 0.0015 at x=1.55 and 0 at x=1.21.
                    diGuan.GetChild(1).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(1).localScale.x, 1.2f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    float scaleY = (diGuan.GetChild(1).localScale.x - 1.21f) / 0.3399999f * 0.0015f;
                    diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, scaleY, diGuan.GetChild(3).localScale.z);
                    shuiDi.gameObject.SetActive(true);
                    shuiDi.position = new Vector3(0, 0.206f, 0);
                    shuiDi.localScale = Vector3.one * 0.5f * (1.55f - diGuan.GetChild(1).localScale.x) / 0.3499999f;
                }
                else
                {
                    // The drop snaps to 0.5 and child 3 flattens; child 1 eases back and snaps to
                    // 1.55 past 1.54, since Lerp never quite reaches its target.
                    shuiDi.localScale = Vector3.one * 0.5f;
                    diGuan.GetChild(3).localScale = new Vector3(diGuan.GetChild(3).localScale.x, 0, diGuan.GetChild(3).localScale.z);
                    if (diGuan.GetChild(1).localScale.x < 1.54f)
                    {
                        diGuan.GetChild(1).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(1).localScale.x, 1.55f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    }
                    else
                    {
                        diGuan.GetChild(1).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                    }

                    if (shuiDi.position.y > 0)
                    {
                        // The drop falls at shuiDiMoveSpeed per second; below 0.013 the ring grows
                        // as 0.01*(0.013-y)/0.013, e.g. y=0.0065 gives 0.005.
                        shuiDi.position = new Vector3(0, shuiDi.position.y - Time.deltaTime * shuiDiMoveSpeed, 0);
                        if (shuiDi.position.y < 0.013f)
                        {
                            yuan.gameObject.SetActive(true);
                            yuan.localScale = new Vector3(0.01f * (0.013f - shuiDi.position.y) / 0.013f, yuan.localScale.y, 0.01f * (0.013f - shuiDi.position.y) / 0.013f);
                        }
                    }
                    else
                    {
                        // On landing, the drop hides, the ring is set full, the tube is parked at
                        // a fixed pose, and isHuiFa starts playback; this block stays idle until
                        // diGuanEnter is set true again.
                        shuiDi.position = new Vector3(0, 0, 0);
                        shuiDi.gameObject.SetActive(false);
                        yuan.localScale = new Vector3(0.01f, 0.001f, 0.01f);
                        diGuan.position = new Vector3(0.1685f, 0.14f, 0);
                        diGuan.localEulerAngles = new Vector3(-90, 90, -90);
                        diGuanEnter = false;
                        rotationComplete = false;
                        isHuiFa = true;
                    }
                }
            }
        }

        if (isHuiFa && !isHuiFaComplete)
        {
            // Alpha rises 0.05 per second toward 28/255, about 2.2 seconds, and may overshoot by
            // one frame's step.
            if (xiuMaterial.color.a < 28f / 255f)
            {
                xiuMaterial.color = new Color(xiuMaterial.color.r, xiuMaterial.color.g, xiuMaterial.color.b, xiuMaterial.color.a + Time.deltaTime * 0.05f);
            }
            if (boli.localPosition != new Vector3(0, 0.145f, 0))
            {
                boli.localPosition = Vector3.MoveTowards(boli.localPosition, new Vector3(0, 0.145f, 0), moveSpeed * Time.deltaTime);
            }

            // Offset falls at huiFaSpeed, so 0.5 per second covers 1 to -0.5 in about 3 seconds
            // before completion is flagged.
            if (xiuMaterial.mainTextureOffset.y > -0.5f)
            {
                xiuMaterial.mainTextureOffset = new Vector2(0, xiuMaterial.mainTextureOffset.y - Time.deltaTime * huiFaSpeed);
            }
            else
            {
                isHuiFaComplete = true;
            }
            yuan.localScale = new Vector3(0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f, yuan.localScale.y, 0.01f * (xiuMaterial.mainTextureOffset.y + 0.5f) / 1.5f);
            huiFaSlider.gameObject.SetActive(true);
            vrhuiFaSlider.gameObject.SetActive(true);
            huiFaSlider.interactable = false;
            huiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            // This is the inverse of the handler mapping, e.g. offset 0.4 gives 0.4; the handler
            // only mirrors it, since completion is not yet set.
            huiFaSlider.value = (1f - xiuMaterial.mainTextureOffset.y) / 1.5f;
            vrhuiFaSlider.interactable = false;
            vrhuiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        }

        // Runs every frame after completion, reapplying the interactive state and showing the
        // record buttons.
        if (isHuiFaComplete)
        {
            huiFaSlider.interactable = true;
            huiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            vrhuiFaSlider.interactable = true;
            vrhuiFaSlider.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            recordButton.gameObject.SetActive(true);
            vrrecordButton.gameObject.SetActive(true);
        }

        if (buZhouNum == 1 && isHuiFaComplete)
        {
            BuZhouEr();
        }

        if (CameraMain_S.IsChange)
        {
            // Checking the tag first makes the swap, the collider toggle and
            // UpdatePlayerAndPlayerControl happen once per mode change rather than every frame.
            if (jiqiping.tag == "isCanNotDrag")
            {
                jiqiping.tag = "isCanDrag";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] boxColliders = jiqiping.GetComponents<BoxCollider>();
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = true;
                }
            }

            if (Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
            // After a press is released, the dish eases back to resetPos and identity rotation,
            // stopping within 0.0001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                jiqiping.transform.position = Vector3.Lerp(jiqiping.transform.position, resetPos, traMoveSpeed * Time.deltaTime);
                jiqiping.transform.localRotation = Quaternion.Lerp(jiqiping.transform.localRotation, Quaternion.identity, traMoveSpeed * Time.deltaTime);
                if ((jiqiping.transform.position - resetPos).magnitude < 0.0001f)
                {
                    isSelectLookMove = false;
                }
            }
        }
        else
        {
            if (jiqiping.tag == "isCanDrag")
            {
                jiqiping.tag = "isCanNotDrag";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] boxColliders = jiqiping.GetComponents<BoxCollider>();
                for (int i = 0; i < boxColliders.Length; i++)
                {
                    boxColliders[i].enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Returns once more than 18 saved copies exist, so at most 19 are kept.
    /// </summary>
    public void OnClickRecordButton()
    {
        if (jiQiPinTra.childCount > 18)
        {
            return;
        }
        GameObject jiqipingObject = Instantiate(jiqiping, new Vector3(0, 0.065f, 0.3f), Quaternion.identity);
        // The copied material freezes the current offset and alpha, so later slider moves do not
        // alter saved dishes.
        Material newMaterial = Instantiate(xiuMaterial);
        jiqipingObject.GetComponent<BoxCollider>().enabled = false;
        jiqipingObject.transform.GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;
        jiqipingObject.transform.GetChild(3).gameObject.SetActive(true);
        // Label is value*10 hours plus the fractional part times 60 minutes; for example, 0.37
        // gives 3.7, which prints 3 and 42.
        jiqipingObject.transform.GetChild(3).GetComponent<TextMesh>().text = string.Format("{0}时{1}分", (int)(huiFaSlider.value * 10), (int)(((huiFaSlider.value * 10) - (int)(huiFaSlider.value * 10)) * 60));
        jiqipingObject.transform.parent = jiQiPinTra;

        // Selection sort by descending offset; offset falls as playback advances, so siblings end
        // up in time order, and ties keep the first one found because the comparison is strict.
        float maxOffsetY = 0;
        int maxIndex = 0;
        for (int i = 0; i < jiQiPinTra.childCount; i++)
        {
            maxOffsetY = jiQiPinTra.GetChild(i).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y;
            maxIndex = i;
            for (int j = i; j < jiQiPinTra.childCount; j++)
            {
                if (maxOffsetY < jiQiPinTra.GetChild(j).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y)
                {
                    maxOffsetY = jiQiPinTra.GetChild(j).GetChild(1).GetComponent<MeshRenderer>().material.mainTextureOffset.y;
                    maxIndex = j;
                }
            }
            jiQiPinTra.GetChild(maxIndex).SetSiblingIndex(i);
        }

        // Centres the row on x=0 with spacing 0.15: three copies sit at -0.15, 0, 0.15, and four
        // at -0.225, -0.075, 0.075, 0.225.
        for (int i = 0; i < jiQiPinTra.childCount; i++)
        {
            if (jiQiPinTra.childCount % 2 == 1)
            {
                jiQiPinTra.GetChild(i).position = new Vector3(-0.15f * (jiQiPinTra.childCount / 2) + 0.15f * i, 0.065f, 0.3f);
            }
            else
            {
                jiQiPinTra.GetChild(i).position = new Vector3(0.075f - 0.15f * (jiQiPinTra.childCount / 2f) + 0.15f * i, 0.065f, 0.3f);
            }
        }
    }

    void RestartScene()
    {
        // Reloading the scene by name rebuilds everything, so Start resets all flags and
        // materials.
        SceneManager.LoadScene("phy_zenvano_061");
    }
    public void BuZhouYi()
    {
        // Shows the step-1 prompt through TiShiCtrl with localized strings and marks step 1.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["操纵片"], Lab3D.languagesDic["1.选中操作片，进行移动试玩"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        // Shows the step-2 prompt; setting 2 stops Update from calling this again.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["移动指令的方式"], Lab3D.languagesDic["1.选中操作片，松开将自动回原始位置。2.在虚拟庭中，你可以观察盒中水面的实时变化。"]);
        buZhouNum = 2;
    }

    public void OnApplicationQuit()
    {

    }
}
