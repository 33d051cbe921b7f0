/*
 * Button handlers for a measurement table in a 3D lab scene. They record the current readings into
 * parallel lists on phy_zenvano_032.instance, add, clear and delete table rows, mark curves for
 * fitting and reset the scene. The lists impurity, voltage, electric, resistance and areas grow
 * and shrink together, and so do the row objects under the table content and the entries of
 * curves[0].curveDatas. A slot counts as empty when its impurity value is 0. Refused actions show
 * a static phy_zenvano_032 prompt; the others end with UpdateData or by raising the updateTable or
 * refushTable flags.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_032_Button : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until Start has run and then refers to the last instance
    /// that started.
    /// </summary>
    public static phy_zenvano_032_Button instance;
    /// <summary>
    /// Table root. Row objects live under child path 2/0/0, which OnAddData and OnRefushScence both
    /// use.
    /// </summary>
    public GameObject biaoge;
    public GameObject panelCuverObject;
    /// <summary>
    /// Row prefab. Its child 0/0 carries the InputField that shows the row number.
    /// </summary>
    public GameObject lines;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stores the current readings dianya, dianliu and dianzu into the first empty slot. Both
    /// isRotate and isClose01 must be true; otherwise the same TiShiJieTongDianLu prompt is shown.
    /// </summary>
    public void OnRemeber()
    {
        if (phy_zenvano_032.instance.isRotate)
        {
            if (phy_zenvano_032.instance.isClose01)
            {
                // Set before the duplicate check, so a rejected reading still leaves isRemeber
                // true.
                phy_zenvano_032.instance.isRemeber = true;

                float length = 0f;

                // Count the filled rows. Zero rows mark empty slots and are skipped.
                // For example, impurity [0.2, 0.4, 0.6] gives length 3, which equals
                // Count, so every row is full and a new row is added first.
                for (int b = 0; b < phy_zenvano_032.instance.impurity.Count; b++)
                {
                    if (phy_zenvano_032.instance.impurity[b] == 0)
                    {
                        continue;
                    }
                    length++;
                }

                if (length == phy_zenvano_032.instance.impurity.Count)
                {
                    // OnAddData appends one zero entry to every list. The loops below therefore
                    // see this new empty slot, and the write loop has a free slot to fill.
                    OnAddData();
                }

                for (int c = 0; c < phy_zenvano_032.instance.impurity.Count; c++)
                {
                    // Exact float comparison against every slot, including empty slots that hold
                    // 0. A matching voltage rejects the reading and nothing is written.
                    if (phy_zenvano_032.instance.dianya == phy_zenvano_032.instance.voltage[c])
                    {
                        phy_zenvano_032.TiShiXiangTongShuJu();
                        return;
                    }
                }

                // Only the first empty slot is filled; the break stops after one write.
                for (int a = 0; a < phy_zenvano_032.instance.impurity.Count; a++)
                {
                    if (phy_zenvano_032.instance.impurity[a] != 0)
                    {
                        continue;
                    }
                    phy_zenvano_032.instance.voltage[a] = phy_zenvano_032.instance.dianya;
                    phy_zenvano_032.instance.electric[a] = phy_zenvano_032.instance.dianliu;
                    phy_zenvano_032.instance.resistance[a] = phy_zenvano_032.instance.dianzu;

                    if (phy_zenvano_032.instance.fenbu == 0)
                    {
                        phy_zenvano_032.instance.impurity[a] = phy_zenvano_032.instance.length;
                    }
                    else if (phy_zenvano_032.instance.fenbu == 1)
                    {
                        // Example: seare 2e-8 gives uuu 2 and areas 0.5. areas is written only in
                        // this branch.
                        float uuu = phy_zenvano_032.instance.seare * 100000000;
                        phy_zenvano_032.instance.impurity[a] = uuu;
                        phy_zenvano_032.instance.areas[a] = 1 / uuu;
                    }
                    else
                    {
                        phy_zenvano_032.instance.impurity[a] = phy_zenvano_032.instance.dianzulv * 100000000;
                    }
                    break;
                }

                // updateTable is raised after UpdateData so that other code redraws the table from
                // the new lists.
                phy_zenvano_032.instance.UpdateData();
                phy_zenvano_032.instance.updateTable = true;
            }
            else
            {
                phy_zenvano_032.TiShiJieTongDianLu();
            }
        }
        else
        {
            phy_zenvano_032.TiShiJieTongDianLu();
        }
    }
    /// <summary>
    /// Closes the current measurement set. If the current curve was marked fitted, a new curve is
    /// started; then every slot is emptied.
    /// </summary>
    public void OnRefushData()
    {
        if (phy_zenvano_032.instance.isNihe[phy_zenvano_032_TableData.instance.lineNum])
        {
            // lineNum is advanced before CreateNewQuXian, so the fitted curve keeps its flag and
            // later data goes to the next index.
            phy_zenvano_032_TableData.instance.lineNum++;
            phy_zenvano_032_TableData.instance.CreateNewQuXian();
        }
        else
        {
            phy_zenvano_032.instance.isNihe[phy_zenvano_032_TableData.instance.lineNum] = false;
        }
        // Values are zeroed in place. The lists, row objects and curve points keep their count.
        for (int a = 0; a < phy_zenvano_032.instance.voltage.Count; a++)
        {
            phy_zenvano_032.instance.voltage[a] = 0;
            phy_zenvano_032.instance.electric[a] = 0;
            phy_zenvano_032.instance.resistance[a] = 0;
            phy_zenvano_032.instance.impurity[a] = 0;
            phy_zenvano_032.instance.areas[a] = 0;
        }
        phy_zenvano_032.instance.isRemeber = false;
        phy_zenvano_032.instance.UpdateData();
    }

    /// <summary>
    /// Deletes the row at clearNum, but only while the selection image is shown.
    /// </summary>
    public void OnChoseDelate()
    {
        if (!phy_zenvano_032.instance.image.activeSelf)
        {
            phy_zenvano_032.TiShiXuanZeShanChuShuJu();
            return;
        }
        // The image is hidden before the checks below, so a refused delete also clears the
        // selection.
        phy_zenvano_032.instance.image.SetActive(false);
        if (phy_zenvano_032.instance.isNihe[phy_zenvano_032_TableData.instance.lineNum])
        {
            float count = 0f;
            for (int i = 0; i < phy_zenvano_032.instance.impurity.Count; i++)
            {
                if (phy_zenvano_032.instance.impurity[i] > 0)
                {
                    count++;
                }
            }
            // A fitted curve must keep more than 3 points. With exactly 3 filled rows, the delete
            // is refused.
            if (count <= 3)
            {
                phy_zenvano_032.TiShiSanGeShuJuDian();
                return;
            }
        }

        // An already empty slot is reported and left as it is.
        if (phy_zenvano_032.instance.impurity[phy_zenvano_032.instance.clearNum] == 0)
        {
            phy_zenvano_032.TiShiShuJuWeiKong();
            return;
        }

        phy_zenvano_032.instance.voltage[phy_zenvano_032.instance.clearNum] = 0;
        phy_zenvano_032.instance.electric[phy_zenvano_032.instance.clearNum] = 0;
        phy_zenvano_032.instance.resistance[phy_zenvano_032.instance.clearNum] = 0;
        phy_zenvano_032.instance.impurity[phy_zenvano_032.instance.clearNum] = 0;
        phy_zenvano_032.instance.UpdateData();
    }

    /// <summary>
    /// Appends one table row, widening the content by 36. It also appends one curve point and one
    /// zero entry to each list, so all stay in step.
    /// </summary>
    public void OnAddData()
    {

        GameObject a;
        a = Instantiate(lines);

        // Setting parent keeps the world transform, so the local scale is reset to 1 on the next
        // line.
        a.transform.parent = biaoge.transform.GetChild(2).GetChild(0).GetChild(0);

        a.transform.localScale = new Vector3(1, 1, 1);
        InputField id = a.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
        // The number is 1-based and read before the lists grow. With 9 entries, the new row shows
        // 10.
        id.text = (phy_zenvano_032.instance.impurity.Count + 1).ToString();

        Rect rect = a.transform.parent.GetComponent<RectTransform>().rect;
        // Height 95 matches the extra-column layout that OnChangeLine sets when change is 1;
        // otherwise 79.
        if (phy_zenvano_032.instance.fenbu == 1 && phy_zenvano_032.instance.change != 0)
        {
            a.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(rect.width + 36, 95);
        }
        else
        {
            a.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(rect.width + 36, 79);
        }

        // Adds a placeholder point at (-10000, -10000) to curves[0]. curveDatas keeps one entry
        // per row, and OnRefushScence later removes them by the same index.
        phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count - 1].fDataX = -10000;
        phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count - 1].fDataY = -10000;

        phy_zenvano_032.instance.impurity.Add(0);
        phy_zenvano_032.instance.voltage.Add(0);
        phy_zenvano_032.instance.electric.Add(0);
        phy_zenvano_032.instance.resistance.Add(0);
        phy_zenvano_032.instance.areas.Add(0);
    }
    // 刷新数据页面
    public void OnRefushScence()
    {
        // Empties the data first, then restores the scene objects and flags, trims the table back
        // to 9 rows and rebuilds the curve list.
        OnRefushData();
        biaoge.SetActive(false);

        phy_zenvano_032.instance.jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
        phy_zenvano_032.instance.allPosition.transform.GetChild(6).transform.position = phy_zenvano_032.instance.jiazi.transform.position;
        Transform a = phy_zenvano_032.instance.allPosition.transform.GetChild(5).transform;
        // The order matters because child 5 must be placed before child 4 reads it. From the jiazi
        // y of 0.1423, child 6 gets y 0.1423, child 5 gets 0.135185 (19/20 of that) and child 4
        // gets 0.0675925 (half of child 5).
        a.position = new Vector3(phy_zenvano_032.instance.allPosition.transform.GetChild(6).transform.position.x, phy_zenvano_032.instance.allPosition.transform.GetChild(6).transform.position.y * 19 / 20, phy_zenvano_032.instance.allPosition.transform.GetChild(5).transform.position.z);
        Transform aa = phy_zenvano_032.instance.allPosition.transform.GetChild(4).transform;
        aa.position = new Vector3(phy_zenvano_032.instance.allPosition.transform.GetChild(5).transform.position.x, phy_zenvano_032.instance.allPosition.transform.GetChild(5).transform.position.y / 2, phy_zenvano_032.instance.allPosition.transform.GetChild(4).transform.position.z);

        // Only x changes for these wire points: they are aligned to positionA01, with offsets of
        // -0.06 and +0.02 for two of them.
        phy_zenvano_032.instance.lineLeft.transform.GetChild(5).transform.position=new Vector3(phy_zenvano_032.instance.positionA01.position.x, phy_zenvano_032.instance.lineLeft.transform.GetChild(5).transform.position.y, phy_zenvano_032.instance.lineLeft.transform.GetChild(5).transform.position.z);
        phy_zenvano_032.instance.lineLeft.transform.GetChild(4).transform.position=new Vector3(phy_zenvano_032.instance.positionA01.position.x-0.06f, phy_zenvano_032.instance.lineLeft.transform.GetChild(4).transform.position.y, phy_zenvano_032.instance.lineLeft.transform.GetChild(4).transform.position.z);
        phy_zenvano_032.instance.lineRight.transform.GetChild(0).transform.position=new Vector3(phy_zenvano_032.instance.positionA01.position.x, phy_zenvano_032.instance.lineRight.transform.GetChild(0).transform.position.y, phy_zenvano_032.instance.lineRight.transform.GetChild(0).transform.position.z);
        phy_zenvano_032.instance.lineRight.transform.GetChild(1).transform.position=new Vector3(phy_zenvano_032.instance.positionA01.position.x+0.02f, phy_zenvano_032.instance.lineRight.transform.GetChild(1).transform.position.y, phy_zenvano_032.instance.lineRight.transform.GetChild(1).transform.position.z);

        phy_zenvano_032.instance.huadong.transform.localPosition = new Vector3(-0.035f, 0, 0);
        phy_zenvano_032.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
        phy_zenvano_032.instance.isClose01 = false;
        phy_zenvano_032.instance.isRotate = false;
        //是否输入自动赋值
        phy_zenvano_032.instance.isRemeber = false;
        phy_zenvano_032.instance.numA = 0;

        phy_zenvano_032.instance.hand.SetActive(true);
        phy_zenvano_032.instance.hand.transform.position =new Vector3(-0.122f,0.0653f,-0.14f);
        phy_zenvano_032.instance.numHand = 0;

        // Walks down from the last index to 9 so that RemoveAt never shifts an index still to be
        // visited. Indexes 0 to 8 are kept.
        for (int b = phy_zenvano_032.instance.impurity.Count - 1; b >= 9; b--)
        {
            phy_zenvano_032.instance.impurity.RemoveAt(b);
            phy_zenvano_032.instance.voltage.RemoveAt(b);
            phy_zenvano_032.instance.resistance.RemoveAt(b);
            phy_zenvano_032.instance.electric.RemoveAt(b);
            phy_zenvano_032.instance.areas.RemoveAt(b);
            // Destroy takes effect at the end of the frame, so the child indexes under the content
            // do not shift during this loop.
            Destroy(biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(b).gameObject);

            RectTransform rtIFieldT = biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>();
            Rect rect = biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().rect;
            // Height is set to 79 here whatever the current change layout is.
            rtIFieldT.sizeDelta = new Vector2(rect.width - 36, 79);

            // This must run before curves.Clear below, while curves[0] still exists.
            phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.RemoveAt(b);
        }
        for (int c = 0; c < phy_zenvano_032.instance.isNihe.Count; c++)
        {
            phy_zenvano_032.instance.isNihe[c] = false;
        }
        //展示标格
        biaoge.SetActive(true);
        phy_zenvano_032_TableData.instance.panelSetting.labObjCurve.curves.Clear();
        phy_zenvano_032_TableData.instance.line = 1;
        phy_zenvano_032_TableData.instance.lineNum = 0;
        phy_zenvano_032_TableData.instance.CreateNewQuXian();

        // Collapses the curve panel and hides the auxiliary line, so the reset scene starts
        // without a chart.
        OnCloseDrawLine();
        phy_zenvano_032.instance.auxiliaryLine.SetActive(false);
    }

    /// <summary>
    /// 画线
    /// </summary>
    public void OnDrawLine()
    {
        // Only positive impurity values count as data points. A curve needs at least 3.
        int length = 0;
        for (int a = 0; a < phy_zenvano_032.instance.impurity.Count; a++)
        {
            if (phy_zenvano_032.instance.impurity[a] > 0)
            {
                length++;
            }
        }
        if (length >= 3)
        {
            // lineNum 8 or above is refused, so only indexes 0 to 7 of isNihe are marked here.
            if (phy_zenvano_032_TableData.instance.lineNum >= 8)
            {
                phy_zenvano_032.TiShiYiDaZuiDaHuaXianShu();
            }
            else
            {
                phy_zenvano_032.instance.isNihe[phy_zenvano_032_TableData.instance.lineNum] = true;
            }
        }
        else
        {
            phy_zenvano_032.TiShiShuJuDianBuZu();
        }
        // Raised on every path, including the refused ones.
        phy_zenvano_032.instance.refushTable = true;
    }

    /// <summary>
    /// 更换表格 展示
    /// </summary>
    public void OnChangeLine()
    {
        // Switches the table between two layouts by toggling change between 0 and 1, then
        // refreshes the texts, panel sizes and column 5 visibility.
        phy_zenvano_032.instance.updateTable = true;
        if (phy_zenvano_032.instance.change == 0)
        {
            phy_zenvano_032.instance.change = 1;
            ((phy_zenvano_032.instance.titleDText).GetComponent<Text>()).text = Lab3D.languagesDic["PointchangethechartIntoafoldline"];
            phy_zenvano_032.instance.buttonChange.GetComponentInChildren<Text>().text = Lab3D.languagesDic["Button_zheshu"];
            phy_zenvano_032.instance.panelBackGround.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
            phy_zenvano_032.instance.panel.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 117.2f);
            phy_zenvano_032.instance.scrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(184.3f, 110.4f);
            phy_zenvano_032.instance.scrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(39.4f, 3.3f);
            phy_zenvano_032.instance.panelButtom.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 10f);
            // Content width is set to a fixed 331.7, and the height to 95, which matches the value
            // OnAddData uses for this layout.
            phy_zenvano_032.instance.content.GetComponent<RectTransform>().sizeDelta = new Vector2(331.7f, 95f);
            phy_zenvano_032.instance.line6.SetActive(true);
            // Each list entry is expected to have a matching row child under content, because
            // GetChild(a) is indexed by the list position.
            for (int a = 0; a < phy_zenvano_032.instance.impurity.Count; a++)
            {
                phy_zenvano_032.instance.content.transform.GetChild(a).GetChild(5).gameObject.SetActive(true);
            }
            phy_zenvano_032.instance.UpdateData();
        }
        else
        {
            phy_zenvano_032.instance.change = 0;
            ((phy_zenvano_032.instance.titleDText).GetComponent<Text>()).text = Lab3D.languagesDic["chandymian"];
            phy_zenvano_032.instance.buttonChange.GetComponentInChildren<Text>().text = Lab3D.languagesDic["Plottingchineselegend"];
            phy_zenvano_032.instance.panelBackGround.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 18f);
            phy_zenvano_032.instance.panel.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 86.6f);
            phy_zenvano_032.instance.scrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(184.3f, 94.5f);
            phy_zenvano_032.instance.scrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(39.4f, 11.25f);
            phy_zenvano_032.instance.panelButtom.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 26.5f);
            phy_zenvano_032.instance.content.GetComponent<RectTransform>().sizeDelta = new Vector2(331.7f, 79f);
            phy_zenvano_032.instance.line6.SetActive(false);
            for (int b = 0; b < phy_zenvano_032.instance.impurity.Count; b++)
            {
                phy_zenvano_032.instance.content.transform.GetChild(b).GetChild(5).gameObject.SetActive(false);
            }
            phy_zenvano_032.instance.UpdateData();
        }
    }
    public void OnShowDrawLine()
    {
        // The panel is shown and hidden through its y scale (1 or 0), not by deactivating it, so
        // the object stays active.
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        phy_zenvano_032.instance.isShowTuBiao = true;
    }

    public void OnCloseDrawLine()
    {
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
    }
}
