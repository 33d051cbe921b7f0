/*
 * Runs a single-scene simulation frame by frame. A slider sets the amplitude of a sinusoidal swing
 * of yaobai. Once motion starts, yezhu shrinks along z and one point is spawned per frame until
 * its scale reaches zero. A button sends shou along x with muban following it, until it passes a
 * fixed x. buzhouNum steps through four prompts driven by isMove, isRun and shou's collider, while
 * paired desktop and VR sliders, labels and reset buttons are kept in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_077 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start, so it refers to the last instance whose Start ran.
    /// </summary>
    public static phy_zenvano_077 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Slider slider;
    public Slider vrSlider;
    public GameObject yaobai;
    public GameObject yezhu;
    public Transform creatPosition;
    public GameObject muban;
    public GameObject shou;
    public GameObject point;
    public GameObject points;
    public bool isMove;
    /// <summary>
    /// Z scale of yezhu: it starts at 5 and drops by scalSpeed (0.2) per second, so the swing
    /// spawns points for about 25 seconds before yezhu is hidden.
    /// </summary>
    private float scaleYe;
    private float scalSpeed;
    private float rotate;
    private float A;
    private float t;
    private float x;
    private float speed;
    private bool isRun;
    /// <summary>
    /// Holds every spawned point so that OnClearButton can destroy them all.
    /// </summary>
    public List<GameObject> pointsCount;
    /// <summary>
    /// Current prompt step, 0 to 3. Only Update raises it, and OnClearButton leaves it alone, so
    /// only a scene reload returns it to 0.
    /// </summary>
    public int buzhouNum;
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    public Text restartText;
    public Text vrrestartText;
    public Text yunSuBtnTx;
    public Text vryunSuBtnTx;
    public Text resetBtnTx;
    public Text vrresetBtnTx;
    public Text sliderTx;
    public Text vrsliderTx;
    //国际化方法
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        yunSuBtnTx.text = Lab3D.languagesDic["运碳"];
        vryunSuBtnTx.text = Lab3D.languagesDic["运碳"];
        resetBtnTx.text = Lab3D.languagesDic["复位"];
        vrresetBtnTx.text = Lab3D.languagesDic["复位"];
    }


    private void Start()
    {
        ChangeLanguage();
        // Captures yanShiQi's starting pose as the home pose that the snaps and the eased return
        // in Update aim for.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        // Both canvases must hold a child named ResetBtn, otherwise Find returns null and the
        // GetComponent call throws.
        againButton = canvas.Find("ResetBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("ResetBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.0f, -1.34f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneName = "phy_zenvano_077";
        Lab3D.currentSceneTitleName = "phy_zenvano_077";
        Lab3D.currentSceneNotesName = "phy_zenvano_077";
        Lab3D.titleNamePY = "phy_zenvano_077";
        isMove = false;
        scaleYe = 5;
        scalSpeed = 0.2f;
        rotate = 0;
        A = 0;
        t = 0;
        x = 0;
        speed = 0.1f;
        isRun = false;
        buzhouNum = 0;
    }

    /// <summary>
    /// Reloading the scene discards all state, including buzhouNum, which OnClearButton does not
    /// reset.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_077");
    }

    // Update is called once per frame
    void Update()
    {
        // World-space raycasting on the VR canvas is active only while CameraMain_S.IsChange is
        // set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Either slider being nonzero in Mouse_Also state starts motion, and isMove then stays
        // true until OnClearButton clears it.
        if (slider.value != 0 || vrSlider.value != 0)
        {
            if (Lab3D.mouseState == LabState.Mouse_Also)
            {
                isMove = true;
            }
        }

        if (isMove)
        {
            // The amplitude is 9 degrees per slider unit and is reread each frame, so moving the
            // slider mid-swing rescales it.
            A = slider.value * 9;
            t += Time.deltaTime;
            // The phase starts at π/2 with a 2-second period. For example, slider 5 gives A = 45,
            // so rotate starts at 45 and the X angle swings between 45 and 135.
            rotate = A * Mathf.Sin(Mathf.PI * t + Mathf.PI / 2);
            yaobai.transform.eulerAngles = new Vector3(90 - rotate, 0, -90f);
            yezhu.transform.localScale = new Vector3(yezhu.transform.localScale.x, yezhu.transform.localScale.y, scaleYe);
            if (scaleYe > 0)
            {
                scaleYe -= scalSpeed * Time.deltaTime;
                // One point is spawned per frame, so the total count depends on frame rate.
                CreatPoint();
            }
            else
            {
                yezhu.SetActive(false);
            }
        }
        else
        {
            A = slider.value * 9;
            // sin(π/2) is 1, so the rest pose equals the t = 0 pose of the swing, and motion
            // starts without a jump.
            rotate = A * Mathf.Sin(Mathf.PI / 2);
            yaobai.transform.eulerAngles = new Vector3(90 - rotate, 0, -90f);
        }

        // While shou is on layer 8 and being dragged with the left button, muban follows it.
        if (shou.layer == 8 && Lab3D.mouseState == LabState.Mouse_Left)
        {
            muban.transform.position = shou.transform.position;
        }

        // shou moves 0.1 units per second along its local x until its world x reaches 1.48. Its
        // collider is disabled on the way and re-enabled at the end, which is the signal step 2
        // waits for.
        if (isRun)
        {
            muban.transform.position = shou.transform.position;
            shou.GetComponent<BoxCollider>().enabled = false;
            if (shou.transform.position.x < 1.48f)
            {
                shou.GetComponent<BoxCollider>().enabled = false;
                shou.transform.Translate(speed * Time.deltaTime, 0, 0);
            }
            else
            {
                isRun = false;
                shou.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // These are separate ifs, not else-ifs, so a step can advance and the next step's prompt
        // is sent in the same frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isMove && Lab3D.mouseState == LabState.Mouse_Also)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (isRun)
            {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (shou.GetComponent<BoxCollider>().enabled)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }

        // In this mode the tag follows isMove, and each tag change calls
        // UpdatePlayerAndPlayerControl. Switching to the run tag also snaps yanShiQi home.
        if (CameraMain_S.IsChange)
        {
            if (isMove)
            {
                if (yanShiQi.tag == "phyyanshiqi_anim_stopAni")
                {
                    yanShiQi.tag = "phyyanshiqi_anim_runAni";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "phyyanshiqi_anim_runAni")
            {
                yanShiQi.tag = "phyyanshiqi_anim_stopAni";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isSelectLookMove && Lab3D.mouseState != LabState.Mouse_Left)
            {
                yanShiQi.gameObject.layer = 0;
                // Each frame closes a moveSpeed × deltaTime fraction of the remaining gap, so the
                // approach slows down near the target.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot,
                    moveSpeed * Time.deltaTime);
                // The return ends by snapping exactly home once the distance is under 0.001,
                // because the lerp alone only approaches the target.
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Clicking yanShiQi while it is on layer 8 arms the return, which runs once the left
            // button is no longer held.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == LabState.Mouse_Left)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "phyyanshiqi_anim_stopAni")
        {
            yanShiQi.tag = "phyyanshiqi_anim_runAni";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["(1)"], Lab3D.languagesDic["设置漏斗袋角度"]);
    }

    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["(2)"], Lab3D.languagesDic["点击 “运碳” 按钮"]);
    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["(3)"], Lab3D.languagesDic["等待快要运送完后,拉出点燃镁条的铁钩，在三个水瓶的右方连续点燃镁条 ，把三瓶内的空气燃烧掉"]);
    }

    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["(4)"], Lab3D.languagesDic["生成二氧化碳气体"]);
    }

    public void CreatPoint()
    {
        GameObject rain = Instantiate(point);
        pointsCount.Add(rain);
        rain.transform.parent = points.transform;
        // The world position is set first, then local y is overwritten with 100, so the final
        // height depends on the transform of points.
        rain.transform.position = new Vector3(creatPosition.position.x, 1.0f, creatPosition.position.z);
        rain.transform.localPosition = new Vector3(rain.transform.localPosition.x, 100, rain.transform.localPosition.z);
    }

    public void OnMoveButton()
    {
        isRun = true;
    }

    public void OnClearButton()
    {
        isMove = false;
        slider.value = 0;
        vrSlider.value = 0;

        yaobai.transform.eulerAngles = new Vector3(90 , 0, -90f);
        isRun = false;
        t = 0;

        scaleYe = 5;
        yezhu.SetActive(true);
        yezhu.transform.localScale = new Vector3(yezhu.transform.localScale.x, yezhu.transform.localScale.y, 5);

        // shou and muban go back to the same fixed start position.
        shou.transform.position = new Vector3(0.031f, 0.0025f, 0);
        shou.GetComponent<BoxCollider>().enabled = true;
        muban.transform.position = new Vector3(0.031f, 0.0025f, 0);

        // Destroy takes effect at the end of the frame, and the list is cleared right after so no
        // destroyed references remain in it.
        for (int i = pointsCount.Count -1;   i >= 0;  i--)
        {
            Destroy(pointsCount[i]);
        }
        pointsCount.Clear();
    }

    /// <summary>
    /// Mirrors one slider into the other. Unity's Slider does not raise its change event when
    /// assigned its current value, so the mirroring settles after one round.
    /// </summary>
    public void OnChangeValue(Slider sliders)
    {
        if(sliders == slider)
        {
            vrSlider.value = slider.value;
        }
        else if(sliders == vrSlider)
        {
            slider.value = vrSlider.value;
        }
    }

    public void OnApplicationQuit()
    {
    }
}
