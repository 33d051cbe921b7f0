/*
 * Turns this object into a lab matchbox that registers itself as a LabObject and spawns a new
 * match whenever the current one asks for a copy. Awake stores the starting transform, physics
 * flags and desk limits, and caches the first match child, its hidden template and its scale.
 * Start restores that transform and runs one manual Update. Each Update sets the Rigidbody for the
 * drag state, refreshes the link data, follows linked objects and runs the shared position and
 * velocity fixes. When the tracked match's isCopy flag is set, a clone of the template at the Dot
 * child becomes the new tracked match.
 */
using UnityEngine;

public partial class huochaihe095 : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    private GameObject GmeHuoChai;
    private GameObject Dot;
    private GameObject HuoChaiObj;

    private huochai095 _huoChai095;

    // Declarations the script uses and no file held: the first match's place and size.
    private Vector3 oldPos;
    private Vector3 vecLocalScale;

    // Use this for initialization
    private void Awake()
    {
        gmeObjMain = gameObject;
        // The counter is read and then incremented, so if it reads 5 this object becomes
        // HuoChaiHe5 and the next reader gets 6.
        gmeObjMain.name = "HuoChaiHe" + Lab3D.ObjNameNO++;
        labObj       = new LabObject();
        labObj.gmeObj          = gmeObjMain;
        labObj.name            = gmeObjMain.name;
        labObj.parentName      = "";
        labObj.type            = "破碎与恢复三件套";
        labObj.position0       = transform.position;
        labObj.eulerAngles0    = transform.eulerAngles;
        labObj.scale0          = transform.localScale;
        labObj.isCastShadows   = true;
        labObj.isSeparateXZ    = true;
        labObj.isRigidbody     = false;
        labObj.isUseGravity    = false;
        labObj.isKinematic     = false;
        labObj.mass            = 0;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z);

        //huoChai
        GmeHuoChai = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuoChai").gameObject;
        oldPos = GmeHuoChai.transform.position;
        HuoChaiObj = transform.Find("HuoChaiYiBeiCopy").gameObject;
        // The first match's scale is kept so that every later clone takes this scale rather than
        // the template's.
        vecLocalScale = GmeHuoChai.transform.localScale;
        _huoChai095   = GmeHuoChai.GetComponent<huochai095>();
    }

    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Rotation is reset before Rotate so the result equals the saved euler angles instead of
        // adding to whatever rotation is already there.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // Dot must be found before the manual Update call below, because the spawn branch places
        // clones at its position.
        Dot = Lab3D.GetChildGameObjectStartsWith(gameObject, "Dot");
        // Calling Update here applies the drag, link and fix logic at once instead of waiting for
        // the first frame.
        Update();
    }

    void Update()
    {
        // While the object is on the desk-limits layer and mouseState is 1, the body is held
        // still: gravity is off, the body sleeps and its velocity is zero.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Lab_DeskLimits") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0); //防止穿透物体
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                // Only vertical motion survives here, so a velocity of (2, -3, 1) becomes (0, -3,
                // 0).
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Link data is refreshed again after the fix calls so that the stored positions match
        // where the object ends up this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        if (_huoChai095.isCopy)
        {
            // The flag is cleared first, so each request spawns exactly one clone.
            _huoChai095.isCopy = false;
            GmeHuoChai = Instantiate(HuoChaiObj, Dot.transform.position, Quaternion.identity);
            GmeHuoChai.SetActive(true);
            GmeHuoChai.transform.parent = transform;
            GmeHuoChai.transform.name = "HuoChai";
            GmeHuoChai.layer = LayerMask.NameToLayer("NoPacksForRay");
            // Local scale is set after parenting, which makes it relative to this object's
            // transform.
            GmeHuoChai.transform.localScale = vecLocalScale;
            // Rebinding to the clone's component means later frames watch the new match's flag.
            _huoChai095 = GmeHuoChai.GetComponent<huochai095>();

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
        foreach (Lab3D.LinkToProperty tmp in labObj.linkToPropertys)
        {
            // Each entry receives the current world position. An empty list leaves nothing to
            // update.
            tmp.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink()
    {
        GameObject tmpGo = null;

        if (gmeObjMain.layer == LayerMask.NameToLayer("Lab_DeskLimits"))
        {
            // Linked objects are not followed while the object is being dragged on the desk layer.
            if (Lab3D.mouseState == 1)
                return;
        }
        foreach (Lab3D.LinkedTo tmp in labObj.linkedTos)
        {

            if (tmp.linkType == "AbilityAssocited")
            {
                if (labObj.gmeObj.layer == LayerMask.NameToLayer("Lab_DeskLimits") || (labObj.linkedTos.Count == 1))
                {
                    if (Lab3D.FindLabObjectByGuid(tmp.guid) != null)
                    {
                        tmpGo = Lab3D.FindLabObjectByGuid(tmp.guid).gmeObj;
                        // Only z is taken from the linked object, so a position of (1,2,3) linked
                        // to (5,6,7) becomes (1,2,7).
                        labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, tmpGo.transform.position.z);
                    }
                }
            }
            else
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                // Other link types snap to the linked property's position plus the stored offset
                // and make the body kinematic so that physics doesn't move it away.
                this.labObj.gmeObj.transform.position = tmp.linkByProperty.position + tmp.relativePosition;
                labObj.gmeObj.transform.position = this.labObj.gmeObj.transform.position;
            }
        }
    }
}
