/*
 * Static access to the shared eye's state and to the switch that decides whether a picture shows
 * during black. showPicWithBlankScreen invokes every bound Func<bool>, uses only the last one's
 * return value, and is false when none is bound.
 */
using System;
using UnityEngine;

namespace DeviceAdaption
{
    public class DA_GL
    {
        /// <summary>
        /// 获取当前黑幕状态
        /// </summary>
        public static EyeType eyeType { get { return DA_GLEye.ins.GetEyeType; } }

        /// <summary>
        /// 黑幕显示时i是否显示图片
        /// </summary>
        public static bool showPicWithBlankScreen { get { return ShowPicWithBlankScreen != null && ShowPicWithBlankScreen.Invoke(); } }

        /// <summary>
        /// 判断黑幕是否可用
        /// </summary>
        public static event Func<bool> ShowPicWithBlankScreen;

        /// <summary>
        /// 添加黑幕显示绑定方法
        /// </summary>
        /// <param name="func">绑定方法</param>
        public static void AddBlankscreenFunc(Func<bool> func)
        {
            ShowPicWithBlankScreen += func;
        }

        /// <summary>
        /// 清除所有黑幕显示绑定方法
        /// </summary>
        public static void ClearBlankFunc()
        {
            // After this showPicWithBlankScreen reads false.
            ShowPicWithBlankScreen = null;
        }
    }
}
