using UnityEngine;

public class MonitoringConfig
{
    public const float texOff = 0.3f;
    public const int texWidth = 1920;
    public const int texHeight = 1200;
    public static int width;
    public static int height;

    static MonitoringConfig()
    {
#if UNITY_ANDROID
        width = 576;
        height = 360;
#else
        width = 576;
        height = 360;
#endif
    }
}
