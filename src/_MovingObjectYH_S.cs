/*
 * Sets up a ring-shaped lab object in one of four arc variants (quarter, half, three-quarter,
 * full) and keeps its geometry current. Awake picks the variant by finding a key inside the
 * GameObject's name, renames the object with a running counter, searches for a display name no
 * other lab object has, and fills in default physical and visual properties, including the arc's
 * start and end angles. Start works out the variant again from those angles, calls Refresh,
 * computes a volume, and sets each arc mesh to opaque or transparent. While stopped, each update
 * also calls Refresh.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public partial class _MovingObjectYH_S : _MovingObject
{
	#region 变量

	#region 扇环

	public GameObject gme_Arc_R;
	public GameObject gme_Arc_Front;
	public GameObject gme_Arc_Back;

	public MeshFilter meshFilter_Arc_R;
	public MeshFilter meshFilter_Arc_Front;
	public MeshFilter meshFilter_Arc_Back;

	#endregion

	#region 包围盒

	public GameObject gmeCubeLeft;
	public GameObject gmeCubeRight;
	public GameObject gmeCubeTop;
	public GameObject gmeCubeBottom;

	public MeshFilter meshFilter_CubeLeft;
	public MeshFilter meshFilter_CubeRight;
	public MeshFilter meshFilter_CubeTop;
	public MeshFilter meshFilter_CubeBottom;

	#endregion

	#region 遗弃

	//包围盒
	public GameObject gmeArcCubes;
	public GameObject gmeCubeSource;
	public GameObject gmeCubeForSelect;
	public List<GameObject> gmeSubArcCubes;

	public float[] fDegs;
	public bool[] isUseds;

	#endregion

	private float fR;

	private float fStartDeg;
	private float fEndDeg;

	private float fWidth;
	private float fWidth_Half;

	private float fCubeWidth;

	private float fStartR_x;
	private float fStartR_y;

	private float fEndR_x;
	private float fEndR_y;

	#endregion

	#region 数据

	private double old_length;
	private double old_width;
	private double old_height;

	private double old_leftDeg;
	private double old_rightDeg;
	private double old_dScale;

	private int iOldNewtonType;

	#endregion

	#region 类型

	/// <summary>
	/// Type codes stored in labObj.iNewtonType; Awake assigns them from the name and Start maps
	/// angle pairs back to them.
	/// </summary>
	private const int iType_QuarterRing = 141;
	private const int iType_HalfRing = 142;
	private const int iType_ThreeQuarterRing = 143;
	private const int iType_FullRing = 144;

	#endregion

	#region 生命周期

	#region 初始化对象

	static Dictionary<string, int> fd;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Awake()
	{
		base.Awake();

		// Only the first matching key applies. If none matches, an error is logged, the name and
		// counter are left unchanged, and the angle defaults further down are skipped.
		if (gameObject.name.Contains("[name-key-1]"))
		{
			labObj.iNewtonType = iType_QuarterRing;
			// The post-increment puts the current counter value into the name and then advances
			// it, so Lab3D.ObjNameNO - 1 in the loop below is the number just used.
			gameObject.name = "[name-prefix-1]" + Lab3D.ObjNameNO++;
			labObj.prefabName = "[prefab-name-1]";
		}
		else if (gameObject.name.Contains("[name-key-2]"))
		{
			labObj.iNewtonType = iType_HalfRing;
			gameObject.name = "[name-prefix-2]" + Lab3D.ObjNameNO++;
			labObj.prefabName = "[prefab-name-2]";
		}
		else if (gameObject.name.Contains("[name-key-3]"))
		{
			labObj.iNewtonType = iType_ThreeQuarterRing;
			gameObject.name = "[name-prefix-3]" + Lab3D.ObjNameNO++;
			labObj.prefabName = "[prefab-name-3]";
		}
		else if (gameObject.name.Contains("[name-key-4]"))
		{
			labObj.iNewtonType = iType_FullRing;
			gameObject.name = "[name-prefix-4]" + Lab3D.ObjNameNO++;
			labObj.prefabName = "[prefab-name-4]";
		}
		else
		{
			Debug.LogError("[unknown ring type]");
		}

		// iOldNewtonType records the type chosen here.
		iOldNewtonType = labObj.iNewtonType;
		labObj.name = gameObject.name;

		#region 防止相同名字
		int a = 0;
		bool isNameUsed = true;

		// Tries suffixes starting at the counter value just used, adding one each time another lab
		// object already shows that name. For example, if suffix 5 is taken, it tries 6, and so on
		// until a free one is found.
		while (isNameUsed)
		{
			labObj.showName = "[show-name-prefix]" + (Lab3D.ObjNameNO - 1 + a);
			isNameUsed = false;

			foreach (var otherObj in Lab3D.labObjs)
			{
				if (otherObj == labObj)
				{
					continue;
				}

				if (labObj.showName == otherObj.showName)
				{
					a++;
					isNameUsed = true;
					break;
				}
			}
		}
		#endregion

		labObj.parentName = string.Empty;
		labObj.type = "[object-type]";
		labObj.dMass0 = 1;
		labObj.dR0 = 0;
		labObj.dTXXS0 = 0.5;
		// Default sizes scale with NewtonCommon.dScale: at scale 1 the object is 2 × 1.5 × 0.2.
		labObj.dLength0 = 2 * NewtonCommon.dScale;
		labObj.dWidth0 = 1.5 * NewtonCommon.dScale;
		labObj.dHeight0 = 0.2 * NewtonCommon.dScale;

		// Angle ranges by variant: quarter 180→270 (90°), half 180→360 (180°), three-quarter
		// -180→90 (270°), full 0→360.
		if (labObj.iNewtonType == iType_QuarterRing)
		{
			labObj.dLeftDeg0 = 180;
			labObj.dRightDeg0 = 270;
		}
		else if (labObj.iNewtonType == iType_HalfRing)
		{
			labObj.dLeftDeg0 = 180;
			labObj.dRightDeg0 = 360;
		}
		else if (labObj.iNewtonType == iType_ThreeQuarterRing)
		{
			labObj.dLeftDeg0 = -180;
			labObj.dRightDeg0 = 90;
		}
		else if (labObj.iNewtonType == iType_FullRing)
		{
			labObj.dLeftDeg0 = 0;
			labObj.dRightDeg0 = 360;
		}

		labObj.colObject = new Color(0.9137255f, 0.8235294f, 0.627451f);
		labObj.fMetallic = 0.6f;
		labObj.fSmoothness = 0.53f;
		labObj.strAlbedo = "[albedo-texture]";
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0;
		labObj.colEmission = new Color(0, 0, 0);
		labObj.fEmissionLevel = 0;

		// The track colour starts as a copy of the object colour, alpha included.
		labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

		// Y translation and all three rotation axes are locked.
		labObj.isEnableTranslation_Y = false;
		labObj.isEnableRotate_X = false;
		labObj.isEnableRotate_Y = false;
		labObj.isEnableRotate_Z = false;

		labObj.InitNewtonObject(this.gameObject);

		labObj.gmeCubeForSelect = Lab3D.GetChildGameObjectByName(gameObject, "[select-cube-name]");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();

		// Uses exact double comparisons, so angles must equal these pairs exactly. Any other pair
		// leaves iNewtonType unchanged.
		if (labObj.dLeftDeg0 == 180 && labObj.dRightDeg0 == 270)
		{
			labObj.iNewtonType = iType_QuarterRing;
		}
		else if (labObj.dLeftDeg0 == 180 && labObj.dRightDeg0 == 360)
		{
			labObj.iNewtonType = iType_HalfRing;
		}
		else if (labObj.dLeftDeg0 == -180 && labObj.dRightDeg0 == 90)
		{
			labObj.iNewtonType = iType_ThreeQuarterRing;
		}
		else if (labObj.dLeftDeg0 == 0 && labObj.dRightDeg0 == 360)
		{
			labObj.iNewtonType = iType_FullRing;
		}

		Refresh();

		// The volume is computed after Refresh from the current, not default, sizes. For example,
		// 2 × 0.2 × 0.5 × 1.5 = 0.3 at scale 1.
		labObj.dTiJi = labObj.dLength * labObj.dHeight * 0.5 * labObj.dWidth;

		// Only an alpha of exactly 1 gives opaque materials; any other alpha makes all three arc
		// meshes transparent. The default colour set in Awake has alpha 1.
		if (labObj.colObject.a == 1)
		{
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_R.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Opaque
				);
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_Front.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Opaque
				);
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_Back.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Opaque
				);
		}
		else
		{
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_R.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Transparent
				);
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_Front.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Transparent
				);
			Lab3D.SetMaterialRenderingMode(
				gme_Arc_Back.GetComponent<MeshRenderer>().material,
				Lab3D.RenderingMode.Transparent
				);
		}
	}

	#endregion

	#region 更新

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void DealObjDatasInUpdate_Stop(int iKey = 0)
	{
		base.DealObjDatasInUpdate_Stop(iKey);

		// Geometry is rebuilt on every stopped update, after the base class has handled that
		// update.
		Refresh();
	}

	#endregion

	#endregion
}
