//分类:脚本
//功能:设备-填空项_光具组控制

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Drives an optical-bench experiment in a 3D lab. Awake registers the bench as a LabObjectOptics,
/// renames its parts with the shared Lab3D.ObjNameNO counter and gives 18 parts a
/// Lab3D.TranslateControl. Start publishes the bench pose as six LabProgram variables. Each
/// LateUpdate finds the first part on the "Interactive" layer and attaches the marker and
/// fine-adjust children to it; scroll, Jump or a fine-adjust click then recomputes the optics.
/// SettingDeng places seven spectrum strips through CountZheSheLv's Snell's-law refraction.
/// SettingGuangPing shows, sizes and fades the flame image from candle, lens and screen distances
/// kept in shared fields.
/// </summary>
public class _GuangJuZuo_S : MonoBehaviour
{

    /// <summary>
    /// Part moved by the WeiTiao_Add and WeiTiao_Sub clicks in LateUpdate. Only the selection
    /// branches that also show WeiTiao assign it. Selecting YiZiBan, ZhaiFengBan or AoTouJing
    /// leaves the previously selected part here.
    /// </summary>
    GameObject SelectedObj;

    //光源
    public GameObject GuangYuan;
    GameObject DengJia;
    GameObject ZhaiFenTou;

    //辣烛
    public GameObject LaZhu;
    GameObject ZhuTai;
    GameObject ZhuFire;
    GameObject RayStar;
    GameObject S1_;
    GameObject S2_;

    //三棱镜
    public GameObject SanLengJing;
    GameObject SanLengJingJia;

    //一字板
    public GameObject YiZiBan;
    GameObject YiZiBanZuo;

    //窄缝板
    public GameObject ZhaiFengBan;
    GameObject ZhaiFengBanZuo;

    //磨砂玻璃
    public GameObject MoShaBoLi;
    GameObject MoShaBoLiZuo;

    //光屏
    public GameObject GuangPing;
    GameObject Ping_;
    GameObject GuangPingZuo;
    GameObject HuoMiao;
    GameObject HuoMiaoPlan;
    /// <summary>
    /// Per-renderer material instances for the flame image plane and its two ring pieces.
    /// SettingGuangPing writes their _TintColor alpha. Awake puts them in render queue 4000, so
    /// they draw after the default transparent queue of 3000.
    /// </summary>
    Material FireCloneMat;
    Material FireCloneMatYuanPian;
    Material FireCloneMatYuanPian_;

    //凸透镜
    public GameObject TuTouJing;
    GameObject TuTouJingZuo;
    GameObject JingPian;
    GameObject YuanPian_0;
    GameObject YuanPian_1;
    GameObject TTJ_Cam;
    Material CamMat;
    Material BoLiMat;
    GameObject JiaoDianSphere_0;
    GameObject JiaoDianSphere_1;

    //凹透镜
    public GameObject AoTouJing;
    GameObject AoTouJingZuo;

    //光谱
    GameObject Guang_red;
    GameObject Guang_orange;
    GameObject Guang_yellow;
    GameObject Guang_green;
    GameObject Guang_cyne;
    GameObject Guang_blue;
    GameObject Guang_purple;
    /// <summary>
    /// Distance between the red and orange strip positions; SettingDeng halves it into both strips'
    /// x scale.
    /// </summary>
    float Dis;
    bool Bool_red;
    bool Bool_orange;
    bool Bool_yellow;
    bool Bool_green;
    bool Bool_cyne;
    bool Bool_blue;
    bool Bool_pueple;
    /// <summary>
    /// SettingDeng saves the slit-head ray and its hit here. CountZheSheLv reads them back for the
    /// entry normal and to step past the entry point, so its results only make sense right after
    /// SettingDeng's raycast.
    /// </summary>
    Ray Deng_ray;
    RaycastHit Deng_hit;
    Vector3 HitPoint;

    /// <summary>
    /// Working ray and hit shared by the steps of CountZheSheLv. Step 0 builds the ray inside the
    /// glass, and later steps cast it and replace it after a refraction.
    /// </summary>
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Candle-to-lens distance in scene units minus 0.0015, set by SettingGuangPing. Its sign picks
    /// the ray direction in SettingLaZhu. Times 100 it is the object distance compared with the
    /// 10.5 and 21 bounds.
    /// </summary>
    float LaZhu_TuTouJing;
    float LaZhu_GuangPing;
    float ZhuTai_TuTouJingZuo;
    float ZhuTai_GuangPingZuo;
    float S1_S2_Distance;
    /// <summary>
    /// World height for the flame image: the mean y of the last pair of S1_ entries that are both
    /// non-null, found by the loop at the top of SettingGuangPing.
    /// </summary>
    float S1_S2_Z;
    /// <summary>
    /// Smaller of the two x distances from the screen holder to the focus spheres; it sizes the
    /// flame image. When the two distances are equal it keeps its previous value.
    /// </summary>
    float Ping_JD_Dis;
    /// <summary>
    /// Loop bound that SettingGuangPing raises by one for each non-null pair, so the loop runs
    /// until the first pair with a null entry.
    /// </summary>
    int XungHuanNum;
    /// <summary>
    /// Set by SettingLaZhu when the candle ray hits "RayStar_Cursor"; SettingTuTouJing does nothing
    /// while it is false.
    /// </summary>
    bool FindTuTouJing;

    Ray LaZhu_ray;
    RaycastHit LaZhu_hit;

    /// <summary>
    /// Lens-to-screen distance times 100, set by SettingGuangPing. It is compared with the computed
    /// image distance, and its sign picks the lens ray direction in SettingTuTouJing.
    /// </summary>
    float TuTouJing_GuangPing;
    /// <summary>
    /// True after SettingTuTouJing's lens ray first hits a collider named "光屏".
    /// </summary>
    bool FindGuangPing;
    Ray TuTouJing_ray;
    RaycastHit TuTouJing_hit;

    Ray GuangPing_ray;
    RaycastHit GuangPing_hit;

    /// <summary>
    /// Marker child that LateUpdate moves to the selected part and parents under it. Awake hides it
    /// until the first selection.
    /// </summary>
    GameObject FanDaBiaoJi;
    /// <summary>
    /// Set once the markers are placed for the current selection, so LateUpdate places them only
    /// once per press. It is cleared on left mouse release.
    /// </summary>
    bool SetBiaoJiCam;

    /// <summary>
    /// Fine-adjust control whose WeiTiao_Add and WeiTiao_Sub colliders nudge SelectedObj by 0.001
    /// along its local x.
    /// </summary>
    GameObject WeiTiao;

    /// <summary>
    /// Last seen RunOptics_S.LightState. LateUpdate calls LightChange only when the static state
    /// differs from this copy.
    /// </summary>
    bool light_;

    Ray ClickRay;
    RaycastHit ClickHit;

    bool Is2D = true;
    bool Is3D = true;

    bool ForstIn;

    /// <summary>
    /// Seconds summed by LateUpdate until the total reaches 0.1.
    /// </summary>
    float JiShi;

    /// <summary>
    /// Record registered in Lab3D.labObjs. Fields x0..rz0 hold the saved pose, and x..rz hold the
    /// running pose that PreparObjDatasForRun copies from them.
    /// </summary>
    LabObjectOptics labObj;


    TCControler TC;

    /// <summary>
    /// Runs before Start and assigns every part field that Start, LateUpdate and the Setting
    /// methods read, looking each part up by child-name prefix. Counting the bench itself, 19
    /// renames each take the next Lab3D.ObjNameNO, so one Awake raises the shared counter by 19.
    /// </summary>
    void Awake()
    {
        // Caching the state here means the first LateUpdate calls LightChange only if the state
        // changed after Awake.
        light_ = RunOptics_S.LightState;

        //添加光学对象
        {
            labObj = new LabObjectOptics();

            labObj.gmeObj = base.gameObject;

            // The post-increment gives the object name the current counter value, while showName
            // below starts from the incremented one. For example, counter 5 gives the name "光具座5"
            // and, with no clash, the showName "光具座6".
            this.gameObject.name = "光具座" + Lab3D.ObjNameNO++;
            labObj.name = this.gameObject.name;

            //显示名称不重复
            int nameNO = 0;
            bool isRepeat = true;
            // Retries with a larger suffix until no other registered object has the same showName,
            // restarting the scan from the first entry each time. labObj is not in the list yet,
            // so only other objects are compared. For example, if "光具座6" is taken, nameNO becomes
            // 1 and "光具座7" is tried.
            while (isRepeat)
            {
                isRepeat = false;
                labObj.showName = "光具座" + (Lab3D.ObjNameNO + nameNO);

                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        nameNO++;
                        isRepeat = true;
                        break;
                    }
                }
            }

            labObj.parentName = string.Empty;
            labObj.prefabName = "光源";
            labObj.type = "光具座";
            labObj.iSelectOrder = 1;

            labObj.position0 = base.transform.position;
            labObj.eulerAngles0 = base.transform.eulerAngles;
            labObj.scale0 = base.transform.localScale;

            labObj.isCastShadows = true;
            labObj.isRigidbody = false;

            //限制坐标
            {
                // Limit types are chosen here from the camera projection, and Update switches them
                // again whenever the main camera's projection changes.
                if (Camera.main.orthographic)
                {
                    labObj.limitPXType = 0;
                    labObj.limitPYType = 0;
                    labObj.limitPZType = 0;
                }
                else
                {
                    labObj.limitPXType = 2;
                    labObj.limitPYType = 2;
                    labObj.limitPZType = 2;
                }

                // Allowed bench position box: the desk bounds shrunk by 1 on each x side and 1.25
                // on each z side, with the floor raised by 2.11 and the top lowered by 1.
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.11f, Lab3D.labScene.desktopMin.z + 1.25f);
                labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

                labObj.limitEXType = 0;
                labObj.limitEYType = 0;
                labObj.limitEZType = 0;
            }

            // Saved pose and scale. PreparObjDatasForRun copies these into the running fields and
            // back onto the transform, so localScale x, y and z round-trip through dLength, dWidth
            // and dHeight.
            labObj.x0 = this.gameObject.transform.position.x;
            labObj.y0 = this.gameObject.transform.position.y;
            labObj.z0 = this.gameObject.transform.position.z;

            labObj.rx0 = this.gameObject.transform.eulerAngles.x;
            labObj.ry0 = this.gameObject.transform.eulerAngles.y;
            labObj.rz0 = this.gameObject.transform.eulerAngles.z;

            labObj.dLength0 = this.gameObject.transform.localScale.x;
            labObj.dWidth0 = this.gameObject.transform.localScale.y;
            labObj.dHeight0 = this.gameObject.transform.localScale.z;

            labObj.isMenuEnable = true;

            // Two-entry context menu. strMenu and iMenuState are sized to match iCount, so adding
            // an entry means changing all three together.
            labObj.labMenu = new LabMenu();
            labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            labObj.labMenu.iCount = 2;
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.iMenuState = new int[2];
            labObj.labMenu.isShowing = false;
            labObj.labMenu.strMenu[0] = "参数设置";
            labObj.labMenu.iMenuState[0] = 2;
            labObj.labMenu.strMenu[1] = "初始化";
            labObj.labMenu.iMenuState[1] = 2;

            labObj.settingDialogName = "节点模块_光源";

            Lab3D.labObjs.Add(labObj);
        }

        //标记与微调
        {
            // Both helpers stay hidden until LateUpdate shows them for a selected part.
            FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "FanDaBiaoJi");
            FanDaBiaoJi.SetActive(false);

            WeiTiao = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "WeiTiao");
            WeiTiao.SetActive(false);
        }

        // Each part block below assigns a new TranslateControl before filling it, so no two
        // entries in Lab3D.tranCtrls share an instance.
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();

        //光源
        {
            GuangYuan = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "GuangYuan");
            GuangYuan.name = "光源" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = GuangYuan;
                // Parts that ride the bench get a line along x from -0.433 to 0.433 at their own
                // height, with rotate (90, 0, 0). Their holders get a short line along z with
                // rotate (0, 90, 0), and DengJia gets a line down y to -0.78.
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.3186f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.3186f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            DengJia = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "灯架");
            DengJia.name = "灯架" + Lab3D.ObjNameNO++;

            // Slit head: the origin and direction of SettingDeng's ray and the source point that
            // CountZheSheLv refracts from. Unlike most parts, it is not renamed.
            ZhaiFenTou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "摘奋头");

            //光谱
            Guang_red = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_red");
            // Spectrum strips, with red looked up just above. SettingDeng places them and
            // LightChange tints them.
            Guang_orange = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_orange");
            Guang_yellow = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_yellow");
            Guang_green = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_green");
            Guang_cyne = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_cyne");
            Guang_blue = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_blue");
            Guang_purple = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Guang_purple");

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = DengJia;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, -0.78f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //辣烛
        {
            LaZhu = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "LaZhu");

            RayStar = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "RayStar");

            LaZhu.name = "LaZhu" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = LaZhu;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.2694114f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.2694114f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            ZhuTai = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "ZhuTai");

            // Candle flame; SettingLaZhu casts along its right axis, or against it.
            ZhuFire = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "ZhuFire");

            // Objects carrying S_1 components. SettingGuangPing averages the y of their S1_
            // entries to get the flame image height.
            S1_ = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "S_1");
            S2_ = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "S_2");

            ZhuTai.name = "ZhuTai" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = ZhuTai;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.53f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //三棱镜
        {
            SanLengJing = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "SanLengJing");
            // The new name no longer starts with "SanLengJing", the prefix the SanLengJingJia
            // lookup below also begins with.
            SanLengJing.name = "三棱镜" +  Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = SanLengJing;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.2808f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.2808f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            SanLengJingJia = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "SanLengJingJia");
            SanLengJingJia.name = "三棱镜架_1" +  Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = SanLengJingJia;
                tranCtrl.lineBegin = new Vector3(0, 0, -0.48f);
                tranCtrl.lineEnd = new Vector3(0, 0, 0.129f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //一字板
        {
            YiZiBan = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "YiZiBan");
            YiZiBan.name = "YiZiBan" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = YiZiBan;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.312f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.312f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            YiZiBanZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "YiZiBanZuo");
            YiZiBanZuo.name = "YiZiBanZuo" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = YiZiBanZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.6f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //窄缝板
        {
            ZhaiFengBan = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "ZhaiFengBan");
            ZhaiFengBan.name = "ZhaiFengBan" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = ZhaiFengBan;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.312f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.312f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            ZhaiFengBanZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "ZhaiFengBanZuo");
            ZhaiFengBanZuo.name = "ZhaiFengBanZuo" + Lab3D.ObjNameNO++; 

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = ZhaiFengBanZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.608f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //磨砂玻璃
        {
            MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "MoShaBoLi");
            MoShaBoLi.name = "MoShaBoLi" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = MoShaBoLi;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.317f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.317f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "MoShaBoLiZuo");
            MoShaBoLiZuo.name = "MoShaBoLiZuo" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = MoShaBoLiZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.64f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //光屏
        {
            GuangPing = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "GuangPing");

            Ping_ = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Ping_");

            GuangPing.name = "GuangPing" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = GuangPing;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.2889f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "GuangPingZuo");

            HuoMiao = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "HuoMiao");

            HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "HuoMiao_plane_59");
            // Renderer.material gives this renderer its own material instance, so the tint set
            // later changes only this bench's flame image.
            FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
            FireCloneMat.renderQueue = 4000;

            FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "YuanPian_Mat_59_1").GetComponent<MeshRenderer>().material;
            FireCloneMatYuanPian.renderQueue = 4000;
            FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "YuanPian_Mat_59_2").GetComponent<MeshRenderer>().material;
            FireCloneMatYuanPian_.renderQueue = 4000;

            GuangPingZuo.name = "GuangPingZuo" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = GuangPingZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, -0.036f);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.098f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //凸透镜
        {
            TuTouJing = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing");

            // Looked up with the same prefix as TuTouJing, before TuTouJing is renamed.
            YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJing");

            TuTouJing.name = "TuTouJing" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = TuTouJing;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.2889f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "TuTouJingZuo");

            JingPian = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "JingPian");

            // Focus markers. SettingGuangPing measures the screen holder's x distance to each one
            // to size the flame image.
            JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "JiaoDianSphere_0");
            JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "JiaoDianSphere_1");

            TuTouJingZuo.name = "TuTouJingZuo" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = TuTouJingZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.67f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }

        //凹透镜
        {
            AoTouJing = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "AoTouJing");
            AoTouJing.name = "AoTouJing" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = AoTouJing;
                tranCtrl.lineBegin = new Vector3(-0.433f, 0.321f, 0);
                tranCtrl.lineEnd = new Vector3(0.433f, 0.321f, 0);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(90, 0, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }

            AoTouJingZuo = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "AoTouJingZuo");
            AoTouJingZuo.name = "AoTouJingZuo" + Lab3D.ObjNameNO++;

            //添加平移控制
            {
                tranCtrl = new Lab3D.TranslateControl();
                tranCtrl.type = 3;
                tranCtrl.gameObject = AoTouJingZuo;
                tranCtrl.lineBegin = new Vector3(0, 0, 0);
                tranCtrl.lineEnd = new Vector3(0, 0, -0.67f);
                tranCtrl.position = new Vector3(0, 0, 0);
                tranCtrl.rotate = new Vector3(0, 90, 0);
                tranCtrl.isCheckMinMax = false;
                Lab3D.tranCtrls.Add(tranCtrl);
            }
        }
    }

    /// <summary>
    /// SettingGuangPing runs once on the initial layout. PreparObjDatasForRun must come before the
    /// variables, because their initial values read labObj.x..rz, which it fills from the saved
    /// x0..rz0.
    /// </summary>
    void Start()
    {
        SettingGuangPing();

        PreparObjDatasForRun();

        //添加变量
        LabProgram.BL bl;

        // Six program variables named showName plus "_x", "_y", "_z", "_rx", "_ry" and "_rz"; for
        // example, "光具座6" gives "光具座6_x". Values are stored as the ToString text of the running
        // pose.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_x";
        bl.strType = string.Empty;
        bl.strNote = "x坐标";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_y";
        bl.strType = string.Empty;
        bl.strNote = "y坐标";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_z";
        bl.strType = string.Empty;
        bl.strNote = "z坐标";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_rx";
        bl.strType = string.Empty;
        bl.strNote = "x轴角度";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ry";
        bl.strType = string.Empty;
        bl.strNote = "y轴角度";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_rz";
        bl.strType = string.Empty;
        bl.strNote = "z轴角度";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Is2D and Is3D start true, so the first frame applies the current camera's limits. After
    /// that, each camera change flips the limit types once and swaps the flags.
    /// </summary>
    void Update()
    {
        //限制移动范围
        #region 判断x,y,z方向是否有约束
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }
        else if (UnityEngine.Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }
        #endregion

        // Both calls run every frame after the limit types above are settled, so they see this
        // frame's types.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        // JiShi grows by the frame time until it reaches 0.1 seconds. SettingGuangPing is called
        // here only if the running sum lands exactly on 0.08f.
        if (JiShi < 0.1f)
        {
            JiShi += Time.deltaTime;

            if (JiShi == 0.08f)
            {
                SettingGuangPing();
            }
        }

        #region 光源开关
        // Polls the static light state every frame and retints the strips only when it changes.
        if (RunOptics_S.LightState != light_)
        {
            light_ = RunOptics_S.LightState;

            LightChange();
        }
        #endregion

        #region 光谱显示
        // Only the first match is handled, in this order: GuangYuan/DengJia, LaZhu/ZhuTai,
        // SanLengJing, YiZiBan, ZhaiFengBan, MoShaBoLi, GuangPing/GuangPingZuo,
        // TuTouJing/TuTouJingZuo, AoTouJing. Each branch's marker setup runs once per selection,
        // because SetBiaoJiCam blocks it until the mouse is released.
        if (GuangYuan.layer == LayerMask.NameToLayer("Interactive") || DengJia.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = GuangYuan;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                // Placed at the part's x with a fixed world y and z, then parented so it follows
                // the part as it slides. FanDaBiaoJi gets the same treatment lower down, at y
                // 0.076.
                WeiTiao.transform.position = new Vector3(GuangYuan.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(GuangYuan.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                FanDaBiaoJi.transform.position = new Vector3(GuangYuan.transform.position.x, 0.076f, -0.0936f);

                FanDaBiaoJi.transform.SetParent(GuangYuan.transform);

                SetBiaoJiCam = true;
            }

            // Scroll wheel or Jump input while this part is selected recomputes the spectrum.
            // SettingDeng also requires GuangPing to be active, so with only MoShaBoLi active it
            // returns early.
            if (SanLengJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse ScrollWheel") != 0 || UnityEngine.Input.GetAxis("Jump") != 0)
                {
                    SettingDeng();
                }
            }
        }
        else if (LaZhu.layer == LayerMask.NameToLayer("Interactive") || ZhuTai.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = LaZhu;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                WeiTiao.transform.position = new Vector3(LaZhu.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(LaZhu.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x, 0.076f, -0.0936f);

                FanDaBiaoJi.transform.SetParent(LaZhu.transform);

                SetBiaoJiCam = true;
            }

            // Moving the candle rebuilds the flame image while the lens and a screen or frosted
            // glass are active.
            if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse ScrollWheel") != 0 || UnityEngine.Input.GetAxis("Jump") != 0)
                {
                    SettingGuangPing();
                }
            }
        }
        else if (SanLengJing.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = SanLengJing;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                WeiTiao.transform.position = new Vector3(SanLengJing.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(SanLengJing.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                // The marker goes to the object named Lab3D.lastSelectedGmeObjName, while WeiTiao
                // above stays on the prism.
                GameObject g = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(g.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(g.transform);

                SetBiaoJiCam = true;
            }
        }
        else if (YiZiBan.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                // No SelectedObj or WeiTiao change here, so a fine-adjust click afterwards moves
                // whichever part was selected before.
                GameObject g = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(g.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(g.transform);

                SetBiaoJiCam = true;
            }
        }
        else if (ZhaiFengBan.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                GameObject g = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(g.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(g.transform);

                SetBiaoJiCam = true;
            }
        }
        else if (MoShaBoLi.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = MoShaBoLi;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                WeiTiao.transform.position = new Vector3(MoShaBoLi.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(MoShaBoLi.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                // Positioned at the last selected object's x but parented to MoShaBoLi.
                GameObject g = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(g.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(MoShaBoLi.transform);

                SetBiaoJiCam = true;
            }
        }
        else if (GuangPing.layer == LayerMask.NameToLayer("Interactive") || GuangPingZuo.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = GuangPing;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                WeiTiao.transform.position = new Vector3(GuangPing.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(GuangPing.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x, 0.076f, -0.0936f);

                FanDaBiaoJi.transform.SetParent(GuangPing.transform);

                SetBiaoJiCam = true;
            }

            // Only one of the two recomputations runs. SettingGuangPing takes priority when the
            // lens and a screen or glass are active; otherwise SettingDeng runs if the light
            // source and prism are active.
            if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf)
                && (Input.GetAxis("Mouse ScrollWheel") != 0 || UnityEngine.Input.GetAxis("Jump") != 0))
            {
                SettingGuangPing();
            }
            else if (GuangYuan.activeSelf && SanLengJing.activeSelf
                && (Input.GetAxis("Mouse ScrollWheel") != 0 || UnityEngine.Input.GetAxis("Jump") != 0))
            {
                SettingDeng();
            }
        }
        else if (TuTouJing.layer == LayerMask.NameToLayer("Interactive") || TuTouJingZuo.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                SelectedObj = TuTouJing;

                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }

                WeiTiao.transform.position = new Vector3(TuTouJing.transform.position.x, 0.156f, -0.075f);

                WeiTiao.transform.SetParent(TuTouJing.transform);

                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x, 0.076f, -0.0936f);

                FanDaBiaoJi.transform.SetParent(TuTouJing.transform);

                SetBiaoJiCam = true;
            }

            if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse ScrollWheel") != 0 || UnityEngine.Input.GetAxis("Jump") != 0)
                {
                    SettingGuangPing();
                }
            }
        }
        else if (AoTouJing.layer == LayerMask.NameToLayer("Interactive"))
        {
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }

                GameObject g = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(g.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(g.transform);

                SetBiaoJiCam = true;
            }
        }
        #endregion

        #region 取消标记
        // Clearing the flag on left-button release lets the next selection place the markers
        // again; this needs a non-null Lab3D.lastSelectedGmeObjName.
        if (Lab3D.lastSelectedGmeObjName != null && Input.GetMouseButtonUp(0) && SetBiaoJiCam)
        {
            SetBiaoJiCam = false;
        }
        #endregion

        #region 微调位置
        if (Input.GetMouseButtonDown(0))
        {
            // Every left click casts from the mouse into the scene, but only colliders named
            // WeiTiao_Add or WeiTiao_Sub cause any action.
            ClickRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ClickRay, out ClickHit))
            {
                if (ClickHit.collider.name == "WeiTiao_Add")
                {
                    // Space.Self moves the part 0.001 units along its own x axis; for an unrotated
                    // part, x 0.100 becomes 0.101. Only the flame image is recomputed afterwards,
                    // not the spectrum.
                    SelectedObj.transform.Translate(0.001f, 0, 0, Space.Self);

                    SettingGuangPing();
                }
                else if (ClickHit.collider.name == "WeiTiao_Sub")
                {
                    SelectedObj.transform.Translate(-0.001f, 0, 0, Space.Self);

                    SettingGuangPing();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Resets the running pose to the saved one and pushes it onto the transform; Start and
    /// ApplyPropertyPanel call it. For example, after ApplyPropertyPanel stores x0 = 0.2, this
    /// moves the bench to x 0.2.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// Copies the bench's current world position and rotation into the saved x0..rz0, so a later
    /// PreparObjDatasForRun restores the moved pose rather than the one from Awake. Scale is not
    /// copied.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        LabObjectOptics nowObjOps = labObj;

        nowObjOps.x0 = this.gameObject.transform.position.x;
        nowObjOps.y0 = this.gameObject.transform.position.y;
        nowObjOps.z0 = this.gameObject.transform.position.z;

        nowObjOps.rx0 = this.gameObject.transform.eulerAngles.x;
        nowObjOps.ry0 = this.gameObject.transform.eulerAngles.y;
        nowObjOps.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Fills Lab3D.propertySets in a fixed order: 0 label, 1 name, 2 line, 3 label, 4–6 x, y, z, 7
    /// label, 8–10 rx, ry, rz. ApplyPropertyPanel reads values back by these indices, so any
    /// insertion or reordering here must be matched there.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();//add propertyParas

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "基本属性";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "标名";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "datc";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "line";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "位置";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "x";
        propertySet.strEnd = "0.01cm";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        // Each value is formatted with Lab3D.strNumberRule and parsed back, so the spin box starts
        // from the formatted value. All ranges are inclusive: x in [-1, 1], y in [0, 1], z in
        // [-0.75, 0.75].
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "y";
        propertySet.strEnd = "0.01cm";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "z";
        propertySet.strEnd = "0.01cm";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "旋转";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rx";
        propertySet.strEnd = "degree";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        // Rotations accept -360 to 360 inclusive and start from the saved Euler angles, which
        // Unity reports in the 0–360 range.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "ry";
        propertySet.strEnd = "degree";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rz";
        propertySet.strEnd = "degree";
        propertySet.strType = "spin";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Walks the indices written by SetPropertyPanel. It skips 0, reads the name at 1, skips 2 and
    /// 3, reads x, y and z at 4–6, skips 7, and reads rx, ry and rz at 8–10. The values land in the
    /// saved x0..rz0 fields, so they also become the reset pose.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;

        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        PreparObjDatasForRun();
    }

    /// <summary>
    /// The slit-head ray must hit a collider whose parent is named "灯"; that hit, kept in Deng_hit,
    /// is the entry surface CountZheSheLv refracts at. Each strip's world position becomes the
    /// screen point for one index, from 1.28 for red up to 1.34 for purple in steps of 0.01.
    /// </summary>
    public void SettingDeng()
    {
        if (!GuangYuan.activeSelf || !SanLengJing.activeSelf || !GuangPing.activeSelf)
            return;

        Deng_ray = new Ray(ZhaiFenTou.transform.position, ZhaiFenTou.transform.forward);

        // Scene-view line only; it does not affect the raycast.
        Debug.DrawRay(ZhaiFenTou.transform.position, ZhaiFenTou.transform.forward * 100, Color.blue);

        if (!Physics.Raycast(Deng_ray, out Deng_hit))
            return;

        if (Deng_hit.collider.gameObject.transform.parent.name != "灯")
            return;
        HitPoint = Deng_hit.point;

        Guang_red.transform.position = CountZheSheLv(HitPoint, 1.28f);
        Guang_orange.transform.position = CountZheSheLv(HitPoint, 1.29f);

        // Red and orange are resized only when neither local x equals -6813.011. Each strip's x
        // scale becomes half their distance, so a gap of 0.02 gives 0.01. The other five strips
        // keep their scale.
        Vector3 redPos = Guang_red.transform.localPosition;

        if (redPos.x != -6813.011f)
        {
            Vector3 orangePos = Guang_orange.transform.localPosition;

            if (orangePos.x != -6813.011f)
            {
                Dis = Vector3.Distance(Guang_red.transform.position, Guang_orange.transform.position);

                Guang_red.transform.localScale = new Vector3(Dis / 2, Guang_red.transform.localScale.y, Guang_red.transform.localScale.z);

                Guang_orange.transform.localScale = new Vector3(Dis / 2, Guang_orange.transform.localScale.y, Guang_orange.transform.localScale.z);
            }
        }

        Guang_yellow.transform.position = CountZheSheLv(HitPoint, 1.30f);

        Guang_green.transform.position = CountZheSheLv(HitPoint, 1.31f);

        Guang_cyne.transform.position = CountZheSheLv(HitPoint, 1.32f);

        Guang_blue.transform.position = CountZheSheLv(HitPoint, 1.33f);

        Guang_purple.transform.position = CountZheSheLv(HitPoint, 1.34f);
    }

    //设置辣烛光谱
    public void SettingLaZhu()
    {
        // Needs the candle, lens and screen active; otherwise FindTuTouJing keeps its last value.
        if (!LaZhu.activeSelf || !TuTouJing.activeSelf || !GuangPing.activeSelf)
            return;

        // LaZhu_TuTouJing is a distance minus 0.0015, so it is negative only when candle and lens
        // are closer than 0.0015. At exactly zero, the previous LaZhu_ray is reused.
        if (LaZhu_TuTouJing < 0)
        {
            LaZhu_ray = new Ray(ZhuFire.transform.position, ZhuFire.transform.right);
        }
        else if (LaZhu_TuTouJing > 0)
        {
            LaZhu_ray = new Ray(ZhuFire.transform.position, -ZhuFire.transform.right);
        }

        if (Physics.Raycast(LaZhu_ray, out LaZhu_hit))
        {
            // A hit on any other collider, or no hit at all, clears FindTuTouJing.
            if (LaZhu_hit.collider.name == "RayStar_Cursor")
            {
                FindTuTouJing = true;
            }

            else
            {
                FindTuTouJing = false;
            }

        }

        else
        {
            FindTuTouJing = false;
        }
    }
    //设置凸透镜光谱
    public void SettingTuTouJing()
    {
        // Acts only after SettingLaZhu has set FindTuTouJing. It casts from JingPian along its up
        // axis for a positive TuTouJing_GuangPing and down for a negative one. That value is a
        // distance times 100, so it is zero only when lens and screen coincide, and then the
        // previous ray is reused.
        if (FindTuTouJing)
        {
            if (TuTouJing_GuangPing > 0f)
            {
                TuTouJing_ray = new Ray(JingPian.transform.position, JingPian.transform.up);
            }
            else if (TuTouJing_GuangPing < 0f)
            {
                TuTouJing_ray = new Ray(JingPian.transform.position, -JingPian.transform.up);//从上向下照射
            }

            if (Physics.Raycast(TuTouJing_ray, out TuTouJing_hit))
            {
                if (TuTouJing_hit.collider.name == "光屏")
                {
                    FindGuangPing = true;
                }
                else
                {
                    FindGuangPing = false;
                }
            }
            else
            {
                FindGuangPing = false;
            }
        }
        else
        {
            return;
        }
    }
    //设置光屏光谱
    public void SettingGuangPing()
    {
        // Walks both S1_ arrays index by index and stops at the first pair with a null entry. For
        // example, with entries 0 and 1 set and entry 2 null, S1_S2_Z ends as the mean y of pair
        // 1.
        XungHuanNum = 1;

        for (int i = 0; i < XungHuanNum; i++)
        {
            if (S1_.GetComponent<S_1>().S1_[i] != null && S2_.GetComponent<S_1>().S1_[i] != null)
            {
                S1_S2_Z = (S1_.GetComponent<S_1>().S1_[i].transform.position.y
                    + S2_.GetComponent<S_1>().S1_[i].transform.position.y) / 2;

                XungHuanNum++;
            }
            else
            {
                break;
            }
        }

        Vector3 lz = LaZhu.transform.localPosition;
        Vector3 lx = TuTouJing.transform.localPosition;
        Vector3 gp = GuangPing.transform.localPosition;

        // Recomputes only when the lens lies strictly between candle and screen on local x, in
        // either direction. For example, candle -0.3, lens 0, screen 0.2 passes; a lens at 0.3
        // fails and leaves HuoMiao unchanged.
        if (!((lz.x < lx.x && lx.x < gp.x) || (lz.x > lx.x && lx.x > gp.x)))
        {
            return;
        }

        // u = LaZhu_TuTouJing * 100 and v = TuTouJing_GuangPing are compared in the same scaled
        // units. Because of the 0.0015 offset, u is 0.15 less than the raw distance times 100.
        LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition, TuTouJing.transform.localPosition) - 0.0015f;

        TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition, GuangPing.transform.localPosition) * 100;

        // The image is hidden for u up to 10.7, so the formula below only runs with u − 10.5 >
        // 0.2, keeping its denominator away from zero.
        if (10.5f > LaZhu_TuTouJing * 100)
        {
            HuoMiao.SetActive(false);
        }
        else if (LaZhu_TuTouJing * 100 >= 10.5f && LaZhu_TuTouJing * 100 <= 10.7f)
        {
            HuoMiao.SetActive(false);
        }
        else if (21f > LaZhu_TuTouJing * 100 && LaZhu_TuTouJing * 100 > 10.7f)
        {
            HuoMiao.SetActive(true);

            // Keeps the image's x and z and lifts it to the S1_S2_Z height.
            HuoMiao.transform.position = new Vector3(
               HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);

            HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

            // a1 = 10.5·u/(u − 10.5) has the form of the thin-lens image distance with a focal
            // length of 10.5; for example, u = 15 gives a1 = 35.
            float a1 = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);

            float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
            float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);

            // Takes the smaller of the two distances; for example, 0.05 and 0.12 give 0.05 and an
            // image scale of 0.5. When the two are equal, neither branch runs and Ping_JD_Dis
            // keeps its old value.
            if (dis0 > dis1)
            {
                Ping_JD_Dis = dis1;
            }
            else if (dis1 > dis0)
            {
                Ping_JD_Dis = dis0;
            }

            HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

            // d = v − a1 is how far the screen is from the computed image. With d = 2 the flame
            // alpha is 20/255 and the ring alpha 2·28/20/255 = 2.8/255. With d = −2 the flame is
            // again 20/255, but the rings use /5, giving 11.2/255. At d = 0 the flame is 30/255
            // and the rings are transparent. The flame alpha reaches zero at |d| = 6.
            if (TuTouJing_GuangPing - a1 > 0)
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - (TuTouJing_GuangPing - a1) * 5) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - a1) * (30 - (TuTouJing_GuangPing - a1)) / 20 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - a1) * (30 - (TuTouJing_GuangPing - a1)) / 20 / 255));
            }
            else
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - Mathf.Abs(TuTouJing_GuangPing - a1) * 5) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (a1 - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - a1)) / 5 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (a1 - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - a1)) / 5 / 255));
            }
        }
        else if (LaZhu_TuTouJing * 100 >= 21f && LaZhu_TuTouJing * 100 <= 21.2f)
        {
            HuoMiao.SetActive(true);

            HuoMiao.transform.position = new Vector3(
               HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);

            HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

            // Same image computation as above, for u from 21 to 21.2. For example, u = 21 gives br
            // = 10.5·21/10.5 = 21, equal to u.
            float br = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);

            float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
            float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);

            if (dis0 > dis1)
            {
                Ping_JD_Dis = dis1;
            }
            else if (dis1 > dis0)
            {
                Ping_JD_Dis = dis0;
            }

            HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

            if (TuTouJing_GuangPing - br > 0)
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - (TuTouJing_GuangPing - br) * 5) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - br) * (30 - (TuTouJing_GuangPing - br)) / 20 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - br) * (30 - (TuTouJing_GuangPing - br)) / 20 / 255));
            }
            else
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - Mathf.Abs(TuTouJing_GuangPing - br) * 5) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (br - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - br)) / 5 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (br - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - br)) / 5 / 255));
            }
        }
        else if (LaZhu_TuTouJing * 100 > 21.2f)
        {
            HuoMiao.SetActive(true);

            HuoMiao.transform.position = new Vector3(
               HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);

            HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);

            // Same computation for u above 21.2; for example, u = 30 gives hi ≈ 16.15.
            float hi = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);

            float dis0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
            float dis1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);

            if (dis0 > dis1)
            {
                Ping_JD_Dis = dis1;
            }
            else if (dis1 > dis0)
            {
                Ping_JD_Dis = dis0;
            }

            HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

            // In this range, a screen beyond the image fades the flame more slowly. With d = 4 the
            // flame alpha is (30 − 6)/255 = 24/255 and the first ring 4·24/20/255 = 4.8/255. The
            // second ring keeps the unscaled term: 4·26/20/255 = 5.2/255.
            if (TuTouJing_GuangPing - hi > 0)
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - (TuTouJing_GuangPing - hi) * 1.5f) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - hi) * (30 - (TuTouJing_GuangPing - hi) * 1.5f) / 20 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (TuTouJing_GuangPing - hi) * (30 - (TuTouJing_GuangPing - hi)) / 20 / 255));
            }
            else
            {
                FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30 - Mathf.Abs(TuTouJing_GuangPing - hi) * 5) / 255));
                FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, (hi - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - hi)) / 5 / 255));
                FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, (hi - TuTouJing_GuangPing) * (30 - Mathf.Abs(TuTouJing_GuangPing - hi)) / 5 / 255));
            }
        }
    }

    /// <summary>
    /// Traces one colour and returns the world point where it meets a collider named "光屏", or
    /// (1000, 1000, 1000) when the trace ends anywhere else. Step 0 refracts into the glass at
    /// Point using Deng_hit.normal, so it must follow SettingDeng's raycast. Steps 1 and 2 cast the
    /// ray, refracting out at "赤热火苗面" or stopping at the screen.
    /// </summary>
    public Vector3 CountZheSheLv(Vector3 Point, float N)
    {
        for (int step = 0; step < 3; step++)
        {
            if (step == 0)
            {
                // toSource points from the entry point back to the slit head; its angle to the
                // surface normal is the angle of incidence.
                Vector3 toSource = ZhaiFenTou.transform.position - Point;

                // Mathf.Deg2Rad converts degrees to radians. Entering the glass, sin(out) =
                // sin(in)/N, so the ray bends toward the normal.
                float sinIn = Mathf.Sin(Vector3.Angle(toSource, Deng_hit.normal) * Mathf.Deg2Rad);

                // For example, incidence 30° with N = 1.30: sin 30° = 0.5, 0.5 / 1.30 ≈ 0.385,
                // angleOut ≈ 22.6°, so turnAngle ≈ 7.4°.
                float angleOut = Mathf.Asin(sinIn / N) * Mathf.Rad2Deg;

                float turnAngle = Vector3.Angle(toSource, Deng_hit.normal) - angleOut;

                // Turns the incoming direction toward the inward normal by turnAngle; a magnitude
                // delta of 0 keeps its length.
                Vector3 dir = Vector3.RotateTowards(-toSource, -Deng_hit.normal, turnAngle * Mathf.Deg2Rad, 0);

                // Starts 0.0001 past the entry point along the slit-head ray, so the next cast
                // begins just inside the glass rather than on its surface.
                Vector3 start = Deng_ray.GetPoint(Vector3.Distance(ZhaiFenTou.transform.position, Point) + 0.0001f);

                ray = new Ray(start, dir);

                Debug.DrawRay(start, dir * 100, Color.yellow);
            }
            else
            {
                // A miss at either cast step ends the trace with the (1000, 1000, 1000) result.
                if (!Physics.Raycast(ray, out hit))
                {
                    return new Vector3(1000, 1000, 1000);
                }

                if (hit.collider.name == "赤热火苗面")
                {
                    Vector3 toPoint = Point - hit.point;

                    float sinIn = Mathf.Sin(Vector3.Angle(toPoint, hit.normal) * Mathf.Deg2Rad);

                    // Leaving the glass multiplies by N. For example, incidence 20° with N = 1.30
                    // gives sin 20° · 1.30 ≈ 0.445, so angleOut ≈ 26.4° and turnAngle ≈ 6.4°. If
                    // sinIn · N exceeds 1, Mathf.Asin returns NaN.
                    float angleOut = Mathf.Asin(sinIn * N) * Mathf.Rad2Deg;

                    float turnAngle = angleOut - Vector3.Angle(toPoint, hit.normal);

                    Vector3 dir = Vector3.RotateTowards(-toPoint, hit.normal, turnAngle * Mathf.Deg2Rad, 0);

                    // Steps roughly 0.0001 past the exit point along the inner ray before the next
                    // cast.
                    Vector3 start = ray.GetPoint(Vector3.Distance(Point, hit.point) + 0.0001f);

                    ray = new Ray(start, dir);

                    Debug.DrawRay(start, dir * 100, Color.red);
                }
                else if (hit.collider.name == "光屏")
                {
                    // A direct hit on the screen at step 1 returns without an exit refraction.
                    return hit.point;
                }
                else
                {
                    return new Vector3(1000, 1000, 1000);
                }
            }
        }

        // Reached only when step 2 refracts again at a "赤热火苗面" collider, so at most one exit is
        // traced.
        return new Vector3(1000, 1000, 1000);
    }

    /// <summary>
    /// Sets the same tint alpha on all seven strips: 0.0588 when light_ is true and 0.235 when it
    /// is false, so the strips are four times fainter with light_ on. Each call reads
    /// Renderer.material, which uses that renderer's own instance.
    /// </summary>
    public void LightChange()
    {
        if (light_)
        {
            Guang_red.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_green.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
            Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.05882353f));
        }
        else
        {
            Guang_red.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_green.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
            Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.23529412f));
        }
    }

    /// <summary>
    /// Each toggle flips one part's activeSelf. SettingDeng, SettingLaZhu and the LateUpdate checks
    /// all read activeSelf, so turning a part off stops the recomputations that need it.
    /// </summary>
    public void GuangYuan_ON()
    {
        GuangYuan.SetActive(!GuangYuan.activeSelf);
    }
    public void LaZhu_ON()
    {
        LaZhu.SetActive(!LaZhu.activeSelf);
    }
    public void SanLengJing_ON()
    {
        SanLengJing.SetActive(!SanLengJing.activeSelf);
    }
    public void YiZiBan_ON()
    {
        YiZiBan.SetActive(!YiZiBan.activeSelf);
    }
    public void ZhaiFengBan_ON()
    {
        ZhaiFengBan.SetActive(!ZhaiFengBan.activeSelf);
    }

    public void MoShaBoLi_ON()
    {
        MoShaBoLi.SetActive(!MoShaBoLi.activeSelf);
    }
    public void GuangPing_ON()
    {
        GuangPing.SetActive(!GuangPing.activeSelf);
    }
    public void TuTouJing_ON()
    {
        TuTouJing.SetActive(!TuTouJing.activeSelf);
    }
    public void AoTouJing_ON()
    {
        AoTouJing.SetActive(!AoTouJing.activeSelf);
    }
}
