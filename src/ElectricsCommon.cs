/*
 * Shared, process-wide settings for the electrics workspace: wire and current-animation colors and
 * sizes, background, desk color, a discovery-notes object and state flags. The static constructor
 * sets every default before first use. Save and Load move the settings and notes through a binary
 * stream in one fixed order, so the two methods must stay in step. UpdateJieXianZhus rebuilds the
 * terminal list from tagged scene objects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public static class ElectricsCommon 
{
	//电工界面颜色参数
	public static Color colWire;//导线颜色
	public static float fWidthWire;//导线宽度
	public static float fMaxDirectI;//动画直线最粗大小
	public static float fMinDirectI;//动画直线最小大小
	public static int iDirectIShowType;//电流显示方式（0直线、1线圈）
	public static Color colDirectI;//电流颜色
	public static Color colDirectDZ;//电流输出区
	public static string strBackgroundType;//多媒体背景类型（天空盒子名字等）
	public static Color colBackground;//纯色背景
	public static Color colDesktopColor;//电工桌子颜色

	//电工发现笔记对象
	public static DiscoveryNotes discoveryNotes;

	//公共部分发生改变时设置为true
	public static bool hasChanged;

	//有物体烧毁设置为true
	public static bool hasObjBurnout;

	//正在操作线来表示【若启用操作线后又按住其他按钮，则不能进行线路操作，须在右边电工区】	--目前用处不大了，去掉“添加线、删除线”按键以后---20170411
	public static bool isOperateWire;

	//接线柱
	public static List<GameObject> JieXianZhus;
	public static List<GameObject> QiTa_GuangYuans;
	public static List<GameObject> QiTa_ReYuans;

	/// <summary>
	/// Runs once before first access; hasChanged starts true so the shared settings count as
	/// changed from the start.
	/// </summary>
	static ElectricsCommon()
	{
		colWire = new Color(0.6f,0,0,1);
		fWidthWire = 2;
		fMaxDirectI = 1;
		fMinDirectI = 0.01f;
		iDirectIShowType = 0;
		colDirectI = new Color(1f,1f,0,0.5f);
		colDirectDZ = new Color(0f,1f,1f,0.5f);
		strBackgroundType = "天空盒子";
		colBackground = new Color(0.2f,0.2f,0.2f);
		colDesktopColor = new Color(0,0.3764706f,0.34901962f,1);
		discoveryNotes = new DiscoveryNotes();

		hasChanged 	= true;
		hasObjBurnout= false;
		isOperateWire= false;

		JieXianZhus = new List<GameObject>();
		QiTa_GuangYuans = new List<GameObject>();
		QiTa_ReYuans = new List<GameObject>();
	}


	/// <summary>
	/// 将所有开关的接线柱添加到数组中并更新
	/// </summary>
	public static void UpdateJieXianZhus()
	{
		// Unity returns only active objects with this tag; the list is cleared first so repeated
		// calls don't pile up duplicates.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("JieXianZhu");
		JieXianZhus.Clear();
		int i = 0;
		while(i < gos.Length)
		{
			JieXianZhus.Add(gos[i]);
			i ++;
		}
	}

	/// <summary>
	/// Order written: wire color, three floats, one int, two colors, the background string, two
	/// colors, then the notes. Load reads back in exactly this order, so a new field must be added
	/// at the same position in both.
	/// </summary>
	public static void Save(BinaryWriter bw)
	{
		Lab3D.SaveColor(bw,colWire);
		bw.Write(fWidthWire);
		bw.Write(fMaxDirectI);
		bw.Write(fMinDirectI);
		bw.Write(iDirectIShowType);
		Lab3D.SaveColor(bw,colDirectI);
		Lab3D.SaveColor(bw,colDirectDZ);
		bw.Write(strBackgroundType);
		Lab3D.SaveColor(bw,colBackground);
		Lab3D.SaveColor(bw,colDesktopColor);
		discoveryNotes.Save(bw);
	}

	public static void Load(BinaryReader br)
	{
		// Each read must match the type and position used in Save; one mismatch shifts every later
		// value.
		Lab3D.LoadColor(br,out colWire);
		fWidthWire = br.ReadSingle();//设置导线宽度
		
		fMaxDirectI = br.ReadSingle();//电流动画最大直径
		fMinDirectI = br.ReadSingle();//电流动画最小直径
		iDirectIShowType = br.ReadInt32();//电流显示方式
		Lab3D.LoadColor(br,out colDirectI);
		Lab3D.LoadColor(br,out colDirectDZ);
		strBackgroundType = br.ReadString();//天空背景类型
		Lab3D.LoadColor(br,out colBackground);
		Lab3D.LoadColor(br,out colDesktopColor);
		discoveryNotes.Load(br);
	}
}
