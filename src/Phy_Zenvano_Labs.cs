/*
 * Holds a fixed catalogue of 107 lab scenes as parallel static arrays (scene id, display name,
 * section label, demo flag) and looks entries up by scene id. The static constructor sizes the
 * arrays and gives the shared state its starting values. init must then fill the arrays and set
 * labCount before SceneNameToLabName or SceneNameToIndex can find anything, because both stop at
 * labCount. A slot number is the link between the arrays: the same index reads a lab's id, name,
 * section and demo flag. Display names are returned with their first three characters removed.
 */
using System.Runtime.CompilerServices;
using TextResources;
using UnityEngine;

public static class Phy_Zenvano_Labs
{
	/// <summary>
	/// Scene ids by slot; init fills all 107 slots, and a slot's position here is the index used in
	/// strLabName, strLabNode and isDemo.
	/// </summary>
	public static string[] strUnityNO;

	/// <summary>
	/// Localized lab names by slot; the lookup methods drop the first three characters before
	/// returning one, so each entry needs at least three characters or Substring throws.
	/// </summary>
	public static string[] strLabName;

	/// <summary>
	/// Section label per slot, fetched from LanguageHelper; labs in the same section reuse the same
	/// text key, as slots 0 and 1 both do with 213588.
	/// </summary>
	public static string[] strLabNode;

	/// <summary>
	/// True only for the slots init marks as demos; every other slot keeps the default false.
	/// </summary>
	public static bool[] isDemo;

	/// <summary>
	/// Number of filled slots, 0 until init sets it to 107; SceneNameToLabName and SceneNameToIndex
	/// scan only up to it.
	/// </summary>
	public static int labCount;

	private static string target;

	private static string source;

	/// <summary>
	/// currentNode and currentScene start as empty strings, not null, in the static constructor;
	/// nothing in this class reads or writes them afterwards.
	/// </summary>
	public static string currentNode;

	public static string currentScene;

	// The synchronized course's scene (讲述页), which the home menu opens; no file declares it.
	public static string JiangShuYe = "JiangShuYe";

	/// <summary>
	/// Starts at 1f in the static constructor, the upper end of the normalized 0 to 1 range that
	/// Unity scrollbars use; this class does not change it afterwards.
	/// </summary>
	public static float ScrollbarVerticalValue;

	/// <summary>
	/// Starts false in the static constructor; this class never changes it.
	/// </summary>
	public static bool isPassNetFailed;

	/// <summary>
	/// Finds unityNO by a linear scan over the whole array length rather than labCount, and returns
	/// the name of the first matching slot with its first three characters dropped; a name of 10
	/// characters yields its last 7. Before init every slot is null, so a non-null id matches
	/// nothing and falls through to the error path.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLabNameFromUnityNO(string unityNO)
	{
		for (int i = 0; i < strUnityNO.Length; i++)
		{
			if (strUnityNO[i] == unityNO)
			{
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// A miss is reported through Debug.LogError with a localized prefix followed by the
		// requested id, and the caller still gets string.Empty rather than an exception.
		UnityEngine.Debug.LogError(LanguageHelper.Get(213526) + unityNO);
		return string.Empty;
	}

	/// <summary>
	/// Fills the catalogue in display order, one slot per lab: id, then name, then section, then
	/// index++. labCount is set only after the last entry, so a throw partway, such as a 108th
	/// entry overflowing the 107-slot arrays, leaves labCount at its previous value while earlier
	/// slots are already written. Calling it again rewrites the same values and sets the same demo
	/// flags; it never clears a flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void init()
	{
		// index is both the slot being written and, once the last entry is stored, the number of
		// entries; it finishes at 107.
		int index = 0;
		strUnityNO[index] = "phy_zenvano_001";
		strLabName[index] = LanguageHelper.Get(213560);
		// Slot 1 stores the same section key as slot 0, which is how two labs are tied to one
		// shared section.
		strLabNode[index] = LanguageHelper.Get(213588);
		index++;
		strUnityNO[index] = "phy_zenvano_002";
		strLabName[index] = LanguageHelper.Get(213636);
		strLabNode[index] = LanguageHelper.Get(213588);
		index++;
		strUnityNO[index] = "phy_zenvano_003";
		strLabName[index] = LanguageHelper.Get(213666);
		strLabNode[index] = LanguageHelper.Get(213704);
		index++;
		strUnityNO[index] = "phy_zenvano_004";
		strLabName[index] = LanguageHelper.Get(213754);
		strLabNode[index] = LanguageHelper.Get(213774);
		index++;
		strUnityNO[index] = "phy_zenvano_005";
		strLabName[index] = LanguageHelper.Get(213822);
		strLabNode[index] = LanguageHelper.Get(213774);
		index++;
		strUnityNO[index] = "phy_zenvano_006";
		strLabName[index] = LanguageHelper.Get(213848);
		strLabNode[index] = LanguageHelper.Get(213872);
		index++;
		strUnityNO[index] = "phy_zenvano_007";
		strLabName[index] = LanguageHelper.Get(213924);
		strLabNode[index] = LanguageHelper.Get(213948);
		index++;
		strUnityNO[index] = "phy_zenvano_008";
		strLabName[index] = LanguageHelper.Get(213992);
		strLabNode[index] = LanguageHelper.Get(214018);
		index++;
		// phy_zenvano_106 is placed between 008 and 009 so that it sits under the same section as its
		// neighbours. Its position, not its number, decides where it is listed and which demo flag
		// applies to it.
		strUnityNO[index] = "phy_zenvano_106";
		strLabName[index] = LanguageHelper.Get(214062);
		strLabNode[index] = LanguageHelper.Get(214018);
		index++;
		strUnityNO[index] = "phy_zenvano_009";
		strLabName[index] = LanguageHelper.Get(214090);
		strLabNode[index] = LanguageHelper.Get(214018);
		index++;
		strUnityNO[index] = "phy_zenvano_010";
		strLabName[index] = LanguageHelper.Get(214122);
		strLabNode[index] = LanguageHelper.Get(214152);
		index++;
		strUnityNO[index] = "phy_zenvano_011";
		strLabName[index] = LanguageHelper.Get(214198);
		strLabNode[index] = LanguageHelper.Get(214224);
		index++;
		strUnityNO[index] = "phy_zenvano_012";
		strLabName[index] = LanguageHelper.Get(214298);
		strLabNode[index] = LanguageHelper.Get(214334);
		index++;
		strUnityNO[index] = "phy_zenvano_013";
		strLabName[index] = LanguageHelper.Get(214386);
		strLabNode[index] = LanguageHelper.Get(214422);
		index++;
		strUnityNO[index] = "phy_zenvano_014";
		strLabName[index] = LanguageHelper.Get(214474);
		strLabNode[index] = LanguageHelper.Get(214500);
		index++;
		strUnityNO[index] = "phy_zenvano_015";
		strLabName[index] = LanguageHelper.Get(214552);
		strLabNode[index] = LanguageHelper.Get(214500);
		index++;
		strUnityNO[index] = "phy_zenvano_016";
		strLabName[index] = LanguageHelper.Get(214586);
		strLabNode[index] = LanguageHelper.Get(214614);
		index++;
		strUnityNO[index] = "phy_zenvano_017";
		strLabName[index] = LanguageHelper.Get(214684);
		strLabNode[index] = LanguageHelper.Get(214614);
		index++;
		// phy_zenvano_107 is likewise placed among 016 and 017, which share its section.
		strUnityNO[index] = "phy_zenvano_107";
		strLabName[index] = LanguageHelper.Get(214706);
		strLabNode[index] = LanguageHelper.Get(214614);
		index++;
		strUnityNO[index] = "phy_zenvano_018";
		strLabName[index] = LanguageHelper.Get(214736);
		strLabNode[index] = LanguageHelper.Get(214776);
		index++;
		strUnityNO[index] = "phy_zenvano_019";
		strLabName[index] = LanguageHelper.Get(214820);
		strLabNode[index] = LanguageHelper.Get(214848);
		index++;
		strUnityNO[index] = "phy_zenvano_020";
		strLabName[index] = LanguageHelper.Get(214892);
		strLabNode[index] = LanguageHelper.Get(214922);
		index++;
		strUnityNO[index] = "phy_zenvano_021";
		strLabName[index] = LanguageHelper.Get(214960);
		strLabNode[index] = LanguageHelper.Get(214992);
		index++;
		strUnityNO[index] = "phy_zenvano_022";
		strLabName[index] = LanguageHelper.Get(215072);
		strLabNode[index] = LanguageHelper.Get(215100);
		index++;
		strUnityNO[index] = "phy_zenvano_023";
		strLabName[index] = LanguageHelper.Get(215148);
		strLabNode[index] = LanguageHelper.Get(215166);
		index++;
		strUnityNO[index] = "phy_zenvano_024";
		strLabName[index] = LanguageHelper.Get(215230);
		strLabNode[index] = LanguageHelper.Get(215166);
		index++;
		strUnityNO[index] = "phy_zenvano_025";
		strLabName[index] = LanguageHelper.Get(215246);
		strLabNode[index] = LanguageHelper.Get(215286);
		index++;
		strUnityNO[index] = "phy_zenvano_026";
		strLabName[index] = LanguageHelper.Get(215344);
		strLabNode[index] = LanguageHelper.Get(215364);
		index++;
		strUnityNO[index] = "phy_zenvano_027";
		strLabName[index] = LanguageHelper.Get(215422);
		strLabNode[index] = LanguageHelper.Get(215456);
		index++;
		strUnityNO[index] = "phy_zenvano_028";
		strLabName[index] = LanguageHelper.Get(215514);
		strLabNode[index] = LanguageHelper.Get(215456);
		index++;
		strUnityNO[index] = "phy_zenvano_029";
		strLabName[index] = LanguageHelper.Get(215532);
		strLabNode[index] = LanguageHelper.Get(215576);
		index++;
		strUnityNO[index] = "phy_zenvano_030";
		strLabName[index] = LanguageHelper.Get(215632);
		strLabNode[index] = LanguageHelper.Get(215652);
		index++;
		strUnityNO[index] = "phy_zenvano_031";
		strLabName[index] = LanguageHelper.Get(215720);
		strLabNode[index] = LanguageHelper.Get(215754);
		index++;
		strUnityNO[index] = "phy_zenvano_032";
		strLabName[index] = LanguageHelper.Get(215816);
		strLabNode[index] = LanguageHelper.Get(215860);
		index++;
		strUnityNO[index] = "phy_zenvano_033";
		strLabName[index] = LanguageHelper.Get(215922);
		strLabNode[index] = LanguageHelper.Get(215860);
		index++;
		strUnityNO[index] = "phy_zenvano_034";
		strLabName[index] = LanguageHelper.Get(215956);
		strLabNode[index] = LanguageHelper.Get(215978);
		index++;
		strUnityNO[index] = "phy_zenvano_035";
		strLabName[index] = LanguageHelper.Get(216046);
		strLabNode[index] = LanguageHelper.Get(216072);
		index++;
		strUnityNO[index] = "phy_zenvano_036";
		strLabName[index] = LanguageHelper.Get(216114);
		strLabNode[index] = LanguageHelper.Get(216072);
		index++;
		strUnityNO[index] = "phy_zenvano_037";
		strLabName[index] = LanguageHelper.Get(216146);
		strLabNode[index] = LanguageHelper.Get(216182);
		index++;
		// Unlike its neighbours, this slot's scene id comes from LanguageHelper rather than a
		// literal, so the lookups match it only against the text that entry returns.
		strUnityNO[index] = LanguageHelper.Get(216242);
		strLabName[index] = LanguageHelper.Get(216268);
		strLabNode[index] = LanguageHelper.Get(216294);
		index++;
		strUnityNO[index] = "phy_zenvano_039";
		strLabName[index] = LanguageHelper.Get(216368);
		strLabNode[index] = LanguageHelper.Get(216294);
		index++;
		strUnityNO[index] = "phy_zenvano_040";
		strLabName[index] = LanguageHelper.Get(216400);
		strLabNode[index] = LanguageHelper.Get(216422);
		index++;
		strUnityNO[index] = "phy_zenvano_041";
		strLabName[index] = LanguageHelper.Get(216488);
		strLabNode[index] = LanguageHelper.Get(216422);
		index++;
		strUnityNO[index] = "phy_zenvano_042";
		strLabName[index] = LanguageHelper.Get(216526);
		strLabNode[index] = LanguageHelper.Get(216422);
		index++;
		strUnityNO[index] = "phy_zenvano_043";
		strLabName[index] = LanguageHelper.Get(216546);
		strLabNode[index] = LanguageHelper.Get(216422);
		index++;
		strUnityNO[index] = "phy_zenvano_044";
		strLabName[index] = LanguageHelper.Get(216566);
		strLabNode[index] = LanguageHelper.Get(216602);
		index++;
		strUnityNO[index] = "phy_zenvano_045";
		strLabName[index] = LanguageHelper.Get(216672);
		strLabNode[index] = LanguageHelper.Get(216602);
		index++;
		strUnityNO[index] = "phy_zenvano_046";
		strLabName[index] = LanguageHelper.Get(216708);
		strLabNode[index] = LanguageHelper.Get(216726);
		index++;
		strUnityNO[index] = "phy_zenvano_047";
		strLabName[index] = LanguageHelper.Get(216770);
		strLabNode[index] = LanguageHelper.Get(216726);
		index++;
		strUnityNO[index] = "phy_zenvano_048";
		strLabName[index] = LanguageHelper.Get(216790);
		strLabNode[index] = LanguageHelper.Get(216822);
		index++;
		strUnityNO[index] = "phy_zenvano_049";
		strLabName[index] = LanguageHelper.Get(216864);
		strLabNode[index] = LanguageHelper.Get(216882);
		index++;
		strUnityNO[index] = "phy_zenvano_050";
		strLabName[index] = LanguageHelper.Get(216944);
		strLabNode[index] = LanguageHelper.Get(216882);
		index++;
		strUnityNO[index] = "phy_zenvano_051";
		strLabName[index] = LanguageHelper.Get(216970);
		strLabNode[index] = LanguageHelper.Get(217004);
		index++;
		strUnityNO[index] = "phy_zenvano_052";
		strLabName[index] = LanguageHelper.Get(217072);
		strLabNode[index] = LanguageHelper.Get(217004);
		index++;
		strUnityNO[index] = "phy_zenvano_053";
		strLabName[index] = LanguageHelper.Get(217106);
		strLabNode[index] = LanguageHelper.Get(216822);
		index++;
		strUnityNO[index] = "phy_zenvano_054";
		strLabName[index] = LanguageHelper.Get(217124);
		strLabNode[index] = LanguageHelper.Get(216822);
		index++;
		strUnityNO[index] = "phy_zenvano_055";
		strLabName[index] = LanguageHelper.Get(217144);
		strLabNode[index] = LanguageHelper.Get(216822);
		index++;
		strUnityNO[index] = "phy_zenvano_056";
		strLabName[index] = LanguageHelper.Get(217166);
		strLabNode[index] = LanguageHelper.Get(217204);
		index++;
		strUnityNO[index] = "phy_zenvano_057";
		strLabName[index] = LanguageHelper.Get(217268);
		strLabNode[index] = LanguageHelper.Get(217304);
		index++;
		strUnityNO[index] = "phy_zenvano_058";
		strLabName[index] = LanguageHelper.Get(217378);
		strLabNode[index] = LanguageHelper.Get(217304);
		index++;
		strUnityNO[index] = "phy_zenvano_059";
		strLabName[index] = LanguageHelper.Get(217410);
		strLabNode[index] = LanguageHelper.Get(217456);
		index++;
		strUnityNO[index] = "phy_zenvano_060";
		strLabName[index] = LanguageHelper.Get(217518);
		strLabNode[index] = LanguageHelper.Get(217550);
		index++;
		strUnityNO[index] = "phy_zenvano_061";
		strLabName[index] = LanguageHelper.Get(217616);
		strLabNode[index] = LanguageHelper.Get(217638);
		index++;
		strUnityNO[index] = "phy_zenvano_062";
		strLabName[index] = LanguageHelper.Get(217702);
		strLabNode[index] = LanguageHelper.Get(217638);
		index++;
		strUnityNO[index] = "phy_zenvano_063";
		strLabName[index] = LanguageHelper.Get(217722);
		strLabNode[index] = LanguageHelper.Get(217638);
		index++;
		strUnityNO[index] = "phy_zenvano_064";
		strLabName[index] = LanguageHelper.Get(217760);
		strLabNode[index] = LanguageHelper.Get(217784);
		index++;
		strUnityNO[index] = "phy_zenvano_065";
		strLabName[index] = LanguageHelper.Get(217852);
		strLabNode[index] = LanguageHelper.Get(217884);
		index++;
		strUnityNO[index] = "phy_zenvano_066";
		strLabName[index] = LanguageHelper.Get(217932);
		strLabNode[index] = LanguageHelper.Get(217884);
		index++;
		strUnityNO[index] = "phy_zenvano_067";
		strLabName[index] = LanguageHelper.Get(217964);
		strLabNode[index] = LanguageHelper.Get(218000);
		index++;
		strUnityNO[index] = "phy_zenvano_068";
		strLabName[index] = LanguageHelper.Get(218070);
		strLabNode[index] = LanguageHelper.Get(218098);
		index++;
		strUnityNO[index] = "phy_zenvano_069";
		strLabName[index] = LanguageHelper.Get(218162);
		strLabNode[index] = LanguageHelper.Get(218190);
		index++;
		strUnityNO[index] = "phy_zenvano_070";
		strLabName[index] = LanguageHelper.Get(218254);
		strLabNode[index] = LanguageHelper.Get(218190);
		index++;
		strUnityNO[index] = "phy_zenvano_071";
		strLabName[index] = LanguageHelper.Get(218280);
		strLabNode[index] = LanguageHelper.Get(218190);
		index++;
		strUnityNO[index] = "phy_zenvano_072";
		strLabName[index] = LanguageHelper.Get(218298);
		strLabNode[index] = LanguageHelper.Get(217884);
		index++;
		strUnityNO[index] = "phy_zenvano_073";
		strLabName[index] = LanguageHelper.Get(218324);
		strLabNode[index] = LanguageHelper.Get(218362);
		index++;
		strUnityNO[index] = "phy_zenvano_074";
		strLabName[index] = LanguageHelper.Get(218414);
		strLabNode[index] = LanguageHelper.Get(218362);
		index++;
		strUnityNO[index] = "phy_zenvano_075";
		strLabName[index] = LanguageHelper.Get(218448);
		strLabNode[index] = LanguageHelper.Get(218466);
		index++;
		strUnityNO[index] = "phy_zenvano_076";
		strLabName[index] = LanguageHelper.Get(218516);
		strLabNode[index] = LanguageHelper.Get(218466);
		index++;
		strUnityNO[index] = "phy_zenvano_077";
		strLabName[index] = LanguageHelper.Get(218530);
		strLabNode[index] = LanguageHelper.Get(218552);
		index++;
		strUnityNO[index] = "phy_zenvano_078";
		strLabName[index] = LanguageHelper.Get(218606);
		strLabNode[index] = LanguageHelper.Get(218552);
		index++;
		strUnityNO[index] = "phy_zenvano_079";
		strLabName[index] = LanguageHelper.Get(218644);
		strLabNode[index] = LanguageHelper.Get(218552);
		index++;
		strUnityNO[index] = "phy_zenvano_080";
		strLabName[index] = LanguageHelper.Get(218678);
		strLabNode[index] = LanguageHelper.Get(218706);
		index++;
		strUnityNO[index] = "phy_zenvano_081";
		strLabName[index] = LanguageHelper.Get(218762);
		strLabNode[index] = LanguageHelper.Get(218706);
		index++;
		strUnityNO[index] = "phy_zenvano_082";
		strLabName[index] = LanguageHelper.Get(218786);
		strLabNode[index] = LanguageHelper.Get(218808);
		index++;
		strUnityNO[index] = "phy_zenvano_083";
		strLabName[index] = LanguageHelper.Get(218862);
		strLabNode[index] = LanguageHelper.Get(218904);
		index++;
		strUnityNO[index] = "phy_zenvano_084";
		strLabName[index] = LanguageHelper.Get(218960);
		strLabNode[index] = LanguageHelper.Get(218904);
		index++;
		strUnityNO[index] = "phy_zenvano_085";
		strLabName[index] = LanguageHelper.Get(218978);
		strLabNode[index] = LanguageHelper.Get(218904);
		index++;
		strUnityNO[index] = "phy_zenvano_086";
		strLabName[index] = LanguageHelper.Get(219002);
		strLabNode[index] = LanguageHelper.Get(219028);
		index++;
		strUnityNO[index] = "phy_zenvano_087";
		strLabName[index] = LanguageHelper.Get(219080);
		strLabNode[index] = LanguageHelper.Get(219106);
		index++;
		strUnityNO[index] = "phy_zenvano_088";
		strLabName[index] = LanguageHelper.Get(219166);
		strLabNode[index] = LanguageHelper.Get(219190);
		index++;
		strUnityNO[index] = "phy_zenvano_089";
		strLabName[index] = LanguageHelper.Get(219252);
		strLabNode[index] = LanguageHelper.Get(219190);
		index++;
		strUnityNO[index] = "phy_zenvano_090";
		strLabName[index] = LanguageHelper.Get(219284);
		strLabNode[index] = LanguageHelper.Get(219190);
		index++;
		strUnityNO[index] = "phy_zenvano_091";
		strLabName[index] = LanguageHelper.Get(219302);
		strLabNode[index] = LanguageHelper.Get(219328);
		index++;
		strUnityNO[index] = "phy_zenvano_092";
		strLabName[index] = LanguageHelper.Get(219388);
		strLabNode[index] = LanguageHelper.Get(219328);
		index++;
		strUnityNO[index] = "phy_zenvano_093";
		strLabName[index] = LanguageHelper.Get(219420);
		strLabNode[index] = LanguageHelper.Get(219448);
		index++;
		strUnityNO[index] = "phy_zenvano_094";
		strLabName[index] = LanguageHelper.Get(219508);
		strLabNode[index] = LanguageHelper.Get(219328);
		index++;
		strUnityNO[index] = "phy_zenvano_095";
		strLabName[index] = LanguageHelper.Get(219538);
		strLabNode[index] = LanguageHelper.Get(219328);
		index++;
		strUnityNO[index] = "phy_zenvano_096";
		strLabName[index] = LanguageHelper.Get(219570);
		strLabNode[index] = LanguageHelper.Get(219592);
		index++;
		strUnityNO[index] = "phy_zenvano_097";
		strLabName[index] = LanguageHelper.Get(219652);
		strLabNode[index] = LanguageHelper.Get(219680);
		index++;
		strUnityNO[index] = "phy_zenvano_098";
		strLabName[index] = LanguageHelper.Get(219740);
		strLabNode[index] = LanguageHelper.Get(219764);
		index++;
		strUnityNO[index] = "phy_zenvano_099";
		strLabName[index] = LanguageHelper.Get(219800);
		strLabNode[index] = LanguageHelper.Get(219764);
		index++;
		strUnityNO[index] = "phy_zenvano_100";
		strLabName[index] = LanguageHelper.Get(219830);
		strLabNode[index] = LanguageHelper.Get(219764);
		index++;
		strUnityNO[index] = "phy_zenvano_101";
		strLabName[index] = LanguageHelper.Get(219860);
		strLabNode[index] = LanguageHelper.Get(219764);
		index++;
		strUnityNO[index] = "phy_zenvano_102";
		strLabName[index] = LanguageHelper.Get(219890);
		strLabNode[index] = LanguageHelper.Get(219920);
		index++;
		strUnityNO[index] = "phy_zenvano_103";
		strLabName[index] = LanguageHelper.Get(219976);
		strLabNode[index] = LanguageHelper.Get(219920);
		index++;
		strUnityNO[index] = "phy_zenvano_104";
		strLabName[index] = LanguageHelper.Get(220000);
		strLabNode[index] = LanguageHelper.Get(220022);
		index++;
		strUnityNO[index] = "phy_zenvano_105";
		strLabName[index] = LanguageHelper.Get(220088);
		strLabNode[index] = LanguageHelper.Get(220106);
		index++;
		// Slots 0 to 106 are now filled, so labCount becomes 107 and the bounded lookups can see
		// every entry; the count is also written to the Unity console.
		labCount = index;
		UnityEngine.Debug.Log(labCount);
		// The demo flags are addressed by position, not by scene id, so inserting, removing or
		// reordering any entry above shifts which labs open as demos. For example, slot 8 holds
		// phy_zenvano_106, so every later lab sits one place past its id number.
		isDemo[1] = true;
		isDemo[3] = true;
		isDemo[5] = true;
		// Slots 9 to 17 hold phy_zenvano_009 to phy_zenvano_017, so this flag marks
		// phy_zenvano_011 and the next two mark phy_zenvano_014 and phy_zenvano_017.
		isDemo[11] = true;
		isDemo[14] = true;
		isDemo[17] = true;
		// Slot 18 holds phy_zenvano_107, so from slot 19 onward slot n holds lab n minus 1: this
		// flag marks phy_zenvano_027.
		isDemo[28] = true;
		isDemo[31] = true;
		// Slot 39 holds the entry whose id comes from LanguageHelper, so slot 40 is
		// phy_zenvano_039.
		isDemo[40] = true;
		isDemo[43] = true;
		isDemo[46] = true;
		isDemo[48] = true;
		isDemo[57] = true;
		isDemo[62] = true;
		isDemo[81] = true;
		isDemo[85] = true;
		isDemo[89] = true;
		isDemo[93] = true;
		isDemo[95] = true;
		// Slot 101 holds phy_zenvano_100; the last slot, 106, holds phy_zenvano_105 and is not
		// flagged.
		isDemo[101] = true;
	}

	/// <summary>
	/// Same name lookup as GetLabNameFromUnityNO but bounded by labCount and silent on a miss:
	/// before init it returns string.Empty for any input, and for a duplicate id the first slot
	/// wins. A stored lab name shorter than three characters makes Substring throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string SceneNameToLabName(string strSceneName)
	{
		for (int i = 0; i < labCount; i++)
		{
			if (strUnityNO[i] == strSceneName)
			{
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns the slot of the first matching id, which is the index to use in strLabName,
	/// strLabNode and isDemo. For phy_zenvano_106 it returns 8, not 106; for phy_zenvano_107 it
	/// returns 18; for phy_zenvano_009 it returns 9.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int SceneNameToIndex(string strSceneName)
	{
		for (int i = 0; i < labCount; i++)
		{
			if (strUnityNO[i] == strSceneName)
			{
				return i;
			}
		}
		// -1 is the not-found marker, also returned for every input before init; using it directly
		// as an array index throws IndexOutOfRangeException.
		return -1;
	}

	/// <summary>
	/// Runs once before the first use of any member, so the arrays exist before init writes to
	/// them. All four arrays hold exactly 107 slots, the number of entries init writes; adding a
	/// lab to init needs a larger size here, or the extra write throws IndexOutOfRangeException.
	/// isDemo starts all false and labCount at 0, so lookups find nothing until init runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static Phy_Zenvano_Labs()
	{
		strUnityNO = new string[107];
		strLabName = new string[107];
		strLabNode = new string[107];
		isDemo = new bool[107];
		labCount = 0;
		target = LanguageHelper.Get(220174);
		source = LanguageHelper.Get(220218);
		currentNode = string.Empty;
		currentScene = string.Empty;
		ScrollbarVerticalValue = 1f;
		isPassNetFailed = false;
	}
}
