/*
 * Drives a stopwatch object in the scene. Start finds its child parts and builds two paused,
 * reusable DOTween press animations, one for the start/stop button and one for the reset button.
 * FixedUpdate polls the shared mouse state and two collider layers to trigger start/stop or reset,
 * and turns the hands on every fixed step while the stopwatch runs. MianBiaoStartAndEnd checks
 * conditions on objects held by Instance018, toggles IsMiaoBiaoOpen and updates that object's
 * shared flags. Each press tween plays forward, then its completion callback plays it backwards,
 * so the button sinks and returns.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TimeCtrl : MonoBehaviour
{
    GameObject MiaoBiao;
    public GameObject MinHand;
    public GameObject SecHand;
    Transform OpenAndStop;
    Transform Reset;
    Transform ResetDown;
    /// <summary>
    /// True while the hands advance in FixedUpdate; it is toggled by MianBiaoStartAndEnd and
    /// cleared by a reset.
    /// </summary>
    public bool IsMiaoBiaoOpen;
    /// <summary>
    /// While true, MianBiaoStartAndEnd refuses to start and shows a prompt instead; a reset clears
    /// it.
    /// </summary>
    public bool IsNeedReset;
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Both tweens have auto-kill turned off so they can be replayed forward and backward for every
    /// press.
    /// </summary>
    Tweener ResetTween;
    Tweener OpenAndStopTween;

    /// <summary>
    /// A layer value of 8 on these objects marks a pending press; FixedUpdate sets the layer back
    /// to 0 after handling it, so each press acts once.
    /// </summary>
    public GameObject gmeOpenAndStopCollider;
    public GameObject gmeResetCollider;

    void Start()
    {
        MiaoBiao = GameObject.Find("MiaoBiao");
        MinHand = MiaoBiao.transform.Find("MinHand").gameObject;
        SecHand = MiaoBiao.transform.Find("SecHand").gameObject;
        OpenAndStop = MiaoBiao.transform.Find("OpenAndStop");
        Reset = MiaoBiao.transform.Find("Reset");
        ResetDown = MiaoBiao.transform.Find("ResetDown");
        // Moves the button to local y 0.145 over 0.2 s; it is paused so nothing plays until the
        // first press.
        OpenAndStopTween = OpenAndStop.transform.DOLocalMoveY(0.145f, 0.2f);
        OpenAndStopTween.SetAutoKill(false);
        OpenAndStopTween.Pause();
        // The target is ResetDown's local position as read here, so later moves of ResetDown do
        // not change the tween.
        ResetTween=Reset.transform.DOLocalMove(ResetDown.transform.localPosition, 0.2f, false);
        ResetTween.SetAutoKill(false);
        ResetTween.Pause();
        // This is a global setting and gives 100 fixed steps per second, which the hand speeds
        // below depend on.
        Time.fixedDeltaTime = 0.01f; //设置每帧时间
    }

    /// <summary>
    /// These flags are set true whenever mouseState is 0, and a press is only handled while they
    /// are true.
    /// </summary>
    bool isFirstDown1;
    bool isFirstDown2;
    void FixedUpdate()
    {
        if (Lab3D.mouseState == 1)
        {
            if (gmeOpenAndStopCollider.layer == 8)
            {
                if (isFirstDown1)
                {
                    MianBiaoStartAndEnd();
                    gmeOpenAndStopCollider.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
            if (gmeResetCollider.layer == 8)
            {
                if (isFirstDown2)
                {
                    // The completion callback plays the tween backwards, which returns the button
                    // to its start.
                    ResetTween.PlayForward();
                    ResetTween.OnComplete(ResetTweenBack);
                    IsMiaoBiaoOpen = false;
                    IsNeedReset = false;
                    // Reset stops the stopwatch, clears the reset requirement and zeroes both
                    // hands.
                    MinHand.transform.localEulerAngles = Vector3.zero;
                    SecHand.transform.localEulerAngles = Vector3.zero;
                    // The displayed time is only reset when its text object is visible.
                    if (Instance018.instances._phy_zenvano_018.Text_i.activeSelf)
                    {
                        Instance018.instances._phy_zenvano_018.ResetTime();
                    }
                    gmeResetCollider.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }
        // At 100 steps per second the second hand turns 12° per second, a full turn in 30 s; the
        // minute hand turns 0.4° per second.
        if (IsMiaoBiaoOpen)
        {
            SecHand.transform.localEulerAngles += new Vector3(0, 0, 0.12f);
            MinHand.transform.localEulerAngles += new Vector3(0, 0, 0.004f);
        }
        if (Lab3D.mouseState == 0)
        {
            isFirstDown1 = true;
            isFirstDown2 = true;
        }
    }
    /// <summary>
    /// 秒表的停止和开启
    /// </summary>
    public void MianBiaoStartAndEnd()
    {
        // The checks run in order, and each early return leaves the stopwatch state unchanged.
        if (Instance018.instances._phy_zenvano_018.gangzhichi1M.transform.position.x <= 0.5f)
        {
            phy_zenvano_018.TiShiYiKaiZhiChi();
            return;
        }
        if (Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x == 0)
        {
            return;
        }
        if (IsNeedReset)
        {
            phy_zenvano_018.TiShiMiaoBiaoFuWei();
            return;
        }
        //获取金属球到y轴的距离后判断
        if (Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x) <= 0.01
            && Instance018.instances._phy_zenvano_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
        {
            phy_zenvano_018.TiShiBanJingGuoXiao();
            return;
        }
        //动画状态取反
        IsMiaoBiaoOpen = !IsMiaoBiaoOpen;
        Instance018.instances._phy_zenvano_018.JinShuSphereRotate = IsMiaoBiaoOpen;
        Instance018.instances._phy_zenvano_018.JinShuSphereMove = false;
        Instance018.instances._phy_zenvano_018.IsEndRotate = !IsMiaoBiaoOpen;
        if (IsMiaoBiaoOpen)
        {
            // A new round image copy is created only when a record exists and the sphere's x
            // equals the value parsed from the last recorded table entry.
            if (Instance018.instances._DataCtrl018.RecordDataIndex >= 1
                && Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x == float.Parse(Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordDataIndex - 1].text))
            {
                Instance018.instances._phy_zenvano_018.CopyImage = Instantiate(Instance018.instances._phy_zenvano_018.ImageRound);
                Instance018.instances.ListImage.Add(Instance018.instances._phy_zenvano_018.CopyImage);
            }
            Instance018.instances._phy_zenvano_018.JinShuSphere.tag = "Hittable";
            Lab3D.UpdatePlayerAndPlayerControl();
            Instance018.instances._DataCtrl018.IsRecordData = false;
            // The start position is captured only when the sphere is unrotated, so a restart
            // mid-rotation keeps the earlier start.
            if (Instance018.instances._phy_zenvano_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
            {
                Instance018.instances._phy_zenvano_018.SphereStartPos = Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position;
            }
            Instance018.instances._phy_zenvano_018.StartRotation(false);    //让圆圈动起来
            Instance018.instances._phy_zenvano_018.Text_i.SetActive(true);
            Instance018.instances._phy_zenvano_018.time_text.gameObject.SetActive(true);
            Instance018.instances._phy_zenvano_018.Text_iVR.SetActive(true);
            Instance018.instances._phy_zenvano_018.time_textVR.gameObject.SetActive(true);
            if (Instance018.instances._phy_zenvano_018.JinShuSphere.transform.localEulerAngles == Vector3.zero)
            {
                // Scale is x / ImageScale on both axes; for example, x = 0.3 and ImageScale = 0.1
                // give a scale of 3.
                Instance018.instances._phy_zenvano_018.CopyImage.transform.localScale = new Vector3(
                    Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x / Instance018.instances._phy_zenvano_018.ImageScale,
                    Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x / Instance018.instances._phy_zenvano_018.ImageScale,
                    1);
                // Rounds |x| to five decimals by formatting and parsing; for example, -0.1234567
                // becomes 0.12346.
                Instance018.instances.RecordImageRoundR = float.Parse(Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x).ToString("#0.00000"));
            }
            // The sign of the start x picks the angle, θ or 360 − θ; when x is exactly 0, the
            // angle is left unchanged.
            if (Instance018.instances._phy_zenvano_018.SphereStartPos.x > 0)
            {
                //右侧 上层
                Instance018.instances._phy_zenvano_018.F_f.transform.localEulerAngles = new Vector3(0, 0, Instance018.instances._phy_zenvano_018.θ);
            }
            else if (Instance018.instances._phy_zenvano_018.SphereStartPos.x < 0)
            {
                //左侧 下层
                Instance018.instances._phy_zenvano_018.F_f.transform.localEulerAngles = new Vector3(0, 0, 360 - Instance018.instances._phy_zenvano_018.θ);     //指挥棒转回去
            }
            Instance018.instances._phy_zenvano_018.gangzhichi1M.GetComponent<BoxCollider>().enabled = false;     //指挥棒立刻不能拖动了
        }
        else
        {
            Instance018.instances._phy_zenvano_018.JinShuSphere.tag = "Hittable";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        // The button press animation runs for both start and stop.
        Instance018.instances._phy_zenvano_018.IsCopyImage = false;
        OpenAndStopTween.PlayForward();
        OpenAndStopTween.OnComplete(OpenAndStopTweenBack);
        // BuZhouSan runs only on the first press, because BuZhouFour guards it.
        if (!Instance018.instances.BuZhouFour)
        {
            phy_zenvano_018.BuZhouSan();
            Instance018.instances.BuZhouFour = true;
        }
        if (IsMiaoBiaoOpen)
        {
            // The button text is updated only when starting.
            Instance018.instances._phy_zenvano_018.EndRotataBtnText.text = Lab3D.languagesDic["E_01_K_68"];
            Instance018.instances._phy_zenvano_018.EndRotataBtnTextVR.text = Lab3D.languagesDic["E_01_K_68"];
        }
    }

    void OpenAndStopTweenBack()
    {
        OpenAndStopTween.PlayBackwards();
    }
    void ResetTweenBack()
    {
        ResetTween.PlayBackwards();
    }
}
