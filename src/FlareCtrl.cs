/*
 * Handles trigger contacts for this particle-emitting object, relaying them to the phy_zenvano_069
 * component that Start finds by name in the scene.
 */
using System;
using UnityEngine;

public class FlareCtrl : MonoBehaviour
{
	public phy_zenvano_069 _phy_zenvano_069;

	private ParticleSystem FlarePS;

	private void Start()
	{
		_phy_zenvano_069 = GameObject.Find("phy_zenvano_069").GetComponent<phy_zenvano_069>();
		FlarePS = GetComponent<ParticleSystem>();
	}

	public void OnTriggerEnter(Collider other)
	{
		// Only objects named with the FlareQs prefix react to Shape.
		if (other.name == "Shape" && base.name.StartsWith("FlareQs"))
		{
			phy_zenvano_069.TiShiQuXiaDengMao();
		}
		if (other.name == "Shape002")
		{
			Vector3 localPosition = _phy_zenvano_069.Shape.transform.localPosition;
			// Starts the shared flare and enables Shape002's capsule collider only when Shape's
			// local y is at most 0.05, this flare plays and the shared one does not.
			if (localPosition.y <= 0.05f && !_phy_zenvano_069.FlarePS.isPlaying && FlarePS.isPlaying)
			{
				_phy_zenvano_069.FlarePS.Play();
				_phy_zenvano_069.Shape002.transform.GetComponent<CapsuleCollider>().enabled = true;
			}
		}
	}
}
