/*
 * Validates the numbers typed into three rows of reading fields against expected values worked out
 * from Instance046.instance.YBKC_YBC_Length (10, 20 or 50) and JSG_Scale, and scales and positions
 * the helper line objects that mark those readings. Each On_End_Edit_* handler picks a row and
 * hands the field to a checker. The checker compares the numeric value first and the exact text
 * formatting second, clears wrong input after a short delay, and stores the outcome in RecordBool,
 * which the *_Down click handlers read to decide whether to show a formula hint. Accepted results
 * update running averages and then call ClzTwo, which either prepares the next measurement through
 * PublicPart and advances Instance046.instance.Index, or resets the whole round through
 * UpdateData. BtnCtrl toggles a measuring mode that hides the lines and later restores them from
 * saved flags, and Index 1–3, 4–6 and 7 or more choose this instance, readData2 or readData3 as
 * the source of expected values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public partial class ReadData : MonoBehaviour
{
    //设置变量
    public InputField KD_IF_1, ZC_IF_1, YBC_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1, CLZ_Down_IF_1;
    public InputField KD_IF_2, ZC_IF_2, YBC_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2, CLZ_Down_IF_2;
    public InputField KD_IF_3, ZC_IF_3, YBC_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3, CLZ_Down_IF_3;
    /// <summary>
    /// Averages over the three rows: PJZ_IF_x for the CLZ fields and PJZ_Down_IF_X for the CLZ_Down
    /// fields; OnEndEditClz and OnEndEditClzDown keep them current, and ClearText empties them.
    /// </summary>
    public InputField PJZ_IF_x, PJZ_Down_IF_X;
    public phy_zenvano_046 phygao046;
    public YbkcSelect Ybkcselect;
    private float Right_index;

    /// <summary>
    /// Helper lines in the scene. Which ones are active depends on the last field clicked, and
    /// their scale and position are set by ZSBC_Dowm, XSBS_Dowm, SetLineXLScale and PlaceLines.
    /// </summary>
    public GameObject LineObj_ZC, LineObj_YBC, Line, LineLong, LineLeft, LineRight, Line_XL;

    /// <summary>
    /// Per-field results of the latest check; each checker sets only its own flag, and PublicPart
    /// and UpdateData reset all of them together.
    /// </summary>
    private bool KD_Right = false;
    private bool ZC_Right = false;
    private bool YBC_Right = false;
    private bool ZSBF_Right = false;
    private bool XSBF_Right = false;
    private bool BtnDown;    //是否测量
    /// <summary>
    /// Set true only by OnEndEditClzDown, after both the summed value and its text formatting
    /// match.
    /// </summary>
    public bool CLZ_Right;

    public Text BtnText;
    public Text BtnVrText;
    /// <summary>
    /// Gates two things: PublicPart advances Instance046.instance.Index only while this is true and
    /// then clears it, and EndEditClzDownRow only warns about empty part fields while it is true.
    /// </summary>
    public bool IndexCanAdd;

    /// <summary>
    /// Result of the most recent field check (KD, ZC, YBC, ZSBF or XSBF); YBC_Down, XSBS_Dowm,
    /// CLZ_Down and CLZ_D_Down show their formula hints only when it is true.
    /// </summary>
    private bool RecordBool;
    /// <summary>
    /// Saved visibility of each helper line. RecordState fills them when measuring mode starts and
    /// RecoverState applies them when it ends; the *_Down handlers also overwrite them, so leaving
    /// measuring mode shows the lines for the field clicked last.
    /// </summary>
    private bool Record_ZC, Record_YBC, Record_Line, Record_LineLong, Record_LineLeft, Record_LineRight, Record_XL; //暂存

    /// <summary>
    /// Whether the CLZ value and the CLZ_Down value were accepted. ClzTwo waits for both unless
    /// MethOne or MethTwo lets it skip one, and PublicPart and UpdateData clear them.
    /// </summary>
    public bool ClzIsRight;
    public bool ClzDownIsRight;
    /// <summary>
    /// UpdateData switches ToggleOne and ToggleTwo on, for this instance and for readData2 and
    /// readData3.
    /// </summary>
    public Toggle ToggleOne;
    public Toggle ToggleTwo;
    public Toggle ToggleOneVR;
    public Toggle ToggleTwoVR;

    /// <summary>
    /// Row dispatcher for the KD field. IF_Index 1, 2 or 3 selects the row and any other value does
    /// nothing; the expected value always comes from this instance's ReturnKD.
    /// </summary>
    public void On_End_Edit_KD(float IF_Index)
    {
        // Nothing is checked while Instance046 does not allow recording; every edit and click
        // handler here starts with this gate.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        switch (IF_Index)
        {
            case 1:
                // An empty field is skipped, so the clearing done by IfWrongReturn never starts
                // another check of the same field.
                if (KD_IF_1.text != string.Empty)
                {
                    OnEndEditKD(ReturnKD(), KD_IF_1);
                }

                break;
            case 2:
                if (KD_IF_2.text != string.Empty)
                {
                    OnEndEditKD(ReturnKD(), KD_IF_2);
                }

                break;
            case 3:
                if (KD_IF_3.text != string.Empty)
                {
                    OnEndEditKD(ReturnKD(), KD_IF_3);
                }

                break;
        }
    }

    /// <summary>
    /// Accepts the KD text only if it lies in 0..YBKC_YBC_Length and equals the expected index. For
    /// example, with length 10 and JSG_Scale 2 the expected value is 8: '8' passes, '9' gets the
    /// refill hint and '12' the out-of-range hint. On success the field is rewritten as
    /// index.ToString(), so '8.0' becomes '8'.
    /// </summary>
    public void OnEndEditKD(float index, InputField KD) //输入刻度信息中的刻度信息判定
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 10)
                {
                    if (float.Parse(KD.text) == index)
                    {
                        KD_Right = true;
                        KD.text = index.ToString();
                    }
                    else
                    {
                        phy_zenvano_046.TiShiChongXinTianXieKeDuShuJu(); //提示刻度信息错误，需要重新填写
                        KD_Right = false;
                        IfWrongReturn(KD);
                    }
                }
                else
                {
                    phy_zenvano_046.TiShiKeDuChaoChuFanWei();
                    IfWrongReturn(KD);
                }

                break;

            case 20:
                if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 20)
                {
                    if (float.Parse(KD.text) == index)
                    {
                        KD_Right = true;
                        KD.text = index.ToString();
                    }
                    else
                    {
                        phy_zenvano_046.TiShiChongXinTianXieKeDuShuJu(); //提示刻度信息错误，需要重新填写
                        IfWrongReturn(KD);
                    }
                }
                else
                {
                    phy_zenvano_046.TiShiKeDuChaoChuFanWei();
                    IfWrongReturn(KD);
                }

                break;

            case 50:
                if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 50)
                {
                    if (float.Parse(KD.text) == index)
                    {
                        KD_Right = true;
                        KD.text = index.ToString();
                    }
                    else
                    {
                        phy_zenvano_046.TiShiChongXinTianXieKeDuShuJu(); //提示刻度信息错误，需要重新填写
                        IfWrongReturn(KD);
                    }
                }
                else
                {
                    phy_zenvano_046.TiShiKeDuChaoChuFanWei();
                    IfWrongReturn(KD);
                }

                break;
        }

        // The outcome is copied into RecordBool for the click handlers.
        RecordBool = KD_Right;
    }

    public void On_End_Edit_ZC(float IF_Index) //输入刻度信息中的左测值
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        switch (IF_Index)
        {
            case 1:
                if (ZC_IF_1.text != string.Empty)
                {
                    OnEndEditZC(ReturnZC(), ZC_IF_1);
                }
                break;
            case 2:
                if (ZC_IF_2.text != string.Empty)
                {
                    OnEndEditZC(ReturnZC(), ZC_IF_2);
                }

                break;
            case 3:
                if (ZC_IF_3.text != string.Empty)
                {
                    OnEndEditZC(ReturnZC(), ZC_IF_3);
                }

                break;
        }
    }

    /// <summary>
    /// Two-stage check. The first comparison reformats the parsed number, so it only asks whether
    /// the value is right. The second compares the raw text with the expected formatting in the
    /// current or the invariant culture, so a correct value written with extra digits, such as
    /// '17.0' against 17, gets the decimal-places hint rather than the wrong-reading hint.
    /// </summary>
    public void OnEndEditZC(float Index, InputField ZC)
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            // All three lengths share one check, because ReturnZC already varies with the length.
            case 10:
            case 20:
            case 50:
                if (float.Parse(ZC.text).ToString() != Index.ToString())
                {
                    phy_zenvano_046.TiShiZhuChiDuShuYouWu();
                    ZC_Right = false;
                    IfWrongReturn(ZC);
                }
                else if (ZC.text == Index.ToString() || ZC.text == Index.ToString(CultureInfo.InvariantCulture))
                {
                    ZC_Right = true;
                }
                else
                {
                    phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
                    ZC_Right = false;
                    IfWrongReturn(ZC);
                }

                break;
        }

        RecordBool = ZC_Right;
    }

    /// <summary>
    /// The expected YBC value starts from ReturnKD and is scaled in EndCheckYBC by the factor for
    /// the current length.
    /// </summary>
    public void End_Check_YBC(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        switch (IF_Index)
        {
            case 1:
                if (YBC_IF_1.text != string.Empty)
                {
                    EndCheckYBC(ReturnKD(), YBC_IF_1);
                }

                break;
            case 2:
                if (YBC_IF_2.text != string.Empty)
                {
                    EndCheckYBC(ReturnKD(), YBC_IF_2);
                }

                break;
            case 3:
                if (YBC_IF_3.text != string.Empty)
                {
                    EndCheckYBC(ReturnKD(), YBC_IF_3);
                }

                break;
        }
    }

    /// <summary>
    /// Factor per length: 10 → 0.9, 20 → 0.95, 50 → 0.98; for example, length 20 with KD 15 expects
    /// 14.25. Other lengths skip the check but still copy YBC_Right into RecordBool.
    /// </summary>
    public void EndCheckYBC(float KD_IF, InputField YBC)
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                CheckYbcReading(YBC, KD_IF, 0.9);
                break;
            case 20:
                CheckYbcReading(YBC, KD_IF, 0.95);
                break;
            case 50:
                CheckYbcReading(YBC, KD_IF, 0.98);
                break;
        }

        RecordBool = YBC_Right;
    }

    /// <summary>
    /// The first test compares exact decimals. The double product is converted to decimal, which
    /// keeps at most 15 significant digits, so 0.9 × 8 becomes exactly 7.2 and '7.20' also matches.
    /// The second test then requires the text to equal the float product in invariant formatting,
    /// so '7.20' fails there with the decimal-places hint, while '7.2' passes and clears the hint.
    /// </summary>
    private void CheckYbcReading(InputField YBC, float KD_IF, double factor)
    {
        if (decimal.Parse(YBC.text) != (decimal)(factor * double.Parse(KD_IF.ToString())))
        {
            phy_zenvano_046.TiShiYouBiaoChiDuShuYouWu();
            IfWrongReturn(YBC);
            YBC_Right = false;
        }
        else if (YBC.text != ((float)factor * float.Parse(KD_IF.ToString())).ToString(CultureInfo.InvariantCulture))
        {
            phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
            IfWrongReturn(YBC);
            YBC_Right = false;
        }
        else
        {
            YBC_Right = true;
            phy_zenvano_046.TiShiNull();
        }
    }

    /// <summary>
    /// Click on the KD field. Only LineLong is marked for restoring, and this is the one *_Down
    /// handler that does not require Cyl001Ctrl.IsJinGu.
    /// </summary>
    public void KD_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = true;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        // Outside measuring mode LineLong is shown and every other line hidden; inside measuring
        // mode only a hint appears and the lines stay hidden.
        switch (BtnDown)
        {
            case true:
                phy_zenvano_046.TiShiZiXiGuanChaShuRuKuDu();
                break;
            case false:
                LineLong.SetActive(true);
                LineObj_ZC.SetActive(false);
                Line.SetActive(false);
                LineObj_YBC.SetActive(false);
                LineLeft.SetActive(false);
                LineRight.SetActive(false);
                Line_XL.SetActive(false);
                phy_zenvano_046.TiShiGuanChaGuangBiao();
                break;
        }

        LightSign();
        // LightSign repositions all lines from the expected values before the handler ends. Every
        // *_Down handler that gets past its checks finishes by setting Lab3D.isMouseCtrlButton.
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Requires Cyl001Ctrl.IsJinGu; without it a hint is shown and no flags or lines change. The
    /// restore flags select Line and LineObj_ZC, and LineLong is hidden even in measuring mode.
    /// </summary>
    public void ZC_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // LightSign only changes transforms, so calling it before the visibility switch does not
        // affect which lines appear.
        LightSign();
        Record_Line = true;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = true;
        Record_XL = false;

        if (!BtnDown)
        {
            LineObj_ZC.SetActive(true);
            Line.SetActive(true);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
        }

        LineLong.SetActive(false);
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Like ZC_Down but for the YBC reading: LineObj_YBC together with LineLeft and LineRight. It
    /// does not reposition the lines itself.
    /// </summary>
    public void YBC_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        Record_Line = false;
        Record_LineLeft = true;
        Record_LineRight = true;
        Record_LineLong = false;
        Record_YBC = true;
        Record_ZC = false;
        Record_XL = false;

        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(true);
            LineLeft.SetActive(true);
            LineRight.SetActive(true);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
        }

        // The reading-formula hint appears only if the previous field check passed.
        if (RecordBool)
        {
            phy_zenvano_046.TiShiDuShuGongShi();
        }

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 封装毫米精度的线段
    /// </summary>
    public void ZSBC_Dowm()
    {
        // Shows the ZC bar and Line sized to the whole-number part of the reading instead of the
        // full ZC value.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        Record_Line = true;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = true;
        Record_XL = false;

        if (!BtnDown)
        {
            LineLong.SetActive(false);
            LineObj_ZC.SetActive(true);
            Line.SetActive(true);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
        }

        // zhengShu is the whole-number part. This instance uses ReturnZSBF, while readData2 and
        // readData3 use their own ZC minus KD; for example, ZC 22 and KD 8 give 14, the same as
        // ReturnZSBF for JSG_Scale 3.
        float zhengShu;
        if (Instance046.instance.Index <= 3)
        {
            zhengShu = ReturnZSBF();
        }
        else if (Instance046.instance.Index <= 6)
        {
            zhengShu = Instance046.instance.readData2.ReturnZC() - Instance046.instance.readData2.ReturnKD();
        }
        else
        {
            zhengShu = Instance046.instance.readData3.ReturnZC() - Instance046.instance.readData3.ReturnKD();
        }

        // Width and offset grow linearly with zhengShu. For 14 the bar is about 0.9317 wide and
        // Line sits at x = −0.455 − 0.9317 = −1.3867; this runs even in measuring mode, where the
        // lines stay hidden.
        LineObj_ZC.transform.localScale = new Vector3(0.06654999f * zhengShu, LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
        Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * zhengShu, -0.3f, 0.5856f);

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 封装线刻度差精度的线段
    /// </summary>
    public void XSBS_Dowm()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // The fractional-part formula hint appears only if the previous check passed.
        if (RecordBool)
        {
            phy_zenvano_046.TiShiXiaoShuGongShi();
        }

        Record_Line = false;
        Record_LineLeft = true;
        Record_LineRight = true;
        Record_LineLong = false;
        Record_YBC = true;
        Record_ZC = false;
        Record_XL = true;

        // Unlike ZSBC_Dowm, Line_XL is sized and placed only outside measuring mode.
        if (!BtnDown)
        {
            LineLong.SetActive(false);
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(true);
            LineLeft.SetActive(true);
            LineRight.SetActive(true);
            Line_XL.SetActive(true);

            // Line_XL's x position marks the whole-number offset: JSG_Scale × 5 − 1 for this
            // instance, which equals ReturnZSBF, and JSG_Scale × 4 − 1 for readData2. For example,
            // scale 2 here gives −0.455 − 0.06655 × 9 = −1.05395.
            if (Instance046.instance.Index <= 3)
            {
                SetLineXLScale(ReturnKD());
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.JSG_Scale * 5f - 1f), -0.06f, 0.479f);
            }
            else if (Instance046.instance.Index <= 6)
            {
                SetLineXLScale(Instance046.instance.readData2.ReturnKD());
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.JSG_Scale * 4f - 1f), -0.06f, 0.479f);
            }
            else
            {
                SetLineXLScale(Instance046.instance.readData3.ReturnKD());
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * Instance046.instance.readData3.ReturnZCBS(), -0.06f, 0.479f);
            }
        }

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Width shrinks as the divisions get finer: 0.00665 × kd for length 10, half of that for 20
    /// and a fifth for 50; for example, length 20 with kd 15 gives 0.049875. Other lengths leave
    /// the scale unchanged.
    /// </summary>
    private void SetLineXLScale(float kd)
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                Line_XL.transform.localScale = new Vector3(0.00665f * kd, 2.2f, 1f);
                break;
            case 20:
                Line_XL.transform.localScale = new Vector3(0.00665f * kd * 0.5f, 2.2f, 1f);
                break;
            case 50:
                Line_XL.transform.localScale = new Vector3(0.00665f * kd * 0.2f, 2.2f, 1f);
                break;
        }
    }

    /// <summary>
    /// 带尺寸精度的线段
    /// </summary>
    public void CLZ_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // Every restore flag is cleared, so leaving measuring mode after this click shows no
        // lines.
        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        // Outside measuring mode all lines are hidden, and if the last check passed the first CLZ
        // formula hint appears.
        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
            if (RecordBool)
            {
                phy_zenvano_046.TiShiCeLiangZhiGongShi_1();
            }
        }

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Same flow as CLZ_Down, but it shows the second formula hint, the one tied to the CLZ_Down
    /// fields.
    /// </summary>
    public void CLZ_D_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (!Instance046.instance.Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return;
        }

        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
            if (RecordBool)
            {
                phy_zenvano_046.TiShiCeLiangZhiGongShi_2();
            }
        }

        Lab3D.isMouseCtrlButton = true;
    }

    public void On_End_Edit_CLZ(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // Each row's CLZ is checked against that row's own typed ZC and YBC fields, not against
        // the lookup tables.
        switch (IF_Index)
        {
            case 1:
                EndEditClzRow(CLZ_IF_1, ZC_IF_1, YBC_IF_1);
                break;
            case 2:
                EndEditClzRow(CLZ_IF_2, ZC_IF_2, YBC_IF_2);
                break;
            case 3:
                EndEditClzRow(CLZ_IF_3, ZC_IF_3, YBC_IF_3);
                break;
        }
    }

    /// <summary>
    /// Needs all three fields filled; otherwise it reports the first empty one in the order CLZ,
    /// ZC, YBC. An empty CLZ only gets a hint, while an empty ZC or YBC also clears the CLZ entry.
    /// </summary>
    private void EndEditClzRow(InputField CLZ_IF, InputField ZC_IF, InputField YBC_IF)
    {
        if (CLZ_IF.text != string.Empty && ZC_IF.text != string.Empty && YBC_IF.text != string.Empty)
        {
            // The expected CLZ is the typed ZC minus the typed YBC, for example 17 − 7.2 = 9.8.
            OnEndEditClz(CLZ_IF, float.Parse(ZC_IF.text) - float.Parse(YBC_IF.text));
        }
        else if (CLZ_IF.text == string.Empty)
        {
            phy_zenvano_046.TiShiCeLiangZhiWeiKong();
        }
        else if (ZC_IF.text == string.Empty)
        {
            phy_zenvano_046.TiShiZhuChiWeiKong();
            IfWrongReturn(CLZ_IF);
        }
        else
        {
            phy_zenvano_046.TiShiYouBiaoChiWeiKong();
            IfWrongReturn(CLZ_IF);
        }
    }

    /// <summary>
    /// Same value-then-format check as OnEndEditZC, with an early return after each failure so no
    /// average is touched.
    /// </summary>
    public void OnEndEditClz(InputField CLZ_IF, float CeLiangZhi)
    {
        if (float.Parse(CLZ_IF.text).ToString() != CeLiangZhi.ToString())
        {
            phy_zenvano_046.TiShiJiSuanYouWu();
            IfWrongReturn(CLZ_IF);
            return;
        }

        // Length 10 accepts text in the current or the invariant culture; lengths 20 and 50 accept
        // only invariant text.
        bool textMatches = Instance046.instance.YBKC_YBC_Length == 10
            ? CLZ_IF.text == CeLiangZhi.ToString() || CLZ_IF.text == CeLiangZhi.ToString(CultureInfo.InvariantCulture)
            : CLZ_IF.text == CeLiangZhi.ToString(CultureInfo.InvariantCulture);
        if (!textMatches)
        {
            phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
            IfWrongReturn(CLZ_IF);
            return;
        }

        // The first accepted value is stored as the average unchanged.
        if (PJZ_IF_x.text == string.Empty)
        {
            PJZ_IF_x.text = CLZ_IF.text;
        }
        else
        {
            bool one = CLZ_IF_1.text != string.Empty;
            bool two = CLZ_IF_2.text != string.Empty;
            bool three = CLZ_IF_3.text != string.Empty;
            // With two rows filled, the new value is averaged with the stored average; for
            // example, 9.8 and 9.9 give 9.85. With all three filled, that result is overwritten by
            // the plain mean of the three rows.
            if ((one && two) || (one && three) || (two && three))
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2f).ToString(CultureInfo.InvariantCulture);
            }

            if (one && two && three)
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3f).ToString(CultureInfo.InvariantCulture);
            }
        }

        // ClzIsRight is set and ClzTwo tried only after the value and the average are settled, and
        // ClzTwo may reset the scene.
        phy_zenvano_046.TiShiNull();
        ClzIsRight = true;
        ClzTwo();
    }

    public void On_End_Edit_ZSBF(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        switch (IF_Index)
        {
            case 1:
                if (ZSBF_IF_1.text != string.Empty)
                {
                    // The expected whole-number part is ReturnZC − ReturnKD truncated to int, the
                    // same for every row; for example, 24 − 15 = 9 for length 20 and JSG_Scale 2.
                    OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_1);
                }

                break;
            case 2:
                if (ZSBF_IF_2.text != string.Empty)
                {
                    OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_2);
                }

                break;
            case 3:
                if (ZSBF_IF_3.text != string.Empty)
                {
                    OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_3);
                }

                break;
        }
    }

    /// <summary>
    /// Only the parsed value is compared, so '9.0' is accepted and rewritten as '9'.
    /// </summary>
    public void OnEndEditZsbf(int ZhengShu, InputField ZSBF_IF)
    {
        if (float.Parse(ZSBF_IF.text).ToString() == ZhengShu.ToString()) //判定精密读数的值是否匹配
        {
            ZSBF_Right = true;
            ZSBF_IF.text = ZhengShu.ToString();
        }
        else
        {
            phy_zenvano_046.TiShiZhengShuBuFenYouWu();
            IfWrongReturn(ZSBF_IF);
            ZSBF_Right = false;
        }

        RecordBool = ZSBF_Right;
    }

    public void On_End_Edit_XSBF(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        switch (IF_Index)
        {
            case 1:
                if (XSBF_IF_1.text != string.Empty)
                {
                    EndEditXsbfByLength(XSBF_IF_1);
                }

                break;
            case 2:
                if (XSBF_IF_2.text != string.Empty)
                {
                    EndEditXsbfByLength(XSBF_IF_2);
                }

                break;
            case 3:
                if (XSBF_IF_3.text != string.Empty)
                {
                    EndEditXsbfByLength(XSBF_IF_3);
                }

                break;
        }
    }

    /// <summary>
    /// The expected fraction is ReturnKD times the step for the length: 0.1, 0.05 or 0.02. For
    /// example, length 50 with JSG_Scale 2 gives 39 × 0.02 = 0.78; other lengths do nothing.
    /// </summary>
    private void EndEditXsbfByLength(InputField XSBF_IF)
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF);
                break;
            case 20:
                OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF);
                break;
            case 50:
                OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF);
                break;
        }
    }

    /// <summary>
    /// The value is checked first (hint: fractional part wrong), then the text must equal the
    /// invariant formatting (hint: decimal places); for example, expected 0.75 rejects '0.750' at
    /// the second stage. Success clears the hint.
    /// </summary>
    public void OnEndEditXsbf(float XiaoShu, InputField XSBF_IF)
    {
        if (float.Parse(XSBF_IF.text).ToString() != XiaoShu.ToString())
        {
            phy_zenvano_046.TiShiXiaoShuBuFenYouWu();
            IfWrongReturn(XSBF_IF);
            XSBF_Right = false;
        }
        else if (XSBF_IF.text != XiaoShu.ToString(CultureInfo.InvariantCulture))
        {
            phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
            IfWrongReturn(XSBF_IF);
            XSBF_Right = false;
        }
        else
        {
            XSBF_Right = true;
            phy_zenvano_046.TiShiNull();
        }

        RecordBool = XSBF_Right;
    }

    public void On_End_Edit_CLZ_Down(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // Each row pairs its CLZ_Down field with the whole-number and fractional fields of the
        // same row.
        switch (IF_Index)
        {
            case 1:
                EndEditClzDownRow(CLZ_Down_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
                break;
            case 2:
                EndEditClzDownRow(CLZ_Down_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
                break;
            case 3:
                EndEditClzDownRow(CLZ_Down_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
                break;
        }
    }

    /// <summary>
    /// With both parts present the sum is checked. Otherwise, only when CLZ_Down already has text
    /// and IndexCanAdd is set, the empty part is named and CLZ_Down is cleared.
    /// </summary>
    private void EndEditClzDownRow(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
    {
        if (ZSBF_IF.text != string.Empty && XSBF_IF.text != string.Empty)
        {
            OnEndEditClzDown(CLZ_Down_IF, CLZ_IF, ZSBF_IF, XSBF_IF);
        }
        else if (CLZ_Down_IF.text != string.Empty && IndexCanAdd)
        {
            if (ZSBF_IF.text == string.Empty)
            {
                phy_zenvano_046.TiShiZhengShuWeiKong();
                IfWrongReturn(CLZ_Down_IF);
            }
            else if (XSBF_IF.text == string.Empty)
            {
                phy_zenvano_046.TiShiXiaoShuWeiKong();
                IfWrongReturn(CLZ_Down_IF);
            }
        }
    }

    /// <summary>
    /// The expected value is the typed whole-number part plus the typed fraction, for example 9 +
    /// 0.75 = 9.75; an empty CLZ_Down field is ignored.
    /// </summary>
    public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
    {
        if (CLZ_Down_IF.text == string.Empty)
        {
            return;
        }

        float sum = float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text);
        if (float.Parse(CLZ_Down_IF.text).ToString() != sum.ToString())
        {
            phy_zenvano_046.TiShiCeLiangZhiYouWu();
            IfWrongReturn(CLZ_Down_IF);
            CLZ_Right = false;
            return;
        }

        // The format test accepts current-culture or invariant text for every length.
        if (CLZ_Down_IF.text != sum.ToString() && CLZ_Down_IF.text != sum.ToString(CultureInfo.InvariantCulture))
        {
            phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
            IfWrongReturn(CLZ_Down_IF);
            CLZ_Right = false;
            return;
        }

        // CLZ_Right and ClzDownIsRight are set only once both tests pass.
        CLZ_Right = true;
        ClzDownIsRight = true;

        // The average is kept the same way as PJZ_IF_x in OnEndEditClz, but over the CLZ_Down
        // fields.
        if (PJZ_Down_IF_X.text == string.Empty)
        {
            PJZ_Down_IF_X.text = CLZ_Down_IF.text;
        }
        else
        {
            bool one = CLZ_Down_IF_1.text != string.Empty;
            bool two = CLZ_Down_IF_2.text != string.Empty;
            bool three = CLZ_Down_IF_3.text != string.Empty;
            if ((one && two) || (one && three) || (two && three))
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF.text) + float.Parse(PJZ_Down_IF_X.text)) / 2f).ToString(CultureInfo.InvariantCulture);
            }

            if (one && two && three)
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + float.Parse(CLZ_Down_IF_3.text)) / 3f).ToString(CultureInfo.InvariantCulture);
            }
        }

        ClzTwo();
    }

    /// <summary>
    /// 改变大小
    /// </summary>
    public void ClzTwo()
    {
        // Proceeds only when each method is either accepted (ClzIsRight or ClzDownIsRight) or
        // flagged by MethOne or MethTwo. For example, MethOne true plus ClzDownIsRight true is
        // enough, whatever ClzIsRight holds.
        if (!Instance046.instance.MethOne && !ClzIsRight)
        {
            return;
        }

        if (!Instance046.instance.MethTwo && !ClzDownIsRight)
        {
            return;
        }

        // Index picks what follows: 1–2, 4–5 and 7–8 prepare the next measurement through
        // PublicPart, 3 and 6 reset everything through UpdateData, and 9 shows the end hint. Any
        // other value does nothing.
        int index = Instance046.instance.Index;
        if (index == 1 || index == 2)
        {
            phy_zenvano_046.BuZhouQi();
            phy_zenvano_046.TiShiYiDongJinShuGuan();
            // Sets the min and max of Object002's TCControler for this stage; as in every stage
            // here, Refresh follows each min and max change.
            phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-7.5f, -0.37f, 0f);
            phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(-0.9267f, -0.37f, 0f);
            phygao046.Object002.transform.GetComponent<TCControler>().Refresh();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            PublicPart();
        }
        else if (index == 4 || index == 5)
        {
            phy_zenvano_046.TiShiZaiCiCeLiang();
            phy_zenvano_046.BuZhouQi();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            phygao046.Cylinder002.transform.localPosition = new Vector3(-1.44f, -0.03f, -0.13f);
            phygao046.JinShuGuan.SetActive(true);
            phygao046.JinShuGuan1.SetActive(false);
            phygao046.JinShuGuan2.SetActive(false);
            phygao046.JinShuGuan2.transform.localPosition = new Vector3(3.063f, 2.1f, -0.1f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1f, 0.1f, 0f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1f, 1f, 0f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
            phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-9.022f, -0.37f, 0f);
            phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(0.956f, -0.37f, 0f);
            phygao046.Object002.transform.GetComponent<TCControler>().Refresh();
            PublicPart();
        }
        else if (index == 7 || index == 8)
        {
            // At Index 7–8 Object002's parent is turned 180° about y and LiangTong1 is swapped for
            // LiangTong01 before the common reset.
            phy_zenvano_046.TiShiLiangTongZaiCiCeLiang();
            phy_zenvano_046.BuZhouQi();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            phygao046.Object002.transform.parent.localEulerAngles = new Vector3(0f, 180f, 0f);
            phygao046.LiangTong1.SetActive(false);
            phygao046.LiangTong01.SetActive(true);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1f, 0.1f, 0f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1f, 1f, 0f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
            PublicPart();
        }
        else
        {
            // Only Index 3 and 6 trigger the full reset here, and Index 9 only shows the end hint.
            if (index == 3 || index == 6)
            {
                UpdateData();
            }

            if (Instance046.instance.Index == 9)
            {
                phy_zenvano_046.TiShiJieShu();
            }
        }
    }

    /// <summary>
    /// 最终数据统一
    /// </summary>
    void PublicPart()
    {
        // Hides all lines, clears the field flags and returns Object002 and both cylinders to
        // their start pose. IsJinGu is cleared, so the next reading again requires it.
        Line.SetActive(false);
        LineLeft.SetActive(false);
        LineObj_YBC.SetActive(false);
        LineObj_ZC.SetActive(false);
        LineRight.SetActive(false);
        Line_XL.SetActive(false);
        LineLong.SetActive(false);

        CLZ_Right = false;
        KD_Right = false;
        XSBF_Right = false;
        YBC_Right = false;
        ZC_Right = false;
        ZSBF_Right = false;

        phygao046.Object002.transform.GetComponent<BoxCollider>().enabled = true;
        phygao046.Object002.GetComponent<TCControler>().localPosition = Ybkcselect.Obj002Pos;
        phygao046.Cylinder001.transform.localEulerAngles = new Vector3(0, 0, 0);
        phygao046.Cylinder001.transform.localPosition = new Vector3(0.15f, -0.01f, 2.12f);
        phygao046.Cylinder002.transform.localEulerAngles = new Vector3(0, 0, 0);
        Instance046.instance.Cyl001Ctrl.IsJinGu = false;
        Instance046.instance.Cyl001Ctrl.IsReduce = false;

        // Index advances at most once per set of IndexCanAdd, because the flag is cleared right
        // after.
        if (IndexCanAdd)
        {
            Instance046.instance.Index++;
            IndexCanAdd = false;
        }

        phygao046.Min = 0f;
        Ybkcselect.IsVertical = false;
        // Clearing these makes ClzTwo wait for fresh results at the next stage.
        ClzIsRight = false;
        ClzDownIsRight = false;
    }

    /// <summary>
    /// 按钮位置初始化
    /// </summary>
    public void UpdateData()
    {
        // Full reset to the first step. It clears and re-enables the parameter inputs, hides the
        // lines, tables, masks and measured objects, and shows the three scale selection objects
        // again.
        phygao046.Min = 0f;
        phygao046.Right_Index = 0f;
        phygao046.Rawimage.gameObject.SetActive(false);
        phygao046.RawimageVR.gameObject.SetActive(false);

        phygao046.Obj002_Pos = Vector3.zero;
        phygao046.Cyl001_Pos = Vector3.zero;
        phygao046.Cyl002_Pos = Vector3.zero;

        phygao046.Input_YBC_DivisionValue.text = string.Empty;
        phygao046.Input_YBC_JingDu.text = string.Empty;
        phygao046.Input_YBC_TotalGridCount.text = string.Empty;
        phygao046.Input_YBC_TotalLength.text = string.Empty;
        phygao046.Input_ZC_JingDu.text = string.Empty;
        phygao046.Input_ZC_LiangCheng.text = string.Empty;
        phygao046.Input_YBC_DivisionValue.interactable = true;
        phygao046.Input_YBC_JingDu.interactable = true;
        phygao046.Input_YBC_TotalGridCount.interactable = true;
        phygao046.Input_YBC_TotalLength.interactable = true;
        phygao046.Input_ZC_JingDu.interactable = true;
        phygao046.Input_ZC_LiangCheng.interactable = true;

        Line.SetActive(false);
        LineLeft.SetActive(false);
        LineObj_YBC.SetActive(false);
        LineObj_ZC.SetActive(false);
        LineRight.SetActive(false);
        Line_XL.SetActive(false);
        LineLong.SetActive(false);

        Ybkcselect.Ybkc.SetActive(false);
        Ybkcselect.Ybkc010.SetActive(true);
        Ybkcselect.Ybkc020.SetActive(true);
        Ybkcselect.Ybkc050.SetActive(true);
        Ybkcselect.Object_JD_010.SetActive(false);
        Ybkcselect.Object_JD_020.SetActive(false);
        Ybkcselect.Object_JD_050.SetActive(false);

        phygao046.JinShuGuan.SetActive(false);
        phygao046.JinShuGuan1.SetActive(false);
        phygao046.JinShuGuan2.SetActive(false);
        phygao046.LiangTong01.SetActive(false);
        phygao046.LiangTong1.SetActive(false);
        phygao046.JinShuGuan2.transform.localPosition = new Vector3(3.063f, 2.1f, -0.1f);

        Ybkcselect.Object_YBC_010.SetActive(false);
        Ybkcselect.Object_YBC_020.SetActive(false);
        Ybkcselect.Object_YBC_050.SetActive(false);

        // The parent's drag range is rewritten only when its min.x is not already −1.
        if (phygao046.Object002.transform.parent.GetComponent<TCControler>().min.x != -1f)
        {
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1f, 0.1f, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1f, 1f, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
        }

        phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-9.022f, -0.37f, 0f);
        phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(0.956f, -0.37f, 0f);
        phygao046.Object002.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
        phygao046.Object002.transform.parent.position = new Vector3(-0.02f, 0.2f, 0);
        Ybkcselect.IsVertical = false;
        phygao046.Object002.transform.GetComponent<TCControler>().localPosition = new Vector3(-0.8f, -0.37f, 0);
        phygao046.Object002.transform.localPosition = new Vector3(-0.8f, -0.37f, 0);
        phygao046.Cylinder001.transform.localEulerAngles = new Vector3(0, 0, 0);
        phygao046.Cylinder001.transform.localPosition = new Vector3(0.15f, -0.01f, 2.12f);
        phygao046.Cylinder002.transform.localEulerAngles = new Vector3(0, 0, 0);
        Instance046.instance.Cyl001Ctrl.IsJinGu = false;

        Instance046.instance.Data_Table_WaiJing.gameObject.SetActive(false);
        Instance046.instance.Data_Table_NeiJing.gameObject.SetActive(false);
        Instance046.instance.Data_Table_ShenDu.gameObject.SetActive(false);
        Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
        TiShiCtrl.instance.ImageJiZenvano.transform.parent.parent.GetComponent<WarnMessage>().Pertime = 0f;

        // All three instances get their toggles switched on and their fields cleared, so no row
        // keeps values from the previous round.
        ToggleOne.isOn = true;
        ToggleTwo.isOn = true;
        ClzIsRight = false;
        ClzDownIsRight = false;
        Instance046.instance.readData2.ToggleOne.isOn = true;
        Instance046.instance.readData2.ToggleTwo.isOn = true;
        Instance046.instance.readData3.ToggleOne.isOn = true;
        Instance046.instance.readData3.ToggleTwo.isOn = true;

        Instance046.instance.MethOne = false;
        Instance046.instance.MethTwo = false;
        Instance046.instance.MethOneImageMask.gameObject.SetActive(false);
        Instance046.instance.MethTwoImageMask.gameObject.SetActive(false);
        Instance046.instance.MethThreeImageMask.gameObject.SetActive(false);
        Instance046.instance.MethFourImageMask.gameObject.SetActive(false);
        Instance046.instance.MethFiveImagMask.gameObject.SetActive(false);
        Instance046.instance.MethSixImagMask.gameObject.SetActive(false);

        phy_zenvano_046.BuZhouYi();
        ClearText();
        //清除输入框的数值
        Instance046.instance.readData2.ClearText();
        Instance046.instance.readData3.ClearText();

        phygao046.Object002.transform.GetComponent<BoxCollider>().enabled = true;
        CLZ_Right = false;
        KD_Right = false;
        XSBF_Right = false;
        YBC_Right = false;
        ZC_Right = false;
        ZSBF_Right = false;

        // Measuring mode is left without RecoverState, so the lines stay hidden.
        BtnText.text = Lab3D.languagesDic["EnterMeasure"];
        BtnVrText.text = Lab3D.languagesDic["EnterMeasure"];
        BtnDown = false;
    }

    public void ClearText()
    {
        
        // Empties every reading field and both averages; result flags and line visibility are left
        // as they are.
        KD_IF_1.text = string.Empty;
        KD_IF_2.text = string.Empty;
        KD_IF_3.text = string.Empty;
        CLZ_IF_1.text = string.Empty;
        CLZ_IF_2.text = string.Empty;
        CLZ_IF_3.text = string.Empty;
        YBC_IF_1.text = string.Empty;
        YBC_IF_2.text = string.Empty;
        YBC_IF_3.text = string.Empty;
        ZSBF_IF_1.text = string.Empty;
        ZSBF_IF_2.text = string.Empty;
        ZSBF_IF_3.text = string.Empty;
        ZC_IF_1.text = string.Empty;
        ZC_IF_2.text = string.Empty;
        ZC_IF_3.text = string.Empty;
        XSBF_IF_1.text = string.Empty;
        XSBF_IF_2.text = string.Empty;
        XSBF_IF_3.text = string.Empty;
        CLZ_Down_IF_1.text = string.Empty;
        CLZ_Down_IF_2.text = string.Empty;
        CLZ_Down_IF_3.text = string.Empty;
        PJZ_IF_x.text = string.Empty;
        PJZ_Down_IF_X.text = string.Empty;
    }

    public void LightSign()
    {
        float kd;
        float zc;
        // Expected KD and ZC come from the instance that owns the current Index range: this one
        // for 1–3, readData2 for 4–6 and readData3 beyond that.
        if (Instance046.instance.Index <= 3)
        {
            kd = ReturnKD();
            zc = ReturnZC();
        }
        else if (Instance046.instance.Index <= 6)
        {
            kd = Instance046.instance.readData2.ReturnKD();
            zc = Instance046.instance.readData2.ReturnZC();
        }
        else
        {
            kd = Instance046.instance.readData3.ReturnKD();
            zc = Instance046.instance.readData3.ReturnZC();
        }

        // Per-length factors for the YBC bar and the right edge. Length 20 uses 0.06325 for the
        // right edge when Index is above 6 and 0.06315 otherwise, and other lengths leave the
        // lines where they are.
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                PlaceLines(0.0595f, 0.0598f, kd, zc);
                break;
            case 20:
                PlaceLines(0.06325f, Instance046.instance.Index > 6 ? 0.06325f : 0.06315f, kd, zc);
                break;
            case 50:
                PlaceLines(0.0651f, 0.0652f, kd, zc);
                break;
        }
    }

    /// <summary>
    /// Every line is linear in the readings. For example, length 10 with kd 8 gives a YBC bar of
    /// 0.476 and LineRight at x = 1.358 − 0.4784 = 0.8796, while zc 17 puts Line and LineLong at x
    /// = −0.455 − 1.13135 = −1.58635, at different z.
    /// </summary>
    private void PlaceLines(float ybcFactor, float rightFactor, float kd, float zc)
    {
        LineObj_YBC.transform.localScale = new Vector3(ybcFactor * kd, LineObj_YBC.transform.localScale.y, LineObj_YBC.transform.localScale.z);
        LineRight.transform.localPosition = new Vector3(1.358f - rightFactor * kd, -0.3f, 0.238f);
        LineObj_ZC.transform.localScale = new Vector3(0.06654999f * zc, LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
        Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * zc, -0.3f, 0.5856f);
        LineLong.transform.localPosition = new Vector3(-0.455f - 0.06655f * zc, -0.3f, 0.413f);
    }

    public void BtnCtrl()
    {
        // Entering measuring mode saves the current visibility and then hides all lines; leaving
        // restores it. RecordState must run before the lines are hidden, or it would save them all
        // as hidden.
        switch (BtnDown)
        {
            case false:
                BtnText.text = Lab3D.languagesDic["CancelMeasure"];
                BtnVrText.text = Lab3D.languagesDic["CancelMeasure"];
                BtnDown = true;
                RecordState();
                LineLong.SetActive(false);
                LineObj_ZC.SetActive(false);
                Line.SetActive(false);
                LineObj_YBC.SetActive(false);
                LineLeft.SetActive(false);
                LineRight.SetActive(false);
                Line_XL.SetActive(false);
                break;
            case true:
                BtnText.text = Lab3D.languagesDic["EnterMeasure"];
                BtnVrText.text = Lab3D.languagesDic["EnterMeasure"];
                RecoverState();
                BtnDown = false;
                break;
        }
    }

    /// <summary>
    /// Captures each line's own active flag into its Record_ field, which RecoverState applies
    /// back.
    /// </summary>
    void RecordState()
    {
        Record_LineRight = RS(LineRight);
        Record_Line = RS(Line);
        Record_LineLeft = RS(LineLeft);
        Record_LineLong = RS(LineLong);
        Record_XL = RS(Line_XL);
        Record_YBC = RS(LineObj_YBC);
        Record_ZC = RS(LineObj_ZC);
    }

    bool RS(GameObject line)
    {
        // activeSelf is the object's own flag, so a line under an inactive parent still counts as
        // shown.
        if (line.activeSelf)
        {
            return true;
        }

        return false;
    }

    void RecoverState()
    {
        LineLong.SetActive(Record_LineLong);
        LineObj_ZC.SetActive(Record_ZC);
        LineObj_YBC.SetActive(Record_YBC);
        Line.SetActive(Record_Line);
        LineLeft.SetActive(Record_LineLeft);
        Line_XL.SetActive(Record_XL);
        LineRight.SetActive(Record_LineRight);
    }

    /// <summary>
    /// Expected KD count for each length and JSG_Scale 2–6; any other combination returns 0. The
    /// tables agree with each other: for length 10 and scale 4, KD 6 and ZC 25 give CLZ 25 − 5.4 =
    /// 19.6, which equals ZSBF 19 + XSBF 0.6.
    /// </summary>
    public float ReturnKD()
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 8f;
                    case 3:
                        return 8f;
                    case 4:
                        return 6f;
                    case 5:
                        return 6f;
                    case 6:
                        return 5f;
                }

                break;
            case 20:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 15f;
                    case 3:
                        return 16f;
                    case 4:
                        return 13f;
                    case 5:
                        return 12f;
                    case 6:
                        return 10f;
                }

                break;
            case 50:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 39f;
                    case 3:
                        return 38f;
                    case 4:
                        return 34f;
                    case 5:
                        return 30f;
                    case 6:
                        return 25f;
                }

                break;
        }

        return 0;
    }

    /// <summary>
    /// Expected ZC value for each length and JSG_Scale, or 0 otherwise. For every listed pair, ZC −
    /// KD equals ReturnZSBF for the same scale; for example, length 50 with scale 5 gives 54 − 30 =
    /// 24.
    /// </summary>
    public float ReturnZC()
    {
        switch (Instance046.instance.YBKC_YBC_Length)
        {
            case 10:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 17f;
                    case 3:
                        return 22f;
                    case 4:
                        return 25f;
                    case 5:
                        return 30f;
                    case 6:
                        return 34f;
                }

                break;
            case 20:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 24f;
                    case 3:
                        return 30f;
                    case 4:
                        return 32f;
                    case 5:
                        return 36f;
                    case 6:
                        return 39f;
                }

                break;
            case 50:
                switch (Instance046.instance.JSG_Scale)
                {
                    case 2:
                        return 48f;
                    case 3:
                        return 52f;
                    case 4:
                        return 53f;
                    case 5:
                        return 54f;
                    case 6:
                        return 54f;
                }

                break;
        }

        return 0;
    }

    /// <summary>
    /// Whole-number part for JSG_Scale 2–6, equal to 5 × scale − 1, or 0 for any other scale; it
    /// does not depend on the length.
    /// </summary>
    public float ReturnZSBF()
    {
        switch (Instance046.instance.JSG_Scale)
        {
            case 2:
                return 9f;
            case 3:
                return 14f;
            case 4:
                return 19f;
            case 5:
                return 24f;
            case 6:
                return 29f;
        }

        return 0;
    }
    /// <summary>
    /// 输入有误时
    /// </summary>
    /// <param name="IF"></param>
    public void IfWrongReturn(InputField IF)
    {
        // The clearing runs as a coroutine on this component, so the caller returns at once.
        StartCoroutine(IFWrongReturn(IF));
    }

    IEnumerator IFWrongReturn(InputField IF)
    {
        // The wrong entry stays visible for 0.15 s before the field is emptied and focused again
        // for retyping.
        yield return new WaitForSeconds(0.15f);
        IF.text = string.Empty;
        IF.ActivateInputField();
    }
    
    public void AutoWrite_Data()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // Fills every row with the expected values using the same formulas as the checkers, so all
        // three rows and both averages end up identical. Nothing here sets ClzIsRight or calls
        // ClzTwo.
        KD_IF_1.text = ReturnKD().ToString();
        KD_IF_2.text = KD_IF_1.text;
        KD_IF_3.text = KD_IF_1.text;

        // The ZC, YBC and CLZ fields and their average are written only while MethOne is false.
        if (!Instance046.instance.MethOne)
        {
            ZC_IF_1.text = ReturnZC().ToString();
            ZC_IF_2.text = ZC_IF_1.text;
            ZC_IF_3.text = ZC_IF_1.text;
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    YBC_IF_1.text = (ReturnKD() * 0.9f).ToString(CultureInfo.InvariantCulture);
                    break;
                case 20:
                    YBC_IF_1.text = (ReturnKD() * 0.95f).ToString(CultureInfo.InvariantCulture);
                    break;
                case 50:
                    YBC_IF_1.text = (ReturnKD() * 0.98f).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            YBC_IF_2.text = YBC_IF_1.text;
            YBC_IF_3.text = YBC_IF_1.text;
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                case 20:
                case 50:
                    // CLZ is ZC minus the already formatted YBC text, for example 24 − 14.25 =
                    // 9.75.
                    CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            CLZ_IF_2.text = CLZ_IF_1.text;
            CLZ_IF_3.text = CLZ_IF_1.text;
            PJZ_IF_x.text = CLZ_IF_1.text;
        }

        // The whole-number, fractional and CLZ_Down fields and their average are written only
        // while MethTwo is false.
        if (!Instance046.instance.MethTwo)
        {
            ZSBF_IF_1.text = ReturnZSBF().ToString();
            ZSBF_IF_2.text = ZSBF_IF_1.text;
            ZSBF_IF_3.text = ZSBF_IF_1.text;
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString(CultureInfo.InvariantCulture);
                    break;
                case 20:
                    XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString(CultureInfo.InvariantCulture);
                    break;
                case 50:
                    XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            XSBF_IF_2.text = XSBF_IF_1.text;
            XSBF_IF_3.text = XSBF_IF_1.text;
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                case 20:
                case 50:
                    // CLZ_Down is the whole-number part plus the fraction, for example 9 + 0.75 =
                    // 9.75.
                    CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;
            CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;
            PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
        }

        // OnClick_UpOrDown is invoked only when FenBu_S sits at anchored y 43.5.
        Vector2 fenBuPosition = Instance046.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition;
        if (fenBuPosition.y == 43.5f)
        {
            Instance046.instance.FenBu_S.OnClick_UpOrDown();
        }

        phy_zenvano_046.TiShiXuanZe_2();
    }
}
