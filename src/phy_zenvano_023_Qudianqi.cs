/*
 * Models a hand-held charge carrier that picks up charge from a generator's two capacitor sides.
 * Each frame, Update reads the generator's speed and ratio into a charging rate. A collision with
 * one of the two induction plates sets the sign and the charging flag. While that flag is set and
 * the carrier sits at one of its two start points, Update first shares charge with that side's
 * capacitor through ExchangeDianheliang, then shows a prompt and, if the generator turns, adds
 * charge. ShouMove starts a pointer-hand animation that Update plays out and then hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_023_Qudianqi : MonoBehaviour
{
    /// <summary>
    /// Set to this component itself in Start.
    /// </summary>
    public phy_zenvano_023_Qudianqi instance;//取电器脚本的实例

    public float current_daidian; //电器的电量
    public float max_dianliang;//电器的最大电量
    /// <summary>
    /// +1 while touching the left plate, -1 while touching the right, 0 after leaving; picks the
    /// capacitor side in ExchangeDianheliang and the sign of charge growth.
    /// </summary>
    public int fuhao;//电器的正负
    public bool isChongdian = false;

    /// <summary>
    /// Charging rate per second, recomputed every frame from the generator.
    /// </summary>
    public float num;

    public bool isExchangeLeft = false;
    public bool isExchangeRight = false;

    private float distanceQL;//取电器右边的线和左面铜片的距离
    private float distanceQR;  //取电器右边的线和右面铜片的距离
    private float distanceQLX;//取电器右边的线和左面铜片的横坐标距离
    private float distanceQRX;
    public GameObject leftPosition;//左边铜片
    public GameObject rightPosition;//右边铜片
    public GameObject qidianji;//起电机
    public GameObject labCtrl;//实验管理器

    public Transform zuochudian;//初始位置
    public Transform youchudian;//初始位置
    private float disQZ;//初始位置到中间距离
    private float disQY;//初始位置到右边距离
    public GameObject shou;//手关
    private bool isTrue;//手关显示
    private bool isDisappear;//手关消失

    void Start()
    {
        instance = this;
    }
    void Update()
    {
        // Example: speed1 36 and beilv 1 give 36 / 36 * 1 * 5 = 5, so with fuhao 1 the charge
        // grows by 5 per second; a stopped generator gives 0 and takes the no-growth branch below.
        num = qidianji.GetComponent<phy_zenvano_023_Qidianji>().speed1 / 36f * qidianji.GetComponent<phy_zenvano_023_Qidianji>().beilv * 5f;
        disQZ = Vector3.Distance(transform.position, zuochudian.position);
        disQY = Vector3.Distance(transform.position, youchudian.position);

        if (isChongdian == true)//开始充电
        {
            // The 0.026 tolerance means charging only happens while the carrier sits at one of its
            // start points.
            if (disQZ <= 0.026f || disQY <= 0.026f)
            {
                // With the generator stopped, only the exchange runs, and a prompt appears only if
                // either capacitor side holds charge.
                if (num == 0)
                {
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_zenvano_023_Qidianji>(), fuhao);
                    if (qidianji.GetComponent<phy_zenvano_023_Qidianji>().left_dianrong_dianliang != 0 || qidianji.GetComponent<phy_zenvano_023_Qidianji>().right_dianrong_dianliang != 0)
                    {
                        if (Mathf.Abs(current_daidian) >= max_dianliang)
                        {
                            phy_zenvano_023.TiShiZuiDaDianHe();
                        }
                        else
                        {
                            phy_zenvano_023.TiShiYiJiaoHuan();
                        }
                    }
                }
                else
                {
                    // The exchange runs every frame before growth, so the carrier keeps re-sharing
                    // with the capacitor while its charge rises.
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_zenvano_023_Qidianji>(), fuhao);
                    if (Mathf.Abs(current_daidian) >= max_dianliang)
                    {
                        phy_zenvano_023.TiShiZuiDaDianHe();
                    }
                    else
                    {
                        phy_zenvano_023.TiShiZhengZaiChongDian();
                        // Growth is applied only below the limit, so the charge can pass
                        // max_dianliang by at most one frame's step before the check above stops
                        // it.
                        current_daidian += num * fuhao * Time.deltaTime;
                    }
                }
            }
        }

        distanceQL = Vector3.Distance(transform.position, leftPosition.transform.position);
        distanceQR = Vector3.Distance(transform.position, rightPosition.transform.position);
        distanceQLX = transform.position.x - leftPosition.transform.position.x;
        distanceQRX = transform.position.x - leftPosition.transform.position.x;

        // The controller is called on every frame that both conditions hold, not once per contact.
        if (distanceQR <= 0.0835f && isExchangeRight)//电量交换
        {
            labCtrl.GetComponent<phy_zenvano_023_ExchangeDianliang>().ExchangDianliangRight();
        }

        if (isTrue == true)
        {
            // Translate moves in the hand's own local axes; starting from the 0.237 offset set by
            // ShouMove, the x gap closes to 0.08 before the hand turns back.
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            Vector3 a = transform.position;
            if (a.x - shou.transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }

        if (isDisappear == true)
        {
            // The return leg mirrors the approach; once the gap reaches 0.2, the hand is hidden
            // and both flags are false, which ends the animation.
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            Vector3 a = transform.position;
            if (a.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
    }
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = true;
        // Start pose is left of and above the carrier, and Update moves it from here on the next
        // frame.
        shou.transform.position = new Vector3(this.transform.position.x - 0.237f, this.transform.position.y + 0.141f, this.transform.position.z);
    }
    /// <summary>
    ///  交换电荷量  
    /// </summary>
    /// <param name="qudianqi">取电器</param>
    /// <param name="qidianji">起电机</param>
    /// <param name="fuhao">起电机正负</param>
    public void ExchangeDianheliang(phy_zenvano_023_Qudianqi qudianqi, phy_zenvano_023_Qidianji qidianji, int fuhao)
    {
        // The sum of carrier and capacitor charge is halved, so both hold the same share. If that
        // share is over the limit, the carrier is clamped to the limit and the capacitor takes the
        // surplus, keeping the total. Example: carrier 2, left 10, max 4 give share 6 and excess
        // 2, so the carrier ends at 4 and the capacitor at 8. A fuhao of 0 changes nothing.
        if (fuhao == 1)
        {
            if (current_daidian >= 0)
            {
                //左边感应电荷量
                float left_dianliang = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (left_dianliang > max_dianliang)
                {
                    //左边感应电荷量去除超出部分
                    float dian_he_liang = left_dianliang - max_dianliang;
                    current_daidian = left_dianliang - dian_he_liang;
                    qidianji.left_dianrong_dianliang = left_dianliang + dian_he_liang;
                }
                else
                {
                    current_daidian = left_dianliang;
                    qidianji.left_dianrong_dianliang = left_dianliang;
                }
            }
            else if (current_daidian < 0)
            {
                //左边感应负电荷量
                float left_dianliang_fu = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                // Example: carrier -2, left -10, max 4 give share -6 and x = -2, so the carrier
                // ends at -4 and the capacitor at -8, and the sum of -12 is kept.
                if (Mathf.Abs(left_dianliang_fu) > max_dianliang)
                {
                    //左边感应负电荷量去除超出部分
                    float x_dianliang = left_dianliang_fu > 0 ? left_dianliang_fu - max_dianliang : left_dianliang_fu + max_dianliang;
                    current_daidian = left_dianliang_fu - x_dianliang;
                    qidianji.left_dianrong_dianliang = left_dianliang_fu + x_dianliang;
                }
                else
                {
                    current_daidian = left_dianliang_fu;
                    qidianji.left_dianrong_dianliang = left_dianliang_fu;
                }
            }
        }
        else if (fuhao == -1)
        {
            if (current_daidian <= 0)
            {
                //右边感应负电荷量
                float right_dianliang_fu = Mathf.Abs(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (right_dianliang_fu > max_dianliang)
                {
                    //右边感应负电荷量去除超出部分
                    float x_dianliang = right_dianliang_fu - max_dianliang;
                    current_daidian = -(right_dianliang_fu - x_dianliang);
                    qidianji.right_dianrong_dianliang = -(right_dianliang_fu + x_dianliang);
                }
                else
                {
                    current_daidian = -right_dianliang_fu;
                    qidianji.right_dianrong_dianliang = -right_dianliang_fu;
                }
            }
            else if (current_daidian > 0)
            {
                //右边感应电荷量
                float right_dianliang = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                // This clamps the same way as the left positive branch, so the capacitor keeps
                // whatever lies beyond the carrier's limit.
                if (Mathf.Abs(right_dianliang) > max_dianliang)
                {
                    //右边感应电荷量去除超出部分
                    float dian_he_liang = right_dianliang > 0 ? right_dianliang - max_dianliang : right_dianliang + max_dianliang;
                    current_daidian = right_dianliang - dian_he_liang;
                    qidianji.right_dianrong_dianliang = right_dianliang + dian_he_liang;
                }
                else
                {
                    current_daidian = right_dianliang;
                    qidianji.right_dianrong_dianliang = right_dianliang;
                }
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        // Matching is by GameObject name, so renaming these scene objects stops the carrier from
        // reacting.
        switch (collision.gameObject.name)
        {
            case "left_infect_metal_above":
                fuhao = 1;
                isChongdian = true;
                break;
            case "right_infect_metal_above":
                fuhao = -1;
                isChongdian = true;
                break;
            case "left_ou_fan_jiao_tong_piao":
                isExchangeLeft = true;
                break;
            case "right_ou_fan_jiao_tong_piao":
                isExchangeRight = true;
                break;

        }
    }
    void OnCollisionExit(Collision collision)
    {
        switch (collision.gameObject.name)
        {
            case "left_infect_metal_above":
                // Clearing the sign and the flag stops both charging and exchange in Update.
                fuhao = 0;
                isChongdian = false;
                break;
            case "right_infect_metal_above":
                fuhao = 0;
                isChongdian = false;
                break;
            case "left_ou_fan_jiao_tong_piao":
                isExchangeLeft = false;
                break;
            case "right_ou_fan_jiao_tong_piao":
                isExchangeRight = false;
                break;
        }
    }

}
