/*
 * Fills a UI Text with a message looked up by the inherited PathName: Awake registers Init with
 * LanguageMain, Init assigns the message, and Save returns whatever the text currently holds.
 */
using UnityEngine;
using UnityEngine.UI;
using DALMEVIA.Language;

/// <summary>
/// 语言文本的组件
/// </summary>
[RequireComponent(typeof(Text), typeof(RectTransform))]
public class LanguageObject : GObject
{
    private Text text;

    /// <summary>
    /// 构造方法
    /// </summary>
    public LanguageObject()
    {

    }

    void Awake()
    {
        // Init is not called here; the text changes only when LanguageMain invokes this registered
        // callback.
        LanguageMain.Ins.AddEventInit(new InitLanguage(Init));
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Init()
    {
        Tex.text = LanguageMain.Ins.GetMessage(this.PathName);
    }

    /// <summary>
    /// 保存时
    /// </summary>
    public string Save()
    {
        return this.Tex.text;
    }

    public Text Tex
    {
        get
        {
            // Looked up once and cached; RequireComponent keeps a Text on the same object.
            if (text == null)
                text = GetComponent<Text>();
            return text;
        }
    }
}
