/*
 * Registers a scene object that has a spotlight and two emissive meshes as a lab object, and ties
 * their brightness to the switch value fSwitch1. Awake builds a LabObject with name, menu,
 * velocity limits and rigidbody settings, then adds it to Lab3D.labObjs and
 * ElectricsCommon.QiTa_ReYuans. Start places the object at ground height, applies the light and
 * material values for the current fSwitch1 and records that value in oldSwitch1. Update reapplies
 * the same values only when fSwitch1 has moved away from oldSwitch1. While ShowLine.IsCreating is
 * true, setup is deferred through IsVRCreating until the first Update after creation ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class _QiTa_ReYuan_S : MonoBehaviour
{
    private void Awake()
    {
        if (ShowLine.IsCreating)
        {
            this.IsVRCreating = true;
            return;
        }
        this.labObj = new LabObject();
        this.labObj.prefabName = "器材_热源-S";
        // Post-increment: name uses the current counter and showName subtracts 1 to show the same
        // number.
        this.labObj.name = "器材_热源-S_NO." + Lab3D.ObjNameNO++;
        this.labObj.showName = "器材_热源-S_" + (Lab3D.ObjNameNO - 1);
        this.labObj.gmeObj = base.gameObject;
        base.gameObject.name = this.labObj.name;
        this.labObj.isCastShadows = true;
        this.labObj.isMenuEnable = true;
        this.labObj.limitVXType = 1;
        this.labObj.limitVYType = 2;
        this.labObj.limitVZType = 1;
        this.labObj.limitMaxVelocity = new Vector3(0f, 0f, 0f);
        this.labObj.limitMinVelocity = new Vector3(0f, -10f, 0f);
        this.labObj.fSwitch1 = 1f;
        this.labObj.parentName = string.Empty;
        this.labObj.settingDialogName = "STSelfSettingDialog";
        this.labObj.position0 = base.transform.position;
        this.labObj.eulerAngles0 = base.transform.eulerAngles;
        this.labObj.scale0 = base.transform.localScale;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.iCount = 1;
        this.labObj.labMenu.strMenu = new string[1];
        this.labObj.labMenu.strMenu[0] = "属性";
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.iMenuState = new int[1];
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.isSeparateXZ = true;
        // Without a Rigidbody the object is recorded with mass 1, no gravity and not kinematic.
        Rigidbody body = this.labObj.gmeObj.GetComponent<Rigidbody>();
        if (body != null)
        {
            this.labObj.isRigidbody = true;
            this.labObj.mass = body.mass;
            this.labObj.isUseGravity = body.useGravity;
            this.labObj.isKinematic = body.isKinematic;
        }
        else
        {
            this.labObj.isRigidbody = false;
            this.labObj.mass = 1f;
            this.labObj.isUseGravity = false;
            this.labObj.isKinematic = false;
        }
        Lab3D.labObjs.Add(this.labObj);
        ElectricsCommon.QiTa_ReYuans.Add(base.gameObject);
    }

    private void Start()
    {
        float grey;
        if (ShowLine.IsCreating)
        {
            this.IsVRCreating = true;
            return;
        }
        // Height is forced to 0; only X and Z of the placed position are kept.
        this.labObj.gmeObj.transform.position = new Vector3(this.labObj.position0.x, 0f, this.labObj.position0.z);
        // Clearing rotation first makes the saved Euler angles absolute rather than cumulative.
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
        this.Spotlight.intensity = 4.5f * this.labObj.fSwitch1;
        // For fSwitch1 between 0 and 1 this is at most 0.5, so the clamp below leaves grey at
        // exactly 0.5. For example, 1 gives 0, which is raised to 0.5. Grey only rises above 0.5
        // when fSwitch1 is negative.
        grey = 0.5f * (1f - this.labObj.fSwitch1);
        if (grey < 0.5f)
        {
            grey = 0.5f;
        }
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(grey, grey, grey);
        // Emission scales linearly with the switch value; at fSwitch1 0.5 it is about (0.5, 0.129,
        // 0.129), and at 0 it is black.
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1));
        // At fSwitch1 0.5 this emission is about (0.325, 0.093, 0.093).
        this.gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.65f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1));
        // Recording the applied value lets Update skip the material and light work until fSwitch1
        // changes.
        this.oldSwitch1 = this.labObj.fSwitch1;
    }

    private void Update()
    {
        float grey;
        if (this.IsVRCreating)
        {
            if (ShowLine.IsCreating)
            {
                return;
            }
            this.IsVRCreating = false;
            // Awake runs before Start because Start reads labObj, which Awake creates.
            this.Awake();
            this.Start();
            return;
        }
        // Changes of 0.001 or less are ignored and oldSwitch1 is not updated, so several small
        // steps build up until their total passes the threshold.
        if (Mathf.Abs(this.oldSwitch1 - this.labObj.fSwitch1) > 0.001f)
        {
            this.oldSwitch1 = this.labObj.fSwitch1;
            // Reapplies the same intensity, grey clamp and emission formulas used in Start, so the
            // visuals match whichever path set them.
            this.Spotlight.intensity = 4.5f * this.labObj.fSwitch1;
            grey = 0.5f * (1f - this.labObj.fSwitch1);
            if (grey < 0.5f)
            {
                grey = 0.5f;
            }
            this.gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(grey, grey, grey);
            this.gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1));
            this.gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.65f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1));
        }
    }

    public Light Spotlight;

    public GameObject gmeDianReSi;

    public GameObject gmeFanSheJing;

    private LabObject labObj;

    private float oldSwitch1;

    private bool IsVRCreating;
}
