/*
 * CreatLiftLine_C builds five lift lines from one prefab into LiftLine_C slots 0 to 4, stacking
 * them below CubLine_0 in 0.1 steps and parenting each under Lift_EMP_C. Each copy's TCControler
 * gets the same line, from CubLine_0's local x and y to CubLine_2's local y, and is refreshed. Its
 * arrow child gets its own colour, and its angle-point child is hidden and kept in LiftLine_C_End
 * at the same index. JianTou and AnglPoint are overwritten on each pass, so afterwards they refer
 * to slot 4's children. Both arrays need at least five slots, and the cubes and Lift_EMP_C must be
 * assigned before the call.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// Keeps the JIT from inlining this method into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatLiftLine_C()
    {
        // If the path resolves to no GameObject, the cast yields null and Instantiate throws,
        // leaving the earlier slots filled and the rest untouched.
        LiftLine_C[0] = GameObject.Instantiate(Resources.Load(LiftLinePrefabPath) as GameObject);
        // The new object has no parent yet, so localPosition here is its world position, built
        // from world coordinates: x from CubLine_0, y 0.4 below it, and z halfway to CubLine_1.
        // For example, with CubLine_0 at y 2.0 this copy sits at 1.6. SetParent then keeps that
        // world pose by default.
        LiftLine_C[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.4f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[0].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[0].transform.SetParent(Lift_EMP_C.transform);
        // The line endpoints use local coordinates with z set to 0, not the world values used for
        // placement. Refresh is called only after both ends are set.
        LiftLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[0].GetComponent<TCControler>().Refresh();
        // Indexing .material gives this renderer its own material instance, so colouring one arrow
        // leaves the other copies unchanged. Slot 0 is red.
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], JianTouChildName);
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1.0f, 0f, 0f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], AnglPointChildName);
        // Turning off both the renderer and the collider leaves the angle point invisible and
        // outside physics raycasts.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // Stored per slot because AnglPoint is reassigned by the next block.
        LiftLine_C_End[0] = AnglPoint;


        // Slot 1 repeats the steps 0.3 below CubLine_0, with a magenta arrow.
        LiftLine_C[1] = GameObject.Instantiate(Resources.Load(LiftLinePrefabPath) as GameObject);
        LiftLine_C[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[1].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[1].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], JianTouChildName);
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1f, 0f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], AnglPointChildName);
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[1] = AnglPoint;


        // Slot 2 sits 0.2 below, with a blue arrow.
        LiftLine_C[2] = GameObject.Instantiate(Resources.Load(LiftLinePrefabPath) as GameObject);
        LiftLine_C[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[2].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[2].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], JianTouChildName);
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 0f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], AnglPointChildName);
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[2] = AnglPoint;


        // Slot 3 sits 0.1 below, with a green arrow.
        LiftLine_C[3] = GameObject.Instantiate(Resources.Load(LiftLinePrefabPath) as GameObject);
        LiftLine_C[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.1f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[3].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[3].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], JianTouChildName);
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0f, 1f, 0f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], AnglPointChildName);
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[3] = AnglPoint;


        // Slot 4 is the top of the stack.
        LiftLine_C[4] = GameObject.Instantiate(Resources.Load(LiftLinePrefabPath) as GameObject);
        // With no y offset, this copy sits level with CubLine_0.
        LiftLine_C[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_C[4].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[4].transform.SetParent(Lift_EMP_C.transform);
        LiftLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], JianTouChildName);
        // Slot 4's arrow is white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], AnglPointChildName);
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // After this line JianTou and AnglPoint still point at slot 4's children.
        LiftLine_C_End[4] = AnglPoint;
    }
}
