/*
 * Three static presets write a camera position, look-at point, field of view and background colour
 * into Lab3D.labScene. Each then passes the camera on the object named "Camera (eye)" to
 * iniTCamrea. The presets differ only in position and field of view; every value is written before
 * the call.
 */
using UnityEngine;

public class InitCam : MonoBehaviour {

    /// <summary>
    /// 设置大实验视角
    /// </summary>
    public static void InitSj() {
        Lab3D.labScene.initCameraPosition1 = new Vector3(1.4f, 0.9f, 0);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.1f, 0);
        // Unlike the other two presets, the field of view here comes from initFieldOfView1Value
        // rather than a fixed number.
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        // GameObject.Find returns null when no active object has this name, and GetComponent then
        // throws.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
    }
    /// <summary>
    /// 设置回流焊实验
    /// </summary>
    public static void SetSj() {
        Lab3D.labScene.initCameraPosition1 = new Vector3(1, 0.2f, 0);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.1f, 0);
        // A fixed 24 degrees gives a much narrower view than the 60 set in Set3DShiJiao.
        Lab3D.labScene.initfieldOfView1 = 24;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
    }
    /// <summary>
    /// 设置3D视角相机
    /// </summary>
    public static void Set3DShiJiao() {
        // This preset puts the camera 0.35 along x, closer than the 1.4 and 1 of the other
        // presets.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.35f, 0.04f, 0);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.1f, 0);
        Lab3D.labScene.initfieldOfView1 = 60;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);

    }
}
