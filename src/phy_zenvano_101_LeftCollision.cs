/*
 * On each physics frame of contact while isStart is set, writes collision bookkeeping into the
 * shared phy_zenvano_101.instance. The branch taken depends on isFirstCollision and on which
 * rigidbody moves in the tested direction, and it sets leftJiLuleft or rightJiLuleft by comparing
 * the other body's edge with its JiGuang position. On a first collision it also sets isPengZhuang
 * and stores both positions. It then copies the current x velocities into v1Late and v2Late unless
 * the NoRecordAfter flags block them.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class phy_zenvano_101_LeftCollision : MonoBehaviour {


    // Use this for initialization
    void Start () {

        
     
        
    }
    // Update is called once per frame
    void Update () {


	}

    public void OnCollisionStay(Collision collision)
    {

        if (phy_zenvano_101.instance.isStart==true)
        {
            if (phy_zenvano_101.instance.isFirstCollision == false)
            {
                // Clearing both flags here means both velocity copies at the end always run on
                // this branch.
                phy_zenvano_101.instance.leftNoRecordAfter = false;
                phy_zenvano_101.instance.rightNoRecordAfter = false;
                // Only one body is tested per frame: if leftRigid moves toward positive x the
                // rightRigid test is skipped, and if neither does, both flags keep their previous
                // values.
                if (phy_zenvano_101.instance.leftRigid.velocity.x > 0)
                {
                    // The edge is the position plus half of zheGuangPian; with right at 1.0,
                    // zheGuangPian 0.2 and rightJiGuang at 1.2, 1.1 is less than 1.2 so the flag
                    // becomes true.
                    if (phy_zenvano_101.instance.right.position.x + phy_zenvano_101.instance.zheGuangPian * 0.5f < phy_zenvano_101.instance.rightJiGuang.position.x)
                    {
                        phy_zenvano_101.instance.leftJiLuleft = true;
                    }
                    else
                    {
                        phy_zenvano_101.instance.leftJiLuleft = false;
                    }
                }
                else if (phy_zenvano_101.instance.rightRigid.velocity.x > 0)
                {
                    if (phy_zenvano_101.instance.left.position.x + phy_zenvano_101.instance.zheGuangPian *0.5f < phy_zenvano_101.instance.leftJiGuang.position.x)
                    {
                        phy_zenvano_101.instance.rightJiLuleft = true;
                    }
                    else
                    {
                        phy_zenvano_101.instance.rightJiLuleft = false;
                    }
                }
                
             
            }
            else
            {
                // Mirrors the branch above for motion toward negative x, using the position minus
                // half of zheGuangPian and a greater-than test.
                if (phy_zenvano_101.instance.leftRigid.velocity.x < 0)
                {
                    if (phy_zenvano_101.instance.right.position.x - phy_zenvano_101.instance.zheGuangPian * 0.5f > phy_zenvano_101.instance.rightJiGuang.position.x)
                    {

                        phy_zenvano_101.instance.leftJiLuleft = true;
                    }
                    else
                    {
                        phy_zenvano_101.instance.leftJiLuleft = false;
                    }
                }
                else if (phy_zenvano_101.instance.rightRigid.velocity.x < 0)
                {
                    if (phy_zenvano_101.instance.left.position.x - phy_zenvano_101.instance.zheGuangPian * 0.5f > phy_zenvano_101.instance.leftJiGuang.position.x)
                    {
                        phy_zenvano_101.instance.rightJiLuleft = true;
                    }
                    else
                    {
                        phy_zenvano_101.instance.rightJiLuleft = false;
                    }
                }

            }

            

            if (phy_zenvano_101.instance.isFirstCollision==true)
            {

                phy_zenvano_101.instance.isPengZhuang = true;
               
               
                // These are overwritten on every contact frame while isFirstCollision stays true,
                // so the latest frame's positions remain.
                phy_zenvano_101.instance.leftPengZhuangBackPosX = phy_zenvano_101.instance.left.position.x;
                phy_zenvano_101.instance.rightPengZhuangBackPosX = phy_zenvano_101.instance.right.position.x;

               
            }


            if (phy_zenvano_101.instance.rightNoRecordAfter == false)
            {
                phy_zenvano_101.instance.v1Late = phy_zenvano_101.instance.leftRigid.velocity.x;
            }
            if (phy_zenvano_101.instance.leftNoRecordAfter == false)
            {
                phy_zenvano_101.instance.v2Late = phy_zenvano_101.instance.rightRigid.velocity.x;
            }
        }
    }
}
