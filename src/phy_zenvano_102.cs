using UnityEngine;
using System. Collections;
using UnityEngine. UI;
using System. Collections. Generic;
using UnityEngine. SceneManagement;
using System. IO;

public partial class phy_zenvano_102: MonoBehaviour
{
	// Declarations the scripts use and no file held.
	Vector3 resetPos;
	Vector3 targetPos;
	public static phy_zenvano_102 instance;

	Button againButton;

	Button vragainButton;

	Transform canvas;


	Transform vrcanvas;


	Transform cameraMain;

	Transform canvasTB;

	public Transform qiQiu;

	public Transform hand;

	Rigidbody rigid;

	public Animator anim;//动画控制器


	public float time;

	public float speedX;
	public float speedY;
	public float speedZ;

	//三个方向随机力的大小限定值
	public float maxX;
	public float maxY;
	public float maxZ;

	Quaternion resetQuater;//旋转的初始值

	public bool isMove;

	public bool isChongQi;
	/// <summary>
	/// 是否是选中了
	/// </summary>
	public bool isSelectLookMove;

	public float moveSpeed;

	public Quaternion targetRot;
	public TCControler handTc;//手上可交互的物体的脚本



	#region 多语言字体 
	public Text restartText;

	public Text vrrestartText;

	public Text releaseBtnTx;

	public Text vrreleaseBtnTx;

	public Text resetBtnTx;

	public Text vrresetBtnTx;

	public void ChangeLanguage()

	{
		restartText.text = Lab3D.languagesDic["Restart"];

		vrrestartText.text = Lab3D.languagesDic["Restart"];

		releaseBtnTx.text = Lab3D.languagesDic["releaseValue"];

		vrreleaseBtnTx.text = Lab3D.languagesDic["releaseValue"];

		resetBtnTx.text = Lab3D.languagesDic["resetValue"];

		vrresetBtnTx.text = Lab3D.languagesDic["resetValue"];
	}

	#endregion



	void Start()
	{
		#region 默认相机视角

#if UNITY_EDITOR || UNITY_STANDALONE_WIN || UNITY_STANDALONE_OSX || UNITY_WEBGL

		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.7f, -2.5f);

		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.7f, 0f);

#endif

		#endregion

		ChangeLanguage();

		Lab3D.currentSceneName = "phy_zenvano_102";

		Lab3D.currentSceneTitleName = Lab3D.languagesDic["Expexp"];

		Lab3D.currentSceneNotesName = Lab3D.languagesDic["Expnotes"];

		Lab3D.titleNamePY = Lab3D.languagesDic["ExpPY"];



		instance = this;

		canvas = GameObject.Find("physicalEx_Operating_Inter Variant").transform;

		vrcanvas = GameObject.Find("vr_canvasVRUI").transform;

		canvasTB = GameObject.Find("calculation_panelBG").transform;//便不的牌子

		againButton = canvas.Find("restartBtn").GetComponent<Button>();

		againButton.onClick.AddListener(RestartScene);

		vragainButton = vrcanvas.Find("restartBtn").GetComponent<Button>();

		vragainButton.onClick.AddListener(RestartScene);


		rigid = qiQiu.GetComponent<Rigidbody>();

		resetPos = qiQiu.position;

		resetQuater = qiQiu.rotation;

		targetRot = hand.rotation;

		targetPos = hand.position;

		isMove = false;

		time = 0;//动画时间

		BuZhouYi();
	}
	void Update()
	{
		if (CameraMain_S.IsChange == false)
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
		else
		{
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}

		if (CameraMain_S.IsVR)
		{
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

			if (GameObject.Find("vrCamera") != null)
			{
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("vrCamera").GetComponent<Camera>();
			}

			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 1f);

			canvasTB.position = new Vector3(0f, 0.781f, 0.584f);

			maxX = 60f;

			maxY = 6f;

			maxZ = 60f;

			if (CameraMain_S.IsChange == false)
			{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = true;

				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
			}
			else
			{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = false;

				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
			}
		}

		if (isMove)
		{
			time += Time.deltaTime;

			if (time < 2f)
			{
				speedX = Random.Range(-maxX, maxX);

				speedY = Random.Range(0.1f, maxY);

				speedZ = Random.Range(-maxZ, maxZ);

				rigid.AddForce(speedX * (2f - time), speedY * (2f - time), speedZ * (2f - time), ForceMode.Acceleration);

				if (qiQiu.position.x < -1.3f)
				{
					rigid.velocity = new Vector3(Mathf.Abs(rigid.velocity.x), rigid.velocity.y, rigid.velocity.z);
				}
				else if (qiQiu.position.x > 1.3f)
				{
					rigid.velocity = new Vector3(-Mathf.Abs(rigid.velocity.x), rigid.velocity.y, rigid.velocity.z);
				}

				if (qiQiu.position.y > 1.9f)
				{
					rigid.velocity = new Vector3(rigid.velocity.x, -Mathf.Abs(rigid.velocity.y) / 5.0f, rigid.velocity.z);
				}

				if (qiQiu.position.z > 2.3f)
				{
					rigid.velocity = new Vector3(rigid.velocity.x, rigid.velocity.y, -Mathf.Abs(rigid.velocity.z) / 2.0f);
				}

				qiQiu.LookAt(qiQiu.position + rigid.velocity);
			}
			else
			{
				anim.SetFloat("LsB_ShotSpeed", 0f);

				qiQiu.GetComponent<Rigidbody>().useGravity = true;

				Vector3 pos = qiQiu.position;

				if (pos.y < 0.02f && pos.z < 0.5f && pos.z > -0.5f && pos.x < 1.3f && pos.x > -1.3f)
				{
					qiQiu.localEulerAngles = new Vector3(0f, qiQiu.localEulerAngles.y, 0f);

					qiQiu.position = new Vector3(qiQiu.position.x, 0.0116f, qiQiu.position.z);

					rigid.velocity = Vector3.zero;

					rigid.angularVelocity = Vector3.zero;

					rigid.constraints = RigidbodyConstraints.FreezePositionX;

					rigid.constraints = RigidbodyConstraints.FreezePositionZ;

					rigid.constraints = RigidbodyConstraints.FreezeRotation;
				}
				else if (pos.y < 0.02f)
				{
					rigid.angularVelocity = Vector3.zero;

					qiQiu.localEulerAngles = new Vector3(0f, qiQiu.localEulerAngles.y, 0f);

					rigid.angularVelocity = Vector3.zero;

					rigid.constraints = RigidbodyConstraints.FreezePositionX;

					rigid.constraints = RigidbodyConstraints.FreezePositionZ;

					rigid.constraints = RigidbodyConstraints.FreezeRotation;
				}

				if (rigid.angularVelocity != Vector3.zero)
				{
					qiQiu.LookAt(qiQiu.position + rigid.velocity);
				}
			}
		}

		if (isChongQi)
		{
			time += Time.deltaTime;

			if (time > 2f)
			{
				isChongQi = false;

				anim.SetFloat("LsB_ShotSpeed", 0f);
			}
		}

		if (CameraMain_S.IsChange == false)
		{
			if (handTc.tcType == 0)
			{
				handTc.tcType = 1;

				handTc.isCheckMinMax = true;

				handTc.Refresh();

				hand.position = targetPos;

				hand.rotation = targetRot;
			}
		}
		else
		{
			if (handTc.tcType == 1)
			{
				handTc.tcType = 0;

				handTc.isCheckMinMax = false;

				handTc.Refresh();
			}

			if (isSelectLookMove)
			{
				if (Lab3D.mouseState != 1)
				{
					hand.gameObject.layer = 0;

					hand.position = Vector3.Lerp(hand.position, targetPos, moveSpeed * Time.deltaTime);

					hand.rotation = Quaternion.Lerp(hand.rotation, targetRot, moveSpeed * Time.deltaTime);

					Vector3 dis = hand.position - targetPos;

					if (dis.magnitude < 0.001f)
					{
						hand.position = targetPos;

						hand.rotation = targetRot;

						isSelectLookMove = false;
					}
				}
			}

			if (hand.gameObject.layer == 8)
			{
				if (Lab3D.mouseState == 1)
				{
					isSelectLookMove = true;
				}
			}
		}
	}
	/// <summary>
	/// 开始按钮事件
	/// </summary>
	public void OnClickReleaseButton()
	{
		if (isChongQi == false)
		{
			if (hand.gameObject.activeSelf)
			{
				qiQiu.parent = null;

				qiQiu.GetComponent<BoxCollider>().isTrigger = false;

				time = 0;

				isMove = true;

				anim.SetFloat("LsB_ShotSpeed", 1.0f);

				hand.gameObject.SetActive(false);

				rigid.constraints = RigidbodyConstraints.None;

				BuZhouEr();
			}
		}
	}

	/// <summary>
	/// 重置按钮
	/// </summary>
	public void OnClickResetButton()
	{
		if (rigid.useGravity == true)
		{
			isMove = false;

			isChongQi = true;

			qiQiu.rotation = resetQuater;

			qiQiu.position = resetPos;

			rigid.useGravity = false;

			rigid.velocity = Vector3.zero;

			rigid.angularVelocity = Vector3.zero;

			time = 0;

			anim.SetFloat("LsB_ShotSpeed", -1.0f);

			hand.gameObject.SetActive(true);

			rigid.constraints = RigidbodyConstraints.None;

			hand.position = targetPos;

			qiQiu.parent = hand;

			qiQiu.GetComponent<BoxCollider>().isTrigger = true;
		}
	}
	/// <summary>
	/// 再试一次
	/// </summary>
	void RestartScene()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_102");
	}
	/// <summary>
	/// 步骤提醒框1
	/// </summary>
	public void BuZhouYi()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["fuwei"], Lab3D.languagesDic["guandiao"]);
	}
	/// <summary>
	/// 步骤提醒框2
	/// </summary>
	public void BuZhouEr()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["fangqiu"], Lab3D.languagesDic["kaishi"]);
	}

	public void OnApplicationQuit()
	{
		Lab3D.currentSceneName = null;
		Lab3D.currentSceneTitleName = null;
		Lab3D.currentSceneChapterName = null;
		Lab3D.currentSceneNotesName = null;
		Lab3D.titleNamePY = null;
		Lab3D.titleNamePY = null;
	}

}
