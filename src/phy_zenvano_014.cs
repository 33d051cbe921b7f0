/*
 * Runs a Unity lab scene in which a block and a glass tube move on rigidbodies. While the
 * animation is started, every flashMaxTime seconds of motion it spawns a copy of the block or
 * tube. Each copy goes under one of three containers, chosen by glassState and blockCanMove.
 * Update and FixedUpdate share the flags set by the button and dropdown handlers, plus the
 * flashTime accumulator. They also keep a velocity arrow pointed along the motion. UpdateBuZhou
 * picks the on-screen step from which containers are still empty, and it is called whenever motion
 * stops or a container is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene controller exposed through the static instance field. The desktop canvas and the VR panel
/// are kept in step, so every label and dropdown change is applied to both.
/// </summary>
public class phy_zenvano_014 : MonoBehaviour {

    /// <summary>
    /// Assigned near the end of Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_014 instance;

    /// <summary>
    /// Found by name under "Canvas" and "CanvasPanelControl" in Start, and both wired to
    /// RestartScene.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    //标记实管相对于滑块是否平移，是则脉冲光方向与滑块速度方向一致 
    public bool blockCanMove;
    /// <summary>
    /// 标记是否产生实物脉冲光
    /// </summary>
    public bool canShowFlash;
    /// <summary>
    /// 标记实管相对于滑块是否翻转
    /// </summary>
    public bool isInversion;
    /// <summary>
    /// 标记是否开始动画
    /// </summary>
    public bool isStart;
    /// <summary>
    /// 实物管第一次静止
    /// </summary>
    public bool glassStaticFirst;

    public bool glassIsMoveByHand;
    public Text blockText;
    public Text flashText;
    public Text startText;
    public Text vrflashText;
    public Text vrstartText;
    /// <summary>
    /// Dropdown index 0, 1 or 2. Zero spawns block copies into LK1SG0, while 1 and 2 spawn tube
    /// copies and differ only in how the arrow length is scaled.
    /// </summary>
    public int glassState;
    public int topOrRightNum;
    public Dropdown glassDropDown;
    public Dropdown blockDropDown;
    public Dropdown vrglassDropDown;
    public Dropdown vrblockDropDown;
    public Transform flashTra;
    public Transform shiGuanTra;
    public Transform block;
    public Transform CoordinateSystem;
    public Transform InversionTiShi;
    /// <summary>
    /// Velocity arrow. Child 0 is scaled along x as the shaft, and child 1 is placed at 7 times
    /// that scale so it sits at the shaft's end.
    /// </summary>
    public Transform jiantouV;
    /// <summary>
    /// Containers for spawned copies. Their child counts also drive UpdateBuZhou.
    /// </summary>
    public Transform LK0SG1;
    public Transform LK0SG2;
    public Transform LK1SG0;
    public Transform LK1SG1;
    public Transform LK1SG2;
    public Transform vrpanelControl;
    public GameObject virtualShiGuan;
    public GameObject virtualBlock;
    public GameObject virtualFirstShiGuan;
    /// <summary>
    /// Seconds of motion since the last copy. A copy spawns once this reaches flashMaxTime, and
    /// setting it to flashMaxTime + offsetTime makes the next moving physics step spawn at once.
    /// </summary>
    public float flashTime;
    public float flashMaxTime;
    public float flashTotalTime;
    public float offsetTime;
    /// <summary>
    /// Enabled only in frames where both bodies are at rest.
    /// </summary>
    public BoxCollider CoordinateSystemBoxCollider;
    /// <summary>
    /// 用于管上下摆切换
    /// </summary>
    public bool isShiGuanUp;
    /// <summary>
    /// 导轨团
    /// </summary>
    public Transform moveTra;
    public Transform webGlDesk;
    /// <summary>
    /// 是否可以删除虚管？
    /// </summary>
    public bool canDeleteVirtual;

    public Text restart;
    public Text vrrestart;

    public Text daoZhiText;
    public Text vrdaoZhiText;

    /// <summary>
    /// Current guidance step from 1 to 4. Step 4 is final, and UpdateBuZhou changes nothing after
    /// it.
    /// </summary>
    public int buZhouNum;

    //切换语言
    public void ChangeLanguage()
    {
        // Needs Lab3D.languagesDic to hold every key used here, or the lookup throws.
        restart.text = Lab3D.languagesDic["restart"];
        startText.text = Lab3D.languagesDic["start"];
        flashText.text = Lab3D.languagesDic["flashButton"];

        // Options are replaced by index, so the glass dropdowns must already hold three options
        // and the block dropdowns two.
        glassDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option0"]);
        glassDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option1"]);
        glassDropDown.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option2"]);
        // The caption is written directly, not through value: option 0 for the tube and option 1
        // for the block, matching the defaults glassState 0 and blockCanMove true. The desktop
        // caption is child 0 and the VR caption is child 1.
        glassDropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["dropdown0Option0"];
        
        blockDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown1Option0"]);
        blockDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown1Option1"]);
        blockDropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["dropdown1Option1"];

        vrrestart.text = Lab3D.languagesDic["restart"];
        vrstartText.text = Lab3D.languagesDic["start"];
        vrflashText.text = Lab3D.languagesDic["flashButton"];

        vrglassDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option0"]);
        vrglassDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option1"]);
        vrglassDropDown.options[2] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown0Option2"]);
        vrglassDropDown.transform.GetChild(1).GetComponent<Text>().text = Lab3D.languagesDic["dropdown0Option0"];

        vrblockDropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown1Option0"]);
        vrblockDropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["dropdown1Option1"]);
        vrblockDropDown.transform.GetChild(1).GetComponent<Text>().text = Lab3D.languagesDic["dropdown1Option1"];

        daoZhiText.text = Lab3D.languagesDic["DaoZhiBtnText"];
        vrdaoZhiText.text = Lab3D.languagesDic["DaoZhiBtnText"];

        // Each VR label is passed on only after its text has been set.
        Lab3D.ChangePanelControlButton(vrrestart);
        Lab3D.ChangePanelControlButton(vrstartText);
        Lab3D.ChangePanelControlButton(vrflashText);
        Lab3D.ChangePanelControlButton(vrdaoZhiText);
    }
    // Use this for initialization
    private void Start()
    {
        // Runs first, so every label is localised before any listener can fire.
        ChangeLanguage();
        blockCanMove = true;
        topOrRightNum = 0;

        Lab3D.titleNamePY = "电磁打击纸桶实验";

        // GameObject.Find returns null when no object has that name, so a renamed canvas fails on
        // the next line.
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("ButtonRestart").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        isInversion = false;
        glassDropDown.onValueChanged.AddListener(GlassButtonChange);
        Lab3D.currentSceneName = "phy_zenvano_014";
        Lab3D.currentSceneTitleName = "电磁打击纸桶实验";
        Lab3D.currentSceneNotesName = "phy_zenvano_Wen13";
        
        vrcanvas = GameObject.Find("CanvasPanelControl").transform;
        vragainButton = vrcanvas.Find("ButtonRestart").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Camera start and look-at points for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.17f, -1.3f);
        //默认实管静止在中立位置
        glassState = 0;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
        isShiGuanUp = false;
        blockDropDown.onValueChanged.AddListener(BlockButtonChange);
        canShowFlash = true;
        flashMaxTime = 0.491f;
        offsetTime = 0.01f;
        //确保flashTime > flashMaxTime
        flashTime = flashMaxTime + offsetTime;
        canDeleteVirtual = false;
        // Set only after all fields above are initialised, so anything reading instance sees
        // finished state.
        instance = this;
        glassIsMoveByHand = false;
        isStart = false;

        // Always opens on step 1, whatever the containers already hold.
        BuZhouYi();
    }
    /// <summary>
    /// 重新加载本场景
    /// </summary>
    private void RestartScene()
    {
        // Reloads by scene name, which throws away all spawned copies and resets every field
        // through Start.
        SceneManager.LoadScene("phy_zenvano_014");
    }
    private void Update()
    {
        // Runs only in VR or while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // A dropdown with more than four children has gained an extra child. While the block
            // dropdown has one, the glass dropdown is hidden and any fifth child of it is
            // destroyed.
            if (vrblockDropDown.transform.childCount > 4)
            {
                vrglassDropDown.gameObject.SetActive(false);
                if (vrglassDropDown.transform.childCount > 4)
                {
                    DestroyImmediate(vrglassDropDown.transform.GetChild(4).gameObject);
                }
                vrdaoZhiText.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                vrglassDropDown.gameObject.SetActive(true);
            }

            // This check comes after the first one and overrides its visibility choice for the
            // button that holds vrdaoZhiText.
            if (vrglassDropDown.transform.childCount > 4)
            {
                vrdaoZhiText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                vrdaoZhiText.transform.parent.gameObject.SetActive(true);
            }
        }

        // The VR panel follows the coordinate system at 300 units per world unit. For example, a
        // position of (0.1, 0.2) gives a local position of (200, 40, -0.584).
        vrpanelControl.localPosition = new Vector3(170 + CoordinateSystem.position.x * 300, -20 + CoordinateSystem.position.y * 300, -0.584f);

        // Both choices stay locked while isInversion is set.
        if (isInversion)
        {
            glassDropDown.interactable = false;
            blockDropDown.interactable = false;
        }
        else
        {
            glassDropDown.interactable = true;
            blockDropDown.interactable = true;
        }

        // Both bodies must be below 0.0001 in speed before colliders are enabled and the step is
        // re-evaluated. Any motion disables the coordinate system's collider for that frame.
        Vector3 velocity = phy_zenvano_014_Block.instance.rigid.velocity;
        if (velocity.magnitude < 0.0001f)
        {
            Vector3 velocity2 = phy_zenvano_014_Glass.instance.rigid.velocity;
            if (velocity2.magnitude < 0.0001f)
            {
                phy_zenvano_014_Glass.instance.boxCollider.enabled = true;
                CoordinateSystemBoxCollider.enabled = true;
                UpdateBuZhou();
                return;
            }
        }
        CoordinateSystemBoxCollider.enabled = false;
    }

    private void FixedUpdate()
    {
        // While the coordinate system is on layer 8 and Lab3D.mouseState is 1, both bodies are
        // stopped on every physics step.
        if (CoordinateSystem.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            phy_zenvano_014_Block.instance.rigid.velocity = Vector3.zero;
            phy_zenvano_014_Glass.instance.rigid.velocity = Vector3.zero;
        }

        if (isStart && !isInversion)
        {
            // canDeleteVirtual is raised by StartButtonOnClick, so this runs once, on the first
            // physics step after starting. It empties the container for the current setup so that
            // a rerun replaces its copies. glassState 0 with blockCanMove false selects no
            // container.
            if (canDeleteVirtual)
            {
                Transform tra = null;
                if (glassState == 0)
                {
                    if (blockCanMove)
                    {
                        tra = LK1SG0;
                    }
                }
                else if (glassState == 1 || glassState == 2)
                {
                    if (blockCanMove)
                    {
                        tra = LK1SG1;
                    }
                    else
                    {
                        tra = LK0SG1;
                    }
                }

                if (tra != null)
                {
                    for (int i = tra.childCount - 1; i >= 0; i--)
                    {
                        DestroyImmediate(tra.GetChild(i).gameObject);
                    }
                }
                canDeleteVirtual = false;
                // Clearing a container can move the step back, because UpdateBuZhou picks the
                // first empty container unless step 4 is reached.
                UpdateBuZhou();
            }

            // While the glass or coordinate system is held (layer 8, mouseState 1), the timer is
            // held at flashMaxTime + offsetTime. The first moving step after release therefore
            // spawns a copy.
            if ((phy_zenvano_014_Glass.instance.gameObject.layer == 8 || CoordinateSystem.gameObject.layer == 8) && Lab3D.mouseState == 1)
            {
                flashTime = flashMaxTime + offsetTime;
            }
            else
            {
                Vector3 velocity = phy_zenvano_014_Block.instance.rigid.velocity;
                Vector3 velocity2 = phy_zenvano_014_Glass.instance.rigid.velocity;
                // The timer only advances while at least one body moves.
                if (velocity.magnitude > 0.0001f || velocity2.magnitude > 0.0001f)
                {
                    flashTime += Time.fixedDeltaTime;
                    // With the default fixedDeltaTime of 0.02, a timer of 0.501 becomes 0.521 at
                    // the next step. That is at least 0.491, so a copy spawns and 0.03 carries
                    // over.
                    if (flashTime >= flashMaxTime)
                    {
                        // In state 0 only block copies are made, and only while the block may move
                        // and is moving. Otherwise the timer is not reduced, so the first step
                        // that qualifies spawns at once.
                        if (glassState == 0)
                        {
                            if (blockCanMove && phy_zenvano_014_Block.instance.rigid.velocity.magnitude > 0.0001f)
                            {
                                GameObject virtualBlockOrShiGuan = Instantiate(virtualBlock);
                                virtualBlockOrShiGuan.SetActive(true);
                                virtualBlockOrShiGuan.transform.position = block.position;
                                virtualBlockOrShiGuan.transform.SetParent(LK1SG0);
                                flashTime -= flashMaxTime;
                            }
                        }
                        else if (block.position.y < shiGuanTra.position.y + 0.474f || block.position.x < CoordinateSystem.position.x + 1.25f)
                        {
                            GameObject virtualShiGuanOrBlock = Instantiate(virtualShiGuan);
                            virtualShiGuanOrBlock.SetActive(true);
                            virtualShiGuanOrBlock.transform.position = shiGuanTra.position;
                            virtualShiGuanOrBlock.transform.rotation = shiGuanTra.rotation;
                            // Child 0 of the tube copy is moved to the block's position, so each
                            // copy also records where the block was.
                            virtualShiGuanOrBlock.transform.GetChild(0).position = block.position;
                            if (glassState == 1 || glassState == 2)
                            {
                                if (blockCanMove)
                                {
                                    virtualShiGuanOrBlock.transform.SetParent(LK1SG1);
                                }
                                else
                                {
                                    virtualShiGuanOrBlock.transform.SetParent(LK0SG1);
                                }
                            }
                            // Subtracting instead of zeroing keeps the remainder, so copies come
                            // on average every flashMaxTime of motion.
                            flashTime -= flashMaxTime;
                        }
                    }
                }
            }
        }

        Vector3 glassVelocity = phy_zenvano_014_Glass.instance.rigid.velocity;
        Vector3 blockVelocity = phy_zenvano_014_Block.instance.rigid.velocity;
        // With both bodies at rest the arrow is hidden and no direction is computed.
        if (glassVelocity.magnitude <= 0.0001f && blockVelocity.magnitude <= 0.0001f)
        {
            jiantouV.gameObject.SetActive(false);
            return;
        }

        jiantouV.gameObject.SetActive(true);
        // Only the block moves, so the arrow turns 90 degrees about z from its shaft's x axis. The
        // head is reset to world identity rotation.
        if (glassVelocity.magnitude <= 0.0001f)
        {
            jiantouV.rotation = Quaternion.Euler(0, 0, 90);
            jiantouV.GetChild(1).rotation = Quaternion.identity;
            jiantouV.GetChild(1).localPosition = new Vector3(7 * jiantouV.GetChild(0).localScale.x, 1, 1);
            return;
        }

        // Only the glass moves, so the arrow lies along x. Its length is 5 times the glass speed
        // in state 2 and 1 in state 1, and is left as it was in state 0.
        if (blockVelocity.magnitude <= 0.0001f)
        {
            if (glassState == 2)
            {
                jiantouV.GetChild(0).localScale = new Vector3(5 * glassVelocity.magnitude, 1, 1);
            }
            else if (glassState == 1)
            {
                jiantouV.GetChild(0).localScale = new Vector3(1, 1, 1);
            }
            jiantouV.rotation = Quaternion.Euler(0, 0, 0);
            jiantouV.GetChild(1).rotation = Quaternion.identity;
            jiantouV.GetChild(1).localPosition = new Vector3(7 * jiantouV.GetChild(0).localScale.x, 1, 1);
            return;
        }

        // With both moving, the angle comes from Math3D.XYToRad given the glass speed and block
        // speed.
        float radValue = Math3D.XYToRad(glassVelocity.magnitude, blockVelocity.magnitude);
        if (glassState == 1 && blockCanMove)
        {
            // In state 1 with a movable block, fixed inputs replace the measured speeds, so the
            // angle and the unit length stay constant.
            radValue = Math3D.XYToRad(0.1253f, 0.1f);
            jiantouV.GetChild(0).localScale = new Vector3(1, 1, 1);
        }
        else if (glassState == 2 && blockCanMove)
        {
            // In state 2 the length is 5 times sqrt(g² + 0.01). For example, a glass speed g of
            // 0.3 gives sqrt(0.1) ≈ 0.316, so the length is about 1.58.
            float speed = Mathf.Sqrt(glassVelocity.magnitude * glassVelocity.magnitude + 0.01f);
            jiantouV.GetChild(0).localScale = new Vector3(5 * speed, 1, 1);
        }
        jiantouV.rotation = Quaternion.Euler(0, 0, radValue * Mathf.Rad2Deg);
        jiantouV.GetChild(1).rotation = Quaternion.identity;
        jiantouV.GetChild(1).localPosition = new Vector3(7 * jiantouV.GetChild(0).localScale.x, 1, 1);
    }

    /// <summary>
    /// 选择滑块操作
    /// </summary>
    /// <param name="a"></param>
    public void BlockButtonChange(int a)
    {
        // Index 0 stops the block, 1 lets it move, and any other index leaves the flag as it is.
        if (a == 0)
        {
            blockCanMove = false;
        }
        else if (a == 1)
        {
            blockCanMove = true;
        }
        // Unity's Dropdown raises no change event when set to the value it already holds, so
        // mirroring to both dropdowns ends after at most one re-entry.
        blockDropDown.value = a;
        vrblockDropDown.value = a;
    }

    // 点击实物脉冲光开关
    public void FlashButtonOnClick()
    {
        // Hiding flashTra hides the first copy placed under it. The label then shows
        // flashButton_On, the text for switching it back on.
        canShowFlash = !canShowFlash;
        if (!canShowFlash)
        {
            flashTra.gameObject.SetActive(false);
            flashText.text = Lab3D.languagesDic["flashButton_On"];
            vrflashText.text = Lab3D.languagesDic["flashButton_On"];
        }
        else
        {
            flashTra.gameObject.SetActive(true);
            flashText.text = Lab3D.languagesDic["flashButton"];
            vrflashText.text = Lab3D.languagesDic["flashButton"];
        }
    }

    /// <summary>
    /// 选择实管操作
    /// </summary>
    /// <param name="a"></param>
    public void GlassButtonChange(int a)
    {
        // Stores the raw index with no range check and mirrors it to both dropdowns, much as
        // BlockButtonChange does.
        glassState = a;
        glassDropDown.value = a;
        vrglassDropDown.value = a;
    }

    public void InversionButtonOnClick()
    {
        // Ignored while the glass body, and then the block body, moves faster than 0.001, or while
        // an inversion is already set.
        Vector3 velocityBlock = phy_zenvano_014_Glass.instance.rigid.velocity;
        if (velocityBlock.magnitude > 0.001f)
        {
            return;
        }
        Vector3 velocityShiGuan = phy_zenvano_014_Block.instance.rigid.velocity;
        if (velocityShiGuan.magnitude > 0.001f)
        {
            return;
        }
        if (isInversion)
        {
            return;
        }
        isInversion = true;
        // Resets the timer and flips the tube's up or down pose. isInversion stays set here.
        flashTime = flashMaxTime + offsetTime;
        isShiGuanUp = !isShiGuanUp;
    }
    /// <summary>
    /// 点击开始动画
    /// </summary>
    public void StartButtonOnClick()
    {
        // Ignored while inverting, so the start state cannot change mid-inversion.
        if (isInversion)
        {
            return;
        }

        isStart = !isStart;
        // Setting the timer to flashMaxTime means the first moving physics step after starting
        // spawns a copy.
        flashTime = flashMaxTime;
        if (isStart == true)
        {
            startText.text = Lab3D.languagesDic["start_On"];
            vrstartText.text = Lab3D.languagesDic["start_On"];

            canDeleteVirtual = true;

            // Moving the coordinate system more than 0.01 from the block begins a fresh record.
            Vector3 deltaPosition = CoordinateSystem.position - phy_zenvano_014_Block.instance.transform.position;
            if (deltaPosition.magnitude > 0.01f)
            {
                CoordinateSystem.position = phy_zenvano_014_Block.instance.transform.position;

                // Only grandchildren are destroyed: each child of flashTra is emptied but kept.
                for (int index = flashTra.childCount - 1; index >= 0; index--)
                {
                    for (int index2 = flashTra.GetChild(index).childCount - 1; index2 >= 0; index2--)
                    {
                        DestroyImmediate(flashTra.GetChild(index).GetChild(index2).gameObject);
                    }
                }
                // Index 5 holds the previous first copy, which sits after five fixed children. It
                // is removed before a new one is added at the end.
                if (flashTra.childCount > 5)
                {
                    DestroyImmediate(flashTra.GetChild(5).gameObject);
                }

                GameObject virtualShiGuanOrBlock = Instantiate(virtualFirstShiGuan);
                virtualShiGuanOrBlock.SetActive(true);
                virtualShiGuanOrBlock.transform.position = block.position;
                virtualShiGuanOrBlock.transform.SetParent(flashTra);
            }
            else
            {
                // If the block has not moved, the existing first copy at index 5 is shown again.
                flashTra.GetChild(5).gameObject.SetActive(true);
            }
            UpdateBuZhou();
        }
        else
        {
            startText.text = Lab3D.languagesDic["start"];
            vrstartText.text = Lab3D.languagesDic["start"];
            // Stopping the animation enables the glass collider, hides the arrow, halts both
            // bodies and resets the timer so the next motion spawns at once.
            phy_zenvano_014_Glass.instance.boxCollider.enabled = true;
            flashTime = flashMaxTime + offsetTime;
            jiantouV.gameObject.SetActive(false);
            phy_zenvano_014_Block.instance.rigid.velocity = Vector3.zero;
            phy_zenvano_014_Glass.instance.rigid.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Hides the inversion hint two seconds after being started as a coroutine.
    /// </summary>
    private IEnumerator InversionTiShiClose()
    {
        yield return new WaitForSeconds(2);
        InversionTiShi.gameObject.SetActive(false);
    }

    public void UpdateBuZhou()
    {
        // Step 4 is final. Before that, the step is the first container still empty, checked in
        // the order LK1SG0, LK0SG1, LK1SG1. For example, copies in LK1SG0 but none in LK0SG1 give
        // step 2.
        if (buZhouNum == 4)
        {
            return;
        }
        if (LK1SG0.childCount == 0)
        {
            BuZhouYi();
            return;
        }
        if (LK0SG1.childCount == 0)
        {
            BuZhouEr();
            return;
        }
        if (LK1SG1.childCount == 0)
        {
            BuZhouSan();
            return;
        }
        // Step 4 needs a call made while already at step 3 with all three containers filled.
        if (buZhouNum == 3)
        {
            BuZhouSi();
        }
    }

    public void BuZhouYi()
    {
        // Each step method shows its localised title and content through TiShiCtrl, then records
        // the step number.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step1"], Lab3D.languagesDic["step1Content"]);
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step2"], Lab3D.languagesDic["step2Content"]);
        buZhouNum = 2;
    }

    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step3"], Lab3D.languagesDic["step3Content"]);
        buZhouNum = 3;
    }

    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step4"], Lab3D.languagesDic["step4Content"]);
        buZhouNum = 4;
    }

    public void OnApplicationQuit()
    {
    }
}
