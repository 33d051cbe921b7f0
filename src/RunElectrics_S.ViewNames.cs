using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Members of RunElectrics_S its pieces use and no file declares: the view names it gives the
/// scene (as RunNewton_S writes them), and the failed-load message box's button handler.
/// </summary>
public partial class RunElectrics_S
{
    const string strCamerMove_2D = "2D Screen Coordinate";
    const string strCamerMove_3D = "3D Screen Coordinate";

    /// <summary>The handler added to the message box's button, made once (from mi).</summary>
    static UnityAction mh;

    /// <summary>The message box's button only closes the box (its own script does that).</summary>
    static void mi()
    {
    }
}

/// <summary>Layer and object names the electrics scene's deletion uses.</summary>
public static class GameDefine
{
    /// <summary>The layer a device is on while it is selected (as ElectricsDevice tests it).</summary>
    public const string layerName_Device = "Selected";
    /// <summary>The object that holds every lab object.</summary>
    public const string gmeObjNameForAllObjs = "Lab3DObjects";
}
