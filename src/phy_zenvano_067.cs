/*
 * Runs one interactive scene: Start labels the UI, hooks both restart buttons, stores the rest
 * poses of yuanTong and yanShiQi and sets the physics constants, then Update polls
 * Lab3D.mouseState and layer 8 on yuanTong, dot and yanShiQi to tell which object is grabbed. When
 * yuanTong is held and dropped left of x 0.1, shou is shown and one child of dotTra is released
 * per frame, and once dotTra is empty a coroutine returns yuanTong after two seconds. FixedUpdate
 * eases rotation's y angle toward a value built from the public counters and chongJiLi. Step
 * prompts advance through buZhouNum 1, 2, 3, and ResetButtonOnClick acts only while yuanTong sits
 * at its stored rest position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_067 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 maxSpeed;
    /// <summary>
    /// yanShiQi pose captured in Start; the glide in Update eases back to it.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// Captured in Start; exact equality with this position is the at-rest test in Update and
    /// ResetButtonOnClick.
    /// </summary>
    public Vector3 yuanTongResetPos;
    public static phy_zenvano_067 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;

    Transform cameraMain;

    Transform canvasTB;
    public Transform dotTra;
    public Transform dropDotTra;
    public Transform dot;
    public Transform yuanTong;
    public Transform rotation;
    public Transform shou;
    public TCControler yuanTongTc;

    public bool isHold;
    public bool isReset;
    /// <summary>
    /// Keeps ResetYuanTong from starting again on every frame while dotTra stays empty; the
    /// coroutine clears it at its end.
    /// </summary>
    bool resetYuanTongRunning;

    /// <summary>
    /// Index of the next dotTra child to release; back to 0 in Start and ResetButtonOnClick.
    /// </summary>
    public int dotCurNum;
    public int onTaiChengCount;
    public int buZhouNum;
    public int onChongJiCount;

    public int totalDotNum;
    public float dotWeight;
    public float perAngel;
    public float chongJiLi;
    public float chongJiLiNum;

    public float offsetX;

    public float xSpeed, ySpeed, zSpeed;
    public float lerpSpeed;
    

    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text resetBtnTx;
    public Text vrresetBtnTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["ChongKai"];
        vrrestartText.text = Lab3D.languagesDic["ChongKai"];
        resetBtnTx.text = Lab3D.languagesDic["ChongZhi"];
        vrresetBtnTx.text = Lab3D.languagesDic["ChongZhi"];
    }

    void Start()
    {
        ChangeLanguage();
        Lab3D.currentSceneTitleName = "PHY_ZH_GM_067";
        instance = this;
        Lab3D.currentSceneName = "phy_zenvano_067";
        maxSpeed = new Vector3(0.005f, -0.005f, 0f);
        isReset = true;

        canvas = GameObject.Find("UILayer/Canvas").gameObject.transform;
        Lab3D.currentSceneNotesName = "PHY_ZH_GM_067_SY";
        // Halves the physics step; OnDestroy puts it back to 0.02 so other scenes keep their rate.
        Time.fixedDeltaTime = 0.01f;

        xSpeed = 0.5f;
        ySpeed = 0.5f;
        zSpeed = 0.5f;

        chongJiLiNum = 400f;
        dotWeight = 50f;
        perAngel = 50f;
        lerpSpeed = 3f;

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 1f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.57f, 0f);

        // Captured before any dragging, so these are the rest poses later code snaps back to.
        targetPos = yanShiQi.position;
        yuanTongResetPos = yuanTong.position;
        targetRot = yanShiQi.rotation;

        vrcanvas = GameObject.Find("BuZhou_VR").transform;
        vragainButton = vrcanvas.Find("Group/Button (1)").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        againButton = canvas.Find("Group/Button (1)").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        totalDotNum = dotTra.childCount;
        canvasTB = GameObject.Find("Canvas_TB").transform;

        // Shows the first prompt and sets buZhouNum to 1, which the step checks in Update start
        // from.
        BuZhouYi();
        dotCurNum = 0;
        isHold = false;

        Lab3D.titleNamePY = "物理";
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the prompt canvas is forced to world space every frame at a fixed pose and scale.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CAMERA_NAME") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CAMERA_NAME").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);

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

        // Mouse released: yuanTong drops out of layer 8, and if left at or right of x 0.1 it snaps
        // back to its rest position.
        if (Lab3D.mouseState == 0)
        {
            yuanTong.gameObject.layer = 0;
            if (yuanTong.position.x >= 0.1f)
            {
                yuanTong.position = yuanTongResetPos;
            }
        }

        // Lower bound on yuanTongTc's y is 0.6 left of x 0.17 and 0.088 otherwise; Refresh runs
        // only when the value changes.
        if (yuanTong.position.x < 0.17f)
        {
            if (yuanTongTc.min.y != 0.6f)
            {
                yuanTongTc.min = new Vector3(yuanTongTc.min.x, 0.6f, yuanTongTc.min.z);
                yuanTongTc.Refresh();
            }
        }
        else if (yuanTongTc.min.y != 0.088f)
        {
            yuanTongTc.min = new Vector3(yuanTongTc.min.x, 0.088f, yuanTongTc.min.z);
            yuanTongTc.Refresh();
        }

        // Grabbing yuanTong (layer 8 while the button is down) latches isHold until yuanTong is
        // back at rest.
        if (yuanTong.gameObject.layer == 8 && Lab3D.mouseState == 1 && !isHold)
        {
            isHold = true;
        }

        if (yuanTong.position == yuanTongResetPos)
        {
            isHold = false;
            shou.gameObject.SetActive(false);
        }

        // Pour start: held, now released left of x 0.1, shou not yet shown and dots left; yuanTong
        // is pinned at x -0.15, its max x capped there and tilted 240 degrees.
        if (isHold && yuanTong.gameObject.layer == 0 && yuanTong.position.x < 0.1f
            && !shou.gameObject.activeSelf && dotTra.childCount > 0)
        {
            isReset = false;

            // Switches dot from "Untaged" to "Untagged" and has Lab3D refresh its controls.
            if (dot.tag == "Untaged")
            {
                dot.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            shou.gameObject.SetActive(true);
            yuanTong.position = new Vector3(-0.15f, yuanTong.position.y, yuanTong.position.z);
            yuanTongTc.max = new Vector3(-0.15f, yuanTongTc.max.y, yuanTongTc.max.z);
            yuanTongTc.Refresh();
            yuanTong.localEulerAngles = new Vector3(0f, 0f, 240f);
        }

        if (shou.gameObject.activeSelf)
        {
            // One dot per frame: enable collider and gravity and give it maxSpeed times
            // index/childCount, so later dots start faster.
            if (dotCurNum < dotTra.childCount)
            {
                dotTra.GetChild(dotCurNum).GetComponent<SphereCollider>().enabled = true;
                dotTra.GetChild(dotCurNum).GetComponent<Rigidbody>().useGravity = true;
                dotTra.GetChild(dotCurNum).GetComponent<Rigidbody>().velocity = maxSpeed * ((float)dotCurNum / dotTra.childCount);
                dotCurNum++;
            }

            // dotTra empty while pouring starts the delayed return of yuanTong.
            if (dotTra.childCount == 0 && !resetYuanTongRunning)
            {
                resetYuanTongRunning = true;
                base.StartCoroutine("ResetYuanTong");
            }
        }

        // Dragging dot sets chongJiLi from its height: at y 1.07, 500*(0.69/1.38) = 250; lerpSpeed
        // 10 makes the needle follow faster.
        if (dot.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            chongJiLi = 500f * ((dot.transform.position.y - 0.38f) / 1.38f);
            dot.GetComponent<Rigidbody>().velocity = Vector3.zero;
            onTaiChengCount = 0;
            lerpSpeed = 10f;
        }
        else if (yuanTong.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Dragging yuanTong: chongJiLiNum plus 500*((y-0.6)/0.2), so at y 0.7 that is 400+250
            // = 650, and dot is moved to a fixed spot.
            chongJiLi = chongJiLiNum + 500f * ((yuanTong.transform.position.y - 0.6f) / 0.2f);
            dot.position = new Vector3(0.35f, 0.009f, 0f);
            onTaiChengCount = 0;
            lerpSpeed = 3f;
        }
        else if (Lab3D.mouseState == 0)
        {
            dot.gameObject.layer = 0;
            yuanTong.gameObject.layer = 0;
        }

        // Step 2 needs dot left of x 0.12 with a positive onTaiChengCount; step 3 needs shou
        // shown.
        if (buZhouNum == 1 && dot.position.x < 0.12f && onTaiChengCount > 0)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && shou.gameObject.activeSelf)
        {
            BuZhouSan();
        }

        // While reset, yuanTong carries "Untaged" instead of "Untagged", with a control refresh on
        // each switch.
        if (isReset && yuanTong.tag == "Untagged")
        {
            yuanTong.tag = "Untaged";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        if (CameraMain_S.IsChange)
        {
            // yanShiQi gets "Untaged" only when nothing counts, reset is set and dot lies outside
            // x -0.175 to 0.165, else goes back to "Untagged".
            if (onTaiChengCount == 0 && isReset && (dot.position.x > 0.165f || dot.position.x < -0.175f))
            {
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "Untaged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (yanShiQi.tag == "Untaged")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        // Eases yanShiQi home by moveSpeed*deltaTime per frame and snaps exactly once within 0.001
        // so the lerp ends.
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
            }
        }

        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
        else if (!CameraMain_S.IsChange && yanShiQi.tag == "Untaged")
        {
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }

    void FixedUpdate()
    {
        if (dotTra.childCount < 0)
        {
            return;
        }

        // Target y = 4.5*(onTaiChengCount*dotWeight + chongJiLi*onChongJiCount)/perAngel; two
        // counted dots and no hit give 4.5*100/50 = 9 degrees.
        rotation.localEulerAngles = new Vector3(0f, Mathf.Lerp(rotation.localEulerAngles.y, 4.5f * (onTaiChengCount * dotWeight + chongJiLi * onChongJiCount) / perAngel, Time.deltaTime * lerpSpeed), 0f);
        // Cleared every step, so a hit adds chongJiLi to the target for only one physics step.
        onChongJiCount = 0;
    }

    public void ResetButtonOnClick()
    {
        // Reset acts only with yuanTong exactly at rest, never mid-pour.
        if (yuanTong.position != yuanTongResetPos)
        {
            return;
        }

        isReset = true;
        dotCurNum = 0;
        onTaiChengCount = 0;

        dot.position = new Vector3(0.35f, 0.009f, 0f);
        dot.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // dotTra goes back under yuanTong with a fixed local pose before the dropped dots rejoin
        // it.
        dotTra.parent = yuanTong;
        dotTra.localPosition = new Vector3(0f, 0.001776f, 0f);
        dotTra.localRotation = Quaternion.identity;
        dotTra.localScale = Vector3.one;

        // Each pass moves child 0 out of dropDotTra, so the count falls and the loop ends; Reset
        // runs before reparenting.
        while (dropDotTra.childCount > 0)
        {
            dropDotTra.GetChild(0).GetComponent<phy_zenvano_067_DotBox>().Reset();
            dropDotTra.GetChild(0).parent = dotTra;
        }

        dot.tag = "Untaged";
        yuanTong.tag = "Untaged";

        Lab3D.UpdatePlayerAndPlayerControl();
        rotation.localEulerAngles = new Vector3(0f, 0f, 0f);
    }

    IEnumerator ResetYuanTong()
    {
        // Two-second pause lets the last dots settle before yuanTong returns.
        yield return new WaitForSeconds(2);

        shou.gameObject.SetActive(false);
        yuanTong.position = yuanTongResetPos;
        yuanTong.tag = "Untagged";
        yuanTong.gameObject.layer = 0;

        // Restores max x to 0.55, undoing the -0.15 cap set when the pour began.
        yuanTongTc.max = new Vector3(0.55f, yuanTongTc.max.y, yuanTongTc.max.z);
        yuanTongTc.Refresh();
        ShowLine.UseObj = null;

        yuanTong.rotation = Quaternion.identity;
        Lab3D.UpdatePlayerAndPlayerControl();
        resetYuanTongRunning = false;
    }

    IEnumerator OnChongJiCountSetZero()
    {
        yield return new WaitForFixedUpdate();
        onChongJiCount = 0;
    }

    /// <summary>
    /// Each step method sends its prompt pair to TiShiCtrl and sets buZhouNum, which gates the next
    /// step in Update.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CaoZuo1"], Lab3D.languagesDic["CaoZuo1_1"]);

        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CaoZuo2"], Lab3D.languagesDic["CaoZuo2_1"]);

        buZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CaoZuo3"], Lab3D.languagesDic["CaoZuo3_1"]);

        buZhouNum = 3;
    }

    // 场景销毁时执行
    public void OnDestroy()
    {
        // Returns the physics step to 0.02 after Start set it to 0.01.
        Time.fixedDeltaTime = 0.02f;
    }

    void RestartScene()
    {
        // Reloads this scene by name, which runs Start again with fresh state.
        SceneManager.LoadScene("phy_zenvano_067");
    }

    public void OnApplicationQuit()
    {
    }

}
