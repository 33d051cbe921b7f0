/*
 * Holds a rotary knob's gear index and rotates its handle model to the angle listed for that gear.
 * Awake finds the owning device and the handle, then makes the angle array and index usable.
 * TrunLow and TrunHigh step the gear with wrap-around and report each change to the device, while
 * SetGear only moves the model.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiu_S : MonoBehaviour
{
	public enum RotateAxisEnum
	{
		X,
		Y,
		Z
	}

	public RotateAxisEnum RotateAxis;

	public float[] GearAngle;

	public int Gear;

	private ElectricsDevice device;

	private Transform handle;

	private void Awake()
	{
		if (device == null)
		{
			device = base.transform.GetComponentInParent<ElectricsDevice>();
		}
		if (device == null)
		{
			Debug.Log(base.transform.parent.name + "设备没有" + base.name + "选钮配置，请默认配置1个挡位");
		}
		if (handle == null)
		{
			handle = base.transform.Find("model02");
		}
		if (handle == null)
		{
			handle = base.transform;
		}
		// A missing or empty array becomes a single gear at angle 0. Gear is then clamped to 0, so
		// every later GearAngle[Gear] lookup is in range.
		if (GearAngle == null || GearAngle.Length == 0)
		{
			GearAngle = new float[1];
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

	/// <summary>
	/// Out-of-range values are ignored, and the device is not told about the change.
	/// </summary>
	public void SetGear(int a)
	{
		if (a >= 0 && a < GearAngle.Length)
		{
			Gear = a;
			UpdateGearModel();
		}
	}

	public bool TrunLow()
	{
		if (Gear == -1)
		{
			return false;
		}
		Gear--;
		// Stepping below gear 0 wraps to the last gear.
		if (Gear == -1)
		{
			Gear = GearAngle.Length - 1;
		}
		UpdateGearModel();
		if (device != null)
		{
			device.TrunXuanNiu(base.name, Gear, isLow: true);
		}
		return true;
	}

	public bool TrunHigh()
	{
		if (Gear >= GearAngle.Length)
		{
			return false;
		}
		// With three gears, gear 2 steps to 3 and then wraps to 0.
		Gear++;
		if (Gear >= GearAngle.Length)
		{
			Gear = 0;
		}
		UpdateGearModel();
		if (device != null)
		{
			device.TrunXuanNiu(base.name, Gear, isLow: false);
		}
		return true;
	}

	private void UpdateGearModel()
	{
		if (handle == null)
		{
			return;
		}
		Quaternion localRotation = handle.localRotation;
		// Components not on the rotate axis are taken from the current Euler angles.
		float x = ((RotateAxis != RotateAxisEnum.X) ? localRotation.eulerAngles.x : GearAngle[Gear]);
		float y = ((RotateAxis != RotateAxisEnum.Y) ? localRotation.eulerAngles.y : GearAngle[Gear]);
		float z = ((RotateAxis != RotateAxisEnum.Z) ? localRotation.eulerAngles.z : GearAngle[Gear]);
		handle.localRotation = Quaternion.Euler(x, y, z);
	}
}
