/*
 * Runs an interactive ellipse demo. The user drags one of two foci, and the other focus mirrors it
 * across x = 0. While idle, every frame recomputes the semi-axes a, b and c from the foci, shows
 * them as text and parks the pencil at the top point (0, b). The draw button clears the curve and
 * sets isDraw. Update then sweeps an angle, gets the radius for that angle from CalculateL, and
 * writes one curvyLine point per frame while moving the pencil and both string lines. At 360
 * degrees GetY fills the unused curve slots, the a, b and c guides are placed and drawing stops.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;


public partial class phy_zenvano_019 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_019 instance;

    //再做一次
    Button againButton, vragainButton;

    //屏幕遮罩UI的Canvas
    Transform canvas, vrcanvas;

    public Transform leftJiaoDian, rightJiaoDian, pencil, abcTra, zhiText, leftText, rightText;

    public Transform cameraMain;
    public Text infoText, vrinfoText;

    public LineRenderer leftLine, rightLine, middleLine, curvyLine;


    public bool isDraw;

    /// <summary>
    /// Half the x-extent of the ellipse; with b it sets the equation x²/a² + z²/b² = 1 that
    /// CalculateL and GetY solve.
    /// </summary>
    public float a;

    public float b;
    public float c;

    //根据角度计算得到的L
    public float l;

    /// <summary>
    /// Set to beforePercent / numTest, e.g. 0.9 / 180 = 0.005.
    /// </summary>
    public float detal;

    /// <summary>
    /// Sweep angle in degrees, measured from +z: 0 puts the pencil at (0, b) and 90 at (a, 0).
    /// </summary>
    public float angel;
    public float angelSpeed;
    /// <summary>
    /// Next curvyLine slot to write; the slots run from 0 to numTotal * 4 − 1 = 999.
    /// </summary>
    public int index;

    public int numTest;

    /// <summary>
    /// Four times this value gives the 1000 curve slots that both the reset loop and the fill loop
    /// cover.
    /// </summary>
    public int numTotal;

    public float beforePercent;

    public TCControler leftTC, rightTC;

    public Transform lineTra;

    public Transform yanShiQi;

    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText, vrrestartText, drawBtnTx, vrdrawBtnTx;

    public TextMesh leftFocus, rightFocus;

    #region 重置场景的按钮监听
    public void ChangeLanguage()
    {
        vrrestartText.text = Lab3D.languagesDic["重置"];
        rightFocus.text = Lab3D.languagesDic["右交点"];
        drawBtnTx.text = Lab3D.languagesDic["开始绘制"];
        restartText.text = Lab3D.languagesDic["重置"];
        vrdrawBtnTx.text = Lab3D.languagesDic["开始绘制"];
        leftFocus.text = Lab3D.languagesDic["左交点"];
    }

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();

        angelSpeed = 80;

        beforePercent = 0.9f;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.43f, 0);//初始相机朝向 
        b = 0;
        Lab3D.currentSceneName = "phy_zenvano_019";
        vrcanvas = GameObject.Find("VRCanvas").transform;

        numTest = 180;
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("ButtonAgain").GetComponent<Button>();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.8f, -1.45f);//后置相机位置
        vragainButton = vrcanvas.Find("ButtonAgain").GetComponent<Button>();

        //开始时关闭辅助线
        abcTra.gameObject.SetActive(false);

        againButton.onClick.AddListener(RestartScene);

        // Home position of yanShiQi, used with targetRot whenever it is snapped or glided back.
        targetPos = yanShiQi.position;

        Lab3D.currentSceneTitleName = "椭圆的认识";
        isDraw = false;

        detal = beforePercent / numTest;

        vragainButton.onClick.AddListener(RestartScene);

        l = 0.25f;
        c = 0f;

        targetRot = yanShiQi.rotation;
        instance = this;
        a = 0.325f;
        numTotal = 250;
        Lab3D.currentSceneNotesName = "椭圆GIF";

        Lab3D.titleNamePY = "tuanzuan|";

        index = 0;

        // Shows the opening step prompt through TiShiCtrl once setup is done.
        BuZhouYi();
    }

    //重置场景
    void RestartScene()
    {
        //重置场景
        SceneManager.LoadScene("phy_zenvano_019");
    }
    #endregion


    #region 绘制部分
    // Update is called once per frame
    void Update()
    {
        //根据模式切换相机与射线检测
        if (CameraMain_S.IsChange)
        {
            // cameraMain is chosen again every frame so the labels below face whichever view is
            // active. The VR canvas raycaster is on only in VR mode.
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            cameraMain = GameObject.Find("Main Camera").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (isDraw)
        {
            //绘制时取消交点的选中
            if (leftJiaoDian.gameObject.layer == 8)
            {
                // Layer 8 marks the grabbed focus. Moving it to layer 0 and clearing
                // ShowLine.UseObj drops the grab, so the foci cannot move during a sweep.
                leftJiaoDian.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (rightJiaoDian.gameObject.layer == 8)
            {
                rightJiaoDian.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }

            middleLine.SetPosition(0, leftJiaoDian.position);
            middleLine.SetPosition(1, rightJiaoDian.position);

            leftLine.SetPosition(0, leftJiaoDian.position);
            rightLine.SetPosition(0, rightJiaoDian.position);

            //小球自己运动
            angel += Time.deltaTime * angelSpeed;
            // At 80 degrees per second a full turn takes 4.5 seconds.
            if (angel >= 360)
            {
                //绘制完成后显示辅助线
                abcTra.gameObject.SetActive(true);

                // Each abcTra child holds an end marker at index 1 and a label at index 2. The
                // markers go to x = a, z = b and x = c, and each label sits halfway along its
                // segment.
                Transform aTra = abcTra.GetChild(0).GetChild(1);
                aTra.position = new Vector3(a, aTra.position.y, aTra.position.z);
                Transform aTextTra = abcTra.GetChild(0).GetChild(2);
                aTextTra.position = new Vector3(a / 2f, aTextTra.position.y, aTextTra.position.z);

                Transform bTra = abcTra.GetChild(1).GetChild(1);
                bTra.position = new Vector3(bTra.position.x, bTra.position.y, b);
                Transform bTextTra = abcTra.GetChild(1).GetChild(2);
                bTextTra.position = new Vector3(bTextTra.position.x, bTextTra.position.y, b / 2f);

                Transform cTra = abcTra.GetChild(2).GetChild(1);
                cTra.position = new Vector3(c, cTra.position.y, cTra.position.z);
                Transform cTextTra = abcTra.GetChild(2).GetChild(2);
                cTextTra.position = new Vector3(c / 2f, cTextTra.position.y, cTextTra.position.z);

                ///隐藏文字
                zhiText.gameObject.SetActive(false);
                leftText.gameObject.SetActive(false);
                rightText.gameObject.SetActive(false);

                //补全轨迹
                curvyLine.SetPosition(0, new Vector3(0, 0.0016f, b));
                // Slot 0 is written just before this, because the sweep increments index before
                // its first write. Until then that slot stays parked by OnClickDrawButton.
                index++;
                // The loop is driven by index, and q only supplies x in steps of 0.00001. The
                // leftover slots therefore cluster just to the right of (0, b), where the sweep
                // began. For example, if the sweep ended at slot 300, slots 301 to 999 take x from
                // 0 to 0.00698.
                for (int q = 0; index <= numTotal * 4 - 1; q++)
                {
                    curvyLine.SetPosition(index, new Vector3(0.00001f * q, 0.0016f, GetY(0.00001f * q)));
                    index++;
                }

                // Returns the pencil to the top point, matching where the idle state keeps it.
                pencil.position = new Vector3(0, pencil.position.y, GetY(0));
                isDraw = false;
            }
            else
            {
                index++;

                // Polar to Cartesian: the radius from CalculateL puts (s, t) on the ellipse. Each
                // CalculateL call restarts from 0.25, so the two calls give the same value.
                float s = Mathf.Sin(angel * Mathf.Deg2Rad) * CalculateL(angel);
                float t = Mathf.Cos(angel * Mathf.Deg2Rad) * CalculateL(angel);

                curvyLine.SetPosition(index, new Vector3(s, 0.0016f, t));
                pencil.position = new Vector3(s, pencil.position.y, t);
            }

            leftLine.SetPosition(1, new Vector3(pencil.position.x, leftJiaoDian.position.y, pencil.position.z));
            rightLine.SetPosition(1, new Vector3(pencil.position.x, rightJiaoDian.position.y, pencil.position.z));
        }
        else
        {
            // Resetting the angle while idle makes the next sweep start again at the top point.
            angel = 0;
            detal = 0.9f / numTest;

            //让ui实现镜头跟随
            zhiText.LookAt(cameraMain, cameraMain.right);
            leftText.LookAt(cameraMain, cameraMain.right);
            rightText.LookAt(cameraMain, cameraMain.right);

            //拖动一个交点时另一个交点对称移动
            if (leftJiaoDian.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                // The focus on the opposite side takes the negated x, which keeps the ellipse
                // centred on x = 0. The guides are hidden because they no longer match the foci.
                rightJiaoDian.position = new Vector3(-leftJiaoDian.position.x, rightJiaoDian.position.y, rightJiaoDian.position.z);
                abcTra.gameObject.SetActive(false);
                zhiText.gameObject.SetActive(true);
                leftText.gameObject.SetActive(true);
                rightText.gameObject.SetActive(true);
                // Keeps the TC controller on the mirrored focus.
                rightTC.localPosition = rightJiaoDian.localPosition;
            }
            else if (rightJiaoDian.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                leftJiaoDian.position = new Vector3(-rightJiaoDian.position.x, leftJiaoDian.position.y, leftJiaoDian.position.z);
                abcTra.gameObject.SetActive(false);
                zhiText.gameObject.SetActive(true);
                leftText.gameObject.SetActive(true);
                rightText.gameObject.SetActive(true);
                leftTC.localPosition = leftJiaoDian.localPosition;
            }

            middleLine.SetPosition(0, leftJiaoDian.position);
            middleLine.SetPosition(1, rightJiaoDian.position);

            leftLine.SetPosition(0, leftJiaoDian.position);
            rightLine.SetPosition(0, rightJiaoDian.position);

            //根据交点位置计算a、b、c
            a = (0.85f - (rightJiaoDian.position.x - leftJiaoDian.position.x)) / 2f;
            // c is half the distance between the foci, and a equals 0.425 − c. For example, foci
            // at ±0.1 give c = 0.1, a = 0.325 and b = √(0.105625 − 0.01) ≈ 0.309.
            c = (rightJiaoDian.position.x - leftJiaoDian.position.x) / 2f;
            // b stays real only while c ≤ a, that is while the foci are at most 0.425 apart.
            b = Mathf.Sqrt(a * a - c * c);

            pencil.position = new Vector3(0, pencil.position.y, b);

            infoText.text = string.Format(Lab3D.languagesDic["参数"] + "：a={0}，b={1}，c={2}", a, b, c);
            vrinfoText.text = string.Format(Lab3D.languagesDic["参数"] + "：a={0}，b={1}，c={2}", a, b, c);

            // The string ends sit 0.0025 further along z than the pencil.
            leftLine.SetPosition(1, new Vector3(pencil.position.x, leftJiaoDian.position.y, pencil.position.z + 0.0025f));
            rightLine.SetPosition(1, new Vector3(pencil.position.x, rightJiaoDian.position.y, pencil.position.z + 0.0025f));
        }

        if (CameraMain_S.IsChange)
        {
            if (!isDraw)
            {
                // In VR the yanShiQi object is tagged SelectLook only while idle, so it can be
                // grabbed. Each tag change is followed by Lab3D.UpdatePlayerAndPlayerControl.
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "SelectLook";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (yanShiQi.tag == "SelectLook")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }

            //镜头转移过去
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                // After release, each frame moves the pose a fraction moveSpeed * deltaTime of the
                // way home. The closer it gets, the smaller each step becomes.
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                // Within 0.001 of home the pose is snapped exactly, and the lines and pencil are
                // shown again.
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    lineTra.gameObject.SetActive(true);
                    pencil.gameObject.SetActive(true);
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // While the object is grabbed, the lines and pencil are hidden and the glide back is
            // armed.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                lineTra.gameObject.SetActive(false);
                pencil.gameObject.SetActive(false);
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "SelectLook")
        {
            // On leaving VR, the object is untagged, returned to its home pose and the hidden
            // parts are shown again.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            lineTra.gameObject.SetActive(true);
            pencil.gameObject.SetActive(true);
        }
    }


    //根据角度计算得到L的长度
    public float CalculateL(float JiaoDu)
    {
        //初始值
        float min = 0;
        // Bisection on l within [0, 0.5] until l²(sin²θ/a² + cos²θ/b²) falls within 0.0001 of 1.
        // That l is the centre-to-ellipse distance at angle θ. At θ = 0 the root is l = b.
        float max = 0.5f;
        l = 0.25f;

        // fenzi and fenmu are the x and z terms of the ellipse equation per unit radius.
        float fenzi = Mathf.Sin(JiaoDu * Mathf.Deg2Rad) * Mathf.Sin(JiaoDu * Mathf.Deg2Rad) / a / a;
        float fenmu = Mathf.Cos(JiaoDu * Mathf.Deg2Rad) * Mathf.Cos(JiaoDu * Mathf.Deg2Rad) / b / b;

        int count = 0;
        //无限接近1的情况
        while (count < 1000)
        {
            // A value that is too small raises l halfway toward max. A value that is too large
            // lowers it halfway toward min. The bound l just left becomes the new min or max.
            float value = l * l * fenzi + l * l * fenmu;
            if (value > 0.9999f && value < 1.0001f)
            {
                break;
            }
            if (value < 0.9999f)
            {
                min = l;
                l += (max - l) / 2f;
            }
            else if (value > 1.0001f)
            {
                max = l;
                l -= (l - min) / 2f;
            }
            count++;
        }

        // If the value never reaches the tolerance, the guess after 1000 iterations is returned.
        return l;
    }
    #endregion

    #region 开始绘制
    //开始绘制按钮的监听
    public void OnClickDrawButton()
    {
        // Clicks during a sweep are ignored, so a drawing cannot restart halfway through.
        if (isDraw)
        {
            return;
        }

        ///隐藏文字
        zhiText.gameObject.SetActive(false);
        leftText.gameObject.SetActive(false);
        rightText.gameObject.SetActive(false);
        //隐藏画好的轨迹
        for (int i = 0; i < 1000; i++)
        {
            // All 1000 slots are parked 10 units below the origin, which hides the earlier curve.
            curvyLine.SetPosition(i, Vector3.down * 10);

        }

        //为了再绘制内容正确,再绘制一次之前,使得a和b的值都会发生一定的变化
        index = 0;
        // Uses the same formulas as the idle branch of Update, so the sweep uses the foci as they
        // are at the moment of the click.
        a = (0.85f - (rightJiaoDian.position.x - leftJiaoDian.position.x)) / 2f;
        c = (rightJiaoDian.position.x - leftJiaoDian.position.x) / 2f;
        b = Mathf.Sqrt(a * a - c * c);

        isDraw = true;

        //然后隐藏辅助线
        abcTra.gameObject.SetActive(false);
    }
    #endregion

    #region 计算Y
    //通过X获取Y的值
    public float GetY(float x)
    {
        // Upper half of the ellipse, z = (b/a)·√(a² − x²). For example, x = 0 gives z = b.
        return b / a * Mathf.Sqrt(a * a - x * x);
    }
    #endregion

    #region CS通用内容

    /// <summary>
    /// Shows the step message pair taken from the language table.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["不上移"], Lab3D.languagesDic["确定上移"]);
    }

    public void OnApplicationQuit()
    {

    }
    #endregion

}
