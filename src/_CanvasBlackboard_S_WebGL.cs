/*
 * Drives a notes panel with five tabs: each tab passes its string to Btn_blackboard, which loads
 * the current scene's notes text, cuts out that tab's section, and shows it with a matching
 * heading and a highlighted tab. Start caches components and copies the translated section
 * headings and judge strings from Lab3D.languagesDic into Lab3D fields, which Btn_blackboard
 * needs. It then opens the first tab. Update keeps the note's vertical offset in step with the
 * scrollbar every frame, and on its first frame swaps in the translated scene title. The other
 * handlers hide the panel, set and clear Lab3D's mouse-control flag while listed buttons are held,
 * confirm quitting and return to the Home scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class _CanvasBlackboard_S_WebGL : MonoBehaviour
{
    /// <summary>
    /// Scene title label: Start fills it with the raw name, and the first Update puts the
    /// translation in its place.
    /// </summary>
    public Text gmeNameOfShiYan;

    /// <summary>
    /// Tab label; Btn_blackboard reads a Text component on it and on the four tab labels below, and
    /// the string "gmeSYMD" passed to Btn_blackboard selects this tab.
    /// </summary>
    public GameObject gmeSYMD;

    public GameObject gmeSYYL;

    public GameObject gmeSYQC;

    public GameObject gmeSYBZ;

    public GameObject gmeSYJL;
    public GameObject gmeClose;
    public GameObject gmeBack;
    public GameObject gmeQuit;

    /// <summary>
    /// Highlight image for each tab: transparent when the tab is not selected, and given the
    /// highlight colour when it is.
    /// </summary>
    public Image image_SYMD;

    public Image image_SYYL;

    public Image image_SYQC;

    public Image image_SYBZ;

    public Image image_SYJL;

    public GameObject gmeRawImageMask;

    public GameObject gmeTextNote;

    public GameObject gmeScrollBar;

    /// <summary>
    /// Heading above the notes, set to the translated section name of the current tab.
    /// </summary>
    public Text title;

    private Text noteText;

    private float scrollVValue1;

    /// <summary>
    /// Same object as noteText, cached so Update can reposition it every frame.
    /// </summary>
    private RectTransform rectTransformTextNote;

    /// <summary>
    /// Start gives each object pointer down and up listeners that set and clear
    /// Lab3D.isMouseCtrlButton while the pointer is held on it.
    /// </summary>
    public List<GameObject> list_AddMouseCtrl;

    /// <summary>
    /// Character removed everywhere from the loaded notes, and appended to the heading shown when a
    /// section is missing.
    /// </summary>
    private string enterStr;

    /// <summary>
    /// False until the first Update has run its one-time title translation.
    /// </summary>
    private bool isFirstUpdate;

    // Use this for initialization
    void Start()
    {
        // Shows the raw title first; the translated title only arrives on the first Update.
        gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

        // Each call appends new entries, so an object listed twice gets duplicate listeners.
        for (int i = 0; i < list_AddMouseCtrl.Count; i++)
        {
            // 在按钮按下的时候将ctr的判断状态改为真
            AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
            // 在按钮提起的时候将ctr的判断状态改为假
            AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
        }

        enterStr = "!";
        // These must be filled before the Btn_blackboard call at the end of Start, because it
        // builds tag names and fallback text from them.
        Lab3D.languageSYJJStr = Lab3D.languagesDic["实验简介:"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["实验目的:"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["实验器材:"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["实验步骤:"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["计算与记录:"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["实验原理:"];
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["</FONT>\n实验简介:"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["</FONT>\n实验目的:"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["</FONT>\n实验器材:"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["</FONT>\n实验步骤:"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["</FONT>\n计算与记录:"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["</FONT>\n实验原理:"];

        // Opens the first tab, so the panel starts with content and a highlighted tab.
        Btn_blackboard("gmeSYMD");
    }


    // Update is called once per frame
    void Update()
    {
        float originalTextHeight;
        Vector2 originaDeltaSize;
        float originaDeltaHeight;
        float percentage;

        // Box height divided by the text's preferred height gives the visible fraction; for
        // example, a box 200 high holding text 500 high gives 0.4.
        originaDeltaSize = noteText.GetComponent<RectTransform>().sizeDelta;
        originalTextHeight = originaDeltaSize.y;
        originaDeltaHeight = noteText.preferredHeight;
        // Zeroed first so that text which fits sits at the origin; the scrolling branch then
        // overwrites this same RectTransform.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);
        percentage = originalTextHeight / originaDeltaHeight;

        // Text taller than the box: the thumb takes the visible fraction. With box 200 and text
        // 500, a value of 1 gives offset 0 and a value of 0 gives 300, the whole hidden part.
        // Empty text makes preferredHeight 0 and the ratio infinite, so the else branch runs.
        if (percentage <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = percentage;
            //让本文的偏移量随着滚动条值的变化而同步变化，变化时Y坐标的变化幅度为（文本框高度-文字的原始高度）*（1-滚动条当前值）
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (originaDeltaHeight - originalTextHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // All of the text fits, so the thumb is set to full size at value 1 and the scrollbar
            // is hidden.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }

        // Runs once; an empty translation falls back to the raw scene title.
        if (!isFirstUpdate)
        {
            isFirstUpdate = true;
            if (Lab3D.languagesDic[Lab3D.currentSceneTitleName] != string.Empty)
            {
                gmeNameOfShiYan.text = Lab3D.languagesDic[Lab3D.currentSceneTitleName];
            }
            else
            {
                gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
            }
        }
    }


    /// <summary>
    /// Takes one of "gmeSYMD", "gmeSYYL", "gmeSYQC", "gmeSYBZ" or "gmeSYJL"; each branch runs the
    /// same steps with that tab's own judge string and heading. Any other string changes no text,
    /// but it still resets scrolling and leaves every tab unhighlighted.
    /// </summary>
    public void Btn_blackboard(string strCurrent)
    {
        if (strCurrent == "gmeSYMD")
        {
            string sss;
            // Prefers the notes resource with the language suffix and falls back to the plain
            // name. If neither exists, Resources.Load returns null and ToString throws.
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
            {
                sss = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            }
            else
            {
                sss = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            }

            // Strips every carriage return, so Windows line endings become single \n breaks.
            int aa = sss.IndexOf("\r");
            while (aa != -1)
            {
                sss = sss.Remove(aa, 1);
                aa = sss.IndexOf("\r");
            }

            // Then strips every enterStr character. This happens before the tag search, so tags
            // and sections cannot depend on that character.
            int bb = sss.IndexOf(enterStr);
            while (bb != -1)
            {
                sss = sss.Remove(bb, 1);
                bb = sss.IndexOf(enterStr);
            }

            int openTag = sss.IndexOf("<" + Lab3D.languageSYMDJudgeStr + ">");
            int closeTag = sss.IndexOf("<" + Lab3D.languageSYMDJudgeStr + "/>");
            if (openTag != -1)
            {
                // Skips the opening tag plus seven more characters and ends one character before
                // the closing tag. Example: tag at 0, judge string length 5, closing tag at 40
                // gives start 14, length 25, so indexes 14 to 38 are shown. If the closing tag is
                // missing, closeTag is -1, the length goes negative and Substring throws.
                sss = sss.Substring(openTag + 9 + Lab3D.languageSYMDJudgeStr.Length, closeTag - openTag - 10 - Lab3D.languageSYMDJudgeStr.Length);
            }
            else
            {
                // With no opening tag, the note shows the heading followed by enterStr instead of
                // a section.
                sss = Lab3D.languageSYMDStr + enterStr;
            }
            noteText.text = sss;
            title.text = Lab3D.languageSYMDStr;
        }
        else if (strCurrent == "gmeSYYL")
        {
            // Same load, strip and cut steps as the first tab, here with the SYYL strings.
            string ss1;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
            {
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            }
            else
            {
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            }

            int aa = ss1.IndexOf("\r");
            while (aa != -1)
            {
                ss1 = ss1.Remove(aa, 1);
                aa = ss1.IndexOf("\r");
            }

            int bb = ss1.IndexOf(enterStr);
            while (bb != -1)
            {
                ss1 = ss1.Remove(bb, 1);
                bb = ss1.IndexOf(enterStr);
            }

            int i1 = ss1.IndexOf("<" + Lab3D.languageSYYLJudgeStr + ">");
            int j1 = ss1.IndexOf("<" + Lab3D.languageSYYLJudgeStr + "/>");
            if (i1 != -1)
            {
                // Same offsets as the first tab's extraction; a missing closing tag throws here
                // too.
                ss1 = ss1.Substring(i1 + 9 + Lab3D.languageSYYLJudgeStr.Length, j1 - i1 - 10 - Lab3D.languageSYYLJudgeStr.Length);
            }
            else
            {
                ss1 = Lab3D.languageSYYLStr + enterStr;
            }
            noteText.text = ss1;
            title.text = Lab3D.languageSYYLStr;
        }
        else if (strCurrent == "gmeSYQC")
        {
            // Same steps again with the SYQC strings.
            string ss2;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
            {
                ss2 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            }
            else
            {
                ss2 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            }

            int aaa = ss2.IndexOf("\r");
            while (aaa != -1)
            {
                ss2 = ss2.Remove(aaa, 1);
                aaa = ss2.IndexOf("\r");
            }

            int bbb = ss2.IndexOf(enterStr);
            while (bbb != -1)
            {
                ss2 = ss2.Remove(bbb, 1);
                bbb = ss2.IndexOf(enterStr);
            }

            int i2 = ss2.IndexOf("<" + Lab3D.languageSYQCJudgeStr + ">");
            int j2 = ss2.IndexOf("<" + Lab3D.languageSYQCJudgeStr + "/>");
            if (i2 != -1)
            {
                ss2 = ss2.Substring(i2 + 9 + Lab3D.languageSYQCJudgeStr.Length, j2 - i2 - 10 - Lab3D.languageSYQCJudgeStr.Length);
            }
            else
            {
                ss2 = Lab3D.languageSYQCStr + enterStr;
            }
            noteText.text = ss2;
            title.text = Lab3D.languageSYQCStr;
        }
        else if (strCurrent == "gmeSYBZ")
        {
            // Same steps again with the SYBZ strings.
            string ss3;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
            {
                ss3 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            }
            else
            {
                ss3 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            }

            int aaaa = ss3.IndexOf("\r");
            while (aaaa != -1)
            {
                ss3 = ss3.Remove(aaaa, 1);
                aaaa = ss3.IndexOf("\r");
            }

            int bbbb = ss3.IndexOf(enterStr);
            while (bbbb != -1)
            {
                ss3 = ss3.Remove(bbbb, 1);
                bbbb = ss3.IndexOf(enterStr);
            }

            int i3 = ss3.IndexOf("<" + Lab3D.languageSYBZJudgeStr + ">");
            int j3 = ss3.IndexOf("<" + Lab3D.languageSYBZJudgeStr + "/>");
            if (i3 != -1)
            {
                ss3 = ss3.Substring(i3 + 9 + Lab3D.languageSYBZJudgeStr.Length, j3 - i3 - 10 - Lab3D.languageSYBZJudgeStr.Length);
            }
            else
            {
                ss3 = Lab3D.languageSYBZStr + enterStr;
            }
            noteText.text = ss3;
            title.text = Lab3D.languageSYBZStr;
        }
        else if (strCurrent == "gmeSYJL")
        {
            // Same steps again with the SYJL strings.
            string ss4;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
            {
                ss4 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            }
            else
            {
                ss4 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            }

            int aaaaa = ss4.IndexOf("\r");
            while (aaaaa != -1)
            {
                ss4 = ss4.Remove(aaaaa, 1);
                aaaaa = ss4.IndexOf("\r");
            }

            int bbbbb = ss4.IndexOf(enterStr);
            while (bbbbb != -1)
            {
                ss4 = ss4.Remove(bbbbb, 1);
                bbbbb = ss4.IndexOf(enterStr);
            }

            int i4 = ss4.IndexOf("<" + Lab3D.languageSYJLJudgeStr + ">");
            int j4 = ss4.IndexOf("<" + Lab3D.languageSYJLJudgeStr + "/>");
            if (i4 != -1)
            {
                ss4 = ss4.Substring(i4 + 9 + Lab3D.languageSYJLJudgeStr.Length, j4 - i4 - 10 - Lab3D.languageSYJLJudgeStr.Length);
            }
            else
            {
                ss4 = Lab3D.languageSYJLStr + enterStr;
            }
            noteText.text = ss4;
            title.text = Lab3D.languageSYJLStr;
        }

        // Recomputes the scroll state for the new text right away, using the same height ratio as
        // Update.
        Vector2 originaDeltaSize = noteText.GetComponent<RectTransform>().sizeDelta;
        float originalTextHeight = originaDeltaSize.y;
        float originaDeltaHeight = noteText.preferredHeight;
        // Update zeroes this object's anchoredPosition on the next frame.
        rectTransformTextNote.localPosition = new Vector3(0, -25f, 0);
        float percentage = originalTextHeight / originaDeltaHeight;

        if (percentage <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = percentage;
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (originaDeltaHeight - originalTextHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }
        // Sets the scrollbar to the top: at value 1 the offset Update applies, hidden height × (1
        // − value), is 0, so a newly opened tab starts at its first line.
        gmeScrollBar.GetComponent<Scrollbar>().value = 1;

        // Resets every tab to white normal text with a transparent image; only the chosen tab then
        // gets the highlight colour and bold text.
        gmeSYMD.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYYL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYQC.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYBZ.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYJL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Normal;
        image_SYJL.color = new Color(1f, 1f, 1f, 0);
        image_SYBZ.color = new Color(1f, 1f, 1f, 0);
        image_SYQC.color = new Color(1f, 1f, 1f, 0);
        image_SYYL.color = new Color(1f, 1f, 1f, 0);
        image_SYMD.color = new Color(1f, 1f, 1f, 0);

        if (strCurrent == "gmeSYMD")
        {
            gmeSYMD.GetComponent<Text>().color = new Color(1f, 0.69019608f, 0.44705883f);
            gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYMD.color = new Color(1f, 0.69019608f, 0.44705883f);
        }
        else if (strCurrent == "gmeSYYL")
        {
            gmeSYYL.GetComponent<Text>().color = new Color(1f, 0.69019608f, 0.44705883f);
            gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYYL.color = new Color(1f, 0.69019608f, 0.44705883f);
        }
        else if (strCurrent == "gmeSYQC")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(1f, 0.69019608f, 0.44705883f);
            gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYQC.color = new Color(1f, 0.69019608f, 0.44705883f);
        }
        else if (strCurrent == "gmeSYBZ")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(1f, 0.69019608f, 0.44705883f);
            gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYBZ.color = new Color(1f, 0.69019608f, 0.44705883f);
        }
        else if (strCurrent == "gmeSYJL")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(1f, 0.69019608f, 0.44705883f);
            gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYJL.color = new Color(1f, 0.69019608f, 0.44705883f);
        }
    }

    /// <summary>
    /// Logs the call and resets Lab3D.mouseState to 0.
    /// </summary>
    public void unfree()
    {
        print("unfree");
        Lab3D.mouseState = 0;
    }


    /// <summary>
    /// Hides the panel; its Update stops while it is inactive, and when reopened it still shows the
    /// last tab, since Start does not run again.
    /// </summary>
    public void OnClick_CloseButton()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reuses the object's EventTrigger or adds one, then appends one entry for eventID. Calls add
    /// entries and never replace earlier ones.
    /// </summary>
    void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }

        // An empty list is replaced with a fresh one; a list that already has entries keeps them.
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        UnityAction <BaseEventData> callback = new UnityAction<BaseEventData>(action);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);
        trigger.triggers.Add(entry);
    }

    // 按下之后将ctr状态改为真，见mouseControl的相关性质
    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }

    // 提起之后将ctr状态改为假，见mouseControl的相关性质
    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }

    public void OnClickQuit()
    {
        // A tooltip left by an earlier click makes this click the confirmation, so the application
        // quits at once.
        GameObject gmeQuitToolTip = GameObject.Find("QuitToolTip(Clone)");
        if (gmeQuitToolTip != null)
        {
            Application.Quit();
            return;
        }
        //加载预制体
        GameObject gmeQuitToolTip2 = Instantiate(Resources.Load("Prefabs/AssistantTools/QuitToolTip")) as GameObject;
        //name
        gmeQuitToolTip2.name = "QuitToolTip(Clone)";
        // The clone's name matches the Find above, so the next click sees it. An object named
        // "Assistant" must exist, or SetParent below throws.
        GameObject Assistant = GameObject.Find("Assistant");
        //parent
        gmeQuitToolTip2.transform.SetParent(Assistant.transform);
        //scale
        gmeQuitToolTip2.transform.localScale = new Vector3(1f, 1f, 1f);
        //position
        gmeQuitToolTip2.transform.localPosition = new Vector3(gmeQuitToolTip2.transform.localPosition.x, gmeQuitToolTip2.transform.localPosition.y, -0.5f);
        RectTransform rectTransform = gmeQuitToolTip2.GetComponent<RectTransform>();
        Rect rect = Assistant.GetComponent<RectTransform>().rect;
        // Moves the tooltip left by half the Assistant's width; for example, an Assistant 800 wide
        // gives x = -400.
        rectTransform.anchoredPosition = new Vector3(-rect.width / 2, 0);
    }

    //点击home按钮，关闭所有实验，显示模型信息
    public void OnClickHome()
    {
        // Pauses all audio and stops all iTween tweens before Lab3D's links and objects are
        // cleared. Single mode then unloads the current scene when Home loads.
        AudioListener.pause = true;
        iTween.Stop();
        Lab3D.RemoveAllLinkeds();
        Lab3D.labObjs.Clear();
        Lab3D.UpdatePlayerAndPlayerControl();
        if (Lab3D.typeOf3D == "EffectAnchorModel")
        {
            Cursor.visible = true;
        }
        if (Lab3D.showModel == "empty")
        {
            Lab3D.showModel = "empty";
        }
        // Cleared before the scene change.
        CameraMain_S.IsChange = false;
        SceneManager.LoadScene("Home", LoadSceneMode.Single);
    }
}
