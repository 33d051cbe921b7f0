/*
 * A draggable panel shows a title and a row of tab buttons, each tab owning a heading and a note.
 * Init wires pointer and drag handlers through EventTrigger entries and builds one Module per
 * button. Refresh(Info) copies incoming data into the stored Info only when it is empty or has
 * changed, then redraws the tabs and the selected note. Dragging maps the pointer into the
 * parent's local space, keeps the grab offset, and clamps the result to bounds that Update
 * recomputes whenever the screen size changes. While a control or the panel is pressed or dragged,
 * the shared Lab3D.isMouseCtrlButton flag is held true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public partial class BlackBoard_Discovery : MonoBehaviour
{
    /// <summary>
    /// Last data shown. Refresh(Info) copies into it in place, and Refresh() indexes its arrays
    /// once per module, so they need at least btns.Count entries.
    /// </summary>
    private Info info;

    public Text text_Title;
    public Text text_ModuleTitle;
    public Text text_Note;

    /// <summary>
    /// One entry per button, in btns order; a Module's index is also its slot in info.modules and
    /// info.contents.
    /// </summary>
    private List<Module> modules;

    public List<Button> btns;

    /// <summary>
    /// The highlighted tab; its index chooses which heading and note are displayed.
    /// </summary>
    private Module curSelect;

    public List<GameObject> gos_MouseBtnCtr;
    public List<GameObject> gos_Drag;

    private RectTransform rect;  //移动的Panel
    private PointerEventData pointerData;
    private Vector2 movePos;  // z直接对UI进行移动的话，是有些问题的，应该对UGUI.RectTransform进行移动,该变量为rectTransform的position。
    /// <summary>
    /// Example: panel at (100,50) grabbed at (120,40) gives offset (-20,10); a pointer at (200,40)
    /// then places the panel at (180,50), so the grab point stays under the cursor.
    /// </summary>
    private Vector2 offset;   // 鼠标点击处到ui的position的偏移

    /// <summary>
    /// Limits for anchoredPosition, recomputed in Update_CheckRange.
    /// </summary>
    private Vector2 min;  // 记录四角的位置
    private Vector2 max;
    /// <summary>
    /// Starts zeroed, so the first Update sees a different size and computes the bounds.
    /// </summary>
    private Vector2 curScreen; // 当前屏幕尺寸，用于检测是否需要进行屏幕自适应

    private void Init()
    {
        rect = GetComponent<RectTransform>();  // ui 核心

        // Expects a direct child named "close".
        transform.Find("close").GetComponent<Button>().onClick.AddListener(OnClick_Close);

        // 增加Panel的拖拽功能
        for (int i = 0, count = gos_Drag.Count; i < count; i++)
        {
            AddTriggerListener(gos_Drag[i], EventTriggerType.BeginDrag, BeginDrag_Panel);
            AddTriggerListener(gos_Drag[i], EventTriggerType.Drag, OnDrag_Panel);
            AddTriggerListener(gos_Drag[i], EventTriggerType.EndDrag, EndDrag_Panel);
        }

        for (int i = 0, count = gos_MouseBtnCtr.Count; i < count; i++)
        {
            AddTriggerListener(gos_MouseBtnCtr[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
            AddTriggerListener(gos_MouseBtnCtr[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
        }

        for (int i = 0, count = btns.Count; i < count; ++i)
        {
            AddTriggerListener(btns[i].gameObject, EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
            AddTriggerListener(btns[i].gameObject, EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
        }

        for (int i = 0, count = btns.Count; i < count; ++i)
        {
            // Each closure captures its own copy; capturing i would hand every handler the final
            // value btns.Count.
            int j = i;
            modules.Add(new Module(btns[j], j));
            btns[j].onClick.AddListener(delegate () { OnClick_Module(modules[j]); });
        }
        // The first tab is the default, so at least one button is required.
        curSelect = modules[0];

        Refresh();
    }
    #region
    // 增加拖拽事件
    void BeginDrag_Panel(BaseEventData eventData)
    {
        pointerData = eventData as PointerEventData;  // 获取相机中的位置，然后将坐标转换到UI中

        // offset changes only when the conversion succeeds; otherwise the previous drag's offset
        // is reused.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rect.parent.GetComponent<RectTransform>(), pointerData.position, pointerData.pressEventCamera, out movePos))
            offset = rect.anchoredPosition - movePos;   // 获取偏移

        Lab3D.isMouseCtrlButton = true;
    }

    void OnDrag_Panel(BaseEventData eventData)
    {
        pointerData = eventData as PointerEventData;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rect.parent.GetComponent<RectTransform>(), pointerData.position, pointerData.pressEventCamera, out movePos))
            rect.anchoredPosition = CheckRange(movePos + offset);  // 坐标被转换到UI中心
    }


    // 用于检测边界
    private Vector2 CheckRange(Vector2 pos)
    {
        pos.x = Mathf.Clamp(pos.x, min.x, max.x);
        pos.y = Mathf.Clamp(pos.y, min.y, max.y);
        return pos;
    }

    void EndDrag_Panel(BaseEventData eventData)
    {
        Lab3D.isMouseCtrlButton = false;
    }
    #endregion

    // 计算4角的范围。
    private void Update_CheckRange()
    {
        if (Screen.width != curScreen.x || Screen.height != curScreen.y)
        {
            curScreen.x = Screen.width;
            curScreen.y = Screen.height;

            // The formula treats anchoredPosition as the panel centre relative to the parent
            // centre. Example: parent width 1920, panel width 400, scale 1: 960-200=760, so min.x
            // = -730 and max.x = 735, leaving 30 on the left and 25 on the right.
            min.x = -(
                    transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2 - rect.sizeDelta.x / 2 * rect.localScale.x
                    ) + 30f;
            min.y = -(transform.parent.GetComponent<RectTransform>().sizeDelta.y / 2 - rect.sizeDelta.y / 2 * rect.localScale.y);
            max.x = transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2 - rect.sizeDelta.x / 2 * rect.localScale.x - 25f;
            max.y = transform.parent.GetComponent<RectTransform>().sizeDelta.y / 2 - rect.sizeDelta.y / 2 * rect.localScale.y;

            // Re-clamps at once, so a shrinking screen pulls the panel back inside without a drag.
            rect.anchoredPosition = CheckRange(rect.anchoredPosition);
        }
    }

    private void Update()
    {
        Update_CheckRange();
    }

    public void Refresh(Info info)
    {
        // Empty input is still stored, so later data that matches the previous content counts as
        // different and shows the panel again.
        if (info.IsEmpty())
        {
            this.info.Copy(info);
            gameObject.SetActive(false);
            return;
        }
        else if (this.info.IsDifferent(info))
            this.info.Copy(info);
        else
            return;

        // Reached only for changed data. Unchanged data returns above without touching visibility,
        // so a panel the user closed stays closed.
        Refresh();
        gameObject.SetActive(true);
    }
    // 一次刷新，仍然是像一次性监控完整的黑板一样。
    private void Refresh()
    {
        text_Title.text = info.title;

        for (int i = 0, count = modules.Count; i < count; i++)
            modules[i].text.text = info.modules[i];

        // The current tab still has a heading, so only its texts update and the highlight is left
        // as is.
        if (info.modules[curSelect.index] != string.Empty)
        {
            text_ModuleTitle.text = info.modules[curSelect.index];
            text_Note.text = info.contents[curSelect.index];
            return;
        }

        // Example: modules ["", "A", ""] with tab 0 selected moves the selection to index 1.
        for (int i = 0, count = modules.Count; i < count; i++)
        {
            if (info.modules[i] != string.Empty)
            {
                curSelect = modules[i];
                RefreshSelectState();
                return;
            }
        }

        // Every heading is empty, so the selection falls back to the first tab.
        curSelect = modules[0];
        RefreshSelectState();
    }

    // 刷选中的界面
    private void RefreshSelectState()
    {
        text_ModuleTitle.text = info.modules[curSelect.index];
        text_Note.text = info.contents[curSelect.index];

        // Matched by reference, so exactly one module is highlighted.
        for (int i = 0, count = modules.Count; i < count; ++i)
        {
            if (modules[i] == curSelect)
                modules[i].Select();
            else
                modules[i].Unselect();
        }
    }

    #region BUTTON_EVENT
    public void OnClick_ShowNotes()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }

    private void OnClick_Module(Module module)
    {
        UnityEngine.Debug.Log(string.Format("OnClick_Module    {0}", module.index));

        curSelect = module;
        RefreshSelectState();
        RefreshSelectState();
    }

    private void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region UTIL
    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }

    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }

    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        // An existing EventTrigger is reused, so a button also listed in gos_MouseBtnCtr gains
        // extra entries instead of losing earlier ones.
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
            trigger = obj.AddComponent<EventTrigger>();

        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        UnityEngine.Events.UnityAction<BaseEventData> method = new UnityEngine.Events.UnityAction<BaseEventData>(action);//因不使用delegate故在判断时要加UnityEngine.Events.  
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(method);
        // Entries are appended, so registering the same event twice makes both callbacks fire.
        trigger.triggers.Add(entry);
    }

    #endregion

    /// <summary>
    /// Plain data; modules[i] and contents[i] belong together by index. isShowLine is not read by
    /// Copy, IsEmpty or IsDifferent.
    /// </summary>
    public class Info
    {
        public string title;
        public string[] modules;
        public string[] contents;

        public bool isShowLine;

        /// <summary>
        /// Copies element-wise into this instance's existing arrays, so their lengths decide the
        /// count and the source must be at least as long.
        /// </summary>
        public void Copy(Info info)
        {
            title = info.title;

            for (int i = 0, count = modules.Length; i < count; ++i)
                modules[i] = info.modules[i];

            for (int i = 0, count = contents.Length; i < count; ++i)
                contents[i] = info.contents[i];
        }

        /// <summary>
        /// Uses the same i for contents, so contents must be at least as long as modules.
        /// </summary>
        public bool IsEmpty()
        {
            if (!title.Equals(string.Empty)) return false;
            for (int i = 0, count = modules.Length; i < count; ++i)
            {
                if (!modules[i].Equals(string.Empty)) return false;
                if (!contents[i].Equals(string.Empty)) return false;
            }
            return true;
        }

        /// <summary>
        /// Static string.Equals compares ordinally and accepts null on either side; it returns at
        /// the first mismatch.
        /// </summary>
        public bool IsDifferent(Info info)
        {
            if (!string.Equals(title, info.title)) return true;
            for (int i = 0, count = modules.Length; i < count; ++i)
                if (!string.Equals(modules[i], info.modules[i])) return true;
            for (int i = 0, count = contents.Length; i < count; ++i)
                if (!string.Equals(contents[i], info.contents[i])) return true;

            return false;
        }
    }

    private partial class Module
    {
        /// <summary>
        /// Slot in the Info arrays and position in btns.
        /// </summary>
        public int index;
        public Button btn;
        public Text text;
        public Image line;

        private static Color color_Select = new Color(1f, 0.69019604f, 0.44705883f, 1);
        private static Color color_Normal = Color.white;

        public Module(Button btn, int index)
        {
            this.btn = btn;
            this.index = index;
            // true includes inactive children, so the label and underline are found even while
            // hidden.
            text = btn.GetComponentInChildren<Text>(true);
            // The underline is the image below the button other than its own.
            foreach (Image image in btn.GetComponentsInChildren<Image>(true))
                if (image.gameObject != btn.gameObject) { line = image; break; }
        }

        /// <summary>
        /// Highlights the tab and shows its underline; Unselect reverses all three changes.
        /// </summary>
        public void Select()
        {
            text.color = color_Select;
            text.fontStyle = FontStyle.Bold;
            line.gameObject.SetActive(true);
        }

        public void Unselect()
        {
            text.color = color_Normal;
            text.fontStyle = FontStyle.Normal;
            line.gameObject.SetActive(false);
        }
    }
}
