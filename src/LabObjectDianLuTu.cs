/*
 * Holds a circuit-diagram panel's settings together with its placed components (ElecObject) and
 * wires (WireObject), and saves, loads and deep-copies all of it by overriding SubSave, SubLoad
 * and SubCopy. SubSave writes the panel fields first, then each component with its nested
 * LabObject and count-prefixed data lists, then each wire. SubLoad must read exactly the same
 * fields in exactly the same order, and it clears and rebuilds both lists as it goes. In the
 * stream a wire refers to its components only by guid and terminal index, so those strings are the
 * lasting link between the two lists. SubCopy rebuilds both lists from new objects instead of
 * sharing the source's.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// 电路图相关
/// </summary>
public class LabObjectDianLuTu : LabObject
{
    //保存和读取必须数据
    //电路图面板数据
    public float fWidth, fHeight, fCenterX, fCenterY, fScalePixel;//电路图：窗口尺寸，中心点坐标，缩放比例（百分比除以100得到）
    /// <summary>
    /// SubSave always writes all four panel colours, but SubLoad and SubCopy take colObj and
    /// colWire only when the current file version is above 2.
    /// </summary>
    public Color colBG,colFront,colObj,colWire;
    public bool isShowGrid;//显示背景网格

    public Vector2 anchoredPosition;//在数据层的位置坐标
    /// <summary>
    /// Panel zoom factor that is saved and copied right after anchoredPosition; it is a separate
    /// value from fScalePixel.
    /// </summary>
    public float fScale;

    public bool isShowBtns;

    //非数据
    public int iMark_R, iMark_E, iMark_S, iMark_L, iMark_M, iMark_A, iMark_uA, iMark_G, iMark_V, iMark_OuMu, iMark_C, iMark_T, iMark_D;//大电阻，电阻，开关，灯泡，电机，安培表，微安表，灵敏电流表，伏特表，欧姆表，电容，变阻器，二极管

    //有需要保存数据的对象类
    public class ElecObject
    {
        /// <summary>
        /// Wires store this value in str_From_guid or str_To_guid to name the component. SubCopy
        /// keeps it unchanged, so the wires in a copied diagram still name the copied components.
        /// </summary>
        public string guid;
        public string strType;
        public string strMark;
        public string strImageName;
        /// <summary>
        /// Neither SubSave nor SubCopy touches this field; only strImageName is kept, so the sprite
        /// is null after a load or a copy.
        /// </summary>
        public Sprite sprImage;//图片
        public Vector2 position;//位置，左下角坐标
        public bool isReplaceH;//是否横向镜像，被选中后再点击会翻转180度
        public bool isCan45;//是否可以45度翻转
        public bool isCanReplaceH;//是否可以横向镜像翻转
        public int iRotate;//默认旋转状态值，相对录入时刻的旋转次数，逆时针为正
        public int iState;//连接状态

        //接线柱
        public int iJXZCount;//接线柱个数
        public Vector2[] vctJXZ;//接线柱中心和接线盘中心的间距
        public Vector2[] vctJXZ_Position;//接线柱中心坐标
        public bool[] vctJXZ_Enable;//接线柱是否可用

        //实物
        public LabObject labObj;//实物
        public bool islabObjDataFromReal;//是否从实物读取数据的
        /// <summary>
        /// Neither saved nor copied, so it is null after SubLoad and SubCopy.
        /// </summary>
        public LabObject labObjToReal;//和实物一个对象的引用，用于将实际数据与内部数据对比后同步到实物

        //数据储存器（所有对象（图形）都要求有这些数据存储器arrDates对应arrDatesToReal）
        public List<int> intDates = new List<int>();//对于图形来说都是设置（解析）计算用得到
        public List<float> floatDates = new List<float>();//初始为background内部宽高
        public List<string> strDates = new List<string>();
        public List<bool> boolDates = new List<bool>();//是否使用特殊连接点
        public List<Vector3> vector3Dates = new List<Vector3>();
        public List<Color> colorDates = new List<Color>();

        /// <summary>
        /// Runtime-only selection flag: it is neither saved nor copied, so it is false after a load
        /// or a copy.
        /// </summary>
        public bool isSelected;
    }
    public List<ElecObject> elecObjs = new List<ElecObject>();//电路图对象列表，用计数变量遍历

    /// <summary>
    /// Unlike ElecObject, this class leaves its lists uninitialised. SubLoad and SubCopy allocate
    /// every list, and any other code that creates a wire must do the same before SubSave reads
    /// each Count.
    /// </summary>
    public class WireObject
    {
        /// <summary>
        /// The endpoint references are neither saved nor copied. After SubLoad or SubCopy they stay
        /// null, and only the guid strings and JXZ indices tie the wire to entries of elecObjs.
        /// </summary>
        public ElecObject JXZ_From_ElecObj;//连接线的对象
        public ElecObject JXZ_To_ElecObj;
        public string str_From_guid;
        public string str_To_guid;
        public int JXZ_From_Index;//载进来的东西只存储了这2个序号
        public int JXZ_To_Index;
        /// <summary>
        /// Saved as a count followed by each point; for example, a wire with two bends writes 2 and
        /// then two Vector2 records.
        /// </summary>
        public List<Vector2> JieControlDots;//中间控制点坐标
        public Color col;
        public Color colReal;//显示未连接导线实物显示的颜色，如果是两端连接情况下跟col一样而已，非两端连接则应该置灰（不要去读他），保存是要保存的
        public bool isShowArrow;//显示箭头
        public List<int> intDates;
        public List<float> floatDates;
        public List<string> strDates;
        public List<bool> boolDates;
        public List<Vector3> vector3Dates;
        public List<Color> colorDates;

        public bool isSelected;
    };
    public List<WireObject> wireObjs = new List<WireObject>();//电路图连线列表，带自动计数变量

    //保存可视范围内全部对象
    public override void SubSave(BinaryWriter bw)
    {
        // The write order here is the file format: panel floats, colours, grid flag, position,
        // zoom, button flag, the thirteen iMark counters, then the components, then the wires.
        // SubLoad mirrors this field by field, so any write added or moved here needs the same
        // change there.
        int a, b, m;

        //电路图数据
        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fCenterX);
        bw.Write(fCenterY);
        bw.Write(fScalePixel);

        Lab3D.SaveColor(bw, colBG);
        Lab3D.SaveColor(bw, colFront);
        Lab3D.SaveColor(bw, colObj);
        Lab3D.SaveColor(bw, colWire);

        bw.Write(isShowGrid);

        Lab3D.SaveVector2(bw, anchoredPosition);//位置存档，非可视坐标
        bw.Write(fScale);//面板滚轮放大缩小功能

        bw.Write(isShowBtns);

        //非数据
        bw.Write(iMark_R); bw.Write(iMark_E); bw.Write(iMark_S); bw.Write(iMark_L); bw.Write(iMark_M); bw.Write(iMark_A); bw.Write(iMark_uA);
        bw.Write(iMark_G); bw.Write(iMark_V); bw.Write(iMark_OuMu); bw.Write(iMark_C); bw.Write(iMark_T); bw.Write(iMark_D);

        //电路图面板数据
        bw.Write(elecObjs.Count);
        for (a = 0; a < elecObjs.Count; a++)
        {
            bw.Write(elecObjs[a].guid);
            bw.Write(elecObjs[a].strType);
            bw.Write(elecObjs[a].strMark);
            bw.Write(elecObjs[a].strImageName);
            Lab3D.SaveVector2(bw, elecObjs[a].position);
            bw.Write(elecObjs[a].isReplaceH);
            bw.Write(elecObjs[a].isCan45);
            bw.Write(elecObjs[a].isCanReplaceH);
            bw.Write(elecObjs[a].iRotate);
            bw.Write(elecObjs[a].iState);
            bw.Write(elecObjs[a].iJXZCount);
            // Each terminal writes its offset, its position and its enable flag together. For
            // example, iJXZCount 2 writes offset0, pos0, flag0, offset1, pos1, flag1.
            for (b = 0; b < elecObjs[a].iJXZCount; b++)
            {
                Lab3D.SaveVector2(bw, elecObjs[a].vctJXZ[b]);
                Lab3D.SaveVector2(bw, elecObjs[a].vctJXZ_Position[b]);
                bw.Write(elecObjs[a].vctJXZ_Enable[b]);
            }
            Debug.Log(elecObjs[a].labObj);
            // The nested object's record sits between the terminals and islabObjDataFromReal, so
            // SubLoad must call the matching Load at exactly this point to stay aligned.
            elecObjs[a].labObj.Save(bw);//保存
            bw.Write(elecObjs[a].islabObjDataFromReal);
            //变长数组
            bw.Write(elecObjs[a].intDates.Count);
            for (b = 0; b < elecObjs[a].intDates.Count; b++)
            {
                bw.Write(elecObjs[a].intDates[b]);
            }
            bw.Write(elecObjs[a].floatDates.Count);
            for (b = 0; b < elecObjs[a].floatDates.Count; b++)
            {
                bw.Write(elecObjs[a].floatDates[b]);
            }
            bw.Write(elecObjs[a].strDates.Count);
            for (b = 0; b < elecObjs[a].strDates.Count; b++)
            {
                bw.Write(elecObjs[a].strDates[b]);
            }
            bw.Write(elecObjs[a].boolDates.Count);
            for (b = 0; b < elecObjs[a].boolDates.Count; b++)
            {
                bw.Write(elecObjs[a].boolDates[b]);
            }
            bw.Write(elecObjs[a].vector3Dates.Count);
            for (b = 0; b < elecObjs[a].vector3Dates.Count; b++)
            {
                Lab3D.SaveVector3(bw, elecObjs[a].vector3Dates[b]);
            }
            bw.Write(elecObjs[a].colorDates.Count);
            for (b = 0; b < elecObjs[a].colorDates.Count; b++)
            {
                Lab3D.SaveColor(bw, elecObjs[a].colorDates[b]);
            }
        }

        //电路图连线数据
        bw.Write(wireObjs.Count);
        for (m = 0; m < wireObjs.Count; m++)
        {
            bw.Write(wireObjs[m].str_From_guid);
            bw.Write(wireObjs[m].str_To_guid);
            bw.Write(wireObjs[m].JXZ_From_Index);
            bw.Write(wireObjs[m].JXZ_To_Index);
            bw.Write(wireObjs[m].JieControlDots.Count);
            for (a = 0; a < wireObjs[m].JieControlDots.Count; a++) { Lab3D.SaveVector2(bw, wireObjs[m].JieControlDots[a]); }
            Lab3D.SaveColor(bw, wireObjs[m].col);//原始导线颜色
            Lab3D.SaveColor(bw, wireObjs[m].colReal);//实物导线颜色
            bw.Write(wireObjs[m].isShowArrow);//箭头
            // These lists are read through Count, so a wire whose lists were never allocated
            // throws NullReferenceException here.
            bw.Write(wireObjs[m].intDates.Count);
            for (a = 0; a < wireObjs[m].intDates.Count; a++)
            {
                bw.Write(wireObjs[m].intDates[a]);
            }
            bw.Write(wireObjs[m].floatDates.Count);
            for (a = 0; a < wireObjs[m].floatDates.Count; a++)
            {
                bw.Write(wireObjs[m].floatDates[a]);
            }
            bw.Write(wireObjs[m].strDates.Count);
            for (a = 0; a < wireObjs[m].strDates.Count; a++)
            {
                bw.Write(wireObjs[m].strDates[a]);
            }
            bw.Write(wireObjs[m].boolDates.Count);
            for (a = 0; a < wireObjs[m].boolDates.Count; a++)
            {
                bw.Write(wireObjs[m].boolDates[a]);
            }
            bw.Write(wireObjs[m].vector3Dates.Count);
            for (a = 0; a < wireObjs[m].vector3Dates.Count; a++)
            {
                Lab3D.SaveVector3(bw, wireObjs[m].vector3Dates[a]);
            }
            bw.Write(wireObjs[m].colorDates.Count);
            for (a = 0; a < wireObjs[m].colorDates.Count; a++)
            {
                Lab3D.SaveColor(bw, wireObjs[m].colorDates[a]);
            }
        }
    }

    //读取,读取数据
    public override void SubLoad(BinaryReader br)
    {
        // Rebuilds the state from the stream in the order SubSave wrote it. Both lists are cleared
        // first, so a load replaces the current contents rather than merging with them. A stream
        // that ends early makes BinaryReader throw EndOfStreamException.
        int a, e, g, h, m, n;
        Vector2 v2;
        Vector3 v3;
        Color col;
        ElecObject elecObj;
        WireObject wireObj;

        //电路图数据
        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fCenterX = br.ReadSingle();
        fCenterY = br.ReadSingle();
        fScalePixel = br.ReadSingle();

        Lab3D.LoadColor(br, out colBG);
        Lab3D.LoadColor(br, out colFront);
        // When the version parsed from Lab3D.strNowFileVersion is above 2, the two colours are
        // read; otherwise nothing is consumed for them and colObj and colWire keep the values they
        // already held.
        if (int.Parse(Lab3D.strNowFileVersion) > 2)
        {
            Lab3D.LoadColor(br, out colObj);
            Lab3D.LoadColor(br, out colWire);
        }

        isShowGrid = br.ReadBoolean();

        Lab3D.LoadVector2(br, out anchoredPosition);
        fScale = br.ReadSingle();

        isShowBtns = br.ReadBoolean();

        //非数据
        iMark_R = br.ReadInt32(); iMark_E = br.ReadInt32(); iMark_S = br.ReadInt32(); iMark_L = br.ReadInt32(); iMark_M = br.ReadInt32(); iMark_A = br.ReadInt32(); iMark_uA = br.ReadInt32();
        iMark_G = br.ReadInt32(); iMark_V = br.ReadInt32(); iMark_OuMu = br.ReadInt32(); iMark_C = br.ReadInt32(); iMark_T = br.ReadInt32(); iMark_D = br.ReadInt32();


        // Clearing before reading stops earlier components from surviving the load.
        elecObjs.Clear();
        g = br.ReadInt32();
        for (h = 0; h < g; h++)
        {
            // A new ElecObject is made on each pass, so its data lists start empty and Add fills
            // them from scratch.
            elecObj = new ElecObject();
            elecObj.guid = br.ReadString();
            elecObj.strType = br.ReadString();
            elecObj.strMark = br.ReadString();
            elecObj.strImageName = br.ReadString();

            Lab3D.LoadVector2(br, out v2);
            elecObj.position = v2;

            elecObj.isReplaceH = br.ReadBoolean();
            elecObj.isCan45 = br.ReadBoolean();
            elecObj.isCanReplaceH = br.ReadBoolean();

            elecObj.iRotate = br.ReadInt32();
            elecObj.iState = br.ReadInt32();

            elecObj.iJXZCount = br.ReadInt32();
            // e serves as a scratch count, first for the terminal arrays and then for each list
            // length below.
            e = elecObj.iJXZCount;
            // The arrays are sized from the stored count, so their length always equals iJXZCount.
            elecObj.vctJXZ = new Vector2[e];
            elecObj.vctJXZ_Position = new Vector2[e];
            elecObj.vctJXZ_Enable = new bool[e];
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadVector2(br, out v2);
                elecObj.vctJXZ[a] = v2;
                Lab3D.LoadVector2(br, out v2);
                elecObj.vctJXZ_Position[a] = v2;
                elecObj.vctJXZ_Enable[a] = br.ReadBoolean();
            }

            // labObj is always null on a new ElecObject, so this always creates a new LabObject
            // before reading its embedded record.
            if (elecObj.labObj == null) elecObj.labObj = new LabObject();
            elecObj.labObj.Load(br);
            elecObj.islabObjDataFromReal = br.ReadBoolean();

            //变长数组
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                elecObj.intDates.Add(br.ReadInt32());
            }
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                elecObj.floatDates.Add(br.ReadSingle());
            }
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                elecObj.strDates.Add(br.ReadString());
            }
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                elecObj.boolDates.Add(br.ReadBoolean());
            }
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadVector3(br, out v3);
                elecObj.vector3Dates.Add(v3);
            }
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadColor(br, out col);
                elecObj.colorDates.Add(col);
            }

            elecObjs.Add(elecObj);
        }


        //电路图连线数据
        wireObjs.Clear();
        // Wire records follow the components; the wire count is read first and the list was
        // cleared just above.
        m = br.ReadInt32();
        for (n = 0; n < m; n++)
        {
            wireObj = new WireObject();
            wireObj.str_From_guid = br.ReadString();
            wireObj.str_To_guid = br.ReadString();
            wireObj.JXZ_From_Index = br.ReadInt32();
            wireObj.JXZ_To_Index = br.ReadInt32();
            // Every wire list is allocated here because WireObject does not initialise its lists
            // itself.
            wireObj.JieControlDots = new List<Vector2>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadVector2(br, out v2);
                wireObj.JieControlDots.Add(v2);
            }
            // The out parameters write straight into the wire's two colour fields.
            Lab3D.LoadColor(br, out wireObj.col);
            Lab3D.LoadColor(br, out wireObj.colReal);
            wireObj.isShowArrow = br.ReadBoolean();
            wireObj.intDates = new List<int>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                wireObj.intDates.Add(br.ReadInt32());
            }
            wireObj.floatDates = new List<float>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                wireObj.floatDates.Add(br.ReadSingle());
            }
            wireObj.strDates = new List<string>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                wireObj.strDates.Add(br.ReadString());
            }
            wireObj.boolDates = new List<bool>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                wireObj.boolDates.Add(br.ReadBoolean());
            }
            wireObj.vector3Dates = new List<Vector3>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadVector3(br, out v3);
                wireObj.vector3Dates.Add(v3);
            }
            wireObj.colorDates = new List<Color>();
            e = br.ReadInt32();
            for (a = 0; a < e; a++)
            {
                Lab3D.LoadColor(br, out col);
                wireObj.colorDates.Add(col);
            }
            // JXZ_From_ElecObj and JXZ_To_ElecObj stay null; the wire is linked to components only
            // through the guid strings read above.
            wireObjs.Add(wireObj);
        }

    }


    //拷贝
    public override void SubCopy(LabObject from)
    {
        // The argument is cast with as, so it must be a LabObjectDianLuTu; any other type gives
        // null and the first access to dian throws NullReferenceException.
        LabObjectDianLuTu dian = from as LabObjectDianLuTu;
        int a, b, e, m;
        //本次操作中，不要直接将from拷贝给某个对象了，对象的内存必须分配好，需要new，对象是保留而不会立刻释放的


        isShowGrid = dian.isShowGrid;
        fWidth = dian.fWidth;
        fHeight = dian.fHeight;
        fCenterX = dian.fCenterX;
        fCenterY = dian.fCenterY;
        fScalePixel = dian.fScalePixel;
        Lab3D.CopyColor(out colBG, dian.colBG);
        Lab3D.CopyColor(out colFront, dian.colFront);
        // colObj and colWire are copied only when the current file version is above 2; otherwise
        // this object keeps its own two colours.
        if (int.Parse(Lab3D.strNowFileVersion) > 2)
        {
            Lab3D.CopyColor(out colObj, dian.colObj);
            Lab3D.CopyColor(out colWire, dian.colWire);
        }

        Lab3D.CopyVector2(out anchoredPosition, dian.anchoredPosition);//位置存档，非可视坐标
        fScale = dian.fScale;//面板滚轮放大缩小功能

        isShowBtns = dian.isShowBtns;

        //序列号
        iMark_V = dian.iMark_V; iMark_D = dian.iMark_D; iMark_R = dian.iMark_R; iMark_G = dian.iMark_G; iMark_L = dian.iMark_L; iMark_M = dian.iMark_M; iMark_C = dian.iMark_C;
        iMark_A = dian.iMark_A; iMark_S = dian.iMark_S; iMark_E = dian.iMark_E; iMark_T = dian.iMark_T; iMark_OuMu = dian.iMark_OuMu; iMark_uA = dian.iMark_uA;

        // Each component is rebuilt as a new ElecObject, so later edits to the copy never reach
        // the source's objects. Vector2, Vector3 and Color are structs and strings are immutable,
        // so copying element by element is enough.
        elecObjs.Clear();
        for (a = 0; a < dian.elecObjs.Count; a++)
        {
            ElecObject elecObj = new ElecObject();

            // The guid is kept, so the copied wires' guid strings still name the copied
            // components.
            elecObj.guid = dian.elecObjs[a].guid;
            elecObj.strType = dian.elecObjs[a].strType;
            elecObj.strMark = dian.elecObjs[a].strMark;
            elecObj.strImageName = dian.elecObjs[a].strImageName;
            elecObj.position = dian.elecObjs[a].position;
            elecObj.isReplaceH = dian.elecObjs[a].isReplaceH;
            elecObj.isCan45 = dian.elecObjs[a].isCan45;
            elecObj.isCanReplaceH = dian.elecObjs[a].isCanReplaceH;
            elecObj.iRotate = dian.elecObjs[a].iRotate;
            elecObj.iState = dian.elecObjs[a].iState;
            elecObj.iJXZCount = dian.elecObjs[a].iJXZCount;
            // New arrays sized to iJXZCount keep the copy from sharing the source's terminal
            // arrays.
            elecObj.vctJXZ = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Position = new Vector2[elecObj.iJXZCount];
            elecObj.vctJXZ_Enable = new bool[elecObj.iJXZCount];
            for (b = 0; b < dian.elecObjs[a].iJXZCount; b++) { Lab3D.CopyVector2(out elecObj.vctJXZ[b], dian.elecObjs[a].vctJXZ[b]); }
            for (b = 0; b < dian.elecObjs[a].iJXZCount; b++) { Lab3D.CopyVector2(out elecObj.vctJXZ_Position[b], dian.elecObjs[a].vctJXZ_Position[b]); }
            for (b = 0; b < dian.elecObjs[a].iJXZCount; b++) { elecObj.vctJXZ_Enable[b] = dian.elecObjs[a].vctJXZ_Enable[b]; }
            // labObj is always null on the new ElecObject, so a new LabObject is created and
            // filled by its own Copy from the source's nested object.
            if (elecObj.labObj == null) elecObj.labObj = new LabObject();
            elecObj.labObj.Copy(dian.elecObjs[a].labObj);
            elecObj.islabObjDataFromReal = dian.elecObjs[a].islabObjDataFromReal;
            //变长数组
            e = dian.elecObjs[a].intDates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.intDates.Add(dian.elecObjs[a].intDates[b]);
            }
            e = dian.elecObjs[a].floatDates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.floatDates.Add(dian.elecObjs[a].floatDates[b]);
            }
            e = dian.elecObjs[a].strDates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.strDates.Add(dian.elecObjs[a].strDates[b]);
            }
            e = dian.elecObjs[a].boolDates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.boolDates.Add(dian.elecObjs[a].boolDates[b]);
            }
            e = dian.elecObjs[a].vector3Dates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.vector3Dates.Add(dian.elecObjs[a].vector3Dates[b]);
            }
            e = dian.elecObjs[a].colorDates.Count;
            for (b = 0; b < e; b++)
            {
                elecObj.colorDates.Add(dian.elecObjs[a].colorDates[b]);
            }

            elecObjs.Add(elecObj);
        }


        //电路图连线数据
        wireObjs.Clear();
        // Wires are copied after the components; as in SubLoad, the endpoint references and
        // isSelected are not carried over.
        m = dian.wireObjs.Count;
        for (a = 0; a < m; a++)
        {
            WireObject wireObj = new WireObject();
            wireObj.str_From_guid = dian.wireObjs[a].str_From_guid;
            wireObj.str_To_guid = dian.wireObjs[a].str_To_guid;
            wireObj.JXZ_From_Index = dian.wireObjs[a].JXZ_From_Index;
            wireObj.JXZ_To_Index = dian.wireObjs[a].JXZ_To_Index;
            // Every wire list is allocated before filling because WireObject does not initialise
            // its lists itself.
            wireObj.JieControlDots = new List<Vector2>();
            e = dian.wireObjs[a].JieControlDots.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.JieControlDots.Add(dian.wireObjs[a].JieControlDots[b]);
            }
            // Color is a struct, so plain assignment copies the value.
            wireObj.col = dian.wireObjs[a].col;
            wireObj.colReal = dian.wireObjs[a].colReal;
            wireObj.isShowArrow = dian.wireObjs[a].isShowArrow;
            wireObj.intDates = new List<int>();
            e = dian.wireObjs[a].intDates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.intDates.Add(dian.wireObjs[a].intDates[b]);
            }
            wireObj.floatDates = new List<float>();
            e = dian.wireObjs[a].floatDates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.floatDates.Add(dian.wireObjs[a].floatDates[b]);
            }
            wireObj.strDates = new List<string>();
            e = dian.wireObjs[a].strDates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.strDates.Add(dian.wireObjs[a].strDates[b]);
            }
            wireObj.boolDates = new List<bool>();
            e = dian.wireObjs[a].boolDates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.boolDates.Add(dian.wireObjs[a].boolDates[b]);
            }
            wireObj.vector3Dates = new List<Vector3>();
            e = dian.wireObjs[a].vector3Dates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.vector3Dates.Add(dian.wireObjs[a].vector3Dates[b]);
            }
            wireObj.colorDates = new List<Color>();
            e = dian.wireObjs[a].colorDates.Count;
            for (b = 0; b < e; b++)
            {
                wireObj.colorDates.Add(dian.wireObjs[a].colorDates[b]);
            }
            wireObjs.Add(wireObj);
        }
    }

}
