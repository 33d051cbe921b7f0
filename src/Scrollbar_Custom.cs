/*
 * Steps a scrollbar with the left and right arrow keys and clamps its value to 0..1. The step is 8
 * divided by the child count under the parent's first child's first child, so with 16 items each
 * press moves it by 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrollbar_Custom : MonoBehaviour {
    /// <summary>
    /// 改变的速度
    /// </summary>
    public static float changeSpeed;
    /// <summary>
    /// 滑动条的值
    /// </summary>
    public static float sbVal;
    /// <summary>
    /// 滑动条组件
    /// </summary>
    private Scrollbar scb;
    /// <summary>
    /// 自身滑动按钮的父对象的子对象的个数
    /// </summary>
    private float childCounts;
    
	void Start () {
        // With zero children the step is infinite, so one press jumps straight to 0 or 1.
        childCounts = transform.parent.GetChild(0).GetChild(0).childCount;
        changeSpeed = 8f / childCounts;
        scb = GetComponent<Scrollbar>();
        sbVal = scb.value;
	}
	
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            sbVal -= changeSpeed;
            if (sbVal < 0)
            {
                sbVal = 0;
            }
            scb.value = sbVal;
        }
        else if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            sbVal += changeSpeed;
            if (sbVal > 1)
            {
                sbVal = 1;
            }
            scb.value = sbVal;
        }
    }
}
