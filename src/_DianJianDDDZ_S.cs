/*
 * Registers this bench object in the shared Lab3D lists and keeps its pose and physics corrected
 * while the scene runs. Awake gives the GameObject a unique name and adds a translate controller
 * and a LabObject that holds the starting pose, physics flags and limits. Start restores that pose
 * and runs the Lab3D fixes once. Update adjusts the Rigidbody and repeats the fixes every frame,
 * so both Start and Update rely on the LabObject built in Awake.
 */
using UnityEngine;

public class _DianJianDDDZ_S : MonoBehaviour
{

    private GameObject gmeObjMain;

    private LabObject labObj;

    void Awake()
    {
        //必须在Awake里新增，并记录
        gmeObjMain = gameObject;
        // The shared counter gives each instance its own name, such as Local3D_DianJianDDD_3 when
        // ObjNameNO was 3.
        gmeObjMain.name = "Local3D_DianJianDDD_" + (Lab3D.ObjNameNO++);//mod20230109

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
        // This is set after the rename above, so the registry entry carries the numbered name and
        // not the prefab's own name.
        labObj.name = gmeObjMain.name;
        labObj.type = "DianJianDDD";
        labObj.prefabName = "实验台点剑的多轴带刀";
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
        labObj.limitPZType = 2;

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        // These bounds span 1.5 units on X (from -0.75 to 0.75) and 0.8 units on Z (from -0.4 to
        // 0.4), and they set Y to 0 at both ends.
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
        // The rotation starts from identity, so the Euler angles captured in Awake rebuild the
        // stored rotation instead of adding to the current one.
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
            // Outside a grab only the vertical speed is kept, so a velocity of (0.3, -1.2, 0.5)
            // becomes (0, -1.2, 0) and the object can fall but not slide.
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
