/*
 * A settings panel for the text of the currently selected lab object. Start finds that object and
 * copies its notes, colours, shadow depth, font, size, line spacing, link target and lock flag
 * into the UI controls. The colour images are edited through CameraMain's colour box. OnApply
 * checks the notes and font size, then writes every control back to the object, including a text
 * offset worked out from any linked object. OnOkClick closes the panel only when OnApply set
 * isApplyOK.
 */
using System;

using Valve.VR;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class _Panel2DTextObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// Object being edited, looked up in Start; null when nothing is selected.
    /// </summary>
    LabObject labObj;

    /// <summary>
    /// Canvas whose local scale converts world or screen offsets into text-position units in
    /// OnApply.
    /// </summary>
    GameObject gmeCanvasMain;

    public Text textTitle;

    public InputField inputFieldNotes;
    
    public Image imageTextColor;
    public Image imageBGColor;
    public Image imageTextShadowColor;
    public Slider sliderShadowDeep;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;

    public InputField inputFieldFontSize;
    public Slider sliderLineSpace;

    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;

    /// <summary>
    /// Cleared at each validated OnApply and set only when all values were written, so OnOkClick
    /// knows whether to close the panel.
    /// </summary>
    bool isApplyOK = false;

	// Use this for initialization
	void Start ()
    {
        // find max set object fix-point
        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
            Debug.LogError("Can't find object fix-point['CanvasMain']!");

        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        // Without a selected object the controls keep their defaults, and OnApply writes nothing.
        if (labObj == null)
            return;

        // Turns off the selected object's highlight outline while the panel is open.
        labObj.gmeObj.GetComponent<Outline>().enabled = false;

        textTitle.text = labObj.showName;

        // fill-in notes info.
        inputFieldNotes.text = labObj.textString;

        // colors
        imageTextColor.color = labObj.textColor;
        imageBGColor.color = labObj.textBGColor;
        imageTextShadowColor.color = labObj.textShadowColor;
        // The slider holds the cube root of the depth, and OnApply cubes it back: a depth of 0.125
        // shows as 0.5, and 0.5³ = 0.125.
        sliderShadowDeep.value = Mathf.Pow(labObj.fShadowDeep, 1 / 3.0f);

        // font name & style
        int i, j;
        // Matches options by text; if no option matches, the dropdown keeps its current selection.
        for (i = 0; i < dropDownFontName.options.Count; i++)
        {
            if (dropDownFontName.options[i].text == labObj.textFont)
            {
                dropDownFontName.value = i;

                break;
            }
        }

        for (j = 0; j < dropDownFontStyle.options.Count; j++)
        {
            if (dropDownFontStyle.options[j].text == labObj.textFontStyle)
            {
                dropDownFontStyle.value = j;

                break;
            }
        }

        inputFieldFontSize.text = labObj.textSize.ToString("0.000");

        sliderLineSpace.value = labObj.textLineSpace;

        // The list is rebuilt each time: "None" at index 0, then the other objects' show names.
        // Skipping self shifts indices, so options are later found by text rather than by index
        // into Lab3D.labObjs.
        dropDownRelativeType.options.Clear();
        Dropdown.OptionData OptionDataLink;

        OptionDataLink = new Dropdown.OptionData();
        OptionDataLink.text = "None";
        dropDownRelativeType.options.Add(OptionDataLink);

        // to avoid relative to self.
        for (int k = 0; k < Lab3D.labObjs.Count; k++)
        {
            if (Lab3D.labObjs[k] == labObj)
                continue;

            OptionDataLink = new Dropdown.OptionData();

            OptionDataLink.text = Lab3D.labObjs[k].showName;

            dropDownRelativeType.options.Add(OptionDataLink);
        }

        // fill-in relative info.
        LabObject zObjTextLink = null;

        // Defaults to "None", which stays selected when there is no link or its name is not in the
        // list.
        dropDownRelativeType.value = 0;

        zObjTextLink = labObj.labObjTextLink;
        if (zObjTextLink != null)
        {
            for (int m = 0; m < dropDownRelativeType.options.Count; m++)
            {
                if (dropDownRelativeType.options[m].text == zObjTextLink.showName)
                {
                    dropDownRelativeType.value = m;

                    break;
                }
            }
        }

        // fix-position is_lock
        toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;
}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void OnImageTextColorClick()
    {
        // The chosen image's GameObject and current colour go to the colour box; OnApply later
        // reads the image colour back, so that colour is what gets stored.
        CameraMain_S CameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CameraMain.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }

    public void OnImageTextGBColorClick()
    {
        CameraMain_S CameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CameraMain.ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
    }

    public void OnImageShadowColor()
    {
        CameraMain_S CameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();

        CameraMain.ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
    }

    public void OnOkClick()
    {
        OnApply();

        if (isApplyOK == true)
            Destroy(gameObject);
    }

    public void OnApply()
    {
        // With no selected object there is nothing to write, so Apply counts as successful and OK
        // still closes the panel.
        if (labObj == null)
        {
            isApplyOK = true;
            return;
        }
        isApplyOK = false;

        float fSizeOK;
        if (inputFieldNotes.text == string.Empty)
        {
            Lab3D.ShowMessageBox("Apply", "Please input show-notes!", 0, inputFieldNotes);

            return;
        }

        // The size must parse as a float and lie within 5 to 100 inclusive: "4.5" and "abc" are
        // rejected, "12" is accepted.
        if (float.TryParse(inputFieldFontSize.text, out fSizeOK))
        {
            if (fSizeOK < 5.0f || fSizeOK > 100.0f)
            {
                Lab3D.ShowMessageBox("Apply", "Font size cant' over [5.0f]!", 0, inputFieldFontSize);

                return;
            }
        }
        else
        {
            Lab3D.ShowMessageBox("Apply", "Font size is't digit!", 0, inputFieldFontSize);

            return;
        }

        // note
        labObj.textString = inputFieldNotes.text;

        // other things
        labObj.textColor = imageTextColor.color;
        labObj.textBGColor = imageBGColor.color;
        labObj.textShadowColor = imageTextShadowColor.color;
        // Cubing the slider gives finer control near zero depth: 0.2 becomes 0.008.
        labObj.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;

        labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;

        labObj.textSize = fSizeOK;

        labObj.textLineSpace = sliderLineSpace.value;

        // relative to other objects
        labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
        // If the show name is not found, the link becomes null and textPosition keeps its previous
        // value.
        if (labObj.strTextLinkOtherObjectShowName != "None")
        {
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);

            if (labObj.labObjTextLink != null)
            {
                Vector2 o;
                // For these object types the offset is a world-space difference, link minus self,
                // divided per axis by the canvas scale: with scale 0.01 and d = (1, -0.5),
                // textPosition becomes (100, -50).
                if (labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectLine") ||
                    labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectEllipse"))
                {
                    Vector3 d = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
                    labObj.textPosition = new Vector2(d.x / gmeCanvasMain.transform.localScale.x, d.y / gmeCanvasMain.transform.localScale.y);
                }
                else
                {
                    // For other types the link's world position is converted to screen
                    // coordinates, and the offset is divided by the canvas x scale only.
                    o = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
                    labObj.textPosition = ((o - (Vector2)(labObj.gmeObj.transform.position)) / gmeCanvasMain.transform.localScale.x);
                }
            }
        }
        else
        {
            // Without a link, the object's own x and y are stored directly.
            labObj.textPosition = (Vector2)(labObj.gmeObj.transform.position);

            labObj.labObjTextLink = null;
        }

        // fix-position lock-or-unlock
        labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;

        // Marks the object as modified after all fields are written.
        labObj.isChanged = true;

        isApplyOK = true;
    }
}
