using UnityEngine;
using UnityEngine.UI;

public class _About_S : MonoBehaviour {
    public Text textWWW;
    /// <summary>
    /// _Underline
    /// </summary>
    public Text textUnderLine;
    /// <summary>
    /// _FPS-Number
    /// </summary>
    public Text textFPS;
    /// <summary>
    /// _FPS_EN_*
    /// </summary>
    public Text textFPS_EN;
    /// <summary>
    /// _Text-Support
    /// </summary>
    public Text support;
    /// <summary>
    /// _Text-Assit
    /// </summary>
    public Text assit;
    /// <summary>
    /// _Text-Framerate
    /// </summary>
    public Text framerate;
    /// <summary>
    /// _Text-About
    /// </summary>
    public Text about;
    /// <summary>
    /// _Text-Company
    /// </summary>
    public Text company;
    public Image guanYuWoMen;
    /// <summary>
    /// _FPS-Number-Update-Interval
    /// </summary>
    public float updateInterval = 0.5F;// 计算帧速（频率：秒）
    private double lastInterval;// 上一次计算时间
    private int frames = 0;// 帧速计数器
    private float fps;
    public Transform CN;
    public Transform EN;
    // Use this for initialization
    void Start()
    {
        // Starts the first measuring interval at scene start, so the first reading does not
        // include loading time.
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    /// <summary>
    /// 计算帧速
    /// </summary>
    void Update()
    {
        float fTimeDuration;
        ++frames;// 每帧++
        fTimeDuration = Time.realtimeSinceStartup;
        // Recomputes only after updateInterval seconds. realtimeSinceStartup is unaffected by
        // Time.timeScale.
        if (fTimeDuration > lastInterval + updateInterval)
        {
            // Frames divided by the seconds elapsed. For example, 30 frames in 0.5 s gives 60.
            fps = (float)(frames / (fTimeDuration - lastInterval));// 计算此段时间的帧速
            frames = 0;
            lastInterval = fTimeDuration;
            textFPS.text = fps.ToString(_Global_Data.aescrypto.decrypt("xq5tyHJOJ1Q="));
            textFPS_EN.text = fps.ToString(_Global_Data.aescrypto.decrypt("xq5tyHJOJ1Q="));
        }
    }

    public void OnWWWEnter()
    {

    }

    public void OnWWWExit()
    {

    }

    public void OnWWWClick()
    {

    }
}
