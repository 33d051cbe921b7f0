/*
 * Nested enums shared by the partial class; there is no logic here, only named values.
 */
using UnityEngine;


public partial class phy_zenvano_002 : MonoBehaviour
{
    public enum DataType
    {
        left,
        right,
        delta,
        RL,
        length,
        v1,
        v2,
        v,
        a
    }

    public enum Step
    {
        /// <summary>
        /// Underlying values run from 0 for step1 to 5 for step6.
        /// </summary>
        step1, step2, step3, step4, step5, step6
    }
    public enum HuaKuaiState
    {
        Init, Hand, Wait, Moving, Stop
    }
    public enum FunBuState
    {
        CuTiao, XiTiao, YuanLi, YunSu, JiaSu
    }

    
}
