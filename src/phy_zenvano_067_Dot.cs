/*
 * Each frame, moves tc.min.y to 0.4 or 0.009 depending on whether the dot lies left of x 0.2, then
 * calls Refresh. While the mouse is down on a layer-8 dot, gravity is off and the dot is kept from
 * sinking below y 0.4 left of x 0.125. Hits from F10PHY_CHONGJI update the shared
 * phy_zenvano_067.instance counters and re-angle its rotation.
 */
using UnityEngine;

public partial class phy_zenvano_067_Dot : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 resetPos;
	public TCControler tc;

	private Rigidbody rigid;

	// Use this for initialization
	void Start ()
	{
		resetPos = transform.position;
		rigid = GetComponent<Rigidbody>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.position;

		if (pos.x < 0.2f)
		{
			if (tc.min.y != 0.6f)
			{
				tc.min = new Vector3(tc.min.x, 0.4f, tc.min.z);
				tc.Refresh();
			}
		}
		else if (tc.min.y != 0.009f)
		{
			tc.min = new Vector3(tc.min.x, 0.009f, tc.min.z);
			tc.Refresh();
		}

		// Gravity comes back on as soon as the mouse is released or the dot leaves layer 8.
		if (Lab3D.mouseState == MouseState.Down && gameObject.layer == 8){
			rigid.useGravity = false;

			pos = transform.position;
			if (pos.y < 0.4f && pos.x < 0.125f)
			{
				transform.position = new Vector3(pos.x, 0.4f, pos.z);
			}
		}
		else{
			if (!rigid.useGravity )
			{
				rigid.useGravity = true;
			}
		}
		
	}

	
	public void Reset(){
		transform.position = resetPos;
	}
	
	public void OnCollisionEnter(Collision collision){
		if (collision.gameObject.name == "F10PHY_CHONGJI"){
			if (transform.position.x < 0.125f)
			{
				phy_zenvano_067.instance.onChongJiCount+= 1;
				phy_zenvano_067.instance.onTaiChengCount = 1;
				// Example: onTaiChengCount 1, dotWeight 2, chongJiLi 3, onChongJiCount 2 and
				// perAngel 9 give a y angle of 4.5*(2+6)/9 = 4.
				phy_zenvano_067.instance.rotation.localEulerAngles = new Vector3(0, 4.5f * ( phy_zenvano_067.instance.onTaiChengCount * phy_zenvano_067.instance.dotWeight + phy_zenvano_067.instance.chongJiLi * phy_zenvano_067.instance.onChongJiCount) / phy_zenvano_067.instance.perAngel,0);
			}
		}
	}
	
}
