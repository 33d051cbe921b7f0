using UnityEngine;

// The members of _CanvasMain_S that the labs (RunNewton_S, RunOptics_S) use and that no file
// declares: the light toggle, the module-button panel, and the toolbar's
// 2D-view, move and rotate buttons, which hand over to the running lab.
public partial class _CanvasMain_S : MonoBehaviour
{
    public GameObject gmeButtonLight;
    public GameObject gmePanelModuleButtons;

    public void On2DCoordinateClick()
    {
        CallLab("SetTo2DCoordinate");
    }

    public void OnMoveClick()
    {
        CallLab("SetToMove");
    }

    public void OnRotateClick()
    {
        CallLab("SetToRotate");
    }

    /// <summary>Calls the method on the scene's lab (Newton, optics or electrics), whichever runs.</summary>
    void CallLab(string method)
    {
        MonoBehaviour[] labs = { FindObjectOfType<RunNewton_S>(), FindObjectOfType<RunOptics_S>(), FindObjectOfType<RunElectrics_S>() };
        foreach (MonoBehaviour lab in labs)
        {
            if (lab != null)
            {
                lab.SendMessage(method, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
