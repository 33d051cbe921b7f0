/*
 * Registers a spring-type lab object when its GameObject wakes. The name prefix picks one of two
 * variants, and the variant sets the display name pattern, prefab name, type label, Newton class
 * and how many per-variant slots are created. Awake fills a new LabObjectNewton with transform,
 * limit, material, data and menu defaults, calls InitNewtonObject, then appends it to the shared
 * Lab3D.labObjs list. Only while the main camera reports global creation does it go on to clear
 * the last selection, call SetPropertyPanel and open a settings panel bound to this object.
 */
using System;
using System.Security.Cryptography;
using System.Timers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using Valve.VR;

public partial class _TanHuang_S : MonoBehaviour
{
    public GameObject gmeCube;
    public GameObject gmeSpring;
    public GameObject gmeCollider;

    public LabObjectNewton labObj;
    public LabObjectNewton labObjOther1;
    public LabObjectNewton labObjOther2;

    public bool isNeedRefresh = false;

    //旧数据.
    private string stringOld0 = string.Empty;
    private string stringOld1 = string.Empty;
    /// <summary>
    /// Set to 1 for a "TanHuang" prefix or 2 for "Tanhuang"; it stays 0 if neither matches, and
    /// then every variant-specific step below is skipped.
    /// </summary>
    private int iType = 0;
    private double oldScale = 0;
    private double dEp = 0.0000000000001;
    private bool isFisrtiPlayStation_0 = true;

    private float sourceDistance = 0f;
    private Vector3 oldPosition1;
    private Vector3 oldPosition2;

    public void Awake()
    {
        oldScale = NewtonCommon.dScale;
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;

        //层级结构.
        if (base.gameObject.name.StartsWith("TanHuang"))
        {
            iType = 1;
            // The prefix test is case-sensitive, so "Tanhuang" reaches only the second branch. The
            // post-increment uses the counter and then advances it: with ObjNameNO at 5 the name
            // becomes "TanHuang5" and the counter becomes 6.
            base.gameObject.name = "TanHuang" + Lab3D.ObjNameNO++;
        }
        else if (base.gameObject.name.StartsWith("Tanhuang"))
        {
            iType = 2;
            base.gameObject.name = "Tanhuang" + Lab3D.ObjNameNO++;
        }
        labObj.name = base.gameObject.name;

        // Searches for a free display number, starting at ObjNameNO - 1 (the number just put in
        // the name) and raising iRepeat on each clash. For example, if another object already
        // shows "TanHuang_Logo5", the next try is "TanHuang_Logo6".
        int iRepeat = 0;
        bool isRepeat = true;
        while (isRepeat)
        {
            if (iType == 1)
            {
                labObj.showName = "TanHuang_Logo" + (Lab3D.ObjNameNO - 1 + iRepeat);
            }
            else if (iType == 2)
            {
                labObj.showName = "TanHuang" + (Lab3D.ObjNameNO - 1 + iRepeat);
            }

            isRepeat = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // The self-check excludes labObj, although it is only added to the list further
                // down.
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iRepeat++;
                    isRepeat = true;
                    break;
                }
            }
        }

        labObj.parentName = string.Empty;

        if (iType == 1)
        {
            labObj.prefabName = "TanHuang";
            labObj.type = "弹簧";
            labObj.iNewtonType = (int)EClassType.eTanHuangAndT;
        }
        else if (iType == 2)
        {
            labObj.prefabName = "TanHuangO";
            labObj.type = "扬制器";
            labObj.iNewtonType = (int)EClassType.eTanHuangOAndO;
        }

        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;

        //开关.
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        //x.
        labObj.limitPXType = (int)EVariableLimitType.none;
        labObj.limitPYType = (int)EVariableLimitType.none;
        labObj.limitPZType = (int)EVariableLimitType.none;

        labObj.limitEXType = (int)EVariableLimitType.none;
        labObj.limitEYType = (int)EVariableLimitType.none;
        labObj.limitEZType = (int)EVariableLimitType.none;

        labObj.limitVXType = (int)EVariableLimitType.none;
        labObj.limitVYType = (int)EVariableLimitType.none;
        labObj.limitVZType = (int)EVariableLimitType.none;

        //渲染.
        labObj.colObject = new UnityEngine.Color(0.8f, 0.8f, 0.8f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new UnityEngine.Color(0, 0, 0);
        labObj.fEmissionLevel = 0.0f;

        //初始化新对象.
        labObj.InitNewtonObject(base.gameObject);

        // Variant 1 gets one string slot and variant 2 gets two; the vector lists below follow the
        // same count.
        if (iType == 1)
        {
            labObj.strDates.Add(string.Empty);
        }
        else if (iType == 2)
        {
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
        }

        if (iType == 1)
        {
            // dNewtonVector0 and dNewtonVector are filled in pairs so that they stay the same
            // length.
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
        }
        else if (iType == 2)
        {
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
        }

        // Both data lists are filled pairwise so each index names the same entry in both: 10, then
        // 2 * dScale (4 when dScale is 2), then 0 and 0.
        labObj.dNewtonDatas0.Add(10);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
        labObj.dNewtonDatas0.Add(0);
        labObj.dNewtonDatas.Add(0);
        labObj.dNewtonDatas0.Add(0);
        labObj.dNewtonDatas.Add(0);

        labObj.intDates.Add(0);
        labObj.boolDates.Add(true);
        if (iType == 1)
        {
            // Only variant 1 receives a colorDates entry.
            labObj.colorDates.Add(new UnityEngine.Color(0f, 1f, 1f));
        }
        // These sizes scale with dScale; a dScale of 10 gives 1.5, 2 and 0.3.
        labObj.floatDates.Add(0.15f * (float)NewtonCommon.dScale);
        labObj.floatDates.Add(0.2f * (float)NewtonCommon.dScale);
        labObj.floatDates.Add(0.03f * (float)NewtonCommon.dScale);

        //菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount has to match the lengths of strMenu and iMenuState, which are both 2 here.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "MenuItem0";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "MenuItem1";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "PanelPropertyTanHuang";

        // Registration happens before the early return, so the object is listed even when no panel
        // opens.
        Lab3D.labObjs.Add(labObj);

        // Outside global creation the object stays registered but gets no property panel.
        if (!Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = string.Empty;
        SetPropertyPanel();

        string panelName = labObj.settingDialogName;
        GameObject gmeMenu = GameObject.Find("Canvas");
        GameObject gmePanel = GameObject.Instantiate(Resources.Load(panelName), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanel.transform.SetParent(gmeMenu.transform);
        // A uniform scale of PanelFormScaleBase / PanelFormScale; a base of 1 with a scale of 2
        // gives 0.5 on each axis.
        gmePanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        RectTransform rTransform = gmePanel.GetComponent<RectTransform>();
        Rect rect = gmeMenu.GetComponent<RectTransform>().rect;
        // Shifts the panel left by half the canvas rect width; on a 1920-wide canvas x becomes
        // -960.
        rTransform.anchoredPosition = new Vector2(-rect.width / 2, 0);

        // Binds the panel to this labObj, so the panel's settings act on this object.
        gmePanel.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            // In 3D or VR the local z is set to 0 so that the panel sits in the canvas plane.
            gmePanel.transform.localPosition = new Vector3(gmePanel.transform.localPosition.x, gmePanel.transform.localPosition.y, 0);
        }
    }
}
