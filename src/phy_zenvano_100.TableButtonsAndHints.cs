/*
 * Fills the collision data table and handles the lab's buttons and tips. Before a table row is
 * filled, the record button checks that the timing flags fit the current initial velocities. It
 * then writes masses, velocities, momentum sums, m·v² sums and v/m sums for before and after the
 * collision, each into a cell picked by its child index under panelBody. Other methods clear those
 * cells, set the masses from weight-piece counts, switch the mode through the button label and the
 * bounciness, and show tip or step messages.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public partial class phy_zenvano_100 : MonoBehaviour {

    /// <summary>
    /// 表格里面的添加行按钮
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        bool isRecord = false;
        // Counts as full data only when none of the four "no record" flags is set and all four T
        // flags are set.
        bool allRecorded = !leftNoRecordAfter && !rightNoRecordAfter && !leftNoRecordBefore && !rightNoRecordBefore
            && isRecordT11 && isRecordT12 && isRecordT21 && isRecordT22;

        // Both initial velocity sliders are nonzero, so the check moves on to the velocities after
        // the collision.
        if (v1Slider.value != 0 && v2Slider.value != 0)
        {
            // Exactly one velocity after the collision being zero is enough to record. For
            // example, v1Late = 0 and v2Late = 0.4 passes even without full data.
            if ((v1Late == 0 && v2Late != 0) || (v1Late != 0 && v2Late == 0))
            {
                isRecord = true;
            }
            else if (allRecorded)
            {
                isRecord = true;
            }
            else
            {
                MissDataTiShi();
                return;
            }
        }
        else if (v1Slider.value != 0)
        {
            // Only v1 is nonzero, so T11 and T22 are needed. T12 may be missing only when both
            // sides carry the same number of pieces and bounciness is 1.
            if (isRecordT11 && isRecordT22 && (isRecordT12 || (leftTiePianNum == rightTiePianNum && huanPhysicMaterial.bounciness == 1)))
            {
                isRecord = true;
            }
            else
            {
                MissDataTiShi();
                return;
            }
        }
        else if (v2Slider.value != 0)
        {
            // This mirrors the v1 case: T12 and T21 are needed, and T22 may be missing under the
            // same equal-pieces, bounciness-1 rule.
            if (isRecordT12 && isRecordT21 && (isRecordT22 || (leftTiePianNum == rightTiePianNum && huanPhysicMaterial.bounciness == 1)))
            {
                isRecord = true;
            }
            else
            {
                MissDataTiShi();
                return;
            }
        }
        else
        {
            // With both initial velocities at zero, only full data allows a record.
            if (allRecorded)
            {
                isRecord = true;
            }
            else
            {
                MissDataTiShi();
                return;
            }
        }

        // Each branch that fails returns early, so isRecord is always true when this line runs.
        if (isRecord)
        {
            // Group 3 holds masses, with odd rows taking m1 and even rows taking m2.
            for (int j = 1; j < 5; j++)
            {
                if (j % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("0.00");
                }
                else
                {
                    panelBody.GetChild(3).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("0.00");
                }
            }

            // Group 5 holds v1 and v2 before the collision, then v1Late and v2Late after it.
            for (int j = 1; j < 5; j++)
            {
                if (j == 1)
                {
                    panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Slider.value.ToString("0.00");
                }
                else if (j == 2)
                {
                    panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Slider.value.ToString("0.00");
                }
                else if (j == 3)
                {
                    panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Late.ToString("0.00");
                }
                else
                {
                    panelBody.GetChild(5).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Late.ToString("0.00");
                }
            }

            // Column 1 holds the momentum sum before the collision and column 2 the sum after. For
            // example, m1 = 0.2, v1 = 0.5, m2 = 0.3, v2 = 0 gives 0.2×0.5 + 0.3×0 = 0.10.
            for (int i = 1; i < 3; i++)
            {
                if (i == 1)
                {
                    panelBody.GetChild(7).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value).ToString("0.00");
                }
                else
                {
                    panelBody.GetChild(7).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late + m2Slider.value * v2Late).ToString("0.00");
                }
            }

            // Holds m·v² summed for both bodies, with no one-half factor. For example, 0.2×0.5×0.5
            // = 0.05.
            for (int i = 1; i < 3; i++)
            {
                if (i == 1)
                {
                    panelBody.GetChild(9).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Slider.value * v1Slider.value + m2Slider.value * v2Slider.value * v2Slider.value).ToString("0.00");
                }
                else
                {
                    panelBody.GetChild(9).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (m1Slider.value * v1Late * v1Late + m2Slider.value * v2Late * v2Late).ToString("0.00");
                }
            }

            // Holds velocity divided by mass. UpdataLeftTiePian and UpdataRightTiePian set each
            // mass to at least 0.1 when the piece count is zero or more.
            for (int i = 1; i < 3; i++)
            {
                if (i == 1)
                {
                    panelBody.GetChild(11).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (v1Slider.value / m1Slider.value + v2Slider.value / m2Slider.value).ToString("0.00");
                }
                else
                {
                    panelBody.GetChild(11).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (v1Late / m1Slider.value + v2Late / m2Slider.value).ToString("0.00");
                }
            }
        }
    }

    /// <summary>
    /// 表格里面的清除按钮
    /// </summary>
    public void OnClickBiaoClearButton()
    {
        // Only the velocity and result groups are emptied, so the mass cells in group 3 keep their
        // text.
        for (int i = 1; i < 5; i++)
        {
            panelBody.GetChild(5).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(7).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(9).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(11).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
        }
    }
    /// <summary>
    /// 左侧加砝码
    /// </summary>
    public void UpdataLeftTiePian()
    {
        // Shows the first leftTiePianNum children and hides the rest. For example, a count of 2
        // shows children 0 and 1.
        for (int i = 0; i < leftZhiLiang.childCount; i++)
        {
            if (i < leftTiePianNum)
            {
                leftZhiLiang.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                leftZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Each piece adds 0.05 to a base of 0.1, so 2 pieces give 0.20.
        m1Slider.value = 0.1f + 0.05f * leftTiePianNum;
    }
    /// <summary>
    /// 右侧加砝码
    /// </summary>
    public void UpdataRightTiePian()
    {
        for (int i = 0; i < rightZhiLiang.childCount; i++)
        {
            if (i < rightTiePianNum)
            {
                rightZhiLiang.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                rightZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }
        m2Slider.value = 0.1f + 0.05f * rightTiePianNum;
    }

    public void OnClickChangeButton()
    {
        // The mode can't change while a run is in progress; a tip is shown instead.
        if (isStart)
        {
            TiShiStop();
            return;
        }
        // The label text serves as the mode state. If it matches neither localized string, nothing
        // changes.
        if (changeButtonText.text == Lab3D.languagesDic["tip_vr_mode"])
        {
            changeButtonText.text = Lab3D.languagesDic["tip_3d_mode"];
            vrchangeButtonText.text = Lab3D.languagesDic["tip_3d_mode"];
            // Bounciness 1 goes with the jiaoDai objects hidden, and 0.9 goes with them shown.
            huanPhysicMaterial.bounciness = 1;
            jiaoDaiLeft.gameObject.SetActive(false);
            jiaoDaiRight.gameObject.SetActive(false);
        }        
        else if (changeButtonText.text == Lab3D.languagesDic["tip_3d_mode"])
        {
            changeButtonText.text = Lab3D.languagesDic["tip_vr_mode"];
            vrchangeButtonText.text = Lab3D.languagesDic["tip_vr_mode"];
            huanPhysicMaterial.bounciness = 0.9f;
            jiaoDaiLeft.gameObject.SetActive(true);
            jiaoDaiRight.gameObject.SetActive(true);
        }        
    }

    private void RestartScene()
    {
        // Physics settings are global and persist across LoadScene, so they are set again before
        // the reload.
        Physics.defaultSolverIterations = 7;
        Physics.bounceThreshold = 0;
        Physics.sleepThreshold = 0;
        Physics.defaultContactOffset = 0.00000000001f;
        huanPhysicMaterial.bounciness = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_zenvano_100");
    }
    public void OnDestroy()
    {
        // Sets the fixed timestep back to 0.02, because Time settings are global and outlive this
        // object.
        Time.fixedDeltaTime = 0.02f;
    }

    public void KaiGuanTurnOnTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["test_tip"], 5.0f);
    }

    public void MissDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["notRecordMissData_tip"], 5.0f);
    }

    public void TiShiStop()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["noRun_tip"], 4.0f);
    }

    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhouyi"], Lab3D.languagesDic["buzhouyitishi"]);
        // Stores the current step number so other code can tell which step's tip was last shown.
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhouer"], Lab3D.languagesDic["buzhouertishi"]);
        buZhouNum = 2;
    }

    public void OnApplicationQuit()
    {
    }
}
