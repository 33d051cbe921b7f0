/*
 * Drives one object each frame. When it sits inside a small zone at the shared car while
 * phy_zenvano_012.instance.isBalance holds and Lab3D.mouseState is 0, it attaches to the car.
 * While attached, it follows the car at a per-name offset. When it is neither attached nor in
 * mouseState 1, it snaps back to a per-name reset position. It reads and changes counters and
 * lists on phy_zenvano_012.instance, so that instance and its car must exist before Update runs.
 */
using UnityEngine;
using System.Collections;

public partial class phy_zenvano_012_GouMa : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 resetPos;
    public bool isOnTheCar;
    public bool isOnTheCiShi;
    /// <summary>
    /// Static, so one value is shared by every instance: Start or Reset on any of them sets it true
    /// for all.
    /// </summary>
    public static bool canXiFu;
    public int curCiShiGoumaNum;
    public Transform topXiFu;
    public Transform bottomXiFu;
    public bool isMove;
    public static bool isMoveStatic;//其他物体是不是动
    public bool canXiFuLook;

    void Start()
    {
        // 记录初始位置
        resetPos = transform.position;

        // 初始化状态
        isOnTheCar = false;
        isOnTheCiShi = false;
        curCiShiGoumaNum = 0;
        topXiFu = null;
        bottomXiFu = null;
        isMove = false;
        isMoveStatic = false;
        canXiFu = true;
    }

    void Update()
    {
        canXiFuLook = canXiFu;
        Transform car = phy_zenvano_012.instance.car;
        string goumaName = transform.name;

        // Attach zone: y below car y plus 0.06, and x strictly within 0.03 of the car's x; with
        // car x of 1.00 that is 0.97 to 1.03.
        if (transform.position.y < car.position.y + 0.06f
            && transform.position.x < car.position.x + 0.03f
            && transform.position.x > car.position.x - 0.03f
            && phy_zenvano_012.instance.isBalance)
        {
            if (goumaName == "gouma_name_1" || goumaName == "gouma_name_2" || goumaName == "gouma_name_3"
                || goumaName == "gouma_name_4" || goumaName == "gouma_name_5" || goumaName == "gouma_name_6")
            {
                // The isOnTheCar check makes carGoumaNum rise once per attach, not once per frame.
                if (Lab3D.mouseState == 0 && !isOnTheCar)
                {
                    isOnTheCar = true;
                    phy_zenvano_012.instance.carGoumaNum++;
                    transform.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    phy_zenvano_012.instance.AandFChangeMassTiShi();
                }
            }
        }

        if (isOnTheCar)
        {
            Vector3 offset;
            // Any name outside the six ends Update here, so the reset branch below never runs for
            // it.
            if (goumaName == "gouma_name_1")
                offset = phy_zenvano_012.instance.offset501;
            else if (goumaName == "gouma_name_2")
                offset = phy_zenvano_012.instance.offset502;
            else if (goumaName == "gouma_name_3")
                offset = phy_zenvano_012.instance.offset503;
            else if (goumaName == "gouma_name_4")
                offset = phy_zenvano_012.instance.offset504;
            else if (goumaName == "gouma_name_5")
                offset = phy_zenvano_012.instance.offset505;
            else if (goumaName == "gouma_name_6")
                offset = phy_zenvano_012.instance.offset506;
            else
                return;

            // Detaching needs mouseState 1 and layer 8 and a position outside a tighter zone: y
            // above car y plus 0.03, or x more than 0.03 from the car's x. Otherwise the object is
            // pinned to the car plus its offset.
            if (Lab3D.mouseState == 0 || transform.gameObject.layer != 8)
            {
                transform.position = car.position + offset;
            }
            else if (Lab3D.mouseState == 1
                && (transform.position.y > car.position.y + 0.03f
                    || transform.position.x > car.position.x + 0.03f
                    || transform.position.x < car.position.x - 0.03f))
            {
                isOnTheCar = false;
                phy_zenvano_012.instance.carGoumaNum--;
                transform.GetChild(0).localPosition = Vector3.zero;
                phy_zenvano_012.instance.AandFChangeMassTiShi();
            }
        }
        else if (Lab3D.mouseState != 1)
        {
            if (goumaName == "gouma_name_1" && transform.position != phy_zenvano_012.instance.gouma501ResetPos)
                transform.position = phy_zenvano_012.instance.gouma501ResetPos;
            else if (goumaName == "gouma_name_2" && transform.position != phy_zenvano_012.instance.gouma502ResetPos)
                transform.position = phy_zenvano_012.instance.gouma502ResetPos;
            else if (goumaName == "gouma_name_3" && transform.position != phy_zenvano_012.instance.gouma503ResetPos)
                transform.position = phy_zenvano_012.instance.gouma503ResetPos;
            else if (goumaName == "gouma_name_4" && transform.position != phy_zenvano_012.instance.gouma504ResetPos)
                transform.position = phy_zenvano_012.instance.gouma504ResetPos;
            else if (goumaName == "gouma_name_5" && transform.position != phy_zenvano_012.instance.gouma505ResetPos)
                transform.position = phy_zenvano_012.instance.gouma505ResetPos;
            else if (goumaName == "gouma_name_6" && transform.position != phy_zenvano_012.instance.gouma506ResetPos)
                transform.position = phy_zenvano_012.instance.gouma506ResetPos;

            gameObject.layer = 0;
        }
    }
    /// <summary>
    /// Walks ciShiList from the end down to index curCiShiGoumaNum, clearing isOnTheCiShi and
    /// reparenting each entry under this object. It then removes the entry at curCiShiGoumaNum - 1
    /// and syncs ciShiGoumaNum to the count left. With 5 entries and curCiShiGoumaNum 2, indices 4,
    /// 3 and 2 are reparented and removed, then index 1 is removed, leaving 1. curCiShiGoumaNum
    /// must be from 1 to the list count, or RemoveAt throws.
    /// </summary>
    public void SetCiShiListFalse()
    {
        for (int i = phy_zenvano_012.instance.ciShiList.Count - 1; i >= curCiShiGoumaNum; i--)
        {
            phy_zenvano_012.instance.ciShiList[i].GetComponent<phy_zenvano_012_GouMa>().isOnTheCiShi = false;
            phy_zenvano_012.instance.ciShiList[i].transform.parent = transform;
            phy_zenvano_012.instance.ciShiList.RemoveAt(i);
        }
        phy_zenvano_012.instance.ciShiList.RemoveAt(curCiShiGoumaNum - 1);
        phy_zenvano_012.instance.ciShiGoumaNum = phy_zenvano_012.instance.ciShiList.Count;

    }

    public void OnTriggerStay(Collider other)
    {
    }

    /// <summary>
    /// Coroutine: after one second it sets the shared static flag true for every instance.
    /// </summary>
    IEnumerator SetCanXiFuTrue()
    {
        yield return new WaitForSeconds(1f);
        canXiFu = true;
    }
    /// <summary>
    /// Restores the position recorded in Start and detaches from any parent.
    /// </summary>
    public void Reset()
    {
        // 恢复初始位置
        transform.position = resetPos;
        // 清除父物体
        transform.parent = null;

        // 重置状态变量
        isOnTheCar = false;
        isOnTheCiShi = false;
        curCiShiGoumaNum = 0;
        topXiFu = null;
        bottomXiFu = null;
        isMove = false;
        canXiFu = true;
    }


}
