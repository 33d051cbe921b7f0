/*
 * Drives an interactive magnet demonstration in which a magnet pivot either turns in place or
 * slides along z, while a ring pivot eases toward the magnet pivot's rotation every frame. Start
 * localizes the labels, hooks the restart buttons on the 2D and VR canvases, sets the camera and
 * enters step one. Each Update first handles VR grabbing of the demonstrator and eases it back
 * after release. Unless that return is running, Update then animates the magnet, keeps the drag
 * handle and magnet coupled, and advances the step prompts. The button handlers only flip the
 * shared flags that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_050 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    // 定义一个静态变量来保存当前脚本的实例
    public static phy_zenvano_050 instance;
    /// <summary>
    /// 重新开始按钮
    /// </summary>
    Button againButton, vragainButton;
    /// <summary>
    /// Found by name in Start; Update reads vrcanvas every frame, so Start must have run first.
    /// </summary>
    Transform canvas, vrcanvas;


    /// <summary>
    /// 摄像机
    /// </summary>
    Transform cameraMain;
    /// <summary>
    /// 磁铁
    /// </summary>
    public Transform ciTie;
    /// <summary>
    /// 旋转磁铁所在的空物体
    /// </summary>
    public Transform rotationCiTie;
    /// <summary>
    /// 旋转绿环所在的空物体
    /// </summary>
    public Transform rotationLvHuan;
    /// <summary>
    /// Dir
    /// </summary>
    public Transform dir;
    /// <summary>
    /// Its min and max are rewritten with x fixed at +0.12 or -0.12 and z between 0 and 0.07 each
    /// time the mode changes.
    /// </summary>
    public TCControler dirTc;
    /// <summary>
    /// 移动按钮Text
    /// </summary>
    public Text moveButtonText,vrmoveButtonText;
    /// <summary>
    /// 改变按钮Text
    /// </summary>
    public Text changeButtonText, vrchangeButtonText;

    /// <summary>
    /// Magnitude of the magnet's x offset: ring mode places it at +ciTiePosX and slide mode at
    /// -ciTiePosX, which is what the step checks in Update test by sign.
    /// </summary>
    public float ciTiePosX;
    /// <summary>
    /// 插值速度
    /// </summary>
    public float lerpSpeed;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float moveSpeedZ;

    /// <summary>
    /// 选择的步骤数
    /// </summary>
    public int buZhouNum;

    /// <summary>
    /// 磁极改变的方向
    /// 元件1是否朝上运动
    /// </summary>
    public bool isNUp;
    /// <summary>
    /// 元件1是向前运动，否则向后运动
    /// </summary>
    public bool isMoveForward;
    /// <summary>
    /// 是否是绿环切割磁感线
    /// </summary>
    public bool isLvHuan;
    /// <summary>
    /// 移动到指定位置
    /// </summary>
    public bool isMove;

    /// <summary>
    /// 演示器
    /// </summary>
    public Transform yanShiQi;

    /// <summary>
    /// 是否选择了鼠标拖动
    /// </summary>
    public bool isSelectLookMove;

    /// <summary>
    /// 演示器复位速度
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// 演示器目标旋转
    /// </summary>
    public Quaternion targetRot;

    /// <summary>
    /// Restart场景
    /// </summary>
    public Text restartText, vrrestartText;

    /// <summary>
    /// Shows the scenename1 entry, set in ChangeLanguage.
    /// </summary>
    public Text changeBTx, vrchangeBTx;

    /// <summary>
    /// Each label is written as a 2D and VR pair from the same dictionary entry so both canvases
    /// always match.
    /// </summary>
    public void ChangeLanguage()
    {
        moveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];
        vrmoveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];

        changeButtonText.text = Lab3D.languagesDic[Key.Key.suofang];
        vrchangeButtonText.text = Lab3D.languagesDic[Key.Key.suofang];

        restartText.text = Lab3D.languagesDic[Key.Key.chushihua];
        vrrestartText.text = Lab3D.languagesDic[Key.Key.chushihua];

        changeBTx.text = Lab3D.languagesDic[Key.Key.scenename1];
        vrchangeBTx.text = Lab3D.languagesDic[Key.Key.scenename1];
    }
    void Start()
    {
        ChangeLanguage();

        targetRot = Quaternion.identity;

        targetPos = Vector3.zero;

        //让这个脚本在场景中唯一
        instance = this;

        // GameObject.Find returns null when no object has this exact clone name, so both canvases
        // must already exist when Start runs or the .transform access fails.
        canvas = GameObject.Find("labCanvas(Clone)").transform;
        vrcanvas = GameObject.Find("vrlabCanvas(Clone)").transform;

        againButton = canvas.Find("RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //设置相机位置和朝向
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -0.96f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0f);

        Lab3D.currentSceneName = "phy_zenvano_050";
        Lab3D.currentSceneTitleName = Key.Key.name;
        Lab3D.currentSceneNotesName = Key.Key.sysm;
        Lab3D.titleNamePY = Key.Key.py;
        // Initial state: ring mode, moving backward, not animating, N pole up, ciTiePosX 0.12.
        isMoveForward = false;

        isLvHuan = true;

        ciTiePosX = 0.12f;

        isMove = false;

        lerpSpeed = 1f;

        moveSpeedZ = 0.3f;

        isNUp = true;

        // Sets buZhouNum to 1 so the step checks at the end of Update start working.
        BuZhouYi();
    }
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            // The tag check makes the tag change and player refresh happen once per switch into
            // VR, not every frame.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Grab";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // Eases the released demonstrator back with a per-frame factor of moveSpeed*dt; with
            // moveSpeed 5 at dt 0.02 each frame closes 10% of the gap, which never reaches zero,
            // hence the 0.001 snap below.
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
                    rotationCiTie.gameObject.SetActive(true);
                }
            }
            // Being on layer 8 while mouseState is 1 starts a return and hides the magnet pivot
            // until the return finishes.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                rotationCiTie.gameObject.SetActive(false);
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            // Leaving VR snaps a grabbable demonstrator straight back instead of easing it.
            if (yanShiQi.tag == "Grab")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                rotationCiTie.gameObject.SetActive(true);
            }
        }

        // While the demonstrator returns, magnet motion, ring following and step checks are all
        // paused.
        if (isSelectLookMove)
        {
            return;
        }

        if (isMove)
        {
            // Ring mode turns the pivot at 30 degrees per second between yaw 90 and 60, so a full
            // swing takes about one second; isMove only clears once the lagging ring is within 2
            // degrees of the pivot.
            if (isLvHuan)
            {
                if (isMoveForward)
                {
                    if (rotationCiTie.localEulerAngles.y > 60f)
                    {
                        rotationCiTie.Rotate(Vector3.up, -30 * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2f)
                    {
                        isMove = false;
                    }
                }
                else
                {
                    if (rotationCiTie.localEulerAngles.y < 90f)
                    {
                        rotationCiTie.Rotate(Vector3.up, 30 * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2f)
                    {
                        isMove = false;
                    }
                }
            }
            else
            {
                // Slide mode moves the magnet at x = -ciTiePosX between z = -0.08 and z = 0; at
                // moveSpeedZ 0.3 that covers 0.08 in about 0.27 s, and MoveTowards cannot
                // overshoot, so the z test ends exactly on the bound.
                if (isMoveForward)
                {
                    if (ciTie.position.z < 0f)
                    {
                        ciTie.position = Vector3.MoveTowards(ciTie.position, new Vector3(-ciTiePosX, ciTie.position.y, 0f), moveSpeedZ * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2f)
                    {
                        isMove = false;
                    }
                }
                else
                {
                    if (ciTie.position.z > -0.08f)
                    {
                        ciTie.position = Vector3.MoveTowards(ciTie.position, new Vector3(-ciTiePosX, ciTie.position.y, -0.08f), moveSpeedZ * Time.deltaTime);
                    }
                    else if (Mathf.Abs(rotationLvHuan.localEulerAngles.y - rotationCiTie.localEulerAngles.y) < 2f)
                    {
                        isMove = false;
                    }
                }
            }
        }

        // The ring lags the pivot: with lerpSpeed 1 at 60 fps it closes about 1.7% of the
        // remaining angle per frame.
        rotationLvHuan.rotation = Quaternion.Lerp(rotationLvHuan.rotation, rotationCiTie.rotation, lerpSpeed * Time.deltaTime);

        // While dragging the handle (layer 8), ring mode aims the pivot at it and slide mode puts
        // the magnet 0.08 ahead along the handle's forward. Otherwise the handle is parked 0.08
        // behind the magnet facing it, the inverse of the same offset.
        if (Lab3D.mouseState == 1)
        {
            if (dir.gameObject.layer == 8)
            {
                if (isLvHuan)
                {
                    rotationCiTie.LookAt(dir.position);
                }
                else
                {
                    ciTie.position = dir.position + dir.forward * 0.08f;
                }
            }
        }
        else
        {
            dir.gameObject.layer = 0;
            dir.position = ciTie.position - ciTie.transform.forward * 0.08f;
            dir.LookAt(ciTie.position);
        }

        // Step 1 advances when N is up, moving forward and the magnet is at positive x (ring
        // mode); step 2 advances under the same flags at negative x (slide mode); step 3 has no
        // check and stays.
        if (buZhouNum == 1)
        {
            if (isNUp && isMoveForward && ciTie.position.x > 0)
            {
                BuZhouEr();
            }
        }
        else if (buZhouNum == 2)
        {
            if (isNUp && isMoveForward && ciTie.position.x < 0)
            {
                BuZhouSan();
            }
        }
    }
    void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, so Start resets all state.
        SceneManager.LoadScene("phy_zenvano_050");
    }
    /// <summary>
    /// 点击移动按钮
    /// </summary>
    public void OnClickMoveButton()
    {
        // Toggling reverses the animation even mid-motion, and the label offers to stop while
        // moving forward.
        isMoveForward = !isMoveForward;
        isMove = true;

        if (isMoveForward)
        {
            moveButtonText.text = Lab3D.languagesDic[Key.Key.tuichuyundong];
            vrmoveButtonText.text = Lab3D.languagesDic[Key.Key.tuichuyundong];
        }
        else
        {
            moveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];
            vrmoveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];
        }
    }

    /// <summary>
    /// 点击“改变磁极”按钮
    /// </summary>
    public void OnClickChangeBButton()
    {
        // Flipping the pole is refused while the magnet is animating.
        if (isMove)
        {
            return;
        }
        // Adds 180 degrees to the first child's x angle; isNUp tracks that flip's parity.
        ciTie.GetChild(0).localEulerAngles = new Vector3(ciTie.GetChild(0).localEulerAngles.x + 180, ciTie.GetChild(0).localEulerAngles.y, ciTie.GetChild(0).localEulerAngles.z);
        isNUp = !isNUp;
    }
    /// <summary>
    /// 步骤一
    /// </summary>
    public void BuZhouYi()
    {
        // Each step method shows its prompt and sets buZhouNum, which Update compares to choose
        // the next transition.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Key.Key.options], Lab3D.languagesDic[Key.Key.next]);
        buZhouNum = 1;
    }

    /// <summary>
    /// 步骤二
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Key.Key.options1], Lab3D.languagesDic[Key.Key.next]);
        buZhouNum = 2;
    }
    /// <summary>
    /// 步骤三
    /// </summary>
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[Key.Key.options2], Lab3D.languagesDic[Key.Key.next]);
        buZhouNum = 3;
    }
    /// <summary>
    /// 点击模式切换按钮
    /// </summary>
    public void OnClickChangeButton()
    {
        // Either mode resets both pivots to yaw 90, places the magnet at z -0.08 on its mode's x
        // side, stops motion and forces direction back to backward with the matching label; the
        // 0.12 in the bounds matches ciTiePosX's Start value.
        isLvHuan = !isLvHuan;
        if (isLvHuan)
        {
            dirTc.max = new Vector3(0.12f, dirTc.max.y, 0.07f);
            dirTc.min = new Vector3(0.12f, dirTc.min.y, 0);
            dirTc.Refresh();

            rotationCiTie.localEulerAngles = new Vector3(0f, 90f, 0f);
            rotationLvHuan.localEulerAngles = new Vector3(0f, 90f, 0f);
            ciTie.position = new Vector3(ciTiePosX, ciTie.position.y, -0.08f);
            isMove = false;

            changeButtonText.text = Lab3D.languagesDic[Key.Key.suofang];
            vrchangeButtonText.text = Lab3D.languagesDic[Key.Key.suofang];
        }
        else
        {
            dirTc.max = new Vector3(-0.12f, dirTc.max.y, 0.07f);
            dirTc.min = new Vector3(-0.12f, dirTc.min.y, 0);
            dirTc.Refresh();

            rotationCiTie.localEulerAngles = new Vector3(0f, 90f, 0f);
            rotationLvHuan.localEulerAngles = new Vector3(0f, 90f, 0f);
            ciTie.position = new Vector3(-ciTiePosX, ciTie.position.y, -0.08f);
            isMove = false;

            changeButtonText.text = Lab3D.languagesDic[Key.Key.datueryuan];
            vrchangeButtonText.text = Lab3D.languagesDic[Key.Key.datueryuan];
        }
        isMoveForward = false;
        moveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];
        vrmoveButtonText.text = Lab3D.languagesDic[Key.Key.yundong];
    }

    public void OnApplicationQuit()
    {
    }

}
