/*
 * Shows the float Value as four characters on child digit objects, with one of three decimal-point
 * objects lit to mark where the point falls. Start looks up the four digit components and three
 * point objects among the direct children by name. Update then redraws every frame through the
 * signed four-character mode, which keeps about four significant digits. Each mode builds a
 * string, records where its '.' sits to pick the lit point, removes the '.', and hands the first
 * four characters to the digit fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Common_Digit_4_S : MonoBehaviour
{
    /// <summary>
    /// Start binds these fields to children in crossed order, so field Number4 (child "Number2")
    /// gets the leftmost character and field Number1 (child "Number4") the rightmost.
    /// </summary>
    private Common_Digit_Number_S Number1 = null;
    private Common_Digit_Number_S Number2 = null;
    private Common_Digit_Number_S Number3 = null;
    private Common_Digit_Number_S Number4 = null;

    /// <summary>
    /// Point1 is lit when the point follows the third character, Point2 after the second, Point3
    /// after the first.
    /// </summary>
    private GameObject Point1 = null;
    private GameObject Point2 = null;
    private GameObject Point3 = null;

    /// <summary>
    /// The range limits only the Inspector slider; UpdateShowSigned4 clamps out-of-range values
    /// itself.
    /// </summary>
    [Range(-999.0f, 9999.0f)]
    [SerializeField]
    public float Value = 0.0f;
    void Start()
    {
        this.Number1 = this.GetChild("Number4").GetComponent<Common_Digit_Number_S>();
        this.Number2 = this.GetChild("Number3").GetComponent<Common_Digit_Number_S>();
        this.Number3 = this.GetChild("Number1").GetComponent<Common_Digit_Number_S>();
        this.Number4 = this.GetChild("Number2").GetComponent<Common_Digit_Number_S>();
        this.Point1 = this.GetChild("Point1");
        this.Point2 = this.GetChild("Point2");
        this.Point3 = this.GetChild("Point3");
    }

    void Update()
    {
        this.UpdateShowSigned4();
    }

    /// <summary>
    /// Searches direct children only, not deeper descendants, and returns the first exact name
    /// match, or null when none matches.
    /// </summary>
    GameObject GetChild(string childName)//传入子节点名称
    {
        GameObject match = null;
        foreach (Transform child in gameObject.transform)
        {
            if (child.gameObject.name == childName)//比较
            {
                match = child.gameObject;
                break;
            }
        }
        return match;
    }

    //切换成4位无符号显示
    void UpdateShowUnsigned4()
    {

        float UnsignedValue = 0.0f;
        string StrValue = "";
        int pointIndex = 0;
        //数字大小处理
        if (this.Value >= 10000.0f)
        {
            UnsignedValue = 9999.0f;
        }
        else if (this.Value <= 0.0001)
        {
            UnsignedValue = 0.0f;
        }
        else
        {
            UnsignedValue = this.Value;
        }

        //转字符串
        StrValue = UnsignedValue.ToString("f3");
        //去掉末尾的0
        while (StrValue[StrValue.Length - 1] == '0')
        {
            StrValue = StrValue.Substring(0, StrValue.Length - 1);
        }
        //补齐位数
        while (StrValue.Length < 5)
        {
            StrValue = "0" + StrValue;
        }
        pointIndex = StrValue.IndexOf('.');//取得点的下标

        //设置
        this.Point1.SetActive(pointIndex == 3);
        this.Point2.SetActive(pointIndex == 2);
        this.Point3.SetActive(pointIndex == 1);
        //移除.号
        StrValue = StrValue.Substring(0, pointIndex) + StrValue.Substring(pointIndex + 1, StrValue.Length - pointIndex - 1);
        this.Number1.Value = StrValue[3];
        this.Number2.Value = StrValue[2];
        this.Number3.Value = StrValue[1];
        this.Number4.Value = StrValue[0];
    }

    //切换成3位带符号显示
    void UpdateShowSigned3()
    {
        //值处理
        bool isNegative = (this.Value < 0);
        float UnsignedAbsValue = 0.0f;
        string StrValue = "";
        //取得绝对值
        UnsignedAbsValue = Mathf.Abs(this.Value);
        //数字大小处理
        if (UnsignedAbsValue >= 1000.0f)
        {
            UnsignedAbsValue = 999.0f;
        }
        else if (UnsignedAbsValue <= 0.001)
        {
            UnsignedAbsValue = 0.0f;
        }

        //转字符串
        StrValue = UnsignedAbsValue.ToString("f2");
        //去掉末尾的0
        while (StrValue[StrValue.Length - 1] == '0')
        {
            StrValue = StrValue.Substring(0, StrValue.Length - 1);
        }
        //补齐位数
        while (StrValue.Length < 4)
        {
            StrValue = "0" + StrValue;
        }
        //符号位
        if (isNegative && StrValue != "000.")
        {
            StrValue = "-" + StrValue;
        }
        else
        {
            StrValue = "0" + StrValue;
        }
        int pointIndex = StrValue.IndexOf('.');//取得点的下标

        //设置
        this.Point1.SetActive(pointIndex == 3);
        this.Point2.SetActive(pointIndex == 2);
        this.Point3.SetActive(pointIndex == 1);
        //移除.号
        StrValue = StrValue.Substring(0, pointIndex) + StrValue.Substring(pointIndex + 1, StrValue.Length - pointIndex - 1);
        this.Number1.Value = StrValue[3];
        this.Number2.Value = StrValue[2];
        this.Number3.Value = StrValue[1];
        this.Number4.Value = StrValue[0];
    }

    //切换成4位带符号显示
    void UpdateShowSigned4()
    {
        string StrValue = "";
        int pointIndex = 0;
        //数值范围 -999 ~ 9999
        if (this.Value <= -999.0f)
        {
            StrValue = "-999";
        }
        else if (this.Value <= -100.0f)
        {
            StrValue = this.Value.ToString("f0");
        }
        else if (this.Value <= -10.0f)
        {
            StrValue = this.Value.ToString("f1");
        }
        else if (this.Value <= -0.01)
        {
            StrValue = this.Value.ToString("f2");
        }
        else if (this.Value < 0.001)
        {
            StrValue = "0000";
        }
        else if (this.Value < 10.0f)
        {
            StrValue = this.Value.ToString("f3");
        }
        else if (this.Value < 100.0f)
        {
            StrValue = this.Value.ToString("f2");
        }
        else if (this.Value < 1000.0f)
        {
            StrValue = this.Value.ToString("f1");
        }
        else if (this.Value < 9999.0f)
        {
            // Values from 1000 up to below 9999 show as whole numbers; 9998.6 rounds to "9999".
            StrValue = this.Value.ToString("f0");
        }
        else
        {
            StrValue = "9999";
        }

        pointIndex = StrValue.IndexOf('.');//取得点的下标

        //设置
        if (pointIndex >= 0)
        {
            this.Point1.SetActive(pointIndex == 3);
            this.Point2.SetActive(pointIndex == 2);
            this.Point3.SetActive(pointIndex == 1);
            //移除.
            StrValue = StrValue.Substring(0, pointIndex) + StrValue.Substring(pointIndex + 1, StrValue.Length - pointIndex - 1);
        }
        else
        {
            this.Point1.SetActive(false);
            this.Point2.SetActive(false);
            this.Point3.SetActive(false);
        }
        // Characters go right to left, from index 3 down to index 0.
        this.Number1.Value = StrValue[3];
        this.Number2.Value = StrValue[2];
        this.Number3.Value = StrValue[1];
        this.Number4.Value = StrValue[0];
    }
}
