/*
 * Declares only the fields of a Unity MonoBehaviour component, with no logic. Every field here
 * except Is2D and Is3D starts at its type default: null for objects and arrays, zero for ints,
 * false for bools.
 */
using UnityEngine;

public partial class _AnHe_S: MonoBehaviour
{
    GameObject Lift, Right, Hou, Qian, Top, Down, ForSelect, EmptyGam;
    GameObject CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4, CubLine_5, CubLine_6, CubLine_7, obj;
    GameObject ParentObj,AnglPoint;
    /// <summary>
    /// Each vertex array pairs by suffix with the triangle index array on the next line: one pair
    /// each for 0 through 6, plus Select.
    /// </summary>
    Vector3[] MeshVertices_0, MeshVertices_1, MeshVertices_2, MeshVertices_3, MeshVertices_4, MeshVertices_5, MeshVertices_6, MeshVertices_Select;
    int[] MeshTriangles_0, MeshTriangles_1, MeshTriangles_2, MeshTriangles_3, MeshTriangles_4, MeshTriangles_5, MeshTriangles_6, MeshTriangles_Select;
    private int Top_R, Down_R, Lift_R, Right_R;
    private int Top_C, Down_C, Lift_C, Right_C;
    GameObject JianTou;
    GameObject[] TopLine_R, TopLine_R_Star, DownLine_R, DownLine_R_Star, LiftLine_R, LiftLine_R_Star, RightLine_R, RightLine_R_Star;
    GameObject[] TopLine_C, TopLine_C_End, DownLine_C, DownLine_C_End, LiftLine_C, LiftLine_C_End, RightLine_C, RightLine_C_End;
    GameObject Top_EMP_R, Down_EMP_R, Lift_EMP_R, Right_EMP_R;
    GameObject Top_EMP_C, Down_EMP_C, Lift_EMP_C, Right_EMP_C;

    /// <summary>
    /// Is2D and Is3D are set to true when the component is created. DrawMash starts false.
    /// </summary>
    bool Is2D = true, Is3D = true, DrawMash;
    LabObjectOptics labObj;
    TCControler TC;
}
