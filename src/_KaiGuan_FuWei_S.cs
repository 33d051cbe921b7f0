/*
 * Models a push button that closes one resistive cell only while it is held. A collider with the
 * name of ShowLine.VRcontroller_obj calls OnMouseDownHandle on every physics step it stays in the
 * trigger, and calls OnMouseUpHandle when it leaves. A press lowers ButtonHandle, sets
 * Lab3D.isFreeze and adds the cell to the shared RunElectrics circuit; a release raises the
 * handle, sets isFreeze from savedFreeze and removes the cell. The shared Lab3D.isMouseCtrlButton
 * flag lets only the first press through until a release clears it.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _KaiGuan_FuWei_S : ElectricsDevice
{
    private bool isOn = false;      // is the switch on？
    private float resistance = 0.1f;    // the resistance of the line
    private GameObject gmeObjAnNiu000Handle;
    private bool savedFreeze;
    protected override void InitCircuit()
    {
        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        // The cell is built but not added, so the button starts open.
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        // ButtonHandle must be a child of this object, since .gameObject is read on the Find
        // result without a check.
        gmeObjAnNiu000Handle = transform.Find("ButtonHandle").gameObject;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "Advanced setting of power plant";

        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.iCount = 1;
        labObj.isMenuEnable = true;

        labObj.labMenu.isShowing = false;

        labObj.showName = "Button" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);
    }
    private void OnMouseDownHandle(string flag)
    {
        // While a modal level is above zero, presses are ignored and the shared flag is left as it
        // is.
        if (Lab3D.iShowModalLevel > 0)
            return;

        // Once the shared flag is set, later calls return here. The release handler clears it
        // again, so the next press gets through.
        if (!Lab3D.isMouseCtrlButton)
        {
            Lab3D.isMouseCtrlButton = true;
        }
        else
        {
            return;
        }

        // The flag is already set at this point, so a press from another source still blocks later
        // presses until a release.
        if (flag != "RightHand")
            return;

        Lab3D.isFreeze = true;

        isOn = true;

        if (gmeObjAnNiu000Handle != null)
        {
            Vector3 localPos = gmeObjAnNiu000Handle.transform.localPosition;
            gmeObjAnNiu000Handle.transform.localPosition = new Vector3(localPos.x, 0.015f, localPos.z);
        }
        RunElectrics.Circuit.AddCell(cells[0]);
    }
    private void OnMouseUpHandle(string flag)
    {
        if (Lab3D.iShowModalLevel > 0)
            return;

        // The flag is cleared before the source check, so a release from any source reopens the
        // gate.
        Lab3D.isMouseCtrlButton = false;

        if (flag != "RightHand")
            return;

        Lab3D.isFreeze = savedFreeze;

        isOn = false;

        if (gmeObjAnNiu000Handle != null)
        {
            Vector3 localPos = gmeObjAnNiu000Handle.transform.localPosition;
            // A height of 0.02 puts the handle back up, while a press sets it to 0.015.
            gmeObjAnNiu000Handle.transform.localPosition = new Vector3(localPos.x, 0.02f, localPos.z);
        }
        RunElectrics.Circuit.RemoveCell(cells[0]);
    }
    void XiuFu()
    {
    }
    void Update()
    {
    }
    private void OnTriggerStay(Collider other)
    {
        if (ShowLine.VRcontroller_obj != null)
        {
            if (other.name == ShowLine.VRcontroller_obj.name)
            {
                OnMouseDownHandle("RightHand");
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (ShowLine.VRcontroller_obj != null)
        {
            if (other.name == ShowLine.VRcontroller_obj.name)
            {
                OnMouseUpHandle("RightHand");
            }
        }
    }
}
