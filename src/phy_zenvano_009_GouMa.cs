/*
 * Hangs a hook weight under a spring part or another weight, keeps it there each frame, and lets
 * it go when it is dragged off or a timer runs out. OnTriggerStay starts a hook: it stores the
 * target in hangTra, raises the static counter hangGouMaNum and saves this weight's place in the
 * chain in curGouMaNum. Update then moves the weight under hangTra, sets its turn once by the
 * counter's parity, and checks the release rules. The static counters are shared by every
 * instance. After a release, CanXiFuTrue stops new hooks for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_zenvano_009_GouMa : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 downPos;
    Vector3 offset;
    Vector3 resetPosition;
    Vector3 upPos;
    //记录转动状态的初始四元数
    public Quaternion resetRotation;
    public bool isHang;     //是否正在勾
    public bool canRotation;        //是否赋予转动权限
    public bool isBeHanged;         //是否被勾
    public bool canXiFu;        //是否吸附
    //被勾的个数
    public static int hangGouMaNum;
    //扫描时被勾的数量
    public static int hangGouMaOldNum;
    //当前被勾的数量
    public int curGouMaNum;

    /// <summary>
    /// 正在勾的Tra
    /// </summary>
    public Transform hangTra;

    /// <summary>
    /// 被勾的Tra
    /// </summary>
    public Transform beHangTra;

    //物体重置后的位置
    public float posX;
    public float posY;

    /// <summary>
    /// Seconds counted in the timed-release branch; set to zero whenever that branch or the hook is
    /// not active.
    /// </summary>
    public float time;

    public int gouma;
    public int oldGouma;

    private void Start()
    {
        // The counter is static, so the Start of every instance sets it to zero.
        hangGouMaNum = 0;
        //存储复位状态
        resetRotation = transform.rotation;
        resetPosition = transform.position;
        canRotation = true;
        hangGouMaOldNum = 0;
        canXiFu = true;
    }

    private void Update()
    {
        //单步状态下清空扫描数量
        if (Lab3D.mouseState == 0)
        {
            hangGouMaOldNum = 0;
        }

        // The counter is cleared only while the HangUp singleton is not hanging.
        if (!phy_zenvano_009_HangUp.instance.isHange && Lab3D.mouseState == 0)
        {
            hangGouMaNum = 0;
        }

        //半悬浮状态 摆正
        if (this.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            Vector3 upDown = transform.localEulerAngles;
            // Below 90 degrees of x tilt, the weight is forced upright at -90, at height 0.02,
            // with z set to zero.
            if (upDown.x < 90f)
            {
                transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
                transform.position = new Vector3(transform.position.x, 0.02f, 0f);
            }
        }

        if (isHang)
        {
            //根据正在勾的物体计算悬挂位置
            if (hangTra.name == "Lab3D_GarposFanFu TanHuang(Clone)")
            {
                // The drop distance depends on which spring group owns the hooked part, found two
                // parents up; any other name keeps the last offset.
                if (hangTra.parent.parent.name == "Shengboleilan Spore Shengchao(Clone)(Clone)")
                {
                    offset = hangTra.position + Vector3.down * 0.035f;
                }
                else if (hangTra.parent.parent.name == "TanHuang_Group_B(Clone)(Clone)")
                {
                    offset = hangTra.position + Vector3.down * 0.027f;
                }
            }
            else if (hangTra.name == "Lab3D_GouMa(Clone)")
            {
                offset = hangTra.position + Vector3.down * 0.0265f;
            }

            //按被勾个数的奇偶决定朝向
            if (hangGouMaNum % 2 == 1 && canRotation)
            {
                transform.rotation = Quaternion.Euler(-90f, 0f, 90f);
                canRotation = false;
            }
            else if (hangGouMaNum % 2 == 0 && canRotation)
            {
                transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
                canRotation = false;
            }

            // Set again every frame, so the weight follows its target.
            transform.position = offset;

            if (!CameraMain_S.IsChange)
            {
                if (Input.GetMouseButtonDown(0) && this.gameObject.layer == 8 && Lab3D.isMouseCtrlButton == false)
                {
                    downPos = Input.mousePosition;
                }
                else if (Input.GetMouseButton(0) && this.gameObject.layer == 8 && Lab3D.isMouseCtrlButton == false)
                {
                    upPos = Input.mousePosition;
                    Vector3 difPos = upPos - downPos;
                    //拖动超过一定距离就脱钩
                    if (difPos.magnitude > 5f && downPos != Vector3.zero)
                    {
                        isHang = false;
                        canXiFu = false;
                        StartCoroutine(CanXiFuTrue());
                        downPos = Vector3.zero;
                        // The first weight saves the full count, and a later spring hook puts the
                        // counter back from it if it is larger.
                        if (curGouMaNum == 1)
                        {
                            hangGouMaOldNum = hangGouMaNum;
                        }

                        // This leaves the counter at curGouMaNum - 1; with counter 3 and
                        // curGouMaNum 2, 3 - (3 - 2 + 1) = 1.
                        hangGouMaNum -= hangGouMaNum - curGouMaNum + 1;
                        canRotation = true;
                        // A hooked weight clears its own flag; otherwise the spring component two
                        // parents up is freed.
                        if (hangTra.name == "Lab3D_GouMa(Clone)")
                        {
                            hangTra.GetComponent<phy_zenvano_009_GouMa>().isBeHanged = false;
                        }
                        else
                        {
                            hangTra.parent.parent.GetComponent<phy_zenvano_009_TanHuang>().isBeHanged = false;
                        }
                    }
                }
            }
            else if (Lab3D.mouseState == 1 && this.gameObject.layer == 8)
            {
                //到达一定时间就脱钩
                time += Time.deltaTime;
                if (time > 0.5f)
                {
                    isHang = false;
                    canXiFu = false;
                    StartCoroutine(CanXiFuTrue());
                    hangGouMaNum -= hangGouMaNum - curGouMaNum + 1;
                    canRotation = true;
                    if (hangTra.name == "Lab3D_GouMa(Clone)")
                    {
                        hangTra.GetComponent<phy_zenvano_009_GouMa>().isBeHanged = false;
                    }
                    else
                    {
                        hangTra.parent.parent.GetComponent<phy_zenvano_009_TanHuang>().isBeHanged = false;
                    }
                }
            }
            else
            {
                time = 0f;
            }
        }
        else
        {
            time = 0f;
        }

        //自身已不再勾，但仍被勾时，释放勾住自己的物体
        if (Lab3D.mouseState == 0 && isHang == false && isBeHanged)
        {
            phy_zenvano_009_GouMa beHangGouMa = beHangTra.GetComponent<phy_zenvano_009_GouMa>();
            beHangGouMa.isHang = false;
            beHangGouMa.canXiFu = false;
            beHangGouMa.StartCoroutine(beHangGouMa.CanXiFuTrue());
            beHangGouMa.canRotation = true;
            isBeHanged = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        //正在勾或吸附功能关闭的话 不能勾其他
        if (isHang || this.canXiFu == false)
        {
            return;
        }

        // A spring part can be hooked only while it is itself hanging and nothing hangs on it yet.
        if (other.name == "Lab3D_GarposFanFu TanHuang(Clone)")
        {
            phy_zenvano_009_TanHuang tanHuang = other.transform.parent.parent.GetComponent<phy_zenvano_009_TanHuang>();
            //弹簧未在勾或已被勾，则不能勾
            if (!tanHuang.isHang || tanHuang.isBeHanged)
            {
                return;
            }

            hangTra = other.transform;
            isHang = true;
            hangGouMaNum++;
            curGouMaNum = hangGouMaNum;
            // Puts back the count saved when a first weight was dragged off, if it is higher than
            // the new count.
            if (hangGouMaOldNum > hangGouMaNum)
            {
                hangGouMaNum = hangGouMaOldNum;
                hangGouMaOldNum = 0;
            }

            tanHuang.isBeHanged = true;
        }
        else if (other.name == "Lab3D_GouMa(Clone)")
        {
            phy_zenvano_009_GouMa otherGouMa = other.GetComponent<phy_zenvano_009_GouMa>();
            //对方未在勾或已被勾，或自身被勾，则不能勾
            if (!otherGouMa.isHang || otherGouMa.isBeHanged || isBeHanged)
            {
                return;
            }

            hangTra = other.transform;
            otherGouMa.beHangTra = transform;
            isHang = true;
            hangGouMaNum++;
            curGouMaNum = hangGouMaNum;
            otherGouMa.isBeHanged = true;
        }
    }

    //复位
    public void Reset()
    {
        // Clears the flags, then returns the weight to the pose saved in Start and to layer 0.
        ResetZhuangTai();
        transform.rotation = resetRotation;
        transform.position = resetPosition;
        gameObject.layer = 0;
    }

    public void ResetZhuangTai()
    {
        isHang = false;
        canRotation = true;
        isBeHanged = false;
        canXiFu = true;
    }

    IEnumerator CanXiFuTrue()
    {
        // Until this delay ends, OnTriggerStay returns early, so a weight just released cannot
        // hook again straight away.
        yield return new WaitForSeconds(0.5f);
        canXiFu = true;
    }
}
