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
