/*
 * Uses trigger overlap to track whether colliders named shiJiPian or zaiBoPianUp are inside this
 * tube, and shows the zaiBoPianUp object's first child only while it is inside.
 */
using UnityEngine;

// 管子
public class phy_zenvano_063_DiGuan : MonoBehaviour {

	public bool isEnter_ShiJiPingUp;
	public bool isEnter_ZaiBoPianUp;

	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "shiJiPian") {
			isEnter_ShiJiPingUp = true;
		}
		else if(other.gameObject.name == "zaiBoPianUp") {
			isEnter_ZaiBoPianUp = true;
			// Needs zaiBoPianUp to have at least one child.
			other.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other) {
		if(other.gameObject.name == "shiJiPian") {
			isEnter_ShiJiPingUp = false;
		}
		else if(other.gameObject.name == "zaiBoPianUp") {
			isEnter_ZaiBoPianUp = false;
			other.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
