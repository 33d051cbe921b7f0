// Members of CameraMain_S the 2D panels and the circuit diagram use and no file declares: the
// pop-up menu of 2D panels, and the plain one of the circuit diagram.
using UnityEngine;

public partial class CameraMain_S
{
    public GameObject gmePanelPopMenu;
    public GameObject gmePanelPopMenu_nor;
}
