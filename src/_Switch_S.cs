/*
 * Makes a Scrollbar act as a two-state switch. Start snaps the value to 0 or 1 from switchState,
 * and Update derives switchState and the background color from the value every frame. The pointer
 * handlers snap the handle to one end. OnDown compares the value with oldValue, the last end it
 * snapped to, to find the drag direction, while OnUp snaps to the nearer end.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab;

public class _Switch_S : MonoBehaviour
{
    //滚动条之前的值
    private float oldValue;
    //是否选中，true为选中
    public bool switchState;

    // Use this for initialization
    void Start()
    {
        if (switchState)
        {
            this.gameObject.GetComponent<Scrollbar>().value = 1f;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value = 0f;
        }
        // The branch above already left the value at exactly 0 or 1, so this check only picks the
        // matching color and records oldValue.
        if (this.gameObject.GetComponent<Scrollbar>().value > 0.5f)
        {
            this.gameObject.GetComponent<Scrollbar>().value = 1f;
            //将滚动条背景图片设置为蓝色
            this.gameObject.GetComponent<Image>().color = new Color(82f / 255f, 0.67264575f, 1);
            //将当前值赋值给oldValue变量
            oldValue = this.gameObject.GetComponent<Scrollbar>().value;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value = 0f;
            this.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            //将当前值赋值给oldValue变量
            oldValue = this.gameObject.GetComponent<Scrollbar>().value;
        }
    }

    //每帧检测滚动条值的变化
    void Update()
    {
        // The threshold is inclusive here, so a value of exactly 0.5 counts as on.
        if (this.gameObject.GetComponent<Scrollbar>().value >= 0.5f)
        {
            //选中
            switchState = true;
            this.gameObject.GetComponent<Image>().color = new Color(82f / 255f, 0.67264575f, 1);
        }
        else
        {
            //非选中
            switchState = false;
            this.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
        }
    }
    /// <summary>
    /// 拖动滚动条按下时触发（PointDown事件）
    /// </summary>
    public void OnDown()
    {
        // Example: with oldValue 0 and the handle pressed to 0.3, the switch jumps to 1; a value
        // equal to oldValue changes nothing.
        if (this.gameObject.GetComponent<Scrollbar>().value > oldValue)
        {
            this.gameObject.GetComponent<Scrollbar>().value = 1f;
            // The next Update repaints this with the regular on color, since the value is then 1.
            this.gameObject.GetComponent<Image>().color = new Color(99f / 255f, 203f / 255f, 1);
            oldValue = 1f;
        }
        else if (this.gameObject.GetComponent<Scrollbar>().value < oldValue)
        {
            this.gameObject.GetComponent<Scrollbar>().value = 0f;
            this.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            oldValue = 0f;
        }
        Lab3D.isMouseCtrlButton = true;
    }
    /// <summary>
    /// 拖动滚动条松开时触发（PointUp事件）
    /// </summary>
    public void OnUp()
    {
        // The comparison is strict here, so a release at exactly 0.5 snaps to 0.
        if (this.gameObject.GetComponent<Scrollbar>().value > 0.5f)
        {
            this.gameObject.GetComponent<Scrollbar>().value = 1f;
            this.gameObject.GetComponent<Image>().color = new Color(82f / 255f, 0.67264575f, 1);
            oldValue = 1f;
        }
        else
        {
            this.gameObject.GetComponent<Scrollbar>().value = 0f;
            this.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
            oldValue = 0f;
        }
    }
}
