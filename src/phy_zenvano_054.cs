/*
 * Runs one Unity lab scene. Start wires both restart buttons to a scene reload, sets both power
 * sliders to 0 and shows the first step prompt. Each frame, Update enables the VR canvas raycaster
 * only while CameraMain_S.IsChange is set and calls CheckState, which eases the rotate rigidbody
 * toward maxSpeed while doesTongDian is true. In VR mode it also eases yanShiQi back to its
 * starting pose after release. The two sliders share one state through ChangeDianYuan, which
 * writes the value into both.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_054 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start only after StartStep1 has run, so it stays null until this object's Start
    /// finishes.
    /// </summary>
    public static phy_zenvano_054 instance;

    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Step step;
    public Slider dianYuan;
    public Slider dianYuanVR;
    bool isChangingUI;
    public Transform ciTie;
    public Transform rotate;
    bool doesTongDian;
    public float maxSpeed;
    float tarSpeed;

    Rigidbody rb;

    public Transform yanShiQi;
    public bool isSelectLookMove = false;
    public float moveSpeed = 4.0f;
    public Quaternion targetRot;


    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    /// <summary>
    /// Start calls this once after setup, so the captions come from whatever Lab3D.languagesDic
    /// holds at that moment.
    /// </summary>
    public void ChangeLanguage()
    {
        kaiGuanSliderText.text = Lab3D.languagesDic["slider1"];
        restartText.text = Lab3D.languagesDic["btn_restart"];
        vrrestartText.text = Lab3D.languagesDic["btn_restart"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["slider1"];
    }

    void Start()
    {
        canvas = GameObject.Find("Main Canvas").transform;
        vrcanvas = GameObject.Find("VR_Canvas").transform;
        Lab3D.currentSceneName = "phy_zenvano_054";
        Lab3D.currentSceneTitleName = "高压静电";
        Lab3D.currentSceneNotesName = "高压静电产生电火花";
        Lab3D.titleNamePY = "zenvano_ya_jing_dian";

        vragainButton  = vrcanvas.Find("btn_restart").GetComponent<Button>();
        againButton = canvas.Find("btn_restart").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.749f, -1.448f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);

  
        rb = rotate.GetComponent<Rigidbody>();

        doesTongDian = false;
        tarSpeed = 0;
        // The flag is raised around the slider writes so that SetDianYuan and SetDianYuanVR ignore
        // any call made while both sliders are being set.
        isChangingUI = true;
        dianYuan.value = 0;
        dianYuanVR.value = 0;
        isChangingUI = false;

        StartStep1();

        instance = this;

        // This pose is where yanShiQi returns, both through the Lerp in VR mode and by the snap
        // when VR mode ends.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        ChangeLanguage();

    }



    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        CheckState();

        if (CameraMain_S.IsChange)
        {
            // On entering VR mode the tag changes once from tongDian1 to biao1. The else branch
            // below changes it back and snaps yanShiQi home.
            if (yanShiQi.tag == "tongDian1")
            {
                yanShiQi.tag = "biao1";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The Lerp factor is moveSpeed times deltaTime. With 4 and 0.02 that is 0.08, so each
            // frame covers 8% of the remaining gap. Once within 0.001 the pose is set exactly and
            // the move stops.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Holding mouseState 1 on layer 8 arms the return. The move above only runs once
            // mouseState is no longer 1, and it sets the layer to 0.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }
        }
        else if (yanShiQi.tag == "biao1")
        {
            yanShiQi.tag = "tongDian1";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }


    void CheckState()
    {
        if (doesTongDian) tarSpeed = maxSpeed;
        else tarSpeed = 0;

        Vector3 v = rb.angularVelocity;
        Vector3 al = ciTie.localEulerAngles;

        // The spin is converted from radians to degrees and moved 1% toward tarSpeed each frame.
        // From 0 toward a maxSpeed of 360 the first frame gives 3.6. Only the y axis is kept.
        float spead = v.y * Mathf.Rad2Deg;
        spead = Mathf.Lerp(spead, tarSpeed, 0.01f);
        rb.angularVelocity = new Vector3(0, spead * Mathf.Deg2Rad, 0);

        if (doesTongDian)
        {
            // ciTie turns 1800 degrees per second about its local z axis, separately from the
            // rigidbody.
            al.z += 30 * 60 * Time.deltaTime;

            ciTie.localEulerAngles = al;
        }

    }

    public void SetDianYuan()
    {
        if (!isChangingUI)
            ChangeDianYuan((int)dianYuan.value);
    }
    public void SetDianYuanVR()
    {
        if (!isChangingUI)
            ChangeDianYuan((int)dianYuanVR.value);
    }

    void ChangeDianYuan(int value)
    {
        isChangingUI = true;
        dianYuan.value = value;
        dianYuanVR.value = value;
        isChangingUI = false;
        // Values other than 0 and 1 still update both sliders but leave doesTongDian unchanged.
        if (value == 0)
        {
            doesTongDian = false;
        }
        else if (value == 1)
        {
            doesTongDian = true;
        }
    }

    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["放电实验准备"], Lab3D.languagesDic["接通电源，使实验仪开始工作"]);
        step = Step.step1;
    }
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess("放电实验", "操作验电器，使放电器靠近验电器");
        step = Step.step2;
    }
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess("同性电荷验证", "操作验电器，观察金属箔张角变化情况");
        step = Step.step3;
    }


    void RestartScene()
    {
        // Reloading by name rebuilds the scene, so Start runs again and resets the sliders, the
        // speed and the step.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_054");

    }

    public enum Step
    {
        step1,
        step2,
        step3
    }

    public void OnApplicationQuit()
    {
    }

}
