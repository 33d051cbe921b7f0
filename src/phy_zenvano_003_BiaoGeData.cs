/*
 * Copies measurement data held on phy_zenvano_003.instance into two tables of InputFields and into
 * the current curve of phy_zenvano_003_QuxianSetting, then has phy_zenvano_003_PanelCurveObject_S
 * redraw. Start finds both tables by object name and sets up the static arrays. Update runs every
 * frame: it rewrites the time column, fills rows while isMakePoint is set, recomputes speed from
 * the cell text while isdepend is set, blanks rows whose distance is zero, and shows "V点" children
 * while the current fit flag is on. The two button handlers each change one row and lean on the
 * same lists and flags on phy_zenvano_003.instance, so the order in which that object sets its
 * flags decides what each frame writes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Keeps the measurement table in step with phy_zenvano_003 every frame: distances, times and speeds in
/// BiaoGeTra, the speed column of the reference table BiaoGeTra1, and the matching curve points.
/// Both tables are reached by fixed child indices, so any change to their hierarchy breaks every
/// lookup here.
/// </summary>
public class phy_zenvano_003_BiaoGeData : MonoBehaviour
{
    /// <summary>
    /// Assigned at the end of Start, so it stays null for any script that reads it before this
    /// component's Start has run.
    /// </summary>
    public static phy_zenvano_003_BiaoGeData instance;
    /// <summary>
    /// Jagged 10 by 10 array. Start creates myData objects only in rows 0 and 1; the arrays for
    /// rows 2 to 9 are allocated but their entries are left unset.
    /// </summary>
    public static myData[][] mydata;
    public static int[] goodData;
    public static int dataNum;
    /// <summary>
    /// Public, but Start overwrites it with GameObject.Find, so an Inspector assignment does not
    /// last. In the cell path used throughout, child 1 holds distance, child 2 time and child 3
    /// speed, indexed by row.
    /// </summary>
    public Transform BiaoGeTra;
    /// <summary>
    /// Also replaced in Start. Here child 1 holds the timesTable values and child 2 the speed copy,
    /// with the same row indexing as BiaoGeTra.
    /// </summary>
    public Transform BiaoGeTra1;
    public static float maxX;
    public static float maxF;
    public static float[] maxXEach;
    public static float[] maxFEach;

    /// <summary>
    /// One stored F/x pair. Start fills empty slots with -100000, the same value the clear handler
    /// writes to a curve point to remove it.
    /// </summary>
    public class myData
    {
        public float F;
        public float x;
        public bool isGoodData;
    }

    void Start()
    {
        // GameObject.Find only sees active objects, so both tables must be active when Start runs,
        // or the .transform access throws.
        BiaoGeTra = GameObject.Find("实验表格上").transform;
        BiaoGeTra1 = GameObject.Find("数据表格ShangCanKaoNum").transform;

        mydata = new myData[10][];

        mydata[0] = new myData[10];
        mydata[1] = new myData[10];
        mydata[2] = new myData[10];
        mydata[3] = new myData[10];
        mydata[4] = new myData[10];

        mydata[5] = new myData[10];
        mydata[6] = new myData[10];
        mydata[7] = new myData[10];
        mydata[8] = new myData[10];
        mydata[9] = new myData[10];

        dataNum = 0;
        goodData = new int[10];
        maxXEach = new float[10];
        maxFEach = new float[10];

        // The bound comes from mydata[0].Length (10), and only rows 0 and 1 are filled inside the
        // loop.
        for (int j = 0; j < mydata[0].Length; j++)
        {
            mydata[0][j] = new myData();
            mydata[0][j].F = -100000;
            mydata[0][j].x = -100000;
            mydata[0][j].isGoodData = false;

            mydata[1][j] = new myData();
            mydata[1][j].F = -100000;
            mydata[1][j].x = -100000;
            mydata[1][j].isGoodData = false;
        }

        instance = this;
    }
    void Update()
    {
        // The name is compared exactly as written. While that field has focus,
        // Lab3D.isMouseCtrlButton is set to true every frame, and nothing here sets it back.
        if (gameObject.name == "速度Field（Clone）")
        {
            if (GetComponent<InputField>().isFocused)
            {
                Lab3D.isMouseCtrlButton = true;
            }
        }

        // The time column of BiaoGeTra1 is rewritten from timesTable every frame. timesTable must
        // not hold more entries than the table has rows, because GetChild(j) throws past the last
        // child.
        if (phy_zenvano_003.instance.timesTable.Count != 0)
        {
            for (int j = 0; j < phy_zenvano_003.instance.timesTable.Count; j++)
            {
                InputField field = BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(j).GetChild(0).GetComponent<InputField>();
                float x = phy_zenvano_003.instance.timesTable[j];
                field.text = x.ToString();
            }
        }
        else
        {
            // An empty timesTable blanks all ten rows of that column.
            for (int j = 0; j < 10; j++)
            {
                BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
            }
        }

        if (phy_zenvano_003.instance.isMakePoint)
        {
            // first counts the leading speed cells in BiaoGeTra1 that are already filled. If rows
            // 0 to 2 hold text and row 3 is empty, first is 3, rows 0 to 2 are left alone and
            // filling starts at row 3. The count stops at the first gap even when later rows are
            // filled.
            int first = 0;
            while (first < 10 && BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(first).GetChild(0).GetComponent<InputField>().text != "")
            {
                first++;
            }

            // The same index is used to read celiangTimes, celiangSpeed and timesTable, so each of
            // those must be at least as long as celiangDistances.
            for (int i = first; i < phy_zenvano_003.instance.celiangDistances.Count; i++)
            {
                InputField field = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(i).GetChild(0).GetComponent<InputField>();
                float distance = phy_zenvano_003.instance.celiangDistances[i];
                field.text = distance.ToString("0.0000");

                InputField field2 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>();
                float time = phy_zenvano_003.instance.celiangTimes[i];
                field2.text = time.ToString("0.00");

                InputField field3 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>();
                float speed = phy_zenvano_003.instance.celiangSpeed[i];
                field3.text = speed.ToString("0.00");

                InputField field4 = BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>();
                float speed2 = phy_zenvano_003.instance.celiangSpeed[i];
                field4.text = speed2.ToString("0.00");

                // The curve point takes time on X and the stored speed on Y, in the same row as
                // the table.
                phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[i].fDataX = phy_zenvano_003.instance.timesTable[i];
                phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[i].fDataY = phy_zenvano_003.instance.celiangSpeed[i];
            }

            // isMakePoint is cleared only here, together with isRefresh, after the redraw. Until
            // isRefresh is set, the unfilled rows are rewritten every frame.
            if (phy_zenvano_003.instance.isRefresh)
            {
                phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
                phy_zenvano_003.instance.isRefresh = false;
                phy_zenvano_003.instance.isMakePoint = false;
            }
        }

        // In this mode speed comes from the text now in the distance and time cells, not from
        // celiangSpeed, so edited cells feed the speed columns and the curve. For example,
        // distance "0.5000" and time "0.25" give "2.00". A cell that fails to parse counts as 0.
        if (phy_zenvano_003.instance.isdepend)
        {
            for (int j = 0; j < phy_zenvano_003.instance.celiangDistances.Count; j++)
            {
                if (BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(j).GetChild(0).GetComponent<InputField>().text != ""
                    && BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>().text != "")
                {
                    float distance;
                    float.TryParse(BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(j).GetChild(0).GetComponent<InputField>().text, out distance);

                    float t;
                    float.TryParse(BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>().text, out t);

                    InputField field2 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(j).GetChild(0).GetComponent<InputField>();
                    field2.text = (distance / t).ToString("0.00");

                    InputField field = BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>();
                    field.text = (distance / t).ToString("0.00");

                    phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[j].fDataX = phy_zenvano_003.instance.timesTable[j];
                    phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[j].fDataY = distance / t;
                }
                else
                {
                    // If either input cell is empty, both speed cells are blanked, but the curve
                    // point for that row is left unchanged.
                    BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
                    BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
                }
            }
        }

        // This pass runs after the blocks above, so in the same frame it overrides anything they
        // wrote into a row whose stored distance is 0. The clear handler relies on this to keep
        // cleared rows blank.
        for (int o = 0; o < phy_zenvano_003.instance.celiangDistances.Count; o++)
        {
            if (phy_zenvano_003.instance.celiangDistances[o] == 0)
            {
                BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(o).GetChild(0).GetComponent<InputField>().text = "";
                BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(o).GetChild(0).GetComponent<InputField>().text = "";
                BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(o).GetChild(0).GetComponent<InputField>().text = "";
                BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(o).GetChild(0).GetComponent<InputField>().text = "";
            }
        }

        // The flag is looked up at numNihe. While it is true, isActive is forced on, and every
        // panel child from lineAndPointNums onward whose name starts with "V点" is activated again
        // each frame.
        if (phy_zenvano_003_PanelCurveObject_S.instance.isNihes[phy_zenvano_003_PanelCurveObject_S.instance.numNihe])
        {
            phy_zenvano_003_PanelCurveObject_S.instance.isActive = true;
            for (int p = phy_zenvano_003_PanelCurveObject_S.instance.lineAndPointNums; p < phy_zenvano_003_PanelCurveObject_S.instance.gmePanelBody.transform.childCount; p++)
            {
                if (phy_zenvano_003_PanelCurveObject_S.instance.gmePanelBody.transform.GetChild(p).gameObject.name.StartsWith("V点"))
                {
                    phy_zenvano_003_PanelCurveObject_S.instance.gmePanelBody.transform.GetChild(p).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Only the first row whose reference speed cell is empty is written, so each click records at
    /// most one row. If isdepend is false, or that row's stored distance is 0, the method shows a
    /// prompt and writes nothing.
    /// </summary>
    public void OnRememberButtonCLick()
    {
        if (!phy_zenvano_003.instance.isdepend)
        {
            phy_zenvano_003.TiShiCeLiangJuLi();
            return;
        }

        // The scan indexes celiangDistances up to 9, so that list needs ten entries for the scan
        // to reach the later rows.
        for (int i = 0; i < 10; i++)
        {
            if (BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text == "")
            {
                if (phy_zenvano_003.instance.celiangDistances[i] == 0)
                {
                    phy_zenvano_003.TiShiCeLiangJuLi();
                    return;
                }

                InputField field = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(i).GetChild(0).GetComponent<InputField>();
                float x = phy_zenvano_003.instance.celiangDistances[i];
                field.text = x.ToString("0.0000");

                InputField field2 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>();
                float t = phy_zenvano_003.instance.celiangTimes[i];
                field2.text = t.ToString("0.00");

                InputField field3 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>();
                float x2 = phy_zenvano_003.instance.celiangSpeed[i];
                field3.text = x2.ToString("0.00");

                InputField field4 = BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>();
                float x3 = phy_zenvano_003.instance.celiangSpeed[i];
                field4.text = x3.ToString("0.00");

                phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[i].fDataX = phy_zenvano_003.instance.timesTable[i];
                phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[i].fDataY = phy_zenvano_003.instance.celiangSpeed[i];

                // When detalX is inactive, the measurement count goes up and the label colour
                // changes. The label is found through numClears[0], so numClears must not be empty
                // at that point; the clear handler keeps its smallest index there.
                if (!phy_zenvano_003.instance.detalX.activeSelf)
                {
                    phy_zenvano_003.instance.celiangN++;
                    phy_zenvano_003.instance.points[phy_zenvano_003.instance.putNums[phy_zenvano_003.instance.numClears[0]]].transform.GetChild(0).GetComponent<TextMesh>().color = phy_zenvano_003.instance.duckRed.color;
                }
                phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
                return;
            }
        }

        // Reached only when all ten reference speed cells already hold text.
        phy_zenvano_003.TiShiJuLuWanCheng();
    }

    /// <summary>
    /// Blanks the selected row numClear in both tables and removes its curve point. It records the
    /// row in numClears, zeroes its stored distance and time, and resets the measured point
    /// markers. Each early exit shows a prompt and hides the selection image.
    /// </summary>
    public void OnClearCurrentButtonClick()
    {
        if (phy_zenvano_003.instance.isCanClear)
        {
            if (!phy_zenvano_003.instance.image.activeSelf)
            {
                phy_zenvano_003.TiShiXuanZeShuJu();
                phy_zenvano_003.instance.image.SetActive(false);
                return;
            }

            // An empty speed cell means the row holds no record, so there is nothing to clear.
            if (BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(phy_zenvano_003.instance.numClear).GetChild(0).GetComponent<InputField>().text == "")
            {
                phy_zenvano_003.TiShiWuXuQingChu();
                phy_zenvano_003.instance.image.SetActive(false);
                return;
            }

            InputField field = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(1).GetChild(phy_zenvano_003.instance.numClear).GetChild(0).GetComponent<InputField>();
            field.text = "";

            InputField field3 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(phy_zenvano_003.instance.numClear).GetChild(0).GetComponent<InputField>();
            field3.text = "";
            InputField field4 = BiaoGeTra.GetChild(2).GetChild(0).GetChild(0).GetChild(3).GetChild(phy_zenvano_003.instance.numClear).GetChild(0).GetComponent<InputField>();
            field4.text = "";

            InputField field2 = BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(phy_zenvano_003.instance.numClear).GetChild(0).GetComponent<InputField>();
            field2.text = "";

            // -100000 is the same empty-slot value Start uses. Setting it removes this row's point
            // from the curve after the refresh.
            phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[phy_zenvano_003.instance.numClear].fDataX = -100000;
            phy_zenvano_003_QuxianSetting.instance.panelSetting.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[phy_zenvano_003.instance.numClear].fDataY = -100000;

            phy_zenvano_003.instance.image.SetActive(false);
            phy_zenvano_003.instance.isClearCurrent = true;

            // numClears collects the cleared row indices, and OnRememberButtonCLick reads its
            // first entry.
            phy_zenvano_003.instance.numClears.Add(phy_zenvano_003.instance.numClear);

            phy_zenvano_003.instance.points[phy_zenvano_003.instance.putNums[phy_zenvano_003.instance.numClear]].transform.GetChild(0).GetComponent<TextMesh>().color = phy_zenvano_003.instance.red.color;

            // Comparing every pair and swapping when a < b leaves the list in ascending order. For
            // example, [5, 2, 7] becomes [7, 2, 5], then [2, 7, 5], then [2, 5, 7], so
            // numClears[0] ends up as the smallest cleared row.
            for (int a = 0; a < phy_zenvano_003.instance.numClears.Count; a++)
            {
                for (int b = 0; b < phy_zenvano_003.instance.numClears.Count; b++)
                {
                    if (phy_zenvano_003.instance.numClears[a] < phy_zenvano_003.instance.numClears[b])
                    {
                        int temp = phy_zenvano_003.instance.numClears[a];
                        phy_zenvano_003.instance.numClears[a] = phy_zenvano_003.instance.numClears[b];
                        phy_zenvano_003.instance.numClears[b] = temp;
                    }
                }
            }

            // Zeroing distance and time for every listed row makes the zero-distance pass in
            // Update keep those rows blank on later frames.
            for (int d = 0; d < phy_zenvano_003.instance.numClears.Count; d++)
            {
                phy_zenvano_003.instance.celiangDistances[phy_zenvano_003.instance.numClears[d]] = 0;
                phy_zenvano_003.instance.celiangTimes[phy_zenvano_003.instance.numClears[d]] = 0;
            }

            phy_zenvano_003.instance.detalX.SetActive(false);

            // The loop walks backward, so removing the element at f never shifts an index that has
            // not been visited yet. celiangNums must be at least as long as celiangPoints, because
            // both are read at f. Each marker gets a fresh copy of the black material.
            int pointSum = 0;
            for (int f = phy_zenvano_003.instance.celiangPoints.Count - 1; f >= 0; f--)
            {
                pointSum += phy_zenvano_003.instance.celiangNums[f];
                phy_zenvano_003.instance.celiangPoints[f].GetComponent<MeshRenderer>().material = new Material(phy_zenvano_003.instance.black);
                phy_zenvano_003.instance.celiangPoints.Remove(phy_zenvano_003.instance.celiangPoints[f]);
                phy_zenvano_003.instance.celiangNums.Remove(phy_zenvano_003.instance.celiangNums[f]);
            }

            // Integer division picks the middle point. For example, celiangNums {3, 8} gives
            // pointSum 11 and points[5], whose children 1 and 2 are hidden.
            phy_zenvano_003.instance.points[pointSum / 2].transform.GetChild(1).gameObject.SetActive(false);
            phy_zenvano_003.instance.points[pointSum / 2].transform.GetChild(2).gameObject.SetActive(false);

            // This undoes the increment made in OnRememberButtonCLick when that row was recorded.
            phy_zenvano_003.instance.celiangN--;
            phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
        }
        else
        {
            // With isCanClear false, the method only shows a prompt and changes no data.
            phy_zenvano_003.TiShiBuNengQingChu();
        }

    }
}
