/*
 * Adds this instrument to the shared Lab3D lists and keeps its pose and motion corrected as the
 * scene runs. Awake names the GameObject with the shared counter and registers a translate
 * controller and a LabObject that describes its start pose, physics flags and movement limits.
 * Start restores the recorded pose and runs the Lab3D fixes once. Every Update tunes the Rigidbody
 * for grab or free state and then repeats those fixes.
 */
using UnityEngine;

public class _DianLiuJi_S : MonoBehaviour
{

    private GameObject gmeObjMain;

    private LabObject labObj;

    void Awake()
    {
        //必须在Awake里新增，并记录
        gmeObjMain = gameObject;
        // ObjNameNO++ yields 0, 1, 2 and so on for successive instances.
        gmeObjMain.name = "Local3D_DianLiuJi_" + (Lab3D.ObjNameNO++);//mod20230109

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
        // This is assigned after the rename, so the registry name matches the numbered GameObject
        // name.
        labObj.name = gmeObjMain.name;
        labObj.type = "DianLiuJi";
        labObj.prefabName = "实验台电流计";
        labObj.parentName = "";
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
        labObj.limitPZType = 2;//mod

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        // The minimum and maximum span 1.5 units on X and 0.8 units on Z around zero, and both
        // hold Y at 0.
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
        // Rotating from identity by the Euler angles captured in Awake sets the stored
        // orientation, no matter how the object was turned before.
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
            // Only vertical speed survives outside a grab, so (0.3, -1.2, 0.5) becomes (0, -1.2,
            // 0) and the object can drop but not drift sideways.
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
