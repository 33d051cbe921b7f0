/*
 * Tints this object by pointer state: green on enter, red on click and white on exit. The color is
 * set on the first material, which Start caches.
 */
using UnityEngine;

namespace pelvomex.demo
{
	public class ValnodexPCButtonClick : MonoBehaviour {

		MeshRenderer meshRenderer;
		Material material;

		// Use this for initialization
		void Start () {
			meshRenderer = GetComponent<MeshRenderer>();
			// Renderer.materials returns per-renderer instances, so the color changes affect only
			// this object.
			material = meshRenderer.materials[0];
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void PointEnter()
		{
			material.color = Color.green;
			Debug.Log("point enter");
		}

		public void PointClick()
		{
			material.color = Color.red;
			Debug.Log("point click");
		}

		public void PointExit()
		{
			material.color = Color.white;
			Debug.Log("point exit");
		}
	}
	
}
