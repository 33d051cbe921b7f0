/*
 * Keeps a lab object with two movable end points in step with its stored record. Awake finds the
 * child objects, builds a LabObjectOptics entry and adds it to Lab3D.labObjs; the entry holds a
 * unique display name, movement limits, both end positions and a two-item menu. Start restores the
 * transform from that record and registers six position and rotation values in LabProgram.BLs.
 * Each frame, Update copies the transform and both end points back into the record. LateUpdate
 * starts a drag when an end point is clicked or hit by a VR trigger, then keeps moving the marker
 * children to the ends and re-aiming the collider children.
 */
using UnityEngine;

public class _GuangQian_S : MonoBehaviour
{
	private GameObject MainCam;

	private GameObject Point_1;

	private GameObject Point_2;

	private GameObject HCC;

	private GameObject HCC_Marker1;

	private GameObject HCC_Marker2;

	private GameObject BC;

	private GameObject BC_Marker1;

	private GameObject BC_Marker2;

	private GameObject Xin;

	private GameObject Xin_Marker1;

	private GameObject Xin_Marker2;

	private GameObject Xin_L;

	private GameObject Xin_R;

	private GameObject ForSelect;

	private GameObject ForSelect_Mak1;

	private GameObject ForSelect_Mak2;

	private GameObject XinText;

	private GameObject BaoCenText;

	private GameObject HCCText;

	private GameObject Select_1;

	private GameObject Select_2;

	private GameObject Select_3;

	/// <summary>
	/// Timer for drag updates, in seconds. LateUpdate adds deltaTime to it while setGuangQian is
	/// set, and resets it to 0 each time the value passes 0.05.
	/// </summary>
	private float A = 0f;

	/// <summary>
	/// Set by a mouse press or VR trigger press while an end point is on the checked layer. Cleared
	/// only in the release branch of LateUpdate.
	/// </summary>
	private bool setGuangQian = false;

	private bool Is2D = true;

	private bool Is3D = true;

	private LabObjectOptics labObj;

	private void Awake()
	{
		// The camera found here is used only to turn the three text children toward the viewer in
		// LateUpdate. Every child lookup below must run before the two end point positions are
		// read further down in Awake.
		MainCam = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1856));
		HCC = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25534));
		HCC_Marker1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25564));
		HCC_Marker2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25610));
		BC = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20478));
		BC_Marker1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25656));
		BC_Marker2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25690));
		Xin = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026));
		Xin_Marker1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25724));
		Xin_Marker2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25752));
		ForSelect = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17610));
		ForSelect_Mak1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25780));
		ForSelect_Mak2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25818));
		Point_1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25856));
		Point_2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25874));
		Xin_L = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25892));
		Xin_R = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25906));
		XinText = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25920));
		BaoCenText = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25938));
		HCCText = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25962));
		Select_1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25980));
		Select_2 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26000));
		Select_3 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26020));
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// ObjNameNO is read, then incremented, so the two names differ. If ObjNameNO is 3, the
		// GameObject name ends in 3 and ObjNameNO becomes 4. The showName on the next line then
		// ends in 4.
		base.gameObject.name = $"{JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26040)}{Lab3D.ObjNameNO++}";
		labObj.name = base.gameObject.name;
		int clashCount = 0;
		labObj.showName = $"{JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26064)}{Lab3D.ObjNameNO + clashCount}";
		// Each clash raises the suffix and resets i to 0, so the new name is checked against every
		// entry again. If suffixes 4 and 5 are both taken, the name settles on 6. labObj is added
		// to the list only at the end of Awake, so this loop compares it only with other objects.
		int i = 0;
		while (i < Lab3D.labObjs.Count)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				clashCount++;
				labObj.showName = $"{JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26064)}{Lab3D.ObjNameNO + clashCount}";
				i = 0;
			}
			else
			{
				i++;
			}
		}
		labObj.parentName = string.Empty;
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26072);
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26112);
		labObj.iSelectOrder = 0;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Limit type 0 is used for an orthographic camera and 2 for a perspective one. Update
		// rewrites these values whenever the projection changes later.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}
		// The allowed box is the desktop bounds pulled inward by 1 on x, 2 at the bottom and 1 at
		// the top on y, and 1.25 on z. Example: with desktopMin (-5, 0, -3), the minimum is (-4,
		// 2, -1.75).
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// Index 0 holds Point_1 and index 1 holds Point_2. PreparObjDatasForRun and
		// DealObjDatasInUpdate_RuningAndPause both rely on this order and on both entries
		// existing.
		labObj.vector3Dates.Add(Point_1.transform.position);
		labObj.vector3Dates.Add(Point_2.transform.position);
		// These 0 values are the stored state. Start's call to PreparObjDatasForRun turns them
		// into the run values x, y, z and rx, ry, rz.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dWidth0 = base.gameObject.transform.localScale.y;
		labObj.dHeight0 = base.gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		// iCount, strMenu and iMenuState all have length 2, and each index pairs a label with a
		// state. Both entries start in state 2.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		// This call must run first, because it fills labObj.x through rz from the 0 values that
		// the registrations below read.
		PreparObjDatasForRun();
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		// Each of the six entries is named showName plus a suffix. Its current value starts equal
		// to its initial value, written with the default ToString formatting.
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	private void Update()
	{
		// The 0 values are refreshed from the transform at the start of every frame. A later
		// PreparObjDatasForRun therefore restores the latest pose, not the one from Awake.
		DealObjDatasInUpdate_RuningAndPause();
		// Is2D and Is3D both start true, so the branch for the current projection runs on the first
		// frame; each branch then flips them so the limits are rewritten only once per camera mode
		// change.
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
		// Runs every frame after the limit types are updated, so the current limits apply to this
		// frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	private void LateUpdate()
	{
		// Both checks compare against the same named layer. A drag starts if either end point is
		// on that layer and there is a VR trigger press with ShowLine.UseObj set, or a left mouse
		// press.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null && (Point_1.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)) || Point_2.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))))
		{
			setGuangQian = true;
		}
		if (Input.GetMouseButtonDown(0) && (Point_1.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)) || Point_2.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))))
		{
			setGuangQian = true;
		}
		if (setGuangQian)
		{
			// The 0.05 threshold throttles marker updates. With a steady deltaTime of 0.02, A goes
			// 0.02, 0.04, 0.06, so the update runs on every third frame.
			A += Time.deltaTime;
			if (A > 0.05f)
			{
				SetGuangQianWangQu();
				A = 0f;
			}
		}
		// A mouse release always ends the drag. A trigger release ends it only when
		// CameraMain_S.IsVR is true. The final SetGuangQianWangQu call leaves the markers at the
		// exact release position, whatever A held.
		if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && (Point_1.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)) || Point_2.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306))))
		{
			SetGuangQianWangQu();
			setGuangQian = false;
		}
		// Point_1 takes precedence: if both points are on the layer, only SetCollider_Point_1
		// runs. This runs every frame a point is on the layer, not only during a drag.
		if (Point_1.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
		{
			SetCollider_Point_1();
		}
		else if (Point_2.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
		{
			SetCollider_Point_2();
		}
		// LookAt turns each text's forward axis toward the camera position every frame, so the
		// labels stay facing the viewer as the camera moves.
		XinText.transform.LookAt(MainCam.transform.position);
		BaoCenText.transform.LookAt(MainCam.transform.position);
		HCCText.transform.LookAt(MainCam.transform.position);
	}

	/// <summary>
	/// Restores the run state from the stored 0 values, then repositions the ends and rebuilds
	/// markers and colliders. localScale y and z take dWidth and dHeight, as Awake stored
	/// dWidth0 from y and dHeight0 from z.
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
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// The end points are set in world space after the parent's position, rotation and scale.
		// Changing the parent therefore does not move them away from their stored positions.
		Point_1.transform.position = labObj.vector3Dates[0];
		Point_2.transform.position = labObj.vector3Dates[1];
		// The markers are rebuilt first, then both collider updates run, so the Xin_L and Xin_R
		// children are aimed as well.
		SetGuangQianWangQu();
		SetCollider_Point_1();
		SetCollider_Point_2();
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Scale is not copied back here, so dLength0, dWidth0 and dHeight0 keep the values set in
		// Awake unless other code changes them.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		// Both entries must already exist. Awake adds them before this method can run.
		labObj.vector3Dates[0] = Point_1.transform.position;
		labObj.vector3Dates[1] = Point_2.transform.position;
	}

	private void SetPropertyPanel()
	{
		// ApplyPropertyPanel reads this list by position, so entries must stay in this order. The
		// order is: 0 heading, 1 name, 2 divider, 3 heading, 4-6 position, 7 heading, 8-10
		// rotation.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		propertySet.strEnd = string.Empty;
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		// Formatting with Lab3D.strNumberRule and parsing the result back gives the panel a
		// rounded copy of x0. The value stored on labObj stays unchanged.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// The panel accepts x in [-1, 1], y in [0, 1] and z in [-0.75, 0.75], all inclusive, and
		// each rotation in [-360, 360]. The values edited are the 0 values, not the run values.
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	private void ApplyPropertyPanel()
	{
		// Headings and dividers are skipped by incrementing index, which matches the order in
		// SetPropertyPanel. Entry 1 is the name, 4-6 are position and 8-10 are rotation.
		int index = 0;
		index++;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		index++;
		index++;
		labObj.x0 = Lab3D.propertySets[index++].dProperty;
		labObj.y0 = Lab3D.propertySets[index++].dProperty;
		labObj.z0 = Lab3D.propertySets[index++].dProperty;
		index++;
		labObj.rx0 = Lab3D.propertySets[index++].dProperty;
		labObj.ry0 = Lab3D.propertySets[index++].dProperty;
		labObj.rz0 = Lab3D.propertySets[index++].dProperty;
		// Copying the edited 0 values into the run state and the transform makes the panel's
		// changes visible at once.
		PreparObjDatasForRun();
	}

	public void SetGuangQianWangQu()
	{
		// Each of the four marker pairs sends its 1 marker to Point_1 and its 2 marker to Point_2.
		// Together they stretch the visible parts between the two ends.
		HCC_Marker1.transform.position = Point_1.transform.position;
		BC_Marker1.transform.position = Point_1.transform.position;
		Xin_Marker1.transform.position = Point_1.transform.position;
		ForSelect_Mak1.transform.position = Point_1.transform.position;
		HCC_Marker2.transform.position = Point_2.transform.position;
		BC_Marker2.transform.position = Point_2.transform.position;
		Xin_Marker2.transform.position = Point_2.transform.position;
		ForSelect_Mak2.transform.position = Point_2.transform.position;
	}

	public void SetCollider_Point_1()
	{
		// The two collider methods differ only in which end child is aimed: Xin_L toward Point_1
		// here, Xin_R toward Point_2 in the other method.
		Xin_L.transform.LookAt(Point_1.transform.position);
		Select_1.transform.LookAt(Point_1.transform.position);
		// Select_2 is moved to Point_1 before it is aimed, so its facing is measured from Point_1
		// toward Point_2.
		Select_2.transform.position = Point_1.transform.position;
		Select_2.transform.LookAt(Point_2.transform.position);
		Select_3.transform.LookAt(Point_2.transform.position);
	}

	public void SetCollider_Point_2()
	{
		// The three Select children are handled exactly as in SetCollider_Point_1, so either call
		// leaves them in the same pose.
		Xin_R.transform.LookAt(Point_2.transform.position);
		Select_1.transform.LookAt(Point_1.transform.position);
		Select_2.transform.position = Point_1.transform.position;
		Select_2.transform.LookAt(Point_2.transform.position);
		Select_3.transform.LookAt(Point_2.transform.position);
	}
}
