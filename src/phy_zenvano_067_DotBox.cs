/*
 * Keeps a ball unrotated and feeds the shared phy_zenvano_067.instance counters. A ball resting
 * between y 0.35 and 0.4, while yuanTong is on layer 0 and away from its reset spot, adds one to
 * onTaiChengCount. Dropping below 0.35 takes that one back. The onTaiCheng flag stops double
 * counting. A falling ball that passes dotTra by offsetX is reparented under dropDotTra, and
 * dotCurNum drops by one.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_067_DotBox : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 resetPos;

	private Rigidbody rigid;
	private SphereCollider collider;
	private bool onTaiCheng;

	// Use this for initialization
	void Start ()
{
		rigid = GetComponent<Rigidbody>();
		collider = GetComponent<SphereCollider>();
		resetPos = transform.position;
		onTaiCheng = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (transform.localRotation != Quaternion.identity)
		{
			transform.localRotation = Quaternion.identity;
		}

		if (Mathf.Abs(rigid.velocity.y) < 0.001f
			&& transform.position.y > 0.35f
			&& transform.position.y < 0.4f
			&& !onTaiCheng
			&& phy_zenvano_067.instance.yuanTong.gameObject.layer == 0
			&& phy_zenvano_067.instance.yuanTong.position != phy_zenvano_067.instance.yuanTongResetPos)
		{
			phy_zenvano_067.instance.onTaiChengCount+=1;
			onTaiCheng = true;
		}
		else if (onTaiCheng && transform.position.y < 0.35f)
		{
			phy_zenvano_067.instance.onTaiChengCount-=1;
			onTaiCheng = false;
		}

		if (transform.position.x > phy_zenvano_067.instance.dotTra.position.x + phy_zenvano_067.instance.offsetX
			|| transform.position.y < phy_zenvano_067.instance.dotTra.position.y - phy_zenvano_067.instance.offsetX)
		{
			// The parent check lets dotCurNum fall only once per ball, not every frame.
			if (rigid.useGravity && transform.parent != phy_zenvano_067.instance.dropDotTra)
			{
				transform.parent = phy_zenvano_067.instance.dropDotTra;
				phy_zenvano_067.instance.dotCurNum-=1;
			}
		}
	}
	
	/// <summary>
	/// Gravity and the collider stay off after this until something enables them again.
	/// </summary>
	public void Reset()
	{
		rigid.useGravity = false;
		collider.enabled = false;
		onTaiCheng = false;
		rigid.velocity = Vector3.zero;
		transform.position = resetPos;
	}
	
	public void OnCollisionEnter(Collision collision){
		if (collision.gameObject.name == "F10PHY_CHONGJI"){
			phy_zenvano_067.instance.onChongJiCount+=1;
		}
	}
}
