/*
 * A clickable part of a knob device that, when clicked, or pointed at in VR while the trigger is
 * pressed, tells the parent knob script to turn high or low. Awake makes sure a fully frozen,
 * gravity-free rigidbody exists and finds the parent script. Start picks the side from the
 * object's name.
 */
using UnityEngine;

public class ElectricsDeviceXuanNiuControl_S : MonoBehaviour 
{
	public enum LowOrHighEnum
	{
		Low,
		High
	}

	public LowOrHighEnum LowOrHigh;

	// Use this for initialization
	void Start ()
	{
		// Names other than exactly "Low" or "High" keep the value set in the inspector.
		if(transform.name == "Low")
		{
			LowOrHigh = LowOrHighEnum.Low;
		}
		if(transform.name == "High")
		{
			LowOrHigh = LowOrHighEnum.High;
		}
	}

	private ElectricsDeviceXuanNiu_S XuanNiuScript;
	private void Awake()
	{
		// Settings are applied only to a newly added rigidbody; an existing one is left as it is.
		Rigidbody rig = gameObject.GetComponent<Rigidbody>();
		if(rig == null)
		{
			rig = gameObject.AddComponent<Rigidbody>();

			Debug.Log(transform.parent.name + "/" + name + "：添加刚体");
			Debug.Log(transform.parent.name + "/" + name + "：设置刚体属性");

			rig.isKinematic = false;
			rig.useGravity = false;

			rig.drag = 0; 
			rig.angularDrag = 0;
			rig.mass = 0.0000001f;

			rig.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | 
					  RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

			rig.collisionDetectionMode = CollisionDetectionMode.Discrete;//碰撞检测模式（静止不移动的物体应该是Discrete）
			rig.interpolation = RigidbodyInterpolation.None;
		}

		Collider col = gameObject.GetComponent<Collider>();
		if(col == null)
		{
			Debug.Log(transform.parent.name + "/" + name + "：添加碰撞盒");
		}

		if(XuanNiuScript == null)
		{
			// Searches this object first, then its ancestors; cached so later clicks skip the
			// lookup.
			XuanNiuScript = this.GetComponentInParent<ElectricsDeviceXuanNiu_S>();
		}
	}

	void OnMouseDown()
	{
		//禁用时不执行
		if(!enabled)return;
		Debug.Log("OnMouseDown");
		// With no knob script above, the click does nothing.
		if(XuanNiuScript == null)
			return;
		if(LowOrHigh == LowOrHighEnum.High)
		{
			XuanNiuScript.TrunHigh();
		}
		else
		{
			XuanNiuScript.TrunLow();
		}
	}

	void Update ()
	{
		// In VR the pointed object gets the same handling as a mouse click on the frame the
		// trigger is pressed.
		if (CameraMain_S.IsVR && ShowLine.ShotObj && ShowLine.ShotObj == this.gameObject)
		{
			if (ShowLine.TriggerPressedThisFrame)
			{
				OnMouseDown();
			}
		}
	}
}
