/*
 * Builds wires in the shared panel's wire list from presses on a grid rectangle, and handles a
 * press only while isFirstDown is true, clearing that flag. With no wire in progress, it finds an
 * enabled terminal at the start cell, appends a new wire that starts there and sets
 * isWireCreating. With a wire in progress, it either adds a control dot at the end cell or ends
 * the wire at a terminal on that cell. Ending on the start cell cancels the wire. A terminal's
 * cell is its object's position plus the terminal offset, truncated to int.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;  

public class ImageWireRect_S : MonoBehaviour
{
    public _PanelDianLuTuGrid_S script;

    private float fXGrid_Start;
    private float fYGrid_Start;
    private float fXGrid_End;
    private float fYGrid_End;
    public int iXGrid_Start;
    public int iYGrid_Start;
    public int iXGrid_End;
    public int iYGrid_End;
    public bool isDotting;
    public bool isFirstDown;

    void Start()
    {
        
    }

    public void OnImageWireRectDown()
    {
        if (!isFirstDown)
        {
            return;
        }
        isFirstDown = false;
        Debug.Log("从电力中转杆子开始划线... " + Time.time);

        script.SetWiresUnSelected();
        script.gmePanelMenu.SetActive(false);
        script.gmePanelMenuWire.SetActive(false);
        // A right-button press still deselects wires and hides the menus, but it never starts or
        // changes a wire.
        if (Input.GetMouseButtonDown(1))
        {
            return;
        }

        //划线
        if (script.isWireCreating)
        {
            if (script.labObjDianLuTu.wireObjs.Count == 0)
            {
                return;
            }
            // The wire being built is always the last entry, because it is appended only when a
            // start terminal is found.
            LabObjectDianLuTu.WireObject wireLastThis = script.labObjDianLuTu.wireObjs[script.labObjDianLuTu.wireObjs.Count - 1];

            //增加中间点
            if (isDotting)
            {
                if (wireLastThis.JieControlDots.Count > 0)
                {
                    Vector2 vctLast = wireLastThis.JieControlDots[wireLastThis.JieControlDots.Count - 1];
                    // Only the most recent dot is compared: with dots [(3,4)] and end (3,4)
                    // nothing is added, but a dot equal to an earlier one can still be added.
                    if (iXGrid_End == vctLast.x && iYGrid_End == vctLast.y)
                    {
                        Debug.Log("控制点已存在");
                        return;
                    }
                }
                Vector2 vctAdd = new Vector2(iXGrid_End, iYGrid_End);
                wireLastThis.JieControlDots.Add(vctAdd);
                Debug.Log("增加控制点");
                script.ReFreshDianLuTu(0);
                return;
            }

            //确认终点
            for (int i = 0; i < script.labObjDianLuTu.elecObjs.Count; i++)
            {
                for (int j = 0; j < script.labObjDianLuTu.elecObjs[i].iJXZCount; j++)
                {
                    if (!script.labObjDianLuTu.elecObjs[i].vctJXZ_Enable[j])
                    {
                        continue;
                    }
                    // The sum is truncated, for example position (2,3) plus offset (1,0) matches
                    // end cell (3,3); if no enabled terminal matches, the press is ignored and the
                    // wire stays in progress.
                    if (iXGrid_End == (int)(script.labObjDianLuTu.elecObjs[i].position.x + script.labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].x)
                        && iYGrid_End == (int)(script.labObjDianLuTu.elecObjs[i].position.y + script.labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].y))
                    {
                        //回到起始杆，取消划线
                        if (iXGrid_End == iXGrid_Start && iYGrid_End == iYGrid_Start)
                        {
                            script.isWireCreating = false;
                            script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count - 1);
                            script.gmeButtonCancelWire.SetActive(false);
                            Debug.Log("取消划线");
                            script.ReFreshDianLuTu(0);
                            return;
                        }

                        // Both the object and its guid are stored, so the end is kept by reference
                        // and by id.
                        wireLastThis.JXZ_To_ElecObj = script.labObjDianLuTu.elecObjs[i];
                        wireLastThis.str_To_guid = script.labObjDianLuTu.elecObjs[i].guid;
                        wireLastThis.JXZ_To_Index = j;

                        script.isWireCreating = false;
                        script.gmeButtonCancelWire.SetActive(false);
                        Debug.Log("划至此结束杆子");
                        script.ReFreshDianLuTu(0);
                        return;
                    }
                }
            }
        }
        //增加一个划线
        else
        {
            // The flag is set before a start terminal is found; if no enabled terminal matches, no
            // wire is added and isWireCreating is cleared again.
            script.isWireCreating = true;
            LabObjectDianLuTu.WireObject wireNewThis = new LabObjectDianLuTu.WireObject();

            //从电力中转杆子开始
            for (int i = 0; i < script.labObjDianLuTu.elecObjs.Count; i++)
            {
                for (int j = 0; j < script.labObjDianLuTu.elecObjs[i].iJXZCount; j++)
                {
                    if (!script.labObjDianLuTu.elecObjs[i].vctJXZ_Enable[j])
                    {
                        continue;
                    }
                    if (iXGrid_Start == (int)(script.labObjDianLuTu.elecObjs[i].position.x + script.labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].x)
                        && iYGrid_Start == (int)(script.labObjDianLuTu.elecObjs[i].position.y + script.labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].y))
                    {
                        //位置传递
                        wireNewThis.JXZ_From_ElecObj = script.labObjDianLuTu.elecObjs[i];
                        wireNewThis.str_From_guid = script.labObjDianLuTu.elecObjs[i].guid;
                        wireNewThis.JXZ_From_Index = j;
                        // The wire is added only after a start terminal matches, so the list never
                        // holds a wire without a start.
                        script.labObjDianLuTu.wireObjs.Add(wireNewThis);

                        script.gmeButtonCancelWire.SetActive(true);
                        Debug.Log("划线起点已确定");
                        return;
                    }
                }
            }
            script.isWireCreating = false;
        }
    }

}
