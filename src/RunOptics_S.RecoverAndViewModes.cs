/*
 * Restores view and control settings and switches the main camera between perspective and an
 * orthographic 2D view. RecoverSet runs after a file load and takes the light toggle, 2D mode,
 * control mode and camera pose from the static OpticCommon values. SetTo2DCoordinate and
 * SetTo3DCoordinate each return at once when the camera is already in the requested mode. Both
 * record the new look-at point in Lab3D.labScene.
 */
using UnityEngine;

public partial class RunOptics_S : MonoBehaviour
{
    public void RecoverSet()
    {
        if (gmeCanvasMain == null)
        {
            gmeCanvasMain = GameObject.Find("_CanvasMain");
        }

        // Setting isOn through the Toggle also fires its value-changed handlers when the value
        // actually changes.
        gmeCanvasMain.GetComponent<_CanvasMain_S>()
            .gmeButtonLight.GetComponent<UnityEngine.UI.Toggle>()
            .isOn = OpticCommon.LightBool;

        // Only "2D" triggers a switch; any other module state leaves the camera as it is. Control
        // states other than Move, Rotate and Hand are ignored.
        if (OpticCommon.ModuleState == "2D")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().On2DCoordinateClick();
        }

        if (OpticCommon.ControlState == "Move")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnMoveClick();
        }
        else if (OpticCommon.ControlState == "Rotate")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnRotateClick();
        }
        else if (OpticCommon.ControlState == "Hand")
        {
            SetToHand();
        }

        if (CamMain == null)
        {
            CamMain = GameObject.Find("CamMain");
        }

        // The order is position, then LookAt, then eulerAngles, so the final assignment replaces
        // the rotation LookAt produced and the stored angles decide the orientation. The look-at
        // point is still kept in labScene.
        CamMain.transform.position = new Vector3(OpticCommon.CamMainPos_X, OpticCommon.CamMainPos_Y,
            OpticCommon.CamMainPos_Z);
        CamMain.transform.LookAt(new Vector3(OpticCommon.CamLokAt_X, OpticCommon.CamLokAt_Y, OpticCommon.CamLokAt_Z));
        CamMain.transform.eulerAngles = new Vector3(OpticCommon.CamRot_X, OpticCommon.CamRot_Y,
            OpticCommon.CamRot_Z);
        Lab3D.labScene.lookAtPositionNow1 =
            new Vector3(OpticCommon.CamLokAt_X, OpticCommon.CamLokAt_Y, OpticCommon.CamLokAt_Z);
    }

    public void SetTo2DCoordinate()
    {
        if (Camera.main.orthographic)
        {
            return;
        }

        // The origin's screen position and the camera rotation are stored in labScene before the
        // switch.
        Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Lab3D.labScene.rotation = Camera.main.transform.rotation;

        Vector2 pos1, pos2;
        // beishu ends as the largest on-screen length, in pixels, of a one-unit step from the
        // origin along x, y or z. With 50 pixels on a 1000-pixel-high screen, orthographicSize
        // becomes 1000 / 2 / 50 = 10. If all three lengths are 0, beishu stays 0 and the divisions
        // below give infinity.
        float beishu = 0;
        pos1 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        pos2 = Camera.main.WorldToScreenPoint(new Vector3(1, 0, 0));
        if (Vector2.Distance(pos1, pos2) > beishu)
        {
            beishu = Vector2.Distance(pos1, pos2);
        }

        pos2 = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0));
        if (Vector2.Distance(pos1, pos2) > beishu)
        {
            beishu = Vector2.Distance(pos1, pos2);
        }

        pos2 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 1));
        if (Vector2.Distance(pos1, pos2) > beishu)
        {
            beishu = Vector2.Distance(pos1, pos2);
        }

        Camera.main.orthographic = true;
        Camera.main.orthographicSize = Screen.height / 2f / beishu;
        Lab3D.labScene.size = Camera.main.orthographicSize;
        // The camera is placed so the origin stays where it was drawn. For example, width 1600,
        // pos1.x 900 and beishu 50 give x = (800 - 900) / 50 = -2. With z at -100 and identity
        // rotation, the camera looks along +z.
        Camera.main.transform.position = new Vector3((Screen.width / 2f - pos1.x) / beishu,
            (Screen.height / 2f - pos1.y) / beishu, -100);
        Camera.main.transform.rotation = Quaternion.identity;
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(Camera.main.transform.position.x,
            Camera.main.transform.position.y, Camera.main.transform.position.z + 1);
    }

    public void SetTo3DCoordinate()
    {
        Vector3 lookAtPoint;
        if (!Camera.main.orthographic)
        {
            return;
        }

        // Returns to a fixed perspective pose at (0, 0.47, -1.23) looking at (0, 0.2, 0). The
        // values SetTo2DCoordinate stored in labScene are not read here.
        Camera.main.orthographic = false;
        Camera.main.transform.position = new Vector3(0, 0.47f, -1.23f);
        lookAtPoint = new Vector3(0, 0.2f, 0);
        Camera.main.transform.LookAt(lookAtPoint);
        Lab3D.labScene.lookAtPositionNow1 = lookAtPoint;
    }
}
