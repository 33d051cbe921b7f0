/*
 * A clickable part of a rotary knob steps the knob in its parent down or up one gear when it is
 * clicked, or when it is pointed at with the VR trigger. Awake finds the parent knob script and
 * makes sure a Rigidbody exists. Start then picks the direction from the object's name.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiuControl_S : MonoBehaviour
{
	public enum LowOrHighEnum
	{
		Low,
		High
	}

	public LowOrHighEnum LowOrHigh;

	private ElectricsDevice_DianZuXian_XuanNiu_S XuanNiuScript;

	/// <summary>
	/// This runs after Awake. An object named "1" steps down, one named "-1" steps up, and any
	/// other name keeps the Inspector value.
	/// </summary>
	private void Start()
	{
		if (base.transform.name == "1")
		{
			LowOrHigh = LowOrHighEnum.Low;
		}
		else if (base.transform.name == "-1")
		{
			LowOrHigh = LowOrHighEnum.High;
		}
	}

	private void Awake()
	{
		if (XuanNiuScript == null)
		{
			XuanNiuScript = base.GetComponentInParent<ElectricsDevice_DianZuXian_XuanNiu_S>();
		}
		if (XuanNiuScript == null)
		{
			Debug.Log(base.transform.parent.name + "设备的" + base.name + "没有找到选钮脚本，请检查他的父物体");
		}
		Rigidbody rigidbody = base.gameObject.GetComponent<Rigidbody>();
		if (rigidbody == null)
		{
			Debug.Log(base.transform.parent.name + "设备的" + base.name + "没有刚体组件，请配置他的刚体组件");
			// The added body is frozen on all axes and has no gravity, so physics never moves it.
			rigidbody = base.gameObject.AddComponent<Rigidbody>();
			rigidbody.mass = 1E-07f;
			rigidbody.isKinematic = false;
			rigidbody.useGravity = false;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
			rigidbody.interpolation = RigidbodyInterpolation.None;
			rigidbody.angularDrag = 0f;
			rigidbody.drag = 0f;
		}
		Collider collider = base.gameObject.GetComponent<Collider>();
		if (collider == null)
		{
			Debug.Log(base.transform.parent.name + "设备的" + base.name + "没有碰撞体，请配置他的碰撞体");
		}
	}

	private void OnMouseDown()
	{
		Debug.Log("点击物体过程中，移动了手柄");
		if (Lab3D.iShowModalLevel > 0)
		{
			return;
		}
		if (Lab3D.isMouseCtrlButton)
		{
			return;
		}
		// While this flag stays true, later clicks return early.
		Lab3D.isMouseCtrlButton = true;
		if (XuanNiuScript == null)
		{
			return;
		}
		if (LowOrHigh == LowOrHighEnum.Low)
		{
			XuanNiuScript.TrunLow();
		}
		else
		{
			XuanNiuScript.TrunHigh();
		}
	}

	private void Update()
	{
		if (CameraMain_S.IsVR)
		{
			// In VR, a trigger press on the object the pointer hits reuses the click path.
			if ((bool)ShowLine.ShotObj && ShowLine.TriggerPressedThisFrame && ShowLine.ShotObj == base.gameObject)
			{
				OnMouseDown();
			}
		}
	}
}
