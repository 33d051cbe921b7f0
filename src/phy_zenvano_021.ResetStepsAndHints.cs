/*
 * Resets the car-balance experiment, keeps spline-built meshes and the car model in step with
 * their paths, and shows localized step and hint messages through TiShiCtrl. ResetCarBalance puts
 * the car and hand back at their saved positions, stops the car and re-randomizes its mass. The
 * Refersh coroutines each wait 0.02 seconds and then rebuild a spline mesh once, except
 * RefershReleaseCarObj, which loops for as long as the coroutine runs. Every hint method looks up
 * its text in Lab3D.languagesDic using nameof of a method, so renaming one of these methods
 * changes the dictionary key it reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_021 : MonoBehaviour
{
    #region 初始化

    /// <summary>
    /// Clears isBalance so the balance state is worked out again from a stopped car at its reset
    /// position.
    /// </summary>
    public void ResetCarBalance()
    {
        isBalance = false;
        Car.transform.localPosition = carResetLocalPos;
        // Zeroing velocity after moving the car stops the rigidbody from carrying its old motion
        // into the new start position.
        CarRigid.velocity = Vector3.zero;
        // Must come after the car is moved, as the existing comment requires, so the ruler is
        // placed against the car's new position.
        Lab3D.UpdatePlayerAndPlayerControl();//更新尺子的位置(必须调用此方法)
        hand.SetActive(true);
        hand.transform.localPosition = handResetPostion;
        // The target keeps the hand's world y and z taken after the local reset on the line above,
        // with only x fixed at 0.068.
        handDestPostion = new Vector3(0.068f, hand.transform.position.y, hand.transform.position.z);
        // An empty message with a zero second argument clears whatever tip is showing.
        TiShiCtrl.instance.TiShiMess(string.Empty, 0f);
        // LeftDir goes back to the min value of its own TCControler, and the LookAt below must
        // follow this move so Roll faces the reset position.
        LeftDir.transform.localPosition = LeftDir.GetComponent<TCControler>().min;
        RandomCarMass();
        Roll.transform.LookAt(LeftDir.transform.position, Vector3.forward);
        PaperTape.GetComponent<BoxCollider>().enabled = false;
    }
    #endregion



    #region 路径和画板的动态长度

    #region 路径和画板的动态长度

    // 秋千上CS_LineUp的动态长度
    IEnumerator RefershMesh()
    {
        // Runs once: after the delay each of the three child meshes named "1" is rebuilt and the
        // coroutine ends.
        yield return new WaitForSeconds(0.02f);//间隔时间
        CS_LineUp.transform.Find("1").GetComponent<SplinePathMeshBuilder>().Refresh();
        CS_LineDown.transform.Find("1").GetComponent<SplinePathMeshBuilder>().Refresh();
        CS_LineMid.transform.Find("1").GetComponent<SplinePathMeshBuilder>().Refresh();
    }
    // 秋千上弹簧的动态长度
    IEnumerator RefershSpring()
    {
        yield return new WaitForSeconds(0.02f);//间隔时间
        // Inactive springs are skipped, so only the visible arrows are rebuilt.
        for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
        {
            if (Instance021.instance.ListSpring[i].activeSelf)
            {
                Instance021.instance.ListSpring[i].transform.Find("Arrow").GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
    }
    // 这个函数，主要用来渲染螺线的形状
    IEnumerator RefershCurvySplineBlackLine()
    {
        yield return new WaitForSeconds(0.02f);//间隔时间
        // Assumes the mesh builder is on the fifth child; a change to the child order breaks this
        // lookup.
        CurvySplineBlackLine.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
    }
    /// <summary>
    /// 这个函数十分严重，虽然频率低，是如果移动一盘小车，这个函数会打乱预设好的位置
    /// </summary>
    IEnumerator RefershReleaseCarObj()
    {
        // Never exits by itself, so it keeps running until the coroutine is stopped or its object
        // is disabled or destroyed.
        while (true)
        {
            yield return new WaitForSeconds(0.02f);//间隔时间
            // When the spline position is flagged as changed, that tick only refreshes it and
            // clears the flag, and the pose copy waits for the next tick so the car never takes a
            // stale position.
            if ((CarPP.GetComponent(typeof(SplinePositionCurvy)) as SplinePositionCurvy).changed == true)
            {
                (CarPP.GetComponent(typeof(SplinePositionCurvy)) as SplinePositionCurvy).Refresh();
                (CarPP.GetComponent(typeof(SplinePositionCurvy)) as SplinePositionCurvy).changed = false;
            }
            else
            {
                // Copying both position and rotation makes CarOBJ follow the spline-driven CarPP
                // exactly.
                CarOBJ.transform.position = CarPP.transform.position;
                CarOBJ.transform.rotation = CarPP.transform.rotation;
            }
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// IsAddAnchoredPosition flips on every call, so the 80-unit upward shift of "Dis" happens
    /// every other call. Example: with the flag false, the first call only sets font sizes and sets
    /// the flag true, and the second call shifts by 80 and sets it false again.
    /// </summary>
    public void ForDisChangeFontSize(GameObject Point, float PointIndex)
    {
        if (IsAddAnchoredPosition)
        {
            Point.transform.Find("Dis").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);
        }
        Point.transform.Find("Dis").GetComponent<Text>().fontSize = 60;
        Point.transform.Find("Point").transform.GetComponent<Text>().fontSize = 50;
        IsAddAnchoredPosition = !IsAddAnchoredPosition;
    }

    #region 刷新尺子上的不足

    /// <summary>
    /// Clears the step flags and then shows the first step prompt, so a reset always starts the
    /// hints from step one.
    /// </summary>
    public void RefreshBuZhouBool()
    {
        BuZhouThree = false;
        BuZhouThreeX = false;
        BuZhouFour = false;
        BuZhouFourX = false;
        BuZhouTwoX = false;
        BuZhouFiveX = false;
        BuZhouYi();
    }

    #region 刷新不足提示

    // 解决小车和地面太近（不充足）
    static private void BuZhouYi()
    {
        // Reads two keys, "BuZhouYi_1" and "BuZhouYi_2", as the two parts of the step message.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouYi) + "_1"], Lab3D.languagesDic[nameof(BuZhouYi) + "_2"]);
    }
    // 尺子未将小车重心位置包含进去1（不充足）
    static public void BuZhouErBianLi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouErBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouErBianLi) + "_2"]);
    }
    // 尺子未将小车重心位置包含进去2（不充足）
    static public void BuZhouErHengLi()
    {
        // The first part is shared with BuZhouErBianLi, and only the second part comes from this
        // method's own key.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouErBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouErHengLi) + "_2"]);
    }
    // 未将小车起点或者终点和尺子零刻度线对齐1（不充足）
    static public void BuZhouSanBianLi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouSanBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouSanBianLi) + "_2"]);
    }
    // 未将小车起点或者终点和尺子零刻度线对齐2（不充足）
    static private void BuZhouSanHengLi()
    {
        // Shares its first text with BuZhouSanBianLi and uses its own key for the second.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouSanBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouSanHengLi) + "_2"]);
    }
    // 第四个置零问题纵向第一个（不充足）
    static private void BuZhouSiBianLi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouSiBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouSiBianLi) + "_2"]);
    }
    // 第四个置零问题横向第一个（不充足）
    static public void BuZhouSiHengLi()
    {
        // Shares its first text with BuZhouSiBianLi.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouSiBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouSiHengLi) + "_2"]);
    }
    // 第五个置零问题纵向第一个
    static public void BuZhouWuBianLi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouWuBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouWuBianLi) + "_2"]);
    }
    // 第五个置零问题横向第一个
    static public void BuZhouWuHengLi()
    {
        // Shares its first text with BuZhouWuBianLi.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouWuBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouWuHengLi) + "_2"]);
    }
    // 第六个置零纵向问题
    static public void BuZhouLiuBianLi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[nameof(BuZhouLiuBianLi) + "_1"], Lab3D.languagesDic[nameof(BuZhouLiuBianLi) + "_2"]);
    }
    // 记录数据的时候小车不能拿起来
    static public void TiShiXianZaiBuNengCaiJiShuJu()
    {
        // Single-text tips use the method name alone as the key, with no suffix.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXianZaiBuNengCaiJiShuJu)], 3f);
    }
    // 请先记录数据（数据太少）
    static public void TiShiShuJuTaiShao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiShuJuTaiShao)], 3f);
    }
    // 清空数据（点击清零提示）
    static public void TiShiQingChuShuJu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiQingChuShuJu)], 3f);
    }
    //请尽量将滚轮补偿调到最合适的滚轮
    static public void TiShiQingJiaoGuoDa()
    {
        // The two roller tips pass 2 as the second argument, shorter than the 3 most tips use.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiQingJiaoGuoDa)], 2f);
    }
    //太小了（把滚轮转到比较恰当的位置）
    static public void TiShiQingJiaoGuoXiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiQingJiaoGuoXiao)], 2f);
    }
    // 从碗形转变为一平的
    static private void TiShiYiPingHengMoCa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiYiPingHengMoCa)], 5);
    }
    // 弹簧处于压缩状态
    static private void TiShiDianJiZhiDai()
    {
        // Passes 5000 as the second argument, far larger than any other tip here.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiDianJiZhiDai)], 5000);
    }
    //你应该先取消标记点击事件
    static private void TiShiXianGuanBiDaDianJiShiQi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXianGuanBiDaDianJiShiQi)], 3);
    }
    //请先将游标推至位置Y
    static private void TiShiTianBiaoYi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiTianBiaoYi)], 3);
    }

    //积点数不对请先标记好滚轮滚过了几个点
    static private void TiShiBiaoJiDianTaiShao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiBiaoJiDianTaiShao)], 3);
    }
    // 间隔数量相同
    static private void TiShiJianGeXiangTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiJianGeXiangTong)], 3);
    }

    // 拖移一个数量的间隔
    static private void TiShiTuoYiGengXiangPiJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiTuoYiGengXiangPiJin)], 3);
    }
    // 请先返回小车停靠区
    static private void TiShiXiaoCheHuiWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXiaoCheHuiWei)], 3);
    }
    // 轨道从一平转变为碗形
    static private void TiShiXianPingHengMoCa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXianPingHengMoCa)], 3);
    }
    // 请先将小车转移到小车停靠区
    static public void TiShiXiaoCheTingXiaZaiTianJia()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXiaoCheTingXiaZaiTianJia)], 3);
    }
    // 请先将尺子转换为一平横面
    static public void TiShiXianPingHengHouJiaXiangPiJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXianPingHengHouJiaXiangPiJin)], 3);
    }
    // 请选择起始点
    static public void TiShiQingXuanZeQiShiDian()
    {
        // The tips about picking the start point and counting intervals pass 4.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiQingXuanZeQiShiDian)], 4);
    }
    // 选取第15个间隔处为第0点
    static public void TiShiXuanQu15CMHouDeDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXuanQu15CMHouDeDian)], 4);
    }
    // 四个间隔代表一个点
    static public void TiShiJianGe4GeDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiJianGe4GeDian)], 4);
    }
    #endregion
    #endregion
}
