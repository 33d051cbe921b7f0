/*
 * Stores one scene's settings: its name, description and index, two sets of camera parameters,
 * tabletop placement, and the display state of a top and a bottom panel. Save writes a chosen
 * subset of these fields to a binary stream in a fixed order, and Load reads them back in exactly
 * that order, so any field added to one must be added at the same position in the other.
 * iniTCamrea applies the first camera set to a Unity camera and updates the current look-at point
 * and the first distance value.
 */
using System.IO;
using UnityEngine;
/// <summary>
/// 每个场景数据结构
/// </summary>

//场景结构体
public partial class LabScene
{
	//场景名字，场景的介绍
	public string name = string.Empty;
	public string instruction = string.Empty;
	public string sType = string.Empty;
	//场景的序号
	public int index;
	//界面隐藏和显示
	public PanelProperty panelTopProperty = new PanelProperty();
	public PanelProperty panelBottomProperty = new PanelProperty();

	/// <summary>
	/// Show/hide settings for one panel. Each panel is saved as four booleans, top before bottom.
	/// </summary>
	public class PanelProperty		//单个界面的状态属性
	{
		public bool isEnable;		//是否支持锁定捕捉这个界面的显示和隐藏
		public bool isAuto;			//界面显示和隐藏是手动不是自动
		public bool isInitShow;		//初始化显示或隐藏
		public bool isInitLock;		//初始化是否在锁定或者捕捉状态
	}

	//相机初始值视角
	public float initFieldOfView1Value;
	//相机类型
	public string cameraType1;
	public string cameraType2;

	//相机距离值结果一
	public float cameraDistance31;
	//相机距离值结果二
	public float cameraDistance32;

	//相机视角初始值
	public float initfieldOfView1;
	public float initfieldOfView2;
	//相机视角最小值
	public float minfieldOfView1;
	public float minfieldOfView2;
	//相机视角最大值
	public float maxfieldOfView1;
	public float maxfieldOfView2;

	//正交相机的尺寸
	public float size1;
	//正交相机的尺寸
	public float size2;
	//相机的近平面
	public float near1;
	//相机的远平面
	public float far1;
	//相机的近平面
	public float near2;
	//相机的远平面
	public float far2;
	//背景颜色
	public Color backGroundColor1;
	public Color backGroundColor2;
	//该场景是否允许平移
	public bool isCanTranslate1;
	public bool isCanTranslate2;
	//该场景是否允许变焦缩放
	public bool isCanFocus1;
	public bool isCanFocus2;
	//该场景是否允许环绕
	public bool isCanRound1;
	public bool isCanRound2;
	//该场景上下移动
	public bool isCanFY1;
	public bool isCanFY2;
	public float fMaxFY1;
	public float fMinFY1;
	public float fMaxFY2;
	public float fMinFY2;
	//相机的位置
	public float cameraCount;
	/// <summary>
	/// 台面属性，起始位置，台面范围，台面缩放
	/// </summary>
	public string desktopName = string.Empty;          //台面的GameObject的名字 
	//是交互场景还是内容场景
	public bool isTCBoxA;			    //区分是有鼠标交互的内容场景

	//初始化相机参数
	public void iniTCamrea(Camera camera, int n)
	{
		// Only n equal to 1 is handled; any other value leaves the camera unchanged.
		if (n == 1)
		{
			camera.fieldOfView = initfieldOfView1;
			camera.transform.position = initCameraPosition1;
			// LookAt runs after the position is set, so the rotation is computed from the new
			// camera position.
			camera.transform.LookAt(initLookAtPosition1);
			lookAtPositionNow1 = initLookAtPosition1;
			// Distance is recomputed from the start positions rather than read from storage; for a
			// camera at (0, 3, 4) looking at the origin it is 5.
			cameraDistance31 = Vector3.Distance(initCameraPosition1, initLookAtPosition1);
			camera.nearClipPlane = near1;
			camera.farClipPlane = far1;
			camera.backgroundColor = backGroundColor1;
		}
	}

	//保存数据
	public void Save(BinaryWriter bw)
	{
		// These strings start as string.Empty. BinaryWriter.Write(string) throws on null, so they
		// must not be set to null before saving.
		bw.Write(name);
		bw.Write(instruction);
		bw.Write(sType);
		bw.Write(index);
		// cameraCount is a float, so Load reads it with ReadSingle, not ReadInt32.
		bw.Write(cameraCount);
		bw.Write(initCameraPosition1.x);
		bw.Write(initCameraPosition1.y);
		bw.Write(initCameraPosition1.z);
		bw.Write(initCameraPosition2.x);
		bw.Write(initCameraPosition2.y);
		bw.Write(initCameraPosition2.z);
		bw.Write(initLookAtPosition1.x);
		bw.Write(initLookAtPosition1.y);
		bw.Write(initLookAtPosition1.z);
		bw.Write(initLookAtPosition2.x);
		bw.Write(initLookAtPosition2.y);
		bw.Write(initLookAtPosition2.z);
		bw.Write(initfieldOfView1);
		bw.Write(initfieldOfView2);
		// The near planes of both cameras come before both far planes, unlike the declaration
		// order, and Load follows this order.
		bw.Write(near1);
		bw.Write(near2);
		bw.Write(far1);
		bw.Write(far2);
		// Each colour is stored as four floats in r, g, b, a order.
		bw.Write(backGroundColor1.r);
		bw.Write(backGroundColor1.g);
		bw.Write(backGroundColor1.b);
		bw.Write(backGroundColor1.a);
		bw.Write(backGroundColor2.r);
		bw.Write(backGroundColor2.g);
		bw.Write(backGroundColor2.b);
		bw.Write(backGroundColor2.a);
		bw.Write(isCanTranslate1);
		bw.Write(isCanTranslate2);
		bw.Write(isCanFocus1);
		bw.Write(isCanFocus2);
		bw.Write(isCanRound1);
		bw.Write(isCanRound2);
		bw.Write(isCanFY1);
		bw.Write(isCanFY2);
		bw.Write(desktopName);
		bw.Write(desktopPosition.x);
		bw.Write(desktopPosition.y);
		bw.Write(desktopPosition.z);
		bw.Write(desktopScale.x);
		bw.Write(desktopScale.y);
		bw.Write(desktopScale.z);
		bw.Write(desktopMin.x);
		bw.Write(desktopMin.y);
		bw.Write(desktopMin.z);
		bw.Write(desktopMax.x);
		bw.Write(desktopMax.y);
		bw.Write(desktopMax.z);
		bw.Write(panelTopProperty.isEnable);
		bw.Write(panelTopProperty.isAuto);
		bw.Write(panelTopProperty.isInitShow);
		bw.Write(panelTopProperty.isInitLock);
		bw.Write(panelBottomProperty.isEnable);
		bw.Write(panelBottomProperty.isAuto);
		bw.Write(panelBottomProperty.isInitShow);
		// Fields not written here keep whatever values the object already has after Load. These
		// include the orthographic sizes, field-of-view limits, camera types, vertical-move limits
		// and isTCBoxA.
		bw.Write(panelBottomProperty.isInitLock);
	}

	//读取数据
	public void Load(BinaryReader br)
	{
		// Reading must follow Save's sequence field by field. A mismatch shifts every later value
		// and can throw EndOfStreamException at the end of the stream.
		name = br.ReadString();
		instruction = br.ReadString();
		sType = br.ReadString();
		index = br.ReadInt32();
		cameraCount = br.ReadSingle();
		initCameraPosition1.x = br.ReadSingle();
		initCameraPosition1.y = br.ReadSingle();
		initCameraPosition1.z = br.ReadSingle();
		initCameraPosition2.x = br.ReadSingle();
		initCameraPosition2.y = br.ReadSingle();
		initCameraPosition2.z = br.ReadSingle();
		initLookAtPosition1.x = br.ReadSingle();
		initLookAtPosition1.y = br.ReadSingle();
		initLookAtPosition1.z = br.ReadSingle();
		initLookAtPosition2.x = br.ReadSingle();
		initLookAtPosition2.y = br.ReadSingle();
		initLookAtPosition2.z = br.ReadSingle();
		initfieldOfView1 = br.ReadSingle();
		initfieldOfView2 = br.ReadSingle();
		near1 = br.ReadSingle();
		near2 = br.ReadSingle();
		far1 = br.ReadSingle();
		far2 = br.ReadSingle();
		backGroundColor1.r = br.ReadSingle();
		backGroundColor1.g = br.ReadSingle();
		backGroundColor1.b = br.ReadSingle();
		backGroundColor1.a = br.ReadSingle();
		backGroundColor2.r = br.ReadSingle();
		backGroundColor2.g = br.ReadSingle();
		backGroundColor2.b = br.ReadSingle();
		backGroundColor2.a = br.ReadSingle();
		isCanTranslate1 = br.ReadBoolean();
		isCanTranslate2 = br.ReadBoolean();
		isCanFocus1 = br.ReadBoolean();
		isCanFocus2 = br.ReadBoolean();
		isCanRound1 = br.ReadBoolean();
		isCanRound2 = br.ReadBoolean();
		isCanFY1 = br.ReadBoolean();
		isCanFY2 = br.ReadBoolean();
		desktopName = br.ReadString();
		desktopPosition.x = br.ReadSingle();
		desktopPosition.y = br.ReadSingle();
		desktopPosition.z = br.ReadSingle();
		desktopScale.x = br.ReadSingle();
		desktopScale.y = br.ReadSingle();
		desktopScale.z = br.ReadSingle();
		desktopMin.x = br.ReadSingle();
		desktopMin.y = br.ReadSingle();
		desktopMin.z = br.ReadSingle();
		desktopMax.x = br.ReadSingle();
		desktopMax.y = br.ReadSingle();
		desktopMax.z = br.ReadSingle();
		// Panel flags are read into the PanelProperty objects created by the field initialisers
		// rather than into new instances.
		panelTopProperty.isEnable = br.ReadBoolean();
		panelTopProperty.isAuto = br.ReadBoolean();
		panelTopProperty.isInitShow = br.ReadBoolean();
		panelTopProperty.isInitLock = br.ReadBoolean();
		panelBottomProperty.isEnable = br.ReadBoolean();
		panelBottomProperty.isAuto = br.ReadBoolean();
		panelBottomProperty.isInitShow = br.ReadBoolean();
		panelBottomProperty.isInitLock = br.ReadBoolean();
	}
}
