using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Members of Lab3D that the lab objects (and the electrics and file code around them) use and no
/// file declares: how objects are named, resource folders, the scene's timing and canvas values
/// kept in saved files, the kinds of program variable and property row under Lab3D's names, and
/// texts of menus and variables.
/// </summary>
public static partial class Lab3D
{
    /// <summary>The scene object that holds Lab3D's scene scripts (RunElectrics_S ...).</summary>
    public static string sceneInfoObjName = "Lab3DSystem";
    /// <summary>Between an object's type name and its number ("Type_3"); a name never starts with it.</summary>
    public static string gameObjNameSubStr = "_";
    /// <summary>What a type name is cut at (a prefab's "(Clone)" and the like).</summary>
    public static string pixelStr = "(";
    /// <summary>Between a resource folder and a prefab name.</summary>
    public static string sStr = "/";

    public static List<GameObject> psWorlds = new List<GameObject>();

    /// <summary>Size of a field region's corner handles relative to the 2D camera's size.</summary>
    public static float f_Corner_BiLi = 0.02f;
    public static string LabLayerDefault = "Default";

    /// <summary>Program-variable type of a quantity an object shows (read-only).</summary>
    public const string Type_Number = LabProgram.strCAP;
    public const string Type_Bool = PropertySet.IB;
    public const string Type_Dropdown = PropertySet.PT_POPUPLIST;
    public const string Type_StringInput = PropertySet.IS;

    /// <summary>Between an object's showName and the name of one of its variables.</summary>
    public const string BL_Separator = ".";
    public const string BL_U = BL_Separator + "U";
    public const string BL_I = BL_Separator + "I";
    public const string BL_P = BL_Separator + "P";
    public const string BL_ZhuShuShi = BL_Separator + "ZhuShuShi";
    public const string BL_GanZenvanoChangDu = BL_Separator + "GanChangDu";
    public const string BL_GaiBian_CiGanYingQiangDu = BL_Separator + "CiGanYingQiangDu";

    public static string strm = "m";
    public static string strDeg = "°";
    public static string LabMenuDel = "删除";
    public static string LabMenuSetting = "设置";
    public static string LabSettingDialog = "LabSettingDialog";
    /// <summary>The repair button's message: the devices' repair handler, XiuFu (修复, "repair").</summary>
    public static string LabRepairMethod = "XiuFu";
    /// <summary>The small panel the repair button looks up (as its local names it).</summary>
    public static string LabCubePanelSmallName = "LabCubePanelSmall";
    public static string LabPropertySetZenvanoMass = "质量";
    public static string LabPropertySetZenvanoBian = "边长";
    public static string ObjNamePrex = "Triangle_CiChang";
    public static string showNamePrex = "Triangle_CiChang";
    public static string labObjNl = "JinShuGan";
    public static string ObjNameBase = "CaiSeQiu";
    public static string ObjName = "ForceByUser";
    public static string UINameOBJ_Name = "AoMianJing";
    public const string strInputField = PropertySet.IS;
    /// <summary>Type names of objects, by number (a table whose texts are lost: each reads as its key).</summary>
    public static readonly NumberedStrings ObjectTypeInChinese = new NumberedStrings();

    public static string strNameCameraMain = "Main Camera";
    public static string CanvasMain = "_CanvasMain";
    public static string strNameDiscoveryBlockBoard = "DiscoveryBlockBoard";
    public static string strObjName3DTable = "3DTable";
    public static string strObjName2DRawImage = "2DRawImage";
    public static string labObjTextPrefix = "Text";
    public static string labObjPointPrefix = "Point";
    public static string labObjDataStatisticsPrefix = "DataStatistics";
    public static string strFocus = "Focus";
    public static string strBackgroundType0 = "天空盒子";
    public static string strBackgroundType1 = "纯色";
    public static string strBackgroundType2 = "图片";
    // Message texts whose table is lost: each reads as its own key.
    public static string strMessageTitle = "#strMessageTitle";
    public static string strTitleHint0 = "#strTitleHint0";
    public static string strMessageHintNumOfRule0 = "#strMessageHintNumOfRule0";
    public static string strMessageHintDirectIMax0 = "#strMessageHintDirectIMax0";
    public static string strMessageHintDirectIMin0 = "#strMessageHintDirectIMin0";
    public static string strMessageHintDirectIMin2 = "#strMessageHintDirectIMin2";

    /// <summary>
    /// Whether a new shown name is allowed for labObj, by the property form's rule
    /// (_CommonPropertySetting_S): not blank, not starting with a comment or code mark, no '.',
    /// and not another object's shown name. A refused name is reported on the field.
    /// </summary>
    public static bool CheckRule_ShowName(LabObject labObj, string strName, string strLabel, UnityEngine.UI.InputField inputField)
    {
        string s = strName == null ? string.Empty : strName.Trim();
        if (s == string.Empty)
        {
            ShowMessageBox("ERROR", strLabel + " cannot be blank.", 0, inputField);
            return false;
        }
        if (s.StartsWith("/*") || s.StartsWith("//") || s.StartsWith("<<") || s.StartsWith("@(") || s.StartsWith("["))
        {
            ShowMessageBox("ERROR", strLabel + " cannot be given that names start with \"/*,//,<<,@(,[\".", 0, inputField);
            return false;
        }
        if (s.Contains("."))
        {
            ShowMessageBox("ERROR", strLabel + " cannot be given period.", 0, inputField);
            return false;
        }
        foreach (LabObject other in labObjs)
        {
            if (other != labObj && other.showName == s)
            {
                ShowMessageBox("ERROR", strLabel + " is already used by another object.", 0, inputField);
                return false;
            }
        }
        return true;
    }

    /// <summary>Puts an object and all its children on the named layer.</summary>
    public static void SetChildLayer(GameObject gmeObj, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        foreach (Transform trans in gmeObj.GetComponentsInChildren<Transform>(true))
        {
            trans.gameObject.layer = layer;
        }
    }

    // Texts whose table is lost: each reads as its own key (as the hidden strings do).
    public static string BLNote_1 = "#BLNote_1";
    public static string BLNote_5 = "#BLNote_5";
    public static string BLNote_8 = "#BLNote_8";
    public static string BLNote_11 = "#BLNote_11";
    public static string BLNote_32 = "#BLNote_32";
    public static string BLNote_33 = "#BLNote_33";
    public static readonly NumberedStrings2D strAttribute = new NumberedStrings2D();
}
