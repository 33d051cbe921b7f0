/*
 * Saves, loads and copies the baseline state of an optics lab object. SubSave writes nine doubles:
 * the size fields ending in 0, then position, then rotation. When the file version is above 1.0 it
 * then writes six typed lists, each preceded by its count. SubLoad reads the same sequence back in
 * the same order, and SubCopy takes the same fields from another instance. The stream carries no
 * field names, so a write added or reordered without the matching read shifts every later value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Runtime.CompilerServices;

public class LabObjectOptics : LabObject
{
    /// <summary>
    /// Working dimensions; unlike the fields ending in 0, they are not written, read or copied by
    /// the methods below.
    /// </summary>
    public double dLength = 0.0;
    public double dWidth = 0.0;
    public double dHeight = 0.0;

    //原始数据
    //--------------------------------------------
    public double dLength0 = 0.0;
    public double dWidth0 = 0.0;
    public double dHeight0 = 0.0;

    //位置和角度
    public double x = 0.0;
    /// <summary>
    /// Only the fields ending in 0 are persisted and copied; x, y, z, rx, ry and rz are left alone
    /// by SubSave, SubLoad and SubCopy.
    /// </summary>
    public double x0 = 0.0;
    public double y = 0.0;
    public double y0 = 0.0;
    public double z = 0.0;
    public double z0 = 0.0;
    public double rx = 0.0;
    public double rx0 = 0.0;
    public double ry = 0.0;
    public double ry0 = 0.0;
    public double rz = 0.0;
    public double rz0 = 0.0;

    /// <summary>
    /// guangXianNum, zheSheLv and their 0 counterparts are likewise never touched by the save, load
    /// or copy methods.
    /// </summary>
    public int guangXianNum = 0;
    public int guangXianNum0 = 0;
    public double zheSheLv = 0;
    public double zheSheLv0 = 0;

    /// <summary>
    /// Typed value lists stored only when the file version exceeds 1.0, in this fixed order: ints,
    /// floats, strings, bools, Vector3s, Colors. Each list is stored as an Int32 count followed by
    /// its items.
    /// </summary>
    public List<int> optIntDates = new List<int>();
    public List<float> optFloatDates = new List<float>();
    public List<string> optStrDates = new List<string>();
    public List<bool> optBoolDates = new List<bool>();
    public List<Vector3> optVector3Dates = new List<Vector3>();
    public List<Color> optColorDates = new List<Color>();

    /// <summary>
    /// The nine doubles take 72 bytes. With strNowFileVersion "1.0", the test 1.0 &gt; 1.0 is
    /// false, so nothing more is written. With "1.1", two ints and one Color add 12 + 20 bytes,
    /// plus 4-byte zero counts for the four empty lists, making 48 bytes more.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        //原始数据
        //--------------------------------------------
        bw.Write(dLength0);
        bw.Write(dWidth0);
        bw.Write(dHeight0);
        //位置和角度
        bw.Write(x0);
        bw.Write(y0);
        bw.Write(z0);
        bw.Write(rx0);
        bw.Write(ry0);
        bw.Write(rz0);
        if (float.Parse(Lab3D.strNowFileVersion) > 1.0f)
        {
            bw.Write(optIntDates.Count);
            foreach (int item in optIntDates)
            {
                bw.Write(item);
            }
            bw.Write(optFloatDates.Count);
            foreach (float item in optFloatDates)
            {
                bw.Write(item);
            }
            bw.Write(optStrDates.Count);
            foreach (string item in optStrDates)
            {
                // BinaryWriter prefixes each string with its length, which ReadString in SubLoad
                // uses to read it back.
                bw.Write(item);
            }
            bw.Write(optBoolDates.Count);
            foreach (bool item in optBoolDates)
            {
                bw.Write(item);
            }
            bw.Write(optVector3Dates.Count);
            foreach (Vector3 item in optVector3Dates)
            {
                // Each Vector3 is stored as three floats in x, y, z order, matching the reads in
                // SubLoad.
                bw.Write(item.x);
                bw.Write(item.y);
                bw.Write(item.z);
            }
            bw.Write(optColorDates.Count);
            foreach (Color item in optColorDates)
            {
                // Each Color is stored as four floats in r, g, b, a order.
                bw.Write(item.r);
                bw.Write(item.g);
                bw.Write(item.b);
                bw.Write(item.a);
            }
        }
    }
    /// <summary>
    /// Reads in exactly the order SubSave writes. Items are appended with Add, so any already in a
    /// list stay ahead of the loaded ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        //原始数据
        //--------------------------------------------
        dLength0 = br.ReadDouble();
        dWidth0 = br.ReadDouble();
        dHeight0 = br.ReadDouble();
        //位置和角度
        x0 = br.ReadDouble();
        y0 = br.ReadDouble();
        z0 = br.ReadDouble();
        rx0 = br.ReadDouble();
        ry0 = br.ReadDouble();
        rz0 = br.ReadDouble();
        // This must give the same result as the check in SubSave when the file was written.
        // Otherwise the list block is skipped or read where none exists.
        if (float.Parse(Lab3D.strNowFileVersion) > 1.0f)
        {
            // A count of 0 leaves the list unchanged and moves straight on to the next count.
            int countInt = br.ReadInt32();
            for (int i = 0; i < countInt; i++)
            {
                optIntDates.Add(br.ReadInt32());
            }
            int counFloae = br.ReadInt32();
            for (int i = 0; i < counFloae; i++)
            {
                optFloatDates.Add(br.ReadSingle());
            }
            int countStr = br.ReadInt32();
            for (int i = 0; i < countStr; i++)
            {
                optStrDates.Add(br.ReadString());
            }
            int countBool = br.ReadInt32();
            for (int i = 0; i < countBool; i++)
            {
                optBoolDates.Add(br.ReadBoolean());
            }
            int countVector3 = br.ReadInt32();
            for (int i = 0; i < countVector3; i++)
            {
                // These locals hide the x, y and z fields, so the fields themselves are not
                // changed here.
                float x = br.ReadSingle();
                float y = br.ReadSingle();
                float z = br.ReadSingle();
                optVector3Dates.Add(new Vector3(x, y, z));
            }
            int countColor = br.ReadInt32();
            for (int i = 0; i < countColor; i++)
            {
                // Despite the local names, these are the r, g, b and a channels, read in that
                // order.
                float x = br.ReadSingle();
                float y = br.ReadSingle();
                float z = br.ReadSingle();
                float a = br.ReadSingle();
                optColorDates.Add(new Color(x, y, z, a));
            }
        }
    }

    /// <summary>
    /// from must be a LabObjectOptics: otherwise the as cast yields null and the first field read
    /// throws a NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        LabObjectOptics labFrom = from as LabObjectOptics;

        dLength0 = labFrom.dLength0;
        dWidth0 = labFrom.dWidth0;
        dHeight0 = labFrom.dHeight0;
        //位置和角度
        x0 = labFrom.x0;
        y0 = labFrom.y0;
        z0 = labFrom.z0;
        rx0 = labFrom.rx0;
        ry0 = labFrom.ry0;
        rz0 = labFrom.rz0;

        // Lists are copied by index assignment, appending items where this list is shorter than the
        // source; extra items past the source count are kept.
        for (int i = 0; i < labFrom.optIntDates.Count; i++)
        {
            if (i < optIntDates.Count) optIntDates[i] = labFrom.optIntDates[i]; else optIntDates.Add(labFrom.optIntDates[i]);
        }
        for (int i = 0; i < labFrom.optFloatDates.Count; i++)
        {
            if (i < optFloatDates.Count) optFloatDates[i] = labFrom.optFloatDates[i]; else optFloatDates.Add(labFrom.optFloatDates[i]);
        }
        for (int i = 0; i < labFrom.optStrDates.Count; i++)
        {
            if (i < optStrDates.Count) optStrDates[i] = labFrom.optStrDates[i]; else optStrDates.Add(labFrom.optStrDates[i]);
        }
        for (int i = 0; i < labFrom.optBoolDates.Count; i++)
        {
            if (i < optBoolDates.Count) optBoolDates[i] = labFrom.optBoolDates[i]; else optBoolDates.Add(labFrom.optBoolDates[i]);
        }
        for (int i = 0; i < labFrom.optVector3Dates.Count; i++)
        {
            // Vector3 and Color are value types, so each stored item is an independent copy of the
            // source value.
            Vector3 newPos = new Vector3(labFrom.optVector3Dates[i].x,
                labFrom.optVector3Dates[i].y, labFrom.optVector3Dates[i].z);
            if (i < optVector3Dates.Count) optVector3Dates[i] = newPos; else optVector3Dates.Add(newPos);
        }
        for (int i = 0; i < labFrom.optColorDates.Count; i++)
        {
            Color newColor = new Color(labFrom.optColorDates[i].r, labFrom.optColorDates[i].g,
                labFrom.optColorDates[i].b, labFrom.optColorDates[i].a);
            if (i < optColorDates.Count) optColorDates[i] = newColor; else optColorDates.Add(newColor);
        }
    }
}
