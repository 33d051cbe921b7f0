/*
 * Turns edits in three table panels into values and into points on the first curve of the curve
 * setting panel. Awake finds the three table bodies. Start hooks OnEndEdit to this field's
 * end-of-edit event. Update limits how many characters some table A fields accept. OnEndEdit picks
 * a branch by the name of the table the edited field sits in, fills the computed cells, writes X/Y
 * pairs into curveDatas, refreshes the curve table and recounts usable points through
 * UpdateGoodData.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_012_InputField : MonoBehaviour {
    /// <summary>
    /// These are static, so every instance of this script shares one set of table bodies, and each
    /// Awake finds them again.
    /// </summary>
    static Transform panelBody1;
    static Transform panelBody2;
    static Transform panelBody3;

    // Use this for initialization
	void Awake () {
        // GameObject.Find matches only active objects and returns null otherwise, so all three
        // tables must be active when Awake runs or `.transform` throws.
        panelBody1 = GameObject.Find("TableA_I_M/Panel/Body").transform;
        panelBody2 = GameObject.Find("TableA_I_O/Panel/Body").transform;
        panelBody3 = GameObject.Find("TableTraI/Panel/Body").transform;
    }
	
    void Start()
    {
        // Awake runs before Start, so the panel bodies are set before any end-of-edit call can use
        // them.
        transform.GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);

    }
    // Update is called once per frame
    void Update()
    {
        if (transform.GetComponent<InputField>().isFocused == true)
        {
            // Only fields three levels below table A's body are limited: rows named Dot1 or Dot2
            // get 6 characters, Dot3 gets 4, and all other fields keep their limit. The limit is
            // set again every frame while the field has focus.
            if (transform.parent.parent.parent == panelBody1)
            {
                if (transform.parent.parent.name == "Dot2" || transform.parent.parent.name == "Dot1")
                {
                    transform.GetComponent<InputField>().characterLimit = 6;
                }
                else
                {
                    if (transform.parent.parent.name == "Dot3")
                    {
                        transform.GetComponent<InputField>().characterLimit = 4;
                    }
                }
            }
        }
    }

    public void OnEndEdit(string s)
    {
        // With empty text nothing is recomputed, and neither the curve refresh nor the point count
        // runs.
        if (transform.GetComponent<InputField>().text == string.Empty)
        {
            return;
        }

        // This branch runs only when all three table A inputs hold text and the edited field
        // belongs to table A.
        if (BiaoGe1Full() && transform.parent.parent.parent.parent.name == "TableA_I_M")
        {
            float vCar, vCode, loopLength;
            // TryParse leaves 0 in the out value when the text does not parse.
            float.TryParse(panelBody1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text, out vCar);
            float.TryParse(panelBody1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text, out vCode);
            float.TryParse(panelBody1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text, out loopLength);
            panelBody1.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0}", Mathf.Abs(vCar - vCode));
            // Example: vCar 5, vCode 3, loopLength 2 gives |5-3| = 2 in the cell above, and 2/2/2
            // = 0.5 here.
            panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text =
                string.Format("{0}", Mathf.Abs(vCar - vCode) / loopLength / loopLength);

            // With redDotNum at 3, the result goes into the first empty row as a new point.
            // Otherwise, if dotTra has no children, it replaces the last filled row. In any other
            // state only the table A cells change.
            if (phy_zenvano_012.instance.redDotNum == 3)
            {
                if (phy_zenvano_012.instance.isAandF)
                {
                    // d runs from 1 to 6 over the table rows, which map to curveDatas indices 0 to
                    // 5.
                    for (int d = 1; d < 7; d++)
                    {
                        if (panelBody2.GetChild(4).GetChild(d).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                        {
                            panelBody2.GetChild(4).GetChild(d).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            // Example: gouMaToTalM 0.2 writes 200 into the input column and 0.2 ×
                            // 9.8 = 1.96 into column 3, which is also used as X.
                            panelBody2.GetChild(2).GetChild(d).GetChild(0).GetComponent<InputField>().text = string.Format("{0}", phy_zenvano_012.instance.gouMaToTalM * 1000f);
                            panelBody2.GetChild(3).GetChild(d).GetChild(0).GetChild(1).GetComponent<Text>().text = (phy_zenvano_012.instance.gouMaToTalM * 9.8f).ToString();
                            // Y is parsed back from the cell text just written, so the curve point
                            // matches the table text.
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[d - 1].fDataY =
                                float.Parse(panelBody2.GetChild(4).GetChild(d).GetChild(0).GetChild(1).GetComponent<Text>().text);
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[d - 1].fDataX = phy_zenvano_012.instance.gouMaToTalM * 9.8f;
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            // The break stops after one row, so each edit adds at most one point.
                            phy_zenvano_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
                else
                {
                    // f runs from 1 to 7, mapping to curveDatas indices 0 to 6.
                    for (int f = 1; f < 8; f++)
                    {
                        if (panelBody3.GetChild(3).GetChild(f).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                        {
                            panelBody3.GetChild(3).GetChild(f).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            panelBody3.GetChild(2).GetChild(f).GetChild(0).GetComponent<InputField>().text = (phy_zenvano_012.instance.carTotalM * 1000f).ToString();
                            // Example: carTotalM 0.5 writes "500", then this cell shows 1/500 =
                            // 0.002.
                            panelBody3.GetChild(4).GetChild(f).GetChild(0).GetChild(1).GetComponent<Text>().text =
                                string.Format("{0}", 1f / float.Parse(panelBody3.GetChild(2).GetChild(f).GetChild(0).GetComponent<InputField>().text));
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[f - 1].fDataY =
                                float.Parse(panelBody3.GetChild(3).GetChild(f).GetChild(0).GetChild(1).GetComponent<Text>().text);
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[f - 1].fDataX = phy_zenvano_012.instance.carTotalM * 1000f;
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_zenvano_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
            }
            else if (phy_zenvano_012.instance.dotTra.childCount == 0)
            {
                if (phy_zenvano_012.instance.isAandF)
                {
                    for (int h = 1; h < 7; h++)
                    {
                        if (panelBody2.GetChild(4).GetChild(h).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                        {
                            // Here the point goes into row h-1, the last filled row, not the empty
                            // one. This overwrites the previous point. When h is 1 there is no
                            // filled row, so nothing is written.
                            if (h == 1) break;
                            panelBody2.GetChild(4).GetChild(h - 1).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            // Row h-1 in the table is curve index h-2, because table rows are
                            // offset by one from curve indices.
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[h - 2].fDataY =
                                float.Parse(panelBody2.GetChild(4).GetChild(h - 1).GetChild(0).GetChild(1).GetComponent<Text>().text);
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[h - 2].fDataX = phy_zenvano_012.instance.gouMaToTalM * 9.8f;
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_zenvano_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 1; i < 8; i++)
                    {
                        if (panelBody3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                        {
                            if (i == 1) break;
                            panelBody3.GetChild(3).GetChild(i - 1).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataY =
                                float.Parse(panelBody3.GetChild(3).GetChild(i - 1).GetChild(0).GetChild(1).GetComponent<Text>().text);
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataX = phy_zenvano_012.instance.carTotalM * 1000f;
                            phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_zenvano_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
            }
        }

        // The parent's name is the row index. Table cells sit at child row+1, and the curve point
        // is at index row.
        if (transform.parent.parent.parent.parent.name == "TableA_I_O")
        {
            float gouMa;
            int row;
            float.TryParse(transform.GetComponent<InputField>().text, out gouMa);
            int.TryParse(transform.parent.name, out row);
            // Example: 200 typed gives 200/1000 × 9.8 = 1.96, which is used both as the cell text
            // and as X.
            transform.parent.parent.parent.GetChild(3).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0}", gouMa / 1000f * 9.8f);
            phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row].fDataX = float.Parse(string.Format("{0}", gouMa / 1000f * 9.8f));
            // Y is set, and the refresh and recount run, only once the column 4 cell of that row
            // already has a value.
            if (transform.parent.parent.parent.GetChild(4).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            {
                phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row].fDataY =
                    float.Parse(transform.parent.parent.parent.GetChild(4).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text);
                phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                UpdateGoodData();
            }
        }

        if (transform.parent.parent.parent.parent.name == "TableTraI")
        {
            int times;
            int row;
            int.TryParse(transform.GetComponent<InputField>().text, out times);
            int.TryParse(transform.parent.name, out row);
            // The expression equals 1/times. For example, times 4 shows 0.25.
            transform.parent.parent.parent.GetChild(4).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0}", 1.0f / (((float)times) / 1.0f));
            // When isAandM is true, X is the raw times count. Otherwise X is its reciprocal, the
            // same value shown in column 4.
            if (phy_zenvano_012.instance.isAandM == true)//A&M
            {
                phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row].fDataX = float.Parse(string.Format("{0}", times));
            }
            else
            {
                phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row].fDataX = 1.0f / (((float)times) / 1.0f);
            }
            if (transform.parent.parent.parent.GetChild(3).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text != string.Empty)
            {
                phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row].fDataY =
                    float.Parse(transform.parent.parent.parent.GetChild(3).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text);
                phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                UpdateGoodData();
            }
        }

        // This runs after every non-empty edit, whichever branch ran, so the curve and the count
        // reflect the last edit even when no branch matched.
        phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
        UpdateGoodData();
    }

    /// <summary>
    /// Only checks that the three table A inputs hold text, not that the text parses as a number.
    /// </summary>
    public bool BiaoGe1Full()
    {
        if (panelBody1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text != string.Empty &&
            panelBody1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text != string.Empty &&
            panelBody1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text != string.Empty)
            return true;
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Static, so it can be called without an instance. It resets goodDataNum, then counts the
    /// first seven curve points whose X and Y are both greater than 0. For example, points (1.96,
    /// 0.5) and (0, 0.3) give a count of 1.
    /// </summary>
    public static void UpdateGoodData()
    {
        phy_zenvano_012_QuXianSetting.instance.goodDataNum = 0;
        for (int i = 0; i < 7; i++)
        {
            // The if has an empty body, so a positive X falls through to the Y test and any other
            // X skips to the next point.
            if (phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0) ;
            else continue;
            if (phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY > 0) ;
            else continue;
            phy_zenvano_012_QuXianSetting.instance.goodDataNum++;
        }
    }
}
