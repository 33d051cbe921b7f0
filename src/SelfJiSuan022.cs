/*
 * Manages one row of a point data table. Start takes the row number from child 0 and the four
 * InputFields from children 1 to 4 by position. When the JuLi field finishes editing, the row
 * number is compared with the ClickPointList count: rows past it are cleared, and earlier rows get
 * ShiNeng = 9.8 × JuLi. The last row instead records itself through _DataCtrl022 and sets
 * RecordLastIndex. Every row below count - 2 then has its speed and 0.5·v² energy refreshed. The
 * last row alone also fills its ShiNeng, clears matching texts across all rows and records again.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;
using UnityEngine.UI;
using System; 

public class SelfJiSuan022 : MonoBehaviour { 
  private InputField SuDu;
  private InputField JuLi;
  private InputField DongNeng;
  private InputField ShiNeng;

  /// <summary>
  /// Row number of this entry, parsed from child 0's text. Row N maps to list index N - 2 in the
  /// _DataCtrl022 lists.
  /// </summary>
  private float IF_Index;

  // Use this for initialization
  void Start () {
    JuLi = base.transform.GetChild(1).GetComponent<InputField>();
    SuDu = base.transform.GetChild(2).GetComponent<InputField>();
    DongNeng = base.transform.GetChild(3).GetComponent<InputField>();
    ShiNeng = base.transform.GetChild(4).GetComponent<InputField>();
    // float.Parse throws on non-numeric text. The fields are already assigned by then, but
    // IF_Index stays 0.
    IF_Index = float.Parse(base.transform.GetChild(0).GetComponent<Text>().text);
	}

	// Update is called once per frame
	void Update () {
	  
	}

  public void OnEndExitJuLi()
  {
    if (JuLi.text == string.Empty)
    {
      return;
    }
    if (JuLi.text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00002DE2))
    {
      return;
    }
    // A row numbered past the point count has no data, so the typed value is cleared. For example,
    // with 4 points, row 5 is cleared.
    if (IF_Index > Instance022.instance._phy_zenvano_022.ClickPointList.Count)
    {
      JuLi.text = string.Empty;
      return;
    }
    if (IF_Index == Instance022.instance._phy_zenvano_022.ClickPointList.Count)
    {
      // RecordAddText holds the count - 2 value used at the last recording. Repeated edits of the
      // last row with an unchanged point count therefore record only once; with 6 points it
      // becomes 4.
      if (Instance022.instance._DataCtrl022.RecordAddText != Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2)
      {
        Instance022.instance._DataCtrl022.RecordAddText = Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2;
        // The row to record is reached through the parent of the List_SuDu entry at
        // List_JuLi.Count - 1.
        Instance022.instance._DataCtrl022.RecordText(Instance022.instance._DataCtrl022.List_SuDu[Instance022.instance._DataCtrl022.List_JuLi.Count - 1].transform.parent.gameObject);
      }
      Instance022.instance.RecordLastIndex = IF_Index;
    }
    else
    {
      // For example, JuLi "0.2" gives 9.8 × 0.2 = 1.96 before formatting. Text that is not a
      // number makes float.Parse throw, ending the handler.
      ShiNeng.text = (9.8f * float.Parse(JuLi.text)).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x000382A8));
    }

    // Only indices below count - 2 are refreshed. When JiSuanSpeed returns 0, that row's SuDu and
    // DongNeng texts are left unchanged.
    for (int i = 0; i < Instance022.instance._phy_zenvano_022.ClickPointList.Count - 2; i++)
    {
      if (Instance022.instance._DataCtrl022.JiSuanSpeed(i) != 0)
      {
        Instance022.instance._DataCtrl022.List_SuDu[i].text = Instance022.instance._DataCtrl022.JiSuanSpeed(i).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003AEB6)); 
        // Energy is computed from the already formatted speed text, so its rounding carries over.
        // A speed of 2 gives 0.5 × 4 = 2.
        Instance022.instance._DataCtrl022.List_DongNeng[i].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[i].text), 2)).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003AEB6)); 
      }
    }

    // Everything below runs only for the last row.
    if (IF_Index != Instance022.instance._phy_zenvano_022.ClickPointList.Count)
    {
      return;
    }
    if (DongNeng.text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003C18))
    {
      return;
    }
    // For example, row 6 writes List_ShiNeng[4] from List_JuLi[4].
    Instance022.instance._DataCtrl022.List_ShiNeng[(int)IF_Index - 2].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[(int)IF_Index - 2].text)).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x000382A8));
    // The loop uses List_DongNeng's count to index List_ShiNeng, List_JuLi and List_SuDu, so those
    // lists need at least as many entries.
    for (int f = 0; f < Instance022.instance._DataCtrl022.List_DongNeng.Count; f++)
    {
      if (Instance022.instance._DataCtrl022.List_DongNeng[f].text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003C18))
      {
        Instance022.instance._DataCtrl022.List_DongNeng[f].text = string.Empty;
      }
      if (Instance022.instance._DataCtrl022.List_ShiNeng[f].text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003C18))
      {
        Instance022.instance._DataCtrl022.List_ShiNeng[f].text = string.Empty;
        Instance022.instance._DataCtrl022.List_ShiNeng[f].text = (9.8f * float.Parse(Instance022.instance._DataCtrl022.List_JuLi[f].text)).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x000382A8));
      }
      if (Instance022.instance._DataCtrl022.List_SuDu[f].text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x00003C18))
      {
        Instance022.instance._DataCtrl022.List_SuDu[f].text = string.Empty;
      }
    }
    Instance022.instance._DataCtrl022.RecordText(Instance022.instance._DataCtrl022.List_JuLi[(int)IF_Index - 2].transform.parent.gameObject);
  }
  public void OnEndExitSuDu()
  {

  }
  /// <summary>
  /// Refreshes only index 0, using the same speed and 0.5·v² steps as the loop above.
  /// </summary>
  public void OnEndExitJuLiZero()
  {
    if (Instance022.instance._DataCtrl022.JiSuanSpeed(0) != 0)
    {
      Instance022.instance._DataCtrl022.List_SuDu[0].text = Instance022.instance._DataCtrl022.JiSuanSpeed(0).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003AEB6));
      Instance022.instance._DataCtrl022.List_DongNeng[0].text = (0.5f * Mathf.Pow(float.Parse(Instance022.instance._DataCtrl022.List_SuDu[0].text), 2)).ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x0003AEB6)); 
    }
  }
}
