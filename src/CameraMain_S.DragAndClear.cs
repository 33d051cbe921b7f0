/*
 * Drags a picked object with the mouse and clears the scene. MoveGameObjectByMouse tries three
 * cases in turn: a translate control bound to the object, then a link of one given type, then a
 * free move by the mouse delta. The first two cases place the object by raycasting onto the
 * repositioned TCControlPlane. The fields isFirstMove, RayCastPoint, RayCastPointToPosition and
 * oldPositionUsedByMove carry state from one call to the next. ClearAll destroys the scene's
 * objects, empties the Lab3D lists and recreates one resource when the scene asks for it.
 */
using UnityEngine;

public partial class CameraMain_S : MonoBehaviour {

    private void MoveGameObjectByMouse(GameObject tmpGmeObj, float oldMouseX, float oldMouseY, float newMouseX, float newMouseY) {
        Vector3 screenPointMouseWPoint;
        Vector3 screenPointMouseWPointNow;
        RaycastHit hit;
        Ray ray;
        int layerMask;
        bool hasMoved = false;

        LabObject tmpLabObj = Lab3D.FindLabObjectByName(tmpGmeObj.name);

        // Only the first control whose gameObject is this object is applied; the break at the end
        // of the loop skips any later duplicates.
        foreach (Lab3D.TranslateControl tranCtrl in Lab3D.tranCtrls) {
            if (tranCtrl.gameObject != tmpGmeObj) {
                continue;
            }

            if (tranCtrl.type == 0) {
                // Using the camera-to-object distance as the depth maps both mouse points onto the
                // plane at the object's depth, so the object follows the cursor one to one.
                screenPointMouseWPoint = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY,
                          Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                screenPointMouseWPointNow = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY,
                         Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                tmpGmeObj.transform.Translate(screenPointMouseWPointNow - screenPointMouseWPoint, Space.World);

                if (tranCtrl.isCheckMinMax) {
                    // Clamping is done in local space. For example, local x 5 with min.x 0 and
                    // max.x 3 becomes 3.
                    float clampedX = Mathf.Clamp(tmpGmeObj.transform.localPosition.x, tranCtrl.min.x, tranCtrl.max.x);
                    float clampedY = Mathf.Clamp(tmpGmeObj.transform.localPosition.y, tranCtrl.min.y, tranCtrl.max.y);
                    float clampedZ = Mathf.Clamp(tmpGmeObj.transform.localPosition.z, tranCtrl.min.z, tranCtrl.max.z);
                    tmpGmeObj.transform.localPosition = new Vector3(clampedX, clampedY, clampedZ);
                }
            } else {
                // The plane is parented like the object, so the control's position and rotate
                // values are read in the same local frame as the object.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = tranCtrl.position;
                TCControlPlane.transform.Rotate(tranCtrl.rotate);

                // This runs only while isFirstMove is still set. If projecting onto the plane
                // moves the object by (0,-0.2,0), the offset grows by 0.2 in y, so hit.point minus
                // the offset stays 0.2 lower and keeps the object on the plane.
                if (isFirstMove && !tranCtrl.isLocal) {
                    Vector3 positionBeforeFoot = tmpGmeObj.transform.position;
                    tmpGmeObj.transform.position = Math3D.GetFootOfPlane3D(tmpGmeObj.transform.position, TCControlPlane.transform.TransformDirection(0f, 1f, 0f), TCControlPlane.transform.position);
                    RayCastPointToPosition -= tmpGmeObj.transform.position - positionBeforeFoot;
                }

                // The plane keeps its orientation but passes through the grab point, so the ray
                // hit lies on the drag plane.
                TCControlPlane.transform.position = RayCastPoint;

                // The ray uses the tmpMouseX and tmpMouseY fields, not the newMouse parameters. If
                // nothing on the masked layer is hit within 100 units, the object keeps its
                // earlier position.
                ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f));
                layerMask = 1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190562));
                if (Physics.Raycast(ray, out hit, 100f, layerMask)) {
                    tmpGmeObj.transform.position = hit.point - RayCastPointToPosition;
                }

                // 限制在范围内
                if (tranCtrl.type == 1 && tranCtrl.isCheckMinMax) {
                    float limitedX = tmpGmeObj.transform.localPosition.x;
                    float limitedY = tmpGmeObj.transform.localPosition.y;
                    float limitedZ = tmpGmeObj.transform.localPosition.z;
                    if (limitedX < tranCtrl.min.x) { limitedX = tranCtrl.min.x; }
                    if (limitedX > tranCtrl.max.x) { limitedX = tranCtrl.max.x; }
                    if (limitedY < tranCtrl.min.y) { limitedY = tranCtrl.min.y; }
                    if (limitedY > tranCtrl.max.y) { limitedY = tranCtrl.max.y; }
                    if (limitedZ < tranCtrl.min.z) { limitedZ = tranCtrl.min.z; }
                    if (limitedZ > tranCtrl.max.z) { limitedZ = tranCtrl.max.z; }
                    tmpGmeObj.transform.localPosition = new Vector3(limitedX, limitedY, limitedZ);
                }

                // 限制在直线上
                if (tranCtrl.type == 2) {
                    // Types 2 and 3 both project onto the lineBegin–lineEnd line in local space.
                    // They differ only in the last argument.
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tranCtrl.lineBegin, tranCtrl.lineEnd, false);
                } else if (tranCtrl.type == 3) {
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tranCtrl.lineBegin, tranCtrl.lineEnd, true);
                }
            }

            hasMoved = true;
            break;
        }

        if (tmpLabObj != null && !hasMoved) {
            foreach (Lab3D.LinkedTo linkedTo in tmpLabObj.linkedTos) {
                if (linkedTo.linkType != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190546)) {
                    continue;
                }

                // The object takes its z from the linked object before the plane drag.
                tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y,
                    Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj.transform.position.z);

                LabObject linkedLab = Lab3D.FindLabObjectByGuid(linkedTo.guid);
                TCControlPlane.transform.position = linkedLab.gmeObj.transform.position;
                TCControlPlane.transform.rotation = Quaternion.identity;
                // After the identity reset, this rotation tilts the plane 90 degrees about x.
                TCControlPlane.transform.Rotate(90f, 0f, 0f);
                TCControlPlane.transform.position = RayCastPoint;

                // The offset is corrected by how far the object moved since the end of the last
                // call, including the z snap above.
                RayCastPointToPosition -= tmpGmeObj.transform.position - oldPositionUsedByMove;

                ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f));
                layerMask = 1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190562));
                if (Physics.Raycast(ray, out hit, 100f, layerMask)) {
                    tmpGmeObj.transform.position = hit.point - RayCastPointToPosition;
                }

                hasMoved = true;
                break;
            }
        }

        // This is reached when there is neither a matching control nor a link of the given type.
        // It is an unclamped screen-delta move.
        if (!hasMoved) {
            screenPointMouseWPoint = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY,
                      Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            screenPointMouseWPointNow = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY,
                     Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            tmpGmeObj.transform.Translate(screenPointMouseWPointNow - screenPointMouseWPoint, Space.World);
        }

        Lab3D.FixPosition(tmpLabObj);
        oldPositionUsedByMove = tmpGmeObj.transform.position;
        isFirstMove = false;
    }

    /// <summary>
    /// 无操作
    /// </summary>
    public void NoMove() {
        Lab3D.isMouseCtrlButton = true;
    }

    #region 清屏相关
    /// <summary>
    /// 清除所有画面
    /// </summary>
    public void ClearAll() {
        //删除物件
        if (gmePanelQJXButtons != null) {
            foreach (Transform child in gmePanelQJXButtons.transform) {
                // Destroy is deferred to the end of the frame, so removing children while looping
                // over the transform does not disturb the loop.
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
        Lab3D.labQJX.buttons.Clear();

        foreach (GameObject item in Lab3D.Players) {
            // Destroy only takes effect at the end of the frame, so the objects carry this new tag
            // for the rest of the current frame.
            item.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208420);
            UnityEngine.Object.Destroy(item);
        }
        foreach (GameObject item in Lab3D.PlayerControllers) {
            item.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208420);
            UnityEngine.Object.Destroy(item);
        }

        Lab3D.labObjs.Clear();
        if (Lab3D.tranCtrls != null) { Lab3D.tranCtrls.Clear(); }

        // This resets the counter along with the emptied object lists.
        Lab3D.ObjNameNO = 0;

        if (Lab3D.labScene.isTCBoxA) {
            // The resource is recreated only when isTCBoxA is set and no lab object matches the
            // lookup.
            LabObject tmpLab = Lab3D.FindLabObjectByNameSW(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190546));
            if (tmpLab == null) {
                UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208438)), new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
            }
        }

        // This runs last, after the destroys and list clears.
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    #endregion
}
