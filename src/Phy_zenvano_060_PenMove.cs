/*
 * Moves a pen around four points and then a pencil along four ruler segments, each driven as a
 * step counter advanced inside Update while a flag on phy_zenvano_060.instance is set. The pen
 * walks position0→1→2→3→0; on return it lights one marker, enables the BoxCollider on fanggezhi
 * and parks at penStep 5. The pencil follows the child points of linesPositions[changeNum],
 * growing the matching segment of lines[changeNum] along z as it goes, then resets and writes area
 * and size texts. changeNum is shared state: both lists need an entry at that index, each with
 * four children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//挂载到 笔上的代码 
public class Phy_zenvano_060_PenMove : MonoBehaviour
{
    //笔
    public GameObject pen;
    //笔的四个位置
    public Transform position0;
    /// <summary>
    /// position1 to position3 are the targets of the first three legs; position0 is the target of
    /// the closing leg.
    /// </summary>
    public Transform position1;
    public Transform position2;
    public Transform position3;
    
    //指示当前笔的行动
    private int penStep;
    //标尺铅笔
    public GameObject pencial;
    public GameObject line0;//0-1
    public GameObject line1;//1-2
    public GameObject line2;//2-3
    public GameObject line3;//3-0
    public Transform linePosition0;//0-1
    public Transform linePosition1;//1-2
    public Transform linePosition2;//2-3
    public Transform linePosition3;//3-0
    //标尺种类
    private int lineNum;
    //变色的光点
    public GameObject changNum0;//0-1
    /// <summary>
    /// For each changNum object, its first child is the one switched on when the pen finishes;
    /// changNum0 to changNum3 pair with changeNum 0 to 3.
    /// </summary>
    public GameObject changNum1;//1-2
    public GameObject changNum2;//2-3
    public GameObject changNum3;//3-0
    //保存所有的同心圆
    public List<Transform> linesPositions;
    //保存所有的变色光点
    public List<GameObject> lines;
    // Start is called before the first frame update
    void Start()
    {
        //初始化 penStep
        penStep = 0;
        // Start runs once, so both counters begin at their first leg only once; nothing in this
        // file sets them back after the pen stops at 5 and the pencil at 4.
        lineNum = 0;
    }


    //更新
    void Update()
    {
        //笔沿着四个位置移动
        if (phy_zenvano_060.instance.isPenMove)
        {
            //0 - 1
            if (penStep == 0)
            {
                // MoveTowards advances a fixed 0.002 per frame, not scaled by Time.deltaTime, so
                // speed follows frame rate; for a leg 0.1 long the distance drops to 0.008 on
                // about the 46th frame, which passes the 0.01 test below.
                pen.transform.position = Vector3.MoveTowards(pen.transform.position, position1.position, 0.002f);
                float distance = Vector3.Distance(pen.transform.position, position1.position);
                //到达位置1的时候,让penStep的值变为1
                if (distance < 0.01f && distance > -0.01f)
                {
                    // The step blocks are separate ifs, not else-ifs, so once penStep becomes 1
                    // the next block runs in this same frame and the pen starts its second leg
                    // immediately.
                    penStep = 1;
                }
            }
            //1 - 2
            if (penStep == 1)
            {
                // Same pattern as the first leg, now aiming at position2; the same per-frame step
                // and 0.01 arrival test apply.
                pen.transform.position = Vector3.MoveTowards(pen.transform.position, position2.position, 0.002f);
                float distance = Vector3.Distance(pen.transform.position, position2.position);
                //到达位置2的时候,让penStep的值变为2
                if (distance < 0.01f && distance > -0.01f)
                {
                    penStep = 2;
                }
            }
            //2 - 3
            if (penStep == 2)
            {
                // Third leg aims at position3 with the same step and threshold.
                pen.transform.position = Vector3.MoveTowards(pen.transform.position, position3.position, 0.002f);
                float distance = Vector3.Distance(pen.transform.position, position3.position);
                //到达位置3的时候,让penStep的值变为3
                if (distance < 0.01f && distance > -0.01f)
                {
                    penStep = 3;
                }
            }
            //3 - 0
            if (penStep == 3)
            {
                // The last side uses a tighter 0.001 threshold, so the pen settles closer to
                // position0 before penStep becomes 4.
                pen.transform.position = Vector3.MoveTowards(pen.transform.position, position0.position, 0.002f);
                float distance = Vector3.Distance(pen.transform.position, position0.position);
                //回到位置0的时候,让penStep的值变为4
                if (distance < 0.001f && distance > -0.001f)
                {
                    // penStep 4 is handled in this same frame, firing the marker and reset exactly
                    // once.
                    penStep = 4;
                }
            }
            //笔回到起点之后
            if (penStep == 4)
            {
                //按照当前的颜色激活光点
                if (phy_zenvano_060.instance.changeNum == 0)
                {
                    // Only changeNum values 0 to 3 light a marker; any other value lights none,
                    // but the collider enable and pen reset below still happen.
                    changNum0.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (phy_zenvano_060.instance.changeNum == 1)
                {
                    changNum1.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (phy_zenvano_060.instance.changeNum == 2)
                {
                    changNum2.transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (phy_zenvano_060.instance.changeNum == 3)
                {
                    changNum3.transform.GetChild(0).gameObject.SetActive(true);
                }

                //显示几何体
                phy_zenvano_060.instance.fanggezhi.GetComponent<BoxCollider>().enabled = true;
                //笔回到初始位置
                pen.transform.localEulerAngles = new Vector3(0, 0, 0);
                // Moving to a fixed world position and setting penStep to 5 stops every branch, so
                // the pen stays parked until penStep is reset elsewhere.
                pen.transform.position = new Vector3(0.48f, 0, 0.23f);
                penStep = 5;
            }
        }

        //铅笔沿着同心圆移动
        if (phy_zenvano_060.instance.ispencialMove)
        {
            //第一段标尺
            if (lineNum == 0)
            {
                //line0激活
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(0).gameObject.SetActive(true);
                //让铅笔做移动
                pencial.transform.position
                    = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(1).transform.position, 0.002f);
                //获取两个物体位置的距离
                float juli
                    = Vector3.Distance(pencial.transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(1).transform.position);
                //获取标尺的长度
                float distance
                    = Vector3.Distance(linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(0).transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(1).transform.position);
                //标尺的颜色变化
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(0).localScale
                    = new Vector3(1, 1, 1 - juli / distance);
                //当铅笔到达的时候
                if (juli < 0.001f)
                {
                    // MoveTowards lands exactly on the target once within one 0.002 step, so juli
                    // reaches 0 and the scale hits 1 before lineNum advances; the next block then
                    // runs in this same frame.
                    lineNum = 1;
                }
            }
            //第二段标尺
            if (lineNum == 1)
            {
                //line1激活
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(1).gameObject.SetActive(true);
                // Each later segment repeats the pattern: target child k+1, length measured
                // between child k and child k+1, growth written to child k of lines[changeNum].
                pencial.transform.position
                    = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(2).transform.position, 0.002f);
                float juli
                    = Vector3.Distance(pencial.transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(2).transform.position);
                float distance
                    = Vector3.Distance(linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(1).transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(2).transform.position);
                // Only z is scaled, as 1 minus the remaining fraction; for a segment 0.2 long with
                // the pencil 0.05 from its end, z is 1 - 0.25 = 0.75. The two child points must
                // differ, since equal points make 0/0 and give NaN.
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(1).localScale
                    = new Vector3(1, 1, 1 - juli / distance);
                if (juli < 0.001f)
                {
                    lineNum = 2;
                }
            }
            //第三段标尺
            if (lineNum == 2)
            {
                //line2激活
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(2).gameObject.SetActive(true);
                pencial.transform.position
                    = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(3).transform.position, 0.002f);
                float juli
                    = Vector3.Distance(pencial.transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(3).transform.position);
                float distance
                    = Vector3.Distance(linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(2).transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(3).transform.position);
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(2).localScale
                    = new Vector3(1, 1, 1 - juli / distance);
                if (juli < 0.001f)
                {
                    lineNum = 3;
                }
            }
            //第四段标尺
            if (lineNum == 3)
            {
                //line3激活
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(3).gameObject.SetActive(true);
                // The fourth segment wraps back to child 0, closing the loop started from child 0.
                pencial.transform.position
                    = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(0).transform.position, 0.002f);
                float juli
                    = Vector3.Distance(pencial.transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(0).transform.position);
                float distance
                    = Vector3.Distance(linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(3).transform.position,
                    linesPositions[phy_zenvano_060.instance.changeNum].transform.GetChild(0).transform.position);
                lines[phy_zenvano_060.instance.changeNum].transform.GetChild(3).localScale
                    = new Vector3(1, 1, 1 - juli / distance);
                if (juli < 0.001f)
                {
                    lineNum = 4;
                }
            }
            //铅笔走完四段之后
            if (lineNum == 4)
            {
                //铅笔回到初始位置
                pencial.transform.localEulerAngles = new Vector3(0, -90, 0);
                // lineNum is not changed here, so while ispencialMove stays set this reset and the
                // text writes below repeat every frame.
                pencial.transform.position = new Vector3(0.25f, 0.002f, 0.05f);

                //更改场景 的text
                if (phy_zenvano_060.instance.changeNum == 0)
                {
                    // The text pair chosen by changeNum is written to both the screen Text and its
                    // VR counterpart; a changeNum outside 0 to 3 leaves all four texts unchanged.
                    phy_zenvano_060.instance.area.GetComponent<Text>().text = "[area text 0]";
                    phy_zenvano_060.instance.vrArea.GetComponent<Text>().text = "[area text 0]";
                    phy_zenvano_060.instance.large.GetComponent<Text>().text = "[large text 0]";
                    phy_zenvano_060.instance.vrLarge.GetComponent<Text>().text = "[large text 0]";
                }
                else if (phy_zenvano_060.instance.changeNum == 1)
                {
                    phy_zenvano_060.instance.area.GetComponent<Text>().text = "[area text 1]";
                    phy_zenvano_060.instance.vrArea.GetComponent<Text>().text = "[area text 1]";
                    phy_zenvano_060.instance.large.GetComponent<Text>().text = "[large text 1]";
                    phy_zenvano_060.instance.vrLarge.GetComponent<Text>().text = "[large text 1]";
                }
                else if (phy_zenvano_060.instance.changeNum == 2)
                {
                    phy_zenvano_060.instance.area.GetComponent<Text>().text = "[area text 2]";
                    phy_zenvano_060.instance.vrArea.GetComponent<Text>().text = "[area text 2]";
                    phy_zenvano_060.instance.large.GetComponent<Text>().text = "[large text 2]";
                    phy_zenvano_060.instance.vrLarge.GetComponent<Text>().text = "[large text 2]";
                }
                else if (phy_zenvano_060.instance.changeNum == 3)
                {
                    phy_zenvano_060.instance.area.GetComponent<Text>().text = "[area text 3]";
                    phy_zenvano_060.instance.vrArea.GetComponent<Text>().text = "[area text 3]";
                    phy_zenvano_060.instance.large.GetComponent<Text>().text = "[large text 3]";
                    phy_zenvano_060.instance.vrLarge.GetComponent<Text>().text = "[large text 3]";
                }
            }
        }
    }
}
