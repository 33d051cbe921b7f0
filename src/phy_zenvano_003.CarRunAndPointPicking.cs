/*
 * Simulates a cart that is pulled along a track while a ticker timer drops dots onto a paper
 * strip, and then lets the user pick and measure those dots. FixedUpdate speeds the cart up at a
 * constant rate and drops one dot per physics step while the timer is open. When the cart reaches
 * the stop point, FixedUpdate halts it and moves the paper to a fixed pose. OnQudianButtonClick
 * shares points, chosePoints and putNums across two stages: while isNext is set it extends the
 * user's first picks at a fixed index gap, and once isdepend is set it computes speeds from the
 * dots around each pick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_003 : MonoBehaviour
{
    #region FixedUpdate 场

    #region private void FixedUpdate() 方法
    private void FixedUpdate()
	{
		#region 真机打开打点计时器
		// When the hint image is showing and the mouse is pressed outside the control buttons
		// while clicking is allowed, DelateImage is started as a coroutine.
		if (Lab3D.mouseState == 1 && !Lab3D.isMouseCtrlButton && image.activeSelf && canclick)
		{
			StartCoroutine(DelateImage());
		}
		#endregion

		float distance = Vector3.Distance(car.transform.position, StopcarPosition.transform.position);

		#region 打开打点计时器后先生成一个点
		// firstCount limits this to one dot per opening, so a dot marks the start before the cart
		// moves.
		if (isOpen && firstCount == 0)
		{
			CreatPoints();
			firstCount = 1;
		}
		#endregion

		// Physics stops once the cart is released no longer, or once the picking (isNext) or
		// measuring (isdepend) stage has begun.
		if (!isMove || isNext || isdepend)
		{
			return;
		}

		#region 滑块运动
		//第一种情况：当小车没有运动到停车线时
		if (distance > 0.04f)
		{
			//钩码拉动+磁石吸引小车，重力加速度取9.8
			speed += (goumaValue + cishiValue * cishiNums.Count) * 9.8f / (carValue + fama * famaNums.Count + a * 10f) * Time.fixedDeltaTime;
			// Speed grows by g·(gouma + cishi × magnets)/(car + fama × weights + a × 10) each
			// step. For example, gouma 0.05 and car 0.2 with no magnets, no weights and a = 0 give
			// 2.45 m/s², which adds 0.049 per 0.02 s step.
			car.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
			// Dots are only dropped while the cart is more than 0.18 from the stop point.
			if (distance > 0.18f && isOpen)
			{
				//生成点
				CreatPoints();
			}
			else
			{
				Lab3D.UpdatePlayerAndPlayerControl();
			}
		}
		//第二种情况：小车运动到停车线，将滑块减速为零
		else
		{
			// Within 0.04 of the stop point the cart is halted and the paper is moved to a fixed
			// position, and all of its dot children move with it.
			speed = 0;
			car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			paper.transform.position = new Vector3(0.1f ,0.001f ,0);
			paper.transform.rotation = new Quaternion(0, 180, 0, 0);
			// numUpdate keeps the close-timer prompt and the isCreatPoint flag to the first
			// arrival.
			if (numUpdate == 0)
			{
				isCreatPoint = true;
				TiShiGuanBiDaDianJiShiQi();
				numUpdate = 1;
			}
			isMove = false;
		}
		#endregion
	}
	#endregion

	#region public void OnApplicationQuit() 方法
	public void OnApplicationQuit()
	{
	}
	#endregion

	#endregion

	#region public void CreatPoints() 方法
	/// <summary>
	/// 创建点方法
	/// </summary>
	public void CreatPoints()
	{
		GameObject go;
		go = Instantiate(point);
		go.transform.position = dadianjishiqi.transform.position;
		// Parenting each dot to the paper is what lets the dots travel with the strip when it is
		// moved.
		go.transform.parent = paper.transform;
		points.Add(go);
	}
	#endregion

	#region public void MoveCar() 方法
	/// <summary>
	/// 移动小车方法
	/// </summary>
	public void MoveCar()
	{
		isMove = true;
		// The cart is lifted to local height 0.03, and the coroutine restores its height later.
		carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.03f, carMove.transform.localPosition.z);
		StartCoroutine(ResetCarHeightAfterDelay());
	}
	#endregion

	#region public void OnQudianButtonClick() 方法
	/// <summary>
	/// 测量打点测量按钮点击方法
	/// </summary>
	public void OnQudianButtonClick()
	{
		#region 一键取点
		if (isNext)
		{
			if (chosePoints.Count < 2)
			{
				TiShiShaoYuLiangGeDian();
			}
			//已选两个点：按两点间隔逐一取点
			else if (chosePoints.Count == 2)
			{
				// These hold the list indices of the dots labelled "0" and "1", and stay 0 if no
				// such label exists.
				int first = 0;
				int second = 0;
				for (int i = 0; i < points.Count; i++)
				{
					if (points[i].transform.GetChild(0).GetComponent<TextMesh>().text == 0 + "")
					{
						first = i;
					}
					if (points[i].transform.GetChild(0).GetComponent<TextMesh>().text == 1 + "")
					{
						second = i;
					}
				}
				// Index gap between the dots labelled 0 and 1; nine more steps of this gap must
				// stay inside the list, for ten marked dots in all.
				int interval = second - first;
				//判断能否取点
				if (interval * 9 + first < points.Count - 1)
				{
					// A dot is taken each time it lies exactly one interval past the last pick,
					// until ten are chosen. For example, with first = 3 and second = 7, dots 11,
					// 15 and so on up to 39 are taken, which needs 3 + 36 < Count - 1.
					for (int h = second + 1; h < points.Count; h++)
					{
						if (h - second == interval && chosePoints.Count < 10)
						{
							// Setting num to 1 flags the dot as chosen; this flag is later used to
							// decide its colour when it is restored.
							points[h].GetComponent<MeshRenderer>().material = new Material(red);
							points[h].GetComponent<phy_zenvano_003_Point>().num = 1;
							//显示编号
							points[h].transform.GetChild(0).gameObject.SetActive(true);
							points[h].transform.GetChild(0).GetComponent<TextMesh>().text = chosePoints.Count.ToString();
							second = h;
							//记录编号
							putNums.Add(h);
							chosePoints.Add(points[h]);
						}
					}
				}
				else
				{
					TiShiShengYuDianWuFaYiJianQuDian();
				}
			}
			//已选多个点：间隔相同时继续取点
			else
			{
				// This assumes putNums is in index order; the gap comes from the first two picks
				// and stepping resumes after the last pick.
				int interval = putNums[1] - putNums[0];
				int last = putNums[putNums.Count - 1];
				bool sameInterval = false;
				if (putNums.Count > 1)
				{
					sameInterval = putNums[2] - putNums[1] == interval;
				}
				if (!sameInterval)
				{
					TiShiJianGeBuTongWuFaYiJianQuDian();
				}
				else if (interval * 9 + putNums[0] < points.Count - 1)
				{
					for (int m = last; m < points.Count; m++)
					{
						if (m - last == interval && chosePoints.Count < 10)
						{
							points[m].GetComponent<MeshRenderer>().material = new Material(red);
							points[m].GetComponent<phy_zenvano_003_Point>().num = 1;
							//显示编号
							points[m].transform.GetChild(0).gameObject.SetActive(true);
							points[m].transform.GetChild(0).GetComponent<TextMesh>().text = chosePoints.Count.ToString();
							last = m;
							//记录编号
							putNums.Add(m);
							chosePoints.Add(points[m]);
						}
					}
				}
				else
				{
					TiShiShengYuDianWuFaYiJianQuDian();
				}
			}
		}
		#endregion

		#region 数据测量
		if (!isdepend)
		{
			return;
		}
		if (isClearCurrent)
		{
			TiShiDangQianWuFaYiJianQuDian();
			return;
		}
		if (distanceNum == 0)
		{
			TiShiQingXianCeLiang();
			return;
		}

		//找到表格中第一个空白行
		int row = 0;
		// Rows that already hold values are kept, and measuring resumes at the pick matching the
		// first empty row.
		while (row < 10 && phy_zenvano_003_BiaoGeData.instance.BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(row).GetChild(0).GetComponent<InputField>().text != string.Empty)
		{
			row++;
		}
		if (row >= 10)
		{
			TiShiWuXuZaiCeLiang();
			return;
		}
		// Needs ten picks, distanceNum dots after the last of them and before each one measured; putNums[9] must exist.
		if (putNums[9] + distanceNum >= points.Count || putNums.Skip(row).Min() - distanceNum < 0)
		{
			TiShiZuiHouYiGeBiaoZhiDian();
			return;
		}

		isMakePoint = true;
		isRefresh = true;

		#region 生成实测点
		for (int p = row; p < putNums.Count; p++)
		{
			celiangPoints.Add(points[putNums[p] - distanceNum]);
			celiangPoints.Add(points[putNums[p] + distanceNum]);
			// Each dot gap is 0.04 s. For example, distanceNum 2 gives 0.08 s; a world gap of 0.25
			// becomes 0.25·10000/5 = 500, i.e. 0.05, for a speed of 0.625.
			celiangTimes[p] = 0.04f * distanceNum;
			celiangDistances[p] = (int)(Vector3.Distance(points[putNums[p] - distanceNum].transform.position, points[putNums[p] + distanceNum].transform.position) * 10000 / 5) / 10000f;
			celiangSpeed[p] = celiangDistances[p] / celiangTimes[p];
			points[putNums[p]].transform.GetChild(1).gameObject.SetActive(true);
			points[putNums[p]].transform.GetChild(1).gameObject.SetActive(false);
			points[putNums[p]].transform.GetChild(2).gameObject.SetActive(false);
			points[putNums[p]].transform.GetChild(0).GetComponent<TextMesh>().color = duckRed.color;
		}
		#endregion

		#region 移除记录
		// The loop runs backwards so that removals don't shift entries not yet visited. Chosen
		// dots (num ≠ 0) go back to red and the others to black.
		for (int q = celiangNums.Count - 1; q >= 0; q--)
		{
			if (points[celiangNums[q]].GetComponent<phy_zenvano_003_Point>().num != 0)
			{
				points[celiangNums[q]].GetComponent<MeshRenderer>().material = new Material(red);
			}
			else
			{
				points[celiangNums[q]].GetComponent<MeshRenderer>().material = new Material(black);
			}
			points[celiangNums[q]].GetComponent<phy_zenvano_003_Point>().num1 = 0;
			celiangNums.Remove(celiangNums[q]);
			celiangPoints.Remove(celiangPoints[q]);
		}
		#endregion

		#region 声明
		celiang = 10;
		celiangN = 10;
		#endregion

		detalX.SetActive(false);
		TiShiCeLiangWanCheng();
		#endregion
	}
	#endregion

}
