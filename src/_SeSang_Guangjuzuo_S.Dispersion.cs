/*
 * Traces seven coloured rays from each of two source transforms through the prism colliders every
 * frame, then rebuilds coloured band meshes from the points where the rays enter, leave and land.
 * LateUpdate first rebuilds all fourteen rays. While PinXingLight is active, it then runs
 * TraceLeftRay and TraceRightRay for each colour. Each trace bends the ray at the entry and exit
 * faces by a colour-specific angle from 5 to 11 degrees and stores the entry, exit and landing
 * points. Drawing happens only after all tracing, because each colour's band also uses the next
 * colour's points, and purple's outer edge is mirrored from blue. The left trace alone decides
 * whether a colour's band is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
	//射线检测是否碰撞到物体
	private Vector3 inDirection_L_Yellow = Vector3.zero;
	/// <summary>
	/// Direction of each colour's ray after its last bend, per side. The exit step rotates this
	/// stored vector again, so it must carry over from the entry step to the exit step within one
	/// trace call.
	/// </summary>
	private Vector3 inDirection_R_Yellow = Vector3.zero;
	private Vector3 inDirection_L_Orange = Vector3.zero;
	private Vector3 inDirection_R_Orange = Vector3.zero;
	private Vector3 inDirection_L_Green = Vector3.zero;
	private Vector3 inDirection_R_Green = Vector3.zero;
	private Vector3 inDirection_L_Cyan = Vector3.zero;
	private Vector3 inDirection_R_Cyan = Vector3.zero;
	private Vector3 inDirection_L_Blue = Vector3.zero;
	private Vector3 inDirection_R_Blue = Vector3.zero;
	private Vector3 inDirection_L_Red = Vector3.zero;
	private Vector3 inDirection_R_Red = Vector3.zero;
	private Vector3 inDirection_L_Purple = Vector3.zero;
	private Vector3 inDirection_R_Purple = Vector3.zero;

	/// <summary>
	/// Start of the next leg of the current trace: the last hit point pushed slightly further along
	/// the ray, so the next raycast begins past the surface just hit.
	/// </summary>
	private Vector3 Ray_L_star;
	private Vector3 Ray_R_star;
	/// <summary>
	/// Last surface point of the current trace. The next nudge distance is measured from it. All
	/// seven colours of a side share it, and each colour's entry hit resets it.
	/// </summary>
	private Vector3 Hit_L_Point;
	private Vector3 Hit_R_Point;

	int i_red = 0; int l_red = 0;
	int i_blue = 0; int l_blue = 0;
	int i_purple = 0; int l_purple = 0;

	//表示是否走过
	private bool flag_Ray_ = true;    private bool flag_hit_ = true;
	private bool flag_L_Green = true; private bool flag_L_Yellow =true;
	private bool flag_R_Green =true;  private bool flag_R_Yellow =true;
	private bool flag_L_Blue =true;   private bool flag_L_Orange =true;
	private bool flag_R_Blue = true;  private bool flag_R_Orange = true;
	private bool flag_L_Purple = true;private bool flag_L_Cyan = true;
	private bool flag_R_Purple = true;private bool flag_R_Cyan = true;
	private bool flag_L_Red = true;private bool flag_L_Green_p = true;
	private bool flag_R_Red =true;  private bool flag_R_Green_p =true;

	private int count = 1;     private int count_hit = 1;
	private int count_L_Green = 1; private int count_L_Yellow = 1;
	private int count_R_Green = 1; private int count_R_Yellow = 1;
	private int count_L_Blue = 1;  private int count_L_Orange = 1;
	private int count_R_Blue = 1;  private int count_R_Orange = 1;
	private int count_L_Purple = 1;private int count_L_Cyan = 1;
	private int count_R_Purple = 1;private int count_R_Cyan = 1;
	private int count_L_Red = 1;   private int count_L_Green_p = 1;
	private int count_R_Red = 1;   private int count_R_Green_p = 1;

	//射线碰撞后的物体名称
	private string Hit_L_name;
	/// <summary>
	/// Name of the collider hit last. A later step ignores a hit on a collider with the same name,
	/// so the trace does not stop on the face it has just passed.
	/// </summary>
	private string Hit_R_name;
	//反射较大的弧度值
	private float A;

	//获取发射光的RUNOPTICS——S命名空间的脚本
	private RunOptics_S LightState;

	/// <summary>
	/// Bend angle in degrees for the colour being traced. It is written at the entry hit and read
	/// again at the exit hit, so one colour's trace must finish before the next begins, as the
	/// sequential calls in LateUpdate ensure. Every entry hit overwrites the initial 10.
	/// </summary>
	float angle = 10.0f;

	#region 射线
	/// <summary>
	/// Rebuilt in every LateUpdate, then advanced leg by leg through ref by the trace methods, so
	/// afterwards each holds the last traced leg.
	/// </summary>
	Ray ray_L_Red;
	Ray ray_L_Yellow;
	Ray ray_L_Blue;
	Ray ray_L_Orange;
	Ray ray_L_Green;
	Ray ray_L_Cyan;
	Ray ray_L_Purple;

	Ray ray_R_Red;
	Ray ray_R_Yellow;
	Ray ray_R_Blue;
	Ray ray_R_Orange;
	Ray ray_R_Green;
	Ray ray_R_Cyan;
	Ray ray_R_Purple;
	#endregion

	#region 碰撞
	/// <summary>
	/// Filled by Physics.Raycast inside the trace methods; only the latest hit of each colour's
	/// trace is kept.
	/// </summary>
	RaycastHit hit_L_Red;
	RaycastHit hit_L_Yellow;
	RaycastHit hit_L_Blue;
	RaycastHit hit_L_Green;
	RaycastHit hit_L_Orange;
	RaycastHit hit_L_Cyan;
	RaycastHit hit_L_Purple;

	RaycastHit hit_R_Red;
	RaycastHit hit_R_Yellow;
	RaycastHit hit_R_Blue;
	RaycastHit hit_R_Orange;
	RaycastHit hit_R_Green;
	RaycastHit hit_R_Cyan;
	RaycastHit hit_R_Purple;
	#endregion

	#region 点坐标
	/// <summary>
	/// For each colour and side, 01 is the entry hit on the prism, 02 the exit hit and 03 the
	/// landing hit. A point is overwritten only when its step succeeds, so after a failed step it
	/// keeps a value from an earlier frame.
	/// </summary>
	Vector3 rainPoint_L_Red01;
	Vector3 rainPoint_L_Red02;
	Vector3 rainPoint_L_Red03;

	Vector3 rainPoint_R_Red01;
	Vector3 rainPoint_R_Red02;
	Vector3 rainPoint_R_Red03;

	Vector3 rainPoint_L_Yellow01;
	Vector3 rainPoint_L_Yellow02;
	Vector3 rainPoint_L_Yellow03;

	Vector3 rainPoint_R_Yellow01;
	Vector3 rainPoint_R_Yellow02;
	Vector3 rainPoint_R_Yellow03;

	Vector3 rainPoint_L_Orange01;
	Vector3 rainPoint_L_Orange02;
	Vector3 rainPoint_L_Orange03;

	Vector3 rainPoint_R_Orange01;
	Vector3 rainPoint_R_Orange02;
	Vector3 rainPoint_R_Orange03;

	Vector3 rainPoint_L_Green01;
	Vector3 rainPoint_L_Green02;
	Vector3 rainPoint_L_Green03;

	Vector3 rainPoint_R_Green01;
	Vector3 rainPoint_R_Green02;
	Vector3 rainPoint_R_Green03;

	Vector3 rainPoint_L_Cyan01;
	Vector3 rainPoint_L_Cyan02;
	Vector3 rainPoint_L_Cyan03;

	Vector3 rainPoint_R_Cyan01;
	Vector3 rainPoint_R_Cyan02;
	Vector3 rainPoint_R_Cyan03;

	Vector3 rainPoint_L_Blue01;
	Vector3 rainPoint_L_Blue02;
	Vector3 rainPoint_L_Blue03;

	Vector3 rainPoint_R_Blue01;
	Vector3 rainPoint_R_Blue02;
	Vector3 rainPoint_R_Blue03;

	Vector3 rainPoint_L_Purple01;
	Vector3 rainPoint_L_Purple02;
	Vector3 rainPoint_L_Purple03;

	Vector3 rainPoint_R_Purple01;
	Vector3 rainPoint_R_Purple02;
	Vector3 rainPoint_R_Purple03;

	/// <summary>
	/// Outer edge of the purple band, derived from purple and blue in LateUpdate rather than
	/// traced.
	/// </summary>
	Vector3 rainPoint_L_End01;
	Vector3 rainPoint_L_End02;
	Vector3 rainPoint_L_End03;

	Vector3 rainPoint_R_End01;
	Vector3 rainPoint_R_End02;
	Vector3 rainPoint_R_End03;
	#endregion

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void LateUpdate()
	{
		//光源切换后刷新
		if (RunOptics_S.LightState != light_)
		{
			// Caches the new state so LightChange runs once per change rather than every frame.
			light_ = RunOptics_S.LightState;
			LightChange();
		}

		//左右两束入射光的初始射线
		ray_L_Red = new Ray(Ray_L.position, Ray_L.forward);
		// All seven rays of a side start identical; they diverge only at the entry hit, where each
		// colour gets its own angle.
		ray_L_Orange = new Ray(Ray_L.position, Ray_L.forward);
		ray_L_Yellow = new Ray(Ray_L.position, Ray_L.forward);
		ray_L_Green = new Ray(Ray_L.position, Ray_L.forward);
		ray_L_Cyan = new Ray(Ray_L.position, Ray_L.forward);
		ray_L_Blue = new Ray(Ray_L.position, Ray_L.forward);
		ray_L_Purple = new Ray(Ray_L.position, Ray_L.forward);

		ray_R_Red = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Orange = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Yellow = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Green = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Cyan = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Blue = new Ray(Ray_R.position, Ray_R.forward);
		ray_R_Purple = new Ray(Ray_R.position, Ray_R.forward);

		// Tracing runs only while PinXingLight is active. Otherwise every band flag is cleared and
		// both meshes of each colour are hidden, so no band from an earlier frame stays visible.
		if (PinXingLight.activeSelf)
		{
			//左侧光线，每种色光的折射角不同
			RedRain = TraceLeftRay(RedRain, ref ray_L_Red, ref hit_L_Red, ref inDirection_L_Red, 5f, RedMesh, RedMesh_,
				ref rainPoint_L_Red01, ref rainPoint_L_Red02, ref rainPoint_L_Red03);
			// The bend angle rises by one degree per colour, from red at 5 to purple at 11, which
			// fans the colours apart in order. Only the left trace returns a flag, which sets the
			// colour's Rain field; it also toggles the colour's two meshes.
			OrangeRain = TraceLeftRay(OrangeRain, ref ray_L_Orange, ref hit_L_Orange, ref inDirection_L_Orange, 6f, OrangeMesh, OrangeMesh_,
				ref rainPoint_L_Orange01, ref rainPoint_L_Orange02, ref rainPoint_L_Orange03);
			YellowRain = TraceLeftRay(YellowRain, ref ray_L_Yellow, ref hit_L_Yellow, ref inDirection_L_Yellow, 7f, YellowMesh, YellowMesh_,
				ref rainPoint_L_Yellow01, ref rainPoint_L_Yellow02, ref rainPoint_L_Yellow03);
			GreenRain = TraceLeftRay(GreenRain, ref ray_L_Green, ref hit_L_Green, ref inDirection_L_Green, 8f, GreenMesh, GreenMesh_,
				ref rainPoint_L_Green01, ref rainPoint_L_Green02, ref rainPoint_L_Green03);
			CyanRain = TraceLeftRay(CyanRain, ref ray_L_Cyan, ref hit_L_Cyan, ref inDirection_L_Cyan, 9f, CyanMesh, CyanMesh_,
				ref rainPoint_L_Cyan01, ref rainPoint_L_Cyan02, ref rainPoint_L_Cyan03);
			BlueRain = TraceLeftRay(BlueRain, ref ray_L_Blue, ref hit_L_Blue, ref inDirection_L_Blue, 10f, BlueMesh, BlueMesh_,
				ref rainPoint_L_Blue01, ref rainPoint_L_Blue02, ref rainPoint_L_Blue03);
			PurpleRain = TraceLeftRay(PurpleRain, ref ray_L_Purple, ref hit_L_Purple, ref inDirection_L_Purple, 11f, PurpleMesh, PurpleMesh_,
				ref rainPoint_L_Purple01, ref rainPoint_L_Purple02, ref rainPoint_L_Purple03);

			//右侧光线
			TraceRightRay(ref ray_R_Red, ref hit_R_Red, ref inDirection_R_Red, 5f,
				ref rainPoint_R_Red01, ref rainPoint_R_Red02, ref rainPoint_R_Red03);
			// Right rays use the same angles but set no flags. If a right trace fails, its points
			// stay as they were, and they are still drawn whenever the left trace of that colour
			// succeeded.
			TraceRightRay(ref ray_R_Orange, ref hit_R_Orange, ref inDirection_R_Orange, 6f,
				ref rainPoint_R_Orange01, ref rainPoint_R_Orange02, ref rainPoint_R_Orange03);
			TraceRightRay(ref ray_R_Yellow, ref hit_R_Yellow, ref inDirection_R_Yellow, 7f,
				ref rainPoint_R_Yellow01, ref rainPoint_R_Yellow02, ref rainPoint_R_Yellow03);
			TraceRightRay(ref ray_R_Green, ref hit_R_Green, ref inDirection_R_Green, 8f,
				ref rainPoint_R_Green01, ref rainPoint_R_Green02, ref rainPoint_R_Green03);
			TraceRightRay(ref ray_R_Cyan, ref hit_R_Cyan, ref inDirection_R_Cyan, 9f,
				ref rainPoint_R_Cyan01, ref rainPoint_R_Cyan02, ref rainPoint_R_Cyan03);
			TraceRightRay(ref ray_R_Blue, ref hit_R_Blue, ref inDirection_R_Blue, 10f,
				ref rainPoint_R_Blue01, ref rainPoint_R_Blue02, ref rainPoint_R_Blue03);
			TraceRightRay(ref ray_R_Purple, ref hit_R_Purple, ref inDirection_R_Purple, 11f,
				ref rainPoint_R_Purple01, ref rainPoint_R_Purple02, ref rainPoint_R_Purple03);
		}
		else
		{
			//平行光关闭时隐藏所有色带
			RedRain = false;
			RedMesh.SetActive(false);
			RedMesh_.SetActive(false);
			OrangeRain = false;
			OrangeMesh.SetActive(false);
			OrangeMesh_.SetActive(false);
			YellowRain = false;
			YellowMesh.SetActive(false);
			YellowMesh_.SetActive(false);
			GreenRain = false;
			GreenMesh.SetActive(false);
			GreenMesh_.SetActive(false);
			CyanRain = false;
			CyanMesh.SetActive(false);
			CyanMesh_.SetActive(false);
			BlueRain = false;
			BlueMesh.SetActive(false);
			BlueMesh_.SetActive(false);
			PurpleRain = false;
			PurpleMesh.SetActive(false);
			PurpleMesh_.SetActive(false);
		}

		// Each band reads the next colour's points: red uses orange, orange uses yellow, and so
		// on. That is why drawing waits until all fourteen traces are done. A band is drawn
		// whenever its own left trace succeeded, even if its neighbour's did not, in which case
		// the neighbour's points come from an earlier frame.
		if (RedRain)
		{
			// Vertices are grouped for DrawRainMesh as seven quads of four, then two lone
			// triangles. The first two quads span this colour's left-to-right sheet from entry to
			// exit and from exit to landing. The third joins its landing points to the next
			// colour's. The next two repeat the neighbour's sheet with R before L, which flips
			// their facing. The next two close the right and left walls from exit to landing, and
			// the two triangles close those walls from entry to exit.
			DrawRainMesh(RedMesh, new Vector3[]
			{
				rainPoint_L_Red01, rainPoint_R_Red01, rainPoint_L_Red02, rainPoint_R_Red02,
				rainPoint_L_Red02, rainPoint_R_Red02, rainPoint_L_Red03, rainPoint_R_Red03,
				rainPoint_L_Red03, rainPoint_L_Orange03, rainPoint_R_Red03, rainPoint_R_Orange03,
				rainPoint_R_Orange01, rainPoint_L_Orange01, rainPoint_R_Orange02, rainPoint_L_Orange02,
				rainPoint_R_Orange02, rainPoint_L_Orange02, rainPoint_R_Orange03, rainPoint_L_Orange03,
				rainPoint_R_Red02, rainPoint_R_Orange02, rainPoint_R_Red03, rainPoint_R_Orange03,
				rainPoint_L_Orange02, rainPoint_L_Red02, rainPoint_L_Orange03, rainPoint_L_Red03,
				rainPoint_R_Red01, rainPoint_R_Red02, rainPoint_R_Orange02,
				rainPoint_L_Red01, rainPoint_L_Orange02, rainPoint_L_Red02
			});
			// Screen patch spanned by this colour's and the next colour's landing points on both
			// sides, covering the gap between the two landing lines.
			DrawRainEdgeMesh(RedMesh_, rainPoint_L_Red03, rainPoint_L_Orange03, rainPoint_R_Red03, rainPoint_R_Orange03);
		}

		if (OrangeRain)
		{
			DrawRainMesh(OrangeMesh, new Vector3[]
			{
				rainPoint_L_Orange01, rainPoint_R_Orange01, rainPoint_L_Orange02, rainPoint_R_Orange02,
				rainPoint_L_Orange02, rainPoint_R_Orange02, rainPoint_L_Orange03, rainPoint_R_Orange03,
				rainPoint_L_Orange03, rainPoint_R_Orange03, rainPoint_L_Yellow03, rainPoint_R_Yellow03,
				rainPoint_R_Yellow01, rainPoint_L_Yellow01, rainPoint_R_Yellow02, rainPoint_L_Yellow02,
				rainPoint_R_Yellow02, rainPoint_L_Yellow02, rainPoint_R_Yellow03, rainPoint_L_Yellow03,
				rainPoint_R_Orange02, rainPoint_R_Yellow02, rainPoint_R_Orange03, rainPoint_R_Yellow03,
				rainPoint_L_Yellow02, rainPoint_L_Orange02, rainPoint_L_Yellow03, rainPoint_L_Orange03,
				rainPoint_R_Orange01, rainPoint_R_Orange02, rainPoint_R_Yellow02,
				rainPoint_L_Orange01, rainPoint_L_Yellow02, rainPoint_L_Orange02
			});
			DrawRainEdgeMesh(OrangeMesh_, rainPoint_L_Orange03, rainPoint_L_Yellow03, rainPoint_R_Orange03, rainPoint_R_Yellow03);
		}

		if (YellowRain)
		{
			DrawRainMesh(YellowMesh, new Vector3[]
			{
				rainPoint_L_Yellow01, rainPoint_R_Yellow01, rainPoint_L_Yellow02, rainPoint_R_Yellow02,
				rainPoint_L_Yellow02, rainPoint_R_Yellow02, rainPoint_L_Yellow03, rainPoint_R_Yellow03,
				rainPoint_L_Yellow03, rainPoint_R_Yellow03, rainPoint_L_Green03, rainPoint_R_Green03,
				rainPoint_R_Green01, rainPoint_L_Green01, rainPoint_R_Green02, rainPoint_L_Green02,
				rainPoint_R_Green02, rainPoint_L_Green02, rainPoint_R_Green03, rainPoint_L_Green03,
				rainPoint_R_Yellow02, rainPoint_R_Green02, rainPoint_R_Yellow03, rainPoint_R_Green03,
				rainPoint_L_Green02, rainPoint_L_Yellow02, rainPoint_L_Green03, rainPoint_L_Yellow03,
				rainPoint_R_Yellow01, rainPoint_R_Yellow02, rainPoint_R_Green02,
				rainPoint_L_Yellow01, rainPoint_L_Green02, rainPoint_L_Yellow02
			});
			DrawRainEdgeMesh(YellowMesh_, rainPoint_L_Yellow03, rainPoint_L_Green03, rainPoint_R_Yellow03, rainPoint_R_Green03);
		}

		if (GreenRain)
		{
			DrawRainMesh(GreenMesh, new Vector3[]
			{
				rainPoint_L_Green01, rainPoint_R_Green01, rainPoint_L_Green02, rainPoint_R_Green02,
				rainPoint_L_Green02, rainPoint_R_Green02, rainPoint_L_Green03, rainPoint_R_Green03,
				rainPoint_L_Green03, rainPoint_R_Green03, rainPoint_L_Cyan03, rainPoint_R_Cyan03,
				rainPoint_R_Cyan01, rainPoint_L_Cyan01, rainPoint_R_Cyan02, rainPoint_L_Cyan02,
				rainPoint_R_Cyan02, rainPoint_L_Cyan02, rainPoint_R_Cyan03, rainPoint_L_Cyan03,
				rainPoint_R_Green02, rainPoint_R_Cyan02, rainPoint_R_Green03, rainPoint_R_Cyan03,
				rainPoint_L_Cyan02, rainPoint_L_Green02, rainPoint_L_Cyan03, rainPoint_L_Green03,
				rainPoint_R_Green01, rainPoint_R_Green02, rainPoint_R_Cyan02,
				rainPoint_L_Green01, rainPoint_L_Cyan02, rainPoint_L_Green02
			});
			DrawRainEdgeMesh(GreenMesh_, rainPoint_L_Green03, rainPoint_L_Cyan03, rainPoint_R_Green03, rainPoint_R_Cyan03);
		}

		if (CyanRain)
		{
			DrawRainMesh(CyanMesh, new Vector3[]
			{
				rainPoint_L_Cyan01, rainPoint_R_Cyan01, rainPoint_L_Cyan02, rainPoint_R_Cyan02,
				rainPoint_L_Cyan02, rainPoint_R_Cyan02, rainPoint_L_Cyan03, rainPoint_R_Cyan03,
				rainPoint_L_Cyan03, rainPoint_R_Cyan03, rainPoint_L_Blue03, rainPoint_R_Blue03,
				rainPoint_R_Blue01, rainPoint_L_Blue01, rainPoint_R_Blue02, rainPoint_L_Blue02,
				rainPoint_R_Blue02, rainPoint_L_Blue02, rainPoint_R_Blue03, rainPoint_L_Blue03,
				rainPoint_R_Cyan02, rainPoint_R_Blue02, rainPoint_R_Cyan03, rainPoint_R_Blue03,
				rainPoint_L_Blue02, rainPoint_L_Cyan02, rainPoint_L_Blue03, rainPoint_L_Cyan03,
				rainPoint_R_Cyan01, rainPoint_R_Cyan02, rainPoint_R_Blue02,
				rainPoint_L_Cyan01, rainPoint_L_Blue02, rainPoint_L_Cyan02
			});
			DrawRainEdgeMesh(CyanMesh_, rainPoint_L_Cyan03, rainPoint_L_Blue03, rainPoint_R_Cyan03, rainPoint_R_Blue03);
		}

		if (BlueRain)
		{
			DrawRainMesh(BlueMesh, new Vector3[]
			{
				rainPoint_L_Blue01, rainPoint_R_Blue01, rainPoint_L_Blue02, rainPoint_R_Blue02,
				rainPoint_L_Blue02, rainPoint_R_Blue02, rainPoint_L_Blue03, rainPoint_R_Blue03,
				rainPoint_L_Blue03, rainPoint_R_Blue03, rainPoint_L_Purple03, rainPoint_R_Purple03,
				rainPoint_R_Purple01, rainPoint_L_Purple01, rainPoint_R_Purple02, rainPoint_L_Purple02,
				rainPoint_R_Purple02, rainPoint_L_Purple02, rainPoint_R_Purple03, rainPoint_L_Purple03,
				rainPoint_R_Blue02, rainPoint_R_Purple02, rainPoint_R_Blue03, rainPoint_R_Purple03,
				rainPoint_L_Purple02, rainPoint_L_Blue02, rainPoint_L_Purple03, rainPoint_L_Blue03,
				rainPoint_R_Blue01, rainPoint_R_Blue02, rainPoint_R_Purple02,
				rainPoint_L_Blue01, rainPoint_L_Purple02, rainPoint_L_Blue02
			});
			DrawRainEdgeMesh(BlueMesh_, rainPoint_L_Blue03, rainPoint_L_Purple03, rainPoint_R_Blue03, rainPoint_R_Purple03);
		}

		if (PurpleRain)
		{
			//紫光外侧边界按蓝光对称得到
			rainPoint_L_End01 = new Vector3(rainPoint_L_Purple01.x, 2f * rainPoint_L_Purple01.y - rainPoint_L_Blue01.y, rainPoint_L_Purple01.z);
			rainPoint_L_End02 = new Vector3(rainPoint_L_Purple02.x, 2f * rainPoint_L_Purple02.y - rainPoint_L_Blue02.y, rainPoint_L_Purple02.z);
			rainPoint_L_End03 = new Vector3(rainPoint_L_Purple03.x, 2f * rainPoint_L_Purple03.y - rainPoint_L_Blue03.y, rainPoint_L_Purple03.z);
			rainPoint_R_End01 = new Vector3(rainPoint_R_Purple01.x, 2f * rainPoint_R_Purple01.y - rainPoint_R_Blue01.y, rainPoint_R_Purple01.z);
			rainPoint_R_End02 = new Vector3(rainPoint_R_Purple02.x, 2f * rainPoint_R_Purple02.y - rainPoint_R_Blue02.y, rainPoint_R_Purple02.z);
			rainPoint_R_End03 = new Vector3(rainPoint_R_Purple03.x, 2f * rainPoint_R_Purple03.y - rainPoint_R_Blue03.y, rainPoint_R_Purple03.z);

			// Same 34-vertex layout as the other colours, with the End points in the neighbour's
			// place.
			DrawRainMesh(PurpleMesh, new Vector3[]
			{
				rainPoint_L_Purple01, rainPoint_R_Purple01, rainPoint_L_Purple02, rainPoint_R_Purple02,
				rainPoint_L_Purple02, rainPoint_R_Purple02, rainPoint_L_Purple03, rainPoint_R_Purple03,
				rainPoint_L_Purple03, rainPoint_R_Purple03, rainPoint_L_End03, rainPoint_R_End03,
				rainPoint_R_End01, rainPoint_L_End01, rainPoint_R_End02, rainPoint_L_End02,
				rainPoint_R_End02, rainPoint_L_End02, rainPoint_R_End03, rainPoint_L_End03,
				rainPoint_R_Purple02, rainPoint_R_End02, rainPoint_R_Purple03, rainPoint_R_End03,
				rainPoint_L_End02, rainPoint_L_Purple02, rainPoint_L_End03, rainPoint_L_Purple03,
				rainPoint_R_Purple01, rainPoint_R_Purple02, rainPoint_R_End02,
				rainPoint_L_Purple01, rainPoint_L_End02, rainPoint_L_Purple02
			});
			DrawRainEdgeMesh(PurpleMesh_, rainPoint_L_Purple03, rainPoint_L_End03, rainPoint_R_Purple03, rainPoint_R_End03);
		}
	}

	//左侧光线在三棱镜中的传播，返回该色光是否成像
	private bool TraceLeftRay(bool rain, ref Ray ray, ref RaycastHit hit, ref Vector3 inDirection, float refractAngle,
		GameObject rainMesh, GameObject rainMesh_, ref Vector3 point01, ref Vector3 point02, ref Vector3 point03)
	{
		// At most three legs: k 0 finds the entry face, k 1 normally the exit face and k 2 the
		// landing surface. Each successful step replaces ray with the next leg. If k 0 misses, ray
		// is unchanged, so k 1 casts the same ray, misses too and clears the flag.
		for (int k = 0; k < 3; k++)
		{
			if (k == 0)
			{
				//第一次射入三棱镜
				if (Physics.Raycast(ray, out hit, 1000f, mask))
				{
					// Only a collider whose parent has this exact name counts as the prism. If
					// anything else is hit first, this colour's meshes are hidden and the trace
					// ends with false.
					if (hit.collider.gameObject.transform.parent.name == "入射光源左")
					{
						rain = true;
						rainMesh.SetActive(true);
						rainMesh_.SetActive(true);
						Vector3 toSource = Ray_L.position - hit.point;
						angle = refractAngle;
						// Turns the incoming direction (source to hit point) toward the inward
						// normal by at most angle degrees, and stops at the normal if it is closer
						// than that. Example: red turns by 5 degrees, purple by 11. A magnitude
						// delta of 0 leaves the length alone.
						inDirection = Vector3.RotateTowards(-toSource, -hit.normal, angle * Mathf.Deg2Rad, 0f);
						// On this first leg the ray starts at Ray_L.position, so the distance to
						// the hit plus 0.0001 lands just past the hit point, and the next leg
						// starts there rather than on the surface.
						Ray_L_star = ray.GetPoint(Vector3.Distance(Ray_L.position, hit.point) + 0.0001f);
						Hit_L_name = hit.collider.name;
						Hit_L_Point = hit.point;
						point01 = hit.point;
						ray = new Ray(Ray_L_star, inDirection);
					}
					else
					{
						rain = false;
						rainMesh.SetActive(false);
						rainMesh_.SetActive(false);
						break;
					}
				}
			}
			else if (Physics.Raycast(ray, out hit, 1000f, mask))
			{
				// A hit on the collider named last is skipped for this step, leaving ray and
				// points unchanged.
				if (Hit_L_name != hit.collider.name)
				{
					if (hit.collider.gameObject.transform.parent.name == "入射光源左")
					{
						//从三棱镜射出
						inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0f);
						// The distance is measured from the previous hit, not from the ray origin,
						// which sits 0.0001 past it, so the new start falls slightly beyond this
						// hit point.
						Ray_L_star = ray.GetPoint(Vector3.Distance(Hit_L_Point, hit.point) + 0.0001f);
						Hit_L_name = hit.collider.name;
						Hit_L_Point = hit.point;
						point02 = hit.point;
						ray = new Ray(Ray_L_star, inDirection);
					}
					else if (Physics.Raycast(ray, out hit, 1000f, mask))
					{
						//落到光屏上
						if (hit.collider.gameObject.name == "<unreadable>")
						{
							// The landing point is recorded only when the hit object's name
							// matches this literal. Any other non-prism hit leaves point03 as it
							// was, while the band stays enabled.
							point03 = hit.point;
						}
					}
					else
					{
						rain = false;
						rainMesh.SetActive(false);
						rainMesh_.SetActive(false);
					}
				}
			}
			else
			{
				// A miss on a later leg clears the flag and hides the meshes. Because ray is not
				// replaced, every remaining step misses the same way.
				rain = false;
				rainMesh.SetActive(false);
				rainMesh_.SetActive(false);
			}
		}
		// True only if the entry leg hit the prism and no later leg missed.
		return rain;
	}

	//右侧光线在三棱镜中的传播
	private void TraceRightRay(ref Ray ray, ref RaycastHit hit, ref Vector3 inDirection, float refractAngle,
		ref Vector3 point01, ref Vector3 point02, ref Vector3 point03)
	{
		// Same three-leg walk as TraceLeftRay but for the right source, with no flag and no mesh
		// toggling. A non-prism first hit just stops the loop, and a miss does nothing, so the
		// points keep their older values.
		for (int k = 0; k < 3; k++)
		{
			if (k == 0)
			{
				if (Physics.Raycast(ray, out hit, 1000f, mask))
				{
					// Tests the same parent name as the left trace, so both sources pass through
					// the same prism colliders.
					if (hit.collider.gameObject.transform.parent.name == "入射光源左")
					{
						Vector3 toSource = Ray_R.position - hit.point;
						angle = refractAngle;
						inDirection = Vector3.RotateTowards(-toSource, -hit.normal, angle * Mathf.Deg2Rad, 0f);
						Ray_R_star = ray.GetPoint(Vector3.Distance(Ray_R.position, hit.point) + 0.0001f);
						Hit_R_name = hit.collider.name;
						Hit_R_Point = hit.point;
						point01 = hit.point;
						ray = new Ray(Ray_R_star, inDirection);
					}
					else
					{
						break;
					}
				}
			}
			else if (Physics.Raycast(ray, out hit, 1000f, mask))
			{
				if (Hit_R_name != hit.collider.name)
				{
					if (hit.collider.gameObject.transform.parent.name == "入射光源左")
					{
						inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0f);
						Ray_R_star = ray.GetPoint(Vector3.Distance(Hit_R_Point, hit.point) + 0.0001f);
						Hit_R_name = hit.collider.name;
						Hit_R_Point = hit.point;
						point02 = hit.point;
						ray = new Ray(Ray_R_star, inDirection);
					}
					else
					{
						// Unlike the left trace, any collider outside the prism is taken as the
						// landing point, with no name test.
						point03 = hit.point;
					}
				}
			}
		}
	}

	//色带网格：34个顶点，48个三角形索引
	private void DrawRainMesh(GameObject rainMesh, Vector3[] vertices)
	{
		// In Unity, filter.mesh gives this object its own mesh instance, so each band edits only
		// its own geometry.
		MeshFilter filter = rainMesh.GetComponent<MeshFilter>();
		int[] triangles = new int[48];
		int index = 0;
		// The seven quads at v = 0, 4, …, 24 take six indices each and fill slots 0 to 41. Quad v
		// becomes triangles (v, v+3, v+1) and (v, v+2, v+3); for v = 4 that is 4,7,5 and 4,6,7. A
		// quad ordered L01, R01, L02, R02 is therefore split along its L01–R02 diagonal.
		for (int v = 0; v < 28; v += 4)
		{
			triangles[index++] = v;
			triangles[index++] = v + 3;
			triangles[index++] = v + 1;
			triangles[index++] = v;
			triangles[index++] = v + 2;
			triangles[index++] = v + 3;
		}
		// The last two triangles use vertices 28–30 and 31–33 exactly as given, so the caller must
		// list those six in winding order.
		triangles[42] = 28;
		triangles[43] = 29;
		triangles[44] = 30;
		triangles[45] = 31;
		triangles[46] = 32;
		triangles[47] = 33;
		// Vertices are set before triangles so that every index up to 33 already points at an
		// existing vertex when the triangles are assigned. The caller must therefore pass exactly
		// 34 points.
		filter.mesh.vertices = vertices;
		filter.mesh.triangles = triangles;
	}

	//色带在光屏上的边缘网格
	private void DrawRainEdgeMesh(GameObject edgeMesh, Vector3 point0, Vector3 point1, Vector3 point2, Vector3 point3)
	{
		MeshFilter filter = edgeMesh.GetComponent<MeshFilter>();
		Vector3[] vertices = new Vector3[] { point0, point1, point2, point3 };
		// Same split as one DrawRainMesh quad. point0 and point1 are the left landing points of
		// this colour and its neighbour, and point2 and point3 are the right ones.
		int[] triangles = new int[] { 0, 3, 1, 0, 2, 3 };
		filter.mesh.vertices = vertices;
		filter.mesh.triangles = triangles;
	}
}
