/*
 * Keeps two flags, set on trigger enter and cleared on exit, telling whether the collider named
 * CapControl or the one named zaiBoPianUp currently overlaps this object; names must match
 * exactly.
 */
using UnityEngine;

// 盖波片控制者
public class phy_zenvano_063_GaiBoPian : MonoBehaviour {
	public Transform go_NieZi;
	public Transform go_ZaiBoPian;
	public Transform tr_ZaiBoPianUp;

	public bool isEnter_NieZi;			// 是否碰到镊子
	public bool isEnter_ZaiBoPian;		// 是否碰到再播片参考线
	
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "CapControl") {
			isEnter_NieZi = true;
		}
		else if(other.gameObject.name == "zaiBoPianUp") {
			isEnter_ZaiBoPian = true;
		}
	}

	private void OnTriggerExit(Collider other) {
		if(other.gameObject.name == "CapControl") {
			isEnter_NieZi = false;
		}
		else if(other.gameObject.name == "zaiBoPianUp") {
			isEnter_ZaiBoPian = false;
		}
	}
}
