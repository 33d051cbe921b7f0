/*
 * Runs a lab scene in which a magnet spins at a speed set by two mirrored sliders, one on the
 * screen canvas and one on the VR canvas, while a ring's rigidbody is eased toward a matching
 * spin. Start records the pose of yanShiQi, wires both restart buttons, sets the language texts
 * and zeroes the sliders. Each frame, Update toggles VR raycasting, nudges the ring's angular
 * velocity toward curRotSpeed * k, and turns ciTie while yanShiQi carries the tag "CiTie".
 * ChangeSpeed writes curRotSpeed and k, and Update reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_053 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;

    public static phy_zenvano_053 instance;

    private Button againButton;
    private Button vragainButton;

    //步骤
    public enum Step
    {
        step1,
        step2,
        step3,

    }


    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;


    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;



    public Step step;


    public Slider speed;
    public Slider speedVR;
    /// <summary>
    /// True while code writes slider values, so SetSpeed and SetSpeedVR skip ChangeSpeed for those
    /// writes.
    /// </summary>
    private bool isChangingUI;

    public float maxRotSpeed;
    public float curRotSpeed;
    /// <summary>
    /// Factor that ChangeSpeed picks from the band that |curRotSpeed| falls in; it scales the
    /// ring's target spin.
    /// </summary>
    public float k;

    public Transform ciTie;
    public Transform lvHuan;
    private Rigidbody rb;

    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;

    public Quaternion targetRot;

    //语言
    public Text restartText;
    public Text vrrestartText;

    public Text suDuSdTx;
    public Text vrsuDuSdTx;
    public Text niTx;
    public Text vrniTx;
    public Text shunTx;
    public Text vrshunTx;

    //切换语言
    public void ChangeLanguage()
    {
        suDuSdTx.text = Lab3D.languagesDic["ss_2"];
        restartText.text = Lab3D.languagesDic["fw_1"];
        niTx.text = Lab3D.languagesDic["nixs_7"];

        vrsuDuSdTx.text = Lab3D.languagesDic["ss_2"];
        vrrestartText.text = Lab3D.languagesDic["fw_1"];
        vrniTx.text = Lab3D.languagesDic["nixs_7"];

        shunTx.text = Lab3D.languagesDic["shunxs_1"];
        vrshunTx.text = Lab3D.languagesDic["shunxs_1"];
    }

    #region 初始化
    void initCameraView()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.734f, -1.188f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);
    }

    #endregion

    private void Start()
    {
        // Static handle, reassigned on every Start, including after a scene reload.
        instance = this;
        Lab3D.currentSceneName = "phy_zenvano_053";
        Lab3D.currentSceneTitleName = "物体磁性试验";
        canvas = GameObject.Find("Canvas").transform;
        Lab3D.currentSceneNotesName = "将一个钢制转环放在支架上，对准电磁铁，打开直流电，用手指拨动转环，观看磁极间物体的周期性运动。";


        // lvHuan must be assigned before Start, because Update reads rb every frame.
        rb = lvHuan.GetComponent<Rigidbody>();

        //步骤
        StartStep1();


        //初始化镜头位置
        initCameraView();

        Lab3D.titleNamePY = "PHYD2017";

        againButton = canvas.Find("ChongZuo").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        // The pose is taken after StartStep1 and initCameraView, and Update later snaps or eases
        // yanShiQi back to it.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        vrcanvas = GameObject.Find("VRCanvas").transform;

        vragainButton = vrcanvas.Find("ChongZuo").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //语言
        ChangeLanguage();

        // The flag keeps these resets from calling ChangeSpeed, so curRotSpeed and k keep their
        // current values.
        isChangingUI = true;
        speed.value = 0f;
        speedVR.value = 0f;
        isChangingUI = false;

    }

    void Update()
    {
        Lab3D.UpdatePlayerAndPlayerControl();

        // While IsChange holds, yanShiQi is forced back to its start pose every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;

            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;

        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }


        ///移动位置//
        if (isSelectLookMove)
        {
            if (Lab3D.mouseState == 1)
            {
                if (yanShiQi.gameObject.layer == 8)
                {
                    // angularVelocity is in rad/s, so it is turned into deg/s to blend with
                    // curRotSpeed * k and then converted back. With t = 0.003, each frame closes
                    // 0.3% of the gap, so the rate depends on frame rate. For example, from 0
                    // toward 100 * 0.2 = 20 deg/s, the first frame gives 0.06 deg/s.
                    float newRotaY = rb.angularVelocity.y * Mathf.Rad2Deg;
                    float newRotY = Mathf.Lerp(newRotaY, curRotSpeed * k, (0.003f));


                    rb.angularVelocity = new Vector3(0, newRotY * Mathf.Deg2Rad, 0);
                }
            }
            else
            {
                if (yanShiQi.tag == "CiTie")
                {
                    // Only rotation is eased here. The branch ends once position is already within
                    // 0.001 of targetPos, and then it retags yanShiQi and clears isSelectLookMove.
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                    Vector3 v = yanShiQi.position - targetPos;

                    if (v.magnitude < 0.001f)
                    {
                        yanShiQi.tag = "PengTouChaTaiQiu";
                        isSelectLookMove = false;
                    }

                }
                else
                {
                    Vector3 v = yanShiQi.position - targetPos;


                    if (v.magnitude < 0.001f)
                    {
                        yanShiQi.tag = "PengTouChaTaiQiu";

                        isSelectLookMove = false;
                    }

                }
            }
        }
        else
        {
            // The blend is computed every frame but applied only when yanShiQi is on layer 8.
            var angleVa = rb.angularVelocity;
            float newRotaY = angleVa.y * Mathf.Rad2Deg;
            float newRotY = Mathf.Lerp(newRotaY, curRotSpeed * k, (0.003f));

            if (yanShiQi.gameObject.layer == 8)
            {
                rb.angularVelocity = new Vector3(0, newRotY * Mathf.Deg2Rad, 0);
            }

        }

        ///磁体的转动
        if (yanShiQi.tag == "CiTie")
        {


            // Adds curRotSpeed degrees per second about local Z; at 120 deg/s and 60 fps that is 2
            // degrees a frame.
            Vector3 angle = ciTie.localEulerAngles;

            angle += new Vector3(0, 0, curRotSpeed * Time.deltaTime);
            ciTie.localEulerAngles = angle;
        }




    }

    #region UI






    //改变速度
    public void SetSpeed()
    {
        if (!isChangingUI)
            ChangeSpeed(speed.value);
    }
    public void SetSpeedVR()
    {
        if (!isChangingUI)
            ChangeSpeed(speedVR.value);
    }

    /// <summary>
    /// Mirrors value into both sliders under the guard, then sets curRotSpeed = maxRotSpeed *
    /// value. For example, maxRotSpeed 300 and value 0.5 give 150, which falls in (120, 240], so k
    /// = 0.4. Above 360, k keeps its previous value.
    /// </summary>
    private void ChangeSpeed(float value)
    {
        isChangingUI = true;

        speed.value = value;

        speedVR.value = value;

        isChangingUI = false;

        curRotSpeed = maxRotSpeed * value;

        if (Mathf.Abs(curRotSpeed) <= 120)
        {
            k = 0.2f;
        }
        else if (Mathf.Abs(curRotSpeed) > 120 && Mathf.Abs(curRotSpeed) <= 240)
        {
            k = 0.4f;
        }
        else if (Mathf.Abs(curRotSpeed) <= 360)
        {
            k = 0.6f;
        }

    }

    #region 步骤
    #region 1,2,3
    /// <summary>
    /// Passes two localized strings to TiShiCtrl.instance and records the step; StartStep2 and
    /// StartStep3 follow the same pattern.
    /// </summary>
    public void StartStep1()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bz1"], Lab3D.languagesDic["bz4"]);
        step = Step.step1;
    }

    public void StartStep2()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bz_2"], Lab3D.languagesDic["bz5"]);
        step = Step.step2;
    }

    public void StartStep3()
    {

        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bz_3"], Lab3D.languagesDic["bz5"]);
        step = Step.step3;
    }


    #endregion

    #endregion

    #region 通用功能
    //点击重做
    private void RestartScene()
    {
        // Reloading by name discards all scene state, and the new Start rebuilds it.
        SceneManager.LoadScene("phy_zenvano_053");

    }



    public void OnApplicationQuit()
    {

    }
    #endregion

    #endregion

}
