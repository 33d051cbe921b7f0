/*
 * Turns a drag of a look-at marker into a lever handle's rotation and reports the handle's state
 * to a shared phy_zenvano_030 component. While the mouse is in the OneClick state and the marker
 * is on a named layer, the handle points away from the marker, is clamped to 90–150 degrees of
 * local z, and OpenOffCtrl runs each frame. On release the handle snaps to one end and OpenOffCtrl
 * runs once more. Which flags OpenOffCtrl sets depends on this object's name.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;

public class OpenOffCtrl030 : MonoBehaviour
{
	public bool IsHandleLookDrop;

	private GameObject LaGan;

	private GameObject Handle;

	public GameObject HandleLook;

	private GameObject HandleLookAwakePos;

	private phy_zenvano_030 _phy_zenvano_030;

	private void Start()
	{
		// Start must run before Update, because the three child objects and the scene-wide
		// component are looked up and cached here.
		LaGan = base.transform.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248322)).gameObject;
		Handle = LaGan.transform.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248346)).gameObject;
		HandleLookAwakePos = LaGan.transform.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248362)).gameObject;
		_phy_zenvano_030 = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248416)).GetComponent<phy_zenvano_030>();
	}

	private void Update()
	{
		if (Lab3D.mouseState == MouseState.OneClick)
		{
			if (HandleLook.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190436)))
			{
				Handle.transform.up = Handle.transform.position - HandleLook.transform.position;
				Vector3 localEulerAngles = Handle.transform.localEulerAngles;
				if (localEulerAngles.z > 150f)
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
				}
				Vector3 localEulerAngles2 = Handle.transform.localEulerAngles;
				if (localEulerAngles2.z < 90f)
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
				}
				IsHandleLookDrop = true;
				OpenOffCtrl();
			}
		}
		if (Lab3D.mouseState == MouseState.None)
		{
			if (IsHandleLookDrop)
			{
				Vector3 localEulerAngles3 = Handle.transform.localEulerAngles;
				// Snaps to the nearer end: a release at z = 130 goes to 150, and one at 110 goes
				// to 90.
				if (localEulerAngles3.z > 120f)
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
				}
				else
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
				}
				IsHandleLookDrop = false;
				OpenOffCtrl();
			}
			// In every idle frame the marker returns to its rest point, so the next drag starts
			// from there.
			HandleLook.transform.position = HandleLookAwakePos.transform.position;
		}
	}

	public void OpenOffCtrl()
	{
		if (base.transform.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248442))
		{
			if (!Instance030.instance.IsStart)
			{
				Instance030.instance.CheckIsStart();
			}
			Vector3 localEulerAngles = Handle.transform.localEulerAngles;
			// An angle of 98 degrees or less, near the 90 end, counts as on, so a handle at 150
			// reads as off.
			if (localEulerAngles.z <= 98f)
			{
				_phy_zenvano_030.Bool_IsOpen = true;
				_phy_zenvano_030.Bool_AddHotLXX = true;
				// BuZhouTwo keeps the static BuZhouEr step from running more than once.
				if (!_phy_zenvano_030.BuZhouTwo)
				{
					phy_zenvano_030.BuZhouEr();
					_phy_zenvano_030.BuZhouTwo = true;
				}
			}
			else
			{
				_phy_zenvano_030.Bool_IsOpen = false;
				_phy_zenvano_030.Bool_AddHotLXX = false;
			}
		}
		if (base.transform.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248466))
		{
			Vector3 localEulerAngles2 = Handle.transform.localEulerAngles;
			if (localEulerAngles2.z <= 98f)
			{
				_phy_zenvano_030.Bool_IsUpOrDown = true;
			}
			else
			{
				_phy_zenvano_030.Bool_IsUpOrDown = false;
				_phy_zenvano_030.OpenOffYYClose();
			}
		}
		if (base.transform.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(248486))
		{
			Vector3 localEulerAngles3 = Handle.transform.localEulerAngles;
			if (localEulerAngles3.z <= 98f)
			{
				_phy_zenvano_030.Bool_IsLeftOrRight = true;
			}
			else
			{
				_phy_zenvano_030.Bool_IsLeftOrRight = false;
				_phy_zenvano_030.OpenOffXXClose();
			}
		}
	}
}
