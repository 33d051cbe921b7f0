/*
 * Bootstraps the application from a startup scene. Awake reads an optional scene name from the
 * command line and resets shared ray and input-field state, and Start covers the screen with a
 * background panel and styles a debug text. Update copies Lab3D.strDebug into that text each
 * frame. About half a second after Start it runs a one-time check: past LimitTime it shows a
 * message box whose close button quits, and fades the panel out; otherwise it loads the
 * command-line scene or the home scene. OnApplicationQuit clears PlayerPrefs and resets the window
 * resolution.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public partial class BeforeStart : MonoBehaviour
{
    #region 菜单UI
    [Header("操作方式")]
    public GameObject eventSystem;
    public GameObject pico;
    public GameObject actionOne;
    public GameObject wave;
    public GameObject valnodex;
    public Font arial;
    int moveState;
    bool isFirstUpdate;

    //移动端省略
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        isFirstUpdate = true;

        // Runs in Awake so scene_Load is filled from the command line before
        // FirstUpdate_Encryption reaches EnterScene.
        Awake_SceneMgr();

        //射线
        if (!ShowLine.RayOrigin)
            ShowLine.RayOrigin = new GameObject();
        // The check above uses Unity's object truth test, so a destroyed origin left from an
        // earlier scene is also replaced; either way the origin is reset to world zero.
        ShowLine.RayOrigin.transform.position = Vector3.zero;

        // Off while this component lives; OnDestroy sets it back to true.
        InputFieldMagnger.isFollow = false;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        Start_OperationMode();

        // Start time for Update's half-second delay; real time is used, so Time.timeScale does not
        // stretch it.
        time = Time.realtimeSinceStartup;

        // Start_Mask reads isFirstLoad, so the flag is cleared only after this call.
        Start_Mask();

        Start_UI();

        // isFirstLoad is static and survives scene reloads, so later instances of this component
        // skip the initial mask.
        if (isFirstLoad)
        {
            isFirstLoad = false;
        }
    }
    #endregion

    #region 加密
    /// <summary>
    /// Static so the command-line scene name persists across scene loads; empty means the home
    /// scene is loaded instead.
    /// </summary>
    static string scene_Load = string.Empty;

    bool isFirstEncryptionUpdate = true;
    int i;
    float time;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        Update_Encryption();

        // Fires once, on the first frame at least 0.5 s of real time after Start; e.g. if Start
        // ran at 2.0 s, the check runs on the first frame after 2.5 s.
        if (isFirstEncryptionUpdate && Time.realtimeSinceStartup - time > 0.5f)
        {
            isFirstEncryptionUpdate = false;
            FirstUpdate_Encryption();
        }

        // Refreshed every frame from the static Lab3D.strDebug, so any code can post debug text
        // here.
        text_StrDebug.text = Lab3D.strDebug;
    }

    //过程
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start_OperationMode()
    {
    }

    //PC
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Switch2VRMode()
    {
        // Swaps the standalone input module for VRInputModule and VRPointer; with cullingMask 0
        // the camera draws no layers, only the solid background colour.
        eventSystem.GetComponent<StandaloneInputModule>().enabled = false;
        eventSystem.AddComponent<VRInputModule>();

        Camera cam = GetComponent<Camera>();
        if (cam != null)
        {
            cam.clearFlags = CameraClearFlags.SolidColor;
            cam.backgroundColor = color_Background_PC;
            cam.cullingMask = 0;
        }

        eventSystem.AddComponent<VRPointer>();

        // Set UI canvas in world space
        canvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        // The canvas becomes world-space, so its screen GraphicRaycaster is disabled and
        // WorldCanvasRaycast takes the hits; at scale 0.0035 a 1000-pixel-wide canvas spans 3.5
        // units.
        canvasMain.GetComponent<GraphicRaycaster>().enabled = false;
        canvasMain.AddComponent<WorldCanvasRaycast>();
        // Place the world-space canvas in front of user.
        canvasMain.transform.position = new Vector3(0.0f, 0.781f, 0.672f);
        canvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1.0f);
    }
    #endregion

    #region 打开场景

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FirstUpdate_Encryption()
    {
        try
        {
            // Cached in Lab3D for other code; a failure here is only logged, and the checks below
            // still run.
            Lab3D.str_Application_persistentDataPath = Application.persistentDataPath;
        }
        catch (Exception)
        {
            Debug.LogError("application.persistentDataPath 获取异常！");
        }


        // Past the cutoff on the local clock: show a message box, make its close button quit, fade
        // out the mask and return without loading any scene.
        if (DateTime.Now >= LimitTime)
        {
            Lab3D.ShowMessageBoxForClose("实验时间到期", "已超过试用期限，敬请购买正版", 0, null);

            // The box is found by its instantiated clone name; if none is found, no quit handler
            // is attached.
            var canvas = GameObject.Find("ShowMessageBox(Clone)");

            if (canvas != null)
            {
                var closeBtn = canvas.transform.Find("window/close");

                closeBtn.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    Application.Quit();
                    Debug.Log("close");
                });
            }

            CloseMask();
            return;
        }

        // Within the limit: load the target scene.
        EnterScene();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update_Encryption()
    {
    }
    #endregion


    #region 开启、结束单个实验

    void Awake_SceneMgr()
    {
        // Element 0 is the executable path, so the first user argument, if present, is taken as
        // the scene name.
        string[] param = Environment.GetCommandLineArgs();

        if (param.Length > 1)
        {
            scene_Load = param[1];
        }
    }

    void EnterScene()
    {
        // A command-line scene goes through Partial_LoadLabScene; otherwise the home scene loads
        // asynchronously, and the stored coroutine keeps that from starting twice.
        if (scene_Load != string.Empty)
        {
            Partial_LoadLabScene(scene_Load);
        }
        else
        {
            if (ct_LoadScene == null)
            {
                ct_LoadScene = StartCoroutine(Ct_LoadScene());
            }
        }
    }

    Coroutine ct_LoadScene = null;
    IEnumerator Ct_LoadScene()
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(Partial_GetHomeScene());

        // The new scene activates as soon as loading completes.
        ao.allowSceneActivation = true;
        yield return ao;
    }

    /// <summary>
    /// Scene names Partial_LoadLabScene may open directly; any other name falls back to the home
    /// scene.
    /// </summary>
    List<string> yanShiName = new List<string>();

    #endregion


    #region 遮罩

    /// <summary>
    /// True while the startup panel covers the screen; CloseMask checks it so the fade starts only
    /// once.
    /// </summary>
    bool isMask;
    GameObject mask_VR;
    static bool isFirstLoad = true;
    readonly Color color_Background_PC = new Color(0, 0, 0, 1);
    readonly Color color_Background_VR = new Color(1, 1, 1, 1);
    /// <summary>
    /// Fade length in seconds; at 0 the fade loop is skipped and the panel hides right after the
    /// first frame end.
    /// </summary>
    float time_Fade;
    Coroutine ct_Fade_PC;
    Coroutine ct_Fade_Pico;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start_Mask()
    {
        if (isFirstLoad)
        {
            isMask = true;
        }

        if (isMask)
        {
            OpenMask_PC();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CloseMask()
    {
        if (isMask == false) return;
        isMask = false;

        //关闭
        CloseMask_PC(true);
    }

    //PC
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OpenMask_PC()
    {
        // Opaque black panel; raycastTarget false lets clicks reach the UI beneath while it is
        // shown.
        panel_Background.SetActive(true);
        panel_Background.GetComponent<Image>().color = color_Background_PC;
        panel_Background.GetComponent<Image>().raycastTarget = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CloseMask_PC(bool isFade)
    {
        // isFade chooses between a gradual alpha fade and hiding the panel at once.
        if (isFade)
        {
            ct_Fade_PC = StartCoroutine(Ct_FadeEnter_PC(time_Fade));
        }
        else
        {
            panel_Background.SetActive(false);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator Ct_FadeEnter_PC(float time_Fade)
    {
        Color color = color_Background_PC;
        Image img = panel_Background.GetComponent<Image>();

        img.color = color;
        // Waits for the end of the first frame so the panel is drawn fully opaque at least once
        // before fading.
        yield return new WaitForEndOfFrame();

        float time = 0;
        while (time < time_Fade)
        {
            // Alpha falls linearly from 1 to 0; e.g. with time_Fade 2, after 0.5 s alpha is 1 -
            // 0.5/2 = 0.75.
            color.a = 1 - time / time_Fade;

            img.color = color;
            time += Time.deltaTime;

            yield return null;
        }

        {
            // The loop exits with alpha still slightly above 0, so it is set to exactly 0 before
            // the panel is hidden.
            color.a = 0;
            img.color = color;
        }

        panel_Background.SetActive(false);

        yield return null;
    }

    #endregion

    #region 界面
    [Header("UI显示")]
    public GameObject canvasMain;
    public Text text_StrDebug;
    public GameObject panel_Background;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start_UI()
    {
        // Large yellow text that may overflow its rect, centred in its parent at half scale.
        Text text = text_StrDebug.GetComponent<Text>();

        text.fontSize = 28;
        text.horizontalOverflow = HorizontalWrapMode.Overflow;
        text.verticalOverflow = VerticalWrapMode.Overflow;
        text.color = Color.yellow;

        RectTransform rect = text_StrDebug.GetComponent<RectTransform>();

        rect.anchoredPosition = Vector2.zero;
        rect.anchorMin = rect.anchorMax = rect.pivot = new Vector2(0.5f, 0.5f);
        rect.localScale = new Vector3(0.5f, 0.5f, 1f);
    }

    /// <summary>
    /// Runs fun after a delay, or at the end of the frame below; a null fun just ends the
    /// coroutine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator Ct_WaitForSeconds(float time, Fun fun)
    {
        yield return new WaitForSeconds(time);

        if (fun != null)
            fun();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator Ct_EndFrame(Fun fun)
    {
        yield return new WaitForEndOfFrame();

        if (fun != null)
            fun();
    }

    private delegate void Fun();
    #endregion


    #region 退出

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        // Unity's truth test makes this skip a null or destroyed mask.
        if (mask_VR)
        {
            mask_VR.SetActive(false);
        }

        // Restores the flag Awake turned off.
        InputFieldMagnger.isFollow = true;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnApplicationQuit()
    {
        // Every saved preference is erased on quit, and the window is set to 1600x900 windowed.
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }

    /// <summary>
    /// Fixed cutoff compared with DateTime.Now in FirstUpdate_Encryption; a new value is built on
    /// each read.
    /// </summary>
    DateTime LimitTime
    {
        get
        {
            return new DateTime(2021, 2, 1);
        }
    }
    #endregion
}
