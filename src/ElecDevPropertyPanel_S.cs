/*
 * Builds a device property panel at runtime from a view model and keeps it in step with the lab's
 * selected object. SetViewModel destroys the rows left from the previous model, shows the title,
 * and then clones one template label and widget per property item, followed by one button per
 * operation item, stacking them in 22-unit rows. Each widget is bound both ways: UI events write
 * into the item's Value, and the item's OnValueChanged event pushes changes back into the widget.
 * Update remembers the object on the "Selected" layer, and the rotate and reset buttons act on it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class ElecDevPropertyPanel_S : MonoBehaviour
{
    public GameObject TempletText;
    public GameObject TempletInputField;
    public GameObject TempletToggle;
    public GameObject TempletDropdown;
    public GameObject TempletSlider;
    public GameObject TempletButton;
    /// <summary>
    /// Holds the model given to SetViewModel, whose Title and OperationItems are read from here.
    /// </summary>
    private ElectricsDevicePropertyPanel propPaneViewModel;//当前面板数据
    /// <summary>
    /// Set only by Update and never cleared, so it keeps the last match. TurnLeft, TurnRight and
    /// buttonFuYuan use it without a null check, so Update must have found a selected object before
    /// any of them runs.
    /// </summary>
    private LabObject selectedObj;//选中物体

    /// <summary>
    /// Only warns when a template is unassigned; SetViewModel would still fail when it tries to
    /// clone that template.
    /// </summary>
    private void Start()
    {
        //判定是否为空
        if (!TempletText || !TempletInputField || !TempletToggle || !TempletSlider || !TempletDropdown || !TempletButton)
            Debug.LogWarning("感应器面板模板不完整");
    }

    private void OnDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    //加载数据对面板进行初始化
    public void SetViewModel(ElectricsDevicePropertyPanel viewModel)
    {
        int propsCount_old;//原有控件数量
        ElecPropertyItem propItem;//属性数据
        int i,propsCount_new;//属性数量
        ElecOperationItem opItem;

        propPaneViewModel = viewModel;
        // Children at indices 0 to 2 are kept, and this includes Text_Title. With 8 children the
        // loop destroys indices 7 down to 3. Destroy is deferred to the end of the frame, but that
        // does not matter here because the new rows are placed by anchoredPosition, not by their
        // order.
        propsCount_old = transform.childCount - 1;
        while (propsCount_old > 2)//清除原有属性
        {
            Destroy(transform.GetChild(propsCount_old).gameObject);
            propsCount_old--;
        }
        transform.Find("Text_Title").GetComponent<Text>().text = propPaneViewModel.Title;//显示标题

        // Label and widget share row i. An item of a type not matched below is skipped but still
        // uses its row number, which leaves a blank gap.
        propsCount_new = viewModel.PropertyItems.Count;
        for (i = 0; i < viewModel.PropertyItems.Count; i++)
        {
            propItem = viewModel.PropertyItems[i];
            if (propItem is ElecPropertyItemDropdown)
            {
                CreateUIText(propItem.Name, i);
                CreateUIDropdown((ElecPropertyItemDropdown)propItem, i);
            }
            else if (propItem is ElecPropertyItemSliderFloat)
            {
                CreateUIText(propItem.Name, i);
                CreateUISlider((ElecPropertyItemSliderFloat)propItem, i);
            }
            else if (propItem is ElecPropertyItemToggle)
            {
                CreateUIText(propItem.Name, i);
                CreateUIToggle((ElecPropertyItemToggle)propItem, i);
            }
            else if (propItem is ElecPropertyItemInputFloat)
            {
                CreateUIText(propItem.Name, i);
                CreateUIInputField((ElecPropertyItemInputFloat)propItem, i);
            }
        }
        //创建执行按钮
        for (int j = 0; j < propPaneViewModel.OperationItems.Count; j++)
        {
            opItem = propPaneViewModel.OperationItems[j];
            // Buttons continue the row numbering after the properties. With 3 property items, the
            // first button goes in row 3 at y = -26 - 3*22 = -92.
            CreateUIButton(opItem, j + propsCount_new);
        }
    }

    private void Update()
    {
        // The loop stops at the first object on the "Selected" layer. An exception from any entry,
        // such as one with no gmeObj, is ignored and the scan moves to the next entry.
        foreach (LabObject obj in Lab3D.labObjs)
        {
            try
            {
                if (obj.gmeObj.layer == LayerMask.NameToLayer("Selected"))
                {
                    selectedObj = obj;
                    break;
                }
            }
            catch (Exception)
            {
            }
        }
    }
   

    /// <summary>
    /// Adds 90 degrees about the local Y axis. TurnRight subtracts the same amount.
    /// </summary>
    public void TurnLeft()
    {
        Vector3 eulerAngles;
        eulerAngles = selectedObj.gmeObj.transform.localEulerAngles;
        eulerAngles += new Vector3(0, 90f, 0);
        selectedObj.gmeObj.transform.localEulerAngles = eulerAngles;

    }
    public void TurnRight()
    {
        Vector3 eulerAngles;
        eulerAngles = selectedObj.gmeObj.transform.localEulerAngles;
        eulerAngles += new Vector3(0, -90f, 0);
        selectedObj.gmeObj.transform.localEulerAngles = eulerAngles;
    }
    //复位针对girl手柄不能正常显示问题
    public void buttonFuYuan()
    {
        string name;
        // Only objects that have a child named "girl手柄1_Rise" are reset. GameObject.Find returns
        // an active object with that name, and SendMessageUpwards then calls fuyuan on that object
        // and on its parents.
        if (selectedObj.gmeObj.transform.Find("girl手柄1_Rise") != null)
        {
            name = selectedObj.gmeObj.transform.name;
            GameObject.Find(name).SendMessageUpwards("fuyuan");
        }
    }
    private void CreateUIText(string text, int row)//创建文本
    {
        GameObject panel;
        RectTransform rect;
        Text t;
        panel = Instantiate(TempletText);
        panel.transform.SetParent(transform);
        rect = panel.GetComponent<RectTransform>();
        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        // The parent's top-left corner is the anchor. Labels sit at x=2 with width 106, and the
        // widgets start right after at x=108 with width 90. Row 2, for example, has its top at y =
        // -26 - 44 = -70.
        rect.anchoredPosition3D = new Vector3(2, -26 - row * 22, 0);
        rect.sizeDelta = new Vector2(106, 22);
        // SetParent keeps the world transform by default, so under a scaled canvas the clone would
        // otherwise keep a different local scale.
        rect.localScale = new Vector3(1, 1, 1);

        t = panel.GetComponent<Text>();
        t.text = text;
    }
    private void CreateUIInputField(ElecPropertyItemInputFloat item, int row)//创建input
    {
        RectTransform rect;
        GameObject panel;
        InputField field;
        panel = Instantiate(TempletInputField);
        panel.transform.SetParent(transform);

        rect = panel.GetComponent<RectTransform>();
        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        rect.anchoredPosition3D = new Vector3(108, -26 - row * 22, 0); 
        rect.sizeDelta = new Vector2(90, 22);
        rect.localScale = new Vector3(1, 1, 1);

        field = panel.GetComponent<InputField>();
        field.interactable = item.Editable;
        field.text = item.Value.ToString();
        // Text that fails to parse is replaced with the current value. For example, typing "abc"
        // brings back the old number, and item.Value is left unchanged.
        field.onEndEdit.AddListener((str) =>
        {
            float result;
            if (float.TryParse(str, out result))
            {
                item.Value = result;
                return;
            }
            field.text = item.Value.ToString();
        });
        // Updates the field's text whenever the value changes elsewhere, so the field follows
        // changes made by code.
        item.OnValueChanged += () =>
        {
            field.text = item.Value.ToString();
        };
    }
    private void CreateUIToggle(ElecPropertyItemToggle item, int row)//创建toggle
    {
        Toggle tg;
        //初始化toggle
        GameObject panel = Instantiate(TempletToggle);
        panel.transform.SetParent(transform);
        RectTransform rect;
        rect = panel.GetComponent<RectTransform>();

        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        rect.anchoredPosition3D = new Vector3(108, -26 - row * 22, 0);
        rect.sizeDelta = new Vector2(90, 22);
        rect.localScale = new Vector3(1, 1, 1);

        tg = panel.GetComponent<Toggle>();
        tg.interactable = item.Editable;
        tg.isOn = item.Value;
        tg.onValueChanged.AddListener((boo) =>
        {
            item.Value = boo;
        });
        item.OnValueChanged += () =>
        {
            // Setting isOn only when it differs avoids writing it back when the change came from
            // this toggle.
            if (tg.isOn != item.Value)
                tg.isOn = item.Value;
        };
    }
    private void CreateUISlider(ElecPropertyItemSliderFloat item, int row)//创建Slider
    {
        Slider slider;
        GameObject panel = Instantiate(TempletSlider);
        panel.transform.SetParent(transform);
        RectTransform rect;

        rect = panel.GetComponent<RectTransform>();

        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        rect.anchoredPosition3D = new Vector3(108, -26 - row * 22, 0);
        rect.sizeDelta = new Vector2(90, 22);
        rect.localScale = new Vector3(1, 1, 1);

        slider = panel.GetComponent<Slider>();
        slider.interactable = item.Editable;
        // The range is set before value because Slider clamps value to minValue..maxValue. With a
        // template range of 0–1, a Value of 5 set first would become 1.
        slider.minValue = item.ValueMin;
        slider.maxValue = item.ValueMax;
        slider.value = item.Value;
        slider.wholeNumbers = item.WholeNumbers;
        slider.onValueChanged.AddListener((value) =>
        {
            item.Value = value;
        });
        item.OnValueChanged += () =>
        {
            if (slider.value != item.Value)
                slider.value = item.Value;
        };
    }
    private void CreateUIDropdown(ElecPropertyItemDropdown item, int row)//创建Dropdown
    {
        Dropdown dropdown;
        GameObject panel = Instantiate(TempletDropdown);
        panel.transform.SetParent(transform);
        RectTransform rect;

        rect = panel.GetComponent<RectTransform>();

        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        rect.anchoredPosition3D = new Vector3(108, -26 - row * 22, 0);
        rect.sizeDelta = new Vector2(90, 22);
        rect.localScale = new Vector3(1, 1, 1);

        dropdown = panel.GetComponent<Dropdown>();
        dropdown.interactable = item.Editable;

        // Options are appended to whatever the template's options list already holds.
        string[] options = item.Options;

        for (int i = 0; i < options.Length; i++)
        {
            string option = options[i];
            dropdown.options.Add(new Dropdown.OptionData(option));
        }
        // FindIndex returns -1 when no option text equals item.Value.
        dropdown.value = dropdown.options.FindIndex((a) => a.text.Equals(item.Value));
        dropdown.Select();
        dropdown.RefreshShownValue();

        dropdown.onValueChanged.AddListener((value) =>
        {
            // Writes back the option text, not its index, so item.Value always holds one of the
            // strings from Options.
            item.Value = dropdown.options[value].text;
        });
        item.OnValueChanged += () =>
        {
            int index;

            // Finds the row by text again. With options {"A","B","C"} and Value "C", index is 2,
            // and both dropdown.value and the shown Label switch to "C".
            index = dropdown.options.FindIndex((a) => a.text.Equals(item.Value));
            if (dropdown.value != index)
            {
                dropdown.value = index;
                if (dropdown != null)
                {
                    dropdown.transform.Find("Label").GetComponent<Text>().text = dropdown.options[index].text;
                }
            }
        };
    }
    private void CreateUIButton(ElecOperationItem item, int row)
    {
        GameObject panel;

        //初始化
        panel = Instantiate(TempletButton);
        panel.transform.SetParent(transform);
        RectTransform rect = panel.GetComponent<RectTransform>();

        rect.pivot = new Vector2(0, 1);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        rect.anchoredPosition3D = new Vector3(2, -26 - row * 22, 0);
        rect.sizeDelta = new Vector2(196, 22);
        rect.localScale = new Vector3(1, 1, 1);

        // The caption goes into the first Text found under the button. IsEnable is read only once,
        // so a later change to it does not affect the button.
        Text text = panel.GetComponentInChildren<Text>();
        text.text = item.Caption;
        Button button = panel.GetComponent<Button>();
        button.interactable = item.IsEnable;
        button.onClick.AddListener(() =>
            {
                item.ExecuteAction();
            });
    }
}
