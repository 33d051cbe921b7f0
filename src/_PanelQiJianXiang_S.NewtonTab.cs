using UnityEngine;

// The toolbox tab of the Newton lab's objects, which RunNewton_S opens when the lab starts; no
// file declares it. Like the electric tabs, it names the sub-panel its buttons carry
// (most of LoadNewtonQJX's buttons: "Torque_QJX") and builds them.
public partial class _PanelQiJianXiang_S : MonoBehaviour
{
    public void OnButton_MovingObject()
    {
        Lab3D.labQJX.currentSubPanelQJX = "Torque_QJX";
        currentPanelQJXIndex = 0;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }
}
