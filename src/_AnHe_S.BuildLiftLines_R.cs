/*
 * Builds five right-side lift lines from the LiftLine prefab and stacks each one 0.1 units below
 * the last. Each copy is placed at CubLine_0's x, halfway between CubLine_0 and CubLine_1 in z,
 * and rotated 90 degrees about y. It is then parented under Lift_EMP_R and given controller
 * endpoints taken from CubLine_0 and CubLine_2, and it is refreshed. Its JianTou child gets its
 * own color, and its AnglPoint child is hidden and stored in LiftLine_R_Star at the same index.
 * LiftLine_R and LiftLine_R_Star must already hold at least five slots, or the indexing throws.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _AnHe_S : MonoBehaviour
{
    // 創建左線
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatLiftLine_R()
    {
        // Resources.Load returns null when no asset exists at Resources/Prefab/LiftLine, and
        // Instantiate then throws. The as cast yields null if the asset is not a GameObject. The
        // position below is set while the copy has no parent, so localPosition equals world
        // position, and SetParent keeps that world position by default.
        LiftLine_R[0] = Instantiate(Resources.Load("Prefab/LiftLine")) as GameObject;

        // 調整LiftLine...R[0]位置的中點
        LiftLine_R[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // 旋轉LiftLine...R[0]
        LiftLine_R[0].transform.localEulerAngles = new Vector3(0, 90, 0);

        // 將LiftLine...R[0]的父物件設置成Lift_EMP_R
        LiftLine_R[0].transform.SetParent(Lift_EMP_R.transform);

        // 建立LiftLine...R[0]兩端
        LiftLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        // Both endpoints share CubLine_0's local x and a z of 0, so they differ only in y: from
        // CubLine_2's local height to CubLine_0's. Refresh comes after both are set, so it sees
        // the new values rather than the prefab's defaults.
        LiftLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);

        // 設定LiftLine..R[0]把手物件並抓取子物件AnglPoint
        LiftLine_R[0].GetComponent<TCControler>().Refresh();
        // JianTou and AnglPoint are class fields that every block below reuses. After the method
        // returns, they refer to the children of LiftLine_R[4].
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "JianTou");
        // Reading .material gives this instance its own material copy, so tinting one arrow leaves
        // the other arrows and the prefab unchanged. The colors by index are 0 red, 1 magenta, 2
        // blue, 3 green and 4 white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "AnglPoint");
        // The renderer and collider are disabled, so the angle point is neither drawn nor hit by
        // physics queries. It stays in the hierarchy and remains reachable through
        // LiftLine_R_Star.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;

        // 建立LiftLine...R[0]開頭與結尾點
        LiftLine_R_Star[0] = AnglPoint;
        // The remaining four lines repeat the same steps; only the y drop and the arrow color
        // change.
        LiftLine_R[1] = Instantiate(Resources.Load("Prefab/LiftLine")) as GameObject;
        LiftLine_R[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x, (CubLine_0.transform.position.y - 0.1f), (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[1].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[1].transform.SetParent(Lift_EMP_R.transform);
        // The endpoints are identical for all five lines, so each line's controller holds the same
        // segment and only the world placement differs.
        LiftLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "AnglPoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[1] = AnglPoint;
        LiftLine_R[2] = Instantiate(Resources.Load("Prefab/LiftLine")) as GameObject;
        LiftLine_R[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x, (CubLine_0.transform.position.y - 0.2f), (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[2].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[2].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "AnglPoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[2] = AnglPoint;
        LiftLine_R[3] = Instantiate(Resources.Load("Prefab/LiftLine")) as GameObject;
        LiftLine_R[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x, (CubLine_0.transform.position.y - 0.3f), (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[3].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[3].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "AnglPoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[3] = AnglPoint;
        LiftLine_R[4] = Instantiate(Resources.Load("Prefab/LiftLine")) as GameObject;
        LiftLine_R[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, (CubLine_0.transform.position.y - 0.4f), (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[4].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[4].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "JianTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "AnglPoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // Each LiftLine_R_Star slot holds the hidden AnglPoint of the LiftLine_R entry with the
        // same index.
        LiftLine_R_Star[4] = AnglPoint;
    }
}
