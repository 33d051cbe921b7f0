/*
 * Handles the scene's UI events for the charge and conductor sets: picking a set, shaking, the
 * speed sliders and the charge-type switch. Each OnClick handler saves the previous selection in
 * oldshowObj and stores the new one in showObj. It then copies the button's sprite to moveInmage
 * and moves moveCube to the button. SetMoveCubeAndMoveImage then hands moveCube to the VR ray or
 * shows the 2D drag image. The desktop and VR speed sliders mirror each other, with a shared lock
 * check that can reset both to zero. ResetI rebuilds the dot objects under dotTra.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class phy_zenvano_026 : MonoBehaviour
{
    public void ResetI()
    {
        // The loop runs backwards because DestroyImmediate removes each child at once and
        // childCount shrinks. Counting down keeps every remaining index valid.
        for (int i = dotTra.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(dotTra.GetChild(i).gameObject);
        }

        Transform parent = dotTra;
        for (int i = 0; i < perINum; i++)
        {
            GameObject go = Instantiate(I);
            go.transform.SetParent(parent);
        }

        // Because the old children are already gone, the new copies are children 0 to perINum−1,
        // so GetChild(i) addresses exactly the objects just created.
        for (int i = 0; i < perINum; i++)
        {
            if (i < perINum * perX)
            {
                parent.GetChild(i).localPosition = new Vector3(UnityEngine.Random.Range(-0.022f, 0.022f), UnityEngine.Random.Range(-0.015f, 0.015f), 0);
            }
            else if (i < perINum * perY)
            {
                parent.GetChild(i).localPosition = new Vector3(UnityEngine.Random.Range(-0.03f,  0.03f), UnityEngine.Random.Range(-0.015f, 0.015f), 0);
            }
            else
            {
                parent.GetChild(i).localPosition = new Vector3(UnityEngine.Random.Range(-0.029f, 0.029f), UnityEngine.Random.Range(-0.037f, 0.037f), 0);
            }
        }
    }

    #region 点位集合

    /// <summary>
    /// Each selection handler calls this last, after setting showObj and moving moveCube to the
    /// clicked button.
    /// </summary>
    void SetMoveCubeAndMoveImage()
    {
        Lab3D.isMouseCtrlButton = true;

        // In the VR camera mode, the ray's hit marker is parented and snapped to moveCube, and
        // moveCube becomes the object held by the ray. Otherwise only the 2D drag image is shown.
        if (CameraMain_S.IsChange)
        {
            ShowLine.UseObj = moveCube.gameObject;
            ShowLine.HitPos.transform.parent = moveCube.transform;
            ShowLine.HitPos.transform.position = moveCube.transform.position;
            ShowLine.IsVRUI = false;
            ShowLine.UsedByRay = true;
            ShowLine.ObjInHandforRay = moveCube.gameObject;
        }
        else
        {
            moveInmage.gameObject.SetActive(true);
        }
        // Each new pick starts from zero rotation.
        moveCube.rotation = Quaternion.identity;
    }

    /// <summary>
    /// 使所有对象都为innactive状态
    /// </summary>
    public void SetObjectAllFalse()
    {
        dianDianJiHeTra.gameObject.SetActive(false);
        shuangDianDianJiHeTra.gameObject.SetActive(false);
        pingBanDianJiHeTra.gameObject.SetActive(false);
        pingBanYuanHuanDianJiHeTra.gameObject.SetActive(false);
        pingBanDianDianJiHeTra.gameObject.SetActive(false);
        buGuiZeDaoTiDianJiHeTra.gameObject.SetActive(false);
        huanXingDaoTiDianJiHeTra.gameObject.SetActive(false);
        jueYuanQiuXingDaoTiTra.gameObject.SetActive(false);
        yanShiQiTra.gameObject.SetActive(false);

    }


    /// <summary>
    /// 点击点点集合
    /// </summary>
    public void OnClickDianDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = dianDianJiHe.GetComponent<Image>().sprite;
        // Every selection handler uses this same sequence: save the old selection, set the new
        // one, place moveCube, then finish in SetMoveCubeAndMoveImage.
        oldshowObj = showObj;
        showObj = dianDianJiHeTra;
        moveCube.position = dianDianJiHe.position;
        SetMoveCubeAndMoveImage();
    }

    /// <summary>
    /// 点击双点点集合
    /// </summary>
    public void OnClickShuangDianDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = shuangDianDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = shuangDianDianJiHeTra;
        moveCube.position = shuangDianDianJiHe.position;
        SetMoveCubeAndMoveImage();
    }

    /// <summary>
    /// 点击平板点集合
    /// </summary>
    public void OnClickPingBanDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = pingBanDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = pingBanDianJiHeTra;
        moveCube.position = pingBanDianJiHe.position;
        SetMoveCubeAndMoveImage();
    }

    /// <summary>
    /// 单击平板远环点集合
    /// </summary>
    public void OnClickPingBanYuanHuanDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = pingBanYuanHuanDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = pingBanYuanHuanDianJiHeTra;
        moveCube.position = pingBanYuanHuanDianJiHe.position;
        SetMoveCubeAndMoveImage();
    }

    /// <summary>
    /// 平板点点集合
    /// </summary>
    public void OnClickPingBanDianDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = pingBanDianDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = pingBanDianDianJiHeTra;
        moveCube.position = pingBanDianDianJiHe.position;
        SetMoveCubeAndMoveImage();

    }

    /// <summary>
    /// 不规则道体点点集合
    /// </summary>
    public void OnClickBuGuiZeDaoTiDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = buGuiZeDaoTiDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = buGuiZeDaoTiDianJiHeTra;
        moveCube.position = buGuiZeDaoTiDianJiHe.position;
        SetMoveCubeAndMoveImage();
    }
    /// <summary>
    /// 环形道体点点集合
    /// </summary>
    public void OnClickHuanXingDaoTiDianJiHe()
    {
        moveInmage.GetComponent<Image>().sprite = huanXingDaoTiDianJiHe.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = huanXingDaoTiDianJiHeTra;
        moveCube.position = huanXingDaoTiDianJiHe.position;
        SetMoveCubeAndMoveImage();

    }
    /// <summary>
    /// 绝缘球形道体
    /// </summary>
    public void OnClickJueYuanQiuXingDaoTi()
    {
        moveInmage.GetComponent<Image>().sprite = jueYuanQiuXingDaoTi.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = jueYuanQiuXingDaoTiTra;
        moveCube.position = jueYuanQiuXingDaoTi.position;
        SetMoveCubeAndMoveImage();
    }
    /// <summary>
    /// 延时器
    /// </summary>
    public void OnClickYanShiQi()
    {
        moveInmage.GetComponent<Image>().sprite = yanShiQi.GetComponent<Image>().sprite;
        oldshowObj = showObj;
        showObj = yanShiQiTra;
        moveCube.position = yanShiQi.position;
        SetMoveCubeAndMoveImage();
    }
    #endregion


    /// <summary>
    /// 点击摆动按钮
    /// </summary>
    public void OnClickShakeButton()
    {
        // With nothing selected the click does nothing. Otherwise it only sets the shake flags,
        // starting rightwards with a count of 2; no motion happens in this method.
        if (showObj != null)
        {
            isShake = true;
            shakeRight = true;
            shakeCount = 2;
        }
    }

    #region 滑条数值改变事件

    /// <summary>
    /// 滑条数值改变事件
    /// </summary>
    public void SpeedSliderChange(float f)
    {
        // For DianDianJiHe, PingBanDianDianJiHe and BuGuiZeDaoTiDianJiHe, the speed may change
        // only while both clips share the same isLock state. If they differ, DoubleDianJiTiShi is
        // called, both sliders are forced to 0, and the method returns before mirroring. The three
        // checks are identical apart from the name.
        if (showObj.name == "DianDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        if (showObj.name == "PingBanDianDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        if (showObj.name == "BuGuiZeDaoTiDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        // Assigning a Unity Slider's value fires its onValueChanged only when the value actually
        // changes. The VR handler's copy back is therefore equal and stops the mirroring loop.
        vrspeedSlider.value = speedSlider.value;
    }

    /// <summary>
    /// VR滑条数值改变事件
    /// </summary>
    public void VRSpeedSliderChange(float f)
    {
        // These are the same three lock checks in a different order. Since each branch does the
        // same thing, the order does not change the result.
        if (showObj.name == "BuGuiZeDaoTiDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        if (showObj.name == "DianDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        if (showObj.name == "PingBanDianDianJiHe")
        {
            if (jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock != jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock)
            {
                DoubleDianJiTiShi();
                speedSlider.value = 0;
                vrspeedSlider.value = 0;
                return;
            }
        }
        // This mirrors the desktop slider in the other direction, with the same equal-value stop.
        speedSlider.value = vrspeedSlider.value;
    }
    #endregion

    /// <summary>
    /// Scrollbar的onValueChange事件
    /// </summary>
    public void ScrollbarHorizontalOnValueChange()
    {
        // Sets the same mouse-control flag that set selection sets.
        Lab3D.isMouseCtrlButton = true;
    }

    #region 切换点合

    /// <summary>
    /// The branch depends on isYiZhongDianHe before the flip. When it is true, both labels show the
    /// CTYDZDH text, fuLine turns red, and the first sibling under fuCp004's parent moves to
    /// tongZhongDianHePos. When it is false, the labels show JLYDZDH, fuLine turns green, and that
    /// object moves to yiZhongDianHePos.
    /// </summary>
    public void OnClickChangeDianHeButton()
    {
        if (isYiZhongDianHe)
        {
            changeDianHeText.text = Lab3D.languagesDic["CTYDZDH"];
            fuLine.GetComponent<MeshRenderer>().material = red;
            //获取同终点合的物件
            fuCp004.parent.GetChild(0).position = tongZhongDianHePos;
            vrchangeDianHeText.text = Lab3D.languagesDic["CTYDZDH"];

        }
        else
        {
            changeDianHeText.text = Lab3D.languagesDic["JLYDZDH"];
            fuLine.GetComponent<MeshRenderer>().material = green;
            fuCp004.parent.GetChild(0).position = yiZhongDianHePos;
            vrchangeDianHeText.text = Lab3D.languagesDic["JLYDZDH"];
        }
        // The flag flips after the update, so the next click takes the other branch.
        isYiZhongDianHe = !isYiZhongDianHe;
    }
    #endregion

}
