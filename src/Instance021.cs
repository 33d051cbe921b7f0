/*
 * Runs the two experiment modes of a spring-and-cart lab scene and the scene state they share.
 * Awake caches sibling components and objects found by path, and fills the paired spring lists.
 * Update then keeps the canvas raycasting, a VR point-cloud object and a set of control panels in
 * step with the camera-mode flag every frame. MethordOne and MethordTwo each reset the cart,
 * weights, springs, tables, plotted points and curve panel, then turn on their own mode's objects,
 * so either one can be called at any time to restart. The other methods draw a distance marker
 * between two transforms, average y/x² over the plotted curve, and put VR-movable objects back at
 * their stored poses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Instance021 : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so other scripts reach this scene state through Instance021.instance; it
    /// is null until an Awake has run.
    /// </summary>
    public  static Instance021 instance;

    /// <summary>
    /// Fetched from the same GameObject in Awake; each stays null if its component is absent, and
    /// later calls through it then fail.
    /// </summary>
    public phy_zenvano_021 _phy_zenvano_021;
    public DataCtrl021 _DataCtrl021;
    public phy_zenvano_021_Data _phy_zenvano_021_Data;
    GameObject Lab_lajitong_ban001;
    public phy_zenvano_DianXueVRMove _DianXueVRMove;

    public bool IsStart;

    /// <summary>
    /// Update turns on exactly one of these two raycasters, chosen by CameraMain_S.IsChange.
    /// </summary>
    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    public GameObject Spring001;
    public GameObject Spring002;
    public GameObject Spring003;
    public GameObject Spring004;
    public GameObject Spring005;
    /// <summary>
    /// Awake appends the five Spring fields in order, so index i here matches index i in
    /// ListSpringMoveObj. The reset loops index both lists by ListSpring.Count, so the second list
    /// must be at least as long. Entries already set in the Inspector stay ahead of the appended
    /// ones.
    /// </summary>
    public List<GameObject> ListSpring;
    public GameObject SpringMoveObj001;
    public GameObject SpringMoveObj002;
    public GameObject SpringMoveObj003;
    public GameObject SpringMoveObj004;
    public GameObject SpringMoveObj005;
    public List<GameObject> ListSpringMoveObj;
    public float goodDataNum;
    public int SpringIndex;
    public List<Transform> ListCiTieEndPos;
    public List<GameObject> ListCiTieInGouMa;

    GameObject Cylinder001, Cylinder003;
    public GameObject Cylineder004;
    public GameObject CiTieParent;
    public bool IsDragCiTie;
    public List<GameObject> ListGouMa;

    public GameObject Left, Middle, X1, t, tt;
    private TextMesh Text3DSmall, Text3DBig;
    public List<float> ListGraphK;
    /// <summary>
    /// Both MethordOne and MethordTwo set this back to 0.
    /// </summary>
    public float RecordCarMass;
    public _FenBu_S FenBu_S;
    public _FenBu_S FenBu_SVR;
    public float RecordLastIndex;
    /// <summary>
    /// Update shows or hides every entry together but reads only element 0 to decide, so the list
    /// must hold at least one item.
    /// </summary>
    public List<GameObject> PanelControl;
    public GameObject text2g;
    /// <summary>
    /// Any path below that does not resolve makes the chained call throw, which stops Awake and
    /// leaves every later field unset.
    /// </summary>
    void Awake()
    {
        instance = this;

        _phy_zenvano_021 = this.GetComponent<phy_zenvano_021>();

        _DataCtrl021 = this.GetComponent<DataCtrl021>();

        _phy_zenvano_021_Data = this.GetComponent<phy_zenvano_021_Data>();
        _DianXueVRMove = this.GetComponent<phy_zenvano_DianXueVRMove>();

        CanvasTB = GameObject.Find("Action-Canvas").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();

        ListSpring.Add(Spring001);
        ListSpring.Add(Spring002);
        ListSpring.Add(Spring003);
        ListSpring.Add(Spring004);
        ListSpring.Add(Spring005);

        ListSpringMoveObj.Add(SpringMoveObj001);
        ListSpringMoveObj.Add(SpringMoveObj002);
        ListSpringMoveObj.Add(SpringMoveObj003);
        ListSpringMoveObj.Add(SpringMoveObj004);
        ListSpringMoveObj.Add(SpringMoveObj005);

        Cylinder001 = GameObject.Find("310_phy_zenvano_021").transform.Find("p0000_所有物体/CameraMain_S/Cylinder003").gameObject;

        Cylinder003 = GameObject.Find("310_phy_zenvano_021").transform.Find("p0000_所有物体/CameraMain_S/Cylinder005").gameObject;

        Cylineder004 = GameObject.Find("310_phy_zenvano_021").transform.Find("p0000_所有物体/电流/Cylinder004_cicai").gameObject;

        // FenBu_S and FenBu_SVR come from the same relative path under two different root objects.
        FenBu_S = GameObject.Find("202_phy_zenvano_dcgk").transform.Find("GameObj/p0050_SpringPointCloud/JiaoYanShenObj/SpringGrey").GetComponent<_FenBu_S>();

        FenBu_SVR = GameObject.Find("FieldZenvanoErD") .transform.Find("GameObj/p0050_SpringPointCloud/JiaoYanShenObj/SpringGrey") .GetComponent<_FenBu_S>();

        Text3DSmall = tt.transform.Find("Text3DSmall").GetComponent<TextMesh>();
        Text3DBig = tt.transform.Find("Text3DBig").GetComponent<TextMesh>();
    }
    /// <summary>
    /// When IsChange is false, only the raycasters are swapped. Render mode, scale and position
    /// keep their last values.
    /// </summary>
    void Update()
    {
        if (CameraMain_S.IsChange == true)
        {
            CanvasTB.renderMode = RenderMode.WorldSpace;
            CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
            CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
            CanvasTB_GraphicRaycaster.enabled = false;
            CanvasTB_WorldCanvasRaycast.enabled = true;
        }
        else
        {
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }

        // FenBu_SVR is hidden while any object named ModelArea exists and shown otherwise. The
        // activeSelf checks mean SetActive is called only when the state actually has to change.
        if (GameObject.Find("ModelArea") != null)
        {
            if (FenBu_SVR.gameObject.activeSelf == true)
            {
                FenBu_SVR.gameObject.SetActive(false);
            }
        }
        else
        {
            if (FenBu_SVR.gameObject.activeSelf == false)
            {
                FenBu_SVR.gameObject.SetActive(true);
            }
        }

        // PanelControl is hidden in the IsChange camera mode and shown in the other one.
        if (CameraMain_S.IsChange == true)
        {
            if (PanelControl[0].activeSelf == true)
            {
                for (int i = 0; i < PanelControl.Count; i++)
                {
                    PanelControl[i].SetActive(false);
                }
            }
        }
        else
        {
            if (PanelControl[0].activeSelf == false)
            {
                for (int i = 0; i < PanelControl.Count; i++)
                {
                    PanelControl[i].SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// The 0.02 s wait always reaches a later frame, so each spring's spline mesh is rebuilt only
    /// after the resets done earlier in the same call.
    /// </summary>
    IEnumerator RefershSpring()
    {
        yield return new WaitForSeconds(0.02f);

        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].transform.Find("Model/SpringModel_line_curve-1X1X1XN").GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }


    /// <summary>
    /// Sets up the first mode. Magnet blocks are hidden, TBOne and TBTwo replace the main Table,
    /// and every spring is hidden while its movable counterpart is shown and reset. The curve panel
    /// is scaled 0.2 by 1 and centred at -85, MethordIsChange is cleared, and gouMa20 to gouma25
    /// are hidden.
    /// </summary>
    public void MethordOne()
    {
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        Cylinder001.SetActive(true);
        Cylinder003.SetActive(true);
        _phy_zenvano_021.CarTextObj.SetActive(true);
        for (int i = 0; i < _phy_zenvano_021.ListCiTieKuai.Count; i++)
        {
            _phy_zenvano_021.ListCiTieKuai[i].SetActive(false);
        }
        _DataCtrl021.Table.SetActive(false);
        _DataCtrl021.TBOne.SetActive(true);
        _DataCtrl021.TBTwo.SetActive(true);
        _DataCtrl021.TableBiaoGe.gameObject.SetActive(false);
        _DataCtrl021.IsNiHeBtnDown = false;
        _phy_zenvano_021.SpringNum = 0;
        _phy_zenvano_021.RefreshDaDian();
        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].SetActive(false);
            ((ListSpring[i].transform.GetChild(5).gameObject)).SetActive(false);
            ListSpring[i].GetComponent<SpringMoveCtrl>().LineMove = false;
            ListSpringMoveObj[i].SetActive(true);
            ListSpringMoveObj[i].GetComponent<SpringMoveObjCtrl>().ResetSpring();
        }
        // Started by name, so the string must match the coroutine method exactly.
        base.StartCoroutine("RefershSpring");
        for (int i = 0; i < ListGouMa.Count; i++)
        {
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().RefreshGouMa();
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar = false;
        }
        _phy_zenvano_021_Data.panelSetting.labObjCurve.fScaleX = 0.2f;
        _phy_zenvano_021_Data.panelSetting.labObjCurve.fScaleY = 1;
        _phy_zenvano_021_Data.panelSetting.centerX = -85;
        _phy_zenvano_021_Data.panelSetting.OnButtonRefreshClick();
        // VInDataCtrl runs only when TBTwo's height is exactly 78 or Table's is exactly 138.
        // Because this is an exact float comparison, any other height skips it.
        if (_DataCtrl021.TBTwo.GetComponent<RectTransform>().rect.height == 78f || _DataCtrl021.Table.GetComponent<RectTransform>().rect.height == 138f)
        {
            _DataCtrl021.VInDataCtrl();
        }
        _phy_zenvano_021.MethordIsChange = false;
        // OpenOnOff is called only when the slider reads exactly 1.
        if (_phy_zenvano_021.OpenSlider.value == 1f)
        {
            _phy_zenvano_021.OpenOnOff();
        }
        _phy_zenvano_021.ResetCarBalance();
        _DataCtrl021.TableOneClear();
        _DataCtrl021.TableTwoClear();
        // Destroy removes each point at the end of the frame. The list is cleared right after, so
        // it holds no entries that point at destroyed objects.
        for (int i = 0; i < _phy_zenvano_021.PointList.Count; i++)
        {
            Destroy(_phy_zenvano_021.PointList[i]);
        }
        _phy_zenvano_021.PointList.Clear();
        for (int i = 0; i < _phy_zenvano_021.ClickPointList.Count; i++)
        {
            Destroy(_phy_zenvano_021.ClickPointList[i]);
        }
        _phy_zenvano_021.ClickPointList.Clear();
        _phy_zenvano_021.RefreshBuZhouBool();
        _phy_zenvano_021.GoMa_20Obj.SetActive(false);
        _phy_zenvano_021.CS_LineDown.SetActive(false);
        _phy_zenvano_021.CS_LineMid.SetActive(false);
        _phy_zenvano_021.CS_LineUp.SetActive(false);
        // Puts CP003 back at CP0033's position.
        _phy_zenvano_021.CP003.transform.position = _phy_zenvano_021.CP0033.transform.position;
        RecordCarMass = 0;
        Lab3D.UpdatePlayerAndPlayerControl();
        instance._phy_zenvano_021.TheCarMove = false;
        instance._phy_zenvano_021.isClickHand = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        text2g.gameObject.SetActive(false);
        instance._phy_zenvano_021.gouMa20.gameObject.SetActive(false);

        instance._phy_zenvano_021.gouma21.gameObject.SetActive(false);
        instance._phy_zenvano_021.gouma22.gameObject.SetActive(false);
        instance._phy_zenvano_021.gouma23.gameObject.SetActive(false);
        instance._phy_zenvano_021.gouma24.gameObject.SetActive(false);
        instance._phy_zenvano_021.gouma25.gameObject.SetActive(false);

    }
    /// <summary>
    /// Sets up the second mode. Magnet blocks and the main Table are shown, while TBOne, TBTwo, all
    /// springs and their movable counterparts are hidden. The curve panel is scaled 0.1 by 0.01 and
    /// centred at -80, MethordIsChange is set, and text2g plus gouMa20 to gouma25 are shown. The
    /// other resets mirror MethordOne.
    /// </summary>
    public void MethordTwo()
    {
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        Cylinder001.SetActive(false);
        Cylinder003.SetActive(false);
        _phy_zenvano_021.CarTextObj.SetActive(true);
        _DataCtrl021.Table.SetActive(true);
        _DataCtrl021.TBOne.SetActive(false);
        _DataCtrl021.TBTwo.SetActive(false);
        _DataCtrl021.TableBiaoGe.gameObject.SetActive(false);
        _DataCtrl021.IsNiHeBtnDown = false;

        _phy_zenvano_021.RefreshDaDian();

        for (int i = 0; i < _phy_zenvano_021.ListCiTieKuai.Count; i++)
        {
            _phy_zenvano_021.ListCiTieKuai[i].SetActive(true);
            // Each block is unparented and then reset. The tag branch below runs only if the block
            // is still parentless after ResetCiTie.
            _phy_zenvano_021.ListCiTieKuai[i].transform.SetParent(null);
            _phy_zenvano_021.ListCiTieKuai[i].GetComponent<CiTieMove>().ResetCiTie();
            if (_phy_zenvano_021.ListCiTieKuai[i].transform.parent == null)
            {
                // The tag depends on the camera mode, and each tag name must be defined in the
                // project's tag list.
                if (CameraMain_S.IsChange == true)
                {
                    _phy_zenvano_021.ListCiTieKuai[i].tag = "PLACEHOLDER_TAG_A";
                }
                else
                {
                    _phy_zenvano_021.ListCiTieKuai[i].tag = Tags.componentOffHand;
                }
            }
        }
        for (int i = 0; i < ListGouMa.Count; i++)
        {
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().RefreshGouMa();
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar = false;
        }
        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].SetActive(false);
            ((ListSpring[i].transform.GetChild(5).gameObject)).SetActive(false);
            ListSpring[i].GetComponent<SpringMoveCtrl>().LineMove = false;
            ListSpringMoveObj[i].SetActive(false);
        }
        // These scale and centre values replace the ones MethordOne set, so switching modes always
        // leaves the panel matching the current mode.
        _phy_zenvano_021_Data.panelSetting.labObjCurve.fScaleX = 0.1f;
        _phy_zenvano_021_Data.panelSetting.labObjCurve.fScaleY = 0.01f;
        _phy_zenvano_021_Data.panelSetting.centerX = -80;
        _phy_zenvano_021_Data.panelSetting.OnButtonRefreshClick();
        if (_DataCtrl021.TBTwo.GetComponent<RectTransform>().rect.height == 78f || _DataCtrl021.Table.GetComponent<RectTransform>().rect.height == 138f)
        {
            _DataCtrl021.VInDataCtrl();
        }
        _phy_zenvano_021.MethordIsChange = true;
        _phy_zenvano_021.SpringNum = 0;
        if (_phy_zenvano_021.OpenSlider.value == 1f)
        {
            _phy_zenvano_021.OpenOnOff();
        }
        _phy_zenvano_021.ResetCarBalance();
        _phy_zenvano_021.RefreshBuZhouBool();
        _phy_zenvano_021.GoMa_20Obj.SetActive(true);
        _phy_zenvano_021.CS_LineDown.SetActive(false);
        _phy_zenvano_021.CS_LineMid.SetActive(false);
        _phy_zenvano_021.CS_LineUp.SetActive(false);
        _DataCtrl021.TableOneClear();
        _DataCtrl021.TableTwoClear();
        for (int i = 0; i < _phy_zenvano_021.PointList.Count; i++)
        {
            Destroy(_phy_zenvano_021.PointList[i]);
        }
        _phy_zenvano_021.PointList.Clear();
        for (int i = 0; i < _phy_zenvano_021.ClickPointList.Count; i++)
        {
            Destroy(_phy_zenvano_021.ClickPointList[i]);
        }
        _phy_zenvano_021.ClickPointList.Clear();
        _phy_zenvano_021.CP003.transform.position = _phy_zenvano_021.CP0033.transform.position;
        RecordCarMass = 0;
        instance._phy_zenvano_021.TheCarMove = false;
        instance._phy_zenvano_021.isClickHand = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        text2g.gameObject.SetActive(true);
        instance._phy_zenvano_021.gouMa20.gameObject.SetActive(true);
        instance._phy_zenvano_021.gouma21.gameObject.SetActive(true);

        instance._phy_zenvano_021.gouma22.gameObject.SetActive(true);

        instance._phy_zenvano_021.gouma23.gameObject.SetActive(true);

        instance._phy_zenvano_021.gouma24.gameObject.SetActive(true);

        instance._phy_zenvano_021.gouma25.gameObject.SetActive(true);

        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// Orders the two points by x and sets X1 to their midpoint, with Left and Middle at the two
    /// ends. Example: x = 0.5 and 0.4 are swapped, X1 goes to 0.45 and the gap is 0.1. dis is made
    /// non-negative only when this swap happens; otherwise it is printed as passed.
    /// </summary>
    public void ShowBothPointDisCtrl(Transform TransPoint1, Transform TransPoint2, float dis)
    {
        if (TransPoint1.position.x > TransPoint2.position.x)
        {
            Transform ChangeTra = TransPoint1;
            TransPoint1 = TransPoint2;
            TransPoint2 = ChangeTra;

            dis = Mathf.Abs(dis);
        }

        X1.transform.position = new Vector3(TransPoint1.position.x / 2 + TransPoint2.position.x / 2, X1.transform.position.y, X1.transform.position.z);

        Left.transform.position = new Vector3(TransPoint1.position.x, Left.transform.position.y, Left.transform.position.z);

        Middle.transform.position = new Vector3(TransPoint2.position.x, Middle.transform.position.y, Middle.transform.position.z);

        // F3 gives three decimals, so 0.1 prints as "|0.100m".
        Text3DSmall.text = "|" + dis.ToString("F3") + "m";
        Text3DBig.text = "|" + dis.ToString("F3") + "m";

        // For gaps up to 0.13 the font size is 250 × gap, truncated: 0.1 gives 25, 0.13 gives 32
        // and 0 gives 0. Wider gaps use 40.
        if (TransPoint2.position.x - TransPoint1.position.x <= 0.13f)
        {
            Text3DSmall.fontSize = (int)(250 * (TransPoint2.position.x - TransPoint1.position.x));
        }
        else
        {
            Text3DSmall.fontSize = 40;
        }

        ShowBothPointObjActive(true);
    }

    /// <summary>
    /// When boo is true, only one of tt or t is switched on, chosen by ShowText, and the other
    /// keeps its current state. When boo is false, both are hidden.
    /// </summary>
    public void ShowBothPointObjActive(bool boo)
    {
        Left.SetActive(boo);
        Middle.SetActive(boo);
        if (boo)
        {
            if (_phy_zenvano_021.ShowText == true)
            {
                tt.SetActive(true);
            }
            else
            {
                t.SetActive(true);
            }
        }
        else
        {
            t.SetActive(false);
            tt.SetActive(false);
        }

    }

    /// <summary>
    /// Averages fDataY / fDataX² over every point of curve 0. Example: points (1, 2) and (2, 8)
    /// give 2 and 2, so the result is 2. With no points the final division is 0/0, which is NaN in
    /// float arithmetic, and a point with fDataX 0 yields infinity or NaN.
    /// </summary>
    public float ReturnGraphK()
    {
        float temp1 = 0;
        for (int i = 0; i < _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            temp1 += _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY / Mathf.Pow(_DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX, 2);
        }


        return temp1/ _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas.Count;
    }

    /// <summary>
    /// Sets IsStart and disables _DianXueVRMove on every call. The pose reset below runs only when
    /// the first moveObj carries the given tag, and it then applies to every moveObj whatever its
    /// own tag. resetPosList and resetRotList need an entry for each moveObj, and each moveFollow
    /// array must be at least as long as its moveCp.
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;

        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "PLACEHOLDER_TAG_B")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = Tags.componentOffHand;
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each control point snaps to its follow transform after the object has been
                    // moved back, so it matches the restored pose.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            // Runs only after a reset, once every tag and pose has been restored.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
