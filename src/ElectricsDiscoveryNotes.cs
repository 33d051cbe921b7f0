/*
 * Holds one note record: a title, six text strings, six matching note strings and a show-line
 * flag. Init blanks every field and Copy overwrites them from another instance. Save and Load
 * stream the fields through a BinaryWriter and BinaryReader, so Load must read them in exactly the
 * order Save writes them.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class ElectricsDiscoveryNotes
{
	/// <summary>
	/// Sets every string to empty rather than leaving it null, because BinaryWriter.Write(string)
	/// throws on null; Save therefore needs Init, Copy of a filled instance or Load to have run
	/// first.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		this.strTitle = string.Empty;
		this.strText1 = string.Empty;
		this.strText2 = string.Empty;
		this.strText3 = string.Empty;
		this.strText4 = string.Empty;
		this.strText5 = string.Empty;
		this.strText6 = string.Empty;
		this.strText1_Notes = string.Empty;
		this.strText2_Notes = string.Empty;
		this.strText3_Notes = string.Empty;
		this.strText4_Notes = string.Empty;
		this.strText5_Notes = string.Empty;
		this.strText6_Notes = string.Empty;
		this.isShowLine = false;
	}

	/// <summary>
	/// Copies string references field by field; strings are immutable, so the two instances can
	/// share them. A null argument throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Copy(ElectricsDiscoveryNotes from)
	{
		this.strTitle = from.strTitle;
		this.strText1 = from.strText1;
		this.strText2 = from.strText2;
		this.strText3 = from.strText3;
		this.strText4 = from.strText4;
		this.strText5 = from.strText5;
		this.strText6 = from.strText6;
		this.strText1_Notes = from.strText1_Notes;
		this.strText2_Notes = from.strText2_Notes;
		this.strText3_Notes = from.strText3_Notes;
		this.strText4_Notes = from.strText4_Notes;
		this.strText5_Notes = from.strText5_Notes;
		this.strText6_Notes = from.strText6_Notes;
		this.isShowLine = from.isShowLine;
	}

	/// <summary>
	/// Writes fourteen values in a fixed order: the title, texts 1 to 6, notes 1 to 6, then the
	/// flag as one byte. Each string gets a length prefix.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Save(BinaryWriter bw)
	{
		bw.Write(this.strTitle);
		bw.Write(this.strText1);
		bw.Write(this.strText2);
		bw.Write(this.strText3);
		bw.Write(this.strText4);
		bw.Write(this.strText5);
		bw.Write(this.strText6);
		bw.Write(this.strText1_Notes);
		bw.Write(this.strText2_Notes);
		bw.Write(this.strText3_Notes);
		bw.Write(this.strText4_Notes);
		bw.Write(this.strText5_Notes);
		bw.Write(this.strText6_Notes);
		bw.Write(this.isShowLine);
	}

	/// <summary>
	/// Must mirror Save's order exactly, or values land in the wrong fields; a stream that ends
	/// early throws EndOfStreamException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Load(BinaryReader br)
	{
		this.strTitle = br.ReadString();
		this.strText1 = br.ReadString();
		this.strText2 = br.ReadString();
		this.strText3 = br.ReadString();
		this.strText4 = br.ReadString();
		this.strText5 = br.ReadString();
		this.strText6 = br.ReadString();
		this.strText1_Notes = br.ReadString();
		this.strText2_Notes = br.ReadString();
		this.strText3_Notes = br.ReadString();
		this.strText4_Notes = br.ReadString();
		this.strText5_Notes = br.ReadString();
		this.strText6_Notes = br.ReadString();
		this.isShowLine = br.ReadBoolean();
	}

	public string strTitle;

	public string strText1;

	public string strText2;

	public string strText3;

	public string strText4;

	public string strText5;

	public string strText6;

	public string strText1_Notes;

	public string strText2_Notes;

	public string strText3_Notes;

	public string strText4_Notes;

	public string strText5_Notes;

	public string strText6_Notes;

	/// <summary>
	/// Serialized last, after all thirteen strings.
	/// </summary>
	public bool isShowLine;
}
