/*
 * Edits the last selected framed raw-image element through a settings panel. Start copies the
 * object's values into the colour swatches, slider, dropdowns and input fields, and fills the link
 * dropdown with the other lab objects. The two colour handlers open the camera script's colour box
 * for one swatch. OnApply checks the three numeric fields, writes every control back to the
 * object, turns the chosen link into a text position and marks the object changed. OnOkClick runs
 * it and closes the panel only when isApplyOK ends true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using static UnityEngine.UI.Dropdown;
using Debug = UnityEngine.Debug;
using Valve.VR;

public class _Panel2DRawImageKuangObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// Found in Start; it stays null when the selection is another element type, and then OnApply
    /// writes nothing.
    /// </summary>
    private LabObject2DRawImageKuang labObj2DRawImageKuang;
    /// <summary>
    /// Its local scale divides the offsets that OnApply stores in textPosition.
    /// </summary>
    private GameObject gmeCanvasMain;
    public Image imageColor;
    public Image imageColorShadow;
    public Slider sliderShadowDeep;
    public Dropdown dropDownKuangType;
    public InputField inputFieldWidth_now;
    public InputField inputFieldHeight_now;
    public InputField inputFieldDeg;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;
    /// <summary>
    /// OnApply sets this true on success or when there is no target, and false after any failed
    /// check, so OnOkClick keeps the panel open for correction.
    /// </summary>
    bool isApplyOK;

    public _Panel2DRawImageKuangObjectSetting_S()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        int i;

        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("w BW");
        }
        // The panel edits whichever object was last selected; if that is not this element type,
        // Start leaves every field at its editor default and OnApply writes nothing.
        labObj2DRawImageKuang = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DRawImageKuang;
        if (labObj2DRawImageKuang == null)
        {
            return;
        }
        imageColor.color = labObj2DRawImageKuang.colRawImage1;
        imageColorShadow.color = labObj2DRawImageKuang.colBG1;
        sliderShadowDeep.value = labObj2DRawImageKuang.fShadowDeep;
        // The corner type is stored as the string "0" or "1"; any stored value other than "0"
        // selects entry 1.
        if (labObj2DRawImageKuang.strCornerType == "0") dropDownKuangType.value =0; else dropDownKuangType.value = 1;

        // "0.#" keeps at most one decimal, so 12.34 shows as "12.3", and OnApply parses the text
        // back to store 12.3 even if the field was not touched.
        inputFieldWidth_now.text = labObj2DRawImageKuang.fWidth_now.ToString("0.#");
        inputFieldHeight_now.text = labObj2DRawImageKuang.fHeight_now.ToString("0.#");
        inputFieldDeg.text = labObj2DRawImageKuang.fDeg.ToString("0.#");

        // Entry 0, "T", means no link; the rest are the showName of every other lab object, so the
        // dropdown indices are shifted against Lab3D.labObjs.
        dropDownRelativeType.options.Clear();
        OptionData option = new OptionData();
        option.text = "T";
        dropDownRelativeType.options.Add(option);
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj2DRawImageKuang)
            {
                continue;
            }
            option = new OptionData();
            option.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(option);
        }
        // The selection starts at "T" and moves to the first entry whose text equals the linked
        // object's showName; with duplicate names the first match wins.
        dropDownRelativeType.value = 0;
        if (labObj2DRawImageKuang.labObjTextLink != null)
        {
            for (i = 0; i < dropDownRelativeType.options.Count; i++)
            {
                if (dropDownRelativeType.options[i].text == labObj2DRawImageKuang.labObjTextLink.showName)
                {
                    dropDownRelativeType.value = i;
                    break;
                }
            }
        }
        toggleIsTextPositionLock.isOn = labObj2DRawImageKuang.isTextPositionLock;
    }
    public void OnImageColorClick()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageColor.gameObject, imageColor.color);
    }
    public void OnImageColorShadow()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageColorShadow.gameObject, imageColorShadow.color);
    }
    public void OnOkClick()
    {
        OnApply();
        if (isApplyOK)
        {
            Destroy(gameObject);
        }
    }
    public  void OnApply()
    {
        if (labObj2DRawImageKuang == null)
        {
            isApplyOK = true;
            return;
        }
        Vector2 vec2 = new Vector2();

        float f1;
        isApplyOK = false;
        // The fields are checked in order: width, then height, then angle. The first failure shows
        // a message tied to that field and returns before anything is written, so the object is
        // never partly updated. Width and height must lie in 1 to 3000, and the angle in -360 to
        // 360, both ends inclusive.
        if (!float.TryParse(inputFieldWidth_now.text, out f1))
        {
            Lab3D.ShowMessageBox("Error", "Please input a valid number", 0, inputFieldWidth_now);
            return;
        }
        if (f1 < 1)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not to small", 0, inputFieldWidth_now);
            return;
        }
        if (f1 > 3000)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not so big", 0, inputFieldWidth_now);
            return;
        }
        if (!float.TryParse(inputFieldHeight_now.text, out f1))
        {
            Lab3D.ShowMessageBox("Error", "Please input a valid number", 0, inputFieldHeight_now);
            return;
        }
        if (f1 < 1)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not to small", 0, inputFieldHeight_now);
            return;
        }
        if (f1 > 3000)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not so big", 0, inputFieldHeight_now);
            return;
        }
        if (!float.TryParse(inputFieldDeg.text, out f1))
        {
            Lab3D.ShowMessageBox("Error", "Please input a valid number", 0, inputFieldDeg);
            return;
        }
        if (f1 < -360)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not to small", 0, inputFieldDeg);
            return;
        }
        if (f1 > 360)
        {
            Lab3D.ShowMessageBox("Error", "Please input a number not to big", 0, inputFieldDeg);
            return;
        }
        // The values are parsed again here because f1 now holds only the angle.
        labObj2DRawImageKuang.fWidth_now = float.Parse(inputFieldWidth_now.text);
        labObj2DRawImageKuang.fHeight_now = float.Parse(inputFieldHeight_now.text);
        labObj2DRawImageKuang.fDeg = float.Parse(inputFieldDeg.text);
        labObj2DRawImageKuang.colRawImage1 = imageColor.color;
        labObj2DRawImageKuang.colBG1 = imageColorShadow.color;
        labObj2DRawImageKuang.fShadowDeep = sliderShadowDeep.value;
        if (dropDownKuangType.value == 0) labObj2DRawImageKuang.strCornerType = "0";
        else labObj2DRawImageKuang.strCornerType = "1";
        // The link is stored by display name; choosing "T" clears it and puts textPosition at this
        // element's own x and y with z 0.
        labObj2DRawImageKuang.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
        if (labObj2DRawImageKuang.strTextLinkOtherObjectShowName == "T")
        {
            labObj2DRawImageKuang.textPosition = new Vector3(labObj2DRawImageKuang.gmeObj.transform.position.x, labObj2DRawImageKuang.gmeObj.transform.position.y, 0f);
            labObj2DRawImageKuang.labObjTextLink = null;
        }
        else
        {
            // If no object has that name, the link becomes null and textPosition keeps its old
            // value.
            labObj2DRawImageKuang.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImageKuang.strTextLinkOtherObjectShowName);
            if (labObj2DRawImageKuang.labObjTextLink != null)
            {
                // For linked objects whose names start with these prefixes, the world-space
                // difference between the two objects is divided by the canvas's x and y scale. For
                // example, x positions 10 and 4 with a scale of 2 give 3.
                if (labObj2DRawImageKuang.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                    || labObj2DRawImageKuang.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                    || labObj2DRawImageKuang.labObjTextLink.gmeObj.name.StartsWith("UNREADABLE_PREFIX_1")
                    || labObj2DRawImageKuang.labObjTextLink.gmeObj.name.StartsWith("UNREADABLE_PREFIX_2"))
                {
                    labObj2DRawImageKuang.textPosition = new Vector3(
                        (labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImageKuang.gmeObj.transform.position.x)
                        / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImageKuang.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y,
                        0f);
                }
                else
                {
                    // For any other linked object, the main camera first projects its position to
                    // screen coordinates. This element's world x and y is then subtracted, and the
                    // result is divided by the canvas's x scale only.
                    vec2 = Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position);
                    labObj2DRawImageKuang.textPosition = (vec2 - new Vector2(labObj2DRawImageKuang.gmeObj.transform.position.x, labObj2DRawImageKuang.gmeObj.transform.position.y))
                        / gmeCanvasMain.transform.localScale.x;
                }
            }
        }
        labObj2DRawImageKuang.isTextPositionLock = toggleIsTextPositionLock.isOn;
        // This is set only after every field is written, so the object is flagged once its state
        // is complete.
        labObj2DRawImageKuang.isChanged = true;
        isApplyOK = true;
    }

}
