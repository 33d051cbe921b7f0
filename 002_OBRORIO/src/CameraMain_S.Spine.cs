// The two members of CameraMain_S that Lab3D.cs and InputFieldMagnger.cs use, as CameraMain_S.cs
// (IsChange) and CameraMain_S.7.cs (Instantiate3DText) declare them, while the CameraMain_S*.cs
// pieces are not in the build yet (issue 5, the lab core). Delete this file when they come in.
using UnityEngine;

public partial class CameraMain_S : MonoBehaviour
{
    public static bool IsChange;

    public GameObject Instantiate3DText()
    {
        return Instantiate(Resources.Load("Texts/" + Lab3D.str3DText), new Vector3(0, 0.1f, 0), transform.rotation) as GameObject;
    }
}
