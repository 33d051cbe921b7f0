using System;
using UnityEngine;

namespace CydaLin.Paths
{
	/// <summary>
	/// 提供运行时单独的关键帧最后检查点索引，使同一个关键帧列表中的数据能够供多个目标组件使用
	/// </summary>
	[Serializable]
	public class KeyframeListTargetComponentPair
	{
		/// <summary>
		/// 运行时源关键帧列表
		/// </summary>
		public Path.KeyframeList keyframeList;
		/// <summary>
		/// 动画操作的目标组件
		/// </summary>
		public Component targetComponent;
		/// <summary>
		/// 运行时关键帧最后检查点索引
		/// </summary>
		public int lastIndex;
	}
}
