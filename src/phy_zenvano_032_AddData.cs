/*
 * Validates a positive number typed into this input field and stores it, together with the current
 * voltage, current and resistance readings, as one row of the tables held by the phy_zenvano_032
 * singleton. OnAddData reads a 1-based row number from a sibling input field and checks the two
 * state flags. It also requires that every earlier row already has a value. It then fills five
 * parallel arrays, copies them into that row's cells, and raises the refresh flag.
 */
using UnityEngine;
using System.Text.RegularExpressions;    //正则
using UnityEngine.UI;

public class phy_zenvano_032_AddData : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static phy_zenvano_032_AddData instance;

    // Use this for initialization
    void Start () {
        instance = this;
	}
	// Update is called once per frame
	void Update () {
		
	}

    // 添加数据
    public void OnAddData(string s) {
        // Both flags must be true; otherwise the entry is cleared and a prompt is shown.
        if (!phy_zenvano_032.instance.isClose01 || !phy_zenvano_032.instance.isRotate) {
            ((transform).GetComponent<InputField>()).text = string.Empty;
            phy_zenvano_032.TiShiXianCeShuJu();
            return;
        }
        float areasData;
        // TryParse leaves 0 for unparsable text, so bad input is rejected by the check below.
        float.TryParse(((transform).GetComponent<InputField>()).text, out areasData);
        int Row;
        // The row number is read from the first grandchild of this field's grandparent and is
        // 1-based.
        int.TryParse((transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>()).text, out Row);
        if (areasData == 0 || areasData < 0) {
            phy_zenvano_032.TiShiTianRuZhengQueShuZhi();
            ((transform).GetComponent<InputField>()).text = string.Empty;
            return;
        }
        int i = 0;
        // Rows must be filled in order: for Row 3, impurity[0] and impurity[1] must both be
        // nonzero.
        while (i < Row-1) {
            if (phy_zenvano_032.instance.impurity[i] == 0) {
                phy_zenvano_032.TiShiShuJuWeiZhiCuoWu();
                ((transform).GetComponent<InputField>()).text = string.Empty;
                return;
            }
            i++;
        }

        phy_zenvano_032.instance.voltage[Row - 1] = phy_zenvano_032.instance.dianya;
        phy_zenvano_032.instance.electric[Row - 1] = phy_zenvano_032.instance.dianliu;
        phy_zenvano_032.instance.resistance[Row - 1] = phy_zenvano_032.instance.dianzu;
        phy_zenvano_032.instance.impurity[Row - 1] = areasData;
        // Stores the reciprocal, e.g. 4 gives 0.25; areasData is already known to be positive.
        phy_zenvano_032.instance.areas[Row - 1] = 1 / areasData;

        ((phy_zenvano_032.instance.content.transform.GetChild(Row - 1).GetChild(1).GetChild(0)).GetComponent<InputField>()).text =
            phy_zenvano_032.instance.voltage[Row - 1] + "";
        ((phy_zenvano_032.instance.content.transform.GetChild(Row - 1).GetChild(2).GetChild(0)).GetComponent<InputField>()).text =
           phy_zenvano_032.instance.electric[Row - 1] + "";
        ((phy_zenvano_032.instance.content.transform.GetChild(Row - 1).GetChild(3).GetChild(0)).GetComponent<InputField>()).text =
            phy_zenvano_032.instance.resistance[Row - 1] + "";
        ((phy_zenvano_032.instance.content.transform.GetChild(Row - 1).GetChild(4).GetChild(0)).GetComponent<InputField>()).text = phy_zenvano_032.instance.impurity[Row - 1] + "";
        ((phy_zenvano_032.instance.content.transform.GetChild(Row - 1).GetChild(5).GetChild(0)).GetComponent<InputField>()).text =
                        phy_zenvano_032.instance.areas[Row - 1] + "";

        // Set only after all five cells of the row are written.
        phy_zenvano_032.instance.refushTable = true;
    }
}
