/*
 * Drives a wandering ball. While isMoving is true, each Update steps it along a random horizontal
 * heading with random jitter and spins it randomly, both scaled by scale_k. Init sets mass to
 * scale squared and scale_k to its inverse, so heavier balls move less. RandomTarget picks a new
 * heading every 10 to 99 frames.
 */
using UnityEngine;

public partial class phy_zenvano_063_Ball : MonoBehaviour {
	// Declarations the scripts use and no file held.
	Vector3 euler;
	Vector3 offset;
	Vector3 pos;
	Vector3 rotate;
	Vector3 targetDir;

	public bool isMoving = false;
	public static float offsetLength = 2.5f;
	public static float offsetRot = 180f;

	public float scale = 1f;      // 大小
	private float scale_k;

	private int targetDeg;		// 目标方向
	private int count;
	private int curCount;

	public void Init(float scale) {
		isMoving = false;
		this.scale = scale;
		targetDeg = Random.Range(0, 360);
		RandomTarget();
		GetComponent<Rigidbody>().mass = scale * scale;
		scale_k = 1 / (scale * scale);
	}

	private void Update() {
		if(isMoving) {
			pos = transform.localPosition;
			euler = transform.localEulerAngles;

			// 设置偏移量和方向
			offset.x = Random.Range(-offsetLength, offsetLength);
			offset.y = 0;
			offset.z = Random.Range(-offsetLength, offsetLength);
			rotate.x = Random.Range(-offsetRot, offsetRot);
			rotate.y = Random.Range(-offsetRot, offsetRot);
			rotate.z = Random.Range(-offsetRot, offsetRot);

			// For scale 2, scale_k is 0.25, so a frame moves 0.625 along targetDir plus up to
			// ±0.625 jitter; steps are per frame, not per second.
			pos += (targetDir * offsetLength + offset) * scale_k;
			euler += rotate * scale_k;

			transform.localPosition = pos;
			transform.localEulerAngles = euler;

			// 控制 target 方向
			curCount++;
			if(curCount >= count) {
				RandomTarget();
			}
		}
	}

	// 随机目标方向
	private void RandomTarget() {
		targetDeg = Random.Range(0, 360);
		curCount = 0;
		targetDir = new Vector3(Mathf.Cos(targetDeg * Mathf.Deg2Rad), 0, Mathf.Sin(targetDeg * Mathf.Deg2Rad));
		count = Random.Range(10, 100);
	}
}
