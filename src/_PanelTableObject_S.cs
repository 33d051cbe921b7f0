/*
 * Builds and maintains a scrollable table panel that shows the records stored in a LabObjectTable,
 * in one of two layouts picked by strType. In the "g" layout, each record is a horizontal row
 * under a header row, and rows stack in gmeTableContent. In the "h" layout, each record is a
 * vertical strip beside a fixed header column, and strips line up in gmeTableContent_H. Awake
 * creates the shared LabObjectTable and registers it in Lab3D.labObjs; OnDestroy unregisters it.
 * Start rebuilds every header cell and record object from the column data. Update keeps the scroll
 * position inside its bounds and redraws the ruling lines each frame. The button handlers add,
 * delete or copy records, changing both the column record lists and the matching UI objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObject_S : MonoBehaviour {
	/// <summary>
	/// Fields without the _H suffix belong to the "g" layout. The _H fields are the parallel set
	/// for the "h" layout, and only the set matching strType is shown at a time.
	/// </summary>
	public Text textTitle;
	public GameObject gmeScrollView;
	public GameObject gmeViewPort;
	public GameObject gmeTableContent;//滚动容器与内容
	public GameObject gmePanelTableTop;
	public GameObject gmePanelTableXuHao;
	public GameObject gmePanelTableTopGroup;//标题栏
	public GameObject gmePanelTopLine;
	public GameObject gmePanelBottomLine;//标题栏上&下划线
	public GameObject gmePanelVLines;//标题栏列分割线
	public GameObject gmePanelVLineSource;//原始列分割线
	public Text textTitleXuHao;//标题栏序号

	public GameObject gmeScrollView_H;
	public GameObject gmeViewPort_H;
	public GameObject gmeTableContent_H;//滚动容器与内容
	public GameObject gmePanelTableTop_H;
	public GameObject gmePanelTableXuHao_H;
	public GameObject gmePanelTableTopGroup_H;//标题栏
	public GameObject gmePanelBottomLine_H;
	public GameObject gmePanelBottomLine_H1;
	public GameObject gmePanelBottomLine_H2;//标题栏上&下划线
	public GameObject gmePanelVLines_H;//标题栏列分割线
	public GameObject gmePanelVLineSource_H;//原始列分割线
	public Text textTitleXuHao_H;//标题栏序号

	/// <summary>
	/// Shared model for this panel: the same instance goes into Lab3D.labObjs and into every line,
	/// data cell and settings panel created here, so edits made through any of them land in one
	/// place.
	/// </summary>
	public LabObjectTable labObjTable;
	/// <summary>
	/// Runs before Start, so labObjTable exists before Start reads strType, colours and columns.
	/// The panel's current rect size is stored as the starting fWidth and fHeight.
	/// </summary>
	void Awake(){
		labObjTable = new LabObjectTable ();
		labObjTable.gmeObj = gameObject;
		labObjTable.fWidth=this.gameObject.GetComponent<RectTransform> ().rect.width;
		labObjTable.fHeight=this.gameObject.GetComponent<RectTransform> ().rect.height;
		gameObject.name = "PanelTableObject";
		Lab3D.labObjs.Add (labObjTable);
	}
	/// <summary>
	/// True only while Start runs. ChangeToggle checks it so that toggle states assigned during a
	/// rebuild are not written back into the records.
	/// </summary>
	bool isStarting;
	/// <summary>
	/// Public so DeleteAllLine can call it again: each call clears both layouts and rebuilds the
	/// chosen one from labObjTable.columns. The row count is taken from columns[0].recordDatas, so
	/// every column must hold the same number of records.
	/// </summary>
	public void Start(){
		// Each call moves the panel back to this fixed anchored position, including rebuilds
		// started from DeleteAllLine.
		gameObject.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-98f, 133f);
		isStarting = true;
		// Any strType other than "g" shows the "h" scroll view. Content is built below only for
		// "g" and "h".
		if (labObjTable.strType == "g") {
			gmeScrollView.SetActive (true);
			gmeScrollView_H.SetActive (false);
		} else {
			gmeScrollView.SetActive (false);
			gmeScrollView_H.SetActive (true);
		}
		//清空标题栏与内容
		while (gmePanelTableTopGroup.transform.childCount > 0)
			DestroyImmediate (gmePanelTableTopGroup.transform.GetChild (0).gameObject);
		// DestroyImmediate removes the child at once, so childCount drops on every pass. A
		// deferred Destroy would leave childCount unchanged until the end of the frame, and these
		// while loops would never exit.
		while (gmeTableContent.transform.childCount > 0)
			DestroyImmediate (gmeTableContent.transform.GetChild (0).gameObject);
		while (gmePanelTableTopGroup_H.transform.childCount > 0)
			DestroyImmediate (gmePanelTableTopGroup_H.transform.GetChild (0).gameObject);
		while (gmeTableContent_H.transform.childCount > 0)
			DestroyImmediate (gmeTableContent_H.transform.GetChild (0).gameObject);

		if (labObjTable.strType == "g") {
			//底色透明度取最小值
			float fAlpha = labObjTable.ColTitleBG.a;
			if (fAlpha > labObjTable.ColXuHaoBG.a)
				fAlpha = labObjTable.ColXuHaoBG.a;
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				if (fAlpha > labObjTable.columns [i].ColBG.a)
					fAlpha = labObjTable.columns [i].ColBG.a;
			}
			// Only alpha is replaced; the panel's own RGB is kept.
			Color colBG = GetComponent<Image> ().color;
			GetComponent<Image> ().color = new Color (colBG.r, colBG.g, colBG.b, fAlpha);
			gmePanelTableXuHao.GetComponent<Image> ().color = labObjTable.ColTitleBG;
			textTitleXuHao.color = labObjTable.ColTitleFont;
			//标题栏
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				// Builds one header cell per column, in column order, and shows the column's
				// strShowDW text.
				UnityEngine.Object gmeTitle = Resources.Load ("Prefabs/PanelTableCellTop");
				GameObject gmePanelTableCellTop = Instantiate (gmeTitle, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmePanelTableCellTop.name = "PanelTableCellTop" + i;
				gmePanelTableCellTop.transform.SetParent (gmePanelTableTopGroup.transform);
				gmePanelTableCellTop.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmePanelTableCellTop.GetComponent<Image> ().color = labObjTable.ColTitleBG;
				Lab3D.GetChildGameObjectByName (gmePanelTableCellTop, "PanelTableLine_TextData_").GetComponent<Text> ().color = labObjTable.ColTitleFont;
				Lab3D.GetChildGameObjectByName (gmePanelTableCellTop, "PanelTableCellTop_Text").GetComponent<Text> ().text = labObjTable.columns [i].strShowDW;
				Lab3D.GetChildGameObjectByName (gmePanelTableCellTop, "PanelTableCellTop_Text").GetComponent<Text> ().color = labObjTable.ColTitleFont;
			}
			// The viewport gets the same minimum alpha as the panel background.
			Color colViewPort = gmeViewPort.GetComponent<Image> ().color;
			gmeViewPort.GetComponent<Image> ().color = new Color (colViewPort.r, colViewPort.g, colViewPort.b, fAlpha);
			//数据行
			if (labObjTable.columns.Count > 0) {
				// One line object per record index j; each line gets one background and one data
				// cell per column.
				for (int j = 0; j < labObjTable.columns [0].recordDatas.Count; j++) {
					UnityEngine.Object gmeLine = Resources.Load ("Prefabs/PanelTableLine_Text");
					GameObject gmePanelTableLine = Instantiate (gmeLine, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					gmePanelTableLine.name = "PanelTableLine_Text" + j;
					gmePanelTableLine.transform.SetParent (gmeTableContent.transform);
					gmePanelTableLine.transform.localScale = new Vector3 (1f, 1f, 1f);
					// The line component gets back-references to this panel and the model, plus
					// its record index, which ChangeToggle and DeleteSelectedLine rely on.
					PanelTableObjectLine_S ptoL = gmePanelTableLine.GetComponent<PanelTableObjectLine_S> ();
					ptoL.gmeContent = this.gameObject;
					ptoL.index = j;
					ptoL.labObjTable = labObjTable;
					// With isDrawLine set, the separator colour is the title font colour with RGB
					// scaled by 0.8 and alpha kept. Otherwise the separator is fully transparent.
					// The ruling lines in DealTopBottomLine and DealPanelVLine use the same scaled
					// colour.
					if (labObjTable.isDrawLine) {
						Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
					} else {
						Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
					}
					// Setting isOn here can run toggle callbacks while isStarting is still true.
					Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_Select").GetComponent<Toggle> ().isOn = labObjTable.columns [0].recordDatas [j].isOn;
					// Serial numbers are 1-based: record index 0 shows "1".
					Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_XuHao").GetComponent<Text> ().text = (j + 1).ToString ();
					Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_XuHao").GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
					Lab3D.GetChildGameObjectByName (gmePanelTableLine, "PanelTableLine_XuHaoBG").GetComponent<Image> ().color = labObjTable.ColXuHaoBG;
					// Cells sit at x = 55 + 65*i, after a 55-wide serial area: with three columns,
					// x is 55, 120 and 185.
					for (int i = 0; i < labObjTable.columns.Count; i++) {
						UnityEngine.Object gmeText = Resources.Load ("Prefabs/PanelTableLine_PreText");
						GameObject gmePreText = Instantiate (gmeText, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
						gmePreText.name = "PanelTableLine_PreText" + i;
						gmePreText.transform.SetParent (gmePanelTableLine.transform);
						gmePreText.transform.localScale = new Vector3 (1f, 1f, 1f);
						// The background sits 0.5 lower than the text cell at the same x (-10.5
						// against -10).
						gmePreText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (55 + i * 65, -10.5f);
						gmePreText.GetComponent<Image> ().color = labObjTable.columns [i].ColBG;

						UnityEngine.Object gmeData = Resources.Load ("Prefabs/PanelTableLine_TextData");
						GameObject gmeTextData = Instantiate (gmeData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
						gmeTextData.name = "PanelTableLine_TextData_" + i;
						gmeTextData.transform.SetParent (gmePanelTableLine.transform);
						gmeTextData.transform.localScale = new Vector3 (1f, 1f, 1f);
						gmeTextData.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (55 + i * 65, -10f);
						// The value is shown with the default float format here, while records
						// added by OnButtonRecordClick use Lab3D.strNumberRule.
						gmeTextData.GetComponent<Text> ().text = labObjTable.columns [i].recordDatas [j].fData.ToString ();

						// The data cell keeps its row, column and line, so its own script can find
						// the matching record in labObjTable.
						PanelTableLine_TextData_S ptlT = gmeTextData.GetComponent<PanelTableLine_TextData_S> ();
						ptlT.gmeTableLine = gmePanelTableLine;
						ptlT.iRow = j;
						ptlT.iCol = i;
						ptlT.labObjTable = labObjTable;
						gmeTextData.GetComponent<Text> ().color = labObjTable.columns [i].ColFont;
					}
					//按勾选状态着色
					for (int m = 0; m < gmePanelTableLine.transform.childCount; m++) {
						// Every child that has a Text goes grey (0.5) when the record is
						// unchecked. When it is checked, the serial text and the data cells get
						// their configured colours back. Other Text children keep the colours they
						// already have.
						GameObject gme = gmePanelTableLine.transform.GetChild (m).gameObject;
						if (gme.GetComponent<Text> () == null)
							continue;
						// The checked state is read from column 0 only; ChangeToggle writes the
						// same value into every column.
						if (!labObjTable.columns [0].recordDatas [j].isOn) {
							gme.GetComponent<Text> ().color = new Color (0.5f, 0.5f, 0.5f);
						} else if (gme.name == "PanelTableLine_XuHao") {
							gme.GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
						} else if (gme.name.StartsWith ("PanelTableLine_TextData_")) {
							// Takes the text after the last underscore as the column index:
							// "PanelTableLine_TextData_2" gives "2", so the cell gets column 2's
							// ColFont. This depends on the naming at the cell creation step above.
							string strTemp1 = gme.name.Substring (gme.name.LastIndexOf ("_") + 1, gme.name.Length - gme.name.LastIndexOf ("_") - 1);
							gme.GetComponent<Text> ().color = labObjTable.columns [int.Parse (strTemp1)].ColFont;
						}
					}
				}
			}
			// Content size follows the table shape. With 3 columns and 4 records, width = 55 +
			// 65*3 = 250 and height = 4 * 19.5 = 78. childCount equals the record count here
			// because the content was emptied first.
			gmeTableContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
			gmeTableContent.GetComponent<GridLayoutGroup> ().cellSize = new Vector2 (55 + labObjTable.columns.Count * 65, 19.5f);
			// Resetting the scroll position means a rebuilt table always starts at its top-left.
			gmeTableContent.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
			// The lines are drawn after the content size is set, because both methods read the
			// content rect.
			DealTopBottomLine ();
			DealPanelVLine ();
		} else if (labObjTable.strType == "h") {
			//底色透明度取最小值
			float fAlpha = labObjTable.ColTitleBG.a;
			if (fAlpha > labObjTable.ColXuHaoBG.a)
				fAlpha = labObjTable.ColXuHaoBG.a;
			// Same minimum-alpha rule as the "g" layout.
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				if (fAlpha > labObjTable.columns [i].ColBG.a)
					fAlpha = labObjTable.columns [i].ColBG.a;
			}
			Color colBG = GetComponent<Image> ().color;
			GetComponent<Image> ().color = new Color (colBG.r, colBG.g, colBG.b, fAlpha);
			// In this layout the header column sits at the left; each column's name and unit are
			// joined into one label.
			gmePanelTableXuHao_H.GetComponent<Image> ().color = labObjTable.ColTitleBG;
			textTitleXuHao_H.color = labObjTable.ColTitleFont;
			//标题栏列
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				// One header cell per column, stacked in the header group in column order.
				UnityEngine.Object gmeTitle = Resources.Load ("Prefabs/PanelTableCellLeft");
				GameObject gmePanelTableCellLeft = Instantiate (gmeTitle, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmePanelTableCellLeft.name = "PanelTableCellLeft" + i;
				gmePanelTableCellLeft.transform.SetParent (gmePanelTableTopGroup_H.transform);
				gmePanelTableCellLeft.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmePanelTableCellLeft.GetComponent<Image> ().color = labObjTable.ColTitleBG;
				Lab3D.GetChildGameObjectByName (gmePanelTableCellLeft, "PanelTableLine_TextData_").GetComponent<Text> ().text = labObjTable.columns [i].strShowName + labObjTable.columns [i].strShowDW;
				Lab3D.GetChildGameObjectByName (gmePanelTableCellLeft, "PanelTableLine_TextData_").GetComponent<Text> ().color = labObjTable.ColTitleFont;
			}
			Color colViewPort = gmeViewPort_H.GetComponent<Image> ().color;
			gmeViewPort_H.GetComponent<Image> ().color = new Color (colViewPort.r, colViewPort.g, colViewPort.b, fAlpha);
			//数据列
			if (labObjTable.columns.Count > 0) {
				for (int j = 0; j < labObjTable.columns [0].recordDatas.Count; j++) {
					// Each record becomes one vertical strip 65 wide, placed side by side in
					// gmeTableContent_H.
					UnityEngine.Object gmeLineH = Resources.Load ("Prefabs/PanelTableLineH");
					GameObject gmePanelTableLineH = Instantiate (gmeLineH, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					gmePanelTableLineH.name = "PanelTableLineH" + j;
					gmePanelTableLineH.transform.SetParent (gmeTableContent_H.transform);
					gmePanelTableLineH.transform.localScale = new Vector3 (1f, 1f, 1f);
					PanelTableObjectLine_S ptoL = gmePanelTableLineH.GetComponent<PanelTableObjectLine_S> ();
					ptoL.gmeContent = this.gameObject;
					ptoL.index = j;
					ptoL.labObjTable = labObjTable;
					if (labObjTable.isDrawLine) {
						Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
					} else {
						Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
					}
					Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_Select").GetComponent<Toggle> ().isOn = labObjTable.columns [0].recordDatas [j].isOn;
					Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_XuHao").GetComponent<Text> ().text = (j + 1).ToString ();
					Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_XuHao").GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
					Lab3D.GetChildGameObjectByName (gmePanelTableLineH, "PanelTableLine_XuHaoBG").GetComponent<Image> ().color = labObjTable.ColXuHaoBG;
					for (int i = 0; i < labObjTable.columns.Count; i++) {
						UnityEngine.Object gmeText = Resources.Load ("Prefabs/PanelTableLine_PreText");
						GameObject gmePreText = Instantiate (gmeText, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
						gmePreText.name = "PanelTableLine_PreText" + i;
						gmePreText.transform.SetParent (gmePanelTableLineH.transform);
						gmePreText.transform.localScale = new Vector3 (1f, 1f, 1f);
						// Inside a strip, the first 19.5 band holds the serial number, and column
						// i sits below it. With i = 0, 1 and 2, the backgrounds are at y -30,
						// -49.5 and -69.
						gmePreText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -19.5f * (i + 1) - 10.5f);
						gmePreText.GetComponent<Image> ().color = labObjTable.columns [i].ColBG;

						UnityEngine.Object gmeData = Resources.Load ("Prefabs/PanelTableLine_TextData");
						GameObject gmeTextData = Instantiate (gmeData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
						gmeTextData.name = "PanelTableLine_TextData_" + i;
						gmeTextData.transform.SetParent (gmePanelTableLineH.transform);
						gmeTextData.transform.localScale = new Vector3 (1f, 1f, 1f);
						// The text cell sits 0.5 above its background, as in the "g" layout.
						gmeTextData.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -19.5f * (i + 1) - 10f);
						gmeTextData.GetComponent<Text> ().text = labObjTable.columns [i].recordDatas [j].fData.ToString ();

						PanelTableLine_TextData_S ptlT = gmeTextData.GetComponent<PanelTableLine_TextData_S> ();
						ptlT.gmeTableLine = gmePanelTableLineH;
						ptlT.iRow = j;
						ptlT.iCol = i;
						ptlT.labObjTable = labObjTable;
						gmeTextData.GetComponent<Text> ().color = labObjTable.columns [i].ColFont;
					}
					//按勾选状态着色
					for (int m = 0; m < gmePanelTableLineH.transform.childCount; m++) {
						// Same colouring pass as the "g" layout, applied to the strip's children.
						GameObject gme = gmePanelTableLineH.transform.GetChild (m).gameObject;
						if (gme.GetComponent<Text> () == null)
							continue;
						if (!labObjTable.columns [0].recordDatas [j].isOn) {
							gme.GetComponent<Text> ().color = new Color (0.5f, 0.5f, 0.5f);
						} else if (gme.name == "PanelTableLine_XuHao") {
							gme.GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
						} else if (gme.name.StartsWith ("PanelTableLine_TextData_")) {
							string strTemp1 = gme.name.Substring (gme.name.LastIndexOf ("_") + 1, gme.name.Length - gme.name.LastIndexOf ("_") - 1);
							gme.GetComponent<Text> ().color = labObjTable.columns [int.Parse (strTemp1)].ColFont;
						}
					}
				}
			}
			// Width grows by 65 per strip, and height is one band per column plus the serial band:
			// 3 columns give (3+1)*19.5 = 78.
			gmeTableContent_H.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gmeTableContent_H.transform.childCount * 65f, (labObjTable.columns.Count + 1) * 19.5f);
			// The grid cell equals one strip, so strips lie side by side with no overlap.
			gmeTableContent_H.GetComponent<GridLayoutGroup> ().cellSize = new Vector2 (65f, (labObjTable.columns.Count + 1) * 19.5f);
			gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
			DealTopBottomLine ();
			DealPanelVLine ();
		}
		// Cleared only at the very end, so every toggle set during the build above is ignored by
		// ChangeToggle.
		isStarting = false;
	}
	/// <summary>
	/// Runs every frame. It mirrors the panel's size, position and rotation into the model, keeps
	/// the content from scrolling past its edges, and moves the header along with the content. It
	/// then rebuilds all ruling lines, so their positions follow any scroll or resize.
	/// </summary>
	void Update () {		
		{
			Rect rectFieldOuter = gameObject.GetComponent<RectTransform> ().rect;
			labObjTable.fWidth = rectFieldOuter.width;
			labObjTable.fHeight = rectFieldOuter.height;
			//
			labObjTable.anchoredPosition = gameObject.GetComponent<RectTransform> ().anchoredPosition;
			// World position and Euler angles are stored next to the anchored position, so the
			// model holds both the UI and the transform placement.
			labObjTable.position0 = transform.position;
			labObjTable.eulerAngles0 = transform.eulerAngles;
		}
		// Both branches use the same clamp rules; only the objects and the header axis differ.
		if (labObjTable.strType == "g") {
			RectTransform rtContent = gmeTableContent.GetComponent<RectTransform> ();
			Rect rectScrollView = gmeScrollView.GetComponent<RectTransform> ().rect;
			//水平方向不留右侧空白
			if (rtContent.rect.width + rtContent.anchoredPosition.x < rectScrollView.width) {
				// Shifts the content so its right edge meets the view's right edge. Example:
				// content width 250, view width 200, x = -80 gives 170 < 200, so x becomes 200 -
				// 250 = -50.
				rtContent.anchoredPosition = new Vector2 (rectScrollView.width - rtContent.rect.width, rtContent.anchoredPosition.y);
				// If the content is narrower than the view (say 150 < 200), it is pinned to x = 0
				// instead, so it does not float right.
				if (rtContent.rect.width < rectScrollView.width)
					rtContent.anchoredPosition = new Vector2 (0f, rtContent.anchoredPosition.y);
			}
			//垂直方向不留底部空白
			if (rtContent.rect.height - rtContent.anchoredPosition.y < rectScrollView.height) {
				// Vertical form of the same rule: content height 300, view height 200, y = 150
				// gives 150 < 200, so y becomes -200 + 300 = 100. Content shorter than the view is
				// then pinned to y = 0.
				rtContent.anchoredPosition = new Vector2 (rtContent.anchoredPosition.x, -rectScrollView.height + rtContent.rect.height);
				if (rtContent.rect.height < rectScrollView.height)
					rtContent.anchoredPosition = new Vector2 (rtContent.anchoredPosition.x, 0f);
			}
			//标题栏随内容水平滚动
			gmePanelTableTop.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (rtContent.anchoredPosition.x, gmePanelTableTop.GetComponent<RectTransform> ().anchoredPosition.y);
		} else if (labObjTable.strType == "h") {
			RectTransform rtContent_H = gmeTableContent_H.GetComponent<RectTransform> ();
			Rect rectScrollView_H = gmeScrollView_H.GetComponent<RectTransform> ().rect;
			//水平方向不留右侧空白
			if (rtContent_H.rect.width + rtContent_H.anchoredPosition.x < rectScrollView_H.width) {
				// Same right-edge clamp for the strips in the "h" view.
				rtContent_H.anchoredPosition = new Vector2 (rectScrollView_H.width - rtContent_H.rect.width, rtContent_H.anchoredPosition.y);
				if (rtContent_H.rect.width < rectScrollView_H.width)
					rtContent_H.anchoredPosition = new Vector2 (0f, rtContent_H.anchoredPosition.y);
			}
			//垂直方向不留底部空白
			if (rtContent_H.rect.height - rtContent_H.anchoredPosition.y < rectScrollView_H.height) {
				// Same bottom-edge clamp for the "h" content.
				rtContent_H.anchoredPosition = new Vector2 (rtContent_H.anchoredPosition.x, -rectScrollView_H.height + rtContent_H.rect.height);
				if (rtContent_H.rect.height < rectScrollView_H.height)
					rtContent_H.anchoredPosition = new Vector2 (rtContent_H.anchoredPosition.x, 0f);
			}
			//标题栏列随内容垂直滚动
			gmePanelTableTop_H.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-80f, rtContent_H.anchoredPosition.y);
		}
		// DealPanelVLine destroys and recreates all vertical ruling lines on every call, and this
		// happens each frame.
		DealPanelVLine ();
		DealTopBottomLine ();
	}
	/// <summary>
	/// Clears the selection on every line of the "g" content and resets each background to a dark
	/// grey at about half opacity (36/255 RGB, 128/255 alpha).
	/// </summary>
	public void SelectNull(){
		for (int i = 0; i < gmeTableContent.transform.childCount; i++) {
			gmeTableContent.transform.GetChild (i).gameObject.GetComponent<PanelTableObjectLine_S> ().isSelected = false;
			gmeTableContent.transform.GetChild (i).gameObject.GetComponent<Image> ().color = new Color (36f/255f, 36f/255f, 36f/255f, 128f/255f);
		}
	}
	/// <summary>
	/// Works on the "g" content only. Each line's child index is used as its record index, so the
	/// order of lines must match the order of records in every column.
	/// </summary>
	public void DeleteSelectedLine(){
		for (int i = 0; i < gmeTableContent.transform.childCount; i++) {
			if (gmeTableContent.transform.GetChild (i).gameObject.GetComponent<PanelTableObjectLine_S> ().isSelected) {					
				// The loop stops at the first selected line, so one call removes at most one
				// record.
				DestroyImmediate (gmeTableContent.transform.GetChild (i).gameObject);
				// The same index is removed from every column, which keeps all the columns the
				// same length.
				for (int j = 0; j < labObjTable.columns.Count; j++) {
					labObjTable.columns [j].recordDatas.RemoveAt (i);
				}
				break;
			}
		}
		//修改序号
		for (int m = 0; m < gmeTableContent.transform.childCount; m++) {
			// Lines after the removed one move up by one index. The serial text and each line's
			// stored index are renumbered from 0 so they match their new record positions.
			Lab3D.GetChildGameObjectByName (gmeTableContent.transform.GetChild (m).gameObject, "PanelTableLine_XuHao").GetComponent<Text> ().text = (m + 1).ToString();
			Lab3D.GetChildGameObjectByName (gmeTableContent.transform.GetChild (m).gameObject, "PanelTableLine_XuHao").GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
			gmeTableContent.transform.GetChild (m).GetComponent<PanelTableObjectLine_S> ().index = m;
		}
		// Height is recalculated from the new line count; the width keeps the column formula used
		// in Start.
		gmeTableContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
		//
		DealTopBottomLine ();
		DealPanelVLine ();
	}
	/// <summary>
	/// Empties both layouts and all record lists, then reruns Start. Start also resets the panel's
	/// anchored position and rebuilds the headers.
	/// </summary>
	public void DeleteAllLine(){
		while (gmeTableContent.transform.childCount > 0) 		
			DestroyImmediate (gmeTableContent.transform.GetChild (0).gameObject);
		while (gmeTableContent_H.transform.childCount > 0) 		
			DestroyImmediate (gmeTableContent_H.transform.GetChild (0).gameObject);
		// The columns are kept and only their records are cleared, so the rebuilt table shows
		// headers with no lines.
		for (int i = 0; i < labObjTable.columns.Count; i++) {
			labObjTable.columns [i].recordDatas.Clear ();
		}
		// isStarting is true again during this Start call, so toggles set during the rebuild do
		// not change the records.
		Start ();
	}
	/// <summary>
	/// Sets the checked state of record index in every column, then recolours the matching line or
	/// strip. index must be a valid child position in the active content.
	/// </summary>
	public void ChangeToggle(int index,bool isOn){
		if (isStarting) //确保创建时不修改勾选状态
			return;
		for (int i = 0; i < labObjTable.columns.Count; i++) {
			labObjTable.columns [i].recordDatas [index].isOn = isOn;
		}
		GameObject gmeLine = null;
		// Chooses the content that matches the layout. For any other strType the records are
		// updated but no colours change.
		if (labObjTable.strType == "g") {
			gmeLine = gmeTableContent.transform.GetChild (index).gameObject;
		} else if (labObjTable.strType == "h") {
			gmeLine = gmeTableContent_H.transform.GetChild (index).gameObject;
		} else {
			return;
		}
		// Same recolouring rules as in Start: grey when unchecked, otherwise the serial and data
		// colours are restored.
		for (int i = 0; i < gmeLine.transform.childCount; i++) {
			GameObject gme = gmeLine.transform.GetChild (i).gameObject;
			if (gme.GetComponent<Text> () != null) {
				if (!isOn) {
					gme.GetComponent<Text> ().color = new Color (0.5f, 0.5f, 0.5f);
				} else if (gme.name == "PanelTableLine_XuHao") {
					gme.GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
				} else if (gme.name.StartsWith ("PanelTableLine_TextData_")) {
					string strTemp1 = gme.name.Substring(gme.name.LastIndexOf ("_") + 1, gme.name.Length - gme.name.LastIndexOf ("_") - 1);
					gme.GetComponent<Text> ().color = labObjTable.columns [int.Parse (strTemp1)].ColFont;
				}
			}
		}
	}
	public void OnButtonSettingClick(){
		//唯一性
		GameObject gmePanelGroup = GameObject.Find ("PanelGroup");
		// Only one settings panel may exist under PanelGroup; the search matches by name prefix,
		// and if one is found, the click does nothing.
		GameObject gme = Lab3D.GetChildGameObjectStartsWith (gmePanelGroup, "PanelTableObjectSetting");
		if (gme != null)
			return;
		//创建
		UnityEngine.Object gmeF = Resources.Load ("Prefabs/PanelTableObjectSetting");
		gme = Instantiate (gmeF, Vector3.zero, Quaternion.identity) as GameObject;
		gme.name = "PanelTableObjectSetting";
		gme.transform.SetParent (gmePanelGroup.transform);
		// Uniform scale of PanelFormScaleBase / PanelFormScale on all three axes, so the new panel
		// shrinks when PanelFormScale grows.
		gme.transform.localScale = new Vector3 (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		// Screen.width / 2 uses integer division before conversion, so odd sizes round down by
		// half a pixel.
		gme.transform.position = new Vector3 (Screen.width / 2, Screen.height / 2, 0f);
		// The settings panel gets the same model instance and this panel's object, so its edits
		// apply to this table.
		gme.GetComponent<_PanelTableObjectSetting_S> ().labObjTable = labObjTable;
		gme.GetComponent<_PanelTableObjectSetting_S> ().gmePanelTableObject = gameObject;
	}
	/// <summary>
	/// Appends one record to every column, then adds one matching line or strip to the active
	/// layout without rebuilding the rest.
	/// </summary>
	public void OnButtonRecordClick(){
		GameObject gme = null;
		// After the loop, this holds the new record count, which is both the shown serial number
		// and one more than the new record's index.
		int recordCount = 0;
		//所有列添加一行，并代入BL值
		for (int d = 0; d < labObjTable.columns.Count; d++) {
			// Each column's new value comes from the LabProgram.BLs entry named by its strBLName.
			LabObjectTable.Column.RecordData c = new LabObjectTable.Column.RecordData ();
			int iBLIndex = LabProgram.NameToIndex (labObjTable.columns [d].strBLName);
			float fBLValue;
			// A missing name (index -1) or a strValue that does not parse as a float both store 0.
			if (iBLIndex != -1 && float.TryParse (LabProgram.BLs [iBLIndex].strValue, out fBLValue)) {
				c.fData = fBLValue;
			} else {
				c.fData = 0;
			}
			// New records always start checked, which matches the toggle set on the new line
			// below.
			c.isOn = true;
			labObjTable.columns [d].recordDatas.Add (c);
			// Taken from column 0, after its record is added; this relies on every column having
			// the same record count.
			if (d == 0)
				recordCount = labObjTable.columns [0].recordDatas.Count;//所有列行数相等
		}
		if (labObjTable.strType == "g") {
			//新增行
			UnityEngine.Object gmeLine = Resources.Load ("Prefabs/PanelTableLine_Text");
			gme = Instantiate (gmeLine, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			// Named and indexed by the new last record index, following the same pattern Start
			// uses.
			gme.name = "PanelTableLine_Text" + (labObjTable.columns [0].recordDatas.Count-1);
			gme.transform.SetParent (gmeTableContent.transform);
			gme.transform.localScale = new Vector3 (1f, 1f, 1f);
			PanelTableObjectLine_S ptoL = gme.GetComponent<PanelTableObjectLine_S> ();
			ptoL.gmeContent = this.gameObject;
			ptoL.index = labObjTable.columns[0].recordDatas.Count-1;
			ptoL.labObjTable = labObjTable;
			if (labObjTable.isDrawLine) {
				Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
			} else {
				Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
			}
			Lab3D.GetChildGameObjectByName(gme, "PanelTableLine_Select").GetComponent<Toggle> ().isOn = true;
			// With two records already present, recordCount is 3: the serial shows "3" and the
			// data cells read record index 2.
			Lab3D.GetChildGameObjectByName(gme, "PanelTableLine_XuHao").GetComponent<Text> ().text = recordCount.ToString();
			Lab3D.GetChildGameObjectByName(gme, "PanelTableLine_XuHao").GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
			Lab3D.GetChildGameObjectByName(gme, "PanelTableLine_XuHaoBG").GetComponent<Image> ().color = labObjTable.ColXuHaoBG;
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				UnityEngine.Object gmeText = Resources.Load ("Prefabs/PanelTableLine_PreText");
				GameObject gmePreText = Instantiate (gmeText, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmePreText.name = "PanelTableLine_PreText" + i;
				gmePreText.transform.SetParent (gme.transform);
				gmePreText.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmePreText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (55 + i * 65, -10.5f);
				gmePreText.GetComponent<Image> ().color = labObjTable.columns [i].ColBG;

				UnityEngine.Object gmeData = Resources.Load ("Prefabs/PanelTableLine_TextData");
				GameObject gmeTextData = Instantiate (gmeData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmeTextData.name = "PanelTableLine_TextData_" + i;
				gmeTextData.transform.SetParent (gme.transform);
				gmeTextData.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmeTextData.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (55 + i * 65, -10f);
				// New cells are formatted with Lab3D.strNumberRule, unlike the cells built in
				// Start.
				gmeTextData.GetComponent<Text> ().text = labObjTable.columns [i].recordDatas [recordCount-1].fData.ToString(Lab3D.strNumberRule);

				PanelTableLine_TextData_S ptlT = gmeTextData.GetComponent<PanelTableLine_TextData_S> ();
				ptlT.gmeTableLine = gme;
				ptlT.iRow = recordCount-1;
				ptlT.iCol = i;
				ptlT.labObjTable = labObjTable;
				gmeTextData.GetComponent<Text> ().color = labObjTable.columns [i].ColFont;
			}
			// Only the height grows; the grid cell size is unchanged because the column count is
			// the same.
			gmeTableContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
		} else if (labObjTable.strType == "h") {
			//新增列
			UnityEngine.Object gmeLine = Resources.Load ("Prefabs/PanelTableLineH");
			gme = Instantiate (gmeLine, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			// Same steps as the "g" branch, but builds a strip, using the strip positions and
			// sizes from Start.
			gme.name = "PanelTableLineH" + (labObjTable.columns [0].recordDatas.Count-1);
			gme.transform.SetParent (gmeTableContent_H.transform);
			gme.transform.localScale = new Vector3 (1f, 1f, 1f);
			PanelTableObjectLine_S ptoL = gme.GetComponent<PanelTableObjectLine_S> ();
			ptoL.gmeContent = this.gameObject;
			ptoL.index = labObjTable.columns[0].recordDatas.Count-1;
			ptoL.labObjTable = labObjTable;
			if (labObjTable.isDrawLine) {
				Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
			} else {
				Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_Line").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
			}
			// No colouring pass is needed, because the new record is checked and its texts already
			// have their configured colours.
			Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_Select").GetComponent<Toggle> ().isOn = true;
			Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_XuHao").GetComponent<Text> ().text = recordCount.ToString();
			Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_XuHao").GetComponent<Text> ().color = labObjTable.ColXuHaoFont;
			Lab3D.GetChildGameObjectByName (gme, "PanelTableLine_XuHaoBG").GetComponent<Image> ().color = labObjTable.ColXuHaoBG;
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				UnityEngine.Object gmeText = Resources.Load ("Prefabs/PanelTableLine_PreText");
				GameObject gmePreText = Instantiate (gmeText, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmePreText.name = "PanelTableLine_PreText" + i;
				gmePreText.transform.SetParent (gme.transform);
				gmePreText.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmePreText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -19.5f * (i + 1) - 10.5f);
				gmePreText.GetComponent<Image> ().color = labObjTable.columns [i].ColBG;

				UnityEngine.Object gmeData = Resources.Load ("Prefabs/PanelTableLine_TextData");
				GameObject gmeTextData = Instantiate (gmeData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gmeTextData.name = "PanelTableLine_TextData_" + i;
				gmeTextData.transform.SetParent (gme.transform);
				gmeTextData.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmeTextData.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -19.5f * (i + 1) - 10f);
				gmeTextData.GetComponent<Text> ().text = labObjTable.columns [i].recordDatas [recordCount-1].fData.ToString(Lab3D.strNumberRule);

				PanelTableLine_TextData_S ptlT = gmeTextData.GetComponent<PanelTableLine_TextData_S> ();
				ptlT.gmeTableLine = gme;
				ptlT.iRow = recordCount-1;
				ptlT.iCol = i;
				ptlT.labObjTable = labObjTable;
				gmeTextData.GetComponent<Text> ().color = labObjTable.columns [i].ColFont;
			}
			// Width grows by 65 for the new strip. Cell size is set again with the same value
			// Start used.
			gmeTableContent_H.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gmeTableContent_H.transform.childCount * 65f, (labObjTable.columns.Count + 1) * 19.5f);
			gmeTableContent_H.GetComponent<GridLayoutGroup> ().cellSize = new Vector2 (65f, (labObjTable.columns.Count + 1) * 19.5f);
		}
		//常规更新
		DealTopBottomLine ();
		DealPanelVLine ();
	}
	//
	public void OnButtonCopyClick(){//全选复制
		// Builds tab-separated text with one line per record and copies it to the system clipboard
		// through Unity's TextEditor.
		TextEditor te = new TextEditor();
		te.text = string.Empty;
		// With no columns the text stays empty, and an empty string is copied.
		if (labObjTable.columns.Count > 0) {
			//标题行
			te.text += "No.\t";
			// The header line is "No." followed by each column's strShowName, tab-separated with
			// no trailing tab.
			for (int i = 0; i < labObjTable.columns.Count; i++) {
				if (i != labObjTable.columns.Count - 1) {
					te.text += labObjTable.columns [i].strShowName + "\t";
				} else {					
					te.text += labObjTable.columns [i].strShowName;
				}
			}
			te.text += "\n";
			//数据行
			for (int i = 0; i < labObjTable.columns[0].recordDatas.Count; i++) {
				// Each data line starts with its 1-based serial. With columns A and B and one
				// record, the text is "No.\tA\tB\n1\t" plus the two values split by a tab.
				te.text += (i + 1) + "\t";
				for (int j = 0; j < labObjTable.columns.Count; j++) {
					if (j != labObjTable.columns.Count - 1) {
						te.text += labObjTable.columns [j].recordDatas [i].fData.ToString(Lab3D.strNumberRule) + "\t";
					} else {					
						te.text += labObjTable.columns [j].recordDatas [i].fData.ToString(Lab3D.strNumberRule);
					}
				}
				// A newline goes after every data line except the last, so the copied text has no
				// trailing newline.
				if (i != labObjTable.columns [0].recordDatas.Count - 1)
					te.text += "\n";//每行末
			}
		}
		// OnFocus selects the whole text, so Copy places all of it on the clipboard.
		te.OnFocus ();
		te.Copy ();
	}
	void OnDestroy(){
		// Removes the model registered in Awake from the shared list.
		Lab3D.labObjs.Remove (labObjTable);
	}
	//标题栏上下划线
	void DealTopBottomLine(){
		// Draws or hides the horizontal lines of the "g" layout and the vertical edge lines of the
		// "h" layout. Lines that are not wanted are moved out of view instead of being turned off.
		if (labObjTable.strType == "g") {
			if (labObjTable.isDrawLine) {
				// The bottom line spans the content width and sits at the content's bottom edge.
				gmePanelBottomLine.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gmeTableContent.GetComponent<RectTransform> ().rect.width, 1);
				Vector2 v2 = gmeTableContent.GetComponent<RectTransform> ().anchoredPosition;
				// Example: content y 0 and height 78 give -78. With height 300, y 20 and a
				// viewport 150 tall, -320 is capped to -150, so the line stays on the viewport's
				// lower edge.
				float f1 = -(v2.y + gmeTableContent.GetComponent<RectTransform> ().rect.height);
				if (f1 < -gmeViewPort.GetComponent<RectTransform> ().rect.height)
					f1 = -gmeViewPort.GetComponent<RectTransform> ().rect.height;
				gmePanelBottomLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (gmeTableContent.GetComponent<RectTransform> ().anchoredPosition.x, f1);
				gmePanelBottomLine.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

				gmePanelTopLine.GetComponent<RectTransform> ().sizeDelta = new Vector2 (gmeTableContent.GetComponent<RectTransform> ().rect.width, 1);
				// The top line is fixed at y 30 and follows the content's horizontal scroll.
				gmePanelTopLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (gmeTableContent.GetComponent<RectTransform> ().anchoredPosition.x, 30f);
				gmePanelTopLine.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
			} else {
				// Line hidden by moving it to (0, 100) instead of turning it off.
				gmePanelBottomLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 100f);
				gmePanelTopLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 100f);
			}
			// The "h" layout's lines are always moved out of view in the "g" layout.
			gmePanelBottomLine_H.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
			gmePanelBottomLine_H1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
			gmePanelBottomLine_H2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
		} else if (labObjTable.strType == "h") {
			if (labObjTable.isDrawLine) {
				// Each vertical line's length is content y + content height, so it shortens as the
				// content scrolls up.
				gmePanelBottomLine_H.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1f, gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform> ().rect.height);
				gmePanelBottomLine_H.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 0f);
				gmePanelBottomLine_H.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

				gmePanelBottomLine_H1.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1f, gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform> ().rect.height);
				// This line sits at x -79.5, on the header column's left side, since the header
				// sits at x -80.
				gmePanelBottomLine_H1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-79.5f, 0);
				gmePanelBottomLine_H1.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

				gmePanelBottomLine_H2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1f, gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform> ().rect.height);
				// The closing line follows the right edge of the last strip: content x + content
				// width.
				gmePanelBottomLine_H2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition.x+ gmeTableContent_H.GetComponent<RectTransform> ().rect.width, 0);
				gmePanelBottomLine_H2.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
			} else {
				gmePanelBottomLine_H.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
				gmePanelBottomLine_H1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
				gmePanelBottomLine_H2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100f, 0f);
			}
			// The "g" layout's horizontal lines are always moved out of view in the "h" layout.
			gmePanelBottomLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 100f);
			gmePanelTopLine.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, 100f);
		}
	}
	//列分割线
	void DealPanelVLine(){
		// Every call starts by destroying all previously made lines. DestroyImmediate is used so
		// the while loops end, for the same reason as in Start.
		while (gmePanelVLines.transform.childCount > 0)
			DestroyImmediate (gmePanelVLines.transform.GetChild (0).gameObject);
		while (gmePanelVLines_H.transform.childCount > 0)
			DestroyImmediate (gmePanelVLines_H.transform.GetChild (0).gameObject);
		// If isDrawLine is false, nothing is redrawn, and the lines stay cleared.
		if (labObjTable.strType == "g") {
			if (!labObjTable.isDrawLine)
				return;
			// The 30 covers the header band and each line adds 19.5: 4 lines give 30 + 78 = 108.
			float fHeight = 30f + gmeTableContent.transform.childCount * 19.5f;
			float fWidth = 0.8f;
			//不超过遮罩高度
			if (fHeight - 30f > gmeScrollView.GetComponent<RectTransform> ().rect.height)
				fHeight = 30f + gmeScrollView.GetComponent<RectTransform> ().rect.height;
			//序号列左侧
			GameObject gmeV = Instantiate (gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
			// The copy is first given the original's rotation and then parented; scale is reset to
			// 1 after parenting.
			gmeV.transform.SetParent (gmePanelVLines.transform);
			gmeV.transform.localScale = new Vector3 (1f, 1f, 1f);
			gmeV.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r*0.8f, labObjTable.ColTitleFont.g*0.8f, labObjTable.ColTitleFont.b*0.8f, labObjTable.ColTitleFont.a);
			gmeV.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fWidth, fHeight);
			// The first line marks the left edge of the serial column and follows the content's
			// horizontal scroll.
			gmeV.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (gmeTableContent.GetComponent<RectTransform> ().anchoredPosition.x, 30f);
			//各数据列右侧
			for (int i = 0; i <= labObjTable.columns.Count; i++) {
				// Makes columns.Count + 1 more lines at 55 + 65*i. With 3 columns they fall at 55,
				// 120, 185 and 250, matching the cell starts and the content's right edge.
				gmeV = Instantiate (gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
				gmeV.transform.SetParent (gmePanelVLines.transform);
				gmeV.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmeV.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r*0.8f, labObjTable.ColTitleFont.g*0.8f, labObjTable.ColTitleFont.b*0.8f, labObjTable.ColTitleFont.a);
				gmeV.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fWidth, fHeight);
				gmeV.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (55 + 65 * i + gmeTableContent.GetComponent<RectTransform> ().anchoredPosition.x, 30f);
			}
		} else if (labObjTable.strType == "h") {
			if (!labObjTable.isDrawLine)
				return;
			// The 80 covers the header column and each strip adds 65. The cap below compares
			// against gmeScrollView's width.
			float fLength = 80f + gmeTableContent_H.transform.childCount * 65f;
			float fThick = 0.8f;
			//不超过遮罩宽度
			if (fLength - 80f > gmeScrollView.GetComponent<RectTransform> ().rect.width)
				fLength = 80f + gmeScrollView.GetComponent<RectTransform> ().rect.width;
			//标题行上方及各数据行下方
			for (int i = 0; i <= labObjTable.columns.Count + 1; i++) {
				// Makes columns.Count + 2 horizontal lines at y = -19.5*i plus the content's y.
				// With 3 columns they fall at 0, -19.5, -39, -58.5 and -78, framing the serial
				// band and each column band.
				GameObject gmeV = Instantiate (gmePanelVLineSource_H, Vector3.zero, gmePanelVLineSource_H.transform.rotation);
				gmeV.transform.SetParent (gmePanelVLines_H.transform);
				gmeV.transform.localScale = new Vector3 (1f, 1f, 1f);
				gmeV.GetComponent<Image> ().color = new Color (labObjTable.ColTitleFont.r*0.8f, labObjTable.ColTitleFont.g*0.8f, labObjTable.ColTitleFont.b*0.8f, labObjTable.ColTitleFont.a);
				gmeV.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fThick, fLength);
				// x stays at -80, so each line starts at the header column's edge and extends
				// across the strips.
				gmeV.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-80f, -19.5f * i + gmeTableContent_H.GetComponent<RectTransform> ().anchoredPosition.y);
			}
		}
	}
}
