/*
 * Opens a shared in-world virtual keyboard when the input field on this object is clicked. Start
 * picks a layout from the field's content type if none was set. Each click stores the field in
 * ShowLine.InstanceInputField, creates or re-shows the one keyboard kept in ShowLine.VRKeyBoard,
 * places it and shows the matching panel. isFollow is static, so its placement choice covers every
 * field.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputFieldMagnger : MonoBehaviour, IPointerClickHandler
{
    public KeyBoardType keyType;
    public InputField NeiRong;
    private bool isVrKey = false;    //true:虚拟键盘    false：全键盘
    public static float mTime;//计算何时唤醒键盘
    public static bool isFollow = true;//键盘是否跟随头盔，默认跟随
    private GameObject gmeCanvasMain;//GameObject类型画布

    void Start()
    {
        NeiRong = this.gameObject.GetComponent<InputField>();
        // Other means no layout was chosen, so integer and decimal fields get the number pad and
        // all others get the full keyboard.
        if (keyType == KeyBoardType.Other)
        {
            if (NeiRong.contentType == InputField.ContentType.IntegerNumber || NeiRong.contentType == InputField.ContentType.DecimalNumber)//只接受数字模式，默认数字小键盘
            {
                keyType = KeyBoardType.NumberKeyBoard;
            }
            else
            {
                keyType = KeyBoardType.TotalKeyBoard;
            }
        }
        // -1 matches none of TouchScreenKeyboardType's named members.
        NeiRong.keyboardType = (TouchScreenKeyboardType)(-1);
    }

    void Update()
    {
    }

    #region 虚拟键盘2.0事件响应系统
    public void OnPointerClick(PointerEventData eventData)//指向性事件触发
    {
        // Returns unless isVrKey or CameraMain_S.IsChange is true.
        if (!isVrKey && !CameraMain_S.IsChange)
        {
            return;
        }
        ShowLine.InstanceInputField = NeiRong;
        if (ShowLine.VRKeyBoard == null)
        {
            // The keyboard is loaded from Resources only on first use; later clicks re-activate
            // the same instance.
            ShowLine.VRKeyBoard = Instantiate(Resources.Load("VirtualKeyBoard"), Vector3.zero, Quaternion.identity) as GameObject;
            if (isFollow == true)//直接移动到手柄位置（由于每次加载键盘会使用Pop动画，而且手部控制器位置在远方，动画会很长）
            {
                // The keyboard goes halfway from controller to field and 0.4 lower, so a
                // controller at (0,1,0) and a field at (2,1,0) give (1,0.6,0).
                ShowLine.VRKeyBoard.transform.position = ShowLine.VRcontroller_pos + (this.transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0.0f, 0.4f, 0.0f);
            }
            else
            {
                ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            ShowLine.VRKeyBoard.SetActive(true);
            if (isFollow == true)
            {
                ShowLine.VRKeyBoard.transform.position =  ShowLine.VRcontroller_pos + (this.transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0.0f, 0.4f, 0.0f);
            }
            else
            {
                ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
            }
        }
        WorldCanvasRaycast gc = this.transform.GetComponentInParent<WorldCanvasRaycast>();
        gc.enabled = false;
        gc.enabled = true;
        Transform MyTran = ShowLine.VRKeyBoard.transform.GetChild(0);
        // The first child holds the full layout at index 0 and the number pad at index 1; one is
        // shown and the other hidden.
        if (keyType == KeyBoardType.NumberKeyBoard)
        {
            MyTran.GetChild(0).gameObject.SetActive(false);
            MyTran.GetChild(1).gameObject.SetActive(true);
        }
        else if (keyType == KeyBoardType.TotalKeyBoard)
        {
            MyTran.GetChild(0).gameObject.SetActive(true);//第一阶段是打开CountKey
            MyTran.GetChild(1).gameObject.SetActive(false);
        }
    }
    #endregion
    public enum KeyBoardType { Other, NumberKeyBoard, TotalKeyBoard }//字符类型枚举
}
