/*
 * A MonoBehaviour that registers a green light object in Lab3D.labObjs during Awake. The
 * registration gives it a unique showName, position limits taken from the desk bounds, and a
 * two-entry menu. Start moves the object back to its stored starting values and appends six
 * LabProgram.BLs entries built from them. Each Update copies the live transform into those
 * starting values, switches the position limits when the camera projection changes, and raycasts
 * along the negative right axis of dianTongRay. When the ray hits one of two named colliders,
 * FanSheLit bounces the beam and places spot lights in SportLit, and any lights left over from
 * earlier frames are destroyed. SetPropertyPanel and ApplyPropertyPanel write and read a fixed row
 * layout in Lab3D.propertySets, so the two must keep the same row order.
 */
using System;
using UnityEngine;
using JLSGUbWRWlHBPFk832;

public class _ShouDianTong_green_S : MonoBehaviour
{
	public static bool HitBool;

	/// <summary>
	/// The beam starts at this object's position and runs along its negative right axis, both in
	/// Update and on the first reflection pass.
	/// </summary>
	public GameObject dianTongRay;

	/// <summary>
	/// PreparObjDatasForRun sets this light's color and intensity from colorDates[0]. The first
	/// spot light copies its color and takes its intensity and spot angle from it.
	/// </summary>
	public Light beamLight;

	/// <summary>
	/// DengPao and GuangZhu are child objects found by name prefix in Awake. PreparObjDatasForRun
	/// recolors their renderers, so both lookups must succeed before Start runs.
	/// </summary>
	private GameObject DengPao;

	private GameObject GuangZhu;

	private Ray ray;

	private RaycastHit hit;

	private LayerMask mask;

	/// <summary>
	/// Holds up to 20 spot lights, one per reflection, in the order they are hit; the length caps
	/// the loop in FanSheLit.
	/// </summary>
	private GameObject[] SportLit = new GameObject[20];

	/// <summary>
	/// The number of spot lights placed this frame. It is reset to 0 only when the Update raycast
	/// hits something, so after a miss it keeps the previous frame's count.
	/// </summary>
	private int NamNumber;

	/// <summary>
	/// The highest light count reached so far. Update never lowers it and destroys slots from here
	/// down to NamNumber.
	/// </summary>
	private int NamNymberEnd;

	public int nReflections;

	private float angle;

	private Vector3 inDirection;

	private Vector3 Hit_Point;

	private Vector3 Ray_star;

	/// <summary>
	/// A running average of segment lengths, lowered from each light's intensity and added to its
	/// spot angle.
	/// </summary>
	private float Distance;

	private bool Is2D = true;

	private bool Is3D = true;

	/// <summary>
	/// The record shared with Lab3D. Every method here reads or writes it.
	/// </summary>
	private LabObjectOptics labObj;

	private void Awake()
	{
		DengPao = Lab3D.GetChildGameObjectStartsWith(base.gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29756));
		GuangZhu = Lab3D.GetChildGameObjectStartsWith(base.gameObject, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29772));
		labObj = new LabObjectOptics();
		labObj.gmeObj = base.gameObject;
		// ObjNameNO is read and then incremented, so showName below starts from the new value. For
		// example, with ObjNameNO at 5 the object name ends in 5, ObjNameNO becomes 6, and
		// showName first tries 6.
		base.gameObject.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30176) + Lab3D.ObjNameNO++;
		labObj.name = base.gameObject.name;
		int nameOffset = 0;
		labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30220) + (Lab3D.ObjNameNO + nameOffset);
		// On any clash with another object's showName, the offset grows and the scan restarts from
		// index 0 because i is set to -1. For example, if 6 and 7 are taken, it tries 6, then 7,
		// and settles on 8. labObj is added to the list only at the end of Awake, so only other
		// objects are compared.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameOffset++;
				labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30220) + (Lab3D.ObjNameNO + nameOffset);
				i = -1;
			}
		}
		labObj.parentName = string.Empty;
		labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30234);
		labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30292);
		labObj.iSelectOrder = 1;
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// An orthographic camera leaves the position free, and a perspective camera limits it to
		// the desk box. Update keeps this in step after the first frame.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = Lab3D.LimitType.Free;
			labObj.limitPYType = Lab3D.LimitType.Free;
			labObj.limitPZType = Lab3D.LimitType.Free;
		}
		else
		{
			labObj.limitPXType = Lab3D.LimitType.Limited;
			labObj.limitPYType = Lab3D.LimitType.Limited;
			labObj.limitPZType = Lab3D.LimitType.Limited;
		}
		// The limit box is the desk bounds shrunk by 1 on both x sides, by 2 at the bottom and 1
		// at the top on y, and by 1.25 on both z sides.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = Lab3D.LimitType.Free;
		labObj.limitEYType = Lab3D.LimitType.Free;
		labObj.limitEZType = Lab3D.LimitType.Free;
		// The three-argument Color constructor sets alpha to 1, so PreparObjDatasForRun gives
		// beamLight an intensity of 1 × 3 = 3. This single entry is read by index 0 everywhere in
		// this class.
		labObj.colorDates.Add(new Color(0f, 1f, 0f));
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		// Scale x is stored as length, y as width and z as height.
		labObj.dLength0 = base.gameObject.transform.localScale.x;
		labObj.dWidth0 = base.gameObject.transform.localScale.y;
		labObj.dHeight0 = base.gameObject.transform.localScale.z;
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// iCount matches the length of both arrays, and both entries are given state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18184);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18274);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18362);
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		// Resets the transform before the entries below are built, so their initial values are the
		// stored starting values. The entries are added in a fixed order: x, y, z, rx, ry, rz.
		PreparObjDatasForRun();
		LabProgram.BL bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18492);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18500);
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18514);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18522);
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18536);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18544);
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18558);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18574);
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18590);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18606);
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18622);
		bl.strType = string.Empty;
		bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18638);
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	private void Update()
	{
		// Runs every frame, so wherever the object is moved becomes its new reset point.
		DealObjDatasInUpdate_RuningAndPause();
		// Is2D and Is3D both start true, so the branch for the current projection runs on the first
		// frame. After that they swap on each projection change, so the limit types are
		// written only when the projection flips.
		if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = Lab3D.LimitType.Limited;
			labObj.limitPYType = Lab3D.LimitType.Limited;
			labObj.limitPZType = Lab3D.LimitType.Limited;
			Is3D = false;
			Is2D = true;
		}
		else if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = Lab3D.LimitType.Free;
			labObj.limitPYType = Lab3D.LimitType.Free;
			labObj.limitPZType = Lab3D.LimitType.Free;
			Is3D = true;
			Is2D = false;
		}
		// Called after the limit types are updated, so the current projection's limits apply.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
		// The value 4 selects layer 2, and the shift adds one named layer. Raycast receives the
		// inverse, so both layers are skipped.
		mask = 4 | 1 << LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29956));
		if (Physics.Raycast(ray, out hit, 1000f, ~mask.value))
		{
			NamNumber = 0;
			// Either collider name starts FanSheLit, but its first pass only acts on the first
			// name. A hit on the second name therefore places no light, NamNumber stays 0, and
			// every earlier light is destroyed below.
			if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026) || hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23042))
			{
				FanSheLit();
			}
		}
		if (NamNymberEnd < NamNumber)
		{
			NamNymberEnd = NamNumber;
		}
		// Destroys the slots from NamNymberEnd - 1 down to NamNumber. For example, with an end of
		// 5 and a count of 2, it destroys indices 4, 3 and 2.
		for (int lightCount = NamNymberEnd; lightCount > NamNumber; lightCount--)
		{
			Destroy(SportLit[lightCount - 1]);
		}
	}

	/// <summary>
	/// Casts the beam through a chain of mirror hits and places one spot light per hit.
	/// nReflections grows by one after each hit, so the loop runs until a raycast misses or strikes
	/// something other than the mirror, or all 20 slots in SportLit are filled. Index 0 reuses the
	/// hit from Update; later passes cast again from the last hit point.
	/// </summary>
	public void FanSheLit()
	{
		nReflections = 1;
		for (int pass = 0; pass < nReflections && NamNumber < SportLit.Length; pass++)
		{
			if (pass == 0)
			{
				if (hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026))
				{
					// The first segment counts half its length. For example, a hit 4 units away
					// gives a Distance of 2.
					Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2f;
					Vector3 incoming = hit.point - dianTongRay.transform.position;
					// Angle is the angle between the incoming direction and the normal, minus 90.
					// Rotating the incoming direction toward the normal by twice that mirrors it
					// about the surface. For example, 135° gives 45 and a 90° turn, and a head-on
					// 180° gives a 180° turn straight back. A maxMagnitudeDelta of 0 keeps the
					// vector's length.
					angle = Vector3.Angle(incoming, hit.normal) - 90f;
					inDirection = Vector3.RotateTowards(incoming, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
					Ray_star = hit.point;
					Hit_Point = hit.point;
					ray = new Ray(Ray_star, inDirection);
					// Reuses a light found by object name, suffix and index, or loads and names a
					// new one. Named this way, the same light is found again next frame instead of
					// a new one being created.
					SportLit[NamNumber] = GameObject.Find(base.gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29974) + NamNumber);
					if (SportLit[NamNumber] == null)
					{
						SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29992)));
						SportLit[NamNumber].name = base.gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29974) + NamNumber;
					}
					SportLit[NamNumber].transform.position = Ray_star;
					// Aims the spot one unit along the reflected ray, so it points along the
					// outgoing beam.
					SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
					SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
					// With a beam intensity of 3 and a Distance of 1, the light gets intensity 2
					// and a spot angle of beamLight.spotAngle plus 31.
					SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
					SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30f;
					NamNumber++;
					// Raising the bound by one lets the loop run another pass. Without it the
					// chain stops after this light.
					nReflections++;
				}
			}
			else if (Physics.Raycast(ray, out hit, 1000f, ~mask.value) && hit.collider.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23026))
			{
				// Averages the previous Distance with the new segment. For example, a Distance of
				// 2 and a 6-unit segment give (2 + 6) / 2 = 4.
				Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2f;
				MonoBehaviour.print(Distance);
				angle = Vector3.Angle(inDirection, hit.normal) - 90f;
				inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2f * angle * Mathf.Deg2Rad, 0f);
				Ray_star = hit.point;
				Hit_Point = hit.point;
				ray = new Ray(Ray_star, inDirection);
				SportLit[NamNumber] = GameObject.Find(base.gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29974) + NamNumber);
				if (SportLit[NamNumber] == null)
				{
					SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29992)));
					SportLit[NamNumber].name = base.gameObject.name + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29974) + NamNumber;
				}
				SportLit[NamNumber].transform.position = Ray_star;
				SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
				SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
				// Each later light is based on the one before it, losing Distance in intensity and
				// widening by 30 × Distance. Index NamNumber - 1 always exists here, because a
				// pass after the first runs only after the first pass placed a light.
				SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
				SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30f;
				NamNumber++;
				nReflections++;
			}
		}
	}

	/// <summary>
	/// Copies the stored starting values into the live fields and back onto the transform. Scale
	/// uses length for x, width for y and height for z, matching how Awake stored the y scale as
	/// width and the z scale as height.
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
		// Writes the live fields straight back to the transform, so edits from ApplyPropertyPanel
		// show at once.
		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
		GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
		beamLight.color = labObj.colorDates[0];
		// With alpha at 1, as set in Awake, the intensity is 3.
		beamLight.intensity = labObj.colorDates[0].a * 3f;
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Only position and rotation are copied back. The scale starting values keep what Awake
		// stored.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
	}

	private void SetPropertyPanel()
	{
		// Clears the shared list and rebuilds 18 rows in a fixed order. ApplyPropertyPanel reads
		// rows 1 and 2, 9 to 11, and 13 to 15 by index, so adding, removing or reordering rows
		// here changes what it reads.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18766);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18786);
		propertySet.strEnd = string.Empty;
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12324);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22722);
		propertySet.strEnd = string.Empty;
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12482);
		propertySet.colProperty = labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18880);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18900);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		// The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
		// rounded to that format. Limits are inclusive: x from -1 to 1, y from 0 to 1, z from
		// -0.75 to 0.75.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18922);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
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
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18938);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18916);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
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
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18954);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// Each rotation row accepts -360 to 360 inclusive.
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18994);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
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
		propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18988);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12354);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12310);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22840);
		propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10570);
		Lab3D.propertySets.Add(propertySet);
	}

	private void ApplyPropertyPanel()
	{
		// Row 0 is a header, row 1 the name and row 2 the color. The jump of 6 skips rows 3 to 8
		// and lands on x at row 9, and row 12 is skipped before rx at row 13.
		int row = 0;
		row++;
		labObj.showName = Lab3D.propertySets[row++].strProperty;
		labObj.colorDates[0] = Lab3D.propertySets[row++].colProperty;
		row += 6;
		labObj.x0 = Lab3D.propertySets[row++].dProperty;
		labObj.y0 = Lab3D.propertySets[row++].dProperty;
		labObj.z0 = Lab3D.propertySets[row++].dProperty;
		row++;
		labObj.rx0 = Lab3D.propertySets[row++].dProperty;
		labObj.ry0 = Lab3D.propertySets[row++].dProperty;
		labObj.rz0 = Lab3D.propertySets[row++].dProperty;
		// Applies the edited values to the transform, child colors and beamLight right away.
		PreparObjDatasForRun();
	}
}
