/*
 * A click toggle on a button model. Each mouse-down on the object's collider flips IsOn and moves
 * the handle to the inspector-set on or off local position, rotation and scale. It also reports
 * the object's name and new state to the ElectricsDevice found in its parents. Awake applies the
 * starting IsOn state.
 */
using UnityEngine;

public class ElectricsDeviceAnNiu_S : MonoBehaviour {
    public bool IsOn;
    public Vector3 OnPosition;
    public Vector3 OnRotation;
    public Vector3 OnScale;

    public Vector3 OffPosition;
    public Vector3 OffRotation;
    public Vector3 OffScale;

	// Use this for initialization
	void Awake () {
        device = GetComponentInParent<ElectricsDevice>();

		if (device == null)
        {
            Debug.Log(transform.parent.name + "——" + name + "——");
        }

        // If there is no child named "SD_AN_NIU_S", the object's own transform is moved instead.
        handle = this.transform.Find("SD_AN_NIU_S");

        if(handle == null)
        {
            handle = this.transform;
        }

        UpdateAnNiuModel();
    }
	
    private  ElectricsDevice device;
    private Transform handle;

    private void OnMouseDown()
    {
        IsOn = !IsOn;

        UpdateAnNiuModel();

        if(device !=null)
        {
            // The device receives the GameObject name as the key for this button.
            device.TrunAnNiu(name, IsOn);
        }
    }

    private void UpdateAnNiuModel()
    {
        if (IsOn == true)
        {
            handle.localPosition = OnPosition;
            // The rotation vectors are Euler angles in degrees, applied in local space.
            handle.localRotation = Quaternion.Euler(OnRotation.x,OnRotation.y, OnRotation.z);
            handle.localScale = OnScale;
        }
        else
        {
            handle.localPosition = OffPosition;
            handle.localRotation =Quaternion.Euler(OffRotation.x, OffRotation.y, OffRotation.z);
            handle.localScale = OffScale;
        }
    }
}
