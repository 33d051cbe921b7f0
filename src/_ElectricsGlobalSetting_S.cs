/*
 * Settings window for the electrics lab that loads shared values from ElectricsCommon and Lab3D
 * into its controls in Start and writes them back only in OnOK. Class-summary edits go into a
 * private DiscoveryNotes copy, so OnCancel discards them by destroying the window. The six text
 * fields share one notes box: each OnInputFieldTextNDown shows the matching panel and loads that
 * field's notes. OnNotesEndEdit then stores the box's text into the slot whose panel is active.
 * Two tab buttons switch between the base panel and the blackboard panel and recolour themselves
 * to mark the active tab.
 */
using UnityEngine;
using UnityEngine.UI;

//电流课程背板全局设置窗体
public class _ElectricsGlobalSetting_S : MonoBehaviour 
{
	//变量
	public GameObject  gmePanelBase;
	public GameObject  gmePanelBlackboard;
	public GameObject  gmeButtonBase;
	public GameObject  gmeButtonBlackboard;
	public Dropdown    dropdownBackgroundType;
	public Image 	   imageColBackground;
	public Image 	   imageColDesktop;
	public InputField  inputfiledNumberRule;
	public Slider 	   sliderWidthWire;
	public Image 	   imageColWire;
	public Image 	   imageColDirectI;
	public Image 	   imageColDirectDZ;
	public InputField  inputfieldDirectIMax;
	public InputField  inputfieldDirectIMin;
	public InputField  inputFieldText;
	public InputField  inputFieldText1;
	public InputField  inputFieldText2;
	public InputField  inputFieldText3;
	public InputField  inputFieldText4;
	public InputField  inputFieldText5;
	public InputField  inputFieldText6;
	public InputField  inputFieldTextNotes;
	public Toggle 	   ToggleIsShowLine;
	/// <summary>
	/// Panels 1 to 6 mark which summary text field is selected; Start and every
	/// OnInputFieldTextNDown leave exactly one of them active, and OnNotesEndEdit relies on that.
	/// </summary>
	public GameObject  gmePanel1;
	public GameObject  gmePanel2;
	public GameObject  gmePanel3;
	public GameObject  gmePanel4;
	public GameObject  gmePanel5;
	public GameObject  gmePanel6;
	public GameObject  gmePanelLine;

	/// <summary>
	/// Working copy of the summary data; ElectricsCommon.discoveryNotes changes only when OnOK
	/// copies this back.
	/// </summary>
	DiscoveryNotes     discoveryNotes;

	//开始
	void Start()
	{
		//初始化课堂小结数据
		discoveryNotes = new DiscoveryNotes();
		// Copying rather than sharing the reference keeps edits local until OnOK.
		discoveryNotes.Copy(ElectricsCommon.discoveryNotes);

		//初始化各个控件
		inputFieldText.text  = discoveryNotes.strTitle;
		inputFieldText1.text = discoveryNotes.strText1;
		inputFieldText2.text = discoveryNotes.strText2;
		inputFieldText3.text = discoveryNotes.strText3;
		inputFieldText4.text = discoveryNotes.strText4;
		inputFieldText5.text = discoveryNotes.strText5;
		inputFieldText6.text = discoveryNotes.strText6;
		inputFieldTextNotes.text = discoveryNotes.strText1_Notes;

		// The line panel follows the stored flag here, and Update keeps it following the toggle
		// afterwards.
		if(discoveryNotes.isShowLine)
		{
			gmePanelLine.SetActive(true);
			ToggleIsShowLine.isOn = true;
		}
		else
		{
			gmePanelLine.SetActive(false);
			ToggleIsShowLine.isOn = false;
		}

		//初始化相关参数
		if(ElectricsCommon.strBackgroundType == Lab3D.strBackgroundType0)
		{
			// If the stored type matches none of the three strings, the dropdown keeps whatever
			// value it already had.
			dropdownBackgroundType.value = 0;
		}
		else if(ElectricsCommon.strBackgroundType == Lab3D.strBackgroundType1)
		{
			dropdownBackgroundType.value = 1;
		}
		else if(ElectricsCommon.strBackgroundType == Lab3D.strBackgroundType2)
		{
			dropdownBackgroundType.value = 2;
		}

		imageColBackground.color = ElectricsCommon.colBackground;
		imageColDesktop.color = ElectricsCommon.colDesktopColor;
		imageColWire.color = ElectricsCommon.colWire;
		imageColDirectI.color = ElectricsCommon.colDirectI;
		imageColDirectDZ.color = ElectricsCommon.colDirectDZ;

		// The stored rule carries one leading character that is dropped for editing; OnOK puts a
		// "#" back in front, so "#5" shows as "5" and is saved as "#5".
		inputfiledNumberRule.text = Lab3D.strNumberRule.Substring(1, Lab3D.strNumberRule.Length - 1);
		sliderWidthWire.value = ElectricsCommon.fWidthWire;
		inputfieldDirectIMax.text = ElectricsCommon.fMaxDirectI.ToString();
		inputfieldDirectIMin.text = ElectricsCommon.fMinDirectI.ToString();

		gmePanelBase.SetActive(true);
		gmePanelBlackboard.SetActive(false);
		// Panel 1 starts active to match the notes box, which was just loaded with strText1_Notes.
		gmePanel1.SetActive(true);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(false);

	}
	
	//每帧刷新
	void Update () 
	{
		// Runs every frame, so the line panel always mirrors the toggle without a change handler.
		if(ToggleIsShowLine.isOn)
		{
			gmePanelLine.SetActive(true);
		}
		else
		{
			gmePanelLine.SetActive(false);
		}
	}

    public void OnImageBackgroundClick () 
    {
		// The camera object is looked up by name on each click. The swatch object and its current
		// colour go to the colour box, and OnOK later reads the colour back from the swatch image.
		CameraMain_S cameraMain_S = GameObject.Find(Lab3D.strNameCameraMain).GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColBackground.gameObject, imageColBackground.color);
	}

	public void OnImageDesktopClick () 
    {
		CameraMain_S cameraMain_S = GameObject.Find(Lab3D.strNameCameraMain).GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColDesktop.gameObject, imageColDesktop.color);
	}

	public void OnImageWireClick () 
    {
		CameraMain_S cameraMain_S = GameObject.Find(Lab3D.strNameCameraMain).GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColWire.gameObject, imageColWire.color);
	}

	public void OnImageDirectIClick () 
    {
		CameraMain_S cameraMain_S = GameObject.Find(Lab3D.strNameCameraMain).GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColDirectI.gameObject, imageColDirectI.color);
	}

	public void OnImageDirectDZClick () 
    {
		CameraMain_S cameraMain_S = GameObject.Find(Lab3D.strNameCameraMain).GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColDirectDZ.gameObject, imageColDirectDZ.color);
	}

	public void OnCancel()
	{
		// Nothing was written to ElectricsCommon or Lab3D yet, so closing here drops all edits,
		// including notes.
		Destroy(gameObject);
	}

	public void OnOK () 
	{
		//电流限制检查
		float fMaxI = 0.0f;
		if(float.TryParse(inputfieldDirectIMax.text, out fMaxI) == false)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintDirectIMax0, 0, inputfieldDirectIMax);
			return;
		}
		// Zero is rejected as well as negatives, so both limits must be strictly positive.
		if(fMaxI <= 0.0f)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintDirectIMax0, 0, inputfieldDirectIMax);
			return;
		}
		float fMinI = 0.0f;
		if(float.TryParse(inputfieldDirectIMin.text, out fMinI) == false)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintDirectIMin0, 0, inputfieldDirectIMin);
			return;
		}
		if(fMinI <= 0.0f)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintDirectIMin0, 0, inputfieldDirectIMin);
			return;
		}
		// Equal limits pass: max "5" and min "5" is accepted, while min "6" against max "5" shows
		// strMessageHintDirectIMin2.
		if(fMinI > float.Parse(inputfieldDirectIMax.text))
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintDirectIMin2, 0, inputfieldDirectIMin);
			return;
		}

		//数字清单设置检查
		int iNum = 0;
		if(int.TryParse(inputfiledNumberRule.text, out iNum) == false)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintNumOfRule0, 0, inputfiledNumberRule);
			return;
		}
		// Accepts 2 through 7 inclusive; "8" parses but fails here, and this call passes 1 instead
		// of 0 as the third argument.
		if(iNum < 2 || iNum > 7)
		{
			Lab3D.ShowMessageBox(Lab3D.strTitleHint0, Lab3D.strMessageHintNumOfRule0, 1, inputfiledNumberRule);
			return;
		}

		//修改背景色
		if(dropdownBackgroundType.value == 0)
		{
			ElectricsCommon.strBackgroundType = Lab3D.strBackgroundType0;
		}
		else if(dropdownBackgroundType.value == 1)
		{
			ElectricsCommon.strBackgroundType = Lab3D.strBackgroundType1;
		}
		else if(dropdownBackgroundType.value == 2)
		{
			ElectricsCommon.strBackgroundType = Lab3D.strBackgroundType2;
		}

		Color col = imageColBackground.color;

		// The three-argument Color constructor sets alpha to 1, so the background, desktop and
		// wire colours are saved opaque whatever alpha the swatch had. The two current colours
		// below keep their alpha.
		ElectricsCommon.colBackground = new Color(col.r, imageColBackground.color.g, imageColBackground.color.b);

		Color colDesktop = imageColDesktop.color;

		ElectricsCommon.colDesktopColor = new Color(colDesktop.r, imageColDesktop.color.g, imageColDesktop.color.b);

		float fR                   = imageColWire.color.r;    
		ElectricsCommon.colWire    = new Color(fR, imageColWire.color.g, imageColWire.color.b);
		ElectricsCommon.colDirectI = imageColDirectI.color;
		ElectricsCommon.colDirectDZ = imageColDirectDZ.color;
		// Reparsing is safe to rely on here because both texts already passed TryParse above.
		ElectricsCommon.fMaxDirectI = float.Parse(inputfieldDirectIMax.text);
		ElectricsCommon.fMinDirectI = float.Parse(inputfieldDirectIMin.text);
		ElectricsCommon.fWidthWire  = sliderWidthWire.value;

		Lab3D.strNumberRule = "#" + inputfiledNumberRule.text;

		//保存课堂小结数据
		discoveryNotes.strTitle  = inputFieldText.text;
		discoveryNotes.strText1  = inputFieldText1.text;
		discoveryNotes.strText2  = inputFieldText2.text;
		discoveryNotes.strText3  = inputFieldText3.text;
		discoveryNotes.strText4  = inputFieldText4.text;
		discoveryNotes.strText5  = inputFieldText5.text;
		discoveryNotes.strText6  = inputFieldText6.text;
		if(ToggleIsShowLine.isOn)
		{
			discoveryNotes.isShowLine = true;
		}
		else
		{
			discoveryNotes.isShowLine = false;
		}
		// Copying into the existing shared object keeps every holder of that reference up to date.
		ElectricsCommon.discoveryNotes.Copy(discoveryNotes);

		//找到背板对象
		GameObject gme = GameObject.Find(Lab3D.strNameDiscoveryBlockBoard);
		if(gme != null)
		{
			_PlaneBlackboard_Discovery_S blackboardDiscovery_S = gme.GetComponent<_PlaneBlackboard_Discovery_S>();
			blackboardDiscovery_S.Refresh();
		}
		
		// Runs after all shared values are written, so it sees the new settings.
		Lab3D.UpdatePlayerAndPlayerControl();

		Destroy(gameObject);
	}

	/// <summary>
	/// Selecting a text field makes its panel the only active one and loads that field's notes into
	/// the shared notes box.
	/// </summary>
	public void OnInputFieldText1Down()
	{
		gmePanel1.SetActive(true);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(false);

		inputFieldTextNotes.text = discoveryNotes.strText1_Notes;
	}

	public void OnInputFieldText2Down()
	{
		gmePanel1.SetActive(false);
		gmePanel2.SetActive(true);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(false);

		inputFieldTextNotes.text = discoveryNotes.strText2_Notes;
	}

	public void OnInputFieldText3Down()
	{
		gmePanel1.SetActive(false);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(true);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(false);

		inputFieldTextNotes.text = discoveryNotes.strText3_Notes;
	}

	public void OnInputFieldText4Down()
	{
		gmePanel1.SetActive(false);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(true);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(false);
		
		inputFieldTextNotes.text = discoveryNotes.strText4_Notes;
	}

	public void OnInputFieldText5Down()
	{
		gmePanel1.SetActive(false);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(true);
		gmePanel6.SetActive(false);

		inputFieldTextNotes.text = discoveryNotes.strText5_Notes;
	}

	public void OnInputFieldText6Down()
	{
		gmePanel1.SetActive(false);
		gmePanel2.SetActive(false);
		gmePanel3.SetActive(false);
		gmePanel4.SetActive(false);
		gmePanel5.SetActive(false);
		gmePanel6.SetActive(true);

		inputFieldTextNotes.text = discoveryNotes.strText6_Notes;
	}

	/// <summary>
	/// The first active panel in order 1 to 6 picks the slot that is written. If none is active,
	/// the edit is dropped.
	/// </summary>
	public void OnNotesEndEdit()
	{
		if(gmePanel1.activeSelf == true)
		{
			discoveryNotes.strText1_Notes = inputFieldTextNotes.text;
		}
		else if(gmePanel2.activeSelf == true)
		{
			discoveryNotes.strText2_Notes = inputFieldTextNotes.text;
		}
		else if(gmePanel3.activeSelf == true)
		{
			discoveryNotes.strText3_Notes = inputFieldTextNotes.text;
		}
		else if(gmePanel4.activeSelf == true)
		{
			discoveryNotes.strText4_Notes = inputFieldTextNotes.text;
		}
		else if(gmePanel5.activeSelf == true)
		{
			discoveryNotes.strText5_Notes = inputFieldTextNotes.text;
		}
		else if(gmePanel6.activeSelf == true)
		{
			discoveryNotes.strText6_Notes = inputFieldTextNotes.text;
		}
	}

	/// <summary>
	/// ColorBlock is a struct, so the same local value is set to orange for this button and then
	/// changed to white for the other. The other button therefore receives this button's remaining
	/// ColorBlock settings.
	/// </summary>
	public void OnButtonBaseDown()
	{
		ColorBlock colorBlock = gmeButtonBase.GetComponent<Button>().colors;
        colorBlock.normalColor      = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor = Lab3D.colorOrangeButton;
		gmeButtonBase.GetComponent<Button>().colors = colorBlock;

        colorBlock.normalColor      = UnityEngine.Color.white;
        colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
		gmeButtonBlackboard.GetComponent<Button>().colors = colorBlock;

		gmePanelBase.SetActive(true);
		gmePanelBlackboard.SetActive(false);
	}

	/// <summary>
	/// Mirror of OnButtonBaseDown, with the roles of the two buttons and panels swapped.
	/// </summary>
	public void OnButtonBlackboardDown()
	{
		ColorBlock colorBlock = gmeButtonBlackboard.GetComponent<Button>().colors;
        colorBlock.normalColor      = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor = Lab3D.colorOrangeButton;
		gmeButtonBlackboard.GetComponent<Button>().colors = colorBlock;

        colorBlock.normalColor      = UnityEngine.Color.white;
        colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
		gmeButtonBase.GetComponent<Button>().colors = colorBlock;

		gmePanelBase.SetActive(false);
		gmePanelBlackboard.SetActive(true);
	}
}
