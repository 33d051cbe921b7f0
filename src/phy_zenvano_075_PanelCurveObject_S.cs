/*
 * Records values from a simulation into a UI chart and plots them as dots and line segments over a
 * grid whose origin and scale are draggable. A LabObjectCurve created in Awake holds the shared
 * state (curves, samples, origin, scale, colours, legend position) and stays registered in
 * Lab3D.labObjs until OnDestroy. While recording, Update appends one sample per curve whose source
 * type is "计算" and draws only the newest piece. A resize or a legend toggle triggers the four
 * ReFresh methods, which destroy children by name prefix and instantiate templates again. Buttons
 * move the record state and a start-time offset that keeps paused spans out of sample times.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[Serializable()]
public class phy_zenvano_075_PanelCurveObject_S : MonoBehaviour
{
	public GameObject gmePanelBody;
	public GameObject gmePanelX;
	public GameObject gmePanelY;
	public GameObject gmePanelXCross;
	public GameObject gmePanelYCross;
	public GameObject gmePanelXSub;
	public GameObject gmePanelYSub;
	public GameObject gmePanelXSubDot;
	public GameObject gmePanelYSubDot;
	public Text textX;
	public Text textY;
	public Text textXNumber;
	public Text textYNumber;
	public GameObject gmePixelScaleX;
	public GameObject gmePixelScaleY;
	public GameObject gmeToggleIsShow;
	public GameObject gmePanelBaseLine;
	public GameObject gmePanelBaseDot;
	public GameObject gmeButtonRecord;
	public GameObject gmeButtonPause;
	public Text		  textButtonPause;
	public GameObject gmeButtonStop;
	public GameObject gmeButtonSetting;
	
	/// <summary>
	/// Origin of the plotted data in the body's anchored units. A data value maps to value *
	/// fScalePixel / fScale + center on each axis. With fScalePixelX 50, fScaleX 1 and centerX
	/// -100, a value of 2 lands at 0.
	/// </summary>
	[HideInInspector] public float centerX;
	[HideInInspector] public float centerY;
	/// <summary>
	/// Set by the pointer-down handlers, both divided by lossyScale. For origin dragging they hold
	/// the centre minus the mouse position. For scale dragging they hold the mouse position itself.
	/// </summary>
	[HideInInspector] public float relativeX;
	[HideInInspector] public float relativeY;
	
	/// <summary>
	/// Pixel scale at the moment a scale drag started. The drag adds the mouse travel to this
	/// value, not to the live one.
	/// </summary>
	float fOldScalePixelX;
	float fOldScalePixelY;
	/// <summary>
	/// Last seen size of gmePanelBody. Update compares it with the live rect to detect a resize,
	/// and the grid and legend use it as the panel size.
	/// </summary>
	float oldWidth;
	float oldHeight;
	
	public LabObjectCurve labObjCurve;
	
	/// <summary>
	/// A sample is taken only once more than fStepTimeForRecord real seconds have passed since
	/// fOldTime. fStartRecordTime is the Time.time origin of the recording and is shifted forward
	/// by each pause. fPauseRecordTime is when the current pause began.
	/// </summary>
	float fStepTimeForRecord;
	float fOldTime;
	float fRecordTime;
	float fStartRecordTime;
	float fPauseRecordTime;
	
	/// <summary>
	/// Carries a redraw request from the toggle callback to the next Update.
	/// </summary>
	bool isToggleChanged;
	bool isDraging;
		
	void Awake()
	{
		// Builds the shared data object from the panel's current rect and registers it, so other
		// code can reach it through Lab3D.labObjs.
		labObjCurve = new LabObjectCurve();
		
		labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
		labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
		labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

		labObjCurve.gmeObj = gameObject;

		gameObject.name = "Panel Curve";

		Lab3D.labObjs.Add(labObjCurve);
	}
	
	public void Start()
	{
		// Applies the name, origin and position held in labObjCurve back onto the panel, so
		// anything written into labObjCurve between Awake and Start takes effect here. Recording
		// always begins stopped.
		oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
		oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

		labObjCurve.iRecordState = LabProgram._RECORD_STATE.STOPED;

		centerX = labObjCurve.fCenterX;
		centerY = labObjCurve.fCenterY;
		
		labObjCurve.gmeObj.name = labObjCurve.name;
		
		base.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

		// Builds all visuals once, in the same order as a manual refresh.
		OnButtonRefreshClick();
	}

	void Update()
	{	
		labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

		// Keeps the X axis at the origin's height and the Y axis at its horizontal position every
		// frame. Dragging the origin therefore only needs to update centerX and centerY.
		gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
		gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

		// Sampling is throttled on real time (unaffected by timeScale) to at most one sample per
		// fStepTimeForRecord. The sample time itself comes from Time.time minus the start offset.
		if(labObjCurve.iRecordState == LabProgram._RECORD_STATE.RECODING && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
		{
			fOldTime = Time.realtimeSinceStartup;
			// Sample time is game time since the start offset. After a pause the offset has been
			// moved forward, so the paused span is not counted.
			fRecordTime = Time.time - fStartRecordTime;

			// -------------------------------------------------------------------
			// n -> last y, m -> last x, o -> new x, p -> new y
			// -------------------------------------------------------------------

			GameObject newDot;
			float r, s;

			for(int i = 0; i < labObjCurve.curves.Count; ++i)
			{
				// Only curves whose strDataSourceType is "计算" are sampled; the rest keep whatever
				// data they already hold.
				if(labObjCurve.curves[i].strDataSourceType != "计算") continue;

				LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();

				// For the X value, the literal "时间" reads startTime from phy_zenvano_075.instance.
				// Any other name is looked up with LabProgram.NameToIndex: -1 gives 0, otherwise
				// the stored strValue string is parsed with float.Parse, which throws on text that
				// is not a number in the current culture.
				if(labObjCurve.curves[i].strNameX == "时间")
				{
					data.fDataX = phy_zenvano_075.instance.startTime;
				}
				else
				{
					int index = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);

					if(index == -1) data.fDataX = 0.0f;
					else data.fDataX = float.Parse(LabProgram.BLs[index].strValue);
				}

				// For the Y value, "时间" gives the elapsed record time. Any other name takes the
				// ball's height minus 0.25, scaled by 100, so a height of 1.25 records 100.
				if(labObjCurve.curves[i].strNameY == "时间") data.fDataY = fRecordTime;
				else data.fDataY = (phy_zenvano_075.instance.ball.position.y - 0.25f) * 100;

				data.fTime = fRecordTime;

				labObjCurve.curves[i].curveDatas.Add(data);

				// The first sample of a curve has no predecessor to join, so when dots are enabled
				// it gets a lone dot here. The Count check below then skips line drawing for it.
				if(labObjCurve.curves[i].curveDatas.Count == 1 && labObjCurve.curves[i].strDrawType.Contains("红点") && labObjCurve.curves[i].isShow)
				{
					float x = labObjCurve.curves[i].curveDatas[0].fDataX;
					float y = labObjCurve.curves[i].curveDatas[0].fDataY;

					x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
					y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

					newDot = Instantiate(gmePanelBaseDot);
					newDot.SetActive(true);
					// Dots and lines carry the "base " prefix so the refresh methods can find and
					// destroy them later.
					newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + 0;
					newDot.transform.SetParent(gmePanelBody.transform);
					newDot.transform.localScale = new Vector3(1, 1, 1);
					newDot.transform.localRotation = Quaternion.identity;
					newDot.transform.Rotate(0, 0, 45);
					
					newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

					newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
					// Resets local z to 0 after parenting so the dot sits in the body's plane.
					newDot.transform.localPosition = new Vector3(newDot.transform.localPosition.x, newDot.transform.localPosition.y, 0);
				}

				if(labObjCurve.curves[i].curveDatas.Count <= 1) continue;

				// m, n are the previous point and o, p the new one, both converted to body
				// coordinates with the same mapping used everywhere else.
				int l = labObjCurve.curves[i].curveDatas.Count;
				float m, n, o, p;

				m = labObjCurve.curves[i].curveDatas[l-2].fDataX;
				n = labObjCurve.curves[i].curveDatas[l-2].fDataY;

				o = labObjCurve.curves[i].curveDatas[l-1].fDataX;
				p = labObjCurve.curves[i].curveDatas[l-1].fDataY;

				m = m * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				n = n * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				o = o * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				p = p * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

				// Coordinates are measured from the body centre, so the visible range is ±r/2
				// horizontally and ±s/2 vertically.
				r = gmePanelBody.GetComponent<RectTransform>().rect.width;
				s = gmePanelBody.GetComponent<RectTransform>().rect.height;

				// A segment is skipped only when both ends lie beyond the same edge. With a width
				// of 400, m = -250 and o = -210 are both below -200, so nothing is drawn. A
				// segment that crosses an edge is still drawn whole.
				if(m < -r/2 && o < -r/2) continue;
				if(m > r/2 && o > r/2) continue;
				if(n < -s/2 && p < -s/2) continue;
				if(n > s/2 && p > s/2) continue;

				// Only the new point gets a dot; the previous one got its dot when it was the
				// newest, unless that sample was skipped as off-panel.
				if(labObjCurve.curves[i].strDrawType.Contains("红点") && labObjCurve.curves[i].isShow)
				{
					newDot = Instantiate(gmePanelBaseDot);
					newDot.SetActive(true);
					newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + 0;
					newDot.transform.SetParent(gmePanelBody.transform);
					newDot.transform.localScale = new Vector3(1, 1, 1);
					newDot.transform.localRotation = Quaternion.identity;
					newDot.transform.Rotate(0, 0, 45);
					
					newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;	
					
					newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(o, p);
					newDot.transform.localPosition = new Vector3(newDot.transform.localPosition.x, newDot.transform.localPosition.y, 0);
				}

				if(labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
				{
					newDot = Instantiate(gmePanelBaseLine);
					newDot.SetActive(true);
					newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + l;
					newDot.transform.SetParent(gmePanelBody.transform);
					newDot.transform.localScale = new Vector3(1, 1, 1);

					// The line template is stretched to the segment length, rotated to its angle
					// and anchored at the midpoint. For d = 30, e = 40 the length f is 50.
					// XYToRad's result is converted from radians to degrees for Rotate.
					float d = o - m;
					float e = p - n;
					float f = Mathf.Sqrt(d * d + e * e);
					float g = Math3D.XYToRad(d, e);

					// Thickness is fixed at 1.3 units; only the length follows the segment.
					newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(f, 1.3f);
					newDot.transform.localRotation = Quaternion.identity;
					newDot.transform.Rotate(0, 0, g * 180 / Mathf.PI);
					
					newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					
					newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2((o + m)/2, (p + n)/2);
					newDot.transform.localPosition = new Vector3(newDot.transform.localPosition.x, newDot.transform.localPosition.y, 0);
				}
			}
		}

		// A resize updates the stored sizes and the data object's size and centre, then redraws
		// everything. When there is no resize, a pending toggle change causes the same redraw.
		if(this.oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || this.oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
		{
			oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
			oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

			// labObjCurve's size is taken from the outer panel's rect. The change test and the
			// grid use gmePanelBody's rect instead.
			labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
			labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

			labObjCurve.fCenterX = centerX;
			labObjCurve.fCenterY = centerY;

			ReFreshGrid();
			ReFreshCurveList();
			ReFreshCurveTable();
			ReFreshCurveBL();
		}
		else if(isToggleChanged)
		{
			// Running the redraw here keeps it out of the toggle callback, since ReFreshCurveList
			// destroys and recreates those same toggles.
			ReFreshGrid();
			ReFreshCurveList();
			ReFreshCurveTable();
			ReFreshCurveBL();

			isToggleChanged = false;
		}
	}
	
	/// <summary>
	/// Marks the press as a UI control interaction in Lab3D and stores the offset between origin
	/// and pointer, so a drag moves the origin by the pointer's travel instead of snapping it under
	/// the cursor. Dividing by lossyScale turns screen pixels into the panel's own units.
	/// </summary>
	public void OnCoordinatePanelDown()
	{
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = base.gameObject;

		relativeX = centerX - Input.mousePosition.x / base.transform.lossyScale.x;
		relativeY = centerY - Input.mousePosition.y / base.transform.lossyScale.y;
	}
	
	public void OnCoordinatePanelDrag()
	{
		isDraging = true;

		// With the origin at 0 and the pointer pressed at 100, relativeX is -100; dragging to 130
		// sets centerX to 30. Only the grid and curves are redrawn here, not the legend.
		labObjCurve.fCenterX = centerX = Input.mousePosition.x / base.transform.lossyScale.x + relativeX;
		labObjCurve.fCenterY = centerY = Input.mousePosition.y / base.transform.lossyScale.y + relativeY;

		ReFreshGrid();
		ReFreshCurveBL();
	} 
	
	/// <summary>
	/// Stores the scale and pointer position at press time; the drag adds the horizontal pointer
	/// travel to that scale.
	/// </summary>
	public void OnScalePixelXPanelDown()
	{
		Lab3D.gmePanelControlDown = base.gameObject;
		Lab3D.isMouseCtrlButton = true;
		
		fOldScalePixelX = labObjCurve.fScalePixelX;
		relativeX = Input.mousePosition.x / base.transform.lossyScale.x;
	}
	
	public void OnScalePixelXPanelDrag()
	{
		// Starting at 50, dragging 20 units right gives 70, while dragging 60 left gives -10,
		// which is raised to 10. This keeps the spacing that ReFreshGrid divides by and steps with
		// at 10 or more.
		labObjCurve.fScalePixelX = fOldScalePixelX + (Input.mousePosition.x / base.transform.lossyScale.x - relativeX);
		if(labObjCurve.fScalePixelX < 10) labObjCurve.fScalePixelX = 10;

		ReFreshGrid();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}
	
	public void OnScalePixelYPanelDown()
	{
		Lab3D.gmePanelControlDown = base.gameObject;
		Lab3D.isMouseCtrlButton = true;
		
		fOldScalePixelY = labObjCurve.fScalePixelY;
		relativeY = Input.mousePosition.y / base.transform.lossyScale.y;
	}
	
	public void OnScalePixelYPanelDrag()
	{
		// Same as the X handler, on the vertical axis.
		labObjCurve.fScalePixelY = fOldScalePixelY + (Input.mousePosition.y / base.transform.lossyScale.y - relativeY);
		if(labObjCurve.fScalePixelY < 10) labObjCurve.fScalePixelY = 10;
		
		ReFreshGrid();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}
	
	/// <summary>
	/// Only registers the press with Lab3D; the state change itself arrives through
	/// OnIsShowToggleChanged.
	/// </summary>
	public void OnToggleDown()
	{
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = base.gameObject;
	}

    public void OnIsShowToggleChanged()
    {
		// Copies toggle states into curves by order: the j-th child whose name starts with "列表
		// 线对象" sets curves[j].isShow. This matches while the toggles are the ones ReFreshCurveList
		// created in curve order.
		int	  j = 0;
		foreach (Transform newTrans in gmePanelBody.transform)
		{
			if(!newTrans.gameObject.name.StartsWith("列表 线对象")) continue;
			labObjCurve.curves[j++].isShow = newTrans.gameObject.GetComponent<Toggle>().isOn;
		}

		isToggleChanged = true;
    }
	
	void ReFreshCurveTable()
	{
		GameObject newDot;

		float x, y;

		// DestroyImmediate removes the child at once and shifts later children down, so i is
		// stepped back to examine the same index again. The first pass removes names starting with
		// "base ", the second anything starting with "base".
		for(int i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("base" + " ")) continue;
			DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
			
			i--;
		}

		for(int i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("base")) continue;
			DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
			
			i--;
		}

		// Places one dot per sample of each shown "计算" curve.
		for(int i = 0; i < labObjCurve.curves.Count; ++i)
		{
			if(labObjCurve.curves[i].strDataSourceType != "计算") continue;
			if(labObjCurve.curves[i].isShow == false) continue;

			for(int j = 0; j < labObjCurve.curves[i].curveDatas.Count; ++j)
			{
				x = labObjCurve.curves[i].curveDatas[j].fDataX;
				y = labObjCurve.curves[i].curveDatas[j].fDataY;

				newDot = Instantiate(gmePanelBaseDot);

				// The sign test uses the raw sample values, before mapping: a negative x or y
				// gives an inactive dot.
				if(x < 0 || y < 0) newDot.SetActive(false);
				else newDot.SetActive(true);

				x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				
				newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + j;
				newDot.transform.SetParent(gmePanelBody.transform);
				newDot.transform.localScale = new Vector3(1, 1, 1);
				newDot.transform.Rotate(0, 0, 45);
				
				newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
			}
		}
	}
	
	/// <summary>
	/// Redraws every plotted dot and line from the stored samples. It removes all "base " children,
	/// then walks each shown "计算" curve whose axis names are both set. oldX/oldY carry the previous
	/// mapped point so each line joins consecutive samples; seeding them with the first sample
	/// means the j = 0 pass draws no line.
	/// </summary>
	void ReFreshCurveBL()
	{
		float l, r, s, m, x, y;
		float oldX, oldY;
		
		// l/r and s/m are the left/right and bottom/top edges of the body in centre-based
		// coordinates. A 400 by 300 body gives -200, 200, -150, 150.
		l = -(1f * gmePanelBody.GetComponent<RectTransform>().rect.width / 2	);
		r = -l;
		
		s = -(1f * gmePanelBody.GetComponent<RectTransform>().rect.height / 2);
		m = -s;

		GameObject newDot;
		float d, e, f, g;
		
		for(int i = 0; i < gmePanelBody.transform.childCount; i++)
		{			
			if(gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("base" + " "))
			{
				DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
				i--;
			}
		}

		for(int i = 0; i < labObjCurve.curves.Count; ++i)
		{
			if(labObjCurve.curves[i].isShow == false) continue;
			if(labObjCurve.curves[i].strDataSourceType != "计算") continue;
			if(labObjCurve.curves[i].strNameX == "") continue;
			if(labObjCurve.curves[i].strNameY == "") continue;

			oldX = oldY = 0;
			x = y = 0;

			if(labObjCurve.curves[i].curveDatas.Count > 0)
			{
				oldX = labObjCurve.curves[i].curveDatas[0].fDataX;
				oldY = labObjCurve.curves[i].curveDatas[0].fDataY;

				oldX = oldX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				oldY = oldY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
			}

			for(int j = 0; j < labObjCurve.curves[i].curveDatas.Count; ++j)
			{
				x = labObjCurve.curves[i].curveDatas[j].fDataX;
				y = labObjCurve.curves[i].curveDatas[j].fDataY;

	            x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
	            y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

				// Dots are placed before the edge test, so a sample outside the body still gets
				// one.
				if(labObjCurve.curves[i].strDrawType.Contains("红点"))
				{
					newDot = Instantiate(gmePanelBaseDot);
					newDot.SetActive(true);
					newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + j;
					newDot.transform.SetParent(gmePanelBody.transform);
					newDot.transform.localScale = new Vector3(1, 1, 1);
					newDot.transform.Rotate(0, 0, 45);

					newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					
					newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
				}
				
				// Skips the line when both endpoints are past the same edge, but still advances
				// oldX/oldY so the next segment starts from this sample.
				if((oldX < l && x < l) || (oldX > r && x > r) || (oldY < s && y < s) || (oldY > m && y > m))
				{
					oldX = x;
					oldY = y;
					continue;
				}

				if(j > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
				{
					newDot = Instantiate(gmePanelBaseLine);
					newDot.SetActive(true);
					newDot.name = "base" + " " + labObjCurve.curves[i].strShowName + "." + j;
					newDot.transform.SetParent(gmePanelBody.transform);
					newDot.transform.localScale = new Vector3(1, 1, 1);
					
					d = x - oldX;
					e = y - oldY;
					f = Mathf.Sqrt(d * d + e * e);
					g = Math3D.XYToRad(d, e);

					// As in Update, the template is rotated to the segment direction, stretched
					// between the two points and anchored at their midpoint.
					newDot.transform.rotation = Quaternion.identity;
					newDot.transform.Rotate(0, 0, g * 180 / Mathf.PI);

					newDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

					newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(f, 1.3f);
					newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + oldX)/2, (y + oldY)/2);
				}

				oldX = x;
				oldY = y;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the legend. It removes all toggles named with the "列表 线对象" prefix, then creates one
	/// toggle per curve from gmeToggleIsShow, labelled and coloured like the curve and set to its
	/// isShow. strShowWhere picks the corner; any value other than the four handled literals leaves
	/// the legend empty.
	/// </summary>
	void ReFreshCurveList()
	{
		int i, index;
		
		GameObject newToggle;

		float oldWidthListObjOne, oldWidthListObjTwo;
		
		for(i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("列表 线对象")) continue;

			DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
			i--;
		}

		if(labObjCurve.strShowWhere == "左上")
		{
			for(i = 0; i < labObjCurve.curves.Count; ++i)
			{
				newToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				newToggle.SetActive(true);
				newToggle.name = "列表 线对象" + labObjCurve.curves[i].strShowName;
				
				newToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				newToggle.transform.localScale = gmeToggleIsShow.transform.localScale;

				// Left column, with rows 15 units apart going down from -10: curve 2 sits at y =
				// -40.
				newToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - i * 15);
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				newToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			}
		}
		else if(labObjCurve.strShowWhere == "右上")
		{
			// Right-aligned corners need the widest label first. Toggles are therefore created at
			// x = 4 and moved in a second pass once the largest preferredWidth is known.
			oldWidthListObjOne = 0;

			for(i = 0; i < labObjCurve.curves.Count; ++i)
			{
				newToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				newToggle.SetActive(true);
				newToggle.name = "列表 线对象" + labObjCurve.curves[i].strShowName;
				
				newToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				newToggle.transform.localScale = gmeToggleIsShow.transform.localScale;

				newToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				newToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

				oldWidthListObjTwo = Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().preferredWidth;
					
				if(oldWidthListObjTwo > oldWidthListObjOne)
					oldWidthListObjOne = oldWidthListObjTwo;
			}

			for(i = 0, index = 0; i < gmePanelBody.transform.childCount; i++)
			{
				if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("列表 线对象")) continue;
				
				// x = oldWidth - widest * 0.6 * 1.2 - 20; with oldWidth 300 and a widest label of
				// 100 the column starts at 208. The 0.6 matches the scale applied to child 1, the
				// label whose Text is resized below.
				gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - oldWidthListObjOne * 0.6f * 1.2f - 20, -10 - index * 15);
				gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
				gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;

				index++;
			}
		}
		else if(labObjCurve.strShowWhere == "左下")
		{
			for(i = 0; i < labObjCurve.curves.Count; ++i)
			{
				newToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				newToggle.SetActive(true);
				newToggle.name = "列表 线对象" + labObjCurve.curves[i].strShowName;
				
				newToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				newToggle.transform.localScale = gmeToggleIsShow.transform.localScale;

				// Rows go upward from the bottom edge at -oldHeight + 10 + i * 15, so with a
				// height of 200 the first curve is at -190.
				newToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + i * 15);
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				newToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			}
		}
		else if(labObjCurve.strShowWhere == "右下")
		{
			oldWidthListObjOne = 0;

			for(i = 0; i < labObjCurve.curves.Count; ++i)
			{
				newToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				newToggle.SetActive(true);
				newToggle.name = "列表 线对象" + labObjCurve.curves[i].strShowName;
				
				newToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
				newToggle.transform.localScale = gmeToggleIsShow.transform.localScale;

				newToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				newToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

				oldWidthListObjTwo = Lab3D.GetChildGameObjectByName(newToggle, "Text").GetComponent<Text>().preferredWidth;
					
				if(oldWidthListObjTwo > oldWidthListObjOne)
					oldWidthListObjOne = oldWidthListObjTwo;
			}

			for(i = 0, index = 0; i < gmePanelBody.transform.childCount; i++)
			{
				if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("列表 线对象")) continue;
				
				// Same right alignment as the top-right case, with an 18-unit margin and bottom-up
				// rows. Label scale and font size are left as instantiated.
				gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - oldWidthListObjOne * 0.6f * 1.2f - 18, -oldHeight + 10 + index * 15);

				index++;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds axes, grid lines, tick dots and number labels from the origin and scales, with
	/// colours and axis titles taken from labObjCurve. The two scale handles sit one major step
	/// from the origin on each axis, which is why no tick dot is made at index 1.
	/// </summary>
	void ReFreshGrid()
	{
		int i, cX, cY;
		
		float w, h;
		bool isFirst;

		GameObject newDot;

		gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;

		textX.color = labObjCurve.colFront;
		textX.text = labObjCurve.strX;

		gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
		gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
		gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;

		textY.color = labObjCurve.colFront;
		textY.text = labObjCurve.strY;
	
		gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
		gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);
		
		// Clears the previous grid by name prefix under gmePanelX and gmePanelY, stepping i back
		// after each DestroyImmediate because the following children shift down.
		for(i = 0; i < gmePanelX.transform.childCount; i++) {
			if(!gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("Y的分格线") && !gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("Y的细网格点"))
			{
				continue;
			}

			DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
			
			i--;
		}
		for(i = 0; i < gmePanelY.transform.childCount; i++) {
			if(!gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("Y的对应坐标位值"))
			{
				continue;
			}

			DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
			
			i--;
		}
		for(i = 0; i < gmePanelY.transform.childCount; i++) {
			if(!gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("X的分格线") && !gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("X的细网格点"))
			{
				continue;
			}

			DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
			
			i--;
		}
		for(i = 0; i < gmePanelX.transform.childCount; i++) {
			if(!gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("X的对应坐标位值"))
			{
				continue;
			}

			DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
			
			i--;
		}

		w = oldWidth;
		h = oldHeight;
		
		// cY starts at the first major horizontal line, truncated toward zero from the bottom
		// edge's offset. With h = 200, centerY = 0 and fScalePixelY = 50 this gives -100 / 50 =
		// -2. The loop runs while 100 + 50 * cY <= 200, so cY goes from -2 to 2.
		cY = (int)((-centerY - h / 2) / labObjCurve.fScalePixelY);
		isFirst = true;

		for(; h / 2 + centerY + labObjCurve.fScalePixelY * cY <= h; cY++)
		{
			// On the first index only, nine minor lines are also drawn below the line. They cover
			// the band down to the bottom edge, which the upward minor lines of later indices
			// never reach.
			if(isFirst)
			{
				isFirst = false;

				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						newDot.name = "Y的分格线" + cY;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelXSub.transform.parent);
						newDot.transform.localScale = new Vector3(1, 0.3f, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * cY - labObjCurve.fScalePixelY / 10 * i);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
					}
				}
			}

			// Index 0 is the origin's row, where the axis line is drawn, so no major line is
			// added; only the minor lines above it are drawn, when enabled.
			if(cY == 0)
			{
				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						newDot.name = "Y的分格线" + cY;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelXSub.transform.parent);
						newDot.transform.localScale = new Vector3(1, 0.3f, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * cY + labObjCurve.fScalePixelY / 10 * i);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
					}
				}
			}
			else if(labObjCurve.isShowGrid)
			{
				// Major line at quarter opacity. Minor lines are spaced fScalePixelY / 10 apart,
				// with a 0.3 thickness scale and one-eighth opacity.
				newDot = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
				newDot.name = "Y的分格线" + cY;
				newDot.SetActive(true);
				newDot.transform.SetParent(gmePanelXSub.transform.parent);
				newDot.transform.localScale = new Vector3(1, 1, 1);
				
				newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * cY);
				newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);

				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
						newDot.name = "Y的分格线" + cY;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelXSub.transform.parent);
						newDot.transform.localScale = new Vector3(1, 0.3f, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * cY + labObjCurve.fScalePixelY / 10 * i);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
					}
				}
			}
			else if(cY != 1)
			{
				// With the grid off, a tick dot marks each major step beside the Y axis instead.
				// Index 1 is excluded because gmePixelScaleY already sits there.
				newDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
				newDot.name = "Y的细网格点" + cY;
				newDot.SetActive(true);
				newDot.transform.SetParent(gmePanelXSub.transform.parent);
				newDot.transform.localScale = new Vector3(1, 1, 1);

				newDot.GetComponent<Image>().color = labObjCurve.colFront;
				
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * cY);
			}

 			// Each index gets a value label cY * fScaleY, so index 3 with fScaleY 0.5 shows 1.5.
 			// This axis also labels index 0.
 			newDot = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
			newDot.SetActive(true);
 			newDot.name = "Y的对应坐标位值" + cY;
 			newDot.transform.SetParent(textYNumber.transform.parent);
			newDot.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -h / 2 - 9 + centerY + labObjCurve.fScalePixelY * cY);
			newDot.GetComponent<Text>().color = labObjCurve.colFront;
			newDot.GetComponent<Text>().text = "" + (cY * labObjCurve.fScaleY);
		}
		
		// The X pass mirrors the Y pass with vertical lines, the gmePanelYSub templates and
		// fScalePixelX.
		cX = (int)((-centerX - w / 2) / labObjCurve.fScalePixelX);
		isFirst = true;

		for(; w / 2 + centerX + labObjCurve.fScalePixelX * cX <= w; cX++)
		{
			if(isFirst)
			{
				isFirst = false;

				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						newDot.name = "X的分格线" + cX;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelYSub.transform.parent);
						newDot.transform.localScale = new Vector3(0.3f, 1, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * cX - labObjCurve.fScalePixelX / 10 * i, 0);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
					}
				}
			}

			if(cX == 0)
			{
				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						newDot.name = "X的分格线" + cX;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelYSub.transform.parent);
						newDot.transform.localScale = new Vector3(0.3f, 1, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * cX + labObjCurve.fScalePixelX / 10 * i, 0);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
					}
				}
			}
			else if(labObjCurve.isShowGrid)
			{
				newDot = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
				newDot.name = "X的分格线" + cX;
				newDot.SetActive(true);
				newDot.transform.SetParent(gmePanelYSub.transform.parent);
				newDot.transform.localScale = new Vector3(1, 1, 1);
				
				newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
				
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * cX, 0);
				newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);

				if(labObjCurve.isShowSubGrid)
				{
					for(i = 1; i <= 9; i++)
					{
						newDot = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
						newDot.name = "X的分格线" + cX;
						newDot.SetActive(true);
						newDot.transform.SetParent(gmePanelYSub.transform.parent);
						newDot.transform.localScale = new Vector3(0.3f, 1, 1);
						
						newDot.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
						
						newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * cX + labObjCurve.fScalePixelX / 10 * i, 0);
						newDot.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
					}
				}
			}
			else if(cX != 1)
			{
				newDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
				newDot.name = "X的细网格点" + cX;
				newDot.SetActive(true);
				newDot.transform.SetParent(gmePanelYSub.transform.parent);
				newDot.transform.localScale = new Vector3(1, 1, 1);

				newDot.GetComponent<Image>().color = labObjCurve.colFront;
				
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * cX, centerY + 1);
			}

			// Index 0 is skipped here so the origin carries a single number, the one from the Y
			// pass.
			if(cX != 0)
			{
				newDot = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
				newDot.SetActive(true);
				newDot.name = "X的对应坐标位值" + cX;
				newDot.transform.SetParent(textXNumber.transform.parent);
				newDot.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				newDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(-w / 2 + centerX + labObjCurve.fScalePixelX * cX, -4);
				newDot.GetComponent<Text>().color = labObjCurve.colFront;
				newDot.GetComponent<Text>().text = "" + (cX * labObjCurve.fScaleX);
			}
		}
	}

	void OnDestroy()
	{
		// Unregisters the shared data object added in Awake.
		Lab3D.labObjs.Remove(labObjCurve);
	}

	/// <summary>
	/// Starts or resumes recording; a press while already recording does nothing. The settings and
	/// record buttons are locked, and pause and stop become usable.
	/// </summary>
	public void OnButtonRecordClick()
	{
		if(labObjCurve.iRecordState == LabProgram._RECORD_STATE.RECODING) return;

		gmeButtonSetting.GetComponent<Button>().interactable = false;
		gmeButtonRecord.GetComponent<Button>().interactable = false;
		gmeButtonPause.GetComponent<Button>().interactable = true;
		gmeButtonStop.GetComponent<Button>().interactable = true;

		if(labObjCurve.iRecordState == LabProgram._RECORD_STATE.STOPED)
		{
			// A fresh recording from the stopped state drops the old samples of "计算" curves only.
			// It then redraws so their plotted pieces vanish before new ones come in.
			for(int i = 0; i < this.labObjCurve.curves.Count; ++i) {
				if(this.labObjCurve.curves[i].strDataSourceType != "计算") continue;
				this.labObjCurve.curves[i].curveDatas.Clear();
			}

			ReFreshCurveBL();

			labObjCurve.iRecordState = LabProgram._RECORD_STATE.RECODING;

			// Sample times restart at 0 from this Time.time.
			fStartRecordTime = Time.time;
			fRecordTime = Time.time - fStartRecordTime;
		}
		else if(labObjCurve.iRecordState == LabProgram._RECORD_STATE.PAUSED)
		{
			labObjCurve.iRecordState = LabProgram._RECORD_STATE.RECODING;

			// Resuming moves the start forward by the length of the pause. Start 10, paused at 15,
			// resumed at 20: the start becomes 15, so a sample at 22 is stamped 7 instead of 12.
			float pauseTime = Time.time - fPauseRecordTime;
			fStartRecordTime += pauseTime;
		}
	}

	/// <summary>
	/// Flips between paused and recording and swaps the button label. In any other state only the
	/// button enable flags change.
	/// </summary>
	public void OnButtonPauseClick()
	{
		gmeButtonRecord.GetComponent<Button>().interactable = false;
		gmeButtonPause.GetComponent<Button>().interactable = true;
		gmeButtonStop.GetComponent<Button>().interactable = true;

		if(this.labObjCurve.iRecordState == LabProgram._RECORD_STATE.PAUSED)
		{
			textButtonPause.text = "暂停按钮";

			labObjCurve.iRecordState = LabProgram._RECORD_STATE.RECODING;

			float pauseTime = Time.time - fPauseRecordTime;
			fStartRecordTime += pauseTime;
		}
		else if(this.labObjCurve.iRecordState == LabProgram._RECORD_STATE.RECODING)
		{
			textButtonPause.text = "继续按钮";

			labObjCurve.iRecordState = LabProgram._RECORD_STATE.PAUSED;

			// Remembered so that resuming can shift fStartRecordTime by the paused span.
			fPauseRecordTime = Time.time;
		}
	}
	
	public void OnButtonStopClick() 
	{
		gmeButtonSetting.GetComponent<Button>().interactable = true;
		gmeButtonRecord.GetComponent<Button>().interactable = true;
		gmeButtonPause.GetComponent<Button>().interactable = false;
		gmeButtonStop.GetComponent<Button>().interactable = false;

		// Stopping keeps the samples and drawings; they are cleared at the next Record from the
		// stopped state.
		if(this.labObjCurve.iRecordState == LabProgram._RECORD_STATE.RECODING || this.labObjCurve.iRecordState == LabProgram._RECORD_STATE.PAUSED)
		{
			this.labObjCurve.iRecordState = LabProgram._RECORD_STATE.STOPED;
		}
	}
	
	/// <summary>
	/// Destroys plotted children by name prefix, stepping back after each DestroyImmediate, then
	/// empties the sample lists of every curve regardless of source type. The record state is left
	/// unchanged.
	/// </summary>
	public void OnButtonClearClick()
	{
		for(int i = 0; i < gmePanelBody.transform.childCount; i++)
		{
			if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("线对象.0.0000"))
			{
				continue;
			}

			DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
			
			i--;
		}

		for(int i = 0; i < gmePanelBody.transform.childCount; i++)
		{			
			if(!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("base"))
			{
				continue;
			}

			DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
			
			i--;
		}

		for(int j = 0; j < labObjCurve.curves.Count; ++j)
		{
			labObjCurve.curves[j].curveDatas.Clear();
		}
	}

	public void OnButtonSettingClick()
	{
		// Opens a single settings panel under the object named "PanelSetting". If a child with the
		// settings prefix already exists, nothing happens. Otherwise the prefab is loaded from
		// Resources, scaled by PanelFormScaleBase / PanelFormScale, centred on screen and given
		// this panel's labObjCurve and GameObject, so edits there act on the same data object this
		// panel draws.
		GameObject gmePanelSetting = GameObject.Find("PanelSetting");
		GameObject newPanel;
		
		newPanel = Lab3D.GetChildGameObjectStartsWith(gmePanelSetting, "PanelCurveObjectSetting_S");
		
		if(newPanel == null)
		{
			newPanel = Instantiate(Resources.Load("PanelCurveObject_S_Setting/PanelCurveObjectSetting_S"), Vector3.zero, Quaternion.identity) as GameObject;

			newPanel.name = "PanelCurveObjectSetting_S";
			
			newPanel.transform.SetParent(gmePanelSetting.transform);

			newPanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale);
			newPanel.transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
		
			newPanel.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
			newPanel.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = base.gameObject;
		}
	}
	
	public void OnButtonRefreshClick()
	{
		// Full rebuild in a fixed order. ReFreshCurveBL runs last and redraws all "base " dots and
		// lines from the samples.
		ReFreshGrid();
		ReFreshCurveList();
		ReFreshCurveTable();
		ReFreshCurveBL();
	}
}
