/*
 * When this body hits a collider whose parent is named "ball", it gets a force of 100 opposite its
 * local position.
 */
using UnityEngine;

public class phy_zenvano_063_MainBall : MonoBehaviour {
	Rigidbody rb;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.transform.parent.gameObject.name == "ball") {
			Vector3 v = transform.localPosition;
			v = -v.normalized;
			rb.AddForce (v * 100);
		}
	}
}
