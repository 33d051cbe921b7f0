/*
 * Sets up a lab room scene when the component starts, then does one more setup step on the first
 * frame. Start turns on the sun light and the view outside the window, and gives the window its
 * first glass material. It also swaps the shaders of the desk, drawer, wall, blackboard and floor
 * materials, taking each shader name from a resource string, and sets colours on the desk, wall
 * and blackboard. Every renderer that shares these Material objects shows the change. On its first
 * run, LateUpdate hides one logo and may show the outer wall group.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using System.Net.Sockets;

public class LabroomSet_old : MonoBehaviour
{
	#region 组件

	public GameObject	Logo_Front;			//正面logo
	public GameObject	Logo_Text_Front;	//正面说明文字

	public GameObject	Logo_Back;			//背面logo
	public GameObject	Logo_Text_Back;		//背面说明文字

	public GameObject	Logo_JALTAZO;		//教学中心英文说明文字

	public GameObject	gmeLab_OutSide;		//实验室外墙墙板组
	public GameObject	gmeReflectionProbe;	//反射探头

	public Light		light_Sun;			//光源

	public Material		matZhuoMian;		//桌面材质
	public Material		matZhuoKuang;		//桌框材质
	public Material		matChouTiMian;		//抽屉面板材质
	public Material		matChouTiMian_Side;	//抽屉面板材质侧面材质
	public Material		matChouTiKuang;		//抽屉框架材质
	public Material		matChouTiKuang_Side;//抽屉框架材质侧面材质
	public Material		matQiang;			//墙面材质
	public Material		matFloor;			//地板材质
	public Material		matBoLi_ChuangZi1;	//玻璃窗子材质1
	public Material		matBoLi_ChuangZi2;	//玻璃窗子材质2
	public Material		matHeiBan;			//黑板材质

	public GameObject	gmeChuangZi;		//窗子
	public GameObject	gmeOutSide;			//窗外景色墙

	public GameObject   gmeHeiBan;
	/// <summary>
	/// Starts true so that the block in LateUpdate runs on the first frame only; after that,
	/// LateUpdate does nothing.
	/// </summary>
	private bool		isFirstLateUpdate = true;

	#endregion
	[MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
		
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        light_Sun.gameObject.SetActive(true);																													//光源打开

        gmeOutSide.SetActive(true);																																//外景墙打开

		gmeChuangZi.GetComponent<MeshRenderer>().material = matBoLi_ChuangZi1;																						//玻璃窗子材质指定材质1

		// The desk, frame, drawer and blackboard materials all take their shader from the same
		// resource string, while the wall and floor use a second one.
		matZhuoMian.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63));								//桌面用金属材质

        // The colour parts are 0 to 1 values: 0.3137255 × 255 = 80 and 0.30588236 × 255 = 78, so
        // the colour is RGB (0, 80, 78), a dark teal.
        matZhuoMian.SetColor("_Color", new Color(0,0.3137255f,0.30588236f));										//桌面帖图

		matZhuoKuang.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63)); 				//桌框用金属材质

		matChouTiMian.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63)); 				//抽屉面板用金属材质

		matChouTiMian_Side.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63));							//抽屉侧面板用金属材质

		matChouTiKuang.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63));								//抽屉框架用金属材质

        matChouTiKuang_Side.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63));							//抽屉框架侧面用金属材质

        matQiang.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f68));																	//墙面使用高光材质

        matQiang.SetColor("_Color", new Color(1, 1, 1));

        matHeiBan.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f63));																	//黑板材质

        // The colour is set after the shader swap, so it is written to the blackboard material
        // while the new shader is in place.
        matHeiBan.SetColor("_Color", new Color(0, 0, 0));

        matFloor.shader = Shader.Find(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f68));																	//地板使用高光材质
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// The flag is cleared before any other step, so even if a later call throws, this block
		// does not run again.
		if (isFirstLateUpdate)
		{
			isFirstLateUpdate = false;

			Logo_JALTAZO.SetActive(false);

			// IndexOf returns -1 when the object's name does not contain the resource substring,
			// so the outer wall is shown for every object except those whose name contains it.
			if (this.gameObject.name.IndexOf(AppRes.ninth.o3WIgJuV5QYbxAv6gW.P4cJQHORQSP_b(AppRes.f37)) == -1)
			{
				gmeLab_OutSide.SetActive(true);
			}
		}
	}

}
