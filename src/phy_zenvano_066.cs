/*
 * Drives a scene in which four rigidbodies, yingBi1 to yingBi4, are thrown upward with random spin
 * and settled on landing in a randomly chosen orientation. Each body that settles at identity
 * orientation adds one to zhengMian, which tiShiText shows once all four are down. The Add and
 * Minus methods edit a total and five tallies held in input fields under Line3. Each frame Update
 * parses cells 1 to 5 into data, and UpdateData rescales the curve in phy_zenvano_066_DataSetting
 * and feeds it those five values. Update also switches canvases and raycasters from the
 * CameraMain_S flags, and eases the bodies back to their rest pose after a selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_066 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos1;
    Vector3 targetPos2;
    Vector3 targetPos3;
    Vector3 targetPos4;
    /// <summary>
    /// Assigned in Start rather than Awake, so scripts that read it during their own Awake see
    /// null.
    /// </summary>
    public static phy_zenvano_066 instance;

    private Button againButton;
    private Button vragainButton;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Transform panelBody;
    public Transform Line3;
    public Transform yingBi1;
    public Transform yingBi2;
    public Transform yingBi3;
    public Transform yingBi4;
    public TextMesh tiShiText;

    public bool isShowLine;
    /// <summary>
    /// Five entries that map to Line3 cells 1 to 5. The value -10000 marks an entry as empty, and
    /// only entries &gt;= 0 count towards goodData.
    /// </summary>
    public int[] data;
    public int goodData;
    /// <summary>
    /// Tallies mirrored as text into Line3 cells 0 to 5 by the *Change methods.
    /// </summary>
    public int totalNum;
    public int zeroNum;
    public int oneNum;
    public int twoNum;
    public int threeNum;
    public int fourNum;
    /// <summary>
    /// Throw resets this to 0, and each body landing at identity angles adds one, so it ranges from
    /// 0 to 4 per throw.
    /// </summary>
    public int zhengMian;

    /// <summary>
    /// Set when a body on layer 8 is clicked (mouseState 1), and cleared only once all four bodies
    /// are within 0.001 of their rest positions.
    /// </summary>
    public bool isSelectLookMove = false;
    public float moveSpeed = 2;
    /// <summary>
    /// These start at identity and are overwritten with each landed rotation, so the rest pose
    /// keeps the last outcome.
    /// </summary>
    public Quaternion targetRot1;
    public Quaternion targetRot2;
    public Quaternion targetRot3;
    public Quaternion targetRot4;
    //按钮
    public RectTransform biaoGe;
    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText;

    public Text paoBtnTx;
    public Text vrpaoBtnTx;
    public Text biaoTitle;
    public Text biaoL1Tx;
    public Text biaoT1Tx;
    public Text biaoBtnTx;
    public Text tuTitle;
    public Text tudrawTx;
    public Text tudeleteTx;


    void Awake()
    {

    }

    //语言切换
    public void ChangeLanguage()
    {
        // The screen and VR copies of the restart and throw labels use the same key, so both
        // canvases always read the same.
        restartText.text = Lab3D.languagesDic["Chongxin"];
        vrrestartText.text = Lab3D.languagesDic["Chongxin"];

        paoBtnTx.text = Lab3D.languagesDic["Free"];
        vrpaoBtnTx.text = Lab3D.languagesDic["Free"];

        biaoTitle.text = Lab3D.languagesDic["Koin"];
        biaoL1Tx.text = Lab3D.languagesDic["Tossing_coin"];
        biaoT1Tx.text = Lab3D.languagesDic["zenvano_066_tg1"];
        biaoBtnTx.text = Lab3D.languagesDic["Clear"];

        tuTitle.text = Lab3D.languagesDic["UpFlat_Faces"];
        tudrawTx.text = Lab3D.languagesDic["Draw_Point_Chart"];
        tudeleteTx.text = Lab3D.languagesDic["Draw_Straight_Line_Chart"];
    }

    // Use this for initialization
    void Start()
    {
        // Runs first so every label is filled before the canvases are searched and the step
        // message is shown.
        ChangeLanguage();

        // The rest positions come from the scene placement at start.
        targetPos1 = yingBi1.position;
        targetPos2 = yingBi2.position;
        targetPos3 = yingBi3.position;
        targetPos4 = yingBi4.position;
        targetRot1 = Quaternion.identity;
        targetRot2 = Quaternion.identity;
        targetRot3 = Quaternion.identity;
        targetRot4 = Quaternion.identity;

        instance = this;
        // The canvases are looked up by exact object name, so renaming them in the scene breaks
        // these lookups.
        canvas = GameObject.Find("CanvasName").transform;
        vrcanvas = GameObject.Find("VRCanvasName").transform;
        canvasTB = GameObject.Find("Canvas (TouBiaoChang)").transform;
        //再来一次
        againButton = canvas.Find("Again").GetComponent<Button>();
        // Both Again buttons reload the scene. This recreates the object and restores every field
        // to its start state.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.3f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
        Lab3D.currentSceneName = "phy_zenvano_066";//场景名
        Lab3D.currentSceneTitleName = "zenvano_066_name";//场景名，用于简略介绍面板显示
        Lab3D.currentSceneNotesName = "phy_zenvano_066_N";//场景的notes的游戏物体名
        Lab3D.titleNamePY = "zenvano_066_pypm";//场景名，用于简略介绍面板显示

        BuZhouYi();

        isShowLine = false;
        // Every entry starts at the -10000 marker, so goodData stays 0 until the table holds real
        // values.
        data = new int[5];
        for (int i = 0; i < data.Length; ++i)
        {
            data[i] = -10000;
        }
        goodData = 0;
        zhengMian = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // While IsChange is on, the blocking overlays are shown and children 5 to 12 of their
        // parent (eight objects) are hidden. The else branch reverses each of these steps.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; ++i)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // The toss canvas is forced into world space every frame in VR, using the object named
        // "Camera" if one exists. Its scale and position are fixed values here.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Camera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Camera").GetComponent<Camera>();
            }
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1);
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            // Only one raycaster is enabled at a time, chosen by IsChange.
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

        // A body counts as landed when it is below 0.001 with gravity on, which only happens after
        // Throw. It is stopped, its collider is re-enabled, and it is set to exactly 0.001, the
        // height Throw checks before allowing another toss.
        if (yingBi1.position.y < 0.001f && yingBi1.GetComponent<Rigidbody>().useGravity)
        {
            yingBi1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi1.GetComponent<Rigidbody>().useGravity = false;
            yingBi1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi1.GetComponent<BoxCollider>().enabled = true;
            yingBi1.position = new Vector3(yingBi1.position.x, 0.001f, yingBi1.position.z);
            // The resting face is picked with even odds by Random.Range, not by how the body
            // tumbled. Angles (0,0,0) count towards zhengMian; (180,180,0) does not.
            if (Random.Range(0f, 1f) < 0.5f)
            {
                yingBi1.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi1.localEulerAngles = new Vector3(180, 180, 0);
            }
            targetRot1 = yingBi1.rotation;
        }

        // Same landing steps as for yingBi1, storing the result in targetRot2.
        if (yingBi2.position.y < 0.001f && yingBi2.GetComponent<Rigidbody>().useGravity)
        {
            yingBi2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi2.GetComponent<Rigidbody>().useGravity = false;
            yingBi2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi2.GetComponent<BoxCollider>().enabled = true;
            yingBi2.position = new Vector3(yingBi2.position.x, 0.001f, yingBi1.position.z);
            if (Random.Range(0f, 1f) < 0.5f)
            {
                yingBi2.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi2.localEulerAngles = new Vector3(180, 180, 0);
            }
            targetRot2 = yingBi2.rotation;
        }

        if (yingBi3.position.y < 0.001f && yingBi3.GetComponent<Rigidbody>().useGravity)
        {
            yingBi3.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi3.GetComponent<Rigidbody>().useGravity = false;
            yingBi3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi3.GetComponent<BoxCollider>().enabled = true;
            yingBi3.position = new Vector3(yingBi3.position.x, 0.001f, yingBi1.position.z);
            if (Random.Range(0f, 1f) < 0.5f)
            {
                yingBi3.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi3.localEulerAngles = new Vector3(180, 180, 0);
            }
            targetRot3 = yingBi3.rotation;
        }

        if (yingBi4.position.y < 0.001f && yingBi4.GetComponent<Rigidbody>().useGravity)
        {
            yingBi4.GetComponent<Rigidbody>().velocity = Vector3.zero;
            yingBi4.GetComponent<Rigidbody>().useGravity = false;
            yingBi4.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            yingBi4.GetComponent<BoxCollider>().enabled = true;
            yingBi4.position = new Vector3(yingBi4.position.x, 0.001f, yingBi1.position.z);
            if (Random.Range(0f, 1f) < 0.5f)
            {
                yingBi4.localEulerAngles = new Vector3(0, 0, 0);
                zhengMian++;
            }
            else
            {
                yingBi4.localEulerAngles = new Vector3(180, 180, 0);
            }
            targetRot4 = yingBi4.rotation;
        }

        // The count is written only when all four are down. While any body is still in the air,
        // the text keeps the previous value.
        if (yingBi4.position.y <= 0.001f && yingBi3.position.y <= 0.001f && yingBi2.position.y <= 0.001f && yingBi1.position.y <= 0.001f)
        {
            tiShiText.text = string.Format("{0}", zhengMian);
        }

        // Cells 1 to N fill data[0] to data[N-1]. For example, cell 3 reading "7" sets data[2] to
        // 7 and calls UpdateData. Unchanged, empty, negative or non-numeric text calls nothing.
        // Text starting with "Prefix" resets the entry and calls UpdateData every frame it stays.
        for (int r = 1; r < Line3.childCount; ++r)
        {
            string cellText = Line3.GetChild(r).GetChild(0).GetComponent<InputField>().text;
            int value;
            if (cellText != string.Empty)
            {
                if (cellText.StartsWith("Prefix"))
                {
                    data[r - 1] = -10000;
                    UpdateData();
                }
                else if (int.TryParse(cellText, out value) && value >= 0 && data[r - 1] != value)
                {
                    data[r - 1] = value;
                    UpdateData();
                }
            }
        }

        // Called every frame, but it only rewrites positions when the checked child has drifted
        // off z = 0.
        SetZZero();

        // Leaving IsChange retags all four as "Biao" once, since the yingBi1 tag acts as the
        // guard. It notifies Lab3D after retagging, then snaps the bodies to the rest pose. The
        // return skips all easing below.
        if (!CameraMain_S.IsChange)
        {
            if (yingBi1.tag == "Tou")
            {
                yingBi1.tag = "Biao";
                yingBi2.tag = "Biao";
                yingBi3.tag = "Biao";
                yingBi4.tag = "Biao";
                Lab3D.UpdatePlayerAndPlayerControl();
                yingBi1.position = targetPos1;
                yingBi2.position = targetPos2;
                yingBi3.position = targetPos3;
                yingBi4.position = targetPos4;
                yingBi1.rotation = targetRot1;
                yingBi2.rotation = targetRot2;
                yingBi3.rotation = targetRot3;
                yingBi4.rotation = targetRot4;
            }
            return;
        }

        // Entering IsChange retags once, and Lab3D is notified after the tags change.
        if (yingBi1.tag == "Biao")
        {
            yingBi1.tag = "Tou";
            yingBi2.tag = "Tou";
            yingBi3.tag = "Tou";
            yingBi4.tag = "Tou";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // Lerp with moveSpeed * deltaTime covers a fixed fraction of the remaining gap each frame,
        // about 3.3% at moveSpeed 2 and 60 fps. The gap therefore shrinks geometrically and needs
        // the 0.001 snap below to finish. Bodies on layer 8 are left where they are.
        if (isSelectLookMove)
        {
            if (yingBi1.gameObject.layer != 8)
            {
                yingBi1.position = Vector3.Lerp(yingBi1.position, targetPos1, moveSpeed * Time.deltaTime);
                yingBi1.rotation = Quaternion.Lerp(yingBi1.rotation, targetRot1, moveSpeed * Time.deltaTime);
            }
            if (yingBi2.gameObject.layer != 8)
            {
                yingBi2.position = Vector3.Lerp(yingBi2.position, targetPos2, moveSpeed * Time.deltaTime);
                yingBi2.rotation = Quaternion.Lerp(yingBi2.rotation, targetRot2, moveSpeed * Time.deltaTime);
            }
            if (yingBi3.gameObject.layer != 8)
            {
                yingBi3.position = Vector3.Lerp(yingBi3.position, targetPos3, moveSpeed * Time.deltaTime);
                yingBi3.rotation = Quaternion.Lerp(yingBi3.rotation, targetRot3, moveSpeed * Time.deltaTime);
            }
            if (yingBi4.gameObject.layer != 8)
            {
                yingBi4.position = Vector3.Lerp(yingBi4.position, targetPos4, moveSpeed * Time.deltaTime);
                yingBi4.rotation = Quaternion.Lerp(yingBi4.rotation, targetRot4, moveSpeed * Time.deltaTime);
            }

            Vector3 angl1 = yingBi1.position - targetPos1;
            Vector3 angl2 = yingBi2.position - targetPos2;
            Vector3 angl3 = yingBi3.position - targetPos3;
            Vector3 angl4 = yingBi4.position - targetPos4;

            // All four must be close before the flag clears. A body held on layer 8 away from its
            // rest position keeps the easing running.
            if (angl1.magnitude < 0.001f && angl2.magnitude < 0.001f && angl3.magnitude < 0.001f && angl4.magnitude < 0.001f)
            {
                yingBi1.position = targetPos1;
                yingBi2.position = targetPos2;
                yingBi3.position = targetPos3;
                yingBi4.position = targetPos4;
                yingBi1.rotation = targetRot1;
                yingBi2.rotation = targetRot2;
                yingBi3.rotation = targetRot3;
                yingBi4.rotation = targetRot4;
                isSelectLookMove = false;
            }
        }

        // Easing is re-armed whenever any body is on layer 8 while mouseState is 1.
        if (yingBi1.gameObject.layer == 8 || yingBi2.gameObject.layer == 8 || yingBi3.gameObject.layer == 8 || yingBi4.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
    }

    public void Throw()
    {
        // Returns without change unless every body rests at exactly y = 0.001, the height the
        // landing step in Update sets. A body in flight or moved elsewhere blocks the toss.
        Vector3 a = yingBi1.position;
        if (a.y != 0.001f)
        {
            return;
        }
        Vector3 b = yingBi2.position;
        if (b.y != 0.001f)
        {
            return;
        }
        Vector3 c = yingBi3.position;
        if (c.y != 0.001f)
        {
            return;
        }
        Vector3 f = yingBi4.position;
        if (f.y != 0.001f)
        {
            return;
        }

        // Reset before launch, so the landing steps count only this toss.
        zhengMian = 0;

        // Upward speed is between 2 and 4.
        yingBi1.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * Random.Range(0f, 2f), 0);
        yingBi2.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * Random.Range(0f, 2f), 0);
        yingBi3.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * Random.Range(0f, 2f), 0);
        yingBi4.GetComponent<Rigidbody>().velocity = new Vector3(0, 2 + 1 * Random.Range(0f, 2f), 0);

        yingBi1.GetComponent<Rigidbody>().useGravity = true;
        yingBi2.GetComponent<Rigidbody>().useGravity = true;
        yingBi3.GetComponent<Rigidbody>().useGravity = true;
        yingBi4.GetComponent<Rigidbody>().useGravity = true;

        // The spin set below reaches 3 + 10 × 10 = 103, so the cap is raised; Unity's default
        // limit would clamp it far lower.
        yingBi1.GetComponent<Rigidbody>().maxAngularVelocity = 1000;
        yingBi2.GetComponent<Rigidbody>().maxAngularVelocity = 1000;
        yingBi3.GetComponent<Rigidbody>().maxAngularVelocity = 1000;
        yingBi4.GetComponent<Rigidbody>().maxAngularVelocity = 1000;

        yingBi1.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3 + 10 * Random.Range(0f, 10f));
        yingBi2.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3 + 10 * Random.Range(0f, 10f));
        yingBi3.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3 + 10 * Random.Range(0f, 10f));
        yingBi4.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 3 + 10 * Random.Range(0f, 10f));

        // Colliders are off while in flight. The fall is then ended only by the height check in
        // Update, which turns them back on.
        yingBi1.GetComponent<BoxCollider>().enabled = false;
        yingBi2.GetComponent<BoxCollider>().enabled = false;
        yingBi3.GetComponent<BoxCollider>().enabled = false;
        yingBi4.GetComponent<BoxCollider>().enabled = false;
    }
    public void OnClickDrawLine()
    {
        // data holds five entries, so a redraw needs all five to be non-negative. Anything less
        // shows the warning message instead.
        if (goodData <= 4)
        {
            

            LessGoodData();
        }
        else
        {
            isShowLine = true;
            phy_zenvano_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }

    #region VR
    /// <summary>
    /// 数据绘制
    /// </summary>
    public void UpdateData()
    {
        // Counts entries >= 0, the same test OnClickDrawLine relies on.
        goodData = 0;
        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i] >= 0)
            {
                goodData++;
            }
        }

        for (int i = 0; i < data.Length; ++i)
        {
            // The scale doubles until each value fits within three times it. For example, with
            // fScaleY 5 and a value of 40: 15 becomes 10, 30 becomes 20, and 40 is no longer above
            // 60, so the scale stops at 20.
            while (data[i] > phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY * 3)
            {
                phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY *= 2;
            }
        }

        // Example: values 1, 2, 3, 4, 5 with fScaleY 20 are all under 40, so the scale drops to
        // 10. The rescan then covers indices 1 to 4 only, so belowCount cannot reach 5 again and
        // one call halves the scale at most once.
        int belowCount = 0;
        for (int i = 0; i < data.Length; ++i)
        {
            // This counts how many values sit below twice the scale. When all five do, the scale
            // halves and the scan restarts, but it never halves at or below 5. Setting i to 0
            // means the rescan starts again at index 1 after ++i, while belowCount has been reset
            // to count afresh.
            if (data[i] < phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY * 2)
            {
                belowCount++;
                if (belowCount == 5)
                {
                    if (phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY > 5)
                    {
                        phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.fScaleY /= 2;
                    }
                    belowCount = 0;
                    i = 0;
                }
            }
        }

        // Point i gets x = i and y = data[i]. Entries still holding -10000 are passed along
        // unchanged.
        for (int i = 0; i < 5; ++i)
        {
            phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = i;
            phy_zenvano_066_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = data[i];
        }
        phy_zenvano_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();
    }
    #endregion


}
#region 表格
/// <summary>
/// 表格
/// </summary>
public partial class phy_zenvano_066
{
    /// <summary>
    /// 表格
    /// </summary>
    public void BiaoClearAll()
    {
        for (int i = 0; i < Line3.childCount; ++i)
        {
            // Writes "0" to every cell, including the total. The next Update parses these zeros,
            // so all five data entries become 0 rather than the -10000 marker.
            Line3.GetChild(i).GetChild(0).GetComponent<InputField>().text = "0";
        }
        isShowLine = false;
        // The curve data is reset before the refresh, so the redraw shows the cleared state.
        phy_zenvano_066_DataSetting.instance.ResetData();
        phy_zenvano_066_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        // The tallies are zeroed as well, so the next Add starts again from 1.
        totalNum = 0;
        zeroNum = 0;
        oneNum = 0;
        twoNum = 0;
        threeNum = 0;
        fourNum = 0;
    }

    /// <summary>
    /// 设置Z轴为0
    /// </summary>
    public void SetZZero()
    {
        // Only the last child under panelBody's first child is checked as the indicator. Both
        // panelBody children 0 and 1 must exist for the loops below.
        Vector3 test = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition;
        if (test.z != 0)
        {
            // Flattens z on panelBody's children and on the children of its first two children. x
            // and y are kept.
            for (int i = 0; i < panelBody.childCount; ++i)
            {
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
            }
            for (int i = 0; i < panelBody.GetChild(0).childCount; ++i)
            {
                panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
            }
            for (int j = 0; j < panelBody.GetChild(1).childCount; ++j)
            {
                panelBody.GetChild(1).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(j).transform.localPosition.x, panelBody.GetChild(1).GetChild(j).transform.localPosition.y, 0);
            }
        }
    }
}
#endregion
#region 提示
/// <summary>
/// 提示
/// </summary>
public partial class phy_zenvano_066
{
    public void BuZhouYi()
    {
        // Both texts come from languagesDic by key and are passed to TiShiCtrl as a step message.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bzy"], Lab3D.languagesDic["bzyTs"]);
    }

    /// <summary>
    /// 数据少于五组
    /// </summary>
    public void LessGoodData()
    {
        // Shown when fewer than five table entries are valid; the value 3f is passed along with
        // the text.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Lessthan5"], 3f);
    }
}
#endregion


/// 表格
public partial class phy_zenvano_066
{
    /// <summary>
    /// One press raises the total (cell 0) and the zero tally (cell 1), which Update then reads
    /// into data[0].
    /// </summary>
    public void ZeroNumAdd()
    {
        TotalChange(1);
        ZeroChange(1);
    }

    public void ZeroNumMinus()
    {
        // A zero tally returns before the total is touched, so the total never drops for a tally
        // that is already empty.
        if (zeroNum == 0)
        {
            return;
        }
        TotalChange(-1);
        ZeroChange(-1);
    }
    public void OneNumAdd()
    {
        TotalChange(1);
        OneChange(1);
    }
    public void OneNumMinus()
    {
        if (oneNum == 0)
        {
            return;
        }
        TotalChange(-1);
        OneChange(-1);
    }
    public void TwoNumAdd()
    {
        TotalChange(1);
        TwoChange(1);
    }
    public void TwoNumMinus()
    {
        if (twoNum == 0)
        {
            return;
        }
        TotalChange(-1);
        TwoChange(-1);
    }
    public void ThreeNumAdd()
    {
        TotalChange(1);
        ThreeChange(1);
    }
    public void ThreeNumMinus()
    {
        if (threeNum == 0)
        {
            return;
        }
        TotalChange(-1);
        ThreeChange(-1);
    }
    public void FourNumAdd()
    {
        TotalChange(1);
        FourChange(1);
    }
    public void FourNumMinus()
    {
        if (fourNum == 0)
        {
            return;
        }
        TotalChange(-1);
        FourChange(-1);
    }
    /// <summary>
    /// A negative step at zero is ignored and the cell is left as it is. Any other step is added,
    /// and the new value is written to cell 0.
    /// </summary>
    public void TotalChange(int i)
    {
        if (totalNum == 0)
        {
            if (i >= 0)
            {
                totalNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            totalNum += i;
        }
        // Cell 0 is not read by the parsing loop in Update, which starts at cell 1, so the total
        // never enters data.
        Line3.GetChild(0).GetChild(0).GetComponent<InputField>().text = totalNum.ToString();
    }

    /// <summary>
    /// Same zero-floor rule as TotalChange, for cell 1 and data[0].
    /// </summary>
    public void ZeroChange(int i)
    {
        if (zeroNum == 0)
        {
            if (i >= 0)
            {
                zeroNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            zeroNum += i;
        }
        Line3.GetChild(1).GetChild(0).GetComponent<InputField>().text = zeroNum.ToString();
    }

    /// <summary>
    /// Same rule for cell 2 and data[1].
    /// </summary>
    public void OneChange(int i)
    {
        if (oneNum == 0)
        {
            if (i >= 0)
            {
                oneNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            oneNum += i;
        }
        Line3.GetChild(2).GetChild(0).GetComponent<InputField>().text = oneNum.ToString();
    }

    /// <summary>
    /// Same rule for cell 3 and data[2].
    /// </summary>
    public void TwoChange(int i)
    {
        if (twoNum == 0)
        {
            if (i >= 0)
            {
                twoNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            twoNum += i;
        }
        Line3.GetChild(3).GetChild(0).GetComponent<InputField>().text = twoNum.ToString();
    }

    /// <summary>
    /// Same rule for cell 4 and data[3].
    /// </summary>
    public void ThreeChange(int i)
    {
        if (threeNum == 0)
        {
            if (i >= 0)
            {
                threeNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            threeNum += i;
        }
        Line3.GetChild(4).GetChild(0).GetComponent<InputField>().text = threeNum.ToString();
    }

    /// <summary>
    /// Same rule for cell 5 and data[4].
    /// </summary>
    public void FourChange(int i)
    {
        if (fourNum == 0)
        {
            if (i >= 0)
            {
                fourNum += i;
            }
            else
            {
                return;
            }
        }
        else
        {
            fourNum += i;
        }
        Line3.GetChild(5).GetChild(0).GetComponent<InputField>().text = fourNum.ToString();
    }


    private void RestartScene()
    {
        // Reloads by scene name, so this string must match the scene's name as listed in the build
        // settings.
        SceneManager.LoadScene("phy_zenvano_066");
    }

    public void OnApplicationQuit()
    {
    }

}
