/*
 * Creates five copies of one prefab from Resources and stacks them 0.1 apart along x beside
 * CubLine_2. Each copy gets the same rotation and parent, and its TCControler gets the same
 * horizontal begin and end points taken from CubLine_0 and CubLine_6. Then, for each copy, the
 * method hides the "AnglPoint" child's collider and renderer, tints the "JianTou" child a distinct
 * colour and stores the AnglPoint object in DownLine_C_End at the copy's index. The shared
 * AnglPoint and JianTou fields are reused for every copy, so each pass overwrites them.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    public void CreatDownLine_C()
    {
        // Each call loads and instantiates again, so the five copies are separate objects. The
        // `as` cast gives null if the loaded asset is not a GameObject.
        DownLine_C[0] = Instantiate(Resources.Load("Model/Com_tip/DownWay_Com_Tip_1")) as GameObject;
        DownLine_C[1] = Instantiate(Resources.Load("Model/Com_tip/DownWay_Com_Tip_1")) as GameObject;
        DownLine_C[2] = Instantiate(Resources.Load("Model/Com_tip/DownWay_Com_Tip_1")) as GameObject;
        DownLine_C[3] = Instantiate(Resources.Load("Model/Com_tip/DownWay_Com_Tip_1")) as GameObject;
        DownLine_C[4] = Instantiate(Resources.Load("Model/Com_tip/DownWay_Com_Tip_1")) as GameObject;

        // Copies are still root objects here, so localPosition sets their world position. Example:
        // CubLine_2 at x=1, z=2 and CubLine_3 at z=4 put copy 0 at (1.4, y, 3) and copy 4 at (1,
        // y, 3).
        DownLine_C[0].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.4f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[1].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.3f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[2].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.2f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[3].transform.localPosition = new Vector3(CubLine_2.transform.position.x + 0.1f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
        DownLine_C[4].transform.localPosition = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);

        DownLine_C[0].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[1].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[2].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[3].transform.localEulerAngles = new Vector3(90, 90, 0);
        DownLine_C[4].transform.localEulerAngles = new Vector3(90, 90, 0);

        // Parenting comes after positioning because SetParent keeps the world position by default,
        // so the placement above survives.
        DownLine_C[0].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[1].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[2].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[3].transform.SetParent(Down_EMP_C.transform);
        DownLine_C[4].transform.SetParent(Down_EMP_C.transform);

        // The begin point takes CubLine_0's local x and y, with z forced to zero.
        DownLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);

        // The end point takes CubLine_6's x but CubLine_0's y, so begin and end always share the
        // same y.
        DownLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        DownLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);

        // Refresh runs only after lineBegin and lineEnd are set on all five copies. It is called
        // from index 4 down to 0.
        DownLine_C[4].GetComponent<TCControler>().Refresh();
        DownLine_C[3].GetComponent<TCControler>().Refresh();
        DownLine_C[2].GetComponent<TCControler>().Refresh();
        DownLine_C[1].GetComponent<TCControler>().Refresh();
        DownLine_C[0].GetComponent<TCControler>().Refresh();

        // The object returned for the "AnglPoint" prefix is hidden and made non-clickable by
        // turning off its SphereCollider and MeshRenderer.
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[0], "AnglPoint");
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[0], "JianTou");
        // Reading .material gives this renderer its own material instance, so each copy keeps its
        // own _TintColor. The colours for copies 0 to 4 are red, magenta, blue, green and white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 0, 0, 1));
        // DownLine_C_End[i] holds the AnglPoint of DownLine_C[i], so the two arrays line up by
        // index.
        DownLine_C_End[0] = AnglPoint;

        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[1], "AnglPoint");
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[1], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 0, 1, 1));
        DownLine_C_End[1] = AnglPoint;

        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[2], "AnglPoint");
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[2], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0, 0, 1, 1));
        DownLine_C_End[2] = AnglPoint;

        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[3], "AnglPoint");
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[3], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0, 1, 0, 1));
        DownLine_C_End[3] = AnglPoint;

        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_C[4], "AnglPoint");
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_C[4], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 1));
        // After this last block, the AnglPoint and JianTou fields keep pointing at copy 4's
        // children.
        DownLine_C_End[4] = AnglPoint;
    }
}
