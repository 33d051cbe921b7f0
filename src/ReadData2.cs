/*
 * Handles the end-of-edit events of three trial rows of caliper input fields, each row holding an
 * upper reading path (KD, ZC, YBC, CLZ) and a lower path (ZSBF, XSBF, CLZ_Down). Expected values
 * come from the ReturnKD and ReturnZC lookup tables, which are keyed on
 * Instance046.instance.YBKC_YBC_Length and JSG_Scale. Single-field checks are passed to ReadData.
 * The two measured values are checked here, and each correct one updates a shared average field
 * (PJZ_IF_x or PJZ_Down_IF_X). Hint prompts go through static phy_zenvano_046 calls, and results
 * are reported back by setting ReadData flags and calling ClzTwo. A measured value can only be
 * checked after the fields it is derived from hold text, so the derived fields must be filled
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-trial input handlers for three caliper trials; suffix _1/_2/_3 selects the trial, and
/// validation is delegated to readdata and hint prompts to phy_zenvano_046.
/// </summary>
public class ReadData2 : MonoBehaviour
{
    /// <summary>
    /// Receives every forwarded check, the IfWrongReturn calls for rejected fields, and the
    /// ClzIsRight, CLZ_Right and ClzDownIsRight results written here.
    /// </summary>
    public ReadData readdata;
    /// <summary>
    /// Upper-path fields of trial 1. CLZ_IF_1 is checked against ZC_IF_1 minus YBC_IF_1.
    /// </summary>
    public InputField KD_IF_1;
    public InputField ZC_IF_1;
    public InputField YBC_IF_1;
    public InputField CLZ_IF_1;

    /// <summary>
    /// Lower-path fields of trial 1. CLZ_Down_IF_1 must equal ZSBF_IF_1 plus XSBF_IF_1.
    /// </summary>
    public InputField ZSBF_IF_1;
    public InputField XSBF_IF_1;
    public InputField CLZ_Down_IF_1;

    /// <summary>
    /// Trial 2 uses the same layout as trial 1.
    /// </summary>
    public InputField KD_IF_2;
    public InputField ZC_IF_2;
    public InputField YBC_IF_2;
    public InputField CLZ_IF_2;

    public InputField ZSBF_IF_2;
    public InputField XSBF_IF_2;
    public InputField CLZ_Down_IF_2;

    /// <summary>
    /// Trial 3 uses the same layout as trial 1.
    /// </summary>
    public InputField KD_IF_3;
    public InputField ZC_IF_3;
    public InputField YBC_IF_3;
    public InputField CLZ_IF_3;

    public InputField ZSBF_IF_3;
    public InputField XSBF_IF_3;
    public InputField CLZ_Down_IF_3;

    /// <summary>
    /// Running averages of the accepted upper (PJZ_IF_x) and lower (PJZ_Down_IF_X) results across
    /// the three trials. They are written only by OnEndEditClz, OnEndEditClzDown, AutoWrite_Data
    /// and ClearText.
    /// </summary>
    public InputField PJZ_IF_x;
    public InputField PJZ_Down_IF_X;

    public Toggle ToggleOne;
    public Toggle ToggleTwo;

    /// <summary>
    /// IF_Index is compared exactly with 1, 2 and 3, and any other value does nothing. The trial's
    /// KD text is passed to readdata together with the ReturnKD table value to compare against.
    /// </summary>
    public void On_End_Edit_KD(float IF_Index)
    {
        if (IF_Index == 1)
        {
            // An empty field is skipped silently, so clearing a field raises no prompt.
            if (KD_IF_1.text != string.Empty)
            {
                readdata.OnEndEditKD(ReturnKD(), KD_IF_1);
            }
        }
        else if (IF_Index == 2)
        {
            if (KD_IF_2.text != string.Empty)
            {
                readdata.OnEndEditKD(ReturnKD(), KD_IF_2);
            }
        }
        else if (IF_Index == 3)
        {
            if (KD_IF_3.text != string.Empty)
            {
                readdata.OnEndEditKD(ReturnKD(), KD_IF_3);
            }
        }
    }

    public void On_End_Edit_ZC(float IF_Index)
    {
        if (IF_Index == 1)
        {
            // Trial 1 is passed to readdata along with the ReturnZC table value as the expected
            // figure.
            if (ZC_IF_1.text != string.Empty)
            {
                readdata.OnEndEditZC(ReturnZC(), ZC_IF_1);
            }
        }

        if (Instance046.instance.Index == 2)
        {
            if (ZC_IF_2.text != string.Empty)
            {
                readdata.OnEndEditZC(ReturnZC(), ZC_IF_2);
            }
        }
        else if (Instance046.instance.Index == 3)
        {
            if (ZC_IF_3.text != string.Empty)
            {
                readdata.OnEndEditZC(ReturnZC(), ZC_IF_3);
            }
        }
    }

    /// <summary>
    /// Passes ReturnKD, the same table value that On_End_Edit_KD uses, to readdata.EndCheckYBC for
    /// the chosen trial. Empty fields are skipped.
    /// </summary>
    public void EndCheck_YBC(float IF_Index)
    {
        if (IF_Index == 1)
        {
            if (YBC_IF_1.text != string.Empty)
            {
                readdata.EndCheckYBC(ReturnKD(), YBC_IF_1);
            }
        }
        else if (IF_Index == 2)
        {
            if (YBC_IF_2.text != string.Empty)
            {
                readdata.EndCheckYBC(ReturnKD(), YBC_IF_2);
            }
        }
        else if (IF_Index == 3)
        {
            if (YBC_IF_3.text != string.Empty)
            {
                readdata.EndCheckYBC(ReturnKD(), YBC_IF_3);
            }
        }
    }
    /// <summary>
    /// 计算测量值,及测量值的变化
    /// </summary>
    public void On_End_Edit_CLZ(float IF_Index)
    {
        // The branches for trials 1, 2 and 3 are parallel. The computation needs CLZ, ZC and YBC
        // all filled, and float.Parse throws if ZC or YBC is not a number.
        if (IF_Index == 1)
        {
            if (CLZ_IF_1.text != string.Empty && ZC_IF_1.text != string.Empty && YBC_IF_1.text != string.Empty)
            {
                // The expected measured value is main-scale reading minus YBC reading. For
                // example, ZC "12" and YBC "4.5" give 7.5.
                OnEndEditClz(CLZ_IF_1, float.Parse(ZC_IF_1.text) - float.Parse(YBC_IF_1.text));
            }
            else if (CLZ_IF_1.text == string.Empty)
            {
                phy_zenvano_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_1.text == string.Empty)
            {
                phy_zenvano_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
            else if (YBC_IF_1.text == string.Empty)
            {
                phy_zenvano_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
            else if (KD_IF_1.text == string.Empty)
            {
                phy_zenvano_046.TiShiDuiQiKeDuWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
        }
        else if (IF_Index == 2)
        {
            if (CLZ_IF_2.text != string.Empty && ZC_IF_2.text != string.Empty && YBC_IF_2.text != string.Empty)
            {
                OnEndEditClz(CLZ_IF_2, float.Parse(ZC_IF_2.text) - float.Parse(YBC_IF_2.text));
            }
            else if (CLZ_IF_2.text == string.Empty)
            {
                phy_zenvano_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_2.text == string.Empty)
            {
                phy_zenvano_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
            else if (YBC_IF_2.text == string.Empty)
            {
                phy_zenvano_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
            else if (KD_IF_2.text == string.Empty)
            {
                phy_zenvano_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
        }
        else if (IF_Index == 3)
        {
            if (CLZ_IF_3.text != string.Empty && ZC_IF_3.text != string.Empty && YBC_IF_3.text != string.Empty)
            {
                OnEndEditClz(CLZ_IF_3, float.Parse(ZC_IF_3.text) - float.Parse(YBC_IF_3.text));
            }
            else if (CLZ_IF_3.text == string.Empty)
            {
                phy_zenvano_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_3.text == string.Empty)
            {
                phy_zenvano_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
            else if (YBC_IF_3.text == string.Empty)
            {
                phy_zenvano_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
            else if (KD_IF_3.text == string.Empty)
            {
                phy_zenvano_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
        }
    }

    /// <summary>
    /// Accepts CLZ_IF only if its text matches the expected value exactly as a string. It then
    /// folds the value into PJZ_IF_x, clears the hint, sets readdata.ClzIsRight and calls
    /// readdata.ClzTwo. A rejected value returns early and leaves every flag and average unchanged.
    /// </summary>
    public void OnEndEditClz(InputField CLZ_IF, float CeLiangZhi)
    {
        string sp;
        // The format depends on the length setting: one decimal place when YBKC_YBC_Length is 10,
        // two otherwise. With length 10, 7.5 becomes "7.5", so a typed "7.50" is rejected; with
        // length 20, the same number must be typed "7.50".
        if (Instance046.instance.YBKC_YBC_Length != 10)
        {
            sp = CeLiangZhi.ToString("F2");
        }
        else
        {
            sp = CeLiangZhi.ToString("F1");
        }

        // The comparison is on strings, not numbers, so the check covers both the value and the
        // number of decimal places.
        if (CLZ_IF.text != sp)
        {
            phy_zenvano_046.TiShiJiSuanYouWu();
            return;
        }

        // The first accepted value is copied as-is, with no reformatting.
        if (PJZ_IF_x.text == string.Empty)
        {
            PJZ_IF_x.text = CLZ_IF.text;
        }
        else
        {
            // This runs when at least two trials' CLZ fields have text, filled or not by this
            // check. It averages the new value with the current average, for example (7.6 + 7.5) /
            // 2 = "7.55", always formatted with two decimals.
            if ((CLZ_IF_1.text != string.Empty && CLZ_IF_2.text != string.Empty)
                || (CLZ_IF_1.text != string.Empty && CLZ_IF_3.text != string.Empty)
                || (CLZ_IF_2.text != string.Empty && CLZ_IF_3.text != string.Empty))
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2).ToString("F2");
            }

            // Once all three are filled, the pairwise result above is overwritten by the plain
            // mean of the three fields. For example, 7.5, 7.6 and 7.7 give "7.60".
            if (CLZ_IF_1.text != string.Empty && CLZ_IF_2.text != string.Empty && CLZ_IF_3.text != string.Empty)
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3).ToString("F2");
            }
        }
        // These steps are reached only on success. Later steps in ReadData read the ClzIsRight
        // flag set here.
        phy_zenvano_046.TiShiNull();
        readdata.ClzIsRight = true;
        readdata.ClzTwo();
    }

    /// <summary>
    /// The three checks are independent ifs keyed on IF_Index. The expected integer part is
    /// ReturnZC minus ReturnKD, cast to int, which truncates toward zero. For example, 12 − 5 gives
    /// 7.
    /// </summary>
    public void On_End_Edit_ZSBF(float IF_Index)
    {
        if (ZSBF_IF_1.text != string.Empty && IF_Index == 1)
        {
            // The cast drops any fraction. The table values are whole numbers, so the difference
            // already is one.
            readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_1);
        }
        if (ZSBF_IF_2.text != string.Empty && IF_Index == 2)
        {
            readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_2);
        }
        if (ZSBF_IF_3.text != string.Empty && IF_Index == 3)
        {
            readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_3);
        }
    }

    /// <summary>
    /// The expected fractional part is ReturnKD times 1/YBKC_YBC_Length: 0.1, 0.05 or 0.02 for
    /// lengths 10, 20 and 50. With any other length nothing is forwarded.
    /// </summary>
    public void On_End_Edit_XSBF(float IF_Index)
    {
        if (IF_Index == 1)
        {
            if (XSBF_IF_1.text != string.Empty)
            {
                // For example, length 10 with KD 5 gives 5 × 0.1 = 0.5.
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_1);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_1);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_1);
                }
            }
        }
        else if (IF_Index == 2)
        {
            if (XSBF_IF_2.text != string.Empty)
            {
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_2);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_2);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_2);
                }
            }
        }
        else if (IF_Index == 3)
        {
            if (XSBF_IF_3.text != string.Empty)
            {
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_3);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_3);
                }
                else if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_3);
                }
            }
        }
    }

    /// <summary>
    /// Checks the trial's lower measured value only when both part fields have text. Otherwise it
    /// prompts for the missing part, the integer part first, and only while readdata.IndexCanAdd is
    /// true and the measured field is not empty.
    /// </summary>
    public void On_End_Edit_CLZ_Down(float IF_Index)
    {
        if (IF_Index == 1)
        {
            // Both parts are needed because OnEndEditClzDown parses them unconditionally.
            if (ZSBF_IF_1.text != string.Empty && XSBF_IF_1.text != string.Empty)
            {
                OnEndEditClzDown(CLZ_Down_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
            }
            else if (CLZ_Down_IF_1.text != string.Empty && readdata.IndexCanAdd)
            {
                if (ZSBF_IF_1.text == string.Empty)
                {
                    phy_zenvano_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_1);
                }
                else if (XSBF_IF_1.text == string.Empty)
                {
                    phy_zenvano_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_1);
                }
            }
        }
        else if (IF_Index == 2)
        {
            if (ZSBF_IF_2.text != string.Empty && XSBF_IF_2.text != string.Empty)
            {
                OnEndEditClzDown(CLZ_Down_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
            }
            else if (readdata.IndexCanAdd && CLZ_Down_IF_2.text != string.Empty)
            {
                if (ZSBF_IF_2.text == string.Empty)
                {
                    phy_zenvano_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_2);
                }
                else if (XSBF_IF_2.text == string.Empty)
                {
                    phy_zenvano_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_2);
                }
            }
        }
        else if (IF_Index == 3)
        {
            if (ZSBF_IF_3.text != string.Empty && XSBF_IF_3.text != string.Empty)
            {
                OnEndEditClzDown(CLZ_Down_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
            }
            else if (CLZ_Down_IF_3.text != string.Empty && readdata.IndexCanAdd)
            {
                if (ZSBF_IF_3.text == string.Empty)
                {
                    phy_zenvano_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_3);
                }
                else if (XSBF_IF_3.text == string.Empty)
                {
                    phy_zenvano_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_3);
                }
            }
        }
    }

    /// <summary>
    /// Runs two tests against ZSBF + XSBF: first numeric equality, then the exact wording of the
    /// text. Only when both pass are CLZ_Right and ClzDownIsRight set true, PJZ_Down_IF_X updated
    /// and readdata.ClzTwo called. Each failure sets CLZ_Right false and returns the field through
    /// IfWrongReturn.
    /// </summary>
    public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
    {
        // An empty measured field is ignored entirely, and no flags change.
        if (CLZ_Down_IF.text != string.Empty)
        {
            float clz = float.Parse(CLZ_Down_IF.text);
            // Both sides are parsed and printed with default float formatting, so "7.50" becomes
            // "7.5" and compares as a number. With ZSBF "7" and XSBF "0.5", a typed "7.6" fails
            // here.
            if (clz.ToString() != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString())
            {
                phy_zenvano_046.TiShiCeLiangZhiYouWu();
                readdata.IfWrongReturn(CLZ_Down_IF);
                readdata.CLZ_Right = false;
            }
            else if (CLZ_Down_IF.text != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString()
                && CLZ_Down_IF.text != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString("F1"))
            {
                phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
                readdata.IfWrongReturn(CLZ_Down_IF);
                readdata.CLZ_Right = false;
            }
            else
            {
                // CLZ_Right is set on every attempt, true here and false in the branches above,
                // while ClzDownIsRight is only ever set true in this method.
                readdata.CLZ_Right = true;
                readdata.ClzDownIsRight = true;
                // The first accepted lower value is copied into the average unchanged.
                if (PJZ_Down_IF_X.text == string.Empty)
                {
                    PJZ_Down_IF_X.text = CLZ_Down_IF.text;
                }
                else
                {
                    if ((CLZ_Down_IF_1.text != string.Empty && CLZ_Down_IF_2.text != string.Empty)
                        || (CLZ_Down_IF_1.text != string.Empty && CLZ_Down_IF_3.text != string.Empty)
                        || (CLZ_Down_IF_2.text != string.Empty && CLZ_Down_IF_3.text != string.Empty))
                    {
                        PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF.text) + float.Parse(CLZ_Down_IF.text)) / 2).ToString("F2");
                    }

                    // With all three lower fields filled, the average becomes their plain mean to
                    // two decimals. For example, 7.5, 7.5 and 7.6 give "7.53".
                    if (CLZ_Down_IF_1.text != string.Empty && CLZ_Down_IF_2.text != string.Empty && CLZ_Down_IF_3.text != string.Empty)
                    {
                        PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + float.Parse(CLZ_Down_IF_3.text)) / 3).ToString("F2");
                    }
                }
                // ClzTwo runs only when both tests pass.
                readdata.ClzTwo();
            }
        }
    }

    /// <summary>
    /// 选择更新数据
    /// </summary>
   public void UpdateData()
    {
        // Forwards directly to readdata.UpdateData; nothing in this class changes.
        readdata.UpdateData();
    }         
    

    /// <summary>
    /// 清空各个输入框数据
    /// </summary>
    public void ClearText()
    {
        KD_IF_1.text = string.Empty;
        KD_IF_2.text = string.Empty;
        KD_IF_3.text = string.Empty;

        ZC_IF_1.text = string.Empty;
        ZC_IF_2.text = string.Empty;
        ZC_IF_3.text = string.Empty;

        YBC_IF_1.text = string.Empty;
        YBC_IF_2.text = string.Empty;
        YBC_IF_3.text = string.Empty;

        CLZ_IF_1.text = string.Empty;
        CLZ_IF_2.text = string.Empty;
        CLZ_IF_3.text = string.Empty;

        ZSBF_IF_1.text = string.Empty;
        ZSBF_IF_2.text = string.Empty;
        ZSBF_IF_3.text = string.Empty;

        XSBF_IF_1.text = string.Empty;
        XSBF_IF_2.text = string.Empty;
        XSBF_IF_3.text = string.Empty;

        CLZ_Down_IF_1.text = string.Empty;
        CLZ_Down_IF_2.text = string.Empty;
        CLZ_Down_IF_3.text = string.Empty;

        // The averages are cleared too, so the next accepted value is copied in as the first entry
        // rather than averaged with stale text.
        PJZ_IF_x.text = string.Empty;
        PJZ_Down_IF_X.text = string.Empty;
    }

    /// <summary>
    /// Looks up the expected KD value from YBKC_YBC_Length (10, 20 or 50) and JSG_Scale (2 to 6).
    /// Any other combination returns 0, either through the length-10 else or the final return. For
    /// example, length 10 with scale 2 gives 5.
    /// </summary>
    public float ReturnKD()
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 5;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 6;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 6;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 6;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 7;
            }
            else
            {
                return 0;
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 11;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 11;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 12;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 13;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 14;
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 26;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 28;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 30;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 32;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 34;
            }
        }
        // This is reached for lengths 20 and 50 with an unlisted scale, and for any other length.
        return 0;
    }

    /// <summary>
    /// Uses the same two keys as ReturnKD, with 0 for any unlisted combination. For example, length
    /// 10 with scale 2 gives 12.
    /// </summary>
    public float ReturnZC()
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 12;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 17;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 21;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 25;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 30;
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 18;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 22;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 27;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 32;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 37;
            }
        }
        else if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 33;
            }
            else if (Instance046.instance.JSG_Scale == 3)
            {
                return 39;
            }
            else if (Instance046.instance.JSG_Scale == 4)
            {
                return 45;
            }
            else if (Instance046.instance.JSG_Scale == 5)
            {
                return 51;
            }
            else if (Instance046.instance.JSG_Scale == 6)
            {
                return 57;
            }
        }
        return 0;
    }
    /// <summary>
    /// 自动插入测量数据
    /// </summary>
    public void AutoWrite_Data()
    {
        // Nothing is written unless Instance046 allows recording.
        if (Instance046.instance.AllowRecordCondition() == false)
        {
            return;
        }

        // KD is the same for all three trials, so trials 2 and 3 copy trial 1's text.
        KD_IF_1.text = ReturnKD().ToString();

        KD_IF_2.text = KD_IF_1.text;

        KD_IF_3.text = KD_IF_1.text;



        // The upper path is filled only when MethOne is false.
        if (Instance046.instance.MethOne == false)
        {
            ZC_IF_1.text = ReturnZC().ToString();

            ZC_IF_2.text = ZC_IF_1.text;

            ZC_IF_3.text = ZC_IF_1.text;

            // YBC is KD × (1 − 1/length): 0.9, 0.95 or 0.98. Length 10 uses one decimal and the
            // others two, the same formats OnEndEditClz expects. For example, KD 5 gives "4.5".
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                YBC_IF_1.text = (ReturnKD() * 0.9f).ToString("F1");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                YBC_IF_1.text = (ReturnKD() * 0.95f).ToString("F2");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                YBC_IF_1.text = (ReturnKD() * 0.98f).ToString("F2");
            }

            YBC_IF_2.text = YBC_IF_1.text;

            YBC_IF_3.text = YBC_IF_1.text;

            // CLZ is ZC minus the YBC text just written, parsed back. For example, 12 − 4.5 gives
            // "7.5", which matches the string OnEndEditClz would accept.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F1");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F2");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F2");
            }

            CLZ_IF_2.text = CLZ_IF_1.text;

            CLZ_IF_3.text = CLZ_IF_1.text;

            // All three trials are equal, so their average is the same text.
            PJZ_IF_x.text = CLZ_IF_1.text;
        }



        // The lower path is filled only when MethTwo is false.
        if (Instance046.instance.MethTwo == false)
        {
            // Written with default formatting. For example, 12 − 5 gives "7", matching the value
            // On_End_Edit_ZSBF computes.
            ZSBF_IF_1.text = (ReturnZC() - ReturnKD()).ToString();

            ZSBF_IF_2.text = ZSBF_IF_1.text;

            ZSBF_IF_3.text = ZSBF_IF_1.text;

            // Uses the same KD × 1/length factor as On_End_Edit_XSBF. For example, length 10 gives
            // "0.5".
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString("F1");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString("F2");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString("F2");
            }

            XSBF_IF_2.text = XSBF_IF_1.text;

            XSBF_IF_3.text = XSBF_IF_1.text;

            // The sum of the two parts, formatted like the upper result. For example, 7 + 0.5
            // gives "7.5", which passes both tests in OnEndEditClzDown.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F1");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F2");
            }
            else if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F2");
            }

            CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;

            CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;

            // Identical trials make the lower average equal to the trial value.
            PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
        }

        Vector2 Position;
        // OnClick_UpOrDown on FenBu_S is called only when its anchored y position is exactly 43.5,
        // compared as a float.
        Position = Instance046.instance.FenBu_S.GetComponent<RectTransform>().anchoredPosition;
        if (Position.y == 43.5f)
        {
            Instance046.instance.FenBu_S.OnClick_UpOrDown();
        }
        // The TiShiXuanZe_3 prompt is shown every time autofill passes the recording check,
        // whichever paths were filled.
        phy_zenvano_046.TiShiXuanZe_3();
    }
}
