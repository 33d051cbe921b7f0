/*
 * Registers this object in the shared lab object list with a one-entry enabled menu when it wakes,
 * then snaps its position to the controller's ball transform every frame.
 */
using UnityEngine;

public class phy_zenvano_027_FaLaDiLabObj : MonoBehaviour
{
    private LabObject labObj;
    void Awake()
    {
        labObj = new LabObject();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // Keep iCount equal to the lengths of strMenu and iMenuState.
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];

        labObj.labMenu.strMenu[0] = "按钮";
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 1;

        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copies position only, not rotation.
        transform.position = phy_zenvano_027.instance.faLaDiBall.position;
    }
}
