/*
 * Turns the transform two levels above this object (its pivot) so the object swings toward a
 * target angle, max_angle. The target comes from this object's signed charge current_daidian, the
 * charges on the daqiu (phy_zenvano_025_Qiuti) and qudianqi (phy_zenvano_025_Qudianqi) components,
 * and their distances. Update copies those charges and distances into private fields for
 * FixedUpdate to use. It also runs the averaging exchange methods once either body is within a
 * small contact distance. Two enums, one per source, decide when a pull starts, ends and settles.
 * ShouMove starts a motion of shou that Update plays out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Phase for daqiu. FixedUpdate moves None to Xiyin when daqiu comes into range and Xiyin to
/// Qingling when it leaves. Qingling then becomes Finsh or None, depending on this object's charge.
/// Update sets Finsh after a contact exchange, and a zero charge sends Finsh back to None.
/// </summary>
public enum GanDianState
{
    None,
    Xiyin,
    Qingling,
    Finsh
}

/// <summary>
/// Phase for qudianqi, kept apart from GanDianState so both sources can pull in the same step; its
/// pull value is Xinyin.
/// </summary>
public enum QuDianBangState
{
    None,
    Xinyin,
    Qingling,
    Finsh
}

public partial class phy_zenvano_025_Xiaoqiu : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 bigBall;
    Vector3 qudianqiDis;
    Vector3 smallBall;
    /// <summary>
    /// Signed. Its sign picks the branch in every exchange method and in the attract or repel logic
    /// of FixedUpdate.
    /// </summary>
    public float current_daidian;   //当前带电量
    [HideInInspector]
    public const float max_dianliang = 30;  //最大带电量
    public bool isChongdian;    //是否充电完成
    public Pro chongdian_dianhe; //充电正负
    public Transform qidianji;  //起电机类
    public Transform xuanguaxian;   //悬挂线的transform

    public float num;
    public int isTouch;

    public GameObject daqiu;    //大球
    public GameObject qudianqi; //取电器
    public GameObject tiejiatai;    ///铁架台对象
    public GameObject capy_xiaoqiu;
    public GanDianState gandianState;  //感应状态枚举
    public QuDianBangState qudianbangState; //取电棒状态枚举
    /// <summary>
    /// Target deflection in degrees, made of max_angleBall plus max_angleBang; the pivot is set to
    /// a z Euler angle of -max_angle.
    /// </summary>
    public float max_angle; //最大角度
    public float max_angleBall; //小球最大偏角度
    public float max_angleBang; //取电棒最大偏角度
    public bool isQudianqi;
    public bool isBigBall;
    public bool isFufangxiang;  //是否是负方向偏
    public GameObject xiaoqiu_xuying;    //小球残影
    /// <summary>
    /// True while a xiaoqiu_xuying copy made by SetPosition exists.
    /// </summary>
    public bool isFlag; //是否出现小球残影s
    public float smallBall_dianhe;   //小球电量
    public float bigBall_dianhe;     //大球电量

    /// <summary>
    /// Degrees handed to RotateAround on each physics step while a pull phase is active: ±0.1 while
    /// the line is short of the target, 0 once it has passed it.
    /// </summary>
    private float rotateSpeed;  //取电棒旋转时间
   
    public GameObject shou;
    /// <summary>
    /// Set to 1 by ShouMove while shou moves in; Update sets it back to 0 and starts the return leg
    /// through isDisappear.
    /// </summary>
    private int isTrue;
    private bool isDisappear;
    /// <summary>
    /// This field and the five below are filled by Update, so FixedUpdate works with the values
    /// from the latest Update.
    /// </summary>
    private float qiuti_current_daidian;
    private float qiuti_max_dianliang;
    private float disDX;
    private float distanceDX;
    private float qudianqi_current_daidian;
    private float qudianqi_max_dianliang;
    private float disXQ;
    /// <summary>
    /// Set when the charges differ in sign and the two bodies are within 0.1 units; FixedUpdate
    /// then aims the pivot straight at daqiu instead of applying max_angle.
    /// </summary>
    public bool isMove;
    private bool isBangMove;
    private bool isFu;

    private void Start()
    {
        // Captures the position of qudianqi once, at start.
        qudianqiDis = qudianqi.transform.position;
    }

    private void Update()
    {
        qiuti_current_daidian = daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
        // Fixed at 100 rather than read from daqiu, so FixedUpdate scales the charge of daqiu
        // against 100 when it blends smallBall_max_daidian.
        qiuti_max_dianliang = 100;
        disDX = Vector3.Distance(daqiu.transform.position, this.transform.position);  //小球与大球的距离
        qudianqi_current_daidian = qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian;    //获取取电器当前带电量
        qudianqi_max_dianliang = qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().max_dianliang;
        disXQ = Vector3.Distance(this.transform.position, qudianqi.transform.position);   //和取电器的距离

        // Translate moves shou along its own axes at 0.65 units/s on x and -0.5 on y. ShouMove
        // places it 0.237 left of this object, so with no rotation it stops after about 0.137 on x
        // (roughly 0.21 s), once within 0.1 of this object's x.
        if (isTrue == 1)
        {
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);    //手向右下移动
            if (this.transform.position.x - shou.transform.position.x <= 0.1f)
            {
                isTrue = 0;
                isDisappear = true;
            }
        }
        // Return leg reverses the same motion until shou is at least 0.2 left of this object, then
        // hides it, so each ShouMove plays one pass in and out.
        if (isDisappear)
        {
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);    //手向左上移动
            if (this.transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
        // Runs on every frame the distance stays within 0.03. Once both charges equal their
        // average, a repeat exchange leaves them unchanged; e.g. 10 and 0 become 5 and 5 on the
        // first frame.
        if (disXQ <= 0.03f)
        {
            if (current_daidian != 0 || qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian != 0)
            {
                ExchangeDianheQ(this, qudianqi.GetComponent<phy_zenvano_025_Qudianqi>());   //小球与取电器电量交换
                qudianbangState = QuDianBangState.Finsh;
            }
        }
        // Same contact rule for daqiu at 0.0607. Finsh hands the pair to the block of FixedUpdate
        // that handles two charged bodies.
        if (disDX <= 0.0607f)
        {
            if (current_daidian != 0 || daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian != 0)
            {
                ExchangeDianhe(this, daqiu.GetComponent<phy_zenvano_025_Qiuti>());   // 交换小球与大球电量
                gandianState = GanDianState.Finsh;
            }
        }
        // Signed x gap. A negative value means this object has passed to the larger-x side of
        // daqiu, which FixedUpdate answers with a charge exchange.
        distanceDX = daqiu.transform.position.x - this.transform.position.x;    //和大球的距离
    }

    private void FixedUpdate()
    {
        // Pull range for an uncharged object: 0.1 when daqiu is neutral, growing to 0.2 at a daqiu
        // charge of 100, so 50 gives 0.15. Mathf.Lerp clamps its factor, so a negative daqiu
        // charge gives 0.1.
        float smallBall_max_daidian = Mathf.Lerp(0.1f, 0.2f, qiuti_current_daidian / qiuti_max_dianliang);  //大球电量，产生线性差值（蠕动）
        // Range used when this object is charged and daqiu is not; e.g. a charge of 15 against 30
        // gives 0.15.
        float bigBall_max_daidian = Mathf.Lerp(0.1f, 0.2f, current_daidian / max_dianliang);
        // Range from 0.06 to 0.1 for qudianqi, scaled by the charge of qudianqi; tys below is
        // scaled by this object's own charge instead.
        float ups = Mathf.Lerp(0.06f, 0.1f, qudianqi_current_daidian / qudianqi_max_dianliang);
        float tys = Mathf.Lerp(0.06f, 0.1f, current_daidian / max_dianliang);

        // This object has no charge here, so any pull depends only on the charge of the charged
        // source and the gap to it.
        if (current_daidian == 0)    //如果小球当前电量为0
        {
            // With no charge left, a settled Finsh phase has nothing to act on, so it is reset and
            // the angle zeroed before the range checks below.
            if (qudianbangState == QuDianBangState.Finsh)
            {
                qudianbangState = QuDianBangState.None;
                max_angle = 0;
            }
            if (gandianState == GanDianState.Finsh)
            {
                gandianState = GanDianState.None;
                max_angle = 0;
            }
            // The pull phase starts only from None, so a source that has settled at Finsh must be
            // reset above first.
            if (disDX <= smallBall_max_daidian && gandianState == GanDianState.None && qiuti_current_daidian != 0)
            {
                gandianState = GanDianState.Xiyin;
                isBigBall = true;
            }
            if (disXQ <= ups && qudianbangState == QuDianBangState.None && qudianqi_current_daidian != 0)
            {
                isQudianqi = true;
                qudianbangState = QuDianBangState.Xinyin;
            }
            if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
            {
                // Grows with the square of the charge of daqiu over the square of the x gap times
                // 100. E.g. charge 20 and gap 0.1 give atan2(200, 100) ≈ 1.107, times 15 ≈ 16.6,
                // so the result is about -16.6. Squaring dx makes the sign the same on either
                // side; sizes below 0.005 are snapped to 0.
                if (isBigBall && disDX <= smallBall_max_daidian)
                {
                    float half = qiuti_current_daidian / 2;
                    float product = half * qiuti_current_daidian;
                    float dx = (daqiu.transform.position.x - this.transform.position.x) * 100;
                    max_angleBall = -Mathf.Atan2(product, dx * dx) * 15;    //小球最大偏角度
                    if (Mathf.Abs(max_angleBall) < 0.005f)
                    {
                        max_angleBall = 0;
                    }
                }
                else
                {
                    max_angleBall = 0;
                }
                if (isQudianqi && disXQ <= ups)
                {
                    // Same size formula for qudianqi, but the sign follows the side: dx > 0 gives
                    // a negative angle and dx < 0 a positive one. At dx exactly 0 the previous
                    // max_angleBang is kept.
                    float half = qudianqi_current_daidian / 2;
                    float product = half * qudianqi_current_daidian;
                    float dx = (qudianqi.transform.position.x - this.transform.position.x) * 100;
                    if (dx > 0)
                    {
                        max_angleBang = -Mathf.Atan2(product, dx * dx) * 15;    //取电棒最大偏角度
                    }
                    else if (dx < 0)
                    {
                        max_angleBang = Mathf.Atan2(product, dx * dx) * 15;
                    }
                }
                else
                {
                    max_angleBang = 0;
                }
                max_angle = max_angleBall + max_angleBang;
                // Rotates by the rotateSpeed chosen on the previous step, so the pivot creeps 0.1
                // degrees per step and reacts to the checks below one step late.
                base.transform.parent.parent.RotateAround(base.transform.parent.parent.position, base.transform.parent.parent.forward, rotateSpeed);
                float xianAngle = Vector3.Angle(Vector3.down, this.transform.position - this.transform.parent.parent.position);   //悬挂线与竖直方向的夹角
                // A zero target snaps the pivot upright and stops the creep at once.
                if (max_angle == 0)
                {
                    base.transform.parent.parent.localEulerAngles = new Vector3(0, 0, 0);
                    rotateSpeed = 0;
                }
                // Vector3.Angle is unsigned, so it is compared with the size of max_angle and the
                // turn direction comes from the sign. A positive target turns at -0.1 and a
                // negative one at +0.1 until the line passes it; at exact equality the speed is
                // left as it was.
                if (xianAngle < Mathf.Abs(max_angle))
                {
                    if ((gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin) && max_angle != 0)
                    {
                        if (max_angle > 0)
                        {
                            rotateSpeed = -0.1f;
                        }
                        else if (max_angle < 0)
                        {
                            rotateSpeed = 0.1f;
                        }
                    }
                }
                else if (xianAngle > Mathf.Abs(max_angle))
                {
                    if ((gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin) && max_angle != 0)
                    {
                        rotateSpeed = 0;
                    }
                }
                // Leaving the range of daqiu takes the max_angleBall term out of max_angle and
                // moves to Qingling, which the end of FixedUpdate applies and resolves.
                if (disDX > smallBall_max_daidian && gandianState == GanDianState.Xiyin)
                {
                    max_angle -= max_angleBall;
                    max_angleBall = 0;
                    isBigBall = false;
                    gandianState = GanDianState.Qingling;
                }
                // Leaving the range of qudianqi: max_angleBang is added to max_angle if qudianqi
                // lies at smaller x and subtracted if at larger x, then it is zeroed and the phase
                // goes to Qingling.
                if (disXQ > ups && qudianbangState == QuDianBangState.Xinyin)
                {
                    if (qudianqi.transform.position.x - this.transform.position.x < 0)
                    {
                        max_angle += max_angleBang;
                    }
                    else if (qudianqi.transform.position.x - this.transform.position.x > 0)
                    {
                        max_angle -= max_angleBang;
                    }
                    isQudianqi = false;
                    max_angleBang = 0;
                    qudianbangState = QuDianBangState.Qingling;
                }
            }
            // Without charge, a xiaoqiu_xuying copy left by SetPosition is destroyed and the flag
            // cleared.
            if (isFlag)
            {
                Destroy(GameObject.Find("XiaoqiuXuying(Clone)"));
                isFlag = false;
            }
        }

        // Charged case: this object is pulled toward a neutral source in range; sources that carry
        // charge themselves are handled by the Finsh block further down.
        if (current_daidian != 0)
        {
            if (gandianState == GanDianState.None && qudianbangState == QuDianBangState.None)
            {
                // While both phases are idle, the pivot is held at the current target.
                base.transform.parent.parent.eulerAngles = new Vector3(0, 0, -max_angle);
            }
            // Starts the pull only if daqiu carries no charge; a charged daqiu goes through the
            // Finsh block instead.
            if (disDX <= bigBall_max_daidian && gandianState == GanDianState.None && daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian == 0)
            {
                gandianState = GanDianState.Xiyin;
                isBigBall = true;
            }
            if (disXQ <= tys && qudianbangState == QuDianBangState.None && qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian == 0)
            {
                isQudianqi = true;
                qudianbangState = QuDianBangState.Xinyin;
            }
            if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
            {
                if (isBigBall && disDX <= bigBall_max_daidian)
                {
                    // Same atan2 formula as above but driven by this object's own charge. E.g.
                    // charge 10 and a gap of 0.05 give atan2(50, 25) ≈ 1.107, so about -16.6
                    // degrees.
                    float half = current_daidian / 2;
                    float product = half * current_daidian;
                    float dx = (daqiu.transform.position.x - this.transform.position.x) * 100;
                    max_angleBall = -Mathf.Atan2(product, dx * dx) * 15;
                }
                else
                {
                    max_angleBall = 0;
                }
                // The qudianqi term also uses this object's charge, not the charge of qudianqi,
                // with the same side-dependent sign.
                if (isQudianqi && disXQ <= tys)
                {
                    float half = current_daidian / 2;
                    float product = half * current_daidian;
                    float dx = (qudianqi.transform.position.x - this.transform.position.x) * 100;
                    if (dx > 0)
                    {
                        max_angleBang = -Mathf.Atan2(product, dx * dx) * 15;
                    }
                    else if (dx < 0)
                    {
                        max_angleBang = Mathf.Atan2(product, dx * dx) * 15;
                    }
                }
                else
                {
                    max_angleBang = 0;
                }
                max_angle = max_angleBall + max_angleBang;
                base.transform.parent.parent.RotateAround(base.transform.parent.parent.position, base.transform.parent.parent.forward, rotateSpeed);
                float xianAngle = Vector3.Angle(Vector3.down, this.transform.position - this.transform.parent.parent.position);   //悬挂线与竖直方向的夹角
                if (xianAngle < Mathf.Abs(max_angle))
                {
                    if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
                    {
                        if (max_angle > 0)
                        {
                            rotateSpeed = -0.1f;
                        }
                        else if (max_angle < 0)
                        {
                            rotateSpeed = 0.1f;
                        }
                    }
                }
                else if (xianAngle > Mathf.Abs(max_angle))
                {
                    if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
                    {
                        rotateSpeed = 0;
                    }
                }
                if (disDX > bigBall_max_daidian && gandianState == GanDianState.Xiyin)
                {
                    max_angle -= max_angleBall;
                    max_angleBall = 0;
                    isBigBall = false;
                    gandianState = GanDianState.Qingling;
                }
                // Passing to the larger-x side of daqiu clears the target and shares the charges.
                if (distanceDX < 0)   //如果小球在大球的右边
                {
                    max_angle = 0;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_zenvano_025_Qiuti>());
                }
                if (disXQ > tys && qudianbangState == QuDianBangState.Xinyin)
                {
                    if (qudianqi.transform.position.x - this.transform.position.x < 0)
                    {
                        max_angle += max_angleBang;
                    }
                    else if (qudianqi.transform.position.x - this.transform.position.x > 0)
                    {
                        max_angle -= max_angleBang;
                    }
                    isQudianqi = false;
                    max_angleBang = 0;
                    qudianbangState = QuDianBangState.Qingling;
                }
            }
        }

        // Both sides charged and settled: the target now comes from the product of the two
        // charges, so like and unlike charges tilt the pivot in opposite directions.
        if (current_daidian != 0 && (gandianState == GanDianState.Finsh || qudianbangState == QuDianBangState.Finsh))
        {
            if (qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian != 0)
            {
                // chargeQ is positive for like charges and negative for unlike ones; atan2 keeps
                // that sign, so angleQ carries it too.
                float chargeQ = current_daidian * qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian;
                float dxQ = qudianqi.gameObject.transform.position.x - this.transform.position.x;
                float juliQ = Vector3.Distance(qudianqi.gameObject.transform.position, this.transform.position);
                float juliQcm = Mathf.Abs(juliQ) * 100;
                // Full strength below juliQcm 35, a linear fade to 0 between 35 and 40, and 0 from
                // 45 up; between 40 and 45 the clamped Lerp already yields 0.
                if (juliQcm < 45)
                {
                    // E.g. charges 10 and 10 at juliQcm 20 give atan2(100, 400) ≈ 0.245, times 3 ≈
                    // 0.73 degrees.
                    float angleQ = Mathf.Atan2(chargeQ, juliQcm * juliQcm) * 3;
                    if (juliQcm < 35)
                    {
                        // Across the four cases the result's sign equals the sign of chargeQ ×
                        // dxQ. A zero dxQ or chargeQ matches no case and keeps the previous
                        // max_angleBang.
                        if (chargeQ > 0 && dxQ > 0)
                        {
                            max_angleBang = angleQ;
                        }
                        else if (chargeQ > 0 && dxQ < 0)
                        {
                            max_angleBang = -angleQ;
                        }
                        else if (chargeQ < 0 && dxQ < 0)
                        {
                            max_angleBang = -angleQ;
                        }
                        else if (chargeQ < 0 && dxQ > 0)
                        {
                            max_angleBang = angleQ;
                        }
                    }
                    else
                    {
                        if (chargeQ > 0 && dxQ > 0)
                        {
                            // Fade factor (juliQcm - 35) / 5: 37.5 gives half of the start value
                            // and 40 gives 0.
                            max_angleBang = Mathf.Lerp(angleQ, 0, Mathf.Abs(juliQcm - 35) / 5);
                        }
                        else if (chargeQ < 0 && dxQ > 0)
                        {
                            max_angleBang = Mathf.Lerp(angleQ, 0, Mathf.Abs(juliQcm - 35) / 5);
                        }
                        else if (chargeQ < 0 && dxQ < 0)
                        {
                            max_angleBang = Mathf.Lerp(-angleQ, 0, Mathf.Abs(juliQcm - 35) / 5);
                        }
                        else if (chargeQ > 0 && dxQ < 0)
                        {
                            // With the rod on the left the fade starts from -angleQ, and on the right
                            // from +angleQ.
                            max_angleBang = Mathf.Lerp(-angleQ, 0, Mathf.Abs(juliQcm - 35) / 5);
                        }
                    }
                }
                else if (juliQcm >= 45)
                {
                    max_angleBang = 0;
                }
            }
            else
            {
                max_angleBang = 0;
            }

            // Opposite signs. current_daidian is non-zero here, so the ≤ and ≥ act as strict
            // tests, and chargeD below is negative.
            if ((daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian > 0 && current_daidian <= 0) || (daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian < 0 && current_daidian >= 0))   //大小球电性相反，相互吸引
            {
                float chargeD = current_daidian * daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
                float juliD = Vector3.Distance(daqiu.gameObject.transform.position, this.transform.position);   //两球距离
                // Below 0.055 units the two are treated as touching: charges are shared and the
                // angle cleared.
                if (disDX < 0.055f)
                {
                    max_angle = 0;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_zenvano_025_Qiuti>());
                }
                float juliDcm = Mathf.Abs(juliD) * 100;
                // Beyond 0.1 the angle is computed from the charges; nearer than that, isMove
                // hands over to the direct pull further down.
                if (juliD > 0.1f)
                {
                    isMove = false;
                    if (juliDcm <= 40)
                    {
                        // Factor rising from 1 at juliDcm 40 to 5 at 0; e.g. 20 gives 3.
                        float xishu = Mathf.Lerp(1, 5, Mathf.Abs(40 - juliDcm) / 40);
                        // juliD is a distance and so is never negative, and chargeD is negative in
                        // this branch, so only the second test can match.
                        if ((chargeD > 0 && juliD > 0) || (chargeD < 0 && juliD < 0))
                        {
                            max_angleBall = Mathf.Atan2(chargeD, juliDcm * juliDcm) * 5 * xishu;
                        }
                        if ((chargeD < 0 && juliD > 0) || (chargeD > 0 && juliD < 0))
                        {
                            if (distanceDX < 0)
                            {
                                ExchangeDianhe(this, daqiu.GetComponent<phy_zenvano_025_Qiuti>());
                            }
                            else
                            {
                                // E.g. charges -10 and 50 at juliDcm 20: atan2(-500, 400) ≈
                                // -0.896, times 5 × 3 ≈ -13.4 degrees.
                                max_angleBall = Mathf.Atan2(chargeD, juliDcm * juliDcm) * 5 * xishu;
                            }
                        }
                    }
                    else
                    {
                        // Beyond 40 the unscaled angle fades over the next 10; the clamped Lerp
                        // gives 0 from 50 on.
                        max_angleBall = Mathf.Lerp(Mathf.Atan2(chargeD, juliDcm * juliDcm) * 5, 0, Mathf.Abs(juliDcm - 40) / 10);
                    }
                }
                else
                {
                    isMove = true;
                }
            }
            else if ((daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian > 0 && current_daidian >= 0) || (daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian < 0 && current_daidian <= 0))   //大小球电性相同，相互排斥
            {
                float chargeD = current_daidian * daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
                float xianJuli = Vector3.Distance(daqiu.gameObject.transform.position, xuanguaxian.position);
                float xianJuliCm = Mathf.Abs(xianJuli) * 100;
                if (xianJuliCm <= 60)
                {
                    if ((chargeD > 0 || chargeD < 0) && (xianJuli > 0 || xianJuli < 0))
                    {
                        // Linear in both the charge product and closeness; e.g. chargeD 500 at
                        // xianJuliCm 40 gives 500 × 20 / 27040 × 10 ≈ 3.7 degrees.
                        max_angleBall = chargeD * (60 - xianJuliCm) / 27040 * 10;
                    }
                }
                else
                {
                    // Past 60 the factor (60 - xianJuliCm) turns negative, so the result is held
                    // at 0.
                    max_angleBall = chargeD * (60 - xianJuliCm) / 27040 * 10;
                    if (max_angleBall <= 0)
                    {
                        max_angleBall = 0;
                    }
                }
            }
            else if (daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian == 0)
            {
                max_angleBall = 0;
                isMove = false;
            }

            max_angle = max_angleBall + max_angleBang;
            // Direct pull: the up axis of the pivot is aimed from daqiu toward the pivot, so its
            // down axis points at daqiu.
            if (isMove)
            {
                // Passing to the larger-x side of daqiu shares the charges here as well.
                if (distanceDX < 0)
                {
                    max_angle = 0;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_zenvano_025_Qiuti>());
                }
                base.transform.parent.parent.up = base.transform.parent.parent.position - daqiu.transform.position;   //悬挂线指向大球
                Vector3 daqiuPos = daqiu.gameObject.transform.position;
                // Distance in the x–y plane only. Below 0.045 the pull stops, the angle is
                // recomputed with a milder factor from 1 to 2, the pivot is set to it and isMove
                // is cleared.
                float pingmianJuli = Mathf.Sqrt((daqiuPos.x - this.transform.position.x) * (daqiuPos.x - this.transform.position.x) + (daqiuPos.y - this.transform.position.y) * (daqiuPos.y - this.transform.position.y));
                if (pingmianJuli < 0.045f)
                {
                    print(33);
                    float chargeD = daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian * current_daidian;
                    float juliD = Vector3.Distance(daqiu.gameObject.transform.position, this.transform.position);
                    float juliDcm = Mathf.Abs(juliD) * 100;
                    float xishu = Mathf.Lerp(1, 2, Mathf.Abs(40 - juliDcm) / 40);
                    if (chargeD < 0)
                    {
                        max_angleBall = Mathf.Atan2(chargeD, juliDcm * juliDcm) * 5 * xishu;
                    }
                    base.transform.parent.parent.eulerAngles = new Vector3(0, 0, -max_angle);
                    isMove = false;
                }
            }
            else
            {
                // Applies the target only while some source carries charge; with both neutral the
                // last pose is left untouched.
                if (daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian != 0 || qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian != 0)
                {
                    base.transform.parent.parent.eulerAngles = new Vector3(0, 0, -max_angle);
                }
            }
        }

        // Holds both phases at Finsh while a charged source is within range: xianJuliCm 62 for
        // daqiu and juliQcm 47 for qudianqi. These limits sit just past the 60 and 45 limits
        // above. Both phases return to None once every source is neutral or out of range.
        if (current_daidian != 0)
        {
            float xianJuli = Vector3.Distance(daqiu.gameObject.transform.position, xuanguaxian.position);
            float xianJuliCm = Mathf.Abs(xianJuli) * 100;
            float juliQ = Vector3.Distance(qudianqi.gameObject.transform.position, this.transform.position);
            float juliQcm = Mathf.Abs(juliQ) * 100;
            if ((daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian != 0 && xianJuliCm <= 62) || (qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian != 0 && juliQcm <= 47))
            {
                qudianbangState = QuDianBangState.Finsh;
                gandianState = GanDianState.Finsh;
            }
            if (gandianState == GanDianState.Finsh || qudianbangState == QuDianBangState.Finsh)
            {
                if ((daqiu.GetComponent<phy_zenvano_025_Qiuti>().current_daidian == 0 || xianJuliCm > 62) && (qudianqi.GetComponent<phy_zenvano_025_Qudianqi>().current_daidian == 0 || juliQcm > 47))
                {
                    qudianbangState = QuDianBangState.None;
                    gandianState = GanDianState.None;
                }
            }
        }

        // Qingling lasts one step: the pivot is set to the current target, then the phase becomes
        // Finsh if this object still carries charge, else None.
        if (gandianState == GanDianState.Qingling)
        {
            base.transform.parent.parent.eulerAngles = new Vector3(0, 0, -max_angle);
            gandianState = GanDianState.None;
            if (current_daidian != 0)
            {
                gandianState = GanDianState.Finsh;
            }
            else
            {
                gandianState = GanDianState.None;
            }
        }

        // Same one-step resolution for the qudianqi phase.
        if (qudianbangState == QuDianBangState.Qingling)
        {
            base.transform.parent.parent.eulerAngles = new Vector3(0, 0, -max_angle);
            qudianbangState = QuDianBangState.None;
            if (current_daidian != 0)
            {
                qudianbangState = QuDianBangState.Finsh;
            }
            else
            {
                qudianbangState = QuDianBangState.None;
            }
        }
    }
    /// <summary>
    /// 出现手，并把手放到小球旁边
    /// </summary>
    public void ShouMove()
    {
        shou.SetActive(true);
        // Places shou 0.237 left of and 0.141 above this object; isTrue makes Update move it in
        // and back out.
        shou.transform.position = new Vector3(this.transform.position.x - 0.237f, this.transform.position.y + 0.141f, this.transform.position.z);
        isTrue = 1;
    }
    /// <summary>
    /// 交换电量的方法
    /// </summary>
    /// <param name="xiaoqiu">小球</param>
    /// <param name="qidianji">感应取电器</param>
    /// <param name="pro">取电棒被摩擦的状态</param>
    private void ExchangeDian(phy_zenvano_025_Xiaoqiu xiaoqiu, phy_zenvano_025_Qidianji qidianji, Pro pro)
    {
        // Shares charge with one side of phy_zenvano_025_Qidianji: left_dianrong_dianliang for
        // Zheng, right_dianrong_dianliang for Fu. Fields are written on this instance.
        if (pro == Pro.Zheng)
        {
            if (current_daidian >= 0)
            {
                // The clamp keeps the total. E.g. 20 and 60 average 40, the excess is 10, so this
                // object gets 30 and the left side 50, still 80 in all.
                float average = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f; //将左电容与小球带电量进行平分
                if (average > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = average - excess;
                    qidianji.left_dianrong_dianliang = average + excess;
                }
                else
                {
                    current_daidian = average;
                    qidianji.left_dianrong_dianliang = average;
                }
            }
            else if (current_daidian < 0)
            {
                float average = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                // Sign-aware clamp: a negative average beyond -30 is split, e.g. -40 gives -30
                // here and -50 on the other side.
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = Mathf.Abs(average) - max_dianliang;
                    current_daidian = average > 0 ? average - excess : average + excess;
                    qidianji.left_dianrong_dianliang = average > 0 ? average + excess : average - excess;
                }
                else
                {
                    current_daidian = average;
                    qidianji.left_dianrong_dianliang = average;
                }
            }
        }
        else if (pro == Pro.Fu)     //如果当前正负状态为负时
        {
            if (current_daidian < 0)
            {
                // The size of the sum is halved and both sides are set negative; e.g. -10 and -50
                // give -30 each.
                float average = Mathf.Abs(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;   //将右电容与小球带电量进行平分
                if (average > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = -(average - excess);
                    qidianji.right_dianrong_dianliang = -(average + excess);
                }
                else
                {
                    current_daidian = -average;
                    qidianji.right_dianrong_dianliang = -average;
                }
            }
            else if (current_daidian >= 0)
            {
                float average = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = Mathf.Abs(average) - max_dianliang;
                    current_daidian = average > 0 ? average - excess : average + excess;
                    qidianji.right_dianrong_dianliang = average > 0 ? average + excess : average - excess;
                }
                else
                {
                    current_daidian = average;
                    qidianji.right_dianrong_dianliang = average;
                }
            }
        }
    }

    /// <summary>
    /// 小球接触取电器时电量交换方法（平分电量，超出最大带电量时超出部分由取电器负担)
    /// </summary>
    /// <param name="xiaoqiu">小球</param>
    /// <param name="qudianqi">取电器</param>
    public void ExchangeDianheQ(phy_zenvano_025_Xiaoqiu xiaoqiu, phy_zenvano_025_Qudianqi qudianqi)
    {
        // Sharing with qudianqi. The two sign checks are separate ifs, so the second also runs on
        // the values the first just wrote. When those are equal and not positive (both zero, or a
        // negative average), it writes the same numbers again.
        if (qudianqi.current_daidian >= 0)                 //如果取电器内为正电荷
        {
            if (current_daidian >= 0)
            {
                // E.g. 20 and 50 average 35. The excess of 5 leaves 30 here and 40 on qudianqi, so
                // the total of 70 is kept and qudianqi carries the surplus.
                float average = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (average > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = average - excess;
                    qudianqi.current_daidian = average + excess;
                }
                else
                {
                    current_daidian = average;
                    qudianqi.current_daidian = average;
                }
            }
            if (current_daidian < 0)
            {
                float average = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = average > 0 ? average - excess : -(average - excess);
                    qudianqi.current_daidian = average > 0 ? average + excess : -(average + excess);
                }
                else
                {
                    current_daidian = average;
                    qudianqi.current_daidian = average;
                }
            }
        }
        if (qudianqi.current_daidian <= 0)  //如果取电器内为负电荷
        {
            if (current_daidian <= 0)
            {
                // Both not positive: the sizes are averaged and the sign restored, e.g. -10 and
                // -30 give -20 each.
                float average = Mathf.Abs(current_daidian + qudianqi.current_daidian) * 0.5f;
                if (average > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = -(average - excess);
                    qudianqi.current_daidian = -(average + excess);
                }
                else
                {
                    current_daidian = -average;
                    qudianqi.current_daidian = -average;
                }
            }
            else if (current_daidian > 0)
            {
                // Mixed signs: the plain average may fall on either side of zero and both take it,
                // e.g. 10 and -30 give -10 each.
                float average = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = Mathf.Abs(average) - max_dianliang;
                    current_daidian = average > 0 ? average - excess : average + excess;
                    qudianqi.current_daidian = average > 0 ? average + excess : average - excess;
                }
                else
                {
                    current_daidian = average;
                    qudianqi.current_daidian = average;
                }
            }
        }
    }
    /// <summary>
    /// 小球和大球的电量交换（平分电量，超出最大带电量时超出部分由大球负担)
    /// </summary>
    /// <param name="xiaoqiu">小球</param>
    /// <param name="qiuti">大球</param>
    private void ExchangeDianhe(phy_zenvano_025_Xiaoqiu xiaoqiu, phy_zenvano_025_Qiuti qiuti)
    {
        // Same averaging with daqiu. In the negative branch the second check cannot match after
        // the first, because the first always leaves current_daidian at zero or below.
        if (qiuti.current_daidian >= 0)  //如果大球为正
        {
            if (current_daidian >= 0)
            {
                float average = (current_daidian + qiuti.current_daidian) * 0.5f;
                // At exactly 30 the excess is 0, so ≥ acts like >. E.g. 10 and 90 average 50,
                // giving 30 here and 70 on daqiu.
                if (average >= max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = average - excess;
                    qiuti.current_daidian = average + excess;
                }
                else
                {
                    current_daidian = average;
                    qiuti.current_daidian = average;
                }
            }
            else if (current_daidian < 0)
            {
                // Opposite signs: the average can fall on either side of zero; e.g. -20 and 60
                // give 20 each.
                float average = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = average > 0 ? average - excess : -(average - excess);
                    qiuti.current_daidian = average > 0 ? average + excess : -(average + excess);
                }
                else
                {
                    current_daidian = average;
                    qiuti.current_daidian = average;
                }
            }
        }
        else if (qiuti.current_daidian <= 0)   //如果大球为负
        {
            if (current_daidian <= 0)
            {
                float average = Mathf.Abs(current_daidian + qiuti.current_daidian) * 0.5f;
                if (average > max_dianliang)
                {
                    float excess = average - max_dianliang;
                    current_daidian = -(average - excess);
                    qiuti.current_daidian = -(average + excess);
                }
                else
                {
                    current_daidian = -average;
                    qiuti.current_daidian = -average;
                }
            }
            if (current_daidian > 0)
            {
                float average = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(average) > max_dianliang)
                {
                    float excess = Mathf.Abs(average) - max_dianliang;
                    current_daidian = average > 0 ? average - excess : average + excess;
                    qiuti.current_daidian = average > 0 ? average + excess : average - excess;
                }
                else
                {
                    current_daidian = average;
                    qiuti.current_daidian = average;
                }
            }
        }
    }
    /// <summary>
    /// 清除小球带电，1.2大球充点时，切换清除，2.归零清楚小球带电量，3.归零清除
    /// </summary>
    public void Qingchudianhe()
    {
        // Zeroes the charge and angle and uprights the pivot. Qingling lets the next FixedUpdate
        // apply the zero angle and, with no charge, settle the phase to None.
        gandianState = GanDianState.Qingling;
        current_daidian = 0f;
        max_angle = 0;
        base.transform.parent.parent.eulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// 小球产生残影
    /// </summary>
    public void SetPosition()
    {
        // With no deflection, any xiaoqiu_xuying copy found by name is destroyed and
        // phy_zenvano_025.JingZenvanoWuYiYi is called.
        if (max_angle == 0)
        {
            isFlag = false;
            Destroy(GameObject.Find("XiaoqiuXuying(Clone)"));
            phy_zenvano_025.JingZenvanoWuYiYi();
        }
        else
        {
            // When a copy already exists, the one found by name is destroyed before a new one is
            // made.
            if (isFlag)
            {
                Destroy(GameObject.Find("XiaoqiuXuying(Clone)"));
                smallBall = base.transform.position;
                bigBall = GameObject.Find("qiuti").transform.position;
                smallBall_dianhe = current_daidian;
                bigBall_dianhe = GameObject.Find("qiuti").GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
                GameObject thing = Instantiate(xiaoqiu_xuying);
                // The new copy is tinted white at 0.3 alpha and placed at this object's current
                // position.
                thing.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.3f);
                thing.transform.position = smallBall;
            }
            else
            {
                smallBall = base.transform.position;
                bigBall = GameObject.Find("qiuti").transform.position;
                smallBall_dianhe = current_daidian;
                bigBall_dianhe = GameObject.Find("qiuti").GetComponent<phy_zenvano_025_Qiuti>().current_daidian;
                // First copy: made the same way, and isFlag is set so the next call replaces it.
                GameObject thing = Instantiate(xiaoqiu_xuying);
                thing.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.3f);
                thing.transform.position = base.transform.position;
                isFlag = true;
            }
        }
    }
}
