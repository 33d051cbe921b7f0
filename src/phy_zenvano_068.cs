/*
 * Drives a lab scene with two samples that take turns on one mount point. Each frame, Update reads
 * Lab3D.mouseState and the layers of the objects to snap the glass container or the mica sheet
 * onto position, toggle the heater switch, and move a temperature value between 0 and 100. When a
 * sample is snapped at full heat, a move flag is set. FixedUpdate then swaps that sample's texture
 * from yuans or tuoyuans every seventh physics step until 48 frames have played. buzhouNum walks
 * through three instruction messages: it advances at full heat and again when both texture
 * counters reach 48. The tag and pose of yanShiQi follow the heater and placement state, with
 * different handling inside and outside CameraMain_S.IsChange mode.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_068 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;

    public static phy_zenvano_068 instance;

    private UnityEngine.UI.Button againButton;
    private UnityEngine.UI.Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    
    public GameObject dianlaotie;
    //电炉发光
    public Material lightMat;
    //玻璃容器
    public GameObject boli;
    //云母片
    public GameObject yunmupian;
    //位置
    public Transform position;

    public GameObject zhengshi01;
    public GameObject vrZhengshi01;
    public GameObject zhengshi02;
    public GameObject vrZhengshi02;

    /// <summary>
    /// Read as yuans[countY - 1] with countY running from 1 to 48, so this list and tuoyuans need
    /// at least 48 entries each.
    /// </summary>
    public List<Texture> yuans;           //被照射的红色圆
    public List<Texture> tuoyuans;
    /// <summary>
    /// countY and countT start at 1 and only rise in FixedUpdate; both reaching 48 is what moves
    /// the lab from step two to step three.
    /// </summary>
    private int countY;
    private int countT;
    /// <summary>
    /// Temperature, stepped by 0.5 per Update frame and clamped to the range 0 to 100.
    /// </summary>
    private float wendu;
    /// <summary>
    /// Turns true on the frame after wendu reaches 100; it is cleared while heating and again once
    /// cooling drops wendu below 5.
    /// </summary>
    private bool isJiaRe;
    public bool isBaifang01;
    public bool isBaifang02;
    private bool isMove01;
    private bool isMove02;
    private bool isOpen;                            //记录是否打开了开关
    /// <summary>
    /// Takes the values 0, 1 or 2; each value shows one step message.
    /// </summary>
    private int buzhouNum;                          //步骤
    private int boliStepCount;
    private int yunmupianStepCount;
    public Transform blackLineCp;
    public Transform blackLineFollow;
    public Transform yanShiQi;
    public bool isSelectLookMove;                           //选择看移动
    public float moveSpeed;                          
    /// <summary>
    /// Captured from yanShiQi in Start together with targetPos; this is the pose yanShiQi is
    /// snapped or eased back to.
    /// </summary>
    public Quaternion targetRot;
    public UnityEngine.UI.Text restartText;
    public UnityEngine.UI.Text vrrestartText;
    public TextMesh kaiGuanTx;
    public TextMesh yunMuTx;
    public TextMesh boliTx;

    /// <summary>
    /// Both the screen label and the VR restart label read the same key from Lab3D.languagesDic;
    /// Start calls this once.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重做"];
        vrrestartText.text = Lab3D.languagesDic["重做"];
    }


    /// <summary>
    /// Resets every flag and counter, hides the four zhengshi markers and turns the heater glow off
    /// before wiring both restart buttons, so a reload always starts from the same state.
    /// </summary>
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.48f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.33f, 0f);
        isMove01 = false;
        isMove02 = false;
        isOpen = false;
        isJiaRe = false;
        isBaifang01 = false;
        isBaifang02 = false;
        vrZhengshi02.SetActive(false);
        targetRot = yanShiQi.rotation;
        buzhouNum = 0;
        vrZhengshi01.SetActive(false);
        zhengshi02.SetActive(false);
        zhengshi01.SetActive(false);
        countY = 1;
        countT = 1;
        canvas = GameObject.Find("canvas").transform;
        vrcanvas = GameObject.Find("vrCanvas").transform;
        Lab3D.currentSceneTitleName = "实验名称";
        Lab3D.currentSceneNotesName = "实验目的";
        Lab3D.titleNamePY = "phanguangsuzifuyashiquefuheshiyan";
        againButton = canvas.Find("backGroud").GetComponent<UnityEngine.UI.Button>();
        vragainButton = vrcanvas.Find("backGroud").GetComponent<UnityEngine.UI.Button>();
        boliStepCount = 0;
        // A black emission colour with the keyword enabled means the heater shows no glow until
        // the switch is turned on.
        lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
        lightMat.EnableKeyword("_EMISSION");
        Lab3D.currentSceneName = "phy_zenvano_068";
        ChangeLanguage();
        instance = this;
        targetPos = yanShiQi.position;
        wendu = 0;

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        yunmupianStepCount = 0;
    }



    /// <summary>
    /// 重做
    /// </summary>
    void RestartScene()
    {
        // Reloading the scene by name runs Start again, which is how flags, counters and
        // temperature return to their initial values.
        SceneManager.LoadScene("phy_zenvano_068");
    }



    void Update()
    {
        // The world-space raycaster on the VR canvas is re-checked every frame and is enabled only
        // while IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // While the container is on layer 8 with mouse state 1, its TCControler lower x bound
        // depends on height: below 0.367 it is 0.11, otherwise -0.1; Refresh applies the new
        // bound.
        if (boli.layer == 8 && Lab3D.mouseState == 1)
        {
            Vector3 boliPos = boli.transform.position;
            if (boliPos.y < 0.367f)
            {
                boli.transform.GetComponent<TCControler>().min = new Vector3(0.11f, 0.004f, 0);
            }
            else
            {
                boli.transform.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.004f, 0);
            }
            boli.transform.GetComponent<TCControler>().Refresh();
        }
        // With mouse state 0 this runs every frame, not just once. Within 0.3 of position the
        // container snaps there, unless the mica sheet already holds the spot; in that case the
        // container goes to its home at (0.2, 0.004, 0) and a prompt is shown. Setting layer 0
        // ends the layer 8 condition above.
        if (Lab3D.mouseState == 0)
        {
            float boliDistance = Vector3.Distance(position.position, boli.transform.position);
            if (boliDistance < 0.3f)
            {
                if (isBaifang02)
                {
                    boli.transform.position = new Vector3(0.2f, 0.004f, 0);
                    TiShiXianQuYunMu();
                    isBaifang01 = false;
                }
                else
                {
                    boli.transform.position = position.position;
                    isBaifang01 = true;
                    zhengshi01.SetActive(true);
                    vrZhengshi01.SetActive(true);
                }
            }
            else
            {
                boli.transform.position = new Vector3(0.2f, 0.004f, 0);
                isBaifang01 = false;
                zhengshi01.SetActive(false);
                vrZhengshi01.SetActive(false);
            }
            boli.layer = 0;
        }

        if (yunmupian.layer == 8 && Lab3D.mouseState == 1)
        {
            Vector3 yunmuPos = yunmupian.transform.position;
            if (yunmuPos.y < 0.367f)
            {
                yunmupian.transform.GetComponent<TCControler>().min = new Vector3(0.11f, 0.004f, 0);
            }
            else
            {
                yunmupian.transform.GetComponent<TCControler>().min = new Vector3(-0.1f, 0.004f, 0);
            }
            yunmupian.transform.GetComponent<TCControler>().Refresh();
        }
        // Mirrors the container check, with home at (0.455, 0.004, 0). The container check runs
        // first and tests isBaifang02, and this one tests isBaifang01, so at most one item stays
        // snapped after both have run.
        if (Lab3D.mouseState == 0)
        {
            float yunmuDistance = Vector3.Distance(yunmupian.transform.position, position.position);
            if (yunmuDistance < 0.3f)
            {
                if (isBaifang01)
                {
                    yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0);
                    TiShiXianQuBoLi();
                    isBaifang02 = false;
                }
                else
                {
                    yunmupian.transform.position = position.position;
                    isBaifang02 = true;
                    zhengshi02.SetActive(true);
                    vrZhengshi02.SetActive(true);
                }
            }
            else
            {
                yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0);
                isBaifang02 = false;
                zhengshi02.SetActive(false);
                vrZhengshi02.SetActive(false);
            }
            yunmupian.layer = 0;
        }

        // A snapped item starts animating only once isJiaRe is true; until then the open-switch
        // prompt repeats every frame.
        if (isBaifang01)
        {
            if (isJiaRe)
            {
                isMove01 = true;
            }
            else if (wendu < 100)
            {
                TiShiDaKaiKaiGuan();
            }
        }

        if (isBaifang02)
        {
            if (isJiaRe)
            {
                isMove02 = true;
            }
            else if (wendu < 100)
            {
                TiShiDaKaiKaiGuan();
            }
        }

        // Each selection toggles the switch only once, because the layer is reset to 0 straight
        // away; the emission turns red when on and black when off.
        if (dianlaotie.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isOpen)
            {
                isOpen = false;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            }
            else
            {
                isOpen = true;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
            }
            dianlaotie.layer = 0;
            ShowLine.UseObj = null;
        }

        // At 0.5 per frame, heating from 0 takes 200 frames to reach 100, and isJiaRe turns true
        // on frame 201. After switch-off, cooling from 100 drops below 5 only after 191 frames, so
        // isJiaRe and the move flags stay set and the animations keep running during that time.
        if (isOpen)
        {
            if (wendu < 100)
            {
                wendu += 0.5f;
                TiShiZhengZaiJiaRe();
                isJiaRe = false;
            }
            else
            {
                wendu = 100;
                isJiaRe = true;
            }
        }
        else
        {
            if (wendu > 0)
            {
                wendu -= 0.5f;
            }
            else
            {
                wendu = 0;
            }
            if (wendu < 5)
            {
                isJiaRe = false;
                isMove01 = false;
                isMove02 = false;
            }
        }

        // The three step checks are separate ifs, so the frame that moves buzhouNum from 0 to 1
        // also shows the step-two message.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isJiaRe)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (countY == 48 && countT == 48)
            {
                buzhouNum = 2;
            }
        }
        // Entering step three forces the heater off once and shows the close prompt; the cooling
        // branch later clears the move flags.
        if (buzhouNum == 2)
        {
            if (isOpen)
            {
                isOpen = false;
                lightMat.EnableKeyword("_EMISSION");
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                TiShiYiGuanBi();
            }
            BuZhouSan();
        }

        // Set again every frame, and OnDestroy sets the same value. FixedUpdate's pace depends on
        // it: at 0.02 s, 47 counter increments of 7 steps each take 329 steps, about 6.6 s.
        Time.fixedDeltaTime = 0.02f;
        if (CameraMain_S.IsChange)
        {
            blackLineCp.position = blackLineFollow.position;
            // While the heater is on or either item is snapped, yanShiQi moves from Tag_Look to
            // Tag_Crash, Lab3D.UpdatePlayerAndPlayerControl is called and the pose is reset. It
            // returns to Tag_Look only when none of the three holds.
            if (isOpen || isBaifang01 || isBaifang02)
            {
                if (this.yanShiQi.tag == "Tag_Look")
                {
                    this.yanShiQi.tag = "Tag_Crash";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (this.yanShiQi.tag == "Tag_Crash")
            {
                this.yanShiQi.tag = "Tag_Look";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Lerp by moveSpeed times deltaTime covers a fixed fraction of the remaining gap each
            // frame; for example, moveSpeed 5 at 0.02 s covers 10 percent. It never fully arrives,
            // so the 0.001 snap ends the move.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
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
        else if (this.yanShiQi.tag == "Tag_Look")
        {
            this.yanShiQi.tag = "Tag_Crash";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    /// <summary>
    /// 一步骤
    /// </summary>
    private void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["打开加热开关"], Lab3D.languagesDic["加热开关打开火焰变白色"]);
    }


    /// <summary>
    /// 二步骤
    /// </summary>
    private void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["调节"], Lab3D.languagesDic["中心兰小顶点符合"]);
    }
    /// <summary>
    /// 三步骤
    /// </summary>
    private void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["消除视差"], Lab3D.languagesDic["观察三个中心小顶点是否在一条黑线上"]);
    }

    /// <summary>
    /// 提示关闭开关
    /// </summary>
    private static void TiShiYiGuanBi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请\"关闭\"开关"], 3f);
    }

    /// <summary>
    /// 提示正在加热
    /// </summary>
    private static void TiShiZhengZaiJiaRe()
    {
        // Called on every Update frame while wendu is rising, with 0.1 as the second argument
        // where the other prompts pass 3 or 4.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["双击开关进行操作"], 0.1f);
    }

    /// <summary>
    /// 提示打开开关
    /// </summary>
    private static void TiShiDaKaiKaiGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请打开\"开关\""], 3f);
    }

    /// <summary>
    /// 提示先移动玻璃容器
    /// </summary>
    private static void TiShiXianQuBoLi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请先移动玻璃容器"], 4f);
    }
    /// <summary>
    /// 提示先移动云母片
    /// </summary>
    private static void TiShiXianQuYunMu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请先移动云母片"], 4f);
    }

    /// <summary>
    /// 播放红色圆圈动画
    /// </summary>
    void FixedUpdate()
    {
        // While isMove01 holds, each texture frame shows for 7 physics steps, and the collider
        // stays disabled during playback. At 48 the container is sent home and unmarked, but
        // isMove01 stays true until cooling, so this branch keeps running on the last texture.
        // Reading material gives a per-renderer copy, so the shared material asset is not changed.
        if (isMove01)
        {
            boliStepCount++;
            boli.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 1.1f;
            boli.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = yuans[countY - 1];
            if (countY >= 48)
            {
                boli.transform.position = new Vector3(0.2f, 0.004f, 0);
                isBaifang01 = false;
            }
            else
            {
                if (boliStepCount % 7 == 0)
                {
                    countY++;
                }
                boli.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            // Speed 0 freezes the animator in its current pose instead of resetting it.
            boli.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 0;
        }

        // Same scheme for the mica sheet with tuoyuans and countT, with the comparison written the
        // other way round.
        if (isMove02)
        {
            yunmupianStepCount++;
            yunmupian.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 1.1f;
            yunmupian.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = tuoyuans[countT - 1];
            if (countT < 48)
            {
                if (yunmupianStepCount % 7 == 0)
                {
                    countT++;
                }
                yunmupian.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                yunmupian.transform.position = new Vector3(0.455f, 0.004f, 0);
                isBaifang02 = false;
            }
        }
        else
        {
            yunmupian.transform.GetChild(1).GetChild(0).GetComponent<Animator>().speed = 0;
        }
    }
    private void OnDestroy()
    {
        // Restores the physics step when the scene is torn down, matching the value Update sets.
        Time.fixedDeltaTime = 0.02f;
    }
    public void OnApplicationQuit()//unity程序退出时调用
    {

    }
}
