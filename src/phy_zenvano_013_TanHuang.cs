/*
 * Detects a horizontal drag that pulls the two rectangles apart and then clears the shared
 * isTogether flag. Update acts only while isTogether and canSeparate are both true, the object is
 * on layer 8 and Lab3D.mouseState is 1.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;

public partial class phy_zenvano_013_TanHuang : MonoBehaviour {
	// Declarations the scripts use and no file held.
	Vector3 downPos;
	Vector3 upPos;
	public float time;
	/// <summary>
	/// Static and shared: a matching rectangle's trigger contact sets it false, and Start also
	/// resets it.
	/// </summary>
	public static bool canSeparate;
	TCControler tc;
	public bool isSelectLookMove;
	public float moveSpeed;
	public Quaternion resetRotation;

	// Use this for initialization
	void Start () {
		upPos = Vector3.zero;
		downPos = Vector3.zero;
		canSeparate = false;
		time = 0;
	}

	// Update is called once per frame
	void Update()
	{
		Vector3 distance;
		if (!phy_zenvano_013.instance.isTogether)
		{
			return;
		}
		if (!canSeparate)
		{
			return;
		}
		if (gameObject.layer != 8 || Lab3D.mouseState != 1)
		{
			return;
		}
		upPos = transform.position;
		if (transform.gameObject.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(54948))
		{
			// downPos tracks the leftmost x reached; from x -1.00 to -0.96, distance.x is 0.04,
			// which is over 0.03, so the rectangles separate.
			if (downPos.x > transform.position.x)
			{
				downPos = transform.position;
			}
			distance = upPos - downPos;

			//如果动态矩阵往右移动
			if (distance.x > 0.03f)
			{
				phy_zenvano_013.instance.isTogether = false;
			}
		}
		else if (transform.gameObject.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(54936))
		{
			if (downPos.x < transform.position.x)
			{
				downPos = transform.position;
			}
			distance = upPos - downPos;

			//如果动态矩阵往左移动
			if (distance.x < -0.03f)
			{
				phy_zenvano_013.instance.isTogether = false;
			}
		}
	}
}
