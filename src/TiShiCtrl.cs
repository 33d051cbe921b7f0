/*
 * Drives the step panel and the pop-up tip or warning panel of an experiment scene, and keeps a
 * flat screen copy and a VR camera-canvas copy of each in step. Awake finds every panel by a fixed
 * hierarchy path. Each later call sizes the panels from the text they show: ForTextCtrl counts the
 * lines and the longest line, and those counts times the font-size character width give the panel
 * size. The step panel's current height then decides where TiShiMess and JingZenvanoMess place the
 * tip, so the tip's position follows whichever step text was set last. Every frame, Update
 * switches raycasters, canvas render modes and panel visibility from the CameraMain_S and Lab3D
 * flags, and turns the VR panels toward the headset.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class TiShiCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake. Later instances leave it pointing at the first one, but
    /// they still run their own Awake and Update.
    /// </summary>
    public static TiShiCtrl instance;

    #region ui组件
    /// <summary>
    /// The flat step panel and its texts. BuZhouMess, BuZhou and LineCount size it, and the tip
    /// methods read its height to place the tip.
    /// </summary>
    public GameObject _MessageBuZhou;
    public Text Text_buzhou;
    public Text Text_message;
    /// <summary>
    /// VR copies of the step panel and the tip panel. Each method that writes a flat panel writes
    /// the same values here.
    /// </summary>
    public GameObject VR_MessageBuZhou;
    public Text VR_Text_buzhou;
    public Text VR_Text_message;
    public Transform VR_Message;
    public Image VR_ImageTiShi;
    public Image VR_ImageJiZenvano;
    public Text VR_TipMess;
    /// <summary>
    /// The flat tip panel. ImageTiShi shows for tips and ImageJiZenvano for warnings, and the
    /// methods here never show both at once. TipMess holds the text.
    /// </summary>
    public Transform _Message;
    public Image ImageTiShi;
    public Image ImageJiZenvano;
    public Text TipMess;
    #endregion
    public Transform vrCamera;
    public string ThisSceneName;
    public Transform canvasMain;
    /// <summary>
    /// Raycaster on the VR camera canvas, switched on or off in Start from CameraMain_S.IsChange.
    /// </summary>
    private WorldCanvasRaycast _WorldCanvasRaycastVR;
    /// <summary>
    /// Raycaster on the flat canvas. Update fetches it on first need and keeps it disabled while
    /// CameraMain_S.IsChange holds.
    /// </summary>
    private WorldCanvasRaycast _WorldCanvasRaycast;


    /// <summary>
    /// CanvasTB falls back to the experiment panel when the teaching panel path is absent, so it is
    /// null if neither path exists.
    /// </summary>
    public GameObject CanvasVR, CanvasTB;
 
    public GameObject PlaneBlackboard;

    public GameObject canvas;
    public Material VRUIMat;
    public bool isVRChange = false;
    public GameObject labRoomWuDing;
    public GameObject labRoomDeng;

    public Transform scrollView;
    public Transform content;
    public Transform vrScrollView;
    public Transform vrContent;

    public Text contentText;
    public Text vrContentText;

    /// <summary>
    /// Step panel that Update gives a WorldCanvasRaycast in certain scenes. It is found once and
    /// then reused.
    /// </summary>
    public Transform block;
    public Transform panelCommonButtons;

    public Transform panelControl;

    private float singleWord;
    /// <summary>
    /// Every lookup here uses GameObject.Find or Transform.Find with a fixed path. GameObject.Find
    /// returns null for missing or inactive objects, so each of these panels must exist and be
    /// active when the scene wakes, or the next member access throws.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        _MessageBuZhou = GameObject.Find("Canvas/FSpaceCanvas/MessageBuZhou");
        Text_buzhou = _MessageBuZhou.transform.Find("Text_buzhou").GetComponent<Text>();
        Text_message = _MessageBuZhou.transform.Find("Text_message").GetComponent<Text>();
        // A character is taken to be as wide as the step text's font size.
        singleWord = Text_message.fontSize;
        scrollView = _MessageBuZhou.transform.Find("ScrollView").transform;
        content = scrollView.Find("Viewport/Content");
        contentText = content.GetChild(0).GetComponent<Text>();
        // Scroll views start hidden so the plain Text_message shows. BuZhouMess hides them again
        // for each new step.
        scrollView.gameObject.SetActive(false);
        _Message = GameObject.Find("Canvas/FSpaceCanvas").transform.Find("Message");
        ImageTiShi = _Message.transform.Find("ImageTiShi").GetComponent<Image>();
        ImageJiZenvano = _Message.transform.Find("ImageJiZenvano").GetComponent<Image>();
        TipMess = _Message.transform.Find("TipMess").GetComponent<Text>();
        ThisSceneName = SceneManager.GetActiveScene().name;//获取当前场景的名字
        VR_MessageBuZhou = GameObject.Find("VR Rig/FVisuals/CameraCanvas/MessageBuZhou");
        VR_Text_buzhou = VR_MessageBuZhou.transform.Find("Text_buzhou").GetComponent<Text>();
        VR_Text_message = VR_MessageBuZhou.transform.Find("Text_message").GetComponent<Text>();
        vrScrollView = VR_MessageBuZhou.transform.Find("ScrollView").transform;
        vrContent = vrScrollView.Find("Viewport/Content");
        vrContentText = vrContent.GetChild(0).GetComponent<Text>();
        vrScrollView.gameObject.SetActive(false);
        VR_Message = GameObject.Find("VR Rig/FVisuals/CameraCanvas").transform.Find("Message");
        VR_ImageTiShi = VR_Message.transform.Find("ImageTiShi").GetComponent<Image>();
        VR_ImageJiZenvano = VR_Message.transform.Find("ImageJiZenvano").GetComponent<Image>();
        VR_TipMess = VR_Message.transform.Find("TipMess").GetComponent<Text>();
        _WorldCanvasRaycastVR = GameObject.Find("VR Rig/FVisuals/CameraCanvas").GetComponent<WorldCanvasRaycast>();
        CanvasVR = GameObject.Find("VR Rig/FVisuals/CameraCanvas");
        // The VR camera canvas is fixed at 800 by 450 units before anything is laid out on it.
        CanvasVR.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 450);
        // A nested CameraCanvas is hidden here. Start shows it again and moves it to the back.
        if (CanvasVR.transform.Find("CameraCanvas"))
        {
            CanvasVR.transform.Find("CameraCanvas").gameObject.SetActive(false);
        }
        CanvasTB = GameObject.Find("Canvas/FSpaceCanvas/Panel_TeachingUi");
        if (CanvasTB == null)
        {
            CanvasTB = GameObject.Find("Canvas/FSpaceCanvas/Panel_ExperimentUi");
        }
        canvas = GameObject.Find("Canvas/FSpaceCanvas");
        // Moving both VR panels to last sibling draws them over every other child of the VR
        // canvas.
        VR_MessageBuZhou.transform.SetAsLastSibling();
        VR_Message.transform.SetAsLastSibling();
    }

    void Start()
    {
        Transform controller;
        if (Camera.main)
        {
            Lab3D.labScene.iniTCamrea(Camera.main, 1);
        }
        // The right controller, if present, is pinned to a fixed height.
        if (GameObject.Find("VR Rig/FVisuals/Controller (right)") != null)
        {
            controller = GameObject.Find("VR Rig/FVisuals/Controller (right)").transform;
            if (controller.position.y != -1.247f)
            {
                controller.position = new Vector3(controller.position.x, -1.247f, controller.position.z);
            }
        }
        // Both world-space raycasters follow CameraMain_S.IsChange. CanvasTB must carry a
        // WorldCanvasRaycast, otherwise GetComponent returns null and setting enabled throws.
        if (CameraMain_S.IsChange)
        {
            if (!_WorldCanvasRaycastVR.enabled)
            {
                _WorldCanvasRaycastVR.enabled = true;
            }
            if (CanvasTB)
            {
                CanvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
        else
        {
            if (_WorldCanvasRaycastVR.enabled)
            {
                _WorldCanvasRaycastVR.enabled = false;
            }
            if (CanvasTB)
            {
                CanvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        if (CanvasVR != null)
        {
            // Two scenes keep the VR canvas where it was placed in the scene; every other scene
            // moves it to a fixed spot.
            if (SceneManager.GetActiveScene().name != "phy_zenvano_004" && SceneManager.GetActiveScene().name != "phy_zenvano_014")
            {
                CanvasVR.transform.position = new Vector3(0, 0.781f, 0);
            }
            Transform cameraCanvas = CanvasVR.transform.Find("CameraCanvas");
            if (cameraCanvas != null)
            {
                cameraCanvas.gameObject.SetActive(true);
                cameraCanvas.SetAsFirstSibling();
            }
            Transform panel = CanvasVR.transform.Find("CameraCanvas/Panel_BuZhou");
            if (panel != null)
            {
                panel.gameObject.SetActive(true);
                panel.SetAsFirstSibling();
                // Sizes the step background to its sprite texture's pixel size, so this panel
                // needs an Image with a sprite assigned.
                panel.GetComponent<RectTransform>().sizeDelta = new Vector2(panel.GetComponent<Image>().sprite.texture.width, panel.GetComponent<Image>().sprite.texture.height);
            }
        }
    }

    /// <summary>
    /// After half a second, swaps the material of every Text, Image and RawImage under CanvasTB to
    /// VRUIMat. GetComponentsInChildren without its include-inactive flag skips inactive objects,
    /// so elements that are hidden at that moment keep their old material.
    /// </summary>
    private IEnumerator SetTBVRUI()
    {
        yield return new WaitForSeconds(0.5f);
        if (CanvasTB != null)
        {
            foreach (Text t in CanvasTB.GetComponentsInChildren<Text>())
            {
                t.material = VRUIMat;
            }
            foreach (Image i in CanvasTB.GetComponentsInChildren<Image>())
            {
                i.material = VRUIMat;
            }
            foreach (RawImage r in CanvasTB.GetComponentsInChildren<RawImage>())
            {
                r.material = VRUIMat;
            }
        }
    }

    /// <summary>
    /// Reapplies the mode-dependent UI state every frame rather than only on change. The flags it
    /// reads can flip at any time, and the UI follows on the next frame.
    /// </summary>
    private void Update()
    {
        if (canvasMain == null)
        {
            canvasMain = GameObject.Find("Canvas").transform;
        }
        if (CameraMain_S.IsVR || CameraMain_S.IsChange)
        {
            // In these scenes the step panel gets a WorldCanvasRaycast. The first frame finds
            // block and adds the component; later frames also turn off its GraphicRaycaster, which
            // must exist on that object.
            if (ThisSceneName == "phy_zenvano_014" || ThisSceneName == "phy_zenvano_030" || ThisSceneName == "phy_zenvano_041" || ThisSceneName == "phy_zenvano_065")
            {
                if (block != null)
                {
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                    block.GetComponent<GraphicRaycaster>().enabled = false;
                }
                else if (CanvasVR.transform.Find("Panel_BuZhou"))
                {
                    block = CanvasVR.transform.Find("Panel_BuZhou");
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                }
            }
            else if (ThisSceneName == "phy_zenvano_025" || ThisSceneName == "phy_zenvano_029" || ThisSceneName == "phy_zenvano_048" || ThisSceneName == "phy_zenvano_049")
            {
                if (block != null)
                {
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                    block.GetComponent<GraphicRaycaster>().enabled = false;
                }
                else if (CanvasTB.transform.Find("Panel_BuZhou"))
                {
                    block = CanvasTB.transform.Find("Panel_BuZhou");
                    if (block.GetComponent<WorldCanvasRaycast>() == null)
                    {
                        block.gameObject.AddComponent<WorldCanvasRaycast>();
                    }
                }
            }
        }
        // Outside 3D mode, both the step panel's canvas and the main canvas are forced to
        // screen-space overlay. The check avoids reassigning a mode that is already set.
        if (!CameraMain_S.Is3D)
        {
            if (_MessageBuZhou.transform.parent.GetComponent<Canvas>().renderMode != RenderMode.ScreenSpaceOverlay)
            {
                _MessageBuZhou.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            }
            if (canvasMain.GetComponent<Canvas>().renderMode != RenderMode.ScreenSpaceOverlay)
            {
                canvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            }
        }
        if (CameraMain_S.IsVR)
        {
            // While the AR UI object is active, the flat teaching and experiment panels, the VR
            // canvas and the mouse control object are hidden.
            if (GameObject.Find("MainCamera/FVisual/Experiment_AR_UI") != null)
            {
                if (GameObject.Find("Canvas/FSpaceCanvas/Panel_TeachingUi") != null)
                {
                    GameObject.Find("Canvas/FSpaceCanvas/Panel_TeachingUi").SetActive(false);
                }
                if (GameObject.Find("Canvas/FSpaceCanvas/Panel_ExperimentUi") != null)
                {
                    GameObject.Find("Canvas/FSpaceCanvas/Panel_ExperimentUi").SetActive(false);
                }
                if (CanvasVR != null)
                {
                    CanvasVR.SetActive(false);
                }
                if (GameObject.Find("Main Camera/FVisual/MouseCtrl_A") != null)
                {
                    GameObject.Find("Main Camera/FVisual/MouseCtrl_A").SetActive(false);
                }
            }
            else
            {
                // Re-showing goes through Transform.Find on a parent because GameObject.Find
                // cannot find objects that the other branch made inactive.
                if (canvas != null && canvas.transform.Find("Panel_TeachingUi") != null)
                {
                    canvas.transform.Find("Panel_TeachingUi").gameObject.SetActive(true);
                }
                if (canvas != null && canvas.transform.Find("Panel_ExperimentUi") != null)
                {
                    canvas.transform.Find("Panel_ExperimentUi").gameObject.SetActive(true);
                }
                if (CanvasVR != null)
                {
                    CanvasVR.SetActive(true);
                }
                if (GameObject.Find("Main Camera/FVisual") != null && GameObject.Find("Main Camera/FVisual").transform.Find("MouseCtrl_A") != null)
                {
                    GameObject.Find("Main Camera/FVisual").transform.Find("MouseCtrl_A").gameObject.SetActive(true);
                }
            }
        }
        // This runs after the VR block. So while neither Lab3D.isUnlocked nor Lab3D.isNetPassed is
        // set, the VR canvas is hidden even in a frame where it was just shown.
        if (!Lab3D.isUnlocked && !Lab3D.isNetPassed)
        {
            if (CanvasVR != null)
            {
                CanvasVR.SetActive(false);
            }
        }
        // A left press while the event system has a selected object on the UI layer sets
        // Lab3D.isMouseCtrlButton. This method only ever sets the flag and never clears it.
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                if (EventSystem.current.currentSelectedGameObject.layer == LayerMask.NameToLayer("UI"))
                {
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
        // While CameraMain_S.IsChange holds, the flat canvas raycaster is kept off, and the VR
        // head is looked up each frame until ShowLine.VR_Head exists. The panels only turn once it
        // does.
        if (CameraMain_S.IsChange)
        {
            if (_WorldCanvasRaycast == null)
            {
                _WorldCanvasRaycast = canvas.GetComponent<WorldCanvasRaycast>();
            }
            if (vrCamera == null)
            {
                if (ShowLine.VR_Head != null)
                {
                    vrCamera = ShowLine.VR_Head.transform;
                }
            }
            if (_WorldCanvasRaycast.enabled)
            {
                _WorldCanvasRaycast.enabled = false;
            }
            if (vrCamera != null)
            {
                Transform stepPanel = VR_MessageBuZhou.transform;
                // The look target is the panel position plus the unit vector from the point (panel
                // x, camera y, camera z) to the panel. The panel therefore turns only about its x
                // axis and ignores any sideways offset. Example: a panel at (0, 1, 2) with the
                // camera at (5, 1, 0) gives direction (0, 0, 1), so the panel faces +z, away from
                // the camera. The up vector likewise drops the camera's x component.
                stepPanel.LookAt((stepPanel.position - new Vector3(stepPanel.position.x, vrCamera.position.y, vrCamera.position.z)).normalized + stepPanel.position, new Vector3(0, vrCamera.up.y, vrCamera.up.z));
                Transform messagePanel = VR_Message.transform;
                messagePanel.LookAt((messagePanel.position - new Vector3(messagePanel.position.x, vrCamera.position.y, vrCamera.position.z)).normalized + messagePanel.position, new Vector3(0, vrCamera.up.y, vrCamera.up.z));
            }
        }
    }

    public void LateUpdate()
    {

    }
    /// <summary>
    /// Sets the step and message text on both step panels and sizes them from the message. Example:
    /// a message "abcd" and "ef" joined by a backslash-n pair, with singleWord 14, makes
    /// ForTextCtrl return 2 lines and a longest line of 4. Both panels become 156 by 56 and sit at
    /// y 28.
    /// </summary>
    public void BuZhouMess(string BuZhou_text, string Mess_text)
    {
        // A literal backslash followed by n, as typed in data, becomes a real newline. ForTextCtrl
        // and the Text component then both see separate lines.
        if (Mess_text.Contains("\\n"))
        {
            Mess_text = Mess_text.Replace("\\n", "\n");
        }
        // Panel height grows by 18 per line from 38: 1 line gives 38, 2 give 56, 3 give 74, and 4
        // or more stay at 92. TiShiMess and JingZenvanoMess position the tip by matching these exact
        // heights, so changing a value here needs the same change there.
        int height = 0;
        if (ForTextCtrl(Mess_text).x == 1)
        {
            height = 38;
        }
        else if (ForTextCtrl(Mess_text).x == 2)
        {
            height = 56;
        }
        else if (ForTextCtrl(Mess_text).x == 3)
        {
            height = 74;
        }
        else
        {
            height = 92;
        }
        // Hides the scroll views and reactivates the plain message texts, so a step set here shows
        // as plain text even after LineCount used the scroll view.
        scrollView.gameObject.SetActive(false);
        vrScrollView.gameObject.SetActive(false);
        Text_buzhou.text = BuZhou_text;
        Text_message.gameObject.SetActive(true);
        Text_message.text = Mess_text;
        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(100 + singleWord * ForTextCtrl(Mess_text).y, height);
        // Raises the panel by half its height. height / 2 is integer division, which is exact for
        // 38, 56, 74 and 92.
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, height / 2);
        VR_Text_buzhou.text = BuZhou_text;
        VR_Text_message.gameObject.SetActive(true);
        VR_Text_message.text = Mess_text;
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(100 + singleWord * ForTextCtrl(Mess_text).y, height);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, height / 2);
    }
    /// <summary>
    /// Waits until end of frame so the flat message text's generator holds the laid-out line count.
    /// It then sets the scroll content to 20 units per line minus 4.5, and both step panels to 380
    /// wide and 20 plus 18 per line high, capped at 92 past 4 lines. With 6 lines the content is
    /// 115.5 high and the panels 92. With 3 lines the panels are 74, the same height BuZhouMess
    /// gives a 3-line message, so the tip placement still matches.
    /// </summary>
    IEnumerator LineCount(float contentHeight, float totalHeight)
    {
        yield return new WaitForEndOfFrame();
        // Only the flat text is measured; the VR content takes the same height.
        if (contentText.cachedTextGenerator.lineCount > 4)
        {
            totalHeight = 92;
        }
        else
        {
            totalHeight = 20 + 18 * contentText.cachedTextGenerator.lineCount;
        }
        contentHeight = -4.5f + contentText.cachedTextGenerator.lineCount * 20;
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, contentHeight);
        vrContent.GetComponent<RectTransform>().sizeDelta = new Vector2(vrContent.GetComponent<RectTransform>().sizeDelta.x, contentHeight);
        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(380, totalHeight);
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(380, totalHeight);
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, totalHeight / 2);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, totalHeight / 2);
    }
    /// <summary>
    /// Shows a tip on both panels. The tip is 48 plus singleWord per character of the longest line
    /// wide, and 24 plus 15 per line high. It is then placed above the step panel according to that
    /// panel's current height. Example: with the step panel at 56 and a 2-line tip, the tip goes to
    /// y 81.5 plus 10, which is 91.5.
    /// </summary>
    public void TiShiMess(string text, float Pertime)
    {
        #region 字符串处理
        if (text.Contains("\\n"))
        {
            text = text.Replace("\\n", "\n");
        }
        #endregion 
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(48 + singleWord * ForTextCtrl(text).y, 24 + 15 * ForTextCtrl(text).x);
        TipMess.text = text;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(true);
        ImageJiZenvano.gameObject.SetActive(false);
        // Pertime is handed to the WarnMessage component on the tip panel, which must be present.
        _Message.GetComponent<WarnMessage>().Pertime = Pertime;
        // These are exact float comparisons against the four heights that BuZhouMess and LineCount
        // produce. Any other step height, such as 0 or the 55 that BuZhou gives for two rows,
        // leaves the tip where it was.
        if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            // The transform moved is the one two levels above TipMess, not the tip panel itself.
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 65 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 81.5f + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 101 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 120 + 10 * (ForTextCtrl(text).x - 1));
        }
        if (TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.x != 0)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // The VR tip is placed from the VR step panel's own height. That height matches the flat
        // one whenever both were sized by the same call.
        VR_Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(48 + singleWord * ForTextCtrl(text).y, 24 + 15 * ForTextCtrl(text).x);
        VR_TipMess.text = text;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiZenvano.gameObject.SetActive(false);
        VR_Message.GetComponent<WarnMessage>().Pertime = Pertime;
        if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 65 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 81.5f + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 101 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 120 + 10 * (ForTextCtrl(text).x - 1));
        }
        if (VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.x != 0)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
    /// <summary>
    /// 警告
    /// </summary>
    public void JingZenvanoMess(string text, float Pertime)
    {
        #region 字符串处理
        if (text.Contains("\\n"))
        {
            text = text.Replace("\\n", "\n");
        }
        #endregion 
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(48 + singleWord * ForTextCtrl(text).y, 24 + 15 * ForTextCtrl(text).x);
        TipMess.text = text;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(false);
        ImageJiZenvano.gameObject.SetActive(true);
        _Message.GetComponent<WarnMessage>().Pertime = Pertime;
        if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 65 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 81.5f + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 101 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 120 + 10 * (ForTextCtrl(text).x - 1));
        }
        if (TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.x != 0)
        {
            TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }

        VR_Message.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(48 + singleWord * ForTextCtrl(text).y, 24 + 15 * ForTextCtrl(text).x);
        VR_TipMess.text = text;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiZenvano.gameObject.SetActive(true);
        VR_Message.GetComponent<WarnMessage>().Pertime = Pertime;
        if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 38)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 65 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 56)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 81.5f + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 74)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 101 + 10 * (ForTextCtrl(text).x - 1));
        }
        else if (VR_MessageBuZhou.GetComponent<RectTransform>().rect.height == 92)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 120 + 10 * (ForTextCtrl(text).x - 1));
        }
        if (VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.x != 0)
        {
            VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, VR_TipMess.transform.parent.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
    /// <summary>
    /// Sets the same flag that Update sets on a left press over a selected UI-layer object.
    /// </summary>
    public void UiClickCtrl()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    /// <summary>
    /// Reloads the scene by the name captured in Awake. Every object in it, this one included, is
    /// created again.
    /// </summary>
    public void ResetScene()
    {
        SceneManager.LoadScene(ThisSceneName);
    }
    /// <summary>
    /// Sizes both step panels from caller-given counts instead of measuring the text. Rows 1 to 4
    /// map to heights 38, 55, 74 and 92; any other row leaves the height at 0. Example: 2 rows of
    /// 10 characters at singleWord 14 give panels 240 by 55 at y 27, because height / 2 is integer
    /// division.
    /// </summary>
    public void BuZhou(int row, int maxRowZiShu, string buzhoutext, string message)
    {
        int height = 0;
        float width = 0;
        if (row == 1)
        {
            height = 38;
        }
        else if (row == 2)
        {
            height = 55;
        }
        else if (row == 3)
        {
            height = 74;
        }
        else if (row == 4)
        {
            height = 92;
        }
        width = 100 + singleWord * maxRowZiShu;
        _MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        _MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, height / 2);
        // Unlike BuZhouMess, this leaves the scroll views and the message texts' active states as
        // they are.
        Text_buzhou.text = buzhoutext;
        Text_message.text = message;
        VR_MessageBuZhou.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        VR_MessageBuZhou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, height / 2);
        VR_Text_buzhou.text = buzhoutext;
        VR_Text_message.text = message;
    }
    /// <summary>
    /// 用于VR
    /// </summary>
    public void TiShi(int maxRowZiShu, string message, float t)
    {
        float width = 60 + singleWord * maxRowZiShu;
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(true);
        ImageJiZenvano.gameObject.SetActive(false);
        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38);
        // The VR tip is also placed from the flat step panel's height.
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiZenvano.gameObject.SetActive(false);
    }
    /// <summary>
    /// 用于VR
    /// </summary>
    public void TiShi(int maxRowZiShu, int maxRow, string message, float t)
    {
        float width = 60 + singleWord * maxRowZiShu;
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38 + 13 * maxRow);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(true);
        ImageJiZenvano.gameObject.SetActive(false);
        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38 + 13 * maxRow);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(true);
        VR_ImageJiZenvano.gameObject.SetActive(false);
    }
    /// <summary>
    /// 用于VR
    /// </summary>
    public void JingZenvano(int maxRowZiShu, string message, float t)
    {
        float width = 60 + singleWord * maxRowZiShu;
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(false);
        ImageJiZenvano.gameObject.SetActive(true);
        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiZenvano.gameObject.SetActive(true);
    }
    /// <summary>
    /// 用于VR
    /// </summary>
    public void JingZenvano(int maxRowZiShu, int maxRow, string message, float t)
    {
        float width = 60 + singleWord * maxRowZiShu;
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38 + 13 * maxRow);
        _Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        _Message.GetComponent<WarnMessage>().Pertime = t;
        TipMess.text = message;
        _Message.gameObject.SetActive(true);
        ImageTiShi.gameObject.SetActive(false);
        ImageJiZenvano.gameObject.SetActive(true);
        VR_Message.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 38 + 13 * maxRow);
        VR_Message.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, _MessageBuZhou.GetComponent<RectTransform>().sizeDelta.y + 19 + 10 * maxRow);
        VR_Message.GetComponent<WarnMessage>().Pertime = t;
        VR_TipMess.text = message;
        VR_Message.gameObject.SetActive(true);
        VR_ImageTiShi.gameObject.SetActive(false);
        VR_ImageJiZenvano.gameObject.SetActive(true);
    }
    /// <summary>
    /// 计算每行字符串
    /// </summary>
    public Vector2 ForTextCtrl(string text)
    {
        float Row = 0;
        float maxRowWord = 0;
        string[] paragraph = text.Split('\n');
        Row = paragraph.Length;
        for (int i = 0; i < paragraph.Length; i++)
        {
            if (paragraph[i].Length >= maxRowWord)
            {
                maxRowWord = paragraph[i].Length;
            }
        }
        return new Vector2(Row, maxRowWord);
    }
    /// <summary>
    /// Hides only the flat step panel; the VR copy keeps its current state.
    /// </summary>
    public void BuZhouSetFalse()
    {
        _MessageBuZhou.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides both tip panels at once.
    /// </summary>
    public void TiShiSetFalse()
    {
        _Message.gameObject.SetActive(false);
        VR_Message.gameObject.SetActive(false);
    }

}
