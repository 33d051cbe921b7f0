/*
 * Handles this experiment's UI. One handler picks one of three pieces by index, which sets
 * length_ZheGuangPian, rescales go_ZheGuang and shows the two unpicked pieces. Other handlers
 * play, pause or step through the motion by changing isPlaying and curSpeed_Play according to
 * state_HuaKuai. The step list slides between two heights in coroutines guarded by isMoving_FenBu,
 * and doesXiaLa records which end it stopped at. The remaining helpers push changed bounds to a
 * TCControler, solve a quadratic for time, show localized step prompts and hints, and reload the
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using Lab3DNew.kqUlxA04PRrt0CFU87;

public partial class phy_zenvano_002 : MonoBehaviour
{
    /// <summary>
    /// Maps index 0, 1 and 2 to lengths 0.005, 0.01 and 0.02; any other index keeps the previous
    /// length but still rescales and hides or shows the pieces. Passing doesInit as true skips the
    /// state check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetZheGuangPian(int index, bool doesInit)
    {
        // Outside initialization, a piece can only be swapped while state_HuaKuai is Wait; in any
        // other state a hint is shown and nothing changes.
        if(!doesInit && state_HuaKuai != HuaKuaiState.Wait)
        {
            TiShiJiangHuaKuaiFuWei();
            return;
        }

        TiShiCtrl.instance.TiShiSetFalse();

        switch(index)
        {
            case 0:
                length_ZheGuangPian = 0.005f;
                break;
            case 1:
                length_ZheGuangPian = 0.01f;
                break;
            case 2:
                length_ZheGuangPian = 0.02f;
                break;
        }

        // Example: index 1 gives a localScale of (0.01, 0.0001, 0.04), so only the x axis follows
        // the chosen length.
        go_ZheGuang.transform.localScale = new Vector3(length_ZheGuangPian, 0.0001f, 0.04f);

        // The chosen piece is hidden both in the scene and on the canvas, and the other two are
        // shown. Both parents need at least three children.
        for(int i = 0;i <= 2;i++)
        {
            if(i == index)
            {
                go_ZheGuangPian.transform.GetChild(i).gameObject.SetActive(false);
                canvas_ZheGuangPian.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                go_ZheGuangPian.transform.GetChild(i).gameObject.SetActive(true);
                canvas_ZheGuangPian.GetChild(i).gameObject.SetActive(true);
            }
        }

        PanelInfo_ShowValue(DataType.length, length_ZheGuangPian, true);

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    //---------------------//
    //-----弹窗_语言-----//
    //---------------------//
    #region 弹窗_语言
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_PlayAndStop()
    {
        // Hand and Stop ignore the button, and Wait starts the run through ShiFang_YuanLi. Any
        // other state toggles isPlaying and swaps the button sprite.
        if(state_HuaKuai == HuaKuaiState.Hand)
        {
            return;
        }
        else if(state_HuaKuai == HuaKuaiState.Stop)
        {
            return;
        }
        else if(state_HuaKuai == HuaKuaiState.Wait)
        {
            ShiFang_YuanLi();
        }
        else if(isPlaying)
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;
        }
        else
        {
            // Resuming also clears ShiYiTu, while pausing leaves it as drawn.
            isPlaying = true;
            image_ButtonPlay.sprite = sprite_Wait;
            ShiYiTu_Clear();
        }
    }

    /// <summary>
    /// Press and release form a pair: while the button is held in Moving, the motion plays forward
    /// at 0.1 speed, and release pauses it and restores 1.0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Next_Down()
    {
        if(state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = true;
            ShiYiTu_Clear();
            curSpeed_Play = 0.1f;
        }

        // isFreeze is set on every press, whatever the state, so only the matching release clears
        // it.
        Lab3D.isFreeze = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Next_Up()
    {
        if(state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;

            curSpeed_Play = 1.0f;
        }

        Lab3D.isFreeze = false;
    }
    /// <summary>
    /// Mirrors the Next pair with a speed of -0.1, so holding the button plays the motion
    /// backwards; release restores 1.0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Back_Down()
    {
        if(state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = true;
            ShiYiTu_Clear();
            curSpeed_Play = -0.1f;
        }

        Lab3D.isFreeze = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Back_Up()
    {
        if(state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;

            curSpeed_Play = 1.0f;
        }

        Lab3D.isFreeze = false;
    }
    #endregion
    #region 弹窗_分簖
    /// <summary>
    /// i is 1-based, while ShowFenBuNum takes a 0-based row. An i outside 1 to 4 still highlights a
    /// row and slides the list but runs no Init.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_FenBu_Button(int i)
    {
        // isMoving_FenBu blocks a second slide until the running coroutine clears it at its end.
        if(isMoving_FenBu)
        {
            return;
        }

        isMoving_FenBu = true;
        StartCoroutine(FenBu_MoveUp());

        ShowFenBuNum(i - 1);

        switch(i)
        {
            case 1:
                Init_1_1();
                break;
            case 2:
                Init_2();
                break;
            case 3:
                Init_3();
                break;
            case 4:
                Init_4();
                break;
        }
    }
    /// <summary>
    /// When doesXiaLa is true it runs FenBu_MoveUp, otherwise FenBu_MoveDown. Each coroutine ends
    /// by setting doesXiaLa and clearing isMoving_FenBu.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_FenBu_Triangle()
    {
        if(isMoving_FenBu)
        {
            return;
        }

        isMoving_FenBu = true;
        if(doesXiaLa)
        {
            StartCoroutine(FenBu_MoveUp());
        }
        else
        {
            StartCoroutine(FenBu_MoveDown());
        }
    }
    /// <summary>
    /// Rows of content_PC and content_VR are matched by index, so content_VR needs at least as many
    /// children as content_PC. On the selected row, child 1's Image is on and its first child's
    /// Image is off, and the reverse holds on every other row. A num of -1 selects none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowFenBuNum(int num)
    {
        Transform PC, VR;
        for(int i = 0;i < content_PC.transform.childCount;i++)
        {
            PC = content_PC.transform.GetChild(i).GetChild(1);
            VR = content_VR.transform.GetChild(i).GetChild(1);
            if(i == num)
            {
                PC.GetComponent<Image>().enabled = true;
                PC.GetChild(0).GetComponent<Image>().enabled = false;
                VR.GetComponent<Image>().enabled = true;
                VR.GetChild(0).GetComponent<Image>().enabled = false;
            }
            else
            {
                PC.GetComponent<Image>().enabled = false;
                PC.GetChild(0).GetComponent<Image>().enabled = true;
                VR.GetComponent<Image>().enabled = false;
                VR.GetChild(0).GetComponent<Image>().enabled = true;
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator FenBu_MoveDown()
    {
        // The step panel finishes folding up before this list starts to slide.
        yield return FenBuPanel_Up();

        GameObject Go = content_PC.transform.parent.parent.gameObject;
        // Moves 500 units per second scaled by deltaTime, about 8.3 units a frame at 60 fps, so
        // the last frame can overshoot 125.
        while(Go.transform.localPosition.y < 125)
        {
            Go.transform.localPosition += Vector3.up * 500 * Time.deltaTime;
            yield return null;
        }

        // Snapping to exactly (0, 125, 0) removes the overshoot and also resets x and z.
        Go.transform.localPosition = new Vector3(0, 125, 0);
        
        // This arrow image is off at the 125 end and on at the 450 end.
        content_PC.transform.parent.parent.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
        doesXiaLa = false;

        isMoving_FenBu = false;
        yield break;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator FenBu_MoveUp()
    {
        // FenBuPanel_Down finishes before the list slides down to 450.
        yield return FenBuPanel_Down();

        GameObject Go = content_PC.transform.parent.parent.gameObject;
        while(Go.transform.localPosition.y > 450)
        {
            Go.transform.localPosition -= Vector3.up * 500 * Time.deltaTime;
            yield return null;
        }

        Go.transform.localPosition = new Vector3(0, 450, 0);
        
        content_PC.transform.parent.parent.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
        doesXiaLa = true;
        
        isMoving_FenBu = false;
        yield break;
    }
    #endregion

    #region 计算

    /// <summary>
    /// Writes only the components that differ by at least 0.001 and calls Refresh once if any
    /// changed, so repeated calls with equal bounds cost no refresh. A null tc is ignored. Example:
    /// min.x 1.0 against 1.0005 is left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        if(tc == null)
        {
            return;
        }

        bool doesRefresh = false;
        if(Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            doesRefresh = true;
        }
        if(Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            doesRefresh = true;
        }
        if(Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            doesRefresh = true;
        }
        if(Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            doesRefresh = true;
        }
        if(doesRefresh)
        {
            tc.Refresh();
        }
    }

    /// <summary>
    /// Returns (-b + sqrt(b² - 4ac)) / (2a), the root with the plus sign. A negative discriminant
    /// returns 0, which a caller cannot tell apart from a real zero root. Example: a=1, b=2, c=-3
    /// gives a discriminant of 16 and a result of (4 - 2) / 2 = 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    float Calculate_Time(float a, float b, float c)
    {
        float res = 0;
        float FB4Ac = (float)(b * b - 4 * a * c);
        if(FB4Ac >= 0)
        {
            res = (Mathf.Sqrt(FB4Ac) - b) / (2 * a);
        }
        return res;
    }

    #endregion

    //---------------------//
    //-----测  试-----//
    //---------------------//
    #region 测试
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Test1()
    {
        // A timeScale of 0.03 scales Time.deltaTime, so the deltaTime-driven slides also run at 3%
        // speed until UI_Test2 restores 1.0.
        Time.timeScale = 0.03f;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UI_Test2()
    {
        Time.timeScale = 1.0f;
    }
    #endregion

    //----------------------//
    //-----实验步骤提示-----//
    //----------------------//
    #region 实验步骤提示
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep1()
    {
        // Each StartStep method passes two strings looked up in Lab3D.languagesDic to BuZhouMess
        // and then records the step; a missing key would make the dictionary lookup throw.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4891)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4901)]);
        step = Step.step1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4915)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4925)]);
        step = Step.step2;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4939)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4949)]);
        step = Step.step3;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4963)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4973)]);
        step = Step.step4;

        // Step 4 also shows the playback-control hint, which is the longest hint here at 8.0.
        TiShiKongZhiYanShiGuoCheng();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4987)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(4997)]);
        step = Step.step5;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(5011)], Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(5021)]);
        step = Step.step6;
    }
    #endregion

    //----------------实验提示---------------//
    #region 操作提示
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiQiYuanWeiDaKai()
    {
        // Each hint method shows one localized message through TiShiMess. The second argument is
        // 5.0 for most of them, 3.0 for TiShiQingXianWanChengCuTiao and 8.0 for
        // TiShiKongZhiYanShiGuoCheng.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7043)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiKeDongTaiTiaoJie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7063)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiYiWanChengXiTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7085)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiBuKeGuanBiQiYuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7101)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiQingXianWanChengCuTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7125)], 3.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiWeiWanChengCuTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7145)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiJiangHuaKuaiFuWei()
    {
        // SetZheGuangPian shows this hint when a piece is picked while state_HuaKuai is not Wait.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7163)], 5.0f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiKongZhiYanShiGuoCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[EudgXLRRS336fdqripK.td4mt1YXwR5l9AR1Oa(7183)], 8.0f);
    }
    #endregion

    //----------------------//
    //-----各种场景转换-----//
    //----------------------//
    #region 各种场景转换

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloading by name requires a scene called phy_zenvano_002 in the build settings. All state
        // in this object is discarded.
        SceneManager.LoadScene("phy_zenvano_002");
    }

    /// <summary>
    /// Unity calls OnApplicationQuit on active MonoBehaviours before the application quits; this
    /// one does nothing then.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
        
    }
    #endregion
}
