/*
 * Keeps one scene's measurement setup in step with the camera mode and checks whether a reading
 * may be recorded. Awake registers the first instance in the static field, draws a random scale
 * and index that later checks depend on, and finds the scene objects by path. Each frame, Update
 * keeps the RawImage depth at zero, switches CanvasTB between screen raycasting and world-space
 * raycasting in VR, and shows FenBu_SVR only while the VR input manager clone is absent.
 * AllowRecordCondition checks the positions of phygao046's objects against the current Index and
 * shows a hint when a check fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instance046 : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to run Awake is stored; later ones keep running but do not replace
    /// it.
    /// </summary>
    public static Instance046 instance;
    public GameObject YBKC_canshu;
    public GameObject Data_Table_WaiJing;
    public GameObject Data_Table_NeiJing;
    public GameObject Data_Table_ShenDu;
    public int YBKC_YBC_Length;
    /// <summary>
    /// Selects the check in AllowRecordCondition: at most 3, 4 to 6, 7 to 9, and above 9 no
    /// position check at all.
    /// </summary>
    public int Index;
    public Cylinder001Ctrl Cyl001Ctrl;
    public Cylinder002Ctrl Cyl002Ctrl;
    public ReadData readData;
    public ReadData2 readData2;
    public ReadData3 readData3;
    public phy_zenvano_046 phygao046;
    /// <summary>
    /// Set in Awake to a whole number from 2 to 5 and used in the position formulas of
    /// AllowRecordCondition.
    /// </summary>
    public float JSG_Scale;
    public float JSG_PosY;
    /// <summary>
    /// Set in Awake to a whole number from 1 to 4, which fixes the expected minimum checked when
    /// Index is 7 to 9.
    /// </summary>
    public float LiangTongIndex;
    public _FenBu_S FenBu_S;
    public _FenBu_S FenBu_SVR;
    /// <summary>
    /// Each flag is flipped by three of the six toggle handlers, so its value depends on how many
    /// of those three masks are toggled.
    /// </summary>
    public bool MethOne;
    public bool MethTwo;
    public Image MethOneImageMask;
    public Image MethTwoImageMask;
    public Image MethThreeImageMask;
    public Image MethFourImageMask;
    public Image MethFiveImagMask;
    public Image MethSixImagMask;
    RawImage RawImage;
    Canvas CanvasTB;
    GraphicRaycaster CanvasTB_GraphicRaycaster;
    WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    private void Awake()
    {
        if (instance == null)
        {
            instance=this;
        }
        // The integer overload of Random.Range excludes its maximum, so with a scale of 4 the
        // result is JSG_PosY = 0.02.
        JSG_Scale=Random.Range(2,6);
        JSG_PosY=JSG_Scale*0.005f;
        LiangTongIndex=Random.Range(1,5);
        // These lookups need every named object to exist when Awake runs; if one is missing, the
        // lookup throws before the later fields are set.
        FenBu_S=GameObject.Find("Mask/Image_Two").transform.Find("PlaneShow").GetComponent<_FenBu_S>();
        FenBu_SVR= GameObject.Find("FenBu_SVR").transform.Find("PlaneShow").GetComponent<_FenBu_S>();
        RawImage=GameObject.Find("Mask/Image_Two").transform.Find("RawImage").GetComponent<RawImage>();
        CanvasTB=GameObject.Find("CanvasTB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster=CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast=CanvasTB.GetComponent<WorldCanvasRaycast>();
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // Whatever the camera mode, a z that differs from the tested value is reset to 0,
            // keeping x and y.
            Vector3 vec = RawImage.GetComponent<RectTransform>().localPosition;
            if (vec.z != -0.5f)
            {
                RawImage.GetComponent<RectTransform>().localPosition= new Vector3 (RawImage.GetComponent<RectTransform>().localPosition.x, RawImage.GetComponent<RectTransform>().localPosition.y, 0);
            }
        }
        else
        {
            Vector3 vec = RawImage.GetComponent<RectTransform>().localPosition;
            if (vec.z != 0)
            {
                RawImage.GetComponent<RectTransform>().localPosition= new Vector3 (RawImage.GetComponent<RectTransform>().localPosition.x, RawImage.GetComponent<RectTransform>().localPosition.y, 0);
            }
        }

        // While IsChange holds in VR, the canvas is moved into world space at a fixed pose on
        // every frame, and the eye camera is attached when found; otherwise only the raycasters
        // are swapped.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                CanvasTB.renderMode=RenderMode.WorldSpace;
                if (GameObject.Find("VR/[CameraRig]/Camera (eye)") != null)
                {
                    CanvasTB.GetComponent<Canvas>().worldCamera=GameObject.Find("VR/[CameraRig]/Camera (eye)").GetComponent<Camera>();
                }
                CanvasTB.transform.localScale=new Vector3(0.0035f,0.0035f,1);
                CanvasTB.transform.position=new Vector3(0,0.781f,0.584f);
                CanvasTB_GraphicRaycaster.enabled=false;
                CanvasTB_WorldCanvasRaycast.enabled=true;
            }
            else
            {
                CanvasTB_GraphicRaycaster.enabled=true;
                CanvasTB_WorldCanvasRaycast.enabled=false;
            }
        }

        // FenBu_SVR is hidden while an InputManager(Clone) exists under the camera rig and shown
        // again when it is gone.
        if (GameObject.Find("VR/[CameraRig]/InputManager(Clone)") != null)
        {
            if (FenBu_SVR.gameObject.activeSelf)
            {
                FenBu_SVR.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!FenBu_SVR.gameObject.activeSelf)
            {
                FenBu_SVR.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns true only when the piece is clamped and the position checks for the current Index
    /// pass; every failure shows exactly one hint and returns false.
    /// </summary>
    public bool AllowRecordCondition()
    {
        if (!Cyl001Ctrl.IsJinGu)
        {
            phy_zenvano_046.TiShiXianJinGuHouDuShu();
            return false;
        }

        if (Index <= 3)
        {
            Vector3 localpos004 = phygao046.Object002.transform.parent.localPosition;
            // With a JSG_Scale of 4, the parent's local y must be below 0.133 before the limit is
            // taken from the sphere's x offset.
            if (localpos004.y < 0.093f + JSG_Scale * 0.01)
            {
                phygao046.Object002TC.max= new Vector3((phygao046.SphereLeft.transform.position.x-phygao046.JinShuGuan1.transform.position.x)*33-0.0284287f+0.16283756f*(6-JSG_Scale),-0.37f,0);
            }
            else
            {
                phygao046.Object002TC.max= new Vector3(0.956f,-0.37f,0);
            }
            // The limit is refreshed before the comparisons below, so they test against the new
            // max.x.
            phygao046.Object002TC.Refresh();

            if (!Cyl001Ctrl.CheckJinGu() || phygao046.SphereLeft.transform.position.y >= 0.01f)
            {
                phy_zenvano_046.TiShiWaiBiWeiTieJin();
                return false;
            }

            // Approximately needs an almost exact match, so the piece must rest at the clamped
            // limit.
            Vector3 localpos003 = phygao046.Object002.transform.localPosition;
            if (!Mathf.Approximately(localpos003.x, phygao046.Object002TC.max.x))
            {
                phy_zenvano_046.TiShiWaiBiWeiTieJin();
                return false;
            }
        }
        else if (Index <= 6)
        {
            Vector3 localpos002 = phygao046.Object002.transform.localPosition;
            if (!Mathf.Approximately(localpos002.x, phygao046.Object002TC.min.x))
            {
                phy_zenvano_046.TiShiNeiBiWeiTieJin();
                return false;
            }
        }
        else if (Index <= 9)
        {
            Vector3 localpos004 = phygao046.Object002.transform.parent.localPosition;
            // These checks use a fixed tolerance of 0.001 rather than Approximately.
            if (Mathf.Abs(localpos004.y - phygao046.Object002ParentTC.min.y) >= 0.001)
            {
                phy_zenvano_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            Vector3 localpos002 = phygao046.Object002.transform.localPosition;
            if (Mathf.Abs(localpos002.x - phygao046.Object002TC.min.x) >= 0.001)
            {
                phy_zenvano_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            // For example, with a LiangTongIndex of 1 the expected min.x is -6.242 + 1.14 =
            // -5.102.
            if (Mathf.Abs(phygao046.Object002TC.min.x - (-6.242f - 0.57f * (LiangTongIndex - 3))) >= 0.001f)
            {
                phy_zenvano_046.TiShiWeiBuWeiTieJin();
                return false;
            }

            // The parent must sit in a window around LiangTong1 that runs from 0.004 to its left
            // to 0.01 to its right.
            Vector3 SphereLeftparentposition = phygao046.Object002.transform.parent.position;
            if (SphereLeftparentposition.x < phygao046.LiangTong1.transform.position.x - 0.004f)
            {
                phy_zenvano_046.TiShiZhengQueWeiZhi();
                return false;
            }
            else if (SphereLeftparentposition.x > phygao046.LiangTong1.transform.position.x + 0.01f)
            {
                phy_zenvano_046.TiShiZhengQueWeiZhi();
                return false;
            }
        }

        // An Index above 9 reaches this line with only the clamp check done.
        return true;
    }

    /// <summary>
    /// Each handler flips one mask's visibility and one flag, so calling it twice restores both.
    /// </summary>
    public void OnValueChangeOne()
    {
        MethOneImageMask.gameObject.SetActive(!MethOneImageMask.gameObject.activeSelf);
        MethOne=!MethOne;
    }

    public void OnValueChangeTwo()
    {
        MethTwoImageMask.gameObject.SetActive(!MethTwoImageMask.gameObject.activeSelf);
        MethTwo=!MethTwo;
    }
    /// <summary>
    /// This handler flips MethOne, the same flag that handlers One and Five flip.
    /// </summary>
    public void OnValueChangeThree()
    {
        MethThreeImageMask.gameObject.SetActive(!MethThreeImageMask.gameObject.activeSelf);
        MethOne=!MethOne;
    }

    public void OnValueChangeFour()
    {
        MethFourImageMask.gameObject.SetActive(!MethFourImageMask.gameObject.activeSelf);
        MethTwo=!MethTwo;
    }
    public void OnValueChangeFive()
    {
        MethFiveImagMask.gameObject.SetActive(!MethFiveImagMask.gameObject.activeSelf);
        MethOne=!MethOne;
    }

    public void OnValueChangeSix()
    {
        MethSixImagMask.gameObject.SetActive(!MethSixImagMask.gameObject.activeSelf);
        MethTwo=!MethTwo;
    }
}
