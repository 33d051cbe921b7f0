/*
 * Checks the readings a user types into a three-row measurement table, and can also fill the whole
 * table in automatically. Each end-edit handler picks a row from its numeric argument and skips
 * empty cells. It works out the expected value from lookup tables keyed by
 * Instance046.instance.YBKC_YBC_Length (10, 20 or 50) and LiangTongIndex (1 to 5), then either
 * passes that value with the field to the ReadData in readdata or checks the field itself. Two
 * derived columns are verified here: CLZ against ZC minus YBC, and CLZ_Down against ZSBF plus
 * XSBF. A correct entry in either column rewrites that column's average field and then calls
 * readdata.ClzTwo. AutoWrite_Data uses the same lookup tables to fill every column, and for
 * lengths 20 and 50 it writes the same five-decimal text that the checks compare against.
 */
using UnityEngine;

using UnityEngine.UI;


public class ReadData3 : MonoBehaviour
{
	/// <summary>
	/// Handles most of the per-cell checks and the wrong-entry handling (IfWrongReturn). Its flags
	/// ClzIsRight, ClzDownIsRight and CLZ_Right are set from this class.
	/// </summary>
	public ReadData readdata;

	/// <summary>
	/// Row 1 of the table. Rows 2 and 3 below have the same seven columns, and each handler maps
	/// its numeric argument to one of these rows.
	/// </summary>
	public InputField KD_IF_1;
	public InputField ZC_IF_1;
	public InputField YBC_IF_1;
	public InputField CLZ_IF_1;
	public InputField ZSBF_IF_1;
	public InputField XSBF_IF_1;
	/// <summary>
	/// The lower reading column, checked against the sum of the ZSBF and XSBF cells of the same
	/// row.
	/// </summary>
	public InputField CLZ_Down_IF_1;

	public InputField KD_IF_2;
	public InputField ZC_IF_2;
	public InputField YBC_IF_2;
	public InputField CLZ_IF_2;
	public InputField ZSBF_IF_2;
	public InputField XSBF_IF_2;
	public InputField CLZ_Down_IF_2;

	public InputField KD_IF_3;
	public InputField ZC_IF_3;
	public InputField YBC_IF_3;
	public InputField CLZ_IF_3;
	public InputField ZSBF_IF_3;
	public InputField XSBF_IF_3;
	public InputField CLZ_Down_IF_3;

	/// <summary>
	/// Averages of the CLZ column and of the CLZ_Down column. Each correct entry rewrites them, and
	/// so does AutoWrite_Data.
	/// </summary>
	public InputField PJZ_IF_x;
	public InputField PJZ_Down_IF_X;
	
	public Toggle ToggleOne;
	public Toggle ToggleTwo;
	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// InputField终止编辑时的响应函数
	/// </summary>
	public void On_End_Edit_KD(float IF_Index)
	{
		// This handler maps indices 7, 8 and 9 to rows 1 to 3; On_End_Edit_ZSBF uses the same
		// indices. Any other value does nothing, and an empty cell is skipped, so clearing a cell
		// never triggers a check.
		if (IF_Index == 7f)
		{
			if (KD_IF_1.text!=string.Empty)
			{
				readdata.OnEndEditKD(ReturnKD(), KD_IF_1);
			}
		}else if (IF_Index == 8f)
		{
			if (KD_IF_2.text!=string.Empty)
			{
				readdata.OnEndEditKD(ReturnKD(), KD_IF_2);
			}
		}else if (IF_Index == 9f)
		{
			if (KD_IF_3.text!=string.Empty)
			{
				readdata.OnEndEditKD(ReturnKD(), KD_IF_3);
			}
		}
	}

	public void On_End_Edit_ZC(float IF_Index)
	{
		// IF_Index is ignored here; the row comes from Instance046.instance.Index. The three tests
		// are separate ifs, so an Index outside 1 to 3 does nothing.
		if (Instance046.instance.Index == 1)
		{
			if (ZC_IF_1.text!=string.Empty)
			{
				readdata.OnEndEditZC(ReturnZC(),ZC_IF_1);
			}
		}
		if (Instance046.instance.Index == 2)
		{
			if (ZC_IF_2.text!=string.Empty)
			{
				readdata.OnEndEditZC(ReturnZC(),ZC_IF_2);
			}
		}
		if (Instance046.instance.Index == 3)
		{
			if (ZC_IF_3.text!=string.Empty)
			{
				readdata.OnEndEditZC(ReturnZC(),ZC_IF_3);
			}
		}
	}

	public void EndCheck_YBC(float IF_Index)
	{
		// Rows use indices 1 to 3. The expected value handed on for YBC is ReturnKD(), the same
		// figure used for the KD column.
		if(IF_Index == 1f){
			if (YBC_IF_1.text != string.Empty){
				readdata.EndCheckYBC(ReturnKD(), YBC_IF_1);
			}
		}else if (IF_Index == 2f){
			if (YBC_IF_2.text != string.Empty){
				readdata.EndCheckYBC(ReturnKD(), YBC_IF_2);
			}
		}else if (IF_Index == 3f){
			if (YBC_IF_3.text != string.Empty){
				readdata.EndCheckYBC(ReturnKD(), YBC_IF_3);
			}
		}
	}

	/// <summary>
	/// 测量读数InputField终止编辑时的响应函数
	/// </summary>
	public void On_End_Edit_CLZ(float IF_Index)
	{
		// Rows use indices 1 to 3. With all three cells filled, the reading is compared with ZC
		// minus YBC. Otherwise the first empty cell in the order CLZ, ZC, YBC decides which call
		// is made, and only the ZC and YBC cases also pass the CLZ field to IfWrongReturn.
		// float.Parse throws on text that is not a number in the current culture.
		if (IF_Index == 1f)
		{
			if (CLZ_IF_1.text!=string.Empty && ZC_IF_1.text!=string.Empty && YBC_IF_1.text!=string.Empty)
			{
				// Example: at length 20 with LiangTongIndex 1, AutoWrite_Data writes ZC 92 and YBC
				// 0.95000, so the expected reading passed on is 91.05.
				OnEndEditClz(CLZ_IF_1, float.Parse(ZC_IF_1.text) - float.Parse(YBC_IF_1.text));
			}
			else if (CLZ_IF_1.text==string.Empty)
			{
				phy_zenvano_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_1.text==string.Empty)
			{
				phy_zenvano_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_1);
			}
			else if (YBC_IF_1.text==string.Empty)
			{
				phy_zenvano_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_1);
			}
		}else if (IF_Index == 2f)
		{
			if (CLZ_IF_2.text!=string.Empty && ZC_IF_2.text!=string.Empty && YBC_IF_2.text!=string.Empty)
			{
				OnEndEditClz(CLZ_IF_2, float.Parse(ZC_IF_2.text) - float.Parse(YBC_IF_2.text));
			}
			else if (CLZ_IF_2.text==string.Empty)
			{
				phy_zenvano_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_2.text==string.Empty)
			{
				phy_zenvano_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_2);
			}
			else if (YBC_IF_2.text==string.Empty)
			{
				phy_zenvano_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_2);
			}
		}else if (IF_Index == 3f)
		{
			if (CLZ_IF_3.text!=string.Empty && ZC_IF_3.text!=string.Empty && YBC_IF_3.text!=string.Empty)
			{
				OnEndEditClz(CLZ_IF_3, float.Parse(ZC_IF_3.text) - float.Parse(YBC_IF_3.text));
			}
			else if (CLZ_IF_3.text==string.Empty)
			{
				phy_zenvano_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_3.text==string.Empty)
			{
				phy_zenvano_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_3);
			}
			else if (YBC_IF_3.text==string.Empty)
			{
				phy_zenvano_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_3);
			}
		}
	}

	/// <summary>
	/// Builds the expected text from the value and compares it with the typed text exactly. A
	/// numerically equal entry with other decimals is rejected, e.g. "91.05" at length 20, where
	/// the expected text is "91.05000".
	/// </summary>
	public void OnEndEditClz(InputField CLZ_IF,float CeLiangZhi)
	{
		string inputcontent;
		// With length 10 the expected reading keeps one decimal, dropped when it is zero; other lengths
		// require five decimals (F5), e.g. 92 - 0.95 gives "91.05000".
		if (Instance046.instance.YBKC_YBC_Length == 10)
		{
			inputcontent = CeLiangZhi.ToString("0.#");
		}
		else
		{
			inputcontent = CeLiangZhi.ToString("F5");
		}

		if (CLZ_IF.text == inputcontent)
		{
			// The first correct entry is copied straight into the average.
			if (PJZ_IF_x.text == string.Empty)
			{
				PJZ_IF_x.text = CLZ_IF.text;
			}
			else
			{
				// With two rows filled, the new reading is averaged with the stored average rather
				// than with the other row. Editing the same row again therefore averages again,
				// e.g. a stored 91.05000 and a new 91.05000 give 91.05000.
				if ((CLZ_IF_1.text!=string.Empty && CLZ_IF_2.text!=string.Empty) || (CLZ_IF_1.text!=string.Empty && CLZ_IF_3.text!=string.Empty) || (CLZ_IF_2.text!=string.Empty && CLZ_IF_3.text!=string.Empty))
				{
					float f = (float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2;
					PJZ_IF_x.text = f.ToString("F5");
				}
				// When all three rows are filled this overrides the pair result with the plain
				// mean of the three texts, e.g. (91 + 91 + 92) / 3 = 91.33333.
				if (CLZ_IF_1.text!=string.Empty && CLZ_IF_2.text!=string.Empty && CLZ_IF_3.text!=string.Empty)
				{
					float f = (float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3;
					PJZ_IF_x.text = f.ToString("F5");
				}
			}
			phy_zenvano_046.TiShiNull();
			readdata.ClzIsRight = true;
			readdata.ClzTwo();
		}
		else
		{
			// A mismatch leaves the average unchanged, does not set ClzIsRight, and hands the
			// field to IfWrongReturn.
			phy_zenvano_046.TiShiJiSuanYouWu();
			readdata.IfWrongReturn(CLZ_IF);
		}
	}

	/// <summary>
	/// 主尺读数InputField终止编辑时的响应函数
	/// </summary>
	public void On_End_Edit_ZSBF(float IF_Index)
	{
		// The expected whole-number part is ZC minus KD, cast to int. For example, length 50 with
		// LiangTongIndex 2 gives 129 - 30 = 99. The cast truncates, which changes nothing while
		// both tables hold whole numbers.
		if (IF_Index==7f)
		{
			if (ZSBF_IF_1.text!=string.Empty)
			{
				readdata.OnEndEditZsbf((int)(ReturnZC()-ReturnKD()), ZSBF_IF_1);
			}
		}else if (IF_Index == 8f)
		{
			if (ZSBF_IF_2.text!=string.Empty)
			{
				readdata.OnEndEditZsbf((int)(ReturnZC()-ReturnKD()), ZSBF_IF_2);
			}
		}else if (IF_Index == 9f)
		{
			if (ZSBF_IF_3.text!=string.Empty)
			{
				readdata.OnEndEditZsbf((int)(ReturnZC()-ReturnKD()), ZSBF_IF_3);
			}
		}
	}

	/// <summary>
	/// 小数读数InputField终止编辑时的响应函数
	/// </summary>
	public void On_End_Edit_XSBF(float IF_Index)
	{
		// The expected decimal part is KD times 0.1, 0.05 or 0.02 for lengths 10, 20 and 50, e.g.
		// KD 30 at length 50 gives 0.6. Any other length makes no call at all.
		if (IF_Index==1f)
		{
			if (XSBF_IF_1.text!=string.Empty)
			{
				if (Instance046.instance.YBKC_YBC_Length == 10)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.1f,XSBF_IF_1);
				}
				if (Instance046.instance.YBKC_YBC_Length == 20)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.05f,XSBF_IF_1);
				}
				if (Instance046.instance.YBKC_YBC_Length == 50)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.02f,XSBF_IF_1);
				}
			}
		}else if (IF_Index == 2f)
		{
			if (XSBF_IF_2.text!=string.Empty)
			{
				if (Instance046.instance.YBKC_YBC_Length == 10)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.1f,XSBF_IF_2);
				}
				if (Instance046.instance.YBKC_YBC_Length == 20)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.05f,XSBF_IF_2);
				}
				if (Instance046.instance.YBKC_YBC_Length == 50)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.02f,XSBF_IF_2);
				}
			}
		}else if (IF_Index==3f)
		{
			if (XSBF_IF_3.text!=string.Empty)
			{
				if (Instance046.instance.YBKC_YBC_Length == 10)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.1f,XSBF_IF_3);
				}
				if (Instance046.instance.YBKC_YBC_Length == 20)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.05f,XSBF_IF_3);
				}
				if (Instance046.instance.YBKC_YBC_Length == 50)
				{
					readdata.OnEndEditXsbf(ReturnKD() *0.02f, XSBF_IF_3);
				}
			}
		}
	}

	/// <summary>
	/// 下端读数InputField终止编辑时的响应函数
	/// </summary>
	public void On_End_Edit_CLZ_Down(float IF_Index)
	{
		// With both parts filled, the reading is checked in OnEndEditClzDown. Otherwise the
		// phy_zenvano_046 call and IfWrongReturn run only when the reading itself is non-empty and
		// readdata.IndexCanAdd is true, and an empty whole-number part is reported before an empty
		// decimal part.
		if (IF_Index == 1f)
		{
			if (ZSBF_IF_1.text!=string.Empty && XSBF_IF_1.text!=string.Empty)
			{
				OnEndEditClzDown(CLZ_Down_IF_1,CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
			}
			else if (CLZ_Down_IF_1.text!=string.Empty && readdata.IndexCanAdd)
			{
				if (ZSBF_IF_1.text==string.Empty)
				{
					phy_zenvano_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_1);
				}
				else if (XSBF_IF_1.text==string.Empty)
				{
					phy_zenvano_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_1);
				}
			}
		}else if (IF_Index == 2f)
		{
			if (ZSBF_IF_2.text!=string.Empty && XSBF_IF_2.text!=string.Empty)
			{
				OnEndEditClzDown(CLZ_Down_IF_2,CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
			}
			else if (readdata.IndexCanAdd && CLZ_Down_IF_2.text!=string.Empty)
			{
				if (ZSBF_IF_2.text==string.Empty)
				{
					phy_zenvano_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_2);
				}
				else if (XSBF_IF_2.text==string.Empty)
				{
					phy_zenvano_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_2);
				}
			}
		}else if (IF_Index == 3f)
		{
			if (ZSBF_IF_3.text!=string.Empty && XSBF_IF_3.text!=string.Empty)
			{
				OnEndEditClzDown(CLZ_Down_IF_3,CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
			}
			else if (CLZ_Down_IF_3.text!=string.Empty && readdata.IndexCanAdd)
			{
				if (ZSBF_IF_3.text==string.Empty)
				{
					phy_zenvano_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_3);
				}
				else if (XSBF_IF_3.text==string.Empty)
				{
					phy_zenvano_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_3);
				}
			}
		}
	}

	/// <summary>
	/// Checks the reading against ZSBF plus XSBF twice, first by value and then by exact text. Only
	/// a reading that passes both sets the flags, updates the average and calls ClzTwo.
	/// </summary>
	public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF,InputField ZSBF_IF, InputField XSBF_IF)
	{
		if (CLZ_Down_IF.text==string.Empty)
		{
			return;
		}

		float f = float.Parse(CLZ_Down_IF.text);
		// Value check: both sides go through default float formatting, so any entry that parses to
		// the same float passes. With ZSBF 91 and XSBF 0.05, both 91.05 and 91.050 get through
		// here.
		if (f.ToString() != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString())
		{
			phy_zenvano_046.TiShiCeLiangZhiYouWu();
			readdata.IfWrongReturn(CLZ_Down_IF);
			readdata.CLZ_Right = false;
			return;
		}

		// An entry like 91.050 passes the value check but matches none of the accepted texts
		// (91.05, 91 and 91.05000). It therefore reaches the else branch below, which sets
		// CLZ_Right to false.
		string inputcontent = CLZ_Down_IF.text;
		// Second check is on the raw text, accepting the default form, the whole-number form or
		// the five-decimal form of the sum.
		if (inputcontent == (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString()
		    || inputcontent == (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString("F0")
		    || inputcontent == (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString("F5"))
		{
			readdata.CLZ_Right = true;
			readdata.ClzDownIsRight = true;
			// Same averaging rule as for the upper reading: the first entry is copied, two filled
			// rows blend the new reading with the stored average, and three filled rows replace it
			// with the mean of all three.
			if (PJZ_Down_IF_X.text == string.Empty)
			{
				PJZ_Down_IF_X.text = CLZ_Down_IF.text;
			}
			else
			{
				if ((CLZ_Down_IF_1.text!=string.Empty && CLZ_Down_IF_2.text!=string.Empty) || (CLZ_Down_IF_1.text!=string.Empty && CLZ_Down_IF_3.text!=string.Empty) || (CLZ_Down_IF_2.text!=string.Empty && CLZ_Down_IF_3.text!=string.Empty))
				{
					float ff = (float.Parse(CLZ_Down_IF.text) + float.Parse(PJZ_Down_IF_X.text)) / 2;
					PJZ_Down_IF_X.text = ff.ToString("F5");
				}
				if (CLZ_Down_IF_1.text!=string.Empty && CLZ_Down_IF_2.text!=string.Empty && CLZ_Down_IF_3.text!=string.Empty)
				{
					float ff = (float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + 
					            float.Parse(CLZ_Down_IF_3.text)) / 3;
					PJZ_Down_IF_X.text = ff.ToString("F5");
				}
			}
			readdata.ClzTwo();
		}
		else
		{
			phy_zenvano_046.TiShiXiaoShuWeiShuBuZhengQue();
			readdata.IfWrongReturn(CLZ_Down_IF);
			readdata.CLZ_Right = false;
		}
	}
	
    public void UpdateData()
    {
        // Forwards to readdata.UpdateData and does no work of its own.
        readdata.UpdateData();
    }

    // 检测指定行的格子是否都已填写
    public bool CheckHaveNull(int index)
    {
        // Returns true only when all six cells KD, ZC, YBC, CLZ, ZSBF and XSBF of the row are
        // non-empty. CLZ_Down is not checked, and any index other than 1 to 3 gives false.
        if (index == 1)
        {
            if (KD_IF_1.text != string.Empty && ZC_IF_1.text != string.Empty && YBC_IF_1.text != string.Empty
                && CLZ_IF_1.text != string.Empty && ZSBF_IF_1.text != string.Empty && XSBF_IF_1.text != string.Empty) return true;
        }
        else if (index == 2)
        {
            if (KD_IF_2.text != string.Empty && ZC_IF_2.text != string.Empty && YBC_IF_2.text != string.Empty
                && CLZ_IF_2.text != string.Empty && ZSBF_IF_2.text != string.Empty && XSBF_IF_2.text != string.Empty) return true;
        }
        else if (index == 3)
        {
            if (KD_IF_3.text != string.Empty && ZC_IF_3.text != string.Empty && YBC_IF_3.text != string.Empty
                && CLZ_IF_3.text != string.Empty && ZSBF_IF_3.text != string.Empty && XSBF_IF_3.text != string.Empty) return true;
        }

		return false;
    }
    /// <summary>
    /// 清除所有InputField的内容
    /// </summary>
    public void ClearText()
    {
        // Empties all 23 input fields, including both averages. The toggles and the flags on
        // readdata are left as they are.
        KD_IF_1.text = string.Empty;
		KD_IF_2.text = string.Empty;
		KD_IF_3.text = string.Empty;
		ZC_IF_1.text = string.Empty;
		ZC_IF_2.text = string.Empty;
		ZC_IF_3.text = string.Empty;
		YBC_IF_1.text = string.Empty;
		YBC_IF_2.text = string.Empty;
		YBC_IF_3.text = string.Empty;
		CLZ_IF_1.text = string.Empty;
		CLZ_IF_2.text = string.Empty;
		CLZ_IF_3.text = string.Empty;
        ZSBF_IF_1.text = string.Empty;
        ZSBF_IF_2.text = string.Empty;
        ZSBF_IF_3.text = string.Empty;
        XSBF_IF_1.text = string.Empty;
        XSBF_IF_2.text = string.Empty;
        XSBF_IF_3.text = string.Empty;
		CLZ_Down_IF_1.text = string.Empty;
		CLZ_Down_IF_2.text = string.Empty;
		CLZ_Down_IF_3.text = string.Empty;
		PJZ_IF_x.text = string.Empty;
		PJZ_Down_IF_X.text = string.Empty;
    }

    // 获取KD，用于读数合理性判断
    public float ReturnKD()
    {
        // Lookup keyed by length and LiangTongIndex. Anything outside the 15 listed pairs returns
        // 0, which makes the expected XSBF 0 and the expected ZSBF equal to ZC.
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 1) return 10;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 2) return 6;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 3) return 2;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 4) return 8;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 5) return 3;

        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 1) return 1;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 2) return 13;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 3) return 4;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 4) return 15;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 5) return 6;

        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 1) return 2;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 2) return 30;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 3) return 10;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 4) return 38;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 5) return 15;

        return 0;
    }

    // 获取ZC+BS，用于读数合理性判断
    public float ReturnZCBS()
    {
        // Depends on LiangTongIndex alone, unlike ReturnKD and ReturnZC, and returns 0 outside 1
        // to 5.
        if (Instance046.instance.LiangTongIndex == 1) return 90;
        if (Instance046.instance.LiangTongIndex == 2) return 99;
        if (Instance046.instance.LiangTongIndex == 3) return 108;
        if (Instance046.instance.LiangTongIndex == 4) return 116;
        if (Instance046.instance.LiangTongIndex == 5) return 125;

        return 0;
    }

    // 获取ZC
    public float ReturnZC()
    {
        // Uses the same keys as ReturnKD. ZC minus KD is the whole-number part checked by
        // On_End_Edit_ZSBF and written by AutoWrite_Data, e.g. length 10 with LiangTongIndex 1
        // gives 100 - 10 = 90.
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 1) return 100;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 2) return 105;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 3) return 110;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 4) return 124;
        if (Instance046.instance.YBKC_YBC_Length == 10 && Instance046.instance.LiangTongIndex == 5) return 128;

        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 1) return 92;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 2) return 112;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 3) return 112;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 4) return 131;
        if (Instance046.instance.YBKC_YBC_Length == 20 && Instance046.instance.LiangTongIndex == 5) return 131;

        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 1) return 93;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 2) return 129;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 3) return 118;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 4) return 154;
        if (Instance046.instance.YBKC_YBC_Length == 50 && Instance046.instance.LiangTongIndex == 5) return 140;

        return 0;
    }

    // 自动写所有数据
    public void AutoWrite_Data()
    {
        // Nothing is written, not even the final calls, unless
        // Instance046.instance.AllowRecordCondition() returns true.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // 自动写KD
        KD_IF_1.text = ReturnKD().ToString();
        // Rows 2 and 3 copy row 1's text in every column, so all three rows end up identical.
        KD_IF_2.text = KD_IF_1.text;
        KD_IF_3.text = KD_IF_1.text;

        // The ZC, YBC and CLZ block is filled only when MethOne is false, and the ZSBF, XSBF and
        // CLZ_Down block only when MethTwo is false. The KD column is written in either case.
        if (!Instance046.instance.MethOne)
        {
            // 自动写ZC
            ZC_IF_1.text = ReturnZC().ToString();
            ZC_IF_2.text = ZC_IF_1.text;
            ZC_IF_3.text = ZC_IF_1.text;

            // 自动写YBC
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // YBC is KD times 0.9, 0.95 or 0.98 depending on length, e.g. length 20 with
                // LiangTongIndex 1 gives 1 x 0.95 = 0.95000. It must be written before CLZ,
                // because the CLZ step parses YBC_IF_1.text.
                YBC_IF_1.text = (ReturnKD() * 0.9f).ToString();
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                YBC_IF_1.text = (ReturnKD() * 0.95f).ToString("F5");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                YBC_IF_1.text = (ReturnKD() * 0.98f).ToString("F5");
            }
            YBC_IF_2.text = YBC_IF_1.text;
            YBC_IF_3.text = YBC_IF_1.text;

            // 自动写CLZ
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // CLZ is ZC minus YBC parsed back from its text, so it matches the digits shown in
                // YBC. Lengths 20 and 50 use the same F5 form that OnEndEditClz compares against.
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString();
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F5");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F5");
            }
            CLZ_IF_2.text = CLZ_IF_1.text;
            CLZ_IF_3.text = CLZ_IF_1.text;

            // 自动写平均值
            PJZ_IF_x.text = CLZ_IF_1.text;
        }

        if (!Instance046.instance.MethTwo)
        {
            // 自动写ZSBF和XSBF
            ZSBF_IF_1.text = (ReturnZC() - ReturnKD()).ToString();
            ZSBF_IF_2.text = ZSBF_IF_1.text;
            ZSBF_IF_3.text = ZSBF_IF_1.text;

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString();
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString("F5");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString("F5");
            }
            XSBF_IF_2.text = XSBF_IF_1.text;
            XSBF_IF_3.text = XSBF_IF_1.text;

            // 自动写CLZ-ZSBF(XSBF)
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // The sum uses the default form for length 10 and F5 otherwise, both of them
                // accepted texts in OnEndEditClzDown.
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString();
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F5");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F5");
            }
            CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;
            CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;

            // 自动写CLZ-ZSBF(XSBF)平均值
            PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
        }

        // Calls FenBu_S.OnClick_UpOrDown only when its anchored y equals 43.5 exactly. Any other y
        // leaves FenBu_S as it is.
        UnityEngine.Vector2 aa = Instance046.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition;
        if (aa.y == 43.5f)
        {
            Instance046.instance.FenBu_S.OnClick_UpOrDown();
        }
        // Runs last, after every field has been written.
        phy_zenvano_046.TiShiCeLiangWanCheng();
    }

}
