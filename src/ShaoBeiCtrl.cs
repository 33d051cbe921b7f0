/*
 * Puts the object back at its start position when a mouse press, made while phygao090.ShaoBei is
 * on layer 8, is released. Touching a collider whose name matches the LdH04IoSfL string hides the
 * object and calls AddWater.
 */
using UnityEngine;

public partial class ShaoBeiCtrl : MonoBehaviour {
	Vector3 CurrPos; // where it stands

	public phy_zenvano_090 phygao090;

	private bool ClickMove = false;

	private bool IsFirstFrameUp = false;

	void Start () 
	{
		CurrPos = transform.position;
		ClickMove = false;
	}
	
	void Update () 
	{
		if (Lab3D.mouseState == 1 && phygao090.ShaoBei.layer == 8)
		{
			ClickMove = true;
		}
		// IsFirstFrameUp is set on every frame the button is down, so this block runs only on the
		// first frame after release.
		if (Lab3D.mouseState == 0 && IsFirstFrameUp)
		{
			IsFirstFrameUp = false;

			if (ClickMove)
			{
				transform.position = CurrPos;

				transform.GetComponent<TCControler>().localPosition = CurrPos;
			
				ClickMove = false;
			}
		}
		if (Lab3D.mouseState == 1)
		{
			IsFirstFrameUp = true;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.name == HCah7ZAt.LdH04IoSfL("閫缺洰邩鐤诠兊遖")) {
			transform.GetComponent<BoxCollider> ().enabled = false;

			gameObject.SetActive (false);

			phygao090.AddWater ();
		}
	}
}
