/*
 * Registers toolbox buttons and computes where a line meets a plane. Both Add methods build a
 * button through InstanceDefaultQJXButton, override its sub-panel and type, and append it to the
 * shared Lab3D.labQJX.buttons list. The electrics variant prefixes the object prefab name with the
 * electrics-objects resource path; the common variant passes the name through as given.
 */
using UnityEngine;
/**
 * 运行电力如电气面板等电子类的管理
 */
public partial class RunElectrics_S : MonoBehaviour
{
    /// <summary>
    /// 增加电力如电气面板等
    /// </summary>
    /// <param name="btnPrefabName">预制按钮名称</param>
    /// <param name="gmeObjPrefabName">生成的物通道预制名称</param>
    /// <param name="subQJX">子面板名称</param>
    void AddDefaultElectricsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        // Resource folder and name are joined with a backslash separator.
        string btnPrefabName_add = Lab3D.ResPath_ElectricsButtons + "\\" + btnPrefabName;//常规按钮的预制
        string gmeObjPrefabName_add = Lab3D.ResPath_ElectricsObjects + "\\" + gmeObjPrefabName;//生成的物体
        LabQJX.QJXButton b = InstanceDefaultQJXButton(btnPrefabName_add,  btnPrefabName, gmeObjPrefabName_add);//默认生成一个按钮
        b.subPanelQJX = subQJX;//是否有子面板，如果有，写明名称
        // Replaces the default type of 1 that InstanceDefaultQJXButton assigns.
        b.type = iType;
        Lab3D.labQJX.buttons.Add(b);
    }



    /// <summary>
    /// 增加常规的QJX按钮
    /// </summary>
    /// <param name="btnPrefabName">预制按钮名称</param>
    /// <param name="gmeObjPrefabName">生成的物通道预制名称</param>
    /// <param name="subQJX">子面板名称</param>
    void AddDefaultCommonsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        string btnPrefabName_add = Lab3D.ResPath_ElectricsButtons + "\\" + btnPrefabName;//常规按钮的预制
        // Used unchanged, so the caller must supply the full object path.
        string gmeObjPrefabName_add = gmeObjPrefabName;//生成的物体
        LabQJX.QJXButton b = InstanceDefaultQJXButton(btnPrefabName_add, btnPrefabName, gmeObjPrefabName_add);//默认生成一个按钮
        b.subPanelQJX = subQJX;//是否有子面板，如果有，写明名称
        b.type = iType;
        Lab3D.labQJX.buttons.Add(b);
    }


    /// <summary>
    /// 增加常规按钮
    /// </summary>
    /// <param name="btnPrefab">预制的按钮路径</param>
    /// <param name="btnName">预制的按钮名称</param>
    /// <param name="gmeObjPrefab">生成的物通道预制名称</param>
    LabQJX.QJXButton InstanceDefaultQJXButton(string btnPrefab, string btnName, string gmeObjPrefab)
    {
        LabQJX.QJXButton b = new LabQJX.QJXButton();
        b = new LabQJX.QJXButton();
        b.translateControl = new Lab3D.TranslateControl();
        b.type = 1;
        // Count and Count0 both start at 100.
        b.Count = 100;
        b.Count0 = 100;
        b.isCreating = false;
        b.prefabBtnName = btnPrefab;
        b.gmeObjPrefabName = gmeObjPrefab;
        // gmeObjBtnName gets the bare button name, while prefabBtnName holds the full path.
        b.gmeObjBtnName = btnName;
        return b;
    }


    /// <summary>
    /// 计算射线平面的交点
    /// </summary>
    static public Vector3 CalPlaneLineIntersectPoint(Vector3 planeVector, Vector3 planePoint, Vector3 lineVector, Vector3 linePoint)
    {
        float[] intersection = null;
        float vp1, vp2, vp3, n1, n2, n3, v1, v2, v3, m1, m2, m3, t, vpt;
        vp1 = planeVector.x;
        vp2 = planeVector.y;
        vp3 = planeVector.z;
        n1 = lineVector.x;
        n2 = lineVector.y;
        n3 = lineVector.z;
        v1 = planePoint.x;
        v2 = planePoint.y;
        v3 = planePoint.z;
        m1 = linePoint.x;
        m2 = linePoint.y;
        m3 = linePoint.z;
        // Dot product of line direction and plane normal; zero means the line is parallel to the
        // plane, so no single intersection exists.
        vpt = n1 * vp1 + n2 * vp2 + n3 * vp3;
        if (0 != vpt)
        {
            // Solves dot(linePoint + t·lineVector − planePoint, planeVector) = 0; e.g. normal
            // (0,1,0), plane point (0,2,0), line point origin, direction (1,1,0) gives vpt 1, t 2,
            // point (2,2,0).
            t = ((v1 - m1) * vp1 + (v2 - m2) * vp2 + (v3 - m3) * vp3) / vpt;
            intersection = new float[3];
            intersection[0] = m1 + n1 * t;
            intersection[1] = m2 + n2 * t;
            intersection[2] = m3 + n3 * t;
        }
        if (intersection == null)
        {
            // The parallel case returns Vector3.zero.
            return Vector3.zero;
        }
        return new Vector3(intersection[0], intersection[1], intersection[2]);

    }


    static public void Test()
    {

    }

    static public void TestMath3DAlgo()
    {
        Vector3 A = new Vector3(1, 1, 1);
        Vector3 B = new Vector3(0, 0, 0);
        Vector3 C = new Vector3(0, 1, 0);
        Vector3 P = new Vector3(0, -0.068f, 0);
        Vector3 footPoint = Math3D.GetFootOfLine3D(A, B, P, false);

        // Unity's Vector3 inequality uses a small tolerance, so tiny float error alone does not
        // trigger the error log.
        if (footPoint != C)
        {
            Debug.LogError("GetFootOfLine3D");
            Debug.LogError(footPoint.ToString("f4"));
        }
        else
        {
            Debug.Log("不相等");
        }
    }
}
