/*
 * Keeps the object on a spline path: at start the rigidbody moves to the nearest path point, and
 * each late update it takes that point's x and z, and can turn to face along the path.
 */
using UnityEngine;

[ExecuteInEditMode]
public partial class MegaCharacterFollow : MonoBehaviour
{
	public MegaShape path;
	public bool rot;
	public Vector3 rotate; // extra rotation (Euler) after facing along the path

	void Start()
	{
		Vector3 p = transform.position;
		Vector3 t = Vector3.zero;
		float u = 0.0f;
		int seg = 0;
		p = path.FindNearestPointWorld(p, 5, ref seg, ref t, ref u);
		GetComponent<Rigidbody>().MovePosition(p);
	}

	void LateUpdate()
	{
		if ( path )
		{
			Vector3 pos = transform.position;
			Vector3 t = Vector3.zero;
			float u = 0.0f;
			int seg = 0;
			Vector3 p = path.FindNearestPointWorld(pos, 5, ref seg, ref t, ref u);

			if ( rot )
			{
				// Samples just ahead of the nearest point's parameter, so v0 - p points forward
				// along the path.
				Vector3 v0 = path.splines[0].InterpCurve3D(u + 0.001f, true, ref seg);

				Quaternion ts = Quaternion.LookRotation(v0 - p);
				Quaternion rs = Quaternion.Euler(rotate);

				transform.rotation = path.transform.rotation * ts * rs;
			}

			// Keeps the object's own height.
			p.y = pos.y;
			transform.position = p;
		}
	}
}
