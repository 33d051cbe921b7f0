/*
 * Registers this GameObject as a lab item. Awake gives it a numbered name, fills a LabObject with
 * its start transform, position limits, a collision box and a two-entry menu, and adds it to
 * Lab3D.labObjs. Start restores the transform from the recorded values. Update holds any Rigidbody
 * still while the object is on the "Dragged" layer with Lab3D.mouseState at 1, and otherwise
 * restores its gravity. Start and Update both read the labObj built in Awake, then call
 * Lab3D.FixPosition and FixVelocity.
 */
using UnityEngine;

//凹透镜道具
public class _AoTouJing_1_S : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj = null;
    void Awake()
    {

        // The loop body runs once and leaves through the break at its end.
        for (; ; )
        {
            // The rename just after makes each name unique.
            gmeObjMain = gameObject;
            // ObjNameNO is post-incremented, so if it is 5, this object gets the suffix 5 and the
            // counter moves to 6.
            gmeObjMain.name = "凹透镜道具" + Lab3D.ObjNameNO++;
            labObj = new LabObject();
            labObj.gmeObj = gmeObjMain;
            labObj.name = gmeObjMain.name;
            labObj.parentName = string.Empty;
            labObj.prefabName = "凹透镜道具";
            labObj.type = "凹透镜道具";
            labObj.position0 = transform.position;
            labObj.eulerAngles0 = transform.eulerAngles;
            labObj.scale0 = transform.localScale;
            labObj.isCastShadows = true;
            labObj.isRigidbody = false;
            labObj.isUseGravity = false;

            labObj.isKinematic = true;
            if (Camera.main.orthographic)
            {
                labObj.limitPXType = 0;//2D限制
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
            }
            else
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
            }

            // The allowed box is the desktop bounds shrunk by 1.0 on x and 1.25 on z, with y
            // raised 2.1 at the bottom and lowered 1.0 at the top; a desktopMin.y of 0 gives a
            // minimum y of 2.1.
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
            labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
            Lab3D.AddTCBoxA(labObj, "Body");

            labObj.isMenuEnable = true;
            labObj.labMenu = new LabMenu();
            labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            // iCount, strMenu and iMenuState are sized together at two entries, and both entries
            // start at state 1.
            labObj.labMenu.iCount = 2;
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.strMenu[0] = "旋转";
            labObj.labMenu.strMenu[1] = "删除";
            labObj.labMenu.iMenuState = new int[2];
            labObj.labMenu.iMenuState[0] = 1;
            labObj.labMenu.iMenuState[1] = 1;

            Lab3D.labObjs.Add(labObj);
            break;
        }
    }

    void Start()
    {

        for (; ; )
        {
            labObj.gmeObj.transform.position = labObj.position0;
            // Rotation is reset to identity first, so Rotate applies the stored Euler angles from
            // zero rather than on top of the current rotation.
            labObj.gmeObj.transform.rotation = Quaternion.identity;
            labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
            labObj.gmeObj.transform.localScale = labObj.scale0;
            // Awake sets isRigidbody to false, so this branch is skipped unless that flag changes
            // before Start.
            if (labObj.isRigidbody)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            }
            Lab3D.FixPosition(labObj);
            Lab3D.FixVelocity(labObj);
            break;
        }
    }

    void Update()
    {
        for (; ; )
        {
            if (gmeObjMain.layer == LayerMask.NameToLayer("Dragged") && Lab3D.mouseState == 1)
            {
                // Gravity is switched off and velocity zeroed so the body neither falls nor drifts
                // while it is dragged.
                if (null != labObj.gmeObj.GetComponent<Rigidbody>())
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                    labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                }
            }else if (null != labObj.gmeObj.GetComponent<Rigidbody>())
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                // Only the vertical speed is kept, so after release the object can still fall
                // under gravity but does not slide sideways.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
            Lab3D.FixPosition(labObj);
            Lab3D.FixVelocity(labObj);
            break;
        }
    }
}
