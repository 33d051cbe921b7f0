/*
 * Holds the position, scale, handle text, colours and handle offset of a 2D visual object, and
 * moves them to and from a binary stream or another instance. SubSave and SubLoad must keep the
 * same field order because the stream carries no field names, while SubCopy duplicates every field
 * for cut/copy/paste.
 */
using System.IO;
using UnityEngine;
//====================================================================================================
//  This is the data written to the .LMP file
//====================================================================================================
public class LabObject2DVisualData : LabObject
{
    public string   strBL_x;
    public string   strBL_y;
    public float    fScale_x;
    public float    fScale_y;
    public float    fRelativeX;
    public float    fRelativeY;
    public string   strHandleText;
    public Color    colRect;
    public Color    colControl;
    public Vector3  vctHandleRelation;

    /// <summary>
    /// BinaryWriter writes strings with a length prefix and throws on null, so strBL_x, strBL_y and
    /// strHandleText must be set before saving.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(strBL_x);
        bw.Write(strBL_y);
        bw.Write(fScale_x);
        bw.Write(fScale_y);
        bw.Write(fRelativeX);
        bw.Write(fRelativeY);
        bw.Write(strHandleText);
        Lab3D.SaveColor     (bw, colRect);
        Lab3D.SaveColor     (bw, colControl);
        Lab3D.SaveVector3   (bw, vctHandleRelation);
    }

    /// <summary>
    /// Reads in exactly the order SubSave writes, so any new field must be added at the same
    /// position in both methods.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        strBL_x         = br.ReadString();
        strBL_y         = br.ReadString();
        fScale_x        = br.ReadSingle();
        fScale_y        = br.ReadSingle();
        fRelativeX      = br.ReadSingle();
        fRelativeY      = br.ReadSingle();
        strHandleText   = br.ReadString();
        Lab3D.LoadColor(br, out colRect);
        Lab3D.LoadColor(br, out colControl);
        Lab3D.LoadVector3(br, out vctHandleRelation);
    }

    // This is used for cut/copy/paste
    public override void SubCopy(LabObject from)
    {
        // from must be a LabObject2DVisualData; any other type makes this cast yield null and the
        // next line throw.
        LabObject2DVisualData c2dvd = from as LabObject2DVisualData;
        
        strBL_x         = c2dvd.strBL_x;
        strBL_y         = c2dvd.strBL_y;
        fScale_x        = c2dvd.fScale_x;
        fScale_y        = c2dvd.fScale_y;
        fRelativeX      = c2dvd.fRelativeX;
        fRelativeY      = c2dvd.fRelativeY;
        strHandleText   = c2dvd.strHandleText;
        Lab3D.CopyColor(out colRect,    c2dvd.colRect);
        Lab3D.CopyColor(out colControl, c2dvd.colControl);
        Lab3D.CopyVector3(out vctHandleRelation, c2dvd.vctHandleRelation);
    }
}
