/*
 * Handles pointer events on one circuit image by forwarding each one to the shared
 * _PanelDianLuTuGrid_S in script, and every handler does nothing while script is null. Pressing
 * selects the image and stores the drag offset, releasing clears the drag flag and asks the panel
 * to auto-link, and clicking a selected image that was not moved opens a menu kept inside the
 * panel. Entering and leaving tint or clear the image unless it is selected. A small-area press
 * cancels a wire being drawn by dropping the last entry in the panel's wire list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;  

public class ImageObj_S : MonoBehaviour
{
    private Vector3 vctLocalPositionMouse;
    public _PanelDianLuTuGrid_S script;

    public ImageObj_S()
    {
    }

    public void Awake()
    {
    }

    public void OnImageObjSmallDown()
    {
        if (script != null)
        {
            if (script.isWireCreating)
            {
                script.isWireCreating=false;
                // ImageWireRect_S appends the wire it is building to the end of wireObjs, so the
                // last entry is the unfinished one.
                script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count-1);
                script.gmeButtonCancelWire.SetActive(false);
                Debug.Log("取消划线");
                script.isNeedReFreshDianLuTu0 = true;
            }
        }
    }

    public void OnImageObjDown()
    {
        // The screen mouse point is moved into the parent's local space so it can be compared with
        // this image's localPosition.
        vctLocalPositionMouse = gameObject.transform.parent.transform.InverseTransformPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        //设置选择
        if (script != null)
        {
            // Wires are deselected before this image is marked selected, so the refresh that
            // follows draws only one selection.
            script.SetWiresUnSelected();
            script.gmeImageObjSelected = gameObject;
            script.ReFreshDianLuTu(1);
            // The offset is press point minus image position, for example mouse (120,80) and image
            // (100,50) give (20,30); z is zeroed below so a drag stays on the panel plane.
            script.vctOffset = vctLocalPositionMouse - gameObject.transform.localPosition;
            script.vctOffset = new Vector3(script.vctOffset.x, script.vctOffset.y, 0);
            script.isImageObjDown = true;
            script.gmePanelMenu.SetActive(false);
            script.gmePanelMenuWire.SetActive(false);
        }
    }

    public void OnImageObjUp()
    {
        if (script != null)
        {
            script.isImageObjDown = false;
            script.AutoLinkElecObj(true);
            Debug.Log("OnImageObjUp");
        }
    }
    public void OnImageObjEnter()
    {
        if (script != null)
        {
            if (!script.isCreating)
            {
                if(script.gmeImageObjSelected != gameObject)
                {
                    gameObject.GetComponent<Image>().color = new Color(0.5f, 1,1, 0.2509804f);
                }
            }
        }
    }
    public void OnClick()
    {
        if (script != null)
        {
            if (script.gmeImageObjSelected == gameObject)
            {
                if (!script.isMoved && !script.isCreating)
                {
                    script.gmePanelMenu.SetActive(true);
                    // The menu opens to the right of the image by twice fScalePixel plus 30.
                    script.gmePanelMenu.transform.position = gameObject.transform.position + new Vector3(script.labObjDianLuTu.fScalePixel * 2 + (float)30, 0, 0);

                    //菜单保持在面板范围内
                    for (int a = 0; a < 5; a++)
                    {
                        if (script.gmePanelMenu.transform.position.y - 75 < script.gmePanelRightBottom.transform.position.y)
                        {
                            script.gmePanelMenu.transform.position += new Vector3(0, 30, 0);
                        }
                    }
                    for (int a = 0; a < 5; a++)
                    {
                        if (script.gmePanelMenu.transform.position.y + 75 > script.gmePanelLeftTop.transform.position.y)
                        {
                            script.gmePanelMenu.transform.position -= new Vector3(0, 30, 0);
                        }
                    }
                    for (int a = 0; a < 5; a++)
                    {
                        if (script.gmePanelMenu.transform.position.x - 15 < script.gmePanelLeftTop.transform.position.x)
                        {
                            script.gmePanelMenu.transform.position += new Vector3(30, 0, 0);
                        }
                    }
                    for (int a = 0; a < 5; a++)
                    {
                        if (script.gmePanelMenu.transform.position.x + 15 > script.gmePanelRightBottom.transform.position.x)
                        {
                            script.gmePanelMenu.transform.position -= new Vector3(30, 0, 0);
                        }
                    }
                }
            }
            // isMoved is cleared on every click, selected or not, so the next click starts without
            // the flag.
            script.isMoved = false;
        }
    }

    public void OnImageObjExit()
    {
        if (script != null)
        {
            if (script.gmeImageObjSelected != gameObject)
            {
                // A selected image keeps its current color when the pointer leaves.
                gameObject.GetComponent<Image>().color = new Color(1,1,1, 0);
            }
        }
    }
}
