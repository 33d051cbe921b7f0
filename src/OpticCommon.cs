/*
 * Keeps global scene and camera settings in static fields and writes or reads them as one fixed
 * sequence: a bool, two strings, then nine floats. The floats hold the camera position, the
 * look-at point and the Euler rotation. Save reads the camera values live from the GameObject
 * found by name and from Lab3D.labScene. Load only stores them into the CamMainPos, CamLokAt and
 * CamRot fields.
 */
using UnityEngine;
using System.IO;
using System.Runtime.CompilerServices;

public static class OpticCommon
{
  
    public static GameObject CameraMain;

    public static bool LightBool = true;    

    public static string ModuleState = "state2";    
   
    public static string ControlState = "state1";    
   
    public static float CamMainPos_X;
    public static float CamMainPos_Y;
    public static float CamMainPos_Z;

    public static float CamLokAt_X;
    public static float CamLokAt_Y;
    public static float CamLokAt_Z;
   
    public static float CamRot_X;
    public static float CamRot_Y;
    public static float CamRot_Z;

    /// <summary>
    /// A GameObject named CAMERA_OBJECT_NAME must exist in the scene; if GameObject.Find returns
    /// null, the first transform access throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Save(BinaryWriter bw)
    {
        CameraMain = GameObject.Find("CAMERA_OBJECT_NAME");
        bw.Write(LightBool);
        bw.Write(ModuleState);
        bw.Write(ControlState);
        bw.Write(CameraMain.transform.position.x);
        bw.Write(CameraMain.transform.position.y);
        bw.Write(CameraMain.transform.position.z);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.x);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.y);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.z);
        bw.Write(CameraMain.transform.eulerAngles.x);
        bw.Write(CameraMain.transform.eulerAngles.y);
        bw.Write(CameraMain.transform.eulerAngles.z);
    }

    /// <summary>
    /// Reads in the same order Save writes. CameraMain is not assigned here and the camera is not
    /// moved.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Load(BinaryReader br)
    {
        LightBool=br.ReadBoolean();
        ModuleState=br.ReadString();
        ControlState=br.ReadString();
        CamMainPos_X=br.ReadSingle();
        CamMainPos_Y=br.ReadSingle();
        CamMainPos_Z=br.ReadSingle();
        CamLokAt_X=br.ReadSingle();
        CamLokAt_Y=br.ReadSingle();
        CamLokAt_Z=br.ReadSingle();
        CamRot_X=br.ReadSingle();
        CamRot_Y=br.ReadSingle();
        CamRot_Z=br.ReadSingle();
    }
}
