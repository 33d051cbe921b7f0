/*
 * Simulates an object that holds a signed charge and shares it with other scene objects by
 * averaging, with each share clipped to a limit. Each frame, Update first reads a rate from the
 * phy_zenvano_025_Qidianji component on qidianji. While a collision has set isChongdian and the
 * object is near zuochudian or youchudian, Update averages with that component's left or right
 * value and raises or lowers current_daidian at that rate. It then averages with qiuti or xiaoqiu
 * when they are close enough, and moves shou through an approach-and-retreat run that ShouMove
 * starts. Hint messages go out through static methods on phy_zenvano_025.
 */
using UnityEngine;
using UnityEngine.UI;


public class phy_zenvano_025_Qudianqi : MonoBehaviour
{
    /// <summary>
    /// 驱电器电荷量
    /// </summary>
    public float current_daidian;//驱电器电荷量
    /// <summary>
    /// 允许的最大电荷量
    /// </summary>
    public float max_dianliang;//允许的最大电荷量
    /// <summary>
    /// 驱电器是否进行充电操作
    /// </summary>
    public bool isChongdian;
    /// <summary>
    /// 充电的类型
    /// </summary>
    public Pro chongdian_dianhe;//正常充电负，电

    /// <summary>
    /// 起电机
    /// </summary>
    public Transform qidianji;//琉璃球--起电机

    /// <summary>
    /// Recomputed at the top of every Update, so a value set in the Inspector is overwritten; zero
    /// selects the branch that shares charge but adds none.
    /// </summary>
    public float num;//电动机的速度/电流/电工管的电阻

#pragma warning disable 0649        // Disable "field is never assigned to" warning
    

    public Transform qiuti;//球体
    /// <summary>
    /// 电火花小球物体
    /// </summary>
    public Transform xiaoqiu;
    /// <summary>
    /// 用作显示鸟喙
    /// </summary>
    public GameObject shou;
    /// <summary>
    /// Set to 1 by ShouMove and back to 0 once shou is close enough; only the value 1 runs the
    /// approach step.
    /// </summary>
    private int isTrue;
    /// <summary>
    /// 鸟喙是否正在离开
    /// </summary>
    private bool isDisappear;


    #region 驱电器放小球，放置球的判断
    /// <summary>
    /// Compared with 0.0304 in Update to decide whether to share with xiaoqiu.
    /// </summary>
    private float disQX;//驱电器与电火花小球之间的距离
    /// <summary>
    /// Compared with 0.0681 in Update to decide whether to share with qiuti.
    /// </summary>
    private float disQD;//驱电器与球体之间的距离
    #endregion



    /// <summary>
    /// OnCollisionEnter also reads this to pick the charge sign, so there it holds the value from
    /// the last Update.
    /// </summary>
    private float disQZ;//电池左瓶口中心点与驱电器之间的距离
    public Transform zuochudian;//电池左瓶口中心点
    public Transform youchudian;//电池右瓶口中心点
    private float disQY;//电池右瓶口中心点与驱电器之间的距离

    void Start()
    {
        

    }

    /// <summary>
    /// Runs three sections in order: charging against qidianji, then shou movement, then sharing
    /// with qiuti and xiaoqiu. An early return in the first section skips the other two.
    /// </summary>
    void Update()
    {
        // Example: speed1 36 and beilv 2 give 36 / 36 * 2 * 5 = 10 units per second.
        num = qidianji.GetComponent<phy_zenvano_025_Qidianji>().speed1 / 36f * qidianji.GetComponent<phy_zenvano_025_Qidianji>().beilv * 5;//电工管的电阻大小影响计分的过程
        disQZ = Vector3.Distance(transform.position, zuochudian.position);//计算两物体之间的距离
        disQY = Vector3.Distance(transform.position, youchudian.position);//计算两物体之间的距离

        #region 计分判断条件---驱电器和瓶口之间的距离
        if (isChongdian)
        {
            // 0.026 is the reach for either point; being near one of them is enough.
            if (disQZ <= 0.026f || disQY <= 0.026f)
            {
                // When the two points are within 0.013 of each other, return leaves Update
                // entirely, so the shou animation and the qiuti/xiaoqiu sharing are also skipped
                // for that frame.
                if (Vector3.Distance(zuochudian.position, youchudian.position) <= 0.013f)
                {
                    return;
                }

                if (num != 0)
                {
                    // The averaging with the Qidianji value runs every frame in range, before the
                    // rate is added, so the rate is added on top of the already shared value.
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_zenvano_025_Qidianji>(), chongdian_dianhe);//驱电器与起电机进行关联

                    // The limit is checked on the magnitude, so it applies to both signs; at or
                    // over it nothing is added this frame.
                    if (Mathf.Abs(current_daidian) >= max_dianliang)
                    {
                        phy_zenvano_025.TiShiZuiDaDianHe();//电荷量提示，达到最大
                    }
                    else
                    {
                        phy_zenvano_025.TiShiZhengZaiChongDian();//正在充电提示
                        // Example: num 10 with deltaTime 0.02 adds 0.2 for Zheng; any other value
                        // of chongdian_dianhe, None included, subtracts 0.2.
                        current_daidian += num * (chongdian_dianhe == Pro.Zheng ? 1 : -1) * Time.deltaTime;
                    }
                }
                else
                {
                    // With the rate at zero the averaging still runs, so charge can move between
                    // the two values without any being added.
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_zenvano_025_Qidianji>(), chongdian_dianhe);//驱电器与起电机进行关联

                    // The hint shows only while either Qidianji value is nonzero; with both at
                    // zero no hint is sent.
                    if (qidianji.GetComponent<phy_zenvano_025_Qidianji>().left_dianrong_dianliang != 0 || qidianji.GetComponent<phy_zenvano_025_Qidianji>().right_dianrong_dianliang != 0)
                    {
                        if (Mathf.Abs(current_daidian) >= max_dianliang)
                        {
                            phy_zenvano_025.TiShiZuiDaDianHe();//电荷量提示，达到最大
                        }
                        else
                        {
                            phy_zenvano_025.TiShiYiJiaoHuan();//移动驱电器进行交换提示
                        }
                    }
                }
            }
        }
        #endregion

        #region 鸟喙的接近与离开
        if (isTrue == 1)
        {
            //当鸟喙执行出现到接近过程执行
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            Vector3 driven = shou.transform.position;
            // Translate moves along shou's local axes while this test uses world x. ShouMove
            // starts shou 0.237 to the left, and the approach ends once the gap is 0.1 or less.
            if (transform.position.x - driven.x <= 0.1f)
            {
                isTrue = 0;
                // The retreat step below runs in this same frame, so its move cancels the approach
                // move just made.
                isDisappear = true;
            }
        }

        if (isDisappear)
        {
            //当鸟喙执行接近之后的离开过程
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            Vector3 driven = shou.transform.position;
            // The retreat ends at a gap of 0.2 or more; shou then stays hidden until ShouMove is
            // called again.
            if (transform.position.x - driven.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
        #endregion

        #region 计分判断条件---驱电器和球体、小球之间的距离
        // Both distances are measured every frame, so qiuti and xiaoqiu can both share in one
        // frame, qiuti first.
        disQD = Vector3.Distance(transform.position, qiuti.position);//计算两物体之间的距离
        disQX = Vector3.Distance(transform.position, xiaoqiu.position);//计算两物体之间的距离
        if (disQD <= 0.0681f)
        {
            ExchangeDian(this, qiuti.GetComponent<phy_zenvano_025_Qiuti>());
        }

        #region 检测放到电工小球
        if (disQX <= 0.0304f)
        {
            ExchangeDianhe(this, xiaoqiu.GetComponent<phy_zenvano_025_Xiaoqiu>());
            // Sent every frame while xiaoqiu stays in reach.
            phy_zenvano_025.TiShiYiKaiQuDianQi();//移开驱电器提示
        }
        #endregion
        #endregion
    }

    #region 鸟嘴与接近
    //当两块驱电器瓶子之间的距离满足一定数量，鸟嘴出现
    public void ShouMove()//鸟喙的移动
    {
        shou.SetActive(true);
        // Position is set right after activation, so the first approach step in Update starts from
        // this spot.
        isTrue = 1;

        //鸟喙的位置匹配驱电器，在Scene视图显示鸟喙
        shou.transform.position = new Vector3(transform.position.x - 0.237f, transform.position.y + 0.141f, transform.position.z);


    }


    #endregion


    #region 确定正负电分配
    /// <summary>
    /// 驱电器和球的电荷中和计算
    /// </summary>
    /// <param name="qudianqi"></param>
    /// <param name="qiuti"></param>
    public void ExchangeDian(phy_zenvano_025_Qudianqi qudianqi, phy_zenvano_025_Qiuti qiuti)//确定正负电分配
    {
        //驱电器与球进行中和
        if (qiuti.current_daidian >= 0)
        {
            // Both non-negative: both take the mean. If the mean exceeds max_dianliang, this
            // object keeps exactly max_dianliang and qiuti takes the rest, so the sum is kept.
            // Example: 8 and 4 with max 5 give mean 6, out 1, this object 5 and qiuti 7.
            if (current_daidian >= 0)
            {
                float avg_dianliang = (current_daidian + qiuti.current_daidian) * 0.5f;//驱电器与球进行中和之后的公共电荷量

                if (avg_dianliang > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang - out_dianliang;
                    qiuti.current_daidian = avg_dianliang + out_dianliang;
                }
                else
                {
                    current_daidian = avg_dianliang;//电荷量中和后赋值
                    qiuti.current_daidian = avg_dianliang;
                }
            }
            else if (current_daidian < 0)
            {
                // Mixed signs: the mean can have either sign. When its size exceeds the limit,
                // this object gets the limit with the mean's sign and qiuti gets twice the mean
                // minus that, which keeps the sum. Example: -2 and 16 with max 5 give mean 7, this
                // object 5, qiuti 9; a mean of -7 gives -5 and -9.
                float avg_dianliang = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    qiuti.current_daidian = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    qiuti.current_daidian = avg_dianliang;
                }
            }
        }
        else if (qiuti.current_daidian < 0)
        {
            if (current_daidian <= 0)
            {
                // Both non-positive: far is the size of the mean, and the same clipping applies
                // with signs flipped. Example: -8 and -4 with max 5 give far 6, this object -5,
                // qiuti -7.
                float far = Mathf.Abs(current_daidian + qiuti.current_daidian) * 0.5f;
                if (far > max_dianliang)
                {
                    float fc = far - max_dianliang;
                    current_daidian = -(far - fc);
                    qiuti.current_daidian = -(far + fc);
                }
                else
                {
                    current_daidian = -far;
                    qiuti.current_daidian = -far;
                }
            }

            // This is a plain if, not an else. The block above leaves current_daidian at or below
            // zero, so this block runs only when current_daidian was positive on entry.
            if (current_daidian > 0)
            {
                float avg_dianliang = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    qiuti.current_daidian = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    qiuti.current_daidian = avg_dianliang;
                }
            }
        }
    }

    /// <summary>
    /// 驱电器和小球的电荷中和计算
    /// </summary>
    /// <param name="qudianqi"></param>
    /// <param name="xiaoqiu"></param>
    public void ExchangeDianhe(phy_zenvano_025_Qudianqi qudianqi, phy_zenvano_025_Xiaoqiu xiaoqiu)
    {
        if (xiaoqiu.current_daidian >= 0)
        {
            if (current_daidian >= 0)
            {
                float avg_dianliang = (current_daidian + xiaoqiu.current_daidian) * 0.5f;//公共的电荷量
                // Here the cap is the fixed 30 and falls on xiaoqiu: xiaoqiu is set to 30 and this
                // object keeps the rest of the sum. Example: 50 and 20 give mean 35, this object
                // 40, xiaoqiu 30.
                if (avg_dianliang > 30)
                {
                    current_daidian = avg_dianliang * 2 - 30;
                    xiaoqiu.current_daidian = 30;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    xiaoqiu.current_daidian = avg_dianliang;
                }
            }
            else if (current_daidian < 0)
            {
                float avg_dianliang = (current_daidian + xiaoqiu.current_daidian) * 0.5f;//计算公共的电荷量
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    xiaoqiu.current_daidian = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    xiaoqiu.current_daidian = avg_dianliang;
                }
            }
        }

        // This is a separate if, so when the mixed-sign branch above leaves xiaoqiu negative it
        // runs again on the shared values. The sum is unchanged, so the second run gives the same
        // result.
        if (xiaoqiu.current_daidian < 0)
        {
            if (current_daidian <= 0)
            {
                float far = Mathf.Abs(current_daidian + xiaoqiu.current_daidian) * 0.5f;//计算公共的电荷量

                if (far > max_dianliang)
                {
                    float fc = far - max_dianliang;
                    current_daidian = -(far - fc);
                    xiaoqiu.current_daidian = -(far + fc);
                }
                else
                {
                    current_daidian = -far;
                    xiaoqiu.current_daidian = -far;
                }
            }
            else if (current_daidian > 0)
            {
                float avg_dianliang = (current_daidian + xiaoqiu.current_daidian) * 0.5f;//计算公共的电荷量
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    xiaoqiu.current_daidian = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    xiaoqiu.current_daidian = avg_dianliang;
                }
            }
        }
    }

    /// <summary>
    /// 驱电器和起电机电和中和的判断
    /// </summary>
    /// <param name="qudianqi"></param>
    /// <param name="qidianji"></param>
    /// <param name="pro"></param>
    public void ExchangeDianheliang(phy_zenvano_025_Qudianqi qudianqi, phy_zenvano_025_Qidianji qidianji, Pro pro)
    {
        //驱电器与起电机球之间的电荷量和中和计算 
        if (pro == Pro.Zheng)//充电的电荷量为正电
        {
            // Zheng pairs this object only with left_dianrong_dianliang, and Fu only with
            // right_dianrong_dianliang; None changes nothing. Each branch uses the same averaging
            // and clipping as the qiuti case and writes the remainder back into the Qidianji
            // field.
            if (current_daidian >= 0)
            {
                float avg_dianliang = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;//公共的电荷量

                if (avg_dianliang > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang - out_dianliang;
                    qidianji.left_dianrong_dianliang = avg_dianliang + out_dianliang;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    qidianji.left_dianrong_dianliang = avg_dianliang;
                }
            }
            else if (current_daidian < 0)
            {
                float avg_dianliang = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;//公共的电荷量
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    qidianji.left_dianrong_dianliang = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    qidianji.left_dianrong_dianliang = avg_dianliang;
                }
            }
        }
        else if (pro == Pro.Fu)//充电的电荷量为负电
        {
            // Example: -8 and -4 with max 5 give far 6, this object -5 and
            // right_dianrong_dianliang -7.
            if (current_daidian <= 0)
            {
                float far = Mathf.Abs(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;//公共的电荷量

                if (far > max_dianliang)
                {
                    float fc = far - max_dianliang;
                    current_daidian = -(far - fc);
                    qidianji.right_dianrong_dianliang = -(far + fc);
                }
                else
                {
                    current_daidian = -far;
                    qidianji.right_dianrong_dianliang = -far;
                }
            }
            else if (current_daidian > 0)
            {
                float avg_dianliang = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;//公共的电荷量
                if (Mathf.Abs(avg_dianliang) > max_dianliang)
                {
                    float out_dianliang = avg_dianliang - max_dianliang;
                    current_daidian = avg_dianliang > 0 ? avg_dianliang - out_dianliang : -(avg_dianliang - out_dianliang);
                    qidianji.right_dianrong_dianliang = avg_dianliang * 2 - current_daidian;
                }
                else
                {
                    current_daidian = avg_dianliang;
                    qidianji.right_dianrong_dianliang = avg_dianliang;
                }
            }
        }

    }
    #endregion
    //清除电荷量方法
    public void Qingchudianhe()
    {
        // Only this object's value is reset; qiuti, xiaoqiu and the Qidianji values keep theirs.
        current_daidian = 0;//电荷量归零
    }


    private void OnCollisionEnter(Collision collision)//触发器------球
    {
        // Matching is by exact GameObject name, so a renamed object no longer switches charging
        // on.
        if (collision.gameObject.name == "Qiti_0005_4" || collision.gameObject.name == "Qiti_other")
        {
            isChongdian = true;
            // The nearer point picks the sign: youchudian nearer or at equal distance gives Fu,
            // zuochudian nearer gives Zheng, using the distances from the last Update.
            if (disQY <= disQZ) { chongdian_dianhe = Pro.Fu; }
            else { chongdian_dianhe = Pro.Zheng; }//充正负电
        }
    }



    private void OnCollisionExit(Collision collision)//离开球
    {
        if ("Qiti_0005_4".Equals(collision.gameObject.name) || "Qiti_other".Equals(collision.gameObject.name))
        {
            // Clearing both the flag and the sign stops the charging section in Update from the
            // next frame on.
            chongdian_dianhe = Pro.None;
            isChongdian = false;
        }
    }
}
