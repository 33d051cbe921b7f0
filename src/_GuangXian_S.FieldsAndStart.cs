/*
 * Component for a beam object that holds the state used to trace rays, draw angle lines and place
 * hit markers, all kept in fixed 200-slot arrays indexed by counters such as JiGuangNumber. Awake
 * must run before Start: it gives the object a unique name, stores it in slot JiGuangNumber and
 * reads its colour, and Start uses that name for the marker it creates. Start finds the parent,
 * looks up a child of that parent and makes one inactive prefab copy under it. Each frame, Update
 * calls RayDetection.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class _GuangXian_S : MonoBehaviour
{
    public Material FuSeMat;
    public bool IsFuSe;
    public bool IsAnHe;
    public Color JGColor;
    public Color JTColor;

    public float scale;
    public float Scale_JT;
    public float FanXiangLength;
    public float Value_;
    GameObject ParentGamobj;
    GameObject ForMesh_Parent;
    Vector3 Obj_End;
    Vector3 Hit_End;
    float Dot;
    /// <summary>
    /// Each array has exactly 200 slots, so any counter used as an index must stay between 0 and
    /// 199 or the access throws IndexOutOfRangeException.
    /// </summary>
    GameObject[] JianTou = new GameObject[200];
    GameObject[] JiGuangClone = new GameObject[200];
    GameObject[] FanSheObj = new GameObject[200];
    GameObject[] JiGuangFanXiang = new GameObject[200];
    GameObject[] HuanJingPoint = new GameObject[200];
    GameObject[] NewObj = new GameObject[200];
    Vector3 EndStarPos;
    Vector3 CamPos;
    Vector3 Hit_Point;
    Vector3 FirstHitPoint;
    Vector3 Ray_star;
    Vector3 inDirection;
    Vector3 FSIndirection;
    float GuangXianTMD;
    float TMDLength_Z;
    float TMDLength_F;
    bool CreatFS;
    float length;
    float angle;
    float Angle_R;
    float Angle_Z;
    float N;
    float N_Pie;

    public float BoChang;
    public int nReflections;
    public int JiGuangNumber;
    public int YCXNumber;
    int FZXNumber;
    int HJPointNum;
    int FSJiGuangNum;

    int JiGuangNumberEnd;
    int YCXNumberEnd;
    int FZXNumberEnd;
    int HJPointNumEnd;
    int FSJiGuangend;


    string Hit_name;
    string Hit_father;
    Vector3 Normal;
    Vector3 EqualLine;
    Vector3 HitPoint;
    string QuMianFather;

    float r;
    float X_0;
    float Y_0;
    float Z_0;
    float X1;
    float X2;
    float Y1;
    float Y2;
    float Z1;
    float Z2;
    float a;
    float b;
    float c;
    float m;
    float n;
    float p;
    float t_1;
    float t_2;
    float B_2A;
    float C_A;
    float Dis_1;
    float Dis_2;

    public bool JTBool;
    public bool FZXBool;
    public bool AngBool;
    public bool YCXSetBool;
    public float YCXInt;

    public bool ShuaiJian;
    public bool ZheShe_FanShe;
    bool IsQuanFanShe;

    Color Color_R;
    Color Color_F;
    Color Color_Z;

    public Vector3[] controlPoints_R = new Vector3[] { };
    public Vector3[] controlPoints_F = new Vector3[] { };

    Ray Normal_Ray;
    Ray R_Half_Ray;
    Ray R_Ray;
    Ray F_Half_Ray;
    Ray F_Ray;

    int LineSize;
    Vector3 AngleRay_R;
    Vector3 AngleRay_F;
    Vector3 Pos0_R;
    Vector3 Pos1_R;
    Vector3 Pos2_R;
    Vector3 Pos0_F;
    Vector3 Pos1_F;
    Vector3 Pos2_F;

    GameObject[] AngleLine_R = new GameObject[200];
    GameObject[] AngleLine_F = new GameObject[200];
    GameObject[] NormalLine = new GameObject[200];
    GameObject[] R_Text = new GameObject[200];
    GameObject[] F_Text = new GameObject[200];
    TextMesh[] R_text = new TextMesh[200];
    TextMesh[] F_text = new TextMesh[200];
    LineRenderer[] AngleLineRenderer_R = new LineRenderer[200];
    LineRenderer[] AngleLineRenderer_F = new LineRenderer[200];
    string text;

    public bool LaZhu_Bool;
    public string[] LaZhu_HitName;
    public Vector3[] LaZhu_LinePoint;
    public Vector3[] LaZhu_LineXiangLiang;

    bool IsBanYuanBoLi;
    Ray ray;
    Ray FanXiangRay;
    RaycastHit hit;
    LayerMask Mask;

    Vector3 OldNomal;
    Ray HuanJing_Ray;
    RaycastHit HuanJing_Hit;
    LayerMask HuanJing_Mask;

    int CollidNum;

    GameObject JiaoDianSphere;
    Vector3 FaXian;

    GameObject gmeObjMain;
    GameObject HitParent;
    List<Vector3> HitPointList;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        // The camera position is captured once here, so later camera moves do not change CamPos,
        // and a scene without a main camera throws at this line.
        CamPos = Camera.main.transform.position;
        // Replaces any value set in the Inspector, so every instance starts at 1.
        nReflections = 1;
        gmeObjMain = this.gameObject;
        // Post-increment: with the counter at 3, an object named X becomes X3 and the shared
        // counter becomes 4, so later instances get different suffixes.
        gmeObjMain.name = this.gameObject.name + Lab3D.ObjNameNO++;
        // JiGuangNumber is public and defaults to 0, so this slot depends on the Inspector value.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Read before the IsAnHe branch, so JGColor keeps the original colour even when the
        // visible colour is cleared; a missing MeshRenderer throws here.
        JGColor = this.gameObject.GetComponent<MeshRenderer>().material.GetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694));

        if (IsAnHe)
        {
            // All four channels are zero, alpha included, and the .material accessor edits this
            // renderer's own material instance.
            this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 0f);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // The object must have a parent; a root object throws a NullReferenceException here.
        ParentGamobj = this.gameObject.transform.parent.gameObject;
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(ParentGamobj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22648));

        // If the loaded asset is missing or is not a GameObject, the as-cast yields null and the
        // next line throws.
        JianTou[JiGuangNumber] = Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22970))) as GameObject;
        JianTou[JiGuangNumber].name = gmeObjMain.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23004) + JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The copy starts inactive.
        JianTou[JiGuangNumber].SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        RayDetection();
    }
}
