/*
 * Runs a four-object swing demonstration. The slider sets the swing amplitude of qiuA, and qiuB,
 * qiuC and qiuD follow with amplitudes taken from zhengfuB, which ramps up toward qiuA's
 * amplitude. Start registers the scene with Lab3D, sets the camera start points, wires both
 * restart buttons and shows the step prompt. Each frame, Update switches the VR canvas raycaster
 * on or off, animates the objects once motion has started, and handles yanShiQi's tag and its
 * return to its starting pose. OnChangeValue keeps the screen slider and the VR slider equal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_081 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_081 instance;
    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    public Slider slider;
    public Slider vrSlider;

    public GameObject qiuA;
    public GameObject qiuB;
    public GameObject qiuC;
    public GameObject qiuD;

    /// <summary>
    /// These are swing amplitudes in degrees, which become the X Euler angle of each object.
    /// </summary>
    float zhengfuA;
    float zhengfuB;
    float zhengfuC;
    float zhengfuD;
    float lengthA;
    float lengthB;
    float lengthC;
    float lengthD;

    float rotateA;
    float rotateB;
    float rotateC;
    float rotateD;

    float timeT;
    float timeB;
    float timeC;
    float timeD;

    bool isMove;
    
    public Transform yanShiQi;

    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;

    //zspace变量
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    public void ChangeLanguage () {
        restartText.text = Lab3D.languagesDic["ChongFu"];
        vrrestartText.text = Lab3D.languagesDic["ChongFu"];
    }

    // Start is called before the first frame update
    void Start()
    {
        ChangeLanguage ();

        // The pose is captured before anything moves yanShiQi and serves as its home pose for
        // every later snap or lerp back.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        againButton = canvas.Find("ChongFu").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("ChongFu").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

#region 视角修改
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1.11f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.72f, 0);
#endregion

        Lab3D.currentSceneName = "phy_zenvano_081";
        Lab3D.currentSceneTitleName = "动量与趋势的关系";
        Lab3D.currentSceneNotesName = "实验报告（动量与趋势的关系）";
        Lab3D.titleNamePY = "dongliangyuqushideguanxi";

        zhengfuA = 0;
        zhengfuB = 0;
        zhengfuC = 0;
        zhengfuD = 0;

        lengthA = 2;
        lengthB = 2;
        lengthC = 1;
        lengthD = 3;

        rotateA = 0;
        rotateB = 0;
        rotateC = 0;
        rotateD = 0;

        timeT = 0;
        timeB = 0;
        timeC = 0;
        timeD = 0;

        BuZhouYi();//步骤提示
    }

    void RestartScene()
    {
        // Reloading the scene resets isMove, timeT and every amplitude to the values Start
        // assigns.
        SceneManager.LoadScene("phy_zenvano_081");
    }

    // Update is called once per frame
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

        // Motion starts only when either slider is off zero while Lab3D.mouseState is 0. This
        // class never sets isMove back to false, so the swing continues until the scene reloads.
        if (slider.value != 0 || vrSlider.value != 0)
        {
            if (Lab3D.mouseState == 0)
            {
                isMove = true;
            }
        }

        if (isMove)
        {
            // For example, a slider value of 0.5 gives zhengfuA = 15. Because sin(6t) is used, one
            // swing takes 2π/6, about 1.05 s. qiuC swings a quarter period ahead at one eighth of
            // zhengfuB, and qiuD swings half a period off at one sixth of it.
            zhengfuA = slider.GetComponent<Slider>().value * 30;
            timeT += Time.deltaTime;
            rotateA = zhengfuA * Mathf.Sin(6 * timeT);
            rotateB = zhengfuB * Mathf.Sin(6 * timeT);
            rotateC = zhengfuB / 8 * Mathf.Sin(6 * timeT + Mathf.PI / 2);
            rotateD = zhengfuB / 6 * Mathf.Sin(6 * timeT + Mathf.PI);
            qiuA.transform.eulerAngles = new Vector3(rotateA, 0, 0);
            qiuB.transform.eulerAngles = new Vector3(rotateB, 0, 0);
            qiuC.transform.eulerAngles = new Vector3(rotateC, 0, 0);
            qiuD.transform.eulerAngles = new Vector3(rotateD, 0, 0);

            // zhengfuB grows by 0.02 per frame, so the growth depends on frame rate. At 15 degrees
            // it takes 750 frames to catch up. If the slider is lowered, zhengfuB drops at once to
            // the new zhengfuA.
            if (zhengfuB < zhengfuA)
            {
                zhengfuB += 0.02f;
            }
            else
            {
                zhengfuB = zhengfuA;
            }
        }

        if (CameraMain_S.IsChange)
        {
            if (isMove)
            {
                // Each tag swap is followed by Lab3D.UpdatePlayerAndPlayerControl so that Lab3D
                // picks up the new tag.
                if (yanShiQi.tag == "DuiQi")
                {
                    yanShiQi.tag = "PlayerChuanGan";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "PlayerChuanGan")
            {
                yanShiQi.tag = "DuiQi";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                // The lerp factor is moveSpeed times the frame time, so the object closes a fixed
                // fraction of the gap each frame. It snaps to the target once it is within 0.001.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 cha = yanShiQi.position - targetPos;
                if (cha.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                }
            }
        }
        else
        {
            // Outside IsChange mode, a DuiQi tag is always switched to PlayerChuanGan, and the
            // object is put back at its home pose.
            if (yanShiQi.tag == "DuiQi")
            {
                yanShiQi.tag = "PlayerChuanGan";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    /// <summary>
    /// sliderValue值改变时调用
    /// </summary>
    /// <param name="sliders"></param>
    public void OnChangeValue(Slider sliders)
    {
        if (sliders == slider)
        {
            // In Unity, setting Slider.value raises onValueChanged only when the value actually
            // changes, so a mirrored write back ends after one round.
            vrSlider.value = slider.value;
        }
        else if (sliders == vrSlider)
        {
            slider.value = vrSlider.value;
        }
    }

    //步骤提示
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhou 1"], Lab3D.languagesDic["BuZhou 2"]);
    }

    public void OnApplicationQuit()
    {
        
    }
}
