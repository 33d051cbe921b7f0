/*
 * Runs a scene with two draggable handles, a slider and two needles. Start sets camera defaults,
 * scene names, the restart buttons and initial values. Each frame, Update does five things in
 * order: it turns handle drags into lever angles and two closed flags, reads a value from the
 * slider, computes two readings from the flags and that value, eases both needles toward target
 * angles, and shows the prompt for the current step. The step counter only moves forward, from 0
 * to 2. Restarting reloads the scene, which resets every field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;
using zSpace.Core;
using DG.Tweening;

public class phy_zenvano_034 : MonoBehaviour
{

    /// <summary>
    /// Assigned at the end of Start, so it is only usable by other code after this component has
    /// started.
    /// </summary>
    public static phy_zenvano_034 instance;
    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    public GameObject kaiguan01;
    public GameObject kaiguan02;


    public GameObject laganPosition01;
    public GameObject laGan01;
    public GameObject tuolaPosition01;


    public GameObject laganPosition02;
    public GameObject laGan02;
    public GameObject tuolaPosition02;

    public GameObject zhizhenRotate01; //指针
    public GameObject zhizhenRotate02;

    /// <summary>
    /// Current needle angles in degrees, moved a fraction toward a target each frame rather than
    /// set directly.
    /// </summary>
    float angleA;
    float angleV;

    public GameObject huadong;
    public GameObject dianliuA;
    public GameObject dianyaV;
    public GameObject moveDianzu;

    /// <summary>
    /// True when the matching lever is closed: a drag angle under 10 degrees, or a release at 30
    /// degrees or less.
    /// </summary>
    bool isClose01;
    bool isClose02;
    /// <summary>
    /// Both are set to 1 in Start and never changed here; with moveR they form the divisor of the
    /// reading formula.
    /// </summary>
    float r;
    float R;
    float moveR;
    /// <summary>
    /// Step index: 0 until the first lever closes, 1 until the second closes, then 2 for good.
    /// </summary>
    int buzhouNum;

    public Text restartText;
    public Text vrrestartText;

    public TextMesh kaiGuanATx;
    public TextMesh kaiGuanBTx;
    public TextMesh dingZhiTx;
    public TextMesh neiZuTx;
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1, -1.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.55f, 0f);

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;
        againButton = canvas.Find("phy_yizixiangganointer").GetComponent<Button>();
        vragainButton = vrcanvas.Find("phy_yizixiangganointer").GetComponent<Button>();

        // Both the screen button and the world-space button reload the scene.
        againButton.onClick.AddListener(() => RestartScene());
        vragainButton.onClick.AddListener(() => RestartScene());

        Lab3D.currentSceneName = "phy_zenvano_034";
        Lab3D.currentSceneTitleName = "zenvano_034";
        Lab3D.currentSceneNotesName = "zenvano_034实验";
        Lab3D.titleNamePY = "zi_xiang_gan_ying";
        ChangeLanguage();

        isClose01 = false;
        r = 1;

        isClose02 = false;
        R = 1;

        moveR = 0;


        buzhouNum = 0;


        instance = this;

        angleA = 0;
        angleV = 0;

    }

 


    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_034", LoadSceneMode.Single);
    }



    void Update()
    {
        // World-canvas raycasting is enabled only while CameraMain_S.IsChange is true, and
        // recomputed every frame.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // While mouseState is 0, both handles are pulled back onto their anchor objects every
        // frame, before the release checks below run.
        if (Lab3D.mouseState == 0)
        {
            kaiguan01.transform.position = tuolaPosition01.transform.position;
            kaiguan02.transform.position = tuolaPosition02.transform.position;
        }

        // Layer 8 marks a handle as being dragged. The angle is taken between the pivot-to-handle
        // vector and world right, so it lies in 0 to 180.
        if (kaiguan01.layer == 8)
        {
            float tempAngX = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                // Only angles strictly between 0 and 60 move the lever; outside that range it
                // keeps its last angle. Example: 45 tilts it to 45 and leaves it open, 5 closes
                // it.
                if (tempAngX < 60 && tempAngX > 0)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, tempAngX);
                    if (tempAngX < 10)
                    {
                        isClose01 = true;
                    }
                    else
                    {
                        isClose01 = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                // On release the lever snaps to 60 and opens if the angle is above 30, otherwise
                // it snaps to 0 and closes. Resetting the layer to 0 ends the drag.
                if (tempAngX > 30)
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose01 = false;
                }
                else
                {
                    laGan01.transform.localEulerAngles = new Vector3(0, 0, 0);
                    isClose01 = true;
                }
                kaiguan01.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Same drag and release handling as above, for the second handle and lever.
        if (kaiguan02.layer == 8)
        {
            float tempAngY = Vector3.Angle(kaiguan02.transform.position - laGan02.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (tempAngY < 60 && tempAngY > 0)
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, tempAngY);
                    if (tempAngY < 10)
                    {
                        isClose02 = true;
                    }
                    else
                    {
                        isClose02 = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                if (tempAngY > 30)
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, 60);
                    isClose02 = false;
                }
                else
                {
                    laGan02.transform.localEulerAngles = new Vector3(0, 0, 0);
                    isClose02 = true;
                }
                kaiguan02.layer = 0;
                ShowLine.UseObj = null;
            }
        }



        // Maps the slider's local x to a percentage. Example: x = 0 gives 5, x = 0.007 gives 4,
        // and x = 0.035 gives 0.
        moveR = -1000f * huadong.transform.localPosition.x / 7 + 5;
        moveDianzu.GetComponent<TextMesh>().text = Lab3D.languagesDic["肉块与铜柱的距离"] + ":\n" + moveR.ToString("F2") + "%";


        if (isClose01)
        {
            if (isClose02)
            {
                // Worked example with r = R = 1 and moveR = 5: d = 6/7 ≈ 0.86, e ≈ 5.14, f ≈ 16.07
                // and g ≈ 18.86.
                float d = 6 / (r + R + moveR);
                float e = 6 - r * d;
                float f = d * 18.4f + 0.3f;
                float g = e * 11 / 3;

                // Rising, the angle closes a dt*10 share of the gap. Falling, the arguments are
                // swapped, so it lands at the target plus a dt*10 share of the gap. Example with
                // dt*10 = 0.2: going from 30 toward 20 gives 22.
                if (angleV < g)
                {
                    angleV = Mathf.Lerp(angleV, g, Time.deltaTime * 10);
                }
                else
                {
                    angleV = Mathf.Lerp(g, angleV, Time.deltaTime * 10);
                }

                if (angleA < f)
                {
                    angleA = Mathf.Lerp(angleA, f, Time.deltaTime * 10);
                }
                else
                {
                    angleA = Mathf.Lerp(f, angleA, Time.deltaTime * 10);
                }

                dianliuA.GetComponent<TextMesh>().text = d.ToString("F2") + "A";
                dianyaV.GetComponent<TextMesh>().text = e.ToString("F2") + "V";
            }
            else
            {
                // With only the first lever closed, the readings are replaced by a fixed message.
                // The first needle eases toward 22 and the second eases toward 0.
                dianliuA.GetComponent<TextMesh>().text = "开关Ａ断开";
                dianyaV.GetComponent<TextMesh>().text = "";

                if (angleV < 22)
                {
                    angleV = Mathf.Lerp(angleV, 22, Time.deltaTime * 10);
                }
                else
                {
                    angleV = Mathf.Lerp(22, angleV, Time.deltaTime * 10);
                }

                if (angleA > 0)
                {
                    angleA = Mathf.Lerp(angleA, 0, Time.deltaTime * 10);
                }
                else
                {
                    angleA = 0;
                }
            }
        }
        else
        {
            // With the first lever open, both needles ease toward 0 whatever the second lever's
            // state.
            dianliuA.GetComponent<TextMesh>().text = "开关Ａ断开";
            dianyaV.GetComponent<TextMesh>().text = "";

            if (angleV > 0)
            {
                angleV = Mathf.Lerp(angleV, 0, Time.deltaTime * 10);
            }
            else
            {
                angleV = 0;
            }

            if (angleA > 0)
            {
                angleA = Mathf.Lerp(angleA, 0, Time.deltaTime * 10);
            }
            else
            {
                angleA = 0;
            }
        }

        // Only the z rotation is replaced; the existing x and y angles are kept.
        zhizhenRotate01.transform.localEulerAngles = new Vector3(zhizhenRotate01.transform.localEulerAngles.x, zhizhenRotate01.transform.localEulerAngles.y, angleV);
        zhizhenRotate02.transform.localEulerAngles = new Vector3(zhizhenRotate02.transform.localEulerAngles.x, zhizhenRotate02.transform.localEulerAngles.y, angleA);

        // The prompt is resent every frame. Reaching step 1 needs the first lever closed, and step
        // 2 then needs the second lever closed.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isClose01)
            {
                buzhouNum = 1;
            }
        }
        else if (buzhouNum == 1)
        {
            BuZhouEr();
            if (isClose02)
            {
                buzhouNum = 2;
            }
        }
        else
        {
            BuZhouSan();
        }
    }

    /// <summary>
    /// Each step method sends a title and a detail string, looked up in the language dictionary, to
    /// TiShiCtrl.instance.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤一标题"], Lab3D.languagesDic["步骤一标题xiang"]);
    }
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤二标题"], Lab3D.languagesDic["步骤二标题xiang"]);
    }

    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤三标题"], Lab3D.languagesDic["步骤三标题xiang"]);
    }


    //切换中英语言
    public void ChangeLanguage()
    {
        // Both restart labels take the same dictionary entry, so the dictionary must already
        // contain that key when Start calls this.
        restartText.text = Lab3D.languagesDic["重新开始"];
        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        Lab3D.ChangePanelControlButton(vrrestartText);
    }

    public void OnApplicationQuit()
    {

    }


}
