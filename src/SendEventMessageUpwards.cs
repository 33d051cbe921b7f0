/*
 * Forwards mouse press, release and drag on this object to ancestors as messages, passing the
 * object's name. In VR the pointer trigger replays press and release, and while held the object's
 * position is written into the root wire's AcrossPts.
 */
using UnityEngine;

public class SendEventMessageUpwards : MonoBehaviour 
{
	public GameObject SteamHand;
	private GameObject objrot;
	private GameObject objpar;

	// Use this for initialization
	void Start () 
	{
		objrot = transform.root.gameObject;
		objpar = transform.parent.gameObject;
	}

	private void Update()
	{
		if (CameraMain_S.IsVR && ShowLine.ShotObj && ShowLine.ShotObj == this.gameObject)
		{
			if (ShowLine.TriggerPressedThisFrame)
			{
				OnMouseDown ();

			} else if (ShowLine.UseObj == this.gameObject)
			{
				objrot.GetComponent<_Wire_S> ().isSelected = true;
				// The object name must parse as an int within AcrossPts' range, or this throws.
				objrot.GetComponent<_Wire_S> ().AcrossPts [int.Parse (this.name)] = this.gameObject.transform.position;

			} else if (ShowLine.TriggerReleasedThisFrame)
			{
				OnMouseUp ();
			}
		}
	}

	void OnMouseOver() 
	{
	}
	
	void OnMouseEnter() 
	{
	}
	
	void OnMouseExit() 
	{
	}

	void OnMouseDown() 
	{
		SendEventMessage("OnMyMouseDown");
	}
	
	void OnMouseUp()
	{
		SendEventMessage("OnMyMouseUp");
	}

	void OnMouseDrag()
	{
		SendEventMessage("OnMyMouseDrag");
	}

	/// <summary>
	/// 接收自身事件 发往父控件
	/// </summary>
	private void SendEventMessage(string func)
	{
		// For example "OnMyMouseDown" is sent as "OnMyMouseDown_" with this name as argument; no
		// error if no ancestor handles it.
		SendMessageUpwards(func + "_", name,SendMessageOptions.DontRequireReceiver);
	}
}
