/*
 * Holds inspector-set positions, limits, mirror transforms, camera transforms and two TCControler
 * references, and records the object's starting world rotation when Start runs.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class phy_zenvano_008_Mirror : MonoBehaviour
{
	public float posX;

	public float posY;

	public float posZ;

	public float leftLimit;

	public float rightLimit;

	public Transform mirrorLeft;

	public Transform mirrorRight;

	public Transform leftMirrorCamera;

	public Transform rightMirrorCamera;

	public TCControler leftTc;

	public TCControler rightTc;

	public bool isSelectLookMove;

	public float moveSpeed;

	private Quaternion resetRotation;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Captured once, before any frame update, so it keeps the world rotation the object had at
		// startup.
		resetRotation = base.transform.rotation;
	}
}
