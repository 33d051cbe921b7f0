/*
 * Builds an optical bench made of child parts (LaZhu, TuTouJing, GuangPing, MoShaBoLi and their
 * bases), registers it with Lab3D as one lab object, and simulates the image formed on the screen
 * part. Awake finds the children, registers slide controls for them and stores their start
 * positions in labObj.vector3Dates. Start and ApplyPropertyPanel restore those positions through
 * PreparObjDatasForRun. Each LateUpdate attaches the WeiTiao and FanDaBiaoJi markers to whichever
 * part sits on the "Default" layer. When a part moves, SettingGuangPing re-derives the HuoMiao
 * image size and material alphas from the thin-lens relation v = f·u/(u − f), with f = 10.5 in
 * centimetre units.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ChengXiangGuangJuZuo_S : MonoBehaviour
{

	/// <summary>
	/// Part that the WeiTiao click buttons nudge; it is set only when one of the selection branches
	/// in LateUpdate first fires.
	/// </summary>
	GameObject SelectedObj;
	GameObject GuiDao_1;
	GameObject GuiDao_2;
	public GameObject LaZhu;
	GameObject ZhuTai;
	GameObject ZhuFire;
	GameObject RayStar;
	GameObject S1_;
	GameObject S2_;
	public GameObject MoShaBoLi;
	GameObject MoShaBoLiZuo;
	public GameObject GuangPing;
	GameObject Ping_;
	GameObject GuangPingZuo;
	GameObject HuoMiao;
	GameObject HuoMiaoPlan;
	GameObject YuanPianHuoMiao;
	GameObject YuanPianHuoMiao_;
	/// <summary>
	/// Per-object material instances read through renderer.material, so the alpha and texture-scale
	/// changes stay on this bench.
	/// </summary>
	Material FireCloneMat;
	Material YuanPianMat;
	Material YuanPianMat_;
	Material FireCloneMatYuanPian;
	Material FireCloneMatYuanPian_;
	public GameObject TuTouJing;
	GameObject TuTouJingZuo;
	GameObject JingPian;
	GameObject YuanPian_0;
	GameObject YuanPian_1;
	GameObject TTJ_Cam;
	Material CamMat;
	Material BoLiMat;

	GameObject JiaoDianSphere_0;
	GameObject JiaoDianSphere_1;

	/// <summary>
	/// Local-space distance from LaZhu to TuTouJing in metres, less a 0.0015 offset;
	/// SettingGuangPing multiplies it by 100 before comparing.
	/// </summary>
	float LaZhu_TuTouJing;
	float LaZhu_GuangPing;
	float ZhuTai_TuTouJingZuo;
	float ZhuTai_GuangPingZuo;
	float S1_S2_Distance;
	float S1_S2_Z;
	/// <summary>
	/// Distance along world x from GuangPingZuo to the nearer of the two JiaoDianSphere markers; it
	/// is kept from the previous call when both distances are equal.
	/// </summary>
	float Ping_JD_Dis;

	/// <summary>
	/// Only its sign is flipped in LateUpdate, and it is never assigned anywhere else.
	/// </summary>
	float F;
	int XungHuanNum;

	bool FindTuTouJing;
	Ray LaZhu_ray;
	RaycastHit LaZhu_hit;

	/// <summary>
	/// Already in centimetre units, since SettingGuangPing stores the distance times 100.
	/// </summary>
	float TuTouJing_GuangPing;

	bool FindGuangPing;
	Ray TuTouJing_ray;
	RaycastHit TuTouJing_hit;

	Ray GuangPing_ray;
	RaycastHit GuangPing_hit;

	GameObject FanDaBiaoJi;
	/// <summary>
	/// Latch that stops the markers being re-parented every frame; it is cleared on left mouse
	/// release.
	/// </summary>
	bool SetBiaoJiCam;

	GameObject WeiTiao;

	/// <summary>
	/// Cached copy of RunOptics_S.LightState, so LightChange runs only on a change; it starts
	/// false, so a false state never triggers it.
	/// </summary>
	bool light_;


	Ray ClickRay;
	RaycastHit ClickHit;

	/// <summary>
	/// Is3D is true while Camera.main is orthographic and Is2D while it is perspective; Update uses
	/// them to detect a projection switch.
	/// </summary>
	bool Is2D;
	bool Is3D;
	bool ForstIn;
	/// <summary>
	/// True between a ShowLine trigger press and release while ShowLine.UseObj is set; it lets a
	/// hand drag refresh the image as the axes do.
	/// </summary>
	bool HandDresh;
	/// <summary>
	/// Accumulated time for the flame texture toggle in LateUpdate.
	/// </summary>
	float JiShi;


	/// <summary>
	/// Record shared with Lab3D and LabProgram; Awake adds it to Lab3D.labObjs, and the other
	/// methods read and write its fields.
	/// </summary>
	LabObjectOptics labObj;
	TCControler TC;

	void Awake()
	{
		labObj = new LabObjectOptics();

		labObj.gmeObj = gameObject;

		// ObjNameNO is post-incremented, so the object name takes the old counter, and the
		// showName below starts from the new one. For example, a counter of 5 gives name suffix _5
		// and a showName ending in 6.
		gameObject.name = "M_ChengXiangGuangPingZuo_" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		int nameIndex = 0;
		labObj.showName = "成像光具座" + (Lab3D.ObjNameNO + nameIndex);
		// Makes showName unique: on any clash with another record, nameIndex grows and i = -1
		// restarts the scan, so the loop ends only when no other entry shares the name.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameIndex++;
				labObj.showName = "成像光具座" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "M_ChengXiangGuangPingZuo";
		labObj.type = "M_CHENGXIANGGUANGPINGZUO";
		labObj.iSelectOrder = 0;

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;	//能投射阴影
		labObj.isRigidbody = false;		//没刚体

		// The limit-type pairing by projection here must match the switch in Update, which
		// re-applies it whenever the camera projection changes.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}

		// Keeps the bench inside the desktop bounds, inset by 1 on x, 1.25 on z, and by 2 at the
		// bottom and 1 at the top on y.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// boolDates[0] is the only flag. It drives S1_ and S2_ in PreparObjDatasForRun and is
		// edited through the property panel.
		labObj.boolDates.Add(false);

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;	//菜单可弹出 

		// Two menu entries with state 2 each; iCount must match the lengths of both arrays.
		labObj.labMenu = new LabMenu();

		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu[0] = "折射棱镜台";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "插针";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "M_ChengXiangGuangPingZuo_SettingForm";	//设定版的类名称

		Lab3D.labObjs.Add(labObj);

		// Both markers start hidden. LateUpdate shows them and re-parents them to the selected
		// part.
		FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(gameObject, "FanDaBiaoJi");
		FanDaBiaoJi.SetActive(false);

		WeiTiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "WeiTiao");
		WeiTiao.SetActive(false);

		GuiDao_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuiDao_1");
		GuiDao_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuiDao_2");

		LaZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "LaZhu");
		RayStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "RayStar");
		LaZhu.name = "M_LaZhu_" + Lab3D.ObjNameNO++;

		// Each movable part gets a Lab3D.TranslateControl with a fixed rotate and a segment from
		// lineBegin to lineEnd. The x-sliding parts share ±0.433, and the bases slide along
		// negative z. isCheckMinMax is false for every one of them.
		Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
		tc.gameObject = LaZhu;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(90f, 0f, 0f);
		tc.lineBegin = new Vector3(-0.433f, 0.2694114f, 0f);
		tc.lineEnd = new Vector3(0.433f, 0.2694114f, 0f);
		Lab3D.tranCtrls.Add(tc);

		ZhuTai = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuTai");
		ZhuFire = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuFire");

		S1_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
		S2_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_2");
		S1_.SetActive(false);
		S2_.SetActive(false);

		ZhuTai.name = "M_ZhuTai_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = ZhuTai;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(0f,90f,0f);
		tc.lineBegin = new Vector3(0f, 0f, 0f);
		tc.lineEnd = new Vector3(0f, 0f, -0.53f);
		Lab3D.tranCtrls.Add(tc);

		MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(gameObject, "MoShaBoLi");
		MoShaBoLi.name = "M_MoShaBoLi_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = MoShaBoLi;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(90f, 0f, 0f);
		tc.lineBegin = new Vector3(-0.433f, 0.317f, 0f);
		tc.lineEnd = new Vector3(0.433f, 0.317f, 0f);
		Lab3D.tranCtrls.Add(tc);

		MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "MoShaBoLiZuo");
		MoShaBoLiZuo.name = "M_MoShaBoLiZuo_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = MoShaBoLiZuo;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(0f, 90f, 0f);
		tc.lineBegin = new Vector3(0f, 0f, 0f);
		tc.lineEnd = new Vector3(0f, 0f, -0.64f);
		Lab3D.tranCtrls.Add(tc);

		GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangPing");
		Ping_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "Ping_");
		GuangPing.name = "M_GuangPing_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = GuangPing;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(90f, 0f, 0f);
		tc.lineBegin = new Vector3(-0.433f, 0.2889f, 0f);
		tc.lineEnd = new Vector3(0.433f, 0.2889f, 0f);
		Lab3D.tranCtrls.Add(tc);

		GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangPingZuo");
		HuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuoMiao");
		HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuoMiaoPlan");
		YuanPianHuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "YuanPianHuoMiao");

		// renderQueue 4000 puts these flame materials in the overlay queue, after the geometry and
		// transparent queues.
		FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
		YuanPianMat = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		YuanPianMat_ = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		FireCloneMat.renderQueue = 4000;

		FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "YuanPianHuoMiao").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian.renderQueue = 4000;
		FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "YuanPianHuoMiao_").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian_.renderQueue = 4000;

		GuangPingZuo.name = "M_GuangPingZuo_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = GuangPingZuo;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(0f, 90f, 0f);
		tc.lineBegin = new Vector3(0f, 0f, -0.036f);
		tc.lineEnd = new Vector3(0f, 0f, -0.098f);
		Lab3D.tranCtrls.Add(tc);

		TuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing");
		YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing");
		TuTouJing.name = "M_TuTouJing_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = TuTouJing;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(90f, 0f, 0f);
		tc.lineBegin = new Vector3(-0.433f, 0.2889f, 0f);
		tc.lineEnd = new Vector3(0.433f, 0.2889f, 0f);
		Lab3D.tranCtrls.Add(tc);

		TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJingZuo");

		JingPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianShuaiXueJi_L_");
		JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Sphere1");
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Sphere2");

		TuTouJingZuo.name = "M_TuTouJingZuo_" + Lab3D.ObjNameNO++;

		tc = new Lab3D.TranslateControl();
		tc.gameObject = TuTouJingZuo;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = Vector3.zero;
		tc.rotate = new Vector3(0f, 90f, 0f);
		tc.lineBegin = new Vector3(0f, 0f, 0f);
		tc.lineEnd = new Vector3(0f, 0f, -0.67f);
		Lab3D.tranCtrls.Add(tc);

		// Index order is fixed: 0 = LaZhu, 1 = TuTouJing, 2 = GuangPing, in world space.
		// PreparObjDatasForRun and LateUpdate rely on these indices.
		labObj.vector3Dates.Add(LaZhu.transform.position);

		labObj.vector3Dates.Add(TuTouJing.transform.position);

		labObj.vector3Dates.Add(GuangPing.transform.position);
	}
	void Start()
	{
		// Must run before the BL entries below, because it copies x0..rz0 into the labObj.x..rz
		// values those entries read.
		PreparObjDatasForRun();

		// Computes the initial image state from the restored part positions.
		SettingGuangPing();

		// Publishes six LabProgram variables named showName plus _X, _Y, _Z, _RX, _RY and _RZ. The
		// initial and current strings both come from the values set above.
		LabProgram.BL bl = new LabProgram.BL();
		bl.name = labObj.showName + "_X";
		bl.strType = string.Empty;
		bl.strNote = "左右位置";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_Y";
		bl.strType = string.Empty;
		bl.strNote = "上下位置";
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_Z";
		bl.strType = string.Empty;
		bl.strNote = "前后位置";
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_RX";
		bl.strType = string.Empty;
		bl.strNote = "X轴角度";
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_RY";
		bl.strType = string.Empty;
		bl.strNote = "Y轴角度";
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_RZ";
		bl.strType = string.Empty;
		bl.strNote = "Z轴角度";
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}
	void Update()
	{
		// Copies the current transform into x0..rz0 before the Lab3D fix-ups below run.
		DealObjDatasInUpdate_RuningAndPause();

		// Switches the limit types only on the frame the projection changes; the Is2D and Is3D
		// flags prevent repeating the switch.
		if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	void LateUpdate()
	{
		// Every 0.06 s of accumulated time, F changes sign and the three flame materials get
		// texture scale (1 + F, 1). JiShi then resets to 0.
		if (JiShi < 0.1f)
		{
			JiShi += Time.deltaTime;
			if (JiShi >= 0.06f)
			{
				F = -F;
				FireCloneMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat_.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				JiShi = 0;
			}
		}

		if (RunOptics_S.LightState != light_)
		{
			light_ = RunOptics_S.LightState;
			LightChange();//光源
		}

		// A press sets HandDresh and a release clears it, but only while ShowLine.UseObj is
		// non-null.
		if (ShowLine.TriggerPressedThisFrame)
		{
			if (ShowLine.UseObj != null)
			{
				HandDresh = true;
			}
		}
		else if (ShowLine.TriggerReleasedThisFrame)
		{
			if (ShowLine.UseObj != null)
			{
				HandDresh = false;
			}
		}

		// An else-if chain, so the first match wins: LaZhu or ZhuTai, then MoShaBoLi, then
		// GuangPing or GuangPingZuo, then TuTouJing or TuTouJingZuo.
		if (LaZhu.layer == LayerMask.NameToLayer("Default") || ZhuTai.layer == LayerMask.NameToLayer("Default"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = LaZhu;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				// The markers take the part's world x but fixed world y and z (WeiTiao 0.156,
				// −0.075; FanDaBiaoJi 0.076, −0.0936). They are then parented so they follow the
				// part.
				WeiTiao.transform.position = new Vector3(LaZhu.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent(LaZhu.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(LaZhu.transform);
				SetBiaoJiCam = true;
			}
			// Recomputes the image only while the other two parts it needs are active and some
			// movement input is nonzero. The new position is saved to slot 0 first, so a later
			// restore keeps it.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Mouse ScrollWheel") != 0 || HandDresh)
				{
					labObj.vector3Dates[0] = LaZhu.transform.position;
					SettingGuangPing();
				}
			}
		}
		else if (MoShaBoLi.layer == LayerMask.NameToLayer("Default"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = MoShaBoLi;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(MoShaBoLi.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent(MoShaBoLi.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				// This branch places FanDaBiaoJi from the object found by
				// Lab3D.lastSelectedGmeObjName, not from MoShaBoLi. It stores no position and
				// calls no SettingGuangPing.
				GameObject selected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(selected.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(MoShaBoLi.transform);
				SetBiaoJiCam = true;
			}
		}
		else if (GuangPing.layer == LayerMask.NameToLayer("Default") || GuangPingZuo.layer == LayerMask.NameToLayer("Default"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = GuangPing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(GuangPing.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent(GuangPing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(GuangPing.transform);
				SetBiaoJiCam = true;
			}
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Mouse ScrollWheel") != 0 || HandDresh)
				{
					labObj.vector3Dates[2] = GuangPing.transform.position;
					SettingGuangPing();
				}
			}
		}
		else if (TuTouJing.layer == LayerMask.NameToLayer("Default") || TuTouJingZuo.layer == LayerMask.NameToLayer("Default"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = TuTouJing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(TuTouJing.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent(TuTouJing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(TuTouJing.transform);
				SetBiaoJiCam = true;
			}
			if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Mouse ScrollWheel") != 0 || HandDresh)
				{
					labObj.vector3Dates[1] = TuTouJing.transform.position;
					SettingGuangPing();
				}
			}
		}

		// Once the mouse is released, the latch opens so the next selection can re-attach the
		// markers.
		if (Lab3D.lastSelectedGmeObjName != null)
		{
			if (Input.GetMouseButtonUp(0) && SetBiaoJiCam)
			{
				SetBiaoJiCam = false;
			}
		}

		// Clicking a WeiTiao_Right or WeiTiao_Left collider moves SelectedObj 0.001 along its own
		// x and refreshes the image. The vector3Dates slot is not updated here.
		if (Input.GetMouseButtonDown(0))
		{
			ClickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ClickRay, out ClickHit))
			{
				if (ClickHit.collider.name == "WeiTiao_Right")
				{
					SelectedObj.transform.Translate(0.001f, 0f, 0f, Space.Self);
					SettingGuangPing();
				}
				else if (ClickHit.collider.name == "WeiTiao_Left")
				{
					SelectedObj.transform.Translate(-0.001f, 0f, 0f, Space.Self);
					SettingGuangPing();
				}
			}
		}
	}

	public virtual void PreparObjDatasForRun()
	{//开始运行前

		// Copies the stored *0 values into the live values and applies them to the transform.
		// Because DealObjDatasInUpdate_RuningAndPause writes x0..rz0 every frame, this normally
		// matches the current transform.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		// Scale is rebuilt from length, width and height in x, y, z order, as Awake stored y as
		// width and z as height.
		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		// Both S1_ and S2_ follow the single boolDates[0] flag.
		S1_.SetActive(labObj.boolDates[0]);
		S2_.SetActive(labObj.boolDates[0]);

		// Restores the three sliding parts from the vector3Dates slots set in Awake and updated in
		// LateUpdate.
		LaZhu.transform.position = labObj.vector3Dates[0];
		TuTouJing.transform.position = labObj.vector3Dates[1];
		GuangPing.transform.position = labObj.vector3Dates[2];

	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

	}

	private void SetPropertyPanel()
	{//设置参数设置版

		PropertySet ps;
		// Rebuilds the shared Lab3D.propertySets list from scratch. Entry order is a contract with
		// ApplyPropertyPanel, which reads by index: 0 title, 1 name, 2 flag, 3–7 labels, 8 title,
		// 9–11 position, 12 title, 13–15 angles.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		ps = new PropertySet();
		ps.strName = string.Empty;
		ps.strCenter = "基本属性";
		ps.strType = PropertySet.TITLE;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "对象名称";
		ps.strEnd = string.Empty;
		ps.strType = PropertySet.IS;
		ps.strPlaceholder = string.Empty;
		ps.strProperty = labObj.showName;
		ps.isStrCannotEmpty = true;
		ps.isNameOrder = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "显示标记";
		ps.strEnd = string.Empty;
		ps.strType = PropertySet.IB;
		ps.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = PropertySet.LABEL;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = PropertySet.LABEL;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = PropertySet.LABEL;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = PropertySet.LABEL;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = PropertySet.LABEL;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = string.Empty;
		ps.strCenter = "位置";
		ps.strType = PropertySet.TITLE;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "光瓶小车一左右";
		ps.strEnd = "m";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		// Round-trips through Lab3D.strNumberRule, so the panel shows the value rounded to that
		// format.
		ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		// Position bounds are inclusive: x in [−1, 1], y in [0, 1], z in [−0.75, 0.75]. Angle
		// bounds are [−360, 360].
		ps.dmin = -1;
		ps.isdminInclude = true;
		ps.dmax = 1;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "台面高度值";
		ps.strEnd = "m";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = 0;
		ps.isdminInclude = true;
		ps.dmax = 1;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "光瓶小车一前后";
		ps.strEnd = "m";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = -0.75;
		ps.isdminInclude = true;
		ps.dmax = 0.75;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = string.Empty;
		ps.strCenter = "角度";
		ps.strType = PropertySet.TITLE;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "出射角度值";
		ps.strEnd = "°";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.isdminInclude = true;
		ps.dmax = 360;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "屏幕高度值";
		ps.strEnd = "°";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.isdminInclude = true;
		ps.dmax = 360;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = "旋光角度值";
		ps.strEnd = "°";
		ps.strType = PropertySet.ID;
		ps.strPlaceholder = string.Empty;
		ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = -360;
		ps.isdminInclude = true;
		ps.dmax = 360;
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);
	}


	private void ApplyPropertyPanel()
	{//应用参数

		// Walks the list in SetPropertyPanel order. After the name and the flag, i is 3, and i +=
		// 6 skips the five labels and the title to reach x at index 9. Adding or removing a panel
		// entry means shifting these offsets.
		int i = 0;

		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		i += 6;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;//光瓶小车一左右
		labObj.y0 = Lab3D.propertySets[i++].dProperty;//台面高度值
		labObj.z0 = Lab3D.propertySets[i++].dProperty;//光瓶小车一前后
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;//出射角度值
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;//屏幕高度值
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;//旋光角度值

		// Applies the edited values to the transform and child parts straight away.
		PreparObjDatasForRun();
	}

	public void SettingGuangPing()
	{
		float laZhuX = LaZhu.transform.localPosition.x;
		float tuTouJingX = TuTouJing.transform.localPosition.x;
		float guangPingX = GuangPing.transform.localPosition.x;
		// Does nothing unless TuTouJing lies strictly between LaZhu and GuangPing along local x,
		// in either direction. Ties also return.
		if (!((laZhuX < tuTouJingX && tuTouJingX < guangPingX) || (laZhuX > tuTouJingX && tuTouJingX > guangPingX)))
			return;

		LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition, TuTouJing.transform.localPosition) - 0.0015f;
		TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition, GuangPing.transform.localPosition) * 100;

		// In centimetres: below 10.5 and up to 10.7 the HuoMiao image is hidden. Between 10.7 and
		// 21.2 the alpha factors are 3 and /10, and above 21.2 they are 2 and /15.
		if (LaZhu_TuTouJing * 100 < 10.5f)
		{
			HuoMiao.SetActive(false);
		}
		else if (LaZhu_TuTouJing * 100 <= 10.7f)
		{
			HuoMiao.SetActive(false);
		}
		else if (LaZhu_TuTouJing * 100 < 21f)
		{
			HuoMiao.SetActive(true);
			// Centres HuoMiao vertically between S1_ and S2_, raised by 0.01.
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, (S1_.transform.position.y + S2_.transform.position.y) / 2 + 0.01f, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

			// Example: a LaZhu_TuTouJing of 0.2 gives u = 20, so xiangJu = 10.5·20/9.5 ≈ 22.1.
			// Near u = 10.5 the denominator approaches zero and xiangJu grows without bound.
			float xiangJu = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			if (dis0 > dis1)
				Ping_JD_Dis = dis1;
			else if (dis1 > dis0)
				Ping_JD_Dis = dis0;

			// Image size scales with the screen-to-marker distance; for example, 0.05 gives a
			// scale of 0.5 on x and z.
			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

			// Example: a TuTouJing_GuangPing of 25 against xiangJu 22.1 gives cha ≈ 2.9.
			// FireCloneMat alpha is then (30 − 8.7)/255 ≈ 0.084, and the YuanPian alphas are
			// 2.9·27.1/10/255 ≈ 0.031.
			float cha = TuTouJing_GuangPing - xiangJu;
			if (cha > 0)
			{
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - cha * 3) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 10 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 10 / 255));
			}
			else
			{
				// In this branch, xiangJu − TuTouJing_GuangPing equals |cha|, so both branches
				// give the same value for a given |cha|. No clamping is done, so a large |cha|
				// yields alpha outside 0..1.
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Mathf.Abs(cha) * 3) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 10 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 10 / 255));
			}
		}
		else if (LaZhu_TuTouJing * 100 <= 21.2f)
		{
			HuoMiao.SetActive(true);
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, (S1_.transform.position.y + S2_.transform.position.y) / 2 + 0.01f, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

			float xiangJu = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			if (dis0 > dis1)
				Ping_JD_Dis = dis1;
			else if (dis1 > dis0)
				Ping_JD_Dis = dis0;

			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

			float cha = TuTouJing_GuangPing - xiangJu;
			if (cha > 0)
			{
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - cha * 3) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 10 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 10 / 255));
			}
			else
			{
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Mathf.Abs(cha) * 3) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 10 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 10 / 255));
			}
		}
		else
		{
			// The same steps as the 10.7–21 range, with a gentler fade: the factor is 2 instead of
			// 3, and the divisor is 15 instead of 10.
			HuoMiao.SetActive(true);
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, (S1_.transform.position.y + S2_.transform.position.y) / 2 + 0.01f, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

			// Example: u = 30 gives xiangJu = 10.5·30/19.5 ≈ 16.2.
			float xiangJu = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			if (dis0 > dis1)
				Ping_JD_Dis = dis1;
			else if (dis1 > dis0)
				Ping_JD_Dis = dis0;

			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

			float cha = TuTouJing_GuangPing - xiangJu;
			if (cha > 0)
			{
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - cha * 2) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 15 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, cha * (30 - cha) / 15 / 255));
			}
			else
			{
				FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Mathf.Abs(cha) * 2) / 255));
				FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 15 / 255));
				FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, (xiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(cha)) / 15 / 255));
			}
		}
	}

	public void LightChange()
	{//光源控制

		// Both rails are drawn white when the light is on, and grey at 80/255 when it is off.
		if (light_)
		{

			GuiDao_1.GetComponent<MeshRenderer>().material.color = new Color(1,1,1,1);

			GuiDao_2.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 1);
		}
		else
		{
			GuiDao_1.GetComponent<MeshRenderer>().material.color = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);

			GuiDao_2.GetComponent<MeshRenderer>().material.color = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
			
		}
	}

	public void MoShaBoLi_ON()
	{
		// Flips the visibility of MoShaBoLi. LateUpdate's refresh conditions check these active
		// flags, so hiding a part stops image updates that depend on it.
		MoShaBoLi.SetActive(!MoShaBoLi.activeSelf);
	}

	public void GuangPing_ON()
	{
		GuangPing.SetActive(!GuangPing.activeSelf);
	}

	public void TuTouJing_ON()
	{
		TuTouJing.SetActive(!TuTouJing.activeSelf);
	}

}
