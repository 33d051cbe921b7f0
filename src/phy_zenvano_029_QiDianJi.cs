/*
 * Animates a crank model whose speed comes from two mirrored sliders, and lets the player drag two
 * terminals to swing two arms. The slider value sets rotateValue, which turns the handle, the two
 * discs and the belt textures each frame. Via SetDianHe, the same value switches the charge
 * markers on above zero. While charged, the arms' contact points coming close starts a looping
 * spark animation and sound. Update also keeps a TCControler lower x bound in step with two other
 * objects' positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_029_QiDianJi : MonoBehaviour
{
	public float rotateSpeed;
	public float rotateValue;

	public Transform shouBing;
	public Transform yuanPan1;
	public Transform yuanPan2;
	public Slider slider;
	public Slider VRslider;
	public Transform zhengDianHe;
	public Transform fuDianHe;

	public Transform left;
	public Transform right;
	public Transform moveLeft;
	public Transform moveRight;
	public Transform followPosLeft;
	public Transform followPosRight;

	bool isMovingLeft;
	bool isMovingRight;
	Rigidbody rb_Left;
	Rigidbody rb_Right;
	public bool dianHe;
	public Transform fangDian;
	public Transform leftChuDian;
	public Transform rightChuDian;

	// 声音
	private AudioSource sound;

	bool doesFangDian;

	float sec;

	public Transform go_PiDai1;
	public Transform go_PiDai2;
	Material mat1;
	Material mat2;
	Vector2 curOffset;

	public Transform go_DianRongQiLeft;
	public Transform go_DianRongQiRight;
	TCControler tc;

	bool isMoving;
	Rigidbody rb;

	void Start () {

		mat2 = go_PiDai2.GetComponent<MeshRenderer> ().material;

		fangDian.gameObject.SetActive (false);
		doesFangDian = false;
		min = 0;

		mat1 = go_PiDai1.GetComponent<MeshRenderer> ().material;

		rb = GetComponent<Rigidbody> ();

		dianHe = false;


		rightPos = right.position - transform.position;

		// 声音
		sound = GetComponent<AudioSource> ();

		rb_Right = right.GetComponent<Rigidbody> ();
		tc = GetComponent<TCControler> ();


		leftPos = left.position - transform.position;
		rb_Left = left.GetComponent<Rigidbody> ();
		isMoving = false;
	}

	float min;

	// Update is called once per frame
	void Update () {

		// This is degrees per frame. For example, speed 100 × value 0.5 × deltaTime 0.02 gives 1°.
		// The discs turn 1.5° each, in opposite directions.
		float rotateDelta = rotateSpeed * rotateValue * Time.deltaTime;
		shouBing.localEulerAngles = new Vector3 (shouBing.localEulerAngles.x, shouBing.localEulerAngles.y + rotateDelta, shouBing.localEulerAngles.z);
		// 烈吊机轮子转动
		yuanPan1.localEulerAngles = new Vector3 (yuanPan1.localEulerAngles.x, yuanPan1.localEulerAngles.y - rotateDelta * 1.5f, yuanPan1.localEulerAngles.z);
		yuanPan2.localEulerAngles = new Vector3 (yuanPan2.localEulerAngles.x, yuanPan2.localEulerAngles.y + rotateDelta * 1.5f, yuanPan2.localEulerAngles.z);

		// Dragging applies while the mouse state is 1 and the handle is on layer 8. The first such
		// frame only makes the arm kinematic, and later frames aim it at the handle.
		if (Lab3D.mouseState == 1 && moveLeft.gameObject.layer == 8) {
			if (isMovingLeft) {
				// Vector3.Angle only gives 0–180°. A handle below the pivot is mirrored, so 90°
				// becomes 270°, covering the full circle.
				float offsetAngle = Vector3.Angle (moveLeft.position - left.position, Vector3.right);
				// 纵坐标小于下限
				if (moveLeft.position.y < left.position.y) {
					offsetAngle = 360f - offsetAngle;
				}
				left.localEulerAngles = new Vector3 (0f, 180f, offsetAngle);
			} else {
				isMovingLeft = true;
				rb_Left.isKinematic = true;
			}
		} else if (isMovingLeft) {
			isMovingLeft = false;
			// Resetting the layer to 0 means a new drag needs the handle put back on layer 8.
			moveLeft.gameObject.layer = 0;
			ShowLine.UseObj = null;
			rb_Left.isKinematic = false;
		}

		if (Lab3D.mouseState == 1 && moveRight.gameObject.layer == 8) {
			if (isMovingRight) {
				float offsetAngle = Vector3.Angle (moveRight.position - right.position, Vector3.right);
				// 纵坐标小于下限
				if (moveRight.position.y < right.position.y) {
					offsetAngle = 360f - offsetAngle;
				}
				right.localEulerAngles = new Vector3 (0f, 180f, offsetAngle);
			} else {
				isMovingRight = true;
				rb_Right.isKinematic = true;
			}
		} else if (isMovingRight) {
			isMovingRight = false;
			moveRight.gameObject.layer = 0;
			ShowLine.UseObj = null;
			rb_Right.isKinematic = false;
		}

		// Handles that are not being dragged snap back to their follow points.
		if (!isMovingLeft) {
			// 位置跟随
			moveLeft.position = followPosLeft.position;
			// 旋转
			moveLeft.rotation = followPosLeft.rotation;
		}
		if (!isMovingRight) {
			moveRight.position = followPosRight.position;
			moveRight.rotation = followPosRight.rotation;
		}
		// The arms keep the offsets recorded in Start, so they move with this body but are never
		// displaced by physics.
		left.position = leftPos + transform.position;
		right.position = rightPos + transform.position;

		if (dianHe) {
			// 留余量
			if (Vector3.SqrMagnitude (leftChuDian.position - rightChuDian.position) <= 0.0006f) {
				if (doesFangDian) {
					sec += Time.deltaTime;
					// The frame index advances every 0.2 s and cycles 0–3. For example, sec 0.65
					// gives 3, and the previous child (0 wraps to 3) is hidden. This needs at
					// least four children.
					int i = (int)(sec / 0.2f) % 4;
					fangDian.GetChild (i).gameObject.SetActive (true);
					i--;
					if (i == -1) {
						i = 3;
					}
					fangDian.GetChild (i).gameObject.SetActive (false);
					fangDian.position = (leftChuDian.position + rightChuDian.position) * 0.5f;
					fangDian.LookAt (leftChuDian);
				} else {
					// 开始放电
					doesFangDian = true;
					sec = 0;
					// 声音
					sound.Play ();
					fangDian.gameObject.SetActive (true);
					for (int i = 0; i < fangDian.childCount; i++) {
						fangDian.GetChild (i).gameObject.SetActive (false);
					}
				}
			} else if (doesFangDian) {
				doesFangDian = false;
				// 声音
				sound.Stop ();
				fangDian.gameObject.SetActive (false);
			}
		} else if (doesFangDian) {
			doesFangDian = false;
			fangDian.gameObject.SetActive (false);
			// 声音
			sound.Stop ();
		}

		curOffset = mat1.mainTextureOffset;
		// The modulo applies to the increment only, so the offset keeps growing. The second belt
		// gets the negated offset and scrolls the opposite way.
		curOffset.x += rotateDelta * 0.01f % 10;
		mat1.mainTextureOffset = curOffset;
		mat2.mainTextureOffset = -curOffset;

		if (Lab3D.mouseState == 1 && gameObject.layer == 8) {
			if (!isMoving) {
				isMoving = true;
			}
		} else if (isMoving) {
			isMoving = false;
			gameObject.layer = 0;
			ShowLine.UseObj = null;
		}

		// 设置最小长度 min
		float[] arr = new float[3];
		// The lower bound is the largest of 0.15, the right object's x + 0.12 and the left
		// object's x + 0.5. For example, x values 0.1 and −0.2 give 0.3. It is only pushed to tc
		// when it moves by more than 0.01, which avoids a Refresh every frame.
		arr [0] = 0.15f;
		arr [1] = go_DianRongQiRight.position.x + 0.12f;
		arr [2] = go_DianRongQiLeft.position.x + 0.5f;

		min = Mathf.Max(arr);

		if(Mathf.Abs(tc.min.x - min) > 0.01f)
		{
			tc.min.x = min;
			tc.Refresh ();
		}
	}
	/// <summary>
	/// Each physics step zeroes the body's velocity and the arms' spin, so nothing drifts between
	/// drags.
	/// </summary>
	void FixedUpdate()
	{
		rb.velocity = Vector3.zero;
		rb_Left.angularVelocity = Vector3.zero;
		rb_Right.angularVelocity = Vector3.zero;
	}

	Vector3 leftPos;
	Vector3 rightPos;

	/// <summary>
	/// Each setter writes the value into the other slider so both controls show the same speed.
	/// </summary>
	public void SetRotateSpeed(float value)
	{
		rotateValue = value;
		VRslider.value = value;
		SetDianHe (value);
	}

	public void SetVRRotateSpeed(float value)
	{
		rotateValue = value;
		slider.value = value;
		SetDianHe (value);
	}

	/// <summary>
	/// dianHe only changes when the value crosses zero. Zero or less turns it off and hides the
	/// markers, and Update then stops any spark and sound.
	/// </summary>
	void SetDianHe(float value) {
		if (dianHe) {
			if (value <= 0) {
				dianHe = false;
				HideDianHe ();
			}
		} else {
			if (value > 0) {
				dianHe = true;
				ShowDianHe ();
			}
		}
	}

	public void ShowDianHe()
	{
		if (dianHe) {
			zhengDianHe.gameObject.SetActive (true);
			fuDianHe.gameObject.SetActive (true);
		}
	}

	public void HideDianHe()
	{
		zhengDianHe.gameObject.SetActive (false);
		fuDianHe.gameObject.SetActive (false);
	}
}
