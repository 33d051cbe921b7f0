/*
 * Drives a measurement table of three parallel rows of InputFields, one column per reading, with
 * one ImageCtrl per column used to select it. Start finds the six built-in columns under
 * Pages/Content and the table layout objects. AddBtn appends columns from a prefab and extends the
 * same lists, so a list position is the column index in every list. DataCollection writes the
 * current angle, N and 1/N from Instance088 into the first emptied column or the next free one,
 * then advances the step flags. DeletBtn empties the column held in
 * Instance088.instance.RecordDeletIndex, ClearBtn empties every column, and OnDrag resizes the
 * table parts to the Table width.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class DataCtrl088 : MonoBehaviour {

	public GameObject Content;
	public InputField LinJieAngle_Sin_1, LinJieAngle_Sin_2, LinJieAngle_Sin_3, LinJieAngle_Sin_4, LinJieAngle_Sin_5, LinJieAngle_Sin_6;
	/// <summary>
	/// The three field lists are indexed in step, so entry i of each list belongs to the same
	/// column.
	/// </summary>
	public List<InputField> List_LinJieAngle_Sin;

	public InputField ZheSheLv_1, ZheSheLv_2, ZheSheLv_3, ZheSheLv_4, ZheSheLv_5, ZheSheLv_6;
	public List<InputField> List_ZheSheLv;

	public InputField ZheSheLv_DS_1, ZheSheLv_DS_2, ZheSheLv_DS_3, ZheSheLv_DS_4, ZheSheLv_DS_5, ZheSheLv_DS_6;
	public List<InputField> List_ZheSheLv_DS;

	/// <summary>
	/// Number of columns filled in order so far, and the position the next new reading goes to;
	/// ClearBtn resets it to 0 and DeletBtn leaves it unchanged.
	/// </summary>
	int DataCollectionIndex;
	public GameObject Table, PanelMain, ScrollView, _PanelTitle, Scrollbar_Horizontal, Panel, Viewport;

	public Scrollbar Scrollbar_Horizontal_Scrollbar;

	/// <summary>
	/// Number of columns that exist: six built-in ones plus one per AddBtn call; AddBtn and OnDrag
	/// derive column geometry from it.
	/// </summary>
	int Index = 6;
	float UI_PosX;
    _PanelShow_S Table__PanelShow_S;

	public List<ImageCtrl> ListImage;
	public bool IsHaveChangeColor;
	public bool DeletBtnDown;

    void Start()
    {
		Content = UnityEngine.GameObject.Find("Pages").transform.Find("Content").gameObject;

		LinJieAngle_Sin_1 = Content.transform.Find("LinJieAngle_Sin_1").GetComponent<InputField>();
		LinJieAngle_Sin_2 = Content.transform.Find("LinJieAngle_Sin_2").GetComponent<InputField>();
		LinJieAngle_Sin_3 = Content.transform.Find("LinJieAngle_Sin_3").GetComponent<InputField>();
		LinJieAngle_Sin_4 = Content.transform.Find("LinJieAngle_Sin_4").GetComponent<InputField>();
		LinJieAngle_Sin_5 = Content.transform.Find("LinJieAngle_Sin_5").GetComponent<InputField>();
		LinJieAngle_Sin_6 = Content.transform.Find("LinJieAngle_Sin_6").GetComponent<InputField>();
        // The lists are appended to, so the order of these calls fixes column positions 0 to 5.
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_1);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_2);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_3);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_4);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_5);
        List_LinJieAngle_Sin.Add(LinJieAngle_Sin_6);

		ZheSheLv_1 = Content.transform.Find("ZheSheLv_1").GetComponent<InputField>();
		ZheSheLv_2 = Content.transform.Find("ZheSheLv_2").GetComponent<InputField>();
		ZheSheLv_3 = Content.transform.Find("ZheSheLv_3").GetComponent<InputField>();
		ZheSheLv_4 = Content.transform.Find("ZheSheLv_4").GetComponent<InputField>();
		ZheSheLv_5 = Content.transform.Find("ZheSheLv_5").GetComponent<InputField>();
		ZheSheLv_6 = Content.transform.Find("ZheSheLv_6").GetComponent<InputField>();
        List_ZheSheLv.Add(ZheSheLv_1);
        List_ZheSheLv.Add(ZheSheLv_2);
        List_ZheSheLv.Add(ZheSheLv_3);
        List_ZheSheLv.Add(ZheSheLv_4);
        List_ZheSheLv.Add(ZheSheLv_5);
        List_ZheSheLv.Add(ZheSheLv_6);

		ZheSheLv_DS_1 = Content.transform.Find("ZheSheLv_DS_1").GetComponent<InputField>();
		ZheSheLv_DS_2 = Content.transform.Find("ZheSheLv_DS_2").GetComponent<InputField>();
		ZheSheLv_DS_3 = Content.transform.Find("ZheSheLv_DS_3").GetComponent<InputField>();
		ZheSheLv_DS_4 = Content.transform.Find("ZheSheLv_DS_4").GetComponent<InputField>();
		ZheSheLv_DS_5 = Content.transform.Find("ZheSheLv_DS_5").GetComponent<InputField>();
		ZheSheLv_DS_6 = Content.transform.Find("ZheSheLv_DS_6").GetComponent<InputField>();
        List_ZheSheLv_DS.Add(ZheSheLv_DS_1);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_2);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_3);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_4);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_5);
        List_ZheSheLv_DS.Add(ZheSheLv_DS_6);

        ListImage.Add(Content.transform.Find("Image1").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image2").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image3").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image4").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image5").GetComponent<ImageCtrl>());
        ListImage.Add(Content.transform.Find("Image6").GetComponent<ImageCtrl>());

        Table = UnityEngine.GameObject.Find("Pages").transform.Find("Table").gameObject;
        PanelMain = Table.transform.Find("PanelMain").gameObject;
        ScrollView = PanelMain.transform.Find("ScrollView").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar Horizontal").gameObject;
        _PanelTitle = Table.transform.Find("PanelTitle").gameObject;
        Panel = PanelMain.transform.Find("Panel").gameObject;

        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar Horizontal").GetComponent<Scrollbar>();
        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();

        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }

    public void DataCollection()
    {
		// Readings are taken only when the phygao088 slider is exactly 1; otherwise a prompt is
		// shown and nothing is written.
		if(Instance088.instance.phygao088.JGB_Open_Slider.value != 1)
		{
            phy_zenvano_088.TiShiBuNengCaiJi();
            return;
		}

        int i = 0;

        // Looks for a gap among the columns already filled, such as one left by DeletBtn. Only the
        // angle field is tested, and a gap is refilled before any new column is used. Returning
        // here also skips the step checks below.
        while (i < DataCollectionIndex)
        {
            if (List_LinJieAngle_Sin[i].text == string.Empty)
            {
                // Example: an Angle of 41.8 and an N of 1.5 are written as "41.8", "1.500" and
                // "0.666667".
                List_LinJieAngle_Sin[i].text = Instance088.instance.GuangxXian.Angle.ToString("f1");
                List_ZheSheLv[i].text = Instance088.instance.GuangxXian.N.ToString("f3");
                List_ZheSheLv_DS[i].text = (1 / Instance088.instance.GuangxXian.N).ToString("f6");
                return;
            }
            i++;
        }

        // When every column is used, a prompt appears instead of a write, and the step checks
        // below still run.
        if (DataCollectionIndex >= List_LinJieAngle_Sin.Count)
        {
            phy_zenvano_088.TiShiMeiYouBiaoGe();
        }
        else
        {
            List_LinJieAngle_Sin[DataCollectionIndex].text = Instance088.instance.GuangxXian.Angle.ToString("f1");
            List_ZheSheLv[DataCollectionIndex].text = Instance088.instance.GuangxXian.N.ToString("f3");
            List_ZheSheLv_DS[DataCollectionIndex].text = (1 / Instance088.instance.GuangxXian.N).ToString("f6");
            DataCollectionIndex++;
        }

        // Step four is marked the first time a reading is stored after step three has been
        // reached.
        if (!Instance088.instance.BuZhou4 && Instance088.instance.BuZhou3)
        {
            phy_zenvano_088.BuZhouSi();
            Instance088.instance.BuZhou4 = true;
        }

        // Filling the last column triggers step five. With six columns this happens when
        // DataCollectionIndex reaches 6, and each added column moves that point back by one.
        if (DataCollectionIndex == List_LinJieAngle_Sin.Count)
        {
            phy_zenvano_088.BuZhouWu();
            Instance088.instance.BuZhou4 = true;
        }
    }

    public void ClearBtn()
    {
        // Empties every column, including those added by AddBtn, but keeps the columns themselves,
        // so Index and the list lengths stay the same.
        int j = 0,i = 0;
        for(i = 0; i < List_ZheSheLv.Count; i++)
        {
            List_ZheSheLv[i].text = string.Empty;
        }

        for (j = 0; j < List_LinJieAngle_Sin.Count;j++)
        {
            List_LinJieAngle_Sin[j].text = string.Empty;
        }

        for (i = 0; i < List_ZheSheLv_DS.Count; i++)
        {
            List_ZheSheLv_DS[i].text = string.Empty;
        }

        DataCollectionIndex = 0;
    }

    public void AddBtn()
    {
        // Each column is 31 units wide; the same step widens fMaxWidth here and Content at the end
        // of the method.
        Table__PanelShow_S.fMaxWidth += 31;
        GameObject go = Instantiate(Resources.Load("ImagePanel") as GameObject);
        go.transform.parent = Content.transform;
        go.transform.name = "PanelList";
        // Only z is zeroed; x and y are replaced by the anchoredPosition set below.
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0);
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        // Index starts at six for the built-in columns, so the first added column has Index 7 and
        // sits beside the six built-in ones.
        Index++;
        List_LinJieAngle_Sin.Add(go.transform.Find("LinJieAngle_Sin").GetComponent<InputField>());
        List_ZheSheLv.Add(go.transform.Find("ZheSheLv").GetComponent<InputField>());
        List_ZheSheLv_DS.Add(go.transform.Find("ZheSheLv_DS").GetComponent<InputField>());
        // The column is offset from UI_PosX by 31 per added column: the first added column (Index
        // 7) sits at 31 and the second at 62.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 6), 24);

        ListImage.Add(go.transform.Find("Image").GetComponent<ImageCtrl>());
        // CurrImageIndex is zero-based and equals the column's position in ListImage, for example
        // 6 for the first added column, while the label shows the one-based number 7.
        go.transform.Find("Image").GetComponent<ImageCtrl>().CurrImageIndex = Index-1;
        go.transform.Find("Text (6)").GetComponent<Text>().text = Index.ToString();
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().rect.width + 31, Content.GetComponent<RectTransform>().rect.height);
    }
    public void DeletBtn()
    {
        // The flag is set before the selection check, so it is true even when nothing was
        // selected.
        DeletBtnDown = true;
        if (Instance088.instance.RecordDeletIndex != -1)
        {
            // Clearing all three fields leaves a gap, and DataCollection refills it next because
            // DataCollectionIndex is not decreased.
            List_LinJieAngle_Sin[Instance088.instance.RecordDeletIndex].text = string.Empty;
            List_ZheSheLv[Instance088.instance.RecordDeletIndex].text = string.Empty;
            List_ZheSheLv_DS[Instance088.instance.RecordDeletIndex].text = string.Empty;
        }
        else
        {
            phy_zenvano_088.TiShiXuanZhongQingChuShuJu();
            return;
        }
        // Gray with alpha 0 hides the marker of the cleared column. This line must use the index
        // before it is reset to -1 below.
        ListImage[Instance088.instance.RecordDeletIndex].currImage.color = new Color(100/255f, 100 / 255f, 100 / 255f, 0);
        Instance088.instance.RecordDeletIndex = -1;
        ChangeImageColor(-1);
    }

    public void OnDrag()
    {
        // The panel parts follow the Table width: the ScrollView is kept 92 units narrower and the
        // horizontal scrollbar twice as wide.
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width - 92, ScrollView.GetComponent<RectTransform>().rect.height);
        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);

        Vector2 adjust = Content.transform.GetComponent<RectTransform>().anchoredPosition;
        // The content is repositioned only when it has been scrolled and the scrollbar is off its
        // zero end.
        if (adjust.x != 0 && Scrollbar_Horizontal_Scrollbar.value != 0)
        {
            Rect rt = PanelMain.GetComponent<RectTransform>().rect;
            // 215 + 31 * (Index - 4) grows by 31 per column and is 277 with six columns. If
            // PanelMain reaches past that span plus the current offset, the content is shifted so
            // the span ends at the Table's width. For example, a 300-wide Table puts the content
            // at x 23.
            if (rt.width >= 215 + 31 * (Index-4) + Content.transform.GetComponent<RectTransform>().anchoredPosition.x)
            {
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0);
            }
        }
    }

    IEnumerator Delay()
    {
        // After a 0.1 second wait, the selection is kept if any image is still marked as changing
        // color; otherwise, once DeletBtn has been pressed, the selection is cleared.
        yield return new WaitForSeconds(0.1f);

        if (AllImageState())
        {
            yield break;
        }

        if (DeletBtnDown)
        {
            Instance088.instance.RecordDeletIndex = -1;
        }
    }

    public void ChangeImageColor(float imageIndex)
    {

    }

    public bool AllImageState()
    {
        // Returns true at the first image marked as changing color; an empty list gives false.
        for (int i = 0; i < ListImage.Count; i++)
        {
            if(ListImage[i].IsChangeImageColor)
            {
                return true;
            }
        }
        return false;
    }
}
