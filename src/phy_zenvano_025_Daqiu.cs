/*
 * Awake registers this object in Lab3D.labObjs as a LabObject with a one-entry menu, using the
 * transform's name and a fixed label.
 */
using UnityEngine;

public class phy_zenvano_025_Daqiu : MonoBehaviour
{
    LabObject labObj;
    void Awake()
    {
        labObj = new LabObject();

        labObj.name = transform.name;
        labObj.gmeObj = this.gameObject;

        labObj.labMenu = new LabMenu();
        // iCount must match the lengths of iMenuState and strMenu, here one entry each.
        labObj.labMenu.iCount = 1;
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "大球";

        labObj.isMenuEnable = true;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        Lab3D.labObjs.Add(labObj);
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
        }
    }
}
