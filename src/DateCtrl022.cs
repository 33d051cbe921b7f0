/*
 * Drives a Unity data table that turns recorded click points into columns of distance, speed,
 * kinetic energy and potential energy. Start looks up the scene's input fields by name and gathers
 * each quantity into a list whose index is the column number; AddBtn appends one column per press,
 * so the four lists grow in step. DataCollection first resets the table through ClearBtn, then
 * reads the click points and zero-point transform on the shared Instance022 singleton, fills empty
 * distance cells, and derives speed through JiSuanSpeed before the two energies. DeletBtn blanks
 * one selected column, and OnDrag resizes the table's panels to follow the Table width.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DateCtrl022 : MonoBehaviour
{
    //Table的第二层级下面的界面
    public GameObject Content;
    #region 录入组件
    public InputField JuLi_1;
    public InputField JuLi_2;
    public InputField JuLi_3;
    public InputField JuLi_4;
    public InputField JuLi_5;
    public InputField JuLi_6;
    /// <summary>
    /// Index k of this list holds the distance of click point k+1; click point 0 goes to JuLi_0
    /// instead, so every list here is one column behind the point list.
    /// </summary>
    public List<InputField> List_JuLi = new List<InputField>();
    public InputField SuDu_1;
    public InputField SuDu_2;
    public InputField SuDu_3;
    public InputField SuDu_4;
    public InputField SuDu_5;
    public InputField SuDu_6;
    public List<InputField> List_SuDu = new List<InputField>();
    public InputField DongNeng_1;
    public InputField DongNeng_2;
    public InputField DongNeng_3;
    public InputField DongNeng_4;
    public InputField DongNeng_5;
    public InputField DongNeng_6;
    public List<InputField> List_DongNeng = new List<InputField>();
    public InputField ShiNeng_1;
    public InputField ShiNeng_2;
    public InputField ShiNeng_3;
    public InputField ShiNeng_4;
    public InputField ShiNeng_5;
    public InputField ShiNeng_6;
    public List<InputField> List_ShiNeng = new List<InputField>();
    //计时
    private int DataCollectionIndex;
    //点击窗口的面板
    public GameObject Table;
    //点击窗口面板下的页面
    public GameObject PanelMain;
    //录入组件的横向下拉框部分
    public GameObject ScrollView;

    //表格的标识：如【摆起点和摆止点距离：h(m)】等
    private _PanelShow_S Table__PanelShow_S;
    public GameObject _PanelTitle;
    //定义Table变化是根据什么面板的大小变化
    public GameObject Mid;
    //下拉条
    public GameObject Scrollbar_Horizontal;

    //录入组件中的中间层级的Panel
    public GameObject Panel;
    //Panel下面的视口
    public GameObject Viewport;
    //表格的框框
    public GameObject Image;
    //下拉条Scrollbar
    public Scrollbar Scrollbar_Horizontal_Scrollbar;
    #endregion 
    //记录点击数量
    public int Index;
    //记录数据标志
    public int RecordAddText;
    //记录录入组件中Text的前一个相对数据位置（用于添加 录入组件）
    private float UI_PosX;

    //检查播放器触发，如果为真，那么才能添加新的录入组件【添加检查功能】 
    public bool IsRecordData;
    #region 记录数据
    /// <summary>
    /// Cell for the first click point's distance, kept outside List_JuLi and used by JiSuanSpeed as
    /// the previous neighbour of column 0.
    /// </summary>
    InputField JuLi_0;
    InputField JuLi_Last;
    InputField SuDu_Last;
    InputField DongNeng_Last;
    InputField ShiNeng_Last;
    #endregion
    void Start()
    {
        // Every lookup below is by exact child name under "[Scene]", so renaming a scene object
        // makes Find return null and Start throws.
        Content = GameObject.Find("[Scene]").transform.Find("Content").gameObject;
        #region 记录数据
        JuLi_0 = Content.transform.Find("JuLi_Input_0").GetComponent<InputField>();
        #endregion
        #region 录制组件
        //摆起点和摆止点距离：h(m)
        JuLi_1 = Content.transform.Find("JuLi_Input_1").GetComponent<InputField>();
        JuLi_2 = Content.transform.Find("JuLi_Input_2").GetComponent<InputField>();
        JuLi_3 = Content.transform.Find("JuLi_Input_3").GetComponent<InputField>();
        JuLi_4 = Content.transform.Find("JuLi_Input_4").GetComponent<InputField>();
        JuLi_5 = Content.transform.Find("JuLi_Input_5").GetComponent<InputField>();
        JuLi_6 = Content.transform.Find("JuLi_Input_6").GetComponent<InputField>();
        // Adding in order 1 to 6 is what makes list index equal column position; the SuDu,
        // DongNeng and ShiNeng lists follow the same order.
        List_JuLi.Add(JuLi_1);
        List_JuLi.Add(JuLi_2);
        List_JuLi.Add(JuLi_3);
        List_JuLi.Add(JuLi_4);
        List_JuLi.Add(JuLi_5);
        List_JuLi.Add(JuLi_6);
        //速度
        SuDu_1 = Content.transform.Find("SuDu_Input_1").GetComponent<InputField>();
        SuDu_2 = Content.transform.Find("SuDu_Input_2").GetComponent<InputField>();
        SuDu_3 = Content.transform.Find("SuDu_Input_3").GetComponent<InputField>();
        SuDu_4 = Content.transform.Find("SuDu_Input_4").GetComponent<InputField>();
        SuDu_5 = Content.transform.Find("SuDu_Input_5").GetComponent<InputField>();
        SuDu_6 = Content.transform.Find("SuDu_Input_6").GetComponent<InputField>();
        List_SuDu.Add(SuDu_1);
        List_SuDu.Add(SuDu_2);
        List_SuDu.Add(SuDu_3);
        List_SuDu.Add(SuDu_4);
        List_SuDu.Add(SuDu_5);
        List_SuDu.Add(SuDu_6);
        //动能
        DongNeng_1 = Content.transform.Find("DongNeng_Input_1").GetComponent<InputField>();
        DongNeng_2 = Content.transform.Find("DongNeng_Input_2").GetComponent<InputField>();
        DongNeng_3 = Content.transform.Find("DongNeng_Input_3").GetComponent<InputField>();
        DongNeng_4 = Content.transform.Find("DongNeng_Input_4").GetComponent<InputField>();
        DongNeng_5 = Content.transform.Find("DongNeng_Input_5").GetComponent<InputField>();
        DongNeng_6 = Content.transform.Find("DongNeng_Input_6").GetComponent<InputField>();
        List_DongNeng.Add(DongNeng_1);
        List_DongNeng.Add(DongNeng_2);
        List_DongNeng.Add(DongNeng_3);
        List_DongNeng.Add(DongNeng_4);
        List_DongNeng.Add(DongNeng_5);
        List_DongNeng.Add(DongNeng_6);
        //势能
        ShiNeng_1 = Content.transform.Find("ShiNeng_Input_1").GetComponent<InputField>();
        ShiNeng_2 = Content.transform.Find("ShiNeng_Input_2").GetComponent<InputField>();
        ShiNeng_3 = Content.transform.Find("ShiNeng_Input_3").GetComponent<InputField>();
        ShiNeng_4 = Content.transform.Find("ShiNeng_Input_4").GetComponent<InputField>();
        ShiNeng_5 = Content.transform.Find("ShiNeng_Input_5").GetComponent<InputField>();
        ShiNeng_6 = Content.transform.Find("ShiNeng_Input_6").GetComponent<InputField>();
        List_ShiNeng.Add(ShiNeng_1);
        List_ShiNeng.Add(ShiNeng_2);
        List_ShiNeng.Add(ShiNeng_3);
        List_ShiNeng.Add(ShiNeng_4);
        List_ShiNeng.Add(ShiNeng_5);
        List_ShiNeng.Add(ShiNeng_6);
        #endregion
        #region 录入组件下的界面
        // Table carries the _PanelShow_S component whose fMaxWidth AddBtn widens by 31 per new
        // column.
        Table = GameObject.Find("[Scene]").transform.Find("_Table").gameObject;
        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();
        _PanelTitle = Table.transform.Find("_PanelTitle").gameObject;
        Mid = Table.transform.Find("Mid").gameObject;
        PanelMain = Table.transform.Find("_Panel").gameObject;

        ScrollView = PanelMain.transform.Find("ScrollView").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar Horizontal").gameObject;
        Panel = PanelMain.transform.Find("Panel").gameObject;

        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Image = Table.transform.Find("Image").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar Horizontal").GetComponent<Scrollbar>();
        #endregion

        // Fixes the scroll viewport at 123 by 64 units at start-up.
        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }
    void Update()
    {
    }
    //采集数据
    public void DataCollection()
    {
        // Collection is refused until the step-four flag on the singleton is set, showing a hint
        // instead.
        if (!Instance022.instance.BuZhouFour)
        {
            phy_zenvano_022.TiShiBuNengCaiJi();
            return;
        }
        // The table is cleared before the point count is checked, so with fewer than four points
        // the user is left with an emptied table.
        ClearBtn();
        if (Instance022.instance._phy_zenvano_022.ClickPointList.Count < 4)
        {
            return;
        }
        #region 距离计算
        // Distance is the horizontal offset from the zero point divided by 5; e.g. x = 12 and zero
        // x = 2 give (12 − 2) / 5 = "2.00".
        JuLi_0.text = (Instance022.instance._phy_zenvano_022.ClickPointList[0].transform.position.x / 5
             - Instance022.instance._phy_zenvano_022.PointZeroPos.position.x / 5).ToString("0.00");
        // With N click points the last point maps to List_JuLi[N − 2]; e.g. N = 4 gives
        // List_JuLi[2], the third column.
        JuLi_Last = List_JuLi[Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2].GetComponent<InputField>();
        if (JuLi_Last.text == string.Empty)
        {
            JuLi_Last.text = (Instance022.instance._phy_zenvano_022.ClickPointList[Instance022.instance._phy_zenvano_022.ClickPointList.Count - 1].transform.position.x / 5
                 - Instance022.instance._phy_zenvano_022.PointZeroPos.position.x / 5).ToString("0.00");
        }
        // RecordText zeroes the column at N − 2 and blanks the last column's derived cells;
        // RecordAddText remembers N − 2 so this runs once per point count.
        if (RecordAddText != Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2)
        {
            RecordAddText = Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2;
            RecordText(List_SuDu[Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2].transform.parent.gameObject);
        }
        // Fills columns 0 to N − 3 from click points 1 to N − 2, only where a cell is empty, so
        // hand-entered or kept values survive.
        for (int i = 0; i < Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2; i++)
        {
            if (List_JuLi[i].text == string.Empty)
            {
                List_JuLi[i].text = (Instance022.instance._phy_zenvano_022.ClickPointList[i + 1].transform.position.x / 5
         - Instance022.instance._phy_zenvano_022.PointZeroPos.position.x / 5).ToString("0.00");
            }
        }
        #endregion
        for (int i = 0; i < Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2; i++)
        {
            #region 速度计算
            // Speeds are computed for columns 0 to N − 3 only, because JiSuanSpeed reads the next
            // column's distance, and column N − 2 has no next one.
            if (List_SuDu[i].text == string.Empty)
            {
                List_SuDu[i].text = JiSuanSpeed(i).ToString("0.00");
                List_SuDu[i].text = List_SuDu[i].text.Substring(0, List_SuDu[i].text.Length - 2);
            }
            #endregion
            #region 动能计算
            if (List_DongNeng[i].text == string.Empty)
            {
                // Kinetic energy is 0.5·v² with no mass factor, taken from the speed text just
                // written for this column.
                List_DongNeng[i].text = (0.5f * float.Parse(List_SuDu[i].text) * float.Parse(List_SuDu[i].text)).ToString("0.00");
                List_DongNeng[i].text = List_DongNeng[i].text.Substring(0, List_DongNeng[i].text.Length - 2);
            }
            #endregion
            #region 势能计算
            //离点地面的高度
            if (List_ShiNeng[i].text == string.Empty)
            {
                // Potential energy is 9.8 times the column's distance text, so the distance cell
                // must already hold a number.
                List_ShiNeng[i].text = (9.8f * float.Parse(List_JuLi[i].text)).ToString("0.00");
                List_ShiNeng[i].text = List_ShiNeng[i].text.Substring(0, List_ShiNeng[i].text.Length - 2);
            }
            #endregion
        }
        #region 数据采集结束
        // Marks the table as holding collected data; AddBtn checks this flag to decide whether a
        // new column prepares the cells.
        IsRecordData = true;
        if (!Instance022.instance.BuZhouFive)
        {
            phy_zenvano_022.BuZhouWu();
            Instance022.instance.BuZhouFive = true;
        }
        // Stores the point count on the singleton; ClearBtn overwrites it with the last column's
        // label.
        Instance022.instance.RecordLastIndex = Instance022.instance._phy_zenvano_022.ClickPointList.Count;
        #endregion
    }
    //恢复数据
    public void ClearBtn()
    {
        // The distance lists are cleared in full, but the three derived lists skip their last
        // entry, which is set to "0.00" further down.
        JuLi_0.text = string.Empty;
        List_JuLi[List_JuLi.Count - 1].text = string.Empty;
        for (int i = 0; i < List_JuLi.Count - 1; i++)
        {
            List_JuLi[i].text = string.Empty;
        }

        for (int i = 0; i < List_SuDu.Count - 1; i++)
        {
            List_SuDu[i].text = string.Empty;
        }

        for (int j = 0; j < List_DongNeng.Count - 1; j++)
        {
            List_DongNeng[j].text = string.Empty;
        }

        for (int j = 0; j < List_ShiNeng.Count - 1; j++)
        {
            List_ShiNeng[j].text = string.Empty;
        }
        DataCollectionIndex = 0;
        //采集关断
        IsRecordData = false;
        // All three indexes use List_SuDu.Count, which works because the four lists always have
        // the same length.
        List_SuDu[List_SuDu.Count - 1].GetComponent<InputField>().text = "0.00";
        List_DongNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "0.00";
        List_ShiNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "0.00";
        // Pairs with AddBtn so that after a clear, RecordAddText again points two columns below
        // the column count.
        RecordAddText = Index - 2;
        // Reads the header text of the last column (child 0 of its parent), which AddBtn sets to
        // Index, so it has to stay a parsable number.
        Instance022.instance.RecordLastIndex = float.Parse(List_DongNeng[List_DongNeng.Count - 1].transform.parent.GetChild(0).GetComponent<Text>().text);
        // Clearing re-arms step five, so the next successful collection calls BuZhouWu again.
        Instance022.instance.BuZhouFive = false;
    }
    //@添加录入组件
    public void AddBtn()
    {
        // Index counts added columns and also becomes the new column's header label.
        Index++;
        #region Panel面板的坐标变化
        //Panel面板宽度增加31
        Table__PanelShow_S.fMaxWidth += 31;
        //Panel面板行数增加
        Table.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.transform.GetComponent<RectTransform>().rect.width, 139);
        // Content grows by the same 31 units as fMaxWidth, matching one column's width so the
        // scroll range covers the new column.
        Content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);
        #endregion
        // Loads the "_Entry" prefab from a Resources folder; it must have children named Text,
        // JuLi_Input, SuDu_Input, DongNeng_Input and ShiNeng_Input.
        GameObject column = GameObject.Instantiate(Resources.Load("_Entry") as GameObject);
        column.transform.name = "_Entry(Clone)";
        column.transform.Find("Text").GetComponent<Text>().text = Index.ToString();
        column.transform.parent = Content.transform;
        column.transform.localScale = Vector3.one;
        // Columns step 31 units apart from the sixth one on; e.g. Index 7 puts the column at
        // UI_PosX + 62, at height 32.
        column.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + (31) * (Index - 5), 32);
        // Resets local z to 0 after the reparenting.
        column.transform.localPosition = new Vector3(column.transform.localPosition.x, column.transform.localPosition.y, 0);
        // AddText runs before the new fields are appended to the lists. Its List[Count-1]
        // therefore refers to the previous last column, not to the new one.
        if (!IsRecordData)
        {
            AddText(column);
        }
        // These appends keep the new column's fields at the same index in all four lists.
        List_JuLi.Add(column.transform.Find("JuLi_Input").GetComponent<InputField>());
        List_SuDu.Add(column.transform.Find("SuDu_Input").GetComponent<InputField>());
        List_DongNeng.Add(column.transform.Find("DongNeng_Input").GetComponent<InputField>());
        List_ShiNeng.Add(column.transform.Find("ShiNeng_Input").GetComponent<InputField>());
        // Once step five is done, RecordAddText is left alone so DataCollection's
        // compare-and-record check is not reset by adding columns.
        if (Instance022.instance.BuZhouFive)
        {
            return;
        }
        RecordAddText = Index - 2;
    }

    //添加文本
    void AddText(GameObject obj)
    {
        // Works on child positions 2, 3 and 4 of the column rather than names, so the prefab's
        // child order must not change.
        obj.transform.GetChild(2).GetComponent<InputField>().text = "0.00";
        obj.transform.GetChild(3).GetComponent<InputField>().text = "0.00";
        obj.transform.GetChild(4).GetComponent<InputField>().text = "0.00";
        List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
    }

    //记录数据
    public void RecordText(GameObject obj)
    {
        // Same steps as AddText; DataCollection passes the column object that owns List_SuDu[N −
        // 2].
        obj.transform.GetChild(2).GetComponent<InputField>().text = "0.00";
        obj.transform.GetChild(3).GetComponent<InputField>().text = "0.00";
        obj.transform.GetChild(4).GetComponent<InputField>().text = "0.00";
        List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
    }
    //删除数据
    public void DeletBtn()
    {
        // RecordDeletIndex is −1 when no column is selected; in that case only a hint is shown.
        if (Instance022.instance.RecordDeletIndex == -1)
        {
            phy_zenvano_022.TiShiXuanZhongQingChuShuJu();
            return;
        }
        // Blanks all four cells of the selected column, so the next DataCollection refills them
        // from the click points.
        List_JuLi[Instance022.instance.RecordDeletIndex].text = string.Empty;
        List_SuDu[Instance022.instance.RecordDeletIndex].text = string.Empty;
        List_DongNeng[Instance022.instance.RecordDeletIndex].text = string.Empty;
        List_ShiNeng[Instance022.instance.RecordDeletIndex].text = string.Empty;
        // Resets the selection so a second press needs a new choice.
        Instance022.instance.RecordDeletIndex = -1;

    }

    /// <summary>
    /// Sets every panel's width from Table's current rect width, then may move Content so its right
    /// edge stays in view.
    /// </summary>
    public void OnDrag()
    {
        //主面板动态变化
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        //中间层级的Panel动态变化
        Panel.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        //滚动条动态变化
        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width - 114, ScrollView.GetComponent<RectTransform>().rect.height);
        // The title strip and Mid panel take the full Table width, while the scroll view above is
        // 114 units narrower.
        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        Mid.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Mid.GetComponent<RectTransform>().rect.height);
        //横向滚动条动态变化
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);
        //框框的动态变化
        Image.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Image.GetComponent<RectTransform>().rect.height);
        // Content is only repositioned when it has been scrolled (x ≠ 0) and the scrollbar is not
        // at its left end.
        Vector2 pos = Content.transform.GetComponent<RectTransform>().anchoredPosition;
        if (pos.x != 0)
        {
            if (Scrollbar_Horizontal_Scrollbar.value == 0) return;
            // 215 + 31·(Index − 4) is the full content width; e.g. Index 6, panel width 250 and x
            // = −40: 250 ≥ 277 − 40, so Content moves to 250 − 277 = −27 when Table is also 250
            // wide.
            if (PanelMain.GetComponent<RectTransform>().rect.width >= 215 + (31 * (Index - 4)) + Content.GetComponent<RectTransform>().anchoredPosition.x)
            {
                //内容
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + (31) * (Index - 4)), 0);
            }
        }
    }
    //计算速度
    public float JiSuanSpeed(int Index)
    {
        // The parameter named Index is the column, not the field of the same name; column 0 uses
        // JuLi_0 as its previous distance.
        if (Index == 0 && List_JuLi[Index + 1].text != string.Empty && JuLi_0.text != string.Empty)
        {
            return (float.Parse(List_JuLi[Index + 1].text) -
                float.Parse(JuLi_0.text)) /
                (0.04f * Instance022.instance._phy_zenvano_022.SelectPointJianGe);
        }
        // A blank neighbour yields speed 0, which later gives zero kinetic energy for that column.
        if (List_JuLi[Index + 1].text == string.Empty || List_JuLi[Index - 1].text == string.Empty)
        {
            return 0;
        }
        // Central difference over the two neighbouring distances; e.g. 1.20 and 0.80 with
        // SelectPointJianGe = 5 give 0.40 / (0.04 × 5) = 2.0.
        return (float.Parse(List_JuLi[Index + 1].text) -
            float.Parse(List_JuLi[Index - 1].text)) /
            (0.04f * Instance022.instance._phy_zenvano_022.SelectPointJianGe);
    }


}
