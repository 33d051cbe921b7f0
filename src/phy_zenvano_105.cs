/*
 * Runs a Unity lab scene in which a magnet is dragged near two indicator objects, and keeps the
 * desktop and VR controls in step. Start sets the labels, records the rest pose of yanShiQi, wires
 * both restart buttons and turns the power off. Each Update frame then turns the two power sliders
 * into isDianyuan, handles clicks on objects on layer 8 while Lab3D.mouseState is 1, limits or
 * snaps the magnet back, and tilts both indicators by an angle that depends on the magnet's
 * position. The fields isDianyuan, iscishiMove, isRotate and isSelectLookMove carry this state
 * from one frame to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_105 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, so it is set only once this component has started.
    /// </summary>
    public static phy_zenvano_105 instance;

    //重玩按钮
    private Button againButton;
    private Button vragainButton;

    //canvas
    private Transform canvas;
    private Transform vrcanvas;

    //摄像机
    private Transform cameraMain;

    //电源开关
    public Slider dianyuanKaiguan01;
    public GameObject dianyuanKaiguan02;
    public Slider vrdianyuankaiguan;

    /// <summary>
    /// Set only by the slider block in Update: true once both sliders read 1, false once both read
    /// 0, and left unchanged while they differ.
    /// </summary>
    public bool isDianyuan = false;

    public GameObject qudianbang;

    public Material lightMat;

    public GameObject lightH;

    //磁铁属性
    public GameObject citie;
    public Transform citiePosition;    //磁铁初始位置
    public float cichangB = 0;

    /// <summary>
    /// True while the magnet is left of x 0.41; Update uses it to decide whether to tilt the
    /// indicators, and OnRotateButtonClick refuses to flip the magnet while it is false.
    /// </summary>
    public bool iscishiMove = false;
    /// <summary>
    /// Records which magnet orientation is set (y angle 270 when true, 90 when false), which
    /// chooses the sign of the tilt angle in Update.
    /// </summary>
    public bool isRotate;

    //指示灯
    public GameObject sportLight;
    public GameObject sportLight01;

    //手
    public GameObject hand;

    public GameObject gmeObject;

    public GameObject daoxian01;
    public GameObject daoxian02;

    public Transform yanShiQi;

    public bool isSelectLookMove = false;
    /// <summary>
    /// The fraction of the remaining gap closed each frame is moveSpeed times deltaTime; at 20 and
    /// 60 frames per second that is about 0.33.
    /// </summary>
    public float moveSpeed = 20f;

    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;

    public Text rotateBtnTx;
    public Text vrrotateBtnTx;

    public Text switchTx;
    public Text vrswitchTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Restart"];
        vrrestartText.text = Lab3D.languagesDic["Restart"];
        rotateBtnTx.text = Lab3D.languagesDic["magnetSize"];
        vrrotateBtnTx.text = Lab3D.languagesDic["magnetSize"];
        switchTx.text = Lab3D.languagesDic["switching"];
        vrswitchTx.text = Lab3D.languagesDic["switching"];
    }
    // Use this for initialization
    void Start()
    {
        ChangeLanguage();
        // The rest pose is captured before anything moves; it is restored whenever yanShiQi is
        // reset or eased back.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("RestartBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.83f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);
        // The same name that RestartScene reloads.
        Lab3D.currentSceneName = "phy_zenvano_105";
        //title
        Lab3D.currentSceneTitleName = "磁感强度的测量";
        Lab3D.currentSceneNotesName = "实验原理";
        Lab3D.titleNamePY = "实验目的";

        // The Standard shader shows _EmissionColor only with the _EMISSION keyword enabled; the
        // black colour starts the lamp dark.
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
        lightH.SetActive(false);

        dianyuanKaiguan01.value = 0;
        vrdianyuankaiguan.value = 0;
        isDianyuan = false;
        sportLight.SetActive(false);
        sportLight01.SetActive(false);
        iscishiMove = false;
        isRotate = false;
        hand.SetActive(false);

        // Shows the first step prompt; once the power is on, Update replaces it with BuZhouEr
        // every frame.
        BuZhouYi();
    }
    void RestartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_105");
    }

    // Update is called once per frame
    void Update()
    {
        // Re-evaluated every frame, so VR canvas raycasting follows CameraMain_S.IsChange as it
        // changes.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        //电源开关
        if (dianyuanKaiguan01.value == 1 && vrdianyuankaiguan.value == 1)
        {
            // Power-on pose: the knob is turned and shifted, the lamp glows red, lightH appears
            // and qudianbang is hidden.
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -700, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(-0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
            lightH.SetActive(true);
            isDianyuan = true;
            qudianbang.SetActive(false);
        }
        else if (dianyuanKaiguan01.value == 0 && vrdianyuankaiguan.value == 0)
        {
            // Runs only when both sliders read 0, which is why OnChangeValue keeps them equal.
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -740, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            lightH.SetActive(false);
            isDianyuan = false;
            qudianbang.SetActive(true);
        }

        // Clicking the knob model flips both sliders together, and the block above applies the new
        // state on the next frame; clearing the layer and mouseState makes one click act once.
        if (dianyuanKaiguan02.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isDianyuan)
            {
                dianyuanKaiguan01.value = 0;
                vrdianyuankaiguan.value = 0;
            }
            else
            {
                dianyuanKaiguan01.value = 1;
                vrdianyuankaiguan.value = 1;
            }
            dianyuanKaiguan02.layer = 0;
            ShowLine.IsResUse = true;
            Lab3D.mouseState = 0;
        }

        //拖动磁铁
        if (citie.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (citie.transform.position.x == 0.75f && citie.transform.position.y == 0.07f)
                {
                    citie.transform.eulerAngles = new Vector3(0, 90, 90);
                    citie.transform.position = new Vector3(citie.transform.position.x, 0.086f, citie.transform.position.z);
                }

                // At or right of x 0.41 the magnet counts as outside; below y 0.23 its lower bound
                // holds x at 0.41, and at 0.23 or higher the bound widens to x 0.16.
                if (citie.transform.position.x >= 0.41f)
                {
                    iscishiMove = false;
                    hand.SetActive(false);
                    if (citie.transform.position.y < 0.23f)
                    {
                        citie.transform.GetComponent<TCControler>().min = new Vector3(0.41f, 0.086f, 0);
                        citie.transform.GetComponent<TCControler>().Refresh();
                    }
                    else
                    {
                        citie.transform.GetComponent<TCControler>().min = new Vector3(0.16f, 0.086f, 0);
                        citie.transform.GetComponent<TCControler>().Refresh();
                    }
                }

                // Left of 0.41 the lower bound is raised to y 0.23 and the magnet counts as inside
                // the measuring region.
                if (citie.transform.position.x < 0.41f)
                {
                    citie.transform.GetComponent<TCControler>().min = new Vector3(0.16f, 0.23f, 0);
                    citie.transform.GetComponent<TCControler>().Refresh();
                    iscishiMove = true;
                }
            }
        }

        // True on every frame with no press, not only on release: a magnet at or right of 0.41
        // snaps back to its rest pose and orientation, and one further left stays put.
        if (Lab3D.mouseState == 0)
        {
            if (citie.transform.position.x >= 0.41f)
            {
                citie.transform.eulerAngles = new Vector3(0, 0, 0);
                citie.transform.position = new Vector3(0.75f, 0.07f, 0);
                iscishiMove = false;
                isRotate = false;
            }
            else
            {
                iscishiMove = true;
            }
            citie.layer = 0;
        }

        //指示灯
        if (isDianyuan)
        {
            sportLight.SetActive(true);
            sportLight01.SetActive(true);
        }
        else
        {
            sportLight.SetActive(false);
            sportLight01.SetActive(false);
        }

        if (iscishiMove)
        {
            if (isRotate)
            {
                // Above y 0.33 both indicators return to zero tilt and the hand is hidden.
                if (citie.transform.position.y <= 0.33f)
                {
                    // The first factor is zero at x 0.41 and the second at y 0.33; for example, x
                    // 0.16 and y 0.23 give (−6.4+16.4)·(−2.3+3.3) = 10 degrees.
                    float angle = (-40 * citie.transform.position.x + 16.4f) * (-10 * citie.transform.position.y + 3.3f);
                    sportLight.transform.eulerAngles = new Vector3(angle, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(angle, -90, 0);
                    hand.SetActive(true);
                    hand.transform.eulerAngles = new Vector3(0, -90, 90);
                }
                else
                {
                    sportLight.transform.eulerAngles = new Vector3(0, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(0, -90, 0);
                    hand.SetActive(false);
                }
            }
            else
            {
                if (citie.transform.position.y <= 0.33f)
                {
                    // The first factor is negated, so the same position gives −10 degrees here;
                    // the hand's z angle is flipped to match.
                    float angle = (40 * citie.transform.position.x - 16.4f) * (-10 * citie.transform.position.y + 3.3f);
                    sportLight.transform.eulerAngles = new Vector3(angle, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(angle, -90, 0);
                    hand.SetActive(true);
                    hand.transform.eulerAngles = new Vector3(0, -90, -90);
                }
                else
                {
                    sportLight.transform.eulerAngles = new Vector3(0, 90, 0);
                    sportLight01.transform.eulerAngles = new Vector3(0, -90, 0);
                    hand.SetActive(false);
                }
            }
        }

        if (isDianyuan)
        {
            // Called on every powered frame, so the second step prompt is sent again each frame.
            BuZhouEr();
        }

        // In this mode the tag of yanShiQi follows the power state, and
        // Lab3D.UpdatePlayerAndPlayerControl runs on each change; turning the power on also
        // restores the rest pose and shows the line.
        if (CameraMain_S.IsChange)
        {
            if (isDianyuan)
            {
                if (yanShiQi.tag == "NoRotate")
                {
                    yanShiQi.tag = "Rotate";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                }
            }
            else
            {
                if (yanShiQi.tag == "Rotate")
                {
                    yanShiQi.tag = "NoRotate";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            //初始化摇柄位置
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 op = yanShiQi.position - targetPos;
                // The snap at 0.001 units ends the Lerp, which would otherwise only approach
                // targetPos.
                if (op.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }

            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                OnHideLine();
            }
        }
        else
        {
            // Outside this mode yanShiQi is always kept as "Rotate" at its rest pose, whatever the
            // power state.
            if (yanShiQi.tag == "NoRotate")
            {
                yanShiQi.tag = "Rotate";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                OnShowLine();
            }
        }
    }
    public void OnHideLine()
    {
        // Acts only when gmeObject is active; calling it again does nothing.
        if (gmeObject.activeSelf == true)
        {
            gmeObject.SetActive(false);
        }

    }
    public void OnShowLine()
    {
        // The guard makes sure DelayShowLine is started only when the object actually becomes
        // active.
        if (gmeObject.activeSelf == false)
        {
            gmeObject.SetActive(true);
            StartCoroutine(DelayShowLine());
        }


    }

    IEnumerator DelayShowLine()
    {
        // Waits 0.05 seconds after reactivation before both SplinePathMeshBuilder components
        // rebuild.
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
    }


    public void OnRotateButtonClick()
    {
        // Outside the region the button only shows a hint for 3 seconds; inside, it flips the
        // magnet and isRotate, which reverses the tilt sign.
        if (iscishiMove == false)
        {
            TiShiTianJiaCiChang();
        }
        else if (isRotate)
        {
            citie.transform.eulerAngles = new Vector3(0, 90, 90);
            isRotate = false;
        }
        else
        {
            citie.transform.eulerAngles = new Vector3(0, 270, 90);
            isRotate = true;
        }
    }

    public void OnChangeValue(Slider slider)
    {

        // Copies the changed slider's value into the other one, so the equal-value checks in
        // Update can switch the power.
        if (slider == dianyuanKaiguan01)
        {
            vrdianyuankaiguan.value = dianyuanKaiguan01.value;
        }
        else if (slider == vrdianyuankaiguan)
        {
            dianyuanKaiguan01.value = vrdianyuankaiguan.value;
        }

    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ins1"], Lab3D.languagesDic["ins2"]);
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["ins3"], Lab3D.languagesDic["ins4"]);
    }

   
    /// <summary>
    /// Static, since it uses only TiShiCtrl.instance and the language table.
    /// </summary>
    static void TiShiTianJiaCiChang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["ins6"], 3f);
    }


    public void OnApplicationQuit()
    {
    }
}
