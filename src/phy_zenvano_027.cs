/*
 * Drives an interactive electrostatics bench: three charge fields (quDianQiQ, faLaDiQ, yanDianQiQ)
 * are capped at their maxima each frame and shown as sign-coloured indicator children and tilting
 * boxes. Update also spins the discs and scrolls the belt textures by the speed slider, sets
 * quDianQi's drag bounds around faLaDiBall, and keeps qiDianJi, faLaDi and yanDianQi spaced along
 * x. It also flashes a spark when the two contact points come close. ClearQ starts a hand moving
 * toward a chosen object, and Update zeroes that object's charge when the hand arrives. Start must
 * run first: it caches the rest positions Update restores every frame and opens step one, which
 * Update advances to steps two and three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_027 : MonoBehaviour
{
 // Declarations the scripts use and no file held.
 Vector3 faLaDiBallLocalPos;
 /// <summary>
 /// Copy of the hand's destination taken in ClearQ; Update compares it against the live positions
 /// of faLaDiBall, yanDianQiBall and quDianQi to decide which charge to zero on arrival.
 /// </summary>
 Vector3 handTarget;
 public bool isFalaquXiahou;
 public bool isJinduqiTuotuche;
 public bool isQuDianDaYan;
 public bool isQuDianYisheng;
 public bool isYandianquDalaqu;
 public bool isYandiquFalaqu;
 Vector3 leftLocalPos;
 Vector3 rightLocalPos;
 Vector3 yanDianQiBallLocalPos;
 /// <summary>
 /// Set in Start, so it stays null until this component has started.
 /// </summary>
 public static phy_zenvano_027 instance = null;

 private Button againButton;
 private Button vragainButton;
 private Transform canvas;
 private Transform vrcanvas;
 private Transform cameraMain;

 public Transform leftBing, leftBingDir, rightBing, rightBingDir;
 public Transform left, right;
 public Transform quDianQiZheng, quDianQiFu;
 public Transform faLaDiZheng, faLaDiFu;
 public Transform yanDianQiZheng, yanDianQiFu;
 public Transform yanDianQiLeftZheng, yanDianQiLeftFu;
 public Transform yanDianQiRightZheng, yanDianQiRightFu;
 public Transform faLaDiLeftZheng, faLaDiLeftFu;
 public Transform faLaDiRightZheng, faLaDiRightFu;
 public Transform rotateCenter;
 public Transform yuanPanForward, yuanPanBack;
 public Transform yanDianQiBall, faLaDiBall, faLaDiBallCollider, faLaDiSmallBall, faLaDiBoxLeft, faLaDiBoxRight, yanDianQiBoxLeft, yanDianQiBoxRight;
 public Transform quDianQi, faLaDi, hand, qiDianJi, yanDianQi;
 public Transform quDianQiDianHe, faLaDiDianHe, yanDianQiDianHe, qiDianJiLeftDianHe, qiDianjiRightDianHe, qiDianJiDianHe;
 public Transform zuoChuDian, youChuDian, fangDian;

 public AudioSource qiDianSound;
 public Rigidbody quDianQiRigid, faLaDiRigid, yanDianQiuRigid;

 public Text showButtonText, vrshowButtonText;
 public Slider speedSlider, vrspeedSlider;
 public Material piDaiForward, piDaiBack;

 //自定义slider
 public TCControler quDianQiTc;

 public bool canMoveY, canMoveX;
 public bool isMoveHand, isShowDianHe, isAddListener;
 //旋转的速度
 public float rotateSpeed, paDaiSpeed;
 /// <summary>
 /// The three charge fields are capped only from above in Update, at 10, 90 and 40; negative values
 /// are not clamped there.
 /// </summary>
 public float quDianQiQ, faLaDiQ, yanDianQiQ, faLaDiSmallQ, quDianQiQMax, faLaDiQMax, yanDianQiQMax, offsetX;
 public float moveMaxY, moveMinY;
 public float fangDianDis;
 //布置序号
 public int buZhouNum;

 public Text dianHeFenBu, vrdianHeFenBu;
 public Text zhuanDongSuLv, vrzhuanDongSuLv;
 public Text restart, vrrestart;
 public TextMesh dianChaText;
 public TextMesh qiDianJiText;
 public TextMesh faLaDiText;
 public TextMesh yanDianQiA;
 public TextMesh yanDianQiB;
 public TextMesh quDianQiText;

 //切换语言
 public void ChangeLanguage()
 {
  zhuanDongSuLv.text = Lab3D.languagesDic["ZhuanDongSuLv"];
  vrzhuanDongSuLv.text = Lab3D.languagesDic["ZhuanDongSuLv"];
  restart.text = Lab3D.languagesDic["Restart"];
  vrrestart.text = Lab3D.languagesDic["Restart"];
  vrdianHeFenBu.text = Lab3D.languagesDic["DianHeFenBu"];
  dianHeFenBu.text = Lab3D.languagesDic["DianHeFenBu"];
 }

 /// <summary>
 /// Runs once before the first Update and fills every cached position and limit that Update relies
 /// on.
 /// </summary>
 private void Start()
 {
  //悬浮按钮说明字符串
  Lab3D.currentSceneNotesName = "phy_gb_027";
  Lab3D.currentSceneName = "phy_zenvano_027";
  Lab3D.currentSceneTitleName = "electrical_field/physics_field/info_maxwell";
  Lab3D.titleNamePY = "dianchangpuxi";
  instance = this;
  faLaDiSmallQ = 0;

  canMoveY = true;
  canMoveX = true;
  isShowDianHe = true;
  Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.8f, -1.16f);
     Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.53f, 0);
  // Rest positions are captured here, before anything moves, because Update writes them back every
  // frame so these parts can only rotate, never drift.
  leftLocalPos = left.localPosition;
     rightLocalPos = right.localPosition;
  faLaDiBallLocalPos = faLaDiBall.localPosition;
  yanDianQiBallLocalPos = yanDianQiBall.localPosition;

  canvas = GameObject.Find("Canvas").transform;
  vrcanvas = GameObject.Find("VRCanvas").transform;
  againButton = canvas.Find("Button_2").GetComponent<Button>();
  vragainButton = vrcanvas.Find("Button_2").GetComponent<Button>();

  quDianQiQ = 0;
  faLaDiQ = 0;
  yanDianQiQ = 0;
  quDianQiQMax = 10;
  faLaDiQMax = 90;
  yanDianQiQMax = 40;
  offsetX = 0.004f;
  moveMaxY = 0.44f;
  moveMinY = 0.35f;
  rotateSpeed = 5;
  paDaiSpeed = 0.05f;
  fangDianDis = 0.05f;
  isMoveHand = false;
  isAddListener = false;

  buZhouNum = 0;
  ChangeLanguage();

  speedSlider.onValueChanged.AddListener(SpeedSliderChange);
  vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);

  hand.gameObject.SetActive(false);
  againButton.onClick.AddListener(RestartScene);
  vragainButton.onClick.AddListener(RestartScene);
  // Sets buZhouNum to 1, which arms the step-two test in Update.
  BuZhouYi();
 }

 private void Update()
 {
  // The VR canvas accepts world-space ray clicks only while CameraMain_S.IsChange is true.
  if (CameraMain_S.IsChange)
  {
   vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
  }
  else
  {
   vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
  }

  // Lab3D.mouseState 1 aims left and right at their handles while a handle is on layer 8;
  // mouseState 0 snaps both handles back onto the leftBing and rightBing poses.
  if (Lab3D.mouseState == 1)
  {
   if (leftBingDir.gameObject.layer == 8)
   {
    left.LookAt(leftBingDir, Vector3.back);
   }
   if (rightBingDir.gameObject.layer == 8)
   {
    right.LookAt(rightBingDir, Vector3.forward);
   }
  }
  else if (Lab3D.mouseState == 0)
  {
   leftBingDir.position = leftBing.position;
   leftBingDir.rotation = leftBing.rotation;
   rightBingDir.position = rightBing.position;
   rightBingDir.rotation = rightBing.rotation;
  }

  // Only the upper limit is enforced; a charge of 95 on faLaDi becomes 90 here.
  if (quDianQiQ > quDianQiQMax)
  {
   quDianQiQ = quDianQiQMax;
  }
  if (faLaDiQ > faLaDiQMax)
  {
   faLaDiQ = faLaDiQMax;
  }
  if (yanDianQiQ > yanDianQiQMax)
  {
   yanDianQiQ = yanDianQiQMax;
  }

  // The sign picks which indicator set is visible and zero hides both; SetZhengFu always gets a
  // positive magnitude, so negative charges are negated first.
  if (quDianQiQ > 0)
  {
   quDianQiZheng.gameObject.SetActive(true);
   quDianQiFu.gameObject.SetActive(false);
   SetZhengFu(quDianQiZheng, quDianQiQ, quDianQiQMax);
  }
  else if (quDianQiQ < 0)
  {
   quDianQiFu.gameObject.SetActive(true);
   quDianQiZheng.gameObject.SetActive(false);
   SetZhengFu(quDianQiFu, -quDianQiQ, quDianQiQMax);
  }
  else if (quDianQiQ == 0)
  {
   quDianQiZheng.gameObject.SetActive(false);
   quDianQiFu.gameObject.SetActive(false);
  }

  // faLaDi and yanDianQi each carry three indicator sets, a main, a left and a right one, that
  // always show the same sign and fill level.
  if (faLaDiQ > 0)
  {
   faLaDiZheng.gameObject.SetActive(true);
   faLaDiLeftZheng.gameObject.SetActive(true);
   faLaDiRightZheng.gameObject.SetActive(true);
   faLaDiFu.gameObject.SetActive(false);
   faLaDiLeftFu.gameObject.SetActive(false);
   faLaDiRightFu.gameObject.SetActive(false);
   SetZhengFu(faLaDiZheng, faLaDiQ, faLaDiQMax);
   SetZhengFu(faLaDiLeftZheng, faLaDiQ, faLaDiQMax);
   SetZhengFu(faLaDiRightZheng, faLaDiQ, faLaDiQMax);
  }
  else if (faLaDiQ < 0)
  {
   faLaDiFu.gameObject.SetActive(true);
   faLaDiLeftFu.gameObject.SetActive(true);
   faLaDiRightFu.gameObject.SetActive(true);
   faLaDiZheng.gameObject.SetActive(false);
   faLaDiLeftZheng.gameObject.SetActive(false);
   faLaDiRightZheng.gameObject.SetActive(false);
   SetZhengFu(faLaDiFu, -faLaDiQ, faLaDiQMax);
   SetZhengFu(faLaDiLeftFu, -faLaDiQ, faLaDiQMax);
   SetZhengFu(faLaDiRightFu, -faLaDiQ, faLaDiQMax);
  }
  else if (faLaDiQ == 0)
  {
   faLaDiZheng.gameObject.SetActive(false);
   faLaDiLeftZheng.gameObject.SetActive(false);
   faLaDiRightZheng.gameObject.SetActive(false);
   faLaDiFu.gameObject.SetActive(false);
   faLaDiLeftFu.gameObject.SetActive(false);
   faLaDiRightFu.gameObject.SetActive(false);
  }

  if (yanDianQiQ > 0)
  {
   yanDianQiZheng.gameObject.SetActive(true);
   yanDianQiLeftZheng.gameObject.SetActive(true);
   yanDianQiRightZheng.gameObject.SetActive(true);
   yanDianQiFu.gameObject.SetActive(false);
   yanDianQiLeftFu.gameObject.SetActive(false);
   yanDianQiRightFu.gameObject.SetActive(false);
   SetZhengFu(yanDianQiZheng, yanDianQiQ, yanDianQiQMax);
   SetZhengFu(yanDianQiLeftZheng, yanDianQiQ, yanDianQiQMax);
   SetZhengFu(yanDianQiRightZheng, yanDianQiQ, yanDianQiQMax);
  }
  else if (yanDianQiQ < 0)
  {
   yanDianQiFu.gameObject.SetActive(true);
   yanDianQiLeftFu.gameObject.SetActive(true);
   yanDianQiRightFu.gameObject.SetActive(true);
   yanDianQiZheng.gameObject.SetActive(false);
   yanDianQiLeftZheng.gameObject.SetActive(false);
   yanDianQiRightZheng.gameObject.SetActive(false);
   SetZhengFu(yanDianQiFu, -yanDianQiQ, yanDianQiQMax);
   SetZhengFu(yanDianQiLeftFu, -yanDianQiQ, yanDianQiQMax);
   SetZhengFu(yanDianQiRightFu, -yanDianQiQ, yanDianQiQMax);
  }
  else if (yanDianQiQ == 0)
  {
   yanDianQiZheng.gameObject.SetActive(false);
   yanDianQiLeftZheng.gameObject.SetActive(false);
   yanDianQiRightZheng.gameObject.SetActive(false);
   yanDianQiFu.gameObject.SetActive(false);
   yanDianQiLeftFu.gameObject.SetActive(false);
   yanDianQiRightFu.gameObject.SetActive(false);
  }

  // Restored every frame so the LookAt rotations above never shift these parts' positions.
  left.localPosition = leftLocalPos;
  right.localPosition = rightLocalPos;

  // Angles and offsets advance per frame, not per second: with rotateSpeed 5 and a slider value of
  // 1, rotateCenter turns 5 degrees each frame and each belt texture slides 0.05 per frame. The
  // two discs turn in opposite directions, as do the two belts.
  rotateCenter.localEulerAngles = new Vector3(rotateCenter.localEulerAngles.x, rotateCenter.localEulerAngles.y + rotateSpeed * speedSlider.value, rotateCenter.localEulerAngles.z);
  yuanPanForward.localEulerAngles = new Vector3(yuanPanForward.localEulerAngles.x, yuanPanForward.localEulerAngles.y - rotateSpeed * speedSlider.value, yuanPanForward.localEulerAngles.z);
  yuanPanBack.localEulerAngles = new Vector3(yuanPanBack.localEulerAngles.x, yuanPanBack.localEulerAngles.y + rotateSpeed * speedSlider.value, yuanPanBack.localEulerAngles.z);
  piDaiForward.mainTextureOffset = new Vector2(piDaiForward.mainTextureOffset.x - paDaiSpeed * speedSlider.value, piDaiForward.mainTextureOffset.y);
  piDaiBack.mainTextureOffset = new Vector2(piDaiBack.mainTextureOffset.x + paDaiSpeed * speedSlider.value, piDaiBack.mainTextureOffset.y);

  // The boxes tilt away from -90 in proportion to the charge magnitude: faLaDiQ at 90 gives -90 +
  // 45 = -45, and yanDianQiQ at 40 gives about -90 + 26.7 = -63.3.
  faLaDiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(faLaDiQ / 2), 90, -90);
  faLaDiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(faLaDiQ / 2), -90, 90);
  yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(yanDianQiQ / 1.5f), 90, -90);
  yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(yanDianQiQ / 1.5f), -90, 90);

  Vector3 quDianQiPos = quDianQi.position;
  float faLaDiBallX = faLaDiBall.position.x;
  // Bounds for quDianQiTc depend on where quDianQi sits relative to faLaDiBall. Within ±0.024 of
  // the ball's x and in the band from moveMinY - 0.01 to moveMaxY, x is held to ±offsetX of the
  // ball and y to at least moveMinY, and the ball's collider is switched off. Example with the
  // ball at x = 0: x stays between -0.004 and 0.004.
  if (quDianQiPos.x >= faLaDiBallX - offsetX - 0.02f && quDianQiPos.x <= faLaDiBallX + offsetX + 0.02f && quDianQiPos.y < moveMaxY && quDianQiPos.y > moveMinY - 0.01f)
  {
   quDianQiTc.min = new Vector3(faLaDiBallX - offsetX, moveMinY, quDianQiTc.min.z);
   quDianQiTc.max = new Vector3(faLaDiBallX + offsetX, quDianQiTc.max.y, quDianQiTc.max.z);
   quDianQiTc.Refresh();
   faLaDiBall.GetComponent<SphereCollider>().enabled = false;
  }
  else if (quDianQiPos.x < faLaDiBallX - offsetX - 0.02f && quDianQiPos.y < moveMaxY)
  {
   // Left of the ball and below moveMaxY, x may go no closer than 0.059 to the ball's left, ballX
   // - 0.004 - 0.055.
   quDianQiTc.min = new Vector3(-1, 0.06f, quDianQiTc.min.z);
   quDianQiTc.max = new Vector3(faLaDiBallX - offsetX - 0.055f, quDianQiTc.max.y, quDianQiTc.max.z);
   quDianQiTc.Refresh();
   faLaDiBall.GetComponent<SphereCollider>().enabled = true;
  }
  else if (quDianQiPos.x > faLaDiBallX + offsetX + 0.02f && quDianQiPos.y < moveMaxY)
  {
   quDianQiTc.min = new Vector3(faLaDiBallX + offsetX + 0.055f, 0.06f, quDianQiTc.min.z);
   quDianQiTc.max = new Vector3(1, quDianQiTc.max.y, quDianQiTc.max.z);
   quDianQiTc.Refresh();
   faLaDiBall.GetComponent<SphereCollider>().enabled = true;
  }
  else
  {
   // At or above moveMaxY x is free from -1 to 1, so sideways moves over the ball happen above
   // that height.
   quDianQiTc.min = new Vector3(-1, 0.06f, quDianQiTc.min.z);
   quDianQiTc.max = new Vector3(1, quDianQiTc.max.y, quDianQiTc.max.z);
   quDianQiTc.Refresh();
   faLaDiBall.GetComponent<SphereCollider>().enabled = true;
  }

  // The hand starts about 0.07 from its target, offset by (-0.05, 0, -0.05) in ClearQ, and moves
  // at 0.3 per second, so it arrives in roughly 0.24 s. MoveTowards lands exactly on the target,
  // which lets the equality test below succeed.
  if (isMoveHand)
  {
   hand.gameObject.SetActive(true);
   hand.position = Vector3.MoveTowards(hand.position, handTarget, 0.3f * Time.deltaTime);
   if (hand.position == handTarget)
   {
    if (handTarget == faLaDiBall.position)
    {
     faLaDiQ = 0;
    }
    else if (handTarget == yanDianQiBall.position)
    {
     yanDianQiQ = 0;
    }
    else if (handTarget == quDianQi.position)
    {
     quDianQiQ = 0;
    }
    hand.gameObject.SetActive(false);
    isMoveHand = false;
   }
  }

  // Fires once: BuZhouEr sets buZhouNum to 2, so the step-one test cannot match again. The charge
  // magnitude must reach or pass the maximum, whichever the sign of the charge.
  if (buZhouNum == 1 && Mathf.Abs(faLaDiQ) >= faLaDiQMax)
  {
   BuZhouEr();
  }
  else if (buZhouNum == 2 && quDianQiQ > 0 && yanDianQiQ > 15)
  {
   // Sets buZhouNum to 3, after which neither step test matches.
   BuZhouSan();
  }

  // faLaDi and yanDianQi are pinned to y 0.04 and z 0, so dragging moves them only along x.
  yanDianQi.position = new Vector3(yanDianQi.position.x, 0.04f, 0);
  faLaDi.position = new Vector3(faLaDi.position.x, 0.04f, 0);

  // Spacing rule: qiDianJi stays at least 0.215 right of faLaDi, and faLaDi stays at least 0.19
  // right of yanDianQi. Whichever of the three is on layer 8 while mouseState is 1 stays where it
  // is, and its neighbours are pushed to restore the gaps.
  if (faLaDi.gameObject.layer == 8 && Lab3D.mouseState == 1)
  {
   if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
   {
    qiDianJi.position = new Vector3(faLaDi.position.x + 0.215f, qiDianJi.position.y, qiDianJi.position.z);
   }
   if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
   {
    yanDianQi.position = faLaDi.position - Vector3.right * 0.19f;
   }
  }

  if (qiDianJi.gameObject.layer == 8 && Lab3D.mouseState == 1)
  {
   if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
   {
    faLaDi.position = new Vector3(qiDianJi.position.x - 0.215f, faLaDi.position.y, faLaDi.position.z);
   }
   if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
   {
    yanDianQi.position = faLaDi.position - Vector3.right * 0.19f;
   }
  }

  if (yanDianQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
  {
   if (qiDianJi.position.x - faLaDi.position.x < 0.215f)
   {
    qiDianJi.position = new Vector3(faLaDi.position.x + 0.215f, qiDianJi.position.y, qiDianJi.position.z);
   }
   if (faLaDi.position.x - yanDianQi.position.x < 0.19f)
   {
    faLaDi.position = yanDianQi.position + Vector3.right * 0.19f;
   }
  }

  // Indicator children on both qiDianJi charge carriers are visible only while the speed slider is
  // above zero.
  if (speedSlider.value > 0)
  {
   qiDianJiLeftDianHe.GetChild(0).gameObject.SetActive(true);
   qiDianjiRightDianHe.GetChild(0).gameObject.SetActive(true);
  }
  else
  {
   qiDianJiLeftDianHe.GetChild(0).gameObject.SetActive(false);
   qiDianjiRightDianHe.GetChild(0).gameObject.SetActive(false);
  }

  // A spark shows only while the contact points are under 0.05 apart and the slider is above zero.
  // It sits at youChuDian and faces zuoChuDian.
  Vector3 dis = zuoChuDian.position - youChuDian.position;
  if (dis.magnitude < fangDianDis && speedSlider.value > 0)
  {
   fangDian.position = youChuDian.position;
   fangDian.LookAt(zuoChuDian);
   // Four frames cycle every 0.5 s, each shown for 0.125 s; at Time.time 3.3 the phase is 0.3, so
   // only child 2 is visible.
   float phase = Time.time % 0.5f;
   if (phase < 0.125f)
   {
    fangDian.GetChild(1).gameObject.SetActive(false);
    fangDian.GetChild(2).gameObject.SetActive(false);
    fangDian.GetChild(3).gameObject.SetActive(false);
    fangDian.GetChild(0).gameObject.SetActive(true);
   }
   else if (phase < 0.25f)
   {
    fangDian.GetChild(2).gameObject.SetActive(false);
    fangDian.GetChild(3).gameObject.SetActive(false);
    fangDian.GetChild(0).gameObject.SetActive(false);
    fangDian.GetChild(1).gameObject.SetActive(true);
   }
   else if (phase < 0.375f)
   {
    fangDian.GetChild(3).gameObject.SetActive(false);
    fangDian.GetChild(0).gameObject.SetActive(false);
    fangDian.GetChild(1).gameObject.SetActive(false);
    fangDian.GetChild(2).gameObject.SetActive(true);
   }
   else if (phase < 0.5f)
   {
    fangDian.GetChild(0).gameObject.SetActive(false);
    fangDian.GetChild(1).gameObject.SetActive(false);
    fangDian.GetChild(2).gameObject.SetActive(false);
    fangDian.GetChild(3).gameObject.SetActive(true);
   }
   fangDian.gameObject.SetActive(true);
   qiDianSound.enabled = true;
  }
  else
  {
   fangDian.gameObject.SetActive(false);
   qiDianSound.enabled = false;
  }

  // Velocities are cleared and the two balls put back at their cached local positions every frame,
  // so physics contacts never leave these bodies drifting.
  yanDianQi.GetComponent<Rigidbody>().velocity = Vector3.zero;
  quDianQiRigid.velocity = Vector3.zero;
  faLaDiRigid.velocity = Vector3.zero;
  yanDianQiBall.localPosition = yanDianQiBallLocalPos;
  faLaDiBall.localPosition = faLaDiBallLocalPos;
 }

 /// <summary>
 /// Mirrors the desktop slider onto the VR one; Unity's Slider raises onValueChanged only when the
 /// value actually changes, so the two mirrored handlers settle after one round.
 /// </summary>
 public void SpeedSliderChange(float f)
 {
  vrspeedSlider.value = speedSlider.value;
 }

 public void VRSpeedSliderChange(float f)
 {
  speedSlider.value = vrspeedSlider.value;
 }

 #region 点击弹出电荷图
 public void OnClickShowButton()
 {
  // isShowDianHe starts true in Start, so the first click hides every charge display and switches
  // the button text to the ShowDianHe entry.
  isShowDianHe = !isShowDianHe;
  switch (isShowDianHe)
  {
   case true:
    quDianQiDianHe.gameObject.SetActive(true);
    yanDianQiDianHe.gameObject.SetActive(true);
    faLaDiDianHe.gameObject.SetActive(true);
    qiDianJiLeftDianHe.gameObject.SetActive(true);
    qiDianjiRightDianHe.gameObject.SetActive(true);
    qiDianJiDianHe.gameObject.SetActive(true);
    yanDianQiLeftZheng.parent.gameObject.SetActive(true);
    yanDianQiRightZheng.parent.gameObject.SetActive(true);
    faLaDiLeftZheng.parent.gameObject.SetActive(true);
    faLaDiRightZheng.parent.gameObject.SetActive(true);
    showButtonText.text = Lab3D.languagesDic["DianHeFenBu"];
    vrshowButtonText.text = Lab3D.languagesDic["DianHeFenBu"];
    break;

   case false:
    quDianQiDianHe.gameObject.SetActive(false);
    yanDianQiDianHe.gameObject.SetActive(false);
    faLaDiDianHe.gameObject.SetActive(false);
    qiDianJiLeftDianHe.gameObject.SetActive(false);
    qiDianjiRightDianHe.gameObject.SetActive(false);
    qiDianJiDianHe.gameObject.SetActive(false);
    yanDianQiLeftZheng.parent.gameObject.SetActive(false);
    yanDianQiRightZheng.parent.gameObject.SetActive(false);
    faLaDiLeftZheng.parent.gameObject.SetActive(false);
    faLaDiRightZheng.parent.gameObject.SetActive(false);
    showButtonText.text = Lab3D.languagesDic["ShowDianHe"];
    vrshowButtonText.text = Lab3D.languagesDic["ShowDianHe"];
    break;
  }
 }

 #endregion

 #region 布置弹窗

 /// <summary>
 /// BuZhouYi, BuZhouEr and BuZhouSan each set buZhouNum to 1, 2 and 3 in turn, which is the value
 /// Update's step tests check, and each shows that step's prompt through TiShiCtrl.
 /// </summary>
 public void BuZhouYi()
 {
  buZhouNum = 1;
  TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYi"], Lab3D.languagesDic["QiDianJi"]);
 }

 public void BuZhouEr()
 {
  buZhouNum = 2;
  TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouEr"], Lab3D.languagesDic["ChuanGanQiQi"]);
 }

 public void BuZhouSan()
 {
  buZhouNum = 3;
  TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSan"], Lab3D.languagesDic["ChuanGanQiQiHou"]);
 }

 #endregion

 #region VR按钮点击事件
 private void RestartScene()
 {
  // Reloads the scene by name, so Start runs again and every charge, limit and step is set back to
  // its starting value.
  SceneManager.LoadScene("phy_zenvano_027");
 }

 #endregion

 /// <summary>
 /// Shows a share of the first five children in proportion to f / max, rounding up. For example, f
 /// = 45 and max = 90 gives 2.5, so children 0 to 2 are lit; any f at or above max lights all five.
 /// The loop reads five children, so tra needs at least five.
 /// </summary>
 public void SetZhengFu(Transform tra, float f, float max)
 {
  for (int i = 0; i < 5; i++)
  {
   tra.GetChild(i).gameObject.SetActive(false);
  }

  for (int i = 0; i < 5 && i < f / max * 5; i++)
  {
   tra.GetChild(i).gameObject.SetActive(true);
  }
 }

 /// <summary>
 /// Zeroes the charge at once, unlike ClearQ, which waits for the hand to reach the object.
 /// </summary>
 public void ClearYanDianQiQ()
 {
  this.yanDianQiQ = 0;
 }

 public void ClearFaLaDiQ()
 {
  this.faLaDiQ = 0f;
 }

 public void ClearQuDianQiQ()
 {
  this.quDianQiQ = 0f;
 }

 /// <summary>
 /// The target is chosen by the name of the last selected lab object. Only the three names below
 /// start the hand, and the charge itself is zeroed later in Update when the hand arrives. Does
 /// nothing while Lab3D.isShowingDialog is true.
 /// </summary>
 public void ClearQ()
 {
  if (Lab3D.isShowingDialog)
  {
   return;
  }

  LabObject labObjectComponent = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
  string prefabName = labObjectComponent.name;

  if (prefabName != null)
  {
   if (prefabName == "phy_zenvano_027_faLaDi")
   {
    isMoveHand = true;
    handTarget = faLaDiBall.position;
    // The hand starts offset from the target so that it visibly travels onto it.
    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
   }
   else if (prefabName == "phy_zenvano_027_YanDianQi")
   {
    isMoveHand = true;
    handTarget = yanDianQiBall.position;
    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
   }
   else if (prefabName == "phy_zenvano_027_quDianQi")
   {
    isMoveHand = true;
    handTarget = quDianQi.position;
    hand.position = handTarget + new Vector3(-0.05f, 0, -0.05f);
   }
  }

  // Closes the selected object's menu and hands mouse control back, whichever object was chosen.
  labObjectComponent.labMenu.isShowing = false;
  Lab3D.isMouseSelected = false;
  Lab3D.isMouseCtrlButton = true;
 }

 IEnumerator ClosePopMenu()
 {
  yield return new WaitForSeconds(1.0f);
 }

 public void OnApplicationQuit()
 {
 }
}
