/*
 * Checks and records readings for a measurement exercise, and drives its prompts and step changes.
 * There are two panels: a parameter panel (IF_LiangCheng, IF_JingDu) and a data panel with three
 * rows of GDKD, KDJD and CLZ fields plus the PJZ average. End-edit handlers check each entry
 * against values derived from Instance047.instance.RandomX and show prompts through
 * phy_zenvano_047. A wrong entry is cleared and refocused by the IFWrongReturn coroutine, which
 * waits for the click or trigger tracked in Update to be released. Data entry is accepted only
 * while _phygao047 is locked with its slider at minValue. Each row whose CLZ is accepted sets its
 * ClzXRight flag; when the count of set flags equals MeasureIndex, UpdateData restores the
 * recorded scene and advances MeasureIndex, while ResetData and the AutoWrite methods reset or
 * fill the panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;


public class DataCtrl : MonoBehaviour {

    //声明存储所有数据的子对象
    public GameObject CanShu_LXCWQ;
    public InputField IF_LiangCheng;
    public InputField IF_JingDu;
    /// <summary>
    /// Counts accepted parameter entries; each correct IF_LiangCheng or IF_JingDu entry adds one,
    /// and EndCheckRight acts only when it is exactly 2.
    /// </summary>
    public float CanShuRightIndex;
    /// <summary>
    /// True from a left press on an object tagged "InputField" (or a VR trigger press on one) until
    /// the release; IFWrongReturn waits on it before clearing a field.
    /// </summary>
    public bool IsClickText = false;

    //声明存储铁块所有数据的子对象
    public GameObject Iron_Dia;
    public InputField GDKD_One, GDKD_Two, GDKD_Three, KDJD_One, KDJD_Two, KDJD_Three, CLZ_One, CLZ_Two, CLZ_Three, PJZ;
    public Text GridName;

    /// <summary>
    /// Set true by accepted GDKD, KDJD and CLZ entries and by ResetData, set false by most
    /// rejections; GDKD_Down and CLZ_Down read it to decide which prompt to show.
    /// </summary>
    private bool RecordBool = false;

    /// <summary>
    /// ClzOrRight is set once any row's CLZ is accepted; each ClzXRight flag marks one accepted row
    /// and keeps that row from being cleared by the lock guards.
    /// </summary>
    public bool ClzOrRight = false;
    public bool ClzOneRight, ClzTwoRight, ClzThreeRight;

    public Button AutoBtn;

    /// <summary>
    /// Resolves every panel field by hierarchy name under "Main_Body", and throws if a name is
    /// missing. GameObject.Find only returns active objects, so Main_Body must be active at Start;
    /// the Transform.Find calls also reach inactive children, which matters because ResetData hides
    /// CanShu_LXCWQ and Iron_Dia.
    /// </summary>
    void Start () {

        CanShu_LXCWQ = GameObject.Find("Main_Body").transform.Find("CanShu_LXCWQ").gameObject;
        IF_LiangCheng = CanShu_LXCWQ.transform.Find("IF_LiangCheng").GetComponent<InputField>();
        IF_JingDu = CanShu_LXCWQ.transform.Find("IF_JingDu").GetComponent<InputField>();

        Iron_Dia = GameObject.Find("Main_Body").transform.Find("Iron_Dia").gameObject;
        GDKD_One = Iron_Dia.transform.Find("GDKD_One").GetComponent<InputField>();
        GDKD_Two = Iron_Dia.transform.Find("GDKD_Two").GetComponent<InputField>();
        GDKD_Three = Iron_Dia.transform.Find("GDKD_Three").GetComponent<InputField>();

        KDJD_One = Iron_Dia.transform.Find("KDJD_One").GetComponent<InputField>();
        KDJD_Two = Iron_Dia.transform.Find("KDJD_Two").GetComponent<InputField>();
        KDJD_Three = Iron_Dia.transform.Find("KDJD_Three").GetComponent<InputField>();

        CLZ_One = Iron_Dia.transform.Find("CLZ_One").GetComponent<InputField>();
        CLZ_Two = Iron_Dia.transform.Find("CLZ_Two").GetComponent<InputField>();
        CLZ_Three = Iron_Dia.transform.Find("CLZ_Three").GetComponent<InputField>();

        PJZ = Iron_Dia.transform.Find("PingJunZhi").GetComponent<InputField>();
        GridName = Iron_Dia.transform.Find("GridName").Find("Label").GetComponent<Text>();
        AutoBtn = GameObject.Find("Main_Body").transform.Find("AutoBtn").GetComponent<Button>();

    }

    private void Update()
    {
        // Marks that a press began on an input field, so that IFWrongReturn can hold off clearing
        // that field until the press ends.
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                // The test is against the object the EventSystem currently has selected;
                // Lab3D.isMouseCtrlButton is set here but never cleared in this class.
                if (EventSystem.current.currentSelectedGameObject.tag == "InputField")
                {
                    IsClickText = true;
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
        // A release of any of the three mouse buttons ends the press state, not only the left one.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
        {
            if (IsClickText)
            {
                IsClickText = false;
            }
        }
        // In VR the controller trigger does the same job as the mouse: ShowLine.NormalTr is the
        // object the pointer is on, and it must carry the "InputField" tag.
        if (CameraMain_S.IsVR)
        {
            if (ShowLine.TriggerPressedThisFrame)
            {
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.gameObject.tag == "InputField")
                    {
                        IsClickText = true;
                        Lab3D.isMouseCtrlButton = true;
                    }
                }
            }
            if (ShowLine.TriggerReleasedThisFrame)
            {
                if (IsClickText)
                {
                    IsClickText = false;
                }
            }
        }
    }

    /////////////////////////
    ///1.设备参数相关函数///
    ///////////////////////
    ///设置（量程、精度）参数
    public void End_LiangCheng()
    { 

        float EndValue;

        // An empty field is ignored, but EndCheckRight still runs below. float.Parse throws on
        // text that is not a number.
        if (IF_LiangCheng.text != string.Empty)
        {
            EndValue = float.Parse(IF_LiangCheng.text);
            // Accepts any text whose parsed value prints as "0". For example, "0.00" parses to 0,
            // prints "0", and is stored back as "0". Accepted input locks the field so it counts
            // only once.
            if (EndValue.ToString() == "0")
            {
                IF_LiangCheng.text = "0";
                IF_LiangCheng.interactable = false;
                CanShuRightIndex++;
            }
            else
            {
                // Any non-zero value shows the error prompt, and the coroutine then clears and
                // refocuses the field.
                phy_zenvano_047.TiShiLiangChengYouWu();
                StartCoroutine(IFWrongReturn(IF_LiangCheng));
            }
        }
        EndCheckRight();
    }
    public void End_JingDu()
    {

        float EndValue;

        if (IF_JingDu.text != string.Empty)
        {
            // TryParse leaves EndValue at 0 when parsing fails, so text that is not a number falls
            // through to the error branch.
            float.TryParse(IF_JingDu.text, out EndValue);
            // Only an entry that parses to NaN is accepted; any other spelling that parses to NaN
            // is rewritten to the literal "NaN" before the field is locked.
            if (EndValue.ToString() == "NaN")
            {
                if (IF_JingDu.text == "NaN")
                {
                    IF_JingDu.interactable = false;
                    CanShuRightIndex++;
                }
                else
                {
                    IF_JingDu.interactable = false;
                    IF_JingDu.text = "NaN";
                    CanShuRightIndex++;
                }
            }
            else
            {
                phy_zenvano_047.TiShiJingDuYouWu();
                StartCoroutine(IFWrongReturn(IF_JingDu));
            }
        }

        EndCheckRight();
    }
    /// <summary>
    /// Clears a rejected field and gives it focus again. It first waits 0.05 s; if a click on an
    /// input field is still held, it waits for the release; then it waits 0.05 s more before
    /// clearing.
    /// </summary>
    IEnumerator IFWrongReturn(InputField IF)
    {
        yield return new WaitForSeconds(0.05f);
        if (IsClickText)
        {
            // ReturnBool is polled each frame and returns true only once IsClickText has gone
            // false.
            yield return new WaitUntil(ReturnBool);
        }
        yield return new WaitForSeconds(0.05f);
        IF.text = string.Empty;
        IF.ActivateInputField();
    }

    bool ReturnBool()
    {
        if (IsClickText)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fires BuZhouSan and the parameters-correct prompt when exactly two entries have been
    /// accepted; counts above 2 do nothing.
    /// </summary>
    public void EndCheckRight()
    {
        switch (CanShuRightIndex)
        {
            case 2:
                phy_zenvano_047.BuZhouSan();
                phy_zenvano_047.TiShiCanShuZhengQue();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Handles end-edit for GDKD row Index (1 to 3; other values do nothing). When the device is
    /// unlocked or its slider is above minValue, it prompts and returns. In that case the row's
    /// GDKD text is cleared unless that row's CLZ was already accepted, so finished rows keep their
    /// figures.
    /// </summary>
    public void On_End_Exit_GDKD(float Index)
    {
        //检测滑块是否锁住
        if (!Instance047.instance._phygao047.IsLock || Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            if (Index == 1)
            {
                if (!ClzOneRight)
                {
                    GDKD_One.text = string.Empty;
                }
            }
            else if (Index == 2)
            {
                if (!ClzTwoRight)
                {
                    GDKD_Two.text = string.Empty;
                }
            }
            else if (Index == 3)
            {
                if (!ClzThreeRight)
                {
                    GDKD_Three.text = string.Empty;
                }
            }
            return;
        }

        // With the guard passed, the row's field goes to OnEndExitGDKD for checking.
        if(Index == 1)
        {
            OnEndExitGDKD(GDKD_One);
        }
        else if(Index == 2)
        {
            OnEndExitGDKD(GDKD_Two);
        }
        else if(Index == 3)
        {
            OnEndExitGDKD(GDKD_Three);
        }
    }

    /// <summary>
    /// Checks a GDKD entry in two steps. Empty text does nothing. Text outside 0–25 gets the
    /// out-of-range prompt. In-range text must equal ReturnGDKD() or it is cleared with the
    /// wrong-value prompt.
    /// </summary>
    public void OnEndExitGDKD(InputField IF)
    {
        if (Check_GDKD_Around(IF))
        {
            if (float.Parse(IF.text) == ReturnGDKD())
            {
                // A matching entry is rewritten in the canonical form; for example, "1.50" becomes
                // "1.5".
                IF.text = ReturnGDKD().ToString();
                RecordBool = true;
            }
            else
            {
                phy_zenvano_047.TiShiGuDingKeDuShuRuYouWu();
                StartCoroutine(IFWrongReturn(IF));
                RecordBool = false;
            }
        }
        else if (IF.text != string.Empty)
        {
            phy_zenvano_047.TiShiGuDingKeDuChaoChuFanWei();
            StartCoroutine(IFWrongReturn(IF));
            RecordBool = false;
        }
    }

    /// <summary>
    /// Pointer-down counterpart of the GDKD field. Without the lock, or with the slider off
    /// minValue, it shows the lock prompt. Only when locked, at minValue and RecordBool is true
    /// does it set the current WarnMessage Pertime to 0.
    /// </summary>
    public void GDKD_Down()
    {
        if (!Instance047.instance._phygao047.IsLock)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
        else
        {
            if (Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
            {
                if(RecordBool)
                {
                    TiShiCtrl.instance._Message.GetComponent<WarnMessage>().Pertime = 0f;
                }
            }
            else
            {
                phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            }
        }
    }

    /// <summary>
    /// Applies the same lock guard and per-row clearing as On_End_Exit_GDKD to the KDJD fields,
    /// then checks the row's KDJD entry.
    /// </summary>
    public void On_End_Exit_KDJD(float Index)
    {
        //检测滑块是否锁住
        if (!Instance047.instance._phygao047.IsLock || Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            if (Index == 1)
            {
                if (!ClzOneRight)
                {
                    KDJD_One.text = string.Empty;
                }
            }
            else if (Index == 2)
            {
                if (!ClzTwoRight)
                {
                    KDJD_Two.text = string.Empty;
                }
            }
            else if (Index == 3)
            {
                if (!ClzThreeRight)
                {
                    KDJD_Three.text = string.Empty;
                }
            }
            return;
        }

        if (Index == 1)
        {
            OnEndExitKDJD(KDJD_One);
        }
        else if (Index == 2)
        {
            OnEndExitKDJD(KDJD_Two);
        }
        else if (Index == 3)
        {
            OnEndExitKDJD(KDJD_Three);
        }
    }

    /// <summary>
    /// Sorts a non-empty KDJD entry using ReturnKDJD: −1 means outside the wide window, 0 means
    /// inside the window but off target, 1 means on target. A value in the window must also be
    /// exactly five characters long, e.g. "0.224", or the estimate-one-digit prompt is shown.
    /// </summary>
    public void OnEndExitKDJD(InputField IF)
    {
        if (IF.text != string.Empty)
        {
            if (ReturnKDJD(float.Parse(IF.text)) >= 0)
            {
                if (IF.text.Length == 5)
                {
                    // A five-character entry that is in the window but off target is cleared;
                    // RecordBool is not changed on this path.
                    if (ReturnKDJD(float.Parse(IF.text)) != 0)
                    {
                        RecordBool = true;
                    }
                    else
                    {
                        phy_zenvano_047.TiShiGuDuYouWu();
                        StartCoroutine(IFWrongReturn(IF));
                    }
                }
                else
                {
                    phy_zenvano_047.TiShiQingGuDuYiWei();
                    StartCoroutine(IFWrongReturn(IF));
                    RecordBool = false;
                }
            }
            else
            {
                phy_zenvano_047.TiShiShuRuYouWuChongXinShuRu();
                StartCoroutine(IFWrongReturn(IF));
                RecordBool = false;
            }
        }
    }

    /// <summary>
    /// Pointer-down on a KDJD field only shows the lock prompt when the device is unlocked or its
    /// slider is above minValue.
    /// </summary>
    public void KDJD_Down()
    {
        if (!Instance047.instance._phygao047.IsLock)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
        else if (Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
    }

    /// <summary>
    /// Applies the same lock guard to the CLZ fields, then checks the row's CLZ entry against that
    /// row's GDKD and KDJD fields.
    /// </summary>
    public void On_End_Exit_CLZ(float Index)
    {
        //检测滑块是否锁住
        if (!Instance047.instance._phygao047.IsLock || Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            if (Index == 1)
            {
                if (!ClzOneRight)
                {
                    CLZ_One.text = string.Empty;
                }
            }
            else if (Index == 2)
            {
                if (!ClzTwoRight)
                {
                    CLZ_Two.text = string.Empty;
                }
            }
            else if (Index == 3)
            {
                if (!ClzThreeRight)
                {
                    CLZ_Three.text = string.Empty;
                }
            }
            return;
        }

        if (Index == 1)
        {
            OnEndExitCLZ(CLZ_One, GDKD_One, KDJD_One, Index);
        }
        else if (Index == 2)
        {
            OnEndExitCLZ(CLZ_Two, GDKD_Two, KDJD_Two, Index);
        }
        else if (Index == 3)
        {
            OnEndExitCLZ(CLZ_Three, GDKD_Three, KDJD_Three, Index);
        }
    }

    /// <summary>
    /// Accepts CLZ only when all three fields of the row are filled and CLZ equals GDKD + KDJD.
    /// Acceptance marks the row as correct. When the number of correct rows equals MeasureIndex, it
    /// writes PJZ and either calls UpdateData (after the first and second measurements) or finishes
    /// the exercise (after the third).
    /// </summary>
    public void OnEndExitCLZ(InputField IF_CLZ, InputField IF_GDKE, InputField IF_KDJD, float Index)
    {
        if (IF_CLZ.text != string.Empty && IF_GDKE.text != string.Empty && IF_KDJD.text != string.Empty)
        {
            // Decimal is used so that the sum is exact. For example, 1.5 + 0.224 equals 1.724,
            // whereas float addition could miss by a rounding step.
            if (decimal.Parse(IF_CLZ.text) == decimal.Parse(IF_GDKE.text) + decimal.Parse(IF_KDJD.text))
            {
                // The exact text must also match the float sum in "0.000" format. So "1.7240"
                // passes the decimal test but fails here with the decimal-places prompt.
                if (IF_CLZ.text == (float.Parse(IF_GDKE.text) + float.Parse(IF_KDJD.text)).ToString("0.000"))
                {
                    RecordBool = true;
                    ClzOrRight = true;
                    if (Index == 1)
                    {
                        ClzOneRight = true;
                    }
                    else if (Index == 2)
                    {
                        ClzTwoRight = true;
                    }
                    else if (Index == 3)
                    {
                        ClzThreeRight = true;
                    }

                    // For the first measurement, PJZ takes the single accepted value, reformatted
                    // through float.
                    if (Instance047.instance.MeasureIndex == 1 && ReturnRightNum() == 1)
                    {
                        PJZ.text = float.Parse(IF_CLZ.text).ToString();
                        UpdateData();
                    }
                    else if (Instance047.instance.MeasureIndex == 2 && ReturnRightNum() == 2)
                    {
                        // With exactly two rows correct, only one of the three pairs matches, and
                        // PJZ becomes that pair's mean.
                        if (ClzOneRight && ClzTwoRight)
                        {
                            PJZ.text = (float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text)) / 2 + "";
                        }
                        if (ClzOneRight && ClzThreeRight)
                        {
                            PJZ.text = (float.Parse(CLZ_One.text) + float.Parse(CLZ_Three.text)) / 2 + "";
                        }
                        if (ClzTwoRight && ClzThreeRight)
                        {
                            PJZ.text = (float.Parse(CLZ_Two.text) + float.Parse(CLZ_Three.text)) / 2 + "";
                        }
                        UpdateData();
                    }
                    else if (Instance047.instance.MeasureIndex == 3 && ReturnRightNum() == 3)
                    {
                        // The third measurement averages all three rows and shows the finish
                        // prompt for whichever measured object is active. It does not call
                        // UpdateData, so MeasureIndex stays at 3.
                        PJZ.text = (float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text) + float.Parse(CLZ_Three.text)) / 3 + "";
                        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
                        {
                            phy_zenvano_047.TiShiJinShuSiZhiJingCeLiangWanBi();
                        }
                        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                        {
                            phy_zenvano_047.TiShiKaPianHouDuCeLiangWanBi();
                        }
                        Vector2 _vector = Instance047.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition;
                        // FenBu_S is toggled, along with its VR twin, only when its panel sits at
                        // anchored y = 35.
                        if (_vector.y == 35f)
                        {
                            Instance047.instance.FenBu_S.OnClick_UpOrDown();
                            Instance047.instance.FenBu_SVR.OnClick_UpOrDown();
                        }
                    }
                }
                else
                {
                    phy_zenvano_047.TiShiXiaoShuWeiBuZhengQue();
                    StartCoroutine(IFWrongReturn(IF_CLZ));
                    RecordBool = false;
                }
            }
            else
            {
                phy_zenvano_047.TiShiCeLiangZhiYouWu();
                StartCoroutine(IFWrongReturn(IF_CLZ));
                RecordBool = false;
            }
        }
        else if (IF_CLZ.text != string.Empty)
        {
            // With CLZ filled but a source field empty, it shows the prompt for each missing
            // field; CLZ is not cleared.
            if (IF_GDKE.text == string.Empty)
            {
                phy_zenvano_047.TiShiTianXieGuDingKeDu();
            }
            if (IF_KDJD.text == string.Empty)
            {
                phy_zenvano_047.TiShiXianTianXieKeDongKeDu();
            }
        }
    }

    /// <summary>
    /// Shows the formula prompt only when the device is locked, the slider is at minValue and
    /// RecordBool is true. If the lock test fails it shows the lock prompt; if the device is locked
    /// but the slider is off minValue it also shows the lock prompt.
    /// </summary>
    public void CLZ_Down()
    {
        if (Instance047.instance._phygao047.IsLock)
        {
            if (Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
            {
                if(RecordBool)
                {
                    phy_zenvano_047.TiShiCeLiangZhiGongShi();
                }
            }
            else
            {
                phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            }
        }
        else
        {
            phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
    }


    /// <summary>
    /// True only for non-empty text whose value lies in 0–25 inclusive; non-numeric text makes
    /// float.Parse throw.
    /// </summary>
    public bool Check_GDKD_Around(InputField IF)
    {
        if(IF.text == string.Empty)
        {
            return false;
        }
        if(float.Parse(IF.text) >= 0)
        {
            if(float.Parse(IF.text) <= 25)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Picks the GDKD answer from RandomX: 1723 gives 1.723 ≥ 1.5, so the answer is 1.5; 1234 gives
    /// 1.234, so the answer is 1.
    /// </summary>
    public float ReturnGDKD()
    {
        if (Instance047.instance.RandomX / 1000f >= 1.5f)
        {
            return 1.5f;
        }
        else
        {
            return 1f;
        }
    }

    /// <summary>
    /// Returns −1, 0 or 1 for a KDJD value Num. The wide window is shifted by RandomX's last digit,
    /// and the target is RandomX/1000 minus the GDKD answer, with ±0.002 tolerance.
    /// </summary>
    float ReturnKDJD(float Num)
    {
        float _Float = 0f;
        float _UpFloat = 0f;
        float _DownFloat = 0f;
        //随机数的个位数
        _Float = Instance047.instance.RandomX % 10f;
        if (_Float <= 2f)
        {
            _UpFloat = 1490f;
            _DownFloat = 1510f;
        }
        else if (_Float == 9f)
        {
            _UpFloat = 1480f;
            _DownFloat = 1500f;
        }
        else
        {
            _UpFloat = 1490f;
            _DownFloat = 1500f;
        }

        if (ReturnGDKD() == 1.5f)
        {
            // Trace for RandomX = 1723 (digit 3, GDKD 1.5): the window is (1723−1500−3)/1000 =
            // 0.220 to (1723−1490−3)/1000 = 0.230. The target is 0.223, so 0.221–0.225 returns 1,
            // 0.228 returns 0 and 0.235 returns −1.
            if ((Instance047.instance.RandomX - _DownFloat - _Float) / 1000f <= Num && Num <= (Instance047.instance.RandomX - _UpFloat - _Float) / 1000f)
            {
                if ((Instance047.instance.RandomX - 1500f) / 1000f - 0.002 <= Num && Num <= (Instance047.instance.RandomX - 1500f) / 1000f + 0.002)
                {
                    return 1f;
                }
                return 0f;
            }
            return -1f;
        }
        else
        {
            // With GDKD 1, the same bounds are shifted by 500. For RandomX = 1234 (digit 4), the
            // window is 0.230–0.240 and the target is 0.234 ± 0.002.
            if ((Instance047.instance.RandomX - _DownFloat + 500f - _Float) / 1000f <= Num && Num <= (Instance047.instance.RandomX - _UpFloat + 500f - _Float) / 1000f)
            {
                if ((Instance047.instance.RandomX - 1000f) / 1000f - 0.002 <= Num && Num <= (Instance047.instance.RandomX - 1000f) / 1000f + 0.002)
                {
                    return 1f;
                }
                return 0f;
            }
            return -1f;
        }
    }

    /// <summary>
    /// Counts how many of the three ClzXRight flags are set, from 0 to 3.
    /// </summary>
    float ReturnRightNum()
    {
        float RightNum = 0;
        if (ClzOneRight)
        {
            RightNum++;
        }
        if (ClzTwoRight)
        {
            RightNum++;
        }
        if (ClzThreeRight)
        {
            RightNum++;
        }
        return RightNum;
    }

    /// <summary>
    /// Runs after the first or second accepted measurement and readies the scene for the next one:
    /// it moves the active measured object, restores the slider and moving part from the values
    /// recorded in _ceLiangObjCtrl, advances MeasureIndex and unlocks the device.
    /// </summary>
    public void UpdateData()
    {
        if(Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            // The x position is 0.04625 minus 1.5 × the object's x scale; for scale 0.01, x =
            // 0.03125. The TCControler bounds below share that x, so they span only z, with y
            // fixed.
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f, 0.01805f, 0f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().
                min = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f, 0.01805f, -0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().
                max = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f, 0.01805f, 0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
        }
        if(Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            // The card keeps its current y and z, and its TCControler bounds span both y
            // (0.01–0.0294) and z.
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().
                min = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f, 0.01f, -0.0168f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().
                max = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f, 0.0294f, 0.017f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
        }

        // The desktop and VR sliders are restored together; DownValue is read after the value is
        // set so it mirrors the restored value.
        Instance047.instance._phygao047.Slider_LXCWQ.interactable = true;
        Instance047.instance._phygao047.Slider_LXCWQVR.interactable = true;
        Instance047.instance._phygao047.Slider_LXCWQ.value = Instance047.instance._ceLiangObjCtrl.RecordSliderValue;
        Instance047.instance._phygao047.Slider_LXCWQVR.value = Instance047.instance._ceLiangObjCtrl.RecordSliderValue;

        Instance047.instance._phygao047.DownValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
        Instance047.instance._phygao047.MoveObj.transform.localPosition = new Vector3(Instance047.instance._ceLiangObjCtrl.RecordMoveObjPos.x, 0.01760776f, 0f);
        Instance047.instance._phygao047.MoveObj.transform.localEulerAngles = Instance047.instance._ceLiangObjCtrl.RecordMoveObjRot;
        Instance047.instance._phygao047.ObjCanvas.transform.localPosition = Instance047.instance._ceLiangObjCtrl.RecordObjCanvasPos;
        // Moves to the next measurement; OnEndExitCLZ compares this index with the number of
        // correct rows.
        Instance047.instance.MeasureIndex++;

        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            phy_zenvano_047.TiShiYiDongJingShuSiQiuPingJunZhi();
        }
        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            phy_zenvano_047.TiShiYiDongKaPianQiuPingJunZhi();
        }

        ////角度盘指针旋转角度复原
        Instance047.instance._phygao047.SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330f);
        Instance047.instance._phygao047.IsLock = false;
    }

    ////离心度面板重置
    public void ResetData(float Num)
    {
        // Num 1 sets up the metal-wire measurement and Num 2 the card measurement; any other value
        // skips the object switch but still resets everything below.
        if (Num == 1)
        {
            Instance047.instance._ceLiangObjCtrl.MetalObj.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.CardObj.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04575f, 0.01805f, -0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04575f, 0.01805f, 0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            // The bounds are set and refreshed while MetalObjCL is active, and only then is the
            // object hidden again.
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(false);
            phy_zenvano_047.TiShiCeLiangJinShuZiZhiJing();
            // When CameraMain_S.IsChange is set, the shown object's x and z scale are doubled from
            // their current values.
            if (CameraMain_S.IsChange)
            {
                Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.x * 2f, 0.1f, Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.z * 2f);
            }
        }
        else if (Num == 2)
        {
            Instance047.instance._ceLiangObjCtrl.CardObj.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.MetalObj.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(0f, 0.01f, -0.0168f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(0f, 0.0294f, 0.017f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(false);
            phy_zenvano_047.TiShiCeLiangMuKuaiHouDu();
            if (CameraMain_S.IsChange)
            {
                Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale = Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale * 2;
            }
        }

        // The parameter panel goes back to blank, editable fields with the count at 0, so both
        // parameters must be entered again.
        CanShu_LXCWQ.SetActive(false);
        CanShuRightIndex = 0;
        IF_JingDu.text = string.Empty;
        IF_JingDu.interactable = true;
        IF_LiangCheng.text = string.Empty;
        IF_LiangCheng.interactable = true;

        Iron_Dia.SetActive(false);

        ////铁块数据面板复原-离散值
        GDKD_One.text = string.Empty;
        GDKD_Two.text = string.Empty;
        GDKD_Three.text = string.Empty;

        KDJD_One.text = string.Empty;
        KDJD_Two.text = string.Empty;
        KDJD_Three.text = string.Empty;

        CLZ_One.text = string.Empty;
        CLZ_Two.text = string.Empty;
        CLZ_Three.text = string.Empty;

        PJZ.text = string.Empty;

        // RecordBool is set true, not false, and all row flags are cleared so that ReturnRightNum
        // starts from 0.
        RecordBool = true;

        ClzOrRight = false;
        ClzOneRight = false;
        ClzTwoRight = false;
        ClzThreeRight = false;

        Instance047.instance._phygao047.Slider_LXCWQ.minValue = 0f;
        Instance047.instance._phygao047.Slider_LXCWQVR.minValue = 0f;
        // Both sliders start at 102100 with minValue 0, so the lock guards reject data entry until
        // the slider is brought down to 0.
        Instance047.instance._phygao047.Slider_LXCWQ.value = 102100f;
        Instance047.instance._phygao047.Slider_LXCWQVR.value = 102100f;
        Instance047.instance._phygao047.Slider_LXCWQ.interactable = true;
        Instance047.instance._phygao047.Slider_LXCWQVR.interactable = true;

        ////角度盘指针旋转角度复原
        Instance047.instance._phygao047.SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330f);

        ////离心度量具重置
        Instance047.instance._phygao047.Obj_LXCWQ.transform.position = new Vector3(0.08f, 0.1f, 0);

        ////各种按钮到初始状态
        Instance047.instance._phygao047.IsLock = false;

        // DownValue is taken after the slider reset. MeasureIndex returns to 0, RandomScale is
        // called and the first step's prompt is shown.
        Instance047.instance._phygao047.DownValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
        Instance047.instance.MeasureIndex = 0;
        Instance047.instance.RandomScale();
        phy_zenvano_047.BuZhouYi();
    }

    ////自动填写相关数据
    public void AutoWrite_CanShu()
    {
        // Only empty fields get the fixed answers; an existing entry is kept, but both fields are
        // locked anyway.
        if (IF_LiangCheng.text == string.Empty)
        {
            IF_LiangCheng.text = "0.02";
        }
        if (IF_JingDu.text == string.Empty)
        {
            IF_JingDu.text = "NaN";
        }
        IF_LiangCheng.interactable = false;
        IF_JingDu.interactable = false;
        // The count is set to 2 directly, not incremented, so EndCheckRight fires whatever had
        // already been accepted.
        CanShuRightIndex = 2f;
        EndCheckRight();
    }

    public void AutoWrite_Data()
    {
        Vector2 _vector;

        // The lock guard reads the VR slider when CameraMain_S.IsChange is set, and the desktop
        // slider otherwise.
        if (CameraMain_S.IsChange)
        {
            if (!Instance047.instance._phygao047.IsLock || Instance047.instance._phygao047.Slider_LXCWQVR.value != Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
            {
                phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                return;
            }
        }
        else
        {
            if (!Instance047.instance._phygao047.IsLock || Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
            {
                phy_zenvano_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                return;
            }
        }

        // Each empty field is filled with an accepted answer. For RandomX = 1723, GDKD is "1.5",
        // KDJD is (1.723 − 1.5) formatted "0.000", that is "0.223", and CLZ is "1.723". The row
        // flag is set only when CLZ was empty and filled here.
        if (GDKD_One.text == string.Empty)
        {
            //设置高度框数值
            GDKD_One.text = ReturnGDKD().ToString();
        }
        if (KDJD_One.text == string.Empty)
        {
            //设置矮度框数值
            KDJD_One.text = (Instance047.instance.RandomX / 1000f - ReturnGDKD()).ToString("0.000");
        }
        if (CLZ_One.text == string.Empty)
        {
            //设置测量值数值
            CLZ_One.text = (float.Parse(GDKD_One.text) + float.Parse(KDJD_One.text)).ToString("0.000");
            ClzOneRight = true;
        }

        if (GDKD_Two.text == string.Empty)
        {
            //设置高度框数值
            GDKD_Two.text = ReturnGDKD().ToString();
        }
        if (KDJD_Two.text == string.Empty)
        {
            //设置矮度框数值
            KDJD_Two.text = (Instance047.instance.RandomX / 1000f - ReturnGDKD()).ToString("0.000");
        }
        if (CLZ_Two.text == string.Empty)
        {
            //设置测量值数值
            CLZ_Two.text = (float.Parse(GDKD_Two.text) + float.Parse(KDJD_Two.text)).ToString("0.000");
            ClzTwoRight = true;
        }

        if (GDKD_Three.text == string.Empty)
        {
            //设置高度框数值
            GDKD_Three.text = ReturnGDKD().ToString();
        }
        if (KDJD_Three.text == string.Empty)
        {
            //设置矮度框数值
            KDJD_Three.text = (Instance047.instance.RandomX / 1000f - ReturnGDKD()).ToString("0.000");
        }
        if (CLZ_Three.text == string.Empty)
        {
            //设置测量值数值
            CLZ_Three.text = (float.Parse(GDKD_Three.text) + float.Parse(KDJD_Three.text)).ToString("0.000");
            ClzThreeRight = true;
        }

        // All three CLZ fields are non-empty by now, so PJZ is their plain mean. This path neither
        // calls UpdateData nor changes MeasureIndex.
        PJZ.text = (float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text) + float.Parse(CLZ_Three.text)) / 3 + "";
        _vector = Instance047.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition;
        // As at the end of a manual third measurement, the FenBu panels are toggled only when they
        // sit at anchored y = 35.
        if (_vector.y == 35f)
        {
            Instance047.instance.FenBu_S.OnClick_UpOrDown();
            Instance047.instance.FenBu_SVR.OnClick_UpOrDown();
        }

        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            phy_zenvano_047.TiShiJinShuSiZhiJingCeLiangWanBi();
        }
        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            phy_zenvano_047.TiShiKaPianHouDuCeLiangWanBi();
        }
    }
}
