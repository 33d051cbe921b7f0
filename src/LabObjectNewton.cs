/*
 * Holds one simulated object's starting physical state and its display settings (material, track,
 * flash, attached vectors and text notes), writes them to and reads them from a binary stream,
 * deep-copies them from another instance, and hit-tests a world point against the object's shape.
 * InitNewtonObject seeds the start position from a scene object. After that, the start fields
 * ending in 0 are what SubSave writes, SubLoad reads back and SubCopy duplicates. SubSave and
 * SubLoad share one fixed field order that both must keep in step, and the nested VectorNewton and
 * TextNote classes follow the same Save, Load and Copy pattern for their own fields. IsInArea
 * chooses a box, triangle-prism or sphere test from iNewtonType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class LabObjectNewton : LabObject
{
    /// <summary>
    /// In IsInArea, types 110, 120, 301 and 302 take their box half-extents from this object's
    /// localScale, so it must be set (InitNewtonObject does this) before those tests run.
    /// </summary>
    public GameObject gmeBody;
    public Rigidbody rigidbody;
    public _MovingObject script_MovingObject;

    /// <summary>
    /// Chooses the shape test in IsInArea; SubSave does not write it, so it is not part of the
    /// stream format.
    /// </summary>
    public int iNewtonType;
    public string strSubType;

    public double dMass;
    public double dMass0;//起始质量
    public double dOthersMass;
    public double dTiJi;

    public double dE;
    public double dE0;

    public double dTXXS;
    public double dTXXS0;//起始体现形式
    public double dJFC;
    public double dJFC0;//起始静摩擦系数
    public double dDFC;
    public double dDFC0;//起始动摩擦系数
    /// <summary>
    /// Neither SubSave nor SubCopy carries this value, so it is not kept across a save or a copy.
    /// </summary>
    public float dFC_Adjust;//摩擦力调节（人为调整使摩擦力增大）

    public bool isEnableCollision;//是否开启碰撞
    public bool isModifyCollision;//是否开启碰撞后的直线效果
    public bool isEnableTranslation_X;//是否开启沿x方向的移动
    public bool isEnableTranslation_Y;//是否开启沿y方向的移动
    public bool isEnableTranslation_Z;//是否开启沿z方向的移动
    public bool isEnableRotate_X;//是否开启沿x方向的转动
    public bool isEnableRotate_Y;//是否开启沿y方向的转动
    public bool isEnableRotate_Z;//是否开启沿z方向的转动

    /// <summary>
    /// For type 130, IsInArea reads dLength as the triangle's base and dWidth as its depth, both in
    /// physical units, and writes dHeight there.
    /// </summary>
    public double dLength;//长
    public double dWidth;//宽
    public double dHeight;//高
    public double dLength0;//长
    public double dWidth0;//宽
    public double dHeight0;//高
    public double dLeftDeg0;
    public double dRightDeg0;
    /// <summary>
    /// Base angles in degrees for the type 130 triangle: dLeftDeg sits at the left end of the base
    /// and dRightDeg at the right end. Near 0 or 180 degrees the sine is zero and the apex
    /// computation in IsInArea yields non-finite values.
    /// </summary>
    public double dLeftDeg;
    public double dRightDeg;
    /// <summary>
    /// Radius in physical units; IsInArea divides it by NewtonCommon.dScale to compare it against
    /// local distances for type 100.
    /// </summary>
    public double dR;//半径
    public double dR0;//半径

    public double x;//实际位置
    public double x0;//起始实际位置
    public double x_pause;//暂停位置
    public double x_old;//暂停时步长的位置
    public double y;//实际位置
    public double y0;//起始实际位置
    public double y_pause;//暂停位置
    public double y_old;//暂停时步的位置
    public double z;//实际位置
    public double z0;//起始实际位置
    public double z_pause;//暂停位置
    public double z_old;//暂停时位置
    public double pR0;//半径
    public double pFYJ0;
    public double pFWJ0;
    public double pR;//半径
    public double pFYJ;
    public double pFWJ;
    public double rx;//实际转动位置
    public double rx0;//起始转动位置
    public double rx_pause;//暂停转动位置
    public double rx_old;//暂停时步的转动位置
    public double ry;//实际转动位置
    public double ry0;//起始转动位置
    public double ry_pause;//暂停转动位置
    public double ry_old;//暂停时步的转动位置
    public double rz;//实际转动位置
    public double rz0;//起始转动位置
    public double rz_pause;//暂停转动位置
    public double rz_old;//暂停时步的转动位置

    public string strWeiYiType;
    
    public double vx;//实际速度
    public double vx0;//起始速度

    public double vx_pause;//暂停速度
    public double vx_old;//暂停时步的速度
    public double vx_old_mc;//暂停时步长的速度
    public double vy;//实际速度
    public double vy0;//起始速度

    public double vy_pause;//暂停速度
    public double vy_old;//暂停时步的速度
    public double vy_old_mc;//暂停时步的速度

    public double vz;//实际速度
    public double vz0;//起始速度

    public double vz_pause;//暂停速度
    public double vz_old;//暂停时步的速度
    public double vz_old_mc;//暂停时步的速度

    public double vR0;
    public double vFYJ0;
    public double vFWJ0;
    public double vR;
    public double vFYJ;
    public double vFWJ;

    public double wx;//实际速度
    public double wx0;//起始速度

    public double wx_pause;//暂停速度
    public double wx_old;//暂停时步的速度
    public double wy;//实际速度
    public double wy0;//起始速度

    public double wy_pause;//暂停速度
    public double wy_old;//暂停时步的速度
    public double wz;//实际速度
    public double wz0;//起始速度

    public double wz_pause;//暂停速度
    public double wz_old;//暂停时步的速度

    public string strSuDuType;

    public double fx;//沿x方向的力
    public double fy;//沿y方向的力
    public double fz;//沿z方向的力

    public double ax;
    public double ay;
    public double az;
    public double aR;
    public double aFYJ;
    public double aFWJ;

    public double mvx;//沿x方向的动量
    public double mvy;//沿y方向的动量
    public double mvz;//沿z方向的动量

    public double mvx0;//沿x方向的动量初始
    public double mvy0;//沿y方向的动量初始
    public double mvz0;//沿z方向的动量初始

    public double mvR;
    public double mvFYJ;
    public double mvFWJ;

    public double mvR0;
    public double mvFYJ0;
    public double mvFWJ0;

    public double dEk;//动能
    public double dEk0;//起始动能

    public double dEp;//势能
    public double dEp0;//起始势能

    public Color colObject;//设置物体颜色
    public float fMetallic;
    public float fSmoothness;
    public string strAlbedo;
    public string strNormalMap;
    public string strHeightMap;
    public float fHeightMapLevel;
    public Color colEmission;
    public float fEmissionLevel;

    public bool isShowTrack;
    public string strTrackType;
    public float fTrackWidth;
    public float fTrackTime;
    public Color colTrack;

    /// <summary>
    /// Searched by strType through GetVectorNewtonByType; SubSave writes its count and then each
    /// entry, and SubLoad and SubCopy rebuild it from new instances.
    /// </summary>
    public List<VectorNewton> vectorNewtons = new List<VectorNewton>();
    public TextNote textNoteShow = new TextNote();

    public bool isFlashEnable;
    public double dFlashStepTime;
    public double dRunFlashStepTime;
    public float fFlashAlpha;
    public float fFlashStayTime;
    public bool isShowFlashDot;
    /// <summary>
    /// Handled like vectorNewtons, but searched through GetVectorNewtonFlashByType and stored after
    /// textNoteShow in the stream.
    /// </summary>
    public List<VectorNewton> vectorNewtonsFlash = new List<VectorNewton>();
    public TextNote textNoteFlash = new TextNote();

    /// <summary>
    /// Converts the scene position to physical units by multiplying by NewtonCommon.dScale; with
    /// dScale 10, a position of (1.5, 0, 2) gives x0 = 15, y0 = 0, z0 = 20. Start rotations and
    /// linear and angular velocities are reset to zero whatever the object's current rotation, and
    /// running fields such as x and vx are left unchanged.
    /// </summary>
    public virtual void InitNewtonObject(GameObject gme)
    {
        gmeBody = gme;
        x0 = gme.transform.position.x * NewtonCommon.dScale;
        y0 = gme.transform.position.y * NewtonCommon.dScale;
        z0 = gme.transform.position.z * NewtonCommon.dScale;
        rx0 = 0;
        ry0 = 0;
        rz0 = 0;
        vx0 = 0;
        vy0 = 0;
        vz0 = 0;
        wx0 = 0;
        wy0 = 0;
        wz0 = 0;
    }
    /// <summary>
    /// Linear search that returns the first entry whose strType matches exactly (ordinal,
    /// case-sensitive), so later duplicates are never found; returns null when nothing matches,
    /// which callers must check.
    /// </summary>
    public VectorNewton GetVectorNewtonByType(string strType)
    {
        foreach(VectorNewton vectorNewton in vectorNewtons)
        {
            if(vectorNewton.strType == strType)
            {
                return vectorNewton;
            }
        }
        return null;
    }
    /// <summary>
    /// Same first-match, null-on-miss search, but over vectorNewtonsFlash.
    /// </summary>
    public VectorNewton GetVectorNewtonFlashByType(string strType)
    {
        foreach (VectorNewton vectorNewton in vectorNewtonsFlash)
        {
            if (vectorNewton.strType == strType)
            {
                return vectorNewton;
            }
        }
        return null;
    }
    /// <summary>
    /// The write order here is the stream format: SubLoad reads the very same sequence, so a field
    /// added, removed or moved must change both methods at the same position.
    /// BinaryWriter.Write(string) throws on null, so every string field written here, including
    /// strLink1 and strLink2, must be non-null.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        int i;

        bw.Write(strSubType);

        bw.Write(dMass0);
        bw.Write(dE0);
        bw.Write(dTXXS0);
        bw.Write(dJFC0);
        bw.Write(dDFC0);

        bw.Write(isEnableCollision);
        // Always written, although SubLoad reads it only when the stream's version is at least
        // 3.04.
        bw.Write(isModifyCollision);
        bw.Write(isEnableTranslation_X);
        bw.Write(isEnableTranslation_Y);
        bw.Write(isEnableTranslation_Z);
        bw.Write(isEnableRotate_X);
        bw.Write(isEnableRotate_Y);
        bw.Write(isEnableRotate_Z);

        bw.Write(dLength0);
        bw.Write(dWidth0);
        bw.Write(dHeight0);
        bw.Write(dLeftDeg0);
        bw.Write(dRightDeg0);
        bw.Write(dR0);

        bw.Write(x0);
        bw.Write(y0);
        bw.Write(z0);
        bw.Write(pR0);
        bw.Write(pFYJ0);
        bw.Write(pFWJ0);

        bw.Write(rx0);
        bw.Write(ry0);
        bw.Write(rz0);

        bw.Write(strWeiYiType);

        bw.Write(vx0);
        bw.Write(vy0);
        bw.Write(vz0);
        bw.Write(vR0);
        bw.Write(vFYJ0);
        bw.Write(vFWJ0);

        bw.Write(wx0);
        bw.Write(wy0);
        bw.Write(wz0);

        bw.Write(strSuDuType);

        Lab3D.SaveColor(bw, colObject);
        bw.Write(fMetallic);
        bw.Write(fSmoothness);
        bw.Write(strAlbedo);
        bw.Write(strNormalMap);
        bw.Write(strHeightMap);
        bw.Write(fHeightMapLevel);
        Lab3D.SaveColor(bw, colEmission);
        bw.Write(fEmissionLevel);

        bw.Write(isShowTrack);
        bw.Write(strTrackType);
        bw.Write(fTrackWidth);
        bw.Write(fTrackTime);
        Lab3D.SaveColor(bw, colTrack);

        bw.Write(isFlashEnable);

        bw.Write(dFlashStepTime);
        bw.Write(dRunFlashStepTime);
        bw.Write(fFlashAlpha);
        bw.Write(fFlashStayTime);

        bw.Write(isShowFlashDot);

        // Each list is stored as an Int32 count followed by that many entries, which tells SubLoad
        // how many to read.
        bw.Write(vectorNewtons.Count);
        for (i = 0; i < vectorNewtons.Count; i++)
        {
            vectorNewtons[i].Save(bw);
        }
        textNoteShow.Save(bw);

        bw.Write(vectorNewtonsFlash.Count);
        for (i = 0;i < vectorNewtonsFlash.Count; i++)
        {
            vectorNewtonsFlash[i].Save(bw);
        }
        textNoteFlash.Save(bw);

        // The four data lists follow in the order dNewtonDatas0, dNewtonVector0, dNewtonDatas,
        // dNewtonVector, with doubles written directly and vectors through Lab3D.SaveVector3.
        bw.Write(dNewtonDatas0.Count);
        for (i = 0; i < dNewtonDatas0.Count; i++)
        {
            bw.Write(dNewtonDatas0[i]);
        }

        bw.Write(dNewtonVector0.Count);
        for (i = 0; i < dNewtonVector0.Count; i++)
        {
            Lab3D.SaveVector3(bw, dNewtonVector0[i]);
        }

        bw.Write(dNewtonDatas.Count);
        for (i = 0; i < dNewtonDatas.Count; i++)
        {
            bw.Write(dNewtonDatas[i]);
        }

        bw.Write(dNewtonVector.Count);
        for (i = 0; i < dNewtonVector.Count; i++)
        {
            Lab3D.SaveVector3(bw, dNewtonVector[i]);
        }

        bw.Write(strLink1);
        bw.Write(strLink2);
    }
    /// <summary>
    /// Reads fields in exactly the order SubSave writes them; a single mismatch shifts every later
    /// read and corrupts or breaks the rest of the load.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        int i;
        int iDatasCount;
        Vector3 vct;
        VectorNewton vectorNewton;

        strSubType = br.ReadString();
        dMass0 = br.ReadDouble();
        dE0 = br.ReadDouble();
        dTXXS0 = br.ReadDouble();
        dJFC0 = br.ReadDouble();
        dDFC0 = br.ReadDouble();

        isEnableCollision = br.ReadBoolean();
        // Parsing with the invariant culture keeps the '.' decimal separator working under any
        // system locale. Below 3.04 no byte is consumed here, and isModifyCollision keeps whatever
        // value it already had.
        if (float.Parse(Lab3D.strNowFileVersion, System.Globalization.CultureInfo.InvariantCulture) >= 3.04f)
        {
            isModifyCollision = br.ReadBoolean();
        }
        isEnableTranslation_X = br.ReadBoolean();
        isEnableTranslation_Y = br.ReadBoolean();

        isEnableTranslation_Z = br.ReadBoolean();
        isEnableRotate_X = br.ReadBoolean();
        isEnableRotate_Y = br.ReadBoolean();
        isEnableRotate_Z = br.ReadBoolean();

        dLength0 = br.ReadDouble();
        dWidth0 = br.ReadDouble();
        dHeight0 = br.ReadDouble();
        dLeftDeg0 = br.ReadDouble();
        dRightDeg0 = br.ReadDouble();
        dR0 = br.ReadDouble();

        x0 = br.ReadDouble();
        y0 = br.ReadDouble();
        z0 = br.ReadDouble();
        pR0 = br.ReadDouble();
        pFYJ0 = br.ReadDouble();
        pFWJ0 = br.ReadDouble();

        rx0 = br.ReadDouble();
        ry0 = br.ReadDouble();
        rz0 = br.ReadDouble();

        strWeiYiType = br.ReadString();

        vx0 = br.ReadDouble();
        vy0 = br.ReadDouble();
        vz0 = br.ReadDouble();
        vR0 = br.ReadDouble();
        vFYJ0 = br.ReadDouble();
        vFWJ0 = br.ReadDouble();

        wx0 = br.ReadDouble();
        wy0 = br.ReadDouble();
        wz0 = br.ReadDouble();

        strSuDuType = br.ReadString();

        Lab3D.LoadColor(br, out colObject);
        fMetallic = br.ReadSingle();
        fSmoothness = br.ReadSingle();
        strAlbedo = br.ReadString();
        strNormalMap = br.ReadString();
        strHeightMap = br.ReadString();
        fHeightMapLevel = br.ReadSingle();
        Lab3D.LoadColor(br, out colEmission);
        fEmissionLevel = br.ReadSingle();

        isShowTrack = br.ReadBoolean();
        strTrackType = br.ReadString();
        fTrackWidth = br.ReadSingle();
        fTrackTime = br.ReadSingle();
        Lab3D.LoadColor(br, out colTrack);

        isFlashEnable = br.ReadBoolean();

        dFlashStepTime = br.ReadDouble();
        dRunFlashStepTime = br.ReadDouble();
        fFlashAlpha = br.ReadSingle();
        fFlashStayTime = br.ReadSingle();

        isShowFlashDot = br.ReadBoolean();

        // Cleared first so a repeated load replaces the entries instead of adding to them; each
        // entry is a fresh VectorNewton filled by its own Load.
        vectorNewtons.Clear();
        iDatasCount = br.ReadInt32();
        for (i = 0; i < iDatasCount; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Load(br);
            vectorNewtons.Add(vectorNewton);
        }
        textNoteShow.Load(br);

        vectorNewtonsFlash.Clear();
        iDatasCount = br.ReadInt32();
        for (i = 0; i < iDatasCount; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Load(br);
            vectorNewtonsFlash.Add(vectorNewton);
        }
        textNoteFlash.Load(br);

        // These four lists are filled with Add as values are read, in the same order SubSave
        // writes them.
        iDatasCount = br.ReadInt32();
        for (i = 0; i < iDatasCount; i++)
        {
            dNewtonDatas0.Add(br.ReadDouble());
        }
        iDatasCount = br.ReadInt32();
        for (i = 0; i < iDatasCount; i++)
        {
            Lab3D.LoadVector3(br, out vct);
            dNewtonVector0.Add(vct);
        }
        iDatasCount = br.ReadInt32();
        for(i = 0;i< iDatasCount;i++)
        {
            dNewtonDatas.Add(br.ReadDouble());
        }
        iDatasCount = br.ReadInt32();
        for (i = 0; i < iDatasCount; i++)
        {
            Lab3D.LoadVector3(br, out vct);
            dNewtonVector.Add(vct);
        }
        strLink1 = br.ReadString();
        strLink2 = br.ReadString();
    }
    /// <summary>
    /// Copies the start state and settings from another instance. from must be a LabObjectNewton:
    /// otherwise the as cast yields null and the first field access throws a
    /// NullReferenceException. Nested vectors and text notes are copied field by field into this
    /// object's own instances rather than shared with the source.
    /// </summary>
    public override void SubCopy(LabObject from)
    {
        int i;
        LabObjectNewton labObj;
        VectorNewton vectorNewton;
        labObj = from as LabObjectNewton;

        strSubType = labObj.strSubType;
        dMass0 = labObj.dMass0;
        dE0 = labObj.dE0;
        dTXXS0 = labObj.dTXXS0;
        dJFC0 = labObj.dJFC0;
        dDFC0 = labObj.dDFC0;

        isEnableCollision = labObj.isEnableCollision;
        isModifyCollision = labObj.isModifyCollision;
        isEnableTranslation_X = labObj.isEnableTranslation_X;
        isEnableTranslation_Y = labObj.isEnableTranslation_Y;
        isEnableTranslation_Z = labObj.isEnableTranslation_Z;
        isEnableRotate_X = labObj.isEnableRotate_X;
        isEnableRotate_Y = labObj.isEnableRotate_Y;
        isEnableRotate_Z = labObj.isEnableRotate_Z;

        dLength0 = labObj.dLength0;
        dWidth0 = labObj.dWidth0;
        dHeight0 = labObj.dHeight0;
        dLeftDeg0 = labObj.dLeftDeg0;
        dRightDeg0 = labObj.dRightDeg0;
        dR0 = labObj.dR0;

        x0 = labObj.x0;
        y0 = labObj.y0;
        z0 = labObj.z0;
        pR0 = labObj.pR0;
        pFYJ0 = labObj.pFYJ0;
        pFWJ0 = labObj.pFWJ0;

        rx0 = labObj.rx0;
        ry0 = labObj.ry0;
        rz0 = labObj.rz0;

        strWeiYiType = labObj.strWeiYiType;

        vx0 = labObj.vx0;
        vy0 = labObj.vy0;
        vz0 = labObj.vz0;
        vR0 = labObj.vR0;
        vFYJ0 = labObj.vFYJ0;
        vFWJ0 = labObj.vFWJ0;

        wx0 = labObj.wx0;
        wy0 = labObj.wy0;
        wz0 = labObj.wz0;

        strSuDuType = labObj.strSuDuType;

        Lab3D.CopyColor(out colObject, labObj.colObject);
        fMetallic = labObj.fMetallic;
        fSmoothness = labObj.fSmoothness;
        strAlbedo = labObj.strAlbedo;
        strNormalMap = labObj.strNormalMap;
        strHeightMap = labObj.strHeightMap;
        fHeightMapLevel = labObj.fHeightMapLevel;
        Lab3D.CopyColor(out colEmission, labObj.colEmission);
        fEmissionLevel = labObj.fEmissionLevel;

        isShowTrack = labObj.isShowTrack;
        strTrackType = labObj.strTrackType;
        fTrackWidth = labObj.fTrackWidth;
        fTrackTime = labObj.fTrackTime;
        Lab3D.CopyColor(out colTrack, labObj.colTrack);

        isFlashEnable = labObj.isFlashEnable;

        dFlashStepTime = labObj.dFlashStepTime;
        dRunFlashStepTime = labObj.dRunFlashStepTime;
        fFlashAlpha = labObj.fFlashAlpha;
        fFlashStayTime = labObj.fFlashStayTime;

        isShowFlashDot = labObj.isShowFlashDot;

        // Because new VectorNewton objects are built, later edits to the copy do not change the
        // source's entries; the scene objects in gmeVectors are not carried over.
        vectorNewtons.Clear();
        for (i = 0; i < labObj.vectorNewtons.Count; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Copy(labObj.vectorNewtons[i]);
            vectorNewtons.Add(vectorNewton);
        }
        textNoteShow.Copy(labObj.textNoteShow);

        vectorNewtonsFlash.Clear();
        for (i = 0; i < labObj.vectorNewtonsFlash.Count; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Copy(labObj.vectorNewtonsFlash[i]);
            vectorNewtonsFlash.Add(vectorNewton);
        }
        textNoteFlash.Copy(labObj.textNoteFlash);

        // The elements are doubles and Vector3 structs, so adding them one by one gives
        // independent values rather than shared references.
        dNewtonDatas0.Clear();
        for (i = 0; i < labObj.dNewtonDatas0.Count; i++)
        {
            dNewtonDatas0.Add(labObj.dNewtonDatas0[i]);
        }
        dNewtonVector0.Clear();
        for (i = 0; i < labObj.dNewtonVector0.Count; i++)
        {
            dNewtonVector0.Add(labObj.dNewtonVector0[i]);
        }
        dNewtonDatas.Clear();
        for (i = 0; i < labObj.dNewtonDatas.Count; i++)
        {
            dNewtonDatas.Add(labObj.dNewtonDatas[i]);
        }
        dNewtonVector.Clear();
        for (i = 0; i < labObj.dNewtonVector.Count; i++)
        {
            dNewtonVector.Add(labObj.dNewtonVector[i]);
        }

        // Only the link names are copied; labObjLink1 and labObjLink2 are left as they are.
        strLink1 = labObj.strLink1;
        strLink2 = labObj.strLink2;
    }
    /// <summary>
    /// One vector setting attached to an object, identified by strType. Save, Load and Copy cover
    /// only strType, isVector, the first local position, dScale, color and isCanBeChangedByDrag;
    /// gmeVectors and scripts hold scene objects that none of these methods touch.
    /// </summary>
    public class VectorNewton
    {
        public List<GameObject> gmeVectors = new List<GameObject>();
        public List<_NewtonVector_S> scripts = new List<_NewtonVector_S>();
        public string strType;
        public bool isVector;
        /// <summary>
        /// Starts with one element because Save, Load and Copy all index element 0; emptying the
        /// list makes those calls throw ArgumentOutOfRangeException.
        /// </summary>
        public List<Vector3> localPositions = new List<Vector3> { Vector3.zero };
        public double dScale;
        public Color color;

        public bool isCanBeChangedByDrag;
        /// <summary>
        /// Writes six values; Load must read them back in the same order.
        /// </summary>
        public void Save(BinaryWriter bw)
        {
            bw.Write(strType);
            bw.Write(isVector);
            Lab3D.SaveVector3(bw, localPositions[0]);
            bw.Write(dScale);
            Lab3D.SaveColor(bw, color);
            bw.Write(isCanBeChangedByDrag);

        }
        /// <summary>
        /// Overwrites element 0 in place instead of adding, so the list length stays the same and
        /// any later positions are kept.
        /// </summary>
        public void Load(BinaryReader br)
        {
            Vector3 vct;

            strType = br.ReadString();
            isVector = br.ReadBoolean();
            Lab3D.LoadVector3(br, out vct);
            localPositions[0] = vct;
            dScale = br.ReadDouble();
            Lab3D.LoadColor(br, out color);
            isCanBeChangedByDrag = br.ReadBoolean();
        }
        /// <summary>
        /// Only element 0 of localPositions is taken from the source, so extra positions in either
        /// object stay as they were.
        /// </summary>
        public void Copy(VectorNewton from)
        {
            Vector3 vct;

            strType = from.strType;
            isVector = from.isVector;
            Lab3D.CopyVector3(out vct, from.localPositions[0]);
            localPositions[0] = vct;
            dScale = from.dScale;
            Lab3D.CopyColor(out color, from.color);

            isCanBeChangedByDrag = from.isCanBeChangedByDrag;
        }
    }
    /// <summary>
    /// Both strings start as empty so Save can write a note that was never edited without
    /// BinaryWriter rejecting a null.
    /// </summary>
    public class TextNote
    {
        public string strType = string.Empty;
        public string strText = string.Empty;
        public Vector3 relatePosition;
        public Vector3 deg3;
        public float fScale;
        public int iFontSize;
        public Color color;

        public bool isCanBeChangedByDrag;
        /// <summary>
        /// Load reads these eight values back in this exact order.
        /// </summary>
        public void Save(BinaryWriter bw)
        {
            bw.Write(strType);
            bw.Write(strText);
            Lab3D.SaveVector3(bw, relatePosition);
            Lab3D.SaveVector3(bw, deg3);
            bw.Write(fScale);
            bw.Write(iFontSize);
            Lab3D.SaveColor(bw, color);
            bw.Write(isCanBeChangedByDrag);
        }
        public void Load(BinaryReader br)
        {
            strType = br.ReadString();
            strText = br.ReadString();
            Lab3D.LoadVector3(br, out relatePosition);
            Lab3D.LoadVector3(br, out deg3);
            fScale = br.ReadSingle();
            iFontSize = br.ReadInt32();
            Lab3D.LoadColor(br, out color);
            isCanBeChangedByDrag = br.ReadBoolean();
        }
        /// <summary>
        /// Copies into this existing instance, so references that other code holds to it stay
        /// attached to the updated note.
        /// </summary>
        public void Copy(TextNote from)
        {
            strType = from.strType;
            strText = from.strText;
            Lab3D.CopyVector3(out relatePosition, from.relatePosition);
            Lab3D.CopyVector3(out deg3, from.deg3);
            fScale = from.fScale;
            iFontSize = from.iFontSize;
            Lab3D.CopyColor(out color, from.color);
            isCanBeChangedByDrag = from.isCanBeChangedByDrag;

        }
    }
    public Vector3 vctPositionForMouse;
    public Vector3 vctEularAnglesForMouse;
    /// <summary>
    /// Supplies the box half-extents for types 141 to 144 in IsInArea and must be set before those
    /// tests run.
    /// </summary>
    public GameObject gmeCubeForSelect;

    public List<double> dNewtonDatas0 = new List<double>();
    public List<Vector3> dNewtonVector0 = new List<Vector3>();
    public List<double> dNewtonDatas = new List<double>();
    public List<Vector3> dNewtonVector = new List<Vector3>();
    /// <summary>
    /// Only these names are saved and copied; the labObjLink1 and labObjLink2 references below are
    /// not.
    /// </summary>
    public string strLink1;
    public string strLink2;

    public LabObjectNewton labObjLink1;
    public LabObjectNewton labObjLink2;

    public LabObjectNewton labObjHuaLun1;
    public LabObjectNewton labObjHuaLun2;

    /// <summary>
    /// Converts the world point into gmeObj's local space and tests it against the shape chosen by
    /// iNewtonType; types not listed return false. Box tests accept a point when each local
    /// coordinate is within half the matching localScale, bounds included, so a localScale.x of 2
    /// accepts x from -1 to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInArea(Vector3 worldPosition)
    {
        Vector3 localPosition;
        float t, q, r, s, p, w;
        // These locals hide the y0 position field; the field is not changed here.
        float y0, y1, y2;
        localPosition = gmeObj.transform.InverseTransformPoint(worldPosition);

        switch (iNewtonType)
        {
            case 141:
            case 142:
            case 143:
            case 144:
                if (Mathf.Abs(localPosition.x) <= gmeCubeForSelect.transform.localScale.x * 0.5f
                    && (Mathf.Abs(localPosition.y) <= gmeCubeForSelect.transform.localScale.y * 0.5f)
                    && (Mathf.Abs(localPosition.z) <= gmeCubeForSelect.transform.localScale.z * 0.5f))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case 110:
            case 120:
            case 301:
            case 302:
                if (Mathf.Abs(localPosition.x) <= gmeBody.transform.localScale.x * 0.5f
                    && (Mathf.Abs(localPosition.y) <= gmeBody.transform.localScale.y * 0.5f)
                    && (Mathf.Abs(localPosition.z) <= gmeBody.transform.localScale.z * 0.5f))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case 130:
                // Triangular prism: depth is checked in physical units by scaling the local z by
                // NewtonCommon.dScale, so dWidth 4 accepts a scaled z between -2 and 2.
                if (Mathf.Abs(localPosition.z * (float)NewtonCommon.dScale) <= dWidth * 0.5)
                {
                    // The base runs from y0 = -q/2 to y1 = q/2 in local units; the apex is where
                    // the two sides, rising at the left and right base angles, meet.
                    q = (float)(dLength / NewtonCommon.dScale);

                    y0 = -q / 2;
                    y1 = q / 2;
                    r = (float)dLeftDeg * Mathf.Deg2Rad;
                    s = (float)dRightDeg * Mathf.Deg2Rad;
                    // y2 is the apex's horizontal position and p its height, from height = base /
                    // (cot left + cot right). With dScale 1, dLength 2 and both angles 45, this
                    // gives q = 2, y2 = 0 and p = 1.
                    y2 = (y0 * Mathf.Cos(s) / Mathf.Sin(s) + y1 * Mathf.Cos(r) / Mathf.Sin(r)) / (Mathf.Cos(r) / Mathf.Sin(r) + Mathf.Cos(s) / Mathf.Sin(s));
                    p = (y1 - y0) / (Mathf.Cos(r) / Mathf.Sin(r) + Mathf.Cos(s) / Mathf.Sin(s));

                    // Each call for this type overwrites the dHeight field with the derived height
                    // in physical units.
                    dHeight = Mathf.Abs(p) * NewtonCommon.dScale;

                    // The triangle is shifted so its centroid sits at the local origin; in the
                    // example t = 0 and w = 1/3, giving corners (-1, -1/3), (1, -1/3) and (0,
                    // 2/3).
                    t = (y0 + y1 + y2) / 3;
                    w = p / 3;

                    Vector2 vct2_1, vct2_2, vct2_3, vct2_4;
                    vct2_2 = new Vector2(y0 - t, -w);
                    vct2_3 = new Vector2(y1 - t, -w);
                    vct2_4 = new Vector2(y2 - t, p - w);
                    // The local x, y pair is tested against that triangle; local z was already
                    // handled by the depth check.
                    vct2_1 = new Vector2(localPosition.x, localPosition.y);

                    return Math3D.IsInTriangle2D(vct2_1, vct2_2, vct2_3, vct2_4);
                }
                else
                {
                    return false;
                }
            case 100:
                // A full 3D distance test that is strict, so points exactly on the surface count
                // as outside, unlike the inclusive box checks; with dR 5 and dScale 10 the local
                // radius is 0.5.
                if (localPosition.magnitude < dR / NewtonCommon.dScale)
                    return true;
                else
                    return false;
        }
        return false;
    }
}
