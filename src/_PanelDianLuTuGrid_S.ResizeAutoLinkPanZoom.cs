/*
 * Keeps the grid panel and its labObjDianLuTu content sized, positioned and redrawn, and handles
 * pan, zoom and automatic wiring. LateUpdate compares screen size, panel size and body size with
 * cached values, rescaling, resizing or calling ReFreshGrid and ReFreshDianLuTu only when one
 * changed, and otherwise consuming pending refresh flags. The drag and zoom handlers write centre
 * and pixel scale into labObjDianLuTu, which LateUpdate and the refresh calls then read.
 * AutoLinkElecObj adds a wire between enabled JXZ points of two elements that nearly coincide,
 * unless such a wire already exists.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
	#region LateUpdate
	void LateUpdate()
	{
		float fWidth;
		Rect recWidth;
		float fHeight;
		Rect recHeight;
		float fxPos;
		recWidth = base.gameObject.GetComponent<RectTransform>().rect;
		fWidth = recWidth.width;
		recHeight = base.gameObject.GetComponent<RectTransform>().rect;
		fHeight = recHeight.height;
		// When the left scroll view is shown, the body is shifted right and narrowed by 96 to
		// leave room for it.
		if (gmeScrollView_Left.activeSelf)
		{
			fxPos = 96f;
		}
		else
		{
			fxPos = 0f;
		}

		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			base.gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
		}

		// Example: client width 800 with the left view active gives a body 704 wide anchored at x
		// = 96.
		if (fFormWidth != fWidth || fFormHeight != fHeight)
		{
			fFormWidth = fWidth;
			fFormHeight = fHeight;
			base.gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
			gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width - fxPos, gmePanelClient.GetComponent<RectTransform>().rect.height);
			gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fxPos, 0f);
		}

		labObjDianLuTu.anchoredPosition = base.gameObject.GetComponent<RectTransform>().anchoredPosition;
		gmePanelGrid.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY);

		// A body size change forces a full refresh in mode 1 and leaves the pending flags set, so
		// they are consumed on a later frame with a stable size.
		if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
		{
			oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
			oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
			labObjDianLuTu.fWidth = base.gameObject.GetComponent<RectTransform>().rect.width;
			labObjDianLuTu.fHeight = base.gameObject.GetComponent<RectTransform>().rect.height;
			labObjDianLuTu.fCenterX = centerX;
			labObjDianLuTu.fCenterY = centerY;
			ReFreshGrid(1);
			ReFreshDianLuTu(1);
		}
		else if (isNeedReFreshDianLuTu0)
		{
			// Flag 0 wins over flag 1; after either refresh both flags are cleared, so one refresh
			// per frame at most.
			ReFreshDianLuTu(0);
			isNeedReFreshDianLuTu0 = false;
			isNeedReFreshDianLuTu1 = false;
		}
		else if (isNeedReFreshDianLuTu1)
		{
			ReFreshDianLuTu(1);
			isNeedReFreshDianLuTu0 = false;
			isNeedReFreshDianLuTu1 = false;
		}

		SetgmeContentDLTSize();
	}

	#endregion

	#region 自动链接元件
	public void AutoLinkElecObj(bool isRefresh_Self)
	{
		bool bJXZ = false;
		// Each unordered pair is visited once because iElec1 starts after iElec0, so an element is
		// never linked to itself.
		for (int iElec0 = 0; iElec0 < labObjDianLuTu.elecObjs.Count; ++iElec0)
		{
			LabObjectDianLuTu.ElecObject eo0 = labObjDianLuTu.elecObjs[iElec0];
			for (int iElec1 = iElec0 + 1; iElec1 < labObjDianLuTu.elecObjs.Count; ++iElec1)
			{
				LabObjectDianLuTu.ElecObject eo1 = labObjDianLuTu.elecObjs[iElec1];
				for (int iPoint0 = 0; iPoint0 < eo0.iJXZCount; ++iPoint0)
				{
					if (eo0.vctJXZ_Enable[iPoint0])
					{
						for (int iPoint1 = 0; iPoint1 < eo1.iJXZCount; ++iPoint1)
						{
							if (eo1.vctJXZ_Enable[iPoint1])
							{
								// Tolerance is per axis: points at (1.0, 2.0) and (1.2, 2.25)
								// match, but (1.0, 2.0) and (1.0, 2.3) do not.
								if (Mathf.Abs((eo0.position.x + eo0.vctJXZ_Position[iPoint0].x) - (eo1.position.x + eo1.vctJXZ_Position[iPoint1].x)) < 0.3f &&
									Mathf.Abs((eo0.position.y + eo0.vctJXZ_Position[iPoint0].y) - (eo1.position.y + eo1.vctJXZ_Position[iPoint1].y)) < 0.3f)
								{
									bool bLinked = false;
									// An existing wire counts in either direction, so a point pair
									// is never wired twice.
									for (int iwo = 0; iwo < labObjDianLuTu.wireObjs.Count; iwo++)
									{
										if (labObjDianLuTu.wireObjs[iwo].JXZ_From_ElecObj == eo0 && labObjDianLuTu.wireObjs[iwo].JXZ_To_ElecObj == eo1 &&
											labObjDianLuTu.wireObjs[iwo].JXZ_From_Index == iPoint0 && labObjDianLuTu.wireObjs[iwo].JXZ_To_Index == iPoint1)
										{
											bLinked = true;
											break;
										}
										if (labObjDianLuTu.wireObjs[iwo].JXZ_To_ElecObj == eo0 && labObjDianLuTu.wireObjs[iwo].JXZ_From_ElecObj == eo1 &&
											labObjDianLuTu.wireObjs[iwo].JXZ_To_Index == iPoint0 && labObjDianLuTu.wireObjs[iwo].JXZ_From_Index == iPoint1)
										{
											bLinked = true;
											break;
										}
									}

									if (!bLinked)
									{
										LabObjectDianLuTu.WireObject wo = new LabObjectDianLuTu.WireObject();
										wo.JXZ_From_ElecObj = eo0;
										wo.str_From_guid = eo0.guid;
										wo.JXZ_From_Index = iPoint0;
										wo.JXZ_To_ElecObj = eo1;
										wo.str_To_guid = eo1.guid;
										wo.JXZ_To_Index = iPoint1;
										labObjDianLuTu.wireObjs.Add(wo);

										// Without isRefresh_Self the new wires are added but not
										// redrawn here.
										if (isRefresh_Self)
										{
											bJXZ = true;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		// Redraws once after all pairs are checked instead of after each added wire.
		if (bJXZ)
		{
			ReFreshDianLuTu(0);
		}
	}
	#endregion

	#region OnCoordinatePanelDown
	public void OnCoordinatePanelDown()
	{
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = base.gameObject;
		// Stores the offset between centre and cursor in unscaled units. Example: centerX 100,
		// mouse x 300, lossyScale 2 gives relativeX -50; dragging to x 400 then gives centerX 150.
		relativeX = centerX - Input.mousePosition.x / base.transform.lossyScale.x;
		relativeY = centerY - Input.mousePosition.y / base.transform.lossyScale.y;
	}
	#endregion

	#region OnCoordinatePanelDrag
	public void OnCoordinatePanelDrag()
	{
		centerX = Input.mousePosition.x / base.transform.lossyScale.x + relativeX;
		centerY = Input.mousePosition.y / base.transform.lossyScale.y + relativeY;
		labObjDianLuTu.fCenterX = centerX;
		labObjDianLuTu.fCenterY = centerY;
		ReFreshGrid(1);
		ReFreshDianLuTu(1);
	}
	#endregion

	#region OnZoomIn
	public void OnZoomIn()
	{
		// Both zoom handlers hide gmePanelDLT, show the client panel and close both menus around
		// the redraw.
		gmePanelDLT.SetActive(false);
		gmePanelClient.SetActive(true);
		// Zooming in then out gives 1.1 × 0.9 = 0.99, so the pixel scale does not return exactly
		// to its start.
		labObjDianLuTu.fScalePixel *= 1.1f;
		ReFreshGrid(1);
		ReFreshDianLuTu(1);
		gmePanelMenu.SetActive(false);
		gmePanelMenuWire.SetActive(false);
	}
	#endregion

	#region OnZoomOut
	public void OnZoomOut()
	{
		gmePanelDLT.SetActive(false);
		gmePanelClient.SetActive(true);
		labObjDianLuTu.fScalePixel *= 0.9f;
		ReFreshGrid(1);
		ReFreshDianLuTu(1);
		gmePanelMenu.SetActive(false);
		gmePanelMenuWire.SetActive(false);
	}
	#endregion
}
