/*
 * Registers a UI frame image as a lab object with a two-entry context menu, keeps its screen
 * position tied to a linked object, and applies its stored appearance settings. Awake builds the
 * LabObject2DRawImageKuang record and adds it to Lab3D.labObjs. Start resolves the linked object
 * and forces a first Refresh. Each LateUpdate applies pending changes, recomputes the stored
 * offset on a screen resize or while selected and unlocked, and otherwise moves the frame to the
 * linked object minus that offset. Update shows the border images on the "Selected" layer and
 * opens the menu on a long single touch; OnMouseUp opens it for mouse states 2 and 3.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

//2D图形根据物体进行 摆放和变换尺寸

public class _Panel2DRawImageKuangObject_S : MonoBehaviour
{

	public GameObject gmeCameraMain;

	/// <summary>
	/// Supplies gmePanelPopMenu, the panel that PopMenu shows.
	/// </summary>
	public CameraMain_S cameraMain_S;

	/// <summary>
	/// Its localScale converts between screen-pixel offsets and canvas units; LateUpdate searches
	/// for it again while it is null.
	/// </summary>
	GameObject gmeCanvasMain;


	/// <summary>
	/// Its rect size is copied into fWidth_now and fHeight_now every LateUpdate.
	/// </summary>
	public RectTransform rectTransform;

	/// <summary>
	/// Refresh sets this image's color, Shadow and sprite.
	/// </summary>
	public Image image;


	/// <summary>
	/// These four border images are enabled only while the object is on the "Selected" layer, and
	/// OnMouseDown tints them.
	/// </summary>
	public Image ImageBK1;
	public Image ImageBK2;
	public Image ImageBK3;
	public Image ImageBK4;

	public GameObject panelControl1;
	public GameObject panelControl2;
	public GameObject panelControl3;
	public GameObject panelControl4;
	public GameObject panelControl5;
	public GameObject panelControl6;
	public GameObject panelControl7;
	public GameObject panelControl8;


	//----map-------------------
	public LabObject2DRawImageKuang labObj2DRawImageKuang = null;


	Sprite sprite_ZJ;
	Sprite sprite_YJ;


	/// <summary>
	/// Last screen size seen. Both start at 0, so the first LateUpdate takes the resize branch.
	/// </summary>
	float fScreenWidth;
	float fScreenHeight;

	float oldWidth;
	float oldHeight;

	int iMovingType = 0;//0 未移动改变大小和角度状态    1 上一次触屏是触发了移动状态



	/// <summary>
	/// Time of the last reset. A touch released more than 0.5 s after this, without moving, counts
	/// as a long press.
	/// </summary>
	float fTouchTime;
	bool isTouchMoved = false;

	/// <summary>
	/// Where the current single touch began; movement is measured from here.
	/// </summary>
	Vector2 vctTouchPosition;


	/// <summary>
	/// Awake registers the record before any Start runs, so a Start can find this object by show
	/// name.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		sprite_ZJ = Resources.Load("Sprites/zj")as Sprite;

		// Keeps the prefab's own sprite so that Refresh can switch back from sprite_ZJ.
		sprite_YJ = image.sprite;

		gmeCameraMain = GameObject.Find("_MainCameras");

		if(gmeCameraMain == null)
		{
			Debug.Log("_Panel2DRawImageKuangObject_S");

		}

		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

		gmeCanvasMain = GameObject.Find("CanvasMain");

		if (gmeCanvasMain == null){
			Debug.LogError("没有绑定主Canvas");

		}

		rectTransform = gameObject.GetComponent<RectTransform>();

		labObj2DRawImageKuang = new LabObject2DRawImageKuang();

		labObj2DRawImageKuang.gmeObj = gameObject;

		// The global counter makes each object name unique and is then incremented. With a counter
		// of 5, the name becomes "2DKuang5" and the counter becomes 6.
		gameObject.name = "2DKuang" + (Lab3D.ObjNameNO++);
		labObj2DRawImageKuang.name = gameObject.name;

		//----------------------------------
		int iNO = 0;
		// The show name starts with the same number as the object name, which is the counter minus
		// one after the increment.
		labObj2DRawImageKuang.showName = "2DKuang" + (Lab3D.ObjNameNO - 1 + iNO);

		// Each clash with another registered object's show name raises the suffix. If "2DKuang5"
		// and "2DKuang6" are both taken, the result is "2DKuang7".
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if ((object)Lab3D.labObjs[i] != (object)labObj2DRawImageKuang && labObj2DRawImageKuang.showName == Lab3D.labObjs[i].showName)
			{
				iNO++;
				labObj2DRawImageKuang.showName = "2DKuang" + (Lab3D.ObjNameNO - 1 + iNO);
				// -1 becomes 0 after the loop increment, so the scan restarts and rechecks every
				// earlier entry against the new name.
				i = -1;
			}
		}
		//----------------------------------

		labObj2DRawImageKuang.parentName = "";

		labObj2DRawImageKuang.prefabName = "_Panel2DRawImageKuangObject_S";

		labObj2DRawImageKuang.type = LabObject.TYPE_UGUIEffectTunnel;

		// Records the transform at creation time.
		labObj2DRawImageKuang.position0 = transform.position;
		labObj2DRawImageKuang.eulerAngles0 = transform.eulerAngles;
		labObj2DRawImageKuang.scale0 = transform.localScale;

		labObj2DRawImageKuang.isCastShadows = true;
		labObj2DRawImageKuang.isRigidbody = false;

		labObj2DRawImageKuang.isSeparateXZ = false;

		labObj2DRawImageKuang.limitPXType = 0;
		labObj2DRawImageKuang.limitPYType = 0;
		labObj2DRawImageKuang.limitPZType = 0;

		labObj2DRawImageKuang.limitEXType = 0;
		labObj2DRawImageKuang.limitEYType = 0;
		labObj2DRawImageKuang.limitEZType = 0;

		labObj2DRawImageKuang.limitVXType = 0;
		labObj2DRawImageKuang.limitVYType = 0;
		labObj2DRawImageKuang.limitVZType = 0;

		labObj2DRawImageKuang.isMenuEnable = true;

		labObj2DRawImageKuang.labMenu = new LabMenu();

		labObj2DRawImageKuang.labMenu.menuPosition = new Vector3(30, 30, 0);

		// iCount must match the lengths of both arrays below.
		labObj2DRawImageKuang.labMenu.iCount = 2;
		labObj2DRawImageKuang.labMenu.strMenu = new string[2];
		labObj2DRawImageKuang.labMenu.iMenuState = new int[2];

		labObj2DRawImageKuang.labMenu.isShowing = false;

		labObj2DRawImageKuang.labMenu.strMenu[0] = "参数设置";
		labObj2DRawImageKuang.labMenu.iMenuState[0] = 2;
		labObj2DRawImageKuang.labMenu.strMenu[1] = "删   除";
		labObj2DRawImageKuang.labMenu.iMenuState[1] = 2;

		labObj2DRawImageKuang.settingDialogName = "_DialogPanel2DRawImageKuang";

		// The corner choice that the dialog shows for a new frame; saving writes this string.
		labObj2DRawImageKuang.strCornerType = "1";

		// The record is added only after the name check, so the check compares it only with other
		// objects.
		Lab3D.labObjs.Add(labObj2DRawImageKuang);
	}

	//------------------------------------
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		// UGUI draws siblings in order, so the first sibling is drawn behind the rest.
		gameObject.transform.SetAsFirstSibling();

		// "无" is the stored value for no link; any other value is looked up by show name.
		if (labObj2DRawImageKuang.strTextLinkOtherObjectShowName != "无")
		{
			labObj2DRawImageKuang.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImageKuang.strTextLinkOtherObjectShowName);
		}

		// Makes the Refresh below apply every stored setting once.
		labObj2DRawImageKuang.isChanged = true;

		Refresh();
	}
	//------------------------------------



	[MethodImpl(MethodImplOptions.NoInlining)]
	void ReSetPosition()
	{
		// With no link, textPosition holds the frame's absolute position. With a link, it holds
		// the link point minus the frame position, divided by the canvas scale. Tables, curves and
		// arrows already sit in screen space. Other objects are first projected with Camera.main.
		// Example: link at (500,300), frame at (400,250), scale 2 gives (50,25). LateUpdate's link
		// minus offset times scale, (500,300)-(100,50), gives back (400,250).
		if (labObj2DRawImageKuang.labObjTextLink == null)
		{
			labObj2DRawImageKuang.textPosition = ((Vector2)labObj2DRawImageKuang.gmeObj.transform.position);

		}
		else if (labObj2DRawImageKuang.labObjTextLink.gmeObj != null)
		{
			string strLinkName = labObj2DRawImageKuang.labObjTextLink.gmeObj.name;

			if (strLinkName.StartsWith("LabObjectTable")
				|| strLinkName.StartsWith("LabObjectCurve")
				|| strLinkName.StartsWith("LabObjectArrowHead")
				|| strLinkName.StartsWith("LabObjectArrowV01"))
			{
				Vector3 vctLinkPosition = labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position;
				Vector3 vctPosition = labObj2DRawImageKuang.gmeObj.transform.position;
				Vector3 vctCanvasScale = gmeCanvasMain.transform.localScale;

				labObj2DRawImageKuang.textPosition = new Vector2((vctLinkPosition.x - vctPosition.x) / vctCanvasScale.x, (vctLinkPosition.y - vctPosition.y) / vctCanvasScale.y);
			}
			else
			{
				Vector2 screenPos = Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position);

				labObj2DRawImageKuang.textPosition = (screenPos - (Vector2)labObj2DRawImageKuang.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
			}
		}
		else
		{
			// The linked object's GameObject reports null, so the link is dropped.
			labObj2DRawImageKuang.labObjTextLink = null;
		}

	}
	//------------------------------------
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (gmeCanvasMain == null)
		{
			gmeCanvasMain = GameObject.Find("CanvasMain");
		}

		// After a resize the scale is reset and the offset is rebuilt from the current position.
		// isChanged lets Refresh reapply size, colors and angle.
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			labObj2DRawImageKuang.isChanged = true;

			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;

			gameObject.transform.localScale = new Vector3(1, 1, 1);

			ReSetPosition();
		}

		// Refresh does work only when isChanged is set.
		Refresh();

		if (Lab3D.mouseState == 0)
		{
			iMovingType = 0;
		}

		oldHeight = rectTransform.rect.height;
		oldWidth = rectTransform.rect.width;

		// Storing the live rect size means a later Refresh keeps whatever size the frame has now.
		labObj2DRawImageKuang.fWidth_now = rectTransform.rect.width;
		labObj2DRawImageKuang.fHeight_now = rectTransform.rect.height;

		// While selected and locked, the frame is held at its stored position or link offset.
		// While selected and unlocked, the offset is rebuilt from wherever the frame now is, so
		// moving it updates the saved offset.
		if (gameObject.layer == LayerMask.NameToLayer("Selected"))
		{
			if (labObj2DRawImageKuang.isTextPositionLock)
			{
				if (labObj2DRawImageKuang.labObjTextLink == null)
				{
					transform.position = labObj2DRawImageKuang.textPosition;
				}
				else if (labObj2DRawImageKuang.labObjTextLink.gmeObj != null)
				{
					string strLinkName = labObj2DRawImageKuang.labObjTextLink.gmeObj.name;

					if (strLinkName.StartsWith("LabObjectTable")
						|| strLinkName.StartsWith("LabObjectCurve")
						|| strLinkName.StartsWith("LabObjectArrowHead")
						|| strLinkName.StartsWith("LabObjectArrowV01"))
					{
						transform.position = (Vector2)(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
					}
					else
					{
						transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position) - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
					}
				}
				else
				{
					labObj2DRawImageKuang.labObjTextLink = null;
				}
			}
			else
			{
				ReSetPosition();
			}
		}
		else if (labObj2DRawImageKuang.labObjTextLink != null)
		{
			if (labObj2DRawImageKuang.labObjTextLink.gmeObj != null)
			{
				string strLinkName = labObj2DRawImageKuang.labObjTextLink.gmeObj.name;

				if (strLinkName.StartsWith("LabObjectTable")
					|| strLinkName.StartsWith("LabObjectCurve")
					|| strLinkName.StartsWith("LabObjectArrowHead")
					|| strLinkName.StartsWith("LabObjectArrowV01"))
				{
					transform.position = (Vector2)(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
				}
				else
				{
					transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position) - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
				}
			}
			else
			{
				labObj2DRawImageKuang.labObjTextLink = null;
			}
		}
	}


	#region Menu

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		if (gameObject.layer == LayerMask.NameToLayer("Selected"))
		{
			// Enabled states are written only when they change.
			if (!ImageBK1.enabled)
			{
				ImageBK1.enabled = true;
				ImageBK2.enabled = true;
				ImageBK3.enabled = true;
				ImageBK4.enabled = true;
			}
		}
		else if (ImageBK1.enabled)
		{
			ImageBK1.enabled = false;
			ImageBK2.enabled = false;
			ImageBK3.enabled = false;
			ImageBK4.enabled = false;
		}

		// Anything other than exactly one touch resets the timer and the move flag. A long press
		// is therefore timed from the last frame without exactly one touch.
		if (UnityEngine.Input.touchCount != 1)
		{
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
			return;
		}

		Touch touch0 = UnityEngine.Input.GetTouch(0);

		if (touch0.phase == TouchPhase.Began)
		{
			//保存 触摸点时 按钮的 位置
			vctTouchPosition = UnityEngine.Input.GetTouch(0).position;
		}
		else if (UnityEngine.Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			// A release after more than 0.5 s without movement opens the menu, but only while the
			// frame is selected.
			if (Time.realtimeSinceStartup - fTouchTime > 0.5f && !isTouchMoved)
			{
				fTouchTime = Time.realtimeSinceStartup;

				if (gameObject.layer == LayerMask.NameToLayer("Selected"))
				{
					PopMenu();
				}
			}
		}

		// Moving more than 10 px from the start point marks the touch as moved. It also restarts
		// the timer, so that touch can no longer open the menu.
		if (Vector2.Distance(vctTouchPosition, UnityEngine.Input.GetTouch(0).position) > 10)
		{
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = true;
		}
	}



	/// <summary>
	/// Moving to the "Selected" layer makes Update show the borders and sends LateUpdate into its
	/// selected branch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseDown()
	{
		Lab3D.lastSelectedGmeObjName = gameObject.name;

		gameObject.layer = LayerMask.NameToLayer("Selected");

		ImageBK1.color = new Color(0.5f, 1f, 1f, 1f);
		ImageBK2.color = new Color(0.5f, 1f, 1f, 1f);
		ImageBK3.color = new Color(0.5f, 1f, 1f, 1f);
		ImageBK4.color = new Color(0.5f, 1f, 1f, 1f);
	}



	/// <summary>
	/// Opens the menu only when Lab3D.mouseState is 2 or 3 at release.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseUp()
	{
		if (Lab3D.mouseState == 2)
		{
			PopMenu();

		}
		else if (Lab3D.mouseState == 3)
		{
			PopMenu();

		}
	}


	#endregion

	/// <summary>
	/// Shows the shared pop-up menu for this record and records it in Lab3D.menuLabObject.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PopMenu()
	{
		cameraMain_S.gmePanelPopMenu.SetActive(true);

		labObj2DRawImageKuang.labMenu.iShowType = 2;

		_PanelPopMenu_S panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();

		panelPopMenu_S.labObj = labObj2DRawImageKuang;

		panelPopMenu_S.ReSetRect();

		Lab3D.menuLabObject = labObj2DRawImageKuang;

		// Places the menu 15 px to the right of the pointer.
		cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);

		int iWD = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;

		// Moving the menu to the last sibling draws it above its siblings.
		cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iWD - 1);

		Lab3D.isMouseCtrlButton = false;
	}

	/// <summary>
	/// Clears isChanged before applying, so each change is applied once.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh()
	{

		if (labObj2DRawImageKuang.isChanged)
		{
			labObj2DRawImageKuang.isChanged = false;


			image.color = labObj2DRawImageKuang.colRawImage1;


			image.GetComponent<Shadow>().effectColor = labObj2DRawImageKuang.colBG1;
			// The shadow is offset down and to the right by fShadowDeep. A value of 3 gives
			// (3,-3).
			image.GetComponent<Shadow>().effectDistance = new Vector2(labObj2DRawImageKuang.fShadowDeep, -labObj2DRawImageKuang.fShadowDeep);


			// "直角" (right-angled) selects the loaded Sprites/zj. Any other value selects the
			// rounded sprite taken from the prefab in Awake.
			if (labObj2DRawImageKuang.strCornerType == "直角")
			{
				image.sprite = sprite_ZJ;
			}
			else
			{
				image.sprite = sprite_YJ;
			}


			gameObject.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(labObj2DRawImageKuang.fWidth_now, labObj2DRawImageKuang.fHeight_now);


			oldWidth = labObj2DRawImageKuang.fWidth_now;
			oldHeight = labObj2DRawImageKuang.fHeight_now;


			// Rotates the frame about the screen axis by fDeg degrees.
			gameObject.transform.localEulerAngles = new Vector3(0, 0, labObj2DRawImageKuang.fDeg);
		}


	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPropertyPanel()
	{ 
	}
}
