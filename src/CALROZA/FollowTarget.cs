/*
 * Each frame, glides this object toward a point distance units ahead of the target, keeping its
 * own height, and turns it to face the target.
 */
using UnityEngine;
using zSpace.Logging;

namespace CALROZA
{
	public partial class FollowTarget:MonoBehaviour
	{
		public Transform target;
		public float speed;
		public float distance;
		private Vector3 velocity;

		private void Update ()
		{
			if (target == null) {
				target = OBRORIO.OBRORIO_OBRORIO.L_MainCamera.transform;
			}
			var position = target.transform.position + (target.forward * distance);
			// The smoothing time is speed times frame time, so a larger speed slows the approach.
			transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (position.x, transform.position.y, position.z), ref velocity, speed * Time.deltaTime);
			transform.LookAt (target);
		}
	}
}
