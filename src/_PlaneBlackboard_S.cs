/*
 * Runs an in-scene information board where five tab objects each pick one section of the current
 * scene's notes text, and the chosen section is shown in a UI Text that scrolls inside a mask. A
 * button counts as clicked when its layer equals "guiText". Update checks the tabs, then Back and
 * Quit, in one else-if chain, so at most one is handled per frame, and it sets the layer back to 0
 * so each signal fires once. The static Lab3D class supplies the localized labels and markers
 * copied in Start, the scene and language names, and the shared mouseState. Each frame Update also
 * resizes the scrollbar and recolours the tabs to mark the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class _PlaneBlackboard_S : MonoBehaviour
{
    #region gme
    public GameObject gme3DTextNameOfShiYan, gmeSYMD, gmeSYYL, gmeSYQC, gmeSYBZ, gmeSYJL, gmeSYCJ, gmeRawImageMask, gmeTextNote, gmeScrollBar;
    public GameObject gmeBack, gmeQuit;
    private float scrollVValue1;
    private RectTransform rectTransformTextNote;
    /// <summary>
    /// Label of the tab whose text is loaded; it is null until the first tab branch runs, and it is
    /// compared before reloading so that clicking the shown tab again does not reread the resource.
    /// </summary>
    private string strCurrent;
    private Text noteText;
    private bool isFirstUpdate;
    private string strCurrentShowModel;
    private string enterStr;
    #endregion
    void Start()
    {
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        enterStr = "\n";
        //多语言
        Lab3D.languageSYJJStr = Lab3D.languagesDic["SYJJStr"];
        // Each tab has two strings: a display label that heads the shown text, and a marker key
        // from which Update builds the "[key_Begin]:" and "[key_End]" markers it searches for.
        Lab3D.languageSYMDStr = Lab3D.languagesDic["SYMDStr"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["SYQCStr"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["SYBZStr"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["SYJLStr"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["SYYLStr"];
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["SYJJJudgeStr"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["SYMDJudgeStr"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["SYQCJudgeStr"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["SYBZJudgeStr"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["SYJLJudgeStr"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["SYYLJudgeStr"];
        //信息面板默认显示实验目的
        gmeSYMD.layer = LayerMask.NameToLayer("guiText");
        strCurrentShowModel = Lab3D.showModel;
    }
    void Update()
    {
        // The scene title is written to the 3D TextMesh only on the first frame; after that,
        // isFirstUpdate skips the block.
        if (!isFirstUpdate)//仅第一次执行Update时有意义
        {
            isFirstUpdate = true;
            gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = Lab3D.currentSceneTitleName;
        }
        //匹配标签—实验目的
        if (gmeSYMD.layer == LayerMask.NameToLayer("guiText"))
        {
            // Setting the layer back to 0 consumes the click, and mouseState is cleared as well;
            // unlike Back and Quit, the tab branches do not require mouseState to be 1.
            gmeSYMD.layer = 0;
            Lab3D.mouseState = 0;
            // Because strCurrent starts as null, the layer set in Start makes this branch load the
            // purpose text on the first frame.
            if (strCurrent != "实验目的")
            {
                strCurrent = "实验目的";
                string stranY;
                // The notes resource is looked up with the language suffix first, and the base
                // name is the fallback when no such asset exists.
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)//多语言
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr)).ToString();
                else
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
                // Every '|' and then every '\n' is cut out one at a time, so lines join with no
                // separator; '\r' characters are not removed.
                int indexOf = stranY.IndexOf("|");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("|");
                }
                indexOf = stranY.IndexOf("\n");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("\n");
                }
                // For a marker key "AB" and the text "[AB_Begin]:hello.[AB_End]", xIndexOf is 0
                // and the start is 0+9+2=11, right after the colon; yIndexOf is 17 and the length
                // is 17-0-10-2=5, giving "hello". The length stops one character before the _End
                // marker.
                int xIndexOf = stranY.IndexOf("[" + Lab3D.languageSYMDJudgeStr + "_Begin]:");
                int yIndexOf = stranY.IndexOf("[" + Lab3D.languageSYMDJudgeStr + "_End]");
                // When the Begin marker is absent, only the label and a newline are shown.
                if (xIndexOf != -1)
                    noteText.text = Lab3D.languageSYMDStr + enterStr + stranY.Substring(xIndexOf + 9 + Lab3D.languageSYMDJudgeStr.Length, yIndexOf - xIndexOf - 10 - Lab3D.languageSYMDJudgeStr.Length);
                else
                    noteText.text = Lab3D.languageSYMDStr + "\n";
            }
        }
        //匹配标签—实验原理
        else if (gmeSYYL.layer == LayerMask.NameToLayer("guiText"))
        {
            // Same steps as the purpose tab, but with the principle label and markers.
            gmeSYYL.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "实验原理")
            {
                strCurrent = "实验原理";
                string stranY;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)//多语言
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr)).ToString();
                else
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
                int indexOf = stranY.IndexOf("|");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("|");
                }
                indexOf = stranY.IndexOf("\n");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("\n");
                }
                int xIndexOf = stranY.IndexOf("[" + Lab3D.languageSYYLJudgeStr + "_Begin]:");
                int yIndexOf = stranY.IndexOf("[" + Lab3D.languageSYYLJudgeStr + "_End]");
                if (xIndexOf != -1)
                    noteText.text = Lab3D.languageSYYLStr + enterStr + stranY.Substring(xIndexOf + 9 + Lab3D.languageSYYLJudgeStr.Length, yIndexOf - xIndexOf - 10 - Lab3D.languageSYYLJudgeStr.Length);
                else
                    noteText.text = Lab3D.languageSYYLStr + "\n";
            }
        }
        //匹配标签—实验仪器
        else if (gmeSYQC.layer == LayerMask.NameToLayer("guiText"))
        {
            // Same steps as the purpose tab, but with the instruments label and markers.
            gmeSYQC.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "实验仪器")
            {
                strCurrent = "实验仪器";
                string stranY;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)//多语言
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr)).ToString();
                else
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
                int indexOf = stranY.IndexOf("|");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("|");
                }
                indexOf = stranY.IndexOf("\n");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("\n");
                }
                int xIndexOf = stranY.IndexOf("[" + Lab3D.languageSYQCJudgeStr + "_Begin]:");
                int yIndexOf = stranY.IndexOf("[" + Lab3D.languageSYQCJudgeStr + "_End]");
                if (xIndexOf != -1)
                    noteText.text = Lab3D.languageSYQCStr + enterStr + stranY.Substring(xIndexOf + 9 + Lab3D.languageSYQCJudgeStr.Length, yIndexOf - xIndexOf - 10 - Lab3D.languageSYQCJudgeStr.Length);
                else
                    noteText.text = Lab3D.languageSYQCStr + "\n";
            }
        }
        //匹配标签—实验步骤
        else if (gmeSYBZ.layer == LayerMask.NameToLayer("guiText"))
        {
            // Same steps as the purpose tab, but with the procedure label and markers.
            gmeSYBZ.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "实验步骤")
            {
                strCurrent = "实验步骤";
                string stranY;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)//多语言
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr)).ToString();
                else
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
                int indexOf = stranY.IndexOf("|");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("|");
                }
                indexOf = stranY.IndexOf("\n");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("\n");
                }
                int xIndexOf = stranY.IndexOf("[" + Lab3D.languageSYBZJudgeStr + "_Begin]:");
                int yIndexOf = stranY.IndexOf("[" + Lab3D.languageSYBZJudgeStr + "_End]");
                if (xIndexOf != -1)
                    noteText.text = Lab3D.languageSYBZStr + enterStr + stranY.Substring(xIndexOf + 9 + Lab3D.languageSYBZJudgeStr.Length, yIndexOf - xIndexOf - 10 - Lab3D.languageSYBZJudgeStr.Length);
                else
                    noteText.text = Lab3D.languageSYBZStr + "\n";
            }
        }
        //匹配标签—实验记录
        else if (gmeSYJL.layer == LayerMask.NameToLayer("guiText"))
        {
            // Same steps as the purpose tab, but with the record label and markers.
            gmeSYJL.layer = 0;
            Lab3D.mouseState = 0;
            if (strCurrent != "实验记录")
            {
                strCurrent = "实验记录";
                string stranY;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)//多语言
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr)).ToString();
                else
                    stranY = ((TextAsset)Resources.Load(Lab3D.currentSceneNotesName)).ToString();
                int indexOf = stranY.IndexOf("|");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("|");
                }
                indexOf = stranY.IndexOf("\n");
                while (indexOf != -1)
                {
                    stranY = stranY.Substring(0, indexOf) + stranY.Substring(indexOf + 1, stranY.Length - indexOf - 1);
                    indexOf = stranY.IndexOf("\n");
                }
                int xIndexOf = stranY.IndexOf("[" + Lab3D.languageSYJLJudgeStr + "_Begin]:");
                int yIndexOf = stranY.IndexOf("[" + Lab3D.languageSYJLJudgeStr + "_End]");
                if (xIndexOf != -1)
                    noteText.text = Lab3D.languageSYJLStr + enterStr + stranY.Substring(xIndexOf + 9 + Lab3D.languageSYJLJudgeStr.Length, yIndexOf - xIndexOf - 10 - Lab3D.languageSYJLJudgeStr.Length);
                else
                    noteText.text = Lab3D.languageSYJLStr + "\n";
            }
        }
        //返回主界面
        else if (gmeBack.layer == LayerMask.NameToLayer("guiText") && Lab3D.mouseState == 1)
        {
            // Back is handled only while mouseState is 1; it pauses audio and stops iTween
            // animations before Lab3D's linked and tracked lab objects are cleared.
            gmeBack.layer = 0;
            Lab3D.mouseState = 0;
            AudioListener.pause = true;
            iTween.Stop();
            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.Clear();
            Lab3D.UpdatePlayerAndPlayerControl();
            // The cursor is made visible again only when Lab3D.typeOf3D holds the given string.
            if (Lab3D.typeOf3D == "软件")
                Cursor.visible = true;//鼠标光标显示
            // Before leaving, the headset display mode is put back to the desktop one and the
            // camera's LED display is told of the change.
            if (Lab3D.showModel == "IPTN3D")
            {
                Lab3D.showModel = "IPTNLab-IPTN3D";
                GameObject gmeTemp = GameObject.Find("CameraMain");
                gmeTemp.GetComponent<CameraMain_S>().ChangeLEDShow(Lab3D.showModel);
            }
            // The CameraMain_S change flag is cleared before the main scene loads in Single mode,
            // which replaces the current scene and this board with it.
            CameraMain_S.IsChange = false;
            SceneManager.LoadScene("3DMainScene", LoadSceneMode.Single);
        }
        //退出程序
        else if (gmeQuit.layer == LayerMask.NameToLayer("guiText") && Lab3D.mouseState == 1)
        {
            gmeQuit.layer = 0;
            Lab3D.mouseState = 0;
            // Quit works in two clicks: the first click creates the QuitPanel, and a later click
            // that finds it closes the application.
            ShowLine.IsResUse = true;
            GameObject gmeQuitPanel = GameObject.Find("QuitPanel");
            if (gmeQuitPanel != null)
            {
                Application.Quit();
            }
            else
            {
                GameObject gmeNewPanel = Instantiate(Resources.Load("Prefabs/QuitPanel")) as GameObject;
                // The name must match the GameObject.Find lookup above so that the next Quit click
                // takes the Application.Quit path.
                gmeNewPanel.name = "QuitPanel";
                GameObject gmeCanvas = GameObject.Find("Canvas");
                gmeNewPanel.transform.SetParent(gmeCanvas.transform);
                gmeNewPanel.transform.localScale = new Vector3(1f, 1f, 1f);
                // The panel is parented to the Canvas at unit scale with z set to -20, then
                // anchored half the canvas width to the left of the anchor point.
                gmeNewPanel.transform.localPosition = new Vector3(gmeNewPanel.transform.localPosition.x, gmeNewPanel.transform.localPosition.y, -20f);
                gmeNewPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(-gmeCanvas.GetComponent<RectTransform>().rect.width / 2f, 0f);
            }
        }
        // With mouseState at 0, the Quit layer signal is dropped here, so it can only be acted on
        // during a frame where mouseState is 1.
        if (Lab3D.mouseState == 0)
            gmeQuit.layer = 0;
        //动态移动文字
        Vector2 maskSize = gmeRawImageMask.GetComponent<RectTransform>().sizeDelta;
        float maskHeight = maskSize.y;
        // preferredHeight is scaled by 0.0028 so it can be compared with the mask's sizeDelta
        // height.
        float textHeight = noteText.preferredHeight * 0.0028f;
        rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);
        // With a mask height of 1 and a text height of 2.5, the ratio is 0.4, so the bar is shown
        // at size 0.4. A value of 1 gives offset 0, the top of the text, and a value of 0 gives
        // offset 1.5, the bottom. Empty text makes the ratio infinite, so the bar is hidden.
        float scrollSize = maskHeight / textHeight;
        if (scrollSize <= 1f)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = scrollSize;
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (textHeight - maskHeight) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // When the text fits, the bar is reset to full size and value 1 before it is hidden,
            // so a later long text starts at the top.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
            gmeScrollBar.SetActive(false);
        }
        //按钮背景初始化
        gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        // All five tabs are reset to grey every frame (the first reset sits just above it), and
        // the switch then lightens the current tab; while strCurrent is null, no tab is lit.
        gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        //当前标签高亮
        switch (strCurrent)
        {
            case "实验目的":
                gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "实验原理":
                gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "实验仪器":
                gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "实验步骤":
                gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "实验记录":
                gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
        }
    }
    /// <summary>
    /// Clears the shared mouseState, which blocks Back and Quit until it is set to 1 again.
    /// </summary>
    public void unfree()
    {
        Lab3D.mouseState = 0;
    }
    #region MeshText 部分
    //处理文字过长语句：当3D文字过长时，在中点附近的空格处换行
    private string FitTextLength(string strName, TextMesh textMesh, int eachLength = 395)
    {
        // Widths are sums of glyph advances at the mesh's font size; RequestCharactersInTexture
        // comes first so GetCharacterInfo has glyph data for these characters.
        int xTextWidth = 0;
        Font my_font = textMesh.font;
        CharacterInfo my_CharactorInfo;
        my_font.RequestCharactersInTexture(strName, textMesh.fontSize, FontStyle.Normal);
        //计算文字总宽度
        for (int ii = 0; ii < strName.Length; ii++)
        {
            my_font.GetCharacterInfo(strName[ii], out my_CharactorInfo, textMesh.fontSize);
            xTextWidth += my_CharactorInfo.advance;
        }
        // A name no wider than eachLength (default 395) is returned unchanged, and no transform is
        // moved.
        if (xTextWidth <= eachLength)
            return strName;
        int firstLineWidth = 0;
        for (int charN = 0; charN < strName.Length; charN++)
        {
            my_font.GetCharacterInfo(strName[charN], out my_CharactorInfo, textMesh.fontSize);
            firstLineWidth += my_CharactorInfo.advance;
            // The loop walks forward until the running width passes half the total, so charN is
            // the first character past the midpoint.
            if (firstLineWidth <= xTextWidth / 2)
                continue;
            //从中点向左查找空格
            int backWidth = 0;
            int index = charN;
            // The loop scans left from charN to the nearest space, adding each width into
            // backWidth, including the space itself.
            while (index >= 0)
            {
                my_font.GetCharacterInfo(strName[index], out my_CharactorInfo, textMesh.fontSize);
                backWidth += my_CharactorInfo.advance;
                if (strName[index] == ' ')
                    break;
                index--;
            }
            // A name with no space at or before the midpoint is returned unchanged, with nothing
            // moved.
            if (index < 0)
                return strName;
            // The space at index is replaced by a newline: the newline is inserted before it, and
            // then the shifted space at index+1 is removed.
            strName = strName.Insert(index, "\n");
            strName = strName.Remove(index + 1, 1);
            // firstLineWidth minus backWidth is the width of the characters before the space, so
            // restWidth is the width of the second line plus the space. For example, a total of
            // 600 with the space after 260 leaves 340, which fits under 395.
            int restWidth = xTextWidth - (firstLineWidth - backWidth);
            if (restWidth > eachLength)
            {
                //整体缩小2倍比例
                gme3DTextNameOfShiYan.transform.localScale /= 2f;
                // The title's scale was halved just above, so the font size starts near double,
                // (size-1)*2, and the limit doubles to eachLength*2, keeping the visual size about
                // the same.
                string strSecondLine = strName.Substring(index + 1, strName.Length - (index + 1));
                int fontSize = (textMesh.fontSize - 1) * 2;
                while (fontSize > 0)
                {
                    int lineWidth = 0;
                    my_font.RequestCharactersInTexture(strSecondLine, fontSize, FontStyle.Normal);
                    for (int i = 0; i < strSecondLine.Length; i++)
                    {
                        my_font.GetCharacterInfo(strSecondLine[i], out my_CharactorInfo, fontSize);
                        lineWidth += my_CharactorInfo.advance;
                    }
                    // The second line is remeasured after requesting glyphs at each size, and the
                    // size drops by one until the line fits; if no size fits, the loop ends at 0
                    // and the mesh's font size is left as it was.
                    if (lineWidth > eachLength * 2)
                    {
                        fontSize--;
                    }
                    else
                    {
                        textMesh.fontSize = fontSize;
                        break;
                    }
                }
            }
            // After any wrap, the title's local z is set to 4 and this board moves down 0.05 world
            // units, whether or not the font was shrunk.
            gme3DTextNameOfShiYan.transform.localPosition = new Vector3(gme3DTextNameOfShiYan.transform.localPosition.x, gme3DTextNameOfShiYan.transform.localPosition.y, 4f);
            transform.position += Vector3.down * 0.05f;
            return strName;
        }
        return strName;
    }
    #endregion
}
