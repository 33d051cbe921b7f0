/*
 * Runs an interactive lab scene in which a power toggle, a lever switch, a rotary knob and a
 * draggable magnet together decide how a row of points, drawn as a spline, is bent. Each Update
 * reads the desktop and VR sliders and the objects being dragged (layer 8 while Lab3D.mouseState
 * is 1). From the magnet's position it derives cichangB, and from the knob angle it derives the
 * vertical offset moveY. While refush is set, it moves the points in dianzis and rebuilds the
 * spline mesh. OnChangeValue and Update keep each desktop slider mirrored with its VR twin, and
 * buzhouNum moves hint messages forward as conditions are met. Start must run first, because it
 * records the base positions of the points.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_044 : MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 ciTieOldPos;
	/// <summary>
	/// targetPos and targetRot hold the pose yanShiQi had in Start; yanShiQi eases or snaps back to
	/// that pose when the view mode changes or after it is dragged.
	/// </summary>
	Vector3 targetPos;
	/// <summary>
	/// Last handle position seen while the field is active; any change sets refush so the beam is
	/// redrawn.
	/// </summary>
	Vector3 xuanNiuOldPos;
	public static phy_zenvano_044 instance;

	private Button againButton;

	private Button vragainButton;

	/// <summary>
	/// Desktop power slider, where 1 means on and 0 means off; it is mirrored to vrdianyuankaiguan.
	/// </summary>
	public Slider dianyuanKaiguan01;

	/// <summary>
	/// Clicking this object flips both power sliders; its local pose is set from the power state
	/// every frame.
	/// </summary>
	public GameObject dianyuanKaiguan02;

	public Slider vrdianyuankaiguan;

	/// <summary>
	/// Set each frame from the power sliders, and cleared again later in Update whenever
	/// angleCurrent is 0.
	/// </summary>
	public bool isDianyuan;

	/// <summary>
	/// Knob slider from 0 to 1; angleCurrent = -180 * value, so a value of 0.5 gives -90 degrees.
	/// </summary>
	public Slider slider;

	public Slider vrSlider;

	/// <summary>
	/// Drag handle for the knob; it snaps back onto xuanniu and leaves layer 8 whenever the mouse
	/// is released.
	/// </summary>
	public GameObject xuanxiuT;

	public GameObject xuanniu;

	public GameObject xuanniuPosition;

	public GameObject qudianbang;

	private Transform canvas;

	private Transform vrcanvas;

	private Transform cameraMain;

	private float dianya;

	/// <summary>
	/// Knob angle in degrees, from 0 down to -180; at 0 the beam offset is forced to zero.
	/// </summary>
	private float angleCurrent;

	public Material lightMat;

	public GameObject lightH;

	public GameObject kaiguan01;

	public GameObject kaiguan02;

	public GameObject vrKaiguan;

	public bool isKaiguan;

	public GameObject laganPosition;

	public GameObject laGan;

	public GameObject tuolaPosition;

	public GameObject citie;

	public Transform citiePosition;

	/// <summary>
	/// Field strength from the magnet's height: 10 at y 0.28 or below, 0 above 0.32, and linear in
	/// between.
	/// </summary>
	public float cichangB;

	public GameObject dianziLine;

	/// <summary>
	/// Vertical bend applied to the beam points; its sign follows isRotate.
	/// </summary>
	public float moveY;

	public float moveX;

	public float moveZ;

	public GameObject dianliu;

	public List<GameObject> dianzis;

	/// <summary>
	/// These three lists are filled in Start by appending base coordinates, so they must start
	/// empty for index i to match dianzis[i].
	/// </summary>
	public List<float> dianzisY;

	public List<float> dianzisX;

	public List<float> dianzisZ;

	/// <summary>
	/// Counts the points past the clipping height; it is a count, not the index of the first point
	/// past that height.
	/// </summary>
	private int clipIndex;

	/// <summary>
	/// Index of the first point whose x lies less than 0.05 behind the magnet's x; if no point
	/// matches, the value from the previous redraw is kept.
	/// </summary>
	private int numP;

	public bool refush;

	/// <summary>
	/// While true, the spline is refreshed every frame; DelateTime clears it 0.1 s after the line
	/// turns on.
	/// </summary>
	public bool refushFirst;

	/// <summary>
	/// Hint step from 0 to 3; Update moves it forward one step at a time.
	/// </summary>
	public int buzhouNum;

	/// <summary>
	/// buzhouNum goes from 1 to 2 once num01 equals 1, and num02 is reset to 0 at that move.
	/// </summary>
	public int num01;

	public int num02;

	/// <summary>
	/// True while the magnet is inside the field zone and cichangB is nonzero.
	/// </summary>
	public bool iscishiMove;

	public bool isRotate;

	/// <summary>
	/// Makes the magnet's rotation get set only on the first frame of each drag.
	/// </summary>
	private bool isMoveStart;

	public GameObject daoxian01;

	public GameObject daoxian02;

	public GameObject jiaZi01;

	public GameObject jiaZi02;

	public Transform yanShiQi;

	/// <summary>
	/// While true, and the mouse is not held in VR mode, yanShiQi eases toward targetPos.
	/// </summary>
	public bool isSelectLookMove;

	public float moveSpeed;

	public Quaternion targetRot;

	public Text restartText;

	public Text vrrestartText;

	public Text kaiGuanSliderText;

	public Text vrkaiGuanSliderText;

	public Text dianYaSliderTx;

	public Text vrdianYaSlderTx;

	public Text hideBtnTx;

	public Text vrhideBtnTx;

	public Text changeBtnTx;

	public Text vrchangeBtnTx;

	/// <summary>
	/// Sets each desktop and VR label from Lab3D.languagesDic; each desktop label and its VR twin
	/// use the same key.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeLanguage()
	{
		restartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
		vrrestartText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226022)];
		kaiGuanSliderText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255206)];
		vrkaiGuanSliderText.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255206)];
		dianYaSliderTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255230)];
		vrdianYaSlderTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255230)];
		hideBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(253724)];
		vrhideBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(253724)];
		changeBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252498)];
		vrchangeBtnTx.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252498)];
	}

	/// <summary>
	/// Registers the scene with Lab3D, wires both restart buttons, resets all state to power off
	/// with the lever open, and captures the base positions of the points.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		ChangeLanguage();
		targetPos = yanShiQi.position;
		targetRot = yanShiQi.rotation;
		// The static instance is assigned only after ChangeLanguage and the pose capture have run.
		instance = this;
		canvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190084)).transform;
		vrcanvas = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193222)).transform;
		againButton = canvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);
		vragainButton = vrcanvas.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226134)).GetComponent<Button>();
		vragainButton.onClick.AddListener(RestartScene);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -1f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.32f, 0f);
		Lab3D.currentSceneName = "phy_zenvano_044";
		Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255258);
		Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255288);
		Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255374);
		dianya = 0f;
		angleCurrent = 0f;
		isDianyuan = false;
		isKaiguan = false;
		cichangB = 0f;
		clipIndex = 0;
		numP = 0;
		refush = true;
		refushFirst = true;
		iscishiMove = false;
		isRotate = false;
		isMoveStart = true;
		moveY = 0f;
		moveX = 0f;
		moveZ = 0f;
		// Base positions are recorded before any redraw moves the points; the redraw always
		// rebuilds positions from these values.
		for (int i = 0; i < dianzis.Count; i++)
		{
			dianzisY.Add(dianzis[i].transform.position.y);
			dianzisX.Add(dianzis[i].transform.position.x);
			dianzisZ.Add(dianzis[i].transform.position.z);
		}
		// The lamp material starts black and lightH starts inactive, which matches isDianyuan
		// being false.
		lightMat.EnableKeyword(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226316));
		lightMat.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226338), new Color(0f, 0f, 0f));
		lightH.SetActive(false);
		dianyuanKaiguan01.value = 0f;
		vrdianyuankaiguan.value = 0f;
		slider.value = 0f;
		vrSlider.value = 0f;
		xuanxiuT.transform.position = xuanniu.transform.position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RestartScene()
	{
		SceneManager.LoadScene("phy_zenvano_044");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The world canvas raycaster is enabled only while CameraMain_S.IsChange is true.
		if (CameraMain_S.IsChange)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}

		// On mouse release the lever handle returns to its rest spot at tuolaPosition.
		if (Lab3D.mouseState == 0)
		{
			kaiguan02.transform.position = tuolaPosition.transform.position;
		}
		// When the lever is not being dragged, it follows the sliders: 0 degrees is closed, 60
		// degrees is open.
		if (kaiguan02.layer != 8)
		{
			if (kaiguan01.GetComponent<Slider>().value == 1f || vrKaiguan.GetComponent<Slider>().value == 1f)
			{
				laGan.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				isKaiguan = true;
			}
			else
			{
				laGan.transform.localEulerAngles = new Vector3(0f, 0f, 60f);
				isKaiguan = false;
			}
		}
		if (kaiguan02.layer == 8)
		{
			// Angle between the handle-to-lever vector and +x; while dragging, the lever follows
			// any angle strictly between 0 and 60, and anything under 10 counts as closed.
			float angle = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
			if (Lab3D.mouseState == 1)
			{
				if (angle < 60f && angle > 0f)
				{
					laGan.transform.localEulerAngles = new Vector3(0f, 0f, angle);
					if (angle < 10f)
					{
						kaiguan01.GetComponent<Slider>().value = 1f;
						vrKaiguan.GetComponent<Slider>().value = 1f;
						isKaiguan = true;
					}
					else
					{
						kaiguan01.GetComponent<Slider>().value = 0f;
						vrKaiguan.GetComponent<Slider>().value = 0f;
						isKaiguan = false;
					}
				}
			}
			else if (Lab3D.mouseState == 0)
			{
				// On release the lever snaps to the nearer end: above 30 degrees it opens,
				// otherwise it closes. Resetting the layer ends the drag.
				if (angle > 30f)
				{
					laGan.transform.localEulerAngles = new Vector3(0f, 0f, 60f);
					isKaiguan = false;
					kaiguan02.layer = 0;
				}
				else
				{
					laGan.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
					kaiguan01.GetComponent<Slider>().value = 1f;
					vrKaiguan.GetComponent<Slider>().value = 1f;
					isKaiguan = true;
					kaiguan02.layer = 0;
				}
			}
		}

		// Power state changes only when both sliders agree; mixed values keep the previous state.
		if (dianyuanKaiguan01.value == 1f && vrdianyuankaiguan.value == 1f)
		{
			dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0f, -700f, 0f);
			dianyuanKaiguan02.transform.localPosition = new Vector3(-0.0018f, 0f, -0.0038f);
			lightMat.EnableKeyword(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226316));
			lightMat.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226338), new Color(1f, 0f, 0f));
			lightH.SetActive(true);
			isDianyuan = true;
			qudianbang.SetActive(false);
		}
		else if (dianyuanKaiguan01.value == 0f && vrdianyuankaiguan.value == 0f)
		{
			dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0f, -740f, 0f);
			dianyuanKaiguan02.transform.localPosition = new Vector3(0.0018f, 0f, -0.0038f);
			lightMat.EnableKeyword(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226316));
			lightMat.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226338), new Color(0f, 0f, 0f));
			lightH.SetActive(false);
			isDianyuan = false;
			qudianbang.SetActive(true);
		}
		// The click is consumed by setting mouseState to 0, so the same press is not also handled
		// as a drag further down this frame.
		if (dianyuanKaiguan02.layer == 8 && Lab3D.mouseState == 1)
		{
			if (isDianyuan)
			{
				dianyuanKaiguan01.value = 0f;
				vrdianyuankaiguan.value = 0f;
			}
			else
			{
				dianyuanKaiguan01.value = 1f;
				vrdianyuankaiguan.value = 1f;
			}
			dianyuanKaiguan02.layer = 0;
			Lab3D.mouseState = 0;
			ShowLine.IsResUse = true;
		}

		if (Lab3D.mouseState == 1)
		{
			// While the mouse is held, the knob follows the slider.
			angleCurrent = -180f * slider.GetComponent<Slider>().value;
			xuanniu.transform.localEulerAngles = new Vector3(0f, angleCurrent, 0f);
		}
		if (Lab3D.mouseState == 0)
		{
			xuanxiuT.transform.position = xuanniu.transform.position;
			xuanxiuT.layer = 0;
		}
		// The angle updates only when the handle is above the knob. Vector3.Angle returns 0 to
		// 180, so, for example, a handle straight above gives 90, angleCurrent -90, and slider
		// value 0.5.
		if (xuanxiuT.layer == 8 && Lab3D.mouseState == 1)
		{
			float height = xuanxiuT.transform.position.y - xuanniu.transform.position.y;
			if (height > 0f)
			{
				float knobAngle = Vector3.Angle(xuanxiuT.transform.position - xuanniu.transform.position, Vector3.left);
				angleCurrent = -knobAngle;
				xuanniu.transform.localEulerAngles = new Vector3(0f, angleCurrent, 0f);
				if (xuanNiuOldPos != xuanxiuT.transform.position && iscishiMove)
				{
					xuanNiuOldPos = xuanxiuT.transform.position;
					refush = true;
				}
			}
			slider.value = (-1f / 180f) * angleCurrent;
			vrSlider.value = (-1f / 180f) * angleCurrent;
		}

		// Clearing isDianyuan here hides the line and dianliu for the rest of this frame; the
		// power branch sets it again next frame.
		if (angleCurrent == 0f)
		{
			moveY = 0f;
			isDianyuan = false;
		}
		else if (iscishiMove)
		{
			// Example: with angleCurrent -90 and cichangB 10, the offset is (-0.0015 + 0.0056) *
			// 10 / 10 = 0.0041. At -180 it is 0.0026.
			float offsetY = ((1f / 60000f) * angleCurrent + 0.0056f) * cichangB / 10f;
			if (isRotate)
			{
				moveY = -offsetY;
			}
			else
			{
				moveY = offsetY;
			}
		}
		else
		{
			moveY = 0f;
		}

		// While the magnet is dragged, the min vector given to TCControler depends on the region:
		// x 0.62 when x >= 0.62 and y < 0.23, otherwise x 0.32, and y 0.23 when x < 0.62.
		if (citie.layer == 8 && Lab3D.mouseState == 1)
		{
			if (isMoveStart)
			{
				citie.transform.eulerAngles = new Vector3(0f, 90f, 90f);
				isMoveStart = false;
			}
			if (ciTieOldPos != citie.transform.position)
			{
				refush = true;
				ciTieOldPos = citie.transform.position;
			}
			if (citie.transform.position.x >= 0.62f)
			{
				if (citie.transform.position.y < 0.23f)
				{
					citie.transform.GetComponent<TCControler>().min = new Vector3(0.62f, 0.086f, 0f);
					citie.transform.GetComponent<TCControler>().Refresh();
				}
				else
				{
					citie.transform.GetComponent<TCControler>().min = new Vector3(0.32f, 0.086f, 0f);
					citie.transform.GetComponent<TCControler>().Refresh();
				}
			}
			if (citie.transform.position.x < 0.62f)
			{
				citie.transform.GetComponent<TCControler>().min = new Vector3(0.32f, 0.23f, 0f);
				citie.transform.GetComponent<TCControler>().Refresh();
			}
		}
		// A magnet dropped right of x 0.6 returns to its rest pose at (0.75, 0.07, 0) with
		// isRotate cleared.
		if (citie.layer == 8 && Lab3D.mouseState == 0)
		{
			if (citie.transform.position.x > 0.6f)
			{
				citie.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				citie.transform.position = new Vector3(0.75f, 0.07f, 0f);
				isRotate = false;
				isMoveStart = true;
				transform.GetComponent<phy_zenvano_044_Button>().hand.transform.eulerAngles = new Vector3(0f, -90f, -90f);
			}
			citie.layer = 0;
		}

		// Field zone has x in (0.26, 0.49]; for example, y 0.30 gives -250 * 0.30 + 80 = 5.
		if (citie.transform.position.x > 0.26f && citie.transform.position.x <= 0.49f)
		{
			if (citie.transform.position.y <= 0.28f)
			{
				cichangB = 10f;
			}
			else if (citie.transform.position.y > 0.32f)
			{
				cichangB = 0f;
				iscishiMove = false;
			}
			else
			{
				cichangB = -250f * citie.transform.position.y + 80f;
			}
			if (cichangB != 0f)
			{
				iscishiMove = true;
			}
		}
		else
		{
			cichangB = 0f;
			iscishiMove = false;
		}

		// refushFirst keeps the spline refreshing each frame until DelateTime runs; a coroutine is
		// started on each of those frames.
		if (isDianyuan && isKaiguan)
		{
			if (refushFirst)
			{
				dianziLine.SetActive(true);
				dianziLine.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
				StartCoroutine(DelateTime());
			}
		}
		else
		{
			dianziLine.SetActive(false);
			refushFirst = true;
		}

		// Points before numP go back to their base positions. Points after it rise by moveY times
		// the squared distance over 15; for example, with moveY 0.0041, point numP+3 moves 0.0041
		// * 9 / 15 ≈ 0.00246.
		if (dianziLine.activeSelf && refush)
		{
			clipIndex = 0;
			for (int i = 0; i < dianzis.Count; i++)
			{
				if (citie.transform.position.x - dianzis[i].transform.position.x < 0.05f)
				{
					numP = i;
					break;
				}
			}
			for (int i = 0; i < numP; i++)
			{
				dianzis[i].transform.position = new Vector3(dianzisX[i], dianzisY[i], dianzisZ[i]);
			}
			for (int i = numP; i < dianzis.Count; i++)
			{
				dianzis[i].transform.position = new Vector3(dianzisX[i], dianzisY[i] + moveY * (i - numP) * (i - numP) / 15f, dianzisZ[i]);
			}
			// Starts at index 1: below 0.2177 counts when not rotated, and above 0.1685 counts
			// when rotated.
			for (int i = 1; i < dianzis.Count; i++)
			{
				if (dianzis[i].transform.position.y < 0.2177f && !isRotate)
				{
					clipIndex++;
				}
				if (dianzis[i].transform.position.y > 0.1685f && isRotate)
				{
					clipIndex++;
				}
			}
			// Every point from clipIndex on is collapsed onto point clipIndex, so the spline ends where the
			// beam is clipped instead of running past that limit.
			for (int i = clipIndex; i < dianzis.Count; i++)
			{
				dianzis[i].transform.position = dianzis[clipIndex].transform.position;
			}
			dianziLine.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
			refush = false;
		}

		if (isDianyuan && isKaiguan)
		{
			dianliu.SetActive(true);
		}
		else
		{
			dianliu.SetActive(false);
		}

		// These are separate ifs, so more than one step can run and advance within a single frame.
		if (buzhouNum == 0)
		{
			BuZhouYi();
			if (isDianyuan && isKaiguan)
			{
				buzhouNum = 1;
			}
		}
		if (buzhouNum == 1)
		{
			BuZhouEr();
			if (num01 == 1)
			{
				buzhouNum = 2;
				num02 = 0;
			}
		}
		if (buzhouNum == 2)
		{
			BuZhouSan();
			if (num02 == 1)
			{
				buzhouNum = 3;
			}
		}
		if (buzhouNum == 3)
		{
			BuZhouSi();
		}

		// In VR mode yanShiQi's tag is swapped between two values as power or the lever changes,
		// and Lab3D.UpdatePlayerAndPlayerControl is called after each swap.
		if (CameraMain_S.IsChange)
		{
			if (isDianyuan || isKaiguan)
			{
				if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
				{
					yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
					Lab3D.UpdatePlayerAndPlayerControl();
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
					OnShowLine();
				}
			}
			else if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698))
			{
				yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494);
				Lab3D.UpdatePlayerAndPlayerControl();
			}
			if (isSelectLookMove && Lab3D.mouseState != 1)
			{
				yanShiQi.gameObject.layer = 0;
				yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
				yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				// Within 0.001 of the target, yanShiQi snaps exactly to the stored pose and the
				// wires are shown again.
				if ((yanShiQi.position - targetPos).magnitude < 0.001f)
				{
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
					isSelectLookMove = false;
					OnShowLine();
				}
			}
			// Grabbing yanShiQi starts the ease-back and hides the wires until it settles.
			if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				isSelectLookMove = true;
				OnHideLine();
			}
		}
		else if (yanShiQi.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190494))
		{
			yanShiQi.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114698);
			Lab3D.UpdatePlayerAndPlayerControl();
			yanShiQi.position = targetPos;
			yanShiQi.rotation = targetRot;
			OnShowLine();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LateUpdate()
	{
	}

	/// <summary>
	/// jiaZi01 being active stands for all four wire objects being shown.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnHideLine()
	{
		if (jiaZi01.activeSelf)
		{
			daoxian01.SetActive(false);
			daoxian02.SetActive(false);
			jiaZi01.SetActive(false);
			jiaZi02.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShowLine()
	{
		if (!jiaZi01.activeSelf)
		{
			jiaZi01.SetActive(true);
			jiaZi02.SetActive(true);
			daoxian01.SetActive(true);
			daoxian02.SetActive(true);
			StartCoroutine(DelayShowLine());
		}
	}

	/// <summary>
	/// Refreshes both wire splines 0.05 s after they are activated rather than in the same frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator DelayShowLine()
	{
		yield return new WaitForSeconds(0.05f);
		daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
		daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
	}

	/// <summary>
	/// Each step method posts a title and body pair from languagesDic to TiShiCtrl.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226604)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226614)]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226628)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226638)]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuZhouSan()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226652)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226662)]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuZhouSi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226676)], Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226686)]);
	}

	/// <summary>
	/// Static, so it needs no instance; it posts one message with 3f as the second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiTianJiaCiChang()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(255404)], 3f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator DelateTime()
	{
		yield return new WaitForSeconds(0.1f);
		refushFirst = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationQuit()
	{
	}

	/// <summary>
	/// Mirrors whichever slider changed to its twin; a knob change marks a redraw only while the
	/// field is active.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnChangeValue(Slider sliders)
	{
		if (sliders == dianyuanKaiguan01)
		{
			vrdianyuankaiguan.value = dianyuanKaiguan01.value;
		}
		if (sliders == vrdianyuankaiguan)
		{
			dianyuanKaiguan01.value = vrdianyuankaiguan.value;
		}
		if (sliders == slider)
		{
			vrSlider.value = slider.value;
			if (iscishiMove)
			{
				refush = true;
			}
		}
		if (sliders == vrSlider)
		{
			slider.value = vrSlider.value;
			if (iscishiMove)
			{
				refush = true;
			}
		}
	}
}
