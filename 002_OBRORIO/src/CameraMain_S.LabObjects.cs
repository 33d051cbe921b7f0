// Members of CameraMain_S the lab objects and the electrics scene use. Is3D and IsVR are as
// CameraMain_S.cs declares them, held here while the CameraMain_S*.cs pieces are out of the build
// (issue 5): delete those two when they come in. The pop-up menu panels are declared nowhere.
using UnityEngine;

public partial class CameraMain_S
{
    public static bool Is3D;
    public static bool IsVR;

    /// <summary>The pop-up menu of 2D panels, and the plain one of the circuit diagram.</summary>
    public GameObject gmePanelPopMenu;
    public GameObject gmePanelPopMenu_nor;
}
