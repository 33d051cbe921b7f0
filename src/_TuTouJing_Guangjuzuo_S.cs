/*
 * Simulates a lens imaging bench. Awake finds the UI labels, hides the close-up cameras and
 * registers the bench and six parts with Lab3D's drag limits. Each Update measures the
 * ZhuTai-to-TuTouJin and TuTouJin-to-GuangPing distances. Those distances decide which flame image
 * is shown, its size and opacity, and the label text, after a ray from Xin has first set HuoMiao's
 * visibility. Finally, the part on a given layer gets its close-up camera, and the BiaoChi label
 * follows that part on screen.
 */
using UnityEngine;
using UnityEngine.UI;



public class _TuTouJing_Guangjuzuo_S : MonoBehaviour
{
    public GameObject ZhuTai, LaZhu, Xin, TuTouJin, FanDaJing, GuangPing, Ping, HuoMiao, XuHuoMiao, TuTouJin_Cam, ZhuTai_Cam, GuangPing_Cam, Fire_top, Fire_end;
    public Material HuoMiaoShade;
    public RenderTexture HuoMiaoTexture, XuHuoMiaoTxt;
    public Material HuoMiaoMat;
    private GameObject TuTouJin_UI;
    private Text WuJu, XiangJu, Xiang, XiangZhengDao;
    private GameObject BiaoChi;
    public Camera TextureCam;
    /// <summary>
    /// F is the focal length in hundredths of a world unit. P and P_ hold the two measured
    /// distances in world units, each plus 0.001, which keeps P above zero for the P_/P ratios
    /// below.
    /// </summary>
    private float F = 12, P, P_;
    private bool Texture = false;
    private Ray Xin_ray, GL_top_ray, GL_end_ray;
    private RaycastHit Xin_hit;

    void Awake()
    {

        Lab3D.TranslateControl obj;

        // Fills the UI references that Update relies on. Find returns null if no active object has
        // the name, and the following lines would then throw.
        TuTouJin_UI = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31870));

        TuTouJin_UI.transform.localPosition = new Vector3(-114.1f, 32.9f, 0);

        BiaoChi = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31898));

        WuJu = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31930)).GetComponent<Text>();

        XiangJu = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31950)).GetComponent<Text>();

        Xiang = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31976)).GetComponent<Text>();

        XiangZhengDao = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31998)).GetComponent<Text>();

        BiaoChi.SetActive(false);

        ZhuTai_Cam.SetActive(false);

        TuTouJin_Cam.SetActive(false);

        GuangPing_Cam.SetActive(false);
        HuoMiao.SetActive(false);
        // Appends the shared Lab3D.ObjNameNO counter and then increments it, so each instance gets
        // a distinct name.
        name = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32036) + (Lab3D.ObjNameNO++));


        // This first entry moves the whole bench without bound checks.
        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.gameObject = base.gameObject;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(0, 0, 0);
        obj.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(obj);



        // ZhuTai, GuangPing and TuTouJin share an x range of -2.743 to 2.747 with a fixed y, so
        // they slide along one rail at slightly different heights.
        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(-2.743f, 1.174f, 0);
        obj.max = new Vector3(2.747f, 1.174f, 0);
        obj.gameObject = ZhuTai;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(0, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);



        // LaZhu may move only in z, between 0.01 and 0.86.
        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(0, 0, 0.01f);
        obj.max = new Vector3(0, 0, 0.86f);
        obj.gameObject = LaZhu;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(0, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);



        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(-2.743f, 1.18f, 0);
        obj.max = new Vector3(2.747f, 1.18f, 0);
        obj.gameObject = GuangPing;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(0, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);



        // Ping and FanDaJing move only in y and are registered with a 90 degree x rotation.
        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(0, 0, 0);
        obj.max = new Vector3(0, 0.68f, 0);
        obj.gameObject = Ping;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(90, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);



        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(-2.743f, 1.1837f, 0);
        obj.max = new Vector3(2.747f, 1.1837f, 0);
        obj.gameObject = TuTouJin;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(0, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);



        obj = new Lab3D.TranslateControl();
        obj.type = 1;
        obj.min = new Vector3(0, 0, 0);
        obj.max = new Vector3(0, 0.9f, 0);
        obj.gameObject = FanDaJing;
        obj.position = Vector3.zero;
        obj.rotate = new Vector3(90, 0, 0);
        obj.isCheckMinMax = true;
        Lab3D.tranCtrls.Add(obj);
    }

    void Start()
    {

        // Points the flame material at the real-image texture. Update later switches TextureCam
        // between this texture and XuHuoMiaoTxt.
        HuoMiaoMat.mainTexture = HuoMiaoTexture;
    }

    void Update()
    {

        // Casts along Xin's negative x axis. HuoMiao is shown only when the first collider hit has
        // the looked-up name, but the bands below may overwrite this in the same frame.
        Xin_ray = new Ray(Xin.transform.position, -Xin.transform.right);

        if (Physics.Raycast(Xin_ray, out Xin_hit))
        {
            if (Xin_hit.collider.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32082))
            {
                HuoMiao.SetActive(true);
            }
            else
            {
                HuoMiao.SetActive(false);
            }
        }
        else
        {
            HuoMiao.SetActive(false);
        }

        P = Vector3.Distance(ZhuTai.transform.position, TuTouJin.transform.position) + 0.001f;

        P_ = Vector3.Distance(TuTouJin.transform.position, GuangPing.transform.position) + 0.001f;

        // Converts to hundredths for display, and the object distance gets an extra 0.1. A raw
        // distance of 0.2 shows as 20.2 in WuJu and 20.1 in XiangJu.
        float Pi = P * 100 + 0.1f, Pi_ = P_ * 100;

        WuJu.text = Pi.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23256));

        XiangJu.text = Pi_.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23256));

        // Bands are tested in order on P in hundredths of a world unit against F; the first match
        // wins. F is 12, so 2F matches the 0.24 world units the sharpness C below is centred on.
        if (P * 100 > 2 * F)
        {

            HuoMiao.SetActive(true);

            XuHuoMiao.SetActive(false);
            Xiang.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32104);
            XiangZhengDao.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32112);

            TextureCam.targetTexture = HuoMiaoTexture;

            // Image size is P_/P times 0.12, so P=0.3 and P_=0.2 give 0.08.
            HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);

            // C is zero when P+P_ equals 0.48 and grows as the sum moves away from that. For P=0.3
            // and P_=0.2, C is -0.02, so the shade alpha is 0.4.
            float C = (0.24f - P_) - (P - 0.24f);
            print(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32118) + C);

            HuoMiaoShade.color = new Color(1, 1, 1, Mathf.Abs(C * 20));
        }

        else if (P * 100 >= 2 * F - 0.1f && P * 100 <= 2 * F + 0.1f)
        {

            // Reached only for 23.9 to 24 hundredths, because larger values take the first band.
            // Only the labels change, so HuoMiao keeps the state left by the ray test.
            Xiang.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32128);
            XiangZhengDao.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32112);
        }

        else if (P * 100 > F + 0.2f)
        {

            // Covers values above 12.2 up to just under 23.9. It scales the same way as the first
            // band but leaves the shade colour at its last alpha.
            HuoMiao.SetActive(true);

            XuHuoMiao.SetActive(false);
            Xiang.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32136);
            XiangZhengDao.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32112);

            TextureCam.targetTexture = HuoMiaoTexture;

            HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);
        }

        else if (P * 100 >= F && P * 100 <= F + 0.1f)
        {

            // At 12 to 12.1 both images are hidden and the labels cleared. Values between 12.1 and
            // 12.2 match no band, so objects and labels keep whatever earlier steps set.
            HuoMiao.SetActive(false);

            XuHuoMiao.SetActive(false);
            Xiang.text = string.Empty;
            XiangZhengDao.text = string.Empty;
        }

        else if (P * 100 < F)
        {

            // Below F the virtual image is rendered into XuHuoMiaoTxt instead.
            TextureCam.targetTexture = XuHuoMiaoTxt;

            HuoMiao.SetActive(false);

            XuHuoMiao.SetActive(true);
            Xiang.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32136);
            XiangZhengDao.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32144);

            // Places and sizes the virtual image from P alone: P=0.1 puts it at x=-0.85 with scale
            // 0.25.
            float xxx = -0.45f - 4 * P;

            XuHuoMiao.transform.position = new Vector3(xxx, 0.38f, 0);

            XuHuoMiao.transform.localScale = new Vector3((P / 0.4f), (P / 0.4f), (P / 0.4f));
        }

        // Only the first of ZhuTai, TuTouJin and GuangPing found on the looked-up layer gets its
        // close-up camera, and the other two cameras are turned off.
        if (ZhuTai.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
        {

            ZhuTai_Cam.SetActive(true);

            TuTouJin_Cam.SetActive(false);

            GuangPing_Cam.SetActive(false);

            BiaoChi.SetActive(true);

            Vector3 drawingTraj = Camera.main.WorldToScreenPoint(ZhuTai.transform.position);

            // BiaoChi is placed 100 pixels to the right of the part's screen point, so it tracks
            // the part as the main camera moves.
            BiaoChi.transform.position = new Vector2(drawingTraj.x + 100, drawingTraj.y);
        }

        else if (TuTouJin.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
        {

            ZhuTai_Cam.SetActive(false);

            TuTouJin_Cam.SetActive(true);

            GuangPing_Cam.SetActive(false);

            BiaoChi.SetActive(true);

            Vector3 DrawingTraj_1 = Camera.main.WorldToScreenPoint(TuTouJin.transform.position);

            BiaoChi.transform.position = new Vector2(DrawingTraj_1.x + 100, DrawingTraj_1.y);
        }

        else if (GuangPing.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(306)))
        {

            ZhuTai_Cam.SetActive(false);

            TuTouJin_Cam.SetActive(false);

            GuangPing_Cam.SetActive(true);

            BiaoChi.SetActive(true);

            Vector3 DrawingTraj_2 = Camera.main.WorldToScreenPoint(GuangPing.transform.position);

            BiaoChi.transform.position = new Vector2(DrawingTraj_2.x + 100, DrawingTraj_2.y);
        }
        else
        {

            // When none of the three parts is on that layer, all three close-up cameras and
            // BiaoChi are hidden.
            ZhuTai_Cam.SetActive(false);

            TuTouJin_Cam.SetActive(false);

            GuangPing_Cam.SetActive(false);

            BiaoChi.SetActive(false);
        }



    }

}
