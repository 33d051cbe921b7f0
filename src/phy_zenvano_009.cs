/*
 * Runs one lab scene as a singleton. It localizes the panel labels and wires both restart buttons.
 * It slides a data panel between two anchored positions and switches masks, raycasters and canvas
 * placement between VR and non-VR modes every frame. It also returns the yanShiQi object to its
 * recorded pose. Progress is shared with phy_zenvano_009_BiaoGeData through static fields: dataNum
 * picks which of two curves is being recorded (2 once both are done), goodData counts each curve's
 * good records, and isLineShow marks which curves are finished. The finish and clear handlers move
 * between those states and reset the scene objects to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_009 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 startLocalPosition;
    /// <summary>
    /// Pose that yanShiQi is snapped or eased back to. Start records it from the object's pose when
    /// the scene loads.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// 静态实例，用于访问单例对象
    /// </summary>
    public static phy_zenvano_009 instance;

    /// <summary>
    /// The two restart buttons are looked up by path under the normal and the VR canvas in Start,
    /// and both reload the scene.
    /// </summary>
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;

    /// <summary>
    /// 画布的变换组件，用于管理画布的位置、缩放和其他属性
    /// </summary>
    public Transform canvasTB;
    /// <summary>
    /// 面板主体的游戏对象，包含各条记录
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// 数据板的RectTransform组件，用于管理数据板的布局和变换
    /// </summary>
    public RectTransform data;
    /// <summary>
    /// 表示第一步操作的教程面板，用于引导用户完成第一步
    /// </summary>
    public RectTransform buZhouYi;
    /// <summary>
    /// 表示第二步操作的教程面板，用于引导用户完成第二步
    /// </summary>
    public RectTransform buZhouEr;
    /// <summary>
    /// 表示第三步操作的教程面板，用于引导用户完成第三步
    /// </summary>
    public RectTransform buZhouSan;

    /// <summary>
    /// 完成实验的UI面板，包含完成实验的相关信息或按钮
    /// </summary>
    public RectTransform FinishTiShi;
    /// <summary>
    /// 完成实验的按钮组件，用于触发完成实验的操作
    /// </summary>
    public Button finishButton;
    /// <summary>
    /// 表示数据板是否已开启。
    /// </summary>
    public bool isdataOpen;
    /// <summary>
    /// 记录时间，以浮点数的形式存储
    /// </summary>
    public float time;

    /// <summary>
    /// 第一种弹簧变换
    /// </summary>
    public Transform tanhuang10;
    /// <summary>
    /// 第二种弹簧变换
    /// </summary>
    public Transform tanhuang15;
    /// <summary>
    /// 钢尺变换
    /// </summary>
    public Transform gangchi;
    /// <summary>
    /// 钩码1的变换
    /// </summary>
    public Transform gouma1;
    /// <summary>
    /// 钩码2的变换
    /// </summary>
    public Transform gouma2;
    /// <summary>
    /// 钩码3的变换
    /// </summary>
    public Transform gouma3;
    /// <summary>
    /// 钩码4的变换
    /// </summary>
    public Transform gouma4;
    /// <summary>
    /// 钩码5的变换
    /// </summary>
    public Transform gouma5;
    /// <summary>
    /// 表示无范围文本的变换组件，用于显示相关文本信息
    /// </summary>
    public Transform noFanWeiText;

    /// <summary>
    /// VR思维导图下禁止点击的图
    /// </summary>
    public Transform tuVRNoClickButtom;
    /// <summary>
    /// VR思维导图下禁止点击的图
    /// </summary>
    public Transform tuVRNoClickTop;
    /// <summary>
    /// VR表格下禁止点击的图
    /// </summary>
    public Transform biaoVRNoClickButtom;
    /// <summary>
    /// VR表格下禁止点击的图
    /// </summary>
    public Transform biaoVRNoClickTop;

    /// <summary>
    /// 相机主对象，用于表示当前场景的主相机
    /// </summary>
    public Camera cameraMain;

    /// <summary>
    /// 数组，存储线的显示状态
    /// </summary>
    public bool[] isLineShow;

    /// <summary>
    /// 表格面板
    /// </summary>
    public RectTransform biaoGe;
    /// <summary>
    /// 图像面板
    /// </summary>
    public RectTransform tuXiang;

    /// <summary>
    /// Object whose tag, layer and pose Update manages. It is returned to targetPos/targetRot after
    /// being dragged.
    /// </summary>
    public Transform yanShiQi;

    /// <summary>
    /// 标记是否正在进行视角选择的移动操作。
    /// </summary>
    public bool isSelectLookMove;

    /// <summary>
    /// Per-second factor for the easing in Update. With 5 at 0.02 s per frame, each frame closes
    /// 10% of the remaining gap.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    /// <summary>
    /// Label texts below are filled from Lab3D.languagesDic by ChangeLanguage.
    /// </summary>
    public Text restartText;
    public Text vrrestartText;

    public Text biaoTitleText;
    public Text biaoLeft1Text;
    public Text biaoLeft2Text;
    public Text biaoLeft3Text;
    public Text biaoLeft4Text;
    public Text biaoLeft5Text;
    public Text biaoRecordButtonText;
    public Text biaoClearButtonText;

    public Text tuTitleText;
    public Text tuNiHeButtonText;
    public Text tuDeleteButtonText;

    /// <summary>
    /// 切换语言，更新界面文本。
    /// </summary>
    public void ChangeLanguage()
    {
        // Every key read here must exist in languagesDic, or the dictionary indexer throws before
        // the later labels are set.
        biaoTitleText.text = Lab3D.languagesDic["boundaries"];
        tuTitleText.text = Lab3D.languagesDic["boundaries"];
        biaoLeft5Text.text = Lab3D.languagesDic["spring"];//弹簧
        vrrestartText.text = Lab3D.languagesDic["refresh"];//刷新
        biaoLeft2Text.text = Lab3D.languagesDic["material"];//砝码
        biaoClearButtonText.text = Lab3D.languagesDic["emptyRecord"];//清空实验记录
        biaoRecordButtonText.text = Lab3D.languagesDic["recordAll"];//记录所有数据
        tuNiHeButtonText.text = Lab3D.languagesDic["fitting"];//拟合
        tuDeleteButtonText.text = Lab3D.languagesDic["delete"];//删除
        restartText.text = Lab3D.languagesDic["refresh"];//刷新
        biaoLeft1Text.text = Lab3D.languagesDic["hookClick"];
        biaoLeft4Text.text = Lab3D.languagesDic["railRedWhite"];
        biaoLeft3Text.text = Lab3D.languagesDic["pointer"];
    }

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();
        // Capture the pose before anything can move yanShiQi, so "return" means the scene's
        // starting layout.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        // instance is assigned in Start, so code that reads phy_zenvano_009.instance before this
        // runs sees null.
        instance = this;

        // One flag per curve: index 0 for the first data set and index 1 for the second.
        isLineShow = new bool[2];

        canvas = GameObject.Find("Canvas Scaler").transform;
        vrcanvas = GameObject.Find("Canvas Scaler VR").transform;
        // Both paths must exist under each canvas, because Find returning null makes GetComponent
        // throw here.
        againButton = canvas.Find("UIPanel/RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("UIPanel/RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.55f, -1.25f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.49f, 0f);
        //场景名称
        Lab3D.currentSceneName = "phy_zenvano_009";
        //实验名称
        Lab3D.currentSceneTitleName = "[#boundaries]";

        Lab3D.currentSceneNotesName = "[#1290]";

        Lab3D.titleNamePY = "[#1280]";

        // Any value above 1 keeps the panel slide in Update idle until DataOnClick resets time to
        // 0.
        time = 2f;

        // The panel counts as open from the start, and the first finish condition in Update
        // requires this.
        isdataOpen = true;

        BuZhouYi();
    }

    /// <summary>
    /// 重启场景，重新加载当前场景。
    /// </summary>
    void RestartScene()
    {
        //重启场景
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_009");
    }
    private void Update()
    {
        if (isdataOpen)
        {
            // time runs from 0 to just past 1 over about one second. Lerp clamps t, so a last step
            // such as 0.99 + 0.02 = 1.01 lands exactly on the end point, and the next frame stops
            // the slide.
            if (time <= 1)
            {
                time += Time.deltaTime;
                // Open position: y = 115. The closed branch below moves to y = 225 instead.
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(210, 115, 0), time);
            }
        }
        else
        {
            if (time <= 1)
            {
                time += Time.deltaTime;
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(210, 225, 0), time);
            }
        }

        // Re-applied every frame, so the physics step stays at 0.02 s even if another script
        // changes it.
        Time.fixedDeltaTime = 0.02F;

        if (CameraMain_S.IsChange)//VR下
        {
            //禁止点击 思维导图
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Children 6 through 13 of the mask's parent (eight objects) are hidden in VR and
            // shown again otherwise. The parent needs at least 14 children for GetChild to
            // succeed.
            for (int i = 6; i < 14; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            //禁止点击 表格
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            //隐藏遮罩层
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 6; i < 14; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the table canvas becomes a world-space panel, scaled to 0.0035 and placed at a
            // fixed point in the scene.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Canvas Scaler VR") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Canvas Scaler VR").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            // Only one raycaster is left enabled: WorldCanvasRaycast when IsChange is set,
            // GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        //当表格数据大于三条时
        if (isdataOpen && phy_zenvano_009_BiaoGeData.goodData[0] > 3 && phy_zenvano_009_BiaoGeData.dataNum == 0)
        {
            //设置完成按钮
            finishButton.gameObject.SetActive(true);
            BuZhouSan();
        }
        else if (phy_zenvano_009_BiaoGeData.goodData[1] > 3 && phy_zenvano_009_BiaoGeData.dataNum == 1)
        {
            //设置完成按钮
            finishButton.gameObject.SetActive(true);
            BuZhouSan();
        }
        else
        {
            //设置不可用
            finishButton.gameObject.SetActive(false);
        }

        // When IsChange is set, yanShiQi carries the "zjxz" tag only while something is hung. Each
        // tag change is followed by UpdatePlayerAndPlayerControl. Gaining the tag snaps the object
        // back to its stored pose.
        if (CameraMain_S.IsChange)
        {
            if (phy_zenvano_009_HangUp.instance.isHange == true)
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "zjxz";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi.tag == "zjxz")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Easing starts once the mouse state leaves 1 after a press on layer 8. Setting layer
            // 0 stops the check below from re-arming until the object is back on layer 8.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 offsetPos = yanShiQi.position - targetPos;
                // Lerp only approaches the target, so within 1 mm the pose is snapped exactly and
                // the move ends.
                if (offsetPos.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Outside IsChange the object is always tagged. It is snapped back only on the frame
            // the tag is added.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "zjxz";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }

    public void DataOnClick()
    {
        // Flips the panel's target and restarts the slide from wherever the panel is now, so a
        // click mid-slide reverses smoothly.
        isdataOpen = !isdataOpen;
        time = 0;
        startLocalPosition = data.localPosition;
    }
    /// <summary>
    /// 处理完成实验按钮点击事件，切换到下一条曲线并重置实验器材。
    /// </summary>
    public void FinishButtonOnClick()
    {
        // Closes out the current curve. Its isLineShow flag is set, then dataNum moves to the
        // first unfinished curve, or to 2 when both are done. Example: finishing curve 0 with
        // curve 1 still open sets dataNum to 1 and shows step one again.
        phy_zenvano_009_BiaoGeData.ClearData();

        if (phy_zenvano_009_BiaoGeData.dataNum == 0)
        {
            isLineShow[0] = true;
        }
        else if (phy_zenvano_009_BiaoGeData.dataNum == 1)
        {
            isLineShow[1] = true;
        }

        if (!isLineShow[0])
        {
            phy_zenvano_009_BiaoGeData.dataNum = 0;
        }
        else if (!isLineShow[1])
        {
            phy_zenvano_009_BiaoGeData.dataNum = 1;
        }
        else
        {
            phy_zenvano_009_BiaoGeData.dataNum = 2;
        }

        if (phy_zenvano_009_BiaoGeData.dataNum == 1)
        {
            BuZhouYi();
        }

        // Makes sure a second curve exists before refreshing, so that curves index 1 is valid for
        // later clearing.
        if (phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves.Count < 2)
        {
            phy_zenvano_009_QuXianSetting.instance.CreateNewQuXian();
        }
        phy_zenvano_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();

        // Clear the hang state and the hung count before each item's Reset, so the apparatus
        // starts empty for the next curve.
        phy_zenvano_009_HangUp.instance.isHange = false;
        tanhuang10.GetComponent<phy_zenvano_009_TanHuang>().Reset();
        tanhuang15.GetComponent<phy_zenvano_009_TanHuang>().Reset();
        gangchi.GetComponent<phy_zenvano_009_GangChi>().Reset();
        phy_zenvano_009_GouMa.hangGouMaNum = 0;
        gouma1.GetComponent<phy_zenvano_009_GouMa>().Reset();
        gouma2.GetComponent<phy_zenvano_009_GouMa>().Reset();
        gouma3.GetComponent<phy_zenvano_009_GouMa>().Reset();
        gouma4.GetComponent<phy_zenvano_009_GouMa>().Reset();
        gouma5.GetComponent<phy_zenvano_009_GouMa>().Reset();
    }
    /// <summary>
    /// 处理清除数据按钮的点击事件，根据选中的记录和当前状态执行相应的清除操作
    /// </summary>
    public void ClearButtonOnClick()
    {
        // The two record rows are matched by name: the prefix, the localized "finishrecord" text,
        // then "1" or "2".
        Transform t_left = null;
        Transform t_right = null;
        foreach (Transform item in gmePanelBody.transform)
        {
            if (item.gameObject.name.StartsWith("CaiJiLeftContent"))
            {
                if (item.gameObject.name == "CaiJiLeftContent" + Lab3D.languagesDic["finishrecord"] + "1")
                {
                    t_left = item;
                }
                else if (item.gameObject.name == "CaiJiLeftContent" + Lab3D.languagesDic["finishrecord"] + "2")
                {
                    t_right = item;
                }
            }
        }

        // With no second record, only the first row's toggle matters. It clears everything and
        // zeroes the first curve's count.
        if (t_right == null)
        {
            if (t_left.gameObject.GetComponent<Toggle>().isOn)
            {
                phy_zenvano_009_BiaoGeData.instance.ClearAllData();
                phy_zenvano_009_BiaoGeData.goodData[0] = 0;
            }
            return;
        }

        bool leftOn = t_left.gameObject.GetComponent<Toggle>().isOn;
        bool rightOn = t_right.gameObject.GetComponent<Toggle>().isOn;

        // Only the second record selected: curve 1 is reopened, and recording continues on it with
        // an empty count.
        if (!leftOn && rightOn)
        {
            isLineShow[1] = false;
            phy_zenvano_009_BiaoGeData.dataNum = 1;
            phy_zenvano_009_BiaoGeData.goodData[1] = 0;
            phy_zenvano_009_BiaoGeData.instance.ClearAllData(1);
            phy_zenvano_009_BiaoGeData.ClearData();
        }
        else if (leftOn && !rightOn)
        {
            //重置数据
            phy_zenvano_009_BiaoGeData.instance.ClearAllData(0);
            phy_zenvano_009_BiaoGeData.goodData[0] = 0;
            isLineShow[0] = false;
            // If curve 1 is already finished, recording goes back to curve 0. Otherwise dataNum is
            // set to 1.
            if (isLineShow[1])
            {
                phy_zenvano_009_BiaoGeData.dataNum = 0;
                phy_zenvano_009_BiaoGeData.ClearData();
            }
            else
            {
                phy_zenvano_009_BiaoGeData.dataNum = 1;
            }
            //刷新图像
            phy_zenvano_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else if (leftOn && rightOn)
        {
            //重置数据
            phy_zenvano_009_BiaoGeData.instance.ClearAllData(0);
            phy_zenvano_009_BiaoGeData.instance.ClearAllData(1);
            phy_zenvano_009_BiaoGeData.ClearData();
            phy_zenvano_009_BiaoGeData.dataNum = 0;
            //剪去最后一条
            phy_zenvano_009_QuXianSetting.instance.panelSetting.labObjCurve.curves.RemoveAt(1);
            isLineShow[0] = false;
            isLineShow[1] = false;
            phy_zenvano_009_BiaoGeData.goodData[0] = 0;
            phy_zenvano_009_BiaoGeData.goodData[1] = 0;
            //刷新图像
            phy_zenvano_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }
    /// <summary>
    /// 完成提示关闭方法：当完成实验时，隐藏完成提示界面
    /// </summary>
    public void FinishTiShiClose()
    {
        FinishTiShi.gameObject.SetActive(false);
    }


    /// <summary>
    /// Coroutine that must be started with StartCoroutine. It hides noFanWeiText two seconds after
    /// starting, through the static instance.
    /// </summary>
    public IEnumerator NoFanWeiSetFalse()
    {
        yield return new WaitForSeconds(2);
        instance.noFanWeiText.gameObject.SetActive(false);
    }


    /// <summary>
    /// 提示方法：显示取下钩码的提示
    /// </summary>
    public void RemoveHangeTiShi()
    {
        // Shows the localized message through TiShiCtrl, passing 3 as the second argument.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["liftingandlowering"], 3);
    }
    /// <summary>
    /// 提示方法：提示刻度尺被移动
    /// </summary>
    public static void TiShiKeDuChiBeiYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Allowedtoclickclose"], 4);

    }
    /// <summary>
    /// 显示步骤一的提示
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Step1"], Lab3D.languagesDic["ClickTheScreenToDropTheHammer"]);
    }

    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Step2"], Lab3D.languagesDic["KeepScreeningTheScreenAfterUnstackingTheWeight"]);
    }

    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Step3"], Lab3D.languagesDic["SlideUpToStopVibrating"]);
    }

    public void OnApplicationQuit()
    {

    }
}
