/*
 * Edits the text settings of the lab object selected last, through a panel of UI controls. Start
 * loads the object's values into the controls and builds a link list of other LabObjectNewton
 * objects. The colour images are handed to the main camera's colour box. OnApply checks the text
 * and font size first, then writes every control back to the object and sets isApplyOK, which
 * OnOkClick reads before closing the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel3DTextObjectSetting_S : MonoBehaviour {
    /// <summary>
    /// Stays null when no object matches the selected name; OnApply then validates but writes
    /// nothing.
    /// </summary>
    private LabObject labObj;
    public UnityEngine.UI.Text textTitle;
    public UnityEngine.UI.InputField inputFieldNotes;
    public UnityEngine.UI.Image imageTextColor;
    public UnityEngine.UI.Image ImageTextBGColor;
    public UnityEngine.UI.Dropdown dropDownFontName;
    public UnityEngine.UI.Dropdown dropDownFontStyle;
    public UnityEngine.UI.InputField inputFieldFontSize;
    public UnityEngine.UI.Slider sliderLineSpace;
    public UnityEngine.UI.Dropdown dropDownRelativeType;
    public UnityEngine.UI.Toggle toggleIsTextPositionLock;
    public UnityEngine.UI.Dropdown dropDownZiTaiType;




    // Use this for initialization
    void Start () {
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

        // With no selected object, nothing is filled, and OnApply then writes nothing.
        if (labObj == null)
            return;

        //텍스트 메모 셋팅
        textTitle.text = labObj.showName;
        inputFieldNotes.text = labObj.textString;

        //그림물감 셋팅
        imageTextColor.color = labObj.textColor;
        ImageTextBGColor.color = labObj.textBGColor;

        //폰트 이름,사이즈 셋팅
        for(int i=0;i<dropDownFontName.options.Count;i++)
        {
            // Matched by option text; with no match the dropdown keeps its current value.
            if(dropDownFontName.options[i].text==labObj.textFont)
            {
                dropDownFontName.value = i;
                break;
            }
        }

        //스타일 셋팅
        for (int i = 0; i < dropDownFontStyle.options.Count; i++)
        {
            if (dropDownFontStyle.options[i].text == labObj.textFontStyle)
            {
                dropDownFontStyle.value = i;
                break;
            }
        }

        // Size is shown scaled by 15 with no decimals, e.g. textSize 2 shows "30"; OnApply divides
        // by 15 again.
        inputFieldFontSize.text = (labObj.textSize*15).ToString("F0");

        //행간 셋팅
        sliderLineSpace.value = labObj.textLineSpace;

        // 테이블 채우기
        dropDownRelativeType.options.Clear();
        // "(None)" at index 0 is the text OnApply compares against to clear the link.
        Dropdown.OptionData option = new Dropdown.OptionData();
        option.text = "(None)";
        dropDownRelativeType.options.Add(option);

        // Lists only LabObjectNewton objects and skips the edited object, so it cannot be linked
        // to itself.
        for(int i=0;i<Lab3D.labObjs.Count;i++)
        {
            if (Lab3D.labObjs[i] == labObj)
                continue;
            if (!(Lab3D.labObjs[i] is LabObjectNewton))
                continue;
            option = new Dropdown.OptionData();
            option.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(option);
        }

        //텍스트 링크
        dropDownRelativeType.value = 0;

        if (labObj.labObjTextLink != null)
        {
            for (int i=0;i<dropDownRelativeType.options.Count;i++)
            {
                // Matched by showName, so with duplicate names the first wins; with no match the
                // value stays 0, "(None)".
                if(dropDownRelativeType.options[i].text== labObj.labObjTextLink.showName)
                {
                    dropDownRelativeType.value = i;
                    break;
                }
            }
        }

        //잠금 설정버튼
        toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;

        //자태셋팅
        dropDownZiTaiType.value = labObj.iTextLookAtType;
    }





    // Update is called once per frame
    void Update () {
	}






    //글자그림물감 동작
    public void OnImageTextColorClick()
    {
        //색상 선택 상자 가져오기
        CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        // OnApply later reads whatever colour this image holds at that time.
        cameraMain.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }




    //글자배경 그림물감 동작
    public void OnImageTextGBColorClick()
    {
        //색상 선택 상자 가져오기
        CameraMain_S cameraMain = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain.ShowColorBox(ImageTextBGColor.gameObject, ImageTextBGColor.color);
    }







    //Ok 버튼
    public void OnOkClick()
    {
        OnApply();

        // On a rejected entry the panel stays open so the user can correct it.
        if (isApplyOK == true)
            Destroy(gameObject);
    }

    //적용 버튼
    bool isApplyOK = false;
    public void OnApply()
    {
        // Cleared at the start so that a rejected entry leaves it false.
        isApplyOK = false;

        //텍스트 멤버
        if (inputFieldNotes.text == "")
        {
            Lab3D.ShowMessageBox("Warning", "Text content is empty.", 0, inputFieldNotes);
            return;
        }

        float f = 0;
        if (float.TryParse(inputFieldFontSize.text, out f) == false)
        {
            // A value that does not parse as a float gets the same range message.
            Lab3D.ShowMessageBox("Warning", "Font size limit between 5 to 100.", 0, inputFieldFontSize);
            return;
        }
        else
        {
            // Both bounds are accepted: 5 and 100 pass, 4.9 fails.
            if (f < 5 || f > 100)
            {
                Lab3D.ShowMessageBox("Warning", "Font size limit between 5 to 100.", 0, inputFieldFontSize);
                return;
            }
        }

        if (labObj == null)
        {
            isApplyOK = true;
            return;
        }

        // Nothing is written to labObj until all checks above pass.
        labObj.textString = inputFieldNotes.text;

        //텍스트 그림물감
        labObj.textColor = imageTextColor.color;
        labObj.textBGColor = ImageTextBGColor.color;

        //글꼴과 글꼴서식
        labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
        // Parsing again is safe because TryParse above succeeded, e.g. "30" stores 2.
        labObj.textSize = float.Parse(inputFieldFontSize.text)/15;
        labObj.textLineSpace = sliderLineSpace.value;

        //텍스트 링크
        labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;

        if (labObj.strTextLinkOtherObjectShowName != "(None)")
        {
            // The link is looked up by its show name; if none is found the link is null and
            // textPosition is left unchanged.
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);

            if (labObj.labObjTextLink != null)
                labObj.textPosition = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
        }
        else
        {
            // The cast to Vector2 drops z, so only x and y of the object's own position are kept.
            labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
            labObj.labObjTextLink = null;
        }
        
        //잠금 설정버튼
        labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;

        //자태
        labObj.iTextLookAtType = dropDownZiTaiType.value;

        //변경여부 셋팅
        labObj.isChanged = true;

        isApplyOK = true;
    }

}
