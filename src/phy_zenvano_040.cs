/*
 * Simulates a bench experiment in Unity: a power switch and a lever switch, each shown as a PC and
 * a VR slider pair, drive a wire (daoxian) that swings about its Y axis, while step prompts and a
 * movable instrument follow along. Start caches the instrument's pose, wires both restart buttons
 * and resets the motion fields, so it must run before Update. Each Update reads Lab3D.mouseState
 * and which objects are on layer 8, updates both switches and sets isMove. It then either drives
 * the wire toward ±8 degrees or lets OnShake run a decaying swing. Afterwards it advances the
 * prompt steps and moves the instrument. angle, speed, exchangAngle, maxAngle, t, isShake and
 * shakeNum are shared between Update and OnShake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_zenvano_040 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    Vector3 targetPos;
    /// <summary>
    /// Set in Start; a reload through RestartScene replaces it with the new scene's copy.
    /// </summary>
    public static phy_zenvano_040 instance;


	private Button againButton;   //重新实验按钮
    private Button vragainButton;   //重新实验按钮

    private Transform canvas;

    private Transform vrcanvas;

    private Transform cameraMain;

    public GameObject kaiguan1;
    public GameObject kaiguan2;
    public GameObject vrkaiguan;

    public GameObject kaiguanD1;
    public GameObject kaiguanD2;
    public GameObject vrkaiguanD;

    public Material lightMat;
    public GameObject lightG;

    public GameObject laganPosition;

    public GameObject laGan;

    public GameObject tuolaPosition;

    public GameObject hengGanMove;

    /// <summary>
    /// True from the first frame hengGanMove is held until the release frame, so the release
    /// handling runs once.
    /// </summary>
    private bool isChoseHengGan;

    /// <summary>
    /// Recomputed every Update: true only when the PC power and lever sliders are both 1 and
    /// hengGanMove is not on layer 8.
    /// </summary>
    public bool isMove;
    public bool isCiJi;

    public bool isDianJi;

    public bool isMoveWays;

	public GameObject daoxian;//导线
	/// <summary>
	/// Signed Y rotation of daoxian in degrees, kept here rather than read back from the transform,
	/// which would report it in 0..360.
	/// </summary>
	public float angle;
	/// <summary>
	/// Angular speed in degrees per second for the driven motion; set to 0 whenever isMove is
	/// false.
	/// </summary>
	public float speed;
	public bool isShake;
	/// <summary>
	/// 0 or 1, flipped at each turn of the overshoot so speed is divided by 1.25 once per half
	/// swing.
	/// </summary>
	public int shakeNum;
	public float maxAngle;
	/// <summary>
	/// Signed swing amplitude for OnShake; its sign tells which peak the swing is leaving from.
	/// </summary>
	public float exchangAngle;
	/// <summary>
	/// Phase time for OnShake, where angle = |exchangAngle|·cos(πt): t = 0 starts at the positive
	/// peak and t = 1 at the negative one, and a full swing takes 2 seconds.
	/// </summary>
	public float t;

	/// <summary>
	/// Prompt step 0 to 3; it only moves forward until the scene reloads.
	/// </summary>
	public int buzhouNum;


	

	public Transform yanShiQi;
	public bool isSelectLookMove;
	public float moveSpeed;

	/// <summary>
	/// Together with targetPos, the pose yanShiQi had at Start, used as the target it is eased or
	/// snapped back to.
	/// </summary>
	public Quaternion targetRot;

    
    public Text restartText;   //重新实验按钮文本
    public Text vrrestartText;   //vr界面重新实验按钮文本

    public Text changeBBtnTx;    //更换部件按钮文本
    public Text vrchangeBBtnTx;      //vr界面更换部件按钮文本
    public Text changeIBtnTx;     //更换仪器按钮文本
    public Text vrchangeIBtnTx;     //vr界面更换仪器按钮文本
    public Text showBtnTx;     //展示原理按钮文本
    public Text vrshowBtnTx;     //vr界面展示原理按钮文本
    public Text kaiGuanSliderText;     //开关bar按钮文本
    public Text vrkaiGuanSliderText;     //vr界面关bar按钮文本

    //修改语言
    public void ChangeLanguage()
    {
        // Fills both PC and VR labels from Lab3D.languagesDic; Start calls this first.
        changeIBtnTx.text = Lab3D.languagesDic["5008"];
        showBtnTx.text = Lab3D.languagesDic["1002"];
        restartText.text = Lab3D.languagesDic["1011"];
        vrshowBtnTx.text = Lab3D.languagesDic["1002"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["1003"];
        kaiGuanSliderText.text = Lab3D.languagesDic["1003"];
        vrchangeIBtnTx.text = Lab3D.languagesDic["5008"];
        changeBBtnTx.text = Lab3D.languagesDic["1005"];
        vrchangeBBtnTx.text = Lab3D.languagesDic["1005"];
        vrrestartText.text = Lab3D.languagesDic["1011"];
    }

    // Use this for initialization
    void Start()
	{
		//更改语言
		ChangeLanguage();

        // Cached before anything moves the instrument.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;

        instance = this;

		// Both canvases are looked up by name and need a child named again; if either is absent,
		// these lines throw a null reference.
		canvas = GameObject.Find("Canvas").transform;
		againButton = canvas.Find("again").GetComponent<Button>();
		againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find("VRCanvas").transform;
        vragainButton = vrcanvas.Find("again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //改变初始位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.95f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);

        Lab3D.currentSceneName = "phy_zenvano_040";     //当前场景

        Lab3D.currentSceneTitleName = "高频感应加热实验";  //当前场景标题name
        Lab3D.currentSceneNotesName = "电源供电";
        Lab3D.titleNamePY = "高频感应加热实验";   //实验平台一级界面显示名称

		isDianJi = true;
		isMoveWays = false;
		isShake = false;
		shakeNum = 0;
		maxAngle = 0;
		t = 0;
        isChoseHengGan = false;

        lightG.SetActive(false);

        // Puts the drag handle on daoxian's child at index 2; Update repeats this on every frame
        // with no mouse press.
        hengGanMove.transform.position = daoxian.transform.GetChild(2).transform.position;
    }

    //重新实验
    private void RestartScene()
    {
        // Reloading by name resets every field, since Start runs again on the new instance.
        SceneManager.LoadScene("phy_zenvano_040");

    }
	

    // Update is called once per frame
    void Update()
	{
		// The VR canvas takes raycasts only while CameraMain_S.IsChange is true.
		if (CameraMain_S.IsChange)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}

		if (Lab3D.mouseState == 0)
		{
			// Runs before the lever check below, so on release that check measures the angle with
			// the handle already at tuolaPosition.
			kaiguan2.transform.position = tuolaPosition.transform.position;
		}

		// A press toggles power: both sliders flip between 0 and 1 and the model turns. The layer
		// and mouseState are then reset to 0, so the toggle fires once per press and not on every
		// frame.
		if (kaiguanD2.layer == 8 && Lab3D.mouseState == 1)
		{
			if (kaiguanD1.GetComponent<Slider>().value == 0)
			{
				kaiguanD2.transform.eulerAngles = new Vector3(0,-450,-10);
				kaiguanD1.GetComponent<Slider>().value = 1;
				vrkaiguanD.GetComponent<Slider>().value = 1;
			}
			else
			{
				kaiguanD2.transform.eulerAngles = new Vector3(0,-450,10);
				kaiguanD1.GetComponent<Slider>().value = 0;
				vrkaiguanD.GetComponent<Slider>().value = 0;
			}
			kaiguanD2.layer = 0;
			Lab3D.mouseState = 0;
			ShowLine.UseObj = null;
		}

		// With ||, a 0 on either slider shows the off state even when the other is 1.
		if (kaiguanD1.GetComponent<Slider>().value == 0 || vrkaiguanD.GetComponent<Slider>().value == 0)
		{
			kaiguanD2.transform.eulerAngles = new Vector3(0,-450,10);
			lightMat.EnableKeyword("");
			lightMat.SetColor("", new Color(0, 0, 0));
			lightG.SetActive(false);
		}
		else if (kaiguanD1.GetComponent<Slider>().value == 1 || vrkaiguanD.GetComponent<Slider>().value == 1)
		{
			kaiguanD2.transform.eulerAngles = new Vector3(0,-450,-10);
			lightMat.EnableKeyword("");
			lightMat.SetColor("", new Color(0, 1, 0));
			lightG.SetActive(true);
		}

		if (kaiguan2.layer == 8)
		{
			// Vector3.Angle gives 0..180 degrees between the handle's offset and world right;
			// while held, values between 0 and 60 become the lever's Z angle.
			float laGanAngle = Vector3.Angle(kaiguan2.transform.position - laGan.transform.position, Vector3.right);

			if (Lab3D.mouseState == 1)
			{
				if (laGanAngle < 60 && laGanAngle > 0)
				{
					laGan.transform.localEulerAngles = new Vector3(0, 0, laGanAngle);
					// Below 10 degrees the lever counts as closed: dragging to 8 sets both sliders
					// to 1, dragging to 25 sets them to 0.
					if (laGanAngle < 10)
					{
						kaiguan1.GetComponent<Slider>().value = 1;
						vrkaiguan.GetComponent<Slider>().value = 1;
					}
					else
					{
						kaiguan1.GetComponent<Slider>().value = 0;
						vrkaiguan.GetComponent<Slider>().value = 0;
					}
				}
			}
			else if (Lab3D.mouseState == 0)
			{
				// On release the lever snaps to the end nearer 30 degrees: 45 snaps open to 60,
				// while 20 snaps shut to 0 and turns the switch on.
				if (laGanAngle > 30)
				{
					laGan.transform.localEulerAngles = new Vector3(0,0,60);
				}
				else
				{
					laGan.transform.localEulerAngles = new Vector3(0,0,0);
					kaiguan1.GetComponent<Slider>().value = 1;
					vrkaiguan.GetComponent<Slider>().value = 1;
				}
				kaiguan2.layer = 0;
				ShowLine.UseObj = null;
			}
		}

		// Outside a drag, the lever's pose follows the sliders.
		if (kaiguan2.layer != 8)
		{
			if (kaiguan1.GetComponent<Slider>().value == 1 || vrkaiguan.GetComponent<Slider>().value == 1)
			{
				laGan.transform.localEulerAngles = new Vector3(0,0,0);
			}
			else
			{
				laGan.transform.localEulerAngles = new Vector3(0,0,60);
			}
		}

		if (hengGanMove.layer == 8 && Lab3D.mouseState == 1)
		{
			isChoseHengGan = true;
			// LookAt, with world forward as up, turns daoxian toward the handle; only its local Y
			// angle is used next.
			daoxian.transform.LookAt(hengGanMove.transform, Vector3.forward);

			float angleY = daoxian.transform.localEulerAngles.y;
			// The 0..360 Y angle is folded to a signed amplitude clamped to ±8. For example, 5
			// gives 5 with t = 0, and 350 gives -10, clamped to -8, with t = 1.
			if (angleY <= 9 && angleY >= 0)
			{
				if (angleY > 8)
				{
					exchangAngle = 8;
				}
				else
				{
					exchangAngle = angleY;
				}
				t = 0;
			}
			else
			{
				if (angleY - 360 < -8)
				{
					exchangAngle = -8;
				}
				else
				{
					exchangAngle = angleY - 360;
				}
				t = 1;
			}
			// The swing starts from the amplitude where the handle let go of the wire.
			maxAngle = exchangAngle;
			this.angle = exchangAngle;
		}

		if (Lab3D.mouseState == 0)
		{
			hengGanMove.transform.position = daoxian.transform.GetChild(2).transform.position;
			hengGanMove.layer = 0;
			ShowLine.UseObj = null;

			// Runs only on the release frame after a drag: shaking stops and speed is set to 10.
			if (isChoseHengGan)
			{
				isShake = false;
				isChoseHengGan = false;
				speed = 10;
			}
		}

		if (kaiguanD1.GetComponent<Slider>().value == 1 && kaiguan1.GetComponent<Slider>().value == 1 && hengGanMove.layer != 8)
		{
			isMove = true;
		}
		else
		{
			isMove = false;
		}

		// If power stops during the overshoot, t is set to the peak on the side the wire was
		// driven to, so OnShake's cosine starts near the current angle.
		if (!isMove)
		{
			if (isShake)
			{
				if (isCiJi == isDianJi)
				{
					t = 1;
				}
				else
				{
					t = 0;
				}
			}
			isShake = false;
			speed = 0;
		}

		// Equal isCiJi and isDianJi drive the wire toward -8; unequal values drive it toward +8
		// with mirrored arithmetic.
		if (isCiJi == isDianJi)
		{
			if (isMove && hengGanMove.layer != 8)
			{
				if (!isMoveWays)
				{
					if (angle >= -8)
					{
						// bu is added to speed each frame and grows along the way: 40 at angle 0,
						// 60 at -8.
						float bu = -2.5f*angle+40;
						speed += bu*Time.deltaTime;
						if (isShake && shakeNum == 1)
						{
							speed /= 1.25f;
							shakeNum = 0;
						}
						angle-=speed*Time.deltaTime;
						daoxian.transform.localEulerAngles = new Vector3(0,angle,0);
					}
					else if (angle < -8)
					{
						float bu = -2.5f*angle+40;
						speed -= bu*Time.deltaTime;
						if (isShake && shakeNum == 0)
						{
							speed /= 1.25f;
							shakeNum = 1;
							// After damping, the motion stops once speed + angle is below -8; for
							// example, angle -9 with speed 0.5 gives -8.5, so speed and shakeNum
							// reset to 0.
							if (speed + angle < -8)
							{
								speed = 0;
								shakeNum = 0;
							}
						}
						angle-=speed*Time.deltaTime;
						daoxian.transform.localEulerAngles = new Vector3(0,angle,0);
						if (!isShake)
						{
							isShake = true;
							speed = 5;
						}
					}
				}
				else
				{
					// With isMoveWays the angle moves by bu directly, without using speed. At
					// angle 4, bu is 30 degrees per second; near 0 and below, 3.5·angle+30 is
					// used, giving 16 at -4. Past -8 the speed-based overshoot takes over.
					if (angle >= -8)
					{
						if (angle > 0.01f)
						{
							float bu = -2.5f*angle+40;
							this.angle -= bu * Time.deltaTime;
						}
						else
						{
							float bu = 3.5f*angle+30;
							this.angle -= bu * Time.deltaTime;
						}
						daoxian.transform.localEulerAngles = new Vector3(0, this.angle, 0);
					}
					else
					{
						isShake = true;
						speed = 5;
						isMoveWays = false;
					}
				}
				// These track the driven angle, so if power drops, OnShake swings from here.
				maxAngle = this.angle;
				exchangAngle = this.angle;
			}
			else if (!isMove && hengGanMove.layer != 8)
			{
				OnShake();
			}
		}
		else
		{
			// Mirror of the branch above, driving toward +8.
			if (isMove && hengGanMove.layer != 8)
			{
				if (!isMoveWays)
				{
					if (angle <= 8)
					{
						float bu = 2.5f*angle+40;
						speed += bu*Time.deltaTime;
						if (isShake && shakeNum == 1)
						{
							speed /= 1.25f;
							shakeNum = 0;
						}
						angle+=speed*Time.deltaTime;
						daoxian.transform.localEulerAngles = new Vector3(0,angle,0);
					}
					else if (angle > 8)
					{
						float bu = 2.5f*angle+40;
						speed -= bu*Time.deltaTime;
						if (isShake && shakeNum == 0)
						{
							speed /= 1.25f;
							shakeNum = 1;
							if (speed + angle < 8)
							{
								speed = 0;
								shakeNum = 0;
							}
						}
						angle+=speed*Time.deltaTime;
						daoxian.transform.localEulerAngles = new Vector3(0,angle,0);
						if (!isShake)
						{
							isShake = true;
							speed = 5;
						}
					}
				}
				else
				{
					if (angle <= 8)
					{
						if (angle < -0.01f)
						{
							float bu = 2.5f*angle+40;
							this.angle += bu * Time.deltaTime;
						}
						else
						{
							float bu = -3.5f*angle+30;
							this.angle += bu * Time.deltaTime;
						}
						daoxian.transform.localEulerAngles = new Vector3(0, this.angle, 0);
					}
					else
					{
						isShake = true;
						speed = 5;
						isMoveWays = false;
					}
				}
				maxAngle = this.angle;
				exchangAngle = this.angle;
			}
			else if (!isMove && hengGanMove.layer != 8)
			{
				OnShake();
			}
		}

		// The current step's prompt is resent every frame. A step advances when its condition
		// holds with |angle| ≥ 7, and because the checks are sequential ifs, the next prompt
		// appears in the same frame.
		if (buzhouNum == 0)
		{
			BuZhouYi();
			if (isMove && (angle >= 7 || angle <= -7))
			{
				buzhouNum = 1;
			}
		}
		if (buzhouNum == 1)
		{
			BuZhouEr();
			if (isCiJi && (angle >= 7 || angle <= -7))
			{
				buzhouNum = 2;
			}
		}
		if (buzhouNum == 2)
		{
			BuZhouSan();
			if (!isDianJi && (angle >= 7 || angle <= -7))
			{
				buzhouNum = 3;
			}
		}
		if (buzhouNum == 3)
		{
			BuZhouSi();
		}

		// Re-anchors the lever after all of its rotations have been set.
		laGan.transform.position = laganPosition.transform.position;

		if(CameraMain_S.IsChange)
		{
			if (isMove)
			{
				if (yanShiQi.tag == "")
				{
					yanShiQi.tag = "";
					Lab3D.UpdatePlayerAndPlayerControl();
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
					transform.GetComponent<phy_zenvano_040_Button>().OnShowLine();
				}
			}
			else if (yanShiQi.tag == "")
			{
				yanShiQi.tag = "";
				Lab3D.UpdatePlayerAndPlayerControl();
			}

			// When not held, the instrument eases back by moveSpeed·deltaTime of the remaining gap
			// each frame (at 5 and 60 fps about 8%) and snaps into place within 0.001.
			if (isSelectLookMove && Lab3D.mouseState != 1)
			{
				yanShiQi.gameObject.layer = 0;
				yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
				yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

				if ((yanShiQi.position - targetPos).magnitude < 0.001f)
				{
					yanShiQi.position = targetPos;
					yanShiQi.rotation = targetRot;
					isSelectLookMove = false;
					transform.GetComponent<phy_zenvano_040_Button>().OnShowLine();
				}
			}

			// Grabbing the instrument starts the return cycle and hides the line until it lands.
			if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
			{
				isSelectLookMove = true;
				transform.GetComponent<phy_zenvano_040_Button>().OnHideLine();
			}
		}
		else
		{
			if (yanShiQi.tag == "")
			{
				yanShiQi.tag = "";
				Lab3D.UpdatePlayerAndPlayerControl();
				yanShiQi.position = targetPos;
				yanShiQi.rotation = targetRot;
				transform.GetComponent<phy_zenvano_040_Button>().OnShowLine();
			}
		}
	}




	public void OnShake()
	{
		// Below half a degree of amplitude the swing ends and the wire rests at 0.
		if(exchangAngle<0.5f && exchangAngle>-0.5f)
		{
			daoxian.transform.localEulerAngles = new Vector3(0,0,0);
			angle = 0;
			maxAngle = 0;
			exchangAngle = 0;
		}
		else
		{
			t+=Time.deltaTime;

			if (exchangAngle > 0)
			{
				// With a positive amplitude A, A shrinks by 1 degree per second, and at the
				// negative peak it flips to that value. For example, A = 8 from t = 0 is near -7
				// at t ≈ 1, so A becomes about -7.
				this.angle =Mathf.Abs(exchangAngle)*Mathf.Sin(Mathf.PI*t + Mathf.PI/2);
				exchangAngle -= 1f * Time.deltaTime;
				maxAngle = this.angle;
				daoxian.transform.localEulerAngles = new Vector3(0,this.angle,0);

				if (maxAngle <= -exchangAngle)
				{
					exchangAngle = maxAngle;
				}
			}
			else
			{
				this.angle =Mathf.Abs(exchangAngle)*Mathf.Sin(Mathf.PI*t + Mathf.PI/2);
				maxAngle = this.angle;
				daoxian.transform.localEulerAngles = new Vector3(0,this.angle,0);

				// A negative amplitude stays fixed and flips back to positive at 98% of the
				// positive peak; an amplitude of 7 flips at about 6.86.
				if (maxAngle >= -exchangAngle*98/100)
				{
					exchangAngle = maxAngle;
				}
			}
		}
	}
		

	public void BuZhouYi()
	{
        // Sends the step's two localized texts to TiShiCtrl; this is called every frame while the
        // step is current.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1006"], Lab3D.languagesDic["1014"]);
	}

	public void BuZhouEr()
	{
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1007"], Lab3D.languagesDic["1015"]);
	}

	public void BuZhouSan()
	{
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1008"], Lab3D.languagesDic["1016"]);
	}
	public void BuZhouSi()
	{
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["1009"], Lab3D.languagesDic["1017"]);
	}



	//拖动电位器时触发
	public void OnValueChangePC()
	{
		// Keeps the VR slider equal to the PC one; isMove reads only the PC slider.
		vrkaiguanD.GetComponent<Slider> ().value = kaiguanD1.GetComponent<Slider> ().value;
	}

	public void OnvalueChangeVR()
	{
		
		// Copies the VR slider into the PC one, which isMove reads.
		kaiguanD1.GetComponent<Slider> ().value = vrkaiguanD.GetComponent<Slider> ().value;
	}



	public void OnApplicationQuit()
	{
	}

}
