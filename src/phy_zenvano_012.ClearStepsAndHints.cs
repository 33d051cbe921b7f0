/*
 * Clears and resets a lab scene and shows its guidance messages. ClearBiao3 blanks one table's
 * input and text cells, sets curve points to -10000, clears isShowLine, and hands off to ClearTu1,
 * which sets more points and refreshes the curve table. ResetAllGouMa moves each gouMa transform
 * back to its stored position. The BuZhou methods show a step message and record the step in
 * buZhouNum. The TiShi methods each show one localized message through TiShiCtrl, and RestartScene
 * reloads the scene by name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_012 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearBiao3()
	{
		// The child name comes from a Lab3D.Module.Method key. Find returns null if no such child
		// exists, and the loop below would then throw.
		Transform transform = biao3.Find(Lab3D.Module.Method(226510));
		// Rows 1 through 7 are cleared in each column. Child 0 of every column is left as it is.
		for (int i = 1; i < 8; i++)
		{
			// Column 2 holds InputFields. Columns 3 and 4 hold a Text at child 1 under each row's
			// child 0.
			transform.GetChild(2).GetChild(i).GetChild(0)
				.GetComponent<InputField>()
				.text = string.Empty;
			transform.GetChild(3).GetChild(i).GetChild(0)
				.GetChild(1)
				.GetComponent<Text>()
				.text = string.Empty;
			transform.GetChild(4).GetChild(i).GetChild(0)
				.GetChild(1)
				.GetComponent<Text>()
				.text = string.Empty;
		}
		// Points 0–7 get -10000 on both axes, and ClearTu1 repeats this for points 0–5. This
		// throws if curveDatas has fewer than eight entries.
		for (int l = 0; l < 8; l++)
		{
			phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[l].fDataX = -10000f;
			phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[l].fDataY = -10000f;
		}
		// The flag is cleared before ClearTu1 runs, so the refresh happens with isShowLine already
		// false.
		isShowLine = false;
		ClearTu1();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearTu1()
	{
		for (int i = 0; i < 6; i++)
		{
			phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000f;
			phy_zenvano_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000f;
		}
		// This runs after the points are set, so the table shows the -10000 values rather than the
		// old data.
		phy_zenvano_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetAllGouMa()
	{
		// Each weight goes back to its own stored reset position. Only the 50x weights also get
		// their phy_zenvano_012_GouMa Reset, and that call comes after the move.
		gouMa20.position = gouma20ResetPos;
		gouMa21.position = gouma21ResetPos;
		gouMa22.position = gouma22ResetPos;
		gouMa23.position = gouma23ResetPos;
		gouMa24.position = gouma24ResetPos;
		gouMa25.position = gouma25ResetPos;
		gouMa501.position = gouma501ResetPos;
		gouMa502.position = gouma502ResetPos;
		gouMa503.position = gouma503ResetPos;
		gouMa504.position = gouma504ResetPos;
		gouMa505.position = gouma505ResetPos;
		gouMa506.position = gouma506ResetPos;
		gouMa501.GetComponent<phy_zenvano_012_GouMa>().Reset();
		gouMa502.GetComponent<phy_zenvano_012_GouMa>().Reset();
		gouMa503.GetComponent<phy_zenvano_012_GouMa>().Reset();
		gouMa504.GetComponent<phy_zenvano_012_GouMa>().Reset();
		gouMa505.GetComponent<phy_zenvano_012_GouMa>().Reset();
		gouMa506.GetComponent<phy_zenvano_012_GouMa>().Reset();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226604)], Lab3D.languagesDic[Lab3D.Module.Method(226614)]);
		// Each BuZhou method sets buZhouNum to its step, 1 to 4, after its message is shown.
		buZhouNum = 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226628)], Lab3D.languagesDic[Lab3D.Module.Method(226638)]);
		buZhouNum = 2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouSan()
	{
		// Both branches share the same first key. isAandF picks only the second message: 234716
		// when true, 234732 when false.
		if (isAandF)
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226652)], Lab3D.languagesDic[Lab3D.Module.Method(234716)]);
		}
		else
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226652)], Lab3D.languagesDic[Lab3D.Module.Method(234732)]);
		}
		buZhouNum = 3;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouSi()
	{
		// This follows the same pattern as step three: 234748 when isAandF is true, 234764 when it
		// is false.
		if (isAandF)
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226676)], Lab3D.languagesDic[Lab3D.Module.Method(234748)]);
		}
		else
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Lab3D.Module.Method(226676)], Lab3D.languagesDic[Lab3D.Module.Method(234764)]);
		}
		buZhouNum = 4;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NoBalanceTiShi()
	{
		// The second argument differs per hint, from 3 here to 0.5 for the angle hints, 8 for
		// finishing and 0.1 for ClickZhiDaiTiShi.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234780)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BalanceTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234798)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AngelTooBigTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234816)], 0.5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AngelTooSmallTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234832)], 0.5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OffsetIndexTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234848)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FinishShiYanTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234874)], 8f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeMassTishi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234892)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeFTishi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234912)], 5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WuChaTiShi()
	{
		// This is static because it uses only TiShiCtrl.instance and Lab3D, so it can be called
		// without a phy_zenvano_012 instance.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234932)], 8f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClickZhiDaiTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234950)], 0.1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseDaDianJiShiQi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234966)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void TiShiBuKeShanChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(234990)], 4f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiXuanQu15CMHouDeDian()
	{
		// This is static like WuChaTiShi and reads from the same languagesDic lookup.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[Lab3D.Module.Method(229940)], 4f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RestartScene()
	{
		// LoadScene in its default single mode unloads the current scene, so all state in this
		// object is discarded rather than cleared field by field. The name must match a scene in
		// the build.
		SceneManager.LoadScene("phy_zenvano_012");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationQuit()
	{
	}
}
