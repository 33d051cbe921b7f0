/*
 * Saves, loads and copies a 2D button's state: its width and height, three colors, and three lists
 * of strings. SubSave and SubLoad write and read a binary stream with no field tags, so both must
 * keep the same field order. That order is two floats, then three colors through the Lab3D
 * helpers, then each list as an Int32 count followed by that many strings. SubCopy copies the same
 * fields from another instance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;

public class LabObject2DButton : LabObject {
    public float fWidth;
    public float fHeight;
    public Color colNormal;
    public Color colHighlight;
    public Color colPressed;
    public List<string> strCXs_Down;
    public List<string> strCXs_Up;
    public List<string> strCXs_Click;
    /// <summary>
    /// Lists are written in Down, Up, Click order, each count before its strings so the reader
    /// knows how many to take; for example Down = ["a","b"] becomes 2, "a", "b".
    /// </summary>
    override public void SubSave(BinaryWriter bw) {
        {
            bw.Write(this.fWidth);
            bw.Write(this.fHeight);
            Lab3D.SaveColor(bw,this.colNormal);
            Lab3D.SaveColor(bw,this.colHighlight);
            Lab3D.SaveColor(bw,this.colPressed);
            {
                int index = 0;
                bw.Write(this.strCXs_Down.Count);
                for (index=0; index < this.strCXs_Down.Count; index += 1) {
                    bw.Write(this.strCXs_Down[index]);
                }
            }
            {
                int index = 0;
                bw.Write(this.strCXs_Up.Count);
                for (index=0; index < this.strCXs_Up.Count; index += 1) {
                    bw.Write(this.strCXs_Up[index]);
                }
            }
            {
                int index = 0;
                bw.Write(this.strCXs_Click.Count);
                for (index=0; index < this.strCXs_Click.Count; index += 1) {
                    bw.Write(this.strCXs_Click[index]);
                }
            }
        }
    }
    /// <summary>
    /// Reads fields in exactly the order SubSave writes them, so a change to one method needs the
    /// same change in the other. Each list must already exist, and it is cleared before reading, so
    /// loaded entries replace earlier contents rather than adding to them.
    /// </summary>
    override public void SubLoad(BinaryReader br) {
        {
            int index = 0;
            int count = 0;
            this.fWidth= br.ReadSingle();
            this.fHeight= br.ReadSingle();
            Lab3D.LoadColor(br,out this.colNormal);
            Lab3D.LoadColor(br,out this.colHighlight);
            Lab3D.LoadColor(br,out this.colPressed);
            // A count of zero leaves the list empty and moves on to the next field.
            count = br.ReadInt32();
            this.strCXs_Down.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Down.Add(br.ReadString());
            }
            count = br.ReadInt32();
            this.strCXs_Up.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Up.Add(br.ReadString());
            }
            count = br.ReadInt32();
            this.strCXs_Click.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Click.Add(br.ReadString());
            }
        }
    }
    /// <summary>
    /// from must be a LabObject2DButton; the as cast gives null for any other type, and the first
    /// field read then throws.
    /// </summary>
    override public void SubCopy(LabObject from) {
        {
            LabObject2DButton source = from as LabObject2DButton;
            int count = 0;
            int index = 0;
            this.fWidth = source.fWidth;
            this.fHeight = source.fHeight;
            Lab3D.CopyColor(out this.colNormal,source.colNormal);
            Lab3D.CopyColor(out this.colHighlight,source.colHighlight);
            Lab3D.CopyColor(out this.colPressed,source.colPressed);
            count = source.strCXs_Down.Count;
            // Clearing first makes the copied list replace this object's entries instead of adding
            // to them.
            this.strCXs_Down.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Down.Add(source.strCXs_Down[index]);
            }
            count = source.strCXs_Up.Count;
            this.strCXs_Up.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Up.Add(source.strCXs_Up[index]);
            }
            count = source.strCXs_Click.Count;
            this.strCXs_Click.Clear();
            for (index=0; index < count; index += 1) {
                this.strCXs_Click.Add(source.strCXs_Click[index]);
            }
        }
    }
}
