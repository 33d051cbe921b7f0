/*
 * Places a hand model beside the GangChi object and resets or triggers the drop, depending on
 * layers and Lab3D.mouseState. While GangChi is on layer 8 and mouseState is 1, the hand follows
 * at its stored offset, and the start state, button texts and finger poses are reset. Otherwise,
 * with the hand itself on layer 8, it is held 0.135 to the side within a vertical band while
 * nothing has started and GangChi has not moved. After that point, a mouseState of 1 calls
 * StartDrop.
 */
using UnityEngine;

public partial class phy_zenvano_005_HandCtrl : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 offset;
	public Vector3 resetOffset;
	public static phy_zenvano_005_HandCtrl instance;

	public Transform finger0,finger1, finger11;
	public Quaternion finger0OriginalRotation, finger1OriginalRotation, finger11OriginalRotation;
	public Quaternion finger0ClickRotation, finger1ClickRotation, finger11ClickRotation;
	public Quaternion shouOriginalRotation ,shouClickRotation;
	private float y;

	// Use this for initialization
	void Start ()
	{
		instance = this;

		// The rest rotations are captured from the scene pose so that both reset branches in
		// Update can restore the fingers.
		finger0OriginalRotation = finger0.localRotation;
		finger1OriginalRotation = finger1.localRotation;
		finger11OriginalRotation = finger11.localRotation;
		finger0ClickRotation = Quaternion.Euler(-12.8f, 184.4f, -124.6f);
		finger1ClickRotation = Quaternion.Euler(-5.6f, 34.5f, -50.3f);
		finger11ClickRotation = Quaternion.Euler(12.1f, 4.4f, -37f);

		shouOriginalRotation = Quaternion.Euler(0, 20, 90);
		shouClickRotation = Quaternion.Euler(0, 57, 90);
		// GangChi.instance is already set here because GangChi assigns it in Awake.
		offset = transform.position - GangChi.instance.transform.position;
		resetOffset = transform.position - GangChi.instance.transform.position;
	}

    void Update()
    {
		if (CameraMain_S.IsChange && ShowLine.UseObj == gameObject)
		{
			transform.rotation = Quaternion.Euler(0, 20, 90);
		}

		if (GangChi.instance.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			//跟随
			transform.position = GangChi.instance.transform.position + offset;
			GangChi.instance.transform.GetComponent<Rigidbody>().useGravity = false;
			StartButton.instance.catched = false;
			StartButton.catchTime = 0;
			StartButton.instance.startText.text = Lab3D.languagesDic["开始"];
			StartButton.instance.vrstartText.text = Lab3D.languagesDic["开始"];
			transform.rotation = shouOriginalRotation;
			finger0.localRotation = finger0OriginalRotation;
			finger1.localRotation = finger1OriginalRotation;
			finger11.localRotation = finger11OriginalRotation;
			// This second assignment replaces the x and z of the follow position and keeps only
			// the height that the offset produced.
			transform.position = new Vector3(StartButton.instance.gangchi.position.x + 0.135f, transform.position.y, GangChi.instance.transform.position.z);
		}
		else if (gameObject.layer == 8)
		{
			// Unity's Vector3 equality is approximate, so tiny drift still counts as unmoved,
			// while any real movement sends control to the drop branch.
			if (!StartButton.instance.isStart && GangChi.instance.transform.position == GangChi.instance.originalPosition)//位置可变
			{
				//如果没有拖拽小车
				if (!StartButton.instance.catched)
				{
					// For example, with GangChi at y 0.6, a hand at 1.0 is clamped to 0.83 and a
					// hand at 0.5 is clamped to 0.53.
					y = Mathf.Clamp(transform.position.y, GangChi.instance.transform.position.y - 0.07f, GangChi.instance.transform.position.y + 0.23f);
					transform.position = new Vector3(GangChi.instance.transform.position.x + 0.135f, y, GangChi.instance.transform.position.z);
					// Recomputing the offset lets the follow branch keep the last height chosen
					// here.
					offset = transform.position - GangChi.instance.transform.position;
				}
				else if (Lab3D.mouseState == 1)
				{
					StartButton.instance.catched = false;
					transform.rotation = shouOriginalRotation;
					finger0.localRotation = finger0OriginalRotation;
					finger1.localRotation = finger1OriginalRotation;
					finger11.localRotation = finger11OriginalRotation;
					transform.position = new Vector3(StartButton.instance.gangchi.position.x + 0.135f, transform.position.y, GangChi.instance.transform.position.z);
				}
			}
			else if (Lab3D.mouseState == 1)
			{
				// This is reached once the start flag is set or GangChi has left originalPosition.
				StartButton.instance.StartDrop();
			}
		}
	}
}
