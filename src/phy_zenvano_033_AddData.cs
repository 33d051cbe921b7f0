/*
 * Saves one row of the measurement table from the value typed into this object's InputField,
 * writing it into the shared lists on phy_zenvano_033.instance at the row whose 1-based number is
 * read from a nearby InputField. Input is rejected while isRotate is false, when the value is not
 * above zero, or when any earlier row still has zero resistance. The stored row is then written
 * back to that row's cells with two decimals.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_033_AddData : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    public static phy_zenvano_033_AddData instance = null;

    /// <summary>
    /// Sets instance here, so code reading it before Start runs gets null.
    /// </summary>
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 添加数据定点
    /// </summary>
    /// <param name="s"></param>
    public void OnAddData(string s)
    {
        float sa;
        int rowNumber = 0;
        //设置电阻串判断规则
        if (!phy_zenvano_033.instance.isRotate)
        {
            transform.GetComponent<InputField>().text = string.Empty;
            phy_zenvano_033.TiShiXianCeShuJu();
            return;
        }
        // A failed parse leaves sa at 0, so non-numeric text is rejected by the sa <= 0 check
        // below.
        float.TryParse(transform.GetComponent<InputField>().text, out sa);
        int.TryParse(transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>().text, out rowNumber);
        if (sa <= 0)
        {
            phy_zenvano_033.TiShiZhengQueShuZhi();
            transform.GetComponent<InputField>().text = string.Empty;
            return;
        }
        // For example, rowNumber 3 gives t = 2, so rows 0 and 1 must already be filled.
        int t = rowNumber - 1;//获取此列数
        //前面的列必须已录入数据
        for (int i = 0; i < t; i++)
        {
            if (phy_zenvano_033.instance.resistance[i] == 0)
            {
                phy_zenvano_033.TiShiShuJuWeiZhiCuoWu();
                transform.GetComponent<InputField>().text = string.Empty;
                return;
            }
        }
        phy_zenvano_033.instance.resistance[t] = sa;//将数据保存
        phy_zenvano_033.instance.lengths[t] = phy_zenvano_033.instance.length;//将数据保存
        // Area is seare times 100000000, and impurity is length divided by seare and then by
        // 100000000; for example, length 0.5 and seare 1e-8 give area 1 and impurity 0.5.
        phy_zenvano_033.instance.areas[t] = phy_zenvano_033.instance.seare * 100000000;
        phy_zenvano_033.instance.impurity[t] = phy_zenvano_033.instance.length / phy_zenvano_033.instance.seare / 100000000;
        // Row t under connect holds the resistance, length, area and impurity cells as children 1
        // to 4, each with its InputField at child 0.
        Transform row = phy_zenvano_033.instance.connect.transform.GetChild(t);
        if (phy_zenvano_033.instance.resistance[t] > 5)
        {
            row.GetChild(1).GetChild(0).GetComponent<InputField>().text = phy_zenvano_033.instance.resistance[t].ToString("F2");//输出数值
        }
        else
        {
            row.GetChild(1).GetChild(0).GetComponent<InputField>().text = phy_zenvano_033.instance.resistance[t].ToString("F2");//输出数值
        }
        row.GetChild(2).GetChild(0).GetComponent<InputField>().text = phy_zenvano_033.instance.lengths[t].ToString("F2");
        row.GetChild(3).GetChild(0).GetComponent<InputField>().text = phy_zenvano_033.instance.areas[t].ToString("F2");
        row.GetChild(4).GetChild(0).GetComponent<InputField>().text = phy_zenvano_033.instance.impurity[t].ToString("F2");
        phy_zenvano_033.instance.refushTable = true;
    }
}
