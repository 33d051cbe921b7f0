using System.Collections.Generic;
using UnityEngine;

// The step that reads the mouse and the keys each frame and hands on to CameraMain_S's own members:
// the mouse position (tmpMouseX/Y), the drag of a picked object (MoveGameObjectByMouse),
// the lifted toolbox button (OnPanelQJXButtonsMouseDown) and its drop, the orbit (speed_SP), the
// arrow keys (speedLeftArrow/speedFrontArrow) and the frame-rate check (Init_Frame/Update_Frame).
public partial class CameraMain_S : MonoBehaviour
{
    void Start()
    {
        // The check's window: a reading every half second (as _About_S counts its frames), averaged
        // over ten readings (Check_Frame's own example).
        list_fps = new List<float>();
        updateInterval = 0.5f;
        updateCount_Frame = 10;
        Init_Frame();
        // The lab's UI canvas, which holds the toolbox panel, as the lab objects' forms find it.
        gmeCanvas = GameObject.Find("Canvas");
    }

    /// <summary>Called by Update each frame before it moves the camera.</summary>
    private void UpdateMouseAndKeys()
    {
        Update_Frame();

        tmpOldMouseX = tmpMouseX;
        tmpOldMouseY = tmpMouseY;
        tmpMouseX = Input.mousePosition.x;
        tmpMouseY = Input.mousePosition.y;

        // A press on a player picks it, with the grabbed point its control plane needs (the rays
        // skip the same layers as ShowPopMenu's).
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            LayerMask layerMask = ~((1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190562))) | (1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190594))));
            if (Physics.Raycast(cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f)), out hit, 100f, layerMask) && Lab3D.Players.Contains(hit.transform.gameObject))
            {
                hitObjByMouse = hit.transform.gameObject;
                RayCastPoint = hit.point;
                RayCastPointToPosition = hit.point - hitObjByMouse.transform.position;
                oldPositionUsedByMove = hitObjByMouse.transform.position;
                isFirstMove = true;
            }
        }

        // A lifted toolbox button follows the mouse; let go where the ray meets the desk, it makes
        // its object there, one fewer is left, and the button goes back to its place in the row.
        foreach (LabQJX.QJXButton b in Lab3D.labQJX.buttons)
        {
            if (!b.isCreating)
            {
                continue;
            }
            GameObject btn = GameObject.Find(b.gmeObjBtnName);
            btn.transform.position = new Vector3(tmpMouseX + relativeX, tmpMouseY + relativeY, btn.transform.position.z);
            if (Input.GetMouseButtonUp(0))
            {
                Ray ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f));
                float enter;
                if (new Plane(Vector3.up, Lab3D.labScene.desktopPosition).Raycast(ray, out enter))
                {
                    Instantiate(Resources.Load(b.gmeObjPrefabName), ray.GetPoint(enter), Quaternion.identity);
                    b.Count--;
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
                btn.transform.SetParent(gmePanelQJXButtons.transform);
                btn.GetComponent<RectTransform>().anchoredPosition = b.anchoredPosition;
                b.isCreating = false;
                isGloabCreating = false;
            }
        }

        // Held on a picked object, the left button drags it; held anywhere else but on a control,
        // it turns the camera round the look-at point with the mouse's sideways move.
        speed_SP = 0f;
        if (Input.GetMouseButton(0) && hitObjByMouse != null)
        {
            MoveGameObjectByMouse(hitObjByMouse, tmpOldMouseX, tmpOldMouseY, tmpMouseX, tmpMouseY);
        }
        else if (Input.GetMouseButton(0) && !Lab3D.isMouseCtrlButton)
        {
            speed_SP = (tmpMouseX - tmpOldMouseX) * 0.2f;
        }
        if (Input.GetMouseButtonUp(0))
        {
            hitObjByMouse = null;
            Lab3D.isMouseCtrlButton = false;
        }

        // The arrow keys move the camera along its own axes: up/down forward and back, right/left
        // sideways.
        speedFrontArrow = Input.GetKey(KeyCode.UpArrow) ? 0.01f : Input.GetKey(KeyCode.DownArrow) ? -0.01f : 0f;
        speedLeftArrow = Input.GetKey(KeyCode.RightArrow) ? 0.01f : Input.GetKey(KeyCode.LeftArrow) ? -0.01f : 0f;
    }
}
