/*
 * Fills a lab notes panel from a text resource and runs the tab buttons that pick which section it
 * shows. RefreshNotes loads the notes text for Phy_Zenvano_Labs.currentScene, sets the lab title
 * and picture, and cuts six bracket-tagged sections into the strJianJie, strMuDi, strQiCai,
 * strBuZhou, strJieLun and strYuanLi fields. It then shows the section named by
 * strCurrentNoteType. The Down handlers set that field before calling RefreshNotes and recoloring
 * the buttons. The Exit handlers read the same field to leave the selected tab's label white.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour {

    public void RefreshNotes()
    {
        // Resets scv.value to 1 each time the notes are rebuilt, before any text changes.
        scv.value = 1;
        // Tries the language-specific asset first (scene name + "Lab" + Lab3D.languageStr) and
        // falls back to the asset without the language suffix. If neither exists, the cast yields
        // null and ToString throws.
        string strNotesFile = (Resources.Load("Materials/LabNoteChuShiHua/" + Phy_Zenvano_Labs.currentScene + "Lab" + Lab3D.languageStr) != null) ? ((Resources.Load("Materials/LabNoteChuShiHua/" + Phy_Zenvano_Labs.currentScene + "Lab" + Lab3D.languageStr) as TextAsset).ToString()):((Resources.Load("Materials/LabNoteChuShiHua/" + Phy_Zenvano_Labs.currentScene + "Lab")) as TextAsset).ToString();
        int luoShuKuangIndex = Phy_Zenvano_Labs.SceneNameToIndex(Phy_Zenvano_Labs.currentScene);
        string strLabFullName = Phy_Zenvano_Labs.strLabName[luoShuKuangIndex];
        // Drops the first three characters of the full lab name and uses the rest as the key into
        // languagesDic. A 10-character name gives a 7-character key. A missing key makes the
        // indexer throw.
        string strLabShowText = Lab3D.languagesDic[strLabFullName.Substring(3, strLabFullName.Length - 3)];
        gmeBigLabName.GetComponent<Text>().text = strLabShowText;
        gmeRawImageLab.GetComponent<RawImage>().texture = (Resources.Load("Textures/燕尾槽课件/" + Phy_Zenvano_Labs.currentScene)) as Texture;

        // Strips every carriage return and then every tab, one character per pass. This has to
        // happen before the tag searches below, so that their indices and fixed offsets refer to
        // the cleaned string.
        int indexRemovePos = strNotesFile.IndexOf("\r");
        while (indexRemovePos != -1)
        {
            strNotesFile = strNotesFile.Substring(0, indexRemovePos) + strNotesFile.Substring(indexRemovePos + 1, strNotesFile.Length - indexRemovePos - 1);
            indexRemovePos = strNotesFile.IndexOf("\r");
        }
        indexRemovePos = strNotesFile.IndexOf("\t");
        while (indexRemovePos != -1)
        {
            strNotesFile = strNotesFile.Substring(0, indexRemovePos) + strNotesFile.Substring(indexRemovePos + 1, strNotesFile.Length - indexRemovePos - 1);
            indexRemovePos = strNotesFile.IndexOf("\t");
        }

        // Localized sections use the tags 【X】 and 【X/】, where X is the language's judge string. If
        // the opening tag exists, the text gets the language label and an orange color tag.
        // Otherwise the code falls back to the fixed Chinese tags, which close with 【/…】.
        int indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYJJJudgeStr + "】");
        int indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYJJJudgeStr + "/】");
        if (indexStartPos != -1)
            strJianJie = "<size=12>\n </size>" + Lab3D.languageSYJJStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYJJJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYJJJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【简介】");
            indexEndPos = strNotesFile.IndexOf("【/简介】");
            // For an opening tag at 0 and a closing tag at 40, the text starts at 13 and is 26
            // characters long, ending at 39, just before the closing tag. Both tags must be
            // present or Substring throws.
            strJianJie = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // Same extraction pattern as above, applied to the strMuDi section.
        indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYMDJudgeStr + "】");
        indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYMDJudgeStr + "/】");
        if (indexStartPos != -1)
            strMuDi = "<size=12>\n </size>" + Lab3D.languageSYMDStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYMDJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYMDJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【目的】");
            indexEndPos = strNotesFile.IndexOf("【/目的】");
            strMuDi = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // Same pattern for strQiCai.
        indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYQCJudgeStr + "】");
        indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYQCJudgeStr + "/】");
        if (indexStartPos != -1)
            strQiCai = "<size=12>\n </size>" + Lab3D.languageSYQCStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYQCJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYQCJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【器材】");
            indexEndPos = strNotesFile.IndexOf("【/器材】");
            strQiCai = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // Same pattern for strBuZhou.
        indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYBZJudgeStr + "】");
        indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYBZJudgeStr + "/】");
        if (indexStartPos != -1)
            strBuZhou = "<size=12>\n </size>" + Lab3D.languageSYBZStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYBZJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYBZJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【步骤】");
            indexEndPos = strNotesFile.IndexOf("【/步骤】");
            strBuZhou = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // Same pattern for strJieLun.
        indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYJLJudgeStr + "】");
        indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYJLJudgeStr + "/】");
        if (indexStartPos != -1)
            strJieLun = "<size=12>\n </size>" + Lab3D.languageSYJLStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYJLJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYJLJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【结论】");
            indexEndPos = strNotesFile.IndexOf("【/结论】");
            strJieLun = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // Same pattern for strYuanLi.
        indexStartPos = strNotesFile.IndexOf("【" + Lab3D.languageSYYLJudgeStr + "】");
        indexEndPos = strNotesFile.IndexOf("【" + Lab3D.languageSYYLJudgeStr + "/】");
        if (indexStartPos != -1)
            strYuanLi = "<size=12>\n </size>" + Lab3D.languageSYYLStr + "<color=orange>" + strNotesFile.Substring(indexStartPos + 9 + Lab3D.languageSYYLJudgeStr.Length, indexEndPos - indexStartPos - 10 - Lab3D.languageSYYLJudgeStr.Length);
        else
        {
            indexStartPos = strNotesFile.IndexOf("【原理】");
            indexEndPos = strNotesFile.IndexOf("【/原理】");
            strYuanLi = "<size=12>\n </size>" + strNotesFile.Substring(indexStartPos + 13, indexEndPos - indexStartPos - 14);
        }

        // All six sections are parsed on every call, but only the one matching strCurrentNoteType
        // is displayed. An unmatched value leaves the current text unchanged.
        if (strCurrentNoteType == "jianJieButton")
            gmeTextNote.GetComponent<Text>().text = strJianJie;
        else if (strCurrentNoteType == "muDiButton")
            gmeTextNote.GetComponent<Text>().text = strMuDi;
        else if (strCurrentNoteType == "qiCaiButton")
            gmeTextNote.GetComponent<Text>().text = strQiCai;
        else if (strCurrentNoteType == "buzhou")
            gmeTextNote.GetComponent<Text>().text = strBuZhou;
        else if (strCurrentNoteType == "jielun")
            gmeTextNote.GetComponent<Text>().text = strJieLun;
        else if (strCurrentNoteType == "yuanli")
            gmeTextNote.GetComponent<Text>().text = strYuanLi;
        // Sizes the scroll content to half the text's preferred height plus 5, with zero width
        // delta. For example, a preferred height of 300 gives 155.
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeTextNote.GetComponent<Text>().preferredHeight / 2 + 5);
    }

    /// <summary>
    /// Sets the selected type before RefreshNotes so the new section is shown. It resets all tab
    /// colors before painting this button orange, so only this tab stays highlighted.
    /// </summary>
    public void OnJianJieDown()
    {
        strCurrentNoteType = "jianJieButton";
        RefreshNotes();
        AllNoteTypeInitColor();
        // ColorBlock is a struct, so it is copied, edited and assigned back; editing the copy
        // alone would change nothing.
        var colorButton = gmeButtonJianJie.GetComponent<Button>().colors;
        colorButton.normalColor = Lab3D.colorOrange;
        colorButton.highlightedColor = Lab3D.colorOrange;
        gmeButtonJianJie.GetComponent<Button>().colors = colorButton;
    }
    //简介按钮--鼠标浮在上方
    public void OnJianJieEnter()
    {
        // On hover, the child whose name starts with "Text" turns white.
        GameObject childGameobject = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "Text");
        childGameobject.GetComponent<Text>().color = Color.white;
    }

    //简介按钮--鼠标离开按钮
    public void OnJianJieExit()
    {
        GameObject childGameobject = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "Text");
        // The label turns gray on leave only when this tab is not the selected one, so the active
        // tab keeps its white text.
        if ( strCurrentNoteType != "jianJieButton")
        {
            childGameobject.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }
    //目的要求按钮--鼠标按下
    public void OnMuDiDown()
    {
        // Same order as OnJianJieDown: set the type, rebuild the notes, reset all colors, then
        // highlight this button.
        strCurrentNoteType = "muDiButton";
        RefreshNotes();
        AllNoteTypeInitColor();
        var colorButton = gmeButtonMuDi.GetComponent<Button>().colors;
        colorButton.normalColor = Lab3D.colorOrange;
        colorButton.highlightedColor = Lab3D.colorOrange;
        gmeButtonMuDi.GetComponent<Button>().colors = colorButton;
    }
    //目的要求按钮--鼠标浮在上方
    public void OnMuDiEnter()
    {
        GameObject childGameobject = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "Text");
        childGameobject.GetComponent<Text>().color = Color.white;
    }

    //目的要求按钮--鼠标离开按钮
    public void OnMuDiExit()
    {
        GameObject childGameObject = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "Text");
        // Keeps the label white while the strMuDi tab is selected.
        if (strCurrentNoteType != "muDiButton")
        {
            childGameObject.GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    //器材按钮--鼠标按下
    public void OnQiCaiDown()
    {
        // Selects the strQiCai section, rebuilds, resets colors, then highlights this button in
        // orange.
        strCurrentNoteType = "qiCaiButton";
        RefreshNotes();
        AllNoteTypeInitColor();
        var colorButton = gmeButtonQiCai.GetComponent<Button>().colors;
        colorButton.normalColor = Lab3D.colorOrange;
        colorButton.highlightedColor = Lab3D.colorOrange;
        gmeButtonQiCai.GetComponent<Button>().colors = colorButton;
    }
    //器材按钮--鼠标浮在上方
    public void OnQiCaiEnter()
    {
        // Hover highlight for the strQiCai tab label.
        GameObject childGameobject = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "Text");
        childGameobject.GetComponent<Text>().color = Color.white;
    }
}
