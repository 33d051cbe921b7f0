/*
 * Drives the scene's controls and per-frame effects. Start registers this object as the static
 * instance, records the scene names in Lab3D, wires both reset buttons to reload the scene and
 * fills the button texts from the language dictionary. Each frame it turns the VR canvas raycaster
 * on or off with CameraMain_S.IsChange, either turns ciTie toward dir while dir is held or moves
 * dir back in front of ciTie, and pulses huxingjiantou's X scale. OnClickReleaseButton works
 * through phy_zenvano_015_Ball.instance, so the ball's Start must run before the button is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Object = UnityEngine.Object;

public class phy_zenvano_015 : MonoBehaviour
{
    public static phy_zenvano_015 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Transform dir;
    public Transform ciTie;
    public Transform huxingjiantou;
    public float huxingjiantoulocalScaleX;
    public bool isAdd;
    public int count;

    public Text restartText;
    public Text vrrestartText;

    public Text releaseButtonText;
    public Text vrreleaseButtonText;



    /// <summary>
    /// Sets the on-screen and VR texts from the same dictionary keys; the VR texts are also passed
    /// to Lab3D.ChangePanelControlButton. The Text fields must be assigned beforehand, since Start
    /// calls this before any of them is checked.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重力对物体的作用效果"];
        releaseButtonText.text = Lab3D.languagesDic["松手"];


        vrrestartText.text = Lab3D.languagesDic["重力对物体的作用效果"];
        Lab3D.ChangePanelControlButton(vrrestartText);
        vrreleaseButtonText.text = Lab3D.languagesDic["松手"];
        Lab3D.ChangePanelControlButton(vrreleaseButtonText);
        

    }
    void Start()
    {
        instance = this;
        Lab3D.currentSceneName = "phy_zenvano_015";

        Lab3D.currentSceneTitleName = "重力对物体的作用效果";
        Lab3D.currentSceneNotesName = "phy_zenvano_015_notes";

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        againButton = canvas.Find("重置").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        ChangeLanguage();

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.34f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.63f, -1.3f);
        Lab3D.titleNamePY = "zhongLiDuiWuTiDeZuoYong";

        huxingjiantoulocalScaleX = 0.75f;

        isAdd = true;

        BuZhouYi();

        // Only the VR reset button is looked up here, after the flat canvas one, and both reload
        // the same scene.
        vragainButton = vrcanvas.Find("重置").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        count = 0;
    }

    private void RestartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_015");
    }
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = true;
        }
        else
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = false;
        }

        // Dir is only steered while it is on layer 8 and mouseState is 1; otherwise it is placed
        // 0.1 units along ciTie's forward axis, so on the next press it starts from in front of
        // ciTie.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            //按下了
            ciTie.LookAt(dir, Vector3.down);
        }
        else
        {
            dir.position = ciTie.position + ciTie.forward.normalized * 0.1f;
        }
        // Count runs 100 frames per half-cycle: from 0.75 it grows by 0.0025 each frame to 1.0,
        // then shrinks back to 0.75. The pulse is counted in frames, so its speed depends on the
        // frame rate.
        count++;

        if (isAdd)
        {
            huxingjiantoulocalScaleX += 0.0025f;
            if (count == 100)
            {
                isAdd = false;
                count = 0;
            }
        }
        else
        {
            huxingjiantoulocalScaleX -= 0.0025f;
            if (count == 100)
            {
                isAdd = true;
                count = 0;
            }
        }

        huxingjiantou.localScale = new Vector3(huxingjiantoulocalScaleX, 1, 1);
    }

    /// <summary>
    /// Puts the physics step back to 0.02 seconds when this object is destroyed, for example when
    /// RestartScene reloads the scene.
    /// </summary>
    public void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
    }
   
    /// <summary>
    /// Stops the ball, puts it back at a fixed spot and resets drag to 0.2, which undoes the drag
    /// of 2 that OnCollisionStay can set.
    /// </summary>
    public void OnClickReleaseButton()
    {
        phy_zenvano_015_Ball.instance.ballRigid.velocity = Vector3.zero;
        

        phy_zenvano_015_Ball.instance.transform.position = new Vector3(-0.48f, 0.06f, 0);
        phy_zenvano_015_Ball.instance.ballRigid.drag = 0.2f;
    }


    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["操作提示"],
            Lab3D.languagesDic["数据提示"]);
    }

    public void OnApplicationQuit()
    {

    }

}
