/*
 * Runs a Unity lab scene in which the user pours a water cup into a glass jar, then places a lamp
 * in the jar, then turns the jar. Each stage opens only after the one before it has finished.
 * Start must run first, because it caches the buttons and animators, shows the first prompt and
 * records the rest pose of yanShiQi. Update handles the player, yanShiQi and the camera each
 * frame, then polls CheckShui and CheckJiuJing. Timed Invoke callbacks end each stage and move the
 * step prompt forward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_064 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 camera_TargetPos;
    /// <summary>
    /// Rest position of yanShiQi, captured in Start; Update eases or snaps yanShiQi back to it.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Set only when null. After RestartScene reloads the scene, Unity's == reports the destroyed
    /// old instance as null, so the new one takes over.
    /// </summary>
    public static phy_zenvano_064 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;

    private Transform cameraMain;

    public enum Step
    {
        step1,//1步
        step2,//2步
        step3,//3步
        step4,//4步
        step5,//5步
    }

    public Step step;

    public Transform go_Shui;//水杯
    public Transform go_JiuJing;//酒精灯
    public Transform go_BoLiGuan;//玻璃罐

    /// <summary>
    /// True from the frame the cup is first held until it is released; the release branch then
    /// disables its collider.
    /// </summary>
    private bool isMoving_Shui;
    private bool isMoving_JiuJing;

    public Transform go_Shui_Dao;
    public Transform go_JiuJing_Dao;
    public Transform camera_GuanKou;

    private bool isMoving_Camera;
    private bool isFollowing_Camera;

    public Transform go_AoYeMian;

    public Transform rowImage_BoLiGuan;
    public Transform rowImage_BoLiGuanVR;

    /// <summary>
    /// Set only by Shui_End; it ends CheckShui early and unlocks the lamp stage.
    /// </summary>
    private bool isPutShui;
    private bool isPutJiuJing;

    /// <summary>
    /// Makes Rotate_BuLiGuan act once per scene load.
    /// </summary>
    private bool isRotate;

    private Animator go_Shui_Animator;
    private Animator go_JiuJing_Animator;

    public Transform yanShiQi;

    //选中移动
    public bool isSelectLookMove;

    // 移动速度
    public float moveSpeed = 1f; // 可以通过Inspector调整

    // 目标位置和旋转
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;

    public Text daoBtnTx;
    public Text vrdaoBtnTx;


    public TextMesh shuiTx;
    public TextMesh jiuJingTx;
    /// <summary>
    /// 设置文本语言
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新开始"];
        daoBtnTx.text = Lab3D.languagesDic["点击导出"];

        vrrestartText.text = Lab3D.languagesDic["重新开始"];
        vrdaoBtnTx.text = Lab3D.languagesDic["点击导出"];

    }

    void Start()
    {
        if(instance==null)//添加设置Instance 修改不了鼠标手势的错误
        {
            instance=this; 
        }
        Lab3D.titleNamePY = "稳定良好的生物";//设置物理或者化学实验课题的名称 主要用来生成步骤操作结果表格的标题名称
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.7f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1.16f, -1.44f);

        // GameObject.Find returns null when no object has this name, so .transform would throw;
        // both canvases must exist in the scene.
        canvas = GameObject.Find("Lab3DCanvas").transform;
        againButton = canvas.Find("Buttons").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find("Lab3DCanvasWorld").transform;
        vragainButton = vrcanvas.Find("Buttons").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //设置场景标题 场景的文件名
        Lab3D.currentSceneTitleName = "稳定良好的生物";
        Lab3D.currentSceneNotesName = "phy_zenvano_064";
        Lab3D.currentSceneName = "phy_zenvano_064";

        ChangeLanguage();

        rowImage_BoLiGuan.gameObject.SetActive(false);
        rowImage_BoLiGuanVR.gameObject.SetActive(false);

        // The prompt goes through TiShiCtrl.instance, which must already be assigned when this
        // runs.
        StartStep1();

        // The animators come from the parents of the cup and lamp, not from the objects
        // themselves.
        go_Shui_Animator = go_Shui.parent.GetComponent<Animator>();
        isPutShui = false;

        go_JiuJing_Animator = go_JiuJing.parent.GetComponent<Animator>();
        isPutJiuJing = false;

        isRotate = false;

        //锁定航 全局变量
        targetPos= yanShiQi.position;
        targetRot = yanShiQi.rotation; ;
    }

    void Update()
    {
        // While the lamp is being placed, player control and camera movement are skipped.
        if (!isMoving_JiuJing)
        {
            Lab3D.UpdatePlayerAndPlayerControl();
            // Layer 8 marks an object the pointer is on; the tag records whether it is held
            // (mouseState 1) or not.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    //单手按下
                    yanShiQi.tag = "BJ";
                }
                else
                {
                    yanShiQi.tag = "zhhi";
                }
            }
            else
            {
                //旋转归位 显微镜
                Vector3 distance = yanShiQi.position - targetPos;
                // Lerp covers only a fraction of the gap each frame (moveSpeed 1 at 60 fps gives
                // about 1.7%), so it never lands exactly; under 1 mm the position snaps.
                if (distance.magnitude < 0.001f)
                {
                    // 微缩到一定程度，直接设置到目标位置
                    yanShiQi.position = targetPos;
                }
                else
                {
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                }
            }

            // Rotation is eased on either branch of the layer check, so even a held yanShiQi is
            // turned toward targetRot.
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
           
            CheckCameraMove();
        }
        else
        {
            // When CameraMain_S.IsChange is set, world-canvas raycasting is turned on and yanShiQi
            // is reset and taken off layer 8.
            if (CameraMain_S.IsChange) {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                yanShiQi.gameObject.layer = 0;
            }
            else if (!CameraMain_S.IsChange) {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
                isSelectLookMove= false;
            }
            

            // A held yanShiQi is locked to its rest pose.
            if (yanShiQi.tag=="BJ") {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }

            if (isSelectLookMove)
            {
                if (Lab3D.mouseState == 1)
                {
                    yanShiQi.tag = "BJ";
                }
            }
        }

        // Both checks run every frame on either branch above; their own flags decide whether they
        // act.
        CheckShui();
        CheckJiuJing();
    }

    void CheckShui()
    {
        if (isPutShui)
        {
            return;
        }

        // The cup counts as grabbed when the mouse state is 1 and the cup is on layer 8.
        if (Lab3D.mouseState == 1 && go_Shui.gameObject.layer == 8)
        {
            if (!isMoving_Shui)
            {
                isMoving_Shui = true;

                go_Shui_Animator.SetFloat("Animator", 1);
                ShowLine.UseObj = null;

                // The jar animation starts after 1 s and the stage ends after 7.98 s. Releasing
                // the cup does not cancel these timers, so Shui_End still fires.
                Invoke("Shui_End", 7.98f);
                Invoke("BoLiGuan_Shui_Start", 1f);
            }
        }
        else if (isMoving_Shui)
        {
            // On release, layer 0 and a disabled collider stop the cup from being grabbed again.
            isMoving_Shui = false;

            go_Shui.gameObject.layer = 0;
            ShowLine.UseObj = null;

            go_Shui.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void Shui_End()
    {
        isPutShui = true;

        go_Shui_Animator.SetFloat("Animator", 0);

        StartStep2();
    }

    void CheckJiuJing()
    {
        // The lamp works only after the water stage is done and before its own stage is done.
        if (!isPutJiuJing && isPutShui)
        {
            if (Lab3D.mouseState == 1 && go_JiuJing.gameObject.layer == 8)
            {
                if (!isMoving_JiuJing)
                {
                    isMoving_JiuJing = true;

                    ShowLine.UseObj = null;

                    go_JiuJing_Animator.SetFloat("Animator", 1);

                    Invoke("JiuJing_End", 7.98f);
                    Invoke("BoLiGuan_JiuJing_Start", 1f);
                }
            }
            else if (isMoving_JiuJing)
            {
                isMoving_JiuJing = false;

                go_JiuJing.gameObject.layer = 0;
                ShowLine.UseObj = null;

                go_JiuJing.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            // Grabbing the lamp outside its stage only sets ShowLine.IsResUse.
            if (Lab3D.mouseState == 1 && go_JiuJing.gameObject.layer == 8)
            {
                ShowLine.IsResUse = true;
            }
        }
    }

    void JiuJing_End()
    {
        isPutJiuJing = true;

        // Clearing isMoving_JiuJing here returns Update to its normal branch even if the lamp is
        // still held.
        if (isMoving_JiuJing)
        {
            isMoving_JiuJing = false;

            go_JiuJing.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        go_JiuJing_Animator.SetFloat("Animator", 0);

        // The lamp prompt (step 3) follows the water prompt shown by Shui_End (step 2).
        StartStep3();
    }

    void BoLiGuan_Shui_Start()
    {
        go_BoLiGuan.GetComponent<Animator>().SetFloat("CloseCubie", 1);
    }

    void BoLiGuan_JiuJing_Start()
    {
        go_BoLiGuan.GetComponent<Animator>().SetFloat("CloseCubie", 1);
    }

    public void StartFollowing_Camera()
    {
        isFollowing_Camera = true;

        // The jar arrows appear as soon as following starts.
        rowImage_BoLiGuan.gameObject.SetActive(true);
        rowImage_BoLiGuanVR.gameObject.SetActive(true);
    }

    public void StopFollowing_Camera()
    {
        isFollowing_Camera = false;
    }

    public void MoveCamera()
    {
        // Camera movement begins 1 s after this call.
        Invoke("ChangeCamera", 1f);
    }

    void ChangeCamera()
    {
        isMoving_Camera = true;
    }

    void CheckCameraMove()
    {
        Vector3 cameraPos = camera_GuanKou.position;

        if (isMoving_Camera)
        {
            if (isFollowing_Camera)
            {
                // In follow mode the camera copies the y of go_AoYeMian each frame until it is
                // within 0.001 of the target y.
                if (Mathf.Abs(cameraPos.y - camera_TargetPos.y) < 0.001f)
                {
                    isMoving_Camera = false;
                }
                else
                {
                    Vector3 pos = camera_GuanKou.position;

                    pos.y = go_AoYeMian.position.y;

                    camera_GuanKou.position = pos;
                }
            }
            else
            {
                // Without following, the camera steps 0.0002 units per frame, which depends on
                // frame rate (about 0.012 units per second at 60 fps).
                camera_GuanKou.position = Vector3.MoveTowards(camera_GuanKou.position, camera_TargetPos, 0.0002f);
            }
        }
    }

    public void Rotate_BuLiGuan()
    {
        if (!isRotate)
        {
            // Turning requires both the water stage and the lamp stage to be finished.
            if (isPutShui && isPutJiuJing)
            {
                isRotate = true;

                // The arrows stay hidden for the 5 s until Rotate_End shows them again.
                Invoke("Rotate_End", 5f);
                rowImage_BoLiGuanVR.gameObject.SetActive(false);

                rowImage_BoLiGuan.gameObject.SetActive(false);
                go_BoLiGuan.GetComponent<Animator>().SetFloat("CloseCubie", 1);
            }
        }
    }

    void Rotate_End()
    {
        rowImage_BoLiGuan.gameObject.SetActive(true);
        rowImage_BoLiGuanVR.gameObject.SetActive(true);
    }

    void StartStep1()
    {
        // The prompt texts are looked up in Lab3D.languagesDic by key, so each key must be present
        // in the table.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["准备"], Lab3D.languagesDic["拖动装30℃的水杯倒入玻璃罐中"]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示"], Lab3D.languagesDic["准备六盏酒精灯"]);
        step = Step.step2;
    }

    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["指导"], Lab3D.languagesDic["拖动点燃酒精灯放入玻璃罐中"]);
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess("点击旋转调节器", "");
        step = Step.step4;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("点击旋转调节器查看实验现象", "");
        step = Step.step5;
    }

    void RestartScene()
    {
        // Reloading the scene by name resets every field and flag of this component, including
        // isRotate.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_064");
    }

    public void OnApplicationQuit()
    {

    }
}
