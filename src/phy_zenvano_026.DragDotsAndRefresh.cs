/*
 * Decides whether a dragged preview was dropped into the scene and, if so, swaps in showObj and
 * returns the clamp, dot and helper-line transforms to a known starting state. OnEndDrag runs the
 * drop test, and OnEndDragToDo does the switch: it calls ResetJiaZi, moves and reparents dotTra
 * and the two boundary transforms, and shows or hides jiaZiDi and the line objects according to
 * showObj's name. The Vector3 fields below, together with the stored reset rotations, are the
 * poses that ResetJiaZi and the short Refresh coroutines write back. Every delay uses
 * WaitForSecondsRealtime, so Time.timeScale does not stretch it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_zenvano_026 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 diCp004LocalPos;
    Vector3 diCp005LocalPos;
    Vector3 fuCp003LocalPos;
    Vector3 fuCp004LocalPos;
    Vector3 fuCp005LocalPos;
    Vector3 fuCp006LocalPos;
    Vector3 jiaZiDiResetPos;
    Vector3 jiaZiFuResetPos;
    Vector3 jiaZiZhengResetPos;
    Vector3 leftLocalPos;
    Vector3 rightLocalPos;
    Vector3 tongZhongDianHePos;
    Vector3 yiZhongDianHePos;
    Vector3 zhengCp003LocalPos;
    Vector3 zhengCp004LocalPos;
    Vector3 zhengCp005LocalPos;
    Vector3 zhengCp006LocalPos;
    /// <summary>
    /// After 1.5 s it straightens moveInmage, tilts moveCube 25 degrees about Z and lets the image
    /// receive pointer raycasts again.
    /// </summary>
    private IEnumerator WaitResetMoveCube()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        moveInmage.localRotation = Quaternion.identity;
        moveCube.rotation = Quaternion.Euler(0, 0, 25);
        moveInmage.GetComponent<Image>().raycastTarget = true;
    }

    public void ShowLineButton()
    {
        // The new value of isShowLine picks which dictionary key both the normal and the VR label
        // show.
        isShowLine = !isShowLine;
        if (isShowLine)
        {
            showLineText.text = Lab3D.languagesDic["隐藏虚线"];
            vrshowLineText.text = Lab3D.languagesDic["隐藏虚线"];
        }
        else
        {
            showLineText.text = Lab3D.languagesDic["显示虚线"];
            vrshowLineText.text = Lab3D.languagesDic["显示虚线"];
        }
    }


    void ResetDot()
    {
        // Pairs each dot with the child at the same index under resetDotTra, so resetDotTra needs
        // at least as many children, in the same order. Every child must carry phy_zenvano_026_Dot.
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).position = resetDotTra.GetChild(i).position;
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().isLock = false;
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().countDown = 0;
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().isCountDown = false;
        }
    }

    /// <summary>
    /// Clears the same lock and countdown state as ResetDot but leaves every dot where it is.
    /// </summary>
    public void ResetDotLock()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().countDown = 0;
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().isLock = false;
            dotTra.GetChild(i).GetComponent<phy_zenvano_026_Dot>().isCountDown = false;
        }
    }


    IEnumerator WaitResetDotLock()
    {
        yield return new WaitForSecondsRealtime(1f);
        ResetDotLock();
    }


    /// <summary>
    /// Uses one of two drop tests. In camera-change mode it checks moveCube's world position: the
    /// drop counts if |x| &gt; 0.5 or y &lt; 1.2. Otherwise it checks moveInmage's local position:
    /// the drop counts if |x| &gt; 140 or y &lt; -40. For example, a cube at (0.3, 1.5) fails both
    /// checks, so showObj falls back to oldshowObj.
    /// </summary>
    public void OnEndDrag()
    {
        if (CameraMain_S.IsChange == true)
        {
            Vector3 cubePos = moveCube.position;
            if (cubePos.x > 0.5f || cubePos.x < -0.5f)
            {
                OnEndDragToDo();
                // ShowLine.UseObj is cleared only after an accepted drop in camera-change mode.
                ShowLine.UseObj = null;
            }
            else
            {
                if (moveCube.position.y < 1.2f)
                {
                    OnEndDragToDo();
                    ShowLine.UseObj = null;
                }
                else
                {
                    showObj = oldshowObj;
                }
            }
            // The early return stops the UI-space test from running as well.
            return;
        }
        Vector3 movelocalpos = moveInmage.localPosition;

        if (movelocalpos.x < -140f || movelocalpos.x > 140)
        {
            OnEndDragToDo();
        }
        else
        {
            if (movelocalpos.y < -40f)
            {
                OnEndDragToDo();
            }
            else
            {
                showObj = oldshowObj;
            }
        }
    }

    void OnEndDragToDo()
    {
        // Hides every object first, so that showObj is the only one activated here.
        SetObjectAllFalse();
        jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        showObj.gameObject.SetActive(true);
        speedSlider.value = 0;
        ResetJiaZi();
        // These two models skip ResetDot and reparenting. Only their dot and boundary transforms
        // are dropped to y = -0.1.
        if (showObj.name == "018_MG_8_026_002_qiuxingdaotibpendu（摆）" ||
    showObj.name == "016_MG_7_026_002_qiuxingdaotia1(自）")
        {
            jiaZiDi.gameObject.SetActive(false);
            huanXingDaoTiLine.gameObject.SetActive(false);
            huanXingDaoTiLineTra.gameObject.SetActive(false);
            dotTra.position = new Vector3(0, -0.1f, 0f);
            dontMoveUp.position = new Vector3(0f, -0.1f, 0f);
            dontMoveDown.position = new Vector3(0, -0.1f, 0);
        }
        else
        {
            dotTra.position = new Vector3(0f, 0.00172f, 0f);
            dontMoveUp.position = new Vector3(0f, -0.002f, 0f);
            dontMoveDown.position = new Vector3(0, -0.002f, 0f);
            // Dots go back to their reset places before the parent changes, so they move with
            // showObj from then on. SetParent keeps their world positions by default.
            ResetDot();
            dotTra.SetParent(showObj);
            dontMoveUp.SetParent(showObj);
            dontMoveDown.SetParent(showObj);
            // Sets the flag to a known false value before the button handler runs.
            isYiZhongDianHe = false;
            OnClickChangeDianHeButton();
            if (showObj.name == "008_MG_4_026_002_xuanzhuan（转）_004")
            {
                jiaZiDi.gameObject.SetActive(true);
                huanXingDaoTiLineTra.gameObject.SetActive(true);
                huanXingDaoTiLine.gameObject.SetActive(true);
                // The lines are shown and then hidden again 0.2 s later by
                // RefreshHuanXingDaoTiLineTra. The coroutine is started by its name as a string.
                StartCoroutine("RefreshHuanXingDaoTiLineTra");
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            else
            {
                jiaZiDi.gameObject.SetActive(false);
                huanXingDaoTiLine.gameObject.SetActive(false);
                huanXingDaoTiLineTra.gameObject.SetActive(false);
            }
        }

        // For this model the first child is hidden and the second is shown. For every other model,
        // each child of the first child is hidden, so showObj must have at least one child.
        if (showObj.name == "016_MG_7_026_002_qiuxingdaotia1(自）")
        {
            showObj.GetChild(0).gameObject.SetActive(false);
            showObj.GetChild(1).gameObject.SetActive(true);
            isYiZhongDianHe = false;
            OnClickChangeDianHeButton();
        }
        else
        {
            for (int i = 0; i < showObj.GetChild(0).childCount; i++)
            {
                showObj.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
        // Puts shiYiTu back at a fixed world pose after each switch.
        shiYiTu.position = new Vector3(-0.55f, 0.3f, 0f);
        shiYiTu.rotation = Quaternion.identity;
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    IEnumerator RefreshHuanXingDaoTiLineTra()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        huanXingDaoTiLine.gameObject.SetActive(false);
        huanXingDaoTiLineTra.gameObject.SetActive(false);
    }


    /// <summary>
    /// Restores the clamps' stored positions and rotations and unlocks all three. The fixed (0,
    /// -90, 0) rotation written below then replaces the stored rotation for jiaZiZheng and jiaZiFu,
    /// while jiaZiDi keeps its stored rotation.
    /// </summary>
    void ResetJiaZi()
    {
        jiaZiZheng.position = jiaZiZhengResetPos;
        jiaZiFu.position = jiaZiFuResetPos;
        jiaZiDi.position = jiaZiDiResetPos;
        jiaZiZheng.rotation = jiaZiZhengResetRotation;
        jiaZiFu.rotation = jiaZiFuResetRotation;
        jiaZiDi.rotation = jiaZiDiResetRotation;

        jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        jiaZiDi.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;

        jiaZiZheng.rotation = Quaternion.Euler(0, -90, 0);
        jiaZiZheng.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiZheng.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        // zhengCp008 is placed on the clamp's world position. zhengCp007 then copies its local
        // position, which puts both at the same spot only if they share a parent.
        zhengCp008.position = jiaZiZheng.position;
        zhengCp007.localPosition = zhengCp008.localPosition;
        zhengCp003.localPosition = zhengCp003LocalPos;
        zhengCp004.localPosition = zhengCp004LocalPos;
        zhengCp005.localPosition = zhengCp005LocalPos;
        zhengCp006.localPosition = zhengCp006LocalPos;

        jiaZiFu.rotation = Quaternion.Euler(0, -90, 0);
        jiaZiFu.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiFu.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        fuCp008.position = jiaZiFu.position;
        fuCp007.localPosition = fuCp008.localPosition;
        fuCp003.localPosition = fuCp003LocalPos;
        fuCp004.localPosition = fuCp004LocalPos;
        fuCp005.localPosition = fuCp005LocalPos;
        fuCp006.localPosition = fuCp006LocalPos;

        jiaZiDi.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiDi.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        diCp005.localPosition = diCp005LocalPos;
        diCp004.localPosition = diCp004LocalPos;
    }


    /// <summary>
    /// Like the other A/B coroutines, it waits 0.02 s and then rewrites a fixed subset of poses, so
    /// its writes land after the frame that started it.
    /// </summary>
    IEnumerator RefreshA0B0()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        jiaZiZheng.rotation = Quaternion.Euler(0, -90, 0);
        jiaZiZheng.position = jiaZiZhengResetPos;
        zhengCp006.localPosition = zhengCp006LocalPos;

        fuCp005.localPosition = fuCp005LocalPos;
        jiaZiFu.rotation = Quaternion.Euler(0, -90, 0);
        fuCp003.localPosition = fuCp003LocalPos;
        fuCp004.localPosition = fuCp004LocalPos;
    }

    IEnumerator RefreshA0B1()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        diCp005.localPosition = diCp005LocalPos;
        diCp004.localPosition = diCp004LocalPos;
        jiaZiDi.rotation = jiaZiDiResetRotation;
    }

    IEnumerator RefreshA1B0()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        zhengCp003.localPosition = zhengCp003LocalPos;
        zhengCp005.localPosition = zhengCp005LocalPos;
        fuCp004.localPosition = fuCp004LocalPos;
        jiaZiZheng.rotation = Quaternion.Euler(0, -90, 0);
    }

    /// <summary>
    /// Restores the stored rotations of the two side clamps only; positions are left untouched.
    /// </summary>
    IEnumerator RefreshA2B2()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        jiaZiFu.rotation = jiaZiFuResetRotation;
        jiaZiZheng.rotation = jiaZiZhengResetRotation;
    }

    IEnumerator RefreshA3B3()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        jiaZiDi.rotation = jiaZiDiResetRotation;
        jiaZiFu.rotation = jiaZiFuResetRotation;
        jiaZiZheng.rotation = jiaZiZhengResetRotation;
    }

    /// <summary>
    /// 刷新一下
    /// </summary>
    /// <returns></returns>
    IEnumerator Refresh()
    {
        // Resets only the second child's local rotation and the world position of jiaZiZheng and
        // jiaZiDi.
        yield return new WaitForSecondsRealtime(0.02f);
        jiaZiZheng.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiZheng.position = jiaZiZhengResetPos;
        jiaZiDi.GetChild(1).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiDi.position = jiaZiDiResetPos;

    }

    /// <summary>
    /// Straightens each clamp's first child, restores all three stored rotations and unlocks
    /// jiaZiZheng and jiaZiDi, but not jiaZiFu.
    /// </summary>
    IEnumerator RefreshBuGuiZe()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        jiaZiFu.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiZheng.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiDi.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
        jiaZiFu.rotation = jiaZiFuResetRotation;
        jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        jiaZiZheng.rotation = jiaZiZhengResetRotation;
        jiaZiDi.GetComponent<phy_zenvano_026_JiaZi>().isLock = false;
        jiaZiDi.rotation = jiaZiDiResetRotation;

    }

    /// <summary>
    /// i must be a valid child index of qiuXingDaoTiA. Under that child, every grandchild in the
    /// first two children must carry a SplinePathMeshBuilder, because each one is told to rebuild.
    /// </summary>
    public void RefreshQiuXingDaoTiA(int i)
    {
        for (int j = 0; j < qiuXingDaoTiA.GetChild(i).GetChild(0).childCount; j++)
        {
            qiuXingDaoTiA.GetChild(i).GetChild(0).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        for (int j = 0; j < qiuXingDaoTiA.GetChild(i).GetChild(1).childCount; j++)
        {
            qiuXingDaoTiA.GetChild(i).GetChild(1).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
        }

    }


    /// <summary>
    /// Does the same as RefreshQiuXingDaoTiA for qiuXingDaoTiB, but handles the second child group
    /// before the first.
    /// </summary>
    public void RefreshQiuXingDaoTiB(int i)
    {

        for (int j = 0; j < qiuXingDaoTiB.GetChild(i).GetChild(1).childCount; j++)
        {
            qiuXingDaoTiB.GetChild(i).GetChild(1).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
        for (int j = 0; j < qiuXingDaoTiB.GetChild(i).GetChild(0).childCount; j++)
        {
            qiuXingDaoTiB.GetChild(i).GetChild(0).GetChild(j).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

}
