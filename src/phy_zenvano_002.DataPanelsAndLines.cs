/*
 * Keeps the experiment's readout UI in step with the current mode: each Data_Set* method shows or
 * hides the data block, the two info panels and the diagram and formula panels, then resets every
 * readout through Data_Clear. PanelInfo_ShowValue writes one formatted value into the same child
 * slot of both panel_Info and panel_InfoVR, and Data_Clear drives it and Data_ShowValue with
 * hasValue false to blank them. The guide lines are switched on with a short delayed init, moved
 * each update by Lines_Follow, and hidden again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_002 : MonoBehaviour
{
    /// <summary>
    /// Each case writes the same string to the same child index on both panels, so the two layouts
    /// must keep these indices aligned; with hasValue false a placeholder is shown instead of
    /// value. DataType.v and any unlisted type change nothing.
    /// </summary>
    private void PanelInfo_ShowValue (DataType type, float value, bool hasValue)
    {
        string content = "";
        float v;
        switch (type)
        {
            case DataType.v:

                break;

            case DataType.v1:

                if (hasValue)
                {
                    content = string.Format ("{0:f2} m/s", value);
                }
                else
                {
                    content = "0.00 m/s";
                }

                panel_Info.GetChild (2).GetComponent<Text> ().text = content;
                panel_InfoVR.GetChild (2).GetComponent<Text> ().text = content;

                break;

            case DataType.v2:

                if (hasValue)
                {
                    content = string.Format ("{0:f2} m/s", value);

                    // Averages the two speeds from length_ZheGuangPian times 1000 over each time
                    // field, e.g. length 0.01, time_Right 20, time_Left 25 gives (0.5 + 0.4) / 2 =
                    // 0.45. A zero time makes v infinite rather than throwing.
                    v = (length_ZheGuangPian * 1000f / time_Right + length_ZheGuangPian * 1000f / time_Left) / 2;
                    // With v = 0.45 this shows 0.5 / 0.45 = 1.11, and the next line shows 0.45
                    // itself.
                    panel_InfoVR.GetChild (7).GetChild (1).GetChild (0).GetComponent<Text> ().text = string.Format ("{0:f2} m/s(两端测量平均值)", 0.5f / v);
                    panel_InfoVR.GetChild (7).GetChild (2).GetChild (0).GetComponent<Text> ().text = string.Format ("{0:f2} m/s<size=20>(两端测量平均值)</size> ", v);

                    // Also pushes the same ratio, scaled by 1000 (1111.1 in the example), into the
                    // RL readout of the data block.
                    Data_ShowValue (DataType.RL, 0.5f / v * 1000f, true);
                }
                else
                {
                    content = "0.00 m/s";
                    // Without a value the two averaged-speed texts under child 7 are blanked
                    // rather than set to zeros.
                    panel_InfoVR.GetChild (7).GetChild (2).GetChild (0).GetComponent<Text> ().text = string.Empty;
                    panel_InfoVR.GetChild (7).GetChild (1).GetChild (0).GetComponent<Text> ().text = string.Empty;
                }

                panel_Info.GetChild (4).GetComponent<Text> ().text = content;
                panel_InfoVR.GetChild (4).GetComponent<Text> ().text = content;

                break;

            case DataType.a:

                if (hasValue)
                {
                    content = string.Format ("{0:f2} m/s²", value);
                }
                else
                {
                    content = "0.00 m/s²";
                }

                panel_Info.GetChild (6).GetComponent<Text> ().text = content;
                panel_InfoVR.GetChild (6).GetComponent<Text> ().text = content;

                break;

            case DataType.length:

                if (hasValue)
                {
                    // The label prefix is looked up in Lab3D.languagesDic, so that key must exist
                    // or the indexer fails.
                    content = string.Format (Lab3D.languagesDic["物理.光学.光电效应.未知"] + "{0:f2} m", value);
                }
                else
                {
                    content = Lab3D.languagesDic["物理.光学.光电效应.未知"] + " m/s";
                }

                panel_Info.GetChild (0).GetComponent<Text> ().text = content;
                panel_InfoVR.GetChild (0).GetComponent<Text> ().text = content;

                break;

            default:

                break;
        }
    }
    /// <summary>
    /// Turns off the data block and every panel this file controls, then resets all readouts.
    /// </summary>
    private void Data_SetCuTiao ()
    {
        if (go_Data.gameObject.activeSelf)
        {
            go_Data.gameObject.SetActive (false);
        }
        if (panel_Info.gameObject.activeSelf)
        {
            panel_Info.gameObject.SetActive (false);
        }
        if (panel_InfoVR.gameObject.activeSelf)
        {
            panel_InfoVR.gameObject.SetActive (false);
        }

        if (panel_ShiYiTu.gameObject.activeSelf)
        {
            panel_ShiYiTu.gameObject.SetActive (false);
        }
        if (panel_GongShi.gameObject.activeSelf)
        {
            panel_GongShi.gameObject.SetActive (false);
        }
        if (panel_GongShiVR.gameObject.activeSelf)
        {
            panel_GongShiVR.gameObject.SetActive (false);
        }

        Data_Clear ();
    }
    /// <summary>
    /// Shows data children 0 to 2 and hides child 3; each SetActive runs only when the state would
    /// change.
    /// </summary>
    private void Data_SetXiTiao ()
    {
        if (!go_Data.gameObject.activeSelf)
        {
            go_Data.gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (0).gameObject.activeSelf)
        {
            go_Data.GetChild (0).gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (1).gameObject.activeSelf)
        {
            go_Data.GetChild (1).gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (2).gameObject.activeSelf)
        {
            go_Data.GetChild (2).gameObject.SetActive (true);
        }
        if (go_Data.GetChild (3).gameObject.activeSelf)
        {
            go_Data.GetChild (3).gameObject.SetActive (false);
        }

        if (panel_Info.gameObject.activeSelf)
        {
            panel_Info.gameObject.SetActive (false);
        }
        if (panel_InfoVR.gameObject.activeSelf)
        {
            panel_InfoVR.gameObject.SetActive (false);
        }

        if (panel_ShiYiTu.gameObject.activeSelf)
        {
            panel_ShiYiTu.gameObject.SetActive (false);
        }
        if (panel_GongShi.gameObject.activeSelf)
        {
            panel_GongShi.gameObject.SetActive (false);
        }
        if (panel_GongShiVR.gameObject.activeSelf)
        {
            panel_GongShiVR.gameObject.SetActive (false);
        }

        Data_Clear ();
    }
    /// <summary>
    /// Hides the data block and both info panels but leaves the diagram and formula panels to
    /// ShiYiTu_Init, and does not call Data_Clear.
    /// </summary>
    private void Data_SetYuanLi ()
    {
        if (go_Data.gameObject.activeSelf)
        {
            go_Data.gameObject.SetActive (false);
        }
        if (panel_Info.gameObject.activeSelf)
        {
            panel_Info.gameObject.SetActive (false);
        }
        if (panel_InfoVR.gameObject.activeSelf)
        {
            panel_InfoVR.gameObject.SetActive (false);
        }

        ShiYiTu_Init ();
    }
    /// <summary>
    /// Shows data children 0, 1 and 3 with child 2 hidden, and only the VR info panel.
    /// </summary>
    private void Data_SetYunSu ()
    {
        if (!go_Data.gameObject.activeSelf)
        {
            go_Data.gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (0).gameObject.activeSelf)
        {
            go_Data.GetChild (0).gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (1).gameObject.activeSelf)
        {
            go_Data.GetChild (1).gameObject.SetActive (true);
        }
        if (go_Data.GetChild (2).gameObject.activeSelf)
        {
            go_Data.GetChild (2).gameObject.SetActive (false);
        }
        if (!go_Data.GetChild (3).gameObject.activeSelf)
        {
            go_Data.GetChild (3).gameObject.SetActive (true);
        }

        if (panel_Info.gameObject.activeSelf)
        {
            panel_Info.gameObject.SetActive (false);
        }
        if (!panel_InfoVR.gameObject.activeSelf)
        {
            panel_InfoVR.gameObject.SetActive (true);
        }

        // In this mode info children 5 and 6 are hidden and child 7, which holds the
        // averaged-speed texts filled by the v2 case, is shown on both panels.
        panel_Info.GetChild (5).gameObject.SetActive (false);
        panel_InfoVR.GetChild (5).gameObject.SetActive (false);
        panel_Info.GetChild (6).gameObject.SetActive (false);
        panel_InfoVR.GetChild (6).gameObject.SetActive (false);
        panel_Info.GetChild (7).gameObject.SetActive (true);
        panel_InfoVR.GetChild (7).gameObject.SetActive (true);
        // Starts the two averaged-speed texts empty; Data_Clear's v2 reset also blanks them.
        panel_InfoVR.GetChild (7).GetChild (1).GetChild (0).GetComponent<Text> ().text = string.Empty;
        panel_InfoVR.GetChild (7).GetChild (2).GetChild (0).GetComponent<Text> ().text = string.Empty;

        if (panel_ShiYiTu.gameObject.activeSelf)
        {
            panel_ShiYiTu.gameObject.SetActive (false);
        }
        if (panel_GongShi.gameObject.activeSelf)
        {
            panel_GongShi.gameObject.SetActive (false);
        }
        if (panel_GongShiVR.gameObject.activeSelf)
        {
            panel_GongShiVR.gameObject.SetActive (false);
        }

        Data_Clear ();
    }
    /// <summary>
    /// Same data-block layout as Data_SetYunSu, but info children 5 and 6 are shown and child 7 is
    /// hidden, the reverse of that mode.
    /// </summary>
    private void Data_SetJiaSu ()
    {
        if (!go_Data.gameObject.activeSelf)
        {
            go_Data.gameObject.SetActive (true);
        }
        if (!go_Data.GetChild (0).gameObject.activeSelf)
        {
            go_Data.GetChild (0).gameObject.SetActive (true);
        }
        // Each of the left, right and RL readouts is reset right after its child is shown, before
        // Data_Clear resets them again at the end.
        Data_ShowValue (DataType.left, 0, false);
        if (!go_Data.GetChild (1).gameObject.activeSelf)
        {
            go_Data.GetChild (1).gameObject.SetActive (true);
        }
        Data_ShowValue (DataType.right, 0, false);
        if (go_Data.GetChild (2).gameObject.activeSelf)
        {
            go_Data.GetChild (2).gameObject.SetActive (false);
        }
        if (!go_Data.GetChild (3).gameObject.activeSelf)
        {
            go_Data.GetChild (3).gameObject.SetActive (true);
        }
        Data_ShowValue (DataType.RL, 0, false);

        if (panel_Info.gameObject.activeSelf)
        {
            panel_Info.gameObject.SetActive (false);
        }
        if (!panel_InfoVR.gameObject.activeSelf)
        {
            panel_InfoVR.gameObject.SetActive (true);
        }

        panel_Info.GetChild (5).gameObject.SetActive (true);
        panel_InfoVR.GetChild (5).gameObject.SetActive (true);
        panel_Info.GetChild (6).gameObject.SetActive (true);
        panel_InfoVR.GetChild (6).gameObject.SetActive (true);
        panel_Info.GetChild (7).gameObject.SetActive (false);
        panel_InfoVR.GetChild (7).gameObject.SetActive (false);

        if (panel_ShiYiTu.gameObject.activeSelf)
        {
            panel_ShiYiTu.gameObject.SetActive (false);
        }
        if (panel_GongShi.gameObject.activeSelf)
        {
            panel_GongShi.gameObject.SetActive (false);
        }
        if (panel_GongShiVR.gameObject.activeSelf)
        {
            panel_GongShiVR.gameObject.SetActive (false);
        }

        Data_Clear ();
    }

    /// <summary>
    /// Resets the four data-block readouts and the three info readouts to their no-value state; the
    /// v2 reset also empties the child 7 texts of panel_InfoVR.
    /// </summary>
    private void Data_Clear ()
    {
        Data_ShowValue (DataType.left, 0, false);
        Data_ShowValue (DataType.right, 0, false);
        Data_ShowValue (DataType.delta, 0, false);
        Data_ShowValue (DataType.RL, 0, false);

        PanelInfo_ShowValue (DataType.v1, 0, false);
        PanelInfo_ShowValue (DataType.v2, 0, false);
        PanelInfo_ShowValue (DataType.a, 0, false);
    }


    /// <summary>
    /// Only an inactive go_Lines is switched on; Delay_InitLines is then called by name 0.05
    /// seconds later, so calling this again while the lines are active schedules nothing.
    /// </summary>
    private void Lines_Init ()
    {
        if (!go_Lines.activeSelf)
        {
            go_Lines.SetActive (true);
            Invoke ("Delay_InitLines", 0.05f);
        }
    }
    private void Lines_Follow (float dis)
    {               
        // The left line copies the world position of go_LeftFollow, while the lower line is placed
        // in local space.
        go_LineLeft.position = go_LeftFollow.position;
        // Moves down from startPos_Fama in proportion to dis, e.g. dis 0.2 with k_FaMa 5 puts it 1
        // unit below the start; dis 0 returns it to the start.
        go_LineDown.localPosition = startPos_Fama + Vector3.down * dis * k_FaMa;
    }
    private void Lines_Hide ()
    {
        // Guarded like the panel toggles, so only an active go_Lines is switched off; a later
        // Lines_Init will schedule Delay_InitLines again.
        if (go_Lines.activeSelf)
        {
            go_Lines.SetActive (false);
        }
    }
}
