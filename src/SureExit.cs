/*
 * Exit confirmation panel: while it is enabled it turns off WorldCanvasRaycast on up to three
 * canvases so they ignore pointer input. Change then either quits the application or restores
 * those raycasters and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SureExit : MonoBehaviour {
    public GameObject CanvasBlackBoard;
    public GameObject CanvasDefault;
    public GameObject CanvasOther;
    /// <summary>
    /// An argument of 0 quits; any other value cancels, re-enabling each assigned canvas's
    /// raycaster before deactivating this panel.
    /// </summary>
    public void Change(int i)
    {
        if (i == 0)
        {
            Application.Quit();
        }
        else
        {
            if (CanvasBlackBoard!=null)
            {
                CanvasBlackBoard.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            if (CanvasDefault!=null)
            {
                CanvasDefault.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            if (CanvasOther!=null)
            {
                CanvasOther.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Missing default and other canvases are filled from TiShiCtrl.instance, so only the
    /// blackboard canvas may stay unassigned here.
    /// </summary>
    private void OnEnable()
    {
        if (CanvasDefault==null)
        {
            CanvasDefault = TiShiCtrl.instance.CanvasVR;
        }
        CanvasDefault.GetComponent<WorldCanvasRaycast>().enabled = false;
        if (CanvasOther == null)
        {
            CanvasOther = TiShiCtrl.instance.CanvasTB;
        }
        CanvasOther.GetComponent<WorldCanvasRaycast>().enabled = false;
        if (CanvasBlackBoard != null)
        {
            CanvasBlackBoard.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
    }
}
