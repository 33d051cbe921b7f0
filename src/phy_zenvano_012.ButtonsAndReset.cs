/*
 * Handles the buttons and resets of a cart experiment in which a tray of weights pulls a cart.
 * Release checks the weight counts against the counts saved at the last launch, and clears the
 * tables when they differ. When the rig is ready, it then starts the cart with an acceleration
 * worked out from the two masses. Restart puts the strip, red dots, camera and weights back.
 * Changing scene flips isAandF, picks a new cart mass and calls ResetShiYanQi, which zeroes the
 * counts, tables, curve and cart.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_012 : MonoBehaviour
{
    //释放按钮
    public void OnClickReleaseButton()
    {
        // In isAandF mode only a change in the cart's weight count clears the tables and calls
        // BuZhouSan; in the other mode only a change in the count on ciShi does.
        if (isAandF)
        {
            if (carGoumaOldNum != carGoumaNum)
            {
                ClearBiao1();
                ClearBiao2();
                ClearBiao3();
                ClearTu1();
                BuZhouSan();
            }
        }
        else if (ciShiGoumaOldNum != ciShiGoumaNum)
        {
            ClearBiao1();
            ClearBiao2();
            ClearBiao3();
            ClearTu1();
            BuZhouSan();
        }
        // The cart is launched only when the rig is balanced, the cart sits at its reset position
        // and yanShiQi is shown; otherwise the handler stops after any clearing above.
        if (isBalance && car.localPosition == carResetLocalPos && yanShiQi.gameObject.activeSelf)
        {
            // Saving the counts here means a second release with no weights changed keeps the
            // tables.
            carGoumaOldNum = carGoumaNum;
            ciShiGoumaOldNum = ciShiGoumaNum;
            // a = (tray mass + 0.002 per weight) × 9.8 / (cart mass + 0.05 per cart weight); e.g.
            // tuoPanM 0.01, 5 weights, carM 0.2, 2 cart weights gives 0.196 / 0.3 ≈ 0.65.
            carASpeed = (tuoPanM + (ciShiGoumaNum * 0.002f)) * 9.8f / (carM + 0.05f * carGoumaNum);
            ClearBiao1();
            gouMaToTalM = tuoPanM + 0.002f * ciShiGoumaNum;
            carTotalM = carGoumaNum * 0.05f + carM;
            // The cart gets a starting velocity of 1% of a along its own right axis, and the
            // rigidbody carries the motion from there.
            carRigid.velocity = car.right.normalized * carASpeed * 0.01f;
            // The start button is shown pressed in and may not rise until the coroutine below
            // clears startButtonCanUp.
            startButton.localPosition = new Vector3(-0.014f, startButton.localPosition.y, startButton.localPosition.z);
            startButtonCanUp = false;
            StartCoroutine(SetStartButtonCanUpTrue());
        }
    }


    //特殊的釋放按钮，使小车完全停下再抬起按钮
    IEnumerator SetStartButtonCanUpTrue()
    {
        // Scaled game time, so a paused time scale holds the button down.
        yield return new WaitForSeconds(0.8f);
        startButtonCanUp = true;
    }

    //重做按钮/初始化数据
    public void OnClickRestartButton()
    {
        //恢复示教器状态
        if (zhiDai.parent == null)
        {
            // This restore runs only while zhiDai has no parent.
            ShowYanShiQi();
            zhiDai.localPosition = zhiDaiResetLocalPos;
            zhiDai.localRotation = zhiDaiResetLocalRotation;

            //删除小红点
            for (int i = dotTra.childCount - 1; i >= 0; i--)
            {
                // Walking backwards keeps the indices valid while DestroyImmediate removes each
                // child at once.
                DestroyImmediate(dotTra.GetChild(i).gameObject);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            redDotNum = 0;
            // The three slots are zeroed in place here, while ResetShiYanQi gives a new array.
            redDotLocalPos[0] = 0;
            redDotLocalPos[1] = 0;
            redDotLocalPos[2] = 0;

            //重置摄像机
            cameraMain.position = new Vector3(0.8f, 0.63f, -1.17f);
            Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.45f, 0);

            for (int i = 0; i < ciShiList.Count; i++)
            {
                if (ciShiList[i].GetComponent<phy_zenvano_012_GouMa>().isOnTheCiShi)
                {
                    // Weights on ciShi are stacked under gouMa20, 0.007 down plus 0.001 per place:
                    // curCiShiGoumaNum 1 sits 0.007 down, and 3 sits 0.009 down.
                    ciShiList[i].transform.position = gouMa20.position + new Vector3(0, -0.007f, 0) + new Vector3(0, -0.001f, 0) * (ciShiList[i].GetComponent<phy_zenvano_012_GouMa>().curCiShiGoumaNum - 1);
                }
            }
        }
    }

    //切换场景按钮
    public void OnClickChangeSceneButton()
    {
        // The restart runs before the mode flips, so it acts on the scene being left.
        OnClickRestartButton();
        isAandF = !isAandF;
        isShowWuCha = false;
        if (isAandF)
        {
            changeSceneText.text = Lab3D.languagesDic["改变小车质量"];
            vrchangeSceneText.text = Lab3D.languagesDic["改变小车质量"];
        }
        else
        {
            changeSceneText.text = Lab3D.languagesDic["改变小车和砝码"];
            vrchangeSceneText.text = Lab3D.languagesDic["改变小车和砝码"];
        }
        // Random.Range on ints excludes 10, so carM is 0.20 to 0.29; e.g. 3 gives 0.23, shown as
        // "230.00g".
        carM = 0.2f + 0.01f * UnityEngine.Random.Range(0, 10);//砝码
        carText.text = string.Format("小车质量  M = {0:0.00}g", carM * 1000);

        ResetShiYanQi();
        guiDaoQingJiaoTra.gameObject.SetActive(true);

        // All twelve weights are tagged "selected" again after the reset.
        gouMa20.tag = "selected";
        gouMa21.tag = "selected";
        gouMa22.tag = "selected";
        gouMa23.tag = "selected";
        gouMa24.tag = "selected";
        gouMa25.tag = "selected";
        gouMa501.tag = "selected";
        gouMa502.tag = "selected";
        gouMa503.tag = "selected";
        gouMa504.tag = "selected";
        gouMa505.tag = "selected";
        gouMa506.tag = "selected";

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    //重置演示器
    public void ResetShiYanQi()
    {
        ShowYanShiQi();
        yanShiQi.Find("Rotate/LogicArea/Cylinder").localEulerAngles = new Vector3(359.9f, 90, -90);
        hand.localPosition = new Vector3(-0.0654f, -0.0257f, 1.3934f);
        zhiDai.localRotation = zhiDaiResetLocalRotation;
        zhiDai.localPosition = zhiDaiResetLocalPos;
        isBalance = false;
        isChangeGouMa20Pos = false;

        //把第1个勾码放好
        gouMa20.GetChild(1).gameObject.SetActive(false);
        isShowLine = false;
        isClickHand = false;
        deskLine.gameObject.SetActive(true);
        lineTra.gameObject.SetActive(false);
        biao1.gameObject.SetActive(true);
        hand.gameObject.SetActive(true);//显示手
        Lab3D.UpdatePlayerAndPlayerControl();

        // The two modes differ in which of biao2 and biao3 is shown and in the curve's X scale
        // (0.1 or 150); only the second sets isAandM.
        if (isAandF)
        {
            biao2.gameObject.SetActive(true);
            biao3.gameObject.SetActive(false);
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 0.1f;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1f;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "时间";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["图1a-m曲线"];
            phy_zenvano_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            biao2.gameObject.SetActive(false);
            biao3.gameObject.SetActive(true);
            isAandM = true;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 150f;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1f;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "时间";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["图1a-m曲线"];
            phy_zenvano_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }

        gangChi.gameObject.SetActive(false);
        tu1ChangeButton.gameObject.SetActive(false);
        tu1FinishButton.localPosition = new Vector3(0, -7.5f, 0);
        startSlider.value = 0;

        //将磁石上砝码数量和磁石上砝码初始数量清零
        ciShiGoumaNum = 0;
        ciShiGoumaOldNum = 0;
        carGoumaNum = 0;
        carGoumaOldNum = 0;

        //清除界面参数和数据
        carMoveTime = 0;
        carASpeed = 0;
        redDotNum = 0;
        // A new array of three zeros replaces the red-dot positions.
        redDotLocalPos = new float[3];

        ClearBiao1();
        ClearBiao2();
        ClearBiao3();
        ClearTu1();
        // The cart is put back and stopped before BuZhouYi runs.
        car.localPosition = carResetLocalPos;
        carRigid.velocity = Vector3.zero;
        BuZhouYi();
        phy_zenvano_012_QuXianSetting.instance.goodDataNum = 0;

        //取消所有砝码选择
        ResetAllGouMa();

        //重置摄像机
        cameraMain.position = new Vector3(0.8f, 0.63f, -1.17f);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.45f, 0);
    }

    //清空表格1数据
    public void ClearBiao1()
    {
        // Cells are reached by fixed child indices, so reordering the table's children breaks
        // this.
        Transform table = biao1.Find("CommonPic1Base104");
        table.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Empty;
        table.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        table.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Empty;
        table.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Empty;
        table.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
    }


    //清空表格2数据
    public void ClearBiao2()
    {
        Transform table = biao2.Find("CommonPic1Base104");
        // Rows 1 to 6 of children 2, 3 and 4 are cleared, one input field and two text cells per
        // row.
        for (int i = 1; i < 7; i++)
        {
            table.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = string.Empty;
            table.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
            table.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        //清除曲线上值
        for (int i = 0; i < 7; i++)
        {
            // The first seven points of curve 0 are parked at -10000 on both axes.
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        isShowLine = false;
        // Clearing table 2 also clears Tu1 and hides the line.
        ClearTu1();
    }
}
