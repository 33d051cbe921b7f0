/*
 * Keeps a rigidbody moving in the XZ plane at the shared static speed, resetting its speed after
 * each collision and turning the first child to face the direction of travel.
 */
using UnityEngine;

public class phy_zenvano_063_Ball2 : MonoBehaviour {
	public static float speed;
	Rigidbody rb;

	// Use this for initialization
	void Start ()
	{
		rb = GetComponent<Rigidbody> ();
	}

	public void Init()
	{
		rb = GetComponent<Rigidbody> ();
		// The integer overload gives whole degrees from 0 to 359.
		float theta = Random.Range (0, 360) * Mathf.Deg2Rad;  
		rb.velocity = new Vector3 (speed * Mathf.Cos (theta), 0, speed * Mathf.Sin (theta));
	}

	private void OnCollisionExit(Collision collision) {
		Vector3 v = rb.velocity;
		v = v.normalized * speed;
		rb.velocity = v;

		v = rb.velocity;
		float v_theta = Mathf.Atan2(v.z, v.x) * Mathf.Rad2Deg;
		transform.GetChild(0).localEulerAngles = new Vector3(0, -v_theta, 0);
	}
}
