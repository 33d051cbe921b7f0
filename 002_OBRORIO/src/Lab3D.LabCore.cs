// Members of Lab3D that the lab's files use and that no file of the scripts declares (issue 5,
// the lab core), written from their callers.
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
}
