/*
 * Sets up the scene: it finds both canvases, wires the two reset buttons to reload the scene, sets
 * the Lab3D scene names and camera targets, and slows time to 0.7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_zenvano_005 : MonoBehaviour
{
	public static phy_zenvano_005 instance;

	Button againButton, vragainButton;
	Transform canvas, vrcanvas;
	public Transform vrPanelControl;

	public float gScale;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find("Canvas").transform;
		vrcanvas = GameObject.Find("VRCanvas").transform;

		Lab3D.currentSceneNotesName = "phy_zenvano_005";
		Lab3D.titleNamePY = "物理_高中_碰碰车";
		againButton = canvas.Find("FumuPanel/settingButton/setting2/ResetButt").GetComponent<Button>();
		vragainButton = vrcanvas.Find("Panel_Buttons/ResetButt").GetComponent<Button>();
		vragainButton.onClick.AddListener(RestartScene);
		againButton.onClick.AddListener(RestartScene);

		gScale = 1;

		Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.88f, -1.65f);
		Time.timeScale = 0.7f;
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, -0.4f);
		Lab3D.currentSceneName = "phy_zenvano_005";
		Physics.gravity = new Vector3(0, -9.81f * gScale, 0);

		Lab3D.currentSceneTitleName = "物理_高中_碰碰车";
		instance = this;
	}

	private void Update()
	{
		// Gravity is rewritten every frame, so a change to gScale takes effect on the next frame;
		// for example, 0.5 gives -4.905 on y.
		Physics.gravity = new Vector3(0, -9.81f * gScale, 0);
	}

	private void RestartScene()
	{
		SceneManager.LoadScene("phy_zenvano_005");	
	}

	public void OnDestroy()
	{
		// Physics.gravity and Time.timeScale are global, so without this reset the slowed time and
		// scaled gravity would carry into later scenes.
		Physics.gravity = new Vector3(0, -9.81f, 0);
		Time.timeScale = 1;
	}

	public void OnApplicationQuit()
	{
	}
}
