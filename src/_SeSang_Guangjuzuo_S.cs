/*
 * Holds the state for one part of a partial Unity MonoBehaviour: left and right ray origins with
 * their rays, hits and end points, paired colour-spot objects, scene objects, colour and mode
 * flags, a layer mask and two references.
 */
using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    //光具座模式开关
    private bool light_;

    //Raycast的发射起始点
    private Transform Ray_L;
    private Transform Ray_R;

    //实例化手电筒灯光
    private GameObject PinXingLight;

    //实例化彩色光斑
    private GameObject RedMesh;
    /// <summary>
    /// Each colour has two spot fields, the second named with a trailing underscore, so seven
    /// colours give fourteen fields.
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
    private Ray ray_L;//左手电筒
    private Ray ray_R;//右手电筒

    //击中物体的信息
    private RaycastHit hit_L;
    /// <summary>
    /// Left and right each have their own hit and end-point fields, so results from one side are
    /// stored apart from the other.
    /// </summary>
    private RaycastHit hit_R;

    //光线的终点
    Vector3 rainPoint_L;
    Vector3 rainPoint_R;



    //颜色光开关
    private bool RedRain, OrangeRain, YellowRain, GreenRain, CyanRain, BlueRain, PurpleRain;
    //光路图开关
    private bool Is2D = true, Is3D = true;


    LayerMask mask; //碰撞层级
    LabObjectOptics labObj;
    TCControler TC;
}
