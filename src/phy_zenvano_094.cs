/*
 * Drives one interactive apparatus scene. Each frame, Update reads clicks on a power switch and on
 * three swappable parts (min, middle, max); a click shows up as the object being on layer 8 with
 * Lab3D.mouseState 1. It also keeps the PC and VR sliders agreeing on power and switches the
 * lights. Selecting a part starts OnDrop for it and OnMove for the part it replaces, while oldNum
 * and the minNum, middleNum and maxNum flags record history so the result displays can stack the
 * current, previous and earlier part. While powered with isfull set, NoChange (desktop) or
 * IsChange (VR, gated on head position) lays those displays out and sets pcSee or vrSee, which
 * advances buzhouNum from the first prompt to the second. In VR, yanShiQi can be grabbed and eases
 * back to the pose captured in Start, with the guide lines hidden meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_zenvano_094 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set to this component in Start; a reload through RestartScene replaces it with the new
    /// scene's instance.
    /// </summary>
    public static phy_zenvano_094 instance;

    /// <summary>
    /// Both restart buttons are found on their canvas by the child name againkj in Start and call
    /// RestartScene.
    /// </summary>
    Button againButton;
    Button vragainButton;

    /// <summary>
    /// Looked up by object name in Start; Update turns the WorldCanvasRaycast on vrcanvas on or off
    /// depending on VR mode.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public GameObject sportLight;
    public GameObject roomLight;

    /// <summary>
    /// PC result displays; NoChange puts the one for the selected part at currentPosition and
    /// earlier parts at oldPosition and oldoldPosition.
    /// </summary>
    public GameObject showmin, showmiddle, showmax;
    /// <summary>
    /// VR counterparts of the result displays, placed by IsChange at the vr positions.
    /// </summary>
    public GameObject vrShowmin, vrShowmiddle, vrShowmax;

    /// <summary>
    /// Power state lives in these slider values, 0 off and 1 on; Update derives isOpen from them
    /// every frame, so changing either slider switches the apparatus.
    /// </summary>
    public Slider openButton;
    public Slider vrOpenButton;

    public GameObject openPhysics;

    public Material lightMat;

    public GameObject lightG;

    /// <summary>
    /// VR head transform, cached from ShowLine.VR_Head the first frame VR mode is seen; IsChange
    /// reads it.
    /// </summary>
    Transform cameraVr;
    public GameObject gameObject01;
    public GameObject min, middle, max;
    public GameObject move;
    public GameObject gemObjects;
    public GameObject anniu;
    /// <summary>
    /// Set once the VR result view has hidden the apparatus, so leaving the view asks RefushLine to
    /// rebuild the spline meshes.
    /// </summary>
    bool refushLine;

    // Start is called before the first frame update
    void Start()
    {
        // Language text comes first; it touches only inspector-assigned text fields, so it does
        // not depend on the canvas lookups below.
        ChangeLanguage();
        // The pose yanShiQi starts in becomes the home pose that Update snaps or eases it back to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        // GameObject.Find returns null for a missing or inactive object and the .transform access
        // then fails, so both canvases must exist and be active when the scene starts.
        canvas = GameObject.Find("PCCanvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("againkj").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("againkj").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.35f, 0);
        Lab3D.currentSceneName = "phy_zenvano_094";
        Lab3D.currentSceneTitleName = "圆弧实验装置";
        Lab3D.currentSceneNotesName = "学生可以调整释放条挡铁的位置来改变的弧线的摆放形状，或者是通过吸附变更弯度，来观察小球的能量转化过程。";
        Lab3D.titleNamePY = "圆弧实验装置";
        // Resets every state field so a start or reload begins with power off, min selected with
        // isfull set, no history and step 0.
        isOpen = false;
        isfull = true;
        ismin = true;
        ismiddle = false;
        ismax = false;
        buzhouNum = 0;
        minDownNum = 0;
        middleDownNum = 0;
        maxDownNum = 0;
        vrSee = false;
        pcSee = false;
        isTishi = true;
        oldNum = 0;
        oldoldNum = 0;
        firstRefush = false;
        showAll = false;
        minNum = 0;
        middleNum = 0;
        maxNum = 0;
        colorsMinNum = 0;
        colorsMiddleNum = 0;
        colorsMaxNum = 0;
        vrcolorsMinNum = 0;
        vrcolorsMiddleNum = 0;
        vrcolorsMaxNum = 0;
        refushLine = false;
    }

    /// <summary>
    /// Fills both restart labels, which share one key, and the world-space muJingText from
    /// Lab3D.languagesDic.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["226022"];
        vrrestart.text = Lab3D.languagesDic["226022"];
        muJingText.text = Lab3D.languagesDic["279344"];
    }

    /// <summary>
    /// 重新开始本场景
    /// </summary>
    private void RestartScene()
    {
        // Reloads this scene by name, giving a fresh instance whose Start resets all state.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_094");
    }

    /// <summary>
    /// Waypoints an incoming part passes in OnDrop, in the order secondPosition, firstPosition,
    /// zeroPosition.
    /// </summary>
    public Transform zeroPosition;
    public Transform firstPosition;
    public Transform secondPosition;


    //下滑的
    public Transform minDownPosition;
    /// <summary>
    /// Targets OnMove lowers a replaced part to; the one used depends on the minDownNum,
    /// middleDownNum and maxDownNum flags.
    /// </summary>
    public Transform middleDownPosition;
    public Transform maxDownPosition;

    public GameObject text;
    /// <summary>
    /// Derived from the sliders near the top of each Update; the rest of that frame reads it.
    /// </summary>
    private bool isOpen;

    /// <summary>
    /// Cleared by OnDrop as a swap starts; while false, Update skips the result displays and only
    /// handles the lights.
    /// </summary>
    public bool isfull;

    /// <summary>
    /// At most one of these is true: Start selects min, and each selection branch in Update sets
    /// one and clears the other two.
    /// </summary>
    public bool ismin, ismiddle, ismax;

    /// <summary>
    /// Set by IsChange or NoChange when the result view is shown; only the flag for the current
    /// mode moves buzhouNum from 0 to 1.
    /// </summary>
    bool vrSee;
    bool pcSee;
    /// <summary>
    /// Lets BuZhouEr post its click hint once rather than every frame.
    /// </summary>
    bool isTishi;

    /// <summary>
    /// Step index: 0 posts the first prompt each frame, 1 the second.
    /// </summary>
    int buzhouNum;

    /// <summary>
    /// Set to 1 by Update when that part is replaced, and cleared by OnMove after the part has been
    /// lowered.
    /// </summary>
    int minDownNum;
    int middleDownNum;
    int maxDownNum;
    /// <summary>
    /// The part selected before the current one: 1 min, 2 middle, 3 max, or 0 when the swap came
    /// before firstRefush was set.
    /// </summary>
    int oldNum;
    int oldoldNum;

    public GameObject canvasPC;
    public GameObject canvasVR;

    public Transform currentPosition;
    public Transform oldPosition;
    public Transform oldoldPosition;

    public Transform vrCurrentPosition;
    public Transform vrOldPosition;
    public Transform vrOldOldPosition;
    public Transform vrSeePosition;
    /// <summary>
    /// Becomes true the first frame the apparatus is powered with isfull set; until then a swap
    /// records oldNum as 0, so no history shows.
    /// </summary>
    bool firstRefush;
    bool showAll;

    /// <summary>
    /// Set to 1 once that part has been selected while powered with isfull set; a part appears in
    /// the oldest display slot only when its flag is 1.
    /// </summary>
    int minNum;
    int middleNum;
    int maxNum;

    /// <summary>
    /// Each colors counter cycles 0, 1, 2 in its OnShow method to step through two overlays.
    /// </summary>
    int colorsMinNum;
    public GameObject colorsMin, colorsMinNext;
    int colorsMiddleNum;
    public GameObject colorsMiddle, colorsMiddleNext;
    int colorsMaxNum;
    public GameObject colorsMax, colorsMaxNext;

    int vrcolorsMinNum;
    public GameObject vrcolorsMin, vrcolorsMinNext;
    int vrcolorsMiddleNum;
    public GameObject vrcolorsMiddle, vrcolorsMiddleNext;
    int vrcolorsMaxNum;
    public GameObject vrcolorsMax, vrcolorsMaxNext;

    public GameObject daoxian01, daoxian02;

    /// <summary>
    /// Grabbable in VR; Update eases it back to targetPos and targetRot after release.
    /// </summary>
    public Transform yanShiQi;

    /// <summary>
    /// True while yanShiQi is being returned to its home pose after a grab.
    /// </summary>
    public bool isSelectLookMove;

    /// <summary>
    /// Lerp rate per second: each frame closes moveSpeed times the frame time of the remaining gap,
    /// clamped to 1 by Lerp.
    /// </summary>
    public float moveSpeed;
    public Quaternion targetRot;

    public Text restart, vrrestart, kaiGuanText, vrkaiGuanText;

    public TextMesh muJingText;
    private void Update()
    {
        // VR mode turns on world-space raycasting for both VR canvases so they take pointer input;
        // desktop mode turns it off.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            canvasVR.GetComponent<WorldCanvasRaycast>().enabled = true;
            // Cached lazily, the first frame VR mode is active; IsChange later in the same frame
            // depends on it.
            if (cameraVr == null)
            {
                cameraVr = ShowLine.VR_Head.transform;
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            canvasVR.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Clicking the switch only flips both sliders and the visuals; the slider block below
        // reapplies the same visuals from the slider values anyway.
        if (openPhysics.layer == 8 && Lab3D.mouseState == 1)
        {
            if (openButton.value == 1)
            {
                openPhysics.transform.eulerAngles = new Vector3(0, -450, 10);
                lightMat.EnableKeyword("");
                lightMat.SetColor("_Color", new Color(0, 0, 0));
                lightG.SetActive(false);
                isOpen = false;
                openButton.value = 0;
                vrOpenButton.value = 0;
            }
            else
            {
                openPhysics.transform.eulerAngles = new Vector3(0, -450, -10);
                lightMat.EnableKeyword("");
                lightMat.SetColor("_Color", new Color(0, 1, 0));
                lightG.SetActive(true);
                isOpen = true;
                openButton.value = 1;
                vrOpenButton.value = 1;
            }
            // Resetting the layer and ShowLine.UseObj consumes the click so the next frame does
            // not toggle again.
            openPhysics.layer = 0;
            ShowLine.UseObj = null;
        }

        // Runs every frame, so a slider moved directly in either UI also sets the switch rotation,
        // indicator colour, light and isOpen.
        if (openButton.value == 1 || vrOpenButton.value == 1)
        {
            openPhysics.transform.eulerAngles = new Vector3(0, -450, -10);
            lightMat.EnableKeyword("");
            lightMat.SetColor("_Color", new Color(0, 1, 0));
            lightG.SetActive(true);
            isOpen = true;
        }
        else
        {
            openPhysics.transform.eulerAngles = new Vector3(0, -450, 10);
            lightMat.EnableKeyword("");
            lightMat.SetColor("_Color", new Color(0, 0, 0));
            lightG.SetActive(false);
            isOpen = false;
        }

        // Three cases: powered with isfull shows results for the current mode, powered mid-swap
        // shows only the sport light, and unpowered restores the room light and hides the PC
        // displays.
        if (isOpen && isfull)
        {
            sportLight.SetActive(true);
            // Marks the selected part as having run. Example: min runs, then middle is chosen and
            // run, then max; with max current, oldNum is 2, so middle fills the old slot and min,
            // whose minNum is 1, the oldold slot.
            if (ismin && minNum == 0)
            {
                minNum = 1;
            }
            if (ismiddle && middleNum == 0)
            {
                middleNum = 1;
            }
            if (ismax && maxNum == 0)
            {
                maxNum = 1;
            }
            if (!firstRefush)
            {
                firstRefush = true;
            }
            // IsChange needs cameraVr, which the first block of this frame has already cached in
            // VR mode.
            if (CameraMain_S.IsChange)
            {
                IsChange();
            }
            else
            {
                NoChange();
            }
        }
        else if (isOpen)
        {
            roomLight.SetActive(false);
            sportLight.SetActive(true);
            showmin.SetActive(false);
            showmiddle.SetActive(false);
            showmax.SetActive(false);
        }
        else
        {
            roomLight.SetActive(true);
            sportLight.SetActive(false);
            showmin.SetActive(false);
            showmiddle.SetActive(false);
            showmax.SetActive(false);
        }

        // Clicking the part already selected only shows a hint. Otherwise it becomes the selected
        // part and starts dropping in, while the previously selected part starts moving out and
        // oldNum records which one it was.
        if (min.layer == 8 && Lab3D.mouseState == 1)
        {
            if (ismin)
            {
                TiShiTiHuanShuangFeng();
            }
            else
            {
                ismin = true;
                move.GetComponent<Animator>().SetFloat("", 1f);
                StartCoroutine(OnDrop(min));
                text.SetActive(false);
                text.GetComponent<TextMesh>().text = "";
                // Both checks run, but at most one of ismiddle and ismax is true, so only one part
                // is moved out.
                if (ismiddle)
                {
                    middleDownNum = 1;
                    StartCoroutine(OnMove(middle));
                    ismiddle = false;
                    // Before firstRefush is set, no history is kept: oldNum stays 0 and the
                    // displays show only the current part.
                    if (firstRefush)
                    {
                        oldNum = 2;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
                if (ismax)
                {
                    maxDownNum = 1;
                    StartCoroutine(OnMove(max));
                    ismax = false;
                    if (firstRefush)
                    {
                        oldNum = 3;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
            }
            min.layer = 0;
            ShowLine.UseObj = null;
        }

        // Same flow as the min branch: middle comes in, and min or max goes out.
        if (middle.layer == 8 && Lab3D.mouseState == 1)
        {
            if (ismiddle)
            {
                TiShiTiHuanShuangFeng();
            }
            else
            {
                ismiddle = true;
                move.GetComponent<Animator>().SetFloat("", 1f);
                StartCoroutine(OnDrop(middle));
                text.SetActive(false);
                text.GetComponent<TextMesh>().text = "";
                if (ismin)
                {
                    minDownNum = 1;
                    StartCoroutine(OnMove(min));
                    ismin = false;
                    if (firstRefush)
                    {
                        oldNum = 1;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
                if (ismax)
                {
                    maxDownNum = 1;
                    StartCoroutine(OnMove(max));
                    ismax = false;
                    if (firstRefush)
                    {
                        oldNum = 3;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
            }
            middle.layer = 0;
            ShowLine.UseObj = null;
        }

        // Same flow again: max comes in, and min or middle goes out.
        if (max.layer == 8 && Lab3D.mouseState == 1)
        {
            if (ismax)
            {
                TiShiTiHuanShuangFeng();
            }
            else
            {
                ismax = true;
                move.GetComponent<Animator>().SetFloat("", 1f);
                StartCoroutine(OnDrop(max));
                text.SetActive(false);
                text.GetComponent<TextMesh>().text = "";
                if (ismin)
                {
                    minDownNum = 1;
                    StartCoroutine(OnMove(min));
                    ismin = false;
                    if (firstRefush)
                    {
                        oldNum = 1;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
                if (ismiddle)
                {
                    middleDownNum = 1;
                    StartCoroutine(OnMove(middle));
                    ismiddle = false;
                    if (firstRefush)
                    {
                        oldNum = 2;
                    }
                    else
                    {
                        oldNum = 0;
                    }
                }
            }
            max.layer = 0;
            ShowLine.UseObj = null;
        }

        // Step 0 advances only once power is on and the result view for the current mode has been
        // shown; the other mode's See flag does not count.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
            {
                if (CameraMain_S.IsChange)
                {
                    if (vrSee)
                    {
                        buzhouNum = 1;
                    }
                }
                else
                {
                    if (pcSee)
                    {
                        buzhouNum = 1;
                    }
                }
            }
        }
        else if (buzhouNum == 1)
        {
            BuZhouEr();
        }

        if (CameraMain_S.IsChange)
        {
            if (isOpen)
            {
                if (yanShiQi.tag == "")
                {
                    yanShiQi.tag = "";
                    // With power on, the collider is turned off so yanShiQi cannot be grabbed, the
                    // home pose is restored and the guide lines are shown.
                    yanShiQi.GetComponent<BoxCollider>().enabled = false;
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                }
            }
            else if (yanShiQi.tag == "")
            {
                yanShiQi.tag = "";
                // With power off in VR, the collider comes back so yanShiQi can be picked up.
                yanShiQi.GetComponent<BoxCollider>().enabled = true;
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // After release the object eases home: with moveSpeed 5 and a 0.02 s frame, 10% of the
            // remaining gap closes per frame, so it approaches gradually and the 1 mm check snaps
            // the rest.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                // Clearing layer 8 means the grab check below fires again only after a fresh
                // selection sets it.
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }
            // A press on yanShiQi starts the return cycle and hides the guides, parts and label
            // until OnShowLine restores them at home.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                OnHideLine();
            }
        }
        else if (yanShiQi.tag == "")
        {
            // In desktop mode this branch holds yanShiQi at its home pose with its collider off
            // and shows the guide lines.
            yanShiQi.tag = "";
            yanShiQi.GetComponent<BoxCollider>().enabled = false;
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            OnShowLine();
        }
    }


    //隐藏管道示意线
    public void OnHideLine()
    {
        // Guarded on daoxian01's active state, so a repeated call does nothing; hides both guide
        // lines together with the parts and label.
        if (daoxian01.activeSelf)
        {
            daoxian01.SetActive(false);
            daoxian02.SetActive(false);
            min.SetActive(false);
            middle.SetActive(false);
            max.SetActive(false);
            text.SetActive(false);
        }
    }

    //显示管道示意线
    public void OnShowLine()
    {
        // Reverses OnHideLine; the spline meshes are rebuilt a moment later by DelayShowLine, not
        // in this call.
        if (!daoxian01.activeSelf)
        {
            daoxian01.SetActive(true);
            daoxian02.SetActive(true);
            min.SetActive(true);
            middle.SetActive(true);
            max.SetActive(true);
            text.SetActive(true);
            StartCoroutine(DelayShowLine());
        }
    }

    //延迟更新位置
    IEnumerator DelayShowLine()
    {
        // Waits 0.05 s after reactivation before both SplinePathMeshBuilder components rebuild
        // their meshes.
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    public void IsChange()
    {
        // The PC displays are hidden first; only the VR set is used in this mode.
        showmin.SetActive(false);
        showmiddle.SetActive(false);
        showmax.SetActive(false);
        // Head offset from vrSeePosition in world units, per axis.
        float dx = cameraVr.position.x - vrSeePosition.position.x;
        float dy = cameraVr.position.y - vrSeePosition.position.y;
        float dz = cameraVr.position.z - vrSeePosition.position.z;
        if (Input.GetKey(KeyCode.Space))
        {
            print(dx);
            print(dy);
        }
        // The box is asymmetric and exclusive: x between -0.35 and 0.45, y between -0.05 and 0.6,
        // z between -0.15 and 0.45. An offset of (0.1, 0.3, 0.2) is inside and shows results; x of
        // 0.5 is outside and restores the apparatus.
        if (dx > -0.35f && dx < 0.45f && dy > -0.05f && dy < 0.6f && dz > -0.15f && dz < 0.45f)
        {
            // Inside the box the apparatus is hidden so the stacked result displays can take its
            // place.
            gameObject01.SetActive(false);
            min.SetActive(false);
            middle.SetActive(false);
            max.SetActive(false);
            move.SetActive(false);
            text.SetActive(false);
            gemObjects.SetActive(false);
            anniu.SetActive(false);
            refushLine = true;
            vrSee = true;
            // The current part goes to vrCurrentPosition and the part in oldNum to vrOldPosition.
            // The third goes to vrOldOldPosition only if its flag shows it has run, and oldNum 0
            // hides both others.
            if (ismin)
            {
                vrShowmin.SetActive(true);
                vrShowmin.transform.position = vrCurrentPosition.position;
                if (oldNum == 0)
                {
                    vrShowmiddle.SetActive(false);
                    vrShowmax.SetActive(false);
                }
                else if (oldNum == 2)
                {
                    vrShowmiddle.SetActive(true);
                    vrShowmiddle.transform.position = vrOldPosition.position;
                    if (maxNum == 1)
                    {
                        vrShowmax.SetActive(true);
                        vrShowmax.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmax.SetActive(false);
                    }
                }
                else if (oldNum == 3)
                {
                    vrShowmax.SetActive(true);
                    vrShowmax.transform.position = vrOldPosition.position;
                    if (middleNum == 1)
                    {
                        vrShowmiddle.SetActive(true);
                        vrShowmiddle.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmiddle.SetActive(false);
                    }
                }
            }
            // Same layout with middle current; oldNum 2 has no case here, since it is written only
            // when middle is replaced.
            if (ismiddle)
            {
                vrShowmiddle.SetActive(true);
                vrShowmiddle.transform.position = vrCurrentPosition.position;
                if (oldNum == 0)
                {
                    vrShowmin.SetActive(false);
                    vrShowmax.SetActive(false);
                }
                else if (oldNum == 1)
                {
                    vrShowmin.SetActive(true);
                    vrShowmin.transform.position = vrOldPosition.position;
                    if (maxNum == 1)
                    {
                        vrShowmax.SetActive(true);
                        vrShowmax.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmax.SetActive(false);
                    }
                }
                else if (oldNum == 3)
                {
                    vrShowmax.SetActive(true);
                    vrShowmax.transform.position = vrOldPosition.position;
                    if (minNum == 1)
                    {
                        vrShowmin.SetActive(true);
                        vrShowmin.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmin.SetActive(false);
                    }
                }
            }
            // Same layout with max current; oldNum 3 has no case, as it is written only when max
            // is replaced.
            if (ismax)
            {
                vrShowmax.SetActive(true);
                vrShowmax.transform.position = vrCurrentPosition.position;
                if (oldNum == 0)
                {
                    vrShowmiddle.SetActive(false);
                    vrShowmin.SetActive(false);
                }
                else if (oldNum == 2)
                {
                    vrShowmiddle.SetActive(true);
                    vrShowmiddle.transform.position = vrOldPosition.position;
                    if (minNum == 1)
                    {
                        vrShowmin.SetActive(true);
                        vrShowmin.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmin.SetActive(false);
                    }
                }
                else if (oldNum == 1)
                {
                    vrShowmin.SetActive(true);
                    vrShowmin.transform.position = vrOldPosition.position;
                    if (middleNum == 1)
                    {
                        vrShowmiddle.SetActive(true);
                        vrShowmiddle.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmiddle.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Outside the box the apparatus returns, and RefushLine rebuilds its spline meshes at
            // the end of the frame if the view had hidden them.
            gameObject01.SetActive(true);
            min.SetActive(true);
            middle.SetActive(true);
            max.SetActive(true);
            move.SetActive(true);
            text.SetActive(true);
            gemObjects.SetActive(true);
            anniu.SetActive(true);
            StartCoroutine(RefushLine(refushLine));
            vrShowmin.SetActive(false);
            vrShowmiddle.SetActive(false);
            vrShowmax.SetActive(false);
        }
    }

    public void NoChange()
    {
        // Desktop mode has no view check: results show as soon as the apparatus is powered with
        // isfull set, so pcSee is set at once.
        roomLight.SetActive(false);
        pcSee = true;
        // Same slot layout as IsChange, but child 0 is on for the current display and off for
        // history entries, marking which one is current.
        if (ismin)
        {
            showmin.SetActive(true);
            showmin.transform.GetChild(0).gameObject.SetActive(true);
            showmin.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmiddle.SetActive(false);
                showmax.SetActive(false);
            }
            else if (oldNum == 2)
            {
                showmiddle.SetActive(true);
                showmiddle.transform.position = oldPosition.position;
                showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                if (maxNum == 1)
                {
                    showmax.SetActive(true);
                    showmax.transform.position = oldoldPosition.position;
                    showmax.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmax.SetActive(false);
                }
            }
            else if (oldNum == 3)
            {
                showmax.SetActive(true);
                showmax.transform.position = oldPosition.position;
                showmax.transform.GetChild(0).gameObject.SetActive(false);
                if (middleNum == 1)
                {
                    showmiddle.SetActive(true);
                    showmiddle.transform.position = oldoldPosition.position;
                    showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmiddle.SetActive(false);
                }
            }
        }
        if (ismiddle)
        {
            showmiddle.SetActive(true);
            showmiddle.transform.GetChild(0).gameObject.SetActive(true);
            showmiddle.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmin.SetActive(false);
                showmax.SetActive(false);
            }
            else if (oldNum == 1)
            {
                showmin.SetActive(true);
                showmin.transform.position = oldPosition.position;
                showmin.transform.GetChild(0).gameObject.SetActive(false);
                if (maxNum == 1)
                {
                    showmax.SetActive(true);
                    showmax.transform.position = oldoldPosition.position;
                    showmax.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmax.SetActive(false);
                }
            }
            else if (oldNum == 3)
            {
                showmax.SetActive(true);
                showmax.transform.position = oldPosition.position;
                showmax.transform.GetChild(0).gameObject.SetActive(false);
                if (minNum == 1)
                {
                    showmin.SetActive(true);
                    showmin.transform.position = oldoldPosition.position;
                    showmin.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmin.SetActive(false);
                }
            }
        }
        if (ismax)
        {
            showmax.SetActive(true);
            showmax.transform.GetChild(0).gameObject.SetActive(true);
            showmax.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmiddle.SetActive(false);
                showmin.SetActive(false);
            }
            else if (oldNum == 1)
            {
                showmin.SetActive(true);
                showmin.transform.position = oldPosition.position;
                showmin.transform.GetChild(0).gameObject.SetActive(false);
                if (middleNum == 1)
                {
                    showmiddle.SetActive(true);
                    showmiddle.transform.position = oldoldPosition.position;
                    showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmiddle.SetActive(false);
                }
            }
            else if (oldNum == 2)
            {
                showmiddle.SetActive(true);
                showmiddle.transform.position = oldPosition.position;
                showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                if (minNum == 1)
                {
                    showmin.SetActive(true);
                    showmin.transform.position = oldoldPosition.position;
                    showmin.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmin.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Brings a newly selected part into place. It disables the part's collider and child 2, clears
    /// isfull and waits 0.35 s, the same delay OnMove uses for the outgoing part. It then moves the
    /// part to secondPosition at 0.5 units/s, firstPosition at 0.4 and zeroPosition at 0.05,
    /// snapping at the end of each leg, and finally hides child 1.
    /// </summary>
    IEnumerator OnDrop(GameObject ob)
    {
        ob.GetComponent<BoxCollider>().enabled = false;
        ob.transform.GetChild(2).gameObject.SetActive(false);
        isfull = false;
        yield return new WaitForSeconds(0.35f);
        while (true)
        {
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, secondPosition.position, 0.5f * Time.deltaTime);
            // Each leg ends when one axis reaches the target from below; a part already at or past
            // it on that axis snaps there on the first frame.
            if (ob.transform.position.y >= secondPosition.position.y)
            {
                ob.transform.position = secondPosition.position;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // The orientation is set once between the first and second legs, not interpolated.
        ob.transform.eulerAngles = new Vector3(-90, -180, 0);
        while (true)
        {
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, firstPosition.position, 0.4f * Time.deltaTime);
            if (ob.transform.position.z >= firstPosition.position.z)
            {
                ob.transform.position = firstPosition.position;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        while (true)
        {
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, zeroPosition.position, 0.05f * Time.deltaTime);
            if (ob.transform.position.x >= zeroPosition.position.x)
            {
                ob.transform.position = zeroPosition.position;
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        ob.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves a replaced part out along fixed world coordinates, stepping per frame rather than per
    /// second, then lowers whichever part has its down flag set.
    /// </summary>
    IEnumerator OnMove(GameObject ob)
    {
        yield return new WaitForSeconds(0.35f);
        ob.transform.GetChild(1).gameObject.SetActive(true);
        // x starts at a fixed value regardless of where the part is and drops 0.003 per frame:
        // -0.2342, -0.2372, then -0.2402 ends the loop on the third frame.
        float x = -0.2312f;
        float z = 0f;
        while (true)
        {
            x -= 0.003f;
            ob.transform.position = new Vector3(x, ob.transform.position.y, ob.transform.position.z);
            if (x < -0.24)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        while (true)
        {
            // z starts from 0, not the part's current z, and steps 0.0025 per frame to -0.2, about
            // 80 frames, so the part's z jumps near 0 on the first step.
            z -= 0.0025f;
            ob.transform.position = new Vector3(ob.transform.position.x, ob.transform.position.y, z);
            if (z <= -0.2f)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        ob.transform.eulerAngles = new Vector3(0, 90, 90);
        // Lowering is chosen by the flags, not by ob; Update sets only the flag of the part it
        // passes here, so they match. Child 2, hidden by OnDrop, is shown again once the part is
        // down.
        if (minDownNum == 1)
        {
            while (true)
            {
                min.transform.position = Vector3.MoveTowards(min.transform.position, minDownPosition.position, 0.5f * Time.deltaTime);
                if (min.transform.position.y <= minDownPosition.position.y)
                {
                    min.transform.position = minDownPosition.position;
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            minDownNum = 0;
            min.transform.GetChild(2).gameObject.SetActive(true);
        }
        if (middleDownNum == 1)
        {
            while (true)
            {
                middle.transform.position = Vector3.MoveTowards(middle.transform.position, middleDownPosition.position, 0.5f * Time.deltaTime);
                if (middle.transform.position.y <= middleDownPosition.position.y)
                {
                    middle.transform.position = middleDownPosition.position;
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            middleDownNum = 0;
            middle.transform.GetChild(2).gameObject.SetActive(true);
        }
        if (maxDownNum == 1)
        {
            while (true)
            {
                max.transform.position = Vector3.MoveTowards(max.transform.position, maxDownPosition.position, 0.5f * Time.deltaTime);
                if (max.transform.position.y <= maxDownPosition.position.y)
                {
                    max.transform.position = maxDownPosition.position;
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            maxDownNum = 0;
            max.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    IEnumerator StepDelay()
    {
        yield return new WaitForSeconds(3);
        pcSee = true;
    }

    /// <summary>
    /// Waits to the end of the frame, then, if asked, rebuilds the spline meshes at children 0, 2
    /// and 4 of the first child of gemObjects, which IsChange hides and shows.
    /// </summary>
    IEnumerator RefushLine(bool refush)
    {
        yield return new WaitForEndOfFrame();
        if (refush)
        {
            gemObjects.transform.GetChild(0).GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            gemObjects.transform.GetChild(0).GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            gemObjects.transform.GetChild(0).GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Each call advances a three-state cycle: 0 shows colorsMin, 1 swaps it for colorsMinNext, 2
    /// hides that and returns to 0; any other value also takes the last branch.
    /// </summary>
    public void OnShowMin()
    {
        if (colorsMinNum == 0)
        {
            colorsMin.SetActive(true);
            colorsMinNum = 1;
        }
        else
        {
            if (colorsMinNum == 1)
            {
                colorsMin.SetActive(false);
                colorsMinNext.SetActive(true);
                colorsMinNum = 2;
            }
            else
            {
                colorsMinNext.SetActive(false);
                colorsMinNum = 0;
            }
        }
    }

    /// <summary>
    /// VR copy of OnShowMin with its own counter, so PC and VR overlays cycle independently.
    /// </summary>
    public void OnVrShowMin()
    {
        if (vrcolorsMinNum == 0)
        {
            vrcolorsMin.SetActive(true);
            vrcolorsMinNum = 1;
        }
        else
        {
            if (vrcolorsMinNum == 1)
            {
                vrcolorsMin.SetActive(false);
                vrcolorsMinNext.SetActive(true);
                vrcolorsMinNum = 2;
            }
            else
            {
                vrcolorsMinNext.SetActive(false);
                vrcolorsMinNum = 0;
            }
        }
    }

    /// <summary>
    /// Same three-state cycle for the middle overlays.
    /// </summary>
    public void OnShowMiddle()
    {
        if (colorsMiddleNum == 0)
        {
            colorsMiddle.SetActive(true);
            colorsMiddleNum = 1;
        }
        else
        {
            if (colorsMiddleNum == 1)
            {
                colorsMiddle.SetActive(false);
                colorsMiddleNext.SetActive(true);
                colorsMiddleNum = 2;
            }
            else
            {
                colorsMiddleNext.SetActive(false);
                colorsMiddleNum = 0;
            }
        }
    }

    /// <summary>
    /// VR middle overlays, counted apart from the PC ones.
    /// </summary>
    public void OnVrShowMiddle()
    {
        if (vrcolorsMiddleNum == 0)
        {
            vrcolorsMiddle.SetActive(true);
            vrcolorsMiddleNum = 1;
        }
        else
        {
            if (vrcolorsMiddleNum == 1)
            {
                vrcolorsMiddle.SetActive(false);
                vrcolorsMiddleNext.SetActive(true);
                vrcolorsMiddleNum = 2;
            }
            else
            {
                vrcolorsMiddleNext.SetActive(false);
                vrcolorsMiddleNum = 0;
            }
        }
    }

    /// <summary>
    /// Same three-state cycle for the max overlays.
    /// </summary>
    public void OnShowMax()
    {
        if (colorsMaxNum == 0)
        {
            colorsMax.SetActive(true);
            colorsMaxNum = 1;
        }
        else
        {
            if (colorsMaxNum == 1)
            {
                colorsMax.SetActive(false);
                colorsMaxNext.SetActive(true);
                colorsMaxNum = 2;
            }
            else
            {
                colorsMaxNext.SetActive(false);
                colorsMaxNum = 0;
            }
        }
    }

    /// <summary>
    /// VR max overlays, counted apart from the PC ones.
    /// </summary>
    public void OnVrShowMax()
    {
        if (vrcolorsMaxNum == 0)
        {
            vrcolorsMax.SetActive(true);
            vrcolorsMaxNum = 1;
        }
        else
        {
            if (vrcolorsMaxNum == 1)
            {
                vrcolorsMax.SetActive(false);
                vrcolorsMaxNext.SetActive(true);
                vrcolorsMaxNum = 2;
            }
            else
            {
                vrcolorsMaxNext.SetActive(false);
                vrcolorsMaxNum = 0;
            }
        }
    }

    /// <summary>
    /// Copies the changed slider's value to its twin so both UIs agree; if both route here, the
    /// echo stops because assigning an equal value raises no change event.
    /// </summary>
    public void OnChangeValue(Slider slider)
    {
        if (slider == openButton)
        {
            vrOpenButton.value = openButton.value;
        }
        else if (slider == vrOpenButton)
        {
            openButton.value = vrOpenButton.value;
        }
    }

    public void BuZhouYi()
    {
        #region 步骤一：右按下实验器材方可移动
        // The first step uses a different instruction key in VR than on desktop.
        if (CameraMain_S.IsChange)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤一"], Lab3D.languagesDic["右按下实验器材方可移动"]);
        }
        else
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤一"], Lab3D.languagesDic["左按下实验器材方可移动"]);
        }
        #endregion
    }

    public void BuZhouEr()
    {
        #region 步骤二：点击釉阳快放按钮前释放条
        // Runs every frame while buzhouNum is 1, so the step message is posted each frame; the
        // timed hint goes out only on the first call.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤二"], Lab3D.languagesDic["完成步骤一前，点击釉阳快放按钮"]);
        if (isTishi)
        {
            TiShiDianJiTuYang();
            isTishi = false;
        }
        #endregion
    }

    /// <summary>
    /// Posted for 3 s when the part already selected is clicked again.
    /// </summary>
    static void TiShiTiHuanShuangFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["右手同时按下面键执行任务，执行操作时请保持视线正对前方"], 3f);
    }

    static void TiShiDianJiTuYang()
    {
        // Posted for 5 s, once, from BuZhouEr.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["点击釉阳快放按钮开始小球运动"], 5f);
    }

    public void OnApplicationQuit()
    {
    }
}
