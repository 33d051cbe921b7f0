/*
 * Advances a fixed-step simulation clock, reports it and pauses it, and drives a small lab program
 * each frame. Lab3D.iPlayStation selects the path through FixedUpdate. In states 0 and 2 the clock
 * stays frozen or is restored once the NewtonCommon.iNeedPreCompute countdown reaches zero;
 * otherwise each step increments the step count and stores the previous pose and velocities of
 * "_MovingObject" items. Each step also checks for a periodic pause and shows or hides the
 * sub-cubes of each arc object near other objects. LateUpdate runs the program, raises the curtain
 * panel once on a bad result, captures initial values in state 0 and restarts precomputation after
 * a mouse or button apply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class RunNewton_S : MonoBehaviour
{
	private GameObject gmeCameraMain;
	private GameObject gmeCanvasMain;

	private GameObject gmeQiJianXiang;
	private GameObject gmeCanvas;
	private Canvas_S canvas_S;
	private _CanvasMain_S canvasMain_S;
	private bool isFirstUpdate = true;

	/// <summary>
	/// Simulated time of the next automatic pause, reset to one dPauseTime period whenever the
	/// clock is reset, restored or re-prepared.
	/// </summary>
	private double dNextPauseTime;
	private bool isInPause;

	[MethodImpl (MethodImplOptions.NoInlining)]
	void Awake ()
	{
		// Runs before Start, so the program state exists before any FixedUpdate or LateUpdate
		// reads LabProgram.BLs or CXs.
		LabProgram.Init ();
		//
		Physics.defaultContactOffset = 1e-30f;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void Start ()
	{
		NewtonCommon.gmeTrailRenderer = GameObject.Find ("_TrailRenderer/TrailRenderer");
		NewtonCommon.gmeTrailRendererAlwaysShow = GameObject.Find ("_TrailRendererAlwaysShow/TrailRendererAlwaysShow");
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void FixedUpdate ()
	{
		if (Lab3D.iPlayStation == 0) {
			// The countdown lets a few steps run before freezing. Starting at 3, the calls go 3→2
			// and 2→1 and advance, then 1→0 returns. Starting at 0, every call returns.
			if (NewtonCommon.iNeedPreCompute > 0) {
				NewtonCommon.iNeedPreCompute--;
			}
			if (NewtonCommon.iNeedPreCompute == 0) {
				// Stops Unity's physics time and zeroes the clock. The time slot BLs[0] shows
				// dashes instead of a number.
				Time.timeScale = 0f;
				NewtonCommon.dNewtonTimeNow = 0;
				NewtonCommon.dNewtonTimeNow_Old_Update = 0;
				NewtonCommon.iFixedUpdateCount = 0;
				dNextPauseTime = NewtonCommon.dPauseTime;
				LabProgram.BLs [0].strValue = "--------------------";
				return;
			}
		} else if (Lab3D.iPlayStation == 2) {
			if (NewtonCommon.iNeedPreCompute > 0) {
				NewtonCommon.iNeedPreCompute--;
			}
			if (NewtonCommon.iNeedPreCompute == 0) {
				// Restores the clock and step count saved at the pause, so stepping resumes from
				// the paused time rather than from zero.
				NewtonCommon.dNewtonTimeNow = NewtonCommon.dNewtonTimePauseNow;
				NewtonCommon.dNewtonTimeNow_Old_Update = NewtonCommon.dNewtonTimeNow;
				NewtonCommon.iFixedUpdateCount = NewtonCommon.iFixedUpdateCount_Pause;
				dNextPauseTime = NewtonCommon.dPauseTime;
				LabProgram.BLs [0].strValue = NewtonCommon.dNewtonTimePauseNow.ToString ();
				return;
			}
		}
		//
		NewtonCommon.iFixedUpdateCount++;
		// Time comes from the step count, not from summed deltas, so it does not drift. With 50
		// steps, dFixedDeltaTime 0.02 and dTimeScale 1, the time is 1.0.
		NewtonCommon.dNewtonTimeNow = NewtonCommon.iFixedUpdateCount * NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale;
		//
		if (LabProgram.BLs.Count > 0) {
			if (Lab3D.iPlayStation == 0) {
				LabProgram.BLs [0].strValue = "--------------------";
			} else {
				LabProgram.BLs [0].strValue = NewtonCommon.dNewtonTimeNow.ToString ();
			}
		}
		//
		foreach (LabObjectNewton a in NewtonCommon.labObjNewtons) {
			// Snapshots the pre-step state only for names starting with "_MovingObject", so *_old
			// holds the values from before this step's physics.
			if ((a != null) && (a.name.StartsWith ("_MovingObject"))) {
				a.x_old = a.x;
				a.y_old = a.y;
				a.z_old = a.z;
				//
				a.rx_old = a.rx;
				a.ry_old = a.ry;
				a.rz_old = a.rz;
				//
				a.vx_old = a.vx;
				a.vy_old = a.vy;
				a.vz_old = a.vz;
				//
				a.wx_old = a.wx;
				a.wy_old = a.wy;
				a.wz_old = a.wz;
			}
		}
		//
		if (NewtonCommon.dPauseTime != 0) {
			// Accepts being within half a step of the target or past it. With dt 0.02, scale 1 and
			// dPauseTime 0.5, it pauses once time is within 0.01 of 0.5, then targets 1.0.
			if ((Math.Abs (NewtonCommon.dNewtonTimeNow - dNextPauseTime) < NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale / 2)
				|| (NewtonCommon.dNewtonTimeNow >= dNextPauseTime)) {
				Debug.Log (NewtonCommon.dNewtonTimeNow);
				dNextPauseTime += NewtonCommon.dPauseTime;
				PauseNewton ();
			}
		}
		//
		foreach (LabObjectNewton labObjArc in NewtonCommon.labObjNewtons) {
			// Only types 141 to 144 carry the arc sub-cube component. Each of fDegs and isUseds
			// must have at least as many entries as gmeSubArcCubes.
			if ((labObjArc.iNewtonType > 140) && (labObjArc.iNewtonType < 145)) {
				List<GameObject> gmeSubArcCubes = labObjArc.gmeObj.GetComponent<_MovingObjectYH_S> ().gmeSubArcCubes;
				float[] fDegs = labObjArc.gmeObj.GetComponent<_MovingObjectYH_S> ().fDegs;
				bool[] isUseds = labObjArc.gmeObj.GetComponent<_MovingObjectYH_S> ().isUseds;
				for (int n = 0; n < gmeSubArcCubes.Count; n++) {
					// Clears the marks each step, so a cube stays lit only if some object touches
					// its angle in this step.
					isUseds [n] = false;
				}
				//
				foreach (LabObjectNewton labObjOther in NewtonCommon.labObjNewtons) {
					if (labObjOther.iNewtonType == 100) {
						Vector3 vLocalPos = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.transform.position);
						// Works in the arc's local frame. The object must lie within half the arc
						// width along z, plus 0.1 of slack.
						if ((vLocalPos.z >= (float)(-labObjArc.dWidth / NewtonCommon.dScale * 0.5) - 0.1f)
							&& (vLocalPos.z <= (float)(labObjArc.dWidth / NewtonCommon.dScale * 0.5) + 0.1f)) {
							float fDis = Mathf.Sqrt (vLocalPos.x * vLocalPos.x + vLocalPos.y * vLocalPos.y);
							float fR = (float)(labObjOther.dR / NewtonCommon.dScale);
							float fLength = (float)(labObjArc.dLength / NewtonCommon.dScale);
							// The object's span from fDis to fDis + 2R must straddle the arc
							// radius while its reference point stays inside the radius.
							if ((fDis + fR * 2f > fLength) && (fDis < fLength)) {
								float fDeg = Math3D.XYToRad (vLocalPos.x, vLocalPos.y) * Mathf.Rad2Deg;
								for (int j = 0; j < gmeSubArcCubes.Count; j++) {
									// A cube lights when the contact angle is within 1 degree of
									// its own angle, so neighbouring cubes can both light.
									if ((fDeg >= fDegs [j] - 1f) && (fDeg <= fDegs [j] + 1f)) {
										gmeSubArcCubes [j].SetActive (true);
										isUseds [j] = true;
									}
								}
							}
						}
					} else if ((labObjOther.iNewtonType == 110)
						|| (labObjOther.iNewtonType == 120)
						|| (labObjOther.iNewtonType == 130)) {
						Vector3 vCorner = Vector3.zero;
						// Box-like types are tested at their eight corner children. There is no z
						// slack here, and the accepted radial band is 0.75 to 1.25 times the arc
						// length.
						for (int iCorner = 0; iCorner < 8; iCorner++) {
							switch (iCorner) {
							case 0:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeTop_Right_Front.transform.position);
								break;
							case 1:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeTop_Right_Back.transform.position);
								break;
							case 2:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeTop_Left_Front.transform.position);
								break;
							case 3:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeTop_Left_Back.transform.position);
								break;
							case 4:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeBottom_Right_Front.transform.position);
								break;
							case 5:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeBottom_Right_Back.transform.position);
								break;
							case 6:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeBottom_Left_Front.transform.position);
								break;
							case 7:
								vCorner = labObjArc.gmeObj.transform.InverseTransformPoint (labObjOther.gmeObj.GetComponent<_MovingObject> ().gmeBottom_Left_Back.transform.position);
								break;
							}
							//
							if ((vCorner.z >= (float)(-labObjArc.dWidth / NewtonCommon.dScale * 0.5))
								&& (vCorner.z <= (float)(labObjArc.dWidth / NewtonCommon.dScale * 0.5))) {
								float fCornerDis = Mathf.Sqrt (vCorner.x * vCorner.x + vCorner.y * vCorner.y);
								float fArcLength = (float)(labObjArc.dLength / NewtonCommon.dScale);
								if ((fCornerDis > fArcLength * 0.75f) && (fCornerDis < fArcLength * 1.25f)) {
									float fCornerDeg = Math3D.XYToRad (vCorner.x, vCorner.y) * Mathf.Rad2Deg;
									for (int j = 0; j < gmeSubArcCubes.Count; j++) {
										if ((fCornerDeg >= fDegs [j] - 1f) && (fCornerDeg <= fDegs [j] + 1f)) {
											gmeSubArcCubes [j].SetActive (true);
											isUseds [j] = true;
										}
									}
								}
							}
						}
					}
				}
				//
				for (int n = 0; n < gmeSubArcCubes.Count; n++) {
					// Turns off only cubes that no object marked in this step.
					if (!isUseds [n]) {
						gmeSubArcCubes [n].SetActive (false);
					}
				}
			}
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void LateUpdate ()
	{
		if ((NewtonCommon.iNewState == 0)
			|| (NewtonCommon.iNewState == 1)
			|| (NewtonCommon.iNewState == -1)) {
			// Looked up by name once and cached. While iNewState is 0, 1 or -1, the object is
			// hidden every frame.
			if (gmeQiJianXiang == null) {
				gmeQiJianXiang = GameObject.Find ("QiJianXiang");
			}
			if (gmeQiJianXiang != null) {
				gmeQiJianXiang.SetActive (false);
			}
		}
		//
		if (!LabProgram.hasError) {
			// Once hasError is set, runcx is not called again. Any result other than 1 sets the
			// flag and, in state 1, also pauses.
			int iBLNo = LabProgram.runcx (0);
			if (iBLNo != 1) {
				if (Lab3D.iPlayStation == 1) {
					PauseNewton ();
				}
				// The name check stops a second curtain from being created. The program lines are
				// copied into strCXs_tmp before the panel is built.
				if (GameObject.Find ("<CurtainObjectName>") == null) {
					LabProgram.strCXs_tmp.Clear ();
					for (int i = 0; i < LabProgram.CXs [0].cxs.Count; i++) {
						LabProgram.strCXs_tmp.Add (LabProgram.CXs [0].cxs [i]);
					}
					//
					GameObject gmeCurtain = Instantiate (Resources.Load ("Panel_Curtain"), Vector3.zero, Quaternion.identity) as GameObject;
					gmeCurtain.transform.SetParent (gmeCanvasMain.transform);
					// Divides by PanelFormScale to cancel the form scaling, keeping the panel at
					// base size.
					gmeCurtain.transform.localScale = new Vector3 (
						Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
						Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
						Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale
					);
					RectTransform rtCurtain = gmeCurtain.GetComponent<RectTransform> ();
					Rect rectCanvasMain = gmeCanvasMain.GetComponent<RectTransform> ().rect;
					// Shifts the panel left by half the canvas width.
					rtCurtain.anchoredPosition = new Vector2 (-rectCanvasMain.width / 2f, 0f);
					if ((CameraMain_S.Is3D) || (CameraMain_S.IsVR)) {
						// Zeroes the depth in 3D or VR so the panel sits in the canvas plane.
						gmeCurtain.transform.localPosition = new Vector3 (
							gmeCurtain.transform.localPosition.x,
							gmeCurtain.transform.localPosition.y,
							0
						);
					}
				}
				LabProgram.hasError = true;
			}
		}
		//
		if (Lab3D.iPlayStation == 0) {
			// Starts at 1 because BLs[0] holds the time display. Names containing the key keep
			// their stored initial value.
			for (int m = 1; m < LabProgram.BLs.Count; m++) {
				if (LabProgram.BLs [m].name.IndexOf ("<BLNameKey>") == -1) {
					LabProgram.BLs [m].strInitValue = LabProgram.BLs [m].strValue;
				}
			}
			foreach (LabObjectNewton labObjNewton in NewtonCommon.labObjNewtons) {
				// While stopped, the current visibility and enable flags become the values
				// restored on reset.
				labObjNewton.isInitVisible = labObjNewton.isVisible;
				labObjNewton.isInitEnable = labObjNewton.isEnable;
			}
		}
		//
		bool isApplyByMouse = false;
		if ((Lab3D.iPlayStation == 0) || (Lab3D.iPlayStation == 2)) {
			// A click with an object selected and the ctrl button not held counts as an apply, but
			// only in states 0 and 2.
			if ((Lab3D.mouseState == 1)
				&& (Lab3D.lastSelectedGmeObjName != string.Empty)
				&& (!Lab3D.isMouseCtrlButton)) {
				isApplyByMouse = true;
			}
		}
		//
		if ((isApplyByMouse) || (NewtonCommon.iNeedPreComputeByApplyButton > 0)) {
			if (NewtonCommon.iNeedPreComputeByApplyButton > 0) {
				// The button countdown drops by one per frame, so each frame it stays positive
				// prepares the computation again.
				NewtonCommon.iNeedPreComputeByApplyButton--;
			}
			NewtonCommon.Set_to_Prepar_Compute ();
			//
			dNextPauseTime = NewtonCommon.dPauseTime;
		}
		//
		if (NewtonCommon.iNewState == 2) {
			canvas_S.RefreshButtonTime ();
		}
		//
		NewtonCommon.dNewtonTimeNow_Old_Update = NewtonCommon.dNewtonTimeNow;
	}
}
