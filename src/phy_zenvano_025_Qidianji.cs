/*
 * Each frame, this script spins a set of wheels and scrolls two belt textures at a rate scaled by
 * whichever UI slider is active. It lets three handle transforms be dragged, and otherwise snaps
 * them back to their anchors. It also drives a spark effect from the distance between two
 * electrode transforms. Two accumulators grow in opposite signs while the crank turns, clamp at
 * ±300, and reset to zero on a discharge or contact. Start must run before Update, because the
 * wheel and shaft transforms it looks up are used unguarded every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_025_Qidianji : MonoBehaviour
{
	public float speed1;

	/// <summary>
	/// Set only in Start as n * speed1, so later edits to n or speed1 do not change the upper-wheel
	/// rate.
	/// </summary>
	private float speed2;

	public float speed3;

	public float n;

	/// <summary>
	/// Per-frame rate multiplier read from a slider, so a value of 0 freezes every wheel, belt and
	/// accumulator.
	/// </summary>
	public float beilv;

	public float chandianliang;

	public float left_dianrong_dianliang;

	public float right_dianrong_dianliang;

	[HideInInspector]
	public const float left_max_dianliang = 300f;

	[HideInInspector]
	public const float right_max_dianliang = -300f;

	public Transform rotateCenter;

	/// <summary>
	/// Hidden transforms are resolved by child path in Start, so renaming those children makes Find
	/// return null.
	/// </summary>
	[HideInInspector]
	public Transform xiaqianlun;

	[HideInInspector]
	public Transform xiahoulun;

	[HideInInspector]
	public Transform qianlvdai;

	[HideInInspector]
	public Transform houlvdai;

	[HideInInspector]
	public Transform shangqianlun;

	[HideInInspector]
	public Transform shanghoulun;

	[HideInInspector]
	public Transform left_dianshuazhou;

	[HideInInspector]
	public Transform right_dianshuazhou;

	public Transform right_dir;

	public Transform left_dir;

	public Transform zuoshoubin;

	public Transform youshoubin;

	public Transform rotate;

	public Transform yaogan;

	public Transform rotate_dir;

	public GameObject slider;

	public Transform zuochudian;

	public Transform youchudian;

	public GameObject fangdian;

	public float maxdistance_flash;

	public GameObject diancha;

	/// <summary>
	/// Must hold at least four entries, since the flicker switch indexes 0 through 3.
	/// </summary>
	public List<GameObject> shandianLines;

	public int countNum;

	private void Start()
	{
		speed2 = n * speed1;
		xiaqianlun = base.transform.Find("ZhiQian/qlzhou/xiaqianlun");
		xiahoulun = base.transform.Find("ZhiQian/hlzhou/xiahoulun");
		qianlvdai = base.transform.Find("ZhiQian/qlzhou/qianlvdai");
		houlvdai = base.transform.Find("ZhiQian/hlzhou/houlvdai");
		shangqianlun = base.transform.Find("ZhiQian/qlzhou/shangqianlun");
		shanghoulun = base.transform.Find("ZhiQian/hlzhou/shanghoulun");
		left_dianshuazhou = base.transform.Find("ZhiQian/qlzhou/qianzhou");
		right_dianshuazhou = base.transform.Find("ZhiQian/hlzhou/houzhou");
		countNum = 0;
		maxdistance_flash = 0.025f;
	}

	private void Update()
	{
		// CameraMain_S.IsChange chooses between the VR slider and the regular slider as the speed
		// source.
		if (CameraMain_S.IsChange)
		{
			beilv = phy_zenvano_025.instance.vr_slider.value;
		}
		else
		{
			beilv = phy_zenvano_025.instance.m_slider.value;
		}
		float lowerWheelAngle = speed1 * Time.deltaTime * beilv;
		rotateCenter.RotateAround(rotateCenter.position, rotateCenter.up, lowerWheelAngle);
		xiaqianlun.RotateAround(xiaqianlun.position, xiaqianlun.up, lowerWheelAngle);
		xiahoulun.RotateAround(xiahoulun.position, xiahoulun.up, lowerWheelAngle);
		// The two upper wheels turn in opposite directions about their own up axes.
		float upperWheelAngle = speed2 * Time.deltaTime * beilv;
		shangqianlun.RotateAround(shangqianlun.position, shangqianlun.up, 0f - upperWheelAngle);
		shanghoulun.RotateAround(shanghoulun.position, shanghoulun.up, upperWheelAngle);
		float beltOffset = speed3 * Time.deltaTime * beilv;
		// The belts scroll in opposite directions along U.
		qianlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(beltOffset, 0f);
		houlvdai.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f - beltOffset, 0f);
		// Dragging applies only while the handle sits on layer 8 and Lab3D.mouseState is 1;
		// otherwise the handle is pinned to its anchor.
		if (right_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// Flattening z to the shaft's depth keeps LookAt turning the shaft within a single
			// plane.
			right_dir.position = new Vector3(right_dir.position.x, right_dir.position.y, right_dianshuazhou.position.z);
			right_dianshuazhou.LookAt(right_dir, Vector3.back);
		}
		else
		{
			right_dir.position = zuoshoubin.position;
			right_dir.rotation = zuoshoubin.rotation;
		}
		if (left_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			left_dir.position = new Vector3(left_dir.position.x, left_dir.position.y, left_dianshuazhou.position.z);
			left_dianshuazhou.LookAt(left_dir, Vector3.forward);
		}
		else
		{
			left_dir.position = youshoubin.position;
			left_dir.rotation = youshoubin.rotation;
		}
		// While this handle is held, m_slider is reset to 0.5 every frame, which also fixes beilv
		// at 0.5 when the non-VR slider is active.
		if (rotate_dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			rotate_dir.position = new Vector3(rotate_dir.position.x, rotate_dir.position.y, rotate.position.z);
			rotate.LookAt(rotate_dir, Vector3.forward);
			slider.SetActive(true);
			phy_zenvano_025.instance.m_slider.value = 0.5f;
		}
		else
		{
			rotate_dir.position = yaogan.position;
			rotate_dir.rotation = yaogan.rotation;
		}
		// The gap falls into three bands: above maxdistance_flash (0.025) it charges, from above
		// 0.0125 up to 0.025 it sparks, and at 0.0125 or below it resets.
		float electrodeGap = Vector3.Distance(zuochudian.position, youchudian.position);
		if (electrodeGap <= maxdistance_flash && electrodeGap > 0.0125f)
		{
			// In the spark band a stopped crank (beilv at 0, from whichever slider is active)
			// discharges both capacitors and returns early, so the charge clamps below are skipped
			// this frame.
			if (beilv == 0f)
			{
				fangdian.transform.GetComponent<AudioSource>().enabled = false;
				left_dianrong_dianliang = 0f;
				right_dianrong_dianliang = 0f;
				fangdian.SetActive(false);
				return;
			}
			fangdian.SetActive(true);
			fangdian.transform.position = youchudian.position;
			fangdian.transform.LookAt(zuochudian);
			fangdian.transform.GetComponent<AudioSource>().enabled = true;
			countNum++;
			switch (countNum / 8 % 4)
			{
			case 0:
				shandianLines[0].SetActive(true);
				shandianLines[1].SetActive(false);
				shandianLines[2].SetActive(false);
				shandianLines[3].SetActive(false);
				break;
			case 1:
				shandianLines[0].SetActive(false);
				shandianLines[1].SetActive(true);
				shandianLines[2].SetActive(false);
				shandianLines[3].SetActive(false);
				break;
			case 2:
				shandianLines[0].SetActive(false);
				shandianLines[1].SetActive(false);
				shandianLines[2].SetActive(true);
				shandianLines[3].SetActive(false);
				break;
			case 3:
				shandianLines[0].SetActive(false);
				shandianLines[1].SetActive(false);
				shandianLines[2].SetActive(false);
				shandianLines[3].SetActive(true);
				break;
			}
			// For example, with chandianliang 10, beilv 1 and deltaTime 0.02, left gains 0.2 and
			// right loses 0.2 per frame until each is clamped at ±300.
			left_dianrong_dianliang += chandianliang * beilv * Time.deltaTime;
			right_dianrong_dianliang += 0f - chandianliang * beilv * Time.deltaTime;
			left_dianrong_dianliang = ((left_dianrong_dianliang > left_max_dianliang) ? left_max_dianliang : left_dianrong_dianliang);
			right_dianrong_dianliang = ((right_dianrong_dianliang < right_max_dianliang) ? right_max_dianliang : right_dianrong_dianliang);
		}
		else if (electrodeGap > maxdistance_flash)
		{
			// With no spark, the accumulators keep growing under the same ±300 clamps as in the
			// spark band.
			fangdian.SetActive(false);
			fangdian.transform.GetComponent<AudioSource>().enabled = false;
			left_dianrong_dianliang += chandianliang * beilv * Time.deltaTime;
			right_dianrong_dianliang += 0f - chandianliang * beilv * Time.deltaTime;
			left_dianrong_dianliang = ((left_dianrong_dianliang > left_max_dianliang) ? left_max_dianliang : left_dianrong_dianliang);
			right_dianrong_dianliang = ((right_dianrong_dianliang < right_max_dianliang) ? right_max_dianliang : right_dianrong_dianliang);
		}
		else if (electrodeGap <= 0.0125f)
		{
			// When the electrodes touch, both accumulators drop to zero regardless of beilv.
			left_dianrong_dianliang = 0f;
			right_dianrong_dianliang = 0f;
			fangdian.SetActive(false);
			fangdian.transform.GetComponent<AudioSource>().enabled = false;
		}
	}
}
