/*
 * Dialog panel that loads the last selected 2D visual lab object into its widgets when it starts,
 * and writes the edited settings back when applied. Start fills the font, text-link and axis
 * dropdowns; index 0 of the link and axis lists is a "none" entry, and OnApply relies on that
 * layout. The colour swatch handlers open a shared colour box for an image, and OnApply later
 * reads the pending colours from those images. OnOkClick runs OnApply and destroys the panel only
 * when isApplyOK comes back true, so a validation failure keeps the dialog open.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DVisualDataObjectSetting_S : MonoBehaviour
{
	/******************************************************************************************************/
	private LabObject2DVisualData labObj2DVisualData;
	/// <summary>
	/// Its localScale turns world-space offsets into canvas units when OnApply computes the linked
	/// text position.
	/// </summary>
	private GameObject gmeCanvasMain;

	public Text			textRectColor;
	public Text   		textControlColor;

	public Image		imageRectColor;
	public Image		imageControlColor;

	public InputField	inputFieldRotation;
	public Text			textTitle;
	public InputField	inputFieldNotes;


	public Image 		imageTextColor;			// 字体颜色

	public Image 		imageBGColor;			// 字体背景颜色

	public Image 		imageTextShadowColor;	// 字体阴影颜色
	public Slider		sliderShadowDeep;

	public Dropdown		dropDownFontName;	// 字体名

	public Dropdown		dropDownFontStyle;	// 字体风格

	public InputField	inputFieldFontSize;	// 字体大小

	public InputField	inputFieldDistanceX;// 文字x轴坐标，相对所指向的框体的中心
	public InputField	inputFieldDistanceY;// 文字y轴坐标，相对所指向的框体的中心

	public Dropdown		dropDownBLX;	// x轴锚定点
	public Dropdown		dropDownGARTERIA;	// y轴锚定点

	public InputField	inputFieldScaleX;
	public InputField	inputFieldScaleY;

	public Dropdown 	dropDownRelativeType;

	public Toggle 		toggleIsTextPositionLock;

	/// <summary>
	/// Result of the last OnApply call; OnOkClick reads it to decide whether to close the panel.
	/// </summary>
	private bool 		isApplyOK;

	/******************************************************************************************************/

	void Start()
	{
		int n;

		gmeCanvasMain = GameObject.Find ("Canvas(_Main)");
		if (gmeCanvasMain == null)
		{
			Debug.LogError ("Canvas(_Main) not found.");
		}

		// The `as` cast yields null when the selected object is another kind of lab object, so the
		// early return leaves every widget with its scene defaults.
		labObj2DVisualData = (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DVisualData);
		if (labObj2DVisualData == null)
		{
			return;
		}

		if (labObj2DVisualData.name.StartsWith (Lab3D.labObjTextPrefix)) 
		{
			textControlColor.text = "控  件  颜  色";
			textRectColor.text    = "矩  形  颜  色";
		}
		else
		{
			textControlColor.text = "控  件  颜  色";
			textRectColor.text    = "矩  形  颜  色";
		}

		imageRectColor.color    = labObj2DVisualData.colRect;
		imageControlColor.color = labObj2DVisualData.colControl;

		inputFieldRotation.text = labObj2DVisualData.eulerAngles0.z.ToString(Lab3D.strNumberRule);

		textTitle.text = labObj2DVisualData.showName;

		inputFieldNotes.text            = labObj2DVisualData.strHandleText;

		imageTextColor.color       = labObj2DVisualData.textColor;

		imageBGColor.color     = labObj2DVisualData.textBGColor;

		imageTextShadowColor.color      = labObj2DVisualData.textShadowColor;

		// The slider shows the cube root of the shadow depth, and OnApply cubes it back, e.g. a
		// depth of 8 shows as 2 and a slider at 0.5 stores 0.125, giving finer control at small
		// depths.
		sliderShadowDeep.value = Mathf.Pow(labObj2DVisualData.fShadowDeep,1.0f/3);

		/// <summary>
		/// 在字体下拉列表中选定当前字体
		/// </summary>
		for (n = 0; n < dropDownFontName.options.Count; n++)
		{
			// Matching is by exact option text; if the stored font is not in the list, the
			// dropdown keeps whatever value it already had.
			if (dropDownFontName.options[n].text == labObj2DVisualData.textFont)
			{
				dropDownFontName.value = n;
				break;
			}
		}

		/// <summary>
		/// 在字体风格下拉列表中选定当前风格
		/// </summary>
		for (n = 0; n < dropDownFontStyle.options.Count; n++)
		{
			if (dropDownFontStyle.options[n].text == labObj2DVisualData.textFontStyle)
			{
				dropDownFontStyle.value = n;
				break;
			}
		}

		// "#0" rounds to a whole number, so a size of 12.6 is shown as "13", and applying without
		// editing stores 13.
		inputFieldFontSize.text = labObj2DVisualData.textSize.ToString("#0");

		inputFieldDistanceX.text  = labObj2DVisualData.vctHandleRelation.x.ToString("#0");
		inputFieldDistanceY.text  = labObj2DVisualData.vctHandleRelation.y.ToString("#0");

		/// <summary>
		/// 将所有的物体名称加进文字选定关联列表
		/// </summary>
		dropDownRelativeType.options.Clear ();

		Dropdown.OptionData item = new Dropdown.OptionData();
		// This entry is always index 0, and OnApply compares the chosen text against this exact
		// string to mean "no link".
		item.text = "(无)";
		dropDownRelativeType.options.Add (item);

		for (n = 0; n < Lab3D.labObjs.Count; n++) 
		{
			// The edited object is left out so it cannot be linked to itself.
			if (Lab3D.labObjs[n] == labObj2DVisualData)
			{
				continue;
			}

			item = new Dropdown.OptionData();

			item.text = Lab3D.labObjs[n].showName ;

			dropDownRelativeType.options.Add (item);
		}

		dropDownRelativeType.value = 0;

		if (labObj2DVisualData.labObjTextLink != null)
		{
			for (n = 0; n < dropDownRelativeType.options.Count; n++)
			{
				// Matching is by show name and the first hit wins, so two objects sharing a show
				// name resolve to the earlier one.
				if (dropDownRelativeType.options[n].text == labObj2DVisualData.labObjTextLink.showName)
				{
					dropDownRelativeType.value = n;
					break;
				}
			}
		}

		toggleIsTextPositionLock.isOn = labObj2DVisualData.isTextPositionLock;

		Dropdown.OptionData item1;

		// 增加x轴的选择项
		dropDownBLX.options.Clear ();

		item1 = new Dropdown.OptionData ();
		item1.text = "无";
		dropDownBLX.options.Add (item1);

		dropDownBLX.value = 0;
		// The caption is set by hand because the options were replaced after the dropdown last
		// drew it.
		dropDownBLX.captionText.text = dropDownBLX.options [dropDownBLX.value].text;

		for (n = 0; n < LabProgram.BLs.Count; n++) 
		{
			item1 = new Dropdown.OptionData ();

			item1.text = LabProgram.BLs [n].name ;

			dropDownBLX.options.Add (item1);

			if (labObj2DVisualData.strBL_x == LabProgram.BLs[n].name)
			{
				// Options are offset by one because of the "无" entry at index 0, e.g. BLs[2] sits
				// at option 3; if several names match, the last match wins.
				dropDownBLX.value = n+1;

				dropDownBLX.captionText.text = dropDownBLX.options [n+1].text;
			}
		}

		inputFieldScaleX.text  = labObj2DVisualData.fScale_x.ToString();

		// 增加y轴的选择项
		dropDownGARTERIA.options.Clear ();

		item1 = new Dropdown.OptionData ();
		item1.text = "无";
		dropDownGARTERIA.options.Add (item1);

		dropDownGARTERIA.value = 0;
		dropDownGARTERIA.captionText.text = dropDownGARTERIA.options [dropDownGARTERIA.value].text;

		for (n = 0; n < LabProgram.BLs.Count ; n++) 
		{
			item1 = new Dropdown.OptionData ();

			item1.text = LabProgram.BLs [n].name;

			dropDownGARTERIA.options.Add (item1);

			if (labObj2DVisualData.strBL_y == LabProgram.BLs[n].name)
			{
				dropDownGARTERIA.value = n+1;

				dropDownGARTERIA.captionText.text = dropDownGARTERIA.options [n+1].text;
			}
		}

		inputFieldScaleY.text  = labObj2DVisualData.fScale_y.ToString();
	}

	// Update is called once per frame
	void Update () 
	{
		
	}


	/// <summary>
	/// 设定矩形颜色
	/// </summary>
	public void OnImageRectColorClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find ("CameraMain").GetComponent<CameraMain_S> ();

		// The swatch image is passed as the target; OnApply later reads the colour back from this
		// image, so the image holds the pending value until apply.
		cameraMain_S.ShowColorBox (imageRectColor.gameObject,imageRectColor.color);
	}


	/// <summary>
	/// 设定控制钮文字颜色
	/// </summary>
	public void OnImageControlColorClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find ("CameraMain").GetComponent<CameraMain_S> ();

		cameraMain_S.ShowColorBox (imageControlColor.gameObject,imageControlColor.color);
	}


	/// <summary>
	/// 设定文字颜色
	/// </summary>
	public void OnImageTextColorClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find ("CameraMain").GetComponent<CameraMain_S> ();

		cameraMain_S.ShowColorBox (imageTextColor.gameObject,imageTextColor.color);
	}

	public void OnImageTextGBColorClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find ("CameraMain").GetComponent<CameraMain_S> ();

		cameraMain_S.ShowColorBox (imageBGColor.gameObject,imageBGColor.color);
	}


	/// <summary>
	/// 设定文字阴影颜色
	/// </summary>
	public void OnImageShadowColor()
	{
		CameraMain_S cameraMain_S = GameObject.Find ("CameraMain").GetComponent<CameraMain_S> ();

		cameraMain_S.ShowColorBox (imageTextShadowColor.gameObject,imageTextShadowColor.color);
	}

	/// <summary>
	/// 应用设定,成功后关闭对话框
	/// </summary>
	public void OnOkClick()
	{
		// OnApply sets isApplyOK, which decides below whether the panel closes.
		OnApply ();

		if (isApplyOK)
		{
			Destroy(gameObject);
		}
	}


	/// <summary>
	/// 确定对话框,设定应用
	/// </summary>
	public void OnApply()
	{
		float fValue;

		// With no object to edit, apply counts as successful so that OK still closes the panel.
		if (labObj2DVisualData == null)
		{
			isApplyOK = true;
			return;
		}
		isApplyOK = false;

		fValue = 0;

		//
		if (!float.TryParse(inputFieldRotation.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "矩形框角度设定无效,它应该是一个数值.", 0,inputFieldRotation);
			return;
		}

		//***********************************************************//
		//文字大小
		if (!float.TryParse(inputFieldFontSize.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字大小,设定必须一个数值.", 0,inputFieldFontSize);
			return;
		}

		// The accepted range is inclusive, so 5 and 100 pass while 4.9 or 101 are rejected.
		if (fValue < 5 || fValue > 100.0f)
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字大小设定超出正常范围.", 0,inputFieldFontSize);
			return;
		}

		//***********************************************************//

		//***********************************************************//
		//水平位移
		if (!float.TryParse(inputFieldDistanceX.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "矩形框水平位移设定无效,它应该是一个数值.", 0,inputFieldDistanceX);
			return;
		}

		//***********************************************************//

		//***********************************************************//
		//垂直位移
		if (!float.TryParse(inputFieldDistanceY.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "矩形框垂直位移设定无效,它应该是一个数值.", 0,inputFieldDistanceY);
			return;
		}

		//***********************************************************//

		//***********************************************************//
		//水平比例
		if (!float.TryParse(inputFieldScaleX.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字的水平比例,设定必须一个数值.", 0,inputFieldScaleX);
			return;
		}

		// A zero scale is rejected with the same message as a non-numeric one.
		if (fValue == 0)
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字的水平比例,设定必须一个数值.", 0,inputFieldScaleX);
			return;
		}

		//***********************************************************//

		//***********************************************************//
		//垂直比例
		if (!float.TryParse(inputFieldScaleY.text, out fValue))
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字的垂直比例,设定必须一个数值.", 0,inputFieldScaleY);
			return;
		}

		if (fValue == 0)
		{
			Lab3D.ShowMessageBox (Lab3D.strMessageTitle, "文字的垂直比例,设定必须一个数值.", 0,inputFieldScaleY);
			return;
		}

		//***********************************************************//

		labObj2DVisualData.colRect          = imageRectColor.color;
		labObj2DVisualData.colControl       = imageControlColor.color;
		// Only the z rotation is kept; x and y are reset to 0. The float.Parse calls here and
		// below reuse text that already passed TryParse above.
		labObj2DVisualData.eulerAngles0 = new Vector3 (0, 0, float.Parse (inputFieldRotation.text));
		labObj2DVisualData.strHandleText            = inputFieldNotes.text;
		labObj2DVisualData.textColor       = imageTextColor.color;
		labObj2DVisualData.textBGColor     = imageBGColor.color;
		labObj2DVisualData.textShadowColor      = imageTextShadowColor.color;
		labObj2DVisualData.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
		labObj2DVisualData.textFont            = dropDownFontName.options[dropDownFontName.value].text;
		labObj2DVisualData.textFontStyle       = dropDownFontStyle.options[dropDownFontStyle.value].text;
		labObj2DVisualData.textSize            = float.Parse(inputFieldFontSize.text);

		labObj2DVisualData.vctHandleRelation = new Vector3 (float.Parse(inputFieldDistanceX.text), float.Parse(inputFieldDistanceY.text), 0);

		// The chosen option text is stored; it is resolved back to an object by show name just
		// below.
		labObj2DVisualData.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;

		//关联物体
		if (labObj2DVisualData.strTextLinkOtherObjectShowName != "(无)")
		{
			labObj2DVisualData.labObjTextLink = Lab3D.FindLabObjectByShowName (labObj2DVisualData.strTextLinkOtherObjectShowName);
			if (labObj2DVisualData.labObjTextLink != null)
			{
				// For tables, curves, points and statistics objects, the offset is the difference
				// of the two world positions divided by the canvas scale per axis, e.g. a target
				// at x 300 and this object at x 100 with canvas scale 0.5 give 400.
				if (labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith ("LabObjectTable")
					|| labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith ("LabObjectCurve")
					|| labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith (Lab3D.labObjPointPrefix)
					|| labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith (Lab3D.labObjDataStatisticsPrefix)) 
				{
					labObj2DVisualData.textPosition = (Vector3)new Vector2 
						((labObj2DVisualData.labObjTextLink.gmeObj.transform.position.x - labObj2DVisualData.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
						 (labObj2DVisualData.labObjTextLink.gmeObj.transform.position.y - labObj2DVisualData.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
				}
				else
				{
					// Any other target is projected from world to screen coordinates first; the
					// offset is then divided by the canvas x scale on both axes.
					Vector2 vctScreen = (Vector2)Camera.main.WorldToScreenPoint (labObj2DVisualData.labObjTextLink.gmeObj.transform.position);

					labObj2DVisualData.textPosition = (Vector3)((vctScreen - (Vector2)labObj2DVisualData.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x);
				}
			}
		}
		else
		{
			// With no link, the text position becomes this object's own position, and the cast
			// through Vector2 drops z.
			labObj2DVisualData.textPosition = (Vector3)(Vector2)labObj2DVisualData.gmeObj.transform.position;
			labObj2DVisualData.labObjTextLink = null;
		}

		labObj2DVisualData.isTextPositionLock = toggleIsTextPositionLock.isOn;

		if (dropDownBLX.value != 0) 
		{
			// The caption text is stored as the axis name; index 0 ("无") stores an empty string
			// instead.
			labObj2DVisualData.strBL_x = dropDownBLX.captionText.text;
		}
		else
		{
			labObj2DVisualData.strBL_x = string.Empty;
		}

		labObj2DVisualData.fScale_x = float.Parse(inputFieldScaleX.text);

		if (dropDownGARTERIA.value != 0) 
		{
			labObj2DVisualData.strBL_y = dropDownGARTERIA.captionText.text;
		}		
		else
		{
			labObj2DVisualData.strBL_y = string.Empty;
		}

		labObj2DVisualData.fScale_y = float.Parse(inputFieldScaleY.text);

		// Marks the object as edited so that code reading isChanged can pick up the new settings.
		labObj2DVisualData.isChanged = true;

		isApplyOK = true;
	}
}
