/*
 * Sets up and runs a lab stand built from a base and three sliding child shapes. Awake names the
 * objects, registers translate controls and a LabObject with placement limits, four link-by
 * points, per-shape visibility flags in intDates and local positions in vector3Dates. Start
 * applies that stored state; Update shows or hides each shape when its flag disagrees with the
 * scene, rebuilds links on a change and snaps the stand to its links; LateUpdate writes the live
 * shape state back. intDates, vector3Dates and linkByPropertys are read by index, so the order
 * fixed in Awake must hold.
 */
using UnityEngine;

public class _TieJiaTai_S : MonoBehaviour
{
    GameObject gmeShapeTieJia;//铁夹台铁夹形状
    GameObject gmeShapeTieQuanSmall;//铁夹台小铁环形状
    GameObject gmeShapeTieQuanBig;//铁夹台大铁环形状
    GameObject gmeJiaZi;//夹子
    GameObject gmeCubeTieJia;//铁夹台铁夹区域
    GameObject gmeCubeS;//铁夹台小铁环区域
    GameObject gmeCubeB;//铁夹台大铁环区域

    /// <summary>
    /// Marker children found by name prefix in Awake; their world positions are copied into the
    /// link-by entries every frame by UpdateLinkByPropertys.
    /// </summary>
    GameObject tieJiaLinkByCenter;
    GameObject linkByCenter;
    GameObject linkByTieJiaTaiQuanS;
    GameObject linkByTieJiaTaiQuanB;
    /// <summary>
    /// Record shared with Lab3D through Lab3D.labObjs; Start, Update and LateUpdate all read and
    /// write its lists by index.
    /// </summary>
    LabObject labObj;

    private void Awake()
    {
        // Each name takes the next value of the shared counter, and the three shape renames below
        // take three more, so one stand advances the counter by four.
        base.gameObject.name = "tieJiaTai" + Lab3D.ObjNameNO++;

        //连接
        linkByTieJiaTaiQuanS = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiQuanS");
        linkByTieJiaTaiQuanB = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiQuanB");
        tieJiaLinkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaCenter");

        gmeCubeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeTieJia");
        gmeJiaZi = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaZi");
        gmeCubeS = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeS");
        gmeCubeB = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeB");

        linkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiCenter");

        //平移
        {
            // The base's control uses a flat box, X and Z from -10 to 10 with Y fixed at 0, and no
            // rotation.
            Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
            tc.gameObject = gameObject;
            tc.type = 1;
            tc.isCheckMinMax = true;
            tc.position = Vector3.zero;
            tc.rotate = new Vector3(0, 0, 0);
            tc.min = new Vector3(-10, 0f, -10f);
            tc.max = new Vector3(10, 0, 10);
            Lab3D.tranCtrls.Add(tc);
        }
        gmeShapeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieJia");
        // After this rename the child no longer starts with ShapeTieJia, so from here on it is
        // reached only through the field.
        gmeShapeTieJia.name = "tieJia" + Lab3D.ObjNameNO++;
        {
            // Shape controls share a 90 degree X rotation, Y from 0.03 to 0.58 and Z fixed at 0;
            // only the X band differs per shape (0.03 to 0.168, -0.04 to 0.045, -0.045 to 0.03).
            Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
            tc.gameObject = gmeShapeTieJia;
            tc.type = 1;
            tc.isCheckMinMax = true;
            tc.position = Vector3.zero;
            tc.rotate = new Vector3(90, 0, 0);
            tc.min = new Vector3(0.03f, 0.03f, 0);
            tc.max = new Vector3(0.168f, 0.58f, 0);
            Lab3D.tranCtrls.Add(tc);
        }
        gmeShapeTieQuanSmall = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanS");
        gmeShapeTieQuanSmall.name = "tieQuanSmall" + Lab3D.ObjNameNO++;
        {
            Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
            tc.gameObject = gmeShapeTieQuanSmall;
            tc.type = 1;
            tc.isCheckMinMax = true;
            tc.position = Vector3.zero;
            tc.rotate = new Vector3(90, 0, 0);
            tc.min = new Vector3(-0.04f, 0.03f, 0);
            tc.max = new Vector3(0.045f, 0.58f, 0);
            Lab3D.tranCtrls.Add(tc);
        }
        gmeShapeTieQuanBig = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanB");
        gmeShapeTieQuanBig.name = "tieQuanBig" + Lab3D.ObjNameNO++;
        {
            Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
            tc.gameObject = gmeShapeTieQuanBig;
            tc.type = 1;
            tc.isCheckMinMax = true;
            tc.position = Vector3.zero;
            tc.rotate = new Vector3(90, 0, 0);
            tc.min = new Vector3(-0.045f, 0.03f, 0);
            tc.max = new Vector3(0.03f, 0.58f, 0);
            Lab3D.tranCtrls.Add(tc);
        }

        // The initial transform is captured here so that Start can re-apply it from labObj rather
        // than from the live transform.
        labObj = new LabObject();
        labObj.gmeObj = base.gameObject;
        labObj.name = base.gameObject.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = "_TieJiaTai_S.prefab";
        labObj.type = "TieJiaTai";
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        //位置限定
        //X设置
        labObj.limitEXType = 0; labObj.limitPXType = 0;
        //Y设置
        labObj.limitEYType = 0; labObj.limitPYType = 0;
        //Z设置
        labObj.limitEZType = 0; labObj.limitPZType = 0;
        // Placement box from the scene desktop: X inset 0.032 from the low edge and 0.15 from the
        // high edge, Z inset 0.055 on both sides, both Y limits from desktopMin.y. For example, a
        // desktop X of -1 to 1 gives X limits of -0.968 to 0.85.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.032f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.15f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMax.z - 0.055f);
        // Rotation may range only about Y, from 0 to 90 degrees.
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.limitMaxEulerAngles = new Vector3(0f, 90f, 0f);

        //fix to center  
        {
            // The four link-by entries are added in this order and UpdateLinkByPropertys writes
            // their positions by index 0 to 3, so inserting or reordering here changes which
            // marker feeds which entry. This first entry accepts up to five TieJiaTai links within
            // ±0.065 X, -0.02 to 0.03 Y and ±0.055 Z of its marker.
            Lab3D.LinkByProperty lbp = new Lab3D.LinkByProperty();
            lbp.linkType = "TieJiaTai";
            lbp.linkNameSW = "LinkByTieJiaTaiCenter";
            lbp.maxLinkCount = 5;
            lbp.rangeMin.x = -0.065f;
            lbp.rangeMax.x = 0.065f;
            lbp.rangeMin.y = -0.02f;
            lbp.rangeMax.y = 0.03f;
            lbp.rangeMin.z = -0.055f;
            lbp.rangeMax.z = 0.055f;
            labObj.linkByPropertys.Add(lbp);
        }
        //连接
        {
            // Single-link points for the two ring shapes, with square X/Z boxes of ±0.0375 and
            // ±0.045 and the same Y band; Update finds each by its linkNameSW to toggle isEnable
            // when its shape shows or hides.
            Lab3D.LinkByProperty lbp = new Lab3D.LinkByProperty();
            lbp.linkType = "TieQuanS";
            lbp.linkNameSW = "LinkByTieJiaTaiQuanS";
            lbp.maxLinkCount = 1;
            lbp.rangeMin.x = -0.0375f;
            lbp.rangeMax.x = 0.0375f;
            lbp.rangeMin.y = -0.02f;
            lbp.rangeMax.y = 0.03f;
            lbp.rangeMin.z = -0.0375f;
            lbp.rangeMax.z = 0.0375f;
            labObj.linkByPropertys.Add(lbp);
        }
        {
            Lab3D.LinkByProperty lbp = new Lab3D.LinkByProperty();
            lbp.linkType = "TieQuanB";
            lbp.linkNameSW = "LinkByTieJiaTaiQuanB";
            lbp.maxLinkCount = 1;
            lbp.rangeMin.x = -0.045f;
            lbp.rangeMax.x = 0.045f;
            lbp.rangeMin.y = -0.02f;
            lbp.rangeMax.y = 0.03f;
            lbp.rangeMin.z = -0.045f;
            lbp.rangeMax.z = 0.045f;
            labObj.linkByPropertys.Add(lbp);
        }
        {
            // This point has a zero-height Y range. Update finds it by the name LinkByTieJia,
            // while its position comes from the child found by the prefix LinkByTieJiaCenter.
            Lab3D.LinkByProperty lbp = new Lab3D.LinkByProperty();
            lbp.linkType = "ShapeTieJia";
            lbp.linkNameSW = "LinkByTieJia";
            lbp.maxLinkCount = 1;
            lbp.rangeMin.x = -0.03f;
            lbp.rangeMax.x = 0.03f;
            lbp.rangeMin.y = 0f;
            lbp.rangeMax.y = 0f;
            lbp.rangeMin.z = -0.03f;
            lbp.rangeMax.z = 0.03f;
            labObj.linkByPropertys.Add(lbp);
        }
        Lab3D.AddTCBoxA(labObj, "TieJiaTai");

        // One flag per shape in the order ShapeTieJia, ShapeTieQuanS, ShapeTieQuanB; 1 means shown
        // and any other value hidden, so by default the first and third show. vector3Dates holds
        // their local positions in the same order.
        labObj.intDates.Add(1);
        labObj.intDates.Add(0);
        labObj.intDates.Add(1);
        labObj.vector3Dates.Add(gmeShapeTieJia.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanSmall.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanBig.transform.localPosition);

        labObj.isMenuEnable = true;
        //菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        // iCount matches the two entries in strMenu and iMenuState, and both entries start in
        // state 1.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "固定/解除固定";
        labObj.labMenu.strMenu[1] = "开始/暂停动画";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.iMenuState[1] = 1;
        labObj.settingDialogName = "DialogSettings_TieJiaTai_S.prefab";

        // Once registered, the stand takes part in the link rebuilds that Update runs over every
        // entry in Lab3D.labObjs.
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start()
    {
        // Rotation is reset to identity before Rotate so eulerAngles0 is applied as an absolute
        // orientation instead of being added to the current one.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Any values written into intDates or vector3Dates between Awake and Start take effect
        // here.
        if (labObj.intDates[0] == 1) { gmeShapeTieJia.SetActive(true); } else { gmeShapeTieJia.SetActive(false); }
        if (labObj.intDates[1] == 1) { gmeShapeTieQuanSmall.SetActive(true); } else { gmeShapeTieQuanSmall.SetActive(false); }
        if (labObj.intDates[2] == 1) { gmeShapeTieQuanBig.SetActive(true); } else { gmeShapeTieQuanBig.SetActive(false); }
        gmeShapeTieJia.transform.localPosition = labObj.vector3Dates[0];
        gmeShapeTieQuanSmall.transform.localPosition = labObj.vector3Dates[1];
        gmeShapeTieQuanBig.transform.localPosition = labObj.vector3Dates[2];

        // Rigidbody settings are applied only when isRigidbody is set, which Awake leaves false.
        if (labObj.isRigidbody) { labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity; }
        if (labObj.isRigidbody) { labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic; }
        // Position and velocity are fixed before the markers are read, so the first link data
        // matches the final placement.
        Lab3D.FixPosition(labObj); Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
    // Use this for late updates
    void LateUpdate()
    {
        //link
        Lab3D.LinkedTo linkToPangZhuang = Lab3D.FindLinkedToByType(labObj, "LinkByPangZhuangCenter");
        // When linked through LinkByPangZhuangCenter, the stand is held on that object's Z:
        // limitPZType becomes 1, the minimum Z limit becomes that Z, and the stand is moved onto
        // it. Otherwise limitPZType is 2 and the minimum Z returns to the desktop inset of 0.055.
        if (linkToPangZhuang != null)
        {
            labObj.limitPZType = 1;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y
                , Lab3D.FindLabObjectByGuid(linkToPangZhuang.guid).gmeObj.transform.position.z);
            base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y
               , Lab3D.FindLabObjectByGuid(linkToPangZhuang.guid).gmeObj.transform.position.z);
        }
        else
        {
            labObj.limitPZType = 2;
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        }
        // On the TouFaMing layer while mouseState is 1, gravity is off and all velocity is zeroed.
        // Otherwise gravity follows isUseGravity and only vertical velocity is kept, so the stand
        // never drifts sideways.
        if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            if (base.gameObject.layer == LayerMask.NameToLayer("TouFaMing") && Lab3D.mouseState == 1)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
            else
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        //尽力维持形状
        gmeCubeTieJia.transform.position = new Vector3(base.gameObject.transform.position.x, gmeShapeTieJia.transform.position.y, base.gameObject.transform.position.z);
        // Each region cube follows the base in X and Z but takes the height of its own shape, so
        // it tracks that shape as it slides up and down.
        gmeCubeS.transform.position = new Vector3(base.gameObject.transform.position.x, gmeShapeTieQuanSmall.transform.position.y, base.gameObject.transform.position.z);
        gmeCubeB.transform.position = new Vector3(base.gameObject.transform.position.x, gmeShapeTieQuanBig.transform.position.y, base.gameObject.transform.position.z);

        //保持环
        if (gmeShapeTieJia.activeSelf)
        {
            // Flags are rewritten from activeSelf every frame, so Update only sees a mismatch when
            // some other code changes a flag between this point and the next Update.
            labObj.intDates[0] = 1;
        }
        else
        { labObj.intDates[0] = 0; }
        if (gmeShapeTieQuanSmall.activeSelf)
        {
            labObj.intDates[1] = 1;
        }
        else
        { labObj.intDates[1] = 0; }
        if (gmeShapeTieQuanBig.activeSelf)
        {
            labObj.intDates[2] = 1;
        }
        else { labObj.intDates[2] = 0; }
        // Positions are stored every frame so the latest shape placement is what Start would
        // restore.
        labObj.vector3Dates[0] = gmeShapeTieJia.transform.localPosition;
        labObj.vector3Dates[1] = gmeShapeTieQuanSmall.transform.localPosition;
        labObj.vector3Dates[2] = gmeShapeTieQuanBig.transform.localPosition;
    }
    // Update is called once per frame
    void Update()
    {
        // A shape is switched only when its flag and activeSelf disagree. The switch enables or
        // disables the matching link-by entry, refreshes player control, clears all links and
        // rebuilds link targets for every registered object, so that cost is paid on a change
        // rather than every frame.
        if (labObj.intDates[0] == 1)
        {
            if (!gmeShapeTieJia.activeSelf)
            {
                gmeShapeTieJia.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJia").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
            }
        }
        else if (gmeShapeTieJia.activeSelf)
        {
            gmeShapeTieJia.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJia").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
        }

        if (labObj.intDates[1] == 1)
        {
            if (!gmeShapeTieQuanSmall.activeSelf)
            {
                gmeShapeTieQuanSmall.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuanS").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
            }
        }
        else if (gmeShapeTieQuanSmall.activeSelf)
        {
            gmeShapeTieQuanSmall.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuanS").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
        }

        if (labObj.intDates[2] == 1)
        {
            if (!gmeShapeTieQuanBig.activeSelf)
            {
                gmeShapeTieQuanBig.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuanB").isEnable = true;
                Lab3D.RemoveAllLinkeds();
                Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
            }
        }
        else if (gmeShapeTieQuanBig.activeSelf)
        {
            gmeShapeTieQuanBig.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            Lab3D.FindLinkByPropertyBylinkNameSW(labObj, "LinkByTieJiaTaiQuanB").isEnable = false;
            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.ForEach(labObjT => { Lab3D.UpdateLinkTos(labObjT); });
        }

        //夹子
        for (int i = 0; i < labObj.linkedBys.Count; i++)
        {
            // Only ShapeTieJia links set the JiaZi Z scale, chosen by the linked object's name
            // prefix. For example, a ShaoPing name gives 1.08, and ShuiPingGanCeng or TaiTong
            // gives 0.65. Unmatched names leave the scale as it was, and when there are several
            // such links the last one in linkedBys wins.
            if (labObj.linkedBys[i].linkType != "ShapeTieJia") { continue; }
            string linkName = Lab3D.FindLabObjectByGuid(labObj.linkedBys[i].linkByGuid).name;
            if (linkName.StartsWith("ShuiPingGanCeng"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.65f);
            }
            else if (linkName.StartsWith("FengSheng"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.75f);
            }
            else if (linkName.StartsWith("ShiGuan"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.95f);
            }
            else if (linkName.StartsWith("TaiTong"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.65f);
            }
            else if (linkName.StartsWith("QiuXing"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.85f);
            }
            else if (linkName.StartsWith("ShaoPing"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 1.08f);
            }
            else if (linkName.StartsWith("Coordinate3D"))
            {
                gmeJiaZi.transform.localScale = new Vector3(1, 1, 0.95f);
            }
        }

        // The markers are read before the link pass so this stand's link data is current. They are
        // read again after UpdateTransFormForLink and the Fix calls move the stand, so objects
        // linking to it see its final position for this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        //阴影
        if (gmeShapeTieJia.layer == LayerMask.NameToLayer("TouFaMing") || Lab3D.isAlwaysShowShadow)
        {
            // A shape's renderers cast shadows when that shape is on the TouFaMing layer or
            // isAlwaysShowShadow is set, and cast none otherwise. Only direct children are
            // visited, and children without a MeshRenderer are skipped.
            foreach (Transform ts in gmeShapeTieJia.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On; } }
        }
        else
        {
            foreach (Transform ts in gmeShapeTieJia.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; } }
        }
        if (gmeShapeTieQuanSmall.layer == LayerMask.NameToLayer("TouFaMing") || Lab3D.isAlwaysShowShadow)
        {
            foreach (Transform ts in gmeShapeTieQuanSmall.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On; } }
        }
        else
        {
            foreach (Transform ts in gmeShapeTieQuanSmall.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; } }
        }
        if (gmeShapeTieQuanBig.layer == LayerMask.NameToLayer("TouFaMing") || Lab3D.isAlwaysShowShadow)
        {
            foreach (Transform ts in gmeShapeTieQuanBig.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On; } }
        }
        else
        {
            foreach (Transform ts in gmeShapeTieQuanBig.transform)
            { MeshRenderer mrt = ts.gameObject.GetComponent<MeshRenderer>(); if (mrt != null) { mrt.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; } }
        }
    }

    /// <summary>
    /// Fills positions by index in the order Awake added the entries: 0 from LinkByTieJiaTaiCenter,
    /// 1 and 2 from the two ring markers, and 3 from LinkByTieJiaCenter. The list must hold at
    /// least four entries.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
        labObj.linkByPropertys[0].position= linkByCenter.transform.position;
        labObj.linkByPropertys[1].position = linkByTieJiaTaiQuanS.transform.position;
        labObj.linkByPropertys[2].position = linkByTieJiaTaiQuanB.transform.position;
        labObj.linkByPropertys[3].position = tieJiaLinkByCenter.transform.position;
    }
    /// <summary>
    /// Every link-to entry takes the stand's own world position.
    /// </summary>
    public void UpdateLinkToPropertys()
    {
        //更新变换
        foreach (Lab3D.LinkToProperty lpi in labObj.linkToPropertys)
        {
            lpi.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink()
    {
        // Does nothing on the TouFaMing layer while mouseState is 1, the same state in which
        // LateUpdate zeroes velocity.
        if (base.gameObject.layer == LayerMask.NameToLayer("TouFaMing") && Lab3D.mouseState == 1)
        { return; }
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            // A link of any other type makes the body kinematic and places the stand at that link
            // point plus its stored offset. When there are several such links, later entries
            // overwrite earlier placements.
            if (linkedTo.linkType != "LinkByPangZhuangCenter")
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
                continue;
            }
            // A LinkByPangZhuangCenter link only aligns Z with the linked object, and only when
            // the stand is on the TouFaMing layer or this is its only link.
            if (labObj.gmeObj.layer != LayerMask.NameToLayer("TouFaMing") && labObj.linkedTos.Count != 1)
            { continue; }
            GameObject gmeObjT = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
            labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x
                , labObj.gmeObj.transform.position.y
                , gmeObjT.transform.position.z);
        }
    }
}
