/*
 * Records collision state on the shared phy_zenvano_100.instance whenever a cart stops touching a
 * collider tagged "left" or "left2", storing the right rigidbody's x velocity as v1Late, a left
 * rigidbody velocity as v2Late, x positions and the JiLuleft flags. Nothing happens until isStart
 * is true, and the first exit after isFirstCollision is set is consumed without recording. Each
 * recording branch sets isPengZhuang, and both tag branches require it to be false, so later exits
 * are ignored while it stays true. For the "left" tag, rightNoRecordAfter chooses which of two
 * recording paths runs.
 */
using UnityEngine;

/// <summary>
/// Reads and writes collision state only through the shared phy_zenvano_100.instance, so that instance
/// must exist before any cart separates from a collider.
/// </summary>
public class phy_zenvano_100_LeftCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    //物理碰撞
    public void OnCollisionExit(Collision collision)
    {
        // Every exit is ignored while isStart is false.
        if (phy_zenvano_100.instance.isStart)
        {
            if(phy_zenvano_100.instance.isFirstCollision)
            {
                // Clearing the flag here means only one exit is skipped; the next exit is handled
                // normally.
                phy_zenvano_100.instance.isFirstCollision = false;
                return;
            }


            //左侧碰撞
            if (collision.gameObject.tag == "left" && !phy_zenvano_100.instance.isPengZhuang)
            {
                //右侧没有去过左侧
                if(phy_zenvano_100.instance.rightNoRecordAfter == false)
                {
                    Vector3 rightVelocity = phy_zenvano_100.instance.rightRigid.velocity;
                    // Recording needs the right rigidbody to be moving toward +x when contact
                    // ends; otherwise isPengZhuang stays false and a later exit can still record.
                    if(rightVelocity.x > 0)
                    {
                        //左侧碰撞点
                        Vector3 left = phy_zenvano_100.instance.left.position;

                        phy_zenvano_100.instance.v1Late = rightVelocity.x;

                        phy_zenvano_100.instance.rightPengZhuangBackPosX = phy_zenvano_100.instance.right.position.x;

                        // Setting rightNoRecordAfter sends the next qualifying "left" exit to the
                        // else branch below.
                        phy_zenvano_100.instance.rightNoRecordAfter = true;

                        phy_zenvano_100.instance.isPengZhuang = true;

                        //左右活塞杆行程相同 并且 碰撞点的碰撞轨迹不发生偏移 左侧平之后 如果前进了 右侧也应该前进
                        if (left.x + phy_zenvano_100.instance.zheGuangPian * 0.5f < phy_zenvano_100.instance.leftJiGuang.position.x)
                        {
                            // Example: left.x = 1.0 and zheGuangPian = 0.2 give a threshold of
                            // 1.1, so leftJiGuang.x = 1.2 lands here, while 1.05 takes the else
                            // branch.
                            phy_zenvano_100.instance.leftJiLuleft = false;

                            Vector3 leftVelocity = phy_zenvano_100.instance.leftRigid.velocity;
                            // v2Late is written only for a left velocity toward -x; otherwise it
                            // keeps its earlier value.
                            if (leftVelocity.x < 0)
                            {
                                //左侧的速度
                                phy_zenvano_100.instance.v2Late = phy_zenvano_100.instance.leftRigid.velocity.x;
                            }
                        }
                        else
                        {
                            // In this case v2Late is not updated.
                            phy_zenvano_100.instance.leftJiLuleft = true;
                        }
                        
                    }
                }
                //右侧去过左侧
                else
                {
                    //右侧速度
                    Vector3 rightVelocity = phy_zenvano_100.instance.rightRigid.velocity;

                    //左侧碰撞点
                    Vector3 left = phy_zenvano_100.instance.left.position;

                    //右侧速度方向是左侧
                    if (rightVelocity.x < 0)
                    {
                        // Unlike the other path, which stores the right object's x, this path
                        // stores the left point's x.
                        phy_zenvano_100.instance.leftPengZhuangBackPosX = left.x;

                        phy_zenvano_100.instance.leftNoRecordAfter = true;

                        phy_zenvano_100.instance.isPengZhuang = true;

                        //左右活塞杆行程相同 并且 碰撞点的碰撞轨迹不发生偏移 右侧平之后 如果前进了  左侧也应该前进
                        if (left.x + phy_zenvano_100.instance.zheGuangPian * 0.5f < phy_zenvano_100.instance.rightJiGuang.position.x)
                        {
                            // The same half-zheGuangPian threshold is used, but it is compared
                            // against rightJiGuang instead of leftJiGuang.
                            phy_zenvano_100.instance.rightJiLuleft = false;
                        }
                        else
                        {
                            phy_zenvano_100.instance.rightJiLuleft = true;
                        }
                    }
                    else
                    {
                        // With a right velocity that is zero or toward +x, nothing is recorded and
                        // isPengZhuang stays false.
                        return;
                    }
                    
                }
                return;
            }
            //左侧第一次碰撞
            if (collision.gameObject.tag == "left2" && !phy_zenvano_100.instance.isPengZhuang)
            {
                //右侧速度
                Vector3 rightVelocity = phy_zenvano_100.instance.rightRigid.velocity;

                if(rightVelocity.x > 0)
                {
                    // Both back positions are zeroed, but rightPengZhuangBackPosX is overwritten
                    // with left.x below, so only the left one stays 0.
                    phy_zenvano_100.instance.leftPengZhuangBackPosX = 0;

                    phy_zenvano_100.instance.rightPengZhuangBackPosX = 0;

                    phy_zenvano_100.instance.isPengZhuang = true;
                    //右侧碰撞点
                    Vector3 left = phy_zenvano_100.instance.left.position;

                    phy_zenvano_100.instance.v1Late = rightVelocity.x;

                    phy_zenvano_100.instance.rightPengZhuangBackPosX = left.x;

                    //右侧碰撞后只能回到平的位置 表示还没走过右侧平
                    phy_zenvano_100.instance.rightNoRecordAfter = true;

                    // The test is mirrored from the "left" tag: half zheGuangPian is subtracted
                    // and a greater-than is used, e.g. left.x = 1.0 and zheGuangPian = 0.2 give
                    // 0.9, so leftJiGuang.x = 0.8 sets leftJiLuleft true.
                    if (left.x - phy_zenvano_100.instance.zheGuangPian * 0.5f > phy_zenvano_100.instance.leftJiGuang.position.x)
                    {
                        phy_zenvano_100.instance.leftJiLuleft = true;
                        Vector3 leftVelocity = phy_zenvano_100.instance.leftRigid.velocity;

                        if (leftVelocity.x < 0)
                        {
                            phy_zenvano_100.instance.v2Late = leftVelocity.x;
                        }
                    }
                    else
                    {
                        // Here v2Late keeps its previous value.
                        phy_zenvano_100.instance.leftJiLuleft = false;
                    }
                }
                // Exits from colliders with any other tag fall through and change nothing.
                return;
            }
        }
        
    }
}
