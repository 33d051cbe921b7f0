/*
 * Awake builds a LabObjectNewton record for this GameObject, registers it in the shared
 * Lab3D.labObjs list and, only while the main camera reports global creation, opens its settings
 * dialog. The name prefix picks iType, which then decides the display name, prefab, type string,
 * Newton type code and how many string and vector slots the record gets. The show name is chosen
 * by counting upward until no other registered object uses it. Everything runs in one pass with no
 * per-frame work here.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
    public GameObject gmeCube;
    public GameObject gmeLine;
    public GameObject gmeCollider;
    public GameObject gmeColliderB;
    public GameObject gmeColliderC;
    public Transform[] tFLineColliders;

    public LabObjectNewton labObj;
    public LabObjectNewton labObjOther1;
    public LabObjectNewton labObjOther2;

    public LabObjectNewton labObjHuaLun1;
    public LabObjectNewton labObjHuaLun2;

    public bool isNeedRefresh = false;
    string stringOld0 = "";
    string stringOld1 = "";
    string stringOld2 = "";
    string stringOld3 = "";
    int iType = 0;
    bool isFisrtiPlayStation_0 = false;

    Vector3 oldPosition1;
    Vector3 oldPosition2;

    public void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;

        // Needs tFLineColliders to hold at least 60 slots and gmeLine to have at least 60
        // children, or this throws.
        for (int i = 0; i < 60; i++)
        {
            tFLineColliders[i] = gmeLine.transform.GetChild(i);
        }

        // A name matching neither prefix leaves iType at 0: the name is kept, and no type-specific
        // fields, string slots or vectors are set below.
        if (name.StartsWith("SHENGZI_TYPE1_PREFIX"))
        {
            iType = 1;
            // Post-increment stamps the current counter into the name and advances the shared
            // counter by one.
            name = "工具：生字-滑轮-" + Lab3D.ObjNameNO++;
        }
        else if (name.StartsWith("SHENGZI_TYPE2_PREFIX"))
        {
            iType = 2;
            name = "工具：生字-冒泡-" + Lab3D.ObjNameNO++;
        }

        labObj.name = name;

        int iNameOffset = 0;
        bool isNameUsed = true;
        // Tries suffixes upward from the number just used. With the counter at 5 before Awake, the
        // name gets 5 and the counter becomes 6, so the suffixes tried are 5 (6 - 1 + 0), then 6,
        // 7, until no other entry in labObjs has that showName.
        while (isNameUsed)
        {
            if (iType == 1)
            {
                labObj.showName = "SHENGZI_TYPE1_SHOWNAME-" + (Lab3D.ObjNameNO - 1 + iNameOffset);
            }
            else if (iType == 2)
            {
                labObj.showName = "SHENGZI_TYPE2_SHOWNAME-" + (Lab3D.ObjNameNO - 1 + iNameOffset);
            }

            isNameUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isNameUsed = true;
                    break;
                }
            }

            if (isNameUsed)
            {
                iNameOffset++;
            }
        }

        labObj.parentName = "";

        if (iType == 1)
        {
            labObj.prefabName = "SHENGZI_TYPE1_PREFAB";
            labObj.type = "SHENGZI_TYPE1_TYPE";
            labObj.iNewtonType = 601;
        }
        else if (iType == 2)
        {
            labObj.prefabName = "_ShengZiQie";
            labObj.type = "SHENGZI_TYPE2_TYPE";
            labObj.iNewtonType = 602;
        }

        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(.8f, .8f, .8f);
        labObj.fMetallic = 0;
        labObj.fSmoothness = .5f;
        labObj.strAlbedo = "";
        labObj.strNormalMap = "";
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0f;

        labObj.InitNewtonObject(gameObject);

        // Type 1 gets three empty string slots and type 2 gets four.
        if (iType == 1)
        {
            labObj.strDates.Add("");
            labObj.strDates.Add("");
            labObj.strDates.Add("");
        }
        else if (iType == 2)
        {
            labObj.strDates.Add("");
            labObj.strDates.Add("");
            labObj.strDates.Add("");
            labObj.strDates.Add("");
        }

        if (iType == 1)
        {
            // dNewtonVector0 and dNewtonVector receive matching entries, one each for type 1 and
            // two each for type 2.
            labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 0f));
            labObj.dNewtonVector.Add(new Vector3(0f, 0f, 0f));
        }
        else if (iType == 2)
        {
            labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 0f));
            labObj.dNewtonVector.Add(new Vector3(0f, 0f, 0f));
            labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 0f));
            labObj.dNewtonVector.Add(new Vector3(0f, 0f, 0f));
        }

        // Index 0 of both lists is twice NewtonCommon.dScale. dNewtonDatas starts as a copy of the
        // initial value.
        labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2d);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.boolDates.Add(true);

        if (iType == 1)
        {
            // Only type 1 gets a colour slot, so colorDates stays empty for type 2.
            labObj.colorDates.Add(new Color(1f, 1f, 0f));
        }

        labObj.floatDates.Add(.03f * (float)NewtonCommon.dScale);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount matches the length of both arrays. Each of the two entries is given state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "更换原素";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "测量";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "_ShengZi_Setting2";

        // Registration happens before the early return below, so the object is listed even when no
        // dialog opens.
        Lab3D.labObjs.Add(labObj);

        // Outside global creation, the object is registered but no property panel is built.
        if (!Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = "";
        SetPropertyPanel();

        string strDialogName = labObj.settingDialogName;
        GameObject gmeParent = GameObject.Find("PROPERTY_PANEL_PARENT");
        GameObject gmeProperties = Instantiate(Resources.Load(strDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        gmeProperties.transform.SetParent(gmeParent.transform);
        // Uniform scale is PanelFormScaleBase / PanelFormScale. For example, a base of 1 with a
        // scale of 2 gives 0.5 on every axis.
        gmeProperties.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        RectTransform rtProperties = gmeProperties.GetComponent<RectTransform>();
        Rect recParent = gmeParent.GetComponent<RectTransform>().rect;
        // Places the panel half the parent's width to the left. An 800-wide parent gives x = -400.
        rtProperties.anchoredPosition = new Vector2(-recParent.width / 2f, 0f);

        // Hands the dialog this record so its settings act on this object.
        gmeProperties.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR mode, local z is forced to 0 so the panel sits in its parent's plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            Vector3 v = gmeProperties.transform.localPosition;
            gmeProperties.transform.localPosition = new Vector3(v.x, v.y, 0f);
        }
    }
}
