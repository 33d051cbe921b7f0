/*
 * Runs a Unity scene that picks one of five boards at random. The player rotates the board with
 * buttons and toggles a punch mode, and a demonstrator object snaps back to its starting pose or
 * eases back to it. Awake chooses the board and sets the static instance. Start then finds the
 * buttons by name under "Canvas" and "VRCanvas", writes scene names into Lab3D, and records the
 * demonstrator's starting pose. Each frame, Update reads phy_zenvano_007_Board.instance.isHang,
 * CameraMain_S.IsChange and Lab3D.mouseState to decide what the demonstrator does. The static
 * helpers show localized hints through TiShiCtrl.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_007 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;

    //静态引用
    public static phy_zenvano_007 instance;
    //再来一次按钮
    public Button againButton;
    //打孔按钮
    public Button daKongButton;
    //vr打孔按钮
    public Button vrdaKongButton;
    //vr再练习一次按钮
    public Button vragainButton;

    //canvas
    private Transform canvas;
    private Transform vrcanvas;

    //是否打孔
    public bool isDaKong;

    //打孔提示
    public Transform daKongTiShi;
    //开始实验board
    public Transform board01;
    //开始实验board
    public Transform board02;
    //开始实验board
    public Transform board03;
    //开始实验board
    public Transform board04;
    //开始实验board
    public Transform board05;

    //木板边缘提示
    public Transform noBoardEdgeTiShiTra;
    //两个孔提示
    public Transform twoKongTiShi;
    //木板物体
    public Transform boardTra;

    //左旋转按钮
    public Button leftButton;
    //右旋转按钮
    public Button rightButton;
    //木板编号
    public int boardNum;

    //选中后的高亮孔
    public Material gaoliangKong;
    //黑色孔
    public Material blackKong;
    //红色孔
    public Material redKong;


    //摄像机
    public Camera cameraMain;
    //演示器
    public Transform yanShiQi;
    //演示器是否正在跟随旋转
    public bool isSelectLookMove;
    //演示器移动速度
    public float moveSpeed;

    //目标位置
    public Quaternion targetRot;

    //重新开始文本
    public Text restartText;
    //VR重新开始文本
    public Text vrrestartText;
    //打孔文本
    public Text daKongButtonText;
    //VR打孔文本
    public Text vrdaKongButtonText;
    //左旋转文本
    public Text leftButtonText;
    //VR左旋转文本
    public Text vrleftButtonText;
    //右旋转文本
    public Text rightButtonText;
    //VR右旋转文本
    public Text vrrightButtonText;


    //初始化
    private void Awake()
    {
        // Set in Awake, so the reference exists before any Start method in the loaded scene runs.
        instance = this;

        // The integer overload of Random.Range excludes its upper bound, so boardNum is 1 to 5 and
        // every value hits a case. That case activates one board and makes boardTra point at it.
        boardNum = Random.Range(1, 6);
        switch (boardNum)
        {
            case 1:
                board01.gameObject.SetActive(true);
                boardTra = board01;
                break;
            case 2:
                board02.gameObject.SetActive(true);
                boardTra = board02;
                break;
            case 3:
                board03.gameObject.SetActive(true);
                boardTra = board03;
                break;
            case 4:
                board04.gameObject.SetActive(true);
                boardTra = board04;
                break;
            case 5:
                board05.gameObject.SetActive(true);
                boardTra = board05;
                break;
        }
    }
    //国际化
    public void ChangeLanguage()
    {
        // Desktop and VR labels get the same dictionary entry, and Lab3D.ChangePanelControlButton
        // is then called with the VR label of each pair.
        restartText.text = Lab3D.languagesDic["UI_ChongXinKaiShi"];
        vrrestartText.text = Lab3D.languagesDic["UI_ChongXinKaiShi"];

        Lab3D.ChangePanelControlButton(vrrestartText);

        daKongButtonText.text = Lab3D.languagesDic["UI_DaKong"];
        vrdaKongButtonText.text = Lab3D.languagesDic["UI_DaKong"];

        Lab3D.ChangePanelControlButton(vrdaKongButtonText);

        leftButtonText.text = Lab3D.languagesDic["UI_ZuoXuanZhuan"];
        vrleftButtonText.text = Lab3D.languagesDic["UI_ZuoXuanZhuan"];

        Lab3D.ChangePanelControlButton(vrleftButtonText);

        rightButtonText.text = Lab3D.languagesDic["UI_YouXuanZhuan"];
        vrrightButtonText.text = Lab3D.languagesDic["UI_YouXuanZhuan"];

        Lab3D.ChangePanelControlButton(vrrightButtonText);

    }

    private void Start()
    {
        // Both canvases hold children with the same names: "Button" is restart and "Button (1)" is
        // punch. A renamed child makes Find return null and the GetComponent call fail.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Button").GetComponent<Button>();
        daKongButton = canvas.Find("Button (1)").GetComponent<Button>();

        vrdaKongButton = vrcanvas.Find("Button (1)").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        ChangeLanguage();

        // The VR punch button and both restart buttons are wired here, and the desktop punch
        // button is wired further down.
        vrdaKongButton.onClick.AddListener(DaKong);
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        isDaKong = false;
        //给当前场景名赋值
        Lab3D.currentSceneName = "phy_zenvano_007";
        //给当前场景讲解词名赋值
        Lab3D.currentSceneNotesName = "phy_zenvano_007_notes";
        //给当前场景标题名赋值
        Lab3D.currentSceneTitleName = "UI_KongYuanXinZhongZaDongTiJiJiSuan";
        Lab3D.titleNamePY = "UI_KongYuanXinZhongZaDongTiJiJiSuanPY";
        //镜头到指定位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 1.0f, -1.6f);
        //镜头旋转到指定角度
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.5f, 0f);

        daKongButton.onClick.AddListener(DaKong);

        //把目标值赋值给演示器
        targetRot = yanShiQi.rotation;
        //演示器移动
        targetPos = yanShiQi.position;


    }



    //右旋转
    public void RightRotation()
    {
        if (phy_zenvano_007_Board.instance.isHang)
        {
        }
        else
        {
            // Multiplying on the right turns the board 10 degrees about its own up axis. Clearing
            // both velocities stops earlier physics motion from carrying on after the turn.
            // Nothing happens while the board hangs.
            phy_zenvano_007_Board.instance.transform.rotation *= Quaternion.AngleAxis(10, Vector3.up);
            phy_zenvano_007_Board.instance.rigid.velocity = Vector3.zero;
            phy_zenvano_007_Board.instance.rigid.angularVelocity = Vector3.zero;
        }
    }
    //左旋转
    public void LeftRotation()
    {
        if (phy_zenvano_007_Board.instance.isHang)
        {
        }
        else
        {
            // Same as RightRotation but 10 degrees the other way.
            phy_zenvano_007_Board.instance.transform.rotation *= Quaternion.AngleAxis(-10, Vector3.up);
            phy_zenvano_007_Board.instance.rigid.velocity = Vector3.zero;
            phy_zenvano_007_Board.instance.rigid.angularVelocity = Vector3.zero;
        }
    }

    //重新开始这个场景
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_007");
    }
    //打孔
    public void DaKong()
    {
        if (phy_zenvano_007_Board.instance.isHang)
        {
            return;
        }
        else
        {
            // Leaving punch mode needs at least two holes. With kongNum 1 the hint is shown and
            // isDaKong stays true. With kongNum 2 the mode toggles off.
            if (isDaKong && phy_zenvano_007_Board.instance.kongNum < 2)
            {
                TiShiLiangGeKong();
                return;
            }
            // In punch mode both punch buttons show the UI_ZhaoDao text, and otherwise they show
            // UI_DaKong.
            isDaKong = !isDaKong;
            if (isDaKong)
            {
                daKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["UI_ZhaoDao"];
                vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["UI_ZhaoDao"];
            }
            else
            {
                daKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["UI_DaKong"];
                vrdaKongButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["UI_DaKong"];
            }
        }
    }
    //打孔提示
    IEnumerator DaKongTiShi()
    {
        // When run as a coroutine, this hides the punch hint after 5 seconds.
        yield return new WaitForSeconds(5f);
        daKongTiShi.gameObject.SetActive(false);
    }
    //两个孔的提示
    IEnumerator SetTwoKongTiShiFalse()
    {
        // When run as a coroutine, this hides the two-hole hint after 3 seconds.
        yield return new WaitForSeconds(3f);
        twoKongTiShi.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The tag acts as a one-shot flag. When the camera is not in the changed mode and the tag
        // is still "Yjq", the tag is switched, the player controls are refreshed and the
        // demonstrator snaps home once. The rest of the frame is skipped.
        if (CameraMain_S.IsChange == false)
        {
            if (yanShiQi.tag == "Yjq")
            {
                yanShiQi.tag = "IsChange";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            return;
        }

        // A hanging board triggers the same one-time snap home. When the board stops hanging, the
        // tag goes back to "Yjq" and the player controls are refreshed again.
        if (phy_zenvano_007_Board.instance.isHang)
        {
            if (yanShiQi.tag == "Yjq")
            {
                yanShiQi.tag = "IsChange";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
        else
        {
            if (yanShiQi.tag == "IsChange")
            {
                yanShiQi.tag = "Yjq";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        //如果演示器正在跟随旋转，并且鼠标状态不是1
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            // Layer 0 also keeps the check below from setting the follow flag again until
            // something moves the object back to layer 8.
            yanShiQi.gameObject.layer = 0;
            //插值方式移动演示器
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            //插值方式旋转演示器
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            //如果演示器坐标和目标坐标的距离趋近于0，说明演示器到达了目的地，结束旋转
            if ((yanShiQi.position - targetPos).magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        //如果演示器在第8层并且鼠标状态为1，开始跟随旋转
        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    /// <summary>
    /// 提示：找到重心位置
    /// </summary>
    public static void TiShiZhongXinZhaoDao()
    {
        // Each hint helper looks up its text by key and shows it through TiShiCtrl for the given
        // number of seconds.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_616"], 3f);
    }
    /// <summary>
    /// 提示:亮两个孔
    /// </summary>
    static void TiShiLiangGeKong()
    {
        // Called by DaKong when leaving punch mode is refused.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_617"], 3f);
    }
    /// <summary>
    /// 提示:靠近边缘
    /// </summary>
    public static void TiShiKaoJinBianYuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_618"], 3f);
    }
    /// <summary>
    /// 显示荡荡提示木板开始
    /// </summary>
    public static void ShowHuangDongTiShi()
    {
        // The message key depends on the camera mode, and both variants stay up for 5 seconds.
        if (CameraMain_S.IsChange)
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_697"], 5f);
        }
        else
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_619"], 5f);
        }
    }
    /// <summary>
    /// 提示:打孔过多
    /// </summary>
    public static void TiShiKongMax()
    {
        // Shown for 5 seconds, longer than the 3-second position hints.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Error_Physics_639"], 5f);
    }
    /// <summary>
    /// 不周一
    /// </summary>
    public static void BuZhouYi()
    {
        // Each step helper passes a pair of entries that share a number, an NR key and a GN key,
        // to TiShiCtrl.BuZhouMess.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouNR144"], Lab3D.languagesDic["BuZhouGN144"]);
    }
    /// <summary>
    /// 不周二
    /// </summary>
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouNR145"], Lab3D.languagesDic["BuZhouGN145"]);
    }
    /// <summary>
    /// 不周三
    /// </summary>
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouNR146"], Lab3D.languagesDic["BuZhouGN146"]);
    }

    /// <summary>
    /// Unity calls this when the application quits, and it has no body.
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
