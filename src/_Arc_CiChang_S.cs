/*
 * Awake builds a LabObjectNewton record for this GameObject and registers it in the shared
 * Lab3D.labObjs list. It renames the GameObject from the global Lab3D.ObjNameNO counter, then
 * searches for a display name that no registered object already uses. It then fills in defaults:
 * the starting transform, zeroed limit types, material settings, scaled dimensions, an angle
 * range, one vector and the colour, bool and float data lists. It also sets up a two-entry menu.
 * The other fields hold edge line renderers, mesh filters and cached previous values, and Awake
 * does not touch them.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class _Arc_CiChang_S : MonoBehaviour
{
	public LabObjectNewton labObj;

	private Vector3 oldGmeBodyScale;

	public GameObject gmeBody;

	public GameObject gmeEdgeArc_Front_R;

	public GameObject gmeEdgeArc_Back_R;

	public GameObject gmeEdgeArc_Front_r;

	public GameObject gmeEdgeArc_Back_r;

	public GameObject gmeEdgeStartXY_Front;

	public GameObject gmeEdgeStartXY_Back;

	public GameObject gmeEdgeEndXY_Front;

	public GameObject gmeEdgeEndXY_Back;

	public GameObject gmeEdgeStartZ_R;

	public GameObject gmeEdgeStartZ_r;

	public GameObject gmeEdgeEndZ_R;

	public GameObject gmeEdgeEndZ_r;

	public LineRenderer lineRenderEdgeArc_Front_R;

	public LineRenderer lineRenderEdgeArc_Back_R;

	public LineRenderer lineRenderEdgeArc_Front_r;

	public LineRenderer lineRenderEdgeArc_Back_r;

	public LineRenderer lineRenderEdgeStartXY_Front;

	public LineRenderer lineRenderEdgeStartXY_Back;

	public LineRenderer lineRenderEdgeEndXY_Front;

	public LineRenderer lineRenderEdgeEndXY_Back;

	public LineRenderer lineRenderEdgeStartZ_R;

	public LineRenderer lineRenderEdgeStartZ_r;

	public LineRenderer lineRenderEdgeEndZ_R;

	public LineRenderer lineRenderEdgeEndZ_r;

	public GameObject gmeTest_R;

	public GameObject gmeTest_r;

	public GameObject gmeTest_Front;

	public GameObject gmeTest_Back;

	public GameObject gmeTest_Start;

	public GameObject gmeTest_End;

	public GameObject gmeCube;

	public MeshFilter meshFilterTest_R;

	public MeshFilter meshFilterTest_r;

	public MeshFilter meshFilterTest_Front;

	public MeshFilter meshFilterTest_Back;

	public MeshFilter meshFilterTest_Start;

	public MeshFilter meshFilterTest_End;

	public MeshFilter meshFilter_HL_Test_R;

	public MeshFilter meshFilter_HL_Test_r;

	public MeshFilter meshFilter_HL_Test_Front;

	public MeshFilter meshFilter_HL_Test_Back;

	public MeshFilter meshFilter_HL_Test_Start;

	public MeshFilter meshFilter_HL_Test_End;

	public bool isNeedRefreshArrow;

	public List<GameObject> gmeArrows;

	private double oldNewtonScale;

	private Vector3 VecOldScale;

	private Vector3 vctOldPosition;

	private Vector3 vctOldEulerAngles;

	private double fOldLength;

	private double fOldR;

	private double fOldWidth;

	private double fOldDegLeft;

	private double fOldDegRight;

	private Vector3 dOldNewtonVector;

	private bool bOldVisible;

	private Vector3 _VecOldScale;

	private Vector3 VecdNewtonVector;

	private Color colOld;

	private float fOldFloatDates0;

	private bool bOldboolDates0;

	private bool bOldboolDates1;

	private bool bOldboolDates2;

	private double _fOldLength;

	private double _fOldR;

	private double _fOldWidth;

	private double _fOldDegLeft;

	private double _fOldDegRight;

	private float xLeft;

	private float yLeft;

	private float xRight;

	private float yRight;

	private float xTop;

	private float yTop;

	private float fR;

	private float fr;

	private float fStartDeg;

	private float fEndDeg;

	private float fWidth;

	private float fStartR_x;

	private float fStartR_y;

	private float fStartr_x;

	private float fStartr_y;

	private float fEndR_x;

	private float fEndR_y;

	private float fEndr_x;

	private float fEndr_y;

	private void Awake()
	{
		// Any labObj assigned in the Inspector is replaced here by a new record.
		labObj = new LabObjectNewton();
		labObj.gmeObj = base.gameObject;
		((Object)base.gameObject).name = RingUtils.Sun(27014) + Lab3D.ObjNameNO++;
		// This copies the name after the rename, so the record and the GameObject share one name.
		labObj.name = base.gameObject.name;
		// clashCount offsets the display number past names already taken; it starts at zero so the first
		// try matches the object name's number.
		int clashCount = 0;
		// ObjNameNO - 1 recovers the number used in the object name. In the example, the counter
		// is now 6, so the display number is 5 again.
		labObj.showName = RingUtils.Sun(27044) + (Lab3D.ObjNameNO - 1 + clashCount);
		// Resolves showName collisions: on a clash clashCount grows and i resets to -1 so the scan
		// restarts from the first object, since the new name may match one already passed.
		// Example: counter gives 5, "…5" and "…6" exist, so the name settles on "…7".
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			// Skips the record itself. Because the record is only added to labObjs at the end of
			// Awake, the list scanned here holds other objects only.
			if (Lab3D.labObjs[i] == labObj)
			{
				continue;
			}
			if (labObj.showName == Lab3D.labObjs[i].showName)
			{
				clashCount++;
				labObj.showName = RingUtils.Sun(27044) + (Lab3D.ObjNameNO - 1 + clashCount);
				i = -1;
			}
		}
		labObj.parentName = "";
		labObj.prefabName = RingUtils.Sun(27056);
		labObj.type = RingUtils.Sun(27158);
		labObj.iNewtonType = 903;
		labObj.iSelectOrder = 2;
		// Snapshots the transform as it stands at Awake, as the object's initial position,
		// rotation and scale.
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;
		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;
		labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
		labObj.fMetallic = 0f;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = string.Empty;
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0f;
		labObj.colEmission = new Color(0f, 0f, 0f);
		labObj.fEmissionLevel = 0f;
		labObj.InitNewtonObject(base.gameObject);
		// Length, radius and width are multiplied by NewtonCommon.dScale, but the two angles are
		// not. For example, with dScale 2 the values become 6, 2 and 8, while the angles stay 30
		// and 150.
		labObj.dLength0 = 3.0 * NewtonCommon.dScale;
		labObj.dR0 = 1.0 * NewtonCommon.dScale;
		labObj.dWidth0 = 4.0 * NewtonCommon.dScale;
		labObj.dLeftDeg0 = 30.0;
		labObj.dRightDeg0 = 150.0;
		// The same starting vector is added to both the initial list and the current list. Vector3
		// is a struct, so each list holds its own copy.
		labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 10f));
		labObj.dNewtonVector.Add(new Vector3(0f, 0f, 10f));
		labObj.colorDates.Add(new Color(0.2509804f, 1f, 0.5019608f));
		labObj.boolDates.Add(true);
		labObj.boolDates.Add(true);
		labObj.boolDates.Add(true);
		labObj.floatDates.Add(1.2f);
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		// iCount must agree with the lengths of strMenu and iMenuState, which are both sized 2
		// here.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = RingUtils.Sun(10290);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = RingUtils.Sun(10380);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = RingUtils.Sun(27184);
		// Registration happens last, so the name search above compares only against objects that
		// were already registered.
		Lab3D.labObjs.Add(labObj);
	}
}
