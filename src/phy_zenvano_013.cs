/*
 * Runs a two-sided pulling demonstration built from tanHuangL and tanHuangR, each with an inner
 * rod (tanHuangLL, tanHuangRL), a hook and a hand. Each frame it switches between the separate and
 * linked modes when the bodies come within 0.068 on x. It moves bodies, rods and hands from the
 * offsets cached in Start, which must run before Update. Each side's force is derived from its
 * rod's local y and shown on camera-facing text and on arrows scaled and coloured by mode. Button
 * handlers toggle and clear the curve recording on the DataSetting panel and hide the arrows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_zenvano_013 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 leftHandToLTan;
    Vector3 offsetLRL;
    /// <summary>
    /// Captured in Start with opposite signs: the left rod is rebuilt as tanHuangL minus this
    /// offset, and the right rod as tanHuangR plus its offset.
    /// </summary>
    Vector3 offsetTanHuangLToLL;
    Vector3 offsetTanHuangRToRL;
    /// <summary>
    /// Last seen world position of each rod's parent; Update refreshes the drag ranges only when
    /// this differs, then stores the new value.
    /// </summary>
    Vector3 oldTanHuangLPos;
    Vector3 oldTanHuangRPos;
    /// <summary>
    /// The left offset is body minus hand and the right offset is hand minus body, so Update
    /// subtracts the left one and adds the right one.
    /// </summary>
    Vector3 rightHandToRTan;
    /// <summary>
    /// Rest local positions of the rods, restored in separate mode whenever the mouse is released.
    /// </summary>
    Vector3 tanHuangLLStartLocalPos;
    Vector3 tanHuangRLStartLocalPos;
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_013 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;
    public RectTransform canvasTB;
    public Transform tanHuangL;
    public Transform tanHuangR;
    public Transform gouZiLDir;
    public Transform tanHuangLL;

    public Transform gouZiRDir;
    public Transform tanHuangRL;

    public Transform cameraMain;

    public Transform LRect;
    public Transform RRect;

    public Transform leftHand;
    public Transform rightHand;

    public Transform left3DText;
    public Transform right3DText;
    public Transform jiantouL;
    public Transform jiantouR;

    public Transform leftQ;
    public Transform rightQ;

    /// <summary>
    /// Recomputed every unpaused Update from the rod displacement and clamped so it never goes
    /// below zero.
    /// </summary>
    public float leftF;
    public float rightF;

    /// <summary>
    /// Grows by Time.deltaTime only while the curve's iRecordState is 1; ClearButtonOnClick sets it
    /// back to zero.
    /// </summary>
    public float startTime;


    public Text recordButtonText;
    public Text clearButtonText;
    public Text hideButtonText;
    public Text vrhideButtonText;

    /// <summary>
    /// Set true once the gap between the bodies reaches 0.068 or less; after Start, nothing in this
    /// class sets it back to false.
    /// </summary>
    public bool isTogether;
    public bool isHideF;

    /// <summary>
    /// 0 means the left hand was dragged last, 1 the right hand, and -1 neither; on release it
    /// decides which body snaps to restore the gap.
    /// </summary>
    public int lastSelect;

    public TCControler tanHuangLTC;
    public TCControler tanHuangRTC;
    public TCControler leftHandTC;
    public TCControler rightHandTC;

    public Material blue;
    public Material red;

    public Transform tuVRNoClickTop;
    public Transform tuVRNoClickButtom;

    public Transform panelBody;


    public Transform left;
    public Transform right;

    public RectTransform tuXiangTra;
    void Awake()
    {

    }


    /// <summary>
    /// 修改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Every Text field here is read without a null check, so all of them must be assigned
        // before Start calls this method.
        restartText.text = Lab3D.languagesDic["226022"];
        vrrestartText.text = Lab3D.languagesDic["226022"];
        fText.text = Lab3D.languagesDic["233402"];
        vrfText.text = Lab3D.languagesDic["233402"];

        tuTitleText.text = Lab3D.languagesDic["229072"];
        tuRecordText.text = Lab3D.languagesDic["235560"];
        tuClearText.text = Lab3D.languagesDic["226066"];

        Lab3D.ChangePanelControlButton(vrfText);
        Lab3D.ChangePanelControlButton(vrrestartText);
    }


    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        ChangeLanguage();

        instance = this;

        // GameObject.Find returns null when no object has that name, and reading .transform then
        // throws, which stops the rest of Start.
        canvas = GameObject.Find("c").transform;
        vrcanvas = GameObject.Find("vrSystemCanvas").transform;
        againButton = canvas.Find("CButtonRestart").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("CButtonRestart").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        BuZhouYi();

        lastSelect = -1;

        isTogether = false;


        offsetLRL.x = 0.205f;
        offsetLRL.y = 0.001400031f;
        offsetLRL.z = -0.00009997265f;


        // Cached before any dragging so that separate mode can put the rods back exactly where the
        // scene placed them.
        tanHuangLLStartLocalPos = tanHuangLL.localPosition;
        tanHuangRLStartLocalPos = tanHuangRL.localPosition;

        leftF = 0;
        rightF = 0;

        startTime = 0;

        isHideF = false;

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.37f, -0.89f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.32f, 0);

        Lab3D.titleNamePY = "ZenvanoZhongPhysicsTanHuangChaYanXiao";
        Lab3D.currentSceneName = "phy_zenvano_013";
        Lab3D.currentSceneTitleName = "phy_zenvano_013S";
		Lab3D.currentSceneNotesName = "phy_zenvano_013J";

        // These offsets freeze the scene layout at start; all later repositioning in Update is
        // relative to them.
        offsetTanHuangLToLL = tanHuangL.position - tanHuangLL.position;
        offsetTanHuangRToRL = tanHuangRL.position - tanHuangR.position;

        oldTanHuangLPos = tanHuangLL.parent.position;
        oldTanHuangRPos = tanHuangRL.parent.position;

        leftHandToLTan = tanHuangL.position - leftHand.position;
        rightHandToRTan = rightHand.position - tanHuangR.position;
    }

    /// <summary>
    /// Reloads this scene.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_zenvano_013");
    }
    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
        // In VR mode it shows the two blocker panels and hides siblings 5 through 12, eight
        // children, of their parent; the parent needs at least 13 children or GetChild throws.
        // This runs every frame.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);

            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }

            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            // cameraMain is chosen again each frame so that the 3D labels turn toward whichever
            // head or camera is active.
            cameraMain = ShowLine.VR_Head.transform;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            cameraMain = GameObject.Find("Main Camera").transform;
        }

        // For VR the overlay canvas becomes a world-space panel at a fixed position and scale
        // 0.0035. Only one of its two raycasters is enabled, depending on IsChange.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VR Camera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VR Camera").GetComponent<Camera>();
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

        // While either side reports isSelectLookMove, the frame skips all position, force, label
        // and arrow updates.
        if (left.GetComponent<phy_zenvano_013_TanHuang>().isSelectLookMove ||
            right.GetComponent<phy_zenvano_013_TanHuang>().isSelectLookMove)
        {
            return;
        }

        // Example: R.x 0.300 and L.x 0.232 give a gap of 0.068, which switches to linked mode. A
        // larger gap leaves the flag unchanged rather than clearing it.
        Vector3 b = tanHuangR.position;
        if (b.x - tanHuangL.position.x <= 0.068f)
        {
            isTogether = true;
        }

        if (isTogether)
        {
            BuZhouEr();

            // isShowTiShi is set by the coroutine after the hint is shown and cleared again by
            // BuZhouYi.
            if (isShowTiShi == false)
            {
                StartCoroutine(TiShiTanHuangCeLiJi());
            }
        }
        else
        {
            BuZhouYi();
        }

        if (phy_zenvano_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }

        // Releasing the mouse puts all four draggables back on layer 0. Later checks treat
        // PLAYER_LAYERS_8 together with mouseState 1 as "this object is being dragged".
        if (Lab3D.mouseState == 0)
        {
            phy_zenvano_013_TanHuang.canSeparate = true;
            tanHuangR.gameObject.layer = 0;
            tanHuangL.gameObject.layer = 0;
            leftHand.gameObject.layer = 0;
            rightHand.gameObject.layer = 0;
        }

        // The left hook's x range is updated to [rod.x, rod.x + 0.114] and the right hand's to [x,
        // x + 0.228], both from current positions, then each TCControler is refreshed.
        if (oldTanHuangLPos != tanHuangLL.parent.position)
        {
            TCControler gouZiLTC = gouZiLDir.GetComponent<TCControler>();
            gouZiLTC.min = tanHuangLL.position;
            gouZiLTC.max = tanHuangLL.position + new Vector3(0.114f, 0, 0);
            gouZiLTC.Refresh();

            rightHandTC.min = rightHand.position;
            rightHandTC.max = rightHand.position + new Vector3(0.228f, 0, 0);
            rightHandTC.Refresh();

            oldTanHuangLPos = tanHuangLL.parent.position;
        }

        // This mirrors the left side: the right hook's range extends 0.114 to the left of its rod,
        // and the left hand's range extends 0.228 to the left of the hand.
        if (oldTanHuangRPos != tanHuangRL.parent.position)
        {
            TCControler gouZiRTC = gouZiRDir.GetComponent<TCControler>();
            gouZiRTC.max = tanHuangRL.position;
            gouZiRTC.min = tanHuangRL.position - new Vector3(0.114f, 0, 0);
            gouZiRTC.Refresh();

            leftHandTC.min = leftHand.position - new Vector3(0.228f, 0, 0);
            leftHandTC.max = leftHand.position;
            leftHandTC.Refresh();

            oldTanHuangRPos = tanHuangRL.parent.position;
        }

        if (isTogether)
        {
            leftHand.gameObject.tag = "Player";
            rightHand.gameObject.tag = "Player";
            Lab3D.UpdatePlayerAndPlayerControl();

            // Dragging a body keeps the other body exactly 0.068 away on x and brings both hands
            // to their cached offsets, so the pair moves as one. The right body is checked first.
            if (tanHuangR.gameObject.layer == Lab3D.PLAYER_LAYERS_8 && Lab3D.mouseState == 1)
            {
                tanHuangL.position = new Vector3(tanHuangR.position.x - 0.068f, tanHuangL.position.y, tanHuangL.position.z);
                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }
            else if (tanHuangL.gameObject.layer == Lab3D.PLAYER_LAYERS_8 && Lab3D.mouseState == 1)
            {
                tanHuangR.position = new Vector3(tanHuangL.position.x + 0.068f, tanHuangR.position.y, tanHuangR.position.z);
                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }

            // The dragged hand carries its body. half is the stretch beyond contact split between
            // the two rods. Example: L.x 0.20 and R.x 0.30 give (0.10 - 0.068) / 2 = 0.016, so the
            // left rod shifts +0.016 and the right rod -0.016 from rest.
            if (leftHand.gameObject.layer == Lab3D.PLAYER_LAYERS_8 && Lab3D.mouseState == 1)
            {
                tanHuangL.position = leftHand.position + leftHandToLTan;

                Vector3 r = tanHuangR.position;
                float half = (r.x - tanHuangL.position.x - 0.068f) / 2f;
                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL + new Vector3(half, 0, 0);
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL - new Vector3(half, 0, 0);

                lastSelect = 0;
            }
            else if (rightHand.gameObject.layer == Lab3D.PLAYER_LAYERS_8 && Lab3D.mouseState == 1)
            {
                // This mirrors the left-hand case, driving the right body from the right hand.
                tanHuangR.position = rightHand.position - rightHandToRTan;

                Vector3 r = tanHuangR.position;
                float half = (r.x - tanHuangL.position.x - 0.068f) / 2f;
                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL + new Vector3(half, 0, 0);
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL - new Vector3(half, 0, 0);

                lastSelect = 1;
            }

            // On release, the side whose hand was dragged snaps back to the 0.068 gap, the rods
            // return to their rest offsets and the hands follow, so the stretch drops to zero.
            if (Lab3D.mouseState == 0)
            {
                if (lastSelect == 1)
                {
                    tanHuangR.position = new Vector3(tanHuangL.position.x + 0.068f, tanHuangR.position.y, tanHuangR.position.z);
                }
                else if (lastSelect == 0)
                {
                    tanHuangL.position = new Vector3(tanHuangR.position.x - 0.068f, tanHuangL.position.y, tanHuangL.position.z);
                }

                lastSelect = -1;

                tanHuangLL.position = tanHuangL.position - offsetTanHuangLToLL;
                tanHuangRL.position = tanHuangR.position + offsetTanHuangRToRL;

                leftHand.position = tanHuangL.position - leftHandToLTan;
                rightHand.position = tanHuangR.position + rightHandToRTan;
            }
        }
        else
        {
            // In separate mode the hands are untagged. While a hook is dragged its rod follows it,
            // and the left hook wins if both are on the drag layer.
            leftHand.gameObject.tag = "Untagged";
            rightHand.gameObject.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();

            if (Lab3D.mouseState == 0)
            {
                tanHuangLL.localPosition = tanHuangLLStartLocalPos;
                gouZiLDir.position = tanHuangLL.position;
                tanHuangRL.localPosition = tanHuangRLStartLocalPos;
                gouZiRDir.position = tanHuangRL.position;
            }
            else if (Lab3D.mouseState == 1)
            {
                if (gouZiLDir.gameObject.layer == Lab3D.PLAYER_LAYERS_8)
                {
                    tanHuangLL.position = gouZiLDir.position;
                }
                else if (gouZiRDir.gameObject.layer == Lab3D.PLAYER_LAYERS_8)
                {
                    tanHuangRL.position = gouZiRDir.position;
                }
            }

            // In separate mode the hands always follow their bodies, whatever the mouse state.
            leftHand.position = tanHuangL.position - leftHandToLTan;
            rightHand.position = tanHuangR.position + rightHandToRTan;
        }

        // Passing -cameraMain.right as the up vector sets the roll of the labels as they face the
        // camera.
        left3DText.LookAt(cameraMain, -cameraMain.right);
        right3DText.LookAt(cameraMain, -cameraMain.right);

        // Force is (0.0685 - rod local y) / 0.0228. Example: a local y of 0.0457 gives 0.0228 /
        // 0.0228 = 1. Any y of 0.0685 or above is clamped to 0 below.
        leftF = (0.0685f - tanHuangLL.localPosition.y) / 0.0228f;
        rightF = (0.0685f - tanHuangRL.localPosition.y) / 0.0228f;

        if (leftF < 0)
        {
            leftF = 0;
        }

        if (rightF < 0)
        {
            rightF = 0;
        }

        // The float is formatted with string.Format and no rounding.
        left3DText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}牛顿", leftF);
        right3DText.GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}牛顿", rightF);

        // Hiding returns before the arrow colour, rotation and scale code, so those stay as they
        // were until the arrows are shown again.
        if (isHideF)
        {
            jiantouL.gameObject.SetActive(false);
            leftQ.gameObject.SetActive(false);
            jiantouR.gameObject.SetActive(false);
            rightQ.gameObject.SetActive(false);
            return;
        }

        // A force under 0.001 hides that side's arrow and marker.
        if (leftF < 0.001f)
        {
            jiantouL.gameObject.SetActive(false);
            leftQ.gameObject.SetActive(false);
        }
        else
        {
            jiantouL.gameObject.SetActive(true);
            leftQ.gameObject.SetActive(true);

            // In linked mode the left arrow is blue and rotated to (0, -90, 90). In separate mode
            // it turns red with the z angle flipped to -90. The right side uses the opposite
            // colours.
            if (isTogether)
            {
                jiantouL.localRotation = Quaternion.Euler(0, -90, 90);
                jiantouL.GetChild(0).GetComponent<MeshRenderer>().material = blue;
                jiantouL.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = blue;
                leftQ.GetComponent<MeshRenderer>().material = blue;
            }
            else
            {
                jiantouL.localRotation = Quaternion.Euler(0, -90, -90);
                jiantouL.GetChild(0).GetComponent<MeshRenderer>().material = red;
                jiantouL.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = red;
                leftQ.GetComponent<MeshRenderer>().material = red;
            }
        }

        if (rightF < 0.001f)
        {
            jiantouR.gameObject.SetActive(false);
            rightQ.gameObject.SetActive(false);
        }
        else
        {
            jiantouR.gameObject.SetActive(true);
            rightQ.gameObject.SetActive(true);

            if (isTogether)
            {
                jiantouR.localRotation = Quaternion.Euler(0, -90, 90);
                jiantouR.GetChild(0).GetComponent<MeshRenderer>().material = red;
                jiantouR.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = red;
                rightQ.GetComponent<MeshRenderer>().material = red;
            }
            else
            {
                jiantouR.localRotation = Quaternion.Euler(0, -90, -90);
                jiantouR.GetChild(0).GetComponent<MeshRenderer>().material = blue;
                jiantouR.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = blue;
                rightQ.GetComponent<MeshRenderer>().material = blue;
            }
        }

        // Arrow length is F / 5 * 8, that is 1.6 per unit of force. Example: F = 2.5 gives a y
        // scale of 4, while the x and z scales stay 2 and 1.
        jiantouL.localScale = new Vector3(2f, leftF / 5 * 8, 1f);
        jiantouR.localScale = new Vector3(2f, rightF / 5 * 8, 1f);
    }

    /// <summary>
    /// Records the button on click.
    /// </summary>
    public void RecordButtonOnClick()
    {
        // The current state is read from the label text. If it shows key 235722, recording stops
        // (state 2); if it shows 235560, recording starts (state 1). A label that matches neither
        // leaves everything unchanged.
        if (recordButtonText.text == Lab3D.languagesDic["235722"])
        {
            phy_zenvano_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic["235560"];
        }
        else if (recordButtonText.text == Lab3D.languagesDic["235560"])
        {
            phy_zenvano_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["235722"];
        }
    }

    /// <summary>
    /// Clears the button on click.
    /// </summary>
    public void ClearButtonOnClick()
    {
        // This stops recording and resets the timer and label. The curves are cleared before
        // CreateCurves rebuilds them, then the panel is refreshed and SetZZero flattens its
        // children.
        phy_zenvano_013_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;
        recordButtonText.text = Lab3D.languagesDic["235560"];
        phy_zenvano_013_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_zenvano_013_DataSetting.instance.CreateCurves();
        phy_zenvano_013_DataSetting.instance.panelSetting.OnButtonRefreshClick();

        SetZZero();
    }

    /// <summary>
    /// Raises the application quit event.
    /// </summary>
    public void OnApplicationQuit()
    {
    }

    public Text restartText;
    public Text vrrestartText;
    public Text fText;
    public Text vrfText;//field

    /// <summary>
    /// Toggles the display of the force arrows.
    /// </summary>
    public void HideButtonOnClick()
    {
        // The labels are set from the current value before it is inverted, so each label names the
        // state the next click will produce.
        if (isHideF == false)
        {
            hideButtonText.text = Lab3D.languagesDic["233174"];
            vrhideButtonText.text = Lab3D.languagesDic["233174"];
        }
        else
        {
            hideButtonText.text = Lab3D.languagesDic["233402"];
            vrhideButtonText.text = Lab3D.languagesDic["233402"];
        }
        isHideF = !isHideF;
    }

    /// <summary>
    /// Shows the hints of the first step.
    /// </summary>
    public void BuZhouYi()
    {
        // Update calls this every frame while the bodies are separate, so the step message is sent
        // again each frame and isShowTiShi stays false.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226604"], Lab3D.languagesDic["226614"]);
        isShowTiShi = false;
    }

    public Text tuTitleText;
    public Text tuRecordText;
    public Text tuClearText;

    public bool isShowTiShi;
    /// <summary>
    /// Shows the hints of the second step.
    /// </summary>
    public void BuZhouEr()
    {
        // Update calls this every frame in linked mode. Unlike BuZhouYi, it leaves isShowTiShi
        // alone.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["226628"], Lab3D.languagesDic["226638"]);
    }

    /// <summary>
    /// Shows the spring scale hint after two frames.
    /// </summary>
    IEnumerator TiShiTanHuangCeLiJi()
    {
        // The method waits through two end-of-frame points, then shows the hint for 5 seconds and
        // marks it shown.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["235738"], 5.0f);

        isShowTiShi = true;
    }

    /// <summary>
    /// Sets the z zero.
    /// </summary>
    public void SetZZero()
    {
        // This zeroes the local z of panelBody's children and of the children of its first two
        // children, so panelBody must have at least two children.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).localPosition.x, panelBody.GetChild(i).localPosition.y, 0);
        }

        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).localPosition.x, panelBody.GetChild(0).GetChild(i).localPosition.y, 0);
        }

        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).localPosition.x, panelBody.GetChild(1).GetChild(i).localPosition.y, 0);
        }
    }
}
