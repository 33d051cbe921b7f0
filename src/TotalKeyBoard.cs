/*
 * An on-screen keyboard that types into ShowLine.InstanceInputField. Awake finds the menu keys by
 * child name under MenuKeyBoard and wires each Button under the four key panels so that a click
 * appends that button's GameObject name. The menu keys add a space, delete the last character,
 * clear the field, swap the number and symbol panels, swap the two letter panels, or hide the
 * whole root object. Every key except confirm then starts IEnd, which refocuses the field and
 * moves the caret to the end. OnEnable restores the default layout each time the keyboard is
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 键盘
/// </summary>
public class TotalKeyBoard : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently started IEnd coroutine and is set back to null when it finishes.
    /// Each click overwrites it.
    /// </summary>
    private Coroutine CorMouse;

    // 数字键盘
    public Transform NumberKeyBoard;

    //符号键盘
    public Transform FukeyBoard;

    //字母键盘上
    public Transform CenterKeyUpperBoard;

    //字母键盘下
    public Transform CenterKeyTowwerBoard;

    //菜单键盘
    public Transform MenuKeyBoard;

    private Button fomatChangeBtn;
    private Button spaceBtn;
    private Button backBtn;
    private Button cleanBtn;
    private Button itemBtn;
    private Button confirmBtn;
    private Text fuTxt;

    private void Awake()
    {
        // Transform.Find returns null for a missing child name, and the chained GetComponent call
        // would then throw, ending Awake early.
        fomatChangeBtn = MenuKeyBoard.Find("FomatChangeBtn").GetComponent<Button>();

        spaceBtn = MenuKeyBoard.Find("SpaceBtn").GetComponent<Button>();
        // The lambda reads ShowLine.InstanceInputField at click time, so the key writes to
        // whichever field is current then, not to the one present at Awake.
        spaceBtn.onClick.AddListener(() => SpaceBtn(ShowLine.InstanceInputField));

        backBtn = MenuKeyBoard.Find("BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(() => BackTxt(ShowLine.InstanceInputField));

        cleanBtn = MenuKeyBoard.Find("CleanBtn").GetComponent<Button>();
        cleanBtn.onClick.AddListener(() => CleanBtn(ShowLine.InstanceInputField));

        itemBtn = MenuKeyBoard.Find("ItemBtn").GetComponent<Button>();
        fuTxt = itemBtn.GetComponentInChildren<Text>();
        itemBtn.onClick.AddListener(() => FuHaoBtn(fuTxt));

        confirmBtn = MenuKeyBoard.Find("ConfirmBtn").GetComponent<Button>();
        confirmBtn.onClick.AddListener(ConfrimBtn);

        Button[] numerKeyBoardBtns = NumberKeyBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < numerKeyBoardBtns.Length; i++)
        {
            // Copying i gives each listener its own index. The lambda would otherwise read the
            // shared loop variable after the loop ends, when it equals the array length.
            int index = i;
            numerKeyBoardBtns[i].onClick.AddListener(() => NormalBtn(numerKeyBoardBtns[index], ShowLine.InstanceInputField));
        }

        Button[] fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < fukeyBoardBtns.Length; i++)
        {
            int index = i;
            fukeyBoardBtns[i].onClick.AddListener(() => NormalBtn(fukeyBoardBtns[index], ShowLine.InstanceInputField));
        }

        Button[] centerKeyUpperBoards = CenterKeyUpperBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < centerKeyUpperBoards.Length; i++)
        {
            int index = i;
            centerKeyUpperBoards[i].onClick.AddListener(() => NormalBtn(centerKeyUpperBoards[index], ShowLine.InstanceInputField));
        }

        Button[] centerKeyTowwerBoards = CenterKeyTowwerBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < centerKeyTowwerBoards.Length; i++)
        {
            int index = i;
            centerKeyTowwerBoards[i].onClick.AddListener(() => NormalBtn(centerKeyTowwerBoards[index], ShowLine.InstanceInputField));
        }

        fomatChangeBtn.onClick.AddListener(TowweOrUpperBtn);
    }

    private void OnEnable()
    {
        KetBoardChongZhi();
    }

    //普通点击键
    private void NormalBtn(Button obj, InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // The typed text is the button's GameObject name, not its visible label, so a key
            // object named "a" types "a".
            TextShowTxt.text += obj.name;
        }
        CorMouse = StartCoroutine(IEnd());
    }
    //切换大小写
    private void TowweOrUpperBtn()
    {
        // Whichever letter panel is hidden becomes visible, so two presses return to the starting
        // panel.
        if (!CenterKeyUpperBoard.gameObject.activeSelf)
        {
            CenterKeyUpperBoard.gameObject.SetActive(true);
            CenterKeyTowwerBoard.gameObject.SetActive(false);
            CorMouse = StartCoroutine(IEnd());
        }
        else
        {
            CenterKeyUpperBoard.gameObject.SetActive(false);
            CenterKeyTowwerBoard.gameObject.SetActive(true);
            CorMouse = StartCoroutine(IEnd());
        }
    }
    //空格键
    private void SpaceBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text += " ";
        }
        CorMouse = StartCoroutine(IEnd());
    }
    //回退键
    private void BackTxt(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // Without this check, Remove(-1) on an empty string would throw.
            if (TextShowTxt.text != string.Empty)
            {
                // Drops only the last character, so "abc" becomes "ab".
                TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
            }
        }

        CorMouse = StartCoroutine(IEnd());
    }
    //清除键
    private void CleanBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text = string.Empty;
        }

        CorMouse = StartCoroutine(IEnd());
    }
    //符号键
    private void FuHaoBtn(Text FuKey)
    {
        // The label reads "->>" while the symbol panel is up and "#+=" while the number panel is
        // up.
        if (NumberKeyBoard.gameObject.activeSelf)
        {
            FuKey.text = "->>";
            NumberKeyBoard.gameObject.SetActive(false);
            FukeyBoard.gameObject.SetActive(true);
            CorMouse = StartCoroutine(IEnd());
        }
        else
        {
            FuKey.text = "#+=";
            FukeyBoard.gameObject.SetActive(false);
            NumberKeyBoard.gameObject.SetActive(true);
            CorMouse = StartCoroutine(IEnd());
        }

    }
    //确认按键
    private void ConfrimBtn()
    {
        // Hides the root of the whole hierarchy, not just this object. No IEnd runs, so the field
        // is not refocused.
        transform.root.gameObject.SetActive(false);
    }

    private IEnumerator IEnd()
    {
        // Gives focus back to the input field, which the button click took away.
        ShowLine.InstanceInputField.ActivateInputField();
        InputFieldMagnger.mTime = 0;
        // The caret move waits until the end of the frame, so it runs after this frame's updates
        // to the field.
        yield return new WaitForEndOfFrame();
        ShowLine.InstanceInputField.MoveTextEnd(true);
        CorMouse = null;
    }

    /// <summary>
    /// Public entry point that only refocuses the field and moves the caret, leaving the text
    /// unchanged.
    /// </summary>
    public void OnClickBG()
    {
        CorMouse = StartCoroutine(IEnd());
    }

    //重置
    private void KetBoardChongZhi()
    {
        // The default layout is the upper letter panel and the number panel, with the symbol key
        // labelled "#+=". Each SetActive call runs only when the state differs.
        if (CenterKeyTowwerBoard.gameObject.activeSelf)
        {
            CenterKeyTowwerBoard.gameObject.SetActive(false);
        }
        if (!CenterKeyUpperBoard.gameObject.activeSelf)
        {
            CenterKeyUpperBoard.gameObject.SetActive(true);
        }
        if (!NumberKeyBoard.gameObject.activeSelf)
        {
            NumberKeyBoard.gameObject.SetActive(true);
        }
        if (FukeyBoard.gameObject.activeSelf)
        {
            FukeyBoard.gameObject.SetActive(false);
        }

        fuTxt.text = "#+=";
    }
}
