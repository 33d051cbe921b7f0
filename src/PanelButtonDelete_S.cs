/*
 * Delete button handler. Unless a dialog is showing, it deletes the last selected lab object and
 * resets the selection flags. It then hides the desktop pop-up menu and the VR pop-up panel in
 * every case.
 */
using UnityEngine;
public class PanelButtonDelete_S : MonoBehaviour
{
	// Use this for initialization
	private GameObject PopMenu;
	void Start()
    {
		PopMenu = GameObject.Find("PopMenuCanvas");
	}

    // Update is called once per frame
    void Update()
    {
        
    }
	public void OnButtonDeleteDown()
	{
		if (!Lab3D.isShowingDialog)
		{
			LabObject selobj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
			if (selobj != null)
			{
				Lab3D.DeleteLabObject(Lab3D.lastSelectedGmeObjName);
				selobj.labMenu.isShowing = false;
				Lab3D.isMouseSelected = false;
				Lab3D.isMouseCtrlButton = true;
			}
		}
		if (PopMenu!=null)
		{
			if (PopMenu.activeSelf == true)
			{
					PopMenu.SetActive(false);
			}
		}
		// Unlike PopMenu, the VR panel is looked up again on each press.
		GameObject panel= GameObject.Find("CameraOptics").GetComponent<CameraMain_S>().gmePanelPopMenu_VR;
		if (panel.activeSelf == true)
		{
			panel.SetActive(false);
		}
	}
}
