/*
 * Handles the repair button of a selected object's menu: it sends the Lab3D repair message to the
 * selected object's GameObject, hides the menu panel and resets Lab3D's selection flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtonRepair_S : MonoBehaviour {

	void Start() {
	}

	void Update() {
	}
	public void OnButtonRepairDown() {
		GameObject LabCubePanelSmall = GameObject.Find(Lab3D.LabCubePanelSmallName);
		if (Lab3D.lastSelectedGmeObjName == null) {
			return;
		}
		LabObject labIns = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		if (labIns != null) {
			labIns.gmeObj.SendMessage(Lab3D.LabRepairMethod);
		}
		GameObject.Find(Panel3DAnyName).SetActive(false);
		if (labIns != null) {
			labIns.labMenu.isShowing = false;
		}

		Lab3D.isMouseSelected = false;
		Lab3D.isMouseCtrlButton = true;  //~这个渲染边线
	}
	const string Panel3DAnyName = "FormPanel3DAnyR";

}
