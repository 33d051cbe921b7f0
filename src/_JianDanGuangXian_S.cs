/*
 * Places a two-point beam in the lab scene: a start handle and an end handle on this object define
 * it. The beam is drawn by a prefab instance parented to the start handle, next to a stretched
 * selection piece and a midpoint arrow. Awake builds the LabObjectOptics record and registers it
 * in Lab3D.labObjs, and Start restores the saved state through PreparObjDatasForRun and registers
 * program variables. Each frame Update writes the live transform and handle positions back into
 * the record, while LateUpdate lets the user grab a handle by mouse or VR trigger and re-aims the
 * beam as it moves. SetPropertyPanel and ApplyPropertyPanel exchange the record's settings with
 * Lab3D.propertySets by position in that list, so both must keep the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using static VRX;

public class _JianDanGuangXian_S : MonoBehaviour
{

	/// <summary>
	/// The beam instance created from the prefab in Awake; it is a child of CubLineStar, so it
	/// moves with that handle.
	/// </summary>
	GameObject GuangXian;
	GameObject CubLineStar;
	GameObject CubLineEnd;

	GameObject ForSelect;
	GameObject JianTou;

	/// <summary>
	/// The handle picked in LateUpdate; it is set on pick, and its layer is reset to Default on
	/// release.
	/// </summary>
	GameObject Obj;
	float ForSelectScall;

	/// <summary>
	/// SetGuangXian keeps the beam re-aiming while a handle is held; ChongZhi marks that the
	/// TCControler must be disabled and the root re-pivoted on release.
	/// </summary>
	bool SetGuangXian;
	bool ChongZhi;

	float YCXNum;


	/// <summary>
	/// Set by PreparObjDatasForRun when optStrDates[0] names another record; while IsBangDing is
	/// true the end handle follows BangDingPos.
	/// </summary>
	GameObject BangDingObj;
	GameObject BangDingPos;
	bool IsBangDing;


	Ray ray;
	RaycastHit hit;
	LayerMask Mask;

	/// <summary>
	/// Edge flags that let Update write the limit types only when the camera switches mode.
	/// </summary>
	bool Is2D = true;
	bool Is3D = true;

	/// <summary>
	/// The record shared with Lab3D.labObjs; its data lists hold this beam's saved settings at
	/// fixed slot indexes.
	/// </summary>
	LabObjectOptics labObj;

	_GuangXian_S GuangXianScript;

	TCControler TC;
	void Awake()
	{
		//获得光束组成物体
		CubLineStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLineStar");
		CubLineEnd = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLineEnd");
		// The selection piece is found by the same string that LateUpdate uses as its raycast
		// layer name.
		ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ï¿½ì°ï¿½ï¿½ï¿½");
		JianTou = Lab3D.GetChildGameObjectStartsWith(gameObject, "ï¿½ï¿½Í·");

		// The beam prefab is loaded from Resources, placed on the start handle and parented to it,
		// so afterwards it only needs re-aiming at the end handle.
		GuangXian = Instantiate(Resources.Load("Prefabs/LightingPrefabs/GuangXian")) as GameObject;
		GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
		GuangXian.transform.position = CubLineStar.transform.position;
		GuangXian.transform.SetParent(CubLineStar.transform);
		GuangXian.transform.LookAt(CubLineEnd.transform.position);

		//长度根据两端距离改变
		ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;

		// The selection piece's z scale is fifty times the handle distance; handles 0.2 apart give
		// a scale of 10.
		ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
		// The arrow sits at the midpoint and faces the end handle; a start at (0,0,0) and an end
		// at (0,0,2) put it at (0,0,1).
		JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position) / 2;
		JianTou.transform.LookAt(CubLineEnd.transform);

		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;

		// ObjNameNO is read and then incremented, so the object name uses the old counter while
		// showName below uses the new one; with a counter of 5, the name ends in 5 and the first
		// candidate show name ends in 6.
		gameObject.name = "JianDanGuangXian" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;
		CubLineStar.name = gameObject.name + "CubLineStar";
		CubLineEnd.name = gameObject.name + "CubLineEnd";

		int i = 0;
		labObj.showName = "ï¿½ì¹¦ï¿½ï¿½" + (Lab3D.ObjNameNO + i);

		// Whenever another registered record already has the candidate show name, the suffix grows
		// by one and j is reset to -1, so the scan restarts from the first record; the loop ends
		// only when no other record matches. If suffixes 6 and 7 are taken, the name ends in 8.
		for (int j = 0; j < Lab3D.labObjs.Count; j++)
		{
			if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
			{
				i++;
				labObj.showName = "ï¿½ì¹¦ï¿½ï¿½" + (Lab3D.ObjNameNO + i);
				j = -1;
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "JianDanGuangXian";

		labObj.type = LabObjectType.杂物;

		labObj.iSelectOrder = 1;

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// Orthographic and perspective cameras get different position limit types; Update keeps
		// these in step when the camera mode changes later.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = AnimateType.宿主;
			labObj.limitPYType = AnimateType.宿主;
			labObj.limitPZType = AnimateType.宿主;
		}
		else
		{
			labObj.limitPXType = AnimateType.循环循环;
			labObj.limitPYType = AnimateType.循环循环;
			labObj.limitPZType = AnimateType.循环循环;
		}

		// The position limits are the desk bounds pulled inward by fixed margins; a desk x range
		// of -3..3 becomes -2..2.
		labObj.limitMinPosition = new Vector3(

				Lab3D.labScene.desktopMin.x + 1f,
				Lab3D.labScene.desktopMin.y + 2.01f,
				Lab3D.labScene.desktopMin.z + 1.25f

			);

		labObj.limitMaxPosition = new Vector3(

				Lab3D.labScene.desktopMax.x - 1f,
				Lab3D.labScene.desktopMax.y - 1f,
				Lab3D.labScene.desktopMax.z - 1.25f

			);

		labObj.limitEXType = AnimateType.宿主;
		labObj.limitEYType = AnimateType.宿主;
		labObj.limitEZType = AnimateType.宿主;

		//记录部分操作指示线原位置
		labObj.vector3Dates.Add(CubLineStar.transform.position);
		// vector3Dates holds the start handle in slot 0 and the end handle in slot 1; Start,
		// PreparObjDatasForRun and DealObjDatasInUpdate_RuningAndPause read or write these slots
		// by index.
		labObj.vector3Dates.Add(CubLineEnd.transform.position);

		// colorDates[0] is the beam colour; floatDates[0] is the factor behind the beam script's
		// scale and Scale_JT, floatDates[1] is its Value_, and floatDates[2] starts at 1.
		labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor("_Color"));

		labObj.floatDates.Add(0.3f);
		labObj.floatDates.Add(GuangXianScript.Value_);
		labObj.floatDates.Add(1);

		labObj.boolDates.Add(true);
		labObj.boolDates.Add(true);
		labObj.boolDates.Add(true);

		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);

		// -1 turns on YCXSetBool, and the panel shows it as the marker dropdown entry instead of a
		// number.
		labObj.optFloatDates.Add(-1);

		// While optStrDates[0] equals this marker string, PreparObjDatasForRun leaves the end
		// handle unbound; any other value is looked up as another record's show name.
		labObj.optStrDates.Add("ï¿½ï¿½×¼ï¿½ï¿½");

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;  //是否能浏览菜单 

		//初始化右键菜单
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
		// The menu arrays are sized for two items, so adding an item means changing iCount and
		// both array sizes together.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu[0] = "Property";
		labObj.labMenu.iMenuState[0] = 2;

		//左菜单
		labObj.labMenu.strMenu[1] = "ï¿½ï¿½ï¿½ï¿½";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "ï¿½ï¿½ï¿½ï¿½ï¿½Î´ï¿½ï¿½Ú¡ï¿½ï¿½ï¿½ÎªEmpty";

		//添加至场景编程
		Lab3D.labObjs.Add(labObj);
	}

	void Start()
	{
		// PreparObjDatasForRun places the root from the saved values and re-pivots it on the start
		// handle. After that, the handles are set back to their saved world positions, and the
		// beam is re-aimed and re-pivoted again so the root, the start handle and the beam agree.
		PreparObjDatasForRun();

		CubLineStar.transform.position = labObj.vector3Dates[0];
		CubLineEnd.transform.position = labObj.vector3Dates[1];

		SetGuangXian_();
		ChongZhiZhongXin();

		LabProgram.BL bl;

		// Nine variables are registered in LabProgram.BLs, each named by the show name plus a
		// suffix and starting from the live value that PreparObjDatasForRun copied from the saved
		// one.
		bl = new LabProgram.BL();

		bl.name = labObj.showName + "x0";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "y0";
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "z0";
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "rx0";
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "ry0";
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "rz0";
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "Length0";
		bl.strInitValue = labObj.dLength.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "Width0";
		bl.strInitValue = labObj.dWidth.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();

		bl.name = labObj.showName + "Height0";
		bl.strInitValue = labObj.dHeight.ToString();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Ôµï¿½ï¿½";
		bl.strType = string.Empty;
		LabProgram.BLs.Add(bl);
	}
	void Update()
	{
		// Writing the live transform back into the saved x0..rz0 fields each frame makes those
		// saved values follow wherever the object now is.
		DealObjDatasInUpdate_RuningAndPause();

		//3D视图限制
		if (!UnityEngine.Camera.main.orthographic)
		{
			// Both flags start true, so the first frame writes the limit types for whichever mode
			// is active, and each later mode change writes them once rather than every frame.
			if (Is3D)
			{
				labObj.limitPXType = AnimateType.循环循环;
				labObj.limitPYType = AnimateType.循环循环;
				labObj.limitPZType = AnimateType.循环循环;
				Is3D = false;
				Is2D = true;
			}
		}
		//桌面视图限制
		else if (Is2D)
		{
			labObj.limitPXType = AnimateType.宿主;
			labObj.limitPYType = AnimateType.宿主;
			labObj.limitPZType = AnimateType.宿主;
			Is3D = true;
			Is2D = false;
		}

		Lab3D.FixPosition(labObj);
	}

	void LateUpdate()
	{
		// A VR trigger press picks the object ShowLine points at; only this beam's own handles
		// tagged "TC" are accepted, and picking one enables its TCControler and raises both flags
		// that the release branch clears.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
		{
			if ((ShowLine.UseObj == CubLineStar || ShowLine.UseObj == CubLineEnd) && ShowLine.UseObj.tag == "TC")
			{
				Obj = ShowLine.UseObj;
				TC = ShowLine.UseObj.GetComponent<TCControler>();
				TC.enabled = true;
				SetGuangXian = true;
				ChongZhi = true;
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			//规定只能选择箭头作为修改光线的工具
			Mask = 1 << LayerMask.NameToLayer("ï¿½ì°ï¿½ï¿½ï¿½");
			// The ray reaches 1000 units and hits only the layer with that name, so a handle can
			// be picked by mouse only while it is on that layer; the release branch moves the
			// picked handle to Default.
			if (Physics.Raycast(ray, out hit, 1000, Mask.value)) //这个mask规定了选取的物体
			{
				if ((hit.collider.gameObject == CubLineStar || hit.collider.gameObject == CubLineEnd) && hit.collider.gameObject.transform.tag == "TC")
				{
					Obj = hit.collider.gameObject;
					TC = hit.collider.gameObject.GetComponent<TCControler>();
					TC.enabled = true;
					SetGuangXian = true;
					ChongZhi = true;
				}
			}
		}

		// A mouse release ends a drag in any mode; a trigger release does so only when
		// CameraMain_S.IsVR is set.
		if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
		{
			if (SetGuangXian)
			{
				Obj.layer = LayerMask.NameToLayer("Default");
				SetGuangXian = false;
			}

			if (ChongZhi)
			{
				// With the TCControler off, re-pivoting moves the root onto the handle's final
				// position without moving the handles in world space.
				TC.enabled = false;
				ChongZhi = false;
				ChongZhiZhongXin();
			}
		}

		// While a handle is held, the beam is re-aimed every frame, except when the end is bound,
		// because DealObjDatasInUpdate_RuningAndPause already re-aims it then.
		if (SetGuangXian && !IsBangDing)
		{
			SetGuangXian_();
		}
	}


	/// <summary>
	/// Re-centres the root on the start handle: the four parts are detached with their world
	/// positions kept, the root moves, and they are reattached, so nothing moves on screen. Moving
	/// the root without detaching them would drag the parts along. The beam follows because it is a
	/// child of the start handle.
	/// </summary>
	public void ChongZhiZhongXin()
	{
		CubLineStar.transform.SetParent(null, true);
		CubLineEnd.transform.SetParent(null, true);
		ForSelect.transform.SetParent(null, true);
		JianTou.transform.SetParent(null, true);

		gameObject.transform.position = CubLineStar.transform.position;

		CubLineStar.transform.SetParent(gameObject.transform, true);
		CubLineEnd.transform.SetParent(gameObject.transform, true);
		ForSelect.transform.SetParent(gameObject.transform, true);
		JianTou.transform.SetParent(gameObject.transform, true);
	}



	//设置光线和光线方向箭头
	public void SetGuangXian_()
	{


		//长度根据两端距离改变
		ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;

		// The selection piece starts at the start handle and points at the end, so its z scale
		// stretches it toward the end; the beam itself needs only LookAt because it is already
		// parented to the start handle.
		ForSelect.transform.position = CubLineStar.transform.position;
		ForSelect.transform.LookAt(CubLineEnd.transform);

		ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
		JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position) / 2;
		JianTou.transform.LookAt(CubLineEnd.transform);

		GuangXian.transform.LookAt(CubLineEnd.transform.position);


	}



	/// <summary>
	/// Copies the saved x0..dHeight0 values into the live fields and applies them to the transform.
	/// It then pushes the record's slots into the beam script, re-aims, re-pivots and resolves
	/// binding. Start and ApplyPropertyPanel both call it, so panel edits take effect through here.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		// Only the end handle is restored here; the start handle moves with the root, and Start
		// restores it separately.
		CubLineEnd.transform.position = labObj.vector3Dates[1];

		//获取所需脚本传值
		GuangXianScript.JGColor = labObj.colorDates[0];
		// With the default 0.3, scale becomes 0.09 and Scale_JT becomes 0.006.
		GuangXianScript.scale = labObj.floatDates[0] * 0.3f;
		GuangXianScript.Value_ = labObj.floatDates[1];
		GuangXianScript.FZXBool = labObj.boolDates[0];
		GuangXianScript.AngBool = labObj.boolDates[1];
		GuangXianScript.JTBool = labObj.boolDates[2];
		GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
		GuangXianScript.ShuaiJian = labObj.optBoolDates[1];
		GuangXianScript.Scale_JT = labObj.floatDates[0] * 0.02f;

		GuangXian.GetComponent<MeshRenderer>().material.SetColor("_Color", labObj.colorDates[0]);

		SetGuangXian_();

		ChongZhiZhongXin();

		GuangXianScript.YCXInt = labObj.optFloatDates[0];

		// -1 sets YCXSetBool to true; any number chosen in the panel sets it false and is passed
		// on as YCXInt.
		if (labObj.optFloatDates[0] == -1)
		{
			GuangXianScript.YCXSetBool = true;
		}
		else
		{
			GuangXianScript.YCXSetBool = false;
		}

		// Binding searches the records by show name, then finds the scene object by that record's
		// name and takes its child whose name starts with PeiZhiWZ; if no record matches,
		// IsBangDing keeps its previous value.
		if (labObj.optStrDates[0] != "ï¿½ï¿½×¼ï¿½ï¿½")
		{
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
				{
					BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
					BangDingPos = Lab3D.GetChildGameObjectStartsWith(BangDingObj, "PeiZhiWZ");
					IsBangDing = true;
					break;
				}
			}
		}
		else
		{
			IsBangDing = false;
		}
	}


	/// <summary>
	/// Called every frame from Update. It stores the live root transform and both handle positions
	/// back into the record; then, if the end is bound and both bound objects still exist, it snaps
	/// the end handle onto the bound child and re-aims.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{

		//获取模型数组
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;


		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.vector3Dates[0] = CubLineStar.transform.position;

		labObj.vector3Dates[1] = CubLineEnd.transform.position;

		if (IsBangDing)
		{
			if (BangDingObj != null && BangDingPos != null)
			{
				CubLineEnd.transform.position = BangDingPos.transform.position;

				SetGuangXian_();
			}
		}
	}



	/// <summary>
	/// Builds the property form in Lab3D.propertySets, clearing the previous entries first. Each
	/// entry's index matters: ApplyPropertyPanel reads the entries back in the same order, so entry
	/// 3 feeds floatDates[2] and entry 9 is the numbered dropdown.
	/// </summary>
	void SetPropertyPanel()
	{
		// Taken from the beam script, so the dropdown below offers one entry per number it
		// reports.
		YCXNum = GuangXianScript.YCXNumber;

		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 650, 331);
		Lab3D.PropertyContentHeight = 275;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet;


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = string.Empty;
		propertySet.strCenter = "Basic";
		propertySet.strType = "label";


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "Name";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "string";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½ï¿½";
		propertySet.strEnd = "m";
		propertySet.strType = "float";
		propertySet.fProperty = labObj.floatDates[0];
		propertySet.dmin = 0;
		propertySet.dmax = 1;


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "×îµï¿½Ú»ï¿½×¸ß¶ï¿½Îª";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "float";
		propertySet.fProperty = labObj.floatDates[2];
		propertySet.dmin = 0;
		propertySet.dmax = 1;


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½ï¿½×¾ï¿½ï¿½ä»»";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "bool";
		propertySet.bProperty = labObj.boolDates[0];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "×·ï¿½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "bool";
		propertySet.bProperty = labObj.boolDates[1];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "Îª×î¸ß·ï¿½Ú»";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "bool";
		propertySet.bProperty = labObj.boolDates[2];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½É«";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "bool";
		propertySet.bProperty = labObj.optBoolDates[0];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½ï¿½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "bool";
		propertySet.bProperty = labObj.optBoolDates[1];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½Ê¼Ä£";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "string";
		propertySet.strPlaceholder = string.Empty;

		// The entries run from 0 to YCXNum+1, and the last one is replaced by the marker string;
		// with YCXNum = 2 the list is 0, 1, 2 and the marker.
		for (int i = 0; i <= YCXNum + 1; i++)
		{
			string item = i.ToString();

			if (i == YCXNum + 1)
				item = "ï¿½ï¿½×¼ï¿½ï¿½";

			propertySet.dropdownLists.Add(item);
		}

		// The stored -1 is shown as the marker entry, matching the reverse mapping in
		// ApplyPropertyPanel.
		if (labObj.optFloatDates[0] == -1)
		{
			propertySet.strProperty = "ï¿½ï¿½×¼ï¿½ï¿½";
		}
		else
		{
			propertySet.strProperty = labObj.optFloatDates[0].ToString();
		}


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½Ó¸ï¿½ï¿½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "string";
		propertySet.strPlaceholder = string.Empty;
		// The binding list starts with the unbound marker, followed by the show names of records
		// of the listed types; the chosen text is stored as is in optStrDates[0].
		propertySet.dropdownLists.Add("ï¿½ï¿½×¼ï¿½ï¿½");

		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i].type == LabObjectType.气体 || Lab3D.labObjs[i].type == LabObjectType.烟雾 || Lab3D.labObjs[i].type == "ï¿½ï¿½Àë×Ó")
			{
				propertySet.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}

		propertySet.strProperty = labObj.optStrDates[0];


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = string.Empty;
		propertySet.strCenter = "Position";
		propertySet.strType = "label";


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "Ô­ï¿½ï¿½ï¿½x";
		propertySet.strEnd = "ï¿½ï¿½";
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		// Each value goes through ToString with Lab3D.strNumberRule and back through double.Parse,
		// which rounds it to that format before display. The position limits are inclusive: x
		// -1..1, y 0..1, z -0.75..0.75.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;

		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "Ô­ï¿½ï¿½ï¿½y";
		propertySet.strEnd = "ï¿½ï¿½";
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;

		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "Ô­ï¿½ï¿½ï¿½z";
		propertySet.strEnd = "ï¿½ï¿½";
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strType = "space";


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = string.Empty;
		propertySet.strCenter = "Rotation";
		propertySet.strType = "label";


		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½Ê¼ï¿½ï¿½Ð½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		// Each rotation is limited to -360..360 inclusive.
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;

		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½Ê¼ï¿½ï¿½Ð½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;

		propertySet = new PropertySet();
		Lab3D.propertySets.Add(propertySet);

		propertySet.strName = "ï¿½ï¿½Ê¼ï¿½ï¿½Ð½ï¿½";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
	}


	/// <summary>
	/// Reads the form back by position: 0 is the Basic label, 1 the name, 2 floatDates[0], 3
	/// floatDates[2] and floatDates[1], 4-6 boolDates, 7-8 optBoolDates, 9 the numbered dropdown
	/// and 10 the binding. Then 11 is a label, 12-14 the position, 15-16 a spacer and a label, and
	/// 17-19 the rotation. Any change to SetPropertyPanel's order must be matched here.
	/// </summary>
	void ApplyPropertyPanel()
	{

		int iProperty = 0;

		//没作用，直接跳过
		iProperty++;

		//第一属性显示名称
		labObj.showName = Lab3D.propertySets[iProperty++].strProperty;

		labObj.floatDates[0] = Lab3D.propertySets[iProperty++].fProperty;

		// Stepping to 4 and back to 3 leaves iProperty on entry 3, from which both floatDates[2]
		// and floatDates[1] are read.
		iProperty++;

		iProperty--;

		labObj.floatDates[2] = Lab3D.propertySets[iProperty].fProperty;
		labObj.floatDates[1] = (float)Lab3D.propertySets[iProperty].dProperty;

		iProperty++;

		labObj.boolDates[0] = Lab3D.propertySets[iProperty++].bProperty;
		labObj.boolDates[1] = Lab3D.propertySets[iProperty++].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[iProperty++].bProperty;

		labObj.optBoolDates[0] = Lab3D.propertySets[iProperty++].bProperty;
		labObj.optBoolDates[1] = Lab3D.propertySets[iProperty++].bProperty;

		// The marker maps back to -1; any other entry text is a number from the dropdown and goes
		// through int.Parse, which reads the entry just passed via iProperty - 1.
		if (Lab3D.propertySets[iProperty++].strProperty == "ï¿½ï¿½×¼ï¿½ï¿½")
		{
			labObj.optFloatDates[0] = -1;
		}
		else
		{
			labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[iProperty - 1].strProperty);
		}

		labObj.optStrDates[0] = Lab3D.propertySets[iProperty++].strProperty;

		//没作用，直接跳过
		iProperty++;

		labObj.x0 = Lab3D.propertySets[iProperty++].dProperty;
		labObj.y0 = Lab3D.propertySets[iProperty++].dProperty;
		labObj.z0 = Lab3D.propertySets[iProperty++].dProperty;

		//没作用，直接跳过
		iProperty++;
		iProperty++;

		labObj.rx0 = Lab3D.propertySets[iProperty++].dProperty;
		labObj.ry0 = Lab3D.propertySets[iProperty++].dProperty;
		labObj.rz0 = Lab3D.propertySets[iProperty++].dProperty;

		// Applies the edited values to the transform, the beam script and the binding.
		PreparObjDatasForRun();
	}

}
