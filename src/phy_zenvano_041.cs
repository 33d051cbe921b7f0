/*
 * Runs one Unity lab scene in which two parts, left and right, turn toward fixed yaw angles while
 * a start toggle is on. A dropdown chooses which way they turn. Start fills in the localized
 * texts, wires the restart buttons and both dropdowns, records the start button's rest and pressed
 * positions, and shows step one. Update then does several things every frame. It shows hover
 * rings, turns the parts and aims the arrows. It also treats the start button as clicked when it
 * is on layer 8 and Lab3D.mouseState is 1, advances to step two once started, and moves yanShiQi
 * while CameraMain_S.IsChange is set. isStart, isTongXiang and buZhouNum are the state shared
 * between the click handlers and Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_041 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 pressStartButtonPos;
    /// <summary>
    /// Start reads resetStartButtonPos from the button's position. OnClickStartButton moves the
    /// button between that rest position and pressStartButtonPos, declared above.
    /// </summary>
    Vector3 resetStartButtonPos;
    /// <summary>
    /// This is the point yanShiQi eases toward while CameraMain_S.IsChange is set. When that mode
    /// ends, yanShiQi is placed at this point at once.
    /// </summary>
    Vector3 targetPos;
    //2-0-1-04
    //磁场对通电导线的作用 右手

    public static phy_zenvano_041 instance;

    /// <summary>
    /// Both restart buttons call RestartScene.
    /// </summary>
    private Button againButton;
    private Button vragainButton;

    /// <summary>
    /// Start sets this field to the "Canvas/Button" object, not the canvas root. againButton is
    /// then looked up as a child named "Button" below that object.
    /// </summary>
    Transform canvas;//Lab
    Transform vrcanvas;//Lab
    Transform cameraMain;//Lab

    /// <summary>
    /// Update turns these two around their local y axis. The first child of each gives the x and z
    /// position used by the hover rings.
    /// </summary>
    public Transform left;
    public Transform right;
    /// <summary>
    /// These two are alternative groups, and OnClickDirButton keeps only one of them active. Each
    /// child needs a SplinePathMeshBuilder, because the refresh coroutines call it on every child.
    /// </summary>
    public Transform yi;
    public Transform tong;

    /// <summary>
    /// These arrows are visible only while isStart is on. They point along yanShiQi.right or its
    /// negative, depending on isTongXiang.
    /// </summary>
    public Transform jiantouL;
    public Transform jiantouR;

    /// <summary>
    /// Update aims these arrows every frame, whether or not isStart is on. Only their visibility
    /// depends on isStart.
    /// </summary>
    public Transform leftJianTou;
    public Transform rightJianTou;

    /// <summary>
    /// Both are turned to yaw -90 in the same-direction case and to +90 otherwise.
    /// </summary>
    public Transform leftBJianTouOut;
    public Transform leftBJianTouIn;

    /// <summary>
    /// Both rings appear only while the pointer is over an object named "4zhuanpanright", and both
    /// follow the same test.
    /// </summary>
    public Transform leftYuanHuan;
    public Transform rightYuanHuan;

    public Transform startButton;

    public Transform leftF;
    public Transform rightF;
    public Transform leftI;
    public Transform rightI;

    //开始按钮文字
    public Text startText;
    public Text vrstartText;

    //拇指方向提示文字
    public Text dirText;
    public Text vrdirText;
    //拇指方向切换
    public Dropdown dropDown;
    public Dropdown vrdropDown;

    /// <summary>
    /// This is the turning rate in degrees per second, and Start sets it to 270. At 60 frames per
    /// second, each frame adds 270 / 60 = 4.5 degrees.
    /// </summary>
    public float speed = 0;

    /// <summary>
    /// 开始按钮是否按下
    /// </summary>
    public bool isStart = false;
    /// <summary>
    /// 是否同向
    /// </summary>
    public bool isTongXiang;
    /// <summary>
    /// 操作箭头是否可以移动
    /// </summary>
    public bool isMove;
    /// <summary>
    /// 当前步骤
    /// </summary>
    public int buZhouNum;

    /// <summary>
    /// The mouse raycast in Update reuses this field each frame.
    /// </summary>
    RaycastHit hit;

    /// <summary>
    /// While IsChange is set, lineCp is snapped to lineFollow every frame. When that mode ends, it
    /// is snapped once more.
    /// </summary>
    public Transform lineCp;
    public Transform lineFollow;
    public Transform yanShiQi;

    /// <summary>
    /// This is set when yanShiQi is selected. It is cleared once yanShiQi is within 0.001 of
    /// targetPos.
    /// </summary>
    public bool isSelectLookMove = false;
    /// <summary>
    /// The Lerp factor is moveSpeed * deltaTime. At 1 and 60 frames per second, each frame closes
    /// about 1.7% of the remaining gap. The approach is therefore exponential, and the 0.001 snap
    /// in Update is what finishes it.
    /// </summary>
    public float moveSpeed = 1;
    /// <summary>
    /// Start sets this to a yaw of 180.
    /// </summary>
    public Quaternion targetRot;

    // 重调实验按钮文字
    public Text restartText;
    public Text vrrestartText;
    // 开始按钮文字
    public Text onBtnTx;
    public Text vronBtnTx;

    public TextMesh leftTx;
    public TextMesh FTx;
    public TextMesh rightTx;
    public TextMesh BTx;
    public TextMesh ITx;

    //语言更新
    public void ChangeLanguage()
    {
        //vr拇指方向下拉选项
        vrdropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["144"]);

        // Every text comes from Lab3D.languagesDic by a fixed key, so each key used here must be
        // present in it.
        vrrestartText.text = Lab3D.languagesDic["104"];
        restartText.text = Lab3D.languagesDic["104"];

        // 开始按钮
        vronBtnTx.text = Lab3D.languagesDic["11"];
        onBtnTx.text = Lab3D.languagesDic["11"];

        // 拇指方向下拉选项
        vrdropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["143"];
        vrdropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["143"]);

        // Replacing a Dropdown's options does not redraw the caption that is already shown. The
        // label child is therefore set directly to the text of option 0, which matches the
        // starting value of 0.
        dropDown.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["143"];
        dropDown.options[1] = new Dropdown.OptionData(Lab3D.languagesDic["144"]);
        //拇指方向下拉选项
        dropDown.options[0] = new Dropdown.OptionData(Lab3D.languagesDic["143"]);
    }

    void Start()
    {
        // Runs first, so that the dropdown captions are localized before any handler can fire.
        ChangeLanguage();

        targetRot = Quaternion.Euler(0, 180, 0);

        // Other scripts can reach this object through instance only after this line has run.
        instance = this;

        //按钮点击
        canvas = GameObject.Find("Canvas/Button").transform;

        //VR按钮点击
        vrcanvas = GameObject.Find("VRCanvas").transform;//Lab

        // GameObject.Find returns null when no object has that name, and reading .transform on
        // that null throws. The scene must therefore contain both canvases.
        againButton = canvas.Find("Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);//重调实验

        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);//重调实验

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.93f, -1.27f);//Lab
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.65f, 0);//Lab

        // This name matches the one RestartScene reloads.
        Lab3D.currentSceneName = "phy_zenvano_041";//Lab
        Lab3D.currentSceneTitleName = "180";
        Lab3D.currentSceneNotesName = "146";
        Lab3D.titleNamePY = "ciChangDuiTongDianDaoXianDeZuoYongLiYouShou";

        // Both dropdowns share one handler, and the handler keeps their values in step.
        dropDown.onValueChanged.AddListener(OnClickDirButton);//点击下拉，方向改变事件
        vrdropDown.onValueChanged.AddListener(OnClickDirButton);//点击下拉，方向改变事件

        resetStartButtonPos = startButton.position;
        // The pressed position keeps the button's x and z and uses a fixed world height of 0.163.
        pressStartButtonPos = new Vector3(resetStartButtonPos.x, 0.163f, resetStartButtonPos.z);

        isStart = false;
        // False matches dropdown option 0, so the first state agrees with what the dropdown shows.
        isTongXiang = false;//默认反向
        buZhouNum = 0;//当前步骤
        isMove = false;
        speed = 270;

        // Shows the step-one message and sets buZhouNum to 1. Update waits for that value before
        // it moves to step two.
        BuZhouYi();
    }

    void Update()
    {
        // World-canvas raycasting is turned on only while IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // A default Dropdown has three children. Opening it adds its list as a fourth, so the
            // VR again button is hidden while that list is open.
            if (vrdropDown.transform.childCount > 3)
            {
                vragainButton.gameObject.SetActive(false);
            }
            else
            {
                vragainButton.gameObject.SetActive(true);
            }
        }

        //旋转提示圆环
        if (isStart)
        {
            // In IsChange mode the hovered object is ShowLine.NormalTr. Otherwise a ray is cast
            // from the mouse through Camera.main.
            if (CameraMain_S.IsChange)
            {
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.name == "4zhuanpanright")
                    {
                        leftYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        leftYuanHuan.gameObject.SetActive(false);
                    }

                    if (ShowLine.NormalTr.name == "4zhuanpanright")
                    {
                        rightYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        rightYuanHuan.gameObject.SetActive(false);
                    }
                }
                else
                {
                    leftYuanHuan.gameObject.SetActive(false);
                    rightYuanHuan.gameObject.SetActive(false);
                }
            }
            else
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    if (hit.collider.name == "4zhuanpanright")
                    {
                        leftYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        leftYuanHuan.gameObject.SetActive(false);
                    }

                    if (hit.collider.name == "4zhuanpanright")
                    {
                        rightYuanHuan.gameObject.SetActive(true);
                    }
                    else
                    {
                        rightYuanHuan.gameObject.SetActive(false);
                    }
                }
                else
                {
                    leftYuanHuan.gameObject.SetActive(false);
                    rightYuanHuan.gameObject.SetActive(false);
                }
            }
        }

        //做旋转
        if (isStart)
        {
            // In the same-direction case, left's yaw rises until it reaches 90 and right's yaw
            // falls until it reaches 270. For example, a yaw of 85 plus 270 * 0.02 gives 90.4.
            // That value lies between 90 and 180, so it is clamped to exactly 90, and the != test
            // then stops further turning.
            if (isTongXiang)
            {
                if (left.localEulerAngles.y != 90f)
                {
                    left.localEulerAngles = new Vector3(left.localEulerAngles.x, left.localEulerAngles.y + speed * Time.deltaTime, left.localEulerAngles.z);
                    if (left.localEulerAngles.y > 90f && left.localEulerAngles.y < 180f)
                    {
                        left.localEulerAngles = new Vector3(270, 90, left.localEulerAngles.z);
                    }
                }

                if (right.localEulerAngles.y != 270)
                {
                    // For example, 272 - 5.4 gives 266.6, which lies between 180 and 270 and is
                    // clamped to 270.
                    right.localEulerAngles = new Vector3(right.localEulerAngles.x, right.localEulerAngles.y - speed * Time.deltaTime, right.localEulerAngles.z);
                    if (right.localEulerAngles.y < 270 && right.localEulerAngles.y > 180f)
                    {
                        right.localEulerAngles = new Vector3(right.localEulerAngles.x, 270, right.localEulerAngles.z);
                    }
                }

                jiantouL.gameObject.SetActive(true);
                jiantouL.LookAt(jiantouL.position - yanShiQi.right, yanShiQi.forward);
                jiantouR.gameObject.SetActive(true);
                jiantouR.LookAt(jiantouR.position + yanShiQi.right, yanShiQi.forward);
                leftYuanHuan.position = new Vector3(left.GetChild(0).position.x, leftYuanHuan.position.y, left.GetChild(0).position.z);
                rightYuanHuan.position = new Vector3(right.GetChild(0).position.x, rightYuanHuan.position.y, right.GetChild(0).position.z);
                leftBJianTouOut.localEulerAngles = new Vector3(0, -90, 0);
                leftBJianTouIn.localEulerAngles = new Vector3(0, -90, 0);
            }
            else
            {
                // In the opposite case the targets swap: left falls to 270 and right rises to 90,
                // with the same clamping.
                if (left.localEulerAngles.y != 270)
                {
                    left.localEulerAngles = new Vector3(left.localEulerAngles.x, left.localEulerAngles.y - speed * Time.deltaTime, left.localEulerAngles.z);
                    if (left.localEulerAngles.y < 270 && left.localEulerAngles.y > 180f)
                    {
                        left.localEulerAngles = new Vector3(left.localEulerAngles.x, 270, left.localEulerAngles.z);
                    }
                }

                if (right.localEulerAngles.y != 90f)
                {
                    right.localEulerAngles = new Vector3(right.localEulerAngles.x, right.localEulerAngles.y + speed * Time.deltaTime, right.localEulerAngles.z);
                    if (right.localEulerAngles.y > 90f && right.localEulerAngles.y < 180f)
                    {
                        right.localEulerAngles = new Vector3(270, 90, right.localEulerAngles.z);
                    }
                }

                jiantouL.gameObject.SetActive(true);
                jiantouL.LookAt(jiantouL.position + yanShiQi.right, yanShiQi.forward);
                jiantouR.gameObject.SetActive(true);
                jiantouR.LookAt(jiantouR.position - yanShiQi.right, yanShiQi.forward);
                leftYuanHuan.position = new Vector3(left.GetChild(0).position.x, leftYuanHuan.position.y, left.GetChild(0).position.z);
                rightYuanHuan.position = new Vector3(right.GetChild(0).position.x, rightYuanHuan.position.y, right.GetChild(0).position.z);
                leftBJianTouOut.localEulerAngles = new Vector3(0, 90, 0);
                leftBJianTouIn.localEulerAngles = new Vector3(0, 90, 0);
            }
        }
        else
        {
            jiantouL.gameObject.SetActive(false);
            jiantouR.gameObject.SetActive(false);
        }

        //点击场景中的开始按钮
        if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            startButton.gameObject.layer = 0;
            ShowLine.UseObj = null;
            OnClickStartButton();
        }

        if (isStart)
        {
            leftJianTou.gameObject.SetActive(true);
            rightJianTou.gameObject.SetActive(true);
            rightF.gameObject.SetActive(true);
            leftF.gameObject.SetActive(true);
            rightI.gameObject.SetActive(true);
            leftI.gameObject.SetActive(true);
        }
        else
        {
            leftJianTou.gameObject.SetActive(false);
            rightJianTou.gameObject.SetActive(false);
            rightF.gameObject.SetActive(false);
            leftF.gameObject.SetActive(false);
            rightI.gameObject.SetActive(false);
            leftI.gameObject.SetActive(false);
        }

        // leftJianTou always points along -yanShiQi.up. rightJianTou flips between -up and +up
        // with isTongXiang.
        leftJianTou.LookAt(leftJianTou.position - yanShiQi.up, -yanShiQi.forward);
        if (isTongXiang)
        {
            rightJianTou.LookAt(rightJianTou.position - yanShiQi.up, -yanShiQi.forward);
        }
        else
        {
            rightJianTou.LookAt(rightJianTou.position + yanShiQi.up, yanShiQi.forward);
        }

        if (isStart)
        {
            // Only the first frame after start moves from step 1 to step 2. Since buZhouNum then
            // stays at 2, stopping and starting again does not show step two again.
            if (buZhouNum == 1)
            {
                BuZhouEr();
            }
        }

        if (CameraMain_S.IsChange)
        {
            // The tag changes only on a mode transition. Lab3D.UpdatePlayerAndPlayerControl is
            // therefore called once per switch, not every frame.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "finger";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Easing pauses while mouseState is 1.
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
                    startButton.parent = null;
                }
            }

            // Selecting yanShiQi starts the move and parents the start button to it, so the button
            // travels along. The button is unparented on arrival or when the mode ends.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                startButton.parent = yanShiQi;
            }

            lineCp.position = lineFollow.position;
        }
        else
        {
            // Leaving IsChange puts yanShiQi straight at its target instead of easing.
            if (yanShiQi.tag == "finger")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                startButton.parent = null;
                lineCp.position = lineFollow.position;
            }
        }
    }

    #region 点击按钮事件

    //开始按钮点击事件
    public void OnClickStartButton()
    {
        // Each call flips the state. The button height and both labels then follow the new value.
        isStart = !isStart;

        if (isStart == true)
        {
            startButton.position = pressStartButtonPos;
            startText.text = Lab3D.languagesDic["170"];
            vrstartText.text = Lab3D.languagesDic["170"];
        }
        else
        {
            startButton.position = resetStartButtonPos;
            startText.text = Lab3D.languagesDic["11"];
            vrstartText.text = Lab3D.languagesDic["11"];
        }
    }

    //拇指方向下拉选项事件
    public void OnClickDirButton(int x)
    {
        // Setting a dropdown's value calls its handler again only when the value changes. The
        // second assignment therefore re-enters this method once with the same x, which now finds
        // both values already equal.
        dropDown.value = x;
        vrdropDown.value = x;
        // Option 0 means opposite directions, and any other index means the same direction.
        if (x == 0)
        {
            isTongXiang = false;

            yi.gameObject.SetActive(true);
            tong.gameObject.SetActive(false);

            // StartCoroutine by name requires this string to match the method name exactly.
            StartCoroutine("YiRefresh");
        }
        else
        {
            isTongXiang = true;

            yi.gameObject.SetActive(false);
            tong.gameObject.SetActive(true);

            StartCoroutine("TongRefresh");
        }
    }

    #endregion

    IEnumerator YiRefresh()
    {
        // The refresh waits 0.05 seconds after the group is activated before it runs. A child
        // without a SplinePathMeshBuilder makes GetComponent return null, and then Refresh throws.
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < yi.childCount; i++)
        {
            yi.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    IEnumerator TongRefresh()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < tong.childCount; i++)
        {
            tong.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    #region 开关电源提示
    public void CloseDianYuanTiShi()
    {
        // Shows the message for key 150 and passes 3 as the second argument to TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["150"], 3);
    }
    #endregion

    #region 步骤方法

    /// <summary>
    /// 步骤一
    /// </summary>
    public void BuZhouYi()
    {
        // Shows the step-one title and body and marks step 1, so that Update can advance once
        // isStart is on.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["206"], Lab3D.languagesDic["207"]);
        buZhouNum = 1;
    }

    /// <summary>
    /// 步骤二
    /// </summary>
    public void BuZhouEr()
    {
        // Setting 2 keeps Update from calling this method again on later frames.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["208"], Lab3D.languagesDic["209"]);
        buZhouNum = 2;
    }

    #endregion

    /// <summary>
    /// 重新加载实验场景
    /// </summary>
    void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, so all fields and the step count
        // return to what Start sets.
        SceneManager.LoadScene("phy_zenvano_041");
    }

    public void OnApplicationQuit()
    {
    }
}
