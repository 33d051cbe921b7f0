/*
 * Registers this object as a LabObject in Lab3D.labObjs during Awake, giving it a numbered name
 * and recording its initial transform, physics flags and position and rotation limits. Start
 * reapplies the transform and Rigidbody settings from that record. Each frame, Update adjusts the
 * Rigidbody according to the layer and Lab3D.mouseState, then calls Lab3D.FixPosition and
 * FixVelocity.
 */
using UnityEngine;
using Lab;

public class _ZhiChi1m_S : MonoBehaviour
{
   
    private GameObject gmeObjMain;

    private LabObject labObj;

    void Awake()
    {
        gmeObjMain = gameObject;
        // The post-increment uses the shared counter and then advances it, so a counter value of 3
        // names this object _ZhiChi1m_S3 and leaves 4 for the next object.
        gmeObjMain.name = "_ZhiChi1m_S" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = "_ZhiChi1m_S";
        labObj.type = "_ZhiChi1m_S";
        // The initial transform is captured in Awake so that Start can reapply it.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        ////限制位置坐标
        ////0： x 有最大值  x < limitMaxPosition.x
        ////1： y 有最大值  y < limitMaxPosition.y
        ////其它：无限制
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(-0.75f, 0.0025f, -0.40f);
        labObj.limitMaxPosition = new Vector3(0.75f, 3.0f, 0.40f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        Lab3D.labObjs.Add(labObj);

    }

    // Use this for initialization
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Rotation is reset to identity before Rotate, so eulerAngles0 is applied as an absolute
        // orientation rather than added to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // When isRigidbody is true, this object needs a Rigidbody component.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void Update()
    {
        // While the object is on the Strong layer and mouseState is 1, gravity is turned off and
        // velocity is zeroed every frame, so physics does not move it.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Strong") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
            // Otherwise x and z velocity are cleared every frame, so the body moves only along y.
            rigidbody.velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
