/*
 * Registers this game object with the shared Lab3D list during Awake, as a menu-enabled lab object
 * holding a single-entry menu.
 */
using UnityEngine;

public class phy_zenvano_025_QudianqiMenu : MonoBehaviour {
	private LabObject labObj;
	// Use this for initialization
	void Awake () {
		
		labObj = new LabObject();
		
		labObj.isMenuEnable = true;
		labObj.name = gameObject.name;

		labObj.gmeObj = gameObject;
		labObj.labMenu = new LabMenu();
		
		labObj.labMenu.strMenu = new string[1];
		labObj.labMenu.strMenu[0]="¼ÓËÙ";
		labObj.labMenu.menuPosition = new Vector3(0,0,0);
		// Kept equal to the length of strMenu and iMenuState, both one here.
		labObj.labMenu.iCount = 1;
		labObj.labMenu.iMenuState = new int[1];
		labObj.labMenu.iMenuState [0] = 1;

		Lab3D.labObjs.Add(labObj);
	}
	
	void Start () {
		
 	}
	void Update () {
	
		if(Lab3D.mouseState==1)
		{
			
		}
		
	
	}
}
