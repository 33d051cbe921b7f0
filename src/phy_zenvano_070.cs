/*
 * Runs a water-drop demonstration with a dropper and two glass plates. Start records the plates'
 * resting pose, wires both reset buttons, sets the lab scene's camera and name data, and shows the
 * first step prompt. Each frame, Update matches the canvases' raycasters to the camera mode and
 * advances a small state machine driven by shared flags. Clicking the dropper squeezes and
 * releases it, then hands over to the left dropper, whose drop falls and spreads. The main dropper
 * squeezes again and the right dropper drops a second drop, which the move button can then slide
 * along the tilted plates.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using zSpace;
using zSpace.Core;
using zSpace.Logging;

public partial class phy_zenvano_070 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPosLeft;
    /// <summary>
    /// Paired with targetPosLeft; both are captured once in Start and used as the pose the plates
    /// ease or snap back to.
    /// </summary>
    Vector3 targetPosRight;
    /// <summary>
    /// Assigned in Start, so it refers to the component of the most recently started scene.
    /// </summary>
    public static phy_zenvano_070 instance;

    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    /// <summary>
    /// Found by the name "ChoseCanvas" in Start; in VR mode Update moves it into world space every
    /// frame.
    /// </summary>
    Transform canvasTB;

    public Animator anim;
    public Transform rightDownShuiDi;
    public Transform leftUpShuiDi;
    public Transform rightUpShuiDi;
    public Transform leftBoli;
    public Transform rightBoli;
    public Transform diGuan;
    public Transform diGuanLeft;
    public Transform diGuanRight;
    public Transform leftYuan;

    /// <summary>
    /// Set by OnClickMoveButton and cleared by Update once the right drop has slid to local z 0.05
    /// or less.
    /// </summary>
    public bool isMove = false;

    /// <summary>
    /// True while the left or right dropper is producing and releasing a drop; the right dropper's
    /// landing clears it.
    /// </summary>
    public bool isPlay = false;
    /// <summary>
    /// Phase flag for the main dropper's bulb: true while it shrinks toward 1.0 (squeezed), false
    /// while it grows back toward 1.55.
    /// </summary>
    public bool diGuanIsNie = false;
    /// <summary>
    /// Runs the main dropper's squeeze-and-release in Update; when the release ends, control passes
    /// to the left or right dropper.
    /// </summary>
    public bool diGuanDongHua = false;

    /// <summary>
    /// Start overwrites this and the other speeds below, so values set in the inspector do not take
    /// effect.
    /// </summary>
    public float diGuanLeftRightScaleSpeed = 2.0f;

    public float diGuanScaleSpeed = 5;

    public float shuiDiMoveSpeed = 0.3f;

    /// <summary>
    /// Set when a plate is clicked in the changed camera mode; while set, Update eases both plates
    /// back to their captured pose.
    /// </summary>
    public bool isSelectLookMove = false;
    public float moveSpeed = 10.0f;
    public Quaternion targetRotLeft;
    public Quaternion targetRotRight;

    public Text restartText;
    public Text vrrestartText;
    public Text taiBtnTx;
    public Text vrtaiBtnTx;

    public TextMesh clearTx;
    public TextMesh laTx;

    /// <summary>
    /// Fills the reset and pool button labels for both the screen UI and the VR UI from
    /// Lab3D.languagesDic.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["Clear"];
        vrrestartText.text = Lab3D.languagesDic["Clear"];
        vrtaiBtnTx.text = Lab3D.languagesDic["ColdPool"];
        taiBtnTx.text = Lab3D.languagesDic["ColdPool"];
    }

    void Start()
    {
        ChangeLanguage();

        // The resting pose is captured before anything can move the plates.
        targetPosLeft = leftBoli.position;
        targetPosRight = rightBoli.position;
        targetRotLeft = leftBoli.rotation;
        targetRotRight = rightBoli.rotation;

        instance = this;

        // GameObject.Find returns null when no object has that name, so a missing canvas makes the
        // following .transform throw.
        canvas = GameObject.Find("UI_Canvas").transform;
        vrcanvas = GameObject.Find("VRUI_Canvas").transform;
        canvasTB = GameObject.Find("ChoseCanvas").transform;

        againButton = canvas.Find("iReset").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("iReset").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Camera start position and look-at point for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.88f, -1.34f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);

        Lab3D.currentSceneName = "phy_zenvano_070";
        Lab3D.currentSceneTitleName = "AllSchool_Sub";
        Lab3D.currentSceneNotesName = "NoteSp";

        Lab3D.titleNamePY = "phy_kexue_006";

        // Resetting the flags here makes a reload start from the idle state; diGuanIsNie is true
        // so the first click begins with the squeeze phase.
        isMove = false;
        isPlay = false;
        diGuanIsNie = true;
        diGuanDongHua = false;

        diGuanLeftRightScaleSpeed = 2.0f;
        diGuanScaleSpeed = 5.0f;

        shuiDiMoveSpeed = 0.3f;

        BuZhouYi();
    }

    void Update()
    {
        // The world-canvas raycaster follows the camera mode every frame, so it is only active
        // while CameraMain_S.IsChange holds.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            // When the rig exists, the choice canvas uses the rig's camera for world-space events.
            if (GameObject.Find("OVRCameraRig") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("OVRCameraRig").GetComponent<Camera>();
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

        // A click (mouseState 1) on the dropper while it is on layer 8 fires once: the layer goes
        // to 0 and the collider is disabled, so it cannot fire again. If the right drop is already
        // shown, only these resets happen and no animation starts.
        if (diGuan.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (!rightDownShuiDi.gameObject.activeSelf)
            {
                isPlay = true;
                diGuanDongHua = true;
            }
            diGuan.gameObject.layer = 0;
            ShowLine.UseObj = null;
            diGuan.GetComponent<BoxCollider>().enabled = false;
        }

        if (diGuanDongHua)
        {
            // Squeeze phase: the bulb's x scale eases toward 1.0. For example, with speed 5 and a
            // 0.02 s frame, the Lerp factor is 0.1, so 1.55 becomes 1.495. Once it reaches 1.01 or
            // less, the release phase begins.
            if (diGuan.GetChild(2).localScale.x > 1.01f && diGuanIsNie)
            {
                diGuan.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(2).localScale.x, 1.0f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                if (diGuan.GetChild(2).localScale.x <= 1.01f)
                {
                    diGuanIsNie = false;
                }
            }
            else
            {
                // Release phase: Lerp only approaches 1.55, so the 1.54 check below is what ends
                // the animation.
                diGuan.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuan.GetChild(2).localScale.x, 1.55f, diGuanScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
            }

            if (!diGuanIsNie && diGuan.GetChild(2).localScale.x > 1.54)
            {
                diGuan.gameObject.SetActive(false);
                // If the left spread is already visible, the next drop comes from the right
                // dropper; otherwise it comes from the left.
                if (leftYuan.gameObject.activeSelf)
                {
                    diGuanRight.gameObject.SetActive(true);
                }
                else
                {
                    diGuanLeft.gameObject.SetActive(true);
                }
                diGuanDongHua = false;
            }
        }

        if (isPlay)
        {
            if (diGuanLeft.gameObject.activeSelf)
            {
                // While the drop is smaller than 0.95, the bulb eases toward 1.2 and the drop
                // scale is (1.55 - x) / 0.35. At x = 1.3 that gives about 0.71. Because x never
                // quite reaches 1.2, this phase ends once x falls to about 1.2175, where the scale
                // hits 0.95.
                if (leftUpShuiDi.localScale.x < 0.95f)
                {
                    diGuanLeft.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanLeft.GetChild(2).localScale.x, 1.2f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);

                    // The y scale of child 4 shrinks linearly from 0.006 at bulb 1.55 to 0 at bulb
                    // 1.2.
                    diGuanLeft.GetChild(4).localScale = new Vector3(diGuanLeft.GetChild(4).localScale.x, (diGuanLeft.GetChild(2).localScale.x - 1.2f) / (1.55f - 1.2f) * 0.006f, diGuanLeft.GetChild(4).localScale.z);

                    leftUpShuiDi.gameObject.SetActive(true);
                    // The growing drop is pinned at the dropper tip at world height 0.0685.
                    leftUpShuiDi.position = new Vector3(-0.25f, 0.0685f, 0);
                    leftUpShuiDi.localScale = Vector3.one * (1.55f - diGuanLeft.GetChild(2).localScale.x) / (1.55f - 1.20f);
                }
                else
                {
                    // After the threshold, the drop snaps to full size and the child-4 column to
                    // zero height, while the bulb refills and snaps to 1.55 from 1.54.
                    leftUpShuiDi.localScale = Vector3.one;
                    diGuanLeft.GetChild(4).localScale = new Vector3(diGuanLeft.GetChild(4).localScale.x, 0, diGuanLeft.GetChild(4).localScale.z);

                    if (diGuanLeft.GetChild(2).localScale.x < 1.54f)
                    {
                        diGuanLeft.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanLeft.GetChild(2).localScale.x, 1.55f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    }
                    else
                    {
                        diGuanLeft.GetChild(2).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                    }

                    // The drop falls at shuiDiMoveSpeed units per second, which takes about 0.23 s
                    // from 0.0685 at 0.3. Below height 0.013 the spread grows: x and z scale =
                    // 0.02 * (0.013 - y) / 0.013, so y = 0.0065 gives 0.01.
                    if (leftUpShuiDi.position.y > 0)
                    {
                        leftUpShuiDi.position = new Vector3(-0.25f, leftUpShuiDi.position.y - Time.deltaTime * shuiDiMoveSpeed, 0);

                        if (leftUpShuiDi.position.y < 0.013f)
                        {
                            leftYuan.gameObject.SetActive(true);
                            leftYuan.localScale = new Vector3(0.02f * (0.013f - leftUpShuiDi.position.y) / 0.013f, leftYuan.localScale.y, 0.02f * (0.013f - leftUpShuiDi.position.y) / 0.013f);
                        }
                    }
                    else
                    {
                        // On landing, the drop is hidden, the spread is set to its final size, and
                        // the main dropper reappears and squeezes again. Both its finishing branch
                        // and the two-second coroutine then switch on the right dropper.
                        leftUpShuiDi.position = new Vector3(-0.25f, 0, 0);
                        leftUpShuiDi.gameObject.SetActive(false);
                        leftYuan.localScale = new Vector3(0.02f, 0.002f, 0.02f);
                        StartCoroutine(SetDiGuanRight());
                        diGuanDongHua = true;
                        diGuanIsNie = true;
                        diGuanLeft.gameObject.SetActive(false);
                        diGuan.gameObject.SetActive(true);
                    }
                }
            }

            // The right dropper mirrors the left one at x = 0.25. Its landed drop,
            // rightDownShuiDi, grows to 2 * (0.013 - y) / 0.013 and ends at scale 2, which also
            // ends isPlay.
            if (diGuanRight.gameObject.activeSelf)
            {
                if (rightUpShuiDi.localScale.x < 0.95f)
                {
                    diGuanRight.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanRight.GetChild(2).localScale.x, 1.2f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);

                    diGuanRight.GetChild(4).localScale = new Vector3(diGuanRight.GetChild(4).localScale.x, (diGuanRight.GetChild(2).localScale.x - 1.2f) / (1.55f - 1.2f) * 0.006f, diGuanRight.GetChild(4).localScale.z);

                    rightUpShuiDi.gameObject.SetActive(true);
                    rightUpShuiDi.position = new Vector3(0.25f, 0.0685f, 0);
                    rightUpShuiDi.localScale = Vector3.one * (1.55f - diGuanRight.GetChild(2).localScale.x) / (1.55f - 1.20f);
                }
                else
                {
                    rightUpShuiDi.localScale = Vector3.one;
                    diGuanRight.GetChild(4).localScale = new Vector3(diGuanRight.GetChild(4).localScale.x, 0, diGuanRight.GetChild(4).localScale.z);

                    if (diGuanRight.GetChild(2).localScale.x < 1.54f)
                    {
                        diGuanRight.GetChild(2).localScale = new Vector3(Mathf.Lerp(diGuanRight.GetChild(2).localScale.x, 1.55f, diGuanLeftRightScaleSpeed * Time.deltaTime), 1.55f, 1.55f);
                    }
                    else
                    {
                        diGuanRight.GetChild(2).localScale = new Vector3(1.55f, 1.55f, 1.55f);
                    }

                    if (rightUpShuiDi.position.y > 0)
                    {
                        rightUpShuiDi.position = new Vector3(0.25f, rightUpShuiDi.position.y - Time.deltaTime * shuiDiMoveSpeed, 0);

                        if (rightUpShuiDi.position.y < 0.013f)
                        {
                            rightDownShuiDi.gameObject.SetActive(true);
                            rightDownShuiDi.localScale = 2 * Vector3.one * (0.013f - rightUpShuiDi.position.y) / 0.013f;
                        }
                    }
                    else
                    {
                        rightUpShuiDi.position = new Vector3(0.25f, 0, 0);
                        rightUpShuiDi.gameObject.SetActive(false);
                        rightDownShuiDi.localScale = new Vector3(2, 2, 2);
                        diGuanRight.gameObject.SetActive(false);
                        diGuan.gameObject.SetActive(true);
                        isPlay = false;
                    }
                }
            }
        }

        if (isMove)
        {
            // While moving, both plates are held at 340 degrees about x every frame. The drop
            // slides toward negative local z at 0.025 units per second until z is 0.05 or less,
            // and then the plates are set level again.
            leftBoli.localEulerAngles = new Vector3(340, 0, 0);
            rightBoli.localEulerAngles = new Vector3(340, 0, 0);

            if (rightDownShuiDi.localPosition.z > 0.05f)
            {
                rightDownShuiDi.localPosition += Vector3.back * Time.deltaTime * 0.025f;
            }
            else
            {
                isMove = false;
                leftBoli.localEulerAngles = new Vector3(0, 0, 0);
                rightBoli.localEulerAngles = new Vector3(0, 0, 0);
            }
        }

        if (CameraMain_S.IsChange)
        {
            // In the changed camera mode, the plates are tagged "y" while nothing animates and
            // "yidingweizhi" while it does. UpdatePlayerAndPlayerControl is called only when the
            // tag actually changes.
            if (!isPlay && !diGuanDongHua)
            {
                if (leftBoli.tag == "yidingweizhi")
                {
                    leftBoli.tag = "y";
                    rightBoli.tag = "y";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (leftBoli.tag == "y")
            {
                leftBoli.tag = "yidingweizhi";
                rightBoli.tag = "yidingweizhi";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Easing back happens only while the mouse is not held, so a plate being dragged is
            // not pulled back. Once both plates are within 0.001 of their targets, position and
            // rotation snap and the flag clears.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                leftBoli.position = Vector3.Lerp(leftBoli.position, targetPosLeft, moveSpeed * Time.deltaTime);
                leftBoli.rotation = Quaternion.Lerp(leftBoli.rotation, targetRotLeft, moveSpeed * Time.deltaTime);
                rightBoli.position = Vector3.Lerp(rightBoli.position, targetPosRight, moveSpeed * Time.deltaTime);
                rightBoli.rotation = Quaternion.Lerp(rightBoli.rotation, targetRotRight, moveSpeed * Time.deltaTime);

                if ((leftBoli.position - targetPosLeft).magnitude < 0.001f && (rightBoli.position - targetPosRight).magnitude < 0.001f)
                {
                    leftBoli.position = targetPosLeft;
                    rightBoli.position = targetPosRight;
                    leftBoli.rotation = targetRotLeft;
                    rightBoli.rotation = targetRotRight;
                    isSelectLookMove = false;
                }
            }

            // Clicking either plate while it is on layer 8 starts the ease back on a later frame,
            // after the click is released.
            if ((leftBoli.gameObject.layer == 8 || rightBoli.gameObject.layer == 8) && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (leftBoli.tag == "y")
        {
            leftBoli.tag = "yidingweizhi";
            rightBoli.tag = "yidingweizhi";
            Lab3D.UpdatePlayerAndPlayerControl();
            leftBoli.position = targetPosLeft;
            rightBoli.position = targetPosRight;
            leftBoli.rotation = targetRotLeft;
            rightBoli.rotation = targetRotRight;
        }
    }

    /// <summary>
    /// Starts the slide only when the right drop exists and still lies beyond local z 0.05;
    /// otherwise the click does nothing. It also sets the animator's Speed parameter to 1.5.
    /// </summary>
    public void OnClickMoveButton()
    {
        if (!rightDownShuiDi.gameObject.activeSelf)
            return;
        Vector3 dropPosition = rightDownShuiDi.localPosition;
        if (dropPosition.z <= 0.05f)
            return;
        this.isMove = true;
        anim.SetFloat("Speed", 1.5f);
    }

    /// <summary>
    /// Started when the left drop lands; after two seconds it hides the main dropper and shows the
    /// right one.
    /// </summary>
    IEnumerator SetDiGuanRight()
    {
        yield return new WaitForSeconds(2.0f);
        diGuan.gameObject.SetActive(false);
        diGuanRight.gameObject.SetActive(true);
    }

    void RestartScene()
    {
        // Reloading the scene by name rebuilds every object, so Start runs again and restores the
        // initial state.
        SceneManager.LoadScene("phy_zenvano_070");
    }

    public void BuZhouYi()
    {
        // Shows the first step prompt, using text looked up from languagesDic.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Experiment_operation"], Lab3D.languagesDic["Water_flask_turn"]);
    }

    public void OnApplicationQuit()
    {
    }
}
