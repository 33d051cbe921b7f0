/*
 * Runs one Unity lab scene in which a lever switch, a PC slider and a VR slider drive two lamp
 * lights, with step prompts shown through TiShiCtrl. Start registers scene names and camera
 * targets with Lab3D, sets the localized switch and restart labels, and wires both restart buttons
 * to reload the scene. Each Update frame branches on CameraMain_S.IsChange. While it is set, lamp
 * intensity ramps up or down and the lever angle follows the dragged handle. Otherwise intensity
 * fades and isOpen decides whether the switch is forced up. buzhouNum and intensity carry progress
 * from frame to frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class phy_zenvano_051 : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_zenvano_051 instance;
    // UI
    Button againButton;  // 再来一次
    Button vragainButton;  // 再来一次
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain; 
    [Header("PC拉杆拖拽板")]
    public Slider kaiguan01;
    [Header("PC拖拽拉杆")]
    public GameObject kaiguan02; 
    [Header("VR拉杆拖拽板")]
    public Slider vrkaiguan;
    [Header("拉杆位置")]
    public GameObject laganPosition; 
    [Header("拉杆")]
    public GameObject laGan;
    [Header("拖拉位置")]
    public GameObject tuolaPosition; 
    // 光源移动
    [Header("光源1移动")]
    public GameObject huadong01;
    [Header("光源2移动")]
    public GameObject huadong02;
    // 光源
    [Header("光源PC02")]
    public GameObject light0_1;
    [Header("光源PC01")]
    public GameObject light1_1;
    /// <summary>
    /// When this is true and CameraMain_S.IsChange is false, Update forces both sliders to 1 and
    /// moves the handle to tuolaPosition every frame.
    /// </summary>
    public bool isOpen;
    float dianzuX;
    float dianzuH01;
    float dianzuH02;
    float dianya; 
    /// <summary>
    /// Shared lamp level: light1_1 always gets 30 times this value, while light0_1 receives it
    /// directly only in the fading branch.
    /// </summary>
    float intensity;
    /// <summary>
    /// Update moves this from 0 to 1 when the gap exceeds 1, from 2 to 3 in the same branch, and to
    /// 4 once isOpen is true with IsChange off.
    /// </summary>
    public int buzhouNum = 0;
    bool isTishi ;
    bool isTishi01 ;
    // VR
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanTx;
    public Text vrkaiGuanTx;
    public TextMesh dengATx;
    public TextMesh dengBTx;
    public TextMesh huaATx;
    public TextMesh huaBTx;
    public TextMesh ziGuanTx;

    #region 语言化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage(){

      // A key missing from Lab3D.languagesDic throws KeyNotFoundException, so the dictionary must
      // be filled before Start calls this.
      kaiGuanTx.text = Lab3D.languagesDic["2212"];// 开关 ：

      restartText.text = Lab3D.languagesDic["1331"]; // 重新开始

      vrkaiGuanTx.text = Lab3D.languagesDic["2212"];// 开关 ：

      vrrestartText.text = Lab3D.languagesDic["1331"]; // 重新开始
    }
    #endregion

#region MonoBehaviour
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        instance = this;
        // 找到画布 再来一次
        canvas = GameObject.Find("Canvas").transform;
        // Both Find chains assume the named canvas and button exist; if either is missing, this
        // throws NullReferenceException and the rest of Start is skipped.
        againButton = canvas.Find("restartButton").GetComponent<Button>();
        // 找到VR画布 再来一次按钮
        vrcanvas = GameObject.Find("WorldSpaceCanvas").transform;
        vragainButton = vrcanvas.Find("restartButton").GetComponent<Button>();
        Lab3D.currentSceneName = "phy_zenvano_051";
        Lab3D.currentSceneTitleName = "2140";//物理实验：同一回路上光敏电阻和定值电阻串联对灯泡亮度的影响

        Lab3D.currentSceneNotesName = "2130";
        // 名字
        Lab3D.titleNamePY = "2019";//高二物理 专题复习选修3-2

        ChangeLanguage();
        // 添加监听
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        dianya =10 ;
        isTishi = true;
        isTishi01 = true;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.55f, 0);//视线的方向

        // 相机的位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.9f, -1.3f);//相机的位置
    }
    // “再来一次”
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        // Reloads by name, so the scene must be in the build list under exactly this name; the new
        // instance's Start sets the Lab3D values again.
        SceneManager.LoadScene("phy_zenvano_051");
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {   
        // Forced to 1 every frame, so a VR drag only lasts until the next Update.
        vrkaiguan.GetComponent<Slider>().value = 1;
        if(buzhouNum==2){
            BuZhouSan();
        }
        // Whenever mouseState is non-zero, a handle left on layer 8 returns to layer 0 and
        // ShowLine.UseObj is cleared each frame.
        if(Lab3D.mouseState == 0){
            
        }else{
            if (kaiguan02.layer==8)
            {
                kaiguan02.layer = 0;
            }
            ShowLine.UseObj = null;
        }
        if (CameraMain_S.IsChange)
        {
            if(Lab3D.mouseState == 0){
                BuZhouWu();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            // Within a tolerance of 1, the lamp brightens at 0.1 per second. Starting from 0, it
            // reaches 0.8 after 8 seconds, and from then on the glow prompt is sent again every
            // frame.
            if (Mathf.Abs(dianzuH01 - dianzuX) <= 1)
            {
                intensity += 0.1f * Time.deltaTime;
                if (intensity >= 0.8f)
                {
                    TiShiZhengChangFaGuang();
                }

                light1_1.GetComponent<Light>().intensity =  intensity * 30;
                // Mathf.Lerp clamps its factor to 0..1, so a light0_1 intensity of 4 gives green
                // 0.65 and anything from 8 up gives 0.8; red and blue stay fixed.
                float ratio1 = Mathf.Lerp(0.5f, 0.8f, light0_1.GetComponent<Light>().intensity / 8);
                light0_1.GetComponent<Light>().color = new Color(1f, ratio1, 0.235f);
                light1_1.GetComponent<Light>().color = new Color(1f, ratio1, 0.235f);
            } 
            else 
            {
                if (buzhouNum==2)
                {
                    buzhouNum = 3;
                }else if (buzhouNum==0 && isOpen==false && Mathf.Abs(dianzuH01 - dianzuX) > 1)
                {
                    TiShiLiangDuXiangTong();
                    buzhouNum = 1; 
                    BuZhouEr();
                }

                // Clamping at zero keeps a long dim phase from pushing intensity negative, which
                // would delay the next ramp-up.
                intensity -= 0.1f * Time.deltaTime;
                if (intensity<=0)
                {  
                    intensity = 0;
                }
                light1_1.GetComponent<Light>().intensity =  intensity * 30;
                float ratio2 = Mathf.Lerp(0.5f, 0.8f, light0_1.GetComponent<Light>().intensity / 8);
                light0_1.GetComponent<Light>().color = new Color(1f, ratio2, 0.235f);
                light1_1.GetComponent<Light>().color = new Color(1f, ratio2, 0.235f);
            }

            if (kaiguan01.GetComponent<Slider>().value != 1)
            {
                // Vector3.Angle returns 0 to 180 degrees. If the handle sits more than 30 degrees
                // off world X from the lever pivot, the lever stays at 60 degrees; otherwise it
                // lies flat and the PC slider is zeroed.
                float angle1 = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
                if (angle1 > 30)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);//原平铺显示
                } else {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan01.GetComponent<Slider>().value = 0;
                }
            } else {
                // Only an exact slider value of 1 counts as switch up, and only here is the VR
                // canvas made clickable again.
                laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }   
        }else{
            // Fades at 0.2 per second, twice the ramp rate, so an intensity of 0.1 lasts half a
            // second. One frame may dip below zero before the else branch resets it.
            if (intensity > 0)
            {
                intensity -= 0.2f * Time.deltaTime;
                light0_1.GetComponent<Light>().intensity = intensity;
                light1_1.GetComponent<Light>().intensity =  intensity * 30;
            }
            else
            {
                intensity = 0; 
                light1_1.GetComponent<Light>().intensity =  intensity * 30;
            }
            
            if (isOpen==false)
            {
                // Shows the step-one prompt every frame while the step stays at 3 and the switch
                // is closed.
                if (buzhouNum==3)
                {
                    BuZhouYi();
                }

                if (Lab3D.mouseState == 0)
                {
                    kaiguan02.layer = 0;
                    ShowLine.UseObj = null;
                }else{
                    if (kaiguan02.layer==8)
                    {
                        kaiguan02.layer = 0;
                    }
                    ShowLine.UseObj = null;
                }
                
            } 
            else
            {
                // Runs every frame while isOpen stays true, resending the step-two prompt and
                // pinning the handle again.
                BuZhouEr();
                buzhouNum = 4;
                kaiguan01.GetComponent<Slider>().value = 1;
                vrkaiguan.GetComponent<Slider>().value = 1;
                kaiguan02.transform.position = tuolaPosition.transform.position;
            }
            
        }
        
    }  
    #endregion 步骤

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouYi()
    {
        // Each step method passes two language keys to BuZhouMess, so every key used must exist in
        // Lab3D.languagesDic.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2264"], Lab3D.languagesDic["2266"]);

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2268"], Lab3D.languagesDic["2270"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2272"], Lab3D.languagesDic["2274"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2276"], Lab3D.languagesDic["2278"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2280"], Lab3D.languagesDic["2282"]);
    } 
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiChaoGuoEDingGongLv()
    {
        // The prompt methods pass one language key and a number to TiShiMess; they can be static
        // because they touch only TiShiCtrl.instance and Lab3D.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["2284"],5);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void TiShiZhengChangFaGuang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["2286"],3);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static  void TiShiLiangDuGuoLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["2288"],5);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static  void TiShiLiangDuXiangTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["2290"],1);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnChangeValue(Slider slider)
    {
        // Compares by reference and copies the moved slider's value onto the other one; a slider
        // that is neither leaves both unchanged.
        if(slider==vrkaiguan){
            kaiguan01.value = vrkaiguan.value;
        }else if(slider==kaiguan01){
            vrkaiguan.value = kaiguan01.value;
        }
    }
    #region 【应用程序的结束】

    /// <summary>
    /// Empty, so quitting leaves the Lab3D statics and instance as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }
    
    #endregion
}
