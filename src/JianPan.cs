/*
 * An on-screen keyboard that appends, deletes or clears text in the assigned InputField and
 * destroys itself once that field is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class JianPan : MonoBehaviour {

    public InputField input;
    public string TEXT;

    public void ClickKey(string character) {//输入内容
        input.text += character;
        TEXT = input.text;
        input.ActivateInputField();
        input.text=TEXT;
    }
    public void Backspace() {//退格
        // The length check keeps Substring from getting a negative length on an empty field.
        if (input.text.Length > 0) {
            input.text = input.text.Substring(0, input.text.Length - 1);
        }
    }
    public void ClearAll() {
        input.text = string.Empty;
    }
    void Update() {
        // Unity's null check is also true once the referenced field has been destroyed.
        if (input == null) {//没有输入框时销毁键盘
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 关闭键盘
    /// </summary>
    public void PointDown() {
        // This only hides the keyboard; it is not destroyed.
        gameObject.SetActive(false);
    }
}
