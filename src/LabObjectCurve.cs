/*
 * Holds the settings of a curve display object and its list of curves, each with its own points,
 * and moves all of it between objects and binary streams. SubSave writes the display fields, then
 * a curve count, then for each curve its descriptive fields, a point count and the points. SubLoad
 * reads that same sequence back, so the two methods must change together field by field. SubCopy
 * builds fresh Curve and CurveData objects from another instance, so later edits to one object's
 * curves do not reach the other. Load and copy both clear the current curves before filling them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public partial class LabObjectCurve : LabObject
{
    /// <summary>
    /// Each display setting below is written, read and copied in the same order by the three
    /// methods in this file, so a new field must be added to all three.
    /// </summary>
    public bool isAuto;
    public float fTimeStep;
    public int iRecordState;
    public float fWidth, fHeight, fCenterX, fCenterY;

    public string strX;
    public string strY;
    public float fScaleX, fScaleY;
    public float fScalePixelX, fScalePixelY;
    public Color colBG, colFront;
    public bool isShowGrid, isShowSubGrid;
    public string strShowWhere;
    public Vector2 anchoredPosition;

    /// <summary>
    /// The object owns this list. SubLoad and SubCopy empty it first, so calling either one twice
    /// replaces the curves instead of appending duplicates.
    /// </summary>
    public List<Curve> curves = new List<Curve>();

    public class Curve
    {
        // The draw type and data source that phy_zenvano_079's panel reads: "Line" draws lines, a
        // "PhysObject" curve is drawn from the points the experiment writes into it.
        public const string DRAW_LINES = "Line", DATA_UPDATE = "PhysObject";
        public string strShowName;
        public string strDataSourceType;
        public string strNameX;
        public string strNameY;
        public string strDrawType;
        public Color colFront;
        public bool isShow = true;  // a new curve is shown; its legend toggle hides it
        /// <summary>
        /// Points stay in the order they were added or loaded, and saving keeps that order.
        /// </summary>
        public List<CurveData> curveDatas = new List<CurveData>();

        public class CurveData
        {
            /// <summary>
            /// Each point is stored as three 4-byte floats in the order time, X, Y, so one point
            /// takes 12 bytes in the stream.
            /// </summary>
            public float fTime;
            public float fDataX;
            public float fDataY;
        }
    }
    #region SaveLoad 存储与加载

    #region Load 加载

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        // This must mirror SubSave exactly: the stream carries no field names or markers, so any
        // read out of order shifts every later value.
        isAuto = br.ReadBoolean();
        fTimeStep = br.ReadSingle();

        iRecordState = br.ReadInt32();

        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fCenterX = br.ReadSingle();
        fCenterY = br.ReadSingle();

        strX = br.ReadString();
        strY = br.ReadString();
        fScaleX = br.ReadSingle();
        fScaleY = br.ReadSingle();
        fScalePixelX = br.ReadSingle();
        fScalePixelY = br.ReadSingle();
        // Colors are stored as four floats in r, g, b, a order, matching the writes in SubSave.
        colBG = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        colFront = new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
        isShowGrid = br.ReadBoolean();
        isShowSubGrid = br.ReadBoolean();
        strShowWhere = br.ReadString();
        anchoredPosition = new Vector2(br.ReadSingle(), br.ReadSingle());

        curves.Clear();
        // The curve count read from the stream sets how many curve records follow; a count of zero
        // leaves the list empty.
        int iCurveCount = br.ReadInt32();

        for (int i = 0; i < iCurveCount; i++)
        {
            Curve _curve = new Curve();

            _curve.strShowName = br.ReadString();
            _curve.strDataSourceType = br.ReadString();
            _curve.strNameX = br.ReadString();
            _curve.strNameY = br.ReadString();
            _curve.strDrawType = br.ReadString();
            _curve.colFront = new Color(br.ReadSingle(),br.ReadSingle(),br.ReadSingle(),br.ReadSingle());
            _curve.isShow = br.ReadBoolean();

            _curve.curveDatas.Clear();
            // This is the point count for the curve, followed by that many time/X/Y triples. For
            // example, a count of 2 is followed by six floats: t0, x0, y0, t1, x1, y1.
            int iDataCount = br.ReadInt32();
            for (int j = 0; j < iDataCount; j++)
            {
                Curve.CurveData _data = new Curve.CurveData();

                _data.fTime = br.ReadSingle();
                _data.fDataX = br.ReadSingle();
                _data.fDataY = br.ReadSingle();

                _curve.curveDatas.Add(_data);
            }
            curves.Add(_curve);
        }


    }
    #endregion

    #region Save 存储

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(isAuto);
        bw.Write(fTimeStep);

        bw.Write(iRecordState);

        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fCenterX);
        bw.Write(fCenterY);

        // BinaryWriter writes a string with a length prefix and throws on null, so strX, strY,
        // strShowWhere and each curve's strings must be set before saving.
        bw.Write(strX);
        bw.Write(strY);
        bw.Write(fScaleX);
        bw.Write(fScaleY);
        bw.Write(fScalePixelX);
        bw.Write(fScalePixelY);
        bw.Write(colBG.r);
        bw.Write(colBG.g);
        bw.Write(colBG.b);
        bw.Write(colBG.a);
        bw.Write(colFront.r);
        bw.Write(colFront.g);
        bw.Write(colFront.b);
        bw.Write(colFront.a);
        bw.Write(isShowGrid);
        bw.Write(isShowSubGrid);
        bw.Write(strShowWhere);
        bw.Write(anchoredPosition.x);
        bw.Write(anchoredPosition.y);

        // Each count is written before its items so that SubLoad knows how many records to read.
        bw.Write(curves.Count);
        for (int i = 0; i < curves.Count; i++)
        {
            bw.Write(curves[i].strShowName);
            bw.Write(curves[i].strDataSourceType);
            bw.Write(curves[i].strNameX);
            bw.Write(curves[i].strNameY);
            bw.Write(curves[i].strDrawType);
            // The curve color is split into four floats here and rebuilt from four reads in
            // SubLoad.
            bw.Write(curves[i].colFront.r);
            bw.Write(curves[i].colFront.g);
            bw.Write(curves[i].colFront.b);
            bw.Write(curves[i].colFront.a);
            bw.Write(curves[i].isShow);

            bw.Write(curves[i].curveDatas.Count);
            for (int j = 0; j < curves[i].curveDatas.Count; j++)
            {
                bw.Write(curves[i].curveDatas[j].fTime);
                bw.Write(curves[i].curveDatas[j].fDataX);
                bw.Write(curves[i].curveDatas[j].fDataY);
            }
        }
    }
    #endregion

    #endregion SaveLoad 存储与加载



    #region 复制

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        // The from argument must be a LabObjectCurve; any other type makes _from null, and the
        // first field access then throws.
        LabObjectCurve _from = from as LabObjectCurve;
        isAuto = _from.isAuto;
        fTimeStep = _from.fTimeStep;
        iRecordState = _from.iRecordState;
        fWidth = _from.fWidth;
        fHeight = _from.fHeight;
        fCenterX = _from.fCenterX;
        fCenterY = _from.fCenterY;
        strX = _from.strX;
        strY = _from.strY;
        fScaleX = _from.fScaleX;
        fScaleY = _from.fScaleY;
        fScalePixelX = _from.fScalePixelX;
        fScalePixelY = _from.fScalePixelY;
        colBG = new Color(_from.colBG.r, _from.colBG.g, _from.colBG.b, _from.colBG.a);
        colFront = new Color(_from.colFront.r, _from.colFront.g, _from.colFront.b, _from.colFront.a);
        isShowGrid = _from.isShowGrid;
        isShowSubGrid = _from.isShowSubGrid;
        strShowWhere = _from.strShowWhere;
        anchoredPosition = new Vector2(_from.anchoredPosition.x, _from.anchoredPosition.y);

        // Existing curves are dropped and rebuilt from the source. The strings are shared because
        // they are immutable, but every Curve and CurveData is a new object.
        curves.Clear();
        int iCurveCount = _from.curves.Count;

        for (int i = 0; i < iCurveCount; i++)
        {
            Curve _curve = new Curve();

            _curve.strShowName = _from.curves[i].strShowName;
            _curve.strDataSourceType = _from.curves[i].strDataSourceType;
            _curve.strNameX = _from.curves[i].strNameX;
            _curve.strNameY = _from.curves[i].strNameY;
            _curve.strDrawType = _from.curves[i].strDrawType;
            _curve.colFront = new Color(_from.curves[i].colFront.r, _from.curves[i].colFront.g, _from.curves[i].colFront.b, _from.curves[i].colFront.a);
            _curve.isShow = _from.curves[i].isShow;

            _curve.curveDatas.Clear();

            for (int j = 0; j < _from.curves[i].curveDatas.Count; j++)
            {
                Curve.CurveData _data = new Curve.CurveData();

                // Fields are copied by name here, so their order does not matter, unlike in
                // SubLoad and SubSave.
                _data.fDataX = _from.curves[i].curveDatas[j].fDataX;
                _data.fDataY = _from.curves[i].curveDatas[j].fDataY;
                _data.fTime = _from.curves[i].curveDatas[j].fTime;

                _curve.curveDatas.Add(_data);
            }
            curves.Add(_curve);

        }
    }
    #endregion
}
