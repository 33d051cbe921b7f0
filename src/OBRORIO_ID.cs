/*
 * Holds shared strings: object names, tags, layer names, error messages for menu and VR setup
 * checks, and data keys. The readonly fields cannot change after type initialization. The Error_
 * fields are plain statics and can be reassigned at runtime.
 */
using UnityEngine;

public class OBRORIO_ID {
    public static readonly string _OBRORIO = "OBRORIO_Controller";
    public static readonly string _GearVRMain = "_GammaVR_";
    public static readonly string _Camera = "OBRORIO_VR_Main_Camera";
    public static readonly string _Loading = "_obrorio_";
    public static readonly string _TobeContinue = "ING_";
    public static readonly string _Normal = "obrorio_";
    public static readonly string _Select = "OBRORIO";
    public static readonly string _EffectEye = "OBRORIO_EffectEye";

    /// <summary>
    /// Tag_OBRORIO and Tag_OBRORIO_Camera hold the same text as _OBRORIO and _Camera. Names used as
    /// tags or layers must exist in the project's tag and layer settings.
    /// </summary>
    public static readonly string Tag_OBRORIO = "OBRORIO_Controller";
    public static readonly string Tag_OBRORIO_VRMain = "OBRORIO_VR_Main";
    public static readonly string Tag_OBRORIO_Camera = "OBRORIO_VR_Main_Camera";
    public static readonly string Tag_OBRORIO_Item = "OBRORIO_Item";
    public static readonly string Tag_IEM = "IEM_Manager";

    public static readonly string Layer_VRLog = "OBRORIO_Base_Model";
    public static readonly string Layer_IEM = "IEM_Manager";

    public static string Error_1001 = "超出Menu限制";
    public static string Error_1002 = "预设数量超出限制";
    /// <summary>
    /// Each of these messages joins two literals once, when the type initializes.
    /// </summary>
    public static string Error_1003 = "未指定垂直位预设" + "人的默认位置能看到的Menu上的按钮模型资源";
    public static string Error_1004 = "未指定水平位预设" + "人转动一定角度能看到的Menu以外的其它模型";
    public static string Error_1005 = "系统类型不是VR";
    public static string Error_1006 = "不支持的VR系统类型";

    /// <summary>The teacher's periodic sync: its protocol, the teacher's state in it, the app's own data in it.</summary>
    public static readonly string LoadData_Sync = "OBRORIO_C_Sync";
    public static readonly string LoadData_Sync_Info = "Sync_Info";
    public static readonly string SD_OBRORIO = "SD_OBRORIO";
}
