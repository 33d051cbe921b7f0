/*
 * Runs the same vertical fall control as WoodCtrl, but with its own static grounded flag and a
 * second air slider that acts twice as strongly. The run flag, the inversion check, the x and z
 * clamp to ±0.05, the height limits and the floor collision all work the same way.
 */
using UnityEngine;

public class WoodCtrl2 : MonoBehaviour
{
	public static WoodCtrl2 instance;
	public float woodSpeed;
	public float v0;
	public float g;
	public float airForceNum;
	public float dragIndex;
	public float posX;
	public float posZ;
	Rigidbody woodRigid;
	/// <summary>
	/// This flag is separate from WoodCtrl.isOnGround, so each block lands independently, and it is
	/// only ever set to true here.
	/// </summary>
	public static bool isOnGround;
	// Use this for initialization
	void Start()
	{
		woodRigid = transform.GetComponent<Rigidbody>();
		v0 = 0;
		g = 9.8f;
		airForceNum = 0.9f;
		instance = this;
	}

	// Update is called once per frame
	void	 Update()
	{
		posX = Mathf.Clamp(transform.localPosition.x, -0.05f, 0.05f);
		posZ = Mathf.Clamp(transform.localPosition.z, -0.05f, 0.05f);
		transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);
		if (InversionButton.instance.isInversion)
		{
			return;
		}
		if (StartStopButton.instance.isStart)
		{
			if (isOnGround)
			{
				if (woodRigid.velocity != Vector3.zero)
				{
					woodRigid.velocity = Vector3.zero;
					woodRigid.angularVelocity = Vector3.zero;
				}
			}
			else
			{
				// A slider value of 0 gives 1.0, a value of 0.5 gives 0.9, and a value of 1 gives
				// 0.9 + (1 - 2) × 0.1 = 0.8, so gravity can drop to 80 percent.
				dragIndex = airForceNum + (1 - phy_zenvano_004.instance.airCoeSlider2.value * 2) * (1 - airForceNum);
				v0 = woodRigid.velocity.y;
				// Each frame subtracts g × dragIndex × deltaTime from the current y speed; for
				// example, 9.8 × 0.8 × 0.02 ≈ 0.157 per frame at a 0.02 s step.
				woodSpeed = v0 - g * dragIndex * Time.deltaTime;
				woodRigid.velocity = new Vector3(0, woodSpeed, 0);
			}
			Vector3 transformPos;
			transformPos = transform.localPosition;
			if (transformPos.y < -0.57f)
			{
				woodRigid.velocity = Vector3.zero;
				woodRigid.angularVelocity = Vector3.zero;
				transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
				isOnGround = true;
			}
			if (transform.localPosition.y > 0.665f)
			{
				woodRigid.velocity = Vector3.zero;
				woodRigid.angularVelocity = Vector3.zero;
				transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
				isOnGround = true;
			}
		}
		else
		{
			// While stopped, the body is held still every frame but keeps its position, so
			// restarting continues from where it stopped.
			woodRigid.velocity = Vector3.zero;
			woodRigid.angularVelocity = Vector3.zero;
		}
	}

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Floor_Object" || collision.gameObject.name == "UNREADABLE_NAME")
        {
            if (InversionButton.canCollision && !InversionButton.instance.isInversion)
            {
				woodRigid.velocity = Vector3.zero;
				woodRigid.angularVelocity = Vector3.zero;
				isOnGround = true;
				Vector3 a = transform.localPosition;
				if (a.y > 0)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, 0.6575249f, transform.localPosition.z);
				}
				else if (a.y < 0)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, -0.565f, transform.localPosition.z);
				}
			}
        }
    }
}
