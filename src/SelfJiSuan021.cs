/*
 * Handles edits to one row of the data table, whose row number is read once from child 0's text.
 * When JuLi is edited, the row number is compared with the ClickPointList count. A higher row is
 * cleared, and the row equal to the count is recorded. A lower row gets DongNeng from mass × 9.8 ×
 * JuLi. Then the speed columns of the earlier rows are recomputed and the shared settings panel is
 * refreshed. OnEndExitJuLiZero does the same for row 0 alone.
 */
using UnityEngine;
using UnityEngine.UI;


public class SelfJiSuan021 : MonoBehaviour {
    private InputField SuDu; //速度
    private InputField JuLi; //距离
    private InputField DongNeng;//动能　
    private InputField ShiNeng; //势能
    /// <summary>
    /// Parsed with float.Parse at Start, so child 0 must hold numeric text.
    /// </summary>
    private float IF_Index;
	// Use this for initialization
    void Start()
    {
        // Fields are taken by child position, so the row's children must keep this order.
        SuDu = transform.GetChild(2).GetComponent<InputField>();
        JuLi = transform.GetChild(1).GetComponent<InputField>();
        DongNeng = transform.GetChild(3).GetComponent<InputField>();
        ShiNeng = transform.GetChild(4).GetComponent<InputField>();
        IF_Index = float.Parse(transform.GetChild(0).GetComponent<Text>().text);
        
    }
	
	// Update is called once per frame
    void Update()
    {
    }
    public void OnEndExitJuLi()
    {
        // Blank text or a lone minus sign leaves the row unchanged before any float.Parse runs.
        if (JuLi.text == "")
            return;

        if (JuLi.text == "-")
            return;

        // With 4 click points, row 5 is cleared, row 4 is recorded and rows below 4 compute
        // DongNeng.
        if (IF_Index > Instance021.instance._phy_zenvano_021.ClickPointList.Count)
        {
            JuLi.text = "";
            return;
        }
        else if (IF_Index == Instance021.instance._phy_zenvano_021.ClickPointList.Count)
        {
            //界面上面每次更改不算上第一次试验的记录一次
            if (Instance021.instance._DataCtrl021.RecordAddText != Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2)
            {
                // Storing Count - 2 means a row is recorded once per point count, so repeated
                // edits at the same count add nothing.
                Instance021.instance._DataCtrl021.RecordAddText = Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2;
                Instance021.instance._DataCtrl021.RecordText(Instance021.instance._DataCtrl021.List_SuDu[Instance021.instance._DataCtrl021.List_JuLi.Count - 1].transform.parent.gameObject);
            }
            Instance021.instance.RecordLastIndex = IF_Index;
        }
        else
        {
            // Mass 0.5 and JuLi 0.2 give 0.5 × 9.8 × 0.2 = "0.98".
            DongNeng.text = (Instance021.instance._phy_zenvano_021.GoMaMass * 9.8f * float.Parse(JuLi.text)).ToString("F2");
        }

        // Covers rows 0 to Count - 3 and skips any row whose JiSuanSpeed is 0. ShiNeng squares the
        // rounded speed text: a speed of 1.234 becomes "1.23" and then "1.51".
        for (int i = 0; i < Instance021.instance._phy_zenvano_021.ClickPointList.Count - 2; i++)
        {
            if (Instance021.instance._DataCtrl021.JiSuanSpeed(i) == 0)
                continue;

            Instance021.instance._DataCtrl021.List_SuDu[i].text = Instance021.instance._DataCtrl021.JiSuanSpeed(i).ToString("F2");
            Instance021.instance._DataCtrl021.List_DongNeng[i].text = (Instance021.instance._phy_zenvano_021.GoMaMass * 9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[i].text)).ToString("F2");
            Instance021.instance._DataCtrl021.List_ShiNeng[i].text = Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[i].text), 2).ToString("F2");
            // Only set when at least one row had a nonzero speed.
            Instance021.instance._DataCtrl021.IsRecordData = true;
        }

        if (IF_Index == Instance021.instance._phy_zenvano_021.ClickPointList.Count && DongNeng.text != "")
        {
            // With 4 points this writes List_ShiNeng[2] as 9.8 × List_JuLi[2].
            Instance021.instance._DataCtrl021.List_ShiNeng[(int)IF_Index - 2].text = (9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[(int)IF_Index - 2].text)).ToString("F2");

            for (int j = 0; j < Instance021.instance._DataCtrl021.List_DongNeng.Count; j++)
            {
                if (Instance021.instance._DataCtrl021.List_DongNeng[j].text == "")
                {
                    Instance021.instance._DataCtrl021.List_DongNeng[j].text = "";
                }
                // A blank ShiNeng cell is filled with 9.8 × that row's JuLi.
                if (Instance021.instance._DataCtrl021.List_ShiNeng[j].text == "")
                {
                    Instance021.instance._DataCtrl021.List_ShiNeng[j].text = "";
                    Instance021.instance._DataCtrl021.List_ShiNeng[j].text = (9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[j].text)).ToString("F2");
                }
                if (Instance021.instance._DataCtrl021.List_SuDu[j].text == "")
                {
                    Instance021.instance._DataCtrl021.List_SuDu[j].text = "";
                }
            }

            Instance021.instance._DataCtrl021.RecordText(Instance021.instance._DataCtrl021.List_JuLi[(int)IF_Index - 2].transform.parent.gameObject);
        }

        // Runs after every edit that gets past the early returns, in whichever branch.
        Instance021.instance._DataCtrl021.RefreshPanelSettingForDataChange();

        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            // The redraw is passed whether WV2Btn is currently active.
            Instance021.instance._DataCtrl021.panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }

    public void OnEndExitSuDu()
    {
        
    }

    public void OnEndExitJuLiZero()
    {
        // A zero speed leaves row 0 unchanged.
        if (Instance021.instance._DataCtrl021.JiSuanSpeed(0) == 0)
            return;

        Instance021.instance._DataCtrl021.List_SuDu[0].text = Instance021.instance._DataCtrl021.JiSuanSpeed(0).ToString("F2");
        // Uses the rounded speed text: "2.00" gives DongNeng 0.5 × 4 = "2.00" and ShiNeng "4.00".
        Instance021.instance._DataCtrl021.List_DongNeng[0].text = (0.5f * Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[0].text), 2)).ToString("F2");
        Instance021.instance._DataCtrl021.List_ShiNeng[0].text = Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[0].text), 2).ToString("F2");
        Instance021.instance._DataCtrl021.RefreshPanelSettingForDataChange();

        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            Instance021.instance._DataCtrl021.panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
      
    }
}
