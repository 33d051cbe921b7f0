/*
 * Moves a Rigidbody particle each physics step relative to the orientation of the shared
 * phy_zenvano_030 controller's Obj_ShiBoQi, pushing it with forces scaled by the controller's two
 * sliders and teleporting it back to Obj_ShiBoQi or Obj_LightSpot when its x position crosses
 * fixed limits. Start must run first to cache the Rigidbody and the controller.
 */
using UnityEngine;

public class PsSphereCtrl030 : MonoBehaviour {


    float MoveSpeed;
    Rigidbody SelfRigid;
    phy_zenvano_030 _phy_zenvano_030;
	// Use this for initialization
	void Start () {
        SelfRigid = GetComponent<Rigidbody>();
        // Requires a scene object named exactly PS-phy-zenvano-030 carrying phy_zenvano_030,
        // because every FixedUpdate reads its sliders, flags and objects.
        _phy_zenvano_030 = GameObject.Find("PS-phy-zenvano-030").GetComponent<phy_zenvano_030>();
    }

    //执行物理运动
    private void FixedUpdate()
    {
        //控制喷雾颗粒的运动
        transform.Translate(-_phy_zenvano_030.Obj_ShiBoQi.transform.right * Time.deltaTime * MoveSpeed);

        //颗粒到达一定边界时重置颗粒到初始的位置
        if (transform.position.x < -0.02f)
        {
            // Setting the position does not clear the Rigidbody velocity, so earlier force-driven
            // motion carries on from the light spot.
            transform.position = _phy_zenvano_030.Obj_LightSpot.transform.position;
        }

        if (_phy_zenvano_030.Bool_IsLeftOrRight) //左右的正方向
        {
            if (_phy_zenvano_030.SliderLeftOrRight.value!=0)
            {
                Vector3 _pos_1 = transform.position;

                // Past this right-hand limit the velocity is zeroed and the particle returns to
                // Obj_ShiBoQi; the return also skips the up/down force for this step.
                if (_pos_1.x > 0.0164f)
                {
                    SelfRigid.velocity = Vector3.zero;
                    //刷新颗粒的位置
                    transform.position = _phy_zenvano_030.Obj_ShiBoQi.transform.position;
                    return;
                }

                Vector3 _pos_2 = transform.position;

                if (_pos_2.x > -0.1764f)
                {   //注意负正
                    SelfRigid.AddForce(-_phy_zenvano_030.Obj_ShiBoQi.transform.forward * _phy_zenvano_030.SliderLeftOrRight.value * 2.2f);
                }

                Vector3 _pos_3 = transform.position;
                // Any x reaching here is at most 0.0164, so this test always passes and the force
                // is doubled when x > -0.1764; for example, a slider of 0.5 gives 0.5 × 2.2 = 1.1
                // per call, 2.2 in total along -forward.
                if (_pos_3.x < 0.1739f)
                {   //注意负正
                    SelfRigid.AddForce(-_phy_zenvano_030.Obj_ShiBoQi.transform.forward * _phy_zenvano_030.SliderLeftOrRight.value * 2.2f);
                }



            }  
        }
        else
        {
            if (_phy_zenvano_030.SliderLeftOrRight.value!=0)
            {

                SelfRigid.AddForce(-_phy_zenvano_030.Obj_ShiBoQi.transform.forward * _phy_zenvano_030.SliderLeftOrRight.value * 2.2f);

                // This branch tests localPosition, so the limit is measured from the parent's
                // origin.
                Vector3 _pos = transform.localPosition;

                if (_pos.x < 0)
                {
                    SelfRigid.velocity = Vector3.zero;
                    //同步光照
                    _phy_zenvano_030.CopyObj_LightSpot(transform);
                }
            }
          
        }

    


        //面元门 是否启用
        if (_phy_zenvano_030.Bool_IsUpOrDown)   //上下的正方向
        {
            if (_phy_zenvano_030.SliderUpOrDown.value != 0)
            {
                // Runs independently of the left/right mode, and a slider at 0 adds no force.
                SelfRigid.AddForce(-_phy_zenvano_030.Obj_ShiBoQi.transform.up * _phy_zenvano_030.SliderUpOrDown.value * 2.2f);
            }

      
        }

        
       

    }//FixedUpdate

}
