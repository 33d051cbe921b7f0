/*
 * Runs an interactive Unity scene as a set of flags and timers that FixedUpdate checks every
 * physics step, with the step forced to 0.01 s. Clicking CP001 shrinks Dummy004 and scrolls two
 * cylinder textures. Dragging Dummy004Parent left either resets it or swaps in a dropper that
 * spawns ShuiDi clones. Moving CP001 along two waypoints leads into a timed shake. Raising and
 * lowering DaQiObj enough starts particle bursts and a physics push on CP001. Each sequence
 * advances one small step per tick and hands off to the next by setting another flag or starting a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class phy_zenvano_074 : MonoBehaviour
{
    /// <summary>
    /// Restarted together with EndPS and both HighestPS systems once the drag budget in TotalAddY
    /// runs out.
    /// </summary>
    public List<ParticleSystem> ListPS = new List<ParticleSystem>();
    public ParticleSystem HighestPSOne;
    public ParticleSystem HighestPSTwo;
    public ParticleSystem EndPS;

    public Rigidbody CP001Rigid;
    public GameObject Water;
    public GameObject DaQiObj;
    public GameObject CP001;
    public GameObject CP001PartntCS;

    public GameObject PingSai;
    /// <summary>
    /// While true, FixedUpdate pushes CP001 upward every tick until pertime runs out, then gives
    /// one forward push and clears itself.
    /// </summary>
    public bool AddForceLeft=false;

    /// <summary>
    /// Countdown for the push. At 0.01 s per tick this gives about 20 upward pushes of 18 before
    /// the single forward push of 20.
    /// </summary>
    float pertime = 0.2f;
    /// <summary>
    /// Last recorded local Y of DaQiObj during a drag. Each downward move is added to AddLocalY and
    /// then charged against TotalAddY on the next upward move.
    /// </summary>
    private float MaxLocalY = 0;
    public float AddLocalY;
    public float TotalAddY;
    /// <summary>
    /// Texture offset of the in-SLP cylinders. It rises from -13.5 to 0.5 at 10 units per second,
    /// so one dropper run lasts about 1.4 s.
    /// </summary>
    float OffestY = -13.5f;

    private float PerTimeDG;
    float PerTimePS;
    float PerTimeShakeSLP = 1f;
    float PerTimeEffectOne;
    /// <summary>
    /// Target Z scale for ShapePiSai. Each accepted click lowers it by 0.1, and clicks are refused
    /// once it is no longer above 0.2.
    /// </summary>
    float ShapePingSaiScaleZ = 1.4f;

    Ray ray;
    RaycastHit hit;
    public GameObject Dummy004, Dummy004Parent;
    public TCControler Dummy004TC;
    public GameObject Dummy004InSLP;
    public GameObject Dummy004CylinderInSLP, Dummy004CylinderInSLP2;
    public GameObject Dummy004InSLPParent;
    public MeshRenderer WaterCylinderMats,WaterCylinderMats2;
    public GameObject ShapePiSai;
    public GameObject ShuiDi;
    public GameObject ShakeSLPObj;
    public GameObject Object002Water;
    public Transform PingSaiMoveMidPos;
    public Transform PingSaiMoveEndPos;
    public Transform PingSaiMoveAwakePos;

    public bool IsDummy004ScaleChange = false;
    bool IsScaleReturn = false;
    bool IsClickDiGuan = false;
    public bool PingSaiMove = false;
    bool PingSaiMoveMid = false;
    bool PSisStart = false;
    bool IsShakeSLP;
    bool IsShakeChangeDir;
    bool BuZhouTwo = false;
    bool BuZhouThree = false;
    bool IsFirstFrameDown = false;
    public Material matGas;

    Color startColor;
    public Text restartText;
    public Text vrrestartText;
    /// <summary>
    /// Fills both restart labels with the same localized string, looked up by key.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["RESTART_CURENT_TITLE"];
        vrrestartText.text = Lab3D.languagesDic["RESTART_CURENT_TITLE"];
    }


    void Start()
    {
        ChangeLanguage();
        // All camera settings are assigned before iniTCamrea is called with index 1.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.86f, -1.35f);
        matGas.SetColor("_TintColor", new Color(159f/255, 159f/255, 159f/255, 1));
        // Near-black particle colour, used in the burst branch where the water is still showing.
        startColor = new Color(10f/255,10f/255,10f/255,1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.6f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(80f/255, 80f/255, 80f/255, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_074";
        Lab3D.currentSceneTitleName = "TechCellsTitleO";
        Lab3D.currentSceneNotesName = "三米中中";
        Lab3D.titleNamePY = "tck96/015-2-Feature-single";
        BuZhouYi();
        // Every per-tick step size and timer in FixedUpdate is counted against this 0.01 s step.
        Time.fixedDeltaTime = 0.01f;
    }

    public void FixedUpdate()
    {
        // Puts the step back to 0.01 s whenever it differs, so MoveTowards amounts and timers keep
        // running 100 times a second.
        if (Time.fixedDeltaTime != 0.01f)
        {
            Time.fixedDeltaTime = 0.01f;
        }
        // A click that raycasts onto CP001 starts the Dummy004 shrink. It is only accepted when no
        // shrink is running, the cylinder texture sits at its reset offset of 0.5, and
        // ShapePingSaiScaleZ is still above 0.2.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "phy_zenvano_045_1009_02_CP001")
                {
                    if (IsDummy004ScaleChange == false)
                    {
                        if (UnityEngine.Mathf.Approximately(WaterCylinderMats.material.mainTextureOffset.y, 0.5f) && ShapePingSaiScaleZ > 0.2)
                        {
                            ShapePingSaiScaleZ -= 0.1f;
                            IsDummy004ScaleChange = true;
                        }
                    }
                }
            }
        }
        // The same trigger, taken from ShowLine.UseObj when Lab3D.mouseState is 1 instead of from
        // a direct click.
        if (Lab3D.mouseState == 1)
        {
            if (ShowLine.UseObj != null)
            {
                if (ShowLine.UseObj.name == "phy_zenvano_045_1009_02_CP001")
                {
                    if (IsDummy004ScaleChange == false)
                    {
                        if (UnityEngine.Mathf.Approximately(WaterCylinderMats.material.mainTextureOffset.y, 0.5f) && ShapePingSaiScaleZ > 0.2)
                        {
                            ShapePingSaiScaleZ -= 0.1f;
                            IsDummy004ScaleChange = true;
                        }
                    }
                }
            }
        }
        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameDown == false)
            {
                IsFirstFrameDown = true;
            }
        }
        // In the tick where pertime drops below zero, the forward push replaces the upward one,
        // and pertime is refilled for the next use.
        if (AddForceLeft)
        {
            pertime -= Time.deltaTime;
            if (pertime < 0)
            {
                CP001Rigid.AddForce(CP001.transform.forward * 20f);
                pertime = 0.2f;
                AddForceLeft = false;
            }
            else
            {
                CP001Rigid.AddForce(CP001.transform.up * 18f);
            }
        }
        // Only counts DaQiObj movement while it is on the bui_qiu layer, the mouse state is 1, and
        // CP001 is within 0.01 of PingSaiMoveEndPos.
        if (DaQiObj.layer == LayerMask.NameToLayer("bui_qiu"))
        {
            if (Lab3D.mouseState == 1)
            {
                if (Vector3.Distance(CP001.transform.position, PingSaiMoveEndPos.position) <= 0.01)
                {
                    // Trace: MaxLocalY 0.3, the object falls to 0.1, so AddLocalY grows by 0.2.
                    // Rising to 0.12 then sets MaxLocalY to 0.12 and cuts TotalAddY from 1 to 0.8.
                    // Five such 0.2-deep strokes use up the budget.
                    if (MaxLocalY <= DaQiObj.transform.localPosition.y)
                    {
                        MaxLocalY = DaQiObj.transform.localPosition.y;
                        if (AddLocalY != 0)
                        {
                            TotalAddY -= AddLocalY;
                            AddLocalY = 0;
                            if (TotalAddY <= 0)
                            {
                                // If the water has Y scale zero and Object002Water is hidden, the
                                // bursts use colour 2/255 and HighestPSOne speed 0.02. Otherwise
                                // they use startColor and speed 0.07.
                                if (this.Water.transform.localScale.y == 0 && Object002Water.activeSelf == false)
                                {
                                    for (int f = 0; f < ListPS.Count; f++)
                                    {
                                        ListPS[f].startColor = new Color(2f/255,2f/255,2f/255);
                                        ListPS[f].startSpeed = 0.01f;
                                        ListPS[f].startLifetime = 0.4f;
                                        ListPS[f].Play();
                                    }
                                    EndPS.startColor = new Color(2f/255,2f/255,2f/255);
                                    EndPS.startSpeed = 0.1f;
                                    EndPS.startLifetime = 0.4f;
                                    EndPS.Play();
                                    HighestPSOne.startColor = new Color(2f/255,2f/255,2f/255);
                                    HighestPSOne.startSpeed = 0.02f;
                                    HighestPSOne.startLifetime = 0.4f;
                                    HighestPSOne.Play();
                                    HighestPSTwo.startColor = new Color(2f/255,2f/255,2f/255);
                                    HighestPSTwo.startSpeed = 0.02f;
                                    HighestPSTwo.startLifetime = 0.4f;
                                    HighestPSTwo.Play();
                                }
                                else
                                {
                                    for (int i = 0; i < ListPS.Count; i++)
                                    {
                                        ListPS[i].startColor = startColor;
                                        ListPS[i].startSpeed = 0.01f;
                                        ListPS[i].startLifetime = 0.4f;
                                        ListPS[i].Play();
                                    }
                                    EndPS.startColor = startColor;
                                    EndPS.startSpeed = 0.1f;
                                    EndPS.startLifetime = 0.4f;
                                    EndPS.Play();
                                    HighestPSOne.startColor = startColor;
                                    HighestPSOne.startSpeed = 0.07f;
                                    HighestPSOne.startLifetime = 0.4f;
                                    HighestPSOne.Play();
                                    HighestPSTwo.startColor = startColor;
                                    HighestPSTwo.startSpeed = 0.02f;
                                    HighestPSTwo.startLifetime = 0.4f;
                                    HighestPSTwo.Play();
                                }
                                // After the bursts: hides Object002Water, lets CP001 fall and
                                // collide solidly, starts the push, and refills the budget to 1
                                // for the next run.
                                Object002Water.SetActive(false);
                                CP001Rigid.useGravity = true;
                                AddForceLeft = true;
                                PSisStart = true;
                                TotalAddY = 1f;
                                CP001.layer = LayerMask.NameToLayer("Default");
                                CP001.GetComponent<BoxCollider>().isTrigger = false;
                            }
                        }
                    }
                    else
                    {
                        AddLocalY += MaxLocalY - DaQiObj.transform.localPosition.y;
                        MaxLocalY = DaQiObj.transform.localPosition.y;
                    }
                }
            }
        }
        if (PSisStart)
        {
            PerTimePS -= Time.deltaTime;
            if (pertime <= 0)
            {
                for (int j = 0; j < ListPS.Count; j++)
                {
                    ListPS[j].startSpeed = 0.002f;
                }
                PSisStart = false;
            }
        }
        // Shrinks Dummy004 on X toward 0.8 by 0.1 per tick, which takes 32 ticks from 4. It then
        // hands over to the return phase.
        if (IsDummy004ScaleChange == true)
        {
            Dummy004.transform.localScale = new UnityEngine.Vector3(UnityEngine.Mathf.MoveTowards(Dummy004.transform.localScale.x, 0.8f, 0.1f), Dummy004.transform.localScale.y, Dummy004.transform.localScale.z);
            if (UnityEngine.Mathf.Approximately(Dummy004.transform.localScale.x, 0.8f))
            {
                IsDummy004ScaleChange = false;
                IsScaleReturn = true;
            }
        }
        // Grows X back to 4 while scrolling both cylinders. Offset = 0.5 - (x - 0.8) * 4.375, so x
        // = 0.8 gives 0.5 and x = 4 gives -13.5. ShapePiSai moves 0.005 per tick, so a 0.1 step
        // needs 20 of the 32 return ticks.
        if (IsScaleReturn)
        {
            Dummy004.transform.localScale = new UnityEngine.Vector3(UnityEngine.Mathf.MoveTowards(Dummy004.transform.localScale.x, 4f, 0.1f), Dummy004.transform.localScale.y, Dummy004.transform.localScale.z);
            WaterCylinderMats.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(0f, 0.5f - (Dummy004.transform.localScale.x - 0.8f) * 4.375f));
            Material m = WaterCylinderMats2.material;
            m.SetTextureOffset("_MainTex", new UnityEngine.Vector2(0f, 0.5f - (Dummy004.transform.localScale.x - 0.8f) * 4.375f));
            ShapePiSai.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, UnityEngine.Mathf.MoveTowards(ShapePiSai.transform.localScale.z, ShapePingSaiScaleZ, 0.005f));
            // When X is back at 4, the return phase ends and Dummy004TC gets a new max, applied
            // through Refresh.
            if (UnityEngine.Mathf.Approximately(Dummy004.transform.localScale.x, 4f))
            {
                IsScaleReturn = false;
                Dummy004TC.max = new Vector3(0f, 0.5f, 0f);
                Dummy004TC.Refresh();
            }
        }
        // While Dummy004Parent is being dragged: once it is lifted to 0.15, min.x is opened to
        // -0.5. This happens a single time, because it only runs while min.x is still 0.
        if (Dummy004Parent.layer == LayerMask.NameToLayer("bui_qiu") && Lab3D.mouseState == 1)
        {
            if (Dummy004Parent.transform.localPosition.y >= 0.15f)
            {
                if (Dummy004TC.min.x == 0)
                {
                    Dummy004TC.min = new Vector3(-0.5f, 0f, 0f);
                    Dummy004TC.Refresh();
                }
            }
            // A left drag to -0.18 is resolved in order. Reset if HighestPSOne is playing, or if
            // CP001 sits at local Y 80 with X between 43 and 44. Reset and end the tick if CP001
            // is tagged noSloshing and above 80. Start the dropper if the water's X scale is at
            // most 1. Otherwise reset.
            if (Dummy004Parent.transform.localPosition.x <= -0.18f)
            {
                if (HighestPSOne.isPlaying)
                {
                    ResetDummy004State();
                }
                else if (UnityEngine.Mathf.Approximately(CP001.transform.localPosition.y, 80f) && CP001.transform.localPosition.x >= 43f && CP001.transform.localPosition.x <= 44f)
                {
                    ResetDummy004State();
                }
                else if (CP001.CompareTag("noSloshing") && CP001.transform.localPosition.y > 80f)
                {
                    ResetDummy004State();
                    return;
                }
                else if (this.Water.transform.localScale.x <= 1f)
                {
                    Dummy004Parent.layer = LayerMask.NameToLayer("NONE");
                    Dummy004Parent.SetActive(false);
                    Dummy004InSLPParent.SetActive(true);
                    // -13.5 is the start value of OffestY, so the cylinders begin the dropper
                    // scroll from its first frame.
                    Dummy004CylinderInSLP.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, -13.5f));
                    Dummy004CylinderInSLP2.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, -13.5f));
                    Dummy004TC.min = new Vector3(0f, 0f, 0f);
                    Dummy004TC.max = new Vector3(0f, 0f, 0f);
                    Dummy004TC.Refresh();
                    // Puts the main cylinders back to 0.5, the offset the click trigger at the top
                    // requires.
                    WaterCylinderMats.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
                    WaterCylinderMats2.material.SetTextureOffset("_MainTex", new Vector2(0f, 0.5f));
                    if (IsClickDiGuan == false)
                    {
                        IsClickDiGuan = true;
                    }
                }
                else
                {
                    ResetDummy004State();
                }
            }
        }
        if (IsClickDiGuan)
        {
            // PerTimeDG starts at zero, so the first droplet appears on the first tick. After that
            // one appears every 0.08 s, about 17 over the 1.4 s run. Meanwhile Dummy004InSLP
            // narrows toward 0.2 at 0.005 per tick.
            if (OffestY <= 0.5f)
            {
                PerTimeDG -= Time.deltaTime;
                OffestY += Time.deltaTime * 10f;
                Dummy004CylinderInSLP.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, OffestY));
                Dummy004CylinderInSLP2.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(0f, OffestY));
                Dummy004InSLP.transform.localScale = new UnityEngine.Vector3(UnityEngine.Mathf.MoveTowards(Dummy004InSLP.transform.localScale.x, 0.2f, 0.005f), Dummy004InSLP.transform.localScale.y, Dummy004InSLP.transform.localScale.z);
                if (PerTimeDG <= 0)
                {
                    CreateShuiDi();
                    PerTimeDG = 0.08f;
                }
                // End of the run: the second step message is shown only the first time. Later
                // restores the drag object after 0.5 s, and OffestY is rewound for the next run.
                if (OffestY >= 0.5f)
                {
                    if (BuZhouTwo == false)
                    {
                        BuZhouEr();
                        BuZhouTwo = true;
                    }
                    StartCoroutine("Later");
                    IsClickDiGuan = false;
                    OffestY = -13.5f;
                }
            }
        }

        // Two-leg move of CP001: to the mid point at 0.02 per tick, then to the end at 0.01 per
        // tick. The exact == tests succeed because MoveTowards lands exactly on its target.
        // Arrival at the end starts the shake.
        if (PingSaiMove)
        {

            if (PingSaiMoveMid)
            {
                CP001.transform.position = Vector3.MoveTowards(CP001.transform.position, PingSaiMoveEndPos.position, 0.01f);
                if (CP001.transform.position == PingSaiMoveEndPos.position)
                {
                    PingSaiMoveMid = false;
                    PingSaiMove = false;

                    ShakeSLPMethord();
                }
            }
            else
            {
                CP001.transform.position = Vector3.MoveTowards(CP001.transform.position, PingSaiMoveMidPos.position, 0.02f);
                if (CP001.transform.position == PingSaiMoveMidPos.position)
                {
                    PingSaiMoveMid = true;
                }
            }
        }

        // For about one second (100 ticks), ShakeSLPObj swings its Z angle between 150 and 180
        // degrees by 2 per tick. CP001 is pinned to PingSai, which is parented under ShakeSLPObj
        // for the shake.
        if (IsShakeSLP && PerTimeShakeSLP > 0)
        {
            PerTimeShakeSLP -= Time.deltaTime;
            if (IsShakeChangeDir)
            {
                ShakeSLPObj.transform.localEulerAngles += new Vector3(0, 0, 2);
                if (ShakeSLPObj.transform.localEulerAngles.z >= 180f)
                {
                    IsShakeChangeDir = false;
                }
            }
            else
            {
                ShakeSLPObj.transform.localEulerAngles -= new Vector3(0, 0, 2);
                if (ShakeSLPObj.transform.localEulerAngles.z <= 150f)
                {
                    IsShakeChangeDir = true;
                }
            }
            CP001.transform.position = PingSai.transform.position;
        }
        else if (PerTimeShakeSLP < 0)
        {
            ShakeSLPObj.transform.localEulerAngles = new Vector3(0, 0, 180);
            StartCoroutine("RefreshCP001Obj");
            if (this.Water.transform.localScale.y != 0)
            {
                this.Water.transform.localScale = Vector3.zero;
                this.Water.SetActive(true);
            }
            CP001.transform.position = PingSaiMoveEndPos.position;
            PingSai.transform.SetParent(CP001.transform);
            PerTimeShakeSLP = 1f;
            IsShakeSLP = false;
            Object002Water.SetActive(true);
        }

        // While the dropper runs or EndPS is playing, CP001 is moved to Default and any ShowLine
        // selection is dropped. During a shrink, Dummy004Parent is moved to the NONE layer.
        if (Lab3D.mouseState == 1)
        {
            if (IsClickDiGuan || EndPS.isPlaying)
            {
                CP001.layer = LayerMask.NameToLayer("Default");
                ShowLine.UseObj = null;
            }
            if (IsDummy004ScaleChange)
            {
                Dummy004Parent.layer = LayerMask.NameToLayer("NONE");
            }
        }
    }

    /// <summary>
    /// Clones the ShuiDi template, activates the clone and copies the template's scale and world
    /// position onto it. Clones are not tracked or destroyed here.
    /// </summary>
    public void CreateShuiDi()
    {
        GameObject ShuiDi2 = Instantiate(ShuiDi);
        ShuiDi2.SetActive(true);
        ShuiDi2.transform.localScale = ShuiDi.transform.localScale;
        ShuiDi2.transform.position = ShuiDi.transform.position;
    }
    IEnumerator RefreshCP001Obj()
    {

        yield return new WaitForSeconds(0.02f);
    }
    /// <summary>
    /// After 0.5 s, swaps the in-SLP dropper back out. It restores its scale and returns
    /// Dummy004Parent to zero in both its TCControler and its transform.
    /// </summary>
    IEnumerator Later()
    {
        yield return new WaitForSeconds(0.5f);
        Dummy004InSLPParent.SetActive(false);
        Dummy004InSLP.transform.localScale = UnityEngine.Vector3.one;
        Dummy004Parent.SetActive(true);
        Dummy004Parent.GetComponent<TCControler>().localPosition = Vector3.zero;
        Dummy004Parent.transform.localPosition = UnityEngine.Vector3.zero;
    }
    /// <summary>
    /// Only starts when no shake is running and CP001 is above world Y 0.3. Shaking needs water
    /// with nonzero Y scale, and the water is zeroed either way, so a later call will not shake
    /// again.
    /// </summary>
    public void ShakeSLPMethord()
    {
        if (!IsShakeSLP)
        {
            if (CP001.transform.position.y > 0.3f)
            {
                if (this.Water.transform.localScale.y != 0)
                {
                    IsShakeSLP = true;
                    PingSai.transform.SetParent(ShakeSLPObj.transform);
                }
                this.Water.transform.localScale = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Releases the drag object: NONE layer, zero position and min, cleared selection. Max opens to
    /// 0.5 on Y only when the cylinder offset is below -13, meaning Dummy004 has fully returned;
    /// otherwise it stays closed.
    /// </summary>
    public void ResetDummy004State()
    {
        Dummy004Parent.layer = LayerMask.NameToLayer("NONE");
        Dummy004Parent.GetComponent<TCControler>().localPosition = Vector3.zero;
        Dummy004TC.min = new Vector3(0f, 0f, 0f);
        ShowLine.UseObj = null;

        if (WaterCylinderMats.material.mainTextureOffset.y < -13)
        {
            Dummy004TC.max = new Vector3(0f, 0.5f, 0f);
        }
        else
        {
            Dummy004TC.max = Vector3.zero;

        }
        Dummy004TC.Refresh();
        IsDummy004ScaleChange = false;
    }

    /// <summary>
    /// Puts Unity's physics step back to 0.02 s when this object goes away.
    /// </summary>
    public void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
    }


        /// <summary>
        /// Shows the first step message from two localized keys.
        /// </summary>
        private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TechCellsTeach06"], Lab3D.languagesDic["TechCellsTeach06a"]);
    }
    /// <summary>
    /// Shows the second step message. FixedUpdate calls it only once, guarded by BuZhouTwo.
    /// </summary>
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TechCellsTeach15"], Lab3D.languagesDic["TechCellsTeach15a"]);
    }

}
