/*
 * Each physics step in which another collider stays inside this trigger, the first branch whose
 * singleton direction object (LeftMoveDir, RightMoveDir or TopMoveDir) is on layer 8 and whose
 * name lookup matches this object sets fixed yaw and roll on the other collider's parent. It also
 * nudges that parent's pitch by half a degree.
 */
using UnityEngine;

public class phy_zenvano_011_MoveDirCollision : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerStay(Collider other)
	{
		if (phy_zenvano_011.instance.LeftMoveDir.gameObject.layer == 8 && base.gameObject.name == CommonClass.Get(233964))
		{
			if (other.gameObject.name == CommonClass.Get(234002))
			{
				// The pitch changes 0.5 degrees per call, so its rate follows the physics step
				// rate: at 50 steps per second that is 25 degrees per second.
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x - 0.5f, 270f, 90f);
			}
			else if (other.gameObject.name == CommonClass.Get(234046))
			{
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x - 0.5f, 90f, -90f);
			}
		}
		else if (phy_zenvano_011.instance.RightMoveDir.gameObject.layer == 8 && base.gameObject.name == CommonClass.Get(234002))
		{
			if (other.gameObject.name == CommonClass.Get(233964))
			{
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x - 0.5f, 90f, 270f);
			}
			else if (other.gameObject.name == CommonClass.Get(234046))
			{
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x - 0.5f, -90f, 90f);
			}
		}
		else if (phy_zenvano_011.instance.TopMoveDir.gameObject.layer == 8 && base.gameObject.name == CommonClass.Get(234046))
		{
			if (other.gameObject.name == CommonClass.Get(233964))
			{
				// The Top branch adds the half degree where the other branches subtract it,
				// turning the pitch the other way.
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x + 0.5f, 90f, 270f);
			}
			else if (other.gameObject.name == CommonClass.Get(234002))
			{
				other.transform.parent.localEulerAngles = new Vector3(other.transform.parent.localEulerAngles.x + 0.5f, 270f, 90f);
			}
		}
	}
}
