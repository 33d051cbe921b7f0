/*
 * Keeps a data table as named columns of per-row records plus a set of typed value lists, and lets
 * that state be copied from another table and written to or read from a binary stream. SubCopy,
 * SubSave and SubLoad handle the same fields: the table settings and colors, then the columns with
 * their records, then the value lists. SubSave and SubLoad share one byte layout, so the order in
 * which SubLoad reads must match the order in which SubSave writes, field by field. Copying builds
 * new Column and RecordData objects, so the two tables end up with no column or record objects in
 * common.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.Events;

public class LabObjectTable : LabObject
{
    public bool isChanged;
    public string strClassName;
    public string strType;

    /// <summary>
    /// isAutoRecord and fTimeStep are saved, loaded and copied as they are; no code here reads
    /// them.
    /// </summary>
    public bool isAutoRecord;
    public float fTimeStep;
    /// <summary>
    /// A copy always starts with this false, but SubSave and SubLoad keep whatever value it holds.
    /// </summary>
    public bool isRecording;
    // The time recorded since the last row; a run starts it again at 0 (RunNewton_S).
    public double dRecordStepTime;

    /// <summary>
    /// This is stored separately from the recordDatas counts, and nothing here keeps the two equal.
    /// </summary>
    public int iRowCount;

    public float fWidth;
    public float fHeight;
    public Color ColTitleBG;
    public Color ColTitleFont;

    public Color ColXuHaoBG;
    public Color ColXuHaoFont;

    public bool isDrawLine;

    public Vector2 anchoredPosition;

    public List<Column> columns = new List<Column>();//列，这是表格的主体

    /// <summary>
    /// These lists, together with the inherited vector3Dates, are saved in a fixed order: int,
    /// float, string, bool, Vector3, Color.
    /// </summary>
    public List<int> intDates = new List<int>();
    public List<float> floatDates = new List<float>();
    public List<string> strDates = new List<string>();
    public List<bool> boolDates = new List<bool>();
    public List<Color> colorDates = new List<Color>();

    /// <summary>
    /// Replaces this table's columns and value lists with copies of those in from. from must be a
    /// LabObjectTable, or source is null and the first member access throws.
    /// </summary>
    public override void SubCopy(LabObject from)
    {
        var source = from as LabObjectTable;
        // Clearing first means a copy into a table that is already filled replaces its columns
        // instead of adding to them.
        columns.Clear();
        for (var i = 0; i < source.columns.Count; i++)
        {
            var column = new Column();

            column.strShowName = source.columns[i].strShowName;
            column.strShowDW = source.columns[i].strShowDW;
            column.strBLName = source.columns[i].strBLName;

            column.ColBG = new Color(source.columns[i].ColBG.r, source.columns[i].ColBG.g, source.columns[i].ColBG.b, source.columns[i].ColBG.a);
            column.ColFont = new Color(source.columns[i].ColFont.r, source.columns[i].ColFont.g, source.columns[i].ColFont.b, source.columns[i].ColFont.a);

            // Each record gets its own new RecordData, so later edits to the source rows do not
            // show up in the copy.
            for (var j = 0; j < source.columns[i].recordDatas.Count; j++)
            {
                var f = new Column.RecordData();

                f.fData = source.columns[i].recordDatas[j].fData;
                f.strFormat = source.columns[i].recordDatas[j].strFormat;
                f.isOn = source.columns[i].recordDatas[j].isOn;

                column.recordDatas.Add(f);
            }

            columns.Add(column);
        }

        strType = source.strType;

        isAutoRecord = source.isAutoRecord;
        fTimeStep = source.fTimeStep;
        // The copy is never left recording, whatever the source's state.
        isRecording = false;

        iRowCount = source.iRowCount;
        
        fWidth = source.fWidth;
        fHeight = source.fHeight;
        ColTitleBG = new Color(source.ColTitleBG.r, source.ColTitleBG.g, source.ColTitleBG.b, source.ColTitleBG.a);
        ColTitleFont = new Color(source.ColTitleFont.r, source.ColTitleFont.g, source.ColTitleFont.b, source.ColTitleFont.a);

        ColXuHaoBG = new Color(source.ColXuHaoBG.r, source.ColXuHaoBG.g, source.ColXuHaoBG.b, source.ColXuHaoBG.a);
        ColXuHaoFont = new Color(source.ColXuHaoFont.r, source.ColXuHaoFont.g, source.ColXuHaoFont.b, source.ColXuHaoFont.a);

        anchoredPosition = new Vector2(source.anchoredPosition.x, source.anchoredPosition.y);

        intDates.Clear();
        foreach (var f in source.intDates)
           intDates.Add(f);

        floatDates.Clear();
        foreach (var f in source.floatDates)
           floatDates.Add(f);

        strDates.Clear();
        foreach (var f in source.strDates)
           strDates.Add(f);

        boolDates.Clear();
        foreach (var f in source.boolDates)
           boolDates.Add(f);

        vector3Dates.Clear();
        // vector3Dates is not declared in this class, so it is read from the LabObject-typed
        // parameter rather than from source.
        foreach (var f in from.vector3Dates)
           vector3Dates.Add(new Vector3(f.x, f.y, f.z));

        colorDates.Clear();
        foreach (var f in source.colorDates)
           colorDates.Add(new Color(f.r, f.g, f.b, f.a));

    }

    /// <summary>
    /// Writes the layout that SubLoad expects: scalar settings, four colors as r,g,b,a floats, the
    /// position, the columns, then six count-prefixed lists.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(strType);

        bw.Write(isAutoRecord);
        bw.Write(fTimeStep);
        bw.Write(isRecording);

        bw.Write(iRowCount);

        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(ColTitleBG.r);
        bw.Write(ColTitleBG.g);
        bw.Write(ColTitleBG.b);
        bw.Write(ColTitleBG.a);
        bw.Write(ColTitleFont.r);
        bw.Write(ColTitleFont.g);
        bw.Write(ColTitleFont.b);
        bw.Write(ColTitleFont.a);

        bw.Write(ColXuHaoBG.r);
        bw.Write(ColXuHaoBG.g);
        bw.Write(ColXuHaoBG.b);
        bw.Write(ColXuHaoBG.a);
        bw.Write(ColXuHaoFont.r);
        bw.Write(ColXuHaoFont.g);
        bw.Write(ColXuHaoFont.b);
        bw.Write(ColXuHaoFont.a);

        bw.Write(anchoredPosition.x);
        bw.Write(anchoredPosition.y);

        // Example: 2 columns with 3 records each write Int32 2, then for each column 3 strings, 8
        // floats, Int32 3 and three (float, string, bool) triples.
        bw.Write(columns.Count);
        for (var i = 0; i < columns.Count; i++)
        {
            bw.Write(columns[i].strShowName);
            bw.Write(columns[i].strShowDW);
            bw.Write(columns[i].strBLName);

            bw.Write(columns[i].ColBG.r);
            bw.Write(columns[i].ColBG.g);
            bw.Write(columns[i].ColBG.b);
            bw.Write(columns[i].ColBG.a);

            bw.Write(columns[i].ColFont.r);
            bw.Write(columns[i].ColFont.g);
            bw.Write(columns[i].ColFont.b);
            bw.Write(columns[i].ColFont.a);

            // The record count comes before the records so that SubLoad knows how many triples
            // belong to this column before the next column starts.
            bw.Write(columns[i].recordDatas.Count);
            for (var j = 0; j < columns[i].recordDatas.Count; j++)
            {
                bw.Write(columns[i].recordDatas[j].fData);
                bw.Write(columns[i].recordDatas[j].strFormat);
                bw.Write(columns[i].recordDatas[j].isOn);
            }
        }

        // Each list is written as an Int32 count followed by that many values; the Vector3 and
        // Color entries are written as 3 and 4 floats.
        bw.Write(intDates.Count);
        foreach (var f in intDates)
            bw.Write(f);
        bw.Write(floatDates.Count);
        foreach (var f in floatDates)
            bw.Write(f);
        bw.Write(strDates.Count);
        foreach (var f in strDates)
            bw.Write(f);
        bw.Write(boolDates.Count);
        foreach (var f in boolDates)
            bw.Write(f);
        bw.Write(vector3Dates.Count);
        foreach (var f in vector3Dates)
        {
            bw.Write(f.x);
            bw.Write(f.y);
            bw.Write(f.z);
        }
        bw.Write(colorDates.Count);
        foreach (var f in colorDates)
        {
            bw.Write(f.r);
            bw.Write(f.g);
            bw.Write(f.b);
            bw.Write(f.a);
        }
    }

    /// <summary>
    /// Reads the stream in the same order that SubSave writes it; a field added to or moved in one
    /// method must be changed the same way in the other.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        strType = br.ReadString();
          
        isAutoRecord = br.ReadBoolean();
        fTimeStep = br.ReadSingle();
        isRecording = br.ReadBoolean();

        iRowCount = br.ReadInt32();       

        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        // C# evaluates arguments left to right, so the four reads fill r, g, b, a in the order in
        // which they were written.
        ColTitleBG = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        ColTitleFont = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        ColXuHaoBG = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        ColXuHaoFont = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        anchoredPosition = new Vector2(br.ReadSingle(), br.ReadSingle());

        // columns is rebuilt from the stream and its existing entries are dropped.
        columns.Clear();
        var ColumnsCount = br.ReadInt32();
        for (var i = 0; i < ColumnsCount; i++)
        {
            var column = new Column();

            column.strShowName = br.ReadString();
            column.strShowDW = br.ReadString();
            column.strBLName = br.ReadString();

            column.ColBG = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
            column.ColFont = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());

            // This count decides how many (float, string, bool) triples are read; a wrong count
            // would shift every later read.
            var RecordDatasCount = br.ReadInt32();
            for (var j = 0; j < RecordDatasCount; j++)
            {
                var f = new Column.RecordData();
                f.fData = br.ReadSingle();
                f.strFormat = br.ReadString();
                f.isOn = br.ReadBoolean();

                column.recordDatas.Add(f);
            }
            columns.Add(column);
        }

        // Each count is read and then exactly that many values, which keeps the stream aligned for
        // the next list.
        var intCount = br.ReadInt32();
        for (var i = 0; i < intCount; i++)
            intDates.Add(br.ReadInt32());
        var floatCount = br.ReadInt32();
        for (var i = 0; i < floatCount; i++)
            floatDates.Add(br.ReadSingle());
        var strCount = br.ReadInt32();
        for (var i = 0; i < strCount; i++)
            strDates.Add(br.ReadString());
        var boolCount = br.ReadInt32();
        for (var i = 0; i < boolCount; i++)
            boolDates.Add(br.ReadBoolean());
        var vector3Count = br.ReadInt32();
        for (var i = 0; i < vector3Count; i++)
            vector3Dates.Add(new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
        var colorCount = br.ReadInt32();
        for (var i = 0; i < colorCount; i++)
            colorDates.Add(new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
    }

    /// <summary>
    /// One table column: header text, a binding name, its colors and its records, one per row.
    /// </summary>
    public class Column
    {
        public string strShowName; //列名
        public string strShowDW;
        public string strBLName;//绑定名称

        public Color ColBG;
        public Color ColFont;

        /// <summary>
        /// Records are kept in row order; SubSave writes them in this order and SubLoad adds them
        /// back in the same order.
        /// </summary>
        public List<RecordData> recordDatas = new List<RecordData>();//这一列的All数据
        /// <summary>
        /// A single cell: the value, the format string saved with it, and a flag, which are saved
        /// and copied in that order.
        /// </summary>
        public class RecordData
        {
            public float fData;
            public string strFormat;
            public bool isOn;
        }
    }
}
