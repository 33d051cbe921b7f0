/// <summary>
/// Keeps a fixed table of 39 unity numbers paired by index with 39 lab names, and looks up a lab
/// name from a unity number. The static constructor only allocates the two arrays and sets two
/// private strings, so every slot stays null until init fills the table. Callers must run init
/// before GetLabNameFromUnityNO; otherwise any non-null unity number matches nothing, an error is
/// logged and an empty string comes back. Lookups return the stored lab name with its first three
/// characters dropped.
/// </summary>
public static class Chm_Chu_Labs
	{
	/// <summary>
	/// Lookup keys; the entry at index i belongs with strLabName[i], so both arrays must be edited
	/// at the same index.
	/// </summary>
	public static string[] strUnityNO;
	/// <summary>
	/// Each stored name needs at least three characters, because the lookup strips a
	/// three-character prefix and a shorter name makes Substring throw ArgumentOutOfRangeException.
	/// </summary>
	public static string[] strLabName;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static Chm_Chu_Labs(){
		// Runs first, before either array exists, once per application domain on the first access
		// to any member of the class.
		mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q();
		// Size 39 matches the indexes 0 through 38 that init writes; adding a pair means growing
		// both arrays, or init will throw IndexOutOfRangeException.
		strUnityNO = new string[39];
		strLabName = new string[39];
		target=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211598);
		source=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211642);
		}
	private static string target;
	private static string source;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetLabNameFromUnityNO(string unityNO){
		// Linear scan with string ==, which is an ordinal, case-sensitive comparison. The first
		// match returns, so if a unity number appeared twice, the lower index would win.
		for(int i=0;i<strUnityNO.Length;i++)
			{
			if(strUnityNO[i]==unityNO)
				{
				// Drops the first three characters: a 10-character name gives Substring(3, 7),
				// which is characters 3 through 9. A name of exactly three characters yields an
				// empty string.
				return strLabName[i].Substring(3,strLabName[i].Length-3);
				}
			}
		// Reached when no slot equals unityNO, including before init has run. The caller gets
		// string.Empty rather than null, so an empty result can't be told apart from a stored name
		// that is only three characters long.
		UnityEngine.Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209458));
		return string.Empty;
		}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void init(){
			strUnityNO[0]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209492);
			strLabName[0]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209518);
			strUnityNO[1]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209536);
			strLabName[1]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209562);
			strUnityNO[2]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209592);
			strLabName[2]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209618);
			strUnityNO[3]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209660);
			strLabName[3]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209686);
			strUnityNO[4]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209710);
			strLabName[4]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209736);
			strUnityNO[5]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209760);
			strLabName[5]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209786);
			strUnityNO[6]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209818);
			strLabName[6]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209844);
			strUnityNO[7]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209876);
			strLabName[7]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209902);
			strUnityNO[8]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209930);
			strLabName[8]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209956);
			strUnityNO[9]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(209996);
			strLabName[9]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210022);
			strUnityNO[10]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210060);
			strLabName[10]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210086);
			strUnityNO[11]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210112);
			strLabName[11]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210138);
			strUnityNO[12]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210158);
			strLabName[12]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210184);
			strUnityNO[13]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210206);
			strLabName[13]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210232);
			strUnityNO[14]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210256);
			strLabName[14]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210282);
			strUnityNO[15]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210312);
			strLabName[15]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210338);
			strUnityNO[16]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210368);
			strLabName[16]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210394);
			strUnityNO[17]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210426);
			strLabName[17]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210452);
			strUnityNO[18]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210484);
			strLabName[18]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210510);
			strUnityNO[19]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210540);
			strLabName[19]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210566);
			strUnityNO[20]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210590);
			strLabName[20]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210616);
			strUnityNO[21]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210656);
			strLabName[21]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210682);
			strUnityNO[22]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210708);
			strLabName[22]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210734);
			strUnityNO[23]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210762);
			strLabName[23]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210788);
			strUnityNO[24]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210806);
			strLabName[24]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210832);
			strUnityNO[25]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210852);
			strLabName[25]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210878);
			strUnityNO[26]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210902);
			strLabName[26]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210928);
			strUnityNO[27]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210960);
			strLabName[27]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210986);
			strUnityNO[28]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211014);
			strLabName[28]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211040);
			strUnityNO[29]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211058);
			strLabName[29]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211084);
			strUnityNO[30]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211102);
			strLabName[30]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211128);
			strUnityNO[31]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211170);
			strLabName[31]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211196);
			strUnityNO[32]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211222);
			strLabName[32]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211248);
			strUnityNO[33]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211276);
			strLabName[33]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211302);
			strUnityNO[34]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211330);
			strLabName[34]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211356);
			strUnityNO[35]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211380);
			strLabName[35]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211406);
			strUnityNO[36]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211448);
			strLabName[36]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211474);
			strUnityNO[37]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211502);
			strLabName[37]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211528);
			strUnityNO[38]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211550);
			strLabName[38]=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(211576);
		}
	}
