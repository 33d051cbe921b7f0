/*
 * Fills a six-row data table on a simulation panel and keeps its layout in step with the table's
 * size. Start looks up 36 input fields by name and groups them into six lists, one per row, each
 * element being one column. DataCollection reads sphere positions and timing values from the
 * shared Instance018.instances object, computes the row values and writes them into the column
 * chosen by RecordIndex. IsRecordData and RecordImageRoundH decide whether the timing rows go into
 * that column or the one before it. ClearBtn empties every field and resets that state, AddBtn
 * appends a prefab column 31 units wide, and OnDrag resizes the child panels to the table width;
 * all of them rely on the references Start sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataCtrl018 : MonoBehaviour
{
    #region One
    public GameObject Content;
    InputField TableOne_1;
    InputField TableOne_2;
    InputField TableOne_3;
    InputField TableOne_4;
    InputField TableOne_5;
    InputField TableOne_6;
    /// <summary>
    /// Row one by column: element i is the field in column i + 1. Start appends the six fixed
    /// fields and AddBtn appends one per added column, and the other five row lists follow the same
    /// layout.
    /// </summary>
    public List<InputField> List_TableOne;

    InputField TableTwo_1;
    InputField TableTwo_2;
    InputField TableTwo_3;
    InputField TableTwo_4;
    InputField TableTwo_5;
    InputField TableTwo_6;
    public List<InputField> List_TableTwo;

    InputField TableThree_1;
    InputField TableThree_2;
    InputField TableThree_3;
    InputField TableThree_4;
    InputField TableThree_5;
    InputField TableThree_6;
    public List<InputField> List_TableThree;

    InputField TableFour_1;
    InputField TableFour_2;
    InputField TableFour_3;
    InputField TableFour_4;
    InputField TableFour_5;
    InputField TableFour_6;
    public List<InputField> List_TableFour;

    InputField TableFive_1;
    InputField TableFive_2;
    InputField TableFive_3;
    InputField TableFive_4;
    InputField TableFive_5;
    InputField TableFive_6;
    public List<InputField> List_TableFive;

    InputField TableSix_1;
    InputField TableSix_2;
    InputField TableSix_3;
    InputField TableSix_4;
    InputField TableSix_5;
    InputField TableSix_6;
    public List<InputField> List_TableSix;

    public GameObject Table;
    public GameObject PanelMain;
    public GameObject ScrollView;

    public GameObject _PanelTitle;
    private GameObject ImageMid;
    public GameObject Mid;

    public GameObject Scrollbar_Horizontal;
    public GameObject Panel;
    public GameObject Viewport;
    public Scrollbar Scrollbar_Horizontal_Scrollbar;
    /// <summary>
    /// Column count that AddBtn and OnDrag use for offsets and widths; AddBtn raises it before
    /// building the column, so the new column's label shows the new count.
    /// </summary>
    public int Index;
    public int RecordDataIndex;
    private float UI_PosX;
    /// <summary>
    /// One-based column that DataCollection writes into, used as RecordIndex - 1, so it must be at
    /// least 1. When IsRecordData is true the timing rows use RecordIndex - 2, so it must then be
    /// at least 2.
    /// </summary>
    public int RecordIndex;
    /// <summary>
    /// False after ClearBtn; the first DataCollection that passes the minute-hand check sets it,
    /// and from then on timing rows go to the previous column.
    /// </summary>
    public bool IsRecordData;
    _PanelShow_S Table__PanelShow_S;
    #endregion

    #region Func
    void Start()
    {
        // Every other lookup in Start and every list below hangs off this object, so it must exist
        // under SimulationPanel when Start runs.
        Content = GameObject.Find("SimulationPanel").transform.Find("ViewContent").gameObject;

        #region One
        TableOne_1 = Content.transform.Find("TableOne_O").GetComponent<InputField>();
        TableOne_2 = Content.transform.Find("TableTwo_O").GetComponent<InputField>();
        TableOne_3 = Content.transform.Find("TableThree_O").GetComponent<InputField>();
        TableOne_4 = Content.transform.Find("TableFour_O").GetComponent<InputField>();
        TableOne_5 = Content.transform.Find("TableFive_O").GetComponent<InputField>();
        TableOne_6 = Content.transform.Find("TableSix_O").GetComponent<InputField>();

        // Lists are filled in column order, so index 0 is the first column; the suffix of each
        // found name picks the row and the prefix picks the column.
        List_TableOne.Add(TableOne_1);
        List_TableOne.Add(TableOne_2);
        List_TableOne.Add(TableOne_3);
        List_TableOne.Add(TableOne_4);
        List_TableOne.Add(TableOne_5);
        List_TableOne.Add(TableOne_6);


        #endregion

        #region Two
        TableTwo_1 = Content.transform.Find("TableOne_T").GetComponent<InputField>();
        TableTwo_2 = Content.transform.Find("TableTwo_T").GetComponent<InputField>();
        TableTwo_3 = Content.transform.Find("TableThree_T").GetComponent<InputField>();
        TableTwo_4 = Content.transform.Find("TableFour_T").GetComponent<InputField>();
        TableTwo_5 = Content.transform.Find("TableFive_T").GetComponent<InputField>();
        TableTwo_6 = Content.transform.Find("TableSix_T").GetComponent<InputField>();

        List_TableTwo.Add(TableTwo_1);
        List_TableTwo.Add(TableTwo_2);
        List_TableTwo.Add(TableTwo_3);
        List_TableTwo.Add(TableTwo_4);
        List_TableTwo.Add(TableTwo_5);
        List_TableTwo.Add(TableTwo_6);


        #endregion

        #region Three
        TableThree_1 = Content.transform.Find("TableOne_H").GetComponent<InputField>();
        TableThree_2 = Content.transform.Find("TableTwo_H").GetComponent<InputField>();
        TableThree_3 = Content.transform.Find("TableThree_H").GetComponent<InputField>();
        TableThree_4 = Content.transform.Find("TableFour_H").GetComponent<InputField>();
        TableThree_5 = Content.transform.Find("TableFive_H").GetComponent<InputField>();
        TableThree_6 = Content.transform.Find("TableSix_H").GetComponent<InputField>();

        List_TableThree.Add(TableThree_1);
        List_TableThree.Add(TableThree_2);
        List_TableThree.Add(TableThree_3);
        List_TableThree.Add(TableThree_4);
        List_TableThree.Add(TableThree_5);
        List_TableThree.Add(TableThree_6);

        #endregion

        #region Four
        TableFour_1 = Content.transform.Find("TableOne_X").GetComponent<InputField>();
        TableFour_2 = Content.transform.Find("TableTwo_X").GetComponent<InputField>();
        TableFour_3 = Content.transform.Find("TableThree_X").GetComponent<InputField>();
        TableFour_4 = Content.transform.Find("TableFour_X").GetComponent<InputField>();
        TableFour_5 = Content.transform.Find("TableFive_X").GetComponent<InputField>();
        TableFour_6 = Content.transform.Find("TableSix_X").GetComponent<InputField>();

        List_TableFour.Add(TableFour_1);
        List_TableFour.Add(TableFour_2);
        List_TableFour.Add(TableFour_3);
        List_TableFour.Add(TableFour_4);
        List_TableFour.Add(TableFour_5);
        List_TableFour.Add(TableFour_6);


        #endregion

        #region Five
        TableFive_1 = Content.transform.Find("TableOne_F").GetComponent<InputField>();
        TableFive_2 = Content.transform.Find("TableTwo_F").GetComponent<InputField>();
        TableFive_3 = Content.transform.Find("TableThree_F").GetComponent<InputField>();
        TableFive_4 = Content.transform.Find("TableFour_F").GetComponent<InputField>();
        TableFive_5 = Content.transform.Find("TableFive_F").GetComponent<InputField>();
        TableFive_6 = Content.transform.Find("TableSix_F").GetComponent<InputField>();

        List_TableFive.Add(TableFive_1);
        List_TableFive.Add(TableFive_2);
        List_TableFive.Add(TableFive_3);
        List_TableFive.Add(TableFive_4);
        List_TableFive.Add(TableFive_5);
        List_TableFive.Add(TableFive_6);


        #endregion

        #region Six
        TableSix_1 = Content.transform.Find("TableOne_E").GetComponent<InputField>();
        TableSix_2 = Content.transform.Find("TableTwo_E").GetComponent<InputField>();
        TableSix_3 = Content.transform.Find("TableThree_E").GetComponent<InputField>();
        TableSix_4 = Content.transform.Find("TableFour_E").GetComponent<InputField>();
        TableSix_5 = Content.transform.Find("TableFive_E").GetComponent<InputField>();
        TableSix_6 = Content.transform.Find("TableSix_E").GetComponent<InputField>();

        List_TableSix.Add(TableSix_1);
        List_TableSix.Add(TableSix_2);
        List_TableSix.Add(TableSix_3);
        List_TableSix.Add(TableSix_4);
        List_TableSix.Add(TableSix_5);
        List_TableSix.Add(TableSix_6);

        #endregion

        // Table holds the panels that OnDrag resizes and the _PanelShow_S whose width AddBtn
        // grows.
        Table = GameObject.Find("SimulationPanel").transform.Find("UI_PR018_1").gameObject;

        PanelMain = Table.transform.Find("PanelMain").gameObject;
        ScrollView = PanelMain.transform.Find("Scroll View").gameObject;

        _PanelTitle = Table.transform.Find("UI_BG").gameObject;
        Mid = Table.transform.Find("2").gameObject;
        ImageMid = Table.transform.Find("ImgBG").gameObject;

        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar Horizontal").gameObject;

        Panel = PanelMain.transform.Find("Panel").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar Horizontal").GetComponent<Scrollbar>();

        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();

        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }

    /// <summary>
    /// Records one measurement into the current column. It first writes rows one, two and five,
    /// then either writes the timing rows into the previous column (IsRecordData true) or commits
    /// the first record and advances RecordIndex (IsRecordData false).
    /// </summary>
    public void DataCollection()
    {
        // While the sphere is rotating or moving nothing is read, so a half-finished motion is
        // never recorded.
        if (Instance018.instances._phy_zenvano_018.JinShuSphereRotate == true)
        {
            return;
        }

        if (Instance018.instances._phy_zenvano_018.JinShuSphereMove == true)
        {
            return;
        }

        // Any leftover rotation on the sphere shows a prompt and aborts the whole record.
        if (Instance018.instances._phy_zenvano_018.JinShuSphere.transform.localEulerAngles != Vector3.zero)
        {
            phy_zenvano_018.TiShiBuWeiZhengShuQuan();
            return;
        }

        var X = Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position;

        // A sphere within 0.01 of x = 0 is treated as not displaced, and nothing is written.
        if (Mathf.Abs(X.x) <= 0.01)
        {
            return;
        }

        List_TableOne[RecordIndex - 1].text = (Instance018.instances._phy_zenvano_018.UpSphere.transform.position.y - 0.01f).ToString();
        List_TableTwo[RecordIndex - 1].text = Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x).ToString();
        // Row five is |0.49 * tan θ| with θ in degrees; for θ = 45 it is 0.49 * 1 = 0.49.
        List_TableFive[RecordIndex - 1].text = Mathf.Abs(0.49f * Mathf.Tan(Instance018.instances._phy_zenvano_018.θ * Mathf.Deg2Rad)).ToString();

        // RecordIndex was already advanced by the first record after a clear, so RecordIndex - 2
        // is the column that record used.
        if (IsRecordData == true)
        {
            // The timing rows are only overwritten while Text_i is shown and RecordImageRoundH has
            // been zeroed by the first record.
            if (Instance018.instances._phy_zenvano_018.Text_i.activeSelf && Instance018.instances.RecordImageRoundH == 0)
            {
                List_TableThree[RecordIndex - 2].text = Instance018.instances._phy_zenvano_018.time_text.text;
                List_TableFour[RecordIndex - 2].text = Instance018.instances._phy_zenvano_018.Index.ToString();
                // Row six is 0.05 * (2 * 3.14 / (T - 0.02))^2 * |x|; with T = 1.02 and x = 0.2
                // that is 0.05 * 6.28^2 * 0.2 = 0.394384.
                List_TableSix[RecordIndex - 2].text = (0.05f * Mathf.Pow((2 * 3.14f) / (Instance018.instances._phy_zenvano_018.T - 0.02f), 2) * +Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x)).ToString();
            }
        }
        else
        {
            // A minute hand still at zero rotation means no timing has run, so the first record is
            // not committed; rows one, two and five are already written at this point.
            if (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles == Vector3.zero)
            {
                return;
            }

            // ClearBtn sets RecordImageRoundH to the sphere's |x|, so after a clear the timing
            // rows go into the current column unless the sphere sits at exactly x = 0.
            if (Instance018.instances.RecordImageRoundH != 0)
            {
                List_TableThree[RecordIndex - 1].text = Instance018.instances._phy_zenvano_018.time_text.text;
                List_TableFour[RecordIndex - 1].text = Instance018.instances._phy_zenvano_018.Index.ToString();
                List_TableSix[RecordIndex - 1].text = (0.05f * Mathf.Pow((2 * 3.14f) / (Instance018.instances._phy_zenvano_018.T - 0.02f), 2) * +Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x)).ToString();
            }

            // Zeroing these makes every later DataCollection take the previous-column path until
            // ClearBtn runs again.
            Instance018.instances.RecordImageRoundH = 0f;
            Instance018.instances.RecordImageRoundTime = 0f;
            Instance018.instances.RecordImageRoundAngle = 0f;
            Instance018.instances.RecordImageRoundT = 0f;

            // RecordIndex is advanced only here, so after the first record rows one, two and five
            // keep landing in one column and the timing rows in the one before it.
            IsRecordData = true;
            Instance018.instances._DataCtrl018.RecordDataIndex++;
            Instance018.instances._DataCtrl018.RecordIndex++;

            // BuZhouSix makes BuZhouWu run once, on the first committed record, until something
            // else clears that flag.
            if (Instance018.instances.BuZhouSix != true)
            {
                phy_zenvano_018.BuZhouWu();
                Instance018.instances.BuZhouSix = true;
            }
        }

    }
    /// <summary>
    /// Empties every field in all six rows, including columns added by AddBtn, and resets the
    /// record state so the next DataCollection starts again at column 1.
    /// </summary>
    public void ClearBtn()
    {

        RecordIndex = 1;

        #region One
        for (int i = 0; i < List_TableOne.Count; i++)
        {
            List_TableOne[i].text = string.Empty;
        }

        for (int i = 0; i < List_TableTwo.Count; i++)
        {
            List_TableTwo[i].text = string.Empty;

        }

        for (int i = 0; i < List_TableThree.Count; i++)
        {
            List_TableThree[i].text = string.Empty;

        }

        for (int i = 0; i < List_TableFour.Count; i++)
        {
            List_TableFour[i].text = string.Empty;

        }
        for (int i = 0; i < List_TableFive.Count; i++)
        {
            List_TableFive[i].text = string.Empty;

        }

        for (int i = 0; i < List_TableSix.Count; i++)
        {
            List_TableSix[i].text = string.Empty;

        }


        RecordDataIndex = 0;

        IsRecordData = false;

        // Setting this to the current |x| arms the branch in DataCollection that writes timing
        // rows into the current column on the first record.
        Instance018.instances.RecordImageRoundH = Mathf.Abs(Instance018.instances._phy_zenvano_018.JinShuSphere.transform.position.x);

        #endregion


    }
    /// <summary>
    /// Appends one column: raises Index, creates the prefab under Content, widens Content by 31,
    /// and adds the new column's six fields to the end of their row lists.
    /// </summary>
    public void AddBtn()
    {
        Index += 1;

        GameObject TableItem = InObject("djlsTable");
        // Columns are placed 31 apart from UI_PosX; going from Index 6 to 7 puts the new column at
        // UI_PosX + 31, y = -8.
        TableItem.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 6), -8);



        Table.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.transform.GetComponent<RectTransform>().rect.width, 170);
        // Content grows by one column width so the scroll view can reach the new column.
        Content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);



        #region Init
        // Each row list receives one field from the new column, so all lists stay the same length
        // and the new column sits at the same index in each.
        List_TableSix.Add(TableItem.transform.Find("TableSix").GetComponent<InputField>());
        List_TableFive.Add(TableItem.transform.Find("TableFive").GetComponent<InputField>());
        List_TableTwo.Add(TableItem.transform.Find("TableTwo").GetComponent<InputField>());
        List_TableThree.Add(TableItem.transform.Find("TableThree").GetComponent<InputField>());
        List_TableOne.Add(TableItem.transform.Find("TableOne").GetComponent<InputField>());
        List_TableFour.Add(TableItem.transform.Find("TableFour").GetComponent<InputField>());

        // Keeps the table's maximum width in step with the 31-unit growth of Content.
        Table__PanelShow_S.fMaxWidth += 31;
        #endregion
    }
    /// <summary>
    /// Creates one column from the djlsTable resource whatever name is passed; name only sets the
    /// created object's name.
    /// </summary>
    GameObject InObject(string name)
    {
        GameObject item = Instantiate(Resources.Load("djlsTable") as GameObject);
        // Assigning transform.parent keeps the world transform, so scale, z position and rotation
        // are reset to local defaults below.
        item.transform.parent = Content.transform;
        item.transform.localScale = Vector3.one;

        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);



        item.transform.name = name;

        item.transform.localEulerAngles = Vector3.zero;



        // The NO label shows Index, so AddBtn must raise Index before this call.
        item.transform.Find("NO").GetComponent<Text>().text = Index.ToString();


        return item;
    }

    /// <summary>
    /// Makes the main panel, panel, title and middle strip as wide as Table, the scroll view 92
    /// narrower, and the horizontal scrollbar twice as wide, then keeps scrolled content from
    /// leaving a gap at its right end.
    /// </summary>
    public void OnDrag()
    {
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width - 4 * 23f, ScrollView.GetComponent<RectTransform>().rect.height);
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);


        Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        Mid.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Mid.GetComponent<RectTransform>().rect.height);

        // Copies the title size after the title has just been resized, so this line must stay
        // below it.
        ImageMid.GetComponent<RectTransform>().sizeDelta = _PanelTitle.GetComponent<RectTransform>().sizeDelta;

        Vector2 contentPosition = Content.GetComponent<RectTransform>().anchoredPosition;
        // Only content that has been scrolled, with the scrollbar away from zero, is adjusted.
        if (contentPosition.x != 0 && Scrollbar_Horizontal_Scrollbar.value != 0)
        {
            // 215 + 31 * (Index - 4) is taken as the content's full width; with Index 6 that is
            // 277. When the panel width reaches past the content's right end, the content is moved
            // so that end lines up with the table edge, for example to x = 300 - 277 = 23 for a
            // 300-wide table.
            if (PanelMain.GetComponent<RectTransform>().rect.width >= 215 + 31 * (Index - 4) + Content.GetComponent<RectTransform>().anchoredPosition.x)
            {
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0f);
            }
        }
    }
    #endregion
}
