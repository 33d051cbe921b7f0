/*
 * Finds the notes canvas in Awake, then in Start applies a camera preset through Lab3D.labScene
 * and clears Lab3D's scene name fields. HideNotes later hides the canvas.
 */
using UnityEngine;

public class garteria_zenvano_LabSetting_qck : MonoBehaviour {

    private GameObject Notes;
	void Awake () {
        // GameObject.Find only sees active objects, so Notes stays null if the canvas is inactive
        // here, and HideNotes then throws.
        Notes = GameObject.Find("CanvasForNotes");
    }
	void Start () {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.3f, -0.75f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.2f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.13725491f, 0.13725491f, 0.13725491f, 1);
        // iniTCamrea is called only after the four preset fields above are set.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "";
        Lab3D.currentSceneTitleName = "";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";
    }
	public void HideNotes()
    {
        Notes.SetActive(false);
    }
}
