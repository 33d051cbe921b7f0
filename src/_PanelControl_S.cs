/*
 * Reports pointer presses on this panel to the shared Lab3D flags, and records this object as the
 * pressed panel until the pointer is released.
 */
using UnityEngine;
using Lab;

public class _PanelControl_S : MonoBehaviour
{
    private GameObject gmeCanvas;

    // Use this for initialization
    void Start()
    {
        gmeCanvas = GameObject.Find("Canvas");
    }

    void Update()
    {
    }

    public void OnPointDown()
    {
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }
    public void OnPointUp()
    {
        // Release clears the pressed flag and the panel reference but leaves isMouseCtrlButton
        // set.
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
}
