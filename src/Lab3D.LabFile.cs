// Members of Lab3D that the lab's files use and that no file of the scripts declares,
// written from their callers.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static partial class Lab3D
{
    /// <summary>Writes r, g, b, a; LoadColor reads them back in that order.</summary>
    public static void SaveColor(BinaryWriter bw, Color col)
    {
        bw.Write(col.r);
        bw.Write(col.g);
        bw.Write(col.b);
        bw.Write(col.a);
    }

    public static void LoadColor(BinaryReader br, out Color col)
    {
        col = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
    }

    public static void CopyColor(out Color to, Color from)
    {
        to = from;
    }

    /// <summary>Writes x, y; LoadVector2 reads them back in that order.</summary>
    public static void SaveVector2(BinaryWriter bw, Vector2 vct)
    {
        bw.Write(vct.x);
        bw.Write(vct.y);
    }

    public static void LoadVector2(BinaryReader br, out Vector2 vct)
    {
        vct = new Vector2(br.ReadSingle(), br.ReadSingle());
    }

    public static void CopyVector2(out Vector2 to, Vector2 from)
    {
        to = from;
    }

    /// <summary>Writes x, y, z; LoadVector3 reads them back in that order.</summary>
    public static void SaveVector3(BinaryWriter bw, Vector3 vct)
    {
        bw.Write(vct.x);
        bw.Write(vct.y);
        bw.Write(vct.z);
    }

    public static void LoadVector3(BinaryReader br, out Vector3 vct)
    {
        vct = new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
    }

    public static void CopyVector3(out Vector3 to, Vector3 from)
    {
        to = from;
    }

    // Where the toolboxes' buttons and objects lie, beside ResPath_Objects and the chemistry
    // paths in Lab3D.cs: callers add "/" (Newton, electrics buttons) or the name straight on
    // (optics buttons, electrics objects).
    public static string ResPath_NewtonButtons = "Assets/_Res/Textures/NewtonButtons";
    public static string ResPath_NewtonObjects = "Assets/_Res/Prefabs/NewtonObjects";
    public static string ResPath_ElectricsButtons = "Assets/_Res/Textures/ElectricsButtons";
    public static string ResPath_ElectricsObjects = "Assets/_Res/Prefabs/ElectricsObjects/";
    public static string ResPath_OpticsButtons = "Assets/_Res/Textures/OpticsButtons/";

    // The main canvas's scale and size as a lab file saved them; a load rescales the 2D objects by
    // the saved scale against the canvas's own.
    public static Vector3 canvasMain_Scale = Vector3.one;
    public static float canvasMain_Width;
    public static float canvasMain_Height;

    /// <summary>The lab's time scale, saved with the lab and handed to Time.timeScale on load.</summary>
    public static float fTimeScale = 1f;
    /// <summary>Time.time when the lab was last set running.</summary>
    public static float fTimeWhenRun = 0f;
    /// <summary>This frame's Time.deltaTime, set by the running lab's Update.</summary>
    public static float fdeltaTime = 0f;

    // Standard speed and distance units (saved with a Newton or electric lab beside standardAP,
    // standardT).
    public static float standardV = 1f;
    public static float standardR = 1f;

    /// <summary>The version of the lab file being saved or loaded (the objects' Load reads it).</summary>
    public static string strNowFileVersion;
    /// <summary>The lab file last saved or loaded; empty for a new lab.</summary>
    public static string strCurrentFileName = string.Empty;
    /// <summary>The lab file named at start (command line or chosen lab); empty for none.</summary>
    public static string strParameter = string.Empty;
    /// <summary>The toolbar's transform mode: "Move", "Rotate" or "Hand".</summary>
    public static string strTransFormControlType = "Move";

    /// <summary>Numbers the toolbox buttons as they are made, so their names stay unique.</summary>
    public static int QJXBtnNO = 0;
}
