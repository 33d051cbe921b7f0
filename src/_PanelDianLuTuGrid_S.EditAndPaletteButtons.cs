/*
 * Handles edit actions on the circuit panel's selected element or wire, and records which part the
 * palette has chosen next. The edit methods find the selected element by scanning the children of
 * gmeElecObjs for gmeImageObjSelected. They use that child index to reach the matching entry in
 * labObjDianLuTu.elecObjs, so the two lists must stay in the same order. After changing the model,
 * each edit calls ReFreshDianLuTu, passing 0 after a removal and 1 after an in-place change.
 */
using UnityEngine;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
	/// <summary>
	/// Toggles isReplaceH on the selected element, but only when its isCanReplaceH flag allows it;
	/// with nothing selected it returns at once.
	/// </summary>
	public void H_Change()
	{
		if (gmeImageObjSelected == null)
		{
			return;
		}
		for (int childIndex = 0; childIndex < gmeElecObjs.transform.childCount; childIndex++)
		{
			if (gmeElecObjs.transform.GetChild(childIndex).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[childIndex].isCanReplaceH)
				{
					labObjDianLuTu.elecObjs[childIndex].isReplaceH = !labObjDianLuTu.elecObjs[childIndex].isReplaceH;
					ReFreshDianLuTu(1);
				}
				// Stops at the first match even when the toggle was refused, and in that case no
				// refresh happens.
				break;
			}
		}
	}

	/// <summary>
	/// Raises iRotate by one step when isCan45 is set, otherwise by two. For example, a part at 6
	/// without isCan45 goes to 8 and is reset to 0, and a part at 7 with isCan45 also reaches 8 and
	/// resets.
	/// </summary>
	public void Turn_Left()
	{
		for (int a = 0; a < gmeElecObjs.transform.childCount; a++)
		{
			if (gmeElecObjs.transform.GetChild(a).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[a].isCan45)
				{
					labObjDianLuTu.elecObjs[a].iRotate++;
				}
				else
				{
					labObjDianLuTu.elecObjs[a].iRotate += 2;
				}
				// Only exactly 8 or -8 is wrapped, so a full turn in either direction returns to
				// 0.
				if (labObjDianLuTu.elecObjs[a].iRotate == 8 || labObjDianLuTu.elecObjs[a].iRotate == -8)
				{
					labObjDianLuTu.elecObjs[a].iRotate = 0;
				}
				ReFreshDianLuTu(1);
				break;
			}
		}
	}

	/// <summary>
	/// Mirrors Turn_Left by lowering iRotate with the same step size, so a part at -6 without
	/// isCan45 reaches -8 and resets to 0.
	/// </summary>
	public void Turn_Right()
	{
		for (int a = 0; a < gmeElecObjs.transform.childCount; a++)
		{
			if (gmeElecObjs.transform.GetChild(a).gameObject == gmeImageObjSelected)
			{
				if (labObjDianLuTu.elecObjs[a].isCan45)
				{
					labObjDianLuTu.elecObjs[a].iRotate--;
				}
				else
				{
					labObjDianLuTu.elecObjs[a].iRotate -= 2;
				}
				if (labObjDianLuTu.elecObjs[a].iRotate == 8 || labObjDianLuTu.elecObjs[a].iRotate == -8)
				{
					labObjDianLuTu.elecObjs[a].iRotate = 0;
				}
				ReFreshDianLuTu(1);
				break;
			}
		}
	}

	/// <summary>
	/// Removes the selected element together with every wire whose JXZ_From_ElecObj or
	/// JXZ_To_ElecObj is that element, then rebuilds the view and closes both menus.
	/// </summary>
	public void Delete()
	{
		for (int a = 0; a < gmeElecObjs.transform.childCount; a++)
		{
			if (gmeElecObjs.transform.GetChild(a).gameObject == gmeImageObjSelected)
			{
				// Wires are cleared first, while elecObjs[a] is still in the list to compare
				// against.
				for (int b = 0; b < labObjDianLuTu.wireObjs.Count; b++)
				{
					if (labObjDianLuTu.wireObjs[b].JXZ_From_ElecObj == labObjDianLuTu.elecObjs[a] || labObjDianLuTu.wireObjs[b].JXZ_To_ElecObj == labObjDianLuTu.elecObjs[a])
					{
						labObjDianLuTu.wireObjs.RemoveAt(b);
						// Stepping b back after RemoveAt makes the next pass read the wire that
						// slid into slot b, so adjacent matching wires are not skipped.
						b--;
					}
				}
				labObjDianLuTu.elecObjs.RemoveAt(a);
				ReFreshDianLuTu(0);
				gmePanelMenu.SetActive(false);
				gmePanelMenuWire.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Removes only the first wire flagged isSelected; when no wire is selected, nothing changes
	/// and no refresh happens.
	/// </summary>
	public void DeleteWire()
	{
		for (int a = 0; a < labObjDianLuTu.wireObjs.Count; a++)
		{
			if (labObjDianLuTu.wireObjs[a].isSelected)
			{
				labObjDianLuTu.wireObjs.RemoveAt(a);
				ReFreshDianLuTu(0);
				gmePanelMenu.SetActive(false);
				gmePanelMenuWire.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Each palette handler only stores a label in strCreating, replacing any earlier choice; none
	/// of them creates anything itself.
	/// </summary>
	public void OnBtns_DianYuan_DianChiDown()
	{
		strCreating = "电压—电池";
	}

	public void OnBtns_DianYuan_DianChiZuDown()
	{
		strCreating = "电压—电池组";
	}

	public void OnBtns_DianYuan_LiXiangDown()
	{
		strCreating = "电压—理想";
	}

	public void OnBtns_DianYuan_DCDown()
	{
		strCreating = "电压—DC";
	}

	public void OnBtns_DianYuan_ACDown()
	{
		strCreating = "电压—AC";
		strCreating = "电压";
	}

	public void OnBtns_DianYuan_SanXiangXingDown()
	{
		strCreating = "三相—Y型";
		strCreating = "电压";
	}

	public void OnBtns_DianYuan_SanXiangSanJiaoDown()
	{
		strCreating = "三相—三角";
		strCreating = "电压";
	}

	public void OnBtns_DianZu_HDBZQ1Down()
	{
		strCreating = "电阻—滑动变阻器1";
	}

	public void OnBtns_DianZu_HDBZQ2Down()
	{
		strCreating = "电阻—滑动变阻器2";
	}

	public void OnBtns_DianZu_DingZhiDown()
	{
		strCreating = "电阻—定值";
	}

	public void OnBtns_DianZu_DianZuXiang()
	{
		strCreating = "电阻—电阻箱";
	}

	public void OnBtns_DianZu_GuangMinDianZu()
	{
		strCreating = "电阻—光敏电阻";
		strCreating = "电压";
	}

	public void OnBtns_DianZu_ReMinDianZu()
	{
		strCreating = "电阻—热敏电阻";
		strCreating = "电压";
	}

	public void OnBtns_KaiGuan_DDDZDown()
	{
		strCreating = "开关—单掷单刀";
	}

	public void OnBtns_KaiGuan_DDSZDown()
	{
		strCreating = "开关—单掷双刀";
	}

	public void OnBtns_KaiGuan_SDDZDown()
	{
		strCreating = "开关—双掷单刀";
		strCreating = "电压";
	}

	public void OnBtns_KaiGuan_SDSZDown()
	{
		strCreating = "开关—双掷双刀";
		strCreating = "电压";
	}

	public void OnBtns_KaiGuan_BDKGDown()
	{
		strCreating = "开关—闭合开关";
	}

	public void OnBtns_KaiGuan_FWKGDown()
	{
		strCreating = "开关—倒顺开关";
		strCreating = "电压";
	}

	public void OnBtns_YiBiao_DianLiuBiaoDown()
	{
		strCreating = "仪表—电流表";
	}

	public void OnBtns_YiBiao_DianYaBiaoDown()
	{
		strCreating = "仪表—电压表";
	}

	public void OnBtns_YiBiao_WeiAnBiaoDown()
	{
		strCreating = "仪表—灵敏电流计";
		strCreating = "电压";
	}

	public void OnBtns_YiBiao_DianLiuJiDown()
	{
		strCreating = "仪表—电能表";
		strCreating = "电压";
	}

	public void OnBtns_YiBiao_OuMuBiaoDown()
	{
		strCreating = "仪表—欧姆表";
		strCreating = "电压";
	}

	public void OnBtns_ShuChu_XiaoDengPaoDown()
	{
		strCreating = "输出—灯泡";
	}

	public void OnBtns_DianRong_DingZhiDianRongDown()
	{
		strCreating = "电容—定值电容";
	}

	public void OnBtns_DianRong_KeBianDianRongDown()
	{
		strCreating = "电容—可变电容";
		strCreating = "电压";
	}

	public void OnBtns_DianGan_DingZhiDianGanDown()
	{
		strCreating = "电感—定值电感";
		strCreating = "电压";
	}

	public void OnBtns_DianGan_KeBianDianGanDown()
	{
		strCreating = "电感—可变电感";
		strCreating = "电压";
	}

	public void OnBtns_DianCi_DianDongJiDown()
	{
		strCreating = "磁感—电动机";
	}

	public void OnBtns_QiTa_BaoXianSiDown()
	{
		strCreating = "器件—保险丝";
		strCreating = "电压";
	}

	/// <summary>
	/// The labels use one dash-separated category and item form, so any code comparing strCreating
	/// must match these exact strings.
	/// </summary>
	public void OnBtns_ErJiGuan_PuTongDown()
	{
		strCreating = "二极管—普通";
	}

	public void OnBtns_ErJiGuan_FaGuangDown()
	{
		strCreating = "二极管—发光";
		strCreating = "电压";
	}

	public void OnBtns_QiTa_DianLingDown()
	{
		strCreating = "器件—电铃";
	}

	public void OnBtns_QiTa_FengMingQiDown()
	{
		strCreating = "器件—蜂鸣器";
	}
}
