/*
 * Runs a falling-ruler catch trial. A press of the start button resets the ruler and hand, shows a
 * 3.3-second countdown and, after a further delay, lets the ruler fall under gravity; a second
 * press closes the hand. StartDrop handles both presses, and Update drives the countdown, the
 * gravity switch, the fall timer and the miss check, sharing state through the static timing
 * fields and isStart. The current phase is read back from the start button's label, so every exit
 * path must restore that label and isStart together. Results show a fall time from the drop
 * distance as t = sqrt(d / 4.9), and prompts go through TiShiCtrl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StartButton : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 startPosition;
    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this component's Start.
    /// </summary>
    public static StartButton instance;

    public Transform gangchi;
    public Transform jinggao;
    public Transform chengji;
    public Transform vrchengji;

    public Transform countDown;
    public Transform vrcountDown;
    public Transform success;
    public Transform defeat;
    public Transform restart;
    public Transform noResetPosition;
    public Transform buzhou1;
    public Transform buzhou2;

    /// <summary>
    /// Seconds after dropStartTime before gravity is switched on; set in StartDrop.
    /// </summary>
    public static float stopRandomTime;//停留多久时松手
    /// <summary>
    /// Frame time summed while gravity is on; 0 at release means the fall never began.
    /// </summary>
    public static float catchTime;//抓钩子时间

    //3秒等时间
    public static float countDownNum;
    //开始时间
    public static float countStartTime;
    //掉落时间
    public static float dropStartTime;

    /// <summary>
    /// Ruler height minus hand height plus a fixed 0.23, taken at start; both the catch test and
    /// the miss test compare the fall distance against it.
    /// </summary>
    public static float handToTopChi;//手到尺子顶部
    public Text startText;
    public Text vrstartText;
    public Text chengjiText;
    public Text vrchengjiText;
    public Text countDownText;
    public Text vrcountDownText;
    private Rigidbody gangchiRigid;

    /// <summary>
    /// True from the start press until release, a miss or an abort; Update only times and checks
    /// the fall while it is true.
    /// </summary>
    public bool isStart;
    public bool catched;

    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text resetButtonText;
    public Text vrresetButtonText;
    public Text restartButtonText;
    public Text vrrestartButtonText;
    public Text infoText;
    public Text vrinfoText;

    /// <summary>
    /// 切换界面语言
    /// </summary>
    public void ChangeLanguage()
    {
        // The "20040" text doubles as the idle label StartDrop compares against, so startText must
        // be set from this same entry for the button to work.
        releaseButtonText.text = Lab3D.languagesDic["20040"];
        vrreleaseButtonText.text = Lab3D.languagesDic["20040"];
        resetButtonText.text = Lab3D.languagesDic["20080"];
        vrresetButtonText.text = Lab3D.languagesDic["20080"];
        restartButtonText.text = Lab3D.languagesDic["20130"];
        vrrestartButtonText.text = Lab3D.languagesDic["20130"];

        infoText.text = Lab3D.languagesDic["20150"];
        vrinfoText.text = Lab3D.languagesDic["20150"];
    }


    // Start is called before the first frame update
    void Start()
    {
        ChangeLanguage();
        instance = this;
        startPosition = gangchi.position;


        // Replaces any inspector-assigned Text with the first child's Text.
        chengjiText = chengji.GetChild(0).GetComponent<Text>();
        vrchengjiText = vrchengji.GetChild(0).GetComponent<Text>();
        countDownText = countDown.GetComponent<Text>();
        vrcountDownText = vrcountDown.GetComponent<Text>();

        chengji.gameObject.SetActive(false);
        vrchengji.gameObject.SetActive(false);
        gangchiRigid = gangchi.GetComponent<Rigidbody>();

        // Nonzero so Update keeps the countdown branch alive until StartDrop sets a real
        // countStartTime.
        countDownNum = 3.3f;

        BuZhouYi();
    }

    /// <summary>
    /// 控制松手与停止
    /// </summary>
    public void StartDrop()
    {
        // The phase is taken from the label; any other label text makes this method do nothing.
        if (startText.text == Lab3D.languagesDic["20040"])
        {
            //停止状态
            if (isStart == false)
            {
                // A ruler not at its recorded rest position blocks the start with a prompt.
                if (GangChi.instance.transform.position != GangChi.instance.originalPosition)
                {
                    TiShiKeDuChiWeiZhiWeiChongZhi();
                    return;
                }

                BuZhouEr();
                TiShiXiaLuo();
                catchTime = 0;

                // Layer 0 for both the ruler and the hand; the release branch sets the hand back
                // to layer 0 as well.
                gangchi.gameObject.layer = 0;
                phy_zenvano_005_HandCtrl.instance.gameObject.layer = 0;

                // Gravity stays off through the countdown and the wait; Update turns it on later.
                gangchi.GetComponent<Rigidbody>().useGravity = false;//取消重力

                //钢尺置零
                gangchiRigid.velocity = Vector3.zero;
                gangchiRigid.angularVelocity = Vector3.zero;

                gangchi.rotation = GangChi.instance.originalRotation;
                // Snapshot that Update compares with originalPosition to abort if the ruler is
                // moved before it drops.
                startPosition = gangchi.position;

                countDownNum = 3.3f;
                //倒计时
                countStartTime = Time.realtimeSinceStartup;
                //总时间需+3秒
                dropStartTime = countStartTime + countDownNum;
                countDown.gameObject.SetActive(true);
                vrcountDown.gameObject.SetActive(true);
                // Delay after the countdown before the ruler drops.
                stopRandomTime = Random.Range(1, 2);

                startText.text = Lab3D.languagesDic["20100"];
                vrstartText.text = Lab3D.languagesDic["20100"];

                handToTopChi = GangChi.instance.transform.position.y - phy_zenvano_005_HandCtrl.instance.transform.position.y + 0.23f;
                isStart = !isStart;

                phy_zenvano_005_HandCtrl.instance.transform.rotation = phy_zenvano_005_HandCtrl.instance.shouOriginalRotation;
                phy_zenvano_005_HandCtrl.instance.finger0.localRotation = phy_zenvano_005_HandCtrl.instance.finger0OriginalRotation;
                phy_zenvano_005_HandCtrl.instance.finger1.localRotation = phy_zenvano_005_HandCtrl.instance.finger1OriginalRotation;
                phy_zenvano_005_HandCtrl.instance.finger11.localRotation = phy_zenvano_005_HandCtrl.instance.finger11OriginalRotation;
                phy_zenvano_005_HandCtrl.instance.transform.position = new Vector3(instance.gangchi.position.x + 0.135f, phy_zenvano_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z);

                // Required: the label now reads "20100", so without this return the release block
                // below would run in the same call and end the trial at once.
                return;
            }
        }

        if (startText.text == Lab3D.languagesDic["20100"])
        {
            //松手
            if (isStart)
            {
                BuZhouYi();
                isStart = !isStart;

                startText.text = Lab3D.languagesDic["20040"];
                vrstartText.text = Lab3D.languagesDic["20040"];

                // Release before gravity was enabled: the trial ends with a prompt and no result.
                if (catchTime == 0f)
                {
                    TiShiGangChiWeiXiaLuo();

                    countDown.gameObject.SetActive(false);
                    vrcountDown.gameObject.SetActive(false);

                    //按压事件
                    ResetPositionButton.instance.resetPosition.gameObject.SetActive(false);

                    return;
                }

                // Caught if the ruler has fallen no farther than the hand-to-top distance.
                // Example: handToTopChi 0.3 and a 0.2 fall succeed and show sqrt(0.2 / 4.9) ≈
                // 0.202.
                if (handToTopChi >= GangChi.instance.originalPosition.y - gangchi.transform.position.y)
                {
                    //钢尺置零
                    gangchiRigid.velocity = Vector3.zero;
                    gangchiRigid.angularVelocity = Vector3.zero;

                    gangchi.rotation = GangChi.instance.originalRotation;
                    gangchi.GetComponent<Rigidbody>().useGravity = false;//取消重力

                    TiShiZhuaChiChengGong();

                    startText.text = Lab3D.languagesDic["20040"];
                    vrstartText.text = Lab3D.languagesDic["20040"];

                    chengji.gameObject.SetActive(true);
                    vrchengji.gameObject.SetActive(true);
                    chengjiText.text = string.Format("下落时长为{0}厘米", Mathf.Sqrt((GangChi.instance.originalPosition.y - gangchi.transform.position.y) / 4.9f));
                    vrchengjiText.text = string.Format("下落时长为{0}厘米", Mathf.Sqrt((GangChi.instance.originalPosition.y - gangchi.transform.position.y) / 4.9f));

                    catchTime = 0;
                    // The catch point becomes the new rest position, which the next start check at
                    // the top of this method compares against.
                    GangChi.instance.originalPosition = gangchi.transform.position;
                }

                // Closed-hand pose, placed at a fixed offset beside the ruler.
                phy_zenvano_005_HandCtrl.instance.transform.rotation = phy_zenvano_005_HandCtrl.instance.shouClickRotation;
                phy_zenvano_005_HandCtrl.instance.finger0.localRotation = phy_zenvano_005_HandCtrl.instance.finger0ClickRotation;
                phy_zenvano_005_HandCtrl.instance.finger1.localRotation = phy_zenvano_005_HandCtrl.instance.finger1ClickRotation;
                phy_zenvano_005_HandCtrl.instance.finger11.localRotation = phy_zenvano_005_HandCtrl.instance.finger11ClickRotation;
                phy_zenvano_005_HandCtrl.instance.transform.position = new Vector3(gangchi.position.x + 0.11f, phy_zenvano_005_HandCtrl.instance.transform.position.y, GangChi.instance.transform.position.z - 0.073f);

                catched = true;
                ShowLine.UseObj = null;

                phy_zenvano_005_HandCtrl.instance.gameObject.layer = 0;  //恢复手的PHY
            }
        }
    }

    /// <summary>
    /// Started by name in Update, so renaming it breaks that call without a compile error.
    /// </summary>
    IEnumerator NoResetPosition()
    {
        yield return new WaitForSeconds(3);

        noResetPosition.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each of these coroutines hides one prompt object after a fixed delay.
    /// </summary>
    IEnumerator JingZenvanoStay()
    {
        yield return new WaitForSeconds(3);

        jinggao.gameObject.SetActive(false);
    }

    IEnumerator Success()
    {
        yield return new WaitForSeconds(3);

        success.gameObject.SetActive(false);
    }

    IEnumerator Defeat()
    {
        yield return new WaitForSeconds(5);

        defeat.gameObject.SetActive(false);
    }
    void Update()
    {
        //倒计时过程
        if (countDownNum <= 0f)
        {
            countDown.gameObject.SetActive(false);
            vrcountDown.gameObject.SetActive(false);
        }
        else if (countDown.gameObject.activeSelf)
        {
            // Forced off every countdown frame in case anything switched it on.
            gangchi.GetComponent<Rigidbody>().useGravity = false;//取消重力

            // Real time rather than scaled time, so pausing Time.timeScale does not stop the
            // countdown. Example: 1.0 s after countStartTime it shows 2.3.
            countDownNum = 3.3f - (Time.realtimeSinceStartup - countStartTime);
            countDownText.text = string.Format("{0}", countDownNum);
            vrcountDownText.text = string.Format("{0}", countDownNum);

            // Moving the ruler during the countdown aborts the trial and hides the warning after 3
            // seconds.
            if (startPosition != GangChi.instance.originalPosition)
            {
                countDown.gameObject.SetActive(false);
                vrcountDown.gameObject.SetActive(false);

                StartCoroutine("NoResetPosition");

                startText.text = Lab3D.languagesDic["20040"];
                vrstartText.text = Lab3D.languagesDic["20040"];
                isStart = false;

                TiShiGangChiYiDong();
            }
        }

        // True until stopRandomTime seconds past dropStartTime; during that wait a moved ruler
        // also aborts the trial.
        if (stopRandomTime > Time.realtimeSinceStartup - dropStartTime)
        {
            if (isStart && !countDown.gameObject.activeSelf)
            {
                if (startPosition != GangChi.instance.originalPosition)
                {
                    TiShiGangChiYiDong();

                    startText.text = Lab3D.languagesDic["20040"];
                    vrstartText.text = Lab3D.languagesDic["20040"];
                    isStart = false;
                }
            }
        }
        else
        {
            if (isStart && !countDown.gameObject.activeSelf)
            {
                // Once the wait ends, the ruler falls and catchTime grows by each frame's
                // deltaTime.
                gangchi.GetComponent<Rigidbody>().useGravity = true;//开启重力

                catchTime += Time.deltaTime;
            }
        }

        // Miss test: the free-fall distance 4.905 * gScale * t² has passed the hand. Example:
        // gScale 1 and handToTopChi 0.3 miss once catchTime exceeds about 0.247 s.
        if (handToTopChi < 4.905f * phy_zenvano_005.instance.gScale * catchTime * catchTime)
        {
            // catchTime is not cleared here, so the test stays true on later frames; only isStart
            // keeps this block from repeating.
            if (isStart)
            {
                TiShiZhuaChiShiBai();

                chengji.gameObject.SetActive(true);
                vrchengji.gameObject.SetActive(true);
                // The shown value is the time to fall the full hand-to-top distance.
                chengjiText.text = string.Format("下落时长为{0}厘米", Mathf.Sqrt(handToTopChi / 4.9f));
                vrchengjiText.text = string.Format("下落时长为{0}厘米", Mathf.Sqrt(handToTopChi / 4.9f));

                BuZhouYi();

                startText.text = Lab3D.languagesDic["20040"];
                vrstartText.text = Lab3D.languagesDic["20040"];
                isStart = false;
            }
        }
    }

    /// <summary>
    /// Each prompt helper shows one dictionary entry through TiShiCtrl with a fixed duration
    /// argument.
    /// </summary>
    void TiShiZhuaChiChengGong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20050"], 3);
    }

    void TiShiXiaLuo()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20060"], 3);
    }

    void TiShiKeDuChiWeiZhiWeiChongZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20070"], 3);
    }

    void TiShiZhuaChiShiBai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20080"], 3);
    }

    void TiShiGangChiWeiXiaLuo()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20090"], 5);
    }

    void TiShiGangChiYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["20100"], 4);
    }

    /// <summary>
    /// Step-one guidance, shown at startup and after every finished or missed trial.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["20110"], Lab3D.languagesDic["20120"]);
    }
    /// <summary>
    /// Static, yet it still depends on TiShiCtrl.instance existing.
    /// </summary>
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["20130"], Lab3D.languagesDic["20140"]);
    }


    /// <summary>
    /// Hides the restart prompt after 2 seconds.
    /// </summary>
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(2);

        restart.gameObject.SetActive(false);
    }
}
