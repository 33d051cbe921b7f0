/*
 * Each frame this moves a handheld object (CP000_Left) and places a marker (Cone) where rays from
 * it hit colliders. Start looks up every scene object by name or hierarchy path. Update first
 * clamps CP000_Left's position, copies its rotation from CP000Follow and picks the ray direction
 * from CP000Follow's layer. It then branches on CameraMain_S.IsChange: one path casts against the
 * "CP000" and "GuangXian" layers, the other against "CP000" and "Ground" and also syncs
 * CP000Follow and BTN. Flags such as BTNisOpen and IsFirstFrameDown/Up carry state from one frame,
 * or one branch, to the next. RotBtn toggles xuanZhuan and relabels its button.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CPCtrl : MonoBehaviour
{
    /// <summary>
    /// 光栏
    /// </summary>
    public GameObject GuangLan;
    /// <summary>
    /// CP000左边
    /// </summary>
    public GameObject CP000_Left;
    /// <summary>
    /// 射线那玩意
    /// </summary>
    public GameObject Cone;
    /// <summary>
    /// 投影仪
    /// </summary>
    public GameObject Cylinder;
    /// <summary>
    /// 手柄
    /// </summary>
    GameObject BTN;
    /// <summary>
    /// 看不见的那玩意
    /// </summary>
    public GameObject CP000Follow;
    /// <summary>
    /// 射线
    /// </summary>
    Ray ray;
    /// <summary>
    /// Built from the same origin and direction as ray. It is cast only against the "GuangXian"
    /// layer, while ray is cast against "CP000" and "Ground".
    /// </summary>
    Ray NewRay;
    /// <summary>
    /// 碰撞信息
    /// </summary>
    RaycastHit hit;
    RaycastHit NewHit;
    /// <summary>
    /// Records whether CP000Follow had a parent on the frame the press flag was consumed.
    /// </summary>
    bool CP000RightIsFollow;
    /// <summary>
    /// Set when the GuangXian ray hits "089ToMDIYXiaYi" in the IsChange branch. It is consumed in
    /// the other branch: when true, BTN is shrunk and turned red; when false, Cone is moved to
    /// (10,0,0).
    /// </summary>
    bool BTNisOpen;
    Text RotBtnText;
    /// <summary>
    /// Lower bound for CP000_Left's y, recomputed every frame from its z rotation.
    /// </summary>
    private float LimiteCP000LeftY;
    /// <summary>
    /// Becomes true on every frame where mouseState is 1. It is cleared on the first later frame
    /// where mouseState is 0, so the parent check runs once per transition.
    /// </summary>
    private bool IsFirstFrameDown;//第一帧
    /// <summary>
    /// Armed by a ground hit with mouseState 0. The next ground-hit frame snaps CP000_Left to
    /// CP000Follow and disarms it.
    /// </summary>
    private bool IsFirstFrameUp;//第一帧

    void Start()
    {
        // The whole lookup depends on these names. The field named for the left side actually
        // holds the child "CP000@Right", and a missing "HandheldController" throws here.
        CP000_Left = GameObject.Find("HandheldController").transform.Find("CP000@Right").gameObject;
        Cylinder = GameObject.Find("HandheldController").transform.Find("Cylinder").gameObject;
        Cone = GameObject.Find("Cone");
        RotBtnText = GameObject.Find("RotCanvas").transform.Find("RotBtn/RotBtnText").GetComponent<Text>();
        CP000Follow = GameObject.Find("CP000Follow");
        // GameObject.Find with a slash walks a hierarchy path and only finds active objects.
        BTN = GameObject.Find("RotCanvas/Btn");
        GuangLan = GameObject.Find("Cone1");
    }

    void Update()
    {
        // Only mouseState values 1 and 0 are handled; any other value leaves the flag unchanged.
        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameDown = true;
        }
        else if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameDown)
            {
                if (CP000Follow.transform.parent != null)
                {
                    CP000RightIsFollow = true;
                }
                else
                {
                    CP000RightIsFollow = false;
                }
                IsFirstFrameDown = false;
            }
        }
        // Floor rises with the z tilt. At 0° it is 0.0055, at 30° it is 0.0055 + 0.045 × 0.5 =
        // 0.028, and at 90° it is 0.0505.
        LimiteCP000LeftY = 0.0055f + 0.045f * Mathf.Abs(Mathf.Sin(CP000_Left.transform.localEulerAngles.z * Mathf.Deg2Rad));
        Vector3 PosLeft = CP000_Left.transform.position;
        // x is pinned to -0.3 every frame, before any other clamp runs.
        PosLeft.x = -0.3f;
        CP000_Left.transform.position = PosLeft;
        // The y floor applies only while xuanZhuan is active, which RotBtn toggles.
        if (Instance089.instance._YiDong.xuanZhuan.activeSelf)
        {
            Vector3 T0mpCan = CP000_Left.transform.position;
            if (T0mpCan.y <= LimiteCP000LeftY) { T0mpCan.y = LimiteCP000LeftY; }
            CP000_Left.transform.position = T0mpCan;
        }
        // Orientation is always taken from CP000Follow, so rotating that object steers the rays.
        CP000_Left.transform.eulerAngles = CP000Follow.transform.eulerAngles;
        //光线按钮
        if (BTN.transform.localScale == new Vector3(0.1f, 0.05f, 0.1f))
        {
            BTN.GetComponent<MeshRenderer>().material.color = new Color(123 / 255f, 0, 0);
        }
        // Layer 0 casts along -right and layer 8 along +right. Any other layer leaves the rays
        // built on the previous frame.
        if (CP000Follow.layer == 0)
        {//射线回归
            ray = new Ray(CP000_Left.transform.position, -CP000_Left.transform.right);
            NewRay = new Ray(CP000_Left.transform.position, -CP000_Left.transform.right);
        }
        else if (CP000Follow.layer == 8)
        {//射线放出去
            //射线更新
            ray = new Ray(CP000_Left.transform.position, CP000_Left.transform.right);
            NewRay = new Ray(CP000_Left.transform.position, CP000_Left.transform.right);
        }

        //判读位置
        if (CameraMain_S.IsChange)
        {
            if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("CP000")))
            {
                // Listed names keep the raised offset and all other names get the +x offset.
                // "089GuiTaiKongZhiDian" additionally sets BuZhou_Two.
                Cone.transform.position = new Vector3(hit.point.x, hit.point.y + 0.05f, hit.point.z);
                if (hit.collider.name == "ViewOne" || hit.collider.name == "MoShi091" || hit.collider.name == "10_091_JingXiang") { }
                else if (hit.collider.name == "ZhongJie23" || hit.collider.name == "Check23" || hit.collider.name == "Next23" || hit.collider.name == "089BuZhou2" || hit.collider.name == "089CaoZuo") { }
                else if (hit.collider.name == "089GuiTaiKongZhiDian") { Instance089.instance.BuZhou_Two = true; }
                else if (hit.collider.name == "089BuZhou") { }
                else if (hit.collider.name == "089GlassSet") { }
                else if (hit.collider.name == "089Create106" || hit.collider.name == "089CreateOne") { }
                else if (hit.collider.name == "089CaoZuo") { }
                else if (hit.collider.name == "089QiDongQi") { }
                else if (hit.collider.name == "089BuZhouDmg") { }
                else
                {
                    Cone.transform.position = new Vector3(hit.point.x + 0.05f, hit.point.y, hit.point.z);
                }
            }
            // This cast runs after the CP000 cast, so when both hit, this placement wins.
            if (Physics.Raycast(NewRay, out NewHit, 100, 1 << LayerMask.NameToLayer("GuangXian")))
            {
                // Later lines override earlier ones. For example, "089QiDongQi" first gets +0.025
                // from the else branch, then +0.021 from the check below.
                Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y + 0.05f, NewHit.point.z);
                if (NewHit.collider.name == "QiDongQi")
                {
                    Cone.transform.position = new Vector3(NewHit.point.x, NewHit.point.y + 0.05f, NewHit.point.z);
                }
                else
                {
                    Cone.transform.position = new Vector3(NewHit.point.x + 0.025f, NewHit.point.y, NewHit.point.z);
                }
                if (NewHit.collider.name == "089QiDongQi")
                {//激光开启
                    Cone.transform.position = new Vector3(NewHit.point.x + 0.021f, NewHit.point.y, NewHit.point.z);
                }
                // Turns Cone to face into the surface that was hit.
                if (NewHit.collider.name == "089JiGuangMeasurement") { Cone.transform.forward = -NewHit.normal; }
                if (NewHit.collider.name == "089ToMDIYXiaYi") { BTNisOpen = true; }
                if (NewHit.collider.name == "089BuZhouDmg") { Cone.transform.position = new Vector3(NewHit.point.x - 0.05f, NewHit.point.y, NewHit.point.z); }
            }
        }
        else
        {
            // Clamps x to no less than -1.35 and z to no more than 0.56.
            Vector3 dic = CP000_Left.transform.position;
            if (dic.x <= -1.35f)
            {
                CP000_Left.transform.position = new Vector3(-1.35f, CP000_Left.transform.position.y, CP000_Left.transform.position.z);
            }
            Vector3 NewDic = CP000_Left.transform.position;
            if (NewDic.z >= 0.56f)
            {
                CP000_Left.transform.position = new Vector3(CP000_Left.transform.position.x, CP000_Left.transform.position.y, 0.56f);
            }
            // Releasing while BTN is on layer 8 returns both objects to layer 0. On the next frame
            // the ray then points along -right again, and ShowLine.UseObj is cleared.
            if (BTN.layer == 8 && Lab3D.mouseState == 0)
            {
                BTN.layer = 0;
                CP000Follow.layer = 0;
                ShowLine.UseObj = null;
                if (BTNisOpen)
                {
                    BTN.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
                    BTN.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0);
                    BTNisOpen = false;
                }
                else
                {
                    Cone.transform.position = new Vector3(10, 0, 0);
                }
            }
            // Wheels, RotBtn and "069BuZhou" adjust Cone below, but both branches of the final
            // name check assign the same value. Cone therefore ends at (x+0.05, y−0.05, z) for
            // every CP000 hit.
            if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("CP000")))
            {
                Cone.transform.position = new Vector3(hit.point.x + 0.05f, hit.point.y, hit.point.z);
                if (hit.collider.name == "WheelL" || hit.collider.name == "WheelR")
                {
                    Cone.transform.position = new Vector3(hit.point.x, hit.point.y, hit.point.z - 0.05f);
                }
                if (hit.collider.name == "RotBtn")
                {
                    BTN.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
                    Cone.transform.position = new Vector3(hit.point.x + 0.025f, hit.point.y, hit.point.z);
                }

                if (Lab3D.mouseState == 0 && IsFirstFrameDown)
                {
                    if (CP000Follow.transform.parent != null)
                    {
                        CP000RightIsFollow = true;
                    }
                    else
                    {
                        CP000RightIsFollow = false;
                    }
                    IsFirstFrameDown = false;
                }

                // With mouseState 1 the top of Update sets the flag again each frame and this line
                // clears it. A press last seen over a wheel therefore skips the parent check on
                // release.
                if (hit.collider.name == "WheelL" || hit.collider.name == "WheelR")
                {
                    IsFirstFrameDown = false;
                }
                if (hit.collider.name == "069BuZhou")
                {
                    Cone.transform.position = new Vector3(hit.point.x, hit.point.y, hit.point.z + 0.05f);
                }

                // Cylinder shows while mouseState is 1 and hides at 0, but only on frames where
                // this ray hits.
                if (Lab3D.mouseState == 1)
                {
                    Cylinder.SetActive(true);
                }
                else if (Lab3D.mouseState == 0)
                {
                    Cylinder.SetActive(false);
                }
                // Examples: with CP000Follow at y = 0.3 over "Board", its pose is copied. At y =
                // 0.03 over another collider, Cone is hidden and CP000Follow is unparented. At y =
                // 0.3 over another collider, Cone is shown and the pose is copied.
                if (hit.collider.name == "Board")
                {
                    if (0.505 >= CP000Follow.transform.position.y)
                    {
                        CP000Follow.transform.position = CP000_Left.transform.position;
                        CP000Follow.transform.localEulerAngles = CP000_Left.transform.localEulerAngles;
                    }


                }
                else if (CP000Follow.transform.position.y <= 0.0505)
                {
                    Cone.SetActive(false);
                    CP000Follow.transform.SetParent(null);//解除父子关系
                    
                }
                else
                {
                    Cone.SetActive(true);
                    CP000Follow.transform.position = CP000_Left.transform.position;
                    CP000Follow.transform.localEulerAngles = CP000_Left.transform.localEulerAngles;
                }
                if (hit.collider.name != "ViewOne" && hit.collider.name != "MoShi091" && hit.collider.name != "10_091_JingXiang" && hit.collider.name != "gps_bg_03_block01"
                    && hit.collider.name != "089BuZhou"&& hit.collider.name != "089CaoZuo" && hit.collider.name != "089CaoZuoBTN" && hit.collider.name != "089GlassSet"
                    && hit.collider.name != "089Create106" && hit.collider.name != "089CreateOne" && hit.collider.name != "089JiGuangMeasurement"
                    && hit.collider.name != "089QiDongQi" && hit.collider.name != "089GuiTaiKongZhiDian" && hit.collider.name != "089BuZhouDmg" && hit.collider.name != "089BuZhou2"
                    && hit.collider.name != "089ToMDIYXiaYi"
                    && hit.collider.name != "089BuZhouDmg")
                {
                    //光线碰撞
                    Cone.transform.position = new Vector3(hit.point.x + 0.05f, hit.point.y - 0.05f, hit.point.z);
                }
                else
                {
                    Cone.transform.position = new Vector3(hit.point.x + 0.05f, hit.point.y - 0.05f, hit.point.z);
                }
            }
            // Reuses ray and overwrites hit. Because the check comes before the arming, the snap
            // happens on a later frame, never on the frame that armed it.
            if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Ground")))
            {
                if (IsFirstFrameUp)
                {
                    CP000_Left.transform.position = CP000Follow.transform.position;
                    IsFirstFrameUp = false;
                }
                if (Lab3D.mouseState == 0)
                {
                    IsFirstFrameUp = true;
                }
            }
            else
            {
                //射线碰撞
                if (Cone.activeSelf)
                {
                    Cone.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Ignored while IsChange is true. Otherwise it flips xuanZhuan, which also turns the y floor
    /// in Update on or off, then sets the label text from languagesDic.
    /// </summary>
    public void RotBtn()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }
        Instance089.instance._YiDong.xuanZhuan.SetActive(!Instance089.instance._YiDong.xuanZhuan.activeSelf);
        if (Instance089.instance._YiDong.xuanZhuan.activeSelf)
        {
            RotBtnText.text = Lab3D.languagesDic["LiKai"];
        }
        else
        { 
            RotBtnText.text = Lab3D.languagesDic["XuanZhuan"];
        }
    }
}
