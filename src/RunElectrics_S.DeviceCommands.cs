/*
 * Handles the lab's toolbar-style commands for the selected electrical object: toggling how direct
 * current is shown, rotating it about Y, opening its settings panel, deleting it, and wiring
 * terminals together. Selection comes from Lab3D.lastSelectedGmeObjName, and objects outside the
 * "Default" layer are ignored. Wiring takes two clicks on terminals, with the wireCreating field
 * holding the half-built wire between them.
 */
using UnityEngine;

public partial class RunElectrics_S : MonoBehaviour {

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ElecDirectI(){
		// Flips the shared display mode: 0 becomes 1, and any other value, including 1, becomes 0.
		switch(ElectricsCommon.iDirectIShowType){
		default://＋负
			ElectricsCommon.iDirectIShowType =0;
			break;
		case 0://－正
			ElectricsCommon.iDirectIShowType =1;
			break;
		}
        UnityEngine.Debug.Log("è{ÆãÄÿ¾ìŬÊ¶Ş" + ElectricsCommon.iDirectIShowType);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ElecObjectRotate(){
		LabObject labObj;
		if (Lab3D.lastSelectedGmeObjName != null){
			labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
			if(labObj!=null){
				// Only objects on the "Default" layer can be rotated, so objects on any other
				// layer are skipped.
				if(labObj.gmeObj.layer != LayerMask.NameToLayer("Default")){
					return;
				}
				if(labObj.name.StartsWith("LabObjectCurveMotion_XZ")){
					return;
				}
				else if(labObj.name.StartsWith("LabObjectCurvePoint")){
					return;
				}
				if(labObj.name.StartsWith("LabObjectTable"))
					return;
				// Any name starting with "LabObjectCurve" is never rotated, which includes the
				// CurveMotion_XZ and CurvePoint names checked above. Other objects turn 45 degrees
				// about world-up Y.
				if(!labObj.name.StartsWith("LabObjectCurve")){
					labObj.gmeObj.transform.Rotate(0,45,0);
				}
			}
		}
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ElecObjectRotate1(){
		LabObject labObj;
		if (Lab3D.lastSelectedGmeObjName != null){
			labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
			if(labObj!=null){
				if(labObj.gmeObj.layer != LayerMask.NameToLayer("Default")){
					return;
				}
				if(labObj.name.StartsWith("LabObjectCurveMotion_XZ")){
					return;
				}
				else if(labObj.name.StartsWith("LabObjectCurvePoint")){
					return;
				}
				if(labObj.name.StartsWith("LabObjectTable"))
					return;
				if(!labObj.name.StartsWith("LabObjectCurve")){
					// Rotating by 315 degrees is the same as turning back by 45, undoing
					// ElecObjectRotate.
					labObj.gmeObj.transform.Rotate(0,315,0);
				}
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ElecSetting(){
		GameObject gme;
		GameObject gmeColorSetting;
		Vector3 size;
		LabObject lObj;
		string panelName;

		if (gme_CanvasMain == null)
			gme_CanvasMain = GameObject.Find ("Canvas_Main");

		size = gme_CanvasMain.transform.localScale;

		// A selected object outside the "Default" layer has its selection cleared to empty, so the
		// next check treats it as if nothing were selected.
		if (Lab3D.lastSelectedGmeObjName != null
			&& Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName) != null
			&& Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName).gmeObj.layer != LayerMask.NameToLayer ("Default")) {
			Lab3D.lastSelectedGmeObjName = string.Empty;
		}

		if (Lab3D.lastSelectedGmeObjName == null || Lab3D.lastSelectedGmeObjName == string.Empty || Lab3D.lastSelectedGmeObjName == "Elec_A") {
			// With no usable selection, or "Elec_A" selected, an empty panel is shown, but only if
			// no child whose name starts with "Panel_Column_LastOptions" already exists.
			gme = Lab3D.GetChildGameObjectStartsWith (gme_CanvasMain, "Panel_Column_LastOptions");
			if (gme == null) {
				gme = GameObject.Instantiate(Resources.Load ("Prefabs/Elec_Dialogs/Panel_EmptyPanel"), Vector3.zero, Quaternion.identity) as GameObject;
				gme.transform.SetParent (gme_CanvasMain.transform);
				// Panels get a uniform scale of PanelFormScaleBase / PanelFormScale, then their x
				// is set to minus half the canvas width, e.g. -960 for a 1920-wide canvas.
				gme.transform.localScale = new Vector3 (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
				gme.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-gme_CanvasMain.GetComponent<RectTransform> ().rect.width / 2, 0);
				if (CameraMain_S.Is3D || CameraMain_S.IsVR)
					gme.transform.localPosition = new Vector3 (gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
			}
			print (1);
			return;
		}

		lObj = Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName);
		if (lObj == null)
			return;
		if (lObj.gmeObj.layer != LayerMask.NameToLayer ("Default"))
			return;

		// Objects whose names start with "LabObjectCurveMotion_XZ" open the color panel instead,
		// which starts with the wire's current color. The color is copied only when that panel is
		// first created.
		if (lObj.name.StartsWith ("LabObjectCurveMotion_XZ")) {
			gmeColorSetting = Lab3D.GetChildGameObjectStartsWith (gme_CanvasMain, "Panel_DengyeSetting");
			if (gmeColorSetting == null) {
				gmeColorSetting = GameObject.Instantiate(Resources.Load ("Prefabs/Elec_Dialogs/Panel_DengyeSetting"), Vector3.zero, Quaternion.identity) as GameObject;
				gmeColorSetting.transform.SetParent (gme_CanvasMain.transform);
				gmeColorSetting.transform.localScale = new Vector3 (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
				gmeColorSetting.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-gme_CanvasMain.GetComponent<RectTransform> ().rect.width / 2, 0);
				if (CameraMain_S.Is3D || CameraMain_S.IsVR)
					gmeColorSetting.transform.localPosition = new Vector3 (gmeColorSetting.transform.localPosition.x, gmeColorSetting.transform.localPosition.y, 0);
				gmeColorSetting.GetComponent<_ColorSetting_S> ().color = lObj.gmeObj.GetComponent<_Wire_S> ().wireColor;
			}
			return;
		}

		// Keeps the text after the last '/', e.g. "Prefabs/Elec_Dialogs/Panel_X" gives "Panel_X".
		// Without a '/', LastIndexOf returns -1 and the whole path is kept.
		panelName = lObj.settingDialogName.Substring (lObj.settingDialogName.LastIndexOf ("/") + 1, lObj.settingDialogName.Length - lObj.settingDialogName.LastIndexOf ("/") - 1);
		gme = Lab3D.GetChildGameObjectStartsWith (gme_CanvasMain, panelName);
		lObj.gmeObj.SendMessageUpwards ("SwitchCurrentObject");
		if (gme == null) {
			gme = GameObject.Instantiate(Resources.Load (lObj.settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
			gme.transform.SetParent (gme_CanvasMain.transform);
			gme.transform.localScale = new Vector3 (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
			gme.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-gme_CanvasMain.GetComponent<RectTransform> ().rect.width / 2, 0);
		}
		// Unlike the other two branches, this z reset also applies when the panel already existed.
		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
			gme.transform.localPosition = new Vector3 (gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ElecDelete(){
		LabObject labObj;
		GameObject gmeBtnCanvasPanelDengyeSetting_S;
		GameObject gmeCanvasBtns;
		RunElectrics_S run1_Electrics;
		// Nothing is deleted while a dialog is showing.
		if (Lab3D.isShowingDialog)
			return;

		labObj = Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName);
		if (labObj != null) {
			// Deletion is delegated to the RunElectrics_S on the object named "dengye", not to
			// this instance.
			run1_Electrics = GameObject.Find ("dengye").GetComponent<RunElectrics_S> ();
			if(run1_Electrics == null)
				return;
			run1_Electrics.DeleteSelecteElecDevOrElecWire();
			labObj.labMenu.isShowing = false;
		}

		gmeBtnCanvasPanelDengyeSetting_S = GameObject.Find ("PanelDengyeSetting_S");
		gmeCanvasBtns = GameObject.Find ("Canvas_Btns");
		if (gmeBtnCanvasPanelDengyeSetting_S != null)
			gmeBtnCanvasPanelDengyeSetting_S.SetActive (false);
		if (gmeCanvasBtns != null)
			gmeCanvasBtns.SetActive (false);
		// Resets the selection and freeze flags so mouse control goes back to normal, then
		// refreshes the terminals.
		Lab3D.isMouseSelected = false;
		Lab3D.isFreeze = false;
		Lab3D.isMouseCtrlButton = true;
		ElectricsCommon.UpdateJieXianZhus ();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnMouseDownJieXianZhu(ElectricsDeviceJieXianZhuInfo jie_xian_zhu) {
		_Wire_S wireCreated;
		_Wire_S wireShow;

		if (Lab3D.iShowModalLevel != 0)
			return;

		Debug.Log ("OnMouseDownJieXianZhu");

		// First click: shows the plane the wire is drawn on, marks a wire operation as active, and
		// starts a new wire from this terminal.
		if (!CanCreateWire)
			return;

		if (wireCreating == null) {
			gmeObjLayerForCreateElecWire.SetActive (true);//默认显示画线的基准面---
			ElectricsCommon.isOperateWire = true;
			wireCreating = (GameObject)GameObject.Instantiate (Resources.Load (Lab3D.ResPath_ElectricsObjects + "wire"), Vector3.zero, Quaternion.identity);
			wireCreated = wireCreating.GetComponent<_Wire_S> ();
			wireCreated.LinkFrom (jie_xian_zhu);
			return;
		}

		wireShow = wireCreating.GetComponent<_Wire_S> ();

		// Clicking the start terminal again, meaning the same device and node, cancels the wire.
		// This is the only path here that clears isOperateWire.
		if (wireShow.JieXianZhuFrom.DeviceObjcet == jie_xian_zhu.DeviceObjcet && wireShow.JieXianZhuFrom.Node == jie_xian_zhu.Node) {
			Destroy (wireCreating);
			ElectricsCommon.isOperateWire = false;
		}
		else
		{
			// Drops the last in-progress point before attaching the end, so the wire ends exactly
			// on the terminal.
			wireShow.RemoveLastAcrossPoint ();
			wireShow.LinkTo (jie_xian_zhu);
			Debug.Log ("11");
		}

		// In both cases the pending wire is released and the drawing plane is hidden, so the next
		// click starts a new wire.
		wireCreating = null;
		gmeObjLayerForCreateElecWire.SetActive (false);
	}
}
