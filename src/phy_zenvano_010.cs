/*
 * Drives a friction experiment scene. A slider sets the friction coefficient, its labels and the
 * board's shade. Each frame, Update eases the demonstrator toward a target pose and switches the
 * canvas between desktop and VR. It also filters input so scene logic runs only while the pointer
 * is over UI, turns the magnifier and 3D text toward the active camera, and slides the data panel
 * into place. Recording buttons start and stop curves up to a cap. Start sets the physics step to
 * 0.04 s, and OnDestroy restores 0.02 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//高中声明 - 摩擦力和摩擦因数
public partial class phy_zenvano_010 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 startLocalPosition;
    /// <summary>
    /// Pose the demonstrator eases toward in Update. Start sets it to the current position, so
    /// nothing moves until it is changed.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_010 instance;
    #region 组件变量
    private Button againButton;//从新开始按钮
    private Button vragainButton;//从新开始按钮
    private Transform canvas;
    private Transform vrcanvas;
    public Transform canvasTB;//TB文本框
    //滑动条
    public Slider frictionSlider;
    public Slider vrfrictionSlider;
    //修改木板的物理材料
    public PhysicMaterial phyMaterrial;
    //木板
    public Material board;
    //摩擦力因数值
    public float frictionNum=0.25f;
    /// <summary>
    /// Clock for the data panel slide. DataOnClick resets it to 0 and Update adds Time.deltaTime to
    /// it. Once it reaches 1, the record button is shown and the curves are refreshed each frame.
    /// </summary>
    public float time = 0;
    //主摄像机
    public Transform mainCamera;
    public Transform vrCamera;
    //数据面板
    public Transform tanhuang;
    public Transform data;
    public Transform buZhouYi;
    public Transform buZhouEr;
    //记录数据按钮
    public Transform recordButton;
    public Transform fangda;//放大镜
    //滑动条UI Text
    public Transform frition3DText;
    public Transform curveMaxNumTiShi;//超过最大曲线数目警告
    public Transform tuVRNoClickTop;//传感器上面的遮罩
    public Transform tuVRNoClickButtom;//传感器下面的遮罩
    //滑动条UI文本
    public Transform FrictionSliderText;
    public Transform vrFrictionSliderText;
    //开始记录、显示F、显示平均速度UI Text
    public Text startRecordText;
    public Text averageVelocityText;
    public Text vraverageVelocityText;
    public Text showFText;
    public Text vrshowFText;
    //钩码
    public Transform gouma1;
    public Transform gouma2;
    public Transform gouma3;
    public Transform gouma4;
    #endregion 组件变量
    #region 数据存储变量
    /// <summary>
    /// Set to true in Start and flipped by DataOnClick.
    /// </summary>
    public bool isdataOpen;
    public bool isShowF;
    #endregion 数据存储变量
    #region 镜头相关变量
    public Transform yanShiQi;//演示器
    /// <summary>
    /// Set while the demonstrator is travelling to targetPos. Cleared once it arrives within 0.001
    /// units.
    /// </summary>
    public bool isSelectLookMove;//是否选择镜头运动
    /// <summary>
    /// Scaled by Time.deltaTime to give the Lerp factor. Vector3.Lerp and Quaternion.Lerp clamp
    /// that factor to 1, so a large speed snaps straight to the target.
    /// </summary>
    public float moveSpeed;//移动速度
    public Quaternion targetRot;

    #endregion 镜头相关变量
    //图像图标遮罩图片
    public RectTransform tuXiang;
    //多语言文本
    public Text restartText;
    public Text vrrestartText;
    public Text tuTitleText;
    public Text tuClearButtonText;
    private void Awake()
    {

    }
    //语言切换
    public void ChangeLanguage()
    {
        // Both slider labels join the localized prefix with the current coefficient, for example
        // 0.25.
        FrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic["D0110"] + "{0}",frictionNum);
        vrFrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic["D0110"] + "{0}", frictionNum);
        restartText.text = Lab3D.languagesDic["D0006"];
        vrrestartText.text = Lab3D.languagesDic["D0006"];
        averageVelocityText.text = Lab3D.languagesDic["D0030"];
        vraverageVelocityText.text = Lab3D.languagesDic["D0030"];
        startRecordText.text = Lab3D.languagesDic["D0005"];
        showFText.text = Lab3D.languagesDic["D0013"];
        vrshowFText.text = Lab3D.languagesDic["D0013"];
        // The chart title keeps the literal time axis unit "t/s" in front of the localized word.
        tuTitleText.text = "t/s" + Lab3D.languagesDic["D0009"];
        tuClearButtonText.text = Lab3D.languagesDic["D0012"];
        Lab3D.ChangePanelControlButton(vrrestartText);
        Lab3D.ChangePanelControlButton(vraverageVelocityText);
        Lab3D.ChangePanelControlButton(vrshowFText);
    }
  
    private void Start()
    {
        // 0.25 is what FrictionChange gives for a slider value of 0, so the label and the physics
        // start out matching.
        frictionNum = 0.25f;
        instance = this;
        // Capturing the current rotation makes the rotation Lerp in Update do nothing until
        // targetRot is changed.
        targetRot = yanShiQi.rotation;
        Lab3D.currentSceneTitleName = "HuaDong";

        //是否点击显示F
        isShowF = false;
        // With time at 2, the panel Lerp in Update clamps to its end point. The record button and
        // curve refresh are then active from the first frame.
        time = 2f;
        frictionSlider.onValueChanged.AddListener(FrictionChange);
        BuZhouYi();
        // 0.04 s means 25 physics steps per second. OnDestroy puts back Unity's default of 0.02 s.
        Time.fixedDeltaTime = 0.04f;
        #region 组件查找赋值
        // GameObject.Find only sees active objects. If either object is missing or inactive,
        // .transform throws here.
        vrcanvas = GameObject.Find("Vr_TransInputModuleUI").transform;
        canvas = GameObject.Find("Panel_control").transform;
        againButton = canvas.Find("zhuo/Button_again").GetComponent<Button>();
        // The desktop and VR restart buttons both reload the scene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("zhuo/Button_again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Both sliders share FrictionChange, which writes the value back into both so they stay in
        // step.
        vrfrictionSlider.onValueChanged.AddListener(FrictionChange);

        //给信息栏赋值
        Lab3D.currentSceneNotesName = "ZenvanoZhong_MCLYHMCYS";
        Lab3D.titleNamePY = "PHYFriction";
        #endregion 组件查找赋值
        //设置镜头
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0.0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.4f, -0.9f);

        isdataOpen = true;//默认数据面板是开着的
        // Pure white is the shade FrictionChange gives for a slider value of 0.
        board.color = new Color(1, 1, 1);
        targetPos = yanShiQi.position;

        Lab3D.currentSceneName = "phy_zenvano_010";
        // Called last so the labels show the frictionNum that was reset above.
        ChangeLanguage();
    }

    //重新开始当前场景
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_010");
    }
    private void Update()
    {
        // During the look move, the text canvas is pinned to a fixed world position. The move ends
        // with a snap once the remaining distance is under 0.001.
        if (isSelectLookMove)
        {
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            Vector3 dis = yanShiQi.position - targetPos;
            if (dis.magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }
        else
        {
            // A look move starts when the demonstrator is on layer 8 and Lab3D.mouseState equals
            // 1.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        // Lerp covers a fixed fraction of the remaining distance each frame. For example, a factor
        // of 0.1 leaves 90% of the gap, so the motion slows toward the target.
        if (yanShiQi.position != targetPos)
        {
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
        }
        if (yanShiQi.rotation != targetRot)
        {
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
        }

        // While IsChange and IsVR are both set, every frame puts this canvas in world space,
        // renders it with the camera found on the player clone, and points vrCamera at the VR
        // head.
        if (CameraMain_S.IsChange)
        {
            
            if (CameraMain_S.IsVR)
            {
                GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

                GameObject.Find("Mcm_CSWFPlayer(Clone)").GetComponent<Camera>();

                GetComponent<Canvas>().worldCamera = GameObject.Find("Mcm_CSWFPlayer(Clone)").GetComponent<Camera>();
                vrCamera = ShowLine.VR_Head.transform;
            }

        }
        else
        {
            // When IsChange is off, a left click on "tishi" or "Panel_control" turns
            // WorldCanvasRaycast on. The return then skips the rest of Update.
            if (!CameraMain_S.IsChange)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    foreach (RaycastResult item in UICommon.getRayCastList())
                    {
                        if ((item.gameObject.name == "tishi" || item.gameObject.name == "Panel_control")  && GetComponent<WorldCanvasRaycast>().enabled == false)
                        {
                            Debug.Log("进入射线");

                            GetComponent<WorldCanvasRaycast>().enabled = true;
                            break;
                        }
                    }

                }

                return;
            }

        }


        // The rest of Update runs only when IsChange is set and the pointer is over a UI zone.
        // Zones are the bottom-right corner (x at least 1370 in ratio mode 0 or 1870 in mode 1,
        // with y at most 134), the top band (y at least 1000), or any UI element. For example,
        // (1400, 100) in mode 0 passes, while (500, 500) off the UI hands control to the player
        // and returns.
        if (((Lab3D.ScreenRatioMode() == 0 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).x >= 1370 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).y <= 134) || (Lab3D.ScreenRatioMode() == 1 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).x >= 1870 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).y <= 134) || new Vector2(Input.mousePosition.x, Input.mousePosition.y).y >= 1000 || UIEventArray.CheckIsPointerOverGameObject()) && CameraMain_S.IsChange)
        {
           
        }
        else
        {
            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }
        // The tag on tanhuang chooses which camera the magnifier and 3D text turn toward.
        if (tanhuang.tag == "Untagged")
        {
            if (Lab3D.mouseState == 0)
            {
                // When the mouse is in state 0 and the pointer is in a UI zone, it is marked as
                // operating a button. Otherwise player control is updated.
                if (((Lab3D.ScreenRatioMode() == 0 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).x >= 1370 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).y <= 134) || (Lab3D.ScreenRatioMode() == 1 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).x >= 1870 && new Vector2(Input.mousePosition.x, Input.mousePosition.y).y <= 134) || new Vector2(Input.mousePosition.x, Input.mousePosition.y).y >= 1000 || UIEventArray.CheckIsPointerOverGameObject()) && CameraMain_S.IsChange)
                {
                    Lab3D.isMouseCtrlButton = true;

                }
                else
                {
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            
            //放大镜的新朝向
            if (CameraMain_S.IsVR)
            {
                //3DText新朝向
                frition3DText.transform.LookAt(vrCamera, vrCamera.transform.up);
                //放大镜新朝向,应该是朝向数据时朝向摄像机的左方向，而主摄像机放大镜朝向摄像机的上方向
                fangda.transform.LookAt(vrCamera, vrCamera.transform.right);
            }
            else
            {
                //3DText新朝向
                frition3DText.transform.LookAt(mainCamera, mainCamera.transform.right);
                //放大镜新朝向
                fangda.transform.LookAt(mainCamera, mainCamera.transform.up);
            }
            // The VR canvas raycaster is switched on every frame while tanhuang is tagged
            // "Untagged".
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else if (tanhuang.tag == "Untagged_2")
        {
            // In the "Untagged_2" state, the text and magnifier always face the main camera, even
            // in VR.
            frition3DText.transform.LookAt(mainCamera, mainCamera.transform.right);
            fangda.transform.LookAt(mainCamera, mainCamera.transform.up);
        }

        if (yanShiQi.tag == "Untagged")
        {
            // 0.35 / 100 gives 0.0035, which scales the world-space text canvas from pixels down
            // to scene units.
            canvasTB.localScale = new Vector3(0.35f / 100, 0.35f / 100, 1);
        }
        else
        {
            canvasTB.localScale = new Vector3(0.35f / 100, 0.35f / 100, 1);
        }
        //放大镜数据动画
        if (data.localPosition != new Vector3(-255f, 155f, 0f))
        {
            time += Time.deltaTime;
            // The panel slides from where DataOnClick left it to (-255, 155, 0) over one second,
            // because time runs from 0 to 1.
            data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(-255f, 155f, 0f), time);
            if (time >= 1)
            {
                recordButton.gameObject.SetActive(true);
            }
        }

        // Keeps time climbing until it passes 1, even when the panel is already in place, so the
        // curve block below starts.
        if (time <= 1)
        {
            time += Time.deltaTime;

        }
        // Average velocity mode hides the first 13 siblings of the top mask, shows the bottom
        // mask, moves the car and tanhuang to layer 0, and stops both line pointers. The car's
        // velocity is zeroed every frame so it stays still.
        if (phy_zenvano_010_Car.instance.isAverageVelocity)
        {
            if (tuVRNoClickTop.parent.childCount >= 13)
            {
                for (int i = 0; i < 13; i++)
                {
                    tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
                }
                tuVRNoClickButtom.gameObject.SetActive(true);
                phy_zenvano_010_Car.instance.gameObject.layer = 0;
                tanhuang.gameObject.layer = 0;
                transform.Find("ShowLine/VRShowLine").GetComponent<ShowLine>().isCanPointLine = false;
                transform.Find("ShowLine/ShowLine").GetComponent<ShowLine>().isCanPointLine = false;

            }
            phy_zenvano_010_Car.instance.carRigid.velocity = Vector3.zero;
        }

        // The car's tag is set to the opposite of tanhuang's tag.
        if (tanhuang.tag == "Untagged_2")
        {
            phy_zenvano_010_Car.instance.transform.tag = "Untagged";
        }
        else if (tanhuang.tag == "Untagged")
        {
            phy_zenvano_010_Car.instance.transform.tag = "Untagged_2";
            
        }
        // Runs once the panel animation has finished. The curves are refreshed every frame so a
        // language change also redraws the table.
        if (time >= 1)
        {
            //切换语言重新变化数据表格形式时调用一下
            phy_zenvano_010_DataSetting.instance.panelSetting.ReFreshCurveList();

            phy_zenvano_010_DataSetting.instance.panelSetting.labObjCurve.LateUpdateForRecord();
            ShowCurvesAverageVelocity();
            VrShowCurvesAverageVelocity();
        }



    }
    public void FrictionChange(float f)
    {
        // Maps a slider value from 0 to 1 onto a coefficient of 0.25 to 0.71. For example, 0.5
        // gives 0.25 + 0.23 = 0.48.
        frictionNum = 0.25f + 0.46f * f;
        FrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic["D0110"] + "{0}", frictionNum);
        vrFrictionSliderText.GetComponent<Text>().text =string.Format(Lab3D.languagesDic["D0110"]+"{0}", frictionNum);

        // The board darkens as friction rises. At 1 each channel is 0.7, and at 0 it is white.
        board.color = new Color(1 - 0.3f * f, 1 - 0.3f * f, 1 - 0.3f * f);
        //滑动条相关(Slider)
        frictionSlider.value = f;
        vrfrictionSlider.value = f;
        Lab3D.isMouseCtrlButton = true;
    }

    //显示隐藏F按钮事件
    public void ShowFButton()
    {
        // The toggle reads the label's current localized text. If the text matches neither key,
        // nothing changes.
        if (showFText.text == Lab3D.languagesDic["D0014"])
        {
            showFText.text = Lab3D.languagesDic["D0013"];
            vrshowFText.text = Lab3D.languagesDic["D0013"];
            isShowF = false;
        }
        else if (showFText.text == Lab3D.languagesDic["D0013"])
        {
            showFText.text = Lab3D.languagesDic["D0014"];
            vrshowFText.text = Lab3D.languagesDic["D0014"];
            isShowF = true;
        }
    }

    //显示平均速度按钮事件
    public void AverageVelocityButton()
    {
        // The desktop label is flipped first, and the VR label and car state follow it. Turning
        // the mode on zeroes both bodies' velocities and clears isMove.
        if (averageVelocityText.text == Lab3D.languagesDic["D0030"])
        {
            averageVelocityText.text = Lab3D.languagesDic["D0031"];
        }
        else
        {
            averageVelocityText.text = Lab3D.languagesDic["D0030"];
        }


        if (averageVelocityText.text == Lab3D.languagesDic["D0030"])
        {
            vraverageVelocityText.text = Lab3D.languagesDic["D0030"];
            phy_zenvano_010_Car.instance.isAverageVelocity = false;
        }
        else
        {
            vraverageVelocityText.text = Lab3D.languagesDic["D0031"];
            phy_zenvano_010_Car.instance.carRigid.velocity = Vector3.zero;
            phy_zenvano_010_Car.instance.tanhuangRigid.velocity = Vector3.zero;
           phy_zenvano_010_Car.instance.isAverageVelocity = true;
            phy_zenvano_010_Car.instance.isMove = false;
        }
    }


    //修改钩码数目
    public void UpdateGouMaNum()
    {
        // Recounts from zero on every call, so the result is always 0 to 4 whatever the previous
        // count was.
        phy_zenvano_010_GouMa.gouMaNum = 0;
        if (gouma1.GetComponent<phy_zenvano_010_GouMa>().onTheCar)
        {
            phy_zenvano_010_GouMa.gouMaNum++;
        }
        if (gouma2.GetComponent<phy_zenvano_010_GouMa>().onTheCar)
        {
            phy_zenvano_010_GouMa.gouMaNum++;
        }
        if (gouma3.GetComponent<phy_zenvano_010_GouMa>().onTheCar)
        {
            phy_zenvano_010_GouMa.gouMaNum++;
        }
        if (gouma4.GetComponent<phy_zenvano_010_GouMa>().onTheCar)
        {
            phy_zenvano_010_GouMa.gouMaNum++;
        }
    }

    //数据面板打开按钮
    public void DataOnClick()
    {
        // Restarts the slide from the panel's current position by zeroing time.
        isdataOpen = !isdataOpen;
        startLocalPosition = data.localPosition;
        time = 0;
    }

    //开始记录数据按钮
    public void DataStartOnClick()
    {
        // A new curve is allowed while curveNum is 8 or less. The count only goes up when a
        // recording is stopped. Step two's hint is shown whether or not the cap was hit.
        if (startRecordText.text == Lab3D.languagesDic["D0005"])
        {
            if (phy_zenvano_010_DataSetting.curveNum <=8)
            {
                //给最新曲线的开始和结束时间赋值
                phy_zenvano_010_DataSetting.instance.startTime = 0;
                //让Y轴变量等于速度，X变量等于时间
                phy_zenvano_010_Car.instance.isMove = false;
                averageVelocityText.text = Lab3D.languagesDic["D0030"];
                vraverageVelocityText.text = Lab3D.languagesDic["D0030"];
                phy_zenvano_010_Car.instance.carRigid.velocity = Vector3.zero;
                phy_zenvano_010_Car.instance.tanhuangRigid.velocity = Vector3.zero;
                phy_zenvano_010_DataSetting.instance.CreateCurve();
                phy_zenvano_010_DataSetting.instance.panelSetting.ReFreshCurveList();
                startRecordText.text = Lab3D.languagesDic["D0004"];

                // Record state 1 starts sampling the new curve. The stop branch sets it to 2.
                phy_zenvano_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            }
            else
            {
                curveMaxNumTiShi.gameObject.SetActive(true);
                // Starting the coroutine by its string name means the name must match the method
                // below exactly.
                StartCoroutine("curveMaxNumTiShiClose");
            }
            BuZhouEr();
        }
        else
        {
            if (startRecordText.text == Lab3D.languagesDic["D0004"])
            {
                startRecordText.text = Lab3D.languagesDic["D0005"];
                phy_zenvano_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
                phy_zenvano_010_DataSetting.curveNum +=1;
            }
        }

    }
    IEnumerator curveMaxNumTiShiClose()
    {
        // The warning about reaching the curve limit is hidden again after three seconds.
        yield return new WaitForSeconds(3);
        curveMaxNumTiShi.gameObject.SetActive(false);

    }

    //提示还满拉
    public static void TiShiHuanManLa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["D0028"],3);
    }

    //步骤一
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["D0018"], Lab3D.languagesDic["D0019"]);
    }
    //步骤二
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["D0022"], Lab3D.languagesDic["D0023"]);
    }

    public void OnDestroy()
    {
        // Puts the physics step back to 0.02 s when the scene is unloaded, including on reload.
        Time.fixedDeltaTime = 0.02f;
    }
    public void OnApplicationQuit()
    {

    }
}
