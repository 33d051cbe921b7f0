/*
 * Rich-text titles for UI prompts, where \n splits each title into a smaller and a larger line.
 */
using UnityEngine;

public static class OBRORIO_Info {
    /// <summary>
    /// 屏幕分辨率
    /// </summary>
    public static string UI_TitlePrompt_Monitor = "<i><size=85>监视器</size>  \n<size=148>分辨率</size></i>";

    /// <summary>
    /// 屏幕黑屏
    /// </summary>
    public static string UI_TitlePrompt_BlankScreen = "<i><size=85>屏幕</size>  \n<size=148>黑屏</size></i>";

    /// <summary>
    /// 截图按钮
    /// </summary>
    public static string UI_TitlePrompt_Screenshot = "<i><size=85>截图</size>  \n<size=148>按钮</size></i>";
}
