/*
 * Holds scene-level state for the optics lab and builds its palette of placeable parts. Awake sets
 * ShowLine.QJXState, finds the main light, a cube light and the K5BoxA box by name, then fills
 * Lab3D.labQJX.buttons with one QJXButton per part in a fixed order. LightSwittch and the static
 * LightState keep the lights and the canvas toggle in step. LateUpdate runs the delete action
 * while the Delete key is held. The other partial files use gmeCanvasMain, CamMain and
 * strCurrentFileName for saving, loading and view changes.
 */
using UnityEngine;

public partial class RunOptics_S : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance. LightSwittch writes it and SetOpticState reads
    /// it; it starts true.
    /// </summary>
    public static bool LightState = true;

	/// <summary>
	/// Public, but Awake overwrites it with the object found as K5BoxA. LightSwittch scans its
	/// direct children.
	/// </summary>
	public GameObject BoxA;
	public GameObject _LabRoom;

	static GameObject gmePanelQJXButtons;
	/// <summary>
	/// Both are found by name in Awake. Mainlight must exist when LightSwittch runs, while CubLight
	/// may be missing.
	/// </summary>
	GameObject Mainlight,CubLight;
	/// <summary>
	/// Several methods look this up again by name before use. CamMain is filled in by LoadFromFile
	/// or RecoverSet.
	/// </summary>
	GameObject gmeCanvasMain;
	GameObject CamMain;
	/// <summary>
	/// Static. ClearAll sets it to empty, and a successful load sets it to the loaded path.
	/// </summary>
	public static string strCurrentFileName = string.Empty;

	/// <summary>
	/// Runs once when the component loads, before Start. GameObject.Find only returns active
	/// objects, so a light or box that is inactive at this point comes back null. The braces only
	/// group the steps and add no condition.
	/// </summary>
	void Awake()
	{
		ShowLine.QJXState = 2;
		{
			Mainlight = GameObject.Find("Main light2");
		}
		{
			CubLight = GameObject.Find("Light1");
		}
		{
			BoxA = GameObject.Find("K5BoxA");
		}
		{
			// The palette is built here. ClearAll(0) would empty it again, while loads call
			// ClearAll(1) and keep it.
			LoadOpticsQJX();
		}
	}

	// Start is called before the first frame update
	void Start()
	{
	}

	private bool isFirstLateUpdate = false;

	void LateUpdate()
	{
        // Input.GetKey is true on every frame the key is held. A new PanelButtonDelete_S is
        // therefore created and OnButtonDeleteDown runs once per frame while Delete is down.
        if (Input.GetKey(KeyCode.Delete))
        {
            PanelButtonDelete_S panelButtonDeleteS = new PanelButtonDelete_S();
            panelButtonDeleteS.OnButtonDeleteDown();
        }
	}

	//开关，true开，false关
	public void LightSwittch(bool OnOff)
    {
        // Mainlight and BoxA must have been found in Awake; only CubLight is checked for null.
        LightState = OnOff;

        Mainlight.SetActive(OnOff);
        if (CubLight != null)
        {
            CubLight.SetActive(OnOff);
        }

        // Enumerating a Transform visits only its direct children. Deeper descendants named
        // light_QJX are not switched.
        foreach (Transform t in BoxA.transform)
        {
            if (t.name == "light_QJX")
            {
                t.gameObject.SetActive(OnOff);
            }
        }
    }

    /// <summary>
    /// Only sets Lab3D.isMouseCtrlButton to true; nothing here clears it.
    /// </summary>
    public void OnButtonDown()
    {
		Lab3D.isMouseCtrlButton = true;
	}

	string strFileNameForStart;

	/// <summary>
	/// Appends one QJXButton per part to Lab3D.labQJX.buttons, 43 in all, so the list order follows
	/// the block order here. Every block sets type 1, isCreating false, Count and Count0 to 100 and
	/// a fresh TranslateControl. The blocks differ in button and prefab names, in subPanelQJX, and
	/// in whether type is set to -1 after the Add.
	/// </summary>
	void LoadOpticsQJX()
	{
        // One variable serves every block, and each block gives it a new QJXButton before filling
        // it, so entries are not shared.
        LabQJX.QJXButton aButton;
        {
            // If the list starts empty, this first entry sits at index 0 and Optics_43 at index
            // 42.
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnLens_1";
            // Button prefabs are named under Lab3D.ResPath_OpticsButtons and object prefabs under
            // Lab3D.ResPath_Objects, joined to the names by plain concatenation.
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnLen_1";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Lens_1";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnLens_2";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnLen_2";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Lens_2";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnLens_3";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnLen_3";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Lens_3";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            // type is set to -1 after the button is already in the list. The listed entry sees
            // this change only if QJXButton is a reference type.
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnLens_3";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnLen_4";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Lens_4";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            // As with the block above, type becomes -1 only after the Add.
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnLens_5";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnLen_5";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Lens_5";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            // Third block in a row to set -1 after the Add; the first two lens buttons keep type
            // 1.
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnMirror";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnMirror";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Mirror";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Mirror and, next, MirrorSmall keep type 1, because no -1 follows their Add.
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnMirrorSmall";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnMirrorSmall";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "MirrorSmall";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnMirrorSmall";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnContinuousMirror_1";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "ContinuousMirror_1";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            // This and the next block both set -1 after the Add.
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnMirrorSmall";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnContinuousMirror_2";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "ContinuousMirror_2";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnContinuousMirror_3";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnContinuousMirror_3";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "ContinuousMirror_3";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Unlike the two blocks before it, this one keeps type 1.
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnRectangleMirror";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnRectangleMirror";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "RectangleMirror";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Followed by the -1 assignment, like most blocks of the panelQJXSet group.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOpticsSource";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOpticsSource";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "OpticsSource";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Keeps type 1. It is the last of the six panelQJXSet buttons that do, after Lens_1,
            // Lens_2, Mirror, MirrorSmall and ContinuousMirror_3.
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOpticsSource2";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOpticsSource2";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "OpticsSource2";
            aButton.translateControl = new Lab3D.TranslateControl();
            // From here to the end of the panelQJXSet group, every block sets -1 after the Add.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnRectangleMirror";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOpticsLight";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "OpticsLight";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnWhiteScreenRectangle";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnWhiteScreenRectangle";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "WhiteScreenRectangle";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Each of the two white-screen blocks sets -1 after its Add.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnWhiteScreenCircle";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnWhiteScreenCircle";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "WhiteScreenCircle";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            // Optics_17 is the last of the 17 panelQJXSet buttons; 11 of them set -1 after the
            // Add.
            aButton.gmeObjBtnName = "btnOptics_17";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_17";
            aButton.subPanelQJX = "panelQJXSet";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_17";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_18";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_18";
            // From Optics_18 through Optics_29, subPanelQJX is panelQJXConvex, 12 buttons in all.
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_18";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_19";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_19";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_19";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_20";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_20";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_20";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_20 is the only block among Optics_18 to Optics_26 that sets -1 after the Add.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_21";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_21";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_21";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_21 to Optics_26 all keep type 1.
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_22";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_22";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_22";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_23";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_23";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_23";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_24";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_24";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_24";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_25";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_25";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_25";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_26";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_26";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_26";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_27";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_27";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_27";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_27, 28 and 29 each set -1 after the Add, so 4 of the 12 panelQJXConvex
            // buttons get it.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_28";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_28";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_28";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_29";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_29";
            aButton.subPanelQJX = "panelQJXConvex";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_29";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_30";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_30";
            // From Optics_30 through Optics_43, subPanelQJX is panelQJXElevation, 14 buttons in
            // all.
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_30";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_31";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_31";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_31";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_31 and Optics_32 set -1 after the Add; Optics_33 to Optics_38 keep type 1.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_32";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_32";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_32";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_33";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_33";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_33";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_34";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_34";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_34";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_35";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_35";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_35";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_36";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_36";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_36";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_37";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_37";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_37";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_38";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_38";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_38";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_39";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_39";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_39";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_39 and Optics_40 set -1 after the Add, while Optics_41 and Optics_42 keep
            // type 1.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_40";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_40";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_40";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_41";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_41";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_41";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_42";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_42";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_42";
            aButton.translateControl = new Lab3D.TranslateControl();
            Lab3D.labQJX.buttons.Add(aButton);
        }
        {
            aButton = new LabQJX.QJXButton();
            aButton.type = 1;
            aButton.gmeObjBtnName = "btnOptics_43";
            aButton.prefabBtnName = Lab3D.ResPath_OpticsButtons + "btnOptics_43";
            aButton.subPanelQJX = "panelQJXElevation";
            aButton.isCreating = false;
            aButton.Count = 100;
            aButton.Count0 = 100;
            aButton.gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics_43";
            aButton.translateControl = new Lab3D.TranslateControl();
            // Optics_43 is the final entry. It sets -1 after the Add, making 5 of the 14
            // panelQJXElevation buttons that do.
            Lab3D.labQJX.buttons.Add(aButton);
            aButton.type = -1;
        }
    }
}
