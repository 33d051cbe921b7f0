/*
 * Builds a circuit-diagram grid panel. Awake splits a text resource into lines and rebuilds one
 * palette entry per line under gmeContentDLT, giving each entry a sprite and a label. It then
 * looks up the main camera and canvas and registers a new LabObjectDianLuTu in Lab3D.labObjs,
 * seeded with the panel's current transform and rect size. Start writes that object's stored
 * layout back onto the panel, switches to a reduced layout when CameraMain_S.IsVR is set, and then
 * runs the refresh calls. Start reads labObjDianLuTu, so it depends on Awake having created it
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;
using Valve.VR;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
#region fields
	public GameObject gmeCameraMain;
	public CameraMain_S cameraMain_S;
	private GameObject gmeCanvasMain;

	public Text textTitle;
	public GameObject gmePanelDLT;
	public GameObject gmePanelClient;
	public GameObject gmeScrollView_Left;
	public GameObject gmePanelBody;
	public GameObject gmePanelDontOperateInVR;
	public GameObject gmePanelLeftTop;
	public GameObject gmePanelRightBottom;
	public GameObject gmePanelGrid;
	public GameObject gmePanelMenu;
	public GameObject gmePanelMenuWire;
	public GameObject gmeXYSub;
	public GameObject gmePanelXSub;
	public GameObject gmePanelYSub;

	public GameObject gmeImageBtn;
	public GameObject gmeImageWireRect;
	public GameObject gmeElecObjs;
	public GameObject gmeWireObjs;
	public GameObject gmeWireDots;
	public GameObject gmePanelWire;
	public GameObject gmePanelWireDot;
	public GameObject gmeButtonCancelWire;
	public Text gmeButtonBZK_Text;
	public GameObject gmeButtonBtnsHide;
	public GameObject gmeButtonBtnsShow;
	public GameObject gmeContent;
	public GameObject gmeContentDLT;

	/// <summary>
	/// Copied from labObjDianLuTu.fCenterX and fCenterY in Start.
	/// </summary>
	public float centerX;
	public float centerY;

	public float relativeX;
	public float relativeY;

	float oldWidth;
	float oldHeight;

	private float fMouseX_Old, fMouseY_Old;

	public LabObjectDianLuTu labObjDianLuTu;

	private string strCreating;
	private string strImageCreating;
	private Sprite sprCreating;
	private Sprite sprA;
	private Sprite sprV;
	private Sprite sprG;
	private Sprite spruA, sprM, sprZF, sprNull;
	private Sprite sprLine45_2, sprLine45_R8, sprLine45_R7, sprLine45_R7_1;

	//For create
	public bool isCreating = false;
	public bool isCanCreat = false;
	private Vector3 vctLocalPosition_ForCreat;
	private int iGridX_ForCreat;
	private int iGridY_ForCreat;
	//For moveitem
	private Vector3 vctLocalPosition_ForMove;
	private bool isOverlay = false;
	public bool isCanMove = false;
	public Vector3 vctOffset;
	public GameObject gmeImageObjSelected;
	public bool isImageObjDown = false;
	public bool isMoved = false;

	//For Wire	
	public bool isWireCreating = false;
	public bool isMoveWireDot = false;
	private int iGridX_ForWireCreat;
	private int iGridY_ForWireCreat;

	private bool isPreDotEnabled = false;
	private float fGirdX_PreDot, fGirdY_PreDot;
	private float fGirdX_PreDot_old, fGirdY_PreDot_old;

	//For dot
	public GameObject gmeImageWireDotSelected;
	public bool isWireDotMoved = false;

	public bool isNeedReFreshDianLuTu0 = false;
	public bool isNeedReFreshDianLuTu1 = false;


	/// <summary>
	/// Palette entry names, one per line of the text resource; entry i is shown by the child named
	/// "DLTSub" followed by i.
	/// </summary>
	public string[] strsDLT;
	private float fScreenWidth;
	private float fScreenHeight;

	//Touch
	private float fTouchTime;
	private bool isTouchMoved = false;
	private Vector2 vctTouchPosition;

	private float fFormWidth, fFormHeight;

#endregion

#region unity message
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		TextAsset ta = Resources.Load("PrefabDLT/ADIGV711_18Bit") as TextAsset;

		strsDLT = ta.text.Split('\n');

		// DestroyImmediate removes the child at once, so childCount shrinks; the i-- keeps the
		// index at 0 until every existing child is gone.
		for (int i = 0; i < gmeContentDLT.transform.childCount; i++)
		{
			DestroyImmediate((gmeContentDLT.transform.GetChild(i)).gameObject);
			i--;
		}

		for (int i = 0; i < strsDLT.Length; i++)
		{
			// Each line except the last loses its final character, which for CRLF text is the '\r'
			// left after splitting on '\n'. For example "R1\r" becomes "R1", while the last line
			// is kept whole.
			if (i != strsDLT.Length - 1)
			{
				strsDLT[i] = strsDLT[i].Substring(0, strsDLT[i].Length - 1);
			}

			GameObject gmeObjTempForDLT = Instantiate(Resources.Load("Prefabs/_ElectronicObjectDLT"), Vector3.zero, Quaternion.identity) as GameObject;
			gmeObjTempForDLT.transform.SetParent(gmeContentDLT.transform);
			gmeObjTempForDLT.transform.localScale = new Vector3(1, 1, 1);
			gmeObjTempForDLT.name = "DLTSub" + i.ToString();

			// Child 0's image loads a sprite named after the entry plus "_DC", so entry "R1" loads
			// "PrefabDLT/Image/R1_DC". Child 1's text shows the bare name.
			gmeObjTempForDLT.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("PrefabDLT/Image/" + strsDLT[i] + "_DC");

			gmeObjTempForDLT.transform.GetChild(1).gameObject.GetComponent<Text>().text = strsDLT[i];
			// Each palette entry gets a reference back to this panel's game object.
			gmeObjTempForDLT.GetComponent<PanelDLT_S>().gmePanelDianLuTu = this.gameObject;
		}

		// Gives the wire rectangle's script a reference back to this component.
		gmeImageWireRect.GetComponent<ImageWireRect_S>().script = this.gameObject.GetComponent<_PanelDianLuTuGrid_S>();

		gmeCameraMain = GameObject.Find("CameraMain");
		if (gmeCameraMain != null)
		{
			cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
		}
		else
		{
			Debug.Log("Failed to Get CameraMain In Panel Awake");
		}

		gmeCanvasMain = GameObject.Find("CanvasMain");
		if (gmeCanvasMain == null)
		{
			Debug.LogError("#New Failed to find CanvasMain");
		}

		this.name = "_PanelDianLuTu";

		// The record starts from the panel's world position, angles, scale and rect size, with
		// every limit type set to 0. Adding it to Lab3D.labObjs keeps it in the shared list of lab
		// objects.
		labObjDianLuTu = new LabObjectDianLuTu();
		labObjDianLuTu.gmeObj = this.gameObject;
		labObjDianLuTu.position0 = transform.position;
		labObjDianLuTu.eulerAngles0 = transform.eulerAngles;
		labObjDianLuTu.scale0 = this.transform.localScale;
		labObjDianLuTu.isCastShadows = true;
		labObjDianLuTu.isRigidbody = false;
		labObjDianLuTu.isSeparateXZ = false;

		labObjDianLuTu.limitPXType = 0;
		labObjDianLuTu.limitPYType = 0;
		labObjDianLuTu.limitPZType = 0;
		labObjDianLuTu.limitEXType = 0;
		labObjDianLuTu.limitEYType = 0;
		labObjDianLuTu.limitEZType = 0;
		labObjDianLuTu.limitVXType = 0;
		labObjDianLuTu.limitVYType = 0;
		labObjDianLuTu.limitVZType = 0;

		labObjDianLuTu.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
		labObjDianLuTu.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
		labObjDianLuTu.isMenuEnable = true;

		labObjDianLuTu.labMenu = new LabMenu();
		labObjDianLuTu.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObjDianLuTu.labMenu.iCount = 0;
		labObjDianLuTu.settingDialogName = "_StaticDialogControlLabObject_Basic";
		Lab3D.labObjs.Add(labObjDianLuTu);

		// Start assigns this stored anchoredPosition back to the panel's RectTransform.
		labObjDianLuTu.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

		//load map
		sprA = Resources.Load<Sprite>("PrefabDLT/Image/A");
		sprV = Resources.Load<Sprite>("PrefabDLT/Image/V");
		sprG = Resources.Load<Sprite>("PrefabDLT/Image/G");
		spruA = Resources.Load<Sprite>("PrefabDLT/Image/uA");
		sprM = Resources.Load<Sprite>("PrefabDLT/Image/M");

		sprZF = Resources.Load<Sprite>("PrefabDLT/Image/ZF");
		sprNull = Resources.Load<Sprite>("PrefabDLT/Image/NULL");

		sprLine45_2 = Resources.Load<Sprite>("PrefabDLT/Image/Line45_4");
		sprLine45_R7 = Resources.Load<Sprite>("PrefabDLT/Image/Line45_R7");
		sprLine45_R7_1 = Resources.Load<Sprite>("PrefabDLT/Image/Line45_R7_1");
		sprLine45_R8 = Resources.Load<Sprite>("PrefabDLT/Image/Line45_R8");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// Exactly one of the hide and show toggle buttons is left active, chosen by isShowBtns.
		if (labObjDianLuTu.isShowBtns)
		{
			gmeButtonBtnsHide.SetActive(true);
			gmeButtonBtnsShow.SetActive(false);
		}
		else
		{
			gmeButtonBtnsHide.SetActive(false);
			gmeButtonBtnsShow.SetActive(true);
		}

		textTitle.text = "PCB画板放大图标";

		// In VR the notice panel is shown, and the left palette and both toggle buttons are
		// hidden. The body is then resized to fill the client panel at anchor (0, 0).
		if (CameraMain_S.IsVR)
		{
			gmePanelDontOperateInVR.SetActive(true);
			gmeScrollView_Left.SetActive(false);
			gmeButtonBtnsHide.SetActive(false);
			gmeButtonBtnsShow.SetActive(false);
			gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width, gmePanelClient.GetComponent<RectTransform>().rect.height);
			gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}
		else
		{
			gmePanelDontOperateInVR.SetActive(false);
		}

		// Restores the stored anchored position, uniform scale fScale, and size fWidth by fHeight
		// onto this panel.
		base.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjDianLuTu.anchoredPosition;

		base.gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);

		base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fWidth, labObjDianLuTu.fHeight);
		labObjDianLuTu.gmeObj.name = labObjDianLuTu.name;

		// Taken after any VR resize, so these hold the body's size as it stands at the end of
		// setup.
		oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
		oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

		centerX = labObjDianLuTu.fCenterX;
		centerY = labObjDianLuTu.fCenterY;

		// The floating image button and the wire rectangle start hidden. The button is also moved
		// to (-10000, -10000) and its first child's image is reset to opaque white.
		gmeImageBtn.SetActive(false);
		gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		gmeImageBtn.transform.position = new Vector3(-10000, -10000);
		gmeImageWireRect.SetActive(false);
		gmeImageBtn.transform.position = new Vector3(-10000, -10000);

		// These calls run in a fixed order: OnButtonMiddleClick, then sprite reload, then
		// ReFreshGrid(0), then ReFreshDianLuTu(0). Both menus are hidden only after all of them
		// have run.
		OnButtonMiddleClick();

		Refresh_In_Start();

		ReFreshGrid(0);

		ReFreshDianLuTu(0);

		gmePanelMenu.SetActive(false);
		gmePanelMenuWire.SetActive(false);
	}
#endregion
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetgmeContentDLTSize()
	{
		// Sets the content height to the GridLayoutGroup's preferred height, so the scroll area
		// fits the palette rows; the width delta is left at 0.
		gmeContentDLT.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeContentDLT.GetComponent<GridLayoutGroup>().preferredHeight);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh_In_Start()
	{
		// Reloads each element's sprite from the Resources path stored in strImageName. If no
		// sprite exists at that path, sprImage becomes null.
		for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
		{
			labObjDianLuTu.elecObjs[i].sprImage = Resources.Load<Sprite>(labObjDianLuTu.elecObjs[i].strImageName);
		}
	}
}
