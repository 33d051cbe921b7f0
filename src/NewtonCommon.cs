/*
 * Holds the shared state of a Newton-mechanics simulation as static fields: the list of simulated
 * objects, field switches, physical constants, display scales and colours, and run-time counters.
 * Init puts most of these fields back to their defaults, Save writes a fixed sequence of them to a
 * binary stream, and Load reads that same sequence back, skipping groups that older file versions
 * lack. Set_to_Prepar_Compute derives the time-step factors from dScale and dTimeScale and either
 * restarts or resumes the clock, depending on Lab3D.iPlayStation. Because everything is static,
 * every caller reads and changes the same values.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using UnityEngine;
/// <summary>
/// NewtonCommon：牛顿定律共通
/// </summary>
/// <remarks>
///static class NewtonCommon：物体的统一管理类(各种数据，物体列表等)
/// </remarks>
public static partial class NewtonCommon
{
    //物体的统一管理方法
    //物体列表
    static public List<LabObjectNewton> labObjNewtons = new List<LabObjectNewton>();





    //变量：

    static public bool isG = true, isE = false, isM = false, //重力场 电场 磁场
                  isBump = true, isXDL = false;

    //暂停时间
    static public double dPauseTime = 0;

    //背景色
    static public string strBackgroundType = string.Empty;//背景名称
    static public Color colBackground = new Color(0.2f, 0.2f, 0.2f);

    //引力 
    static public Vector3 vctG = new Vector3(0, -10, 0);
    /// <summary>
    /// Init assigns these same constants again, so a changed default has to be edited there as
    /// well, or a reset would bring back the old value.
    /// </summary>
    static public double dG = 6.67E-11;//引力常数

    //电场 
    static public double dK = 9E+9;//静电力常数
    static public double dC = 3E+8;//光速

    //电荷量
    static public double dQ = 1.6E-19;

    //质量
    static public double dMassDianZi = 9.1E-31;//质量：电子
    static public double dMassZhiZi = 1.67E-27;//质量：质子
    static public double dMassZhongZi = 1.67E-27;//质量：中子

    //Time.deltaTime 的最小值，物体运行的刷新时间间隔（精度）
    static public float fTXXS_Min = 0.00000001f;

    //电场线
    static public Color colDCX = new Color(0, 0.7f, 0.8f);
    static public float fDCX_Step = 0.05f;
    /// <summary>
    /// The field-line settings and the two angle steps below are written by Save on every call but
    /// read by Load only for file version 3.02 or later; Init does not reset them.
    /// </summary>
    static public int iDCX_Length = 200;

    //磁场线
    static public float fFuYang_Step = 30 * 2 * Mathf.PI / 360;
    /// <summary>
    /// Both steps are in radians: 30 * 2π / 360 = π/6 ≈ 0.524 (30 degrees), and 360 * 2π / 360 = 2π
    /// ≈ 6.283, one full turn.
    /// </summary>
    static public float fFangWei_Step = 360 * 2 * Mathf.PI / 360;

    /// <summary>
    /// These refresh flags are neither saved nor loaded, so they always start from their current
    /// in-memory values after a load.
    /// </summary>
    static public bool isNeedRefreshDCX = true;
    static public bool isNeedRefreshDSM = true;

    //状态
    static public int iNewState = -1;
    /// <summary>
    /// Reset to 0 by Init and by Set_to_Prepar_Compute when a run starts from zero; the pause
    /// counter below is not touched in this class.
    /// </summary>
    static public int iFixedUpdateCount = 0;
    static public int iFixedUpdateCount_Pause = 0;

    //世界比例(单位长度的比值：正方形的边长)//世界长度比例(单位长度的比值：正方形的边长)
    static public double dScale = 1;
    //时间比例？
    static public double dTimeScale = 1;

    //FixedUpdate：固定刷新 周期
    static public double dFixedDeltaTime = 0.001;//Time.fixedDeltaTime

    /// <summary>
    /// Set_to_Prepar_Compute computes this as dTimeScale² / dScale; the default 1 is what that
    /// gives for dScale = dTimeScale = 1.
    /// </summary>
    static public double dFDTime_TS = 1; //Time.fixedDeltaTime * TimeScale

    /// <summary>
    /// Set_to_Prepar_Compute computes this as dScale / dTimeScale.
    /// </summary>
    static public double d_dScale_dTimeScale = 1;

    //时间对应的Temp变量
    static public double dNewtonTimeNow = 0;
    /// <summary>
    /// In play state 2, Set_to_Prepar_Compute resumes the clock from this value and shows it as
    /// text.
    /// </summary>
    static public double dNewtonTimePauseNow = 0;
    static public double dNewtonTimeNow_Old_Update = 0;

    //牛顿坐标系
    static public LabCoordinate3D labCoordinate3D = new LabCoordinate3D();

    //发现记录
    static public DiscoveryNotes discoveryNotes = new DiscoveryNotes();

    //显示效果参数
    //矢量
    static public double dVectorVScale = 0.1;
    static public double dVectorAScale = 0.1;
    static public double dVectorMVScale = 0.1;
    static public double dVectorFScale = 0.1;

    //矢量最小值
    static public double dVectorDataVMin = 0, dVectorDataAMin = 0, dVectorDataMVMin = 0, dVectorDataFMin = 0;

    //各个矢量的颜色
    static public Color colVectorV = new Color(0.95f, 0.95f, 0.95f), colVectorA = new Color(1, 0.3f, 0.3f), colVectorMV = new Color(0.3f, 0.3f, 1),
        colVectorF_HeLi = new Color(1, 0.5f, 0), colVectorF_TanHuang = new Color(1, 1, 0), colVectorF_SZGG = new Color(1, 1, 0), colVectorF_ZhiChi = new Color(1, 1, 0), colVectorF_MoCa = new Color(1, 1, 0),
        colVectorF_G = new Color(1, 1, 0), colVectorF_WYYL = new Color(1, 1, 0), colVectorF_DianChang = new Color(1, 1, 0), colVectorF_LuoLunZi = new Color(1, 1, 0), colVectorF_ManMade = new Color(1, 0.75f, 0);

    //状态刷新
    static public int iNeedPreCompute = 1;
    static public int iNeedPreComputeByApplyButton = 0;


    //图片部件
    static public GameObject gmeCoordinate,
                                gmeTrailRenderer,
                                gmeTrailRendererAlwaysShow;


    //物体闪烁
    static public List<FlashGo> flashGos = new List<FlashGo>();

    /// <summary>
    /// Restores display scales, minimums, colours, switches, constants and scale factors, and
    /// replaces labCoordinate3D and discoveryNotes with new instances rather than clearing them;
    /// labObjNewtons, flashGos, the field-line settings and the clock values keep their contents.
    /// </summary>
    static public void Init()
    {
        //效果参数
        dVectorVScale = 0.1;
        dVectorAScale = 0.1;
        dVectorMVScale = 0.1;
        dVectorFScale = 0.1;

        //最小值  过小的用科学计数法的后面指数绝对值大1的整数来表示，如：力的科学计数法为N，那么 Min = 0.1N = 0.1 * Number / 10
        dVectorDataVMin = 0;
        dVectorDataAMin = 0;
        dVectorDataMVMin = 0;
        dVectorDataFMin = 0;

        //颜色
        colVectorV = new Color(0.95f, 0.95f, 0.95f);//修改时，记得修改LabObject时的预设颜色，保持一致性
        colVectorA = new Color(1, 0.3f, 0.3f);
        colVectorMV = new Color(0.3f, 0.3f, 1);
        colVectorF_HeLi = new Color(1, 0.5f, 0);
        colVectorF_TanHuang = new Color(1, 1, 0);
        colVectorF_SZGG = new Color(1, 1, 0);
        colVectorF_ZhiChi = new Color(1, 1, 0);
        colVectorF_MoCa = new Color(1, 1, 0);
        colVectorF_G = new Color(1, 1, 0);
        colVectorF_WYYL = new Color(1, 1, 0);
        colVectorF_DianChang = new Color(1, 1, 0);
        colVectorF_LuoLunZi = new Color(1, 1, 0);
        colVectorF_ManMade = new Color(1, 1, 0);

        strBackgroundType = string.Empty;
        colBackground = new Color(0.2f, 0.2f, 0.2f);

        isBump = true;//默认碰撞
        isG = true; isM = false; isE = false;
        isXDL = false;

        dPauseTime = 0;

        vctG = new Vector3(0, -10, 0);
        dG = 6.67E-11;//牛顿第N/(m*kg)2 （重力常数）
        dQ = 1.6E-19;//C
        dMassZhongZi = 1.67E-27;//1.67E-27kg
        dMassDianZi = 9.1E-31;//9.1E-31kg
        dMassZhiZi = 1.67E-27;//1.67E-27kg
        dK = 9E+9;//9E+9Nm^2/C^2 （静电力常数）
        dC = 3E+8f;//3E+8m/s （光速）
        iNewState = -1;
        iFixedUpdateCount = 0;
        dScale = 1;//世界长度比例(单位长度的比值：正方形的边长)
        dTimeScale = 1;

        dFDTime_TS = 1;

        d_dScale_dTimeScale = 1;


        //坐标系
        labCoordinate3D = new LabCoordinate3D();

        //笔记
        discoveryNotes = new DiscoveryNotes();

    }


    /// <summary>
    /// The order and type of every write here is the file layout: Load must read the same items in
    /// the same order, so a field added here needs a matching read at the same position there.
    /// Counters, clock values and refresh flags are not written.
    /// </summary>
    static public void Save(BinaryWriter bw)
    {
        bw.Write(isG);
        bw.Write(isE);
        bw.Write(isM);
        bw.Write(isBump);
        bw.Write(isXDL);

        bw.Write(dPauseTime);

        bw.Write(strBackgroundType);
        Lab3D.SaveColor(bw, colBackground);

        Lab3D.SaveVector3(bw, vctG);
        bw.Write(dG);//牛顿第N/(m*kg)2 （重力常数）
        bw.Write(dK);
        bw.Write(dC);
        bw.Write(dQ);
        bw.Write(dMassDianZi);
        bw.Write(dMassZhiZi);
        bw.Write(dMassZhongZi);

        Lab3D.SaveColor(bw, colDCX);
        bw.Write(fDCX_Step);
        bw.Write(iDCX_Length);
        bw.Write(fFuYang_Step);
        bw.Write(fFangWei_Step);


        bw.Write(dScale);
        bw.Write(dTimeScale);



        //坐标系
        labCoordinate3D.Save(bw);
        //笔记
        discoveryNotes.Save(bw);
        //刷新状态
        //isNeedRefreshLine, isNeedRefreshDCX不记录

        //显示效果参数
        //矢量
        //dVectorVScale、dVectorAScale、dVectorFScale
        bw.Write(dVectorVScale);
        bw.Write(dVectorAScale);
        bw.Write(dVectorMVScale);
        bw.Write(dVectorFScale);
        //矢量最小值
        bw.Write(dVectorDataVMin);
        bw.Write(dVectorDataAMin);
        bw.Write(dVectorDataMVMin);
        bw.Write(dVectorDataFMin);
        //各个矢量的颜色
        Lab3D.SaveColor(bw, colVectorV);
        Lab3D.SaveColor(bw, colVectorA);
        Lab3D.SaveColor(bw, colVectorMV);

        Lab3D.SaveColor(bw, colVectorF_HeLi);
        Lab3D.SaveColor(bw, colVectorF_TanHuang);
        Lab3D.SaveColor(bw, colVectorF_SZGG);
        Lab3D.SaveColor(bw, colVectorF_ZhiChi);
        Lab3D.SaveColor(bw, colVectorF_MoCa);
        Lab3D.SaveColor(bw, colVectorF_G);
        Lab3D.SaveColor(bw, colVectorF_WYYL);
        Lab3D.SaveColor(bw, colVectorF_DianChang);
        Lab3D.SaveColor(bw, colVectorF_LuoLunZi);
        Lab3D.SaveColor(bw, colVectorF_ManMade);
    }
    /// <summary>
    /// Reads fields in Save's order; a group skipped because of an older file version leaves those
    /// fields holding whatever they held before this call.
    /// </summary>
    static public void Load(BinaryReader br)
    {
        isG = br.ReadBoolean();
        isE = br.ReadBoolean();
        isM = br.ReadBoolean();
        isBump = br.ReadBoolean();
        isXDL = br.ReadBoolean();
        dPauseTime = br.ReadDouble();
        strBackgroundType = br.ReadString();
        Lab3D.LoadColor(br, out colBackground);

        // With strNowFileVersion "3.01", 3.01 < 3.02, so gravity, constants and field-line
        // settings are not read and the stream goes straight to dScale; with "3.02" or above they
        // are read. The invariant culture makes the dot parse as the decimal point on any system
        // locale.
        if (float.Parse(Lab3D.strNowFileVersion, CultureInfo.InvariantCulture) >= 3.02f)
        {
            Lab3D.LoadVector3(br, out vctG);
            dG = br.ReadDouble();//牛顿第N/(m*kg)2 （重力常数）
            dK = br.ReadDouble();
            dC = br.ReadDouble();
            dQ = br.ReadDouble();
            dMassDianZi = br.ReadDouble();
            dMassZhiZi = br.ReadDouble();
            dMassZhongZi = br.ReadDouble();

            Lab3D.LoadColor(br, out colDCX);
            fDCX_Step = br.ReadSingle();
            iDCX_Length = br.ReadInt32();
            fFuYang_Step = br.ReadSingle();
            fFangWei_Step = br.ReadSingle();
        }

        dScale = br.ReadDouble();
        dTimeScale = br.ReadDouble();

        //坐标系
        labCoordinate3D.Load(br);
        //笔记
        discoveryNotes.Load(br);
        //刷新状态
        //isNeedRefreshLine, isNeedRefreshDCX不记录

        //显示效果参数
        //矢量
        //dVectorVScale、dVectorAScale、dVectorFScale
        dVectorVScale = br.ReadDouble();
        dVectorAScale = br.ReadDouble();
        dVectorMVScale = br.ReadDouble();
        dVectorFScale = br.ReadDouble();

        // A version 3.02 file has no minimum values, so after the four scales the next bytes read
        // are the vector colours.
        if (float.Parse(Lab3D.strNowFileVersion, CultureInfo.InvariantCulture) >= 3.03f)
        {
            //矢量最小值
            dVectorDataVMin = br.ReadDouble();
            dVectorDataAMin = br.ReadDouble();
            dVectorDataMVMin = br.ReadDouble();
            dVectorDataFMin = br.ReadDouble();
        }

        //各个矢量的颜色
        Lab3D.LoadColor(br, out colVectorV);
        Lab3D.LoadColor(br, out colVectorA);
        Lab3D.LoadColor(br, out colVectorMV);

        Lab3D.LoadColor(br, out colVectorF_HeLi);
        Lab3D.LoadColor(br, out colVectorF_TanHuang);
        Lab3D.LoadColor(br, out colVectorF_SZGG);
        Lab3D.LoadColor(br, out colVectorF_ZhiChi);
        Lab3D.LoadColor(br, out colVectorF_MoCa);
        Lab3D.LoadColor(br, out colVectorF_G);
        Lab3D.LoadColor(br, out colVectorF_WYYL);
        Lab3D.LoadColor(br, out colVectorF_DianChang);
        Lab3D.LoadColor(br, out colVectorF_LuoLunZi);
        Lab3D.LoadColor(br, out colVectorF_ManMade);
    }



    /// <summary>
    /// 根据gameobject查找组件
    /// </summary>
    static public LabObjectNewton FindMovingObjectByGameObject(GameObject gmeObj)
    {
        // Linear scan that returns the first entry whose gmeObj matches; Unity's == operator on
        // GameObject is used for the comparison.
        foreach (LabObjectNewton oA in labObjNewtons)
        {
            if (oA.gmeObj == gmeObj)
            {
                return oA;
            }
        }
        // Reached when the list is empty or no entry holds this GameObject, so callers must check
        // for null.
        return null;
    }



    //测试模式

    /// <summary>
    /// 准备开始测试(进入预备运行状态)前，LabObjectNewton的一些数据初始化
    /// </summary>
    static public void Set_to_Prepar_Compute()
    {
        // Play state 0 resets the clock and counters; state 2 resumes from the paused time; any
        // other value changes nothing.
        if (Lab3D.iPlayStation == 0)//计数归零
        {
            //刷新状态
            iNeedPreCompute = 16;

            // Example: dScale = 2 and dTimeScale = 3 give 1 / 2 * 3 * 3 = 4.5 here and 2 / 3 ≈
            // 0.667 on the next line.
            dFDTime_TS = 1 / dScale * dTimeScale * dTimeScale;//刷新帧时间：dFixedDeltaTime *（dTimeScale * dScale / dScale * dTimeScale）
            d_dScale_dTimeScale = dScale / dTimeScale;

            dNewtonTimeNow = 0;
            dNewtonTimeNow_Old_Update = 0;

            iFixedUpdateCount = 0;

            Lab3D.fTimeWhenRun = Time.time;

            // Unity stops scaled time and FixedUpdate while Time.timeScale is 0; setting it to 1
            // lets both run at normal rate.
            Time.timeScale = 1f;

            LabProgram.BLs[0].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);

            //进入预备运行状态时，粒子重新开始播放
            for (int iLabObjectNewton = 0; iLabObjectNewton < labObjNewtons.Count; iLabObjectNewton++)
            {
                // Only objects whose type lies from ZhongZi up to, but not including, 145 get the
                // message; SendMessage calls the named method on every component of that
                // GameObject.
                if (labObjNewtons[iLabObjectNewton].iNewtonType >= (int)LabProgram.ObjectNewtonTypes.ZhongZi && labObjNewtons[iLabObjectNewton].iNewtonType < 145)
                {
                    labObjNewtons[iLabObjectNewton].gmeObj.SendMessage(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23180));
                }
            }
        }
        else if (Lab3D.iPlayStation == 2)
        {
            // dNewtonTimeNow is left as it was, and the last-update time is set to the paused time
            // so the next update continues from the pause instead of zero.
            dNewtonTimeNow_Old_Update = dNewtonTimePauseNow;

            Lab3D.fTimeWhenRun = Time.time;

            UnityEngine.Time.timeScale = 1f;

            // double.ToString uses the current culture, so the decimal separator shown follows the
            // system locale.
            LabProgram.BLs[0].strValue = dNewtonTimePauseNow.ToString();

            //粒子动画
            for (int iLabObjectNewton = 0; iLabObjectNewton < labObjNewtons.Count; iLabObjectNewton++)
            {
                if (labObjNewtons[iLabObjectNewton].iNewtonType >= (int)LabProgram.ObjectNewtonTypes.ZhongZi && labObjNewtons[iLabObjectNewton].iNewtonType < 145)
                {
                    labObjNewtons[iLabObjectNewton].gmeObj.SendMessage(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50052));
                }
            }
        }
    }

    //物体闪烁
    public class FlashGo
    {
        /// <summary>
        /// Data holder with no behaviour: one entry in flashGos, pairing a GameObject with a flash
        /// type, its start and end times, and the colour, metallic and smoothness values it uses.
        /// </summary>
        public GameObject gmeFlash;
        public string strType;
        public double dStartTime;
        public double dEndTime;
        public Color color;
        public float fMetallic;
        public float fSmoothness;
    }

}
