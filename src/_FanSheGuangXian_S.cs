/*
 * Holds the state for a laser beam that is cast, reflected and refracted, and marked with arrow
 * objects; ChuShiHua readies one beam. It records this object in the beam arrays at index
 * JiGuangNumber and takes its emission colour as the beam colour. It also finds its EndPoint child
 * and builds a hidden arrow under the given parent.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
    public Color JGColor;
    public Color JTColor;

    public float scale, Scale_JT,FanXiangLength;   //设置射线宽度 和箭头密度
    public float Value_;
    GameObject ParentGamobj;  //父类 管理生成射线
    GameObject[] JianTou;
    GameObject[] JiGuangClone;//记录射线 每一段射光程长度等参数
    GameObject[] FanSheJiGuang;
    GameObject[] JiGuangFanXiang;
    GameObject[] HuanJingPoint;

    public Vector3 EndStarpos;
    Vector3 Hit_Point, Ray_star, inDirection, FSIndirection;  //射线 碰撞点   射线方向的矢量 转换后反射出的方向矢量
    public float GuangXianTMD;
    float TMDLength_Z,TMDLength_F, length, angle, Angle_R, Angle_Z, N, N_Pie;//射线长度   N 法线 N_Pei法线转PI
    public float BoChang;
    public int nReflections,JiGuangNumber,YCXNumber;     //反射次数 次数  光线的颜色
    int FZXNumber,HJPointNum;
    int JiGuangNumberEnd,YCXNumberEnd,FZXNumberEnd,HJPointNumEnd;
    string Hit_name,Hit_father;//射线碰撞的名称
    //法线
    Vector3 Normal, EqualLine, HitPoint;

    string  QuMianFather;
    //任意点带入方程求值
    float r, X_0, Y_0, Z_0, X1, X2, Y1, Y2, Z1, Z2, a, b, c, m, n, p, t_1, t_2, B_2A, C_A, Dis_1, Dis_2;
    //布尔值
    public bool JTBool,FZXBool,AngBool, YCXSetBool, ShuaiJian, ZheShe_FanShe;//判断反射三角形  折射三角形 角度是否绘制 光线衰减  折射
    bool IsQuanFanShe;//判断是否为全反射
    Color Color_R, Color_F, Color_Z;//光线颜色
    public Vector3[] controlPoints_R, controlPoints_F;
    Ray Normal_Ray, R_Half_Ray, R_Ray, F_Half_Ray, F_Ray;
    int LineSize;

    Vector3 AngleRay_R, AngleRay_F, Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;
    GameObject[] AngleLine_R, AngleLine_F, NormalLine, R_Text, F_Text;
    TextMesh[] R_text, F_text;
    LineRenderer[] AngleLineRenderer_R, AngleLineRenderer_F;
    public float YCXInt;
    string text;
    public bool LaZhu_Bool;
    public string[] LaZhu_HitName;
    public Vector3[] LaZhu_LinePoint;
    public Vector3[] LaZhu_LineXiangLiang;
    //***************射线 射线碰撞检测********************//
    Ray ray,  FanXiangRay;
    RaycastHit hit;
    LayerMask Mask;
    Vector3 OldNomal;
    //****************射线 射线环境检测******************//
    Ray HuanJing_Ray;
    RaycastHit HuanJing_Hit;
    LayerMask HuanJing_Mask;
    GameObject EndPoint;

    int CollidNum;
    GameObject JiaoDianSphere;
    Vector3 FaXian;
    GameObject HitParent;
    GameObject gmeObjMain;

    /// <summary>
    /// ParetObj becomes the parent of the arrow. The arrays indexed here must already be allocated
    /// with room for JiGuangNumber and HJPointNum, or the indexing throws an exception.
    /// </summary>
    public void ChuShiHua(GameObject ParetObj)  
    {
        ParentGamobj = ParetObj;
        gmeObjMain = this.gameObject;
        // Appends Lab3D.ObjNameNO here, so the arrow name built below carries it too.
        gmeObjMain.name = gmeObjMain.name + Lab3D.ObjNameNO;
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Reads the "_Emission" shader colour into JGColor; this needs a MeshRenderer on this
        // object.
        JGColor = gameObject.GetComponent<MeshRenderer>().material.GetColor("_Emission");
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "EndPoint");
        JianTou[JiGuangNumber]=Instantiate(Resources.Load("DynamicalS_JiGuang_JianTou"))as GameObject;
        // Example: an object named "Laser" with ObjNameNO 3 and JiGuangNumber 0 gives the arrow
        // the name "Laser3_FSGX0".
        JianTou[JiGuangNumber].name = gmeObjMain.name+"_FSGX"+JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The arrow starts inactive; nothing in ChuShiHua shows it.
        JianTou[JiGuangNumber].SetActive(false);
    }
}
