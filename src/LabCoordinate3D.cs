/*
 * Holds the display settings of a 3D coordinate system (scale, per-axis flags for axes, arrows,
 * text, grids and numbers, colors and font size) and stores them in a binary stream. Save and Load
 * walk the fields in the same fixed order, so Load restores what Save wrote, field for field.
 */
using UnityEngine;
using System.IO;

public class LabCoordinate3D
{
    public double dScale;

    public bool isShowAxisX;
    public bool isShowAxisY;
    public bool isShowAxisZ;

    public bool isShowArrowX;
    public bool isShowArrowY;
    public bool isShowArrowZ;

    public bool isShowTextX;
    public bool isShowTextY;
    public bool isShowTextZ;

    public bool isShowGridXZ;
    public bool isShowGridXY;
    public bool isShowGridYZ;

    public bool isShowNumberX;
    public bool isShowNumberY;
    public bool isShowNumberZ;

    public Color colX;
    public Color colY;
    public Color colZ;
    public Color colFont;
    public int iFontSize;





    /// <summary>
    /// Writes the scale as an 8-byte double, then the 15 flags one byte each, then four colors
    /// through Lab3D.SaveColor, then the font size as a 4-byte int.
    /// </summary>
    public void Save(BinaryWriter bw)
    {
        bw.Write(dScale);

        bw.Write(isShowAxisX);
        bw.Write(isShowAxisY);
        bw.Write(isShowAxisZ);

        bw.Write(isShowArrowX);
        bw.Write(isShowArrowY);
        bw.Write(isShowArrowZ);

        bw.Write(isShowTextX);
        bw.Write(isShowTextY);
        bw.Write(isShowTextZ);

        bw.Write(isShowGridXZ);
        bw.Write(isShowGridXY);
        bw.Write(isShowGridYZ);

        bw.Write(isShowNumberX);
        bw.Write(isShowNumberY);
        bw.Write(isShowNumberZ);

        // How a color is laid out in the stream is up to Lab3D.SaveColor, which must match
        // Lab3D.LoadColor.
        Lab3D.SaveColor(bw, colX);
        Lab3D.SaveColor(bw, colY);
        Lab3D.SaveColor(bw, colZ);
        Lab3D.SaveColor(bw, colFont);
        bw.Write(iFontSize);
    }

    /// <summary>
    /// Must read in exactly the order Save writes. Adding, removing or moving a field on only one
    /// side shifts every later read, so existing streams load wrong values.
    /// </summary>
    public void Load(BinaryReader br)
    {
        dScale = br.ReadDouble();

        isShowAxisX = br.ReadBoolean();
        isShowAxisY = br.ReadBoolean();
        isShowAxisZ = br.ReadBoolean();

        isShowArrowX = br.ReadBoolean();
        isShowArrowY = br.ReadBoolean();
        isShowArrowZ = br.ReadBoolean();

        isShowTextX = br.ReadBoolean();
        isShowTextY = br.ReadBoolean();
        isShowTextZ = br.ReadBoolean();

        isShowGridXZ = br.ReadBoolean();
        isShowGridXY = br.ReadBoolean();
        isShowGridYZ = br.ReadBoolean();

        isShowNumberX = br.ReadBoolean();
        isShowNumberY = br.ReadBoolean();
        isShowNumberZ = br.ReadBoolean();

        Lab3D.LoadColor(br, out colX);
        Lab3D.LoadColor(br, out colY);
        Lab3D.LoadColor(br, out colZ);
        Lab3D.LoadColor(br, out colFont);
        iFontSize = br.ReadInt32();
    }
}
