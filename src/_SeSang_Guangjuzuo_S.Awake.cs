/*
 * Builds the optics-bench record for this object when it loads: it captures the starting
 * transform, picks unique names, sets movement limits and a two-item menu, and finds the bench's
 * child parts and the scene's coloured mirror objects. It then adds a drag constraint for six
 * child parts to Lab3D.tranCtrls and finally adds the record to Lab3D.labObjs. Lab3D.ObjNameNO,
 * Lab3D.labObjs and Lab3D.tranCtrls are static lists and counters that every such object shares,
 * so naming depends on what other objects have already registered.
 */
using UnityEngine;
using System;

public partial class _SeSang_Guangjuzuo_S : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake once, when the component loads and before Start, so all fields below are
	/// ready before any Start or Update code runs.
	/// </summary>
	void Awake ()
	{
		// 对实验器材LabObject相关的属性进行赋值
		labObj = new LabObjectOptics();
		
		// 赋值平移旋转
		Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
		labObj.gmeObj = gameObject;		
		labObj.prefabName = "_SeSang_Guangjuzuo_S";
		//当LabObjectOptics类型值为“guangju”时，认定此实验台就是光具座。
		labObj.type = "guangju";
		labObj.iSelectOrder = 1;
		labObj.isCastShadows = true;
		// These starting values are copies of the transform as it stands now, so they hold the
		// pose the object was placed with before any dragging.
		labObj.position0 = transform.position;	
		labObj.rx0 = gameObject.transform.eulerAngles.x;		
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		// 可旋转交互物体高度拉伸变化、标签拉伸长度变化
		labObj.dLength0 = gameObject.transform.localScale.x;       
		labObj.dWidth0 =gameObject.transform.localScale.y;
        labObj.dHeight0 =gameObject.transform.localScale.z;
		
		labObj.x0 =gameObject.transform.position.x;		
		labObj.y0 =gameObject.transform.position.y;
		labObj.z0 =gameObject.transform.position.z;

        labObj.settingDialogName = "ShiYanZuoDeng";

		// The postfix ++ uses the old counter and then advances it: with ObjNameNO at 3, the name
		// becomes "_SeSang_Guangjuzuo_S3" and the counter becomes 4, so the showName below starts
		// from "Guangjuzuo4".
		gameObject.name = "_SeSang_Guangjuzuo_S"+Lab3D.ObjNameNO ++;
		labObj.name = gameObject.name;

		int nameOffset = 0;
		labObj.showName = "Guangjuzuo" + (Lab3D.ObjNameNO + nameOffset);
		// Setting i to -1 makes the loop's i++ restart the scan at 0, so each new candidate is
		// checked against every object and the loop ends only after a full pass with no clash. For
		// example, if "Guangjuzuo4" and "Guangjuzuo5" are both taken, the offset rises to 2 and
		// the result is "Guangjuzuo6".
		for (var i = 0; i < Lab3D.labObjs.Count; i ++) 
		{
			if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName) 
			{
				nameOffset ++;
				labObj.showName = "Guangjuzuo" + (Lab3D.ObjNameNO + nameOffset);
				i = -1;
			}
		}
		
		//设置平移最大，最小值
		//平移范围，x,y,z最小值，
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1f, Lab3D.labScene.desktopMin.y +2f, Lab3D.labScene.desktopMin.z + 1.25f);
		
		//平移范围，x,y,z最大值，
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1f,Lab3D.labScene.desktopMax.y-1f, Lab3D.labScene.desktopMax.z -1.25f);

		// The axis limit types depend on the camera: an orthographic main camera leaves all three
		// axes free (type 0), and any other camera uses type 2, the initial-value rule.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType =  0;  //= 0,2  对象平移类型，限制类型：0-不限制；1-限制，对应limit参数的值；2-限制，按照初始值x0。
			labObj.limitPYType =  0;  //= 0 
			labObj.limitPZType =  0;  //= 0 
		}
		else
		{
			labObj.limitPXType =  2;
			labObj.limitPYType =  2;
			labObj.limitPZType =  2;
		}

		labObj.limitEXType =  0;  //= 0 欧拉角度旋转范围最小值X轴
		labObj.limitEYType =  0;  //= 0,2 欧拉角度旋转范围最小值Y轴
		labObj.limitEZType =  0;  //= 0,2 欧拉角度旋转范围最小值Z轴
        
        //禁用rigidbody
        labObj.isRigidbody = false;
		
		// 可响应菜单，多重菜单需对labObj.labMenu相关属性设置
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		//菜单数量
		labObj.labMenu.iCount = 2;
		// Both arrays take their length from iCount, so iCount must be set first; a new menu item
		// needs a higher count and entries at the same index in both arrays.
		labObj.labMenu.strMenu=new string[labObj.labMenu.iCount];   
		labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
		labObj.labMenu.strMenu[0] = "显示名称";
		labObj.labMenu.strMenu[1] = "显示公式";					
		labObj.labMenu.iMenuState[0]= 2;
		labObj.labMenu.iMenuState[1]= 2;
		labObj.labMenu.isShowing = false;

		//菜单在世界坐标的位置
		labObj.labMenu.menuPosition = new Vector3(0,0,0);  
		
		//查找控制3D物体平移旋转的游戏对象 		
	
		//左激光轨迹
		Ray_L = Lab3D.GetChildGameObjectStartsWith (gameObject, "Ray_L").transform;
		//右激光轨迹
		Ray_R = Lab3D.GetChildGameObjectStartsWith (gameObject, "Ray_R").transform;
		//平行光灯
		PinXingLight = Lab3D.GetChildGameObjectStartsWith (gameObject, "PinXingLight");
		//红色光反射镜		
		RedMesh = GameObject.Find("RedMesh");	
		//红色光反射镜影	
		RedMesh_ = GameObject.Find("RedMesh_");	
		//橙色光反射镜		
		OrangeMesh = GameObject.Find("OrangeMesh");	
		//橙色光反射镜影	
		OrangeMesh_ = GameObject.Find("OrangeMesh_");	
		//黄色光反射镜		
 		YellowMesh = GameObject.Find("YellowMesh");	
		//黄色光反射镜影	
		YellowMesh_ = GameObject.Find("YellowMesh_");		
		//绿色色光反射镜		
		GreenMesh = GameObject.Find("GreenMesh");	
		//绿色光反射镜影
		GreenMesh_ = GameObject.Find("GreenMesh_");	
		//青蓝色光反射镜				
		CyanMesh = GameObject.Find("CyanMesh");	
		//青蓝色光反射镜影
		CyanMesh_ = GameObject.Find("CyanMesh_");	
		//蓝色光反射镜		
		BlueMesh = GameObject.Find("BlueMesh");	
		//蓝色光反射镜影
		BlueMesh_ = GameObject.Find("BlueMesh_");	
		//紫色光反射镜		
		PurpleMesh = GameObject.Find("PurpleMesh");	
		//紫色光反射镜影
		PurpleMesh_ = GameObject.Find("PurpleMesh_");	
		//光源
		GuangYuan = Lab3D.GetChildGameObjectStartsWith (gameObject, "GuangYuan");							
		//灯架
		DengJia = Lab3D.GetChildGameObjectStartsWith (gameObject, "DengJia");		
		//芯
		Xin = Lab3D.GetChildGameObjectStartsWith (gameObject, "Xin");		
		//SLJ_Huakuai
		SLJ_Huakuai = Lab3D.GetChildGameObjectStartsWith (gameObject, "SLJ_Huakuai");			
		//SanLengJing
		SanLengJing = Lab3D.GetChildGameObjectStartsWith (gameObject, "SanLengJing");			
		//光屏
		GuangPing = Lab3D.GetChildGameObjectStartsWith (gameObject, "GuangPing");			
		//GP_Huakuai
		GP_Huakuai = Lab3D.GetChildGameObjectStartsWith (gameObject, "GP_Huakuai");			

		// Each layer index becomes one bit; if the layers were 8 and 9, the mask would be 256 |
		// 512 = 768. NameToLayer returns -1 for an unknown name, and C# masks that shift count to
		// 31, which sets only the sign bit.
		mask = (1 << LayerMask.NameToLayer("MaskLayerA")) | (1 << LayerMask.NameToLayer("MaskLayerB"));

		// 光具座上可平移旋转交互物体
		
		//灯架
		tranCtrl = new Lab3D.TranslateControl();
		// Min and max are equal on x and z, so this part can only move along y, between -0.785 and
		// 0.006.
		tranCtrl.gameObject = DengJia;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(90,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		tranCtrl.min = new Vector3(0f,-0.785f,0f);
		tranCtrl.max = new Vector3(0f,0.006f,0f);
		Lab3D.tranCtrls.Add(tranCtrl);		
		//光源
		tranCtrl = new Lab3D.TranslateControl();
		tranCtrl.gameObject = GuangYuan;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(0,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		// The y bound is pinned at 0.3186 at both ends, so the light source slides only along x,
		// within ±0.4329.
		tranCtrl.min = new Vector3(-0.4329f,0.3186f,0f);
		tranCtrl.max = new Vector3(0.4329f,0.3186f,0f);
		Lab3D.tranCtrls.Add(tranCtrl);		
		//SanLengJing
		tranCtrl = new Lab3D.TranslateControl();
		tranCtrl.gameObject = SanLengJing;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(0,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		// Only z has a range here, from -0.6 to 0.1, so the prism stays on a single axis.
		tranCtrl.min = new Vector3(0f,0f,-0.6f);
		tranCtrl.max = new Vector3(0f,0f,0.1f);
		Lab3D.tranCtrls.Add(tranCtrl);		
		//SLJ_Huakuai
		tranCtrl = new Lab3D.TranslateControl();
		tranCtrl.gameObject = SLJ_Huakuai;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(90,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		// Like the light source, this slider moves only along x, within ±0.4329, at a fixed y of
		// 0.2808.
		tranCtrl.min = new Vector3(-0.4329f,0.2808f,0f);
		tranCtrl.max = new Vector3(0.4329f,0.2808f,0f);
		Lab3D.tranCtrls.Add(tranCtrl);
		//GuangPing
		tranCtrl = new Lab3D.TranslateControl();
		tranCtrl.gameObject = GuangPing;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(0,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		// The screen moves only along z, between -0.67 and 0.01.
		tranCtrl.min = new Vector3(0f,0f,-0.67f);
        tranCtrl.max = new Vector3(0f,0f,0.01f);
		Lab3D.tranCtrls.Add(tranCtrl);	
		//GP_Huakuai
		tranCtrl = new Lab3D.TranslateControl();
		tranCtrl.gameObject = GP_Huakuai;
		tranCtrl.type = 1;	
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3(90,0,0);
		// 对象是否进行min，max边界检测
        tranCtrl.isCheckMinMax = true;
		// This slider moves only along x, within ±0.4329, at a fixed y of 0.2889.
		tranCtrl.min = new Vector3(-0.4329f,0.2889f,0f);
		tranCtrl.max = new Vector3(0.4329f,0.2889f,0f);
		Lab3D.tranCtrls.Add(tranCtrl);	
		
		// 父物体
		labObj.parentName = String.Empty;
		
		// The record is added only after all of its fields and child references are set, so code
		// that walks Lab3D.labObjs never sees this bench half-built.
		Lab3D.labObjs.Add(labObj);
	}
}
