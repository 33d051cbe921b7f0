/*
 * Builds a lab scene object from child parts found by name prefix, registers a LabObjectOptics
 * record for it in Lab3D.labObjs, and keeps that record and the child transforms in step. Awake
 * fills the record with a unique showName, position limits, a two-entry menu and defaults
 * (floatDates[0] = 0.18, four optBoolDates set true). Start applies the record through
 * PreparObjDatasForRun and then adds six position and rotation variables to LabProgram.BLs. Each
 * frame Update copies the transform back into x0..rz0 and switches the position limit types when
 * the camera's projection changes, while LateUpdate lets a mouse click or a ShowLine trigger grab
 * one of four JiaoDianSphere children, mirrors the other three off it and stores the result on
 * release. SetPropertyPanel and ApplyPropertyPanel share one fixed row order in
 * Lab3D.propertySets, and applying ends with PreparObjDatasForRun.
 */
using UnityEngine;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using Valve.VR;
using System.Runtime.CompilerServices;
public class _TuTouJing_LX_S : MonoBehaviour {
	/// <summary>
	/// Child objects resolved once in Awake by name prefix under this object; every later method
	/// reads them without looking them up again.
	/// </summary>
	private GameObject LiXiangTuTouJing, ZhuZhou, GuangXin, JiaoDianSphere_0, JiaoDianSphere_1, JiaoDianSphere_2_0, JiaoDianSphere_2_1;
	/// <summary>
	/// World-space distance from a focal sphere to this object's position, so parent scale is
	/// included; recomputed only while a sphere is being dragged.
	/// </summary>
	private float JiaoJu;
	/// <summary>
	/// At most one HitSphere flag is serviced per frame because LateUpdate tests them as an else-if
	/// chain; the flag stays set from the grab until a mouse or trigger release.
	/// </summary>
	private bool HitSphere_0, HitSphere_0_2, HitSphere_1, HitSphere_1_2, Is2D = true, Is3D = true;
	private LabObjectOptics labObj;
	private ZheSheLv_S ZSL;
	private RaycastHit hit;
	private TCControler TC;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake() {
		ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuZhou");
		GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "TuTouJing/GuangXin");
		JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
		JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_0");
		JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_1");
		// Measured from the prefab's sphere position, before Start's PreparObjDatasForRun moves
		// the spheres to the stored offset.
		JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
		LiXiangTuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "LiXiangTuTouJing");
		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
		// ObjNameNO is post-incremented, so showName below starts from the already increased
		// counter: with ObjNameNO at 4 the object is named "_TuTouJing_LX_S4" and showName starts
		// as "台头镜5".
		name = "_TuTouJing_LX_S" + Lab3D.ObjNameNO++;
		// Copied after the rename so the record carries the numbered name that the parent-name
		// check in LateUpdate compares against.
		labObj.name = gameObject.name;
		int nameNO = 0;
		labObj.showName = "台头镜" + (Lab3D.ObjNameNO + nameNO);
		// Setting j to -1 restarts the scan after every clash, so a candidate is checked against
		// every entry again; with "台头镜5" and "台头镜6" already present, nameNO ends at 2 and the name
		// becomes "台头镜7".
		for (int j = 0; j < Lab3D.labObjs.Count; j++) {
			if (Lab3D.labObjs[j] == labObj) {
				continue;
			}
			if (labObj.showName == Lab3D.labObjs[j].showName) {
				nameNO++;
				labObj.showName = "台头镜" + (Lab3D.ObjNameNO + nameNO);
				j = -1;
			}
		}
		labObj.parentName = "";
		labObj.prefabName = "_TuTouJing2_LX_S";
		labObj.type = "_TuTouJing2_LX_S";
		labObj.iSelectOrder = 1;
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Orthographic cameras get limit type 0 and perspective cameras type 2; Update applies the
		// same choice again whenever the projection changes.
		if (UnityEngine.Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}
		// The allowed box sits inside the desktop bounds: 1.0 in from each x edge, 2.1 above the
		// bottom and 1.0 below the top in y, and 1.25 in from each z edge.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// floatDates[0] is the sphere offset along local x; with 0.18 the spheres sit at ±0.18 and
		// ±0.36, and the lens y scale becomes 1.46 - 0.54 = 0.92.
		labObj.floatDates.Add(0.18f);
		// optBoolDates index 0 drives GuangXin, 1 drives ZhuZhou, 2 drives spheres 0 and 1, and 3
		// drives spheres 2_0 and 2_1; the panel methods rely on this same order.
		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);
		// The *0 fields are the stored state; PreparObjDatasForRun copies them into x..dHeight and
		// onto the transform.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "删除";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "移动";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "TuTouJing_SD";
		// Added only after the name loop, so the loop never compares the record against itself.
		Lab3D.labObjs.Add(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start() {
		LabProgram.BL BL;
		// Must run first: it fills labObj.x..rz from the stored *0 values, which the variables
		// below take as their initial values.
		PreparObjDatasForRun();
		BL = new LabProgram.BL();
		// Each variable name is the unique showName plus a numbered suffix, giving separate names
		// for every instance of this object.
		BL.name = labObj.showName + "_3_PositionX";
		BL.strType = "";
		BL.strNote = "授权，设置物体的水平前后位置，取值-x到+x";
		BL.strInitValue = labObj.x.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
		BL = new LabProgram.BL();
		BL.name = labObj.showName + "_4_PositionY";
		BL.strType = "";
		BL.strNote = "授权，设置物体的左右位置，取值-y到+y";
		BL.strInitValue = labObj.y.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
		BL = new LabProgram.BL();
		BL.name = labObj.showName + "_5_PositionZ";
		BL.strType = "";
		BL.strNote = "授权，设置物体的上下位置，取值-z到+z";
		BL.strInitValue = labObj.z.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
		BL = new LabProgram.BL();
		BL.name = labObj.showName + "_6_EulerAngleX";
		BL.strType = "";
		BL.strNote = "授权，设置物体的上下翻转角度，取值-360到360";
		BL.strInitValue = labObj.rx.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
		BL = new LabProgram.BL();
		BL.name = labObj.showName + "_7_EulerAngleY";
		BL.strType = "";
		BL.strNote = "授权，设置物体的左右翻转角度，取值-360到360";
		BL.strInitValue = labObj.ry.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
		BL = new LabProgram.BL();
		BL.name = labObj.showName + "_8_EulerAngleZ";
		BL.strType = "";
		BL.strNote = "授权，设置物体的水平旋转角度，取值-360到360";
		BL.strInitValue = labObj.rz.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update() {
		// Runs before the limit handling and FixPosition, so x0..rz0 hold the transform as it was
		// before this frame's correction; scale is not copied back.
		DealObjDatasInUpdate_RuningAndPause();
		if (UnityEngine.Camera.main.orthographic) {
			// Is2D and Is3D both start true, so the first frame writes the current mode's limit
			// types. After that they act as a latch so the limit types are written only once
			// per camera change.
			if (Is2D) {
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		} else {
			if (Is3D) {
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		}
		// Position and velocity are fixed after any limit type change, so a projection switch
		// takes effect in the same frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void LateUpdate() {
		// A trigger press grabs a sphere by name alone and turns on its TCControler, which stays
		// on until a release branch below turns it off.
		if (ShowLine.TriggerPressedThisFrame) {
			if (ShowLine.UseObj != null) {
				if (ShowLine.UseObj.name == "JiaoDianSphere_0") {
					ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
					HitSphere_0 = true;
				} else if (ShowLine.UseObj.name == "JiaoDianSphere_2_0") {
					ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
					HitSphere_0_2 = true;
				} else if (ShowLine.UseObj.name == "JiaoDianSphere_1") {
					ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
					HitSphere_1 = true;
				} else if (ShowLine.UseObj.name == "JiaoDianSphere_2_1") {
					ShowLine.UseObj.GetComponent<TCControler>().enabled = true;
					HitSphere_1_2 = true;
				}
			}
		}
		if (Input.GetMouseButtonDown(0)) {
			if (ForRay.Obj_ForPlayercontroller != null) {
				if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1" || ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1") {
					// Sphere names repeat across instances, so the parent-name test ties a click
					// to this object's own spheres.
					if (ForRay.Obj_ForPlayercontroller.transform.parent.name == gameObject.name) {
						if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_0") {
							ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
							HitSphere_0 = true;
						} else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_0") {
							ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
							HitSphere_0_2 = true;
						} else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_1") {
							ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
							HitSphere_1 = true;
						} else if (ForRay.Obj_ForPlayercontroller.name == "JiaoDianSphere_2_1") {
							ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
							HitSphere_1_2 = true;
						}
					}
				}
			}
		}
		// The grabbed sphere is the source and the other three are derived from it: sphere 0 at
		// (0.15,0,0) puts 2_0 at (0.30,0,0), 1 at (-0.15,0,0) and 2_1 at (-0.30,0,0).
		if (HitSphere_0) {
			JiaoDianSphere_2_0.transform.localPosition = 2 * JiaoDianSphere_0.transform.localPosition;
			JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_0.transform.localPosition;
			JiaoDianSphere_2_1.transform.localPosition = -2 * JiaoDianSphere_0.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
			// Lens y scale is 1.46 - 3·JiaoJu: with JiaoJu 0.15 it is 1.01; it reaches zero near
			// JiaoJu 0.487 and turns negative beyond that.
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if (Input.GetMouseButtonUp(0)) {
				// A mouse release turns TCControler off on the object ForRay currently reports,
				// while a trigger release below turns it off on the dragged sphere itself.
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				// Each release stores the new focal length, sphere 0's local x, into
				// floatDates[0], and the next PreparObjDatasForRun rebuilds the spheres from it.
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			} else if (ShowLine.TriggerReleasedThisFrame) {
				JiaoDianSphere_0.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0 = false;
			}
		} else if (HitSphere_0_2) {
			// Dragging 2_0 halves its position for sphere 0: 2_0 at (0.40,0,0) gives 0 at
			// (0.20,0,0), 1 at (-0.20,0,0) and 2_1 at (-0.40,0,0).
			JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2;
			JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition / 2;
			JiaoDianSphere_2_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if (Input.GetMouseButtonUp(0)) {
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			} else if (ShowLine.TriggerReleasedThisFrame) {
				JiaoDianSphere_2_0.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_0_2 = false;
			}
		} else if (HitSphere_1) {
			// Dragging sphere 1 mirrors it onto sphere 0, so JiaoJu, measured from sphere 1, has
			// the same size as sphere 0's distance.
			JiaoDianSphere_2_1.transform.localPosition = 2 * JiaoDianSphere_1.transform.localPosition;
			JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_1.transform.localPosition;
			JiaoDianSphere_2_0.transform.localPosition = -2 * JiaoDianSphere_1.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if (Input.GetMouseButtonUp(0)) {
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				// The stored value is always sphere 0's x, the negative of sphere 1's x: sphere 1
				// at (-0.12,0,0) stores 0.12.
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			} else if (ShowLine.TriggerReleasedThisFrame) {
				JiaoDianSphere_1.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1 = false;
			}
		} else if (HitSphere_1_2) {
			// Dragging 2_1 halves and negates it for sphere 0: 2_1 at (-0.30,0,0) gives 1 at
			// (-0.15,0,0), 0 at (0.15,0,0) and 2_0 at (0.30,0,0).
			JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2;
			JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition / 2;
			JiaoDianSphere_2_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition;
			JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
			LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - JiaoJu * 3, 1);
			if (Input.GetMouseButtonUp(0)) {
				ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			} else if (ShowLine.TriggerReleasedThisFrame) {
				JiaoDianSphere_2_1.GetComponent<TCControler>().enabled = false;
				labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
				HitSphere_1_2 = false;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun() {
		// Resets the run values from the stored *0 values and writes them to the transform, so any
		// change since the last store is replaced.
		labObj.x = labObj.x0; labObj.y = labObj.y0; labObj.z = labObj.z0;
		labObj.rx = labObj.rx0; labObj.ry = labObj.ry0; labObj.rz = labObj.rz0;
		// The scale is written as (length, width, height), the way Awake stored y and z into
		// dWidth0 and dHeight0.
		labObj.dLength = labObj.dLength0; labObj.dHeight = labObj.dHeight0; labObj.dWidth = labObj.dWidth0;
		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Each pair of spheres shares one flag, so spheres 0 and 1 are always shown or hidden
		// together, and likewise 2_0 and 2_1.
		GuangXin.SetActive(labObj.optBoolDates[0]);
		ZhuZhou.SetActive(labObj.optBoolDates[1]);
		JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
		JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
		JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
		JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);
		LiXiangTuTouJing.transform.localScale = new Vector3(1, 1.46f - labObj.floatDates[0] * 3, 1);
		// Spheres are rebuilt on local x only, at ±f and ±2f, so any y or z offset left by a drag
		// is dropped here.
		JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
		JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0, 0);
		JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0] * 2, 0, 0);
		JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0] * 2, 0, 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause() {
		// Only position and rotation are stored back; the stored scale keeps its Awake value and
		// is reapplied on every PreparObjDatasForRun.
		labObj.x0 = gameObject.transform.position.x; labObj.y0 = gameObject.transform.position.y; labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x; labObj.ry0 = gameObject.transform.eulerAngles.y; labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel() {
		PropertySet PropertySet;
		// The list is shared through Lab3D and cleared first, so it holds exactly the 16 rows
		// below, in the order ApplyPropertyPanel reads them.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		PropertySet = new PropertySet();
		PropertySet.strName = ""; PropertySet.strCenter = "物体属性 (物体：若离开了此界面请重选)"; PropertySet.strType = "title";
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strName = ""; PropertySet.strEnd = ""; PropertySet.strType = "choice"; PropertySet.strPlaceholder = "";
		PropertySet.strProperty = labObj.showName;
		PropertySet.isStrCannotEmpty = true; PropertySet.isNameOrder = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strName = "光谱宽度"; PropertySet.strEnd = ""; PropertySet.strType = "double"; PropertySet.strPlaceholder = "";
		// Rounded to two decimals through a string: 0.183 is shown as 0.18; the panel accepts 0.05
		// to 0.2, both ends included.
		PropertySet.dProperty = double.Parse((labObj.floatDates[0]).ToString("F2"));
		PropertySet.dmax = 0.2f; PropertySet.dmin = 0.05f;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "0-1"; PropertySet.strName = "开启辉光";
		PropertySet.strEnd = ""; PropertySet.bProperty = labObj.optBoolDates[0];
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "0-1"; PropertySet.strName = "准直棒";
		PropertySet.strEnd = ""; PropertySet.bProperty = labObj.optBoolDates[1];
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "0-1"; PropertySet.strName = "显示接收球";
		PropertySet.strEnd = ""; PropertySet.bProperty = labObj.optBoolDates[2];
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "0-1"; PropertySet.strName = "显示出射球";
		PropertySet.strEnd = ""; PropertySet.bProperty = labObj.optBoolDates[3];
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "space";
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strName = ""; PropertySet.strCenter = "9位坐标参数"; PropertySet.strType = "title";
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "x坐标"; PropertySet.strPlaceholder = "";
		// Shows the stored position, not the run value, formatted with Lab3D.strNumberRule; x is
		// limited to -1..1, y to 0..1 and z to -0.75..0.75.
		PropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = "米  轴线10"; PropertySet.dmax = 1; PropertySet.dmin = -1;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "y坐标"; PropertySet.strPlaceholder = "";
		PropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = "米  轴线10"; PropertySet.dmax = 1; PropertySet.dmin = 0;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "z坐标"; PropertySet.strPlaceholder = "";
		PropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = "米  轴线10"; PropertySet.dmax = 0.75; PropertySet.dmin = -0.75;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strName = ""; PropertySet.strCenter = "3维物体的欧拉转角参数"; PropertySet.strType = "title";
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "旋转角度x"; PropertySet.strPlaceholder = "";
		// Each rotation row shows the stored Euler angle and accepts -360 to 360 inclusive.
		PropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = ""; PropertySet.dmax = 360; PropertySet.dmin = -360;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "旋转角度y"; PropertySet.strPlaceholder = "";
		PropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = ""; PropertySet.dmax = 360; PropertySet.dmin = -360;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
		PropertySet = new PropertySet();
		PropertySet.strType = "double"; PropertySet.strName = "旋转角度z"; PropertySet.strPlaceholder = "";
		PropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		PropertySet.strEnd = ""; PropertySet.dmax = 360; PropertySet.dmin = -360;
		PropertySet.isStrCannotEmpty = true; PropertySet.isdMinMax = true; PropertySet.isdmaxInclude = true; PropertySet.isdminInclude = true;
		Lab3D.propertySets.Add(PropertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel() {
		// count walks the rows in the order SetPropertyPanel added them; the bare increments skip
		// the title and space rows at indices 0, 7, 8 and 12, so adding or moving a row in one
		// method needs the same change in the other.
		int count = 0;
		count++;
		labObj.showName = Lab3D.propertySets[count++].strProperty;
		// The panel value becomes the new sphere offset, which PreparObjDatasForRun below uses to
		// rebuild the four spheres and the lens scale.
		labObj.floatDates[0] = (float)Lab3D.propertySets[count++].dProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[count++].bProperty;
		labObj.optBoolDates[1] = Lab3D.propertySets[count++].bProperty;
		labObj.optBoolDates[2] = Lab3D.propertySets[count++].bProperty;
		labObj.optBoolDates[3] = Lab3D.propertySets[count++].bProperty;
		count++;
		count++;
		labObj.x0 = Lab3D.propertySets[count++].dProperty;
		labObj.y0 = Lab3D.propertySets[count++].dProperty;
		labObj.z0 = Lab3D.propertySets[count++].dProperty;
		count++;
		labObj.rx0 = Lab3D.propertySets[count++].dProperty;
		labObj.ry0 = Lab3D.propertySets[count++].dProperty;
		labObj.rz0 = Lab3D.propertySets[count++].dProperty;
		// Pushes the edited values onto the transform and children; the next Update then copies
		// the new transform back into x0..rz0.
		PreparObjDatasForRun();
	}
}
