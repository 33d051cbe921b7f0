/*
 * Runs the main on-screen menu: hover hints, camera reset and lock, display-mode switching, screen
 * capture and recording, and leaving to the start menu or quitting. Pointer-enter handlers store a
 * hint key in strHint. Update shows the matching hint object once Lab3D's pointer position has
 * stayed still for over half a second, and pointer-exit handlers clear the key and hide the object
 * at once. Start must run first: it labels and hides the hints and finds the camera script that
 * the mode setters call. Most click handlers do nothing while CameraMain_S.IsChange is set.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class _CanvasMain_S : MonoBehaviour
{
	/// <summary>
	/// Parameterless callback that the WaitForSeconds coroutine invokes after its delay.
	/// </summary>
	private delegate void Fun();

	/// <summary>
	/// Matches the Win32 RECT layout that GetWindowRect fills; Sequential keeps the fields in the
	/// order left, top, right, bottom.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}

	public Slider angle;

	public Text ShowPos;

	public GameObject gmeImageLogoDemo;

	public GameObject gmeImageLogoZenvoBex;

	public GameObject gmePanelShowModels;

	public GameObject gmePanelShowModel_3D;

	public GameObject gmePanelShowModel_VR;

	public GameObject gmePanelShowModel_MIX;

	public GameObject gmeHintHome;

	public GameObject gmeHintInitCamera;

	public GameObject gmeHintInitBlackboard;

	public GameObject gmeHintLockCamera;

	public GameObject gmeHint3D_VR;

	public GameObject gmeHint3D;

	public GameObject gmeHintVR;

	public GameObject gmeHintMain;

	public GameObject gmeHintDrawingBoard;

	public GameObject gmeHintScreenCapture;

	public GameObject gmeHintScreenRecord;

	public GameObject gmeHintAbout;

	public GameObject gmeHintQuit;

	public GameObject gme_WebGL_Ball;

	public GameObject BiaoDian;

	/// <summary>
	/// Key of the hint to show, set by the Enter handlers and cleared to empty by the Exit
	/// handlers; null, empty or unmatched keys show nothing, since Update's switch has no default.
	/// </summary>
	private string strHint;

	/// <summary>
	/// Together with oldMouseY, the pointer position where the current rest began; Update measures
	/// movement against it.
	/// </summary>
	private float oldMouseX;

	private float oldMouseY;

	/// <summary>
	/// Seconds the pointer has stayed within 0.1 of the rest position on both axes.
	/// </summary>
	private float fHintDelay;

	private GameObject gmeCameraMain;

	private CameraMain_S scriptCameraMain;

	public GameObject gmeTextS;

	public GameObject gmeTextFN;

	public GameObject gmeBlackBoard;

	public Material VRUIMat;

	public Button ButtonCameraLock;

	public Button ButtonShowModelSetting;

	public Button ButtonScreenCapture;

	public Button ButtonScreenRecord;

	/// <summary>
	/// Set when a press starts on the settings panel, so Update does not close the panel for that
	/// press; the click and mode handlers clear it.
	/// </summary>
	private bool isSettingShowModelDown;

	private bool isFirstUpdate;

	public bool isModuleOpened;

	/// <summary>
	/// Start position that RefreshBlackboard uses when doesInit is true, clamped into the canvas
	/// before use.
	/// </summary>
	public static Vector2 blackBoardAnchorPos;

	private GameObject mysy;

	// Each hint's text, in the order Start gives them out: the names its Update shows them under
	// (nothing else fills this private field, and Start reads all 13).
	private string[] hitText = { "返回初始菜单", "初始化相机视觉", "隐藏/显示黑板说明", "相机锁定/解锁", "显示模型放大/缩小", "截屏", "录屏", "关于系统", "退出", "显示模型设置", "切换3D模型", "切换VR模型", "打开绘图板" };

	/// <summary>
	/// This and GetWindowRect come from Windows' user32; OnScreenRecordClick uses them to measure
	/// the active window, so that path works only on Windows.
	/// </summary>
	[DllImport("user32.dll")]
	private static extern IntPtr GetForegroundWindow();

	[DllImport("user32.dll")]
	private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Each hint object needs a Text on its child at index 0, and every hint field must be
		// assigned: these lines run before the null checks below.
		gmeHintHome.transform.GetChild(0).GetComponent<Text>().text = hitText[0];
		gmeHintInitCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[1];
		gmeHintInitBlackboard.transform.GetChild(0).GetComponent<Text>().text = hitText[2];
		gmeHintLockCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[3];
		gmeHint3D_VR.transform.GetChild(0).GetComponent<Text>().text = hitText[4];
		gmeHintScreenCapture.transform.GetChild(0).GetComponent<Text>().text = hitText[5];
		gmeHintScreenRecord.transform.GetChild(0).GetComponent<Text>().text = hitText[6];
		gmeHintAbout.transform.GetChild(0).GetComponent<Text>().text = hitText[7];
		gmeHintQuit.transform.GetChild(0).GetComponent<Text>().text = hitText[8];
		gmeHintMain.transform.GetChild(0).GetComponent<Text>().text = hitText[9];
		gmeHint3D.transform.GetChild(0).GetComponent<Text>().text = hitText[10];
		gmeHintVR.transform.GetChild(0).GetComponent<Text>().text = hitText[11];
		gmeHintDrawingBoard.transform.GetChild(0).GetComponent<Text>().text = hitText[12];
		// Sizes the demo logo to its sprite texture in pixels, e.g. a 256×64 texture gives
		// sizeDelta (256, 64).
		gmeImageLogoDemo.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeImageLogoDemo.GetComponent<Image>().sprite.texture.width, gmeImageLogoDemo.GetComponent<Image>().sprite.texture.height);
		// Renaming lets ShowHideLogo find this canvas with GameObject.Find("CanvasMain_S").
		base.gameObject.name = "CanvasMain_S";
		VRUIMat = Resources.Load<Material>("VRUIMat");
		// If neither camera name exists, or the object lacks CameraMain_S, scriptCameraMain stays
		// null; ShowNotes and the SetShowModel_* setters need it.
		gmeCameraMain = GameObject.Find("CameraMain_Portable");
		if (gmeCameraMain == null)
		{
			gmeCameraMain = GameObject.Find("CameraMain");
		}
		if (gmeCameraMain != null && gmeCameraMain.GetComponent<CameraMain_S>() != null)
		{
			scriptCameraMain = gmeCameraMain.GetComponent<CameraMain_S>();
		}
		// The net effect leaves both flags true, so the 3D, VR and mixed setters take their
		// enabled branches.
		Lab3D.is3DEnabled = false;
		Lab3D.isVREnabled = false;
		Lab3D.is3DEnabled = true;
		Lab3D.isVREnabled = true;
		// Looks up the settings panel by child name, replacing any Inspector value, and starts it
		// closed.
		gmePanelShowModels = Lab3D.GetChildGameObjectByName(base.gameObject, "模型设置窗口");
		gmePanelShowModels.SetActive(value: false);
		Lab3D.isCameraLocked = false;
		// gmeTextS must hold a whole number or int.Parse throws; gmeTextFN must be assigned
		// whenever gmeTextS is.
		if (gmeTextS != null)
		{
			Lab3D.iDllSize = int.Parse(gmeTextS.GetComponent<Text>().text);
			Lab3D.strDllPath = gmeTextFN.GetComponent<Text>().text;
		}
		if (gmeHintHome != null)
		{
			gmeHintHome.SetActive(value: false);
		}
		if (gmeHintInitCamera != null)
		{
			gmeHintInitCamera.SetActive(value: false);
		}
		if (gmeHintInitBlackboard != null)
		{
			gmeHintInitBlackboard.SetActive(value: false);
		}
		if (gmeHintLockCamera != null)
		{
			gmeHintLockCamera.SetActive(value: false);
		}
		if (gmeHint3D_VR != null)
		{
			gmeHint3D_VR.SetActive(value: false);
		}
		if (gmeHint3D != null)
		{
			gmeHint3D.SetActive(value: false);
		}
		if (gmeHintVR != null)
		{
			gmeHintVR.SetActive(value: false);
		}
		if (gmeHintMain != null)
		{
			gmeHintMain.SetActive(value: false);
		}
		if (gmeHintScreenCapture != null)
		{
			gmeHintScreenCapture.SetActive(value: false);
		}
		if (gmeHintScreenRecord != null)
		{
			gmeHintScreenRecord.SetActive(value: false);
		}
		if (gmeHintAbout != null)
		{
			gmeHintAbout.SetActive(value: false);
		}
		if (gmeHintQuit != null)
		{
			gmeHintQuit.SetActive(value: false);
		}
		if (gmeHintDrawingBoard != null)
		{
			gmeHintDrawingBoard.SetActive(value: false);
		}
		// Seeds the rest position so the first Update counts from where the pointer is now.
		oldMouseX = Lab3D.mouseX;
		oldMouseY = Lab3D.mouseY;
		gmeImageLogoDemo.SetActive(value: true);
		gmeImageLogoZenvoBex.SetActive(value: false);
		isModuleOpened = true;
		BiaoDian.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// A mouseState of 1 closes the settings panel, unless the press began on the panel itself.
		if (Lab3D.mouseState == 1 && !isSettingShowModelDown)
		{
			gmePanelShowModels.SetActive(value: false);
		}
		// Example: rest point (100, 200) and pointer at (100.05, 200) count as still. At 60 fps
		// the delay first passes 0.5 on the 31st still frame (30 frames give exactly 0.5). From
		// then on the hint is re-activated every still frame.
		if (Mathf.Abs(oldMouseX - Lab3D.mouseX) < 0.1f && Mathf.Abs(oldMouseY - Lab3D.mouseY) < 0.1f)
		{
			fHintDelay += Time.deltaTime;
			if (fHintDelay > 0.5f)
			{
				switch (strHint)
				{
				case "返回初始菜单":
					gmeHintHome.SetActive(value: true);
					break;
				case "初始化相机视觉":
					gmeHintInitCamera.SetActive(value: true);
					break;
				case "隐藏/显示黑板说明":
					gmeHintInitBlackboard.SetActive(value: true);
					break;
				case "相机锁定/解锁":
					gmeHintLockCamera.SetActive(value: true);
					break;
				case "显示模型放大/缩小":
					gmeHint3D_VR.SetActive(value: true);
					break;
				case "显示模型设置":
					gmeHintMain.SetActive(value: true);
					break;
				case "切换3D模型":
					gmeHint3D.SetActive(value: true);
					break;
				case "切换VR模型":
					gmeHintVR.SetActive(value: true);
					break;
				case "截屏":
					gmeHintScreenCapture.SetActive(value: true);
					break;
				case "打开绘图板":
					gmeHintDrawingBoard.SetActive(value: true);
					break;
				case "录屏":
					gmeHintScreenRecord.SetActive(value: true);
					break;
				case "关于系统":
					gmeHintAbout.SetActive(value: true);
					break;
				case "退出":
					gmeHintQuit.SetActive(value: true);
					break;
				}
			}
		}
		else
		{
			// Any movement restarts the rest at the new position. A hint already shown stays up
			// until its Exit handler hides it.
			oldMouseX = Lab3D.mouseX;
			oldMouseY = Lab3D.mouseY;
			fHintDelay = 0f;
		}
		if (isFirstUpdate)
		{
			isFirstUpdate = false;
		}
	}

	/// <summary>
	/// Limits the blackboard's anchored position so the whole board stays on the canvas, and
	/// publishes the same limits to PanelUIMove. Only the x scale is used for both sides. Example:
	/// a 1920×1080 canvas and an 800×600 board at scale 0.5 give 400×300, so maxX 760, minX −729.25
	/// (the 30.75 shifts the left edge), maxY 390 and minY −390.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RefreshBlackboard(bool doesInit)
	{
		Vector2 canvasSize = base.transform.GetComponent<RectTransform>().sizeDelta;
		RectTransform blackBoard = gmeBlackBoard.GetComponent<RectTransform>();
		Vector2 boardSize = blackBoard.sizeDelta;
		Vector3 boardScale = blackBoard.localScale;
		float scale = boardScale.x;
		float boardWidth = boardSize.x * scale;
		float boardHeight = boardSize.y * scale;
		float minX = 0f - (canvasSize.x / 2f - boardWidth / 2f) + 30.75f;
		float minY = 0f - (canvasSize.y / 2f - boardHeight / 2f);
		float maxX = canvasSize.x / 2f - boardWidth / 2f;
		float maxY = canvasSize.y / 2f - boardHeight / 2f;
		PanelUIMove.min = new Vector2(minX, minY);
		PanelUIMove.max = new Vector2(maxX, maxY);
		// doesInit chooses the stored start position instead of the board's current one; either is
		// clamped.
		Vector2 anchoredPosition = doesInit ? blackBoardAnchorPos : blackBoard.anchoredPosition;
		anchoredPosition.x = Mathf.Clamp(anchoredPosition.x, minX, maxX);
		anchoredPosition.y = Mathf.Clamp(anchoredPosition.y, minY, maxY);
		blackBoard.anchoredPosition = anchoredPosition;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitCamera()
	{
		// The reset is ignored while a mode change is under way or the module is closed. Otherwise
		// it only raises flags and removes any "CameraInit" object; CameraMain_S's Update acts on
		// the flag.
		if (!isModuleOpened || CameraMain_S.IsChange)
		{
			return;
		}
		Lab3D.isMouseCtrlButton = true;
		Lab3D.isCameraInit = true;
		GameObject gameObject = GameObject.Find("CameraInit");
		if (gameObject != null)
		{
			// DestroyImmediate removes the object at once rather than at frame end, so a later
			// Find in this frame no longer returns it.
			UnityEngine.Object.DestroyImmediate(gameObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowNotes()
	{
		// Resets the main camera's field of view, position and look direction, and does nothing
		// while the camera script is busy or on its first update. scriptCameraMain must be set.
		if (scriptCameraMain.isMengTaiQiing || scriptCameraMain.isFirstUpdate)
		{
			return;
		}
		if (!isModuleOpened || CameraMain_S.IsChange)
		{
			return;
		}
		// Finds the camera again, in the same order as Start. The code that follows throws if
		// neither name exists.
		GameObject gameObject = GameObject.Find("CameraMain_Portable");
		if (gameObject == null)
		{
			gameObject = GameObject.Find("CameraMain");
		}
		// The 3D mode ("IPTNLab-ZspaceLab") puts the camera at (0, 0.7, 0) with FOV 60. Every
		// other mode uses (0, 0.8, 1.26) with FOV 78.54. Both look straight along +z, and the
		// target is also stored in Lab3D.labScene.lookAtPositionNow1.
		if (Lab3D.showModel == "IPTNLab-ZspaceLab")
		{
			gameObject.GetComponent<Camera>().fieldOfView = 60f;
			gameObject.transform.position = new Vector3(0f, 0.7f, 0f);
			gameObject.transform.LookAt(new Vector3(0f, 0.7f, 3f));
			Lab3D.labScene.lookAtPositionNow1 = new Vector3(0f, 0.7f, 3f);
		}
		else
		{
			gameObject.GetComponent<Camera>().fieldOfView = 78.54f;
			gameObject.transform.position = new Vector3(0f, 0.8f, 1.26f);
			gameObject.transform.LookAt(new Vector3(0f, 0.8f, 3f));
			Lab3D.labScene.lookAtPositionNow1 = new Vector3(0f, 0.8f, 3f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseNotes()
	{
		// Hides the blackboard; no code in this class shows it again.
		gmeBlackBoard.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitForSeconds(float time, Fun function)
	{
		yield return new UnityEngine.WaitForSeconds(time);
		if (function != null)
		{
			function();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowHideLogo()
	{
		// Returns early when an object already has this name; otherwise it builds the logo under
		// the main canvas.
		if (GameObject.Find("Image_Button_Logo") != null)
		{
			return;
		}
		GameObject logo = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/系统菜单画布/Image_Button_Logo"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		GameObject canvas = GameObject.Find("CanvasMain_S");
		logo.transform.SetParent(canvas.transform);
		// Places the logo second to last among its siblings, so only the last child draws over it;
		// with 10 children it gets index 8.
		logo.transform.SetSiblingIndex(logo.transform.parent.childCount - 2);
		// SetParent keeps the world transform by default, so the local z, scale and rotation are
		// reset explicitly.
		logo.transform.localPosition = new Vector3(logo.transform.localPosition.x, logo.transform.localPosition.y, 0f);
		logo.transform.localScale = new Vector3(1f, 1f, 1f);
		logo.transform.localRotation = Quaternion.identity;
		RectTransform logoRect = logo.GetComponent<RectTransform>();
		Rect rect = canvas.GetComponent<RectTransform>().rect;
		// With the anchor at the canvas centre, x equals minus half the canvas width, i.e. the
		// left edge: −960 on a 1920-wide canvas.
		logoRect.anchoredPosition = new Vector2(0f - rect.width / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnHomeClick()
	{
		// Teardown happens only when no change is under way, but the start menu loads either way.
		// Audio is paused, tweens stop and Lab3D's links and objects are cleared. VR mode
		// ("IPTN3D") is reset to the normal mode and pushed to the camera's LED display before
		// leaving.
		if (!CameraMain_S.IsChange)
		{
			AudioListener.pause = true;
			iTween.Stop();
			Lab3D.RemoveAllLinkeds();
			Lab3D.labObjs.Clear();
			Lab3D.UpdatePlayerAndPlayerControl();
			if (Lab3D.typeOf3D == "电力系统")
			{
				Cursor.visible = true;
			}
			if (Lab3D.showModel == "IPTN3D")
			{
				Lab3D.showModel = "IPTNLab-IPTN3D";
				gmeCameraMain.GetComponent<CameraMain_S>().ChangeLEDShow(Lab3D.showModel);
			}
			CameraMain_S.IsChange = false;
		}
		SceneManager.LoadScene("StartMenu", LoadSceneMode.Single);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[System.Diagnostics.DebuggerHidden]
	private IEnumerator LoadScene()
	{
		// Loads the start menu the same way as OnHomeClick, but only after the current frame has
		// finished rendering.
		yield return new WaitForEndOfFrame();
		SceneManager.LoadScene("StartMenu", LoadSceneMode.Single);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Quit()
	{
		// Ignored during a change. Each of the three PlayerPrefs keys is rewritten to a fixed
		// value only if it already exists; absent keys stay absent.
		if (CameraMain_S.IsChange)
		{
			return;
		}
		if (PlayerPrefs.HasKey("SUOPING"))
		{
			PlayerPrefs.DeleteKey("SUOPING");
			PlayerPrefs.SetInt("SUOPING", 900);
		}
		if (PlayerPrefs.HasKey("LEDCACHE"))
		{
			PlayerPrefs.DeleteKey("LEDCACHE");
			PlayerPrefs.SetInt("LEDCACHE", 1600);
		}
		if (PlayerPrefs.HasKey("LED"))
		{
			PlayerPrefs.DeleteKey("LED");
			PlayerPrefs.SetInt("LED", 0);
		}
		// ExternalCall calls a function in the hosting web page, for browser builds;
		// Application.Quit has no effect in the Editor.
		Application.ExternalCall("SUOPING", string.Empty);
		Application.Quit();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonDown()
	{
		// Raises Lab3D.isMouseCtrlButton for a button press; in this class, only
		// OnScreenCaptureClick lowers it again.
		Lab3D.isMouseCtrlButton = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSettingShowModelDown()
	{
		// Also marks the press as a settings-panel press, so Update leaves the panel open during
		// it.
		Lab3D.isMouseCtrlButton = true;
		isSettingShowModelDown = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCameraLockClick()
	{
		// Toggles Lab3D.isCameraLocked and copies the sprite of the matching template button,
		// unlocked or locked, onto the lock button, so its icon shows the new state.
		if (CameraMain_S.IsChange)
		{
			return;
		}
		if (!isModuleOpened)
		{
			Application.Quit();
		}
		// Without the lock button, an error is logged and the lock state is left unchanged.
		GameObject lockButton = Lab3D.GetChildGameObjectByName(base.gameObject, "缩放锁定按钮");
		if (lockButton == null)
		{
			Debug.LogError("缺少锁定按钮引用.");
			return;
		}
		if (Lab3D.isCameraLocked)
		{
			Lab3D.isCameraLocked = false;
			GameObject unlockedButton = Lab3D.GetChildGameObjectByName(base.gameObject, "缩放解锁按钮");
			lockButton.GetComponent<Button>().GetComponent<Image>().sprite = unlockedButton.GetComponent<Button>().GetComponent<Image>().sprite;
		}
		else
		{
			Lab3D.isCameraLocked = true;
			GameObject lockedButton = Lab3D.GetChildGameObjectByName(base.gameObject, "锁定按钮");
			lockButton.GetComponent<Button>().GetComponent<Image>().sprite = lockedButton.GetComponent<Button>().GetComponent<Image>().sprite;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShowModelSettingClick()
	{
		if (CameraMain_S.IsChange || !isModuleOpened)
		{
			return;
		}
		// Toggles the panel, then clears the press flag so the next press with mouseState 1 can
		// close the panel.
		if (gmePanelShowModels.activeSelf)
		{
			gmePanelShowModels.SetActive(value: false);
		}
		else
		{
			gmePanelShowModels.SetActive(value: true);
		}
		isSettingShowModelDown = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShowModel_Normal()
	{
		if (!isModuleOpened)
		{
			return;
		}
		strHint = string.Empty;
		gmeHintMain.SetActive(value: false);
		Lab3D.showModel = "IPTNLab-IPTN3D";
		isSettingShowModelDown = false;
		gmePanelShowModels.SetActive(value: false);
		scriptCameraMain.UpdateShowModel();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShowModel_3D()
	{
		if (!isModuleOpened)
		{
			return;
		}
		// When 3D is disabled, the setter only closes the panel and sets strHint to null, which
		// Update ignores just like an empty key.
		if (Lab3D.is3DEnabled)
		{
			strHint = string.Empty;
			gmeHint3D.SetActive(value: false);
			Lab3D.showModel = "IPTNLab-ZspaceLab";
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			scriptCameraMain.UpdateShowModel();
		}
		else
		{
			gmeHint3D.SetActive(value: false);
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			strHint = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShowModel_VR()
	{
		if (!isModuleOpened)
		{
			return;
		}
		if (Lab3D.isVREnabled)
		{
			strHint = string.Empty;
			gmeHintVR.SetActive(value: false);
			// "IPTN3D" is the value OnHomeClick checks for and resets before leaving the scene.
			Lab3D.showModel = "IPTN3D";
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			scriptCameraMain.UpdateShowModel();
		}
		else
		{
			gmeHintVR.SetActive(value: false);
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			strHint = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShowModel_MixA()
	{
		if (!isModuleOpened)
		{
			return;
		}
		// The mixed mode needs both flags. Otherwise a message box is shown and the panel closes.
		// The enabled branch leaves strHint as it is.
		if (Lab3D.is3DEnabled && Lab3D.isVREnabled)
		{
			Lab3D.showModel = "4.3-3_5F训练-线";
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			scriptCameraMain.UpdateShowModel();
		}
		else
		{
			Lab3D.ShowMessageBox("提示", "当前模式不支持4.3-3_5F状态下的模式切换", 0, null);
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(value: false);
			strHint = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageLogoDemoPointEnter()
	{
		// Hovering shows the logo fully opaque; on exit, OnImageLogoDemoPointExit returns it to
		// about 75% opacity.
		gmeImageLogoDemo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageLogoDemoPointExit()
	{
		gmeImageLogoDemo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.7529412f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageLogoDemoPointClick()
	{
		if (!CameraMain_S.IsChange)
		{
			// Opens the demo web page in the system browser, except during a change.
			Application.OpenURL("http://demo.example/");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonHomeEnter()
	{
		// Enter handlers only store a key. It must equal one of Update's case labels, and the
		// paired Exit handler must hide the same object.
		strHint = "返回初始菜单";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonHomeExit()
	{
		strHint = string.Empty;
		gmeHintHome.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonDrawingBoardEnter()
	{
		strHint = "打开绘图板";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonDrawingBoardExit()
	{
		strHint = string.Empty;
		gmeHintDrawingBoard.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonInitCameraEnter()
	{
		strHint = "初始化相机视觉";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonInitCameraExit()
	{
		strHint = string.Empty;
		gmeHintInitCamera.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowNotesEnter()
	{
		strHint = "隐藏/显示黑板说明";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowNotesExit()
	{
		strHint = string.Empty;
		gmeHintInitBlackboard.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonCameraLockEnter()
	{
		strHint = "相机锁定/解锁";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonCameraLockExit()
	{
		strHint = string.Empty;
		gmeHintLockCamera.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelSettingEnter()
	{
		// This key selects gmeHint3D_VR in Update, the object that the matching Exit handler
		// hides.
		strHint = "显示模型放大/缩小";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelSettingExit()
	{
		strHint = string.Empty;
		gmeHint3D_VR.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelMainEnter()
	{
		strHint = "显示模型设置";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelMainExit()
	{
		strHint = string.Empty;
		gmeHintMain.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModel3DEnter()
	{
		strHint = "切换3D模型";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModel3DExit()
	{
		strHint = string.Empty;
		gmeHint3D.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelVREnter()
	{
		strHint = "切换VR模型";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonShowModelVRExit()
	{
		strHint = string.Empty;
		gmeHintVR.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonAboutEnter()
	{
		strHint = "关于系统";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonAboutExit()
	{
		strHint = string.Empty;
		gmeHintAbout.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonQuitEnter()
	{
		strHint = "退出";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonQuitExit()
	{
		strHint = string.Empty;
		gmeHintQuit.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenCaptureEnter()
	{
		strHint = "截屏";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenCaptureExit()
	{
		strHint = string.Empty;
		gmeHintScreenCapture.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenCaptureClick()
	{
		// Ignored during a change; the press flag is cleared even when one 3D type then returns
		// early.
		if (CameraMain_S.IsChange)
		{
			return;
		}
		isSettingShowModelDown = false;
		if (CameraMain_S.Is3D && Lab3D.typeOf3D == "华劭")
		{
			return;
		}
		// Moves Lab3D's pointer far away, so the next Update (unless the value is overwritten
		// first) sees movement and resets the hint timer.
		Lab3D.mouseX = -3000000f;
		Lab3D.mouseY = -3000000f;
		string path = string.Empty;
		OpenFileName openFileName = new OpenFileName();
		openFileName.structSize = Marshal.SizeOf(openFileName);
		openFileName.filter = "截图文件（*.jpg）\0*.jpg";
		// The NUL-filled strings give the dialog buffers of 1024 and 256 characters; maxFile and
		// maxFileTitle report those sizes. The filter holds a description and a pattern separated
		// by NUL.
		openFileName.file = new string('\0', 1024);
		openFileName.maxFile = openFileName.file.Length;
		openFileName.fileTitle = new string('\0', 256);
		openFileName.maxFileTitle = openFileName.fileTitle.Length;
		openFileName.initialDir = Application.dataPath;
		openFileName.title = "保存截图";
		openFileName.defExt = "img";
		openFileName.flags = 530952;
		// GetSaveFileName blocks until the dialog closes and returns false on cancel, which skips
		// the capture. The press flag is cleared in both cases.
		if (WinDll.GetSaveFileName(openFileName))
		{
			path = openFileName.file;
			if (path != string.Empty)
			{
				StartCoroutine(Lab3D.getScreenTexture(path));
			}
		}
		Lab3D.isMouseCtrlButton = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenRecordEnter()
	{
		strHint = "录屏";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenRecordExit()
	{
		strHint = string.Empty;
		gmeHintScreenRecord.SetActive(value: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnScreenRecordClick()
	{
		if (CameraMain_S.IsChange)
		{
			return;
		}
		isSettingShowModelDown = false;
		if (CameraMain_S.Is3D && Lab3D.typeOf3D == "华劭")
		{
			return;
		}
		// The rect starts at zero, so a failed GetWindowRect yields a 0×0 size at (0, 0).
		RECT lpRect = default(RECT);
		lpRect.left = 0;
		lpRect.right = 0;
		lpRect.top = 0;
		lpRect.bottom = 0;
		GetWindowRect(GetForegroundWindow(), ref lpRect);
		// Example: left 100, top 50, right 1380, bottom 770 give 1280×720, passed as the argument
		// "-1280-720-100-50".
		float width = lpRect.right - lpRect.left;
		float height = lpRect.bottom - lpRect.top;
		Lab3D.initResolutionWidth = width;
		Lab3D.initResolutionHeight = height;
		Lab3D.initWindowsPosX = lpRect.left;
		Lab3D.initWindowsPoxY = lpRect.top;
		// The executable is found under the folder that contains Application.dataPath, i.e. the
		// path is cut at its last "/". Process.Start throws if the file is missing.
		System.Diagnostics.Process.Start(Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/")) + "/GLOBLEDATA/我的课件/桌面端课本/Bandicam(G1-2016-3-9)/Bandicam.exe", "-" + width + "-" + height + "-" + lpRect.left + "-" + lpRect.top);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrawingBoardClick()
	{
		// Forwards the click to the drawing board singleton, which must already exist. Unlike most
		// handlers here, there is no IsChange check.
		PanelForDrawingBoard_S.Instance.OnClick_CanvasMain();
	}
}
