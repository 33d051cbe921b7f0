/*
 * Resets the experiment scene to its starting layout and shows localized hint messages.
 * OnBackButtonClick moves the camera, track parts, car, paper strip and weights back to fixed or
 * stored positions, destroys generated point objects, and empties or zeroes every measurement list
 * and counter. It then settles the current curve: it either wipes its data or keeps it and opens a
 * new curve. Last, it refreshes player control and the curve panel. DelateImage is a coroutine
 * that briefly shows an overlay image placed over a label's image. Each TiShi method looks up a
 * key in Lab3D.languagesDic and passes the text to TiShiCtrl.instance.TiShiMess, with false and
 * 0.05 as the last two arguments; some are static so they can be called without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_003 : MonoBehaviour
{
	/// <summary>
	/// Restores scene state in a fixed order. Objects are placed before values derived from them,
	/// such as the car's wheel offset, are recomputed.
	/// </summary>
	public void OnBackButtonClick()
	{
		camera.transform.position = new Vector3(0.8f, 0.5f, -0.8f);
		Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.25f, 0f);
		gangchi.transform.position = new Vector3(-0.4f, 0.004f, 0.1f);
		gangchi.transform.localScale = new Vector3(1.688f, 1f, 1.688f);
		gangchi.transform.rotation = new Quaternion(0f, -180f, 0f, 0f);
		gangchi.GetComponent<BoxCollider>().enabled = false;
		lahuan.transform.position = new Vector3(lahuan.transform.position.x, -0.01269237f, lahuan.transform.position.z);
		horizontal.transform.localScale = new Vector3(1.127f, 1f, 1f);
		vertical.transform.localScale = new Vector3(1f, 0.04f, 1f);
		gouma.transform.position = new Vector3(gouma.transform.position.x, -0.02119f, gouma.transform.position.z);
		paper.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		paper.transform.localScale = new Vector3(1f, 0.0001f, 0.02f);
		paper.transform.position = new Vector3(-0.25f, 0.03f, 0.007f);
		paper.GetComponent<BoxCollider>().enabled = false;
		car.transform.position = new Vector3(0.305f, 0.0366f, 0.007f);
		phy_zenvano_003_SmallCar smallCar = car.GetComponent<phy_zenvano_003_SmallCar>();
		// Measured after the car is moved on the line above, so the stored offset is the wheel's x
		// relative to the car's reset position.
		smallCar.distanceXG = car.GetComponent<phy_zenvano_003_SmallCar>().gunluan.transform.position.x - car.transform.position.x;
		isCreatPoint = false;
		// Destroys each generated point, then clears the list so it holds no references to
		// destroyed objects.
		foreach (GameObject point in points)
		{
			UnityEngine.Object.DestroyImmediate(point);
		}
		points.Clear();
		chosePoints.Clear();
		famaNums.Clear();
		num01 = 0;
		num02 = 0;
		num03 = 0;
		num04 = 0;
		num05 = 0;
		num06 = 0;
		cnum01 = 0;
		cnum02 = 0;
		cnum03 = 0;
		cnum04 = 0;
		cnum05 = 0;
		putNums.Clear();
		timesTable.Clear();
		isNext = false;
		numUpdate = 0;
		cameraNum = 0;
		cameraNum1 = 0;
		distancesTable.Clear();
		celiangNums.Clear();
		cnump01 = 0;
		cnump02 = 0;
		cnump03 = 0;
		cnump04 = 0;
		cnump05 = 0;
		// Walks backward and removes one element per pass. Remove drops the first equal element,
		// which may not sit at index j, but the count still falls by one each time, so the list
		// always ends empty.
		for (int j = celiangPoints.Count - 1; j >= 0; j--)
		{
			celiangPoints.Remove(celiangPoints[j]);
		}
		// Unlike the lists cleared above, these three lists keep their length and only have each
		// slot set to 0.
		for (int k = 0; k < celiangDistances.Count; k++)
		{
			celiangDistances[k] = 0f;
		}
		for (int l = 0; l < celiangTimes.Count; l++)
		{
			celiangTimes[l] = 0f;
		}
		isMiddle = false;
		for (int m = 0; m < celiangSpeed.Count; m++)
		{
			celiangSpeed[m] = 0f;
		}
		isdepend = false;
		this.celiang = 0;
		celiangN = 0;
		isMakePoint = false;
		isMove = false;
		speed = 0f;
		// Zeroing the rigidbody velocity stops the car from carrying motion from before the reset.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		firstCount = 0;
		numClears.Clear();
		isClearCurrent = false;
		isNextClear = false;
		this.image.SetActive(false);
		// Each weight returns to its stored transform, is reactivated and has its collider
		// re-enabled, so it can be picked again.
		fama01.transform.position = famaCurrentPosition01.position;
		fama02.transform.position = famaCurrentPosition02.position;
		fama03.transform.position = famaCurrentPosition03.position;
		fama04.transform.position = famaCurrentPosition04.position;
		fama05.transform.position = famaCurrentPosition05.position;
		fama06.transform.position = famaCurrentPosition06.position;
		fama01.SetActive(true);
		fama02.SetActive(true);
		fama03.SetActive(true);
		fama04.SetActive(true);
		fama05.SetActive(true);
		fama06.SetActive(true);
		// The five cishi objects take positions from cishiCurrentPositions indices 0 to 4, so that
		// array needs at least five entries.
		cishi01.transform.position = cishiCurrentPositions[0].transform.position;
		cishi02.transform.position = cishiCurrentPositions[1].transform.position;
		cishi03.transform.position = cishiCurrentPositions[2].transform.position;
		cishi04.transform.position = cishiCurrentPositions[3].transform.position;
		cishi05.transform.position = cishiCurrentPositions[4].transform.position;
		cishi01.SetActive(true);
		cishi02.SetActive(true);
		cishi03.SetActive(true);
		cishi04.SetActive(true);
		cishi05.SetActive(true);
		// The weights are off the hook tray again, so they no longer pull.
		cishiNums.Clear();
		// This state is static on phy_zenvano_003_GouMa2g and shared by all instances, so it has
		// to be reset here explicitly.
		phy_zenvano_003_GouMa2g.gouMaInTuoPan.Clear();
		phy_zenvano_003_GouMa2g.gouMaNum = 0;
		fama01.GetComponent<BoxCollider>().enabled = true;
		fama02.GetComponent<BoxCollider>().enabled = true;
		fama03.GetComponent<BoxCollider>().enabled = true;
		fama04.GetComponent<BoxCollider>().enabled = true;
		fama05.GetComponent<BoxCollider>().enabled = true;
		fama06.GetComponent<BoxCollider>().enabled = true;
		lineAndGouma.SetActive(true);
		dianhuohuajishiqi.SetActive(true);
		chaZuoAndLine.SetActive(true);
		lixueguidao.SetActive(true);
		qudian.SetActive(true);
		// Refresh is called only after qudian is reactivated on the line above.
		qudian.GetComponent<SplinePathMeshBuilder>().Refresh();
		kaiguan1.SetActive(true);
		carkaiguan.SetActive(true);
		detalX.SetActive(false);
		carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.034f, carMove.transform.localPosition.z);
		isNihe = false;
		isCanClear = true;
		gouma21.SetActive(true);
		gouma22.SetActive(true);
		gouma23.SetActive(true);
		gouma24.SetActive(true);
		gouma25.SetActive(true);
		text2g.SetActive(true);
		gouma20MoXin.SetActive(true);
		// The integer overload of Random.Range excludes the upper bound, so a is 0 to 9.
		a = UnityEngine.Random.Range(0, 10);
		// The flag at numNihe decides the branch. If that curve is not marked as fitted, its first
		// ten data points get -1 for X and Y. If it is fitted and the panel is active, its data is
		// kept and a new curve is started. If it is fitted but the panel is inactive, neither
		// branch runs.
		if (!phy_zenvano_003_PanelCurveObject_S.instance.isNihes[phy_zenvano_003_PanelCurveObject_S.instance.numNihe])
		{
			for (int p = 0; p < 10; p++)
			{
				// Writes to the curve at lineNum, so curves[lineNum] needs at least ten curveDatas
				// entries.
				phy_zenvano_003_PanelCurveObject_S.instance.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[p].fDataX = -1f;
				phy_zenvano_003_PanelCurveObject_S.instance.labObjCurve.curves[phy_zenvano_003_QuxianSetting.instance.lineNum].curveDatas[p].fDataY = -1f;
			}
		}
		else if (phy_zenvano_003_PanelCurveObject_S.instance.isActive)
		{
			// lineNum is incremented before CreateNewQuXian runs. numNihe also moves on, so the
			// next reset checks the next entry of isNihes.
			phy_zenvano_003_QuxianSetting.instance.lineNum++;
			phy_zenvano_003_QuxianSetting.instance.CreateNewQuXian();
			phy_zenvano_003_PanelCurveObject_S.instance.isActive = false;
			phy_zenvano_003_PanelCurveObject_S.instance.numNihe++;
		}
		ShowLine.UseObj = null;
		Lab3D.UpdatePlayerAndPlayerControl();
		// Runs last, after all lists are emptied and the curve is settled, so the panel redraws
		// from reset data.
		phy_zenvano_003_PanelCurveObject_S.instance.OnButtonRefreshClick();
	}

	private IEnumerator DelateImage()
	{
		// Reads the label's transform only after the end of the frame plus 0.1 s, then shows the
		// overlay for 0.3 s and hides it.
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(0.1f);
		// Transform.Find returns null when the child path is missing, so both the "Image" and
		// "Label/Image" children must exist.
		this.image.transform.Find("Image").transform.position = this.label.transform.Find("Label/Image").transform.position;
		this.image.transform.Find("Image").transform.localScale = this.label.transform.Find("Label/Image").transform.localScale;
		this.image.transform.Find("Image").transform.rotation = this.label.transform.Find("Label/Image").transform.rotation;
		this.image.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		this.image.SetActive(false);
		yield break;
	}

	/// <summary>
	/// The hint methods differ only in the language key and the second argument, which is 3, 5, 4
	/// or 0.1 among them.
	/// </summary>
	public void TiShiGuanBiDaDianJiShiQi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi_guanbidadj"], 3f, false, 0.05f);
	}

	public void TiShiFangDaZhiDai()
	{
		// Unlike most hints, this one passes 0.1 as the second argument.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi_fangdachangs"], 0.1f, false, 0.05f);
	}

	public void TiShiXuanZeHeShiDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi_xuanzeheshidians"], 3f, false, 0.05f);
	}

	public void TiShiJiLuBiaoGe1()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi_jiLuBiaoGeS"], 5f, false, 0.05f);
	}

	public void TiShiCeLiangXiaYiGeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi_celiangxiayigedian"], 3f, false, 0.05f);
	}

	public void TiShiCeLiangDianXuanQuCuoWu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiceLiangDXQC"], 5f, false, 0.05f);
	}

	public void TiShiQingXuanZeFuJingDeCeLianDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiqxzfjdcld"], 5f, false, 0.05f);
	}

	public void TiShiCeLiangLiangDianJianJu()
	{
		// Like TiShiFangDaZhiDai, this hint passes 0.1 as the second argument.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiCLLDJJ"], 0.1f, false, 0.05f);
	}

	public void TiShiCeLiangWanCheng()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiceLWanC"], 3f, false, 0.05f);
	}

	public void TiShiZuiDaHuaXianChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishigcnmax"], 5f, false, 0.05f);
	}

	public void TiShiShaoYuLiangGeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiShaoYuLGD"], 5f, false, 0.05f);
	}

	public void TiShiShengYuDianWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiShengYuDWFYJQD"], 5f, false, 0.05f);
	}

	public void TiShiJianGeBuTongWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiJGBTWFYJQD"], 5f, false, 0.05f);
	}

	public void TiShiZuiHouYiGeBiaoZhiDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiZuiHouYGBZD"], 5f, false, 0.05f);
	}

	public void TiShiWuXuZaiCeLiang()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiWuXuZaiCL"], 5f, false, 0.05f);
	}

	public void TiShiQingXianCeLiang()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiQingXianCL"], 3f, false, 0.05f);
	}

	public void TiShiDangQianWuFaYiJianQuDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiDangQianWFYJQD"], 3f, false, 0.05f);
	}

	/// <summary>
	/// From here on the hints are static, so they can be called without a phy_zenvano_003 instance.
	/// They still rely on Lab3D.languagesDic and TiShiCtrl.instance being set.
	/// </summary>
	public static void TiShiJuLuWanCheng()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishijllwancheng"], 3f, false, 0.05f);
	}

	public static void TiShiCeLiangJuLi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiclju"], 3f, false, 0.05f);
	}

	public static void TiShiBuNengQingChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishibunengqingchu"], 3f, false, 0.05f);
	}

	public static void TiShiXuanZeShuJu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishixzsj"], 3f, false, 0.05f);
	}

	public static void TiShiWuXuQingChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiwuxuqch"], 3f, false, 0.05f);
	}

	public static void TiShiBuNengNiHe()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishibuNengNiHe"], 5f, false, 0.05f);
	}

	/// <summary>
	/// This is the only hint that passes 4 as the second argument.
	/// </summary>
	public static void TiShiSanGeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiSanGeDian"], 4f, false, 0.05f);
	}

	public static void TiShiYiXuanMan()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiYiXuanMan"], 3f, false, 0.05f);
	}

	public static void TiShiZhengQueJuLi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiZQJL"], 3f, false, 0.05f);
	}
}
