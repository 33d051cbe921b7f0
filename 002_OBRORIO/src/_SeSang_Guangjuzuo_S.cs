using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    //光具座模式开关
    private bool light_;

    //Raycast的发射起始点
    private Transform Ray_L;
    /// <summary>
    /// Each flashlight has its own ray origin, ray, hit info and endpoint set; the _L and _R fields
    /// mirror each other and must be kept in step.
    /// </summary>
    private Transform Ray_R;

    //实例化手电筒灯光
    private GameObject PinXingLight;

    //实例化彩色光斑
    private GameObject RedMesh;
    /// <summary>
    /// Each colour has two spot objects, the plain name and the underscore name, so both
    /// flashlights can show a spot of that colour at once.
    /// </summary>
    private GameObject RedMesh_;
    private GameObject OrangeMesh;
    private GameObject OrangeMesh_;
    private GameObject YellowMesh;
    private GameObject YellowMesh_;
    private GameObject GreenMesh;
    private GameObject GreenMesh_;
    private GameObject CyanMesh;
    private GameObject CyanMesh_;
    private GameObject BlueMesh;
    private GameObject BlueMesh_;
    private GameObject PurpleMesh;
    private GameObject PurpleMesh_;

    //控制光斑隐藏
    private GameObject GuangYuan;
    private GameObject DengJia;
    private GameObject Xin;
    private GameObject SLJ_Huakuai;
    private GameObject SanLengJing;
    private GameObject GuangPing;
    private GameObject GP_Huakuai;

    //光线起始点
    private Ray ray_L, ray_L_Red, ray_L_Orange, ray_L_Yellow, ray_L_Green, ray_L_Cyan, ray_L_Blue, ray_L_Purple;//左手电筒
    private Ray ray_R, ray_R_Red, ray_R_Orange, ray_R_Yellow, ray_R_Green, ray_R_Cyan, ray_R_Blue, ray_R_Purple;//右手电筒

    //击中物体的信息
    private RaycastHit hit_L, hit_L_Red, hit_L_Orange, hit_L_Yellow, hit_L_Green, hit_L_Cyan, hit_L_Blue, hit_L_Purple;
    private RaycastHit hit_R, hit_R_Red, hit_R_Orange, hit_R_Yellow, hit_R_Green, hit_R_Cyan, hit_R_Blue, hit_R_Purple;

    //光线的终点
    Vector3 rainPoint_L, rainPoint_L_Red01, rainPoint_L_Red02, rainPoint_L_Red03, rainPoint_L_Orange01, rainPoint_L_Orange02, rainPoint_L_Orange03,
        rainPoint_L_Yellow01, rainPoint_L_Yellow02, rainPoint_L_Yellow03, rainPoint_L_Green01, rainPoint_L_Green02, rainPoint_L_Green03,
        rainPoint_L_Cyan01, rainPoint_L_Cyan02, rainPoint_L_Cyan03, rainPoint_L_Blue01, rainPoint_L_Blue02, rainPoint_L_Blue03, rainPoint_L_Purple01, rainPoint_L_Purple02, rainPoint_L_Purple03,
        rainPoint_L_End01, rainPoint_L_End02, rainPoint_L_End03;
    Vector3 rainPoint_R, rainPoint_R_Red01, rainPoint_R_Red02, rainPoint_R_Red03, rainPoint_R_Orange01, rainPoint_R_Orange02, rainPoint_R_Orange03,
        rainPoint_R_Yellow01, rainPoint_R_Yellow02, rainPoint_R_Yellow03, rainPoint_R_Green01, rainPoint_R_Green02, rainPoint_R_Green03,
        rainPoint_R_Cyan01, rainPoint_R_Cyan02, rainPoint_R_Cyan03, rainPoint_R_Blue01, rainPoint_R_Blue02, rainPoint_R_Blue03, rainPoint_R_Purple01, rainPoint_R_Purple02, rainPoint_R_Purple03,
        rainPoint_R_End01, rainPoint_R_End02, rainPoint_R_End03;

    //光栅角度
    float angle;

    //Hit击中物体碰撞器的名字
    string Hit_L_name;
    string Hit_R_name;

    //颜色光开关
    private bool RedRain, OrangeRain, YellowRain, GreenRain, CyanRain, BlueRain, PurpleRain;
    //光路图开关
    private bool Is2D, Is3D;

    Vector3 Ray_L_star;
    Vector3 Ray_R_star;
    Vector3 Hit_L_Point;
    Vector3 Hit_R_Point;
    Vector3 inDirection_L_Red, inDirection_L_Orange, inDirection_L_Yellow, inDirection_L_Green, inDirection_L_Cyan, inDirection_L_Blue, inDirection_L_Purple;
    Vector3 inDirection_R_Red, inDirection_R_Orange, inDirection_R_Yellow, inDirection_R_Green, inDirection_R_Cyan, inDirection_R_Blue, inDirection_R_Purple;

    /// <summary>
    /// Limits the raycasts to the chosen layers, so colliders on other layers do not block the
    /// beams.
    /// </summary>
    LayerMask mask; //碰撞层级
    LabObjectOptics labObj;
    TCControler TC;
}
