/*
 * Drives a display object from a phy_zenvano_024_Bang each frame. It sets a target angle `value`
 * and shows between zero and five child objects under several transforms. When bang.doesDaiDian
 * and doesJieChu are both set, value jumps to a fixed number picked by bang.curIndex and this
 * object's curIndex, which then advances, and bang.QuDian may be called. Otherwise, while
 * bang.curIndex is 1 and bang is not moving, value and the child counts follow the distance
 * between bang and jinShuQiu. ShowRotate eases left and right toward value every frame, and
 * QingChuDianHe resets this state along with bang.curIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class phy_zenvano_024_YanDianQi : MonoBehaviour
{

    public Transform jinShuQiu;
    public Transform left;
    public Transform right;
    public Transform upZheng;
    public Transform upFu;

    public Transform leftZheng;
    public Transform leftFu;

    public Transform rightZheng;
    public Transform rightFu;

    public bool doesJieChu;
    public bool doesDaiDian;

    public float maxDistance;
    public float minDistance;

    public float value;
    float length;

    public int curIndex;

    public float deltaTime;
    float curTime;

    public phy_zenvano_024_Bang bang;

    Rigidbody rb;

    private void Start()
    {
        // maxDistance must exceed minDistance so that length, used as a divisor below, is
        // positive.
        length = maxDistance - minDistance;
        doesDaiDian = false;
        curIndex = 1;
        rb = GetComponent<Rigidbody>();
        ShowChild(upFu, 0);
        value = 0;
        ShowChild(leftZheng, 0);
        ShowChild(rightZheng, 0);
        ShowChild(upZheng, 0);
    }
    private void Update()
    {
        if (bang.doesDaiDian)
        {
            if (doesJieChu)
            {
                // Example: on the first contact with curIndex 1, value becomes 20, doesDaiDian
                // turns true and step 3 may start; curIndex becomes 2, so the next contact gives
                // 28. Once curIndex passes the listed cases, value keeps its last number while
                // curIndex still increments.
                if (bang.curIndex == 1)
                {
                    if (curIndex == 1)
                    {
                        value = 20;
                        doesDaiDian = true;
                        if (phy_zenvano_024.instance.step == phy_zenvano_024.Step.step2)
                        {
                            phy_zenvano_024.instance.StartStep3();
                        }
                    }
                    else if (curIndex == 2)
                    {
                        value = 28;
                    }
                    else if (curIndex == 3)
                    {
                        value = 35;
                    }
                    curIndex++;
                    ShowChild(upZheng, 5);
                    ShowChild(upFu, 0);
                }
                else if (bang.curIndex == 2)
                {
                    if (curIndex == 1)
                    {
                        value = 40;
                    }
                    else if (curIndex == 2)
                    {
                        value = 47;
                    }
                    curIndex++;
                }
                else if (bang.curIndex == 3)
                {
                    if (curIndex == 1)
                    {
                        value = 55;
                    }
                    else if (curIndex == 2)
                    {
                        value = 62;
                    }
                    curIndex++;
                }
                else if (bang.curIndex == 0)
                {
                    // An index of 0 drops value to 0, and any index above 3 pins it at 62.
                    value = 0;
                }
                else
                {
                    value = 62;
                }
                // Clearing doesJieChu means each contact is handled once; QuDian only runs for
                // indices up to 3.
                bang.doesDianHeMove = true;
                doesJieChu = false;
                if (bang.curIndex <= 3)
                {
                    bang.QuDian();
                }
            }
            else if (bang.curIndex == 1 && !bang.doesDianHeMove)
            {
                Vector3 subDistance = bang.transform.position - jinShuQiu.position;
                float distance = subDistance.magnitude;
                if (distance <= maxDistance && distance >= minDistance)
                {
                    // Example: with maxDistance 2 and minDistance 1, a distance of 1.5 gives
                    // 0.5/1*5+1 = 3.5, truncated to 3. At exactly minDistance band is 6, which
                    // ShowChild ignores, so the shown counts stay as they were.
                    int band = (int)((maxDistance - distance) / length * 5) + 1;
                    ShowChild(upFu, band);
                    // Band 5 shows five children on upFu but only four on each side.
                    if (band == 5)
                    {
                        ShowChild(leftZheng, 4);
                        ShowChild(rightZheng, 4);
                    }
                    else
                    {
                        ShowChild(leftZheng, band);
                        ShowChild(rightZheng, band);
                    }
                    // With the same numbers, 0.5*30 = 15; inside the window value ranges from 0 to
                    // 30.
                    value = (maxDistance - distance) / length * 30;
                    value = Mathf.Clamp(value, 0, 60);
                }
                else if (distance > maxDistance)
                {
                    ShowChild(upFu, 0);
                    ShowChild(leftZheng, 0);
                    ShowChild(rightZheng, 0);
                }
            }
        }
        ShowRotate();
    }

    private void FixedUpdate()
    {
        // Velocity is zeroed on every physics step, so the body does not drift under applied
        // forces.
        rb.velocity = Vector3.zero;
    }

    public void BangQingChuDianHe()
    {
        // This reset applies only while bang is at index 1 and this object is not charged.
        if (bang.curIndex == 1 && !doesDaiDian)
        {
            value = 0;
            ShowChild(upZheng, 0);
            ShowChild(upFu, 0);
            ShowChild(leftZheng, 0);
            ShowChild(rightZheng, 0);
        }
    }

    public void QingChuDianHe()
    {
        ShowChild(upFu, 0);
        ShowChild(upZheng, 0);
        ShowChild(leftZheng, 0);
        ShowChild(rightZheng, 0);
        doesDaiDian = false;
        value = 0;
        curIndex = 1;
        // bang.curIndex returns to 0 if bang is still moving, otherwise to 1.
        if (bang.doesDianHeMove)
        {
            bang.curIndex = 0;
        }
        else
        {
            bang.curIndex = 1;
        }
    }

    void ShowChild(Transform tr, int count)
    {
        int index = 0;
        // Counts outside 0 to 5 leave the children untouched; tr needs at least five children.
        if (count <= 5 && count >= 0)
        {
            while (index < 5)
            {
                if (index < count)
                {
                    tr.GetChild(index).gameObject.SetActive(true);
                }
                else
                {
                    tr.GetChild(index).gameObject.SetActive(false);
                }
                index++;
            }
        }
    }

    void ShowRotate()
    {
        // Each frame closes 3% of the remaining gap, so the easing speed depends on frame rate;
        // left uses a Y of 180 so it faces opposite to right.
        left.localEulerAngles = Vector3.Lerp(left.localEulerAngles, new Vector3(0, 180, value), 0.03f);
        right.localEulerAngles = Vector3.Lerp(right.localEulerAngles, new Vector3(0, 0, value), 0.03f);
    }
}
