/*
 * Runs the home catalogue screen. Awake sets fixed title text and logo visibility. Start loads
 * localized labels into Lab3D, initialises Phy_Zenvano_Labs, opens the category stored in its
 * currentNode, and applies the saved display style. Update runs the search every frame and scrolls
 * the visible list by a named input axis. The two statics, _style and Pic_sliderNum, keep the list
 * style and picture-list scroll position when this component is rebuilt, because Start reads them
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{

	public Text XiaoBiaoTi;
	GameObject tmpText;
	public string strCurrentNoteType = "";
	public GameObject gmePanelItems;                                                	//物理实验实验组件

	//文本type
	public GameObject gmeScrollbarVertical;                                      //垂直滚动条gameObject
	public GameObject gmeScrollbarVertical_Pic;
	//图片型
	public Text gmePanelItemsTitle;                                             	//实验面板类实验左侧标题组件
	public GameObject gmeContentItems;                                             //实验面板类实验左侧标题组件
	public GameObject gmeContentItems_Pic;
	public GameObject gmeViewPort;
	public GameObject gmeViewPort_Pic;
	public GameObject gmeTextNote;                                                  //右侧实验说明本文信息展示目标对象
	public GameObject gmeContentNote;                                               //右侧实验说明内容gmeObject对象
	public GameObject gmeBigLabName;                                                //右侧实验层文本水印静态文本信息展示目标对象
	public GameObject gmeArrowLeft;                                                 //左箭头gameObject
	public GameObject gmeArrowRight;                                                //右箭头gameObject
	public GameObject gmeRawImageLab;                                               //右侧实验层媒体gameObject信息

	public GameObject  gmePanelLeft;                                           		//搜索装置
	public InputField seachInput_Text;                                                //文本界面  输入框
	public InputField seachInput_Pic;                                              //图片界面 输入框

	public GameObject gmeButtonQuanBu;                                                       //全部types实验按钮  123
	public GameObject gmeButtonLiYuWuTiPingHeng;                                            //力与物体平衡按钮  1
	public GameObject gmeButtonDongLiang;                                                    //动量实验按钮  2
	public GameObject gmeButtonGuangXue;                                                     //光学实验按钮  2
	public GameObject gmeButtonReXue;
	public GameObject gmeButtonDianCiXue;                                                    //电磁学实验按钮  3
	public GameObject gmeButtonZhiXianYunDong;                                               //速度-时间 图像直线运动按钮 2

	public GameObject gmeButtonQuXianYunDong;                                                //位移-时间图像曲线运动按钮  3
	public GameObject gmeButtonNiuDunYunDongDingLv;                                          //位移 速度-时间 图像牛顿第一第二定律  3
	public GameObject gmeButtonGongHeJiXieNeng;                                                     //功和机械能 
	public GameObject gmeButtonJiXieZhenDongJiXieBo;                                         //机械振动与机械波  4
	public GameObject gmeButtonYuanZiWuLi;                                                   //1

	public GameObject gmeButtonQiTa;                                                         //1

	public GameObject gmeButtonJianJie;                                         //其他功能型物理实验－ 简介
	public GameObject gmeButtonMuDi;                                          //其他功能型物理实验 － 目的
	public GameObject gmeButtonQiCai;                                          //其他功能型物理实验 － 器材
	public GameObject gmeButtonBuZhou;                                          //其他功能型物理实验 － 步骤
	public GameObject gmeButtonJieLun;                                          //其他功能型物理实验 － 结论
	public GameObject gmeButtonYuanLi;                                          //其他功能型物理实验 － 原理

	public Scrollbar scv;
	public GameObject gmeTextTitle;																		//教学资源平台左侧标题
	public GameObject gmeTextSellaVia;																			//教学资源平台-底部左侧菜单栏
	public GameObject gmeButtonZenvoBexLogo;																	//logo
	public GameObject gmeTopBarLogo;																		//顶部栏logo
	public RectTransform closeButton;
	public Slider slidrValue;
	public Text textValue;

	/// <summary>
	/// Size of this object's RectTransform, read once in Start, where oldWidth and oldHeight are
	/// both reset to 0.
	/// </summary>
	private float width;
	private float height;
	private float oldWidth;
	private float oldHeight;
	private float MaxWidth;

	private int iRowCount;

	public int HCount;
	/// <summary>
	/// Copy of Lab3D.isFreeze taken once in Start, so later changes to Lab3D.isFreeze are not seen
	/// here.
	/// </summary>
	private bool isFreeze;
	private bool refresh;
	private string strJianJie;
	private string strMuDi;
	private string strQiCai;
	private string strBuZhou;
	private string strJieLun;
	private string strYuanLi;
	int j;
	bool isClickRunButton = false;//判断用户点击的是否为播放键


	string childText;
	string searchText;

	/// <summary>
	/// Static, so it outlives this component. In style 0, Update writes the picture scrollbar value
	/// here every frame, and Start puts it back on the scrollbar, keeping the scroll position when
	/// the screen is created again.
	/// </summary>
	public static float Pic_sliderNum = 0;
	/// <summary>
	/// Static list style passed to ChnageStyle in Start. Update treats 1 as the text list and 0 as
	/// the picture list, and scrolls nothing for any other value.
	/// </summary>
	public static int _style=0;

	public GameObject[] PanelCenter;
	public GameObject[] Btn;
	private int LastBtn;

	private float toProgress;                   	//数据加载进度  
	private float displayProgress;              	//显示进度条

	/// <summary>
	/// Awake runs before Start, so the title, logo visibility and left-side heading are set before
	/// any category or style handler runs.
	/// </summary>
	void Awake()
	{
		XiaoBiaoTi.text = "讯逸目录";
		gmeTopBarLogo.SetActive(true);
		gmeButtonZenvoBexLogo.SetActive(false);
		gmeTextSellaVia.SetActive(true);
		gmeTextTitle.GetComponent<Text>().text = "科大讯飞智慧物理实验教室";
	}


	/// <summary>
	/// Copies twelve localized labels from Lab3D.languagesDic into Lab3D's static strings, one key
	/// per label. Start calls it first, so the strings are set before RefreshLabs and RefreshNotes
	/// are called.
	/// </summary>
	public void ChangeLanguage()
	{

		Lab3D.languageSYJLStr				= Lab3D.languagesDic["Lab5Demo_homeExplain"];				//教学资源平台-目录-实验说明
		Lab3D.languageSYJJStr				= Lab3D.languagesDic["Lab5Demo_homeIntroduction"];       //教学资源平台-实验主界面-简介
		Lab3D.languageSYMDStr				= Lab3D.languagesDic["Lab5Demo_homeTarget"];			//教学资源平台-实验主界面-目的
		Lab3D.languageSYQCStr				= Lab3D.languagesDic["Lab5Demo_homeEquipment"];        //教学资源平台-实验主界面-器材
		Lab3D.languageSYBZStr				= Lab3D.languagesDic["Lab5Demo_homeStep"];				//教学资源平台-实验主界面-步骤
		Lab3D.languageSYJJJudgeStr			= Lab3D.languagesDic["Lab5Demo_homeIntroductionJudge"];  //简介判断字符串
		Lab3D.languageSYYLStr				= Lab3D.languagesDic["Lab5Demo_homePrinciple"];        //教学资源平台-实验主界面-原理
		Lab3D.languageSYMDJudgeStr		    = Lab3D.languagesDic["Lab5Demo_homeTargetJudge"];		//目的判断
		Lab3D.languageSYBZJudgeStr	    	= Lab3D.languagesDic["Lab5Demo_homeStepJudge"];		//步骤判断字符串
		Lab3D.languageSYQCJudgeStr		    = Lab3D.languagesDic["Lab5Demo_homeEquipmentJudge"];	//器材判断
		Lab3D.languageSYYLJudgeStr		    = Lab3D.languagesDic["Lab5Demo_homePrincipleJudge"];   //原理判断字符串
		Lab3D.languageSYJLJudgeStr		    = Lab3D.languagesDic["Lab5Demo_homeResultJudge"];      //结论判断字符串
	}

	// Use this for initialization
	void Start()
	{
		ChangeLanguage();

		isFreeze = Lab3D.isFreeze;

		// Read once here, so resizing the screen later does not change width and height.
		width = gameObject.GetComponent<RectTransform>().rect.width;
		height = gameObject.GetComponent<RectTransform>().rect.height;

		oldWidth = 0;
		oldHeight = 0;

		// Phy_Zenvano_Labs must be initialised before currentScene and currentNode are read below.
		Phy_Zenvano_Labs.init();

		// An empty currentScene falls back to phy_zenvano_039 so that RefreshLabs always has a scene
		// to mark.
		if (Phy_Zenvano_Labs.currentScene == "")
		{
			Phy_Zenvano_Labs.currentScene = "phy_zenvano_039";
		}
		RefreshLabs();

		// currentNode picks one category, and its Enter handler runs before its Down handler. An
		// empty node selects the all-types button. A value matching none of the keys runs no
		// handler, so no category is selected.
		if (Phy_Zenvano_Labs.currentNode == string.Empty)
		{
			OnQuanBuEnter();
			OnQuanBuDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "bSHfOJog73D")
		{
			OnLiYuWuTiPingHengEnter();
			OnLiYuWuTiPingHengDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "cik3fPhROnU")
		{
			OnDongLiangEnter();
			OnDongLiangDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "pRGDWFZ1u")
		{
			OnGuangXueEnter();
			OnGuangXueDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "0EuJRrlSfm")
		{
			OnReXueEnter();
			OnReXueDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "slcvbihuzS0KMZ")
		{
			OnDianCiXueEnter();
			OnDianCiXueDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "nslvbyt8fXiLN")
		{
			OnZhiXianYunDongEnter();
			OnZhiXianYunDongDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "vKmRWLcYzxqApD")
		{
			OnQuXianYunDongEnter();
			OnQuXianYunDongDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "TZsqEIc")
		{
			OnNiuDunYunDongDingLvEnter();
			OnNiuDunYunDongDingLvDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "Loed4flaqpUNZ3Jj7")
		{
			OnGongHeJiXieNengEnter();
			OnGongHeJiXieNengDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "bRdFv9jgZHa1N7")
		{
			OnJiXieZhenDongJiXieBoEnter();
			OnJiXieZhenDongJiXieBoDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "IU7MK3Ev61i")
		{
			OnYuanZiWuLiEnter();
			OnYuanZiWuLiDown();
		}
		else if (Phy_Zenvano_Labs.currentNode == "aIFT3cgJtDmxr0oYUd")
		{
			OnQiTaEnter();
			OnQiTaDown();
		}

		// Hidden after the category handlers have run, so the text item panel starts closed
		// whichever branch was taken.
		gmePanelItems.SetActive(false);

		RefreshNotes();

		slidrValue.gameObject.SetActive(false);

		// The saved scroll position is set only after ChnageStyle has applied the stored style.
		ChnageStyle(_style);
		gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = Pic_sliderNum;
	}

	// Update is called once per frame
	void Update()
	{
		//搜索的代码
		Search();

		if (_style == 1)
		{
			// The text list scrolls only while its panel is visible.
			if (gmePanelItems.activeSelf == true)
			{
				var tmpAxis = UnityEngine.Input.GetAxis("sHwETemtcZudWb");

				if (tmpAxis > 0)
				{
					UnityEngine.Debug.Log("luRDFdAcKQV1kmSX");
					// Division binds tighter than +, so the step is 20 divided by how far the
					// content overflows the viewport. For example, with content 1020 high and a
					// viewport 420 high, the value rises by 20 / 600 ≈ 0.033 per frame, about 20
					// units of content. The check below caps it at 1.
					gmeScrollbarVertical.GetComponent<Scrollbar>().value
						= gmeScrollbarVertical.GetComponent<Scrollbar>().GetComponent<Scrollbar>().value + 20
						/ (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);

					if (gmeScrollbarVertical.GetComponent<Scrollbar>().value > 1)
					{
						gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1;
					}
				}
				else if (tmpAxis < 0)
				{
					UnityEngine.Debug.Log("proYatDkgR5zFHbX");
					// Mirror of the upward step: the same 20-unit move, with the value floored at
					// 0.
					gmeScrollbarVertical.GetComponent<Scrollbar>().value
						= gmeScrollbarVertical.GetComponent<Scrollbar>().GetComponent<Scrollbar>().value - 20
						/ (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height);

					if (gmeScrollbarVertical.GetComponent<Scrollbar>().value < 0)
					{
						gmeScrollbarVertical.GetComponent<Scrollbar>().value = 0;
					}
				}
			}

			// Scans every lab for the one whose strUnityNO equals currentScene. The button named
			// Close is looked up by name with GameObject.Find on each pass, every frame.
			for (int i = 0; i < Phy_Zenvano_Labs.labCount; i++)
			{
				if (Phy_Zenvano_Labs.strUnityNO[i] == Phy_Zenvano_Labs.currentScene)
				{
					// A demo lab gets the loook sprite at full opacity with its Button enabled.
					// Any other lab gets the close sprite at about half opacity with its Button
					// disabled.
					if (Phy_Zenvano_Labs.isDemo[i])
					{
						UnityEngine.GameObject.Find("Close").GetComponent<Image>().overrideSprite = UnityEngine.Resources.Load("img/loook", typeof(Sprite)) as Sprite;
						UnityEngine.GameObject.Find("Close").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
						UnityEngine.GameObject.Find("Close").GetComponent<Button>().enabled = true;
					}
					else
					{
						UnityEngine.GameObject.Find("Close").GetComponent<Image>().overrideSprite = UnityEngine.Resources.Load("img/close", typeof(Sprite)) as Sprite;
						UnityEngine.GameObject.Find("Close").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.49803922f);
						UnityEngine.GameObject.Find("Close").GetComponent<Button>().enabled = false;
					}
				}
			}
		}
		else if (_style == 0)
		{
			// In picture style, the list only scrolls while PanelCenter[1] is active.
			if (PanelCenter[1].activeSelf == true)
			{
				var tmpAxis = UnityEngine.Input.GetAxis("sHwETemtcZudWb");

				if (tmpAxis > 0)
				{
					UnityEngine.Debug.Log("luRDFdAcKQV1kmSX");
					// Same 20-unit step as the text list, measured on the picture content and
					// viewport heights, and clamped to the range 0 to 1.
					gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value
						= gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().GetComponent<Scrollbar>().value + 20
						/ (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);

					if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value > 1)
					{
						gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
					}
				}
				else if (tmpAxis < 0)
				{
					UnityEngine.Debug.Log("proYatDkgR5zFHbX");
					gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value
						= gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().GetComponent<Scrollbar>().value - 20
						/ (gmeContentItems_Pic.GetComponent<RectTransform>().rect.height - gmeViewPort_Pic.GetComponent<RectTransform>().rect.height);

					if (gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value < 0)
					{
						gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 0;
					}
				}
			}

			// Saved every frame in picture style, whether or not the list scrolled, so Start can
			// restore it later.
			Pic_sliderNum = gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value;
		}

	}
}
