using System;

namespace CydaLin.Paths
{
    /// <summary>
    /// 记录路径上的一个位置
    /// </summary>
    [Serializable]
    public struct Location
	{
        /// <summary>
        /// 位置索引
        /// </summary>
        public int index;
        /// <summary>
        /// 此位置在此段路径上的时间
        /// </summary>
        public float time;

        /// <summary>
        /// 创建一个新的位置
        /// </summary>
        public Location(int index, float time)
        {
            this.index = index;
            this.time  = time;
        }
        /// <summary>
        /// 设置新的索引与时间到此位置中
        /// </summary>
        public void Set(int index, float time)
        { 
            // Location is a struct, so calling Set on a copy leaves the stored original unchanged.
            this.index = index; 
            this.time  = time;
        }
    }
}
