/*
 * Decides each call which lab object's pop-up menu to show, based on the mouse ray, the shared
 * Lab3D mouse state, the modal level and the selection flag. ShowPopMenu first records where the
 * mouse hit a player, then clears menus off the menu layer. It then tries a type-2 menu from root
 * players or their controllers, and falls back to a type-1 menu for any menu-layer object. In 3D
 * it projects a menu position through the L_E and L_UI cameras; in VR it hands off to
 * setPopMenuForVr. SetChildLayer separately pushes a layer down a tagged child subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.XR;
using Valve.VR;

using Object = UnityEngine.Object;

public partial class CameraMain_S : MonoBehaviour {

    [MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowPopMenu()
	{
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		LayerMask layerMask = 1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190562));
		LayerMask layerMask2 = 1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190594));
		// The ray hits every layer except the two named ones; for example, if they were layers 8
		// and 9, the masks are 256 and 512 and the result is ~768.
		LayerMask layerMask3 = ~(layerMask.value | layerMask2.value);
		int menuLayer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190436));

		RaycastHit hitInfo;
		if (Physics.Raycast(ray, out hitInfo, 100f, layerMask3))
		{
			foreach (GameObject player in Lab3D.Players)
			{
				if (player == null || hitInfo.transform != player.transform)
				{
					continue;
				}
				if (Lab3D.mouseState != 1 && Lab3D.mouseState != 2)
				{
					continue;
				}
				// hitoffset is only updated on a button press, so later projections reuse the last
				// click's offset from the player's origin.
				if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
				{
					Vector3 point = hitInfo.point;
					hitoffset = point - player.transform.position;
				}
			}
		}

		bool menuShown = false;
		// Only for mouse states 1 and 2, menus of objects that have left the menu layer are marked
		// hidden before any menu is shown again.
		if (Lab3D.mouseState == 1 || Lab3D.mouseState == 2)
		{
			foreach (LabObject labObject in Lab3D.labObjs)
			{
				if (labObject.labMenu == null)
				{
					continue;
				}
				if (labObject.gmeObj.layer != menuLayer)
				{
					labObject.labMenu.isShowing = false;
				}
			}
		}

		// Mouse states 2 and 3 prefer a type-2 menu. State 1 skips this block and can only reach
		// the type-1 fallback below.
		if ((Lab3D.mouseState == 2 || Lab3D.mouseState == 3) && Lab3D.iShowModalLevel == 0 && Lab3D.isMouseSelected)
		{
			foreach (GameObject player in Lab3D.Players)
			{
				// Only root players qualify here; child players are reached through the
				// PlayerControllers loop instead.
				if (player == null || player.layer != menuLayer || player.transform.parent != null)
				{
					continue;
				}
				LabObject labObject = Lab3D.FindLabObjectByGameObject(player);
				if (labObject == null || labObject.labMenu == null || !labObject.isMenuEnable)
				{
					continue;
				}
				menuShown = true;
				// Switching show type forces isShowing false so the next check re-registers the
				// object as Lab3D.menuLabObject.
				if (labObject.labMenu.iShowType != 2)
				{
					labObject.labMenu.iShowType = 2;
					labObject.labMenu.isShowing = false;
				}
				if (!labObject.labMenu.isShowing)
				{
					Lab3D.menuLabObject = labObject;
					labObject.labMenu.isShowing = true;
				}
				if (Is3D)
				{
					// The target is the object's origin plus the click offset plus 0.03 units
					// along world X. Its screen x and y are shifted by the world-space gap between
					// the L_E and L_UI cameras, then converted back through the L_UI camera at the
					// original depth.
					Vector3 screenPoint = L_E.WorldToScreenPoint(labObject.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0f, 0f));
					Vector3 vectorToCamera = L_E.transform.position - L_UI.transform.position;
					Vector3 vectorToScreenPoint = screenPoint - vectorToCamera;
					Vector3 positionOfButtonInWorld = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(vectorToScreenPoint.x, vectorToScreenPoint.y, screenPoint.z));
				}
			}

			if (!menuShown)
			{
				foreach (GameObject controller in Lab3D.PlayerControllers)
				{
					if (controller.layer != menuLayer)
					{
						continue;
					}
					// A controller's menu belongs to the lab object of its root, found through
					// GetRootGameObjectFormChild.
					GameObject root = Lab3D.GetRootGameObjectFormChild(controller, 1);
					LabObject labObject = Lab3D.FindLabObjectByGameObject(root);
					if (labObject == null || labObject.labMenu == null || !labObject.isMenuEnable)
					{
						continue;
					}
					menuShown = true;
					if (labObject.labMenu.iShowType != 2)
					{
						labObject.labMenu.iShowType = 2;
						labObject.labMenu.isShowing = false;
					}
					if (!labObject.labMenu.isShowing)
					{
						Lab3D.menuLabObject = labObject;
						labObject.labMenu.isShowing = true;
					}
					if (Is3D)
					{
						Vector3 screenPoint = L_E.WorldToScreenPoint(labObject.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0f, 0f));
						Vector3 vectorToCamera = L_E.transform.position - L_UI.transform.position;
						Vector3 vectorToScreenPoint = screenPoint - vectorToCamera;
						Vector3 positionOfButtonInWorld = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(vectorToScreenPoint.x, vectorToScreenPoint.y, screenPoint.z));
					}
				}
			}
		}

		// The type-1 fallback runs only when no type-2 menu was shown and no modal is open with
		// the mouse selected.
		if (menuShown)
		{
			return;
		}
		if (Lab3D.iShowModalLevel != 0 || !Lab3D.isMouseSelected)
		{
			return;
		}

		// This loop neither breaks nor sets menuShown, so every matching object is shown, and
		// menuLabObject ends as the last one found.
		foreach (LabObject labObject in Lab3D.labObjs)
		{
			if (labObject.gmeObj == null || labObject.gmeObj.layer != menuLayer)
			{
				continue;
			}
			if (labObject.labMenu == null || !labObject.isMenuEnable)
			{
				continue;
			}
			if (labObject.labMenu.iShowType != 1)
			{
				labObject.labMenu.iShowType = 1;
				labObject.labMenu.isShowing = false;
			}
			if (!labObject.labMenu.isShowing)
			{
				Lab3D.menuLabObject = labObject;
				labObject.labMenu.isShowing = true;
			}
			if (Is3D)
			{
				Vector3 screenPoint = L_E.WorldToScreenPoint(labObject.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0f, 0f));
				Vector3 vectorToCamera = L_E.transform.position - L_UI.transform.position;
				Vector3 vectorToScreenPoint = screenPoint - vectorToCamera;
				Vector3 positionOfButtonInWorld = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(vectorToScreenPoint.x, vectorToScreenPoint.y, screenPoint.z));
			}
			else if (IsVR)
			{
				setPopMenuForVr(labObject.gmeObj, hitoffset);
			}
		}
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setPopMenuForVr(GameObject gmeObj, Vector3 hitoffset)
	{
		// Mirrors the 3D projection with gmeCameraMain and Cl_CavMainCamer, using a 0.02 X nudge
		// instead of 0.03.
		Vector3 screenPoint = gmeCameraMain.GetComponent<Camera>().WorldToScreenPoint(gmeObj.transform.position + hitoffset + new Vector3(0.02f, 0f, 0f));
		Vector3 vectorToCamera = gmeCameraMain.transform.position - Cl_CavMainCamer.transform.position;
		Vector3 vectorToScreenPoint = screenPoint - vectorToCamera;
		Vector3 vectorTowardsScreenPointOfXY = new Vector3(vectorToScreenPoint.x, vectorToScreenPoint.y, screenPoint.z); /* we change positoin of Xand Y of popupmenu in screen but keep z same as Screenpoint*/
		Vector3 positionOfButtonInWorld = Cl_CavMainCamer.GetComponent<Camera>().ScreenToWorldPoint(vectorTowardsScreenPointOfXY);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetChildLayer(GameObject tmpGmeObj, string layerName)
	{
		IEnumerator enumerator = tmpGmeObj.transform.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Transform child = (Transform)enumerator.Current;
				// Only children tagged "RecvLayer" are relaid and recursed into. An untagged child
				// stops the walk for its whole subtree.
				if (!(child.gameObject.tag == "RecvLayer"))
				{
					continue;
				}
				child.gameObject.layer = LayerMask.NameToLayer(layerName);
				SetChildLayer(child.gameObject, layerName);
			}
		}
		finally
		{
			IDisposable disposable;
			// The Transform enumerator is disposed only if it implements IDisposable, matching
			// what foreach does.
			if ((disposable = (enumerator as IDisposable)) != null)
			{
				disposable.Dispose();
			}
		}
	}
}
