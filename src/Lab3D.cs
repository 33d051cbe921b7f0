/*
 * Holds the shared static state of a 3D lab scene and the routines that act on it: display and
 * input settings, the lists of lab objects and translate controls, user fields, and a localized
 * string table. Lab objects link to each other in pairs: AddLinkTos records a LinkedTo on the
 * linking object and a matching LinkedBy on the target, FixLinkTosPosition turns each new link
 * into a clamped offset, and RemoveLinkTos undoes both sides, while UpdateLinkTos orders these
 * steps by mouseState. FixPosition and FixVelocity clamp an object's transform and Rigidbody per
 * axis. The nested link and control classes write and read fixed-order binary records, and Init
 * resets the per-scene part of the state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Lab3D
{
    public static string defineOS;

    // zSpace or 3D, 8KeyShu
    public static string showModel;

    public static bool is3DEnabled = false;
    public static bool isVREnabled = false;

    public static string LabModel;
    public static bool isVRVersion = true;
    public static string typeOf3D; // Windows, IOS, Android
    public static float EyeDis = 0.024f;        // eye dispacement
    public static int ChangeLR = 1;

    public static float widthOf3D = 1280f;
    public static float heightOf3D = 800f;
    public static float initResolutionWidth;
    public static float initResolutionHeight;
    public static int initWindowsPosX;
    public static int initWindowsPoxY;
    public static bool isReSized = false;    // 变大或变小了

    // Form Panel, "设置"，"帮助"里Form的缩放比例
    public static float PanelFormScale = 1.5f;
    public static float PanelFormScaleBase = 1.75f;

    /// <summary>
    /// Colour components are 0..1 floats, not 0..255 bytes, with alpha 1 for all three colours.
    /// </summary>
    public static Color colorOrange = new Color(0.9529412f, 0.56078434f, 0.21960784f, 1f);            // 橙色
    public static Color colorOrangeButton = new Color(1f, 0.64705884f, 0.29411766f, 1f);      // 按钮颜色
    public static Color colorOrangeHighLight = new Color(0.9764706f, 0.78039217f, 0.6098039f, 1f);   // 高亮颜色
    /// <summary>
    /// Static asset bundle handles; as reference fields they hold null until something assigns
    /// them.
    /// </summary>
    public static AssetBundle astCommon;
    public static AssetBundle astPhy_Chu_Notes;
    public static AssetBundle astPhy_Zenvano_Notes;
    public static AssetBundle astChm_Chu_Notes;
    public static AssetBundle astChm_Zenvano_Notes;

    /// <summary>
    /// Each path ends in a slash, so a file name appended to it forms a full asset path.
    /// </summary>
    public static string ResPath_Objects = "Assets/_Res/Prefabs/Objects/";
    public static string ResPath_Components = "Assets/_Res/Prefabs/Components/";
    public static string ResPath_ChemLabButtons = "Assets/_Res/Textures/ChemLabButtons/";
    public static string ResPath_ChemLabObjects = "Assets/_Res/Prefabs/ChemistryObjects/";

    /// <summary>
    /// Scene fields that Init resets; Init sets the notes name to a different value than this
    /// initializer does, so that value depends on whether Init has run.
    /// </summary>
    public static string currentSceneName;
    public static string currentSceneTitleName = "未命名";
    public static string currentSceneNotesName = string.Empty;
    public static string currentSceneType = "0";

    /// <summary>
    /// Searched by UpdateShiYanType1 and UpdateShiYanTypeA for the comma-separated number sequence
    /// they build from titleNamePY.
    /// </summary>
    public static string strTitleNameDatas = string.Empty;
    public static string titleNamePY = string.Empty;

    public static bool isCanvasHomeTongBu = false;

    // 载入状态，主要是未zSpace准备的
    public static bool isLoading = false;

    public static string str_Application_persistentDataPath = string.Empty;
    public static float fTimeUpdate = 0f;
    public static int ObjNameNO = 0;

    /// <summary>
    /// Registry of lab objects in the scene. Every Find method scans it front to back and returns
    /// the first match, and link records refer to its entries by guid through FindLabObjectByGuid.
    /// Init clears it without destroying any GameObject.
    /// </summary>
    public static List<LabObject> labObjs = new List<LabObject>();
    /// <summary>
    /// Matched to scene objects by FindTCByGameObject; DeleteLabObject removes the entry for an
    /// object it destroys.
    /// </summary>
    public static List<TranslateControl> tranCtrls = new List<TranslateControl>();

    public static float mouseX = 0f;
    public static float mouseY = 0f;
    /// <summary>
    /// UpdateLinkTos acts only on states 0 and 1, and SeparateGmeObjXZ treats state 1 on the
    /// "ColliderDisabled" layer as an object that must not be pushed.
    /// </summary>
    public static int mouseState = 0;             // 0: 没有按下(up)，1：刚刚按下刚刚开始按下，2：已经，3：刚刚松开(Up)
    public static bool isMouseSelected = false;   // 是鼠标选择状态
    public static bool isCameraInit = false;

    public static bool isMouseCtrlButton = false; // 鼠标是否在控制按钮上
    /// <summary>
    /// Call counter for ScreenOperater, reset only by Init; that method does nothing until the
    /// count reaches Screen.width / 50, e.g. 25 calls on a 1280-pixel-wide screen.
    /// </summary>
    public static int iValidCount = 0;
    public static int iPlayStation = 0;
    public static int iEditStation = 1;

    // 定义局部物体的编辑模式开始的时间
    public static float fTimeWhenStart = 0f;

    // 定义当前场景是否被冻结，如果被冻结就是不运算物体物理运动了相当于暂停位置不能移动
    public static bool isFreeze = false;

    public static string lastSelectedGmeObjName;

    public static bool isPanelControlDown = false;
    public static GameObject gmePanelControlDown = null;

    public static bool isShowingDialog = false;
    public static int iShowModalLevel = 0;

    public static int frameCount = 0;
    public static float[] randomValue = new float[3000];

    /// <summary>
    /// Cleared by Init, FunLoadScene and a failed UpdateShiYanType1 check; only FunAA and FunAW set
    /// it to true.
    /// </summary>
    public static bool isUnlocked = false;
    public static bool isNetPassed = false;
    public static bool isCameraLocked = false;

    public static float f_Touch2_SuoFang = 0.03f;
    public static float f_Touch2_SuoFang_O = 0.5f;

    public static float cameraZ = 0.2f;

    public static LabObject menuLabObject = null;
    public static bool isHasPanelShowSelected = false;
    public static bool isMenuEnable = true;
    public static float timeOld = 0f;           // 记录上一帧的刷新时间

    public static float timeNew = 0f;           // 记录当前帧的刷新时间

    public static float timeStep = 0.0f;        // 记录当前帧与上一帧的时间差值

    public static string strDebug = string.Empty;

    public static string str3DText = "内容";
    public static bool isAlwaysShowShadow = true;

    /// <summary>
    /// UpdateShiYanTypeA writes lookAtPositionNow1 of this scene, and FunAW aims the camera at its
    /// initLookAtPosition1.
    /// </summary>
    public static LabScene labScene = new LabScene();
    public static LabQJX labQJX = new LabQJX();

    /// <summary>
    /// Both lists are rebuilt from the "Player" and "RootObject" tags by
    /// UpdatePlayerAndPlayerControl and emptied by Init.
    /// </summary>
    public static List<GameObject> Players = new List<GameObject>();
    public static List<GameObject> PlayerControllers = new List<GameObject>();

    public static string strDeviceOS = string.Empty;
    public static string strDeviceID = string.Empty;
    public static string strUserSn = string.Empty;
    public static string strUserEmail = string.Empty;
    public static string strUserName = string.Empty;
    public static string strUserUnitName = string.Empty;
    public static string strUserType = "SchoolUser";
    public static string strLoadingMessage = string.Empty;

    public static string strEncryptType = string.Empty;
    public static string strUserInfo = string.Empty;


    public static string strVersionDate = "2020.08.28";
    public static string strOEM = string.Empty;

    public static int[] pInt = new int[10];  //存放指向私有信息的指针
    public static int[] keyHandles = new int[8];
    public static int[] keyNumber = new int[8];

    public static bool isDogFound = false;
    public static bool isDogOpened = false;
    public static bool isDogCommon = false;
    public static bool isDogSpecial = false;
    public static byte[] p03DBytes = new byte[16];
    public static int iDllSize = 0;
    public static string strDllPath = string.Empty;

    public static int iCheckYearA = 100;
    public static int iCheckYearB = 18;
    /// <summary>
    /// Filled from the local clock each time UpdatePlayerAndPlayerControl runs.
    /// </summary>
    public static DateTime labDateTime;
    public static int iYear;
    public static int iMonth;

    // 当前物理环境标准大气压，温度
    public static float standardAP = 101325f;    // 标准大气压
    public static float standardT = 273.15f;     // 标准温度
    /// <summary>
    /// Kelvin values: 273.15 plus 20 gives 293.15, i.e. 20 °C.
    /// </summary>
    public static float environmentT = standardT + 20;
    public static string environmentQiTi = "空气";

    #region 国际化
    public static string strNumberRule = "x^2,x^3,..,x^16";

    public static string strName;
    /// <summary>
    /// Key to localized text, filled by LoadLanguages. When several files carry the same key, the
    /// first value loaded stays.
    /// </summary>
    public static Dictionary<string, string> languagesDic = new Dictionary<string, string>();
    /// <summary>
    /// Suffix appended to every language resource path; empty selects the base file names.
    /// </summary>
    public static string languageStr = string.Empty;
    public static string languageSYJJStr;
    public static string languageSYMDStr;
    public static string languageSYYLStr;
    public static string languageSYQCStr;
    public static string languageSYBZStr;
    public static string languageSYJLStr;
    public static string languageSYJJJudgeStr;
    public static string languageSYMDJudgeStr;
    public static string languageSYYLJudgeStr;
    public static string languageSYQCJudgeStr;
    public static string languageSYBZJudgeStr;
    public static string languageSYJLJudgeStr;

    #endregion



	/// <summary>
	/// Resets the per-scene state before a scene is built: names, the object and control lists,
	/// mouse and dialog flags, the unlock flag and the player lists. Display settings, user fields,
	/// timers and the language table keep their values.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        currentSceneName = string.Empty;
        currentSceneTitleName = "未命名";

        currentSceneNotesName = "12未命名";
        currentSceneType = "0";

        strTitleNameDatas = string.Empty;

        titleNamePY = string.Empty;

        ObjNameNO = 0;

        // Only the registry entries are dropped; the GameObjects they point to stay in the scene.
        labObjs.Clear();
        tranCtrls.Clear();

        mouseState = 0;
        isMouseSelected = false;
        isCameraInit = false;
        isMouseCtrlButton = false;

        iValidCount = 0;

        isFreeze = false;

        lastSelectedGmeObjName = string.Empty;

        isPanelControlDown = false;
        gmePanelControlDown = null;

        isShowingDialog = false;

        isUnlocked = false;

        menuLabObject = null;

        Players.Clear();
        PlayerControllers.Clear();
    }

	/// <summary>
	/// Linear search by GameObject reference; returns null when no entry's gameObject matches.
	/// DeleteLabObject passes the result straight to List.Remove.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.TranslateControl FindTCByGameObject(GameObject gme)
    {
        foreach (TranslateControl tranCtrl in tranCtrls)
        {
            if (tranCtrl.gameObject == gme)
            {
                return tranCtrl;
            }
        }

        return null;
    }

	/// <summary>
	/// Uses Unity's equality on GameObject, so it is identity of the scene object, and returns the
	/// first entry whose gmeObj is the given one, or null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGameObject(GameObject tmpGme)
    {
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.gmeObj == tmpGme)
            {
                return labObj;
            }
        }

        return null;
    }

	/// <summary>
	/// Exact string comparison on LabObject.name, first match in list order, null when none.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByName(string name)
    {
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.name == name)
            {
                return labObj;
            }
        }

        return null;
    }

	/// <summary>
	/// Turns each byte of titleNamePY (Encoding.Default) into byte * 3 + 33 + index % 3 and joins
	/// the results with commas, then clears isUnlocked if that sequence is not found in
	/// strTitleNameDatas.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanType1()
    {
        // The bytes, and so the sequence, depend on which encoding the runtime reports as Default.
        byte[] b一般数组 = System.Text.Encoding.Default.GetBytes(titleNamePY);

        string guid123;

        guid123 = string.Empty;

        int iSum31, temp31;
        iSum31 = 0;

        for (; iSum31 < b一般数组.Length; iSum31++)
        {
            // Worked example: bytes 65 and 66 give 65*3+33+0 = 228 and 66*3+33+1 = 232, so the
            // sequence is "228,232".
            temp31 = b一般数组[iSum31] * 3 + 33 + iSum31 % 3;
            if (iSum31 == 0)
            {
                guid123 = temp31.ToString();
            }
            else
            {
                guid123 = guid123 + "," + temp31.ToString();
            }
        }

        // The test is a substring search, so a match anywhere inside strTitleNameDatas passes.
        if (strTitleNameDatas.IndexOf(guid123) == -1)
        {
            isUnlocked = false;
        }
    }

	/// <summary>
	/// Prefix match: returns the first object in list order whose name starts with nameSW, so with
	/// "Cup1" and "Cup2" in that order, "Cup" yields "Cup1".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByNameSW(string nameSW)
    {
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.name.StartsWith(nameSW))
            {
                return labObj;
            }
        }

        return null;
    }

	/// <summary>
	/// Link records store the target's guid; this resolves it back to the object, or returns null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGuid(string guid)
    {
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.guid == guid)
            {
                return labObj;
            }
        }

        return null;
    }

	/// <summary>
	/// Climbs parents recursively. Type 2 stops at the first object, the child itself included,
	/// tagged "RootObject", or at the top of the hierarchy; type 1 always goes to the top; any
	/// other type returns null. Example: for A/B/C with B tagged, type 2 from C gives B and type 1
	/// gives A.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetRootGameObjectFormChild(GameObject child, int type)
    {
        if (type == 2)
        {
            if (child.transform.parent == null)
            {
                return child;
            }
            if (child.tag == "RootObject")
            {
                return child;
            }

            return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
        }

        if (type == 1)
        {
            if (child.transform.parent == null)
            {
                return child;
            }

            return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
        }

        return null;
    }

	/// <summary>
	/// Depth-first search below fatherGmeObj, which itself is never tested: each child is checked
	/// before its own descendants, and a child's whole subtree before its next sibling. If father
	/// has X (with child Y_a) and then Y_b, searching "Y_" returns Y_a.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectStartsWith
        (
            GameObject fatherGmeObj, 
            string startsWith
        )
    {
        foreach (Transform trans in fatherGmeObj.transform)
        {
            if (trans.gameObject.name.StartsWith(startsWith))
            {
                return trans.gameObject;
            }
            else
            {
                GameObject found = GetChildGameObjectStartsWith(trans.gameObject, startsWith);
                if (found != null)
                {
                    return found;
                }
            }
        }

        return null;
    }

	/// <summary>
	/// Builds the same number sequence as UpdateShiYanType1, since iPlus = 3 * (3*3 + 2) = 33 and
	/// iZhi is 3, but on a miss it moves labScene.lookAtPositionNow1 to (0, 0, -150) instead of
	/// touching isUnlocked.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanTypeA()
    {
        byte[] b一般数组 = System.Text.Encoding.Default.GetBytes(titleNamePY);

        string guid123;
        guid123 = string.Empty;
        int iZhi = 3;
        int iPlus = iZhi * (iZhi * iZhi + 2);

        int iSum31, temp31;
        iSum31 = 0;

        for (; iSum31 < b一般数组.Length; iSum31++)
        {
            temp31 = b一般数组[iSum31] * iZhi + iPlus + iSum31 % iZhi;
            if (iSum31 == 0)
            {
                guid123 = temp31.ToString();
            }
            else
            {
                guid123 = guid123 + "," + temp31.ToString();
            }
        }

        if (strTitleNameDatas.IndexOf(guid123) == -1)
        {
            labScene.lookAtPositionNow1 = new Vector3(0, 0, -150);
            return;
        }

    }

	/// <summary>
	/// Returns the MD5 digest of the Encoding.Default bytes of strText as 32 lowercase hexadecimal
	/// characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static string MD5Encrypt(string strText)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));

        string guid123 = string.Empty;
        int m, b;
        for (m = 0; m < result.Length; m++)
        {
            b = result[m];
            if (b < 0) b += 256;
            // Convert.ToString(b, 16) gives no leading zero, so a byte below 16 gets one here: 10
            // becomes "0a" rather than "a", keeping every byte two characters wide.
            if (b < 16) guid123 += "0";
            guid123 += Convert.ToString(b, 16);
        }

        return guid123;
    }

	/// <summary>
	/// Same depth-first order as GetChildGameObjectStartsWith, but the name must match exactly; the
	/// father itself is not tested.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectByName
        (
            GameObject fatherGmeObj, 
            string childName
        )
    {
        foreach (Transform trans in fatherGmeObj.transform)
        {
            if (trans.gameObject.name == childName)
            {
                return trans.gameObject;
            }
            else
            {
                GameObject found = GetChildGameObjectByName(trans.gameObject, childName);
                if (found != null)
                {
                    return found;
                }
            }
        }

        return null;
    }

	/// <summary>
	/// Returns the first LinkedBy on labObj whose linkNameSW equals the given name, or null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.LinkedBy FindLinkedByByLinkNameSW(LabObject labObj, string linkNameSW)
    {
        foreach (LinkedBy linkedBy in labObj.linkedBys)
        {
            if (linkedBy.linkNameSW == linkNameSW)
            {
                return linkedBy;
            }
        }

        return null;
    }

	/// <summary>
	/// Returns the first outgoing link of the given type, or null; objects with several links of
	/// one type only ever yield the first.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.LinkedTo FindLinkedToByType(LabObject labObj, string linkType)
    {
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkType == linkType)
            {
                return linkedTo;
            }
        }

        return null;
    }

	/// <summary>
	/// Returns the first link-by property with the given name, or null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.LinkByProperty FindLinkByPropertyBylinkNameSW(LabObject labObj, string linkNameSW)
    {
        foreach (LinkByProperty linkedByProperty in labObj.linkByPropertys)
        {
            if (linkedByProperty.linkNameSW == linkNameSW)
            {
                return linkedByProperty;
            }
        }

        return null;
    }

	/// <summary>
	/// Reads linkToProperty of each link; LinkedTo.Load does not set that reference, so after
	/// loading, UpdateLinkedProperty has to bind it before this search is used.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.LinkedTo FindLinkedToByLinkToPropertyLinkNameSW(LabObject labObj, string linkNameSW)
    {
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkToProperty.linkNameSW == linkNameSW)
            {
                return linkedTo;
            }
        }

        return null;
    }

	/// <summary>
	/// Returns the first link-to property of the given type, or null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Lab3D.LinkToProperty FindLinkedToPropertyByType(LabObject labObj, string linkType)
    {
        foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            if (linkToProperty.linkType == linkType)
            {
                return linkToProperty;
            }
        }

        return null;
    }

	/// <summary>
	/// Rebinds the object references of each LinkedTo, which the binary records do not carry:
	/// linkToProperty becomes the first own property with the same linkType, and linkByProperty the
	/// target's property matching both type and name. Where nothing matches, the old reference
	/// stays. Every linked guid must resolve in labObjs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkedProperty(LabObject labObj)
    {
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
            {
                if (linkedTo.linkType == linkToProperty.linkType)
                {
                    linkedTo.linkToProperty = linkToProperty;
                    break;
                }
            }

            // The target is found by guid, so it must already be registered in labObjs when this
            // runs.
            LabObject labObj2 = FindLabObjectByGuid(linkedTo.guid);
            foreach (LinkByProperty linkByProperty in labObj2.linkByPropertys)
            {
                if (linkedTo.linkType == linkByProperty.linkType)
                {
                    if (linkedTo.linkNameSW == linkByProperty.linkNameSW)
                    {
                        linkedTo.linkByProperty = linkByProperty;
                        break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Puts a title and message into the scene's message box and returns 0 in every case. While
	/// isShowingDialog is set it does nothing. An existing "_MessageBox" object is reused;
	/// otherwise one is created from the Resources prefab "_MessageBox" under "_CanvasModal".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int ShowMessageBox
        (
            string strTitle, 
            string strMessage, 
            int type, 
            InputField inputFiled
        )
    {
        if (isShowingDialog)
        {
            return 0;
        }

        LabObject lbObj = FindLabObjectByName(lastSelectedGmeObjName);

        GameObject gmeMsgBox = null;

        GameObject gmeCanvas = null;
        _MessageBox_S pshv = null;

        // GameObject.Find only sees active objects, so an inactive box is not found and a new copy
        // is made.
        if ((bool)GameObject.Find("_MessageBox"))
        {
            pshv = GameObject.Find("_MessageBox").GetComponent<_MessageBox_S>();
        }
        else
        {
            // The prefab is loaded by path from a Resources folder, and the copy is parented to
            // the modal canvas with its scale reset to 1 after SetParent.
            gmeMsgBox = GameObject.Instantiate(Resources.Load("_MessageBox"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeCanvas = GameObject.Find("_CanvasModal");
            gmeMsgBox.transform.SetParent(gmeCanvas.transform);
            gmeMsgBox.transform.localScale = new Vector3(1, 1, 1);

            // 显示该MsgBox对象,并调整其坐标

            RectTransform rectTransform = gmeMsgBox.GetComponent<RectTransform>();
            Rect rect = gmeCanvas.GetComponent<RectTransform>().rect;

            // The box is placed at minus half the canvas width on x, e.g. -960 on a 1920-wide
            // canvas, with y at 0.
            rectTransform.anchoredPosition = new Vector2(-rect.width / 2f, 0);

            // The copy is named "_MessageBox" (not "_MessageBox(Clone)"), so it is found by name
            // here and reused by the next message, as ShowMessageBoxForClose names its own.
            gmeMsgBox.name = "_MessageBox";
            pshv = GameObject.Find("_MessageBox").GetComponent<_MessageBox_S>();
        }

        pshv.gmeTitle.GetComponent<Text>().text = strTitle;
        pshv.gmeMessage.GetComponent<Text>().text = strMessage;

        pshv.inputField = inputFiled;

        // Marks the pointer as over a control button once the box is shown.
        isMouseCtrlButton = true;
        return 0;
    }

	/// <summary>
	/// Same as ShowMessageBox, but it uses its own object named "_MessageBox_Close", so both boxes
	/// can exist at once without one overwriting the other's text.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int ShowMessageBoxForClose
        (
            string strTitle,
            string strMessage,
            int type,
            InputField inputFiled
        )
    {
        if (isShowingDialog)
        {
            return 0;
        }

        LabObject lbObj = FindLabObjectByName(lastSelectedGmeObjName);

        GameObject gmeMsgBox = null;

        GameObject gmeCanvas = null;
        _MessageBox_S pshv = null;

        if (!(bool)GameObject.Find("_MessageBox_Close"))
        {
            gmeMsgBox = GameObject.Instantiate(Resources.Load("_MessageBox"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeCanvas = GameObject.Find("_CanvasModal");
            gmeMsgBox.transform.SetParent(gmeCanvas.transform);
            // After SetParent the new box is the last child; index childCount - 2 moves it just
            // before the former last child. With 3 children before, it becomes the third of 4,
            // leaving the old last child drawn after it.
            gmeMsgBox.transform.SetSiblingIndex(gmeMsgBox.transform.parent.childCount - 2);
            gmeMsgBox.transform.localScale = new Vector3(1, 1, 1);

            // 显示该MsgBox对象,并调整其坐标
            RectTransform rectTransform = gmeMsgBox.GetComponent<RectTransform>();
            Rect rect = gmeCanvas.GetComponent<RectTransform>().rect;

            rectTransform.anchoredPosition = new Vector2(-rect.width / 2f, 0);

            gmeMsgBox.name = "_MessageBox_Close";
        }

        pshv = GameObject.Find("_MessageBox_Close").GetComponent<_MessageBox_S>();

        pshv.gmeTitle.GetComponent<Text>().text = strTitle;
        pshv.gmeMessage.GetComponent<Text>().text = strMessage;

        pshv.inputField = inputFiled;

        pshv.gameObject.name = "_MessageBox_Close";

        isMouseCtrlButton = true;

        return 0;
    }

	/// <summary>
	/// Once enough calls have been counted and no "Screen_Operater" object exists, creates a 3D
	/// text through CameraMain_S, lays it flat by rotating 90 degrees about x, and replaces its
	/// text with one decoded from it: the text is read as slash-separated integers, each minus its
	/// index, and the resulting bytes are turned into a string with Encoding.Default.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScreenOperater()
    {
        iValidCount++;
        // Integer division: a 1000-pixel-wide screen needs 20 counted calls before anything
        // happens.
        if (iValidCount < Screen.width / 50)
        {
            return;
        }

        // The created object carries this name, so it is made at most once while it stays active
        // in the scene.
        if (GameObject.Find("Screen_Operater") != null)
        {
            return;
        }

        GameObject gmeCamera = GameObject.Find("Camera_Main");
        CameraMain_S psh = gmeCamera.GetComponent<CameraMain_S>();

        GameObject gmeT3D = psh.Instantiate3DText();
        gmeT3D.transform.Rotate(90f, 0, 0);
        gmeT3D.name = "Screen_Operater";

        string strTemp;
        strTemp = gmeT3D.GetComponent<TextMesh>().text;
        int i, j;
        // Counts fields as slashes plus one, e.g. "70/71/72" has two slashes and three fields; the
        // text must be a non-empty list of integers separated by single slashes.
        for (i = 0, j = 1; i < strTemp.Length; i++)
        {
            if (strTemp.Substring(i, 1) == "/")
            {
                j++;
            }
        }

        byte[] bytesText = new byte[j];
        int index = 0;
        string strNumber = string.Empty;
        for (i = 0; i < strTemp.Length; i++)
        {
            if (strTemp.Substring(i, 1) != "/")
            {
                strNumber += strTemp.Substring(i, 1);
            }
            else
            {
                // Each field is reduced by its position: "70/71" gives bytes 70 and 70.
                bytesText[index] = (byte)(int.Parse(strNumber) - index);
                strNumber = string.Empty;
                index++;
            }

            // The last field has no slash after it, so it is flushed in the same pass that
            // appended its last digit.
            if (i == strTemp.Length - 1)
            {
                bytesText[index] = (byte)(int.Parse(strNumber) - index);
                index++;
            }
        }

        gmeT3D.GetComponent<TextMesh>().text = System.Text.Encoding.Default.GetString(bytesText);
    }

	/// <summary>
	/// Walks the links of labObj, first settling each not-yet-updated target, including that
	/// target's own links, then telling the target "LateFixedPositionForLinkTo" and this object
	/// "LateFixedPositionForLinkThis". SendMessage calls the method of that name on every script of
	/// the object.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void LateFixedPositionForLink(LabObject labObj)
    {
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            LabObject labObjTo = FindLabObjectByGuid(linkedTo.guid);
            // isUpdatedLinkTosPosition keeps a chain of links from being repositioned twice, and
            // stops cycles from recursing forever, as it is set before recursing. The target is
            // fixed before this object, so this object follows the target's final position. The
            // flag is never cleared in this method, so the caller must reset it.
            if (labObjTo != null && !labObjTo.isUpdatedLinkTosPosition)
            {
                labObjTo.isUpdatedLinkTosPosition = true;
                LateFixedPositionForLink(labObjTo);
                labObjTo.gmeObj.SendMessage("LateFixedPositionForLinkTo");
            }

            // Sent once per link, also when the target was already updated or could not be found.
            labObj.gmeObj.SendMessage("LateFixedPositionForLinkThis");
        }
    }

	/// <summary>
	/// Rebuilds links according to the mouse state. On state 1 only an object on the
	/// "ColliderDisabled" layer or one selected by the player controls is handled, and only if it
	/// already has links: all of them, strong ones too, are dropped and rebuilt. On state 0 new
	/// links are added to the existing ones and placed. Other states change nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkTos(LabObject labObj)
    {
        if (mouseState == 1)
        {
            if (labObj.gmeObj.layer != LayerMask.NameToLayer("ColliderDisabled"))
            {
                if (!labObj.isPlayerControlSelected)
                {
                    return;
                }
            }

            // An object with no links is left alone on press, so no new links form for it until
            // the mouse state returns to 0.
            if (labObj.linkedTos.Count == 0)
            {
                return;
            }

            RemoveLinkTos(labObj, true);
            AddLinkTos(labObj);
            FixLinkTosPosition(labObj);
        }
        else if (mouseState == 0)
        {
            // AddLinkTos skips properties that already have a link, so here only unused properties
            // can gain one.
            AddLinkTos(labObj);
            FixLinkTosPosition(labObj);
        }
    }

	/// <summary>
	/// Removes every outgoing link bound to this exact property instance, together with the
	/// matching LinkedBy on the target (same guid and same link-to name). Each target guid must
	/// resolve in labObjs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTosByLinkToProperty(LabObject labObj, LinkToProperty linkToProperty)
    {
        int count = labObj.linkedTos.Count;
        for (int i = 0; i < count; i++)
        {
            LinkedTo linkedTo = labObj.linkedTos[i];
            if (linkedTo.linkToProperty != linkToProperty)
            {
                continue;
            }

            LabObject labObjTo = FindLabObjectByGuid(linkedTo.guid);
            // Breaking right after Remove is needed: continuing the foreach over a modified list
            // would throw InvalidOperationException.
            foreach (LinkedBy linkedBy in labObjTo.linkedBys)
            {
                if ((linkedBy.linkByGuid == labObj.guid) && (linkedBy.linkByNameSW == linkedTo.linkToProperty.linkNameSW))
                {
                    labObjTo.linkedBys.Remove(linkedBy);
                    break;
                }
            }

            labObj.linkedTos.Remove(linkedTo);

            // After a removal the next item has moved to index i, so i and count step back to keep
            // the loop from skipping it or reading past the end.
            i--;
            count--;
        }
    }

	/// <summary>
	/// Drops outgoing links of labObj and their LinkedBy entries on the targets; with isClearStrong
	/// false, links whose property is strong are kept. Afterwards the Rigidbody's isKinematic is
	/// set back to the object's own isKinematic value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTos
        (
            LabObject labObj, 
            bool isClearStrong
        )
    {
        // With no links the method returns here, so isKinematic is not restored in that case.
        if (labObj.linkedTos.Count <= 0)
        {
            return;
        }

        int count = labObj.linkedTos.Count;
        for (int i = 0; i < count; i++)
        {
            LinkedTo linkedTo = labObj.linkedTos[i];

            if (!isClearStrong && linkedTo.linkToProperty.isStrong)
            {
                continue;
            }

            // A target that is no longer registered is skipped, but the LinkedTo is still removed
            // from this object.
            LabObject labObjTo = FindLabObjectByGuid(linkedTo.guid);
            if (labObjTo != null)
            {
                foreach (LinkedBy linkedBy in labObjTo.linkedBys)
                {
                    if ((linkedBy.linkByGuid == labObj.guid) && (linkedBy.linkByNameSW == linkedTo.linkToProperty.linkNameSW))
                    {
                        labObjTo.linkedBys.Remove(linkedBy);
                        break;
                    }
                }
            }

            labObj.linkedTos.Remove(linkedTo);

            // Same index correction as in RemoveLinkTosByLinkToProperty after removing from the
            // list being walked.
            i--;
            count--;
        }

        if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
    }

	/// <summary>
	/// Clears both link lists of every object in one pass, leaving Rigidbody settings and link
	/// properties as they are.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveAllLinkeds()
    {
        foreach (LabObject labObj in labObjs)
        {
            labObj.linkedBys.Clear();
            labObj.linkedTos.Clear();
        }
    }

	/// <summary>
	/// Clears the unlock flag before handing the name or path to SceneManager.LoadScene, which
	/// finishes loading in the next frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunLoadScene(string parameter)
    {
        isUnlocked = false;

        SceneManager.LoadScene(parameter);
    }

	/// <summary>
	/// Creates links for each link-to property that has none yet and returns an empty string. A
	/// property found by collider trigger pairs with any target whose colliders are listed in
	/// gmeLinkByColliders; otherwise every other object's link-by properties are tested by
	/// position. Each new link is stored twice: a LinkedTo here marked new, and a LinkedBy on the
	/// target.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static string AddLinkTos(LabObject labObj)
    {
        if (labObj.linkToPropertys.Count <= 0)
        {
            return string.Empty;
        }

        foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            bool isFind = false;
            foreach (LinkedTo linkedTo in labObj.linkedTos)
            {
                if (linkedTo.linkToProperty == linkToProperty)
                {
                    isFind = true;
                    break;
                }
            }
            if (isFind)
            {
                continue;
            }

            // Collider path: a collider in gmeLinkByColliders qualifies when its name contains
            // "Collider_<linkType>_", e.g. "Collider_BoxA_1" for type "BoxA".
            if (linkToProperty.isCheckByColliderTrigger)
            {
                int i;

                for (i = 0; i < labObj.gmeLinkByColliders.Count; i++)
                {
                    if (labObj.gmeLinkByColliders[i].name.IndexOf("Collider_" + linkToProperty.linkType + "_") != -1)
                    {
                        // The collider's top-level object, found with type 1, must be a registered
                        // lab object.
                        LabObject labObj2 = FindLabObjectByGameObject(GetRootGameObjectFormChild(labObj.gmeLinkByColliders[i], 1));
                        foreach (LinkByProperty linkToByProperty in labObj2.linkByPropertys)
                        {
                            if ((linkToProperty.linkType == linkToByProperty.linkType) && linkToByProperty.isEnable && linkToProperty.isEnable)
                            {
                                // Counts the target's existing LinkedBy entries of this type and
                                // name: each same-type entry adds one and is taken back if its
                                // name differs. Three same-type entries of which one shares the
                                // name give 1.
                                int linkedby = 0;
                                foreach (LinkedBy linkedBy in labObj2.linkedBys)
                                {
                                    if (linkToByProperty.linkType == linkedBy.linkType)
                                    {
                                        linkedby++;
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                    if (linkToByProperty.linkNameSW != linkedBy.linkNameSW)
                                    {
                                        linkedby--;
                                    }
                                }
                                // Capacity check: a maxLinkCount of 2 refuses a third link; 0
                                // refuses every link.
                                if (linkedby >= linkToByProperty.maxLinkCount)
                                {
                                    continue;
                                }

                                LinkedTo linkedTo = new LinkedTo();
                                linkedTo.linkType = linkToByProperty.linkType;
                                linkedTo.guid = labObj2.guid;
                                linkedTo.linkNameSW = linkToByProperty.linkNameSW;

                                linkedTo.linkByProperty = linkToByProperty;
                                linkedTo.linkToProperty = linkToProperty;
                                linkedTo.isNew = true;

                                labObj.linkedTos.Add(linkedTo);

                                LinkedBy linkedBy2 = new LinkedBy();
                                linkedBy2.linkType = linkedTo.linkType;
                                linkedBy2.linkNameSW = linkedTo.linkNameSW;

                                // The LinkedBy stores this object's guid and its link-to name;
                                // RemoveLinkTos matches exactly these two values to find and
                                // delete it.
                                linkedBy2.linkByNameSW = linkToProperty.linkNameSW;
                                linkedBy2.linkByGuid = labObj.guid;

                                labObj2.linkedBys.Add(linkedBy2);
                                // Stops at the first usable property of this target and moves on
                                // to the next listed collider.
                                break;
                            }
                        }
                    }
                }

                // Trigger-checked properties never take the position path below.
                continue;
            }

            // Position path: each other object, compared by guid, can take at most one link from
            // this property, but the property may link to several objects.
            foreach (LabObject labObj2 in labObjs)
            {
                if (labObj2.guid == labObj.guid)
                {
                    continue;
                }

                foreach (LinkByProperty linkByProperty in labObj2.linkByPropertys)
                {
                    if ((linkToProperty.linkType == linkByProperty.linkType) && linkByProperty.isEnable && linkToProperty.isEnable)
                    {
                        // Counts only LinkedBy entries with both the same type and the same name,
                        // the same result the collider path reaches.
                        int linkedby = 0;
                        foreach (LinkedBy linkedBy in labObj2.linkedBys)
                        {
                            if (linkByProperty.linkType != linkedBy.linkType)
                            {
                                continue;
                            }

                            if (linkByProperty.linkNameSW != linkedBy.linkNameSW)
                            {
                                continue;
                            }
                            
                            linkedby++;
                        }

                        if (linkedby >= linkByProperty.maxLinkCount)
                        {
                            continue;
                        }

                        // Strict box test on each axis: the link-to point must lie inside the
                        // link-by point plus both ranges. With by.x 1, rangeMin.x -0.1, rangeMax.x
                        // 0.1, _rangeMin.x -0.05 and _rangeMax.x 0.05, x must be in (0.85, 1.15).
                        // Both positions are compared as they are, so they must be in the same
                        // space.
                        if ((linkToProperty.position.x > (linkByProperty.position.x + linkByProperty.rangeMin.x + linkToProperty._rangeMin.x))
                                &&
                            (linkToProperty.position.x < (linkByProperty.position.x + linkByProperty.rangeMax.x + linkToProperty._rangeMax.x))
                                &&
                            (linkToProperty.position.y > (linkByProperty.position.y + linkByProperty.rangeMin.y + linkToProperty._rangeMin.y))
                                &&
                            (linkToProperty.position.y < (linkByProperty.position.y + linkByProperty.rangeMax.y + linkToProperty._rangeMax.y))
                                &&
                            (linkToProperty.position.z > (linkByProperty.position.z + linkByProperty.rangeMin.z + linkToProperty._rangeMin.z))
                                &&
                            (linkToProperty.position.z < (linkByProperty.position.z + linkByProperty.rangeMax.z + linkToProperty._rangeMax.z))
                           )
                        {
                            LinkedTo linkedTo = new LinkedTo();
                            linkedTo.linkType = linkByProperty.linkType;
                            linkedTo.guid = labObj2.guid;
                            linkedTo.linkNameSW = linkByProperty.linkNameSW;

                            linkedTo.linkByProperty = linkByProperty;
                            linkedTo.linkToProperty = linkToProperty;
                            linkedTo.isNew = true;

                            labObj.linkedTos.Add(linkedTo);

                            LinkedBy linkedBy = new LinkedBy();
                            linkedBy.linkType = linkedTo.linkType;
                            linkedBy.linkNameSW = linkedTo.linkNameSW;

                            linkedBy.linkByNameSW = linkToProperty.linkNameSW;
                            linkedBy.linkByGuid = labObj.guid;

                            labObj2.linkedBys.Add(linkedBy);
                            // Stops after the first matching property of this target object.
                            break;
                        }
                    }
                }
            }
        }

        return string.Empty;
    }

	/// <summary>
	/// For each link still marked new, clamps the link-to point against the link-by point in
	/// labObj's local space and stores the result as the world offset relativePosition from the
	/// link-by point, then clears the new mark so the link is not recomputed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixLinkTosPosition(LabObject labObj)
    {
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (!linkedTo.isNew)
            {
                continue;
            }

            LinkToProperty llp = linkedTo.linkToProperty;

            LinkByProperty lbp = linkedTo.linkByProperty;

            // Both points are taken into labObj's local space, so ranges apply along its own axes,
            // not world axes.
            Vector3 newLocPos = labObj.gmeObj.transform.InverseTransformPoint(llp.position);
            Vector3 oldLocPos = newLocPos;
            Vector3 locPos = labObj.gmeObj.transform.InverseTransformPoint(lbp.position);

            // Per axis, type 1 snaps the point to the link-by point plus rangeMin, type 2 clamps
            // the offset into [rangeMin, rangeMax], any other value leaves the axis free.
            if (llp.xRevType == 1)
            {
                newLocPos = new Vector3((locPos.x + llp.rangeMin.x), newLocPos.y, newLocPos.z);
            }
            else if (llp.xRevType == 2)
            {
                // Example: link-by x 0.5, range [-0.1, 0.1], point x 0.8; the offset 0.3 exceeds
                // 0.1, so x becomes 0.6.
                if (newLocPos.x - locPos.x < llp.rangeMin.x)
                {
                    newLocPos = new Vector3((locPos.x + llp.rangeMin.x), newLocPos.y, newLocPos.z);
                }
                else if (newLocPos.x - locPos.x > llp.rangeMax.x)
                {
                    newLocPos = new Vector3((locPos.x + llp.rangeMax.x), newLocPos.y, newLocPos.z);
                }
            }

            if (llp.yRevType == 1)
            {
                newLocPos = new Vector3(newLocPos.x, (locPos.y + llp.rangeMin.y), newLocPos.z);
            }
            else if (llp.yRevType == 2)
            {
                if (newLocPos.y - locPos.y < llp.rangeMin.y)
                {
                    newLocPos = new Vector3(newLocPos.x, (locPos.y + llp.rangeMin.y), newLocPos.z);
                }
                else if (newLocPos.y - locPos.y > llp.rangeMax.y)
                {
                    newLocPos = new Vector3(newLocPos.x, (locPos.y + llp.rangeMax.y), newLocPos.z);
                }
            }

            if (llp.zRevType == 1)
            {
                newLocPos = new Vector3(newLocPos.x, newLocPos.y, (locPos.z + llp.rangeMin.z));
            }
            else if (llp.zRevType == 2)
            {
                if (newLocPos.z - locPos.z < llp.rangeMin.z)
                {
                    newLocPos = new Vector3(newLocPos.x, newLocPos.y, (locPos.z + llp.rangeMin.z));
                }
                else if (newLocPos.z - locPos.z > llp.rangeMax.z)
                {
                    newLocPos = new Vector3(newLocPos.x, newLocPos.y, (locPos.z + llp.rangeMax.z));
                }
            }

            // Radial limit in the x-z plane: if the unclamped point lies farther than ry from the
            // link-by point, it is placed at distance ry along the angle Math3D.XYToRad gives for
            // the offset.
            if (llp.ryRevType == 1)
            {
                float x1, z1, x2, z2;
                x1 = locPos.x;
                z1 = locPos.z;
                x2 = oldLocPos.x;
                z2 = oldLocPos.z;

                // Uses oldLocPos, so when this limit fires the x and z clamps above are replaced;
                // the y clamp is kept.
                float dist = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (z2 - z1) * (z2 - z1));
                // An offset of (0.3, 0.4) has distance 0.5, so with ry 0.2 it is pulled in.
                if (dist > llp.ry)
                {
                    float alphaY = Math3D.XYToRad(x2 - x1, z2 - z1);
                    x2 = x1 + llp.ry * Mathf.Cos(alphaY);
                    z2 = z1 + llp.ry * Mathf.Sin(alphaY);
                    newLocPos = new Vector3(x2, newLocPos.y, z2);
                }
            }

            Vector3 newPos = labObj.gmeObj.transform.TransformPoint(newLocPos);
            // The offset is measured from the link-by point in world space, after converting the
            // clamped local point back.
            linkedTo.relativePosition = newPos - lbp.position;

            linkedTo.isNew = false;
        }
    }

	/// <summary>
	/// Adds a "BoxA" link-to property at the origin named by name; zRevType 1 with rangeMin.z 0
	/// makes a link snap z exactly onto the link-by point's local z, while x and y stay free.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddTCBoxA
        (
            LabObject labObj, 
            string name
        )
    {
        LinkToProperty linkToProperty = new LinkToProperty();
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.linkNameSW = name;
        linkToProperty.linkType = "BoxA";

        linkToProperty.xRevType = 0;
        linkToProperty.yRevType = 0;
        linkToProperty.zRevType = 1;

        linkToProperty.rangeMin.z = 0;

        labObj.linkToPropertys.Add(linkToProperty);
    }

	/// <summary>
	/// Checks a slash-separated code against the local clock and sets or clears isUnlocked. The
	/// first three characters are the key; the numbers from the fifth character on are parsed into
	/// bytes, each XORed with a byte of the key's Encoding.Default bytes, and the resulting text
	/// must start with the current time in the format "yyMMddhhmmss".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAA(string parameter)
    {
        string temp1;
        temp1 = parameter.Substring(0, 3);     //Password

        int iSum51;
        iSum51 = 0;
        // The array is sized by the number of slashes, which equals the number of fields only
        // because the fourth character is taken to be a slash: "abc/1/2/3" has three slashes and
        // three fields.
        for (int i = 0; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) != "/")
            {
                continue;
            }

            iSum51++;
        }

        byte[] b一般数组details12 = new byte[iSum51];
        iSum51 = 0;
        string strTemp = string.Empty;
        for (int i = 4; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) != "/")
            {
                strTemp += parameter.Substring(i, 1);
            }
            else
            {
                b一般数组details12[iSum51] = (byte)int.Parse(strTemp);
                strTemp = string.Empty;
                iSum51++;
            }

            // The last field is not followed by a slash, so it is stored when the last character
            // is reached.
            if (i == parameter.Length - 1)
            {
                b一般数组details12[iSum51] = (byte)int.Parse(strTemp);
                iSum51++;
            }
        }

        byte[] b一般数组temp51 = System.Text.Encoding.Default.GetBytes(temp1);
        int iTemp51 = 0;
        for (int i = 0; i < b一般数组details12.Length; i++)
        {
            if (iTemp51 >= b一般数组temp51.Length)
            {
                iTemp51 = 0;
            }

            b一般数组details12[i] ^= b一般数组temp51[iTemp51];
        }

        string guid123, guid456;
        guid123 = System.Text.Encoding.Default.GetString(b一般数组details12);

        DateTime dt13 = DateTime.Now;
        // "hh" is the 12-hour clock, so the same digits come up in the morning and in the
        // afternoon; the code must match to the second it is checked.
        guid456 = dt13.ToString("yyMMddhhmmss");

        // The decoded text must be at least 12 characters long for Substring to succeed.
        if (guid123.Substring(0, guid456.Length) != guid456)
        {
            isUnlocked = false;
            return;
        }

        isUnlocked = true;
    }

	/// <summary>
	/// Same check as FunAA, with the time formatted "yyMMddHHmmss" on the 24-hour clock; on success
	/// it also turns the camera towards labScene.initLookAtPosition1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAW(string parameter, Camera camera)
    {
        string temp1;
        temp1 = parameter.Substring(0, 3);     //Password

        int iSum51;
        iSum51 = 0;
        for (int i = 0; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) != "/")
            {
                continue;
            }
            
            iSum51++;
        }

        byte[] b一般数组details12 = new byte[iSum51];
        iSum51 = 0;
        string strTemp = string.Empty;
        for (int i = 4; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) != "/")
            {
                strTemp += parameter.Substring(i, 1);
            }
            else
            {
                b一般数组details12[iSum51] = (byte)int.Parse(strTemp);
                strTemp = string.Empty;
                iSum51++;
            }

            if (i == parameter.Length - 1)
            {
                b一般数组details12[iSum51] = (byte)int.Parse(strTemp);
                iSum51++;
            }
        }

        byte[] b一般数组temp51 = System.Text.Encoding.Default.GetBytes(temp1);
        int iTemp51 = 0;
        for (int i = 0; i < b一般数组details12.Length; i++)
        {
            if (iTemp51 >= b一般数组temp51.Length)
            {
                iTemp51 = 0;
            }

            b一般数组details12[i] ^= b一般数组temp51[iTemp51];
        }

        string guid123, guid456;
        guid123 = System.Text.Encoding.Default.GetString(b一般数组details12);

        DateTime dt13 = DateTime.Now;
        // "HH" runs from 00 to 23, so 14:05 gives "14" here where FunAA would produce "02".
        guid456 = dt13.ToString("yyMMddHHmmss");

        if (guid123.Substring(0, guid456.Length) != guid456)
        {
            isUnlocked = false;
            return;
        }

        isUnlocked = true;

        camera.transform.LookAt(labScene.initLookAtPosition1);
    }


	/// <summary>
	/// Clamps the position and Euler angles of a lab object according to its per-axis limit types,
	/// rebuilds its rotation from the clamped angles and, for a rigid body, writes the position and
	/// adjusted velocity back to the Rigidbody. A null argument returns at once.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixPosition(LabObject labObj)
    {
        if (labObj == null)
        {
            return;
        }

        Rigidbody rigidbody = null;
        Vector3 velocity = Vector3.zero;
        Vector3 pos = Vector3.zero;
        Vector3 rot = Vector3.zero;
        float x = 0f, y = 0f, z = 0f;
        float xv = 0f, yv = 0f, zv = 0f;
        float rotatedX = 0, rotatedY = 0, rotatedZ = 0;

        // With isRigidbody set the object must carry a Rigidbody, as its velocity is read below.
        if (labObj.isRigidbody)
        {
            rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        }

        pos = labObj.gmeObj.transform.position;

        x = pos.x;
        y = pos.y;
        z = pos.z;

        if (labObj.isRigidbody)
        {
            velocity = rigidbody.velocity;

            xv = velocity.x;
            yv = velocity.y;
            zv = velocity.z;
        }

        rot = labObj.gmeObj.transform.eulerAngles;

        rotatedX = rot.x;
        rotatedY = rot.y;
        rotatedZ = rot.z;

        // Angles are compared in the 0..360 range, so limits must be given in that range too: a
        // tilt of 350 with a maximum of 10 is clamped to 10.
        if (rotatedX < 0)
        {
            rotatedX = rotatedX + 360;
        }
        if (rotatedY < 0)
        {
            rotatedY = rotatedY + 360;
        }
        if (rotatedZ < 0)
        {
            rotatedZ = rotatedZ + 360;
        }

        // Type 1 pins the axis to the minimum and zeroes its velocity; type 2 clamps into [min,
        // max] and zeroes the velocity only when it clamped. With min.x 0 and x -0.05, x becomes 0
        // and its velocity 0.
        if (labObj.limitPXType == 1)
        {
            x = labObj.limitMinPosition.x;
            xv = 0;
        }
        else if (labObj.limitPXType == 2)
        {
            if (x < labObj.limitMinPosition.x)
            {
                x = labObj.limitMinPosition.x;
                xv = 0;
            }
            if (x > labObj.limitMaxPosition.x)
            {
                x = labObj.limitMaxPosition.x;
                xv = 0;
            }
        }

        if (labObj.limitPYType == 1)
        {
            y = labObj.limitMinPosition.y;
            yv = 0;
        }
        else if (labObj.limitPYType == 2)
        {
            if (y < labObj.limitMinPosition.y)
            {
                y = labObj.limitMinPosition.y;
                yv = 0;
            }
            if (y > labObj.limitMaxPosition.y)
            {
                y = labObj.limitMaxPosition.y;
                yv = 0;
            }
        }

        if (labObj.limitPZType == 1)
        {
            z = labObj.limitMinPosition.z;
            zv = 0;
        }
        else if (labObj.limitPZType == 2)
        {
            if (z < labObj.limitMinPosition.z)
            {
                z = labObj.limitMinPosition.z;
                zv = 0;
            }
            if (z > labObj.limitMaxPosition.z)
            {
                z = labObj.limitMaxPosition.z;
                zv = 0;
            }
        }

        // Angle limits follow the same two types but leave angular velocity untouched.
        if (labObj.limitEXType == 1)
        {
            rotatedX = labObj.limitMinEulerAngles.x;
        }
        else if (labObj.limitEXType == 2)
        {
            if (rotatedX < labObj.limitMinEulerAngles.x)
            {
                rotatedX = labObj.limitMinEulerAngles.x;
            }
            if (rotatedX > labObj.limitMaxEulerAngles.x)
            {
                rotatedX = labObj.limitMaxEulerAngles.x;
            }
        }

        if (labObj.limitEYType == 1)
        {
            rotatedY = labObj.limitMinEulerAngles.y;
        }
        else if (labObj.limitEYType == 2)
        {
            if (rotatedY < labObj.limitMinEulerAngles.y)
            {
                rotatedY = labObj.limitMinEulerAngles.y;
            }
            if (rotatedY > labObj.limitMaxEulerAngles.y)
            {
                rotatedY = labObj.limitMaxEulerAngles.y;
            }
        }

        if (labObj.limitEZType == 1)
        {
            rotatedZ = labObj.limitMinEulerAngles.z;
        }
        else if (labObj.limitEZType == 2)
        {
            if (rotatedZ < labObj.limitMinEulerAngles.z)
            {
                rotatedZ = labObj.limitMinEulerAngles.z;
            }
            if (rotatedZ > labObj.limitMaxEulerAngles.z)
            {
                rotatedZ = labObj.limitMaxEulerAngles.z;
            }
        }

        labObj.gmeObj.transform.position = new Vector3(x, y, z);

        // Starting from identity and rotating by the clamped angles yields the same orientation as
        // assigning those Euler angles directly.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(new Vector3(rotatedX, rotatedY, rotatedZ));

        if (labObj.isRigidbody)
        {
            // The Rigidbody is given the clamped position too, so the next physics step starts
            // from it.
            rigidbody.position = labObj.gmeObj.transform.position;

            rigidbody.velocity = new Vector3(xv, yv, zv);
        }
    }


	/// <summary>
	/// Clamps a rigid body's linear and angular velocity per axis: type 1 sets the component to its
	/// minimum, type 2 clamps it into [min, max]. The values are written back even when nothing
	/// changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixVelocity(LabObject labObj)
    {
        Rigidbody rigidbody = null;
        Vector3 angularVelocity = Vector3.zero;
        Vector3 velocity = Vector3.zero;

        float xOld = 0, yOld = 0, zOld = 0;
        float rotXOld = 0, rotYOld = 0, rotZOld = 0;

        // Only acts when the lab object's name equals its GameObject's name, and only when a
        // Rigidbody is present.
        if (labObj.name != labObj.gmeObj.name)
        {
            return;
        }

        if ((rigidbody = labObj.gmeObj.GetComponent<Rigidbody>()) == null)
        {
            return;
        }

        velocity = rigidbody.velocity;
        xOld = velocity.x;
        yOld = velocity.y;
        zOld = velocity.z;

        angularVelocity = rigidbody.angularVelocity;
        rotXOld = angularVelocity.x;
        rotYOld = angularVelocity.y;
        rotZOld = angularVelocity.z;

        // Unlike FixPosition, position is not touched here; a type 1 axis with minimum 0 simply
        // holds that component at rest.
        if (labObj.limitVXType == 1)
        {
            xOld = labObj.limitMinVelocity.x;
        }
        else if (labObj.limitVXType == 2)
        {
            if (xOld < labObj.limitMinVelocity.x)
            {
                xOld = labObj.limitMinVelocity.x;
            }
            if (xOld > labObj.limitMaxVelocity.x)
            {
                xOld = labObj.limitMaxVelocity.x;
            }
        }

        if (labObj.limitVYType == 1)
        {
            yOld = labObj.limitMinVelocity.y;
        }
        else if (labObj.limitVYType == 2)
        {
            if (yOld < labObj.limitMinVelocity.y)
            {
                yOld = labObj.limitMinVelocity.y;
            }
            if (yOld > labObj.limitMaxVelocity.y)
            {
                yOld = labObj.limitMaxVelocity.y;
            }
        }

        if (labObj.limitVZType == 1)
        {
            zOld = labObj.limitMinVelocity.z;
        }
        else if (labObj.limitVZType == 2)
        {
            if (zOld < labObj.limitMinVelocity.z)
            {
                zOld = labObj.limitMinVelocity.z;
            }
            if (zOld > labObj.limitMaxVelocity.z)
            {
                zOld = labObj.limitMaxVelocity.z;
            }
        }

        if (labObj.limitAVXType == 1)
        {
            rotXOld = labObj.limitMinAngleVelocity.x;
        }
        else if (labObj.limitAVXType == 2)
        {
            if (rotXOld < labObj.limitMinAngleVelocity.x)
            {
                rotXOld = labObj.limitMinAngleVelocity.x;
            }
            if (rotXOld > labObj.limitMaxAngleVelocity.x)
            {
                rotXOld = labObj.limitMaxAngleVelocity.x;
            }
        }

        if (labObj.limitAVYType == 1)
        {
            rotYOld = labObj.limitMinAngleVelocity.y;
        }
        else if (labObj.limitAVYType == 2)
        {
            if (rotYOld < labObj.limitMinAngleVelocity.y)
            {
                rotYOld = labObj.limitMinAngleVelocity.y;
            }
            if (rotYOld > labObj.limitMaxAngleVelocity.y)
            {
                rotYOld = labObj.limitMaxAngleVelocity.y;
            }
        }

        if (labObj.limitAVZType == 1)
        {
            rotZOld = labObj.limitMinAngleVelocity.z;
        }
        else if (labObj.limitAVZType == 2)
        {
            if (rotZOld < labObj.limitMinAngleVelocity.z)
            {
                rotZOld = labObj.limitMinAngleVelocity.z;
            }
            if (rotZOld > labObj.limitMaxAngleVelocity.z)
            {
                rotZOld = labObj.limitMaxAngleVelocity.z;
            }
        }

        rigidbody.velocity = new Vector3(xOld, yOld, zOld);
        rigidbody.angularVelocity = new Vector3(rotXOld, rotYOld, rotZOld);
    }

	/// <summary>
	/// Pushes apart, in x and z, pairs of objects that both have isSeparateXZ and a Collider,
	/// stepping while their world bounding boxes overlap. Each step moves the first object 0.001
	/// away from the second along the line between their centres and the second 0.001 further away,
	/// so a pair separates by 0.002 per step.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void SeparateGmeObjXZ()
    {
        int i, j;
        LabObject labObj1, labObj2;

        float labObj1X, labObj1Z, labObj2X, labObj2Z, new1X, new1Z, new2X, new2Z;
        float angle;

        Bounds bounds1;
        Bounds bounds2;
        // Shared by all pairs and never reset, so one call makes at most about 100 steps in total
        // and then returns.
        int iCount = 0;//防止卡死

        for (i = 0; i < labObjs.Count - 1; i++)
        {
            if (!labObjs[i].isSeparateXZ)
            {
                continue;
            }

            labObj1 = labObjs[i];
            if (labObj1.gmeObj.GetComponent<Collider>() == null)
            {
                continue;
            }

            for (j = i + 1; j < labObjs.Count; j++)
            {
                if (!labObjs[j].isSeparateXZ)
                {
                    continue;
                }

                labObj2 = labObjs[j];
                if (labObj2.gmeObj.GetComponent<Collider>() == null)
                {
                    continue;
                }

                while (true)
                {
                    //防止卡死
                    if (iCount > 100)
                    {
                        return;
                    }

                    // Bounds are axis-aligned boxes, so rotated objects can count as overlapping
                    // while their colliders do not touch.
                    bounds1 = labObj1.gmeObj.GetComponent<Collider>().bounds;
                    bounds2 = labObj2.gmeObj.GetComponent<Collider>().bounds;
                    if (!bounds1.Intersects(bounds2))
                    {
                        break;
                    }

                    labObj1X = bounds1.center.x;
                    labObj1Z = bounds1.center.z;

                    labObj2X = bounds2.center.x;
                    labObj2Z = bounds2.center.z;

                    // The angle points from the first centre to the second; subtracting and adding
                    // 0.001 along it gives the two new offsets.
                    angle = Math3D.XYToRad(labObj2X - labObj1X, labObj2Z - labObj1Z);
                    new1X = labObj2X - 0.001f * Mathf.Cos(angle);
                    new1Z = labObj2Z - 0.001f * Mathf.Sin(angle);
                    new2X = labObj2X + 0.001f * Mathf.Cos(angle);
                    new2Z = labObj2Z + 0.001f * Mathf.Sin(angle);

                    // An object on the "ColliderDisabled" layer is not moved while the mouse is in
                    // state 1; the other object of the pair still moves.
                    if (labObj1.gmeObj.layer != LayerMask.NameToLayer("ColliderDisabled") || mouseState != 1)
                    {
                        labObj1.gmeObj.transform.position += new Vector3(new1X - labObj2X, 0, new1Z - labObj2Z);
                    }

                    if (labObj2.gmeObj.layer != LayerMask.NameToLayer("ColliderDisabled") || mouseState != 1)
                    {
                        labObj2.gmeObj.transform.position += new Vector3(new2X - labObj2X, 0, new2Z - labObj2Z);
                    }

                    iCount++;
                }
            }
        }
    }

	/// <summary>
	/// Rebuilds Players from objects tagged "Player" and PlayerControllers from objects tagged
	/// "RootObject", and records the current year and month. FindGameObjectsWithTag returns only
	/// active objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdatePlayerAndPlayerControl()
    {
        GameObject[] objsp = GameObject.FindGameObjectsWithTag("Player");
        GameObject[] objs = GameObject.FindGameObjectsWithTag("RootObject");

        int i;

        Players.Clear();
        PlayerControllers.Clear();
        for (i = 0; i < objsp.Length; i++)
        {
            Players.Add(objsp[i]);
        }

        labDateTime = System.DateTime.Now;
        iYear = labDateTime.Year;
        iMonth = labDateTime.Month;

        for (i = 0; i < objs.Length; i++)
        {
            PlayerControllers.Add(objs[i]);
        }
    }

	/// <summary>
	/// Deletes a lab object by name: drops every link in the scene, removes its translate control,
	/// destroys the GameObject, removes the registry entry, refreshes the player lists and rebuilds
	/// links for the remaining objects. The name must exist in labObjs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteLabObject(string labObjName)
    {
        LabObject labObj = FindLabObjectByName(labObjName);

        // All links are cleared, not just those of the deleted object, and are then rebuilt from
        // the current positions and triggers.
        RemoveAllLinkeds();

        tranCtrls.Remove(FindTCByGameObject(labObj.gmeObj));
        // DestroyImmediate removes the object at once, so the tag search in
        // UpdatePlayerAndPlayerControl no longer finds it.
        GameObject.DestroyImmediate(labObj.gmeObj);
        labObjs.Remove(labObj);

        UpdatePlayerAndPlayerControl();

        // After the global clear every object has no links, so while mouseState is 1 UpdateLinkTos
        // returns early; only in state 0 are links rebuilt here.
        foreach (LabObject labObjFor in labObjs)
        {
            UpdateLinkTos(labObjFor);
        }

        Debug.Log("deleted");
    }

    /// <summary>
    /// Coroutine: it must be run with StartCoroutine. It waits for the end of the frame so the
    /// finished frame is on screen, copies the whole screen into an RGB24 texture and writes it as
    /// PNG to fileName, replacing any existing file.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerator getScreenTexture(string fileName)
    {
        Texture2D screenshot = null;
        byte[] pngBytes;
        yield return new WaitForEndOfFrame();
        screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        screenshot.Apply();
        pngBytes = ImageConversion.EncodeToPNG(screenshot);
        File.WriteAllBytes(fileName, pngBytes);
        Debug.Log("Screenshot saved: " + fileName);
    }

	/// <summary>
	/// Exact match on showName, first in list order, null when none.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByShowName(string showName)
    {
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.showName == showName)
            {
                return labObj;
            }
        }

        return null;
    }

	/// <summary>
	/// Returns an empty string in every case.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMacInfo()
    {
        string cpu = string.Empty;
        return cpu;
    }

	/// <summary>
	/// Counts direct children whose own active flag is set, whatever the parent's state;
	/// grandchildren are not counted.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetChildCount(GameObject fatherGmeObj)
    {
        int activeCount;

        activeCount = 0;

        foreach (Transform transform in fatherGmeObj.transform)
        {
            if (transform.gameObject.activeSelf)
            {
                activeCount++;
            }
        }

        return activeCount;
    }

	/// <summary>
	/// Clears the language table and loads the base titles, then the database, then the file for
	/// sceneName unless it is "BasicScene". As earlier files win on duplicate keys, a key in the
	/// base titles keeps that value even if the scene file has it too.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadLanguages(string sceneName)
    {
        languagesDic.Clear();

        LoadDictionary_Scene("Languages_Base/Base_Title" + languageStr);

        LoadDictionary_Scene("SCPhyExps/Database" + languageStr);

        if (sceneName == "BasicScene")
        {
            return;
        }

        // e.g. scene "Lens" with languageStr "_en" loads the resource "Languages/Lens_en".
        LoadDictionary_Scene("Languages/" + sceneName + languageStr);
    }

	/// <summary>
	/// Loads a tab-separated text resource into languagesDic. A missing resource is logged and
	/// skipped. Lines are split on "\r\n", empty lines are ignored, the first column is the key and
	/// the second the value, further columns are dropped.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    static void LoadDictionary_Scene(System.Object path)
    {
        TextAsset textAsset = null;

        // Resources.Load takes the path inside a Resources folder, without file extension.
        textAsset = Resources.Load<TextAsset>((string)path);
        if (textAsset == null)
        {
            Debug.Log("Language file is null: " + (string)path);
            return;
        }

        string readStr = textAsset.text;

        // Only CRLF line ends are recognised; a file using bare LF is read as one line.
        string[] linesArry = readStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        int i;
        for (i = 0; i < linesArry.Length; i++)
        {
            if (linesArry[i] == string.Empty)
            {
                continue;
            }

            // Every non-empty line must contain a tab, or reading the second column throws.
            string[] wordArry = linesArry[i].Split('\t');
            if (languagesDic.ContainsKey(wordArry[0]))
            {
                continue;
            }
            languagesDic.Add(wordArry[0], wordArry[1]);
        }
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeFenBuText(Text text, float width)
    {
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.lineSpacing = 1.2f;
        // Sets the grandparent's width to width, keeping its height, and the parent to width - 10
        // by 30, centred at width / 2 + 5; for width 200 that is 200, 190 by 30 and x 105.
        text.transform.parent.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, text.transform.parent.parent.GetComponent<RectTransform>().sizeDelta.y);
        text.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(width - 10, 30);

        text.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2((width / 2 + 5), text.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);

        text.resizeTextForBestFit = true;

        // Best fit may only shrink the text below its current font size, never grow it.
        text.resizeTextMaxSize = text.fontSize;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangePanelControlButton(Text text)
    {
        {
            text.verticalOverflow = VerticalWrapMode.Truncate;
            text.horizontalOverflow = HorizontalWrapMode.Wrap;
            text.lineSpacing = 1.2f;
            text.resizeTextForBestFit = true;
            // The text fills its parent minus 5 on each dimension, with best fit capped at size
            // 28.
            text.GetComponent<RectTransform>().sizeDelta = text.transform.parent.GetComponent<RectTransform>().sizeDelta - new Vector2(5f, 5f);
        }

        text.resizeTextMaxSize = 28;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangePanelControlTextTop(Text text)
    {
        RectTransform rect = text.GetComponent<RectTransform>();
        {
            text.horizontalOverflow = HorizontalWrapMode.Wrap;
            text.verticalOverflow = VerticalWrapMode.Truncate;
            text.resizeTextForBestFit = true;

            // Doubles the height and shifts the label up by a quarter of the old height, e.g. 40
            // becomes 80 with a move of 10; calling it twice compounds, so it belongs once per
            // label.
            rect.anchoredPosition += new Vector2(0, rect.sizeDelta.y / 4f);
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y * 2f);
        }

        text.resizeTextMaxSize = text.fontSize;
    }

    // 改变指定场景文字标签的大小
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static void ChangeSceneText(Text text, float width = -1f, float heigh = -1f, TextAnchor anchor = TextAnchor.MiddleCenter)
    {
        // Wraps and best-fits the text up to its current font size. The size is set only when both
        // width and height are positive, so the -1 defaults leave it as is; passing MiddleCenter
        // leaves the existing alignment unchanged.
        text.horizontalOverflow = HorizontalWrapMode.Wrap;
        text.verticalOverflow = VerticalWrapMode.Truncate;
        text.resizeTextForBestFit = true;
        text.resizeTextMaxSize = text.fontSize;

        if (width > 0 && heigh > 0)
        {
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(width, heigh);
        }

        if (anchor != TextAnchor.MiddleCenter)
        {
            text.alignment = anchor;
        }
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public static string ChangeGeShi(string text)
    {
        int index = 0;
        // Replace already removes every occurrence in one pass; another pass is only needed when a
        // removal joins a new marker, as "￥@￥@##" becomes "￥@#" and then empty. At most 10 passes
        // run.
        while (text.Contains("￥@#"))
        {
            if (index >= 10)
            {
                break;
            }

            text = text.Replace("￥@#", string.Empty);
            index += 1;
        }
        return text;
    }
	#region RunLineClasses
	public partial class TranslateControl
    {
        /// <summary>
        /// Translate control data for one scene object; the GameObject link is neither copied nor
        /// saved, only the numeric settings are.
        /// </summary>
        public GameObject gameObject;

        public int type;

        public bool isLocal;

        public bool isCheckMinMax;

        /// <summary>
        /// Copies every setting from another control but keeps this control's own gameObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(TranslateControl from)
        {
            this.position = from.position;
            this.lineBegin = from.lineBegin;
            this.lineEnd = from.lineEnd;
            this.type = from.type;
            this.isLocal = from.isLocal;
            this.isCheckMinMax = from.isCheckMinMax;
            this.min = from.min;
            this.max = from.max;
            this.rotate = from.rotate;
        }

		/// <summary>
		/// Writes one fixed-order record: an int, two bools and six vectors as three floats each,
		/// i.e. 4 + 1 + 1 + 72 = 78 bytes. Load must read in exactly this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(type);
            bw.Write(isLocal);
            bw.Write(isCheckMinMax);

            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);

            bw.Write(rotate.x);
            bw.Write(rotate.y);
            bw.Write(rotate.z);

            bw.Write(min.x);
            bw.Write(min.y);
            bw.Write(min.z);

            bw.Write(max.x);
            bw.Write(max.y);
            bw.Write(max.z);

            bw.Write(lineBegin.x);
            bw.Write(lineBegin.y);
            bw.Write(lineBegin.z);

            bw.Write(lineEnd.x);
            bw.Write(lineEnd.y);
            bw.Write(lineEnd.z);
        }

		/// <summary>
		/// Mirrors Save field by field; any change to either order makes later records read shifted
		/// data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            type = br.ReadInt32();

            isLocal = br.ReadBoolean();
            isCheckMinMax = br.ReadBoolean();

            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();

            rotate.x = br.ReadSingle();
            rotate.y = br.ReadSingle();
            rotate.z = br.ReadSingle();

            min.x = br.ReadSingle();
            min.y = br.ReadSingle();
            min.z = br.ReadSingle();

            max.x = br.ReadSingle();
            max.y = br.ReadSingle();
            max.z = br.ReadSingle();

            lineBegin.x = br.ReadSingle();
            lineBegin.y = br.ReadSingle();
            lineBegin.z = br.ReadSingle();

            lineEnd.x = br.ReadSingle();
            lineEnd.y = br.ReadSingle();
            lineEnd.z = br.ReadSingle();
        }
    }

    /// <summary>
    /// Holds only a type number; no other code here reads it.
    /// </summary>
    public class RotateControl
    {
        public int type;
    }

    public partial class LinkByProperty
    {
        public string linkType;

        public string linkNameSW;

        /// <summary>
        /// AddLinkTos counts LinkedBy entries of the same type and name and refuses a new link once
        /// that count reaches this value.
        /// </summary>
        public int maxLinkCount;

        /// <summary>
        /// A link forms only when both the link-by and the link-to property are enabled.
        /// </summary>
        public bool isEnable;

		/// <summary>
		/// Writes two length-prefixed strings, the link count and five vectors as floats; isEnable
		/// is not part of the record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(linkType);

            bw.Write(linkNameSW);

            bw.Write(maxLinkCount);

            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);

            bw.Write(eulerAngles.x);
            bw.Write(eulerAngles.y);
            bw.Write(eulerAngles.z);

            bw.Write(scale.x);
            bw.Write(scale.y);
            bw.Write(scale.z);

            bw.Write(rangeMin.x);
            bw.Write(rangeMin.y);
            bw.Write(rangeMin.z);

            bw.Write(rangeMax.x);
            bw.Write(rangeMax.y);
            bw.Write(rangeMax.z);
        }

		/// <summary>
		/// Reads in the order Save writes; isEnable keeps whatever value it had before.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            linkType = br.ReadString();

            linkNameSW = br.ReadString();

            maxLinkCount = br.ReadInt32();

            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();

            eulerAngles.x = br.ReadSingle();
            eulerAngles.y = br.ReadSingle();
            eulerAngles.z = br.ReadSingle();

            scale.x = br.ReadSingle();
            scale.y = br.ReadSingle();
            scale.z = br.ReadSingle();

            rangeMin.x = br.ReadSingle();
            rangeMin.y = br.ReadSingle();
            rangeMin.z = br.ReadSingle();

            rangeMax.x = br.ReadSingle();
            rangeMax.y = br.ReadSingle();
            rangeMax.z = br.ReadSingle();
        }
    }

    public partial class LinkToProperty
    {
        public string linkType;

        public string linkNameSW;

        /// <summary>
        /// Per-axis mode for FixLinkTosPosition: 1 snaps to the link-by point plus rangeMin, 2
        /// clamps into [rangeMin, rangeMax], other values leave the axis free.
        /// </summary>
        public int xRevType;

        public int yRevType;

        public int zRevType;

        public int rRevType;

        public int rxRevType;

        /// <summary>
        /// Value 1 limits the x-z distance from the link-by point to ry.
        /// </summary>
        public int ryRevType;

        public int rzRevType;

        public float r;

        public float rx;

        public float ry;

        public float rz;

        public bool isFixedWithRoot;

        public bool isEnable;

        /// <summary>
        /// RemoveLinkTos keeps links made with a strong property unless isClearStrong is true.
        /// </summary>
        public bool isStrong;

        /// <summary>
        /// When set, links are found through trigger colliders named "Collider_&lt;linkType&gt;_"
        /// instead of the position box test.
        /// </summary>
        public bool isCheckByColliderTrigger;

		/// <summary>
		/// The enable, strong and trigger flags are not written, so a loaded property keeps
		/// whatever values those fields already held.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(linkType);

            bw.Write(linkNameSW);

            bw.Write(position.x);
            bw.Write(position.y);
            bw.Write(position.z);

            bw.Write(xRevType);
            bw.Write(yRevType);
            bw.Write(zRevType);

            bw.Write(rRevType);
            bw.Write(rxRevType);
            bw.Write(ryRevType);
            bw.Write(rzRevType);

            bw.Write(rangeMin.x);
            bw.Write(rangeMin.y);
            bw.Write(rangeMin.z);

            bw.Write(rangeMax.x);
            bw.Write(rangeMax.y);
            bw.Write(rangeMax.z);

            bw.Write(_rangeMin.x);
            bw.Write(_rangeMin.y);
            bw.Write(_rangeMin.z);

            bw.Write(_rangeMax.x);
            bw.Write(_rangeMax.y);
            bw.Write(_rangeMax.z);

            bw.Write(r);
            bw.Write(rx);
            bw.Write(ry);
            bw.Write(rz);

            bw.Write(isFixedWithRoot);

        }

		/// <summary>
		/// Reads in Save's order; an extra field in one of the two breaks every record after it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            linkType = br.ReadString();

            linkNameSW = br.ReadString();

            position.x = br.ReadSingle();
            position.y = br.ReadSingle();
            position.z = br.ReadSingle();

            xRevType = br.ReadInt32();
            yRevType = br.ReadInt32();
            zRevType = br.ReadInt32();

            rRevType = br.ReadInt32();
            rxRevType = br.ReadInt32();
            ryRevType = br.ReadInt32();
            rzRevType = br.ReadInt32();

            rangeMin.x = br.ReadSingle();
            rangeMin.y = br.ReadSingle();
            rangeMin.z = br.ReadSingle();

            rangeMax.x = br.ReadSingle();
            rangeMax.y = br.ReadSingle();
            rangeMax.z = br.ReadSingle();

            _rangeMin.x = br.ReadSingle();
            _rangeMin.y = br.ReadSingle();
            _rangeMin.z = br.ReadSingle();

            _rangeMax.x = br.ReadSingle();
            _rangeMax.y = br.ReadSingle();
            _rangeMax.z = br.ReadSingle();

            r = br.ReadSingle();
            rx = br.ReadSingle();
            ry = br.ReadSingle();
            rz = br.ReadSingle();

            isFixedWithRoot = br.ReadBoolean();

        }
    }

    /// <summary>
    /// Record on the target side of a link. linkNameSW is the target's link-by name, linkByNameSW
    /// the linking object's link-to name and linkByGuid its guid; RemoveLinkTos matches the last
    /// two to delete it.
    /// </summary>
    public class LinkedBy
    {
        public string linkType;

        public string linkNameSW;

        public string linkByNameSW;

        public string linkByGuid;

		/// <summary>
		/// Four length-prefixed strings in this order, read back the same way by Load.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(linkNameSW);

            bw.Write(linkByNameSW);
            bw.Write(linkByGuid);
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            linkType = br.ReadString();
            linkNameSW = br.ReadString();

            linkByNameSW = br.ReadString();
            linkByGuid = br.ReadString();
        }

    }

    public partial class LinkedTo
    {
        public string linkType;

        public string guid;

        public string linkNameSW;

        public LinkByProperty linkByProperty;

        public LinkToProperty linkToProperty;

        /// <summary>
        /// Set by AddLinkTos; FixLinkTosPosition computes the offset only for new links and then
        /// clears it.
        /// </summary>
        public bool isNew;

		/// <summary>
		/// Stores the type, target guid, link name and relative transform; the two property
		/// references and isNew are not saved, and UpdateLinkedProperty rebinds the references
		/// after loading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(linkType);
            bw.Write(guid);
            bw.Write(linkNameSW);

            bw.Write(relativePosition.x);
            bw.Write(relativePosition.y);
            bw.Write(relativePosition.z);

            bw.Write(relativeRotation.x);
            bw.Write(relativeRotation.y);
            bw.Write(relativeRotation.z);

            bw.Write(relativeScale.x);
            bw.Write(relativeScale.y);
            bw.Write(relativeScale.z);
        }

		/// <summary>
		/// Reads in Save's order; the property references remain unset until UpdateLinkedProperty
		/// runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            linkType = br.ReadString();
            guid = br.ReadString();
            linkNameSW = br.ReadString();

            relativePosition.x = br.ReadSingle();
            relativePosition.y = br.ReadSingle();
            relativePosition.z = br.ReadSingle();

            relativeRotation.x = br.ReadSingle();
            relativeRotation.y = br.ReadSingle();
            relativeRotation.z = br.ReadSingle();

            relativeScale.x = br.ReadSingle();
            relativeScale.y = br.ReadSingle();
            relativeScale.z = br.ReadSingle();
        }
    }
	#endregion
}
