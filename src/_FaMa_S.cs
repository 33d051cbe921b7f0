/*
 * Registers the GameObject this script sits on as a lab object and then keeps it clamped and
 * snapped each frame. Awake picks one of five name prefixes, renames the object with a shared
 * counter, fills a LabObject with physics settings, position and velocity limits and two link-to
 * properties, and adds it to Lab3D.labObjs. Start restores the stored pose and rigidbody flags
 * before the first frame. Update switches between a held state (Mirror layer with Lab3D.mouseState
 * 1) and a free state. It then refreshes link positions, lets Lab3D recompute links and snaps the
 * object onto its partner. The labObj and gmeNieZi fields carry state from Awake into Start and
 * Update.
 */
using System;
using UnityEngine;

public class _FaMa_S : MonoBehaviour
{
    /// <summary>
    /// Created in Awake, which Unity runs before Start and Update, so both later methods can read
    /// it without a null check.
    /// </summary>
    LabObject labObj;
    /// <summary>
    /// Child whose name starts with the given prefix. It is shrunk and deactivated whenever the
    /// object is not held, and shown at unit scale while it is.
    /// </summary>
    public GameObject gmeNieZi;

    void Awake()
    {
        Lab3D.LinkToProperty linkToProperty;

        gmeNieZi = Lab3D.GetChildGameObjectStartsWith(gameObject, "炫彩LED控制箱");

        labObj = new LabObject();
        // The first matching substring wins. For example, "炫彩LED共阳透光板(Clone)" becomes
        // "炫彩LED共阳透光板7" when ObjNameNO is 7, and the counter then moves to 8. If no prefix
        // matches, the name, prefabName and type keep their defaults.
        if (gameObject.name.IndexOf("炫彩LED共阳透光板") != -1)
        {
            this.gameObject.name = "炫彩LED共阳透光板" + Lab3D.ObjNameNO++;
            labObj.prefabName = "炫彩LED共阳透光板重力";
            labObj.type = "炫彩LED共阳透光板";
        }
        else if (gameObject.name.IndexOf("全彩LED显示屏") != -1)
        {
            // This branch appends an extra character before the counter. The later
            // StartsWith("全彩LED显示屏") checks still match, because the new name begins with that
            // prefix.
            this.gameObject.name = "全彩LED显示屏正" + Lab3D.ObjNameNO++;
            labObj.prefabName = "互动屏幕全彩2X2X4重力";
            labObj.type = "全彩LED显示屏";
        }
        else if (gameObject.name.IndexOf("炫彩LED显示框架") != -1)
        {
            this.gameObject.name = "炫彩LED显示框架" + Lab3D.ObjNameNO++;
            labObj.prefabName = "炫彩LED显示框架重力";
            labObj.type = "炫彩LED显示框架";
        }
        else if (gameObject.name.IndexOf("炫彩LED黑罩") != -1)
        {
            this.gameObject.name = "炫彩LED黑罩" + Lab3D.ObjNameNO++;
            labObj.prefabName = "炫彩LED黑罩重力";
            labObj.type = "炫彩LED黑罩";
        }
        else if (gameObject.name.IndexOf("左摆") != -1)
        {
            this.gameObject.name = "左摆" + Lab3D.ObjNameNO++;
            labObj.prefabName = "灯箱2X2X4升降前端";
            labObj.type = "左摆";
        }

        // Snapshot of the spawn pose. Start writes these values back onto the transform.
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        labObj.parentName = string.Empty;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        // Needs a Rigidbody on the same GameObject, or reading mass throws a
        // NullReferenceException.
        labObj.mass = gameObject.GetComponent<Rigidbody>().mass;
        // Position type 2 is set on every axis and paired with the bounds below. Lab3D.FixPosition
        // decides how each type is applied.
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        //限制坐标范围
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.02f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.02f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.02f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.02f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        //限制角度
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        // Only Y gets type 2, paired with a y range of -10 to 0, which allows falling but never
        // rising. X and Z get type 1.
        labObj.limitVXType = 1;
        labObj.limitVYType = 2;
        labObj.limitVZType = 1;
        //限制速度
        labObj.limitMinVelocity = new Vector3(0, -10, 0);
        labObj.limitMaxVelocity = new Vector3(0, 0, 0);

        // The first link-to property is the same in every branch apart from linkType and
        // linkNameSW, which both equal the matched prefix. rangeMax is left at its default.
        linkToProperty = new Lab3D.LinkToProperty();
        if (labObj.name.StartsWith("炫彩LED共阳透光板"))
        {
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.rangeMin.x = 0;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.xRevType = 1;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkType = "炫彩LED共阳透光板";

            linkToProperty.linkNameSW = "炫彩LED共阳透光板";
        }
        else if (labObj.name.StartsWith("全彩LED显示屏"))
        {
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.rangeMin.x = 0;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.xRevType = 1;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkType = "全彩LED显示屏";

            linkToProperty.linkNameSW = "全彩LED显示屏";
        }
        else if (labObj.name.StartsWith("炫彩LED显示框架"))
        {
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.rangeMin.x = 0;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.xRevType = 1;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkType = "炫彩LED显示框架";

            linkToProperty.linkNameSW = "炫彩LED显示框架";
        }
        else if (labObj.name.StartsWith("炫彩LED黑罩"))
        {
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.rangeMin.x = 0;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.xRevType = 1;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkType = "炫彩LED黑罩";

            linkToProperty.linkNameSW = "炫彩LED黑罩";
        }
        else if (labObj.name.StartsWith("左摆"))
        {
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.rangeMin.x = 0;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.xRevType = 1;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkType = "左摆";

            linkToProperty.linkNameSW = "左摆";
        }
        // Added even when no prefix matched, in which case it holds only default values.
        labObj.linkToPropertys.Add(linkToProperty);

        // The second property shares linkType "炫彩LED" across all kinds. Only the symmetric x
        // half-width (0.0206, 0.023, 0.028, 0.028, 0.03) and z minimum (0.01, 0.01, 0, -0.01,
        // -0.01) differ, and xRevType is 2 here instead of 1.
        linkToProperty = new Lab3D.LinkToProperty();

        linkToProperty.linkType = "炫彩LED";

        linkToProperty.position = new Vector3(0, 0, 0);
        if (labObj.name.StartsWith("炫彩LED共阳透光板"))
        {
            linkToProperty.rangeMin.x = -0.0206f;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0.01f;
            linkToProperty.rangeMax.x = 0.0206f;
            linkToProperty.xRevType = 2;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkNameSW = "炫彩LED共阳透光板";
        }
        else if (labObj.name.StartsWith("全彩LED显示屏"))
        {
            linkToProperty.rangeMin.x = -0.023f;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0.01f;
            linkToProperty.rangeMax.x = 0.023f;
            linkToProperty.xRevType = 2;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkNameSW = "全彩LED显示屏";
        }
        else if (labObj.name.StartsWith("炫彩LED显示框架"))
        {
            linkToProperty.rangeMin.x = -0.028f;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = 0;
            linkToProperty.rangeMax.x = 0.028f;
            linkToProperty.xRevType = 2;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkNameSW = "炫彩LED显示框架";
        }
        else if (labObj.name.StartsWith("炫彩LED黑罩"))
        {
            linkToProperty.rangeMin.x = -0.028f;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = -0.01f;
            linkToProperty.rangeMax.x = 0.028f;
            linkToProperty.xRevType = 2;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkNameSW = "炫彩LED黑罩";
        }
        else if (labObj.name.StartsWith("左摆"))
        {
            linkToProperty.rangeMin.x = -0.03f;
            linkToProperty.rangeMin.y = 0;
            linkToProperty.rangeMin.z = -0.01f;
            linkToProperty.rangeMax.x = 0.03f;
            linkToProperty.xRevType = 2;
            linkToProperty.yRevType = 1;
            linkToProperty.zRevType = 1;

            linkToProperty.linkNameSW = "左摆";
        }
        labObj.linkToPropertys.Add(linkToProperty);

        if (labObj.name.StartsWith("炫彩LED共阳透光板"))
        {
            Lab3D.AddTCBoxA(labObj, "炫彩LED共阳透光板");
        }
        else if (labObj.name.StartsWith("全彩LED显示屏"))
        {
            Lab3D.AddTCBoxA(labObj, "全彩LED显示屏");
        }
        else if (labObj.name.StartsWith("炫彩LED显示框架"))
        {
            Lab3D.AddTCBoxA(labObj, "炫彩LED显示框架");
        }
        else if (labObj.name.StartsWith("炫彩LED黑罩"))
        {
            Lab3D.AddTCBoxA(labObj, "炫彩LED黑罩");
        }
        else if (labObj.name.StartsWith("左摆"))
        {
            Lab3D.AddTCBoxA(labObj, "左摆");
        }

        // Adds the object to the shared list only after both link properties and the AddTCBoxA
        // call are in place.
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start()
    {
        // The child is hidden by a near-zero scale as well as by deactivation, the same two steps
        // the free branch of Update repeats.
        gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
        gmeNieZi.SetActive(false);
        labObj.gmeObj.transform.position = labObj.position0;
        // Resets to identity first so that Rotate applies the stored Euler angles from a clean
        // start instead of adding them to the current rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        // Clamps the restored pose and velocity before the first Update runs.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    // Update is called once per frame
    void Update()
    {
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Held state. This same test makes UpdateTransFormForLink skip snapping.
        if (gameObject.layer == LayerMask.NameToLayer("Mirror") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // Gravity off, Sleep and zero velocity keep the rigidbody from moving on its own
                // while it is dragged.
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

                Vector3 position = gameObject.transform.position;
                // While held and linked to any of the five kinds, the object is lifted to y 0.045.
                // For example, y 0.03 becomes 0.045, and x and z stay unchanged.
                if (position.y < 0.045f)
                {
                    if (Lab3D.FindLinkedToByType(labObj, "炫彩LED共阳透光板") != null ||
                        Lab3D.FindLinkedToByType(labObj, "全彩LED显示屏") != null ||
                        Lab3D.FindLinkedToByType(labObj, "炫彩LED显示框架") != null ||
                        Lab3D.FindLinkedToByType(labObj, "炫彩LED黑罩") != null ||
                        Lab3D.FindLinkedToByType(labObj, "左摆") != null)
                    {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.045f, gameObject.transform.position.z);
                    }
                }
            }
            gmeNieZi.transform.localScale = new Vector3(1, 1, 1);
            gmeNieZi.SetActive(true);
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // Release restores gravity and keeps only vertical speed, so (0.2, -1, 0.1)
                // becomes (0, -1, 0). isKinematic is not reset here, so a snap from
                // UpdateTransFormForLink lasts until the object is held again.
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
            gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            gmeNieZi.SetActive(false);
        }

        // Order matters here. Link positions are refreshed before Lab3D.UpdateLinkTos reads them.
        // Snapping can then move the object, so it is clamped again and the positions are
        // refreshed once more to match the final pose.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    /// <summary>
    /// Empty, but called three times per frame and once in Start.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
        foreach (Lab3D.LinkToProperty labLinkToProperty in labObj.linkToPropertys)
        {
            // Each link-to property simply tracks the object's current world position. The
            // per-kind ranges set in Awake are not touched.
            labLinkToProperty.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink()
    {
        if (gameObject.layer == LayerMask.NameToLayer("Mirror") && Lab3D.mouseState == 1)
        {
            return;
        }

        // The first link of a type other than "灰岩电源" makes the body kinematic, places it at the
        // partner's link-by position plus the stored offset, and ends the loop. A "灰岩电源" link only
        // aligns z, and does so only when the object is on the Mirror layer or has exactly one
        // link.
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkType != "灰岩电源")
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
                break;
            }

            if (labObj.gmeObj.layer != LayerMask.NameToLayer("Mirror") && labObj.linkedTos.Count != 1)
            {
                continue;
            }

            // Looks up the partner through its guid, then copies only that partner's z and keeps
            // this object's own x and y.
            GameObject gme = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;

            labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gme.transform.position.z);
        }
    }
}
