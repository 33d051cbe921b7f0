/*
 * Animates a hand-cranked charge generator model and tracks the charge on its two sides. Each
 * frame it reads a speed factor from one of two sliders and uses it to spin the wheels and scroll
 * the belt textures. It snaps the brush and crank handles back to their anchor poses unless they
 * are being dragged. It also moves two charge values toward ±300, and from the gap between the two
 * discharge points chooses whether to show cycling spark lines, keep charging quietly, or reset.
 * Start must run first, because it looks up the child parts by path and computes speed2.
 */
using UnityEngine;

using System.Collections.Generic;
public class phy_zenvano_023_Qidianji : MonoBehaviour
{
    public float speed1;//匀速转动速度 
    private float speed2;//加速转动速度
    // Use this for initialization
    public float speed3;
    /// <summary>
    /// Transform.Find returns null for a path that does not exist, so a renamed child in the
    /// hierarchy makes Update throw the first time it uses that field.
    /// </summary>
    void Start()
    {
        countNum = 0;
        qianlvdai = transform.Find("dianji/dianji/dl_1");
        shangqianlun = transform.Find("dianji/dianji/huar/qzn_1");
        shanghoulun = transform.Find("dianji/dianji/huar/hlun_1");
        // This assignment overrides any inspector value for maxdistance_flash, so the spark range
        // is 0.025 unless it is changed later at runtime.
        maxdistance_flash = 0.025f;
        right_dianshuazhou = transform.Find("dianji/dianji/zhuangshi/youcan/RR");
        left_dianshuazhou = transform.Find("dianji/dianji/zhuangshi/zuocan/LL");
        // speed2 is computed only once, so later edits to n or speed1 do not change it. For
        // example, speed1 = 30 and n = 2 give speed2 = 60.
        speed2 = n * speed1;
        xiaqianlun = transform.Find("dianji/dianji/huar/qzn_2");
        xiahoulun = transform.Find("dianji/dianji/huar/hlun_2");
        houlvdai = transform.Find("dianji/dianji/dianji/dl_2");
    }
    public float n;//倍率
    public float beilv;//从外部得到滑竿传来的数值
    public float chandianliang;//每秒增加的电量
    public float left_dianrong_dianliang;//当前左电容所容纳的电量
    public float right_dianrong_dianliang;//当前右电容所容纳的电量
    [HideInInspector]
    public const float left_max_dianliang = 300;//左可以容纳的最大电量
    [HideInInspector]
    public const float right_max_dianliang = -300;//右可以容纳的最大电量
    public Transform rotateCenter;
    [HideInInspector]
    public Transform xiaqianlun;//下前轮
    [HideInInspector]
    public Transform xiahoulun;//下后轮
    [HideInInspector]
    public Transform qianlvdai;//前螺旋线
    [HideInInspector]
    public Transform houlvdai;//后螺旋线
    [HideInInspector]
    public Transform shangqianlun;//上前轮
    [HideInInspector]
    public Transform shanghoulun;//上后轮
    [HideInInspector]
    public Transform left_dianshuazhou;//左电刷轴
    [HideInInspector]
    public Transform right_dianshuazhou;//右电刷轴
    public Transform right_dir;//右电刷旋转物体
    public Transform left_dir;//左电刷旋转物体
    public Transform zuoshoubin;//左电刷定位点，表示左电刷在自然状态下的位置
    public Transform youshoubin;//右电刷定位点，表示右电刷在自然状态下的位置
    public Transform rotate;//转动球
    public Transform yaogan;//摇杆
    public Transform rotate_dir;//旋转物体
    public GameObject slider;
    public Transform left;//左电刷定位点，表示左电刷在与左电刷轴连接物体上的位置
    public Transform right;//右电刷定位点，表示右电刷在与右电刷轴连接物体上的位置
    public Transform zuochudian;//左出电点
    public Transform youchudian;//右出电点
    public GameObject fangdian;
    public float maxdistance_flash;
    public GameObject diancha;
    /// <summary>
    /// At least four entries are needed, because the spark switch indexes 0 to 3 directly.
    /// </summary>
    public List<GameObject> shandianLines;
    /// <summary>
    /// Counts spark frames only; it is reset in Start and drives which spark line is shown.
    /// </summary>
    public int countNum;
    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // The camera flag chooses the VR slider or the screen slider, so only one of them
            // takes effect at a time.
            beilv = phy_zenvano_023.instance.vr_slider.value;
        }
        else
        {
            beilv = phy_zenvano_023.instance.m_slider.value;
        }

        // Every rotation amount is scaled by beilv, so a value of 0 freezes the model. For
        // example, speed1 = 90, deltaTime = 0.02 and beilv = 0.5 give 0.9 degrees this frame.
        float a = speed1 * Time.deltaTime * beilv;//转动速度，用于控制轮子的旋转

        rotateCenter.RotateAround(rotateCenter.position, rotateCenter.up, a);
        xiaqianlun.RotateAround(xiaqianlun.position, xiaqianlun.up, a);
        xiahoulun.RotateAround(xiahoulun.position, xiahoulun.up, a);

        float b = speed2 * Time.deltaTime * beilv;//转动速度，用于控制轮子的旋转

        // The two upper wheels turn by -b and b, so they spin in opposite directions.
        shangqianlun.RotateAround(shangqianlun.position, shangqianlun.up, -b);
        shanghoulun.RotateAround(shanghoulun.position, shanghoulun.up, b);

        float c = speed3 * Time.deltaTime * beilv;//转动速度，用于控制螺旋线

        // The belts scroll their texture offset instead of moving geometry, and front and back
        // scroll in opposite directions.
        qianlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(c, 0f);
        houlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(-c, 0f);

        // Layer 8 together with mouseState 1 counts as the handle being dragged. The handle's z is
        // locked to the shaft's z so that LookAt turns the shaft within a single plane.
        if (right_dir.gameObject.layer == 8 && Lab3D.mouseState == 1) //当右电刷处于实验操作中
        {
            right_dir.position = new Vector3(right_dir.position.x, right_dir.position.y, right_dianshuazhou.position.z);
            right_dianshuazhou.LookAt(right_dir, Vector3.back);
        }
        else //在自然状态下
        {
            // When not dragged, the handle takes the anchor's position and rotation every frame,
            // which undoes any leftover offset.
            right_dir.position = zuoshoubin.position;
            right_dir.rotation = zuoshoubin.rotation;
        }
        if (left_dir.gameObject.layer == 8 && Lab3D.mouseState == 1) //当左电刷处于实验操作中
        {
            left_dir.position = new Vector3(left_dir.position.x, left_dir.position.y, left_dianshuazhou.position.z);
            left_dianshuazhou.LookAt(left_dir, Vector3.forward);
        }
        else //在自然状态下
        {
            left_dir.position = youshoubin.position;
            left_dir.rotation = youshoubin.rotation;
        }

        // The shafts are pinned back onto their anchor points after aiming, so the LookAt calls
        // change only their rotation.
        left_dianshuazhou.position = left.position;
        right_dianshuazhou.position = right.position;

        if (rotate_dir.gameObject.layer == 8 && Lab3D.mouseState == 1) //当摇杆处于实验操作中
        {
            rotate_dir.position = new Vector3(rotate_dir.position.x, rotate_dir.position.y, rotate.position.z);
            rotate.LookAt(rotate_dir, Vector3.forward);
            // While the crank is dragged, the screen slider is set to 0.5 every frame; vr_slider
            // is not touched here.
            slider.SetActive(true);
            phy_zenvano_023.instance.m_slider.value = 0.5f;
        }
        else //在自然状态下
        {
            rotate_dir.position = yaogan.position;
            rotate_dir.rotation = yaogan.rotation;
        }

        // Three distance bands apply. With maxdistance_flash = 0.025, a gap of 0.02 sparks, 0.03
        // charges silently, and 0.01 counts as contact and resets.
        if (Vector3.Distance(zuochudian.position, youchudian.position) <= maxdistance_flash && Vector3.Distance(zuochudian.position, youchudian.position) > 0.0125f)//当距离在有效范围内
        {
            // This reads beilv, which comes from whichever slider is active.
            if (beilv == 0) //如果滑动条为0
            {
                fangdian.transform.GetComponent<AudioSource>().enabled = false;//就关闭声音
                // With a zero speed factor inside the spark band, both charges are cleared instead
                // of being held.
                left_dianrong_dianliang = 0;
                right_dianrong_dianliang = 0;
                fangdian.SetActive(false);
            }
            else
            {
                fangdian.SetActive(true);
                fangdian.transform.position = youchudian.position;
                fangdian.transform.LookAt(zuochudian);
                fangdian.transform.GetComponent<AudioSource>().enabled = true;
                countNum++;
                // The integer division makes the shown line change every 8 spark frames. Counts
                // 1–7 give 0, 8–15 give 1, and 32 wraps back to 0.
                int tmp = countNum / 8 % 4; //tmp的值范围是0-3
                switch (tmp)
                {
                    case 0:
                        shandianLines[0].SetActive(true);
                        shandianLines[1].SetActive(false);
                        shandianLines[2].SetActive(false);
                        shandianLines[3].SetActive(false);
                        break;
                    case 1:
                        shandianLines[0].SetActive(false);
                        shandianLines[1].SetActive(true);
                        shandianLines[2].SetActive(false);
                        shandianLines[3].SetActive(false);
                        break;
                    case 2:
                        shandianLines[0].SetActive(false);
                        shandianLines[1].SetActive(false);
                        shandianLines[2].SetActive(true);
                        shandianLines[3].SetActive(false);
                        break;
                    case 3:
                        shandianLines[0].SetActive(false);
                        shandianLines[1].SetActive(false);
                        shandianLines[2].SetActive(false);
                        shandianLines[3].SetActive(true);
                        break;
                }
                // Charge grows by chandianliang × beilv × deltaTime. For example, 100 × 1 × 0.02
                // adds 2 on the left and subtracts 2 on the right, so the left side reaches 300
                // after 150 such frames.
                left_dianrong_dianliang += chandianliang * beilv * Time.deltaTime;//左电容正电增加
                right_dianrong_dianliang += -chandianliang * beilv * Time.deltaTime;//右电容负电增加
                left_dianrong_dianliang = left_dianrong_dianliang > left_max_dianliang ? left_max_dianliang : left_dianrong_dianliang;//不超过最大电量
                right_dianrong_dianliang = right_dianrong_dianliang < right_max_dianliang ? right_max_dianliang : right_dianrong_dianliang;//不超过最大电量
            }
        }
        else if (Vector3.Distance(zuochudian.position, youchudian.position) > maxdistance_flash) //当距离大于有效范围的时候
        {
            // Beyond spark range the spark is hidden, but charging continues exactly as in the
            // spark band.
            fangdian.SetActive(false);
            fangdian.transform.GetComponent<AudioSource>().enabled = false;
            left_dianrong_dianliang += chandianliang * beilv * Time.deltaTime;//左电容正电增加
            right_dianrong_dianliang += -chandianliang * beilv * Time.deltaTime;//右电容负电增加
            left_dianrong_dianliang = left_dianrong_dianliang > left_max_dianliang ? left_max_dianliang : left_dianrong_dianliang;//不超过最大电量
            right_dianrong_dianliang = right_dianrong_dianliang < right_max_dianliang ? right_max_dianliang : right_dianrong_dianliang;//不超过最大电量
        }
        else if (Vector3.Distance(zuochudian.position, youchudian.position) <= 0.0125f) //两极接触
        {
            // When the two points touch, both sides are discharged to zero.
            left_dianrong_dianliang = 0;
            right_dianrong_dianliang = 0;
            fangdian.SetActive(false);
            fangdian.transform.GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// When mouseState is 0 or 1, this clears the body's linear velocity and the shafts' angular
    /// velocity each physics step, so dragging and collisions do not leave the parts drifting.
    /// </summary>
    void FixedUpdate()
    {
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 1)
        {
            transform.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            left_dianshuazhou.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
            right_dianshuazhou.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        }
    }
}
