/*
 * Extension method, called once per frame, that steps a Transform toward a target and runs the
 * callback when it arrives.
 */
using UnityEngine;

internal static class JD_Extensions
{
	public static void GoMove(this object tra, Vector3 endPos, float time, JD_Extensions.EndMove endFun = null)
	{
		Transform transform = (Transform)tra;
		// The step shrinks along with the remaining distance.
		transform.position = Vector3.MoveTowards(transform.position, endPos, Time.deltaTime * (transform.position - endPos).magnitude / time);
		if (transform.position == endPos)
		{
			if (endFun != null)
			{
				endFun();
			}
		}
	}

	public delegate void EndMove();
}
