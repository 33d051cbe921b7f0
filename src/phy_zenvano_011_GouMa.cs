/*
 * Keeps a hanging weight attached to a connection point, or to another weight of this class, and
 * tracks where it sits in that chain. OnTriggerStay attaches the weight and raises the per-side
 * counts leftGouMaNum and rightGouMaNum on phy_zenvano_011.instance. Update then moves it with its
 * hang point each frame, detaches it once it is dragged far enough, and recomputes its chain index
 * and rotation while Lab3D.mouseState is 0. The static handOldGouMaNum holds how many weights were
 * taken off together, between that detach and the next attach. Reset returns the weight to the
 * position it had at Start.
 */
using UnityEngine;

public partial class phy_zenvano_011_GouMa : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 nowEuler;
	/// <summary>
	/// Distance below hangTra at which this weight is held; Update picks it each frame from the
	/// kind of object it hangs on.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// World position captured in Start and given back to the parent by Reset.
	/// </summary>
	Vector3 resetPosition;
	//钩码绑定 直接获取钩码连接点下的交给类 2021-8-13
	//钩码同步旋转控制
	//钩码同步旋转控制
	//钩码挂动判断
	//钩码挂动判断
	public Transform hangTra;
	/// <summary>
	/// topHangTra is the connection point at the head of the chain. It equals hangTra, the
	/// transform this weight follows, for the first weight; a stacked weight copies it from the
	/// weight above.
	/// </summary>
	public Transform topHangTra;
	//用做比较
	public Transform oldTopHangTra;
	//钩码能否旋转
	//钩码能否旋转
	public bool canRotation;
	//钩码能否挂东西
	//钩码能否挂东西
	public bool isHang;

	//钩码是否被挂
	//钩码是否被挂
	public bool isHanged;
	//挂的钩码数量 由上到下顺序锁定
	//挂的钩码数量 由上到下顺序锁定
	public int curGoumaNum;

	//手上的钩码数量
	//手上的钩码数量
	public static int handOldGouMaNum;

	//重置
	//重置
	private void Start()
	{
		// All hang state starts cleared, so a weight is free until OnTriggerStay attaches it.
		isHang = false;

		isHanged = false;

		canRotation = true;

		curGoumaNum = 0;

		// handOldGouMaNum is static, so the Start of every instance zeroes the one shared carried
		// count.
		handOldGouMaNum = 0;
		// Taken once at start, before any hanging moves the weight, so Reset can bring the parent
		// back here.
		resetPosition = transform.position;
	}

	/// <summary>
	/// Each frame the steps run in this order: clear the carried count, fix the rotation while
	/// dragged, follow or detach, and recompute the chain index while mouseState is 0.
	/// </summary>
	void Update()
	{
		//左手 重置手上的钩码
		if(Lab3D.mouseState == 0)
		{
			// The count is shared by all weights, so this clears it for every instance, along with
			// this weight's memory of the point it was taken from.
			handOldGouMaNum = 0;

			transform.parent.gameObject.layer = 0;

			oldTopHangTra = null;
		}

		if(transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// While the parent is on layer 8 and mouseState is 1, a local x angle under 90 forces
			// rotation (-90,0,0). It also pins the parent's y and z to 0.02 and -0.026 and keeps
			// its x.
			Vector3 nowAngles = transform.localEulerAngles;

			if(nowAngles.x < 90f)
			{
				transform.rotation = Quaternion.Euler(-90,0,0);

				transform.parent.position = new Vector3(transform.parent.position.x, 0.02f, -0.026f);
			}
		}

		if(isHang)
		{
			// A name that matches getLower(232970) marks another weight of this class. Hanging
			// under one puts this weight 0.0265 below it; any other hang point uses 0.0124.
			if(hangTra.name != FSDebug.getLower(232970))
			{
				offset = Vector3.down * 0.0124f;
			}
			else
			{
				offset = Vector3.down * 0.0265f;
			}

			//钩码同步旋转控制
			//左边连接点
			if(topHangTra.name == FSDebug.getLower(233918))
			{
				// The rotation is chosen by the parity of the side count when this weight hangs.
				// canRotation makes it apply only once per hanging, and the re-check on release
				// (the curGoumaNum parity check at the end of Update) corrects it.
				if(phy_zenvano_011.instance.leftGouMaNum % 2 == 1)
				{
					if(canRotation)
					{
						transform.rotation = Quaternion.Euler(-90,0, 90);

						canRotation = false;
					}
				}
				else if(phy_zenvano_011.instance.leftGouMaNum % 2 == 0)
				{
					if(canRotation)
					{
						transform.rotation = Quaternion.Euler(-90,0,0);

						canRotation = false;
					}
				}
			}
			//右边连接点
			else if(topHangTra.name == FSDebug.getLower(233940))
			{
				// Same as the left branch above, but driven by rightGouMaNum.
				if(phy_zenvano_011.instance.rightGouMaNum % 2 == 1)
				{
					if(canRotation)
					{
						transform.rotation = Quaternion.Euler(-90,0, 90);

						canRotation = false;
					}
				}
				else if(phy_zenvano_011.instance.rightGouMaNum % 2 == 0)
				{
					if(canRotation)
					{
						transform.rotation = Quaternion.Euler(-90,0,0);

						canRotation = false;
					}
				}
			}

			// For example, with hangTra at y = 1.0 and another weight as the hang point, this
			// weight goes to y = 0.9735.
			transform.position = hangTra.position + offset;

			if(transform.parent.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				// Local position is measured from the parent. Dragging the weight more than 0.02
				// from it ends the hanging.
				Vector3 nowPosition = transform.localPosition;

				//拉开后 取消挂上
				if(nowPosition.magnitude > 0.02f)
				{
					isHang = false;

					canRotation = true;

					if(topHangTra.name == FSDebug.getLower(233940))
					{
						oldTopHangTra = topHangTra;

						// The weights taken off are this one and all below it. With rightGouMaNum
						// 5 and curGoumaNum 3, handOldGouMaNum becomes 3 and rightGouMaNum becomes
						// 5 - 3 = 2, which equals curGoumaNum - 1.
						handOldGouMaNum = phy_zenvano_011.instance.rightGouMaNum - curGoumaNum + 1;

						phy_zenvano_011.instance.rightGouMaNum = phy_zenvano_011.instance.rightGouMaNum - (phy_zenvano_011.instance.rightGouMaNum - curGoumaNum + 1);
					}
					else if(topHangTra.name == FSDebug.getLower(233918))
					{
						oldTopHangTra = topHangTra;

						handOldGouMaNum = phy_zenvano_011.instance.leftGouMaNum - curGoumaNum + 1;

						phy_zenvano_011.instance.leftGouMaNum = phy_zenvano_011.instance.leftGouMaNum - (phy_zenvano_011.instance.leftGouMaNum - curGoumaNum + 1);
					}

					// Clearing isHanged on the weight above lets another weight attach under it
					// again, because the trigger filter rejects weights that are marked hanged.
					if(hangTra.name == FSDebug.getLower(232970))
					{
						hangTra.GetComponent<phy_zenvano_011_GouMa>().isHanged = false;
					}

					hangTra = null;

					topHangTra = null;
				}
			}
			else
			{
				// When the weight is not being dragged, the parent is moved to the hang point and
				// the local position is zeroed, so parent and weight coincide.
				transform.parent.position = hangTra.position + offset;

				transform.localPosition = Vector3.zero;
			}
		}
		else
		{
			// A free weight always stays at its parent's origin.
			transform.localPosition = Vector3.zero;
		}

		if(Lab3D.mouseState == 0)
		{
			//挂的钩码已经不再挂着 就一起取消
			if(hangTra != null && hangTra.name == FSDebug.getLower(232970) && !hangTra.GetComponent<phy_zenvano_011_GouMa>().isHang)
			{
				// The weight above has stopped hanging, so this one lets go too. Since each weight
				// checks its own hangTra, a release passes down the chain.
				isHang = false;

				canRotation = true;

				hangTra.GetComponent<phy_zenvano_011_GouMa>().isHanged = false;

				hangTra = null;

				topHangTra = null;
			}

			if(isHang)
			{
				// Keeps topHangTra in step with the weight above, for example after that weight
				// moved to another chain.
				if(topHangTra != hangTra && topHangTra != hangTra.GetComponent<phy_zenvano_011_GouMa>().topHangTra)
				{
					topHangTra = hangTra.GetComponent<phy_zenvano_011_GouMa>().topHangTra;
				}

				//只能用傻瓜式判断
				if(topHangTra == hangTra)
				{
					// The index is the number of hangTra links walked up before topHangTra is
					// reached. A weight hung directly on the point gets 1; a weight whose
					// hangTra's hangTra is the point gets 2; and so on up to 10. If no level
					// matches, curGoumaNum keeps its previous value.
					curGoumaNum = 1;
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 2;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 3;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 4;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 5;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 6;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 7;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 8;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null && topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 9;
					}
				}
				else if(hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>() != null)
				{
					if(topHangTra == hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra.GetComponent<phy_zenvano_011_GouMa>().hangTra)
					{
						curGoumaNum = 10;
					}
				}

				// Rotation alternates down the chain: an odd index gives (-90,0,90) and an even
				// one gives (-90,0,0). Index 3 therefore turns 90 about z. This runs every frame
				// while mouseState is 0, not just once.
				if(curGoumaNum % 2 == 1)
				{
					transform.rotation = Quaternion.Euler(-90,0, 90);
				}
				else if(curGoumaNum % 2 == 0)
				{
					transform.rotation = Quaternion.Euler(-90,0,0);
				}
			}
		}
	}

	/// <summary>
	/// 正常左右手运动
	/// </summary>
	void LateUpdate()
	{
		// The angle is recorded only in mouseState 1, the same state in which Update fixes the
		// rotation and checks for a detach.
		if(Lab3D.mouseState == 1)
		{
			nowEuler = transform.localEulerAngles;
		}

	}

	/// <summary>
	/// 挂东西
	/// </summary>
	/// <param name="other"></param>
	public void OnTriggerStay(Collider other)
	{
		//先判断钩码
		if(other.name == FSDebug.getLower(233918) || other.name == FSDebug.getLower(233940) || (other.name == FSDebug.getLower(232970) && other.gameObject.GetComponent<phy_zenvano_011_GouMa>().isHang && !other.gameObject.GetComponent<phy_zenvano_011_GouMa>().isHanged))
		{
			//在挂钩码之前 要先解除固定
			if(phy_zenvano_011.instance.isLockMove)
			{
				// Colliders accepted by the filter are either connection point, or another weight
				// that is hanging and has nothing under it. While isLockMove is set, none of them
				// attach.
				return;
			}

			// Attaching happens only in mouseState 0 or 3, and only for a weight that is not
			// already hanging.
			if(Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				if(!isHang)
				{
					//右边连接点 挂第一个
					if(other.name == FSDebug.getLower(233940) && phy_zenvano_011.instance.rightGouMaNum == 0)
					{
						// Only an empty right point takes a weight directly; later weights must
						// stack on the one below.
						hangTra = other.transform;

						isHang = true;

						topHangTra = other.transform;

						phy_zenvano_011.instance.rightGouMaNum++;

						// The count was 0 before the increment, so this weight's index is 1.
						curGoumaNum = phy_zenvano_011.instance.rightGouMaNum;

						if(oldTopHangTra != null)
						{
							// A weight is restored with its carried count. Taking 3 off the right
							// and hanging them on an empty right point gives 1, and since 3 > 1
							// the count is set to 3. A weight carried from the left instead adds
							// handOldGouMaNum - 1 on top of the 1.
							if(handOldGouMaNum > phy_zenvano_011.instance.rightGouMaNum && oldTopHangTra.name == FSDebug.getLower(233940))
							{
								phy_zenvano_011.instance.rightGouMaNum = handOldGouMaNum;

								handOldGouMaNum = 0;
							}
							else if(oldTopHangTra.name == FSDebug.getLower(233918))
							{
								phy_zenvano_011.instance.rightGouMaNum += handOldGouMaNum - 1;
							}
						}
					}
					//左边连接点 挂第一个
					else if(other.name == FSDebug.getLower(233918) && phy_zenvano_011.instance.leftGouMaNum == 0)
					{
						// Mirror of the right branch, using leftGouMaNum and the other point's
						// name.
						hangTra = other.transform;

						isHang = true;

						topHangTra = other.transform;

						phy_zenvano_011.instance.leftGouMaNum++;

						curGoumaNum = phy_zenvano_011.instance.leftGouMaNum;

						if(oldTopHangTra != null)
						{
							if(handOldGouMaNum > phy_zenvano_011.instance.leftGouMaNum && oldTopHangTra.name == FSDebug.getLower(233918))
							{
								phy_zenvano_011.instance.leftGouMaNum = handOldGouMaNum;

								handOldGouMaNum = 0;
							}
							else if(oldTopHangTra.name == FSDebug.getLower(233940))
							{
								phy_zenvano_011.instance.leftGouMaNum += handOldGouMaNum - 1;
							}
						}
					}
					//把自己挂在钩码上
					else if(other.name == FSDebug.getLower(232970) && !isHanged)
					{
						// Stacking on another weight: the side is read from that weight's
						// topHangTra, and the count of that side gives this weight its index.
						hangTra = other.transform;

						isHang = true;

						if(other.GetComponent<phy_zenvano_011_GouMa>().topHangTra.name == FSDebug.getLower(233940))
						{
							phy_zenvano_011.instance.rightGouMaNum++;

							curGoumaNum = phy_zenvano_011.instance.rightGouMaNum;
						}
						else if(other.GetComponent<phy_zenvano_011_GouMa>().topHangTra.name == FSDebug.getLower(233918))
						{
							phy_zenvano_011.instance.leftGouMaNum++;

							curGoumaNum = phy_zenvano_011.instance.leftGouMaNum;
						}

						//手上的钩码挂上时 加上手上的数量
						if(oldTopHangTra != null)
						{
							// The minus 1 is needed because this weight was already counted above.
							// For example, right holds 2, and hanging a carried group of 3 gives 3
							// and then 3 + 2 = 5.
							if(other.GetComponent<phy_zenvano_011_GouMa>().topHangTra.name == FSDebug.getLower(233940))
							{
								phy_zenvano_011.instance.rightGouMaNum += handOldGouMaNum - 1;
							}
							else if(other.GetComponent<phy_zenvano_011_GouMa>().topHangTra.name == FSDebug.getLower(233918))
							{
								phy_zenvano_011.instance.leftGouMaNum += handOldGouMaNum - 1;
							}

							handOldGouMaNum = 0;
						}

						// The weight inherits the chain head from the one it hangs on. Marking
						// that weight hanged stops a second weight from attaching to it.
						topHangTra = other.GetComponent<phy_zenvano_011_GouMa>().topHangTra;

						other.gameObject.GetComponent<phy_zenvano_011_GouMa>().isHanged = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// 检测钩码是否是指定连接点
	/// </summary>
	/// <param name="other"></param>
	public void OnTriggerEnter(Collider other)
	{
		// Uses the same filter as OnTriggerStay. TiShiIsLock fires once per entry rather than on
		// every frame of contact, and only for a weight whose parent is on layer 8 and which is
		// not hanging.
		if(other.name == FSDebug.getLower(233918) || other.name == FSDebug.getLower(233940) || (other.name == FSDebug.getLower(232970) && other.gameObject.GetComponent<phy_zenvano_011_GouMa>().isHang && !other.gameObject.GetComponent<phy_zenvano_011_GouMa>().isHanged))
		{
			//在挂钩码之前 要先解除固定
			//在挂钩码之前 要先解除固定
			if(phy_zenvano_011.instance.isLockMove)
			{
				if(transform.parent.gameObject.layer == 8 && !isHang)
				{
					phy_zenvano_011.instance.TiShiIsLock();
				}
			}
		}
	}

	/// <summary>
	/// 重置
	/// </summary>
	public void Reset()
	{
		// Clears this weight's own flags and rotation. hangTra, topHangTra, the side counts and
		// handOldGouMaNum are left as they are.
		transform.parent.position = resetPosition;

		isHang = false;

		isHanged = false;

		canRotation = true;

		curGoumaNum = 0;

		transform.rotation = Quaternion.identity;
	}
}
