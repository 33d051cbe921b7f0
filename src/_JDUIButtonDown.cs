/*
 * Flags a pointer press on this UI element through the static Lab3D.isMouseCtrlButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class _JDUIButtonDown : MonoBehaviour,IPointerDownHandler{

	public void OnPointerDown(PointerEventData eventData)
	{		
			Lab3D.isMouseCtrlButton = true;
	}
}
