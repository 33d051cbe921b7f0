/*
 * Sets up the scene's camera, titles and first step message, then each frame lets the user aim the
 * JiGuangBi object and switch it through JgbCylinder, driven by Lab3D.mouseState. While SphereLook
 * is on layer 8, JiGuangBi turns toward it, with its z angle kept out of the range from 90 to 180
 * and not below ClimtAngleZ. On the first frame with mouseState 0 after a frame with 1, the
 * TCControler minimum and ClimtAngleZ are recomputed from the current pose, so that a 0.15 arm
 * pivoting above height 0.0145 stays above that height, and SphereLook returns to SpherePos.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_zenvano_089 : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;
    private Transform SpherePos;
    private Transform SphereLook;
    private GameObject JiGuangBi;
    private TCControler JiGuangBiTC;
    public float ClimtAngleZ;
    public GameObject huxinjiantou;
    public GameObject Sphere;
    public GameObject BoLiGuan;
    public GameObject BtnRotato;
    public bool JgbIsOpen;
    public GameObject JgbCylinder;
    private bool IsFirstFrameDown = false;
    private bool IsFirstFrameUp = false;
    private bool IsFirstFrameOpen = false;
    private bool isFirstUpdate = false;

    public Material matZhuoMian;
    public Material matDiMian;
    public Material matZhuoKuang;
    public Material matChouTiMian;
    public Material matChouTiMian_Side;
    public Material matChouTiKuang;
    public Material matChouTiKuang_Side;
    public Material matQiang;
    public Material matHeiBan;

    public BoxCollider zhuoZiBoxCol;
    public Text restartText;
    public Text vrrestartText;
    public Text xuanZhuanBtnTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["phy_Reconfirm"];
        vrrestartText.text = Lab3D.languagesDic["phy_Reconfirm"];
        xuanZhuanBtnTx.text = Lab3D.languagesDic["Es_ctl_04"];
    }

    void Start()
    {
        ChangeLanguage();
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.18f, 0.4f, -0.7f);
        BtnRotato.SetActive(true);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.18f, 0.32f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0x50 / 255f, 0x50 / 255f, 0x50 / 255f, 255 / 255f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_zenvano_089";
        Lab3D.currentSceneTitleName = "phy_virtual_Simu39";
        Lab3D.currentSceneNotesName = "phy_Tips39";
        Lab3D.titleNamePY = "phypy_Tips39";

        JiGuangBi = GameObject.Find("SceneMode"); 
        JiGuangBiTC = JiGuangBi.GetComponent<TCControler>();
        SpherePos = JiGuangBi.transform.Find("SpherePos");

        SphereLook = GameObject.Find("Sphere").transform;
        BoLiGuan = GameObject.Find("BoLiGuan_1");
        Sphere = GameObject.Find("SceneMode").transform.Find("Sphere").gameObject;
        huxinjiantou = GameObject.Find("SceneMode").transform.Find("huxinjiantou").gameObject;

        BuZhouYi();

        // This is the lowest allowed z angle: with a pivot height of 0.0895, (0.0895 - 0.0145) /
        // 0.15 = 0.5, Asin gives 30 degrees, so the limit is 330.
        ClimtAngleZ = 360 - Mathf.Asin((JiGuangBi.transform.position.y - 0.0145f) / 0.15f) * Mathf.Rad2Deg;

        JgbCylinder = GameObject.Find("SceneMode").transform.Find("JgbCylinder").gameObject;
        isFirstUpdate = true;
    }
    void Update()
    {
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }

        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
        }

        // Runs once per release, because IsFirstFrameUp is set on frames with mouseState 1 and
        // cleared here.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;

            Vector3 A = JiGuangBi.transform.localEulerAngles;
            if (A.z < 180)
            {
                JiGuangBiTC.min = new Vector3(0.015f, 0.0145f, 0);
            }
            else
            {
                // When the arm is tilted downward, the minimum pivot height rises with the tilt:
                // at z 330, sin 30 = 0.5 gives 0.0145 + 0.075 = 0.0895, which keeps the arm end at
                // 0.0145.
                JiGuangBiTC.min = new Vector3(0.015f, 0.0145f + 0.15f * Mathf.Sin((360 - JiGuangBi.transform.localEulerAngles.z) * Mathf.Deg2Rad), 0);
            }
            JiGuangBiTC.Refresh();

            Vector3 B = JiGuangBi.transform.position;
            // Asin needs a ratio below 1, so when the pivot is 0.15 or more above 0.0145 the limit
            // falls back to 270, pointing straight down.
            if (B.y - 0.0145f < 0.15f)
            {
                ClimtAngleZ = 360 - Mathf.Asin((JiGuangBi.transform.position.y - 0.0145f) / 0.15f) * Mathf.Rad2Deg;
            }
            else
            {
                ClimtAngleZ = 270;
            }

            SphereLook.position = SpherePos.position;
        }

        if (SphereLook.gameObject.layer == 8)
        {
            // Points JiGuangBi's local x axis from itself toward the dragged SphereLook.
            JiGuangBi.transform.right = SphereLook.position - JiGuangBi.transform.position;

            //限制角度
            Vector3 C = JiGuangBi.transform.localEulerAngles;
            // Angles from 90 up to 180 snap to 90, and angles between 180 and ClimtAngleZ snap to
            // ClimtAngleZ.
            if (C.z >= 90 && C.z < 180)
            {
                JiGuangBi.transform.localEulerAngles = new Vector3(0, 0, 90);
            }

            Vector3 D = JiGuangBi.transform.localEulerAngles;
            if (D.z > 180 && D.z <= ClimtAngleZ)
            {
                JiGuangBi.transform.localEulerAngles = new Vector3(0, 0, ClimtAngleZ);
            }

            if (huxinjiantou.activeSelf == true)
            {
                huxinjiantou.SetActive(false);
            }
        }

        // Resetting the layer and ShowLine.UseObj ends any drag or click, and IsFirstFrameOpen is
        // re-armed here so that each press toggles JgbCylinder at most once.
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
            IsFirstFrameOpen = true;
            SphereLook.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
        else if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;

            if (JgbCylinder.layer == 8)
            {
                if (IsFirstFrameOpen)
                {
                    JgbCtrl();
                }
                JgbCylinder.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }

    public void JgbCtrl()
    {
        // Clearing IsFirstFrameOpen stops the later frames of the same press from toggling again.
        IsFirstFrameOpen = false;
        // When closed, the cylinder is taller and dark red; when open, it is flatter and bright
        // red; both cases tell Instance089's _LineCtrl about the change.
        if (JgbIsOpen)
        {
            JgbIsOpen = false;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(123 / 255f, 0 / 255f, 0 / 255f);
            Instance089.instance._LineCtrl.JgbCtrl();
        }
        else
        {
            JgbIsOpen = true;
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(1f, 0, 0);
            Instance089.instance._LineCtrl.JgbCtrl();

            // The first switch-on also shows the second step message, marks BuZhou_Two and shows
            // huxinjiantou, which is hidden again once SphereLook is dragged.
            if (Instance089.instance.BuZhou_Two == false)
            {
                BuZhouEr();
                Instance089.instance.BuZhou_Two = true;
                Instance089.instance._phy_zenvano_089.huxinjiantou.SetActive(true);
            }
        }
    }
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Ma_BZ_Title"], Lab3D.languagesDic["Ma_BZ_Num_11"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Ma_BZ_Title"], Lab3D.languagesDic["Ma_BZ_Num_13"]);
    }
}
