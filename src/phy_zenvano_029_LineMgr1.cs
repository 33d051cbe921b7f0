/*
 * Lets the user drag a left clip while a right clip stays put, and repositions wire control points
 * after both clips every frame. While Lab3D.mouseState is 1 and leftMove is on layer 8, the clip
 * copies the pose of the leftMove handle, but only in the none state. When the button is released,
 * the handle snaps back to the clip. Outside a drag, the up and down states pin the clip to an
 * offset and rotation stored on jingDianQi. EnterUp, EnterDown and ExitUpDown switch that state
 * and open or close the jaws. FollowJiaZi runs last, so the points use this frame's clip pose.
 */
using UnityEngine;

public partial class phy_zenvano_029_LineMgr1 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 rightOffset;
    public Transform leftJiaZi;
    public Transform rightJiaZi;
    public Transform[] leftPoints;
    public Transform[] rightPoints;
    public Transform leftMove;
    public Transform rightMove;
    bool isMovingLeft;
    public State state = State.none;
    public phy_zenvano_029_JingDianQi jingDianQi;

    private void Start()
    {
        isMovingLeft = false;
    }

    private void Update()
    {
        State tmp = State.none;
        // On the first frame of a press only the flag is set, so the clip starts following the
        // handle on the next frame.
        if (Lab3D.mouseState == 1 && leftMove.gameObject.layer == 8)
        {
            if (isMovingLeft)
            {
                OnMovingLeft();
            }
            else
            {
                isMovingLeft = true;
                StartMovingLeft();
            }
        }
        else if (isMovingLeft)
        {
            isMovingLeft = false;
            StopMovingLeft();
        }
        if (!isMovingLeft)
        {
            tmp = state;
            if (tmp == State.up)
            {
                leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posZheng;
                leftJiaZi.localEulerAngles = jingDianQi.rotZheng;
            }
            else if (tmp == State.down)
            {
                leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posFu;
                leftJiaZi.localEulerAngles = jingDianQi.rotFu;
            }
            // Keeping the handle on the clip means the next drag starts from where the clip is.
            leftMove.position = leftJiaZi.position;
        }
        FollowJiaZi();
    }

    //鼠标按下，开始移动左端点
    private void StartMovingLeft()
    {

    }

    //鼠标拖动左端点移动
    private void OnMovingLeft()
    {
        switch (state)
        {
            case State.none:
                leftJiaZi.position = leftMove.position;
                leftJiaZi.rotation = leftMove.rotation;
                break;
        }
    }


    //鼠标松开，左端点保持位置
    private void StopMovingLeft()
    {
        // Realigns the handle with the clip, rotation included, since during a drag in the up or
        // down state the clip did not follow it.
        leftMove.position = leftJiaZi.position;
        leftMove.rotation = leftJiaZi.rotation;
    }


    public void EnterUp()
    {
        state = State.up;
        leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posZheng;
        leftJiaZi.eulerAngles = jingDianQi.rotZheng;
        OpenJiaZi();
    }



    public void EnterDown()
    {
        state = State.down;
        leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posFu;
        leftJiaZi.eulerAngles = jingDianQi.rotFu;
        OpenJiaZi();
    }


    public void ExitUpDown()
    {
        state = State.none;
        // Only rotations are reset, and the clip keeps its last position.
        leftJiaZi.eulerAngles = Vector3.zero;
        leftMove.eulerAngles = Vector3.zero;
        CloseJiaZi();
    }

    //打开夹子
    private void OpenJiaZi()
    {
        // Children 0 and 2 of the first child turn 10 degrees in opposite directions about y, and
        // CloseJiaZi sets both back to 0.
        leftJiaZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, -10f, 0);
        leftJiaZi.GetChild(0).GetChild(2).localEulerAngles = new Vector3(0, 10f, 0);
    }

    //闭合夹子
    private void CloseJiaZi()
    {
        leftJiaZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0f, 0);
        leftJiaZi.GetChild(0).GetChild(2).localEulerAngles = new Vector3(0, 0f, 0);
    }

    public void FollowJiaZi()
    {
        float div = 0;
        leftPoints[0].position = leftJiaZi.position;
        // Point 1 starts 10% of the way toward point 3. If the left clip is 2 units above
        // rightPoints[3], div is 2 and point 1 rises by 0.1.
        leftPoints[1].position = Vector3.Lerp(leftPoints[0].position, leftPoints[3].position, 0.1f);
        div = leftPoints[0].position.y - rightPoints[3].position.y;
        if (div > 0)
        {
            leftPoints[1].position += new Vector3(0, div * 0.05f, 0);
        }
        leftPoints[2].position = Vector3.Lerp(leftPoints[1].position, leftPoints[3].position, 0.5f);
        rightPoints[0].position = rightJiaZi.position;
        rightPoints[1].position = rightJiaZi.position + rightOffset;
        // Point 2 is the midpoint of points 1 and 3.
        rightPoints[2].position = (rightPoints[1].position + rightPoints[3].position) * 0.5f;
    }

    public enum State
    {
        none,
        up,
        down,
    }
}
