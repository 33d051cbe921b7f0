/*
 * Puts this meter object into the shared Lab3D registries and holds its pose and physics in line
 * during play. Awake renames the GameObject with a running number and records a translate
 * controller and a LabObject with its initial pose, gravity flags and limits. Start returns the
 * object to the pose recorded in Awake and applies the Lab3D position and velocity fixes once.
 * Update then reapplies the Rigidbody settings and those fixes on every frame.
 */
using UnityEngine;

public class _DianLiuBiao_S : MonoBehaviour
{

    private GameObject gmeObjMain;

    private LabObject labObj;

    void Awake()
    {
        //必须在Awake里新增，并记录
        gmeObjMain = gameObject;
        // The post-increment makes names unique, for example Local3D_DianLiuBiao_0 followed by
        // Local3D_DianLiuBiao_1.
        gmeObjMain.name = "Local3D_DianLiuBiao_" + (Lab3D.ObjNameNO++);//mod20230109

        //创建平移控制器（必须在awake中创建）
        Lab3D.TranslateControl mytranCtrl = new Lab3D.TranslateControl();
        mytranCtrl.gameObject = this.gameObject;
        mytranCtrl.position = Vector3.zero;
        mytranCtrl.rotate = new Vector3(0, 0, 0);
        mytranCtrl.type = 1; //平移
        mytranCtrl.isCheckMinMax = false; //取消除最大、最小值
        Lab3D.tranCtrls.Add(mytranCtrl);

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.type = "DianLiuBiao";
        labObj.prefabName = "实验台电流表";
        labObj.parentName = "";
        // Start reads these three values back, so the object returns to the pose it had when it
        // woke, whatever moved it in between.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        //2023.11.21 add gravity
        labObj.isRigidbody = false;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;

        //Constrain
        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinPosition = new Vector3(-0.75f, 0, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0, 0.4f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.isCastShadows = true;

        Lab3D.labObjs.Add(labObj);
    }

    // Start is called before the first frame update
    void Start()
    {
        //1、复位
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        //如果有刚体，必须添加约束
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        //modify20240624:解决，手柄初始化状态下，拖刀控制点卡住的问题！
        Lab3D.FixVelocity(labObj);
    }

    // Update is called once per frame
    //强制持续更正，防止运动过程中状态还原不良
    void Update()
    {
        Rigidbody rb = labObj.gmeObj.GetComponent<Rigidbody>();
        // While the object is on the HandGrab layer and Lab3D.mouseState is 1, gravity is switched
        // off and the velocity is zeroed so the object holds still under the grab. Without a
        // Rigidbody, nothing changes here.
        if (gmeObjMain.layer == LayerMask.NameToLayer("HandGrab") && Lab3D.mouseState == 1)
        {
            if (rb != null)
            {
                rb.useGravity = false;
                rb.velocity = new Vector3(0, 0, 0);
            }
        }
        else if (rb != null)
        {
            rb.useGravity = labObj.isUseGravity;
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
        }

        // These run after the Rigidbody changes on every frame, so the Lab3D corrections act on
        // this frame's settings instead of being overwritten by them.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
