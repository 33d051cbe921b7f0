/*
 * Drives one lab scene. Start sets the camera and scene names, finds the scene objects by name and
 * shows the first step prompt. Each frame, Update shows a hint when ChuKongJi is picked while the
 * beaker's water mesh is visible. Once something sets IsAddWater, it grows the water cylinder for
 * about 4.2 seconds, frees CP001 for dragging and shows the second prompt. After that, while
 * ChouQiObj is on the ShaoBei layer and CP001 is raised, upward pulls of ChouQiObj use up
 * TotalAddY, and Index steps the water sphere emission up through five bands.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
///     场景072的脚本
/// </summary>
public class phy_zenvano_072 : MonoBehaviour
{
    //初始化一些相关对象和变量
    // ReSharper disable once InconsistentNaming
    public bool IsAddWater = false;
    
    // ReSharper disable once InconsistentNaming
    private bool IsAddWaterCylinder = false;
    private bool PingSaiMoveMid = false;
    
    /// <summary>
    /// RecordTime counts seconds of filling, and MaxLocalY is the baseline height of ChouQiObj.
    /// AddLocalY is how far ChouQiObj has risen above that baseline since it was last moved.
    /// </summary>
    private float LatePerTime;
    private float RecordTime;
    private float MaxLocalY;
    private float AddLocalY;
    // ReSharper disable once InconsistentNaming
    public float TotalAddY;
    // ReSharper disable once InconsistentNaming
    public float Index;
    private bool IndexFiveCtrl = false;
    public GameObject WaterCylinder;
    public GameObject CP001;
    private GameObject ChouQiObj;
    
    private Transform PingSaiMoveMidPos;
    public Transform PingSaiMoveEndPos;
    
    private TCControler TC_CP001;
    
    public ParticleSystem AddWaterPS;
    public ParticleSystem ShuiLiuPS;
    public ParticleSystem WaterNotHotPS;  
    public ParticleSystem WaterSpherePS;
    /// <summary>
    /// Emission module taken from WaterSpherePS in Start; setting its rate changes that particle
    /// system's emission.
    /// </summary>
    public ParticleSystem.EmissionModule WaterSpherePE;
    public ShaoBeiCtrl072 _ShaoBeiCtrl072;
    
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Edge flag, so the hint fires once per press when mouseState goes from 0 to 1 and not on
    /// every held frame.
    /// </summary>
    private bool IsFirstFrameDown = false;
    
    public Text restartText;
    public Text vrrestartText;
    
    // ReSharper disable once VirtualMemberNeverOverridden.Global
    // ReSharper disable once UnusedMember.Global
    /// <summary>
    ///     若场景处于重置状态则再该方法中改变语言
    /// </summary>
    public void ChangeLanguage()
    {     
        restartText.text = Lab3D.languagesDic["zhongzai"];
        vrrestartText.text = Lab3D.languagesDic["zhongzai"];
    }
    
    // ReSharper disable once UnusedMember.Local
    /// <summary>
    ///     Start is called before the first frame update
    /// </summary>
    private void Start()
    {     
        ChangeLanguage();     
        // The position, look-at and background values are assigned before iniTCamrea is called
        // with slot 1, matching the suffix these fields carry.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.75f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.5f, 0f);        
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);               
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera_Game").GetComponent<Camera>(), 1); 
        Lab3D.currentSceneName = "phy_zenvano_072";
        Lab3D.currentSceneTitleName = "shaobei";     
        Lab3D.currentSceneNotesName = "phy_zenvano_072";   
        Lab3D.titleNamePY = "zuozhanbiao";       
        //赋值一些相关对象
        WaterCylinder = GameObject.Find("XiShouPen").transform.Find("Water").gameObject;        
        CP001 = GameObject.Find("HuaFeng-1").transform.Find("ChuKongJi").gameObject;
        ChouQiObj = GameObject.Find("CKJ001").transform.Find("PingSai002_1").gameObject;
        PingSaiMoveMidPos = GameObject.Find("PingSaiMidMoveStartPos").transform;
        PingSaiMoveEndPos = GameObject.Find("PingSaiMoveEndPos").transform;               
        TC_CP001 = CP001.GetComponent<TCControler>();       
        AddWaterPS = GameObject.Find("GasAniGroup").transform.Find("Stage1_NewBubble").GetComponent<ParticleSystem>();          
        _ShaoBeiCtrl072 = GameObject.Find("ShaoBei").GetComponent<ShaoBeiCtrl072>();
        WaterSpherePS = GameObject.Find("WaterSphere").GetComponent<ParticleSystem>();          
        WaterSpherePE = WaterSpherePS.emission;      
        WaterNotHotPS = GameObject.Find("GasAniGroup").transform.Find("Stage2_SteamLightLow").GetComponent<ParticleSystem>();        
        // The first baseline is ChouQiObj's starting local height.
        MaxLocalY = ChouQiObj.transform.localPosition.y;
        BuZhouYi();       
    }

    /// <summary>
    ///     Update is called once per frame
    /// </summary>
    private void Update()
    {
        // Direct click path: a ray from the main camera through the mouse, checked against the
        // collider name.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {                     
                if (hit.collider.name == "ChuKongJi")
                {
                    if (_ShaoBeiCtrl072.WaterMesh.activeSelf)
                    {
                        TiShiReShui();
                    }
                }
            }
        }

        // Alternative pointer path through ShowLine.UseObj, used while Lab3D.mouseState is 1.
        if (Lab3D.mouseState == 1)
        {
            if (IsFirstFrameDown)
            {
                IsFirstFrameDown = false;
                if (ShowLine.UseObj != null)
                {
                    if (ShowLine.UseObj.name == "ChuKongJi")
                    {
                        if (_ShaoBeiCtrl072.WaterMesh.activeSelf)
                        {
                            TiShiReShui();
                        }
                    }
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
        }

        // IsAddWaterCylinder latches the start, so the coroutine runs once per fill even though
        // IsAddWater stays true until filling ends.
        if (IsAddWater)
        {
            if (!IsAddWaterCylinder)
            {
                IsAddWaterCylinder = true;
                StartCoroutine("AddWaterLater");
            }
        }

        if (IsAddWaterCylinder)
        {
            // Growth is deltaTime/7 per frame. AddWaterLater resets the height to 0 at 0.6 s, so
            // by 4.2 s the scale y is about (4.2 − 0.6) / 7 ≈ 0.51, and the particles sit at 0.01
            // + 0.051 ≈ 0.061.
            RecordTime += Time.deltaTime;
            if (RecordTime <= 4.2)
            {
                WaterCylinder.transform.localScale += new Vector3(0, Time.deltaTime / 7, 0); 
                AddWaterPS.transform.position = new Vector3(AddWaterPS.transform.position.x, 0.01f + WaterCylinder.transform.localScale.y / 10f, AddWaterPS.transform.position.z);                                          
                WaterNotHotPS.transform.position = new Vector3(WaterNotHotPS.transform.position.x, 0.01f + WaterCylinder.transform.localScale.y / 10f, WaterNotHotPS.transform.position.z);
            }
            else
            {
                // End of filling: stop the flow, clear both flags and schedule the beaker cleanup.
                // CP001 is then tagged Player with new drag limits, and Refresh applies them
                // before the step two prompt.
                ShuiLiuPS.Stop();
                IsAddWater = false;
                IsAddWaterCylinder = false;
                StartCoroutine("CloseWaterLater");
                CP001.tag = "Player";
                Lab3D.UpdatePlayerAndPlayerControl();
                TC_CP001.min = new Vector3(-200, 6, 0);
                TC_CP001.max = new Vector3(25, 200, 0);
                TC_CP001.Refresh();                     
                BuZhouEr();
            }
        }

        // The pulling logic runs only while ChouQiObj is on the ShaoBei layer, the mouse state is
        // 1 and CP001's local y is above 50.
        if (ChouQiObj.layer != LayerMask.NameToLayer("ShaoBei"))
        {
            return;
        }

        if (Lab3D.mouseState != 1)
        {
            return;
        }

        if (!(CP001.transform.localPosition.y > 50f))
        {
            return;
        }

        // Only upward moves count. A rise is subtracted while TotalAddY is positive, and at zero
        // or below it is clamped to 0.
        if (ChouQiObj.transform.localPosition.y >= MaxLocalY)
        {
            AddLocalY = ChouQiObj.transform.localPosition.y - MaxLocalY;
            if (TotalAddY > 0f)
            {
                TotalAddY -= AddLocalY;
            }
            else
            {
                TotalAddY = 0;
            }

            // Past stage 5 the baseline stays fixed, so later rises add up until the last band
            // moves it.
            if (Index <= 5)
            {
                MaxLocalY = ChouQiObj.transform.localPosition.y;
            }

            // Example: TotalAddY 1.0 with Index 1; a pull of 0.15 leaves 0.85, inside [0.8, 1], so
            // emission is set to 10 and Index becomes 2.
            if (TotalAddY <= 1 && TotalAddY >= 0.8 && Index == 1)
            {
                WaterSpherePS.Play();
                WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(10f);
                WaterSpherePS.maxParticles = 10;                                 
                Index++;
            }
            else if (TotalAddY < 0.8 && TotalAddY >= 0.6 && Index == 2)
            {
                WaterSpherePS.Play();
                WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(20f);
                WaterSpherePS.maxParticles = 20;
                Index++;
            }
            else if (TotalAddY < 0.6 && TotalAddY >= 0.4 && Index == 3)
            {
                WaterSpherePS.Play();
                WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(30f);   
                WaterSpherePS.maxParticles = 30;  
                Index++;
            }
            else if (TotalAddY < 0.4 && TotalAddY >= 0.2 && Index == 4)
            {
                WaterSpherePS.Play();
                WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(40f);
                WaterSpherePS.maxParticles = 40;   
                Index++;
            }
            else if (TotalAddY < 0.2 && TotalAddY >= 0)
            {
                if (Index == 5 || AddLocalY >= 0.02f)
                {
                    WaterSpherePS.Play();
                    IndexFiveCtrl = false;
                    WaterSpherePE.rate = new ParticleSystem.MinMaxCurve(50f);
                    WaterSpherePS.maxParticles = 50;
                    MaxLocalY = ChouQiObj.transform.localPosition.y;
                }
                Index++;
            }
        }
        else
        {
            // When ChouQiObj moves down, the baseline follows it, so lowering it never reduces
            // TotalAddY.
            MaxLocalY = ChouQiObj.transform.localPosition.y;
        }
    }    

    /// <summary>
    /// Waits 0.6 s before the water appears. The cylinder is reset to zero height here even though
    /// Update has already been growing it.
    /// </summary>
    private IEnumerator AddWaterLater()
    {
        yield return new WaitForSeconds(0.6f);
        WaterCylinder.transform.localScale = new Vector3(1.5f, 0, 1.5f);
        AddWaterPS.gameObject.SetActive(true);
        WaterNotHotPS.Play();
    }

    /// <summary>
    /// Runs 0.3 s after filling ends. It hides the pouring animation, hot water gas and water mesh
    /// while keeping the beaker object active.
    /// </summary>
    private IEnumerator CloseWaterLater()
    {
        yield return new WaitForSeconds(0.3f);
        AddWaterPS.Stop();
        _ShaoBeiCtrl072.ShaoBeiDaoShuiAni.gameObject.SetActive(false);
        _ShaoBeiCtrl072.gameObject.SetActive(true);
        _ShaoBeiCtrl072.HotWaterGasObj.SetActive(false);
        _ShaoBeiCtrl072.WaterMesh.SetActive(false);
    }

    /// <summary>
    ///     不做不是引导1(无论VR模式或普通模式)
    /// </summary>
    private static void BuZhouYi()
    {     
        // Step one prompt, built from two language keys. BuZhouEr below works the same way with
        // two other keys.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["zaiwanyi"], Lab3D.languagesDic["dianfansheng"]);
    }
    
    /// <summary>
    ///     不做不是引导2(无论VR模式或普通模式)
    /// </summary>
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["nibutaikuai"], Lab3D.languagesDic["kacheng"]);
    }

    /// <summary>
    ///     显示倒水提示
    /// </summary>
    private static void TiShiReShui()
    {
        // Hint shown when the water mesh is visible and ChuKongJi is picked, passed 3f as its
        // second argument.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["wuxuchonglao"], 3f);
    }      
}
