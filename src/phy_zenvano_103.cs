/*
 * Runs a rotating-cone water demonstration: a start button spins the cone up, shrinks the water
 * inside it while the pool below grows and particles play, then spins it down. StartBtn begins or
 * pauses a run, StartLate sets IsStart after a short delay, and FixedUpdate moves through three
 * phases: spin-up, draining and wind-down. RepeatCtrl restores the full cone and the 0.5 s spin-up
 * timer, and a new run can start only from that full state. Start, the run and the speed sliders
 * change the global Time.timeScale and Time.fixedDeltaTime, and OnDestroy puts them back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class phy_zenvano_103 : MonoBehaviour {
    //转动物体
    public GameObject ConeRotate;
    public GameObject WaterCone;
    //底部水
    public GameObject WaterDown;
    //粒子特效
    public ParticleSystem PS_Right;
    public ParticleSystem PS_Left;
    public Slider PlaySpeedSlider;
    public Slider PlaySpeedSliderVR;
    public Text PlaySpeedText;
    public Text PlaySpeedTextVR;
    public Text StartBtnText;
    public Text StartBtnTextVR;
    public bool IsStart = false;
    bool IsPause = false;
    public bool IsEnd = false;
    public float RotateSpeed = 0;
    float DeleScaleSpeed = 0;
    //锥体旋转
    public float RotateLaterTime;
    float RotateLateSpeed;

    bool booSliderValueChange = false;
    bool booSliderVRValueChange = false;

    public phy_zenvano_DianXueVRMove _DianXueVRMove;
    /// <summary>
    /// 是否重开
    /// </summary>
    public bool IsAwake = false;
    public Text restartText, vrrestartText, kaiShiTx, vrkaiShiTx, resetTx, vrresetTx;
    /// <summary>
    /// Sets the fixed labels from the language dictionary. The start button label gets its text
    /// elsewhere, because StartBtn compares that text to decide what a press means.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["101025"];
        vrrestartText.text = Lab3D.languagesDic["101025"];
        kaiShiTx.text = Lab3D.languagesDic["101024"];
        vrkaiShiTx.text = Lab3D.languagesDic["101024"];
        resetTx.text = Lab3D.languagesDic["101016"];
        vrresetTx.text = Lab3D.languagesDic["101016"];
        PlaySpeedText.text = Lab3D.languagesDic["101002"];
        PlaySpeedTextVR.text = Lab3D.languagesDic["101002"];
    }
    void Start()
    {
        ChangeLanguage();
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.060f, 0.74f, -1.18f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.5f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraMain").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_zenvano_103";
        Lab3D.currentSceneTitleName = "phyExpTitle003";
        Lab3D.currentSceneNotesName = "ioe-phy-zenvano-103";
        //教学标题
        Lab3D.titleNamePY = "zenvano-103-bioe";
        BuZhouYi();
        // This gives 100 physics steps per game second, and every per-step rate in FixedUpdate is
        // tuned to that count.
        Time.fixedDeltaTime = 0.01f;
        _DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove>();
    }

    void Update()
    {
        // Both echo-guard flags are cleared whenever Lab3D.mouseState is 0, so the next drag on
        // either slider can claim the guard.
        if (Lab3D.mouseState == 0)
        {
            booSliderValueChange = false;
            booSliderVRValueChange = false;
        }
    }

    private void FixedUpdate()
    {
        //开始
        if (IsStart && !IsPause)
        {
            // Spin-up phase. RotateLaterTime counts down from 0.5, and the factor (0.5 - t) * 2
            // rises from 0 to 1. For example, with 0.25 left, a step turns 0.01 * 100 * 0.5 = 0.5
            // degrees.
            if (RotateLaterTime != 0)
            {
                RotateLaterTime -= Time.deltaTime;
                if (RotateLaterTime > 0)
                {
                    //加速转动游戏物体
                    ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100 * (0.5f - RotateLaterTime) * 2, 0);
                }
                else
                {
                    RotateLaterTime = 0;
                }
            }
            else
            {
                // Draining phase. The amount shrunk per step is DeleScaleSpeed squared, and
                // DeleScaleSpeed grows by 0.0001 each step. After n steps the total shrink is
                // about 1e-8 * n^3 / 3, so falling from 1 to 0.2 takes about 620 steps. Only the x
                // axis is checked.
                if (WaterCone.transform.localScale.x > 0.2f)
                {
                    //锥体内水减少
                    WaterCone.transform.localScale -= new Vector3(Mathf.Pow(DeleScaleSpeed, 2), Mathf.Pow(DeleScaleSpeed, 2), Mathf.Pow(DeleScaleSpeed, 2));
                    DeleScaleSpeed += 0.0001f;
                    //底部积水
                    WaterDown.transform.localScale += new Vector3(0, 0, Time.deltaTime / 20);
                    //转动游戏物体
                    ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100, 0);
                }
                else
                {
                    IsStart = false;
                    IsEnd = true;
                    // Zeroing the scale makes the == Vector3.one test in StartBtn fail, so a
                    // finished run cannot restart until RepeatCtrl is called.
                    WaterCone.transform.localScale = Vector3.zero;
                    //停止粒子特效
                    if (PS_Left.isPlaying)
                    {
                        PS_Left.gameObject.SetActive(false);
                        PS_Right.gameObject.SetActive(false);
                    }
                }
            }
        }

        //减速停止转动
        if (IsEnd)
        {
            // Wind-down runs even while IsPause is set. RotateLaterTime starts near 0 here and
            // moves 2% of the way toward 1 each step, and the spin per step is 1 - t degrees.
            // About 150 steps are needed before t passes 0.95.
            if (RotateLaterTime < 0.95f)
            {
                RotateLaterTime = Mathf.Lerp(RotateLaterTime, 1, 2 * Time.deltaTime);
                ConeRotate.transform.localEulerAngles -= new Vector3(0, Time.deltaTime * 100 * (1 - RotateLaterTime), 0);
            }
            else
            {
                IsEnd = false;
                StartBtnText.text = Lab3D.languagesDic["101024"];
                StartBtnTextVR.text = Lab3D.languagesDic["101024"];
            }
        }
    }

    /// <summary>
    /// 开始按钮
    /// </summary>
    public void StartBtn()
    {
        //重开
        if (!IsAwake)
        {
            CheckIsStart();
        }
        bool isStartText;
        // The label text is the button's state: "101024" means ready to start and "101023" means
        // running. When CameraMain_S.IsChange is true, the VR label is read instead.
        if (CameraMain_S.IsChange)
        {
            isStartText = StartBtnTextVR.text == Lab3D.languagesDic["101024"];
        }
        else
        {
            isStartText = StartBtnText.text == Lab3D.languagesDic["101024"];
        }

        if (isStartText)
        {
            //水满后开始
            if (WaterCone.transform.localScale == Vector3.one)
            {
                PS_Left.gameObject.SetActive(true);
                PS_Right.gameObject.SetActive(true);
                // A time scale of 5 makes the StartLate wait of RotateLaterTime seconds (0.5 after
                // a reset) pass in about 0.1 real seconds. StartLate then replaces it with the
                // slider speed.
                Time.timeScale = 5;
                PS_Left.Play();
                PS_Right.Play();
                StartBtnText.text = Lab3D.languagesDic["101023"];
                StartBtnTextVR.text = Lab3D.languagesDic["101023"];
                StartCoroutine("StartLate");
            }
        }
        else if (IsStart)
        {
            // Pausing only freezes the FixedUpdate phases and the particles. Time.timeScale is
            // left as it is.
            IsPause = !IsPause;
            if (IsPause)
            {
                StartBtnText.text = Lab3D.languagesDic["101021"];
                StartBtnTextVR.text = Lab3D.languagesDic["101021"];
                PS_Left.Pause();
                PS_Right.Pause();
            }
            else
            {
                StartBtnText.text = Lab3D.languagesDic["101023"];
                StartBtnTextVR.text = Lab3D.languagesDic["101023"];
                PS_Left.Play();
                PS_Right.Play();
            }
        }
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void RepeatCtrl()
    {
        //积水消失
        WaterCone.transform.localScale = Vector3.one;
        //底部积水
        WaterDown.transform.localScale = Vector3.one;
        //转动游戏物体
        ConeRotate.transform.localEulerAngles = new Vector3(0, 0, 0);
        IsStart = false;
        IsPause = false;
        IsEnd = false;
        RotateSpeed = 1;
        DeleScaleSpeed = 0.0001f;
        // This restores the spin-up timer that the wind-down leaves near 0.95, so the next
        // StartLate wait and spin-up again last 0.5 game seconds.
        RotateLaterTime = 0.5f;
        RotateLateSpeed = 0.0001f;

        PS_Left.Stop();
        PS_Right.Stop();
        PS_Left.gameObject.SetActive(false);
        PS_Right.gameObject.SetActive(false);

        //UI显示
        Time.timeScale = 1;
        PlaySpeedSlider.value = 1f;
        PlaySpeedSliderVR.value = 1f;
        PlaySpeedText.text = Lab3D.languagesDic["101002"] + PlaySpeedSlider.value.ToString("0.0");
        PlaySpeedTextVR.text = Lab3D.languagesDic["101002"] + PlaySpeedSliderVR.value.ToString("0.0");
        StartBtnText.text = Lab3D.languagesDic["101024"];
        StartBtnTextVR.text = Lab3D.languagesDic["101024"];
    }

    /// <summary>
    /// The !IsStart check stops a second delayed call from forcing the slider speed onto a run that
    /// has already started.
    /// </summary>
    IEnumerator StartLate()
    {
        yield return new WaitForSeconds(RotateLaterTime);
        if (!IsStart)
        {
            IsStart = true;
            Time.timeScale = PlaySpeedSlider.value;
        }
    }

    /// <summary>
    /// Each slider handler copies its value to the other slider. If that copy fires the other
    /// handler, that handler returns at once because this handler's flag is set, so the two
    /// handlers never call each other back and forth.
    /// </summary>
    public void SliderValueChange()
    {
        if (booSliderVRValueChange)
        {
            return;
        }
        booSliderValueChange = true;
        Time.timeScale = PlaySpeedSlider.value;
        PlaySpeedText.text = Lab3D.languagesDic["101002"] + PlaySpeedSlider.value.ToString("0.0");
        PlaySpeedTextVR.text = Lab3D.languagesDic["101002"] + PlaySpeedSlider.value.ToString("0.0");
        PlaySpeedSliderVR.value = PlaySpeedSlider.value;
    }
    public void SliderVRValueChange()
    {
        if (booSliderValueChange)
        {
            return;
        }
        booSliderVRValueChange = true;
        Time.timeScale = PlaySpeedSliderVR.value;
        PlaySpeedText.text = Lab3D.languagesDic["101002"] + PlaySpeedSliderVR.value.ToString("0.0");
        PlaySpeedTextVR.text = Lab3D.languagesDic["101002"] + PlaySpeedSliderVR.value.ToString("0.0");
        PlaySpeedSlider.value = PlaySpeedSliderVR.value;
    }
    public void OnDestroy()
    {
        // Time.timeScale and Time.fixedDeltaTime are global. They go back to 1 and 0.02 so other
        // scenes do not inherit this scene's values.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
    }
    /// <summary>
    /// 重开
    /// </summary>
    public void CheckIsStart()
    {
        // Setting IsAwake means StartBtn calls this only on its first press. The move component is
        // disabled even when the tag check below returns early.
        IsAwake = true;
        _DianXueVRMove.enabled = false;
        if (_DianXueVRMove.moveObjs[0].moveTra.tag != "fixBook")
        {
            return;
        }
        // resetPosList and resetRotList are read by the same index i, so each must have at least
        // as many entries as moveObjs. Each moveCp[j] is moved to the position of the matching
        // moveFollow[j].
        for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
        {
            _DianXueVRMove.moveObjs[i].moveTra.tag = "haveUse";
            _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
            _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
            for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
            {
                _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
            }
        }

        Lab3D.UpdatePlayerAndPlayerControl();
    }
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["130062"], Lab3D.languagesDic["130063"]);
    }
}
