/*
 * Holds static X, Y and rotation lists plus a change flag that all code can share while the
 * application runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticDataForScene : MonoBehaviour {

    public static List<float> posX = new List<float>();//记住物体的X轴坐标
    public static List<float> posY = new List<float>();//记住物体的Y轴坐标
    public static List<float> rotate = new List<float>();//记住物体的旋转
    public static bool isChange = false;//判断是否修改物体位置

    void Start() {

    }

    void Update() {
    }
    /// <summary>
    /// 清楚位置信息
    /// </summary>
    public static void OnClearAll() {
        // Only the three lists are emptied; isChange keeps its value.
        posX.Clear();
        posY.Clear();
        rotate.Clear();
    }
}
