/*
 * Drives a geared handle. Awake finds the parent ElectricsDevice and the Handle child, makes sure
 * GearAngle has at least one entry, and forces Gear into its range before posing the handle.
 * TrunLow and TrunHigh step one gear at a time, are gated by the shared Lab3D input flags, and
 * report each change to the device. SetGear jumps straight to a gear without notifying the device.
 * UpdateGearModel turns the gear index into a rotation about the chosen local axis.
 */
using UnityEngine;

/// <summary>
/// 选挡式拉闸
/// </summary>
public class ElectricsDeviceXuanNiu_S : MonoBehaviour
{
    public RotateAxisEnum RotateAxis = RotateAxisEnum.Y;
    public float[] GearAngle;
    public int Gear = 0;

    private ElectricsDevice device;
    private Transform handle;

    void Awake()
    {
        device = gameObject.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + "--" + name);
        }
        // Without a Handle child, the component's own transform is rotated instead.
        handle = transform.Find("Handle");

        if (handle == null)
        {
            handle = transform;
        }

        if (GearAngle == null || GearAngle.Length <= 0)
        {
            GearAngle = new float[] { 0 };
        }

        if (Gear < 0)
        {
            Gear = 0;
        }

        if (Gear >= GearAngle.Length)
        {
            Gear = GearAngle.Length - 1;
        }

        UpdateGearModel();
    }

    public void SetGear(int gear)
    {
        // Out-of-range gears are ignored silently, and this path never notifies the device.
        if (gear < 0 || gear > GearAngle.Length - 1)
        {
            return;
        }

        Gear = gear;
        UpdateGearModel();
    }

    public bool TrunLow()
    {
        if (Lab3D.iShowModalLevel > 0)
        {
            return false;
        }

        if (Lab3D.isMouseCtrlButton)
        {
            return false;
        }

        // The flag is claimed before the end-of-range check, so a press at the lowest gear still
        // consumes the mouse input while returning false.
        Lab3D.isMouseCtrlButton = true;

        if (Gear == 0)
        {
            return false;
        }

        Gear--;
        UpdateGearModel();

        if (device != null)
        {
            // The boolean tells the device which way the step went: true here for lowering, false
            // in TrunHigh.
            device.TrunXuanNiu(name, Gear, true);
        }

        return true;
    }

    public bool TrunHigh()
    {
        if (Lab3D.iShowModalLevel > 0)
        {
            return false;
        }

        if (Lab3D.isMouseCtrlButton)
        {
            return false;
        }

        Lab3D.isMouseCtrlButton = true;

        // With GearAngle {0, 45, 90}, the top gear is index 2, so a call made there returns false
        // and leaves the pose unchanged.
        if (Gear >= (GearAngle.Length - 1))
        {
            return false;
        }

        Gear++;
        UpdateGearModel();

        if (device != null)
        {
            device.TrunXuanNiu(name, Gear, false);
        }

        return true;
    }

    private void UpdateGearModel()
    {
        if (handle == null)
        {
            return;
        }

        // Only the selected axis takes the gear angle, and the other two keep the values read from
        // the current local rotation.
        var angles = handle.localRotation.eulerAngles;
        var x = (RotateAxis == RotateAxisEnum.X) ? GearAngle[Gear] : angles.x;
        var y = (RotateAxis == RotateAxisEnum.Y) ? GearAngle[Gear] : angles.y;
        var z = (RotateAxis == RotateAxisEnum.Z) ? GearAngle[Gear] : angles.z;

        handle.localRotation = Quaternion.Euler(x, y, z);
    }

    public enum RotateAxisEnum
    {
        X,
        Y,
        Z
    }
}
