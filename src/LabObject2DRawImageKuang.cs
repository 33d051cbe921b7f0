/*
 * Holds the editable settings of one framed 2D raw-image element: its size, rotation angle, two
 * colours, shadow depth and corner type. It moves them through the LabObject save, load and copy
 * hooks. SubSave and SubLoad walk the fields in the same order, so a stream written by one reads
 * back with the other; colours go through Lab3D helpers.
 */
using System.IO;
using UnityEngine;

public class LabObject2DRawImageKuang : LabObject
{

    public float fWidth_now;
    public float fHeight_now;
    public float fDeg;
    public Color colRawImage1;
    public Color colBG1;
    public float fShadowDeep;
    public string strCornerType;

    /// <summary>
    /// The write order here must match SubLoad exactly; a new field has to go in at the same
    /// position in both methods, or every later value is read into the wrong field.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(fWidth_now);
        bw.Write(fHeight_now);
        bw.Write(fDeg);
        Lab3D.SaveColor(bw, colRawImage1);
        Lab3D.SaveColor(bw, colBG1);
        bw.Write(fShadowDeep);
        bw.Write(strCornerType);
    }
    public override void SubLoad(BinaryReader br)
    {
        fWidth_now = br.ReadSingle();
        fHeight_now = br.ReadSingle();
        fDeg = br.ReadSingle();
        Lab3D.LoadColor(br, out colRawImage1);
        Lab3D.LoadColor(br, out colBG1);
        fShadowDeep = br.ReadSingle();
        strCornerType = br.ReadString();
    }
    public override void SubCopy(LabObject from)
    {
        LabObject2DRawImageKuang from1 = from as LabObject2DRawImageKuang;
        fWidth_now = from1.fWidth_now;
        fHeight_now = from1.fHeight_now;
        fDeg = from1.fDeg;
        Lab3D.CopyColor(out colRawImage1, from1.colRawImage1);
        Lab3D.CopyColor(out colBG1, from1.colBG1);
        fShadowDeep = from1.fShadowDeep;
        strCornerType = from1.strCornerType;
    }
}
