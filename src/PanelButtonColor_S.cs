/*
 * Handles the color button of a selected object's menu: it makes sure one color form panel exists
 * under the lab canvas, creating it from a resource prefab on first use, then hides the menu panel
 * and resets the shared selection flags on Lab3D. It returns early when no object name is selected
 * or that name maps to no LabObject.
 */
using UnityEngine;

public class PanelButtonColor_S : MonoBehaviour {

	void Start() {
	}

	void Update() {
	}
	public void OnButtonColorDown() {
		GameObject LabColor3DPanelShow = GameObject.Find(LabCanvasName);
		if (Lab3D.lastSelectedGmeObjName == null) {
			return;
		}
		// Looking the panel up by name prefix lets a panel made on an earlier click be reused, so
		// repeated clicks do not stack copies.
		GameObject gmePanelColor = Lab3D.GetChildGameObjectStartsWith(LabColor3DPanelShow, ColorPanelName);
		LabObject labIns = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		// labIns is dereferenced further down, after the menu is hidden.
		if (labIns == null) {
			return;
		}
		if (gmePanelColor == null) {
			gmePanelColor = GameObject.Instantiate(Resources.Load("_Default_Any3D_0/Panel/_FormColorRGB_32x16"), Vector3.zero, Quaternion.identity) as GameObject;
			gmePanelColor.name = ColorPanelName;
			gmePanelColor.transform.SetParent(LabColor3DPanelShow.transform);
			// Uniform scale is the ratio base over scale on every axis, e.g. base 1 and scale 2
			// gives 0.5.
			gmePanelColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
			RectTransform LabColor3DPanelShowRectTransform = LabColor3DPanelShow.GetComponent<RectTransform>();
			Rect rect = LabColor3DPanelShowRectTransform.rect;
			// Shifts the panel left by half the canvas width, e.g. an 800-wide canvas puts it at x
			// = -400, y = 0.
			gmePanelColor.GetComponent<RectTransform>().anchoredPosition = new Vector2(rect.width * -0.5f, 0);
			if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
				// In 3D or VR modes local z is zeroed so the panel lies in the canvas plane,
				// keeping the anchored x and y.
				gmePanelColor.transform.localPosition = new Vector3(gmePanelColor.transform.localPosition.x, gmePanelColor.transform.localPosition.y, 0);
			}
		}
		// The menu panel is hidden only after the color panel is in place, and the menu's showing
		// flag is cleared so it stays closed.
		GameObject.Find(Panel3DAnyName).SetActive(false);
		labIns.labMenu.isShowing = false;
		Lab3D.isMouseSelected = false;
		Lab3D.isMouseCtrlButton = true;  //~这个渲染边线
	}
	const string ColorPanelName = "_PanelForm_Z3dColor_text_R";
	const string Panel3DAnyName = "FormPanel3DAnyR";
	const string LabCanvasName = "LabCanvasO";


}
