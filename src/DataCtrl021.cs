/*
 * Fills a measurement table from points clicked on a tape, keeps two curve views in step with it,
 * and manages a second panel that turns a measured span and time span into an end speed and its
 * square. Start finds every UI field by a fixed hierarchy path and collects them into per-column
 * lists, so it must run before any other method. DataCollection derives each column from the click
 * points held on Instance021.instance._phy_zenvano_021, and the Refresh, VInDataCtrl, V2InDataCtrl
 * and TableOneBtnAutoRecord methods clear curve 0 of panelSetting.labObjCurve and refill it from
 * the table or from the TB2 rows while counting positive entries in
 * Instance021.instance.goodDataNum. Which of WVBtn and WV2Btn is active is shared state: it
 * decides which column feeds the X axis everywhere. AddBtn widens the table by cloning a template
 * column, and OnDrag resizes the table parts to the table's width.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 数据录入处理
/// </summary>
public class DataCtrl021 : MonoBehaviour {
    #region 数据录入处理变量
    // 创建Content变量用来存放Content的GameObject 
    public GameObject Content;
    // 创建JuLi_n 用这个进行判断和显示 可以代替集合用到的位置
    private InputField JuLi_1;
    private InputField JuLi_2;
    private InputField JuLi_3;
    private InputField JuLi_4;
    private InputField JuLi_5;
    private InputField JuLi_6;
    // 创建集合 。距离
    public List<InputField> List_JuLi;
    // 创建SuDu_n 用这个进行判断和显示 可以代替集合用到的位置
    private InputField SuDu_1;
    private InputField SuDu_2;
    private InputField SuDu_3;
    private InputField SuDu_4;
    private InputField SuDu_5;
    private InputField SuDu_6;
    // 创建集合 。速度
    public List<InputField> List_SuDu;
    // 创建DongNeng_n 用这个进行判断和显示 可以代替集合用到的位置
    private InputField DongNeng_1;
    private InputField DongNeng_2;
    private InputField DongNeng_3;
    private InputField DongNeng_4;
    private InputField DongNeng_5;
    private InputField DongNeng_6;
    // 创建集合 。动能
    public List<InputField> List_DongNeng;
    // 创建ShiNeng_n 用这个进行判断和显示 可以代替集合用到的位置
    private InputField ShiNeng_1;
    private InputField ShiNeng_2;
    private InputField ShiNeng_3;
    private InputField ShiNeng_4;
    private InputField ShiNeng_5;
    private InputField ShiNeng_6;
    // 创建集合 。势能
    public List<InputField> List_ShiNeng;
    //创建变化序列
    int DataCollectionIndex;
    // 数据表格
    public GameObject Table;
    // 常规设置
    public GameObject PanelMain;
    public GameObject ScrollView;
    public GameObject _PanelTitle;
    public GameObject Mid;
    public GameObject Scrollbar_Horizontal;
    public GameObject Panel;
    public GameObject Viewport;
    public GameObject Image;

    /// <summary>
    /// Scrollbar component of the same horizontal bar object; OnDrag reads its value to tell
    /// whether the table has been scrolled.
    /// </summary>
    public Scrollbar Scrollbar_Horizontal_Scrollbar;
    //记录次数
    public int Index = 5;

    /// <summary>
    /// Index of the last column that AddText has prepared; DataCollection compares it with
    /// ClickPointList.Count - 2 so that AddText runs only when that count changes, and ClearBtn
    /// resets it to Index - 2 (3 with the default Index of 5).
    /// </summary>
    public int RecordAddText;
    //初始表格位置
    float UI_PosX;
    // 是否记录数据
    public bool IsRecordData = false;
    /// <summary>
    /// Distance of the first click point from PointZeroPos, kept outside List_JuLi; JiSuanSpeed
    /// uses it as the left neighbour of column 0.
    /// </summary>
    private InputField JuLi_0; //为了表格常规记录
    private InputField ShiNeng_0;
    /// <summary>
    /// Distance field at index ClickPointList.Count - 2, which DataCollection fills with the last
    /// click point's distance.
    /// </summary>
    private InputField JuLi_Last; //判断表格是否为空
    private InputField SuDu_Last;
    private InputField DongNeng_Last;
    private InputField ShiNeng_Last;

    /// <summary>
    /// Display component on Table; AddBtn raises its fMaxWidth by 31 for every added column.
    /// </summary>
    private _PanelShow_S Table__PanelShow_S;

    // 曲线数据序号
    public int DataNum = 0;
    #endregion

    #region 表格变量
    public Transform TableBiaoGe;
    private Text TableOneTitleText;  //参数标题可以通过语言表进行常规化获取语言

    /// <summary>
    /// Curve panel; curves[0].curveDatas is cleared with OnButtonClearClick and refilled by the
    /// methods below, then OnButtonRefreshClick is called.
    /// </summary>
    public phy_zenvano_021_PanelCurveObject_S panelSetting;
    #region 记录编辑表格
    // 记录按钮 
    public Button WVBtn;
    // 记录按钮 2
    public Button WV2Btn;
    // 面板显隐和刷新
    public GameObject TBOne;
    // 表格参数 
    private InputField IF_JianJu;//测量简距
    /// <summary>
    /// Time span in seconds; JiSuanEndSpeed and TableOneBtnAutoRecord divide IF_JianJu by it to get
    /// the end speed.
    /// </summary>
    private InputField IF_ShiJianJianJu;//时间简距
    private InputField IF_MoSuDu;//末速度
    #endregion
    #region 速度变化面板
    /// <summary>
    /// Second panel with five rows: ListSpeed holds an end speed per row and ListSpeed2 its square;
    /// VInDataCtrl and V2InDataCtrl shrink or grow it by 15 units.
    /// </summary>
    public GameObject TBTwo;
    // 滚动条
    private GameObject TBTwoPanel;
    // 图标——TB2——表格3——UI
    private GameObject TBTwoImageMoSuDu2;
    // 速度
    private InputField IF_Speed_One;
    private InputField IF_Speed_Two;
    private InputField IF_Speed_Three;
    private InputField IF_Speed_Four;
    private InputField IF_Speed_Five;
    // 容器
    public List<InputField> ListSpeed;
    // 速度方
    private InputField IF_Speed2_One;
    private InputField IF_Speed2_Two;
    private InputField IF_Speed2_Three;
    private InputField IF_Speed2_Four;
    private InputField IF_Speed2_Five;
    // 容器2
    private List<InputField> ListSpeed2 = new List<InputField>();
    // 记录编辑表格的记录位置
    public int ListSpeedIndex = -1;
    #endregion
    #endregion

    #region 曲线合并状态
    // 是否处于曲线合并状态
    public bool IsNiHeBtnDown = false;

    /// <summary>
    /// Template column found by name in Start; AddBtn instantiates one copy of it per added column.
    /// </summary>
    public GameObject CopyIndexThree;
    #endregion


    #region 数据录入处理方法
    /// <summary>
    /// Every lookup uses a fixed path under "Canvas"; a renamed or moved child makes Find return
    /// null and the GetComponent call on it throws. The lists are filled with Add, so any entries
    /// already set in the inspector would sit before these and shift every index used below.
    /// </summary>
    void Start()
    {
        #region 数据录入处理查找方法
        // Content holds six preset columns, "Title" to "Title (5)", each with a distance field and
        // speed, DongNeng and ShiNeng sub-panels.
        Content = GameObject.Find("Canvas").transform.Find("Content").gameObject;
        #region 距离
        // 距离
        JuLi_0 = Content.transform.Find("InputField0").GetComponent<InputField>();
        // Columns "Title" to "Title (5)" become list indices 0 to 5, the same for all four lists.
        JuLi_1 = Content.transform.Find("Title/InputField").GetComponent<InputField>();
        JuLi_2 = Content.transform.Find("Title (1)/InputField").GetComponent<InputField>();
        JuLi_3 = Content.transform.Find("Title (2)/InputField").GetComponent<InputField>();
        JuLi_4 = Content.transform.Find("Title (3)/InputField").GetComponent<InputField>();
        JuLi_5 = Content.transform.Find("Title (4)/InputField").GetComponent<InputField>();
        JuLi_6 = Content.transform.Find("Title (5)/InputField").GetComponent<InputField>();
        // 把距离添加到集合
        List_JuLi.Add(JuLi_1);
        List_JuLi.Add(JuLi_2);
        List_JuLi.Add(JuLi_3);
        List_JuLi.Add(JuLi_4);
        List_JuLi.Add(JuLi_5);
        List_JuLi.Add(JuLi_6);
        #endregion
        #region 速度
        // 速度 
        SuDu_1 = Content.transform.Find("Title/_PanelSU1/InputField").GetComponent<InputField>();
        SuDu_2 = Content.transform.Find("Title (1)/_PanelSU2/InputField").GetComponent<InputField>();
        SuDu_3 = Content.transform.Find("Title (2)/_PanelSU3/InputField").GetComponent<InputField>();
        SuDu_4 = Content.transform.Find("Title (3)/_PanelSU4/InputField").GetComponent<InputField>();
        SuDu_5 = Content.transform.Find("Title (4)/_PanelSU5/InputField").GetComponent<InputField>();
        SuDu_6 = Content.transform.Find("Title (5)/_PanelSU6/InputField").GetComponent<InputField>();
        // 把速度添加到集合
        List_SuDu.Add(SuDu_1);
        List_SuDu.Add(SuDu_2);
        List_SuDu.Add(SuDu_3);
        List_SuDu.Add(SuDu_4);
        List_SuDu.Add(SuDu_5);
        List_SuDu.Add(SuDu_6);
        #endregion
        #region 动能
        // 动能
        DongNeng_1 = Content.transform.Find("Title/_PanelDE1/InputField").GetComponent<InputField>();
        DongNeng_2 = Content.transform.Find("Title (1)/_PanelDE2/InputField").GetComponent<InputField>();
        DongNeng_3 = Content.transform.Find("Title (2)/_PanelDE3/InputField").GetComponent<InputField>();
        DongNeng_4 = Content.transform.Find("Title (3)/_PanelDE4/InputField").GetComponent<InputField>();
        DongNeng_5 = Content.transform.Find("Title (4)/_PanelDE5/InputField").GetComponent<InputField>();
        DongNeng_6 = Content.transform.Find("Title (5)/_PanelDE6/InputField").GetComponent<InputField>();
        // 把动能添加到集合
        List_DongNeng.Add(DongNeng_1);
        List_DongNeng.Add(DongNeng_2);
        List_DongNeng.Add(DongNeng_3);
        List_DongNeng.Add(DongNeng_4);
        List_DongNeng.Add(DongNeng_5);
        List_DongNeng.Add(DongNeng_6);
        #endregion
        #region 势能
        // 势能
        ShiNeng_0 = Content.transform.Find("ShiNeng0").GetComponent<InputField>();
        ShiNeng_1 = Content.transform.Find("Title/_PanelSN1/InputField").GetComponent<InputField>();
        ShiNeng_2 = Content.transform.Find("Title (1)/_PanelSN2/InputField").GetComponent<InputField>();
        ShiNeng_3 = Content.transform.Find("Title (2)/_PanelSN3/InputField").GetComponent<InputField>();
        ShiNeng_4 = Content.transform.Find("Title (3)/_PanelSN4/InputField").GetComponent<InputField>();
        ShiNeng_5 = Content.transform.Find("Title (4)/_PanelSN5/InputField").GetComponent<InputField>();
        ShiNeng_6 = Content.transform.Find("Title (5)/_PanelSN6/InputField").GetComponent<InputField>();
        // 把势能添加到集合
        List_ShiNeng.Add(ShiNeng_1);
        List_ShiNeng.Add(ShiNeng_2);
        List_ShiNeng.Add(ShiNeng_3);
        List_ShiNeng.Add(ShiNeng_4);
        List_ShiNeng.Add(ShiNeng_5);
        List_ShiNeng.Add(ShiNeng_6);
        #endregion
        #endregion

        #region 表格查找方法
        // Taken as the second child of Canvas by sibling order, not by name, so reordering the
        // hierarchy changes which object this is.
        TableBiaoGe = GameObject.Find("Canvas").transform.GetChild(1);
        // 表格参数
        Table = GameObject.Find("Canvas").transform.Find("Table").gameObject;
        _PanelTitle = Table.transform.Find("_PanelTitle").gameObject;
        PanelMain = Table.transform.Find("ScrollView").gameObject;
        // The ScrollView field holds the vertical scrollbar object; Viewport and
        // Scrollbar_Horizontal are looked up beneath it.
        ScrollView = PanelMain.transform.Find("Scrollbar_Vertical").gameObject;
        Mid = Table.transform.Find("Image (1)").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar_Horizontal").gameObject;
        Panel = PanelMain.transform.Find("m_ProxyToggleContainer").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Image = Table.transform.Find("Image (2)").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar_Horizontal").GetComponent<Scrollbar>();
        // 初始化找到记录按钮 
        WVBtn = TableBiaoGe.transform.Find("WVBtn").GetComponent<Button>();
        // 初始化找到记录按钮 2 
        WV2Btn = TableBiaoGe.transform.Find("WVBtn2").GetComponent<Button>();
        // 表格参数
        TBOne = GameObject.Find("Canvas").transform.Find("TB1").gameObject;
        IF_JianJu = GameObject.Find("Canvas").transform.Find("TB1/TBRange/InputField1").GetComponent<InputField>();
        IF_ShiJianJianJu = GameObject.Find("Canvas").transform.Find("TB1/TBRange/InputField2").GetComponent<InputField>();
        IF_MoSuDu = GameObject.Find("Canvas").transform.Find("TB1/InputField").GetComponent<InputField>();

        TableOneTitleText = TableBiaoGe.transform.Find("Text").GetComponent<Text>();

        #region 初始化速度变化面板
        // 速度方+图片
        TBTwo = GameObject.Find("Canvas").transform.Find("TB2").gameObject;
        TBTwoPanel = TBTwo.transform.Find("m_ProxyToggleContainer").gameObject;
        // 图标——TB2——表格3——UI
        TBTwoImageMoSuDu2 = TBTwo.transform.Find("Image").gameObject;
        // 速度
        IF_Speed_One = TBTwo.transform.Find("Title/InputField").GetComponent<InputField>();
        IF_Speed_Two = TBTwo.transform.Find("Title (1)/InputField").GetComponent<InputField>();
        IF_Speed_Three = TBTwo.transform.Find("Title (2)/InputField").GetComponent<InputField>();
        IF_Speed_Four = TBTwo.transform.Find("Title (3)/InputField").GetComponent<InputField>();
        IF_Speed_Five = TBTwo.transform.Find("Title (4)/InputField").GetComponent<InputField>();
        // 把速度主方添加到集合
        ListSpeed.Add(IF_Speed_One);
        ListSpeed.Add(IF_Speed_Two);
        ListSpeed.Add(IF_Speed_Three);
        ListSpeed.Add(IF_Speed_Four);
        ListSpeed.Add(IF_Speed_Five);
        // 速度方
        IF_Speed2_One = TBTwo.transform.Find("Title/_PanelTitle/InputField").GetComponent<InputField>();
        IF_Speed2_Two = TBTwo.transform.Find("Title (1)/_PanelTitle/InputField").GetComponent<InputField>();
        IF_Speed2_Three = TBTwo.transform.Find("Title (2)/_PanelTitle/InputField").GetComponent<InputField>();
        IF_Speed2_Four = TBTwo.transform.Find("Title (3)/_PanelTitle/InputField").GetComponent<InputField>();
        IF_Speed2_Five = TBTwo.transform.Find("Title (4)/_PanelTitle/InputField").GetComponent<InputField>();
        // 把速度平方添加到集合
        ListSpeed2.Add(IF_Speed2_One);
        ListSpeed2.Add(IF_Speed2_Two);
        ListSpeed2.Add(IF_Speed2_Three);
        ListSpeed2.Add(IF_Speed2_Four);
        ListSpeed2.Add(IF_Speed2_Five);
        #endregion
        #endregion

        #region 表格显示组件
        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();
        #endregion

        // 复制用的表格行
        CopyIndexThree = GameObject.Find("CopyIndexThree");
        // Fixes the viewport at 123 by 64 units.
        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }
    /// <summary>
    /// With fewer than 4 click points, boo picks the reaction: true shows a hint, false resets the
    /// curve and clears the table. Otherwise the table is cleared and rebuilt from the points, then
    /// the curve and axis scales are refreshed.
    /// </summary>
    public void DataCollection(bool boo)
    {
        #region 错误预警，防止点击首部点生成数据
        // At least 4 click points are needed before any column is filled; the indices below use
        // Count - 2 and Count - 3.
        if (Instance021.instance._phy_zenvano_021.ClickPointList.Count < 4)
        {
            if (boo)
            {
                phy_zenvano_021.TiShiXianZaiBuNengCaiJiShuJu();
            }
            else
            {
                DataNum = 0;
                panelSetting.OnButtonClearClick();
                ClearBtn();
            }
            return;
        }
        #endregion

        // BuZhouFour is set once and never cleared here, so the step handler runs on the first
        // successful collection only.
        if (!Instance021.instance._phy_zenvano_021.BuZhouFour)
        {
            phy_zenvano_021.BuZhouSiHengLi();
            Instance021.instance._phy_zenvano_021.BuZhouFour = true;
        }
        //录入新的数据要先清空，然后添加
        ClearBtn();

        #region 记录最后的位置
        // Distance is the x offset from PointZeroPos divided by 5; e.g. x 12.5 and zero 2.5 give
        // 2. The format string comes from the language dictionary and is used for every table
        // value.
        JuLi_0.text = (Instance021.instance._phy_zenvano_021.ClickPointList[0].transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f).ToString(Lab3D.languagesDic["format"]);
        // With N click points the last point's distance goes to index N - 2; with 5 points, index
        // 3 gets point 4.
        JuLi_Last = List_JuLi[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2].GetComponent<InputField>();
        if (JuLi_Last.text == string.Empty)
        {
            JuLi_Last.text = (Instance021.instance._phy_zenvano_021.ClickPointList[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 1].transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f).ToString(Lab3D.languagesDic["format"]);
        }
        // Only when the column count differs from last time is the blank row prepared; AddText
        // sets children 2 to 4 of that column to "0" and blanks the last speed, DongNeng and
        // ShiNeng entries.
        if (RecordAddText != Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2)
        {
            // 判断数据记录到第几个
            RecordAddText = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2;
            // The parent of the speed field at index Count - 2 is that column's object.
            AddText(List_SuDu[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2].transform.parent.gameObject);
        }
        #endregion

        #region 将数据记录添加
        // Points 1 to N - 2 fill indices 0 to N - 3; with 5 points, index 0 gets point 1 up to
        // index 2 getting point 3, while point 0 is in JuLi_0 and point 4 at index 3.
        for (int j = 0; j < Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2; j++)
        {
            if (List_JuLi[j].text == string.Empty)
            {
                List_JuLi[j].text = (Instance021.instance._phy_zenvano_021.ClickPointList[j + 1].transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f).ToString(Lab3D.languagesDic["format"]);
            }
        }
        #endregion

        #region 记录速度、动能、势能
        // Derived values cover indices 0 to N - 3 only; each speed needs the distances at k - 1
        // and k + 1, and index N - 2 was filled above for that reason.
        for (int k = 0; k < Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2; k++)
        {
            // 速度
            if (List_SuDu[k].text == string.Empty)
            {
                // Speed comes from the neighbouring distances, see JiSuanSpeed.
                List_SuDu[k].text = JiSuanSpeed(k).ToString(Lab3D.languagesDic["format"]);
            }
            // 动能
            if (List_DongNeng[k].text == string.Empty)
            {
                // DongNeng column is GoMaMass × 9.8 × distance; e.g. mass 0.5 and distance 0.2
                // give 0.98. The distance text just formatted is parsed back, so the format must
                // produce text float.Parse can read.
                List_DongNeng[k].text = (Instance021.instance._phy_zenvano_021.GoMaMass * 9.8f * float.Parse(List_JuLi[k].text)).ToString(Lab3D.languagesDic["format"]);
            }
            // 势能
            if (List_ShiNeng[k].text == string.Empty)
            {
                // ShiNeng column is the square of the speed text; e.g. speed 1.5 gives 2.25.
                List_ShiNeng[k].text = Mathf.Pow(float.Parse(List_SuDu[k].text), 2).ToString(Lab3D.languagesDic["format"]);
            }
        }
        #endregion

        // IsRecordData stays true until ClearBtn; VInDataCtrl, V2InDataCtrl and
        // TableOneClearForBtn read the table only when it is set.
        IsRecordData = true;
        // Curve is rebuilt first, then the fit line is redrawn when merge mode is on, and last the
        // axis scales are derived from the newest column.
        RefreshPanelSettingForDataChange();
        if (IsNiHeBtnDown)
        {
            panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
        }
        RecordMostSpeedChangeTableRange();

        #region 更新数据
        // Stores the number of click points used for this collection.
        Instance021.instance.RecordLastIndex = Instance021.instance._phy_zenvano_021.ClickPointList.Count;
        #endregion
    }

    // 清空表格数据
    public void ClearBtn()
    {
        #region 距离
        // 距离变量等于0
        int k = 0;
        // 如果值小于集合数量那么
        for (; ; k++)
        {
            // Loop stops one short of the end; the last entry is handled separately after it.
            if (k >= List_JuLi.Count - 1)
            {
                break;
            }

            // 集合内容等于空
            List_JuLi[k].text = string.Empty;
        }
        // 最后一个距离数据清空
        List_JuLi[List_JuLi.Count - 1].text = string.Empty;

        
        // 把JuLi_0清空
        JuLi_0.text = string.Empty;
        #endregion

        #region 速度
        // 速度变量等于0
        int j = 0;
        // 如果值小于集合数量那么
        for (; ; j++)
        {
            // As for distance, but the last speed entry gets "0" instead of an empty string; the
            // DongNeng and ShiNeng loops below do the same.
            if (j >= List_SuDu.Count - 1)
            {
                break;
            }
            // 速度集合内容等于空
            List_SuDu[j].text = string.Empty;
        }
        // 最后一个速度数据置零
        List_SuDu[List_SuDu.Count - 1].GetComponent<InputField>().text = "0";


        #endregion

        #region 动能
        // 动能变量等于0
        int l = 0;
        // 如果值小于集合数量那么
        for (; ; l++)
        {
            // Stops one short of the last DongNeng entry, which is set to "0" after the loop.
            if (l >= List_DongNeng.Count - 1)
            {
                break;
            }
            // 动能集合内容等于空
            List_DongNeng[l].text = string.Empty;
        }
        // 最后一个动能数据置零
        List_DongNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "0";
        #endregion

        #region 势能
        // 势能变量等于0
        int m = 0;
        // 如果值小于集合数量那么
        for (; ; m++)
        {
            // Stops one short of the last ShiNeng entry, which is set to "0" after the loop.
            if (m >= List_ShiNeng.Count - 1)
            {
                break;
            }
            // 势能集合内容等于空
            List_ShiNeng[m].text = string.Empty;
        }
        // 最后一个势能数据置零
        List_ShiNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "0";
        #endregion

        // Resets the marker so DataCollection prepares a row again; with Index 5 it becomes 3, and
        // after one AddBtn (Index 6) it becomes 4.
        RecordAddText = Index-2;

        // DataCollectionIndex is only reset here.
        DataCollectionIndex = 0;
        // Marks the table as holding no collected data.
        IsRecordData = false;
        // Empties the curve data so it matches the cleared table.
        panelSetting.OnButtonClearClick();

        #region 记录终点
        // RecordLastIndex is parsed from the Text in child 0 of the column holding the last
        // DongNeng field; float.Parse throws if that label is not a number.
        Instance021.instance.RecordLastIndex = float.Parse(List_DongNeng[List_DongNeng.Count - 1].transform.parent.GetChild(0).GetComponent<Text>().text);
        #endregion
    }
    #region 添加方法
    /// <summary>
    /// 添加方法
    /// </summary>
    public void AddBtn()
    {
        // 标记的值
        Index += 1;
        // Each column is 31 units wide, so the scroll limit, the Content width and the column
        // offset below all grow by 31; Index starts at 5.
        Table__PanelShow_S.fMaxWidth += 31;
        // Content的RectTransform
        Content.transform.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);
        // 实例化物体到panel中
        GameObject column = Instantiate(CopyIndexThree);
        // All added columns share the name "Title" and are told apart by their Text label showing
        // Index.
        column.transform.name = "Title";
        column.transform.Find("Text").GetComponent<Text>().text = Index.ToString();
        // 每一条距离的父物体等于Content 
        column.transform.parent = Content.transform;
        column.transform.localScale = Vector3.one;
        column.transform.localEulerAngles = Vector3.zero;
        // x is UI_PosX + 31 × (Index - 5); with UI_PosX at 0 and Index 6 after the first add, x is
        // 31, and y is fixed at 32.
        column.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 5), 32);
        // Anchoring can leave a nonzero z, so local z is forced back to 0.
        column.transform.localPosition = new Vector3(column.transform.localPosition.x, column.transform.localPosition.y, 0);
        // 没有记录数据时新行置空
        if (!IsRecordData)
        {
            AddText(column);
        }

        #region 距离和速度
        // 数据集合添加一条距离数据
        List_JuLi.Add(column.transform.Find("_PanelJL/InputField").GetComponent<InputField>());
        // 数据集合添加一条速度数据
        List_SuDu.Add(column.transform.Find("_PanelSU/InputField").GetComponent<InputField>());
        #endregion
        #region 动能和势能
        // 数据集合添加一条动能数据
        List_DongNeng.Add(column.transform.Find("_PanelDE/InputField").GetComponent<InputField>());
        // 数据集合添加一条势能数据
        List_ShiNeng.Add(column.transform.Find("_PanelSN/InputField").GetComponent<InputField>());
        #endregion
        // The new column's ShiNeng field is shown only while WVBtn is active, matching the current
        // view.
        column.transform.Find("_PanelSN/InputField").gameObject.SetActive(WVBtn.gameObject.activeSelf);
    }
    #endregion
    /// <summary>
    /// 离开屏幕拖拽
    /// </summary>
    public void OnDrag()
    {
        // 里边大小适配
        PanelMain.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        // 自适应面板
        Panel.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        // The scroll view is kept 114 units narrower than the table.
        ScrollView.GetComponent<RectTransform>().sizeDelta =
                new Vector2(Table.GetComponent<RectTransform>().rect.width - 114, ScrollView.GetComponent<RectTransform>().rect.height);
        _PanelTitle.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        // 中间线
        Mid.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width, Mid.GetComponent<RectTransform>().rect.height);
        // 记录重新适配大小
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);
        // 横幅高度
        Image.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Table.GetComponent<RectTransform>().rect.width, Image.GetComponent<RectTransform>().rect.height);

        // Content width is 215 + 31 × (Index - 4), 246 with Index 5. If the table is scrolled and
        // the panel is now wide enough to show the rest, Content is pulled back so its right edge
        // meets the panel's; e.g. content x -50 and panel width 200: 200 ≥ 196, so x becomes 200 -
        // 246 = -46.
        if (Content.transform.GetComponent<RectTransform>().anchoredPosition.x != 0
            && Scrollbar_Horizontal_Scrollbar.value != 0
            && PanelMain.GetComponent<RectTransform>().rect.width >= 215 + 31 * (Index - 4) + Content.transform.GetComponent<RectTransform>().anchoredPosition.x)
        {
            //这个是拉回位置
            Content.transform.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0);
        }
    }
    /// <summary>
    /// 添加行为
    /// </summary>
    /// <param name="obj"></param>
    void AddText(GameObject obj)
    {
        #region 新行置零
        // Relies on sibling order: children 2, 3 and 4 of the column must be InputFields.
        obj.transform.GetChild(2).GetComponent<InputField>().text = "0";
        obj.transform.GetChild(3).GetComponent<InputField>().text = "0";
        obj.transform.GetChild(4).GetComponent<InputField>().text = "0";
        #endregion
        #region 速度
        //新添加的行空速度数据
        List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        #endregion
        #region 动能
        //新添加的行空动能数据
        List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        #endregion
        #region 势能
        //新添加的行空势能数据
        List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
        #endregion
    }
    // 给新加行赋值
    public void RecordText(GameObject obj) 
    {
        //新添加的行空加速度变化数据，确保行编数量一致
        
            obj.transform.GetChild(3).GetComponent<InputField>().text = "0";
            
            // Sets the same fields as AddText, children 2 to 4 of obj to "0" and the last speed,
            // DongNeng and ShiNeng entries to empty, in another order.
            List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
           
            List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
           
            List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = string.Empty;
            
            obj.transform.GetChild(4).GetComponent<InputField>().text = "0";
            
            obj.transform.GetChild(2).GetComponent<InputField>().text = "0";
    }
    /// <summary>
    /// 计算速度
    /// </summary>
    /// <param name="Index">序列</param>
    /// <returns></returns>
    public float JiSuanSpeed(int Index)
    {
        // 第一个点用初始位置计算
        if (Index == 0 && List_JuLi[Index + 1].text != string.Empty && JuLi_0.text != string.Empty)
        {
            // For column 0 the left neighbour is JuLi_0. The difference over two intervals is
            // divided by 0.04 × SelectPointJianGe; e.g. distances 0.10 and 0.30 with
            // SelectPointJianGe 5 give 0.20 / 0.20 = 1.0.
            return (float.Parse(List_JuLi[Index + 1].text) - float.Parse(JuLi_0.text)) / (0.04f * Instance021.instance._phy_zenvano_021.SelectPointJianGe);
        }
        // A missing neighbour distance gives speed 0 instead of a parse error.
        if (List_JuLi[Index + 1].text == string.Empty || List_JuLi[Index - 1].text == string.Empty)
        {
            return 0f;
        }
        // Central difference for middle columns; e.g. d[k-1] 0.50, d[k+1] 0.90 and
        // SelectPointJianGe 5 give 0.40 / 0.20 = 2.0.
        return (float.Parse(List_JuLi[Index + 1].text)-float.Parse(List_JuLi[Index - 1].text)) / 
            (0.04f * Instance021.instance._phy_zenvano_021.SelectPointJianGe);
    }
    #region 表格相关
    /// <summary>
    /// 表格功能
    /// </summary>
    public void TableDoMove()
    {
        // 表格功能点击事件
        TableBiaoGe.gameObject.SetActive(!TableBiaoGe.gameObject.activeSelf);

        // In merge mode, opening the table redraws the fit line for the current view.
        if (IsNiHeBtnDown)
        {
            if (TableBiaoGe.gameObject.activeSelf)
            {
                panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
            }
        }
    }
    /// <summary>
    /// 垂直方向显示全部
    /// </summary>
    public void VInDataCtrl()
    {
        #region 表格大小调整
        // Shrinks only while Table is at its full height of 138 or TB2 at 78, so a second call
        // does not shrink it again.
        if (Table.GetComponent<RectTransform>().rect.height == 138 || TBTwo.GetComponent<RectTransform>().rect.height == 78)
        {
            // MethordIsChange picks the layout: true uses the click-point table, false the TB2
            // speed rows.
            if (Instance021.instance._phy_zenvano_021.MethordIsChange)
            {
                // Height drops by 15 and the panel shifts by half of that, 7.5.
                Table.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                Panel.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                ScrollView.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                Table.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 7.5f);
                // 右侧背景隐藏
                Panel.transform.Find("Viewport/Content/Image").gameObject.SetActive(false);
                // 势能隐藏
                ShiNeng_0.gameObject.SetActive(false);
                for (int i = 0; i < List_ShiNeng.Count; i++)
                {
                    List_ShiNeng[i].gameObject.SetActive(false);
                }
            }
            else
            {
                #region 表格最上方进行位置下移和大小调整
                TBTwo.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                TBTwoPanel.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                TBTwo.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 7.5f);
                TBTwoImageMoSuDu2.SetActive(false);
                #endregion
            }
        }
        #endregion

        // Curve data, its counter and the positive-data count restart from zero before refilling.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0f;
        panelSetting.OnButtonClearClick();

        #region 曲线数据填写
        if (Instance021.instance._phy_zenvano_021.MethordIsChange)
        {
            if (IsRecordData)
            {
                // Walks columns N - 3 down to 0, so points are added in reverse column order. Each
                // column whose speed is not "0" adds X = speed and Y = DongNeng, and positive
                // speeds are counted.
                for (int i = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3; i >= 0; i--)
                {
                    if (List_SuDu[i].text != "0")
                    {
                        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_SuDu[i].text);
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                        DataNum++;
                        if (float.Parse(List_SuDu[i].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
        }
        else
        {
            // Each TB2 row whose squared speed is filled adds X = speed and Y = row number 1 to 5.
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text != string.Empty)
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed2[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }
        #endregion

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["__VelocityChange"] + "_Curve";
        panelSetting.textX2.SetActive(false);
        // This view hides WVBtn and shows WV2Btn; V2InDataCtrl does the reverse, and other methods
        // read WV2Btn.activeSelf to tell which view is current.
        WVBtn.gameObject.SetActive(false);
        WV2Btn.gameObject.SetActive(true);
        TableOneTitleText.text = Lab3D.languagesDic["TableTitleV"];

        // Refresh is skipped when no entry is positive.
        if (Instance021.instance.goodDataNum != 0f)
        {
            panelSetting.OnButtonRefreshClick();
        }
        // Advances the step guide once step four has been reached.
        if (Instance021.instance._phy_zenvano_021.BuZhouFour)
        {
            phy_zenvano_021.BuZhouWuHengLi();
        }
    }
    /// <summary>
    /// 当前垂直显示
    /// </summary>
    public void V2InDataCtrl()
    {
        #region 表格大小调整
        // Restores the 15 units and the 7.5 shift that VInDataCtrl removes, for the table or for
        // TB2 according to MethordIsChange.
        if (Instance021.instance._phy_zenvano_021.MethordIsChange)
        {
            Table.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            Panel.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            ScrollView.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            Table.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 7.5f);
            // 右侧背景显示
            Panel.transform.Find("Viewport/Content/Image").gameObject.SetActive(true);
            // 势能显示
            ShiNeng_0.gameObject.SetActive(true);
            for (int i = 0; i < List_ShiNeng.Count; i++)
            {
                List_ShiNeng[i].gameObject.SetActive(true);
            }
        }
        else
        {
            #region 表格最上方进行位置上移和大小调整
            TBTwo.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            // 表格滚动条复原
            TBTwoPanel.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            TBTwo.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 7.5f);
            // 图片回来
            TBTwoImageMoSuDu2.SetActive(true);
            #endregion
        }
        #endregion

        // Curve data, its counter and the positive-data count restart from zero before refilling.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0f;
        panelSetting.OnButtonClearClick();

        #region 曲线数据填写
        if (Instance021.instance._phy_zenvano_021.MethordIsChange)
        {
            if (IsRecordData)
            {
                // Walks columns N - 3 down to 0; columns whose ShiNeng is not "0" add X = ShiNeng
                // and Y = DongNeng.
                for (int i = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3; i >= 0; i--)
                {
                    if (List_ShiNeng[i].text != "0")
                    {
                        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_ShiNeng[i].text);
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                        DataNum++;
                        if (float.Parse(List_ShiNeng[i].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
        }
        else
        {
            // Each TB2 row whose squared speed is filled adds X = squared speed and Y = row
            // number.
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text != string.Empty)
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed2[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed2[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }
        #endregion

        // This view shows textX2 and WVBtn and hides WV2Btn.
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["__VelocityChange"] + "_Curve";
        panelSetting.textX2.SetActive(true);
        WVBtn.gameObject.SetActive(true);
        WV2Btn.gameObject.SetActive(false);
        TableOneTitleText.text = Lab3D.languagesDic["TableTitleV2"];

        #region 设置坐标方法
        // Refresh is skipped when no entry is positive.
        if (Instance021.instance.goodDataNum != 0f)
        {
            panelSetting.OnButtonRefreshClick();
        }
        #endregion
        // Advances the step guide once step four has been reached.
        if (Instance021.instance._phy_zenvano_021.BuZhouFour)
        {
            phy_zenvano_021.BuZhouWuHengLi();
        }
    }
    /// <summary>
    /// 曲线合并数据
    /// </summary>
    public void NiHeBtn()
    {
        // Acts only on the first child named "ToggleCurve…" whose toggle is on, then breaks or
        // returns; with none switched on nothing happens.
        foreach(Transform item in panelSetting.gmePanelBody.transform)
        {
            if (!item.gameObject.name.StartsWith("ToggleCurve"))
            {
                continue;
            }
            if (!item.gameObject.GetComponent<Toggle>().isOn)
            {
                continue;
            }
            // 数据过少
            if (panelSetting.labObjCurve.curves[0].curveDatas.Count <= 2)
            {
                if (panelSetting.labObjCurve.curves[0].curveDatas.Count != 0)
                {
                    phy_zenvano_021.TiShiShuJuTaiShao();
                }
                if (Instance021.instance.goodDataNum == 0f)
                {
                    return;
                }
                panelSetting.OnButtonRefreshClick();
                break;
            }
            // With no positive data merge mode is not entered.
            if (Instance021.instance.goodDataNum == 0f)
            {
                return;
            }
            // Merge mode stays on, so later data changes redraw the fit line as well.
            IsNiHeBtnDown = true;
            panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
            // Advances the step guide once the fifth-step flag is set.
            if (Instance021.instance._phy_zenvano_021.BuZhouFiveX)
            {
                phy_zenvano_021.BuZhouLiuBianLi();
            }
            break;
        }
    }
    #endregion
    #region 第三个区域数据的计算填写方法.append
    /// <summary>
    /// 计算末速度
    /// </summary>
    public void JiSuanEndSpeed()
    {
        // Runs the calculation only when both spans are filled and a TB2 row is selected; the
        // curve update further down runs regardless.
        if (IF_JianJu.text != string.Empty && IF_ShiJianJianJu.text != string.Empty && ListSpeedIndex != -1)
        {
            // The auto-fill of zero spans and the write to TB2 happen only while the tape's x
            // scale is exactly 5.
            if (Instance021.instance._phy_zenvano_021.PaperTape.transform.localScale.x == 5f)
            {
                if (float.Parse(IF_ShiJianJianJu.text) == 0f)
                {
                    // Time span is 0.02 × (point index − zero index); e.g. indices 12 and 2 give
                    // 0.20, formatted with two decimals.
                    IF_ShiJianJianJu.text = (0.02f * (Instance021.instance._phy_zenvano_021.ClickPointList[0].GetComponent<PointIndexCtrl021>().PointIndex - Instance021.instance._phy_zenvano_021.PointZeroIndex)).ToString("F2");
                }
                if (float.Parse(IF_JianJu.text) == 0f)
                {
                    // Distance span uses the same offset rule as the table: (x − zero x) / 5.
                    IF_JianJu.text = (Instance021.instance._phy_zenvano_021.ClickPointList[0].transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f).ToString(Lab3D.languagesDic["format"]);
                }
            }
            // 末速度
            IF_MoSuDu.text = (float.Parse(IF_JianJu.text) / float.Parse(IF_ShiJianJianJu.text)).ToString("F3");
            if (Instance021.instance._phy_zenvano_021.PaperTape.transform.localScale.x == 5f)
            {
                // Writes the speed and its square to the selected row; e.g. 0.45 / 0.30 = 1.500
                // and squared 2.250.
                ListSpeed[ListSpeedIndex].text = IF_MoSuDu.text;
                ListSpeed2[ListSpeedIndex].text = Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F3");
                // BuZhouFiveX is set once, so the fifth step handler runs on the first recorded
                // speed only.
                if (!Instance021.instance._phy_zenvano_021.BuZhouFiveX)
                {
                    phy_zenvano_021.BuZhouWuBianLi();
                    Instance021.instance._phy_zenvano_021.BuZhouFiveX = true;
                }
            }
        }

        // Then updates points already on the curve, but only with curve data present and the tape
        // at scale 5.
        if (panelSetting.labObjCurve.curves[0].curveDatas.Count <= 0)
        {
            return;
        }
        if (Instance021.instance._phy_zenvano_021.PaperTape.transform.localScale.x != 5f)
        {
            return;
        }
        for (int j = 0; j < panelSetting.labObjCurve.curves[0].curveDatas.Count; j++)
        {
            // Matches the curve point whose Y equals SpringNum, the row number the TB2 rows were
            // plotted with.
            if (panelSetting.labObjCurve.curves[0].curveDatas[j].fDataY != Instance021.instance._phy_zenvano_021.SpringNum)
            {
                continue;
            }
            if (WV2Btn.gameObject.activeSelf)
            {
                panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX = float.Parse(IF_MoSuDu.text);
            }
            else
            {
                // Squares and rounds to three decimals through a string, giving the same value as
                // the ListSpeed2 text.
                panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX = float.Parse(Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F3"));
            }
            // Refresh and fit redraw run once for each matching point.
            panelSetting.OnButtonRefreshClick();
            if (IsNiHeBtnDown)
            {
                panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
            }
        }
    }
    /// <summary>
    /// 编辑表格清空
    /// </summary>
    public void TableOneClear()
    {
        // 表格参数变量等于
        IF_JianJu.text = string.Empty;
        // 表格参数变量等于
        IF_ShiJianJianJu.text = string.Empty;
        // 表格参数变量等于
        IF_MoSuDu.text = string.Empty;

        // 速度视图面板清空
        ListSpeedIndex = -1;
    }
    /// <summary>
    /// 编辑表格清空方法(编辑按钮清空)
    /// </summary>
    public void TableOneClearForBtn()
    {
        // 表格参数清空
        IF_JianJu.text = string.Empty;
        // Clears all three span fields, then the selected TB2 row.
        IF_MoSuDu.text = string.Empty;
        IF_ShiJianJianJu.text = string.Empty;
        // ListSpeedIndex -1 means no row is selected and the row is left alone.
        if (ListSpeedIndex != -1)
        {
            ListSpeed[ListSpeedIndex].text = string.Empty;
            ListSpeed2[ListSpeedIndex].text = string.Empty;
        }

        // 移除当前弹簧对应的曲线点
        bool recount = false;
        // Removes only the first curve point whose Y equals SpringNum.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            if (panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY == Instance021.instance._phy_zenvano_021.SpringNum)
            {
                panelSetting.labObjCurve.curves[0].curveDatas.RemoveAt(i);
                recount = true;
                break;
            }
        }
        // With 2 points or fewer left, merge mode is turned off; a remaining point for SpringNum
        // also asks for a recount.
        if (panelSetting.labObjCurve.curves[0].curveDatas.Count <= 2)
        {
            IsNiHeBtnDown = false;
            for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
            {
                if (panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY == Instance021.instance._phy_zenvano_021.SpringNum)
                {
                    recount = true;
                    break;
                }
            }
        }

        // 重新统计有效数据
        if (recount)
        {
            // Recount rules: table mode counts columns whose ShiNeng is not "0" and whose speed
            // and DongNeng are positive; TB2 mode counts positive filled speeds.
            Instance021.instance.goodDataNum = 0f;
            if (Instance021.instance._phy_zenvano_021.MethordIsChange)
            {
                if (IsRecordData)
                {
                    for (int i = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3; i >= 0; i--)
                    {
                        if (List_ShiNeng[i].text != "0" && float.Parse(List_SuDu[i].text) > 0 && float.Parse(List_DongNeng[i].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < ListSpeed.Count; i++)
                {
                    if (ListSpeed[i].text != string.Empty && float.Parse(ListSpeed[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }

        // Refresh runs whether or not a point was removed.
        panelSetting.OnButtonRefreshClick();
    }
    /// <summary>
    /// 表格二填写清空
    /// </summary>
    public void TableTwoClear()
    {
        // ListSpeed2 is indexed with ListSpeed's count; both hold five rows from Start.
        for (int i = 0; i < ListSpeed.Count; i++)
        {
            ListSpeed[i].text = string.Empty;
            ListSpeed2[i].text = string.Empty;
        }

    }
    #endregion

    #region 表格一UI填写记录方法.append
    /// <summary>
    /// 编辑表格自动记录
    /// </summary>
    public void TableOneBtnAutoRecord()
    {
        // Needs a selected TB2 row and the end point chosen on the tape.
        if (ListSpeedIndex == -1)
        {
            return;
        }
        if (!Instance021.instance._phy_zenvano_021.SelectPointEnd)
        {
            return;
        }
        // 测量简距
        IF_JianJu.text = Mathf.Abs(Instance021.instance._phy_zenvano_021.ClickPointList[0].transform.position.x / 5f - Instance021.instance._phy_zenvano_021.PointZeroPos.position.x / 5f).ToString(Lab3D.languagesDic["format"]);
        // 时间简距
        IF_ShiJianJianJu.text = Mathf.Abs(0.02f * (Instance021.instance._phy_zenvano_021.ClickPointList[0].GetComponent<PointIndexCtrl021>().PointIndex - Instance021.instance._phy_zenvano_021.PointZeroIndex)).ToString("F2");
        // With a time span of 0 the end speed text keeps its previous value, and that value is
        // what is copied to the row below.
        if (float.Parse(IF_ShiJianJianJu.text) != 0f)
        {
            // 末速度
            IF_MoSuDu.text = (float.Parse(IF_JianJu.text) / float.Parse(IF_ShiJianJianJu.text)).ToString("F3");
        }
        // Selected row gets the speed and its square with three decimals; e.g. 1.2 gives 1.440.
        ListSpeed[ListSpeedIndex].text = IF_MoSuDu.text;
        ListSpeed2[ListSpeedIndex].text = Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F3");

        // Curve is rebuilt from all filled TB2 rows, not only the changed one.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0f;
        panelSetting.OnButtonClearClick();

        // With WV2Btn active X is the speed, otherwise the squared speed; Y is the row number in
        // both, and positive speeds are counted.
        if (WV2Btn.gameObject.activeSelf)
        {
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed[i].text == string.Empty)
                {
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed[i].text);
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                DataNum++;
                if (float.Parse(ListSpeed[i].text) > 0)
                {
                    Instance021.instance.goodDataNum++;
                }
            }
        }
        else
        {
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text == string.Empty)
                {
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed2[i].text);
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                DataNum++;
                if (float.Parse(ListSpeed[i].text) > 0)
                {
                    Instance021.instance.goodDataNum++;
                }
            }
        }

        // Refresh, then the step guide, then the fit redraw in merge mode.
        panelSetting.OnButtonRefreshClick();
        if (!Instance021.instance._phy_zenvano_021.BuZhouFiveX)
        {
            phy_zenvano_021.BuZhouWuBianLi();
            Instance021.instance._phy_zenvano_021.BuZhouFiveX = true;
        }
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }
    #endregion
    #region 表格二录入数据方法
    /// <summary>
    /// 数据变化时刷新曲线
    /// </summary>
    public void RefreshPanelSettingForDataChange()
    {
        // Rebuilds the curve from table columns N - 3 down to 0, skipping blank cells.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0f;
        panelSetting.OnButtonClearClick();

        // With WV2Btn active X is speed, otherwise ShiNeng; Y is DongNeng, and positive DongNeng
        // values are counted.
        if (WV2Btn.gameObject.activeSelf)
        {
            for (int i = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3; i >= 0; i--)
            {
                if (List_SuDu[i].text == string.Empty)
                {
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_SuDu[i].text);
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                DataNum++;
                if (float.Parse(List_DongNeng[i].text) > 0)
                {
                    Instance021.instance.goodDataNum++;
                }
            }
        }
        else
        {
            for (int i = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3; i >= 0; i--)
            {
                if (List_ShiNeng[i].text == string.Empty)
                {
                    continue;
                }
                panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_ShiNeng[i].text);
                panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                DataNum++;
                if (float.Parse(List_DongNeng[i].text) > 0)
                {
                    Instance021.instance.goodDataNum++;
                }
            }
        }

        // Refresh runs even when no point was added.
        panelSetting.OnButtonRefreshClick();
    }
    /// <summary>
    /// 关闭曲线面板
    /// </summary>
    public void ButtonClose()
    {
        // Hides the curve panel only; its data is kept.
        panelSetting.gameObject.SetActive(false);
    }
    /// <summary>
    /// 表格速度数据记录方法
    /// </summary>
    public void RecordMostSpeedChangeTableRange()
    {
        // 横轴缩放比例
        if (List_SuDu[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3])
        {
            // Uses the last derived column, index N - 3. X scale: smallest multiple j of 5 with 9
            // × j ≥ speed × 100; e.g. speed 1.2 gives 120, j = 15 gives 135 ≥ 120, so fScaleX is
            // 0.15. At 5 or less the loop never runs and the scale is unchanged.
            float begin = float.Parse(List_SuDu[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3].text) * 100;
            for (float j = 5; j < begin; j += 5)
            {
                if (9 * j >= begin)
                {
                    panelSetting.labObjCurve.fScaleX = j / 100;
                    break;
                }
            }
        }
        // 纵轴缩放比例
        if (List_DongNeng[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3])
        {
            // Y scale: smallest whole i with 7 × i ≥ DongNeng × 100; e.g. 0.98 gives 98, i = 14,
            // so fScaleY is 0.14. At 1 or less the scale is unchanged.
            float end = float.Parse(List_DongNeng[Instance021.instance._phy_zenvano_021.ClickPointList.Count - 3].text) * 100;
            for (float i = 1; i < end; i++)
            {
                if (7 * i >= end)
                {
                    panelSetting.labObjCurve.fScaleY = i / 100;
                    break;
                }
            }
        }

        // Applies both scales to the curve panel.
        panelSetting.OnButtonRefreshClick();
    }
    #endregion
    #endregion
}
