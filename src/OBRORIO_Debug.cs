/*
 * Collects the messages Unity logs and can show them in an on-screen console. At startup Init
 * creates one hidden, persistent object with this component, but only if logging is enabled and no
 * instance exists yet. Awake subscribes Log to Application.logMessageReceived, and Log files each
 * message in logs or errors, keeping the newest 50 of each. OnGUI draws nothing until isShow is
 * true. Once it is, OnGUI shows frame rate, time, time scale and screen size beside the two
 * scrolling lists, and its close button sets isShow back to false.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class OBRORIO_Debug:MonoBehaviour {
    /// <summary>
    /// 错误日志队列
    /// </summary>
    private List<string> errors = new List<string>();
    /// <summary>
    /// 日志队列
    /// </summary>
    private List<string> logs = new List<string>();

    /// <summary>
    /// 日志索引
    /// </summary>
    private int logIndex = 0;
    /// <summary>
    /// 错误日志索引
    /// </summary>
    private int errorIndex = 0;
    private bool isShow = false;
    /// <summary>
    /// 滚动条坐标
    /// </summary>
    private Vector2 pos;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [RuntimeInitializeOnLoadMethod]
    static void Init() {
        // With the Unity logger disabled no messages would arrive, so no console object is
        // created.
        if( !Debug.unityLogger.logEnabled ) {
            return;
        }

        // Stops a second instance from subscribing and duplicating every entry.
        if ( FindObjectOfType<OBRORIO_Debug>() ) {
            return;
        }

        OBRORIO_Debug _debug = new GameObject("OBRORIO_Debug").AddComponent<OBRORIO_Debug>();
        _debug.gameObject.hideFlags = HideFlags.HideInHierarchy;
        // Surviving scene loads keeps the subscription and the collected entries for the whole
        // run.
        DontDestroyOnLoad(_debug.gameObject);
    }

    /// <summary>
    /// Counters increment before use and are never reset, so numbering continues past trimming:
    /// after 60 Log messages the list holds entries 11 to 60. Every type other than Log, including
    /// Warning, goes to errors, labelled by its enum name, e.g. "3.[Warning]:msg".
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Log(string log,string trace,LogType type) {
        if ( type == LogType.Log ) {
            logs.Add(++logIndex + ".[Log]:" + log + "\nTrace:");

            if ( logs.Count > 50 ) {
                logs.RemoveAt(0);
            }
        }
        else {
            errors.Add(++errorIndex + ".[" + type + "]:" + log + "\nTrace:");

            if ( errors.Count > 50 ) {
                errors.RemoveAt(0);
            }
        }
    }

    Vector2 Touch {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return Input.mousePosition; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake() {
        Application.logMessageReceived += Log;

        // The 80% opaque black texture backs the panel title, and the 50% one backs both scroll
        // views.
        label_0 = CreateTex2D(1,1,new Color(0,0,0,0.8f));
        label_1 = CreateTex2D(1,1,new Color(0,0,0,0.5f));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update() {
        if ( isShow ) {
            return;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnGUI() {
        if ( !isShow ) {
            return;
        }

        screenCenter = new Vector2(Screen.width / 2f , Screen.height / 2f);

        // Font sizes scale with screen width: at 1920 pixels labels get 34 and buttons 48.
        UnityEngine.GUI.skin.label.fontSize = (int)(Screen.width * 0.018f);
        UnityEngine.GUI.skin.button.fontSize = (int)(Screen.width * 0.025f);
        GUI.skin.verticalScrollbar.fixedWidth = 25;
        GUI.skin.verticalScrollbarThumb.fixedWidth = 25;

        // The rect's position is 10% and its size 80% of each screen dimension. At 1920x1080 it
        // starts at (192,108) and measures 1536x864, and the layout area below uses the same rect.
        GUI.Box(new Rect(screenCenter * 0.2f , screenCenter * 1.6f) , string.Empty);

        GUILayout.BeginArea(new Rect(screenCenter * 0.2f , screenCenter * 1.6f));
        GUILabel("显示控制台",label_0,TextAnchor.MiddleCenter);
        GUILayout.BeginHorizontal();
        GUILayout.Space(10);

        GUILayout.BeginVertical(GUILayout.Width(Screen.width * 0.2f));
        // Frame rate comes from the last unscaled frame time, e.g. 0.016 s gives 62.50, so
        // Time.timeScale does not affect it.
        float sdf = 1 / Time.unscaledDeltaTime;
        GUILayout.Label("帧量:" + sdf.ToString("f2"));
        GUILayout.Label("Focus:输出日志");
        GUILayout.Label("时间:" + Time.unscaledTime.ToString("f2"));
        float timeScale = Time.timeScale;
        GUILayout.Label("TimeScale:" + timeScale.ToString());
        GUILayout.Label("屏幕:" + Screen.width + " x " + Screen.height);
        GUILayout.EndVertical();

        GUILayout.BeginVertical(GUILayout.MinWidth(Screen.width * 0.25f) , GUILayout.MaxWidth(Screen.width));
        GUILayout.Label("Log");
        // GUI.skin is shared by all GUI code, so this background is set only for this scroll view
        // and cleared after it.
        GUI.skin.scrollView.normal.background = label_1;
        // The offset is kept in a field so scrolling persists between frames.
        scrollLog = GUILayout.BeginScrollView(scrollLog,false,true);
        for( int i = 0 ; i < logs.Count ; i++ ) {
            GUILayout.Label(logs[i]);
        }
        GUILayout.EndScrollView();
        GUI.skin.scrollView.normal.background = null;
        GUILayout.EndVertical();

        GUILayout.BeginVertical(GUILayout.MinWidth(Screen.width * 0.25f) , GUILayout.MaxWidth(Screen.width));
        GUILayout.Label("Error");
        GUI.skin.scrollView.normal.background = label_1;
        scrollError = GUILayout.BeginScrollView(scrollError , false , true);
        for( int i = 0 ; i < errors.Count ; i++ ) {
            GUILayout.Label(errors[i]);
        }
        GUILayout.EndScrollView();
        GUI.skin.scrollView.normal.background = null;
        GUILayout.EndVertical();

        GUILayout.Space(10);
        GUILayout.EndHorizontal();

        if( GUILayout.Button("关闭") ) {
            pos = Touch;
            isShow = false;
        }

        GUILayout.EndArea();
    }

    private Texture2D label_0;
    private Texture2D label_1;
    /// <summary>
    /// 创建一个Tex2D
    /// </summary>
    /// <param name="x">宽度</param>
    /// <param name="y">高度</param>
    /// <param name="color">颜色</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    Texture2D CreateTex2D(int x,int y,Color color) {
        // Builds an x by y texture with every pixel set to color and no mipmaps. Apply uploads the
        // pixels so the GUI can draw it, and the skin stretches Awake's 1x1 textures as
        // backgrounds.
        Texture2D texture2D = new Texture2D(x,y,TextureFormat.ARGB32,false);

        Color[] cols = new Color[x * y];
        for( int i = 0 ; i < cols.Length ; i++ ) {
            cols[i] = color;
        }

        texture2D.SetPixels(cols);
        texture2D.Apply();

        return texture2D;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void GUILabel(string str,Texture2D back,TextAnchor anchor) {
        // Alignment goes back to its previous value after the label, but the background is reset
        // to null rather than restored.
        TextAnchor temp = UnityEngine.GUI.skin.label.alignment;

        UnityEngine.GUI.skin.label.alignment = anchor;
        UnityEngine.GUI.skin.label.normal.background = back;
        UnityEngine.GUILayout.Label(str);
        UnityEngine.GUI.skin.label.normal.background = null;
        UnityEngine.GUI.skin.label.alignment = temp;
    }

    private Vector2 screenCenter;
    private Vector2 scrollLog = Vector2.zero,scrollError = Vector2.zero;
}
