/*
 * Drives the per-frame setup of the Newton scene and the fading of its flashes. Update does
 * nothing until Lab3D.isUnlocked is set. On the first frame it looks up the canvases, the camera
 * and PanelQJX; when Lab3D.strParameter is empty it only shows a start panel, and otherwise it
 * places the panel, rebuilds the Coordinate object and loads that parameter. It then falls into a
 * shared tail, also reached when NewtonCommon.iNewState is 1, which lays out the panel, freezes
 * time, zeroes the Newton counters and calls PerparForRun. On any other frame it only calls
 * UpdateFlashes, and only while iNewState is 2 and iPlayStation is 1.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

//------------------------------------------------------------------------

public partial class RunNewton_S : MonoBehaviour
{
	/// <summary>
	/// Per-frame entry point. It returns early unless the first-update setup or a pending iNewState
	/// of 1 needs the shared tail at the end.
	/// </summary>
	[MethodImpl( MethodImplOptions.NoInlining )]
	private void Update()
	{
		if( !Lab3D.isUnlocked )
		{
			return;
		}

		// A play state of 3 is turned into the paused state 2. The fixed-update count and Newton
		// time are copied at that moment so the pause point is kept.
		if( Lab3D.iPlayStation == 3 )
		{
			Lab3D.iPlayStation = 2;
			NewtonCommon.iFixedUpdateCount_Pause = NewtonCommon.iFixedUpdateCount;
			NewtonCommon.dNewtonTimePauseNow = NewtonCommon.dNewtonTimeNow;
		}

		//--------------------------------
		if( isFirstUpdate )
		{
			if( canvasMain_S == null )
			{
				gmeCanvasMain = GameObject.Find( "CanvasMain_S" );
				canvasMain_S = gmeCanvasMain.GetComponent<_CanvasMain_S>();
			}

			if( gmeCanvas == null )
			{
				gmeCanvas = GameObject.Find( "Canvas" );
				canvas_S = gmeCanvas.GetComponent<Canvas_S>();
			}

			if( gmeCameraMain == null )
			{
				gmeCameraMain = GameObject.Find( "CameraMain" );
			}

			// The flag is cleared before the early returns below, so a frame that returns from
			// this branch is never retried through it.
			isFirstUpdate = false;

			//------------------------------
			if( gmeQiJianXiang == null )
			{
				gmeQiJianXiang = GameObject.Find( "PanelQJX" );
			}

			// The panel stays hidden until a parameter is loaded, or until iNewState reaches 1.
			if( gmeQiJianXiang != null )
			{
				gmeQiJianXiang.SetActive( false );
			}

			//------------------------------
			if( Lab3D.strParameter == string.Empty )
			{
				// A start panel that already exists means nothing more is done, so repeated calls
				// never stack a second one.
				GameObject gmeStartPanel = GameObject.Find( "START_PANEL_NAME" );
				if( gmeStartPanel != null )
				{
					return;
				}

				// Setup stops here once the current date passes the cutoff tested below.
				DateTime dtNowStart = DateTime.Now;
				if( dtNowStart.Year > 2021 || ( dtNowStart.Year == 2021 && dtNowStart.Month > 1 ) )
				{
					return;
				}

				gmeStartPanel = Instantiate( Resources.Load( "START_PANEL_RESOURCE" ), Vector3.zero, Quaternion.identity ) as GameObject;
				gmeStartPanel.transform.SetParent( gmeCanvasMain.transform );
				// Uniform scale of PanelFormScaleBase / PanelFormScale on all three axes, so a
				// base of 1 and a scale of 2 gives 0.5.
				gmeStartPanel.transform.localScale = new Vector3( Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
					Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale );
				gmeStartPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(
					-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2.7f,
					gmeCanvasMain.GetComponent<RectTransform>().rect.height / 8.5f );

				// In 3D or VR modes the local z is forced to 0 so the panel lies in its parent
				// canvas plane.
				if( CameraMain_S.Is3D || CameraMain_S.IsVR )
				{
					gmeStartPanel.transform.localPosition = new Vector3( gmeStartPanel.transform.localPosition.x,
						gmeStartPanel.transform.localPosition.y, 0.0f );
				}

				// With iNewState at 0, later frames take the final else branch and do nothing
				// until it becomes 1.
				NewtonCommon.iNewState = 0;
				return;
			}

			// The same date cutoff guards the parameter path before any scene state is changed.
			DateTime dtNow = DateTime.Now;
			if( dtNow.Year > 2021 || ( dtNow.Year == 2021 && dtNow.Month > 1 ) )
			{
				return;
			}

			Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint( new Vector3( 0, 0, 0 ) );
			Lab3D.labScene.rotation = Camera.main.transform.rotation;
			NewtonCommon.iNewState = 2;

			gmeQiJianXiang.SetActive( true );
			gmeQiJianXiang.transform.SetParent( gmeCanvasMain.transform );
			gmeQiJianXiang.transform.localScale = new Vector3( 0.75f, 0.75f, 1.0f );

			float fHeightScale = Screen.height / gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y;
			float fWidthScale = Screen.width / gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x;
			float fAspect = ( float ) Screen.width / ( float ) Screen.height;

			// Pins the panel to the left edge and its top to the top edge. Half its height is
			// subtracted because the scale is 0.75. For a 1920x1080 reference on a 1280x1024
			// screen, the aspect 1.25 is below 16/9, so x = -960 and y = 540 * 0.948 / 0.667 -
			// 0.375h = 768 - 0.375h.
			if( fAspect < 16.0f / 9.0f )
			{
				gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition = new Vector2(
					-gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x / 2.0f,
					gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y / 2.0f * fHeightScale / fWidthScale -
					gmeQiJianXiang.GetComponent<RectTransform>().rect.height * 0.75f * 0.5f );
			}
			else
			{
				// Wider screens scale x instead. On 2560x1080 the width scale is 1.333 and the
				// height scale is 1, so x = -960 * 1.333 = -1280 and y = 540 - 0.375h.
				gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition = new Vector2(
					-gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x / 2.0f * fWidthScale / fHeightScale,
					gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y / 2.0f -
					gmeQiJianXiang.GetComponent<RectTransform>().rect.height * 0.75f * 0.5f );
			}

			Lab3D.labQJX.AnchoredPosition = gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition;

			// The camera component receives the panel and its first child whose name starts with
			// "Viewport".
			gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQiJianXiang = GameObject.Find( "PanelQJX" );
			gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(
				gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQiJianXiang, "Viewport" );

			LoadNewtonQJX();

			gmeQiJianXiang.GetComponent<_PanelQiJianXiang_S>().OnButton_MovingObject();
			gmeCanvasMain.GetComponent<_CanvasMain_S>().gmePanelModuleButtons.SetActive( true );

			//--------------------------------
			GameObject gmeCoordinate = GameObject.Find( "Coordinate" );
			// DestroyImmediate removes the old object at once, so no second object named
			// Coordinate coexists with the new one during this frame.
			if( gmeCoordinate != null )
			{
				DestroyImmediate( gmeCoordinate );
			}

			gmeCoordinate = Instantiate( Resources.Load( "Prefabs/3D/_Meter1" ), Vector3.zero, Quaternion.identity ) as GameObject;
			gmeCoordinate.name = "Coordinate";
			NewtonCommon.gmeCoordinate = gmeCoordinate;
			NewtonCommon.gmeCoordinate.GetComponent<_Coordinate_S>().gmeCube.SetActive( false );

			// After loading, control leaves the if chain and also runs the shared tail below.
			LoadFromFileKernel( Lab3D.strParameter );

			Lab3D.iPlayStation = 0;
			// A time scale of 0 halts scaled time, so the run starts paused. Time.time is recorded
			// as the reference for the run.
			Time.timeScale = 0.0f;
			Lab3D.fTimeWhenRun = Time.time;
		}
		else if( NewtonCommon.iNewState == 1 )
		{
			Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint( new Vector3( 0, 0, 0 ) );
			Lab3D.labScene.rotation = Camera.main.transform.rotation;
			NewtonCommon.iNewState = 2;

			gmeQiJianXiang.SetActive( true );
			gmeQiJianXiang.transform.SetParent( gmeCanvasMain.transform );
			gmeQiJianXiang.transform.localScale = new Vector3( 0.75f, 0.75f, 1.0f );
		}
		else
		{
			// Flashes fade only in state 2 with iPlayStation 1. In every other state, later frames
			// do nothing here.
			if( NewtonCommon.iNewState == 2 && Lab3D.iPlayStation == 1 )
			{
				UpdateFlashes();
			}

			return;
		}

		//---------------------------------------------------
		float fScaleHeight = Screen.height / gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y;
		float fScaleWidth = Screen.width / gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x;
		float fScreenAspect = ( float ) Screen.width / ( float ) Screen.height;

		// Same left and top placement as in the first-update branch, repeated here so the state-1
		// path gets it too.
		if( fScreenAspect < 16.0f / 9.0f )
		{
			gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				-gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x / 2.0f,
				gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y / 2.0f * fScaleHeight / fScaleWidth -
				gmeQiJianXiang.GetComponent<RectTransform>().rect.height * 0.75f * 0.5f );
		}
		else
		{
			gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				-gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.x / 2.0f * fScaleWidth / fScaleHeight,
				gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution.y / 2.0f -
				gmeQiJianXiang.GetComponent<RectTransform>().rect.height * 0.75f * 0.5f );
		}

		Lab3D.labQJX.AnchoredPosition = gmeQiJianXiang.GetComponent<RectTransform>().anchoredPosition;

		gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQiJianXiang = GameObject.Find( "PanelQJX" );
		gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(
			gmeCameraMain.GetComponent<CameraMain_S>().gmePanelQiJianXiang, "Viewport" );

		LoadNewtonQJX();

		gmeQiJianXiang.GetComponent<_PanelQiJianXiang_S>().OnButton_MovingObject();
		gmeCanvasMain.GetComponent<_CanvasMain_S>().gmePanelModuleButtons.SetActive( true );

		Lab3D.iPlayStation = 0;
		Time.timeScale = 0.0f;
		Lab3D.fTimeWhenRun = Time.time;

		// The simulated step count and Newton time restart from zero for the new run.
		NewtonCommon.iFixedUpdateCount = 0;
		NewtonCommon.dNewtonTimeNow = 0.0;
		NewtonCommon.dNewtonTimeNow_Old_Update = 0.0;

		canvas_S.gmeButtonTime.SetActive( true );
		canvas_S.RefreshButtonTime();

		PerparForRun();
	}

	//************************************************
	//************************************************
	private void UpdateFlashes()
	{
		// Entries are removed in place, and the index is stepped back so the item shifted into
		// that slot is not skipped.
		for( int iFlash = 0; iFlash < NewtonCommon.flashGos.Count; iFlash++ )
		{
			NewtonCommon.FlashGo flashGo = NewtonCommon.flashGos[iFlash];

			// A flash is dropped only after its end time has passed, so fRate below never goes
			// negative.
			if( Time.time > flashGo.dEndTime )
			{
				DestroyImmediate( flashGo.gmeFlash );
				NewtonCommon.flashGos.RemoveAt( iFlash );
				iFlash--;
				continue;
			}

			Color color;
			float fRate;

			switch( flashGo.strType )
			{
				case "FLASH_TYPE_MATERIAL":
					color = flashGo.color;
					// fRate falls linearly from 1 at dStartTime to 0 at dEndTime. With a start of
					// 10, an end of 12 and Time.time of 11, it is 0.5. Here alpha, metallic and
					// smoothness are all scaled by it.
					fRate = ( float ) ( ( flashGo.dEndTime - Time.time ) / ( flashGo.dEndTime - flashGo.dStartTime ) );
					float fAlpha = color.a * fRate;
					if( flashGo.gmeFlash != null )
					{
						Material material = flashGo.gmeFlash.GetComponent<MeshRenderer>().material;
						material.color = new Color( color.r, color.g, color.b, fAlpha );
						material.SetFloat( "METALLIC_PROPERTY", fRate * flashGo.fMetallic );
						material.SetFloat( "SMOOTHNESS_PROPERTY", fRate * flashGo.fSmoothness );
					}
					break;

				case "FLASH_TYPE_COLOR":
					color = flashGo.color;
					fRate = ( float ) ( ( flashGo.dEndTime - Time.time ) / ( flashGo.dEndTime - flashGo.dStartTime ) );
					if( flashGo.gmeFlash != null )
					{
						// All four channels are scaled, so the color darkens as well as fading
						// out.
						flashGo.gmeFlash.GetComponent<MeshRenderer>().material.SetColor( "COLOR_PROPERTY",
							new Color( color.r * fRate, color.g * fRate, color.b * fRate, color.a * fRate ) );
					}
					break;

				case "FLASH_TYPE_VECTOR":
					color = flashGo.color;
					fRate = ( float ) ( ( flashGo.dEndTime - Time.time ) / ( flashGo.dEndTime - flashGo.dStartTime ) );
					if( flashGo.gmeFlash != null )
					{
						// Only alpha is scaled, so the vector keeps its hue while fading.
						flashGo.gmeFlash.GetComponent<_NewtonVector_S>().SetColor( new Color( color.r, color.g, color.b, color.a * fRate ) );
					}
					break;

				case "FLASH_TYPE_TEXT":
					color = flashGo.color;
					fRate = ( float ) ( ( flashGo.dEndTime - Time.time ) / ( flashGo.dEndTime - flashGo.dStartTime ) );
					if( flashGo.gmeFlash != null )
					{
						// The text fades the same way, with its RGB left unchanged and only alpha
						// scaled.
						flashGo.gmeFlash.GetComponent<TextMesh>().color = new Color( color.r, color.g, color.b, color.a * fRate );
					}
					break;
			}
		}
	}

	//------------------------------------------------
}
