/*
 * Registers a scene object carrying a spotlight as a lab object and keeps the spotlight's
 * brightness tied to the object's switch value. Awake builds a LabObject with the object's name,
 * menu, velocity limits and rigidbody settings, then adds it to Lab3D.labObjs and
 * ElectricsCommon.QiTa_GuangYuans. Start moves the object to height 0.2 and reapplies its saved
 * rotation and scale. Update sets the spotlight intensity every frame. While ShowLine.IsCreating
 * is true, Awake and Start only set IsVRCreating, and the first Update after creation ends runs
 * both of them once.
 */
using UnityEngine;
using UnityEngine.UI;

public class _QiTa_GuanYuan_S : MonoBehaviour
{
    private void Awake()
    {
        if (ShowLine.IsCreating)
        {
            this.IsVRCreating = true;
            return;
        }
        this.labObj = new LabObject();
        this.labObj.prefabName = "器材_光源-S";
        // The counter is post-incremented, so name takes the current value and showName subtracts
        // 1 to reuse it; with the counter at 5, both end in 5 and the counter becomes 6.
        this.labObj.name = "器材_光源-S_NO." + Lab3D.ObjNameNO++;
        this.labObj.showName = "器材_光源-S_" + (Lab3D.ObjNameNO - 1);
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
        // If a Rigidbody is present its mass, gravity and kinematic flags are copied; otherwise
        // the defaults are mass 1, no gravity and not kinematic.
        Rigidbody component = this.labObj.gmeObj.GetComponent<Rigidbody>();
        if (component != null)
        {
            this.labObj.isRigidbody = true;
            this.labObj.mass = component.mass;
            this.labObj.isUseGravity = component.useGravity;
            this.labObj.isKinematic = component.isKinematic;
        }
        else
        {
            this.labObj.isRigidbody = false;
            this.labObj.mass = 1f;
            this.labObj.isUseGravity = false;
            this.labObj.isKinematic = false;
        }
        Lab3D.labObjs.Add(this.labObj);
        ElectricsCommon.QiTa_GuangYuans.Add(base.gameObject);
    }

    private void Start()
    {
        if (ShowLine.IsCreating)
        {
            this.IsVRCreating = true;
            return;
        }
        // Only X and Z are kept from the placed position; the height is always reset to 0.2.
        this.labObj.gmeObj.transform.position = new Vector3(this.labObj.position0.x, 0.2f, this.labObj.position0.z);
        // Rotation is cleared before Rotate so the saved Euler angles are applied absolutely
        // instead of adding to the current rotation.
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
    }

    private void Update()
    {
        if (this.IsVRCreating)
        {
            if (ShowLine.IsCreating)
            {
                return;
            }
            // The flag is cleared before rerunning Awake, so the deferred setup runs only once;
            // Awake adds a new LabObject and advances the counter at that point.
            this.IsVRCreating = false;
            this.Awake();
            this.Start();
            return;
        }
        // Intensity scales linearly with fSwitch1: 1 gives 2.35 and 0 turns the light off.
        this.Spotlight.intensity = 2.35f * this.labObj.fSwitch1;
    }

    public Light Spotlight;

    private LabObject labObj;

    private bool IsVRCreating;
}
