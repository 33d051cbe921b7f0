/*
 * Times how long each of two moving bodies, left and right, spends passing through a gate of width
 * zheGuangPian centred on either of two gate positions, and shows the result both as text and on a
 * four-digit segment display. FixedUpdate runs only while isStart is set and picks a phase from
 * isPengZhuang: before it is set it fills t11 and t21 and divides by the slider speeds, after it
 * is set it fills t12 and t22 and divides by v1Late and v2Late. A per-timer isRecord flag stops
 * each timer once its final value has been written. SetNumber turns a time into four digits and
 * one decimal point, and ShowNumber lights the seven segments of one digit.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_101 : MonoBehaviour {

    #region FixedUpdate函数
    void FixedUpdate()
    {
        #region 计时部分
        // Nothing is timed until isStart is set; the timer values and isRecord flags are kept
        // between ticks and are not reset here.
        if (isStart)
        {
            if (!isPengZhuang)
            {
                if (!isRecordT11)
                {
                    // The body counts as inside a gate when its x lies strictly within half the
                    // width of either gate's centre, so both gates feed the same timer.
                    if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
                    {
                        // While inside, the timer grows by half a physics step each tick; with a
                        // 0.02 s step it adds 0.01 per tick.
                        t11 += Time.fixedDeltaTime / 2;
                        leftText1.text = string.Format("t11:{0:f4}s", t11);
                        leftText1.gameObject.SetActive(true);
                        SetNumber(t11);
                    }
                    else if (t11 > 0)
                    {
                        isRecordT11 = true;
                        leftText1.text = string.Format("t11:{0:f4}s", Mathf.Abs(zheGuangPian / v1Slider.value));
                        leftText1.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
                    }
                }
                if (!isRecordT21)
                {
                    if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
                    {
                        t21 += Time.fixedDeltaTime / 2;
                        // Unlike the left-hand text, the right-hand text uses default number
                        // formatting with no unit.
                        rightText1.text = string.Format("t21:{0}", t21);
                        rightText1.gameObject.SetActive(true);
                        SetNumber(t21);
                    }
                    else if (t21 > 0)
                    {
                        isRecordT21 = true;
                        rightText1.text = string.Format("t21:{0}", Mathf.Abs(zheGuangPian / v2Slider.value));
                        rightText1.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
                    }
                }
            }
            else
            {
                if (!isRecordT12)
                {
                    if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
                    {
                        // A zero speed after the collision stops accumulation, so t12 stays at its
                        // current value.
                        if (v1Late != 0)
                        {
                            t12 += Time.fixedDeltaTime / 2;
                            leftText2.text = string.Format("t12:{0:f4}s", t12);
                            leftText2.gameObject.SetActive(true);
                            SetNumber(t12);
                        }
                    }
                    else if (t12 > 0)
                    {
                        if (v1Late != 0)
                        {
                            isRecordT12 = true;
                            leftText2.text = string.Format("t12:{0:f4}s", Mathf.Abs(zheGuangPian / v1Late));
                            leftText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                        }
                        else
                        {
                            leftText2.text = "t1:可同时到达";
                            SetNumber(0);
                        }
                    }
                }
                if (!isRecordT22)
                {
                    if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
                        || (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
                    {
                        if (v2Late != 0)
                        {
                            t22 += Time.fixedDeltaTime / 2;
                            rightText2.text = string.Format("t22:{0}", t22);
                            rightText2.gameObject.SetActive(true);
                            SetNumber(t22);
                        }
                    }
                    else if (t22 > 0)
                    {
                        if (v2Late != 0)
                        {
                            isRecordT22 = true;
                            rightText2.text = string.Format("t22:{0}", Mathf.Abs(zheGuangPian / v2Late));
                            rightText2.gameObject.SetActive(true);
                            SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                        }
                        else
                        {
                            rightText2.text = "t2:可同时到达";
                            SetNumber(0);
                        }
                    }
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Picks the number of decimals from the size of the value so that exactly four digits fit. The
    /// decimal separator is assumed to take one character of the formatted string.
    /// </summary>
    void SetNumber(float value)
    {
        int m;
        char[] ch = new char[5];
        // Above 999.9 only the integer part is shown, so 1234.7 becomes 1234 with no point lit. A
        // value of 10000 or more would still show only its first four characters.
        if (value > 999.9f)
        {
            m = (int)value;
            ch = m.ToString().ToCharArray();
            ShowNumber(0, int.Parse(ch[0].ToString()));
            ShowNumber(1, int.Parse(ch[1].ToString()));
            ShowNumber(2, int.Parse(ch[2].ToString()));
            ShowNumber(3, int.Parse(ch[3].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
        else if (value > 99.99f)
        {
            // For 123.45, "f1" gives "123.5"; index 3 is the separator, so the digits 1, 2, 3, 5
            // are shown and the third point is lit.
            ch = value.ToString("f1").ToCharArray();
            ShowNumber(0, int.Parse(ch[0].ToString()));
            ShowNumber(1, int.Parse(ch[1].ToString()));
            ShowNumber(2, int.Parse(ch[2].ToString()));
            ShowNumber(3, int.Parse(ch[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(true);
        }
        else if (value > 9.999f)
        {
            // For 12.34, "f2" gives "12.34"; index 2 is skipped, so the digits 1, 2, 3, 4 are
            // shown and the second point is lit.
            ch = value.ToString("f2").ToCharArray();
            ShowNumber(0, int.Parse(ch[0].ToString()));
            ShowNumber(1, int.Parse(ch[1].ToString()));
            ShowNumber(2, int.Parse(ch[3].ToString()));
            ShowNumber(3, int.Parse(ch[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(true);
            point3.gameObject.SetActive(false);
        }
        else
        {
            // For 0.125, "f3" gives "0.125", so the digits 0, 1, 2, 5 are shown and the first
            // point is lit.
            ch = value.ToString("f3").ToCharArray();
            ShowNumber(0, int.Parse(ch[0].ToString()));
            ShowNumber(1, int.Parse(ch[2].ToString()));
            ShowNumber(2, int.Parse(ch[3].ToString()));
            ShowNumber(3, int.Parse(ch[4].ToString()));
            point1.gameObject.SetActive(true);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// count selects the digit child of go_Num_JiShi, and number selects a row of record_Numbers,
    /// which gives on or off for each of the digit's seven segment children.
    /// </summary>
    void ShowNumber(int count,int number)
    {
        Transform digit = go_Num_JiShi.transform.GetChild(count);
        GameObject segment;
        for (int i = 0; i <= 6; i++)
        {
            segment = digit.GetChild(i).gameObject;
            if (record_Numbers[number, i])
            {
                // SetActive is called only when a segment's state has to change.
                if (!segment.activeSelf)
                {
                    segment.SetActive(true);
                }
            }
            else
            {
                if (segment.activeSelf)
                {
                    segment.SetActive(false);
                }
            }
        }
    }
    #endregion
}
