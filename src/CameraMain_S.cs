/*
 * Sets up the camera object this component sits on when Unity wakes it, and declares the state and
 * Windows window-management imports the rest of the class works with. Awake first loads languages
 * for the active scene, caches the Camera, switches off stereo output, removes any object found
 * under a looked-up name and unpauses audio. Only when this object's own name matches a second
 * looked-up name does it go on to record the screen size, clear the shared Lab3D flags, set flat
 * lighting and make sure a _JDUIMgr_S component is present.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    private float screenWidth;

    private float screenHeight;

    private float cameraDistance3;

    private float speed_SP;

    private float step_SP;

    private float speed_FY;

    private float step_FY;

    private float speed_SF;

    private float speed_ALP;

    private float step_ALP;

    private float speed_AUP;

    private float step_AUP;

    private float speed_AFP;

    private float step_AFP;

    private float speedLeftArrow;

    private float speedUpArrow;

    private float speedFrontArrow;

    private float fFrameRate;

    private bool isMengTaiQi;

    public bool isMengTaiQiing;

    private float fMTQStartTime;

    private GameObject LightForSelected;

    private GameObject TCControlPlane;

    private GameObject gmeCanvasHomeTongBu;

    private GameObject gmeCanvas;

    public GameObject gme_CanvasMain;

    private GameObject gme_CanvasNotes;

    private GameObject gmeCanvasNotesTop;

    private GameObject gmeCanvasNotesSub1;

    public GameObject gmePanelQiJianXiang;

    private GameObject gmeScrollbarQJX;

    public GameObject gmePanelQJXButtons;

    private GameObject gmeObjCreating;

    private GameObject gmeTextDebug;

    private GameObject gmeCameraMain;

    private GameObject gmeTextDevelopState;

    private Camera cameraMain;

    private GameObject gmeTcpClient;

    private GameObject gmeSellaViaHomeServer;

    private GameObject L_Cam;

    private GameObject R_Cam;

    private GameObject L_Mouse;

    private GameObject R_Mouse;

    private GameObject RendCame;

    private Camera L_E;

    private Camera R_E;

    private bool MyModel;

    /// <summary>
    /// Static, so the value is shared by every instance and keeps its value when another scene
    /// loads.
    /// </summary>
    public static bool Is3D;

    public static bool IsVR;
    public static string NowShowModel; // how the parts are shown: all at once or one by one

    public static bool IsReady;

    private int i;

    private GameObject ShowText;

    private GameObject UI_End;

    private GameObject UI_3D;

    private GameObject UI_Dis;

    private GameObject UI_Cam;

    private GameObject UI_View;

    private GameObject UI_Show;

    private GameObject Mouse3D;

    private GameObject Cl_CavMainCamer;

    private GameObject Cl_UICamera;

    private GameObject L_UI;

    private GameObject R_UI;

    private GameObject EnveManger;

    public static bool IsChange;

    private float d1;

    private float s1;

    private GameObject gmeCanvas_VR;

    public GameObject hitObjByMouse;

    private GameObject gmeLabRoom;

    private GameObject gmeOutSide;

    private GameObject gmePlaneBlackboard;

    private GameObject PlaneBackUI;

    private float relativeX;

    private float relativeY;

    private float scrollCurrentValueQJX;

    private bool isFirstMouseDown;

    private bool isFirstMove;

    public bool isFirstUpdate;

    private bool isPanelBottomLocked;

    private bool isPanelBottomShowed;

    public bool isGloabCreating;

    private bool isRaycastObject;

    private bool isTmpUseGravity;

    private bool isTmpKinematic;

    private float tmpMouseX;

    private float tmpMouseY;

    private float tmpOldMouseX;

    private float tmpOldMouseY;

    private int iTouchCount_Old;

    private float fTouchDistanceAll_Old;

    private float fTouchDistanceAll_Oldest;

    private float fTouchDistanceALL_Now;

    private Vector2 vctFingersPosition_Old;

    private Vector2 vctFingersPosition_Now;

    private Vector2 lastTouchPos1;

    private Vector2 lastTouchPos2;

    private GameObject selectedRootGameObject;

    private GameObject gme_CanvasVR;

    private GameObject gme_CanvasTB;

    private Vector2 canvasScale;

    private int iMaxCount;

    private string labName;

    private GameObject gmeVRYTJ;

    private Transform panelCommonButtons;

    private bool isFirstTouchCount_2;

    private bool isFirstTouchCount_1;

    public Rect screenPosition;

    private int initAntiAliasing_OS_WINDOWS;

    private int initAntiAliasing_OS_ANDROID;

    private int initAntiAliasing_WEBGL;

    private float updateInterval;

    private float updateCount_Frame;

    private double lastInterval;

    private int frames;

    private float fps;

    private List<float> list_fps;

    private bool isCheck_Frame;

    private int curState_Frame;

    private int curCount_Frame;

    /// <summary>
    /// Static, so both handlers are shared by every instance of this component rather than held per
    /// camera.
    /// </summary>
    private static ChangeFrame changeFrameHandler;

    private static ChangeQuality changeQualityHandler;

    /// <summary>
    /// These imports load user32.dll, which exists only on Windows, so calling any of them on other
    /// platforms throws DllNotFoundException.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern IntPtr SetWindowLong(IntPtr hwnd, int _nIndex, int dwNewLong);

    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
    public static extern int MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool BRePaint);

    /// <summary>
    /// Windows writes the window bounds into the RECT passed by reference, so callers need a RECT
    /// variable to receive them.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
    private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        Scene activeScene = SceneManager.GetActiveScene();
        // Runs before the name check below, so languages load on every instance, whatever its
        // object is named.
        Lab3D.LoadLanguages(activeScene.name);
        gmeCameraMain = base.gameObject;
        cameraMain = gmeCameraMain.GetComponent<Camera>();
        // None renders this camera to the screen only and to neither eye of a headset.
        cameraMain.stereoTargetEye = StereoTargetEyeMask.None;
        gme_CanvasMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193472));
        if (gme_CanvasMain != null)
        {
            // DestroyImmediate removes the object in this same frame, so a later Find on that name
            // will not return it. The field is then nulled so it holds no destroyed object,
            // leaving gme_CanvasMain null when Awake ends.
            UnityEngine.Object.DestroyImmediate(gme_CanvasMain);
            gme_CanvasMain = null;
        }
        // AudioListener.pause is global, so this unpauses every sound in the game.
        AudioListener.pause = false;
        // Instances with any other name stop here, so only the matching object resets the shared
        // state below and its screen-size fields stay at 0.
        if (base.gameObject.name != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190060))
        {
            return;
        }
        // Screen.width is an int that widens to float without loss; the size is captured once, at
        // wake time.
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        // Lab3D fields are static and survive scene loads, so they are reset here each time a
        // matching camera wakes.
        Lab3D.strDebug = string.Empty;
        Lab3D.isDogFound = false;
        Lab3D.isDogOpened = false;
        Lab3D.isDogCommon = false;
        Lab3D.isUnlocked = false;
        // With no skybox material, nothing is drawn from a skybox. The ambient colour is a fixed
        // grey: 0.5921569 × 255 ≈ 151 for red and 0.5882353 × 255 ≈ 150 for green and blue.
        RenderSettings.skybox = null;
        RenderSettings.ambientIntensity = 0.5f;
        RenderSettings.ambientLight = new Color(0.5921569f, 0.5882353f, 0.5882353f);
        RenderSettings.reflectionIntensity = 1f;
        // Two bounces let reflective surfaces also show what other reflective surfaces reflect.
        RenderSettings.reflectionBounces = 2;
        // A missing component converts to false, so the manager is added only once, even if it is
        // already attached.
        if (!base.gameObject.GetComponent<_JDUIMgr_S>())
        {
            base.gameObject.AddComponent<_JDUIMgr_S>();
        }
    }
}
