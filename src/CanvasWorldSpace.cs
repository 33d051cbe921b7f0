/*
 * Each frame picks the canvas raycast type from CameraMain_S.IsChange, World when true and Graphic
 * otherwise. When the type changes, the canvas world camera is cleared if the new type is the enum
 * default.
 */
using UnityEngine;
using CanvasRayCast = _JDUICanvasRayCast;
using System.Runtime.CompilerServices;

public class CanvasWorldSpace : MonoBehaviour
{
    /// <summary>
    /// 当前射线类型
    /// </summary>
    private CanvasRayCast curRayCast;

    [MethodImpl(MethodImplOptions.NoInlining)] 
    void Update()
    {
        // Runs every frame, but SelectRayCast acts only when the chosen type differs from
        // curRayCast.
        if (CameraMain_S.IsChange)
        {
            SelectRayCast(CanvasRayCast.World);
        }
        else
        {
            //修改射线类型
            SelectRayCast(CanvasRayCast.Graphic);
        }
    }

    /// <summary>
    /// 切换射线类型
    /// </summary>
    /// <param name="rayCast"></param>
    [MethodImpl(MethodImplOptions.NoInlining)] 
    void SelectRayCast(CanvasRayCast rayCast)
    {
        //检查射线类型是否发生改变
        if (rayCast != curRayCast)
        {
            //刷新射线类型
            curRayCast = rayCast;
            //释放射线资源
            DisPoseCanvasRayCast();
        }
    }

    /// <summary>
    /// 释放射线资源
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] 
    void DisPoseCanvasRayCast()
    {
        // curRayCast has already been updated, so this tests the new type rather than the old one.
        if (curRayCast == default(CanvasRayCast))
        {
            //释放摄像机
            GetComponent<Canvas>().worldCamera = null;
        }
    }

}
