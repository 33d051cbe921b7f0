/*
 * Handles press and release on a wire's body in the circuit grid through the shared
 * _PanelDianLuTuGrid_S script. Press makes this wire the selected one, hides both menus and
 * requests a redraw; release ends any dot move and, unless something is being created, opens the
 * wire menu clamped inside the panel corners.
 */
using UnityEngine;

public class PanelWire_S : MonoBehaviour
{
    public _PanelDianLuTuGrid_S script;
    public LabObjectDianLuTu.WireObject wireObj;

    public void OnPanelWireDown()
    {
        if (script != null)
        {
            // Every wire's flag is rewritten, so only entries matching wireObj stay selected; with
            // no match, all end up deselected.
            for (int i = 0; i < script.labObjDianLuTu.wireObjs.Count; i++)
            {
                if (wireObj == script.labObjDianLuTu.wireObjs[i])
                {
                    script.labObjDianLuTu.wireObjs[i].isSelected = true;
                }
                else
                {
                    script.labObjDianLuTu.wireObjs[i].isSelected = false;
                }
            }
            script.gmePanelMenu.SetActive(false);
            script.gmePanelMenuWire.SetActive(false);
            script.isNeedReFreshDianLuTu1 = true;
        }
    }
    public void OnPanelWiretUp()
    {
        Debug.Log("妈D！过程失败了");
        // Unlike the press handler, this reads script without a null check, so it must be assigned
        // before a release arrives.
        script.isMoveWireDot = false;
        if (script.isCreating)
        {
            return;
        }
        if (script.isWireCreating)
        {
            return;
        }
        script.gmePanelMenuWire.SetActive(true);
        script.gmePanelMenuWire.transform.position = transform.position + new Vector3(30, 0, 0);
        // Same placement as the dot menu: start 30 units to the right, then up to five 30-unit
        // nudges per edge against a 15-unit margin.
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
    }
}
