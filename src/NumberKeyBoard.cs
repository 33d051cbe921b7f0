/*
 * Builds an on-screen numeric and symbol keyboard that types into the shared input field held by
 * ShowLine.InstanceInputField. Awake wires every child button: key buttons append their own
 * GameObject name, and the menu panel supplies back, clear, layout-toggle and confirm buttons
 * found by child name. After each edit the IEnd coroutine gives the field focus again and moves
 * the caret to the end. Only one of the two key panels is shown at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberKeyBoard : MonoBehaviour
{
    private Coroutine CorMouse;
    private void Awake()
    {
        // The key buttons are gathered once in Awake, so keys added to either panel later get no
        // listener.
        Button[] numerKeyBoardBtns = _NumberKeyBoard.GetComponentsInChildren<Button>();
        Button[] fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();
        for (int i = 0; i < numerKeyBoardBtns.Length; i++)
        {
            // The loop variable is copied per iteration so each lambda keeps its own index;
            // capturing i directly would leave every listener reading the final value, which is
            // out of range.
            int index = i;
            numerKeyBoardBtns[i].onClick.AddListener(() =>
            {
                NormalBtn(numerKeyBoardBtns[index], ShowLine.InstanceInputField);
            });
        }

        for (int i = 0; i < fukeyBoardBtns.Length; i++)
        {
            int index = i;
            fukeyBoardBtns[i].onClick.AddListener(() =>
            {
                NormalBtn(fukeyBoardBtns[index], ShowLine.InstanceInputField);
            });
        }

        // Transform.Find returns null for a missing child name, so GetComponent would then throw
        // and stop the rest of the wiring.
        backBtn = MenuKeyBoard.Find("Back").GetComponent<Button>();
        backBtn.onClick.AddListener(() =>
        {
            BackTxt(ShowLine.InstanceInputField);
        });

        cleanBtn = MenuKeyBoard.Find("Clean").GetComponent<Button>();
        cleanBtn.onClick.AddListener(() =>
        {
            CleanBtn(ShowLine.InstanceInputField);
        });

        fuHaoBtn = MenuKeyBoard.Find("FuHaoBtn").GetComponent<Button>();
        fuTxt = fuHaoBtn.GetComponentInChildren<Text>();
        fuHaoBtn.onClick.AddListener(() =>
        {
            FuHaoBtn();
        });

        confirmBtn = MenuKeyBoard.Find("Confirm").GetComponent<Button>();
        confirmBtn.onClick.AddListener(ConfrimBtn);
    }
    public Transform _NumberKeyBoard;
    public Transform FukeyBoard;
    public Transform MenuKeyBoard;
    Button cleanBtn;
    Button fuHaoBtn;
    Button backBtn;
    Button confirmBtn;
    Button moveBtn;
    Text fuTxt;

    private void OnEnable()
    {
        // Awake runs before OnEnable, so fuTxt is already assigned when the reset uses it.
        KetBoardChongZhi();
    }
    private void NormalBtn(Button obj, InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // The typed text is the button's object name, so a key named "7" appends "7".
            TextShowTxt.text += obj.name;
        }
        StartCoroutine(IEnd());
    }

    private void BackTxt(InputField TextShowTxt)
    {
        // The empty check keeps Remove from being called with -1, which would throw.
        if (TextShowTxt != null && TextShowTxt.text != string.Empty)
        {
            //删除一个
            TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
        }
        StartCoroutine(IEnd());
    }
    private void CleanBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            //全部删除
            TextShowTxt.text = string.Empty;
        }
        StartCoroutine(IEnd());
    }
    //监听符号按钮
    private void FuHaoBtn()
    {
        //显示or隐藏数字键盘
        if (!this._NumberKeyBoard.gameObject.activeSelf)
        {
            fuTxt.text = "符";
            this.FukeyBoard.gameObject.SetActive(false);
            this._NumberKeyBoard.gameObject.SetActive(true);
        }
        else
        {
            //显示 符号键盘  隐藏数字键盘
            fuTxt.text = "数";
            this.FukeyBoard.gameObject.SetActive(true);
            this._NumberKeyBoard.gameObject.SetActive(false);
        }

        StartCoroutine(IEnd());

    }
    //键盘重置回默认的键盘
    private void KetBoardChongZhi()
    {
        fuTxt.text = "符";
        this.FukeyBoard.gameObject.SetActive(false);
        this._NumberKeyBoard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Confirm only hides the keyboard and leaves the typed text in place.
    /// </summary>
    private void ConfrimBtn()
    {
        //隐藏虚拟键盘
        ShowLine.VRKeyBoard.SetActive(false);

    }

    /// <summary>
    /// Focus and the reset of InputFieldMagnger.mTime happen at once, but the caret move waits for
    /// the end of the frame, after activation has taken effect.
    /// </summary>
    IEnumerator IEnd()
    {
        if (ShowLine.InstanceInputField)
        {
            //调用输入框
            ShowLine.InstanceInputField.ActivateInputField();
            InputFieldMagnger.mTime = 0f;
            yield return new WaitForEndOfFrame();
            //光标移动到最后
            ShowLine.InstanceInputField.MoveTextEnd(true);
            //销毁 清空携程
            CorMouse = null;
        }
    }

    /// <summary>
    /// The coroutine handle is stored here and set back to null only when an input field exists.
    /// </summary>
    public void OnClickBG()
    {
        CorMouse = StartCoroutine(IEnd());
    }
}
