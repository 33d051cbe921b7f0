/*
 * Drives an interactive optics scene in which a switch turns a light beam on, a slider or a
 * draggable knob moves a slit holder along z, and a fringe pattern of left and right light spots
 * appears on a screen when the holder sits in one of three z bands. Start caches the scene objects
 * and records each spot's starting scale, material and alpha. Update reads Lab3D.mouseState and
 * the layer-8 mark on picked objects to set drag flags, then each frame moves the slider,
 * recomputes the band value d and lays out the spots. MoveDecided alone shows or hides the
 * pattern, its images and the band label, and it fires the guide steps, with Instance091 flags
 * keeping each step to one showing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class phy_zenvano_091 : MonoBehaviour {
    // Declarations the scripts use and no file held.
    Vector3 DownPosZ;
    /// <summary>
    /// Starting local scales of each left and right spot, indexed like ListLeftLight and
    /// ListRightLight; FreshListLightPos scales from these recorded values rather than from the
    /// current scale, so repeated refreshes do not compound.
    /// </summary>
    List<Vector3> RecordLeft = new List<Vector3>();
    List<Vector3> RecordRight = new List<Vector3>();
 
    GameObject GuangXueYanShiYi; 
    GameObject SwicthObj;

    GameObject Light001;
    GameObject ChildCylinder;
    GameObject GuangXian002;
    GameObject GuangXian002Shadow;
    GameObject Light002;
    public GameObject ListLightSpotObj;
 

    /// <summary>
    /// Direction of the next switch press: true turns the switch up 28 degrees and grows the beam,
    /// false turns it down and shrinks it; it flips once the angle reaches 283 or falls to 201.
    /// </summary>
    bool IsAddOrDel = false;
    /// <summary>
    /// True while the beam is on; MoveDecided shows the pattern only when this is set.
    /// </summary>
    bool IsOpen = false;
     
    /// <summary>
    /// Drag flags set when MoveObj or MoveObj_Z is pressed and cleared on release; Update acts on
    /// them every frame in between.
    /// </summary>
    bool IsMoveZ = false; 
    bool IsMoveZByZ = false;
    public GameObject MoveObj;

    /// <summary>
    /// Slider value at the last SliderZ_OnValueChange, used to turn each change into a rotation of
    /// ShuangFengPos_Z.
    /// </summary>
    float DownSliderValueZ ;
    public Slider Slider_Z;
    GameObject MoveObj_Z;
    GameObject ShuangFengPos_Z; 

    Ray ray;
    RaycastHit hit;
    GameObject ShuangFengKuang;
    public GameObject GuangPing;
    float BetweenDis;
    /// <summary>
    /// Band value set by Return_d_Value to 0.1, 0.2, 0.25 or 1; ReturnDis divides by it, so spot
    /// spacing grows as d shrinks. The exact comparisons in FreshListLightPos hold because
    /// Return_d_Value assigns these same float literals.
    /// </summary>
    public float d = 1;
    /// <summary>
    /// True while the screen is pressed with the beam on; Update then lays out the spots again each
    /// frame until release.
    /// </summary>
    bool IsFreshing = false;
    
    public List<Transform> ListLeftLight; 
    public List<Transform> ListRightLight; 

    /// <summary>
    /// Materials and starting alphas of the spots, indexed like the light lists; the alphas are the
    /// base of the fade in FreshListLightPos.
    /// </summary>
    List<Material> RecordLeftMats = new List<Material>();
    List<Material> RecordRightMats = new List<Material>();
    List<float> RecordLeftMats_a = new List<float>();
    List<float> RecordRightMats_a = new List<float>();

    public Image r_rawImage;
    public Image r_rawImageVR;

    

    GameObject WallImageLeft;
    GameObject WallImageLeftVR;
    GameObject LightSpotMid;
    /// <summary>
    /// Base factor for spot scale; FreshListLightPos multiplies it by 2.5, 1.25 or 1 according to
    /// d.
    /// </summary>
    float ChangeN = 1;
    Text ShuangFengPosText;
  

    /// <summary>
    /// Change is an extra factor on the spots' y scale and ChangeDis a factor on their spacing in
    /// ReturnDis.
    /// </summary>
    float Change;
    float ChangeDis;

    
    /// <summary>
    /// Raycast filter holding only the SheetCollider layer, built in Start.
    /// </summary>
    LayerMask mask;
    /// <summary>
    /// Set while a press is seen so the release branch in Update runs once per release.
    /// </summary>
    bool IsFirstFrameUp = false;
     
    public GameObject gmeMain;
    public Text restartText;
    public Text vrrestartText;

    public Text lightBtnTx;
    public Text vrlightBtnTx;
    /// <summary>
    /// Puts the localized restart and light button captions on both the screen and the VR canvases.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["fanwei"];
        vrrestartText.text = Lab3D.languagesDic["fanwei"];

        lightBtnTx.text = Lab3D.languagesDic["zhaoyong"];
        vrlightBtnTx.text = Lab3D.languagesDic["zhaoyong"];
    }
    /// <summary>
    /// Sets camera and scene titles, shows the first guide step, then caches every object the other
    /// methods use; the recording loops must run before any refresh, since FreshListLightPos
    /// indexes the recorded lists by the same index as the light lists.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        GuangXueYanShiYi = GameObject.Find("GuangXueYanShiYi");

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.05f, 0.44f, -1.1f);
        gmeMain.transform.localEulerAngles = Vector3.zero;
        GuangXueYanShiYi.transform.localEulerAngles = new Vector3(0, 180, 0);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.3f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
	Lab3D.labScene.iniTCamrea(GameObject.Find ("Main Camera").GetComponent<Camera> (), 1);

        Lab3D.currentSceneName = "phy_zenvano_091";
        Lab3D.currentSceneTitleName = "光屏延时器 ";
        Lab3D.currentSceneNotesName = "SceneNotes_1";
        Lab3D.titleNamePY = "guangPingJianYan";

        BuZhouYi();

        SwicthObj = GuangXueYanShiYi.transform.Find("Swicth").gameObject;
        Light001 = GuangXueYanShiYi.transform.Find("Light001").gameObject;
        Light002 = GuangXueYanShiYi.transform.Find("Light002").gameObject;
        ChildCylinder = GuangXueYanShiYi.transform.Find("ChildCylinder").gameObject;
        GuangXian002 = GuangXueYanShiYi.transform.Find("GuangXian002").gameObject;
        GuangXian002Shadow = GuangXian002.transform.GetChild(0).gameObject;
        ListLightSpotObj = GameObject.Find("TXT/Mid").transform.Find("ListLightSpot").gameObject;
        GuangPing = GameObject.Find("TXT/Mid").transform.Find("GuangPing").gameObject;
        ShuangFengKuang = GuangXueYanShiYi.transform.Find("ShuangFengKuang").gameObject;
        MoveObj = GuangXueYanShiYi.transform.Find("GuangHu").gameObject;
        LightSpotMid = GameObject.Find("TXT/Mid").transform.Find("lightSpot").gameObject;
        r_rawImage = GameObject.Find("Slider_create_nonliner").transform.Find("r_rawImage").GetComponent<Image>();
        r_rawImageVR = GameObject.Find("CanvasScreen_VR").transform.Find("r_rawImage").GetComponent<Image>();
        Slider_Z = GameObject.Find("Slider_create_nonliner").transform.Find("Slider_Z").GetComponent<Slider>();
        WallImageLeft = GameObject.Find("Slider_create_nonliner").transform.Find("IMG_Left").gameObject;
        WallImageLeftVR = GameObject.Find("CanvasScreen_VR").transform.Find("IMG_Left").gameObject;
        MoveObj_Z = GuangXueYanShiYi.transform.Find("HuaKuai").gameObject;
        ShuangFengPos_Z = GuangXueYanShiYi.transform.Find("ShuangFengPos").gameObject;
        ShuangFengPosText = GuangXueYanShiYi.transform.Find("text_dis").GetComponent<Text>();

        // Recorded lists get one entry per light in list order, so their counts match
        // ListLeftLight and ListRightLight.
        foreach (Transform i in ListLeftLight)
        {
            RecordLeft.Add(i.transform.localScale);
            RecordLeftMats.Add(i.GetComponent<MeshRenderer>().material);
            RecordLeftMats_a.Add(i.GetComponent<MeshRenderer>().material.color.a);
        }
        foreach (Transform i in ListRightLight)
        {
            RecordRight.Add(i.transform.localScale);
            RecordRightMats.Add(i.GetComponent<MeshRenderer>().material);
            RecordRightMats_a.Add(i.GetComponent<MeshRenderer>().material.color.a);
        }
        // Shifting 1 by the layer index gives a mask with only that layer's bit set.
        mask = 1 << LayerMask.NameToLayer("SheetCollider"); 
    }
    /// <summary>
    /// Order matters: drag handling moves the holder first, then the press checks may start new
    /// drags or toggle the switch, and last the release check clears all drag flags.
    /// </summary>
    private void Update()
    {
        if(IsMoveZByZ == true)
        {
            MoveZ(); 
            MoveDecided();
        }
        if (IsMoveZ == true)
        {
            // Inverse of the mapping in SliderZ_OnValueChange: a holder at z = 0.003 gives (0.003
            // + 0.021) * 100000 = 2400.
            Slider_Z.value = (MoveObj.transform.localPosition.z + 0.021f) * 100000;
            MoveDecided();
        }
        if (IsFreshing == true)
        { 
            Return_d_Value();
            FreshListLightPos();
        }

        if (Lab3D.mouseState == 1)
        {
            // The switch's layer goes back to 0 so one press is handled once; each press steps the
            // switch by 28 degrees.
            if (SwicthObj.layer == 8)
            {
                SwicthObj.layer = 0;
                ShowLine.UseObj = null;
                if (Instance091.instance.IsStart == false)
                {
                    Instance091.instance.CheckIsStart();
                }
                // With 28-degree steps, an angle that reaches 283 comes down through 255 and 227
                // to 199, which passes the 201 check, and three presses up from 199 reach 283
                // again.
                if (IsAddOrDel)
                {
                    // MoveDecided runs on every upward step, so the pattern may appear before the
                    // switch is fully up.
                    IsOpen = true;
                    MoveDecided();
                    Light001.SetActive(false);
                    Light002.SetActive(true);
                    GuangXian002.SetActive(true);
                    if (ChildCylinder.activeSelf == false)
                    {
                        ChildCylinder.SetActive(true);
                    }
                    foreach (Transform i in GuangXian002.transform)
                    {
                        i.transform.localScale += new Vector3(0.01f, 0, 0);
                    }
                    foreach (Transform i in ChildCylinder.transform)
                    {
                        i.transform.localScale += new Vector3(0.005f, 0, 0);
                    }
                    SwicthObj.transform.localEulerAngles += new Vector3(0, 0, 28f);
                    if (SwicthObj.transform.localEulerAngles.z >= 283f)
                    {
                        IsAddOrDel = !IsAddOrDel;
                    }
                }
                else
                {
                    SwicthObj.transform.localEulerAngles -= new Vector3(0, 0, 28f);
                    foreach (Transform i in GuangXian002.transform)
                    {
                        i.transform.localScale -= new Vector3(0.01f, 0, 0);
                    }
                    foreach (Transform i in ChildCylinder.transform)
                    {
                        i.transform.localScale -= new Vector3(0.005f, 0, 0);
                    }
                    // Reaching the bottom turns everything off, including the pattern and the
                    // images that MoveDecided had shown.
                    if (SwicthObj.transform.localEulerAngles.z <= 201f)
                    {
                        IsAddOrDel = !IsAddOrDel;
                        IsOpen = false; 
                        Light001.SetActive(true);
                        Light002.SetActive(false);
                        ChildCylinder.SetActive(false);
                        GuangXian002.SetActive(false);
                        ListLightSpotObj.SetActive(false);
                        r_rawImage.gameObject.SetActive(false);
                        r_rawImageVR.gameObject.SetActive(false);
                    }
                }
            }
            // Starts continuous refresh of the spots while the screen is pressed; step three is
            // shown only once, after step two.
            if (GuangPing.layer == 8 && IsOpen == true)
            {
                IsFreshing = true;
                if (Instance091.instance.BuZhouTwo == true && Instance091.instance.BuZhouThree == false)
                {
                    BuZhouSan();
                    Instance091.instance.BuZhouThree = true;
                }
            }
            if (MoveObj.layer == 8)
            {
                IsMoveZ = true;
            }
            if (MoveObj_Z.layer == 8)
            {
                IsMoveZByZ = true;
                // Drag mode starts from the current mouse position (the knob's position in the
                // changed camera mode) so the first MoveZ step measures movement from the press,
                // not from the last drag.
                DownPosZ = CameraMain_S.IsChange == true ? MoveObj_Z.transform.localPosition : UnityEngine.Input.mousePosition;
                MoveObj_Z.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // On the first frame after release, all drags stop and the knob snaps back to its fixed x
        // and y, keeping its z.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp == true)
        { 
            IsFirstFrameUp = false;
            IsMoveZ = false;
            IsMoveZByZ = false;
            IsFreshing = false;
            MoveObj_Z.transform.localPosition = new Vector3(-0.1865463f, 0.1065737f, MoveObj_Z.transform.localPosition.z);
        }
        if (Lab3D.mouseState == 1 && IsFirstFrameUp == false)
        {
            IsFirstFrameUp = true;
        }
    } 
    /// <summary>
    /// Turns vertical movement since the last frame into a slider change, using the knob's local
    /// position in the changed camera mode and the mouse position otherwise. DownPosZ is moved to
    /// the current position each call, so d is a per-frame delta.
    /// </summary>
    void MoveZ()
    {
        float d = 0;
        if (CameraMain_S.IsChange == true)
        {
            Vector3 pos = MoveObj_Z.transform.localPosition;
            d = pos.y - DownPosZ.y;
            DownPosZ = MoveObj_Z.transform.localPosition;
        }
        else
        {
            Vector3 pos = UnityEngine.Input.mousePosition;
            d = pos.y - DownPosZ.y;
            DownPosZ = UnityEngine.Input.mousePosition;
        }
        // Moving up lowers the slider. The int cast truncates toward zero, so a mouse rise of 3.7
        // pixels lowers it by 3; the dropped fraction is lost because DownPosZ was already
        // updated.
        Slider_Z.value -= ((int)d);
    }
    //注意！滑块控制的时候除了MoveDecided（），还要将滑块对应的物体 xyz都手动设置。

    public void SliderZ_OnValueChange()
    {
        // Maps slider value to holder z as value / 100000 - 0.021, turns ShuangFengPos_Z by the
        // value change in degrees, then lets MoveDecided show or hide the pattern. Example: 2400
        // gives z = 0.003, inside the first band, so d becomes 0.1.
        float a = 0;
        a = Slider_Z.value - DownSliderValueZ;
        if (CameraMain_S.IsChange == true)
        {
            MoveObj.transform.localPosition = new Vector3(0, 0, Slider_Z.value / 100000 - 0.021f);
        }
        else
        {
            // Outside the changed camera mode the position goes through the TCControler component
            // instead of the transform.
            MoveObj.transform.GetComponent<TCControler>().localPosition = new Vector3(0, 0, Slider_Z.value / 100000 - 0.021f);
        }
        ShuangFengPos_Z.transform.localEulerAngles += new Vector3(0, 0, a);
        DownSliderValueZ = Slider_Z.value;
        MoveDecided();
    }
    /// <summary>
    /// 返回分值对应距离*比值
    /// </summary>
    public float ReturnDis()
    {
       
        // Spacing is ChangeDis times the screen-to-slit x distance, times 0.65, divided by d and
        // then by 2.5. With ChangeDis 1, distance 0.5 and d 0.1: 0.325 / 0.1 / 2.5 = 1.3.
        BetweenDis = GuangPing.transform.position.x - ShuangFengKuang.transform.position.x;
        return ((ChangeDis) * BetweenDis * 0.65f / d) / 2.5f;
        
      
    }
    /// <summary>
    /// Places spot a at plus and minus spacing times (a + 1) on y, so fringes stand at equal steps
    /// either side of the middle, then rescales and fades them. The right list is indexed with the
    /// left count, so it needs at least as many entries.
    /// </summary>
    public void FreshListLightPos()
    {
        // A d of 1 is both the start value and the out-of-band value, so d is recomputed here; the
        // discarded ReturnDis call only refreshes BetweenDis.
        if (d == 1)
        {
            Return_d_Value();
            ReturnDis();
        }
        for (int a = 0; a < ListLeftLight.Count; a++)
        {
            ListLeftLight[a].localPosition = new Vector3(0, ReturnDis() * (a + 1), 0);
            ListRightLight[a].localPosition = new Vector3(0, -ReturnDis() * (a + 1), 0);

            // When d is 1 no branch runs and spot scales stay as they are. ReturnScaleMethord is
            // linear in n, so putting Change inside n or multiplying the result by it gives the
            // same value.
            if (d == 0.1f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1, ChangeN * 2.5f) * Change, ReturnScaleMethord(1, ChangeN * 2.5f));
                ListLeftLight[a].localScale = new Vector3(ListLeftLight[a].localScale.x, ReturnScaleMethord(RecordLeft[a].y, ChangeN * 2.5f * Change),
                    ReturnScaleMethord(RecordLeft[a].z, ChangeN * 2.5f));
                ListRightLight[a].localScale = new Vector3(ListRightLight[a].localScale.x, ReturnScaleMethord(RecordRight[a].y, ChangeN * 2.5f * Change),
                    ReturnScaleMethord(RecordRight[a].z, ChangeN * 2.5f));
            }
            if (d == 0.2f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1, ChangeN * 1.25f) * Change, ReturnScaleMethord(1, ChangeN * 1.25f));
                ListLeftLight[a].localScale = new Vector3(ListLeftLight[a].localScale.x, ReturnScaleMethord(RecordLeft[a].y, ChangeN * 1.25f) * Change, ReturnScaleMethord(RecordLeft[a].z, ChangeN * 1.25f));
                ListRightLight[a].localScale = new Vector3(ListRightLight[a].localScale.x, ReturnScaleMethord(RecordRight[a].y, ChangeN * 1.25f) * Change, ReturnScaleMethord(RecordRight[a].z, ChangeN * 1.25f));
            }
            if (d == 0.25f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1, ChangeN) * Change, ReturnScaleMethord(1, ChangeN));
                ListLeftLight[a].localScale = new Vector3(ListLeftLight[a].localScale.x, ReturnScaleMethord(RecordLeft[a].y, ChangeN) * Change, ReturnScaleMethord(RecordLeft[a].z, ChangeN));
                ListRightLight[a].localScale = new Vector3(ListRightLight[a].localScale.x, ReturnScaleMethord(RecordRight[a].y, ChangeN) * Change, ReturnScaleMethord(RecordRight[a].z, ChangeN));
            }

            // Alpha falls as the screen moves along x: at x = 0.52 the middle spot gets (255 - 0.1
            // * 200) / 255, about 0.92, and side spots start from their recorded alpha instead of
            // 1.
            LightSpotMid.GetComponent<MeshRenderer>().material.color =
                new Color(LightSpotMid.GetComponent<MeshRenderer>().material.color.r, LightSpotMid.GetComponent<MeshRenderer>().material.color.g, LightSpotMid.GetComponent<MeshRenderer>().material.color.b, (255 - (GuangPing.transform.position.x - 0.42f) * 200) / 255);
            ListLeftLight[a].GetComponent<MeshRenderer>().material.color =
               new Color(RecordLeftMats[a].color.r, RecordLeftMats[a].color.g, RecordLeftMats[a].color.b, ((RecordLeftMats_a[a]) * 255 - (GuangPing.transform.position.x - 0.42f) * 200) / 255);
            ListRightLight[a].GetComponent<MeshRenderer>().material.color =
                          new Color(RecordRightMats[a].color.r, RecordRightMats[a].color.g, RecordRightMats[a].color.b, ((RecordRightMats_a[a]) * 255 - (GuangPing.transform.position.x - 0.42f) * 200 )/ 255);
        }
    }
    /// <summary>
    /// Scale is linear in the screen's local x and is zero at x = -0.1864; at local x = -1 the
    /// ratio 0.8136 / 0.81357 is about 1, so the result is about n * Scale.
    /// </summary>
    float ReturnScaleMethord(float Scale,float n)
    {
        return ((-0.1864f - GuangPing.transform.localPosition.x) * n * Scale) / 0.81357f;
    }
    /// <summary>
    /// Three bands 0.002 wide: z in 0.002..0.004 gives 0.1, -0.008..-0.006 gives 0.2,
    /// -0.018..-0.016 gives 0.25, and anything else 1. In slider units these are 2300..2500,
    /// 1300..1500 and 300..500.
    /// </summary>
    public void Return_d_Value()
    {
        if (MoveObj.transform.localPosition.z >= 0.002f && MoveObj.transform.localPosition.z <= 0.004f)
        {
            d = 0.1f;
        }
        else if (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f)
        {
            d = 0.2f;
        }
        else if (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f)
        {
            d = 0.25f;
        }
        else
        {
            d = 1f;
        }
    }
    /// <summary>
    /// IsInRange repeats the bands of Return_d_Value and must stay in step with them, or the
    /// pattern could show with d = 1 or hide inside a band.
    /// </summary>
    void MoveDecided()
    {
        bool IsInRange = (MoveObj.transform.localPosition.z >= 0.002f && MoveObj.transform.localPosition.z <= 0.004f)
            || (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f)
            || (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f);

        if (IsInRange == true && IsOpen == true)
        {
            // Setup runs only on the frame the pattern turns on: d is computed before the refresh,
            // and LightSpotCtrl gets a d-specific call only for 0.1 and 0.2.
            if (ListLightSpotObj.activeSelf == false)
            {
                ListLightSpotObj.SetActive(true);
                Return_d_Value();
                FreshListLightPos();
                if (d == 0.1f)
                {
                    Instance091.instance._LightSpotCtrl.freshD_One();
                }
                if (d == 0.2f)
                {
                    Instance091.instance._LightSpotCtrl.freshD_Two();
                }
                Instance091.instance._LightSpotCtrl.GuangPingIsMoving = true;
                // The lights are reached through the singleton's reference to this component, and
                // every left and right spot is activated.
                for (int i = 0; i < Instance091.instance._phy_zenvano_091.ListLeftLight.Count; i++)
                {
                    Instance091.instance._phy_zenvano_091.ListLeftLight[i].gameObject.SetActive(true);
                    Instance091.instance._phy_zenvano_091.ListRightLight[i].gameObject.SetActive(true);
                }
            }
            if (r_rawImage.gameObject.activeSelf == false)
            {
                r_rawImage.gameObject.SetActive(true);
                r_rawImageVR.gameObject.SetActive(true);
            }

            // The beam is cast forward up to 100 units against the SheetCollider layer only; the
            // pattern moves to the hit object's position, not to the hit point.
            Ray lightRay = new Ray(GuangXian002.transform.position, GuangXian002.transform.forward);
            RaycastHit lightHit;
            if (Physics.Raycast(lightRay.origin, lightRay.direction, out lightHit, 100f, mask))
            {
                ListLightSpotObj.transform.position = lightHit.transform.position;
                print(lightHit.transform.name);
                print(lightHit.collider.gameObject.layer);
            }
            // Step two is shown once, the first time the pattern is in a band with the beam on.
            if (Instance091.instance.BuZhouTwo == false)
            {
                BuZhouEr();
                Instance091.instance.BuZhouTwo = true;
            }

            // Each band gets its own label number: 2 for d 0.1, 5 for d 0.2, and 3 for d 0.25.
            if (MoveObj.transform.localPosition.z >= 0.002f && MoveObj.transform.localPosition.z <= 0.004f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["guangpingdaiting"] + "2";
                ShuangFengPosText.gameObject.SetActive(true);
            }
            if (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["guangpingdaiting"] + "5";
                ShuangFengPosText.gameObject.SetActive(true);
            }
            if (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["guangpingdaiting"] + "3";
                ShuangFengPosText.gameObject.SetActive(true);
            }
        }
        else
        {
            // Teardown runs only when the pattern was showing: it hides every arc effect image on
            // both canvases and sets the effect's z and i counters back to 0.
            if (ListLightSpotObj.activeSelf == true)
            {  
                ListLightSpotObj.SetActive(false);
                r_rawImage.gameObject.SetActive(false);
                r_rawImageVR.gameObject.SetActive(false);

                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListDownImage)
                {
                    i.SetActive(false);
                }
                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListLeftList)
                {
                    i.SetActive(false);
                }
                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListUpImage)
                {
                    i.SetActive(false);
                }
                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListDownImageVR)
                {
                    i.SetActive(false);
                }
                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListLeftListVR)
                {
                    i.SetActive(false);
                }
                foreach (GameObject i in Instance091.instance._ArcEffectCtrl.ListUpImageVR)
                {
                    i.SetActive(false);
                }
                Instance091.instance._ArcEffectCtrl.z = 0;
                Instance091.instance._ArcEffectCtrl.i = 0;
                WallImageLeft.SetActive(false);
                WallImageLeftVR.SetActive(false);
            }
            // The band label is hidden on every out-of-band or beam-off call, even when the
            // pattern was already hidden.
            ShuangFengPosText.gameObject.SetActive(false);
        }
    }

    #region 引导步骤
    /// <summary>
    /// Each guide step sends a localized message and step title to TiShiCtrl; step one comes from
    /// Start, step two from MoveDecided and step three from Update.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["双缝间距越小，干涉图样的分布越宽，图样变化也越灵敏。图中有两条白色引导线请调到同一间距处."], Lab3D.languagesDic["第一步"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["在将滤色片推到工作位置进入到光学平台后，会有可调光谱干涉图样，下方是衍射图样的屏幕。"], Lab3D.languagesDic["第二步"]);
    }
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["若图形重叠或被控制面板挡住，是没有观察到光谱双缝干涉实验的，可拖动分光镜座按钮，将重叠或影蔽的图像调出视线。"], Lab3D.languagesDic["第三步"]);
    }
    #endregion
     

     
}
