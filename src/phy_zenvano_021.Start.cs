/*
 * Sets up the scene once when it starts. It first points the lab camera and fills in the scene
 * labels. It then looks up the scene objects by name and caches their UI and physics components
 * for a normal canvas and a VR canvas. It records starting positions so they can be restored
 * later. It finishes by randomizing the car mass, fixing the physics step and running the first
 * step and the language setup.
 */
using UnityEngine;
//增加scene时添加using
using UnityEngine.UI;
public partial class phy_zenvano_021 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    GameObject CarOBJ;
    GameObject CarPP;
    Vector3 PaperTapeLocal;
    Vector3 carResetLocalPos;
    Vector3 handDestPostion;
    Vector3 handMoveStartPostion;
    Vector3 handResetPostion;
    // Use this for initialization
    void Start()
    {
        // The camera sits at z = -1 and looks at z = 0 with the same x, 0.047 lower, so the view
        // tilts slightly down onto the track.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.731f, 0.357f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.731f, 0.31f, 0f);
        // 0x50 / 255 ≈ 0.314 on every channel gives a mid-dark gray.
        Lab3D.labScene.backGroundColor1 = new Color(0x50 / 255f, 0x50 / 255f, 0x50 / 255f);//设置背景颜色
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera2").GetComponent<Camera>(), 1);//设置相机
        Lab3D.currentSceneName = "phy_zenvano_021";//进入当前scene的名字
        Lab3D.currentSceneTitleName = "【探究加速度与力、质量的关系】";//同时出现讲义时，默认按第一个来
        Lab3D.currentSceneNotesName = "物理:高考资源网(zxxk.com)";//同时出现讲义时，默认按第一个来
        Lab3D.titleNamePY = "phy";//首字
        GuiDao = GameObject.Find("GuiDao");
        Left = GameObject.Find("Left");
        LeftDir = GameObject.Find("LeftDir");
        Roll = GameObject.Find("Roll");
        hand = GameObject.Find("hand");
        Car = GameObject.Find("Car");
        CS = GameObject.Find("CheSuQi");
        MainCamera = GameObject.Find("Camera2");
        CS_LineUp = GameObject.Find("CheSuQi").transform.Find("CS_LineUp").gameObject;
        CS_LineMid = GameObject.Find("CheSuQi").transform.Find("CS_LineMid").gameObject;
        CS_LineDown = GameObject.Find("CheSuQi").transform.Find("CS_LineDown").gameObject;
        LineUpCP000 = CS_LineUp.transform.Find("LineUpCP000").gameObject;
        CP0000 = Car.transform.Find("CP0000").gameObject;
        LineDownCP001 = CS_LineDown.transform.Find("LineDownCP001").gameObject;
        GoMa_20Obj = GameObject.Find("GoMa_20Obj");
        // GoMa_20Obj is found before it is hidden, since GameObject.Find skips inactive objects
        // and would return null afterwards.
        GoMa_20.SetActive(false);
        GoMa_20Obj.SetActive(false);
        DaDianJiShiQi = GameObject.Find("DaDianJiShiQi");
        OnOff_Object015InTieJiaTai = DaDianJiShiQi.transform.Find("OnOff_Object015InTieJiaTai").gameObject;
        Light_Sphere001InTieJiaTai = DaDianJiShiQi.transform.Find("Light_Sphere001InTieJiaTai").gameObject;
        Point = DaDianJiShiQi.transform.Find("Point").gameObject;
        PaperTape = Car.transform.Find("PaperTape").gameObject;

        // Each canvas element is looked up twice, once under CanvasCenter and once under
        // CanvasCenter_VRTiShi, so both displays can be kept in step.
        OpenSlider = GameObject.Find("CanvasCenter").transform.Find("ControlSlider").GetComponent<Slider>();
        OpenSliderVR = GameObject.Find("CanvasCenter_VRTiShi").transform.Find("ControlSlider").GetComponent<Slider>();
        Background = GameObject.Find("CanvasCenter").transform.Find("Background").GetComponent<Image>();
        BackgroundVR = GameObject.Find("CanvasCenter_VRTiShi").transform.Find("Background").GetComponent<Image>();
        Fill = GameObject.Find("CanvasCenter").transform.Find("Fill").GetComponent<Image>();
        FillVR = GameObject.Find("CanvasCenter_VRTiShi").transform.Find("Fill").GetComponent<Image>();
        // Enabling the keyword makes emission changes on this light's material show at runtime.
        Light_Sphere001InTieJiaTai.transform.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
        ShowBtnText = GameObject.Find("CanvasCenter").transform.Find("ShowBtnText").GetComponent<Text>();
        ShowBtnTextVR = GameObject.Find("CanvasCenter_VRTiShi").transform.Find("ShowBtnText").GetComponent<Text>();
        CarRigid = Car.GetComponent<Rigidbody>();
        TheCarMassText = Car.transform.Find("TheCarMass").GetComponent<Text>();
        MidTextTheCarMass = GameObject.Find("PanelCurveObjectOrigin").transform.Find("MidTextTheCarMass").GetComponent<Text>();

        // The hand's reset value is local, but its start and destination are world positions; the
        // destination keeps the current y and z and moves only x to 0.068.
        handResetPostion = hand.transform.localPosition;
        handDestPostion = new Vector3(0.068f, hand.transform.position.y, hand.transform.position.z);
        handMoveStartPostion = hand.transform.position;
        carResetLocalPos = Car.transform.localPosition;
        PaperTapeLocal = PaperTape.transform.localPosition;
        carSpeed = 0.1f;

        // This relies on hierarchy order, taking the second child of PanelCurveObjectOrigin.
        _PanelCurveObject = GameObject.Find("PanelCurveObjectOrigin").transform.GetChild(1).GetComponent<phy_zenvano_021_PanelCurveObject_S>();
        RandomCarMass();
        // 0.02 s means 50 physics steps per second, and it applies to the whole game.
        Time.fixedDeltaTime = 0.02f;

        // These run last, after every reference above is assigned.
        BuZhouYi();
        ChangeLanguage();
    }
}
