/*
 * Maps short key strings to name strings using two parallel static arrays. The static constructor
 * allocates both arrays with 111 slots. init fills every slot by index. GetLabNameFromUnityNO
 * scans the keys in order and returns the paired name with its first three characters cut off.
 * init must run before any lookup; until then every slot is null, so a lookup logs an error and
 * returns an empty string. Some keys and names are produced by calls into another class rather
 * than written as literals.
 */
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only static state, so every caller shares the same two arrays and the same init result.
/// </summary>
public static class Phy_Chu_Labs
{
	/// <summary>
	/// Lookup keys. strUnityNO[i] is paired with strLabName[i], so both arrays must keep the same
	/// length and order.
	/// </summary>
	public static string[] strUnityNO;

	/// <summary>
	/// Name strings paired by index with strUnityNO. Each must have at least three characters,
	/// because the lookup removes the first three.
	/// </summary>
	public static string[] strLabName;

	/// <summary>
	/// Runs a linear search over all 111 keys and returns the first match, so when a key repeats,
	/// the lowest index wins. Entries 33 and 34 both use "D66f5772-8", so that key returns entry
	/// 33's name. Keys 75, 77 and 85 share "681b10c6-6", so that key resolves to entry 75.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLabNameFromUnityNO(string unityNO)
	{
		for (int i = 0; i < strUnityNO.Length; i++)
		{
			// The == operator on strings compares ordinally and is case-sensitive, so "D66f5772-8"
			// will not match "d66f5772-8". If init has not run, every slot is null and nothing
			// matches unless the argument is also null.
			if (strUnityNO[i] == unityNO)
			{
				// Returns the name without its first three characters. For example, "初音讲物理|功能测试用"
				// (11 characters) becomes Substring(3, 8), which is "物理|功能测试用". A name shorter
				// than three characters would make Substring throw ArgumentOutOfRangeException.
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// Reached only when no slot matches. The unmatched key is written to the Unity error log
		// so the caller's bad value can be traced.
		Debug.LogError("检测的值出错了：" + unityNO);
		// Callers get an empty string rather than null or an exception, so they must check for it
		// themselves.
		return string.Empty;
	}

	/// <summary>
	/// Writes all 111 slots, indices 0 through 110, in both arrays. Calling it again rewrites the
	/// same values. Each key and name assignment pair must keep the same index, or lookups will
	/// return the wrong name.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void init()
	{
		// Each index pairs one key with one name. Order matters only when keys repeat, because the
		// lookup stops at the first match.
		strUnityNO[0] = "a3639da7-a";
		strLabName[0] = "初音讲物理|全仿真|01基础力学02第一回：现实体验版 序幕";
		strUnityNO[1] = "285b3272-4";
		strLabName[1] = "初音讲物理|全仿真|01基础力学01第一回：现实体验版 初识力学";
		strUnityNO[2] = "4d522be7-2";
		strLabName[2] = "初音讲物理|全仿真|01基础力学01第一回：损失体验版 运动学";
		strUnityNO[3] = "f47dbbe9-1";
		strLabName[3] = "初音讲物理|全仿真|01基础力学01第一回：碎片体验版 自由落体";
		strUnityNO[4] = "277ffa8d-f";
		strLabName[4] = "初音讲物理|全仿真|01基础力学03第二回：损失体验版 牛顿与万有引力";
		strUnityNO[5] = "85ea5b2c-a";
		strLabName[5] = "初音讲物理|全仿真|01基础力学02第一回：损失体验版 直线运动";
		strUnityNO[6] = "00e730b8-2";
		strLabName[6] = "初音讲物理|物理学案|3相对运动只能意会不能述";
		strUnityNO[7] = "82222de6-9";
		strLabName[7] = "初音讲物理|全仿真|01基础力学04第三回：碎片体验版 牛顿三定律";
		strUnityNO[8] = "38e4b115-3";
		strLabName[8] = "初音讲物理|几何光学|几何光学练习 猫耳头饰凸透镜版";
		strUnityNO[9] = "f62f7a19-c";
		strLabName[9] = "初音讲物理|几何光学|全部实验合集";
		strUnityNO[10] = "c4546fed-8";
		strLabName[10] = "初音讲物理|最后一堂课|01初音老师出题了";
		strUnityNO[11] = "5404ebe2-3";
		strLabName[11] = "初音讲物理|虚拟仿真|08X射线|06X射线的产生";
		strUnityNO[12] = "c0a028f3-a";
		strLabName[12] = "初音讲物理|虚拟仿真|08X射线|01X射线的发现";
		strUnityNO[13] = "9149b05a-2";
		strLabName[13] = "初音讲物理|物理笑话drop其中之一";
		strUnityNO[14] = "034d1240-a";
		strLabName[14] = "初音讲物理|虚拟仿真|08X射线|05X射线管演示Ⅰ";
		// This key comes from a call instead of a literal. Lookups match whatever string that call
		// returns, and if it equals an earlier key, this entry can never be reached.
		strUnityNO[15] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49044);
		strLabName[15] = "初音讲物理|虚拟仿真|05相对论|07强相互作用力";
		strUnityNO[16] = "a8612bbc-0";
		strLabName[16] = "初音讲物理|虚拟仿真|03薛定谔峡谷　薛定谔的猫";
		strUnityNO[17] = "375d3a31-d";
		strLabName[17] = "初音讲物理|物理笑话drop其中之二|薛定谔家的猫有个弟弟";
		strUnityNO[18] = "5879fdeb-e";
		strLabName[18] = "初音讲物理|。|薛定谔家的猫";
		strUnityNO[19] = "89b88dd9-2";
		strLabName[19] = "初音讲物理|几何光学|薛定谔家的猫之光的痕迹";
		strUnityNO[20] = "d941178f-d";
		strLabName[20] = "初音讲物理|全仿真|05相对论08第五回：未完成品";
		strUnityNO[21] = "aa570362-c";
		strLabName[21] = "初音讲物理|几何光学|练习卷3 视杆甜蜜蜜受体上线";
		strUnityNO[22] = "a773338a-7";
		strLabName[22] = "初音讲物理|几何光学|练习卷4 昏睡病减一";
		strUnityNO[23] = "6101e07c-a";
		strLabName[23] = "初音讲物理|虚拟仿真|03薛定谔峡谷　不确定原理";
		strUnityNO[24] = "7f07e38c-c";
		strLabName[24] = "初音讲物理|功能测试用";
		strUnityNO[25] = "28dad64c-d";
		strLabName[25] = "初音讲物理|全仿真|02电磁学04第三回：电磁感应";
		strUnityNO[26] = "1b4c48ca-e";
		strLabName[26] = "初音讲物理|一些杂文|天才与疯子只在一线之间";
		strUnityNO[27] = "1f7b7e9b-6";
		strLabName[27] = "初音讲物理|物理笑话drop其中之二|耗子尾汁";
		strUnityNO[28] = "c91a2fcf-4";
		strLabName[28] = "初音讲物理|功能测试用（误删修正版）";
		strUnityNO[29] = "87a00601-7";
		strLabName[29] = "初音讲物理|全仿真|04交变电流03电学实验04变压器";
		strUnityNO[30] = "b22e0a4c-f";
		strLabName[30] = "初音讲物理|全仿真|04交变电流02电学实验03电流的磁效应";
		strUnityNO[31] = "bac29d85-5";
		strLabName[31] = "初音讲物理|全仿真|04交变电流03电学实验04变压器";
		strUnityNO[32] = "3e05efc5-c";
		strLabName[32] = "初音讲物理|全仿真|04交变电流01交流电发电机";
		strUnityNO[33] = "D66f5772-8";
		strLabName[33] = "初音讲物理|几何光学|几何光学练习 猫耳头饰凸透镜版";
		// Reuses the key from index 33. Because the lookup stops at the first match, this name is
		// never returned by GetLabNameFromUnityNO.
		strUnityNO[34] = "D66f5772-8";
		strLabName[34] = "初音讲物理|全仿真|01基础力学02第一回：损失体验版 直线运动";
		strUnityNO[35] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50042);
		strLabName[35] = "初音讲物理|几何光学|几何光学中的已知知识点";
		strUnityNO[36] = "69f4025a-a";
		strLabName[36] = "初音讲物理|敬启者";
		strUnityNO[37] = "dc07b228-f";
		strLabName[37] = "初音讲物理|虚拟仿真|09德布罗意峡谷 深入峡谷";
		strUnityNO[38] = "7f08d063-e";
		strLabName[38] = "初音讲物理|虚拟仿真|09德布罗意峡谷 深潜";
		strUnityNO[39] = "19b0e5cd-b";
		strLabName[39] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50284);
		strUnityNO[40] = "acdce813-8";
		strLabName[40] = "初音讲物理|20191222结业式|大厅发言稿知识点";
		strUnityNO[41] = "5985e5e9-c";
		strLabName[41] = "初音讲物理|20191222结业式|大厅幻灯片版本知识点";
		strUnityNO[42] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50446);
		strLabName[42] = "初音讲物理|20191222结业式|大厅实验电池知识点";
		strUnityNO[43] = "b315b30b-d";
		strLabName[43] = "初音讲物理|20191222结业式|幼儿园黑板版本知识点";
		strUnityNO[44] = "3fe3cac9-b";
		strLabName[44] = "初音讲物理|20191222结业式|大厅电影版本知识点";
		strUnityNO[45] = "b9bc6a2e-9";
		strLabName[45] = "初音讲物理|20191222结业式|结业式试卷（暴君版本）";
		strUnityNO[46] = "082e807c-e";
		strLabName[46] = "初音讲物理|全仿真|01基础力学03第二回：损失体验版 牛顿与万有引力";
		strUnityNO[47] = "075ee9cf-c";
		strLabName[47] = "初音讲物理|几何光学|几何光学练习 隐形眼镜凹透镜版";
		strUnityNO[48] = "Ce6a658a-9";
		strLabName[48] = "初音讲物理|20191222结业式|结业式试卷（减负原则）";
		strUnityNO[49] = "9248098f-7";
		strLabName[49] = "初音讲物理|20191222结业式|结业式试卷（远古版本）";
		strUnityNO[50] = "18663c17-6";
		strLabName[50] = "初音讲物理|全仿真|03静电场01静电力实验室";
		strUnityNO[51] = "31f25423-b";
		strLabName[51] = "初音讲物理|全仿真|03静电场06电容器实验二";
		strUnityNO[52] = "7f7310e4-d";
		strLabName[52] = "初音讲物理|20191222结业式|结业式试卷（CU版本）";
		strUnityNO[53] = "81691a22-e";
		strLabName[53] = "初音讲物理|虚拟仿真|07原子物理|2对黑体辐射的认知|";
		strUnityNO[54] = "b01c4b94-4";
		strLabName[54] = "初音讲物理|物理学案|1体会物理学规律的魅力";
		strUnityNO[55] = "eb86dcf0-a";
		strLabName[55] = "初音讲物理|物理学案|2掌握万有引力产生的原因";
		strUnityNO[56] = "7032ed97-1";
		strLabName[56] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(51218);
		strUnityNO[57] = "3116d4f7-a";
		strLabName[57] = "初音讲物理|全仿真|04交变电流01交流电发电机";
		strUnityNO[58] = "dc4682ef-b";
		strLabName[58] = "初音讲物理|物理学案|1体会物理学规律的魅力";
		strUnityNO[59] = "72fdb7a2-7";
		strLabName[59] = "初音讲物理|物理学案|五、光的折射与全反射";
		// The capital letter is significant. Ordinal comparison requires callers to pass
		// "Dc10c030-f" exactly as written.
		strUnityNO[60] = "Dc10c030-f";
		strLabName[60] = "初音讲物理|物理学案|4初探光的折射";
		strUnityNO[61] = "a8abc3cc-3";
		strLabName[61] = "初音讲物理|全仿真|08X射线02X射线管演示II";
		strUnityNO[62] = "e8d19b73-b";
		strLabName[62] = "初音讲物理|全仿真|08X射线03X射线的晶体衍射";
		strUnityNO[63] = "8def53c1-c";
		strLabName[63] = "初音讲物理|全仿真|08X射线03X射线衍射实验室";
		strUnityNO[64] = "39f1cc7d-9";
		strLabName[64] = "初音讲物理|全仿真|08X射线04布拉格定律（劳厄衍射公式）";
		strUnityNO[65] = "c098492b-1";
		strLabName[65] = "初音讲物理|全仿真|08X射线05X射线的晶体自相似分形结构";
		strUnityNO[66] = "e0222459-c";
		strLabName[66] = "初音讲物理|虚拟仿真|04物质波|05光子，你的地址是多少";
		strUnityNO[67] = "240e6349-1";
		strLabName[67] = "初音讲物理|虚拟仿真|05相对论|01惯性系";
		strUnityNO[68] = "F494b532-a";
		strLabName[68] = "初音讲物理|虚拟仿真|04物质波|02物质波的表达式";
		strUnityNO[69] = "7d382f54-7";
		strLabName[69] = "初音讲物理|虚拟仿真|04物质波|04粒子运动的概率性，NO12";
		strUnityNO[70] = "bf2610cd-4";
		strLabName[70] = "初音讲物理|虚拟仿真|09德布罗意峡谷 粒子速度与波速的关系";
		strUnityNO[71] = "5adaf72d-3";
		strLabName[71] = "初音讲物理|虚拟仿真|04物质波|01物质波induい";
		strUnityNO[72] = "c046c401-a";
		strLabName[72] = "初音讲物理|虚拟仿真|04物质波|09电子，捉迷藏大王";
		strUnityNO[73] = "4b12be01-b";
		strLabName[73] = "初音讲物理|虚拟仿真|04物质波|03粒子运动的概率性NO8";
		strUnityNO[74] = "027628d0-e";
		strLabName[74] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(52164);
		strUnityNO[75] = "681b10c6-6";
		strLabName[75] = "初音讲物理|虚拟仿真|04物质波|06尽头的尽头的尽头是康普顿效应";
		strUnityNO[76] = "8e63b506-b";
		strLabName[76] = "初音讲物理|虚拟仿真|05相对论|05十一维空间";
		// Same key as index 75. The scan stops at 75, so this entry's name is never returned.
		strUnityNO[77] = "681b10c6-6";
		strLabName[77] = "初音讲物理|虚拟仿真|04物质波|07我的名字叫波粒二象性";
		strUnityNO[78] = "0487e428-c";
		strLabName[78] = "初音讲物理|虚拟仿真|05相对论|04光速的约束";
		strUnityNO[79] = "b464c093-9";
		strLabName[79] = "初音讲物理|虚拟仿真|05相对论|08超弦理论与超空间";
		strUnityNO[80] = "563415c0-d";
		strLabName[80] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(52496);
		strUnityNO[81] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(52518);
		strLabName[81] = "初音讲物理|虚拟仿真|05相对论|01狭义相对论介绍";
		strUnityNO[82] = "fb8cdee9-2";
		strLabName[82] = "初音讲物理|虚拟仿真|05相对论|07强相互作用力";
		strUnityNO[83] = "fb997219-0";
		strLabName[83] = "初音讲物理|虚拟仿真|06超导计算机|01.叙";
		strUnityNO[84] = "42221118-e";
		strLabName[84] = "初音讲物理|虚拟仿真|06超导计算机|03.虹";
		// Third use of the key from index 75. It is unreachable by lookup for the same reason as
		// index 77.
		strUnityNO[85] = "681b10c6-6";
		strLabName[85] = "初音讲物理|虚拟仿真|05相对论|06光速是宇宙的监狱吗？";
		strUnityNO[86] = "db49872c-d";
		strLabName[86] = "初音讲物理|虚拟仿真|06超导计算机|二进制是二面的，但超导是四维的";
		strUnityNO[87] = "3b3c9d51-5";
		strLabName[87] = "初音讲物理|虚拟仿真|06超导计算机|12.银竹";
		strUnityNO[88] = "beab145b-8";
		strLabName[88] = "初音讲物理|虚拟仿真|05相对论|02光速的测量";
		strUnityNO[89] = "e2344b71-c";
		strLabName[89] = "初音讲物理|未来|01AI是机械生命体";
		strUnityNO[90] = "3a41cec2-c";
		strLabName[90] = "初音讲物理|虚拟仿真|06超导计算机|10.曦光";
		strUnityNO[91] = "4cb42756-8";
		strLabName[91] = "初音讲物理|虚拟仿真|06超导计算机|11.戏";
		strUnityNO[92] = "e67f01c0-a";
		strLabName[92] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53136);
		strUnityNO[93] = "24c45e02-b";
		strLabName[93] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53190);
		strUnityNO[94] = "244366a0-b";
		strLabName[94] = "初音讲物理|虚拟仿真|06超导计算机|09.王";
		strUnityNO[95] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53268);
		strLabName[95] = "初音讲物理|虚拟仿真|06超导计算机|量子纠缠，超导！";
		strUnityNO[96] = "09204679-6";
		strLabName[96] = "初音讲物理|虚拟仿真|06超导计算机|15.最后幕";
		strUnityNO[97] = "d7192a7d-9";
		strLabName[97] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53416);
		strUnityNO[98] = "b16d7935-9";
		strLabName[98] = "初音讲物理|最后一堂课|02思想实验";
		strUnityNO[99] = "90deefc1-9";
		strLabName[99] = "初音讲物理|虚拟仿真|06超导计算机|14.复活天国";
		strUnityNO[100] = "c9bf7970-2";
		strLabName[100] = "初音讲物理|虚拟仿真|06超导计算机|02.影";
		strUnityNO[101] = "a9b67c72-0";
		strLabName[101] = "初音讲物理|虚拟仿真|06超导计算机|模式三|调制板 = 5^42^(-1)";
		strUnityNO[102] = "e76343fc-1";
		strLabName[102] = "初音讲物理|虚拟仿真|06超导计算机|调制板=2^64^(-1)";
		strUnityNO[103] = "da3f8fa9-b";
		strLabName[103] = "初音讲物理|虚拟仿真|06超导计算机|13.天选";
		strUnityNO[104] = "4a8725c2-b";
		strLabName[104] = "初音讲物理|20191222结业式|结业式活动说明（CU版本）";
		strUnityNO[105] = "86bc97d3-4";
		strLabName[105] = "初音讲物理|全仿真|06电学实验02第三章：火花塞 静电感应的实践";
		strUnityNO[106] = "a7b88578-d";
		strLabName[106] = "初音讲物理|虚拟仿真|06超导计算机|14.复活天国|CU改|";
		strUnityNO[107] = "81e4d427-f";
		strLabName[107] = "初音讲物理|20200630结业式|结业式开幕报幕（爱果版）";
		strUnityNO[108] = "5dfd761e-5";
		strLabName[108] = "初音讲物理|20200630结业式|结业式彩蛋";
		strUnityNO[109] = "4d6bc188-a";
		strLabName[109] = "初音讲物理|20200630结业式|结业式PV幕后放送";
		// Index 110 is the last slot the constructor allocates. Adding an entry beyond it requires
		// a larger array size in the static constructor, or init throws IndexOutOfRangeException.
		strUnityNO[110] = "108725c3-d";
		strLabName[110] = "初音讲物理|20200630结业式|结业式（爱言版）";
	}

	/// <summary>
	/// The runtime runs this constructor once, before the first access to strUnityNO or strLabName.
	/// The arrays therefore exist, but stay empty, before init is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static Phy_Chu_Labs()
	{
		UNrqlvEiaD5r6WCLZt.cKfhfCkzdTWdq();
		// The size must be at least the highest index init writes plus one, which is 111 here.
		// Both arrays share the same size so that their indices stay paired.
		strUnityNO = new string[111];
		strLabName = new string[111];
	}
}
