/*
 * Provides a Unity settings panel that edits one selected LabObject2DSlider. Start finds the
 * object through Lab3D.lastSelectedGmeObjName, copies its fields into the panel's inputs, images,
 * dropdowns, slider and toggle, and rebuilds the link and BL dropdowns from Lab3D.labObjs and
 * LabProgram.BLs. The color click handlers hand an image and its current color to
 * CameraMain_S.ShowColorBox. OnApply validates the numeric texts, writes every value back,
 * recomputes the text position from the chosen link and sets isChanged. OnOkClick closes the panel
 * only when OnApply reports success through isApplyOK.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

// This class is only used by function of modify LabObject2DSlider object. 
public class _Panel2DSliderObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// The object being edited; it stays null when the selected object is not a LabObject2DSlider.
    /// </summary>
    private LabObject2DSlider labObj2DSlider;
    /// <summary>
    /// Its localScale converts world-space offsets into canvas units when OnApply computes
    /// textPosition.
    /// </summary>
    private GameObject gmeCanvasMain;

    public InputField inputFieldLength;
    public InputField inputFieldR;
    public InputField inputFieldLeftData;
    public InputField inputFieldRightData;
    public Image imageLeftColor;
    public Image imageRightColor;
    public Image imageHandleColor;
    public Image imageRectColor;
    public Dropdown dropDownPutType;
    public Text textTitle;
    public InputField inputFieldNotes;
    public Image imageTextColor;
    public Image imageBGColor;
    public Image imageTextShadowColor;
    public Slider sliderShadowDeep;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public InputField inputFieldDistance;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;
    public Dropdown dropDownBL;

    /// <summary>
    /// Reset to false at the start of every OnApply and set true only after all writes finish, or
    /// when there is no object to edit; OnOkClick reads it right after calling OnApply.
    /// </summary>
    private Boolean isApplyOK = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
	{
		gmeCanvasMain = GameObject.Find("CanvasMain");
		if (gmeCanvasMain == null)
		{
			Debug.LogError("-");
		}
		// The 'as' cast yields null for any other object type, and Start then returns early,
		// leaving the controls at their designer defaults.
		labObj2DSlider = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DSlider;
		if (labObj2DSlider == null)
		{
			return;
		}
		// Turns off the Outline component on the slider's game object, which is assumed to exist.
		labObj2DSlider.gmeObj.GetComponent<Outline>().enabled = false;
		inputFieldLength.text = labObj2DSlider.fLength.ToString("0.00");
		inputFieldR.text = labObj2DSlider.fR.ToString("0.00");
		// Min and max use Lab3D.strNumberRule, while length and R are shown with two decimals.
		inputFieldLeftData.text = labObj2DSlider.fMin.ToString(Lab3D.strNumberRule);
		inputFieldRightData.text = labObj2DSlider.fMax.ToString(Lab3D.strNumberRule);
		imageLeftColor.color = labObj2DSlider.colFill;
		imageRightColor.color = labObj2DSlider.colBG;
		imageHandleColor.color = labObj2DSlider.colHandle;
		imageRectColor.color = labObj2DSlider.colRect;
		dropDownPutType.value = labObj2DSlider.iPutType;
		textTitle.text = labObj2DSlider.showName;
		inputFieldNotes.text = labObj2DSlider.strHandleText;
		imageTextColor.color = labObj2DSlider.textColor;
		imageBGColor.color = labObj2DSlider.textBGColor;
		imageTextShadowColor.color = labObj2DSlider.textShadowColor;
		// The slider holds the cube root of the shadow depth, and OnApply cubes it back:
		// fShadowDeep 8 shows as 2, and 2*2*2 restores 8.
		sliderShadowDeep.value = Mathf.Pow(labObj2DSlider.fShadowDeep, 0.333333343f);

		// The font is matched by exact option text; if nothing matches, the dropdown keeps its
		// current value.
		for (int i = 0; i < dropDownFontName.options.Count; i++)
		{
			if (dropDownFontName.options[i].text == labObj2DSlider.textFont)
			{
				dropDownFontName.value = i;
				break;
			}
		}
		for (int i = 0; i < dropDownFontStyle.options.Count; i++)
		{
			if (dropDownFontStyle.options[i].text == labObj2DSlider.textFontStyle)
			{
				dropDownFontStyle.value = i;
				break;
			}
		}

		inputFieldFontSize.text = labObj2DSlider.textSize.ToString("0");
		inputFieldDistance.text = labObj2DSlider.vctHandleRelation.y.ToString("0.00");

		// Option 0 is "None", followed by the showName of every other lab object. Skipping the
		// edited object shifts the indices away from Lab3D.labObjs, so the link is stored and
		// resolved by show name.
		dropDownRelativeType.options.Clear();
		Dropdown.OptionData optionData = new Dropdown.OptionData();
		optionData.text = "None";
		dropDownRelativeType.options.Add(optionData);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] == labObj2DSlider)
			{
				continue;
			}
			optionData = new Dropdown.OptionData();
			optionData.text = Lab3D.labObjs[i].showName;
			dropDownRelativeType.options.Add(optionData);
		}
		dropDownRelativeType.value = 0;
		// The first option whose text equals the link's showName is chosen, so duplicate show
		// names select the earliest one.
		if (labObj2DSlider.labObjTextLink != null)
		{
			for (int i = 0; i < dropDownRelativeType.options.Count; i++)
			{
				if (dropDownRelativeType.options[i].text == labObj2DSlider.labObjTextLink.showName)
				{
					dropDownRelativeType.value = i;
					break;
				}
			}
		}

		toggleIsTextPositionLock.isOn = labObj2DSlider.isTextPositionLock;

		// Index 0 is "(None)", and BL i appears at index i + 1. The caption is set by hand to
		// match each value set here.
		dropDownBL.options.Clear();
		Dropdown.OptionData optionDataBL = new Dropdown.OptionData();
		optionDataBL.text = "(None)";
		dropDownBL.options.Add(optionDataBL);
		dropDownBL.value = 0;
		dropDownBL.captionText.text = dropDownBL.options[dropDownBL.value].text;
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			optionDataBL = new Dropdown.OptionData();
			optionDataBL.text = LabProgram.BLs[i].name;
			dropDownBL.options.Add(optionDataBL);
			// There is no break, so when several BLs share the stored name, the last one is
			// selected.
			if (labObj2DSlider.strBL == LabProgram.BLs[i].name)
			{
				dropDownBL.value = i + 1;
				dropDownBL.captionText.text = dropDownBL.options[i + 1].text;
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageLeftColorClick()
	{
		// The same pattern repeats in every color handler: find CameraMain by name and open the
		// color box with the image's game object and current color. OnApply later stores whatever
		// color the image holds at that moment.
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageLeftColor.gameObject, imageLeftColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageRightColorClick()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageRightColor.gameObject, imageRightColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageHandleColorClick()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageHandleColor.gameObject, imageHandleColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageRectColorClick()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageRectColor.gameObject, imageRectColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageTextColorClick()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageTextGBColorClick()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageShadowColor()
	{
		CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
		cameraMain.ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnOkClick()
	{
		// OnApply leaves isApplyOK false when validation fails, which keeps the panel open so the
		// user can correct the field.
		OnApply();
		if (isApplyOK)
		{
			Destroy(gameObject);
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApply()
	{
		isApplyOK = false;
		float value = 0f;
		// With nothing to edit, success is reported so OK just closes the panel.
		if (labObj2DSlider == null)
		{
			isApplyOK = true;
			return;
		}

		// Checks run in order, and the first failure shows an alert on that field and returns
		// before any write, leaving the object untouched. The ranges are: length 20–3000, R 5–300,
		// font size 5–100, distance −3000–3000. Min and max only need to parse, and their order is
		// not checked.
		if (!float.TryParse(inputFieldLength.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", ".....", 0, inputFieldLength);
			return;
		}
		if (value < 20f || value > 3000f)
		{
			Lab3D.ShowMessageBox("Alert", "......", 0, inputFieldLength);
			return;
		}
		if (!float.TryParse(inputFieldR.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", "........", 0, inputFieldR);
			return;
		}
		if (value < 5f || value > 300f)
		{
			Lab3D.ShowMessageBox("Alert", ".........", 0, inputFieldR);
			return;
		}
		if (!float.TryParse(inputFieldLeftData.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", "....", 0, inputFieldLeftData);
			return;
		}
		if (!float.TryParse(inputFieldRightData.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", "...", 0, inputFieldRightData);
			return;
		}
		if (!float.TryParse(inputFieldFontSize.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", "..........", 0, inputFieldFontSize);
			return;
		}
		if (value < 5f || value > 100f)
		{
			Lab3D.ShowMessageBox("Alert", "...........", 0, inputFieldFontSize);
			return;
		}
		if (!float.TryParse(inputFieldDistance.text, out value))
		{
			Lab3D.ShowMessageBox("Alert", ".", 0, inputFieldDistance);
			return;
		}
		if (value < -3000f || value > 3000f)
		{
			Lab3D.ShowMessageBox("Alert", "..", 0, inputFieldDistance);
			return;
		}

		// The texts are parsed again; each already passed TryParse, so float.Parse succeeds here.
		labObj2DSlider.fLength = float.Parse(inputFieldLength.text);
		labObj2DSlider.fR = float.Parse(inputFieldR.text);
		labObj2DSlider.fMin = float.Parse(inputFieldLeftData.text);
		labObj2DSlider.fMax = float.Parse(inputFieldRightData.text);
		labObj2DSlider.colFill = imageLeftColor.color;
		labObj2DSlider.colBG = imageRightColor.color;
		labObj2DSlider.colHandle = imageHandleColor.color;
		labObj2DSlider.colRect = imageRectColor.color;
		labObj2DSlider.iPutType = dropDownPutType.value;
		labObj2DSlider.strHandleText = inputFieldNotes.text;
		labObj2DSlider.textColor = imageTextColor.color;
		labObj2DSlider.textBGColor = imageBGColor.color;
		labObj2DSlider.textShadowColor = imageTextShadowColor.color;
		labObj2DSlider.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
		labObj2DSlider.textFont = dropDownFontName.options[dropDownFontName.value].text;
		labObj2DSlider.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
		labObj2DSlider.textSize = float.Parse(inputFieldFontSize.text);
		// Only the vertical distance can be edited; x and z are always reset to 0.
		labObj2DSlider.vctHandleRelation = new Vector3(0f, float.Parse(inputFieldDistance.text), 0f);
		labObj2DSlider.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;

		// The check compares text, so a lab object whose showName is literally "None" is also
		// treated as having no link.
		if (labObj2DSlider.strTextLinkOtherObjectShowName == "None")
		{
			labObj2DSlider.textPosition = (Vector2)labObj2DSlider.gmeObj.transform.position;
			labObj2DSlider.labObjTextLink = null;
		}
		else
		{
			// If no object has this show name, the link becomes null and textPosition keeps its
			// previous value.
			labObj2DSlider.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DSlider.strTextLinkOtherObjectShowName);
			if (labObj2DSlider.labObjTextLink != null)
			{
				string linkName = labObj2DSlider.labObjTextLink.gmeObj.name;
				// For a link whose name starts with one of these prefixes, the offset between the
				// two world positions is divided per axis by the canvas scale. For example, link x
				// 500, own x 300 and scale 0.5 give a textPosition x of 400.
				if (linkName.StartsWith("LabObjectTable") || linkName.StartsWith("LabObjectCurve") || linkName.StartsWith("-") || linkName.StartsWith("-"))
				{
					Vector3 linkPosition = labObj2DSlider.labObjTextLink.gmeObj.transform.position;
					Vector3 ownPosition = labObj2DSlider.gmeObj.transform.position;
					Vector3 localScale = gmeCanvasMain.transform.localScale;
					labObj2DSlider.textPosition = new Vector2((linkPosition.x - ownPosition.x) / localScale.x, (linkPosition.y - ownPosition.y) / localScale.y);
				}
				else
				{
					// Otherwise the link is projected to screen pixels by the main camera. The
					// slider's transform position is then subtracted as a Vector2, and both axes
					// are divided by the canvas x scale only.
					Vector2 screenPosition = Camera.main.WorldToScreenPoint(labObj2DSlider.labObjTextLink.gmeObj.transform.position);
					Vector2 offset = screenPosition - (Vector2)labObj2DSlider.gmeObj.transform.position;
					Vector3 localScale = gmeCanvasMain.transform.localScale;
					labObj2DSlider.textPosition = offset / localScale.x;
				}
			}
		}

		labObj2DSlider.isTextPositionLock = toggleIsTextPositionLock.isOn;
		// Index 0 ("(None)") is stored as an empty string; any other choice stores the caption
		// text that Start kept in sync.
		if (dropDownBL.value != 0)
		{
			labObj2DSlider.strBL = dropDownBL.captionText.text;
		}
		else
		{
			labObj2DSlider.strBL = string.Empty;
		}
		// This is set only after every field has been written, so a failed validation never marks
		// the object as changed.
		labObj2DSlider.isChanged = true;
		isApplyOK = true;
	}
}
