/*
 * Key handlers for the virtual keyboard edit the target InputField and keep the TEXT label as a
 * copy of it, while Update turns the keyboard's parent toward the VR head each frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard_S : MonoBehaviour
{
    public InputField input;
    public Text TEXT;

    /// <summary>
    /// 按键输入时激活
    /// </summary>
    /// <param name="character"></param>
    public void ClickKey(string character)
    {
        input.text += character;
        TEXT.text = input.text;
        input.ActivateInputField();
        input.text = TEXT.text;
    }
    
    /// <summary>
    /// 删除激活
    /// </summary>
    public void Backspace()
    {
        // An empty field makes it stop without touching TEXT, so the label is trimmed only when
        // the field was.
        if (input.text.Length > 0)
            input.text = input.text.Substring(0,input.text.Length - 1);
        else
            return;
        if (TEXT.text.Length > 0)
            TEXT.text = TEXT.text.Substring(0, TEXT.text.Length - 1);
        else
            return;
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void ClearAll()
    {
        input.text = String.Empty;
        TEXT.text = String.Empty;
    }

    void Update()
    {
        // The parent is hidden once the target field is gone, though LookAt below still runs.
        if (input == null)//特殊输入框模型消失就隐藏
        {
            transform.parent.gameObject.SetActive(false);
        }

        transform.parent.LookAt(ShowLine.VR_Head.transform);
    }

    public void PointDown()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
