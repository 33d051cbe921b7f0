/*
 * Shows the left half's charge by turning two child objects by equal and opposite angles in
 * proportion to the charge. ShouMove also runs a short animation of a hand object: it appears at a
 * fixed offset, slides toward this object, slides back, then is hidden.
 */
using UnityEngine;

public class phy_zenvano_023_LeftDaoti : MonoBehaviour
{
    /// <summary>
    /// Assigned to this component in Start.
    /// </summary>
    public phy_zenvano_023_LeftDaoti instance;

    /// <summary>
    /// 左半圆
    /// </summary>
    public GameObject leftGold01;
    public GameObject leftGold02;
    /// <summary>
    /// 左半圆初始位置
    /// </summary>
    public Transform leftPosition;

    //当取电器进入半圆时第一个变量变化
    public float current_dianliang_left;
    public float angle_left;


    public GameObject shou;
    private bool isTrue=false;
    private bool isDisappear=false;
    private void Start()
    {
       
        instance = this;
    }

    private void Update()
    {
        //左半圆（对应左电容）的角度
        angle_left = 0.8f * current_dianliang_left;
        // The angle is 0.8 degrees per unit of charge; for example, a charge of 10 turns the
        // children by +8 and -8 degrees.
        leftGold01.transform.localEulerAngles = new Vector3(angle_left, 0, 0);
        leftGold02.transform.localEulerAngles = new Vector3(-angle_left, 0, 0);

        // First leg: the hand moves right and down until it is within 0.08 in x of this object.
        if (isTrue)
        {
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            if (transform.position.x - shou.transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }
        // Second leg: the hand reverses until it is 0.2 away in x, then is deactivated.
        if (isDisappear)
        {
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            if (transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
    }

    public void ShouMove()
    {
       shou.SetActive(true);
       isTrue = true;
       // Placing the hand after it is activated starts each animation from the same offset,
       // whatever its last position was.
       shou.transform.position = new Vector3(transform.position.x - 0.237f, transform.position.y + 0.141f, transform.position.z);
    }
}
