/*
 * Holds the settings of a 2D slider lab object and stores them: SubSave writes each field to a
 * binary stream, SubLoad reads them back in the same fixed order, and SubCopy copies them from
 * another slider. Colors and the handle vector go through Lab3D's save, load and copy helpers,
 * while strings, floats and the int use BinaryWriter and BinaryReader directly.
 */
using System.IO;
using UnityEngine;

public class LabObject2DSlider : LabObject
{
    public string strBL;
    public float fLength;
    public float fR;
    public int iPutType;
    public float fDegZ;
    public string strHandleText;
    public float fMin;
    public float fMax;
    public Color colFill;
    public Color colBG;
    public Color colHandle;
    public Color colRect;
    public string strFillImage;
    public string strBGImage;
    public Vector3 vctHandleRelation;

    /// <summary>
    /// The stream has no field tags, so this order must match SubLoad exactly. Moving, adding or
    /// removing a field in only one of the two methods shifts every later read. BinaryWriter.Write
    /// throws on a null string, so all four string fields need a value before saving.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(strBL);
        bw.Write(fLength);
        bw.Write(fR);
        bw.Write(iPutType);
        bw.Write(fDegZ);
        bw.Write(strHandleText);
        bw.Write(fMin);
        bw.Write(fMax);
        Lab3D.SaveColor(bw, colFill);
        Lab3D.SaveColor(bw, colBG);
        Lab3D.SaveColor(bw, colHandle);
        Lab3D.SaveColor(bw, colRect);
        bw.Write(strFillImage);
        bw.Write(strBGImage);
        Lab3D.SaveVector3(bw, vctHandleRelation);
    }

    /// <summary>
    /// Reads in SubSave's order: two strings with floats and an int between them, then four colors,
    /// two image names and the handle vector.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        strBL = br.ReadString();
        fLength = br.ReadSingle();
        fR = br.ReadSingle();
        iPutType = br.ReadInt32();
        fDegZ = br.ReadSingle();
        strHandleText = br.ReadString();
        fMin = br.ReadSingle();
        fMax = br.ReadSingle();
        Lab3D.LoadColor(br, out colFill);
        Lab3D.LoadColor(br, out colBG);
        Lab3D.LoadColor(br, out colHandle);
        Lab3D.LoadColor(br, out colRect);
        strFillImage = br.ReadString();
        strBGImage = br.ReadString();
        Lab3D.LoadVector3(br, out vctHandleRelation);
    }

    public override void SubCopy(LabObject from)
    {
        // The cast uses as, so an argument that is not a slider becomes null and the next line
        // throws.
        LabObject2DSlider src = from as LabObject2DSlider;
        strBL = src.strBL;
        fLength = src.fLength;
        fR = src.fR;
        iPutType = src.iPutType;
        fDegZ = src.fDegZ;
        strHandleText = src.strHandleText;
        fMin = src.fMin;
        fMax = src.fMax;
        Lab3D.CopyColor(out colFill, src.colFill);
        Lab3D.CopyColor(out colBG, src.colBG);
        Lab3D.CopyColor(out colHandle, src.colHandle);
        Lab3D.CopyColor(out colRect, src.colRect);
        strFillImage = src.strFillImage;
        strBGImage = src.strBGImage;
        Lab3D.CopyVector3(out vctHandleRelation, src.vctHandleRelation);
    }
}
