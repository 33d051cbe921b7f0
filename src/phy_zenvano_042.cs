/*
 * Runs one Unity lab scene in which the vertical motion of the ciTie object swings a needle
 * assembly (the rotation transform) and seven parts can be taken apart and put back together.
 * Start saves each part's home position and rotation, wires both restart buttons, fills in the
 * scene data in Lab3D and posts step one. Update then does all the motion every frame: zeroing,
 * needle swing from ciTie's vertical speed, hover labels, and the lerps that take the parts apart
 * and put them back. The button handlers only change the shared isTiaoLing/hadTiaoLing,
 * isPlay/isPause/isStop and isChaiXie/isChaiXieing/isAnZhuanging flags and show or hide objects.
 * Needle swing starts only once hadTiaoLing is true. That needs OnClickTiaoLingButton first, then
 * the SetIsTiaoLing coroutine, then Update's zeroing until it settles at 90 degrees.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_042 : MonoBehaviour
{
  // Declarations the scripts use and no file held.
  Vector3 ciTieDownPos;
  /// <summary>
  /// Start sets this and ciTieDownPos to the same x and z, with heights 0.25 and 0.115. These
  /// heights match the band edges that Update checks during play.
  /// </summary>
  Vector3 ciTieUpPos;
  /// <summary>
  /// World positions of the seven parts, saved in Start before anything moves. Assembly in Update
  /// lerps each part back to these and stops once every part is within IsNear of its target.
  /// </summary>
  Vector3 resetCiTiePos;
  public Vector3 resetDaoXianPos;
  Vector3 resetForward;
  public Vector3 resetJiXuePos;
  public Vector3 resetRuanTiePos;
  public Vector3 resetTanHuangPos;
  public Vector3 resetXianQuanPos;
  Vector3 resetZhiZhenPos;
  /// <summary>
  /// Set in Start, so it points at the last instance whose Start ran.
  /// </summary>
  public static phy_zenvano_042 instance;
  private Button againButton;
  private Button vragainButton;
  private Transform canvas;
  private Transform vrcanvas;
  private Transform cameraMain;
  private Transform canvasTB;
  public Transform ciTie;
  public Transform rotation;
  public Transform rotation0;
  public Transform rotation1;
  public Transform dianBiaoTra;
  public Transform tanhuangTra;
  public Transform chaiXieTra;
  public Transform chaiXieCiTie;
  public Transform chaiXieJiXue;
  public Transform chaiXieRuanTie;
  public Transform chaiXieXianQuan;
  public Transform chaiXieZhiZhen;
  public Transform chaiXieDaoXian;
  public Transform chaiXieTanHuang;
  public Transform luosidao;
  public Transform forward;
  public Transform forward2;
  public Transform moveDir;
  public Transform moveTra;
  public Transform playButton;
  public Transform vrplayButton;
  public Transform pauseButton;
  public Transform vrpauseButton;
  public Transform stopButton;
  public Transform vrstopButton;
  public Transform shiyitu;
  public Transform leftJianTou;
  public Transform rightJianTou;
  public Transform forwardJianTou;
  public Transform rotaionJianTou;
  public Transform banHu;
  public Transform chaiXieCiTieText;
  public Transform chaiXieJiXueText;
  public Transform chaiXieRuanTieText;
  public Transform chaiXieXianQuanText;
  public Transform chaiXieZhiZhenText;
  public Transform chaiXieDaoXianText;
  public Transform chaiXieTanHuangText;
  public Animator anim;
  public Text chaiXieText;
  public Text vrchaiXieText;
  /// <summary>
  /// posY and oldPosY hold ciTie's height this frame and last frame. Their difference sets the sign
  /// and, while dragging, the size of speed.
  /// </summary>
  public float posY;
  public float oldPosY;
  /// <summary>
  /// speed is signed and is positive when ciTie moves down, because Update computes it from -(posY
  /// - oldPosY). It is clamped to ±maxSpeed before it drives the needle.
  /// </summary>
  public float speed;
  public float maxSpeed;
  public float lerpSpeed;
  /// <summary>
  /// Largest needle swing in degrees away from 90; Start sets it to 120. At full speed the needle
  /// target is 210 (ciTie rising) or -30 (ciTie falling).
  /// </summary>
  public float pianZhuanMax;
  /// <summary>
  /// Half-width of the dead band in the x comparison between moveDir and moveTra that drives the
  /// animator. Start sets it to 0.005.
  /// </summary>
  public float rongChaZhi;
  public float moveSpeed;
  public float tiaoLingLerpSpeed;
  public float chaiXieSpeed;
  public float ciTieMoveSpeed;
  public float ciTieMoveZhiZhenSpeed;
  public float ciTieMovePlaySpeed;
  /// <summary>
  /// isTiaoLing becomes true 0.2 s after the zeroing button is pressed. hadTiaoLing becomes true
  /// once Update has settled all three needle transforms at 90 degrees, and play and needle swing
  /// both require it.
  /// </summary>
  public bool isTiaoLing;
  public bool hadTiaoLing;
  public bool isGetOff;
  public bool isPlay;
  public bool isPause;
  public bool isStop;
  public bool isChaiXie;
  /// <summary>
  /// isAnZhuanging and isChaiXieing are true while the parts lerp back home or out to their
  /// targets. OnClickChaiXieButton refuses to toggle while either one is set.
  /// </summary>
  public bool isAnZhuanging;
  public bool isChaiXieing;
  public Transform chaiXieCiTieTra;
  public Transform chaiXieJiXueTra;
  public Transform chaiXieRuanTieTra;
  public Transform chaiXieXianQuanTra;
  public Transform chaiXieZhiZhenTra;
  public Transform chaiXieDaoXianTra;
  public Transform chaiXieTanHuangTra;
  public Quaternion resetCiTieLocalRotation;
  public Quaternion resetJiXueLocalRotation;
  public Quaternion resetRuanTieLocalRotation;
  public Quaternion resetXianQuanLocalRotation;
  public Quaternion resetZhiZhenLocalRotation;
  public Quaternion resetDaoXianLocalRotation;
  public Quaternion resetTanHuangLocalRotation;
  /// <summary>
  /// Current step number, written by the BuZhou methods. Update moves it from 1 to 2 once zeroing
  /// has finished.
  /// </summary>
  public int buZhouNum;
  private RaycastHit hit;
  public Text restart;
  public Text vrrestart;
  public Text tiaoLingText;
  public Text vrtiaoLingText;
  public Text chaiTx;
  public Text vrchaiTx;
  public Text yanShiDongHuaText;
  public Text vryanShiDongHuaText;
  public Text playText;
  public Text vrplayText;
  public Text pauseText;
  public Text vrpauseText;
  public Text stopText;
  public Text vrstopText;
  public TextMesh ciTieText;
  public TextMesh jiXueText;
  public TextMesh ruanTieText;
  public TextMesh luoXuanTanHuangText;
  public TextMesh zhiZhenText;
  public TextMesh xianQuanText;
  public TextMesh daoXianText;
  /// <summary>
  /// These transforms get a y scale in ChangeLanguage that is proportional to the length of their
  /// matching TextMesh label.
  /// </summary>
  public Transform ciTieScale;
  public Transform jiXueScale;
  public Transform ruanTieScale;
  public Transform luoXuanTanHuangScale;
  public Transform zhiZhenScale;
  public Transform xianQuanScale;
  public Transform daoXianScale;

  /// <summary>
  /// Fills every label from Lab3D.languagesDic, so each key used here must exist in that dictionary
  /// or the lookup throws. It then sizes the seven label backings to fit the new text.
  /// </summary>
  public void ChangeLanguage()
  {
    // The scale factor is 0.2 per character when Lab3D.languageStr is empty and 0.1 otherwise. For
    // example, a 3-character label gives a y scale of 0.6 or 0.3.
    float num = 0.2f;
    this.zhiZhenText.text = Lab3D.languagesDic["直针"];
    this.luoXuanTanHuangText.text = Lab3D.languagesDic["螺旋探簧"];
    this.xianQuanText.text = Lab3D.languagesDic["线圈"];
    this.ruanTieText.text = Lab3D.languagesDic["软铁片"];
    this.jiXueText.text = Lab3D.languagesDic["指南针"];
    this.ciTieText.text = Lab3D.languagesDic["磁铁"];
    this.daoXianText.text = Lab3D.languagesDic["导线"];
    if (Lab3D.languageStr != string.Empty)
      num = 0.1f;
    // This step has to come after the text assignments above, because each scale is read from the
    // length of the text just written.
    this.jiXueScale.localScale = new Vector3(1f, (float) this.jiXueText.text.Length * num, 1f);
    this.ciTieScale.localScale = new Vector3(1f, (float) this.ciTieText.text.Length * num, 1f);
    this.zhiZhenScale.localScale = new Vector3(1f, (float) this.zhiZhenText.text.Length * num, 1f);
    this.xianQuanScale.localScale = new Vector3(1f, (float) this.xianQuanText.text.Length * num, 1f);
    this.luoXuanTanHuangScale.localScale = new Vector3(1f, (float) this.luoXuanTanHuangText.text.Length * num, 1f);
    this.ruanTieScale.localScale = new Vector3(1f, (float) this.ruanTieText.text.Length * num, 1f);
    this.daoXianScale.localScale = new Vector3(1f, (float) this.daoXianText.text.Length * num, 1f);
    this.playText.text = Lab3D.languagesDic["播放"];
    this.vrplayText.text = Lab3D.languagesDic["播放"];
    this.pauseText.text = Lab3D.languagesDic["暂停"];
    this.vrpauseText.text = Lab3D.languagesDic["暂停"];
    this.stopText.text = Lab3D.languagesDic["停止"];
    this.vrstopText.text = Lab3D.languagesDic["停止"];
    this.yanShiDongHuaText.text = Lab3D.languagesDic["演示动画"];
    this.vryanShiDongHuaText.text = Lab3D.languagesDic["演示动画"];
    this.tiaoLingText.text = Lab3D.languagesDic["调零"];
    this.vrtiaoLingText.text = Lab3D.languagesDic["调零"];
    this.restart.text = Lab3D.languagesDic["复位"];
    this.vrrestart.text = Lab3D.languagesDic["复位"];
    this.chaiTx.text = Lab3D.languagesDic["拆卸"];
    this.vrchaiTx.text = Lab3D.languagesDic["拆卸"];
  }

  /// <summary>
  /// Runs once when the scene loads. All state is reset here, which is why RestartScene can simply
  /// reload the scene.
  /// </summary>
  private void Start()
  {
    // Language labels are applied before instance is set and before the canvases are looked up, so
    // ChangeLanguage uses only inspector-assigned fields.
    this.ChangeLanguage();
    phy_zenvano_042.instance = this;
    // GameObject.Find returns null when no active object has that name, so reading .transform
    // would throw and stop Start.
    this.canvas = GameObject.Find("CanvasTanCi8").transform;
    this.vrcanvas = GameObject.Find("CanvasTanCi3").transform;
    this.canvasTB = GameObject.Find("CanvasTB").transform;
    // canvasTB is hidden at start and nothing here shows it again.
    this.canvasTB.gameObject.SetActive(false);
    this.againButton = this.canvas.Find("RestartButton").GetComponent<Button>();
    // Both the desktop and the vr restart buttons reload the whole scene.
    this.againButton.onClick.AddListener(new UnityAction(this.RestartScene));
    this.vragainButton = this.vrcanvas.Find("RestartButton").GetComponent<Button>();
    this.vragainButton.onClick.AddListener(new UnityAction(this.RestartScene));
    // Camera start position and look-at target handed to the shared Lab3D scene controller.
    Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f, 0.6f, -1f);
    Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.45f, 0.0f);
    Lab3D.currentSceneName = "phy_zenvano_042";
    Lab3D.currentSceneTitleName = "探究指南针磁针的指向";
    Lab3D.currentSceneNotesName = "SceneNotes";
    Lab3D.titleNamePY = "tanjiuzhinanzhenciziedezhixiang";
    this.isTiaoLing = false;
    this.hadTiaoLing = false;
    this.isGetOff = false;
    this.isPlay = false;
    this.isPause = false;
    // The scene starts stopped, matching the play button being the one shown.
    this.isStop = true;
    this.isChaiXie = false;
    this.isAnZhuanging = false;
    // Home positions are captured in world space here, while the parts are still in their
    // assembled layout. Assembly later lerps back to exactly these points.
    this.resetCiTiePos = this.chaiXieCiTie.position;
    this.resetJiXuePos = this.chaiXieJiXue.position;
    this.resetRuanTiePos = this.chaiXieRuanTie.position;
    this.resetXianQuanPos = this.chaiXieXianQuan.position;
    this.resetZhiZhenPos = this.chaiXieZhiZhen.position;
    this.resetDaoXianPos = this.chaiXieDaoXian.position;
    this.resetTanHuangPos = this.chaiXieTanHuang.position;
    this.resetForward = this.forward.position;
    // Saved local rotations used as assembly targets. OnClickTiaoLingButton later overwrites three
    // of them (RuanTie, XianQuan, ZhiZhen).
    this.resetCiTieLocalRotation = this.chaiXieCiTie.localRotation;
    this.resetDaoXianLocalRotation = this.chaiXieDaoXian.localRotation;
    this.resetRuanTieLocalRotation = this.chaiXieRuanTie.localRotation;
    this.resetJiXueLocalRotation = this.chaiXieJiXue.localRotation;
    this.resetXianQuanLocalRotation = this.chaiXieXianQuan.localRotation;
    this.resetZhiZhenLocalRotation = this.chaiXieZhiZhen.localRotation;
    this.resetTanHuangLocalRotation = this.chaiXieTanHuang.localRotation;
    this.ciTieUpPos = new Vector3(0.35f, 0.25f, 0.0f);
    this.ciTieDownPos = new Vector3(0.35f, 0.115f, 0.0f);
    // These tuning values overwrite whatever the inspector held.
    this.moveSpeed = 2f;
    this.tiaoLingLerpSpeed = 2f;
    this.rongChaZhi = 0.005f;
    this.maxSpeed = 5f;
    this.lerpSpeed = 10f;
    this.pianZhuanMax = 120f;
    // Posts step one and sets buZhouNum to 1, which Update's step check waits on.
    this.BuZhouYi();
  }

  /// <summary>
  /// Each frame it runs, in order: the vr raycaster toggle, needle swing (or a drag prompt),
  /// zeroing, walk animation, layer and label handling, the assembly and disassembly lerps, the
  /// forward snap-back, vr hover labels and the step-two check.
  /// </summary>
  private void Update()
  {
    // The world-space raycaster on vrcanvas follows CameraMain_S.IsChange every frame.
    if (CameraMain_S.IsChange)
      this.vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
    else
      this.vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
    // Needle swing only happens after zeroing and while the parts are assembled.
    if (this.hadTiaoLing && !this.isChaiXie)
    {
      if (this.isPlay)
      {
        // If ciTie has dropped below y 0.01, it is put back at its upper start point with a fixed
        // rotation.
        if (this.ciTie.position.y < 0.01f)
        {
          this.ciTie.eulerAngles = new Vector3(-90f, -90f, -90f);
          this.ciTie.position = new Vector3(0.35f, 0.25f, 0.0f);
        }
        if (!this.isPause)
        {
          // PingPong(t, 0.18) runs between 0 and 0.18, so height sweeps from 0.09 to 0.27 and
          // back. Only the part of that sweep between 0.11 and 0.25 moves ciTie.
          float height = 0.09f + Mathf.PingPong(Time.time * this.ciTieMoveSpeed, 0.18f);
          if (height <= 0.25f && height >= 0.11f)
          {
            this.ciTie.position = new Vector3(this.ciTie.position.x, height, this.ciTie.position.z);
            this.posY = this.ciTie.position.y;
            // The size of speed is (0.07 - |0.18 - height|) × ciTieMovePlaySpeed. It peaks at
            // height 0.18 (factor 0.07) and falls to 0 at 0.11 and 0.25. Its sign is positive
            // while ciTie is descending.
            if (-(this.posY - this.oldPosY) > 0.0f)
              this.speed = (0.07f - Mathf.Abs(0.18f - height)) * this.ciTieMovePlaySpeed;
            else
              this.speed = -(0.07f - Mathf.Abs(0.18f - height)) * this.ciTieMovePlaySpeed;
            this.oldPosY = this.posY;
          }
          else
          {
            // Outside the band, speed is zero and oldPosY is pinned to the nearer edge, so the
            // first frame back inside the band gets the right direction.
            this.speed = 0.0f;
            if (height > 0.25f)
              this.oldPosY = 0.25f;
            else if (height < 0.115f)
              this.oldPosY = 0.11f;
          }
        }
      }
      else if (this.ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
      {
        // This branch runs while ciTie is being dragged: its layer is 8 and Lab3D.mouseState is 1.
        // Dropping it below 0.01 resets it and releases the drag.
        if (this.ciTie.position.y < 0.01f)
        {
          this.ciTie.eulerAngles = new Vector3(-90f, -90f, -90f);
          this.ciTie.position = new Vector3(0.35f, 0.25f, 0.0f);
          this.ciTie.gameObject.layer = 0;
          ShowLine.UseObj = null;
        }
        else
        {
          this.posY = this.ciTie.position.y;
          // Drag speed is the height change per second. For example, a 0.01 drop over a 0.02 s
          // frame gives 0.5, which is then clamped to maxSpeed.
          this.speed = -(this.posY - this.oldPosY) / Time.deltaTime;
          this.oldPosY = this.posY;
        }
      }
      else
      {
        // When ciTie is neither playing nor dragged, speed is zero and both heights are synced.
        // This keeps the next drag from starting with a jump.
        this.speed = 0.0f;
        this.posY = this.ciTie.position.y;
        this.oldPosY = this.ciTie.position.y;
      }
      // A negative speed means ciTie is rising. In play, the arrows and banHu are turned to face
      // the 180/270-degree direction.
      if (this.speed < 0.0f)
      {
        if (this.isPlay)
        {
          this.leftJianTou.gameObject.SetActive(true);
          this.rightJianTou.gameObject.SetActive(true);
          this.forwardJianTou.gameObject.SetActive(true);
          this.banHu.gameObject.SetActive(true);
          if (this.rotaionJianTou.localEulerAngles.z != 180f)
            this.rotaionJianTou.localEulerAngles = new Vector3(0.0f, 0.0f, 180f);
          Vector3 banHuAngles = this.banHu.localEulerAngles;
          if (banHuAngles.z != 180f)
            this.banHu.localEulerAngles = new Vector3(banHuAngles.x, banHuAngles.y, 180f);
          Vector3 arrowAngles = this.forwardJianTou.localEulerAngles;
          if (arrowAngles.y != 270f)
            this.forwardJianTou.localEulerAngles = new Vector3(arrowAngles.x, 270f, arrowAngles.z);
        }
        if (this.speed < -this.maxSpeed)
          this.speed = -this.maxSpeed;
        // The needle moves in every case except play while paused. When paused, speed keeps its
        // last value, so the arrows stay shown and the needle freezes in place.
        if (!this.isPlay || !this.isPause)
        {
          Vector3 rotationAngles = this.rotation.localEulerAngles;
          // The target is 90 + 120 × (speed / -5) with the values from Start. So speed -2.5 aims
          // at 150 and speed -5 aims at 210. LerpAngle eases toward it along the shorter way
          // around.
          this.rotation.localEulerAngles = new Vector3(rotationAngles.x, rotationAngles.y, Mathf.LerpAngle(rotationAngles.z, 90f + this.pianZhuanMax * (this.speed / -this.maxSpeed), this.lerpSpeed * Time.deltaTime));
        }
      }
      else if (this.speed > 0.0f)
      {
        if (this.isPlay)
        {
          this.leftJianTou.gameObject.SetActive(true);
          this.rightJianTou.gameObject.SetActive(true);
          this.forwardJianTou.gameObject.SetActive(true);
          this.banHu.gameObject.SetActive(true);
          if (this.rotaionJianTou.localEulerAngles.z != 0.0f)
            this.rotaionJianTou.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
          Vector3 banHuAngles = this.banHu.localEulerAngles;
          if (banHuAngles.z != 0.0f)
            this.banHu.localEulerAngles = new Vector3(banHuAngles.x, banHuAngles.y, 0.0f);
          Vector3 arrowAngles = this.forwardJianTou.localEulerAngles;
          if (arrowAngles.y != 90f)
            this.forwardJianTou.localEulerAngles = new Vector3(arrowAngles.x, 90f, arrowAngles.z);
        }
        if (this.speed > this.maxSpeed)
          this.speed = this.maxSpeed;
        if (!this.isPlay || !this.isPause)
        {
          Vector3 rotationAngles = this.rotation.localEulerAngles;
          // The mirror case: the target is 90 - 120 × (speed / 5). So speed 2.5 aims at 30 and
          // speed 5 aims at -30.
          this.rotation.localEulerAngles = new Vector3(rotationAngles.x, rotationAngles.y, Mathf.LerpAngle(rotationAngles.z, 90f - this.pianZhuanMax * (this.speed / this.maxSpeed), this.lerpSpeed * Time.deltaTime));
        }
      }
      else if (this.speed == 0.0f)
      {
        // At exactly zero speed, all direction markers are hidden and the needle eases back to 90.
        this.leftJianTou.gameObject.SetActive(false);
        this.rightJianTou.gameObject.SetActive(false);
        this.forwardJianTou.gameObject.SetActive(false);
        this.banHu.gameObject.SetActive(false);
        Vector3 rotationAngles = this.rotation.localEulerAngles;
        this.rotation.localEulerAngles = new Vector3(rotationAngles.x, rotationAngles.y, Mathf.LerpAngle(rotationAngles.z, 90f, this.lerpSpeed * Time.deltaTime));
      }
    }
    else if (this.ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
    {
      // When zeroing is not done or the parts are apart, any drag of ciTie is released at once,
      // and a prompt explains which of the two is blocking it.
      this.ciTie.gameObject.layer = 0;
      ShowLine.UseObj = null;
      if (!this.hadTiaoLing)
        this.TiaoLingTiShi();
      else if (this.isChaiXie)
        this.AnZhuangTiShi();
    }
    if (this.isTiaoLing && !this.hadTiaoLing)
    {
      // Only rotation1 is tested for "still above 90.05". All three transforms ease toward 90 with
      // plain Lerp at tiaoLingLerpSpeed.
      if (this.rotation1.localEulerAngles.z > 90.05f)
      {
        Vector3 rotationAngles = this.rotation.localEulerAngles;
        this.rotation.localEulerAngles = new Vector3(rotationAngles.x, rotationAngles.y, Mathf.Lerp(rotationAngles.z, 90f, Time.deltaTime * this.tiaoLingLerpSpeed));
        Vector3 rotation0Angles = this.rotation0.localEulerAngles;
        this.rotation0.localEulerAngles = new Vector3(rotation0Angles.x, rotation0Angles.y, Mathf.Lerp(rotation0Angles.z, 90f, Time.deltaTime * this.tiaoLingLerpSpeed));
        Vector3 rotation1Angles = this.rotation1.localEulerAngles;
        this.rotation1.localEulerAngles = new Vector3(rotation1Angles.x, rotation1Angles.y, Mathf.Lerp(rotation1Angles.z, 90f, Time.deltaTime * this.tiaoLingLerpSpeed));
      }
      else
      {
        // Once rotation1 is within 0.05 of 90, all three are snapped to exactly 90. Then luosidao
        // is hidden and hadTiaoLing is set, which ends this branch for good.
        Vector3 rotationAngles = this.rotation.localEulerAngles;
        this.rotation.localEulerAngles = new Vector3(rotationAngles.x, rotationAngles.y, 90f);
        Vector3 rotation0Angles = this.rotation0.localEulerAngles;
        this.rotation0.localEulerAngles = new Vector3(rotation0Angles.x, rotation0Angles.y, 90f);
        Vector3 rotation1Angles = this.rotation1.localEulerAngles;
        this.rotation1.localEulerAngles = new Vector3(rotation1Angles.x, rotation1Angles.y, 90f);
        this.luosidao.gameObject.SetActive(false);
        this.hadTiaoLing = true;
      }
    }
    // The animator speed follows the x offset of moveDir from moveTra, with a ±0.005 dead band.
    // When moveDir is to the right the value is -moveSpeed, to the left +moveSpeed, and inside the
    // band 0.
    if (this.moveDir.position.x > this.moveTra.position.x + this.rongChaZhi)
      this.anim.SetFloat("speed", -this.moveSpeed);
    else if (this.moveDir.position.x < this.moveTra.position.x - this.rongChaZhi)
      this.anim.SetFloat("speed", this.moveSpeed);
    else
      this.anim.SetFloat("speed", 0.0f);
    // With mouseState 0, every draggable part goes back to layer 0 and all part labels are hidden.
    if (Lab3D.mouseState == 0)
    {
      this.ciTie.gameObject.layer = 0;
      this.chaiXieCiTie.gameObject.layer = 0;
      this.chaiXieJiXue.gameObject.layer = 0;
      this.chaiXieXianQuan.gameObject.layer = 0;
      this.chaiXieRuanTie.gameObject.layer = 0;
      this.chaiXieZhiZhen.gameObject.layer = 0;
      this.chaiXieDaoXian.gameObject.layer = 0;
      this.chaiXieTanHuang.gameObject.layer = 0;
      this.ShowChaiXieText(null);
    }
    else if (Lab3D.mouseState == 1)
    {
      // When several parts are on layer 8, only the first one in this order gets its label shown.
      if (this.chaiXieCiTie.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieCiTieText);
      else if (this.chaiXieJiXue.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieJiXueText);
      else if (this.chaiXieRuanTie.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieRuanTieText);
      else if (this.chaiXieXianQuan.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieXianQuanText);
      else if (this.chaiXieZhiZhen.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieZhiZhenText);
      else if (this.chaiXieDaoXian.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieDaoXianText);
      else if (this.chaiXieTanHuang.gameObject.layer == 8)
        this.ShowChaiXieText(this.chaiXieTanHuangText);
    }
    // Each frame, every part moves the fraction deltaTime × chaiXieSpeed of the way home, in both
    // position and rotation. Only the positions are tested to decide that assembly has finished.
    if (this.isAnZhuanging)
    {
      this.chaiXieCiTie.position = Vector3.Lerp(this.chaiXieCiTie.position, this.resetCiTiePos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieJiXue.position = Vector3.Lerp(this.chaiXieJiXue.position, this.resetJiXuePos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieRuanTie.position = Vector3.Lerp(this.chaiXieRuanTie.position, this.resetRuanTiePos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieXianQuan.position = Vector3.Lerp(this.chaiXieXianQuan.position, this.resetXianQuanPos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieZhiZhen.position = Vector3.Lerp(this.chaiXieZhiZhen.position, this.resetZhiZhenPos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieDaoXian.position = Vector3.Lerp(this.chaiXieDaoXian.position, this.resetDaoXianPos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieTanHuang.position = Vector3.Lerp(this.chaiXieTanHuang.position, this.resetTanHuangPos, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieCiTie.localRotation = Quaternion.Lerp(this.chaiXieCiTie.localRotation, this.resetCiTieLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieJiXue.localRotation = Quaternion.Lerp(this.chaiXieJiXue.localRotation, this.resetJiXueLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieRuanTie.localRotation = Quaternion.Lerp(this.chaiXieRuanTie.localRotation, this.resetRuanTieLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieXianQuan.localRotation = Quaternion.Lerp(this.chaiXieXianQuan.localRotation, this.resetXianQuanLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieZhiZhen.localRotation = Quaternion.Lerp(this.chaiXieZhiZhen.localRotation, this.resetZhiZhenLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieDaoXian.localRotation = Quaternion.Lerp(this.chaiXieDaoXian.localRotation, this.resetDaoXianLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieTanHuang.localRotation = Quaternion.Lerp(this.chaiXieTanHuang.localRotation, this.resetTanHuangLocalRotation, Time.deltaTime * this.chaiXieSpeed);
      if (this.IsNear(this.chaiXieCiTie, this.resetCiTiePos) && this.IsNear(this.chaiXieZhiZhen, this.resetZhiZhenPos) && this.IsNear(this.chaiXieRuanTie, this.resetRuanTiePos) && this.IsNear(this.chaiXieJiXue, this.resetJiXuePos) && this.IsNear(this.chaiXieXianQuan, this.resetXianQuanPos) && this.IsNear(this.chaiXieDaoXian, this.resetDaoXianPos) && this.IsNear(this.chaiXieTanHuang, this.resetTanHuangPos))
      {
        // Once all seven parts are home, the loose-part group is hidden and the assembled needle,
        // dial and spring objects are shown again.
        this.isAnZhuanging = false;
        this.chaiXieTra.gameObject.SetActive(false);
        this.rotation.gameObject.SetActive(true);
        this.rotation0.gameObject.SetActive(true);
        this.rotation1.gameObject.SetActive(true);
        this.dianBiaoTra.gameObject.SetActive(true);
        this.tanhuangTra.gameObject.SetActive(true);
      }
    }
    // Disassembly lerps only positions toward each part's target transform, and it ends once all
    // seven are within IsNear.
    if (this.isChaiXieing)
    {
      this.chaiXieCiTie.position = Vector3.Lerp(this.chaiXieCiTie.position, this.chaiXieCiTieTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieJiXue.position = Vector3.Lerp(this.chaiXieJiXue.position, this.chaiXieJiXueTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieRuanTie.position = Vector3.Lerp(this.chaiXieRuanTie.position, this.chaiXieRuanTieTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieXianQuan.position = Vector3.Lerp(this.chaiXieXianQuan.position, this.chaiXieXianQuanTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieZhiZhen.position = Vector3.Lerp(this.chaiXieZhiZhen.position, this.chaiXieZhiZhenTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieDaoXian.position = Vector3.Lerp(this.chaiXieDaoXian.position, this.chaiXieDaoXianTra.position, Time.deltaTime * this.chaiXieSpeed);
      this.chaiXieTanHuang.position = Vector3.Lerp(this.chaiXieTanHuang.position, this.chaiXieTanHuangTra.position, Time.deltaTime * this.chaiXieSpeed);
      if (this.IsNear(this.chaiXieCiTie, this.chaiXieCiTieTra.position) && this.IsNear(this.chaiXieZhiZhen, this.chaiXieZhiZhenTra.position) && this.IsNear(this.chaiXieRuanTie, this.chaiXieRuanTieTra.position) && this.IsNear(this.chaiXieJiXue, this.chaiXieJiXueTra.position) && this.IsNear(this.chaiXieXianQuan, this.chaiXieXianQuanTra.position) && this.IsNear(this.chaiXieDaoXian, this.chaiXieDaoXianTra.position) && this.IsNear(this.chaiXieTanHuang, this.chaiXieTanHuangTra.position))
        this.isChaiXieing = false;
    }
    // After release, forward snaps back to its start position and rotation if it was left inside x
    // (-0.3, 0.3) below y 0.35. This does not happen while the parts are apart.
    if (Lab3D.mouseState == 0 && !this.isChaiXie && this.forward.position.x > -0.3f && this.forward.position.x < 0.3f && this.forward.position.y < 0.35f)
    {
      this.forward.position = this.resetForward;
      this.forward.localEulerAngles = new Vector3(0.0f, 180f, 0.0f);
    }
    // In vr while the parts are apart, the label shown is picked by the name of the object the ray
    // is holding; with nothing held, all labels are hidden.
    if (this.isChaiXie && CameraMain_S.IsChange)
    {
      if (ShowLine.ObjInHandforRay != null)
      {
        string objName = ShowLine.ObjInHandforRay.name;
        if (objName == "EmptyObject58")
          this.ShowChaiXieText(this.chaiXieCiTieText);
        else if (objName == "Cylinder005")
          this.ShowChaiXieText(this.chaiXieXianQuanText);
        else if (objName == "EmptyObject59")
          this.ShowChaiXieText(this.chaiXieRuanTieText);
        else if (objName == "EmptyObject61")
          this.ShowChaiXieText(this.chaiXieZhiZhenText);
        else if (objName == "Cube014")
          this.ShowChaiXieText(this.chaiXieTanHuangText);
        else if (objName == "Cone")
          this.ShowChaiXieText(this.chaiXieJiXueText);
        else if (objName == "Cylinder001")
          this.ShowChaiXieText(this.chaiXieDaoXianText);
      }
      else
        this.ShowChaiXieText(null);
    }
    // This runs only while step 1 is active after zeroing. BuZhouEr sets buZhouNum to 2, so the
    // prompt and step change happen once. Unity's Vector3 == compares approximately.
    if (this.hadTiaoLing && this.buZhouNum == 1)
    {
      if (this.forward.position == this.resetForward)
        this.QianDangBanTiShi();
      this.BuZhouEr();
    }
  }

  /// <summary>
  /// Shows only the label that matches shown and hides the other six. Passing null hides all seven.
  /// </summary>
  private void ShowChaiXieText(Transform shown)
  {
    this.chaiXieCiTieText.gameObject.SetActive(this.chaiXieCiTieText == shown);
    this.chaiXieJiXueText.gameObject.SetActive(this.chaiXieJiXueText == shown);
    this.chaiXieRuanTieText.gameObject.SetActive(this.chaiXieRuanTieText == shown);
    this.chaiXieXianQuanText.gameObject.SetActive(this.chaiXieXianQuanText == shown);
    this.chaiXieZhiZhenText.gameObject.SetActive(this.chaiXieZhiZhenText == shown);
    this.chaiXieDaoXianText.gameObject.SetActive(this.chaiXieDaoXianText == shown);
    this.chaiXieTanHuangText.gameObject.SetActive(this.chaiXieTanHuangText == shown);
  }

  /// <summary>
  /// A part counts as arrived when it is less than 0.0001 world units from the target.
  /// </summary>
  private bool IsNear(Transform part, Vector3 target)
  {
    return (part.position - target).magnitude < 0.0001f;
  }

  /// <summary>
  /// Blocked with a prompt while the parts are apart, and ignored once zeroing has already started.
  /// </summary>
  public void OnClickTiaoLingButton()
  {
    if (this.isChaiXie)
    {
      this.AnZhuangTiShi();
      return;
    }
    if (this.isTiaoLing)
      return;
    // Fixes the rotation of three parts and saves those rotations as their new reset rotations.
    // Later assembly therefore returns them to these poses.
    this.chaiXieZhiZhen.localEulerAngles = new Vector3(0.0f, 0.0f, 90f);
    this.chaiXieRuanTie.localEulerAngles = new Vector3(-90f, -90f, -90f);
    this.chaiXieXianQuan.localEulerAngles = new Vector3(-90f, -90f, -90f);
    this.resetRuanTieLocalRotation = this.chaiXieRuanTie.localRotation;
    this.resetXianQuanLocalRotation = this.chaiXieXianQuan.localRotation;
    this.resetZhiZhenLocalRotation = this.chaiXieZhiZhen.localRotation;
    this.luosidao.gameObject.SetActive(true);
    // After the coroutine's 0.2 s delay isTiaoLing becomes true, and Update's zeroing branch takes
    // over from there.
    this.StartCoroutine("SetIsTiaoLing");
  }

  public void OnClickGetOffButton()
  {
  }

  /// <summary>
  /// Play needs the parts assembled and zeroing done, checked in that order, and each check has its
  /// own prompt.
  /// </summary>
  public void OnClickPlayButton()
  {
    if (this.isChaiXie)
    {
      this.AnZhuangTiShi();
      return;
    }
    if (!this.hadTiaoLing)
    {
      this.TiaoLingTiShi();
      return;
    }
    this.isPlay = true;
    // The tag change and the Lab3D.UpdatePlayerAndPlayerControl call are paired with the reverse
    // in OnClickStopButton.
    this.ciTie.tag = "player";
    this.shiyitu.gameObject.SetActive(true);
    this.isPause = false;
    this.isStop = false;
    this.banHu.gameObject.SetActive(true);
    this.forwardJianTou.gameObject.SetActive(true);
    this.playButton.gameObject.SetActive(false);
    this.vrplayButton.gameObject.SetActive(false);
    this.pauseButton.gameObject.SetActive(true);
    this.vrpauseButton.gameObject.SetActive(true);
    Lab3D.UpdatePlayerAndPlayerControl();
  }

  /// <summary>
  /// Keeps isPlay true and sets isPause. Update then stops moving ciTie and the needle, and the
  /// play button shows again to resume.
  /// </summary>
  public void OnClickPauseButton()
  {
    this.isPlay = true;
    this.isPause = true;
    this.isStop = false;
    this.playButton.gameObject.SetActive(true);
    this.vrplayButton.gameObject.SetActive(true);
    this.pauseButton.gameObject.SetActive(false);
    this.vrpauseButton.gameObject.SetActive(false);
  }

  /// <summary>
  /// Clears play and pause, hides the direction markers and the diagram, and puts back the tag and
  /// player control set by play.
  /// </summary>
  public void OnClickStopButton()
  {
    this.isPlay = false;
    this.isPause = false;
    this.isStop = true;
    this.ciTie.tag = "Untagged";
    this.banHu.gameObject.SetActive(false);
    this.forwardJianTou.gameObject.SetActive(false);
    this.shiyitu.gameObject.SetActive(false);
    this.playButton.gameObject.SetActive(true);
    this.vrplayButton.gameObject.SetActive(true);
    this.pauseButton.gameObject.SetActive(false);
    this.vrpauseButton.gameObject.SetActive(false);
    Lab3D.UpdatePlayerAndPlayerControl();
  }

  /// <summary>
  /// Ignored while zeroing is running. A prompt is shown if isPlay is set, which includes paused,
  /// because pause keeps isPlay true. Nothing happens while either lerp is still running.
  /// </summary>
  public void OnClickChaiXieButton()
  {
    if (this.isTiaoLing && !this.hadTiaoLing)
      return;
    if (this.isPlay)
    {
      this.StopTiShi();
      return;
    }
    if (this.isAnZhuanging || this.isChaiXieing)
      return;
    this.isChaiXie = !this.isChaiXie;
    if (this.isChaiXie)
    {
      this.rotation.gameObject.SetActive(false);
      this.rotation0.gameObject.SetActive(false);
      this.rotation1.gameObject.SetActive(false);
      this.dianBiaoTra.gameObject.SetActive(false);
      this.tanhuangTra.gameObject.SetActive(false);
      // The parts are unparented, so the world-space lerp in Update moves them apart without being
      // carried by a parent.
      this.chaiXieCiTie.parent = (Transform) null;
      this.chaiXieDaoXian.parent = (Transform) null;
      this.chaiXieJiXue.parent = (Transform) null;
      this.chaiXieRuanTie.parent = (Transform) null;
      this.chaiXieTanHuang.parent = (Transform) null;
      this.chaiXieXianQuan.parent = (Transform) null;
      this.chaiXieZhiZhen.parent = (Transform) null;
      this.chaiXieTra.gameObject.SetActive(true);
      Lab3D.UpdatePlayerAndPlayerControl();
      // The button caption changes to the other action's key while the parts are apart.
      this.chaiXieText.text = Lab3D.languagesDic["拆除"];
      this.vrchaiXieText.text = Lab3D.languagesDic["拆除"];
      this.isChaiXieing = true;
    }
    else
    {
      // The parts are reparented under chaiXieTra before the lerp home. chaiXieTra is hidden when
      // assembly finishes, taking the parts with it.
      this.chaiXieCiTie.parent = this.chaiXieTra;
      this.chaiXieDaoXian.parent = this.chaiXieTra;
      this.chaiXieJiXue.parent = this.chaiXieTra;
      this.chaiXieRuanTie.parent = this.chaiXieTra;
      this.chaiXieTanHuang.parent = this.chaiXieTra;
      this.chaiXieXianQuan.parent = this.chaiXieTra;
      this.chaiXieZhiZhen.parent = this.chaiXieTra;
      this.chaiXieText.text = Lab3D.languagesDic["拆卸"];
      this.vrchaiXieText.text = Lab3D.languagesDic["拆卸"];
      this.isAnZhuanging = true;
    }
  }

  /// <summary>
  /// Child 0 of each button is its hover highlight. Entering one button turns on its own highlight
  /// and turns off the other two in the same set.
  /// </summary>
  public void PlayButtonPointerEnter()
  {
    this.playButton.GetChild(0).gameObject.SetActive(true);
    this.stopButton.GetChild(0).gameObject.SetActive(false);
    this.pauseButton.GetChild(0).gameObject.SetActive(false);
  }

  public void PlayButtonPointerExit()
  {
    this.playButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRPlayButtonPointerEnter()
  {
    this.vrplayButton.GetChild(0).gameObject.SetActive(true);
    this.vrstopButton.GetChild(0).gameObject.SetActive(false);
    this.vrpauseButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRPlayButtonPointerExit()
  {
    this.vrplayButton.GetChild(0).gameObject.SetActive(false);
  }

  public void PauseButtonPointerEnter()
  {
    this.pauseButton.GetChild(0).gameObject.SetActive(true);
    this.playButton.GetChild(0).gameObject.SetActive(false);
    this.stopButton.GetChild(0).gameObject.SetActive(false);
  }

  public void PauseButtonPointerExit()
  {
    this.pauseButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRPauseButtonPointerEnter()
  {
    this.vrpauseButton.GetChild(0).gameObject.SetActive(true);
    this.vrplayButton.GetChild(0).gameObject.SetActive(false);
    this.vrstopButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRPauseButtonPointerExit()
  {
    this.vrpauseButton.GetChild(0).gameObject.SetActive(false);
  }

  public void StopButtonPointerEnter()
  {
    this.stopButton.GetChild(0).gameObject.SetActive(true);
    this.playButton.GetChild(0).gameObject.SetActive(false);
    this.pauseButton.GetChild(0).gameObject.SetActive(false);
  }

  public void StopButtonPointerExit()
  {
    this.stopButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRStopButtonPointerEnter()
  {
    this.vrstopButton.GetChild(0).gameObject.SetActive(true);
    this.vrpauseButton.GetChild(0).gameObject.SetActive(false);
    this.vrplayButton.GetChild(0).gameObject.SetActive(false);
  }

  public void VRStopButtonPointerExit()
  {
    this.vrstopButton.GetChild(0).gameObject.SetActive(false);
  }

  /// <summary>
  /// Each prompt method shows its languagesDic entry for 3 seconds through TiShiCtrl.instance.
  /// </summary>
  public void TiaoLingTiShi()
  {
    TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请正确调零"], 3f);
  }

  public void QianDangBanTiShi()
  {
    TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["按W,A,S,D营建议使用WASD控制前进,个移动,后退,右移"], 3f);
  }

  public void AnZhuangTiShi()
  {
    TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["按住滚轮或按F2可进行自动调帧"], 3f);
  }

  public void StopTiShi()
  {
    TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["暂停和拆除暂时不可用"], 3f);
  }

  public void ChaiXieTiShi()
  {
    TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["拆卸后仅演示动画能继续使用"], 3f);
  }

  /// <summary>
  /// Each BuZhou method posts a step title and body through TiShiCtrl and records the step number
  /// in buZhouNum.
  /// </summary>
  public void BuZhouYi()
  {
    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤一"], Lab3D.languagesDic["按WASD三Shi前进、后、左移、右,调整摄像头视角观察指南针波动情况。"]);
    this.buZhouNum = 1;
  }

  public void BuZhouEr()
  {
    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤二"], Lab3D.languagesDic["按住滚轮可Xuan择自动调帧,调整摄像头视角观察指南针波动情况。"]);
    this.buZhouNum = 2;
  }

  public void BuZhouSan()
  {
    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤三"], Lab3D.languagesDic["播放电磁震荡动画,控制摄像头观察针止动方向。"]);
    this.buZhouNum = 3;
  }

  public void BuZhouSi()
  {
    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤四"], Lab3D.languagesDic["拆卸磁铁,靠近指南针观察现象"]);
    this.buZhouNum = 4;
  }

  /// <summary>
  /// Reloading by name rebuilds the scene, so Start resets every flag and saved position.
  /// </summary>
  private void RestartScene()
  {
    SceneManager.LoadScene("phy_zenvano_042");
  }

  /// <summary>
  /// Waits 0.2 s, then starts zeroing by setting isTiaoLing and clearing hadTiaoLing.
  /// </summary>
  private IEnumerator SetIsTiaoLing()
  {
    yield return new WaitForSeconds(0.2f);
    this.isTiaoLing = true;
    this.hadTiaoLing = false;
  }
}
