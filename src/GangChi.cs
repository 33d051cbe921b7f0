/*
 * Keeps a shared record of this rigidbody object's resting position and pins it in place while it
 * sits on layer 8. On layer 0 it records its position only at or above height 0.6. Other scripts
 * read the shared instance and originalPosition, and the hand script compares the live position
 * with originalPosition to decide whether the hand may move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GangChi : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	public Vector3 originalPosition;
	public Vector3 resetPosition;
	public static GangChi instance;
	private float stayDeskTime = 0;
	private float x, y;
	private bool isFirst=true;
	public Quaternion originalRotation;
	public Transform chengji;
	public Transform startButton;
	public Transform defeat;

	private void Awake()
	{
		// Awake runs before any Start, so GangChi.instance and the stored pose exist when
		// phy_zenvano_005_HandCtrl.Start reads them.
		instance = this;
		resetPosition = transform.position;
		originalRotation = transform.rotation;
		originalPosition = transform.position;
	}

    void Update()
    {
		if (gameObject.layer == 8)
		{
			// Copying the position every frame keeps the hand script's equality check true while
			// the object is on layer 8.
			originalPosition = transform.position;
			transform.rotation = originalRotation;
			if (StartButton.instance.isStart)
			{
				StartButton.instance.isStart = false;
			}
			transform.GetComponent<Rigidbody>().velocity = Vector3.zero;//压力太大 模拟阻力挤出去了
			transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;//扭力太大 转一半停不住 需要模拟阻力
			transform.GetComponent<Rigidbody>().useGravity = false;
			phy_zenvano_005.instance.vrPanelControl.position = transform.position;
		}
		else if(gameObject.layer == 0)
		{
			Vector3 wei = transform.position;
			// For example, a position with y 0.55 leaves originalPosition unchanged, while y 0.6
			// or higher updates it.
			if (wei.y >= 0.6f)
			{
				if (originalPosition != transform.position)
				{
					originalPosition = transform.position;
				}
			}
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		// Any collision, whatever the other object, starts the two-second timer that hides defeat.
		StartCoroutine(Defeat());
	}

	IEnumerator Defeat()
	{
		yield return new WaitForSeconds(2);
		defeat.gameObject.SetActive(false);
	}

	IEnumerator EndDrop()
	{
		yield return new WaitForSeconds(0.5f);
		StartButton.instance.isStart = false;
		(startButton.GetChild(0).GetComponent<Text>()).text = Lab3D.languagesDic["开始"];
		StartButton.instance.vrstartText.text = Lab3D.languagesDic["开始"];
		StartButton.catchTime = 0;
	}
}
