/*
 * Handles press and release on a wire's endpoint marker, driving state kept on the shared
 * _PanelDianLuTuGrid_S script. Press finds the wire by reference, marks it selected, flags this
 * marker as the one being moved and stores the grab offset; release either just clears the move
 * flags or, for a plain click, opens the wire menu beside the marker.
 */
using UnityEngine;

public class PanelWireDot_S : MonoBehaviour
{
    public _PanelDianLuTuGrid_S script;
    public LabObjectDianLuTu.WireObject wireObj;
    public int iWireDotIndex;

    public void OnPanelWireDotDown()
    {
        Debug.Log("OnPanelWireDotDown Failed!!!  #You shouldn't choose any wire dot by yourself!");
        if (script == null)
        {
            return;
        }

        // The lookup compares by reference; a wire that is not in the list ends the handler before
        // any move state is set.
        int iWireIndex = -1;
        for (int i = 0; i < script.labObjDianLuTu.wireObjs.Count; i++)
        {
            if (wireObj == script.labObjDianLuTu.wireObjs[i])
            {
                script.labObjDianLuTu.wireObjs[i].isSelected = true;
                iWireIndex = i;
                break;
            }
        }
        if (iWireIndex < 0)
        {
            return;
        }

        script.gmeImageWireDotSelected = gameObject;
        script.isMoveWireDot = true;

        // Grab offset is the mouse position taken into the parent's local space minus the marker's
        // local position, with z zeroed on the next lines.
        Vector3 vctMouse = gameObject.transform.parent.transform.InverseTransformPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0))
            - gameObject.transform.localPosition;
        script.vctOffset = vctMouse;
        script.vctOffset = new Vector3(script.vctOffset.x , script.vctOffset.y, 0);

        script.gmePanelMenu.SetActive(false);
        script.gmePanelMenuWire.SetActive(false);

        // Pressing a dot while a wire is being drawn abandons that wire by removing the last entry
        // of the wire list and hiding its cancel button.
        if (script.isWireCreating)
        {
            script.isWireCreating = false;
            script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count - 1);
            script.gmeButtonCancelWire.SetActive(false);
            Debug.Log("OnPanelWireDotDown  #WireCreating cancelled");
        }
        script.isNeedReFreshDianLuTu1 = true;
    }


    public void OnPanelWireDotUp()
    {
        Debug.Log("此处按键抬起：Up Clean!!!  #panelwiredot_s #WireDotSetFalse");
        // Releases that end creation or an actual drag only reset the flags, so the menu opens
        // just for a click that left the dot in place.
        if (script.isCreating || script.isWireCreating || script.isWireDotMoved)
        {
            script.isMoveWireDot = false;
            script.isWireDotMoved = false;
            return;
        }

        script.gmePanelMenuWire.SetActive(true);
        script.gmePanelMenuWire.transform.position = transform.position + new Vector3(30, 0, 0);
        // Each clamp loop shifts the menu at most five 30-unit steps until a 15-unit margin clears
        // the corner anchor: menu y 10 with bottom anchor y 20 moves once to 40, since 40 - 15 =
        // 25 is not below 20. The top check runs after the bottom one, so it wins if both fail.
        for (int i = 0; i < 5; i++)
        {
            Vector3 pos = (script.gmePanelMenuWire.transform.position);
            if (pos.y - 15 < script.gmePanelRightBottom.transform.position.y)
            {
                script.gmePanelMenuWire.transform.position += new Vector3(0, 30, 0);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            Vector3 pos = (script.gmePanelMenuWire.transform.position);
            if (pos.y + 15 > script.gmePanelLeftTop.transform.position.y)
            {
                script.gmePanelMenuWire.transform.position -= new Vector3(0, 30, 0);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            Vector3 pos = (script.gmePanelMenuWire.transform.position);
            if (pos.x - 15 < script.gmePanelLeftTop.transform.position.x)
            {
                script.gmePanelMenuWire.transform.position += new Vector3(30, 0, 0);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            Vector3 pos = (script.gmePanelMenuWire.transform.position);
            if (pos.x + 15 > script.gmePanelRightBottom.transform.position.x)
            {
                script.gmePanelMenuWire.transform.position -= new Vector3(30, 0, 0);
            }
        }

        script.isMoveWireDot = false;
        script.isWireDotMoved = false;
    }
}
