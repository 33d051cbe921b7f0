/*
 * Tints two assigned mesh objects with ElectricsCommon.colDirectI and draws them in the
 * transparent render queue.
 */
using UnityEngine;

public class _GmeArrow_S : MonoBehaviour
{
	public GameObject gmeArrow;
	public GameObject gmeCylinder;
	
	void Start()
	{
		// Queue 3000 is Unity's Transparent queue, so both meshes render after opaque geometry.
		gmeArrow.GetComponent<MeshRenderer>().material.renderQueue = 3000;
		gmeCylinder.GetComponent<MeshRenderer>().material.renderQueue = 3000;
		gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
		gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
	}

	void Update()
	{
	}

	/// <summary>
	/// Start reads the color only once, so call this after ElectricsCommon.colDirectI changes.
	/// </summary>
	public void SetColor()
	{
		gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
		gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
	}
}
